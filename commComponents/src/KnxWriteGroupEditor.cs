/*
 * A modal editor for KnxWriteGroup properties. It creates an empty write group for a null value
 * and returns early for logic-module nodes without an ETS tree, or when the owning group is in its
 * runtime view. Otherwise it opens or refreshes the write editor window through
 * ETSStopLight.ShowKnxWriteETS and returns the value at once.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;

namespace commComponents
{
    public class KnxWriteGroupEditor : UITypeEditor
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
                value = new KnxWriteGroup();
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

            // This relies on the instance's ToString returning its full type name, as the default
            // object.ToString does; the read editor compares the type name directly.
            bool isLogic = context.Instance.ToString() == "NetworkModel.Nodes.Input.KnxInputViewModel";
            ETSStopLight.ShowKnxWriteETS(context.Instance, context.PropertyDescriptor, value, isLogic);


            return value;
        }
    }
}
