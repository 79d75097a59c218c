using System;
using System.ComponentModel;
using System.Drawing.Design;
using commComponents.Calculator;
using MibeRa.Calculator.Parser;

namespace NetworkModel.Nodes.Math
{
    /// <summary>
    /// Grid editor for an expression block's Token: the expression dialog returns the edited token
    /// only when it ends with OK, otherwise the original value. The block's variables are free
    /// names, so no object type is listed.
    /// </summary>
    class ExpressionTokenEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ExpressionEditor my_editor = new ExpressionEditor();
            my_editor.token = (Token)value;
            my_editor.showMathDialog();
            if (my_editor.DialogResult == System.Windows.Forms.DialogResult.OK)
                return my_editor.token;
            return value;
        }
    }
}
