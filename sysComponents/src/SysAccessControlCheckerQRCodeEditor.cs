/*
 * Shows a read-only QR code in a modal window for a property of a SysAccessControlChecker. It
 * resolves the API key from the parent's prototype table and the server serial from the parent's
 * SysComp, and stops with an error box if either is empty. Otherwise it packs the key, serial and
 * the checker's code settings into a query string, encrypts it and wraps it in a garvaVio URL. The
 * property value is never changed.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Utils;
using commComponents;
using sysComponents.Resources;
using QRCoder;

#endregion

namespace sysComponents
{
    public class SysAccessControlCheckerQRCodeEditor : UITypeEditor
    {
        /// <summary>
        /// Modal makes the property grid show an ellipsis button that calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// Every path returns the incoming value unchanged, so the dialog has no effect on the
        /// edited property.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null)
            {
                SysAccessControlChecker instance = context.Instance as SysAccessControlChecker;
                if (instance != null)
                {
                    SysAccessControl parent = instance.parent as SysAccessControl;
                    SysAccessControlCheckerPrototype prototype = instance.prototype;

                    SysAccessControlCheckerPrototype selectedProto;
                    // An entry in the parent's checker_protos with the same index takes precedence
                    // over the checker's own prototype.
                    if (parent != null && prototype != null && parent.checker_protos != null && parent.checker_protos.TryGetValue(prototype.index, out selectedProto))
                        prototype = selectedProto;

                    string apiKey = prototype?.api_key ?? "";

                    if (string.IsNullOrEmpty(apiKey))
                    {
                        MessageBox.Show(commonDefs.main_form, "API Key is missing. Unable to generate the QR Code.", "API Key Missing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return value;
                    }

                    string serial = "";
                    SysComp sys_comp;
                    // Without a parent or a resolvable SysComp the serial stays empty and the
                    // serial-missing message is shown.
                    if (parent != null && parent.TryGetSysCompInstance(out sys_comp))
                        serial = sys_comp.server_serial;

                    if (string.IsNullOrEmpty(serial))
                    {
                        MessageBox.Show(commonDefs.main_form, sysComponents.Resources.SysAccessControlChecker.serial_missing_message, sysComponents.Resources.SysAccessControlChecker.serial_missing_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return value;
                    }

                    // Without a parent these fall back to 10 digits, length 4 and zero excluded.
                    int checkerDigit       = instance.index;
                    int codeMaxDigits      = parent != null ? parent.code_max_digits : 10;
                    int codeLength         = parent != null ? parent.code_length     : 4;
                    int zeroAllowedDigit   = parent != null && parent.is_zero_included ? 1 : 0;

                    // For checker index 3, 10 digits, length 4 and zero included, this ends in
                    // "d=3&n=10&l=4&z=1".
                    string payload = string.Format("a={0}&s={1}&d={2}&n={3}&l={4}&z={5}", apiKey, serial, checkerDigit, codeMaxDigits, codeLength, zeroAllowedDigit);

                    // URL nel formato garvaVio://access?key=...
                    string key_rj256 = Utilities.EncryptRJ256("RJ256_KEY_1_HERE", "RJ256_KEY_2_HERE", payload);
                    // Slashes in the ciphertext become '$' before percent-encoding, so no raw '/'
                    // ends up in the key parameter.
                    string url_param = Uri.EscapeDataString(key_rj256.Replace('/', '$'));
                    string qr_string_payload = "garvaVio://access?key=" + url_param;

                    try
                    {
                        var generator = new QRCodeGenerator();
                        // Level Q lets the code stay readable with part of its modules damaged.
                        var qrData = generator.CreateQrCode(qr_string_payload, QRCodeGenerator.ECCLevel.Q); // Q: levels L, M, Q, H
                        var qrCode = new QRCode(qrData);

                        // 20 is the number of pixels per QR module in the rendered bitmap.
                        using (var qrForm = new QRCodeViewerForm(qrCode.GetGraphic(20), qr_string_payload))
                        {
                            qrForm.ShowDialog(commonDefs.main_form);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures while building or showing the QR code are only reported. The
                        // value is still returned unchanged below.
                        MessageBox.Show(commonDefs.main_form, "Errore nella generazione del QR Code: " + ex.Message, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return value;
        }
    }
}
