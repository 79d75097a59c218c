/*
 * Modal property-grid editor for a SysGatewayFIAS room dictionary. The rooms are copied into a
 * CollectionEditorPlus list and edited there. On OK a new dictionary is built from the edited
 * list, keyed by each room's index. On cancel the original dictionary object is returned, and its
 * rooms have not been changed by the dialog.
 */
using commComponents;
using System;
using System.Collections.Generic;
using UndoMethods;

namespace sysComponents
{
    public class SysGatewayFIASCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGatewayFIAS OwnerObj = (SysGatewayFIAS)context.Instance;
            CollectionEditorPlus list = new CollectionEditorPlus();
            list.SetObjParent(OwnerObj);
            list.SetObjType(typeof(SysGatewayFIASRoom));
            Dictionary<int, SysGatewayFIASRoom> val = (Dictionary<int, SysGatewayFIASRoom>)value;
            list.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            // Cloning is wrapped in a save and restore of the undo stack condition, so the stack
            // is put back to its state from before the copies were made.
            UndoRedoManager.Instance().saveStackCondition();
            list.my_list = new List<SysGatewayFIASRoom>();
            foreach (SysGatewayFIASRoom val2 in val.Values)
            {
                SysGatewayFIASRoom clone = val2.Clone();
                list.my_list.Add(clone);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();
            list.Populate();
            list.Text = Resources.SysAccessControlChecker.editor_title;
            if (list.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                val = new Dictionary<int, SysGatewayFIASRoom>();
                foreach (SysGatewayFIASRoom elem in list.my_list)
                {
                    // Two edited rooms with the same index make Dictionary.Add throw.
                    val.Add(elem.index, elem);
                }
                value = val;
            }
            return value;
        }

        /// <summary>
        /// Used as the list label: the room's name, or "FIAS Room" when the name or the object
        /// itself is null, or the name is empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysGatewayFIASRoom val = (SysGatewayFIASRoom)obj;
            if (val?.name != null && val.name != string.Empty)
                return val.name;
            return "FIAS Room";
        }
    }
}
