/*
 * Opens a modal collection editor for the state list of a UIGenericFeedback in a property grid.
 * EditValue copies each state into a working list, limits the list to two entries when the
 * feedback's data type is _byte, and shows the dialog. Only on OK is the working list returned,
 * sorted by threshold for byte data; otherwise the incoming value is returned.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using UndoMethods;
using UndoMethods.Interfaces;

namespace UIComponents
{
    public class StatesCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Assumes the edited property belongs to a UIGenericFeedback; any other owner makes
            // this cast throw InvalidCastException.
            UIGenericFeedback obj = (UIGenericFeedback)context.Instance;

            CollectionEditorPlus form = new CollectionEditorPlus();

            form.SetObjType(typeof(UIGenericFeedbackState));
            List<UIGenericFeedbackState> states = (List<UIGenericFeedbackState>)value;

            form.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);

            if (obj.data_type == UIGenericFeedbackDataType._byte)
            {
                // Byte feedback allows at most two states; every other data type passes -1.
                form.max_elements = 2;
            }
            else
            {
                form.max_elements = -1;
            }

            form.SetObjParent(obj);

            // Saving and restoring the stack condition brackets the cloning below; a second save
            // then brackets the dialog session until the final restore before returning.
            UndoRedoManager.Instance().saveStackCondition();
            // crea lista di lavoro
            form.my_list = new List<UIGenericFeedbackState>();
            foreach (UIGenericFeedbackState state in states)
            {
                // Each copy gets its parent set to the edited object and three new MyColor
                // instances rebuilt from the original colours' string form.
                UIGenericFeedbackState new_command = state.Clone();
                new_command.parent = obj;
                new_command.bg_color = new ModColorDialog.MyColor(state.bg_color.ToString());
                new_command.bg_border_color = new ModColorDialog.MyColor(state.bg_border_color.ToString());
                new_command.text_color = new ModColorDialog.MyColor(state.text_color.ToString());
                // Commands are copied only when non-null, so a null source command leaves whatever
                // Clone produced.
                if (state.normal_command != null)
                    new_command.normal_command = state.normal_command;
                if (state.hold_command != null)
                    new_command.hold_command = state.hold_command;
                form.my_list.Add(new_command);
            }

            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            form.Populate();

            form.Text = Resources.UIGenericFeedbackState.Editor_title;

            // On cancel, value keeps the incoming list and is returned as is.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = form.my_list;
                states = (List<UIGenericFeedbackState>)value;

                if (obj.data_type == UIGenericFeedbackDataType._byte)
                {
                    // Sorts the accepted list in place by ascending thresold, for example
                    // thresholds 200 and 50 become 50, 200.
                    states.Sort(delegate (UIGenericFeedbackState x, UIGenericFeedbackState y)
                    {
                        return x.thresold.CompareTo(y.thresold);
                    });
                }
            }

            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        /// <summary>
        /// Supplies the editor's label for each entry: the state's name, or the localized default
        /// name when the name is null or empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            UIGenericFeedbackState sub_obj = (UIGenericFeedbackState)obj;

            if (sub_obj.name != null && sub_obj.name != string.Empty)
            {
                return sub_obj.name;
            }
            else
            {
                return Resources.UIGenericFeedbackState.Default_name;
            }
        }
    }
}
