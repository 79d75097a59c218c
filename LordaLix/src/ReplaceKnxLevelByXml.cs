/*
 * Rewrites, inside one XML file, the values of chosen attributes that hold KNX group addresses
 * matching a replace pattern. PerformReplace loads the file and walks every node depth-first. Each
 * listed attribute is parsed into a group and passed to ReplaceKnxLevelByInstance's static
 * SatisfySearchCriteria, and a matching value is replaced by the rewritten group's text. The file
 * is saved only when at least one attribute changed, and the label of each changed node is
 * gathered for the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace LordaLix
{
    public class ReplaceKnxLevelByXml
    {
        public string FilePath { get; }
        public string[] Attributes { get; }

        private commComponents.ReplaceLowLevelPattern ReplaceLowLevelPattern { get; }

        public ReplaceKnxLevelByXml(string filePath, commComponents.ReplaceLowLevelPattern replaceLowLevelPattern,
            params string[] attributes)
        {
            FilePath = filePath;
            ReplaceLowLevelPattern = replaceLowLevelPattern;
            Attributes = attributes;
        }

        /// <summary>
        /// Returns false with a zero count when the file is missing or when loading, walking or
        /// saving throws. Labels the caller already had are kept, and new ones are appended.
        /// </summary>
        public bool PerformReplace(ref List<string> labels, out int ocurrencesCounter)
        {
            ocurrencesCounter = 0;
            if (!File.Exists(FilePath))
            {
                return false;
            }

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(FilePath);
                ocurrencesCounter = 0;
                foreach (XmlNode childNode in xmlDocument.ChildNodes)
                {
                    PerformReplaceRecursvely(childNode, ref labels, ref ocurrencesCounter);
                }

                bool changed = ocurrencesCounter > 0;
                if (changed)
                {
                    xmlDocument.Save(FilePath);
                }

                return changed;
            }
            catch
            {
                return false;
            }
        }

        private void PerformReplaceRecursvely(XmlNode xNode, ref List<string> labels,
            ref int ocurrencesCounter)
        {
            #region Search and fire replace action on matches

            // Attributes is null for nodes other than elements, hence the null-conditional.
            if (xNode.Attributes?.Count > 0)
            {
                foreach (XmlAttribute attribute in xNode.Attributes)
                {
                    // Attribute names must match a name given to the constructor exactly.
                    if (Attributes.Contains(attribute.Name))
                    {
                        bool isMatch =
                            SatisfySearchCriteria(attribute.Value, out commComponents.KnxGroupBase knxGroupBase);
                        if (isMatch)
                        {
                            attribute.Value = knxGroupBase.ToString();
                            // The node's label is added once per changed attribute, so a node with
                            // two changed attributes lists its label twice. A node without a label
                            // still counts toward the total but adds no label.
                            if (xNode.Attributes["label"] != null)
                            {
                                labels.Add(xNode.Attributes["label"].Value);
                            }
                            ocurrencesCounter++;
                        }
                    }
                }
            }

            #endregion

            if (xNode.HasChildNodes)
            {
                foreach (XmlNode xmlNode in xNode.ChildNodes)
                {
                    PerformReplaceRecursvely(xmlNode, ref labels, ref ocurrencesCounter);
                }
            }
        }

        /// <summary>
        /// Blank text, or text that GetInstance cannot parse, counts as no match and leaves the
        /// group null.
        /// </summary>
        private bool SatisfySearchCriteria(string inputValue, out commComponents.KnxGroupBase knxGroupBase)
        {
            if (string.IsNullOrWhiteSpace(inputValue))
            {
                knxGroupBase = null;
                return false;
            }

            try
            {
                knxGroupBase = commComponents.KnxGroupBase.GetInstance(inputValue, null);
                return ReplaceKnxLevelByInstance.SatisfySearchCriteria(ref knxGroupBase, ReplaceLowLevelPattern);
            }
            catch
            {
                knxGroupBase = null;
                return false;
            }
        }
    }
}
