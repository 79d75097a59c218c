/*
 * Provides a modal property-grid editor that does not change the edited value. Instead it opens a
 * diagnostic dialog for the Velux gateway that owns the property. EditValue checks the gateway's
 * connection settings first and shows a localized error message when they are incomplete.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Text;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace sysComponents
{
    #region editor attributes

    public class SysGatewayVeluxDiagnosticEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            //return the Modal Style
            return UITypeEditorEditStyle.Modal;
        }

        //Displays the UI for value selection.
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The object being edited must itself be a SysGatewayVelux, or this cast throws.
            SysGatewayVelux sys_gateway = (SysGatewayVelux)context.Instance;

            // All four conditions must hold: a non-empty address, a non-empty password, a port
            // above zero, and an address that parses as IPv4. For example, port 0 or a host name
            // in place of an address leads to the error branch.
            if (!String.IsNullOrEmpty(sys_gateway.ip_address) && !String.IsNullOrEmpty(sys_gateway.password) && sys_gateway.ip_port > 0 &&
                   Org.BouncyCastle.Utilities.Net.IPAddress.IsValidIPv4(sys_gateway.ip_address))
            {
                VeluxDiagnosticForm f = new VeluxDiagnosticForm(sys_gateway.ip_address, sys_gateway.password, sys_gateway.ip_port.ToString());
                f.sysVelux = sys_gateway;
                f.ShowDialog();
            }
            else
            {
                ResourceManager dlgMgr = new ResourceManager(typeof(Resources.SysGatewayVelux));
                String dialogCaption = dlgMgr.GetString("MissingInfoCaption", System.Threading.Thread.CurrentThread.CurrentUICulture);
                String dialogMessage = dlgMgr.GetString("MissingInfoMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);

                MessageBox.Show(commComponents.commonDefs.main_form, dialogMessage, dialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Both branches return the incoming value unchanged, so using this editor never alters
            // the property.
            return value;
        }

        public string getTextForObject(Object obj)
        {
            return ((SysGatewayVeluxElement)obj).name;
        }


    }
    #endregion
}
