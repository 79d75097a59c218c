/*
 * A modal editor for KnxReadGroup properties. It creates an empty read group for a null value and
 * returns early for logic-module nodes without an ETS tree, or when the owning group is in its
 * runtime view. Otherwise it hands the group to ETSStopLight.ShowKnxReadETS and returns the value
 * immediately.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;

namespace commComponents
{
    public class KnxReadGroupEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value == null)
            {
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(commonDefs.main_form, "Found input null", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                value = new KnxReadGroup();
            }

            if (context.Instance.ToString().StartsWith(commonDefs.LOGIC_MODULE_NODES_TO_STRING))
            {
                if (ETSStopLight.ExitIfETSNodeIsNull())
                {
                    return value;
                }
            }
            var contextInstance = context.Instance;
            if (ReflectionHelper.TryGetOwnGroup(ref contextInstance, out object uIGroupInstance)
                && ReflectionHelper.GetRuntimeView(ref uIGroupInstance))
            {
                return value;
            }

            // contextInstance was passed by ref to TryGetOwnGroup, so the type tested here is
            // whatever that call left in the variable, not necessarily context.Instance.
            bool isLogic = contextInstance.GetType().FullName == "NetworkModel.Nodes.Input.KnxInputViewModel";
            ETSStopLight.ShowKnxReadETS(context.Instance, context.PropertyDescriptor, value, isLogic);


            return value;
        }
    }
}
