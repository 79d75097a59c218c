/*
 * A modal property-grid editor for a LicensesManager value. It opens a MyLicenseEditor dialog on
 * the current value and, only when the user confirms with OK, returns a shallow copy of the edited
 * license in place of the original.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using UndoMethods;

namespace commComponents
{
    public class CfgLicenseEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The incoming value is cast directly to LicensesManager, so a value of any other type
        /// throws here. When the edited object has a server_type property, its value is read
        /// through reflection and passed through a switch before the dialog is built.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            MyLicenseEditor licenseEditor;
            LicensesManager lic = (LicensesManager)value;

            if (context.Instance.GetType().GetProperty("server_type") != null)
            {
                // GetValue(...).ToString() throws if server_type is present but currently null.
                string sdkServerType = context.Instance.GetType().GetProperty("server_type").GetValue(context.Instance, null).ToString();

                switch (sdkServerType)
                {
                    case "Micro":
                        licenseEditor = new MyLicenseEditor(lic);
                        break;
                    case "BrickBox":
                        licenseEditor = new MyLicenseEditor(lic);
                        break;
                    case "TouchScreen":
                        licenseEditor = new MyLicenseEditor(lic);
                        break;
                    default:
                        licenseEditor = new MyLicenseEditor(lic);
                        break;
                }
            }
            else
            {
                licenseEditor = new MyLicenseEditor(lic);
            }

            DialogResult result = licenseEditor.ShowDialog();
            //If user selects ok and didn't cancel the value will be modificated.
            if (result.Equals(DialogResult.OK)) { value = licenseEditor.getLicense().ShallowCopy(); }

            // On Cancel or any other dialog result, the same object that came in is returned, so
            // the property keeps its old value.
            return value;
        }
    }
}
