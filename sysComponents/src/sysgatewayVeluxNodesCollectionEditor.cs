/*
 * Edits a Velux gateway's element dictionary in a modal collection dialog that works on clones, so
 * cancelling leaves the original elements untouched. On OK, the gateway's VeluxElements XML child
 * is rebuilt from the edited list, and a new dictionary keyed by each element's index is returned.
 * On cancel, the original dictionary is returned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using System.Xml;
using System.Collections.Generic;

using System.Resources;
using UndoMethods;
using commComponents;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Asn1.X509;
using CyvoDex;
using Newtonsoft.Json;

namespace sysComponents
{
    public class SysGatewayVeluxNodesCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            //return the Modal Style
            return UITypeEditorEditStyle.Modal;
        }

        //Displays the UI for value selection.
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGatewayVelux sys_gateway = (SysGatewayVelux)context.Instance;

            CollectionEditorPlus collection_editor = new CollectionEditorPlus();
            collection_editor.SetObjType(typeof(SysGatewayVeluxElement));
            collection_editor.SetObjParent(sys_gateway);

            Dictionary<int, SysGatewayVeluxElement> dict = (Dictionary<int, SysGatewayVeluxElement>)value;
            collection_editor.getTextDel = getTextForObject;
            collection_editor.max_elements = -1;

            // Cloning runs between one save and restore of the undo manager's stack condition, and
            // the dialog session runs between a second pair. After each step the stack condition
            // is put back to what was saved before it.
            UndoRedoManager.Instance().saveStackCondition();

            List<SysGatewayVeluxElement> local_node_list = new List<SysGatewayVeluxElement>();

            foreach (SysGatewayVeluxElement node in dict.Values)
            {
                // Each clone shares its parent, node and group references with the original but is
                // a separate element object. Edits made in the dialog therefore reach the gateway
                // only through the rebuild that follows OK.
                SysGatewayVeluxElement obj = node.Clone();
                local_node_list.Add(obj);
            }

            collection_editor.my_list = local_node_list;

            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            //undoManager virtual stack here
            collection_editor.Populate();

            if (collection_editor.ShowDialog() == DialogResult.OK)
            {
                XmlDocument doc = sys_gateway.my_node.OwnerDocument;
                XmlNode velux_elements_node = sys_gateway.my_node["VeluxElements"];

                if (velux_elements_node == null)
                {
                    velux_elements_node = doc.CreateElement("VeluxElements");
                    sys_gateway.my_node.AppendChild(velux_elements_node);
                }
                // Existing children are cleared and every edited element is written afresh.
                // VeluxElements is created first if the gateway's node has no such child.
                velux_elements_node.RemoveAll();

                dict = new Dictionary<int, SysGatewayVeluxElement>();

                foreach (SysGatewayVeluxElement velux_element in collection_editor.my_list)
                {
                    // The dictionary is keyed by index, so when two elements share an index only
                    // the later one stays in the dictionary, while both are still written to XML.
                    dict[velux_element.index] = velux_element;
                    XmlElement newElement = doc.CreateElement("VeluxElement");
                    velux_element.updateNode(ref newElement);
                    velux_elements_node.AppendChild(newElement);
                }                
            }

            //undoManager virtual stack here
            UndoRedoManager.Instance().restoreStackCondition();

            value = dict;
            return value;
        }

        public string getTextForObject(Object obj)
        {
            SysGatewayVeluxElement sge = (SysGatewayVeluxElement)obj;
            if (string.IsNullOrWhiteSpace(sge.name))
            {
                int index = sge.index;
                // An empty or blank name shows the default label with a one-based number, so index
                // 2 gives "Velux 3".
                return string.Format("{0} {1}", SysGatewayVeluxElement.DEFAULT_NAME, index + 1);
            }
            else
            {
                return sge.name;
            }
        }

    }
}
