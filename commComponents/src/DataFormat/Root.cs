/*
 * Classes shaped for XmlSerializer: a root element holding repeated param elements, each with name
 * and value attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
namespace commComponents.DataFormat
{
    [XmlRoot(ElementName = "param")]
    public class Param
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "value")]
        public string Value { get; set; }
    }

    [XmlRoot(ElementName = "root")]
    public class Root
    {
        [XmlElement(ElementName = "param")]
        public List<Param> Param { get; set; }

        /// <summary>
        /// Starting with an empty list lets callers add params without a null check.
        /// </summary>
        public Root()
        {
            Param = new List<Param>();
        }
        public Root(List<Tuple<string, string>> parameters)
        {
        }
    }
}
