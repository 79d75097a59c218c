/*
 * Opens a modal collection dialog over a gateway's system-side item list, then rebuilds the
 * "fromSys" XML element from that list. The dialog gets the live list rather than a copy, and its
 * result is never checked, so whatever changes the dialog leaves are written to XML on every
 * close.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Xml;
using commComponents;

namespace sysComponents
{
    public class SysGenericGwFromSysCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGenericGw my_obj = (SysGenericGw)context.Instance;
            CollectionEditorPlus dlg = new CollectionEditorPlus();
            dlg.SetObjType(typeof(SysGenericGwFromSys)); //item type
            dlg.SetObjParent(my_obj);
            List<SysGenericGwFromSys> edit_list = (List<SysGenericGwFromSys>)value;
            dlg.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            dlg.max_elements = -1;
            dlg.my_list = edit_list;
            dlg.SetItemsInList(edit_list);
            dlg.Text = "Editor Gateway";
            dlg.ShowDialog();
            //dlg.my_list default è il riferimento (value) della proprietà del componente selezionato, nel caso del seminterrotto, i cambiamenti vengono riflessi "in tempo reale"
            #region updateXmlNode
            XmlDocument doc = my_obj.my_node.OwnerDocument;
            XmlNode fromknx_node = my_obj.my_node["fromSys"];
            if (fromknx_node == null)
            {
                fromknx_node = doc.CreateElement("fromSys");
                my_obj.my_node.AppendChild(fromknx_node);
            }
            // RemoveAll clears the earlier items and attributes, then each element is serialized
            // as a fromSysItem through updateNode.
            fromknx_node.RemoveAll();
            foreach (SysGenericGwFromSys elem in edit_list)
            {
                XmlElement node = doc.CreateElement("fromSysItem");
                elem.updateNode(ref node);
                fromknx_node.AppendChild(node);
            }
            #endregion
            // Returns the same list reference it received.
            return value;
        }

        public string getTextForObject(Object obj)
        {
            SysGenericGwFromSys item = (SysGenericGwFromSys)obj;

            // Items without a name appear in the dialog as "fromSysItem".
            if (item.name != null && item.name != string.Empty)
                return item.name; return "fromSysItem";
        }
    }
}
