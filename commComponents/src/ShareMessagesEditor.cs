using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>
    /// Same pattern for ShareMessages values; OK returns the form's new value, anything else the
    /// original.
    /// </summary>
    public class ShareMessagesEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            ShareMessagesEditorForm dlg = new ShareMessagesEditorForm((ShareMessages)value);

            // Only a property spelled exactly "name" is used, and its value must be a string or
            // the cast throws. context and its Instance must not be null.
            if (context.Instance.GetType().GetProperty("name") != null)
            {
                PropertyInfo p = context.Instance.GetType().GetProperty("name");
                dlg.setTitle((string)p.GetValue(context.Instance, null));
            }

            // Only OK returns the form's new value; Cancel or closing the form keeps the original.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.getNewValue();
            }

            return value;
        }
    }
}
