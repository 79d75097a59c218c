/*
 * Property-grid editor for a Token value. It opens a modal expression dialog bound to
 * SysComplexVariable and returns the dialog's edited token only when the dialog closes with OK.
 * Any other result returns the original value unchanged.
 */
using System;
using System.Drawing.Design;

namespace sysComponents
{
    using commComponents;
    using commComponents.Calculator;
    using MibeRa.Calculator.Parser;
    public class MyMathTokenEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ExpressionEditor my_editor = new ExpressionEditor();
            my_editor.variable_type = typeof(SysComplexVariable);
            my_editor.token = ((Token)value);
            my_editor.showMathDialog();
            if (my_editor.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return my_editor.token;
            }

            return value;
        }
    }
}
