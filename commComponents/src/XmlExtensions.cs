using System;
using System.Globalization;
using System.Xml;

namespace Utils
{
    /// <summary>
    /// Typed reads of XML attributes. The out forms give the default (and false) when the attribute is
    /// missing or unreadable; the ref forms leave the variable as it was, or set the default when one is given.
    /// </summary>
    public static class Extensions
    {
        private static string Attr(XmlNode node, string name)
        {
            // A null node or a missing attribute gives null, which every reader below treats as
            // absent.
            XmlAttribute attribute = node?.Attributes?[name];
            return attribute?.Value;
        }

        public static string GetAttributeAsString(this XmlNode node, string name)
        {
            // Absent gives an empty string, the same as an empty attribute; use the out form to
            // tell them apart.
            return Attr(node, name) ?? string.Empty;
        }

        public static bool GetAttributeAsString(this XmlNode node, string name, out string value, string defaultValue = null)
        {
            // An empty attribute counts as present and returns true with "".
            value = Attr(node, name);
            if (value != null)
                return true;
            value = defaultValue;
            return false;
        }

        public static bool GetAttributeAsString(this XmlElement node, string name, ref string value)
        {
            string text = Attr(node, name);
            if (text == null)
                return false;
            value = text;
            return true;
        }

        public static bool GetAttributeAsString(this XmlElement node, string name, ref string value, string defaultValue)
        {
            // When the attribute is absent, the default overwrites whatever the caller held.
            if (node.GetAttributeAsString(name, ref value))
                return true;
            value = defaultValue;
            return false;
        }

        public static bool GetAttributeAsBoolean(this XmlNode node, string name, bool defaultValue = false)
        {
            string text = Attr(node, name);
            bool value;
            // bool.TryParse takes "true" or "false" in any case, with blanks around them. After
            // that only "1" and "0" count, so "yes" gives the default.
            if (bool.TryParse(text, out value))
                return value;
            if (text == "1")
                return true;
            if (text == "0")
                return false;
            return defaultValue;
        }

        public static T GetAttributeAsEnum<T>(this XmlNode node, string name, T defaultValue = default(T)) where T : struct
        {
            T value;
            string text = Attr(node, name);
            // Case does not matter. Numeric text parses too, even a number that T does not define.
            if (text != null && Enum.TryParse(text, true, out value))
                return value;
            return defaultValue;
        }

        public static bool GetAttributeAsInt(this XmlNode node, string name, out int value, int defaultValue = 0)
        {
            // Invariant culture with Integer style allows a sign and blanks but no separators.
            // "1,000" or a value past int's range gives the default.
            if (int.TryParse(Attr(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return true;
            value = defaultValue;
            return false;
        }

        public static bool GetAttributeAsInt(this XmlElement node, string name, ref int value)
        {
            int read;
            // On failure the caller's value stays as it was, and the 0 from the out form is
            // dropped.
            if (!node.GetAttributeAsInt(name, out read))
                return false;
            value = read;
            return true;
        }

        public static bool GetAttributeAsInt(this XmlElement node, string name, ref int value, int defaultValue)
        {
            // Always writes value: the parsed number, or defaultValue.
            return node.GetAttributeAsInt(name, out value, defaultValue);
        }

        public static bool GetAttributeAsLong(this XmlNode node, string name, out long value, long defaultValue = 0)
        {
            if (long.TryParse(Attr(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return true;
            value = defaultValue;
            return false;
        }

        public static bool GetAttributeAsDouble(this XmlNode node, string name, out double value, double defaultValue = 0)
        {
            // Float style takes a point and an exponent ("1.5e3" is 1500) but no thousands
            // separators.
            if (double.TryParse(Attr(node, name), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return true;
            value = defaultValue;
            return false;
        }

        public static bool GetAttributeAsFloat(this XmlElement node, string name, ref float value)
        {
            float read;
            if (!float.TryParse(Attr(node, name), NumberStyles.Float, CultureInfo.InvariantCulture, out read))
                return false;
            value = read;
            return true;
        }

        public static bool GetAttributeAsUInt(this XmlElement node, string name, ref uint value)
        {
            uint read;
            // Negative text such as "-1" fails and leaves value unchanged.
            if (!uint.TryParse(Attr(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out read))
                return false;
            value = read;
            return true;
        }

        public static bool GetAttributeAsShort(this XmlElement node, string name, ref short value, short defaultValue)
        {
            // The incoming value is never kept: it ends as the parsed number or the default.
            if (short.TryParse(Attr(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return true;
            value = defaultValue;
            return false;
        }

        public static bool GetAttributeAsByte(this XmlElement node, string name, ref byte value, byte defaultValue)
        {
            // Only 0 to 255 parse; "256" or "-1" gives the default.
            if (byte.TryParse(Attr(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return true;
            value = defaultValue;
            return false;
        }

        /// <summary>Reads ticks, as the components write a TimeSpan, or the "hh:mm:ss" form.</summary>
        public static bool GetAttributeAsTimeSpan(this XmlElement node, string name, ref TimeSpan value)
        {
            long ticks;
            // Plain integer text is read as ticks, so "5" is 5 ticks (500 ns), not the 5 days
            // TimeSpan.TryParse would give.
            if (long.TryParse(Attr(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks))
            {
                value = new TimeSpan(ticks);
                return true;
            }
            TimeSpan read;
            // The "hh:mm:ss" form, e.g. "01:30:00", is 1.5 hours.
            if (!TimeSpan.TryParse(Attr(node, name), CultureInfo.InvariantCulture, out read))
                return false;
            value = read;
            return true;
        }

        /// <summary>
        /// The node must be an element; any other kind throws on the cast.
        /// </summary>
        public static void SetAttribute(this XmlNode node, string name, string value)
        {
            ((XmlElement)node).SetAttribute(name, value);
        }

        public static void RemoveAttribute(this XmlNode node, string name)
        {
            ((XmlElement)node).RemoveAttribute(name);
        }

        /// <summary>True for text that holds more than blanks (an attribute or setting that was given).</summary>
        public static bool IsValid(this string value)
        {
            // Null, "" and "   " are all false.
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// A copy of the element under another name, with its attributes and children; it takes
        /// the node's place under its parent when there is one.
        /// </summary>
        public static XmlNode Rename(this XmlNode node, string name)
        {
            // The new element is made in no namespace, whatever the old one's was.
            XmlElement renamed = node.OwnerDocument.CreateElement(name);
            foreach (XmlAttribute attribute in node.Attributes)
                renamed.Attributes.Append((XmlAttribute)attribute.Clone());
            // Children are deep copies, and the old node keeps its own.
            foreach (XmlNode child in node.ChildNodes)
                renamed.AppendChild(child.CloneNode(true));
            // Without a parent the copy is not placed in the tree; callers must go on with the
            // returned node.
            node.ParentNode?.ReplaceChild(renamed, node);
            return renamed;
        }
    }
}
