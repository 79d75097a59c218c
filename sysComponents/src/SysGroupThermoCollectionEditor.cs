/*
 * Modal property-grid editor for the thermostat groups of a SysGroupManager. Clones of the groups
 * are edited in a CollectionEditorPlus list, which EditingThermos exposes while the dialog is
 * open. On OK a new dictionary is built, keyed by each group's index. On cancel, each kept group
 * with a referenced object re-registers itself there. Either way EditingThermos is cleared and the
 * second undo save is restored.
 */
using commComponents;
using System;
using System.Collections.Generic;
using UndoMethods;

namespace sysComponents
{
    public class SysGroupThermoCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGroupManager OwnerObj = (SysGroupManager)context.Instance;
            CollectionEditorPlus list = new CollectionEditorPlus();
            list.SetObjType(typeof(SysGroupThermo));
            list.SetObjParent(OwnerObj);
            Dictionary<int, SysGroupThermo> val = (Dictionary<int, SysGroupThermo>)value;
            list.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            // The list accepts at most 1000 thermostat groups.
            list.max_elements = 1000;
            // The save and restore around cloning leave the undo stack as it was before the copies
            // were made.
            UndoRedoManager.Instance().saveStackCondition();
            list.my_list = new List<SysGroupThermo>();
            foreach (SysGroupThermo val2 in val.Values)
            {
                SysGroupThermo clone = val2.Clone();
                list.my_list.Add(clone);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            // This second save is matched by the restore after the dialog closes.
            UndoRedoManager.Instance().saveStackCondition();
            list.Populate();
            list.Text = Resources.SysGroupManager.editor_thermo;
            // Gives the manager access to the list being edited while the dialog is open.
            OwnerObj.EditingThermos = list.my_list;
            if (list.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                val = new Dictionary<int, SysGroupThermo>();
                foreach (SysGroupThermo elem in list.my_list)
                {
                    // A repeated index among the edited groups makes Dictionary.Add throw.
                    val.Add(elem.index, elem);
                }
                value = val;
            }
            else
            {
                // The copies took over the controls' back-pointers; the kept groups take them back.
                foreach (SysGroupThermo elem in val.Values)
                    if (elem.ref_object != null)
                        elem.updateGroupControlElement(elem.ref_object, elem);
            }
            OwnerObj.EditingThermos = null;
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// List label: the group's name, or the localized thermostat-group name when the name is
        /// null or empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysGroupThermo val = (SysGroupThermo)obj;
            if (val.name != null && val.name != string.Empty)
                return val.name;
            return Resources.SysGroupManager.name_thermo;
        }
    }
}
