/*
 * Turns raw text into typed values and formatted strings, and saves pairs of formats to XML and
 * loads them back. A concrete subclass supplies Parse, Encode and Decode. The base class converts
 * the parsed text by DataFormatConversionType and can insert the result into the Content template.
 * Serialize and Unserialize store a (request, response) pair as "Request" and "Response" child
 * elements. DataFormatHelper finds the subclasses by reflection and keys them by the names in
 * their MetaDataFormat attribute, so each saved "Type" attribute can be mapped back to a class.
 */
using System.Linq;

namespace commComponents.DataFormat {
    public abstract class DataFormat {
        /// <summary>
        /// Maps converted text to output values for ENUM conversion. It must be non-null before an
        /// ENUM conversion runs, because ContainsKey is called on it directly; Unserialize replaces
        /// it with a fresh dictionary for ENUM formats.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ConversionEnum;

        public abstract void Encode(System.Xml.XmlElement elem);
        public abstract void Decode(System.Xml.XmlElement elem);

        public abstract object Parse(string input);

        public DataFormatConversionType DataFormatConversionType { get; set; }
        public bool TrimBeforeConversion { get; set; }
        /// <summary>
        /// Output template used by ConvertAndFormat, where each "%VAL" is replaced by the converted
        /// value; Serialize stores it as a CDATA child.
        /// </summary>
        public string Content { get; set; }

        public DataFormat() {
        }

