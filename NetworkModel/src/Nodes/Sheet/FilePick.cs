/*
 * Property-grid editor that picks an XML file for a sheet node's path. It opens a modal file
 * dialog and checks that the file has a Document root with a Nodes child. It returns the chosen
 * path, or the old value on cancel or a failed check. When the path changes, it first asks the
 * owning sheet's network to remove the existing import.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace NetworkModel.Nodes.Sheet
{
    public class FilePick : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Filter = @"XML Files (*.xml)|*.xml",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
            };
            // ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            // null as no choice.
            if (dialog.ShowDialog() == true)
            {
                //check that file is selected and readable as an xml
                var text = File.ReadAllText(dialog.FileName);

                XmlDocument new_doc = new XmlDocument();
                new_doc.LoadXml(text);
                var rootNode = (from XmlNode xn in new_doc.ChildNodes where xn.Name == "Document" select xn).FirstOrDefault();
                var mynodes = (rootNode == null)
                    ? null
                    : from XmlNode xn in rootNode.ChildNodes where xn.Name == "Nodes" select xn;
                var NodesNodes = mynodes?.FirstOrDefault();

                if (NodesNodes == null)
                {
                    MessageBox.Show("Error: Nodes Xml tag not found.", "Import error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return value;
                }


                // Removal runs only when there is a non-blank previous path that differs from the
                // new one; context.Instance must be a SheetViewModel, and -1 is passed as the key.
                if (!string.IsNullOrWhiteSpace(value?.ToString()) && !string.Equals(value.ToString(), dialog.FileName, StringComparison.Ordinal))
                {
                    //remove network link and subnodes
                    ((SheetViewModel)context.Instance).m_network.EvaluateImportRemove((SheetViewModel)context.Instance, -1);
                }
                return dialog.FileName;
            }
            return value;
        }
    }
}
