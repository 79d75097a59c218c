/*
 * Keeps a group's named string parameters in a dictionary and mirrors them to a UIGroupParameters
 * child element of the group's XML node, where each entry is a UIGroupParameter element with Key
 * and Value attributes. A constructor binds the object to that child element: it reads the
 * existing entries, creates an empty element, or replaces the element with an imported copy of a
 * supplied one. Adding, renaming, updating and deleting change only the dictionary, and the XML
 * stays stale until UpdateXml rewrites the element from it. The static GetValueByKey skips the
 * dictionary and resolves a key straight from the parameters element beside a given node.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UIComponents.UIGroups.Resources;

namespace UIComponents.UIGroups
{
    public class GroupParameters
    {
        public const string XML_PARAMETERS_NODE_NAME = "UIGroupParameters";

        private const string XML_ENTRY_NAME = "UIGroupParameter";
        private const string XML_ELEMENT_KEY = "Key";
        private const string XML_ELEMENT_VALUE = "Value";

        /// <summary>
        /// Working copy of the entries; UpdateParameterKey swaps in a new dictionary instead of
        /// editing this one.
        /// </summary>
        private Dictionary<string, string> Parameters { get; set; }
        /// <summary>
        /// The parameters element inside the group node that UpdateXml rewrites; both constructors
        /// assign it.
        /// </summary>
        XmlNode _currentGroupParametersXmlNode;


        public GroupParameters(ref XmlNode currentGroupXmlNode)
        {
            Parameters = new Dictionary<string, string>();
            InitializeParameters(ref currentGroupXmlNode);
        }
        public GroupParameters(ref XmlNode currentGroupXmlNode, XmlElement groupParameters)
        {
            Parameters = new Dictionary<string, string>();
            InitializeParametersCopy(ref currentGroupXmlNode, groupParameters);
        }

        /// <summary>
        /// MemberwiseClone copies references, so the clone shares this dictionary and XML element,
        /// and edits through either are seen by both until UpdateParameterKey gives one of them a
        /// new dictionary.
        /// </summary>
        public GroupParameters ShallowCopy()
        {
            return (GroupParameters)this.MemberwiseClone();
        }

        private void InitializeParametersCopy(ref XmlNode currentGroupXmlNode, XmlElement groupParameters)
        {
            //remove orignal groupParameters
            XmlNode presentGroupParameters = ((XmlElement)currentGroupXmlNode).ChildNodes.OfType<XmlNode>().FirstOrDefault(chn => chn.Name == XML_PARAMETERS_NODE_NAME);
            // Any existing parameters node is replaced by a copy of the supplied entries;
            // an empty node is created only when no groupParameters are supplied.
            if (presentGroupParameters != null)
            {
                currentGroupXmlNode.RemoveChild(presentGroupParameters);
            }
            if (groupParameters != null)
            {
                // Each child must be an element with Key and Value attributes, and keys must be
                // unique, because Dictionary.Add throws on a repeated key.
                foreach (XmlElement groupParam in groupParameters.ChildNodes)
                {
                    string groupParamKey = groupParam.Attributes[XML_ELEMENT_KEY].Value;
                    string groupParamValue = groupParam.Attributes[XML_ELEMENT_VALUE].Value;
                    Parameters.Add(groupParamKey, groupParamValue);
                }

                // ImportNode with deep set copies the supplied element and its entries into the
                // group's own document, so the source may come from another document and is left
                // as it was.
                XmlNode newGroupParameters = currentGroupXmlNode.OwnerDocument.ImportNode(groupParameters, true);
                currentGroupXmlNode.AppendChild(newGroupParameters);
                _currentGroupParametersXmlNode = newGroupParameters;
                return;
            }
            _currentGroupParametersXmlNode = currentGroupXmlNode.OwnerDocument.CreateElement(XML_PARAMETERS_NODE_NAME);
            currentGroupXmlNode.AppendChild(_currentGroupParametersXmlNode);
        }

        private void InitializeParameters(ref XmlNode currentGroupXmlNode)
        {
            IEnumerable<XmlNode> All = ((XmlElement)currentGroupXmlNode).ChildNodes.OfType<XmlNode>();
            if (All.Any(chn => chn.Name == XML_PARAMETERS_NODE_NAME))
            {
                // Only the first matching child is bound and read; any later UIGroupParameters
                // siblings are ignored.
                _currentGroupParametersXmlNode = All.First(chn => chn.Name == XML_PARAMETERS_NODE_NAME);

                // Same entry rules as the copy path: element children with Key and Value
                // attributes, and unique keys.
                foreach (XmlElement groupParam in _currentGroupParametersXmlNode.ChildNodes)
                {
                    string groupParamKey = groupParam.Attributes[XML_ELEMENT_KEY].Value;
                    string groupParamValue = groupParam.Attributes[XML_ELEMENT_VALUE].Value;
                    Parameters.Add(groupParamKey, groupParamValue);
                }
            }
            else
            {
                // With no parameters element yet, an empty one is appended so UpdateXml always has
                // a target.
                _currentGroupParametersXmlNode = currentGroupXmlNode.OwnerDocument.CreateElement(XML_PARAMETERS_NODE_NAME);
                currentGroupXmlNode.AppendChild(_currentGroupParametersXmlNode);
            }
        }

        internal void UpdateXml()
        {
            // RemoveAll drops every child and attribute of the element, so keys deleted from the
            // dictionary also leave the XML; entries are then written back in the dictionary's
            // enumeration order.
            _currentGroupParametersXmlNode.RemoveAll();
            foreach (var parameter in Parameters)
            {
                XmlElement xmlParamNode = _currentGroupParametersXmlNode.OwnerDocument.CreateElement(XML_ENTRY_NAME);
                XmlAttribute xmlParamNodeKey = _currentGroupParametersXmlNode.OwnerDocument.CreateAttribute(XML_ELEMENT_KEY);
                xmlParamNodeKey.Value = parameter.Key;

                XmlAttribute xmlParamNodeValue = _currentGroupParametersXmlNode.OwnerDocument.CreateAttribute(XML_ELEMENT_VALUE);
                xmlParamNodeValue.Value = parameter.Value;

                xmlParamNode.Attributes.Append(xmlParamNodeKey);
                xmlParamNode.Attributes.Append(xmlParamNodeValue);
                _currentGroupParametersXmlNode.AppendChild(xmlParamNode);
            }
        }

        internal void AddParameter(string key, string value)
        {
            // An existing key keeps its old value, and the call is ignored instead of throwing as
            // Dictionary.Add would.
            if (!this.ExistKey(key))
            {
                Parameters.Add(key, value);
            }
        }

        internal void DeleteParameter(string key)
        {
            // Removing a key that is not present changes nothing.
            Parameters.Remove(key);
        }

        internal bool ExistKey(string key)
        {
            return Parameters.ContainsKey(key);
        }

        internal void UpdateParameterKey(string previousKey, string newKey, string value)
        {
            // A list keeps the renamed pair at its position: with a=1, b=2, c=3, renaming b to x
            // with value 9 gives a, x=9, c before the dictionary is rebuilt in that order.
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> ParametersAsList = Parameters.ToList();
            int index = ParametersAsList.FindIndex(keyValPair => keyValPair.Key == previousKey);
            if (index == -1)
            {
                // Unknown previous key: the pair is added instead, which does nothing if newKey
                // already exists.
                AddParameter(newKey, value);
                return;
            }
            ParametersAsList.RemoveAt(index);
            ParametersAsList.Insert(index, new System.Collections.Generic.KeyValuePair<string, string>(newKey, value));
            // ToDictionary throws if newKey matches another key still in the list; shallow copies
            // made earlier keep the old dictionary.
            Parameters = ParametersAsList.ToDictionary(entry => entry.Key, entry => entry.Value);
        }

        internal void UpdateParameterValue(string key, string currentValue)
        {
            // The indexer adds the key when absent, so this also creates entries.
            Parameters[key] = currentValue;
        }
        internal bool TryGetParamiterValueByKey(string paramiterKey, out string paramiterValue)
        {
            // Null, empty or whitespace-only keys fail here, giving false and an empty string.
            if (!string.IsNullOrWhiteSpace(paramiterKey))
            {
                if (Parameters.ContainsKey(paramiterKey))
                {
                    paramiterValue = Parameters[paramiterKey];
                    return true;
                }
            }
            paramiterValue = string.Empty;
            return false;
        }
        internal string GetParamiterValueByKey(string paramiterKey)
        {
            if (!string.IsNullOrWhiteSpace(paramiterKey))
            {
                if (Parameters.ContainsKey(paramiterKey))
                {
                    return Parameters[paramiterKey];
                }
            }
            // Unlike the Try variant, a blank or unknown key yields null, not an empty string.
            return null;
        }

        internal bool TryGetParamiterKeyFromValue(string value, out string key)
        {
            // Takes the first pair whose value matches; with no match FirstOrDefault gives a
            // default pair whose Key is null, so the result is false, and a match whose key is
            // empty also reports false.
            key = Parameters.FirstOrDefault(keyValuePair => keyValuePair.Value == value).Key;
            return !string.IsNullOrEmpty(key);
        }

        internal XmlElement Parse(XmlElement xmlElement, string xmlAttribute, string paramiterValue)
        {
            // The attribute is overwritten only if it already exists; the element is changed in
            // place and the same element is returned.
            if (xmlElement.HasAttribute(xmlAttribute))
            {
                xmlElement.Attributes[xmlAttribute].Value = paramiterValue;
            }
            return xmlElement;
        }

        internal IEnumerable<KeyValuePair<string, string>> GetKeyValuePairs()
        {
            // AsEnumerable hands back the dictionary itself, not a snapshot, so changing
            // parameters while a caller enumerates makes that enumeration throw.
            return Parameters.AsEnumerable();
        }

        public XmlNode GetCurrentGroupParametersXmlNode()
        {
            return _currentGroupParametersXmlNode;
        }

        public override string ToString()
        {
            return Resources.UIGroup.GroupParametersToString;
        }

        /// <summary>
        /// Searches the children of xmlNode's parent, xmlNode included, for UIGroupParameters
        /// elements and returns the Value of the first entry whose Key matches; with no parent or
        /// no match the key itself is returned, so with an entry Key=speed Value=10, "speed" gives
        /// "10" and "size" gives "size".
        /// </summary>
        public static string GetValueByKey(string paramiterKey, XmlNode xmlNode)
        {
            XmlNode parentNode = xmlNode.ParentNode;
            if (parentNode != null)
            {
                foreach (XmlNode node in parentNode.ChildNodes)
                {
                    if (node.Name == XML_PARAMETERS_NODE_NAME)
                    {
                        foreach (XmlElement groupParam in node.ChildNodes)
                        {
                            // GetAttribute returns an empty string for a missing attribute, so a
                            // matching entry without Value resolves to an empty string.
                            if (groupParam.GetAttribute(XML_ELEMENT_KEY) == paramiterKey)
                            {
                                return groupParam.GetAttribute(XML_ELEMENT_VALUE);
                            }
                        }
                    }
                }
            }
            return paramiterKey;
        }
    }
}
