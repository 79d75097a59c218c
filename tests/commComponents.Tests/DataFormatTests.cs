using System;
using commComponents.DataFormat;
using commComponents.DataFormat.Formats;
using Xunit;

namespace commComponents.Tests
{
    public class DataFormatTests
    {
        [Fact]
        public void JsonResponseValueIsFoundAndConverted()
        {
            // Items are indexed from zero, so items[1] is the second entry, whose temp is 21.5.
            JsonFormat json = new JsonFormat { PathJson = "data.items[1].temp", DataFormatConversionType = DataFormatConversionType.DOUBLE };

            Assert.True(json.ParseAndConvert("{\"data\":{\"items\":[{\"temp\":1},{\"temp\":21.5}]}}", out object value));
            // DOUBLE conversion yields a boxed double, compared here against 21.5.
            Assert.Equal(21.5, value);
        }

        [Fact]
        public void XmlAttributeValueIsFound()
        {
            XmlFormat xml = new XmlFormat { PathXml = "/r/v/@t", IsAttribute = true };

            Assert.Equal("on", xml.Parse("<r><v t='on'>x</v></r>"));
        }

        [Theory]
        [InlineData(StringManipMode.DELIM, "T=", StringManipMode.DELIM, ";", "T=21;H=40", "21")]
        [InlineData(StringManipMode.INDEX, 2, StringManipMode.LENGTH, 3, "ab123cd", "123")]
        [InlineData(StringManipMode.INDEX, 0, StringManipMode.INDEX, 2, "ab123cd", "ab")]
        public void StringManipulationTakesThePartBetweenStartAndEnd(StringManipMode start, object startObj, StringManipMode end, object endObj, string input, string expected)
        {
            StringFormat format = new StringFormat { Mode = StringFormatMode.STRING_MANIP, ManipStart = start, ManipStartObj = startObj, ManipEnd = end, ManipEndObj = endObj };

            Assert.Equal(expected, format.Parse(input));
        }

        [Fact]
        public void RegexTakesTheFirstGroup()
        {
            StringFormat format = new StringFormat { Mode = StringFormatMode.REGEX, RegEx = @"temp=(\d+)" };

            Assert.Equal("19", format.Parse("hum=40 temp=19"));
            // No match gives null, not an empty string.
            Assert.Null(format.Parse("nothing"));
        }

        [Fact]
        public void FormatsSurviveTheProjectXml()
        {
            DataFormatHolder holder = new DataFormatHolder();
            // A key with a space and a value with an ampersand check that escaping-prone text
            // comes through the copy unchanged.
            holder.Dataformat = Tuple.Create<DataFormat.DataFormat, DataFormat.DataFormat>(
                new UrlEncodedParameters { Parameters = { Tuple.Create("a b", "%VAL"), Tuple.Create("x", "1&2") }, Content = "a b=%VAL" },
                new StringFormat { Mode = StringFormatMode.STRING_MANIP, ManipStart = StringManipMode.DELIM, ManipStartObj = "=", ManipEnd = StringManipMode.LENGTH, ManipEndObj = 2 });

            Tuple<DataFormat.DataFormat, DataFormat.DataFormat> copy = holder.Clone();

            UrlEncodedParameters request = Assert.IsType<UrlEncodedParameters>(copy.Item1);
            Assert.Equal(holder.Dataformat.Item1.Content, request.Content);
            Assert.Equal(((UrlEncodedParameters)holder.Dataformat.Item1).Parameters, request.Parameters);
            StringFormat response = Assert.IsType<StringFormat>(copy.Item2);
            // After "=", take two characters: "v=123" gives "12".
            Assert.Equal("12", response.Parse("v=123"));
            // ToString names the request kind first and the response kind second.
            Assert.Equal("[Request: PARAMETERS][Response: STRING]", holder.ToString());
        }
    }
}
