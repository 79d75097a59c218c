/*
 * A modal property-grid editor shared by KnxWriteGroup and KnxReadGroup properties. It replaces a
 * null value with an empty group of the property's type and returns without opening anything in
 * two cases: a logic-module node when no ETS tree is loaded, or an owning group in its runtime
 * view. Otherwise it opens or refreshes the non-modal editor window through ETSStopLight. It then
 * returns at once with the input (or newly created) group rather than an edited result.
 */
using commComponents.Resources;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;

namespace commComponents
{
    public class KnxGroupEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // type falls back to the property's declared type, so a null value is replaced
            // with a new group of that type.
            var type = value?.GetType() ?? context.PropertyDescriptor?.PropertyType;
            if (value == null)
            {
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(commonDefs.main_form, "Found input null", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                // If the type is neither group type, value stays null and no window is opened
                // further down.
                if (type == typeof(KnxWriteGroup))
                {
                    value = new KnxWriteGroup();
                }
                else if (type == typeof(KnxReadGroup))
                {
                    value = new KnxReadGroup();
                }
            }


            // Logic-module nodes are recognised by the prefix of their ToString text and require a
            // loaded ETS tree. ExitIfETSNodeIsNull shows the warning itself.
            if (context.Instance.ToString().StartsWith(commonDefs.LOGIC_MODULE_NODES_TO_STRING))
            {
                if (ETSStopLight.ExitIfETSNodeIsNull())
                {
                    return value;
                }
            }
            var contextInstance = context.Instance;
            // An owning UI group that reports a runtime view blocks editing, and the value is
            // returned untouched.
            if (ReflectionHelper.TryGetOwnGroup(ref contextInstance, out object uIGroupInstance)
                && ReflectionHelper.GetRuntimeView(ref uIGroupInstance))
            {
                return value;
            }

            // This relies on the instance's ToString returning its full type name, as the default
            // object.ToString does.
            bool isLogic = context.Instance.ToString() == "NetworkModel.Nodes.Input.KnxInputViewModel";
            if (type == typeof(KnxWriteGroup))
            {
                ETSStopLight.ShowKnxWriteETS(context.Instance, context.PropertyDescriptor, value, isLogic);
            }
            else if (type == typeof(KnxReadGroup))
            {
                ETSStopLight.ShowKnxReadETS(context.Instance, context.PropertyDescriptor, value, isLogic);
            }

            return value;
        }
    }
}
