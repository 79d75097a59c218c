/*
 * Lets the property grid edit a SysTesterChecker's list of SysTesterTest entries in a modal
 * dialog. EditValue clones every test into a CollectionEditorPlus working list, shows the dialog,
 * and returns that list only when the user presses OK; otherwise the original list comes back
 * unchanged. The undo/redo stack condition is saved and restored around both the cloning and the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using UndoMethods;

using commComponents;

using Utils;

namespace sysComponents
{
    public class SysEthernetTestCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The grid must be editing a SysTesterChecker, or this cast throws
            // InvalidCastException.
            SysTesterChecker checker = (SysTesterChecker)context.Instance;

            CollectionEditorPlus newEditor = new CollectionEditorPlus();
            newEditor.SetObjType(typeof(SysTesterTest));
            newEditor.SetObjParent(checker);


            List<SysTesterTest> myOldArray = (List<SysTesterTest>)value;

            newEditor.getTextDel = getTextForObject;

            newEditor.max_elements = 1000;

            UndoRedoManager.Instance().saveStackCondition();

            newEditor.my_list = new List<SysTesterTest>();
            // Edits are made on clones, so cancelling the dialog leaves the original tests
            // untouched.
            foreach (SysTesterTest et in myOldArray)
            {
                SysTesterTest copy_obj = et.Clone();

                newEditor.my_list.Add(copy_obj);
            }

            UndoRedoManager.Instance().restoreStackCondition();


            UndoRedoManager.Instance().saveStackCondition();
            // add our elements to the editor form
            newEditor.Populate();
            newEditor.Text = Resources.SysTesterTest.EditorTitle;

            if (newEditor.ShowDialog() == DialogResult.OK)
            {
                value = newEditor.my_list;
            }

            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }
        public string getTextForObject(object obj)
        {
            SysTesterTest test = (SysTesterTest)obj;
            // A null or empty name falls back to the resource default name for display.
            if (test.name != null && test.name != string.Empty)
                return test.name;
            else
                return Resources.SysTesterTest.default_name;


        }


    }
}
