/*
 * Edits the dictionary of SysAccessControlChecker objects belonging to a SysAccessControl, keyed
 * by checker index, through a modal CollectionEditorPlus form. The dialog works on a list of Clone
 * results, and only OK turns that list back into a new dictionary. On Cancel the original value
 * object is returned as it came in. Undo stack conditions are saved and restored first around the
 * cloning, then around the dialog.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Utils;

namespace sysComponents
{
    public class SysAccessControlCheckerCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The grid's edited object must be a SysAccessControl; any other instance throws
            // InvalidCastException.
            var parent = (SysAccessControl)context.Instance;
            var formCollectionEditor = new CollectionEditorPlus();
            formCollectionEditor.SetObjType(typeof(SysAccessControlChecker));
            formCollectionEditor.SetObjParent(parent);
            var dict = (Dictionary<int, SysAccessControlChecker>)value;
            formCollectionEditor.getTextDel = getTextForObject;
            formCollectionEditor.max_elements = 100;

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            formCollectionEditor.my_list = new List<SysAccessControlChecker>();
            foreach (var i in dict.Values)
            {
                // The dialog's list holds the results of Clone rather than the dictionary's own
                // entries.
                var item = i.Clone();
                formCollectionEditor.my_list.Add(item);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            formCollectionEditor.Populate();
            formCollectionEditor.Text = Resources.SysAccessControlChecker.editor_title;
            if (formCollectionEditor.ShowDialog() == DialogResult.OK)
            {
                dict = new Dictionary<int, SysAccessControlChecker>();
                foreach (var obj in formCollectionEditor.my_list)
                {
                    var item = (SysAccessControlChecker)obj;
                    // Each item's index becomes the key, so two items with equal index make Add
                    // throw ArgumentException.
                    dict.Add(item.index, item);
                }
                value = dict;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            var item = (SysAccessControlChecker)obj;
            if (item.name != null && item.name != String.Empty)
            {
                return item.name;
            }

            // Unnamed checkers fall back to the SysAccessControlChecker name resource, not to a
            // default_name entry.
            return Resources.SysAccessControlChecker.name;
        }
    }
}
