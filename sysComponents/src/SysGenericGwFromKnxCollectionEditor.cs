/*
 * Opens a modal collection dialog over a gateway's KNX-side item list and edits clones, so the
 * original list changes only when the dialog is confirmed. It also gives the dialog a display name
 * for each item and an export routine that rebuilds a "fromKnx" XML element from the list.
 */
using commComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;

namespace sysComponents
{
    public class SysGenericGwFromKnxCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGenericGw my_obj = (SysGenericGw)context.Instance;
            CollectionEditorPlus dlg = new CollectionEditorPlus();
            dlg.ShowImportExportBtn();
            dlg.SetObjType(typeof(SysGenericGwFromKnx)); //item type
            dlg.SetObjParent(my_obj);
            List<SysGenericGwFromKnx> edit_list = (List<SysGenericGwFromKnx>)value;
            dlg.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            dlg.getXmlForExport = new CollectionEditorPlus.getXmlForExportDelegate(exportXmlForObject);
            dlg.max_elements = -1;
            // Cloning sits between its own save and restore of the undo stack condition, apart
            // from the second pair that brackets the dialog session.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            dlg.my_list = new List<SysGenericGwFromKnx>(); // deep copy
            foreach (SysGenericGwFromKnx el in edit_list)
            {
                SysGenericGwFromKnx cloned_el = el.Clone();
                dlg.my_list.Add(cloned_el);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            dlg.Populate(); // fa partire la form con gli elementi precaricati da "my_list" = editing_list

            dlg.Text = Resources.SysGenericGwFromKnx.editor_title;
            // On Cancel the original list reference is returned unchanged; on OK the edited clone
            // list replaces it.
            if (dlg.ShowDialog() == DialogResult.OK)
            { // aggiornato
                value = dlg.my_list;
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition(); // annulla sempre le modifiche fatte all'interno del crud (modifica, new ...)
            return value;
        }

        public string getTextForObject(Object obj)
        {
            SysGenericGwFromKnx item = (SysGenericGwFromKnx)obj;

            // An item with a null or empty name falls back to the localized default name.
            if (item.name != null && item.name != string.Empty)
                return item.name;
            return Resources.SysGenericGwFromKnx.default_name;
        }

        public XmlNode exportXmlForObject(IList ls, XmlNode my_node)
        {
            XmlDocument doc = my_node.OwnerDocument;
            XmlNode fromknx_node = my_node["fromKnx"];
            if (fromknx_node == null)
            {
                fromknx_node = doc.CreateElement("fromKnx");
                my_node.AppendChild(fromknx_node);
            }
            // XmlNode.RemoveAll drops all existing children and attributes of fromKnx, so
            // afterwards it holds exactly the items of ls, in list order.
            fromknx_node.RemoveAll();
            foreach (SysGenericGwFromKnx elem in ls)
            {
                XmlElement node = doc.CreateElement("fromKnxItem");
                elem.updateNode(ref node);
                fromknx_node.AppendChild(node);
            }
            // Returns the parent node that was passed in, not the fromKnx child.
            return my_node;
        }
    }
}
