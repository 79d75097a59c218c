/*
 * Supplies the modal property-grid editor for a list of SysLogicInput items. The list is cloned
 * into a CollectionEditorPlus dialog with max_elements set to -1, where the addends editor uses
 * 16. The dialog's new list is returned only when the user confirms with OK; otherwise the
 * original list comes back unchanged.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using commComponents;

namespace sysComponents
{
    public class SysLogicInputsCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            SysGenericObj sub = (SysGenericObj)context.Instance;

            //show collection dialog
            CollectionEditorPlus m = new CollectionEditorPlus();
            m.SetObjType(typeof(SysLogicInput));

            List<SysLogicInput> v = (List<SysLogicInput>)value;
            m.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

            // Passed straight to the dialog, unlike the addends editor, which limits its list to
            // 16.
            m.max_elements = -1;

            // Clones are made between a saveStackCondition/restoreStackCondition pair on the undo
            // manager, and a fresh pair encloses the dialog, restored on every exit path.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            //populate dialog with data
            m.my_list = new List<SysLogicInput>();
            foreach (SysLogicInput v1 in v)
            {
                SysLogicInput input1 = v1.Clone();
                m.my_list.Add(input1);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            m.Populate();
            m.Text = Resources.SysLogicInput.InputsEditorTitle;

            if (m.ShowDialog() == DialogResult.OK)
            {
                value = m.my_list;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        /// <summary>
        /// Text for a dialog entry: the input's own name, or the resource default when it is null
        /// or empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysLogicInput o = (SysLogicInput)obj;
            if (o.name != null && o.name != "")
                return o.name;
            return Resources.SysLogicInput.InputName;
        }
    }
}
