/*
 * Holds a pair of data formats: the first is labelled as the request format and the second as the
 * response format. A new holder starts with XML for both. ToString renders the pair as bracketed
 * labels for display. Clone copies the pair by serializing it into a scratch XML element and
 * reading it back through DataFormat's static Serialize and Unserialize.
 */
using System;
using System.Xml;
using commComponents.DataFormat.Formats;

namespace commComponents.DataFormat
{
    public class DataFormatHolder
    {
        private Tuple<DataFormat, DataFormat> _dataformat;

        public Tuple<DataFormat, DataFormat> Dataformat
        {
            get { return _dataformat;}
            set { _dataformat = value; }
        }

        public DataFormatHolder()
        {
            Dataformat = new Tuple<DataFormat, DataFormat>(new XmlFormat(), new XmlFormat());
        }

        /// <summary>
        /// Returns a string designating this instance.
        /// </summary>
        /// <returns>The DataFormat type enclosed in square brackets.</returns>
        public override string ToString()
        {
            string output = String.Empty;

            // A null pair shows the edit prompt. A null item or an unlisted format type adds no
            // label, so a pair with a null request and an XmlFormat response gives only
            // "[Response: XML]", and the result can be empty.
            if (Dataformat == null)
            {
                output = "[Click to edit]";
            }
            else
            {
                if (Dataformat.Item1 != null)
                {
                    // The comparison is on the exact type, so a subclass of one of these formats
                    // gets no label.
                    if (Dataformat.Item1.GetType() == typeof(JsonFormat))
                        output = "[Request: JSON]";
                    else if (Dataformat.Item1.GetType() == typeof(StringFormat))
                        output = "[Request: STRING]";
                    else if (Dataformat.Item1.GetType() == typeof(UrlEncodedParameters))
                        output = "[Request: PARAMETERS]";
                    else if (Dataformat.Item1.GetType() == typeof(XmlFormat))
                        output = "[Request: XML]";
                }
                // The response label is appended with +=, so a JSON request and an XML response
                // give "[Request: JSON][Response: XML]".
                if (Dataformat.Item2 != null)
                {
                    if (Dataformat.Item2.GetType() == typeof(JsonFormat))
                        output += "[Response: JSON]";
                    else if (Dataformat.Item2.GetType() == typeof(StringFormat))
                        output += "[Response: STRING]";
                    else if (Dataformat.Item2.GetType() == typeof(UrlEncodedParameters))
                        output += "[Response: PARAMETERS]";
                    else if (Dataformat.Item2.GetType() == typeof(XmlFormat))
                        output += "[Response: XML]";
                }
            }

            return output;
        }

        public Tuple<DataFormat, DataFormat> Clone()
        {
            XmlDocument doc = new XmlDocument();
            // The element is created by the document but never appended to it; it only carries the
            // serialized pair between the two calls.
            XmlElement item = doc.CreateElement("tmpele"); 

            DataFormat.Serialize(item, _dataformat);
            return DataFormat.Unserialize(item);
        }
    }
}
