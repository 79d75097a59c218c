/*
 * Stores a license as a bit mask in licenseNumber plus a client count, tests feature bits, renders
 * the granted features as text, and supplies a modal property-grid editor for the value. Each
 * is...() method masks licenseNumber with a CfgLicenseType value, and ToString calls these checks
 * in a fixed order. The nested CfgLicenseEditor reads the edited object's server_type and name
 * properties by reflection to set up a MyLicenseEditor dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;



namespace commComponents
{
    public class CfgLicense
    {
        public ulong licenseNumber;
        public int clientNumber;

        /// <summary>
        /// Flag values combined into licenseNumber; some members cover more than one bit, and
        /// UPSW13 and UPSWBRICK share the value 2048, so a check for either one also matches the
        /// other.
        /// </summary>
        public enum CfgLicenseType
        {
            NOLIC = 0,
            UPSW11 = 1,
            UPSW12 = 2,
            UPSW13 = 2048,

            /// <summary>
            /// Composite of three bits: 1 + 2 + 2048 = 2051, so isUPSW1 is true only when all three
            /// are set.
            /// </summary>
            UPSW1 = (UPSW11 +(UPSW12) + (UPSW13)),
            UPSW2 = 68,
            UPSW31 = 16,
            UPSW32 = 128,
            /// <summary>
            /// 16 + 128 = 144; isUPSW3 needs both bits, while isUPSW31 and isUPSW32 each test one.
            /// </summary>
            UPSW3 = (UPSW31 + UPSW32),
            UPSW4 = 8,
            UPSWEBLIGHT = 256,
            UPSWEBFULL = 512,
            UPSWLUTRON = 1024,
            UPSWBRICK = 2048,
            UPSWHUE = 4096,
            UPSWMYHOME = 8192,
        }

       

        public CfgLicense()
        {
            licenseNumber = 0;
            clientNumber = 1;
        }
        public CfgLicense(ulong license, int cliNum)
        {
            licenseNumber = license;
            clientNumber = cliNum;
        }
        /// <summary>
        /// Builds a license holding exactly the bits of one enum value, with the client count set
        /// to 0.
        /// </summary>
        public CfgLicense(CfgLicenseType type)
        {
            licenseNumber = (ulong)type;
            clientNumber = 0;
        }
        /// <summary>
        /// Joins the granted features with ' + ' and always ends with the client count. A separator
        /// is added only when the text is non-empty and does not already end in ' + ', so absent
        /// features leave no doubled separators. Example: licenseNumber 3 with clientNumber 1 gives
        /// 'UPSW1.1 + UPSW1.2 + CLIENTS: 1', and licenseNumber 0 gives just 'CLIENTS: 1'.
        /// </summary>
        public override string ToString()
        {
            string retStr = "";
            // With all three UPSW1 bits set only the combined label is printed; otherwise each
            // sub-bit that is present is listed on its own.
            if (isUPSW1()) retStr += "UPSW1";
            else
            {
                if (isUPSW11()) retStr += "UPSW1.1";
                if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
                if (isUPSW12()) retStr += "UPSW1.2";
                if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
                if (isUPSW13()) retStr += "UPSW1.3";
            }
            

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            if (isUPSW2()) retStr += "UPSW2";

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            // At most one label: UPSW3 when both bits are set, else UPSW3.1 or UPSW3.2 for
            // whichever single bit is present.
            if (isUPSW3()) retStr += "UPSW3";
            else if ( isUPSW31()) retStr += "UPSW3.1";
            else
            {
                if (isUPSW32()) retStr += "UPSW3.2";
            }

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            if (isUPSW4()) retStr += "UPSW4";

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            if (isUPWEBLIGHT()) retStr += "UPWEB.LIGHT";

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            if (isUPWEBFULL()) retStr += "UPWEB.FULL";

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            if (isUPSWBelridor()) retStr += "UPSWLUTRON";

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            if (isUPSWHue()) retStr += "UPSWHUE";

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            if (isUPSWMyHome()) retStr += "UPSWMYHOME";

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            if (isUPSWZwave()) retStr += "UPSWZWAVE";

            if (retStr.Length > 0 && !retStr.EndsWith(" + ")) retStr += " + ";
            retStr += "CLIENTS: " + clientNumber.ToString();
            return retStr;
        }

        /// <summary>
        /// Each check is true only when every bit of its mask is present; extra bits are ignored,
        /// so 2051 plus 4 still satisfies isUPSW1.
        /// </summary>
        public bool isUPSW1() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW1) == (ulong)CfgLicenseType.UPSW1); }
        public bool isUPSW11() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW11) == (ulong)CfgLicenseType.UPSW11); }
        public bool isUPSW12() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW12) == (ulong)CfgLicenseType.UPSW12); }
        public bool isUPSW13() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW13) == (ulong)CfgLicenseType.UPSW13); }
        public bool isUPSW2() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW2) == (ulong)CfgLicenseType.UPSW2); }
        public bool isUPSW3() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW3) == (ulong)CfgLicenseType.UPSW3); }
        public bool isUPSW31() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW31) == (ulong)CfgLicenseType.UPSW31); }
        public bool isUPSW32() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW32) == (ulong)CfgLicenseType.UPSW32); }
        public bool isUPSW4() { return ((licenseNumber & (ulong)CfgLicenseType.UPSW4) == (ulong)CfgLicenseType.UPSW4); }
        public bool isUPWEBLIGHT() { return ((licenseNumber & (ulong)CfgLicenseType.UPSWEBLIGHT) == (ulong)CfgLicenseType.UPSWEBLIGHT); }
        public bool isUPWEBFULL() { return ((licenseNumber & (ulong)CfgLicenseType.UPSWEBFULL) == (ulong)CfgLicenseType.UPSWEBFULL); }
        public bool isUPSWBelridor() { return ((licenseNumber & (ulong)CfgLicenseType.UPSWLUTRON) == (ulong)CfgLicenseType.UPSWLUTRON); }
        public bool isUPSWHue() { return ((licenseNumber & (ulong)CfgLicenseType.UPSWHUE) == (ulong)CfgLicenseType.UPSWHUE); }
        public bool isUPSWMyHome() { return ((licenseNumber & (ulong)CfgLicenseType.UPSWMYHOME) == (ulong)CfgLicenseType.UPSWMYHOME); }
        /// <summary>
        /// Tests the literal mask 65536, which is not among the CfgLicenseType members.
        /// </summary>
        public bool isUPSWZwave() { return ((licenseNumber & 65536ul) == 65536ul); }

        /// <summary>
        /// Property-grid editor for a CfgLicense value; the Modal edit style makes the grid offer a
        /// button that opens the dialog built in EditValue.
        /// </summary>
        public class CfgLicenseEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                MyLicenseEditor editor;
                // The dialog arguments depend on server_type: 'Micro' gives 3 and true, 'BrickBox'
                // 20 and false, 'TouchScreen' 4 and true, any other value 1 and true, and an
                // object without that property 0 and true. The property's value must be non-null,
                // since ToString is called on it.
                if (context.Instance.GetType().GetProperty("server_type") != null)
                {
                    PropertyInfo pinfo = context.Instance.GetType().GetProperty("server_type");
                    string type = pinfo.GetValue(context.Instance, null).ToString();
                    if (type == "Micro") editor = new MyLicenseEditor((CfgLicense)value, 3,true);
                    else if (type == "BrickBox") editor = new MyLicenseEditor((CfgLicense)value, 20, false);
                    else if (type == "TouchScreen") editor = new MyLicenseEditor((CfgLicense)value, 4, true);
                    else editor = new MyLicenseEditor((CfgLicense)value,1,true);
                    
                }
                else editor = new MyLicenseEditor((CfgLicense)value, 0, true);

                if (context.Instance.GetType().GetProperty("name") != null)
                {
                    PropertyInfo pinfo = context.Instance.GetType().GetProperty("name");
                    editor.setTitle(pinfo.GetValue(context.Instance, null).ToString());
                }
                // The form is populated before it is shown; only an OK result replaces the value,
                // so cancelling returns the original object unchanged.
                editor.populateForm();
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    value = editor.getLicense();
                }
                return value;
            }
        }
    }   
}
