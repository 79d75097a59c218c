/*
 * Modal property-grid editor for the shutter groups of a SysGroupManager. It works on clones held
 * in a CollectionEditorPlus list, and EditingShutters exposes that list while the dialog is open.
 * Confirming builds a new dictionary keyed by each group's index. Cancelling makes each kept group
 * that has a referenced object re-register with it. Both paths then clear EditingShutters and
 * restore the second undo save.
 */
using commComponents;
using System;
using System.Collections.Generic;
using UndoMethods;

namespace sysComponents
{
    public class SysGroupShutterCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGroupManager OwnerObj = (SysGroupManager)context.Instance;
            CollectionEditorPlus list = new CollectionEditorPlus();
            list.SetObjType(typeof(SysGroupShutter));
            list.SetObjParent(OwnerObj);
            Dictionary<int, SysGroupShutter> val = (Dictionary<int, SysGroupShutter>)value;
            list.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            // The list accepts at most 1000 shutter groups.
            list.max_elements = 1000;
            // The save and restore around cloning leave the undo stack as it was before the copies
            // were made.
            UndoRedoManager.Instance().saveStackCondition();
            list.my_list = new List<SysGroupShutter>();
            foreach (SysGroupShutter val2 in val.Values)
            {
                SysGroupShutter clone = val2.Clone();
                list.my_list.Add(clone);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            // This second save is matched by the restore after the dialog closes.
            UndoRedoManager.Instance().saveStackCondition();
            list.Populate();
            list.Text = Resources.SysGroupManager.editor_shutter;
            // Gives the manager access to the list being edited while the dialog is open.
            OwnerObj.EditingShutters = list.my_list;
            if (list.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                val = new Dictionary<int, SysGroupShutter>();
                foreach (SysGroupShutter elem in list.my_list)
                {
                    // A repeated index among the edited groups makes Dictionary.Add throw.
                    val.Add(elem.index, elem);
                }
                value = val;
            }
            else
            {
                // The copies took over the controls' back-pointers; the kept groups take them back.
                foreach (SysGroupShutter elem in val.Values)
                    if (elem.ref_object != null)
                        elem.updateGroupControlElement(elem.ref_object, elem);
            }
            OwnerObj.EditingShutters = null;
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// List label: the group's name, or the localized shutter-group name when the name is null
        /// or empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysGroupShutter val = (SysGroupShutter)obj;
            if (val.name != null && val.name != string.Empty)
                return val.name;
            return Resources.SysGroupManager.name_shutter;
        }
    }
}
