/*
 * Edits the index-keyed dictionary of SysAccessControlArea objects from the property grid in a
 * modal CollectionEditorPlus form. EditValue fills the form's list with clones of the current
 * areas and shows the dialog. On OK it replaces the value with a new dictionary keyed by each
 * edited item's index; otherwise it returns the incoming value. getTextForObject is passed to the
 * form as the delegate that captions each entry.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace sysComponents
{
    public class SysAccessControlAreaCollectionEditor :  System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button that opens EditValue, rather
            // than a drop-down.
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var parent = (SysAccessControl)context.Instance;
            var formCollectionEditor = new CollectionEditorPlus();
            formCollectionEditor.SetObjType(typeof(SysAccessControlArea));
            formCollectionEditor.SetObjParent(parent);
            // A null value passes this cast but throws NullReferenceException at dict.Values
            // below.
            var dict = (Dictionary<int, SysAccessControlArea>)value;
            formCollectionEditor.getTextDel = getTextForObject;
            formCollectionEditor.max_elements = 100; 

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            formCollectionEditor.my_list = new List<SysAccessControlArea>();
            foreach (var i in dict.Values)
            {
                var item = i.Clone();
                formCollectionEditor.my_list.Add(item);
            }

            // The first save and restore pair covers only the cloning. The save taken next stays
            // open while the dialog runs and is restored after it closes, whichever button was
            // pressed.
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            formCollectionEditor.Populate();
            formCollectionEditor.Text = Resources.SysAccessControlArea.editor_title;
            if (formCollectionEditor.ShowDialog() == DialogResult.OK)
            {
                dict = new Dictionary<int, SysAccessControlArea>();
                foreach (var obj in formCollectionEditor.my_list)
                {
                    var item = (SysAccessControlArea)obj;
                    // Add throws ArgumentException if two edited items share an index, so indexes
                    // must be unique when OK is pressed.
                    dict.Add(item.index, item);
                }
                value = dict;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            var item = (SysAccessControlArea)obj;
            // A null or empty name captions the entry with the resource default name.
            if (item.name != null && item.name != String.Empty)
            {
                return item.name;
            }

            return Resources.SysAccessControlArea.default_name;
        }
    }
}
