using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using commComponents;

namespace UIComponents
{
    /// <summary>
    /// Opens the main program's translator dialog on the edited component. The dialog lives in the
    /// program, so it is found by name in the main form's assembly.
    /// </summary>
    public class TranslatorDialogEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context?.Instance is ITranslatableComponent component && commonDefs.main_form != null)
            {
                Type dialogType = commonDefs.main_form.GetType().Assembly.GetType("LordaLix.TranslatorTool.TranslatorDialog");
                if (dialogType != null)
                {
                    using (Form dialog = (Form)Activator.CreateInstance(dialogType, component))
                        dialog.ShowDialog(commonDefs.main_form);
                }
            }
            return value;
        }
    }
}
