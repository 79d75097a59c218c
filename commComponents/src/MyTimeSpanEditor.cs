/*
 * Property-grid editor that edits a TimeSpan in a modal MyTimeSpanEditorForm, titled with the
 * owner's name property when the owner has one.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace commComponents
{
    public class MyTimeSpanEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {

            MyTimeSpanEditorForm dlg = new MyTimeSpanEditorForm((TimeSpan)value);

            if (context.Instance.GetType().GetProperty("name") != null)
            {
                PropertyInfo p = context.Instance.GetType().GetProperty("name");
                // The name value is cast to string and becomes the dialog title.
                dlg.setTitle((string)p.GetValue(context.Instance, null));
            }

            // Only OK returns the form's new value; any other result keeps the original.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.getNewValue();
            }
            
            return value;
        }
    }
}
