/*
 * Lets the user pick a BACNet object for one descriptor property of a gateway element. A selector
 * is filled from the parent gateway's object nodes, and on OK an input or output descriptor is
 * built from the chosen node, device and object id, matching the edited property's declared type.
 * Confirming with nothing chosen sets the property to null, and cancelling returns the old value.
 */
using commComponents;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using sysComponents.BACNet;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Utils;

namespace sysComponents
{
    public class SysGatewayBACNetObjectDescriptorEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null value only raises a message box while a debugger is attached; editing then
            // carries on either way.
            if (value == null)
            {
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(commonDefs.main_form, "Found input null", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            SysGatewayBACNet c = ((SysGatewayBACNetElement)(context.Instance)).parent;
            BACNetIOSelector editor = new BACNetIOSelector();
            bool is_input = false;

            // The kind is taken from the property's declared type, not from the value, so a null
            // value still gets the right descriptor kind.
            if (context.PropertyDescriptor.PropertyType == typeof(SysGatewayBACNetObjectDescriptorInput))
            {
                is_input = true;
            }

            editor.populateForm(c.elrivexObjsNode);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // With no node chosen, OK clears the property instead of keeping the old
                // descriptor.
                if (editor.m_tr == null)
                {
                    value = null;
                }
                else if (is_input)
                {
                    value = new SysGatewayBACNetObjectDescriptorInput(editor.m_tr, editor.m_dev, editor.m_objId);
                }
                else
                {
                    value = new SysGatewayBACNetObjectDescriptorOutput(editor.m_tr, editor.m_dev, editor.m_objId);
                }
            }

            return value;
        }
    }
}
