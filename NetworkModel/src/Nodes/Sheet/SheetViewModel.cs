/*
 * Sheet node view model that binds a node to an external XML file. Each path change goes through
 * ExposedSetFilePathAndContent. It gets a key for the path from the network, then reuses or
 * removes the imports under that key. It mirrors the path and key into the node's XML attributes
 * and rebuilds and names the connectors from the core SheetNode when the key is valid.
 */
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator.Nodes;
using LogicModuleUtils;
using Microsoft.Win32;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace NetworkModel.Nodes.Sheet
{
    public class SheetViewModel : NodeViewModel
    {
        public int Key
        {
            get { return refCoreNode.As<SheetNode>().Key; }
            // Writes both the core node and the "key" attribute, which must already exist.
            set
            {
                refCoreNode.As<SheetNode>().Key = value;
                refXmlNode.As<XmlElement>().Attributes["key"].Value = value.ToString();

            }
        }

        [Browsable(true)]
        [IsCustomProperty(true)]
        [PropertyOrder(1)]
        [Editor(typeof(FilePick), typeof(UITypeEditor))]
        public string FilePath
        {
            get { return refCoreNode.As<SheetNode>().FilePath; }
            set
            {
                // Equal values are ignored, which is why ReloadFile empties the path before
                // restoring it.
                if (value == this.FilePath)
                    return;
                ExposedSetFilePathAndContent(false, value);
            }
        }

        private void ExposedSetFilePathAndContent(bool isInit, string value)
        {
            // The old key is captured before Key is overwritten below, because removal must target
            // the imports registered under it.
            var temp_old_key = Key;
            var new_key = m_network.GetHashCode(value, out var new_file_string);
            // A key of -1 marks a path the network could not use; while loading, this case removes
            // nothing.
            if (new_key == -1 && !isInit)    //new path is a bad one: delete subnodes and references.
            {
                m_network.EvaluateImportRemove(this, temp_old_key);
                refCoreNode.As<SheetNode>().Clear(new_key, value);
                generateInputs();
                generateOutputs();
            }
            else if (isInit)
            {
                // While loading, the key stored in the XML is kept when the network already holds
                // an import for it and this path; the content comes from ContainsImport's out
                // argument.
                if (m_network.ContainsImport(temp_old_key, value, out new_file_string)
                    && temp_old_key != -1)
                {
                    refCoreNode.As<SheetNode>().CoreSetFilePathAndContent(value, new_file_string);
                    new_key = temp_old_key;
                }
            }
            else if (m_network.ContainsImport(new_key, value, out new_file_string)
                && new_key != -1)
            {
                refCoreNode.As<SheetNode>().CoreSetFilePathAndContent(value, new_file_string);
                this.Key = new_key;
            }
            else
                refCoreNode.As<SheetNode>().SetFilePath(value);

            // The path is read back from the core node, so the attribute holds whichever path the
            // branch above stored.
            refXmlNode.As<XmlElement>().Attributes["file_path"].Value = FilePath;
            this.Key = new_key;
            // Connectors are rebuilt and named only for a valid key; the bad-path branch rebuilds
            // them itself after clearing the node.
            if (this.Key != -1)
            {
                generateInputs();
                generateOutputs();

                for (int i = 0; i < InputConnectors.Count; i++)
                    InputConnectors[i].Name = refCoreNode.As<SheetNode>().getNameOfInput(i);
                for (int i = 0; i < OutputConnectors.Count; i++)
                    OutputConnectors[i].Name = refCoreNode.As<SheetNode>().getNameOfOutput(i);
            }
        }


        public SheetViewModel()
        {
            // There are no default connectors; their counts come from the imported file.
            _default_input_number = 0;
            _default_output_number = 0;
        }

        public override bool generateDefaultObject()
        {
            refCoreNode = new SheetNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            // Always true, since the node was just created.
            return refCoreNode != null;
        }

        public override bool initWithXml(XmlNode xmlNode)
        {
            if (!base.initWithXml(xmlNode))
                return false;

            // Key
            var temp = xmlNode.Attributes["key"]?.Value;
            // A missing or empty key gets a fresh empty attribute; Append replaces any existing
            // one with the same name.
            if (string.IsNullOrEmpty(temp))
            {
                CreateAttribute("key");
            }

            // FilePath
            var temp_key = xmlNode.Attributes["file_path"];
            // Without a file_path attribute the node starts with no file; otherwise the path is
            // applied in loading mode.
            if (temp_key == null)
            {
                CreateAttribute("file_path");
            }
            else
            {
                ExposedSetFilePathAndContent(true, temp_key.Value);
            }
            return true;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Writes false into the non-public "browsable" field of the BrowsableAttribute
            // reported for input_number and AwaitAllInputs, then refreshes the grid.
            var readOnly = TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
            FieldInfo isReadOnly = readOnly.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
            isReadOnly.SetValue(readOnly, false);

            var readOnlyAwait = TypeDescriptor.GetProperties(this)["AwaitAllInputs"].Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
            FieldInfo isReadOnlyAwait = readOnlyAwait.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
            isReadOnlyAwait.SetValue(readOnlyAwait, false);

            property_grid_refresh();
        }

        private void CreateAttribute(string name)
        {
            var attr = refXmlNode.OwnerDocument.CreateAttribute(name);
            attr.Value = string.Empty;
            refXmlNode.Attributes.Append(attr);
        }

        public void ReloadFile()
        {
            if (string.IsNullOrWhiteSpace(this.FilePath))
            {
                System.Windows.Forms.MessageBox.Show("Impossible reload file: enter a valid file path.", "Refresh Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!System.IO.File.Exists(this.FilePath))
            {
                System.Windows.Forms.MessageBox.Show($"Impossible reload file: not found.\n{this.FilePath}", "Refresh Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // If the network already holds an import for this key and path, there is nothing to
            // reload.
            var new_key = m_network.GetHashCode(this.FilePath, out var filecontent);
            if (m_network.ContainsImport(new_key, this.FilePath, out filecontent))
                return;

            // The parsed content is the one returned by ContainsImport, and it must have a
            // Document root with a Nodes child.
            XmlDocument new_doc = new XmlDocument();
            new_doc.LoadXml(filecontent);
            var rootNode = (from XmlNode xn in new_doc.ChildNodes where xn.Name == "Document" select xn).FirstOrDefault();
            var mynodes = (rootNode == null)
                ? null
                : from XmlNode xn in rootNode.ChildNodes where xn.Name == "Nodes" select xn;
            var NodesNodes = mynodes?.FirstOrDefault();

            if (NodesNodes == null)
            {
                System.Windows.Forms.MessageBox.Show("Error: Nodes Xml tag not found.", "Import error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Clearing and then restoring the path makes the setter run twice, so the import is
            // rebuilt even though the path is unchanged.
            var temp = this.FilePath;
            this.FilePath = string.Empty;
            this.FilePath = temp;
        }
    }
}
