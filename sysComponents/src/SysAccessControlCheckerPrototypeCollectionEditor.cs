/*
 * Modal editor for the checker prototype dictionary of an access control. EditValue puts clones of
 * the current prototypes into a CollectionEditorPlus list, shows it as a dialog, and on OK returns
 * a new dictionary built from the edited list, keyed by each prototype's index. On Cancel the
 * original value is returned and its prototypes are untouched. The undo manager's
 * saveStackCondition and restoreStackCondition are called around the cloning. getTextForObject
 * supplies the display name of each entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UndoMethods;

namespace sysComponents
{
    public class SysAccessControlCheckerPrototypeCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edited instance must be a SysAccessControl; it becomes the parent passed to the
            // collection editor.
            SysAccessControl my_parent = (SysAccessControl)context.Instance;
            commComponents.CollectionEditorPlus my_editor = new commComponents.CollectionEditorPlus();
            my_editor.SetObjType(typeof(SysAccessControlCheckerPrototype));
            my_editor.SetObjParent(my_parent);
            Dictionary<int, SysAccessControlCheckerPrototype> proto_to_edit = (Dictionary<int,SysAccessControlCheckerPrototype>)value;
            my_editor.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            // Element limit handed to the collection editor: 100.
            my_editor.max_elements = 100;
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.my_list = new List<SysAccessControlCheckerPrototype>();
            foreach (SysAccessControlCheckerPrototype item in proto_to_edit.Values)
            {
                // Working on clones keeps the stored prototypes unchanged unless the dialog is
                // confirmed.
                SysAccessControlCheckerPrototype clone = item.Clone();
                my_editor.my_list.Add(clone);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.Populate();
            my_editor.Text = Resources.SysAccessControlCheckerPrototype.editor_title;

            if (my_editor.ShowDialog() == DialogResult.OK)
            {
                proto_to_edit = new Dictionary<int, SysAccessControlCheckerPrototype>();
                foreach (SysAccessControlCheckerPrototype proto in my_editor.my_list)
                {
                    // Add throws ArgumentException if two prototypes in the edited list share an
                    // index.
                    proto_to_edit.Add(proto.index, proto);
                }
                value = proto_to_edit;
            }
            return value;
        }
        public string getTextForObject(object obj)
        {
            SysAccessControlCheckerPrototype proto = (SysAccessControlCheckerPrototype)obj;
            // Null or empty names are shown as the localized default name.
            if (proto.name != null && proto.name != String.Empty)
            {
                return proto.name;
            }
            else
            {
                return Resources.SysAccessControlCheckerPrototype.default_name;
            }

        }
    }
}
