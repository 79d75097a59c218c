using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using commComponents.DataFormat.Controls;
using Newtonsoft.Json.Linq;

namespace commComponents.DataFormat.Formats
{
    /// <summary>Reads the value at an XPath of an XML text; <see cref="IsAttribute"/> when the path ends on an attribute.</summary>
    [MetaDataFormat(typeof(PathFormatControl), "XML", "Xml")]
    public class XmlFormat : DataFormat
    {
        public string PathXml { get; set; }
        public bool IsAttribute { get; set; }

        public override void Encode(XmlElement elem)
        {
            elem.SetAttribute("PathXml", PathXml ?? string.Empty);
            elem.SetAttribute("IsAttribute", IsAttribute.ToString());
        }

        public override void Decode(XmlElement elem)
        {
            PathXml = elem.GetAttribute("PathXml");
            bool isAttribute;
            // A missing or unparsable attribute gives false.
            IsAttribute = bool.TryParse(elem.GetAttribute("IsAttribute"), out isAttribute) && isAttribute;
        }

        public override object Parse(string input)
        {
            XmlDocument doc = new XmlDocument();
            // Malformed XML throws; an XPath that matches nothing gives null.
            doc.LoadXml(input);
            XmlNode node = doc.SelectSingleNode(PathXml);
            if (node == null)
                return null;
            // For an attribute node, Value is its text; for an element, InnerText joins all
            // descendant text.
            return IsAttribute ? node.Value : node.InnerText;
        }
    }

    /// <summary>Reads the value at a JSON path (e.g. <c>data.items[0].value</c>) of a JSON text.</summary>
    [MetaDataFormat(typeof(PathFormatControl), "JSON", "Json")]
    public class JsonFormat : DataFormat
    {
        public string PathJson { get; set; }

        public override void Encode(XmlElement elem)
        {
            elem.SetAttribute("PathJson", PathJson ?? string.Empty);
        }

        public override void Decode(XmlElement elem)
        {
            PathJson = elem.GetAttribute("PathJson");
        }

        public override object Parse(string input)
        {
            JToken token = JToken.Parse(input).SelectToken(PathJson ?? string.Empty);
            // Strings come back without quotes; objects and arrays come back as JSON text.
            return token?.ToString();
        }
    }

    /// <summary>
    /// Takes a part of a plain text: the first group (or the whole match) of a regular expression, or the
    /// text between a start (index or after a delimiter) and an end (index, up to a delimiter, or a length).
    /// </summary>
    [MetaDataFormat(typeof(StringFormatControl), "STRING", "String")]
    public class StringFormat : DataFormat
    {
        public StringFormatMode Mode { get; set; }
        public string RegEx { get; set; }
        public StringManipMode ManipStart { get; set; }
        public object ManipStartObj { get; set; }
        public StringManipMode ManipEnd { get; set; }
        public object ManipEndObj { get; set; }

        public override void Encode(XmlElement elem)
        {
            elem.SetAttribute("Mode", Mode.ToString());
            elem.SetAttribute("RegEx", RegEx ?? string.Empty);
            elem.SetAttribute("ManipStart", ManipStart.ToString());
            elem.SetAttribute("ManipStartObj", ManipStartObj?.ToString() ?? string.Empty);
            elem.SetAttribute("ManipEnd", ManipEnd.ToString());
            elem.SetAttribute("ManipEndObj", ManipEndObj?.ToString() ?? string.Empty);
        }

        public override void Decode(XmlElement elem)
        {
            StringFormatMode mode;
            StringManipMode manip;
            Mode = Enum.TryParse(elem.GetAttribute("Mode"), out mode) ? mode : StringFormatMode.NONE;
            RegEx = elem.GetAttribute("RegEx");
            ManipStart = Enum.TryParse(elem.GetAttribute("ManipStart"), out manip) ? manip : StringManipMode.INDEX;
            ManipStartObj = DecodeObj(ManipStart, elem.GetAttribute("ManipStartObj"));
            ManipEnd = Enum.TryParse(elem.GetAttribute("ManipEnd"), out manip) ? manip : StringManipMode.INDEX;
            ManipEndObj = DecodeObj(ManipEnd, elem.GetAttribute("ManipEndObj"));
        }

