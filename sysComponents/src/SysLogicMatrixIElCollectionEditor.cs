/*
 * Provides the modal property-grid editor for a list of SysLogicMatrixInput items. Each item is
 * cloned, the copies fill a CollectionEditorPlus dialog with max_elements of -1, and the dialog's
 * new list replaces the value only on OK. Cancelling or closing the dialog leaves the caller's
 * list as it was.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using commComponents;

namespace sysComponents
{
    public class SysLogicMatrixIElCollectionEditor : UITypeEditor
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
            m.SetObjType(typeof(SysLogicMatrixInput));

            List<SysLogicMatrixInput> e = (List<SysLogicMatrixInput>)value;
            m.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

            // No dialog cap is set here beyond this -1 value, unlike the 16 used for addends.
            m.max_elements = -1;

            // The cloning sits between one saveStackCondition/restoreStackCondition pair, and the
            // dialog is wrapped in a second pair that is restored regardless of the dialog result.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            //populate dialog with data
            m.my_list = new List<SysLogicMatrixInput>();
            foreach (SysLogicMatrixInput e1 in e)
            {
                SysLogicMatrixInput input1 = e1.Clone();
                m.my_list.Add(input1);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            m.Populate();
            m.Text = Resources.SysLogicMatrixInput.editor_tile;

            if (m.ShowDialog() == DialogResult.OK)
            {
                value = m.my_list;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        /// <summary>
        /// Entry label for the dialog: the matrix input's name, or the resource default name when
        /// that is null or empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysLogicMatrixInput o = (SysLogicMatrixInput)obj;
            if (o.name != null && o.name != "")
                return o.name;
            return Resources.SysLogicMatrixInput.default_name;
        }
    }
}
