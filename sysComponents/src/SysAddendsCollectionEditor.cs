/*
 * Supplies the modal property-grid editor for a linear combination's list of addends. Each
 * SysAddend is cloned into a CollectionEditorPlus dialog, and the dialog allows at most 16
 * entries. If the user confirms with OK, the dialog's new list replaces the value; any other
 * result returns the original list untouched.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using commComponents;

namespace sysComponents
{
    public class SysAddendsCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            // The edited object must be a SysLinearComb, or the cast throws; it is passed to the
            // dialog as the parent object.
            SysLinearComb sub = (SysLinearComb)context.Instance;

            //show collection dialog
            CollectionEditorPlus m = new CollectionEditorPlus();
            m.SetObjType(typeof(SysAddend));
            m.SetObjParent(sub);

            List<SysAddend> v = (List<SysAddend>)value;
            m.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

            m.max_elements = 16;

            // Cloning runs between one saveStackCondition/restoreStackCondition pair on the undo
            // manager, and a second pair spans the dialog and is restored however the dialog
            // closes.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            //populate dialog with data
            m.my_list = new List<SysAddend>();
            foreach (SysAddend v1 in v)
            {
                SysAddend input1 = v1.Clone();
                m.my_list.Add(input1);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            m.Populate();
            m.Text = Resources.SysAddend.InputsEditorTitle;

            if (m.ShowDialog() == DialogResult.OK)
            {
                value = m.my_list;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        /// <summary>
        /// Labels a list entry with the addend's name, falling back to the resource default when
        /// that name is null or empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysAddend o = (SysAddend)obj;
            if (o.name != null && o.name != "")
                return o.name;
            return Resources.SysAddend.AddendName;
        }
    }
}