        /// <summary>
        /// Runs the subclass Parse, then converts the parsed object's ToString text. On failure ret
        /// holds the caught exception, or null when Parse returned null or the conversion type is
        /// unknown, and the method returns false.
        /// </summary>
        public bool ParseAndConvert(string input, out object ret) {
            object parsed;
            try {
                parsed = Parse(input);
            } catch(System.Exception parsex) {
                ret = parsex;
                return false;
            }

            if(parsed == null) {
                ret = null;
                return false;
            }

            bool succ = false;
            // Conversion works on the string form, so a subclass may return any object from Parse.
            string forConv = parsed.ToString();
            if(TrimBeforeConversion) {
                forConv = forConv.Trim();
            }

            switch(DataFormatConversionType) {
            case DataFormatConversionType.INT:
                try {
                    // int.Parse uses its default integer style and the current culture, unlike the
                    // invariant-culture double branch below.
                    ret = int.Parse(forConv);
                    succ = true;
                } catch(System.Exception cex) {
                    ret = cex;
                }
                break;

            case DataFormatConversionType.DOUBLE:
                try {
                    // NumberStyles.Any with the invariant culture accepts thousands separators and
                    // exponents, so "1,234.5" gives 1234.5 regardless of machine locale.
                    ret = double.Parse(forConv, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                    succ = true;
                } catch(System.Exception cex) {
                    ret = cex;
                }
                break;

            case DataFormatConversionType.BIT:
                // Only "off", "false" and "0" in any letter case give false; everything else,
                // including "yes" or an empty string, gives true.
                ret = !(forConv.ToLowerInvariant() == "off" || forConv.ToLowerInvariant() == "false" || forConv.ToLowerInvariant() == "0");
                succ = true;
                break;

            case DataFormatConversionType.ENUM:
                // A key that is not in the map still counts as success, with ret set to null.
                ret = ConversionEnum.ContainsKey(forConv) ? ConversionEnum[forConv] : null;
                succ = true;
                break;

            case DataFormatConversionType.STRING:
                ret = forConv;
                succ = true;
                break;

            default:
                ret = null;
                break;
            }

            return succ;
        }

        /// <summary>
        /// Same conversion as ParseAndConvert but applied to the input directly, without calling
        /// Parse. The value is then formatted through Content. For example, with Content "T=%VAL C"
        /// and DOUBLE input "21.5", res is "T=21.5 C".
        /// </summary>
        public bool ConvertAndFormat(string input, out string res) {
            bool succ = false;
            object ret;
            string forConv = input;
            if(TrimBeforeConversion) {
                forConv = forConv.Trim();
            }

            switch(DataFormatConversionType) {
            case DataFormatConversionType.INT:
                try {
                    ret = int.Parse(forConv);
                    succ = true;
                } catch(System.Exception cex) {
                    ret = cex;
                }
                break;

            case DataFormatConversionType.DOUBLE:
                try {
                    ret = double.Parse(forConv, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                    succ = true;
                } catch(System.Exception cex) {
                    ret = cex;
                }
                break;

            case DataFormatConversionType.BIT:
                ret = !(forConv.ToLowerInvariant() == "off" || forConv.ToLowerInvariant() == "false" || forConv.ToLowerInvariant() == "0");
                succ = true;
                break;

            case DataFormatConversionType.ENUM:
                ret = ConversionEnum.ContainsKey(forConv) ? ConversionEnum[forConv] : null;
                succ = true;
                break;

            case DataFormatConversionType.STRING:
                ret = forConv;
                succ = true;
                break;

            default:
                ret = null;
                break;
            }

            // res is empty when the conversion failed, when an ENUM key was missing, or when
            // Content is empty. In the ENUM and empty-Content cases the method still returns true.
            if(succ && ret != null) {
                res = ret.ToString();
                if(!string.IsNullOrEmpty(Content)) {
                    res = Content.Replace("%VAL", res);
                } else {
                    res = "";
                }
            } else {
                res = "";
            }
            return succ;
        }

        /// <summary>
        /// Writes Item1 into a "Request" child and Item2 into a "Response" child of xmlWithChilds,
        /// skipping either side that is null. An existing child of that name is reused rather than
        /// replaced.
        /// </summary>
        public static void Serialize
        (System.Xml.XmlElement xmlWithChilds, System.Tuple<DataFormat, DataFormat> dft) {
            DataFormat df = dft.Item1;
            if(df != null) {
                System.Xml.XmlElement requ = (System.Xml.XmlElement)xmlWithChilds.SelectSingleNode("Request");
                if(requ == null) {
                    requ = xmlWithChilds.OwnerDocument.CreateElement("Request");
                    xmlWithChilds.AppendChild(requ);
                }

                // Beautify the type name for XML.
                requ.SetAttribute("Type", DataFormatHelper.GetMeta(df.GetType())?.XmlName ?? df.GetType().Name);
                // Encode runs before the shared attributes are set, so subclass attributes named
                // "ConversionType" or "TrimBeforeConversion" would be overwritten.
                df.Encode(requ);

                // The conversion type is stored as its integer value; Unserialize casts it back
                // with int.Parse.
                requ.SetAttribute("ConversionType", ((int) df.DataFormatConversionType).ToString());
                requ.SetAttribute("TrimBeforeConversion", df.TrimBeforeConversion.ToString());

                // The CDATA is appended right after Encode. Unserialize reads Content from the
                // first child node, so this works only if Encode added no child before it.
                if(!string.IsNullOrWhiteSpace(df.Content)) {
                    System.Xml.XmlCDataSection cdata = requ.OwnerDocument.CreateCDataSection(df.Content);
                    requ.AppendChild(cdata);
                }

                // The enum map is written only for ENUM formats, one ConversionKV element with Key
                // and Value attributes per entry.
                if(df.DataFormatConversionType == DataFormatConversionType.ENUM) {
                    System.Xml.XmlElement ceel = requ.OwnerDocument.CreateElement("ConversionEnum");
                    foreach(System.Collections.Generic.KeyValuePair<string, string> kvp in df.ConversionEnum) {
                        System.Xml.XmlElement ceentr = ceel.OwnerDocument.CreateElement("ConversionKV");
                        ceentr.SetAttribute("Key", kvp.Key);
                        ceentr.SetAttribute("Value", kvp.Value);
                        ceel.AppendChild(ceentr);
                    }
                    requ.AppendChild(ceel);
                }
            }
            // The response side repeats the request steps against a "Response" element.
            df = dft.Item2;
            if(df != null) {
                System.Xml.XmlElement resp = (System.Xml.XmlElement)xmlWithChilds.SelectSingleNode("Response");
                if(resp == null) {
                    resp = xmlWithChilds.OwnerDocument.CreateElement("Response");
                    xmlWithChilds.AppendChild(resp);
                }

                resp.SetAttribute("Type", DataFormatHelper.GetMeta(df.GetType())?.XmlName ?? df.GetType().Name);
                df.Encode(resp);

                resp.SetAttribute("ConversionType", ((int) df.DataFormatConversionType).ToString());
                resp.SetAttribute("TrimBeforeConversion", df.TrimBeforeConversion.ToString());

                if(!string.IsNullOrWhiteSpace(df.Content)) {
                    System.Xml.XmlCDataSection cdata = resp.OwnerDocument.CreateCDataSection(df.Content);
                    resp.AppendChild(cdata);
                }

                if(df.DataFormatConversionType == DataFormatConversionType.ENUM) {
                    System.Xml.XmlElement ceel = resp.OwnerDocument.CreateElement("ConversionEnum");
                    foreach(System.Collections.Generic.KeyValuePair<string, string> kvp in df.ConversionEnum) {
                        System.Xml.XmlElement ceentr = ceel.OwnerDocument.CreateElement("ConversionKV");
                        ceentr.SetAttribute("Key", kvp.Key);
                        ceentr.SetAttribute("Value", kvp.Value);
                        ceel.AppendChild(ceentr);
                    }
                    resp.AppendChild(ceel);
                }
            }
        }

        /// <summary>
        /// Rebuilds the pair written by Serialize. Each side defaults to a new XmlFormat when its
        /// element is missing or its Type attribute is absent or not found in FormatsByXml.
        /// Malformed ConversionType or TrimBeforeConversion values make int.Parse or bool.Parse
        /// throw, and the exception reaches the caller.
        /// </summary>
        public static System.Tuple<DataFormat, DataFormat> Unserialize
        (System.Xml.XmlElement xmlWithChilds) {
            System.Tuple<DataFormat, DataFormat> ret =
                new System.Tuple<DataFormat, DataFormat>(
                    new Formats.XmlFormat(),
                    new Formats.XmlFormat()
                );

            System.Xml.XmlElement requ = (System.Xml.XmlElement)xmlWithChilds.SelectSingleNode("Request");
            if(requ != null) {
                string t = requ.Attributes["Type"]?.Value;
                if(t != null && DataFormatHelper.FormatsByXml.ContainsKey(t)) {
                    // The registered type needs a public parameterless constructor for
                    // Activator.CreateInstance.
                    DataFormat df = (DataFormat)System.Activator.CreateInstance(DataFormatHelper.FormatsByXml[t]);
                    df.Decode(requ);

                    if(requ.HasAttribute("ConversionType")) {
                        df.DataFormatConversionType = (DataFormatConversionType) int.Parse(requ.Attributes["ConversionType"].Value);
                    }
                    if(requ.HasAttribute("TrimBeforeConversion")) {
                        // bool.Parse accepts the "True"/"False" text written by bool.ToString in
                        // Serialize.
                        df.TrimBeforeConversion = bool.Parse(requ.Attributes["TrimBeforeConversion"].Value);
                    }

                    if(df.DataFormatConversionType == DataFormatConversionType.ENUM) {
                        df.ConversionEnum = new System.Collections.Generic.Dictionary<string, string>();
                        System.Xml.XmlElement ceel = requ["ConversionEnum"];

                        if(ceel != null) {
                            // GetElementsByTagName searches all descendants. A missing Key or
                            // Value becomes an empty string, and a repeated key keeps the last
                            // entry's value.
                            foreach(System.Xml.XmlNode ceentr in ceel.GetElementsByTagName("ConversionKV")) {
                                df.ConversionEnum[ceentr.Attributes["Key"]?.Value ?? ""] = ceentr.Attributes["Value"]?.Value ?? "";
                            }
                        }
                    }
                    if(requ.HasChildNodes) {
                        // Value is the text of a CDATA or text node, but null for an element. So
                        // when the first child is, for example, the ConversionEnum element,
                        // Content becomes null.
                        string cdata = requ.FirstChild.Value;
                        df.Content = cdata;
                    }

                    ret = new System.Tuple<DataFormat, DataFormat>(df, new Formats.XmlFormat());
                }
            }

            System.Xml.XmlElement resp = (System.Xml.XmlElement)xmlWithChilds.SelectSingleNode("Response");
            if(resp != null) {
                string t = resp.Attributes["Type"]?.Value;
                if(t != null && DataFormatHelper.FormatsByXml.ContainsKey(t)) {
                    DataFormat df = (DataFormat)System.Activator.CreateInstance(DataFormatHelper.FormatsByXml[t]);
                    df.Decode(resp);

                    if(resp.HasAttribute("ConversionType")) {
                        df.DataFormatConversionType = (DataFormatConversionType) int.Parse(resp.Attributes["ConversionType"].Value);
                    }
                    if(resp.HasAttribute("TrimBeforeConversion")) {
                        df.TrimBeforeConversion = bool.Parse(resp.Attributes["TrimBeforeConversion"].Value);
                    }

                    if(df.DataFormatConversionType == DataFormatConversionType.ENUM) {
                        df.ConversionEnum = new System.Collections.Generic.Dictionary<string, string>();
                        System.Xml.XmlElement ceel = resp["ConversionEnum"];

                        if(ceel != null) {
                            foreach(System.Xml.XmlNode ceentr in ceel.GetElementsByTagName("ConversionKV")) {
                                df.ConversionEnum[ceentr.Attributes["Key"]?.Value ?? ""] = ceentr.Attributes["Value"]?.Value ?? "";
                            }
                        }
                    }
                    if(resp.HasChildNodes) {
                        string cdata = resp.FirstChild.Value;
                        df.Content = cdata;
                    }

                    // Keeps the request side chosen above and replaces only the response side.
                    ret = new System.Tuple<DataFormat, DataFormat>(ret.Item1, df);
                }
            }

            return ret;
        }

        /// <summary>
        /// Every format shows as "(object)" unless a subclass overrides this.
        /// </summary>
        public override string ToString() {
            return "(object)";
        }
    }

    /// <summary>
    /// Reflection registry that lets formats be found by display name or by XML name.
    /// </summary>
    public static class DataFormatHelper {
        /// <summary>
        /// Cached list of DataFormat subclasses, filled on first access to FormatTypes and reused
        /// after that.
        /// </summary>
        private static System.Collections.Generic.List<System.Type> formatTypes;
        private static System.Collections.Generic.List<System.Type> FormatTypes {
            get {
                if(formatTypes == null) {
                    System.Type[] types;
                    try { types = typeof(DataFormat).Assembly.GetTypes(); }
                    // Under mono a type with a WPF field (the geocode editor) fails to load once
                    // touched; the formats are among the types that do load.
                    catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                    // e.Types holds null in place of each type that failed to load, so the null
                    // check is needed before IsSubclassOf.
                    formatTypes = types
                        .Where(t => t != null && t.IsSubclassOf(typeof(DataFormat))).ToList();
                }

                return formatTypes;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call, keyed by the attribute's Name or else the class
        /// name. ToDictionary throws if two formats resolve to the same key.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, System.Type> Formats {
            get {
                return FormatTypes.ToDictionary(t => GetMeta(t)?.Name ?? t.Name, t => t);
            }
        }

        /// <summary>
        /// Same as Formats but keyed by XmlName, the value Serialize writes into the "Type"
        /// attribute.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, System.Type> FormatsByXml {
            get {
                return FormatTypes.ToDictionary(t => GetMeta(t)?.XmlName ?? t.Name, t => t);
            }
        }

        /// <summary>
        /// Returns null when the class has no MetaDataFormat. Because inherit is false, an
        /// attribute on a base class is not found on a subclass.
        /// </summary>
        public static MetaDataFormat GetMeta(System.Type t) {
            return t.GetCustomAttributes(typeof(MetaDataFormat), false).FirstOrDefault() as MetaDataFormat;
        }
    }

    // Attributes must subclass Attribute.
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class MetaDataFormat : System.Attribute {
        public System.Type ControlType { get; set; }
        public string Name { get; set; }
        public string XmlName { get; set; }

        /// <summary>
        /// A type that is not a Control subclass is silently ignored, leaving ControlType null.
        /// XmlName falls back to name when not given.
        /// </summary>
        public MetaDataFormat(System.Type type, string name, string xmlName = null) {
            if(type.IsSubclassOf(typeof(System.Windows.Forms.Control))) {
                ControlType = type;
            }
            Name = name;
            XmlName = xmlName ?? name;
        }

        /// <summary>
        /// Creates a new editor control on each call, or returns null when no control type was
        /// recorded.
        /// </summary>
        public System.Windows.Forms.Control NewEditor() {
            if(ControlType != null) {
                return (System.Windows.Forms.Control) System.Activator.CreateInstance(ControlType);
            }
            return null;
        }
    }
}