        /// <summary>
        /// A DELIM value always stays text, so a delimiter such as "10" is not turned into a
        /// number. Other modes get an int when the text parses as one.
        /// </summary>
        private static object DecodeObj(StringManipMode mode, string text)
        {
            int number;
            if (mode != StringManipMode.DELIM && int.TryParse(text, out number))
                return number;
            return text;
        }

        public override object Parse(string input)
        {
            switch (Mode)
            {
                case StringFormatMode.REGEX:
                    Match match = Regex.Match(input, RegEx ?? string.Empty);
                    if (!match.Success)
                        return null;
                    // Returns the first group when the pattern has one; otherwise the whole match.
                    // Example: "id=(\d+)" on "id=42" gives "42".
                    return match.Groups.Count > 1 ? match.Groups[1].Value : match.Value;
                case StringFormatMode.STRING_MANIP:
                    int start = 0;
                    if (ManipStart == StringManipMode.DELIM)
                    {
                        int at = input.IndexOf(ManipStartObj?.ToString() ?? string.Empty, StringComparison.Ordinal);
                        if (at < 0)
                            return null;
                        // Starts just after the delimiter. Example: on "temp:21.5C" with
                        // delimiters "temp:" and "C", start is 5 and end is 9, giving "21.5".
                        start = at + ManipStartObj.ToString().Length;
                    }
                    else if (ManipStartObj != null)
                        start = Convert.ToInt32(ManipStartObj);
                    // Starting exactly at the end yields ""; starting past it yields null.
                    if (start > input.Length)
                        return null;
                    int end = input.Length;
                    if (ManipEnd == StringManipMode.DELIM)
                    {
                        // The end delimiter is searched from start; if it is missing, the rest of
                        // the text is taken.
                        int at = input.IndexOf(ManipEndObj?.ToString() ?? string.Empty, start, StringComparison.Ordinal);
                        if (at >= 0)
                            end = at;
                    }
                    else if (ManipEnd == StringManipMode.LENGTH && ManipEndObj != null)
                        end = Math.Min(input.Length, start + Convert.ToInt32(ManipEndObj));
                    else if (ManipEndObj != null)
                        end = Math.Min(input.Length, Convert.ToInt32(ManipEndObj));
                    return end > start ? input.Substring(start, end - start) : string.Empty;
                default:
                    return input;
            }
        }
    }

    /// <summary>The name=value parameters of a request, sent URL-encoded.</summary>
    [MetaDataFormat(typeof(ParametersControl), "PARAMETERS", "UrlEncodedParameters")]
    public class UrlEncodedParameters : DataFormat
    {
        public List<Tuple<string, string>> Parameters { get; set; } = new List<Tuple<string, string>>();

        public override void Encode(XmlElement elem)
        {
            // Escaping keeps "&" and "=" inside names and values through a round trip. Example:
            // ("a b", "x=1") is stored as "a%20b=x%3D1".
            elem.SetAttribute("Parameters", string.Join("&", Parameters.Select(p => Uri.EscapeDataString(p.Item1) + "=" + Uri.EscapeDataString(p.Item2))));
        }

        public override void Decode(XmlElement elem)
        {
            Parameters = new List<Tuple<string, string>>();
            foreach (string pair in elem.GetAttribute("Parameters").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splits at the first "=" only; a pair with no "=" gets an empty value.
                string[] parts = pair.Split(new[] { '=' }, 2);
                Parameters.Add(Tuple.Create(Uri.UnescapeDataString(parts[0]), parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : string.Empty));
            }
        }

        public override object Parse(string input)
        {
            return input;
        }
    }
}
