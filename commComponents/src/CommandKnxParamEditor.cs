/*
 * Lets a property grid edit a KNX group address string in a modal dialog, returning the chosen
 * group as text, or the original value when the dialog is skipped or not confirmed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>
    /// A UITypeEditor to handle KNX group address selection for command
    /// parameter editing.
    /// </summary>
    public class CommandKnxParamEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            => UITypeEditorEditStyle.Modal;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (ETSStopLight.ExitIfETSNodeIsNull()) return value;
            // A null value becomes an empty string, so the dialog opens with no address.
            string oldValue = value?.ToString() ?? string.Empty;

            KnxWriteGroup oldKNXGroup = new KnxWriteGroup(true, oldValue, null);
            DialogResult result = ETSStopLight.ShowWriteETSDialog(
                commonDefs.main_form, oldKNXGroup, out KnxWriteGroup newKNXGroup);

            // Any result other than OK, such as Cancel, keeps the original object.
            return result == DialogResult.OK ? newKNXGroup.ToString() : value;
        }
    }
}
