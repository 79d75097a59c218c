/*
 * Supplies the modal property-grid editor for a SysBelridorComp's list of SysBelridorVirtualKeypad
 * items. EditValue copies each item with Clone into a CollectionEditorPlus, shows it as a dialog
 * and returns the edited list only on OK. getTextForObject gives the label the editor shows for
 * each item.
 */
using commComponents;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;
using UndoMethods;
using System.Windows.Forms;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
  public class SysBelridorVirtualKeyCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// Edits clones so that Cancel leaves the original list as it was; only OK replaces it.
        /// context.Instance must be a SysBelridorComp, or the cast throws.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context,IServiceProvider provider, object value)
        {
            List<SysBelridorVirtualKeypad> items_list;
            SysBelridorComp parent;
            CollectionEditorPlus ced;
            parent = (SysBelridorComp)context.Instance;

            ced = new CollectionEditorPlus();
            ced.SetObjType(typeof(SysBelridorVirtualKeypad));
            ced.SetObjParent(parent);

            // value must be a List<SysBelridorVirtualKeypad>; any other type makes this cast
            // throw.
            items_list = (List<SysBelridorVirtualKeypad>)value;

            ced.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            ced.max_elements = 2000;

            // Cloning sits between a save and a restore of the undo manager's stack condition, and
            // the condition is saved again before the dialog opens; keep this order if steps are
            // added here.
            UndoRedoManager.Instance().saveStackCondition();
            //clone list
            ced.my_list = new List<SysBelridorVirtualKeypad>();
            foreach (SysBelridorVirtualKeypad item in items_list)
            {
                SysBelridorVirtualKeypad item_clone = item.Clone();
                ced.my_list.Add(item_clone);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            ced.Populate();
            ced.Text = "Virtual keypad editor";
            if (ced.ShowDialog() == DialogResult.OK)
            {
                value = ced.my_list;
            }
            return value;
        }

        /// <summary>
        /// Null and empty names both fall back to the fixed label "Virtual key"; the cast throws if
        /// obj is not a SysBelridorVirtualKeypad.
        /// </summary>
        public string getTextForObject(object obj)
        {
            var instance = (SysBelridorVirtualKeypad)obj;
            if (((instance.name != null) && (instance.name != string.Empty)))
            {
                return instance.name;
            }
            else
            {
                return "Virtual key";
            }
        }
    }
}
