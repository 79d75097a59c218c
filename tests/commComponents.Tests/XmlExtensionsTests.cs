using System;
using System.Xml;
using Utils;
using Xunit;

namespace commComponents.Tests
{
    public class XmlExtensionsTests
    {
        private static XmlElement Element(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void TypedReadsParseInvariantTextAndEnumNames()
        {
            // Text is read culture-invariantly ("1.5"), l exceeds the int range, and booleans
            // accept both "1" and "True".
            XmlElement e = Element("<o i='42' d='1.5' l='9000000000' b='1' t='True' k='Write' ts='01:02:03' s='x'/>");

            Assert.True(e.GetAttributeAsInt("i", out int i, -1));
            Assert.Equal(42, i);
            Assert.True(e.GetAttributeAsDouble("d", out double d, 0));
            Assert.Equal(1.5, d);
            Assert.True(e.GetAttributeAsLong("l", out long l));
            Assert.Equal(9000000000L, l);
            Assert.True(e.GetAttributeAsBoolean("b"));
            Assert.True(e.GetAttributeAsBoolean("t"));
            // Enums are read by name, and the second argument is the fallback.
            Assert.Equal(KnxUtils.KnxProperty.Write, e.GetAttributeAsEnum("k", KnxUtils.KnxProperty.Read));
            TimeSpan ts = TimeSpan.Zero;
            Assert.True(e.GetAttributeAsTimeSpan("ts", ref ts));
            Assert.Equal(new TimeSpan(1, 2, 3), ts);
            Assert.Equal("x", e.GetAttributeAsString("s"));
        }

        [Fact]
        public void MissingOrUnreadableAttributesGiveTheDefault()
        {
            XmlElement e = Element("<o i='abc'/>");

            // Unparsable text returns false and still sets the given default, -1.
            Assert.False(e.GetAttributeAsInt("i", out int i, -1));
            Assert.Equal(-1, i);
            // The out form gives null, while the plain form gives an empty string.
            Assert.False(e.GetAttributeAsString("none", out string s));
            Assert.Null(s);
            Assert.Equal(string.Empty, e.GetAttributeAsString("none"));
            Assert.True(e.GetAttributeAsBoolean("none", true));
            Assert.Equal(KnxUtils.KnxProperty.Read, e.GetAttributeAsEnum("none", KnxUtils.KnxProperty.Read));
        }

        [Fact]
        public void RefFormsKeepTheVariableUnlessADefaultIsGiven()
        {
            XmlElement e = Element("<o/>");
            int kept = 7;
            string text = "old";

            // Without a default, the ref forms leave the variable untouched on a miss.
            Assert.False(e.GetAttributeAsInt("none", ref kept));
            Assert.False(e.GetAttributeAsString("none", ref text));
            Assert.Equal(7, kept);
            Assert.Equal("old", text);

            // With a default, the variable is overwritten even on a miss.
            e.GetAttributeAsInt("none", ref kept, -1);
            Assert.Equal(-1, kept);
        }

        [Fact]
        public void NodeSetAndRemoveAttributeWorkOnElements()
        {
            XmlNode node = Element("<o/>");

            // XmlNode itself has no SetAttribute or RemoveAttribute, so these calls resolve to
            // extension methods.
            node.SetAttribute("a", "1");
            Assert.Equal("1", node.Attributes["a"].Value);
            node.RemoveAttribute("a");
            Assert.Null(node.Attributes["a"]);
        }
    }
}
