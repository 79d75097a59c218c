/*
 * Provides a modal property-grid editor for a list of SysKNXVariable objects. EditValue fills a
 * CollectionEditorPlus dialog with clones of the incoming list and hooks getTextForObject for item
 * captions and exportXmlForObject for export. On OK it returns the dialog's list after giving
 * every variable a storage id that is unique within that list; on any other result it returns the
 * original list unchanged. Undo stack state is saved and restored around the cloning and again
 * around the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml;
using System.Collections;
using commComponents;

namespace sysComponents
{
    public class SysKNXVariablesCollectionEditor : System.Drawing.Design.UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The dialog edits clones, so a cancelled session leaves the caller's SysKNXVariable
        /// objects untouched. The clone loop runs between its own save and restore of the undo
        /// stack condition, and the dialog session gets a second, separate pair.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The property grid's selected object must be a SysGenericObj, or this cast throws; it
            // becomes the dialog's parent object.
            SysGenericObj parent_obj = (SysGenericObj)context.Instance;
            // instantiate our form
            CollectionEditorPlus my_coll_ed_plus = new CollectionEditorPlus();
            my_coll_ed_plus.ShowImportExportBtn();
            my_coll_ed_plus.SetObjParent(parent_obj);
            my_coll_ed_plus.SetObjType(typeof(SysKNXVariable));
            // The incoming value must be a List of SysKNXVariable; a null list makes the foreach
            // below throw.
            List<SysKNXVariable> lst_var = (List<SysKNXVariable>)value;
            my_coll_ed_plus.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            my_coll_ed_plus.getXmlForExport = new CollectionEditorPlus.getXmlForExportDelegate(this.exportXmlForObject); ;
            my_coll_ed_plus.max_elements = -1;
            // save undo stack state
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            my_coll_ed_plus.my_list = new List<SysKNXVariable>();
            foreach (SysKNXVariable var in lst_var)
            {
                SysKNXVariable new_var = var.Clone();
                my_coll_ed_plus.my_list.Add(new_var);
            }


            // restore undo stack state
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            // save undo stack state
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_coll_ed_plus.Populate();
            my_coll_ed_plus.Text = sysComponents.Resources.SysKNXVariable.editor_title;
            if (my_coll_ed_plus.ShowDialog() == DialogResult.OK)
            {
                // return it
                value = my_coll_ed_plus.my_list;
                // The dictionary is used only to detect duplicate ids within the returned list.
                // For example, if two pasted variables both carry id X, the first keeps X and the
                // second is given new generated ids until one is not already in the dictionary. A
                // null id is replaced by a generated one before that check.
                Dictionary<string, SysKNXVariable> dict = new Dictionary<string, SysKNXVariable>();
                foreach (SysKNXVariable var in (List<SysKNXVariable>)value)
                {
                    if (var._storage_id == null)
                        var._storage_id = Utils.Utilities.GenerateId();
                    while (dict.ContainsKey(var._storage_id))
                        var._storage_id = Utils.Utilities.GenerateId();
                    dict.Add(var._storage_id, var);
                }
            }
            // restore undo stack state
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            // On cancel this is still the original list reference, so the property value does not
            // change.
            return value;
        }

        /// <summary>
        /// A blank or whitespace-only name is overwritten with the default resource text, so asking
        /// for a caption can also rename the variable.
        /// </summary>
        public string getTextForObject(System.Object obj)
        {
            SysKNXVariable var = (SysKNXVariable)obj;
            if (string.IsNullOrWhiteSpace(var.name))
            {
                var.name = sysComponents.Resources.SysKNXVariable.object_description;
            }
            return var.name;
        }

        /// <summary>
        /// Reuses an existing "variables" child of my_node or creates one, then appends one
        /// KNXVariable element per item. Existing children are not removed, so exporting twice into
        /// the same node appends the variables again. Returns the same my_node it received.
        /// </summary>
        public XmlNode exportXmlForObject(System.Collections.IList ls, XmlNode my_node)
        {
            XmlDocument doc = my_node.OwnerDocument;
            // gestione variabili
            XmlNode vars = my_node["variables"];
            if (vars == null)
            {
                vars = doc.CreateElement("variables");
                my_node.AppendChild(vars);
            }
            foreach (SysKNXVariable var in ls)
            {
                XmlElement elem_var = doc.CreateElement("KNXVariable");
                var.updateNode(ref elem_var);
                vars.AppendChild(elem_var);
            }
            return my_node;
        }
    }


}
