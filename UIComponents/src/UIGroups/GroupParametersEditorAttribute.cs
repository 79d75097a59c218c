/*
 * Lets a property grid edit a GroupParameters value in a modal dialog: GetEditStyle asks for a
 * modal editor, and EditValue opens the parameters form on the current value and returns what the
 * form reports after the dialog closes.
 */
using System;

namespace UIComponents.UIGroups
{
    public class GroupParametersEditorAttribute : System.Drawing.Design.UITypeEditor
    {
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The cast throws if the grid passes anything other than GroupParameters.
            GroupParameters groupParams = (GroupParameters)value;
            GroupParamitersForm form = new GroupParamitersForm(ref groupParams);
            form.ShowDialog();
            form.Dispose();
            return form.GetCurrentGroupParameters();
        }

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
