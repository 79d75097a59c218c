/*
 * Modal editor for the key dictionary of a checker prototype. EditValue copies clones of the
 * current keys into a CollectionEditorPlus list and shows it as a dialog. Only on OK does it build
 * a new dictionary keyed by each key's index from the edited list, so Cancel leaves the original
 * dictionary and its keys untouched. Calls to the undo manager's saveStackCondition and
 * restoreStackCondition bracket the cloning and the dialog. getTextForObject supplies each key's
 * display name.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UndoMethods;

namespace sysComponents
{
    public class SysAccessControlCheckerKeyCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edited instance must be a SysAccessControlCheckerPrototype; it is handed to the
            // editor as the parent of the keys.
            SysAccessControlCheckerPrototype my_parent = (SysAccessControlCheckerPrototype)context.Instance;
            commComponents.CollectionEditorPlus my_editor = new commComponents.CollectionEditorPlus();
            my_editor.SetObjType(typeof(SysAccessControlCheckerKey));
            my_editor.SetObjParent(my_parent);
            Dictionary<int, SysAccessControlCheckerKey> keys_to_edit = (Dictionary<int, SysAccessControlCheckerKey>)value;
            my_editor.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            // Sets the element limit passed to the collection editor at 100.
            my_editor.max_elements = 100;
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.my_list = new List<SysAccessControlCheckerKey>();
            foreach (SysAccessControlCheckerKey item in keys_to_edit.Values)
            {
                // Clones are edited so that changes made in a cancelled dialog never reach the
                // stored keys.
                SysAccessControlCheckerKey clone = item.Clone();
                my_editor.my_list.Add(clone);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.Populate();
            my_editor.Text = Resources.SysAccessControlCheckerKey.editor_title;

            if (my_editor.ShowDialog() == DialogResult.OK)
            {
                keys_to_edit = new Dictionary<int, SysAccessControlCheckerKey>();
                foreach (SysAccessControlCheckerKey key in my_editor.my_list)
                {
                    // Indexer assignment: if two keys share an index, the later one in the list
                    // replaces the earlier one instead of throwing.
                    keys_to_edit[key.index] = key;
                }
                value = keys_to_edit;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }
        public string getTextForObject(object obj)
        {
            SysAccessControlCheckerKey key = (SysAccessControlCheckerKey)obj;
            // A null or empty name falls back to the localized default name.
            if (key.name != null && key.name != String.Empty)
            {
                return key.name;
            }
            else
            {
                return Resources.SysAccessControlCheckerKey.default_name;
            }

        }
    }
}
