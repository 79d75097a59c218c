using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using commComponents;
using LordaLix.Properties;
using Microsoft.Win32;

namespace LordaLix
{
    /// <summary>
    /// Shown at a start while the installation is not registered: it names the installation
    /// identifier the registration is made for. Accepting it (OK) records the registration, so the
    /// next start goes through the splash; the main window starts whatever it returns.
    /// </summary>
    public class RegistrationFormElrivex : Form
    {
        public RegistrationFormElrivex(string installationGuid)
        {
            Text = MyResources.LicenseAgreement;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 140);

            Label label = new Label
            {
                AutoSize = false,
                Location = new Point(12, 12),
                Size = new Size(396, 70),
                Text = "ID: " + (installationGuid ?? string.Empty)
            };
            Button okButton = new Button
            {
                DialogResult = DialogResult.OK,
                Location = new Point(333, 100),
                Size = new Size(75, 26),
                Text = "OK"
            };
            okButton.Click += (sender, e) =>
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
                    key.SetValue("AlreadyRegistered", "1");
            };
            Controls.Add(label);
            Controls.Add(okButton);
            AcceptButton = okButton;
        }
    }

    /// <summary>
    /// The check of the dealer's licence terms at start: the address stored at registration is
    /// asked for them again, and terms that differ from the ones last seen are shown once.
    /// </summary>
    public static class EULAelrivex
    {
        private const string RegistryPath = @"Software\Elrivex\ConfiguratorUP";
        private const string LastTermsValue = "LastRegistrationTerms";

        /// <summary>Completes the request that Program started; any failure leaves things as they are.</summary>
        public static void RespCallback(IAsyncResult result)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)result.AsyncState;
                string terms;
                using (WebResponse response = request.EndGetResponse(result))
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    terms = reader.ReadToEnd();
                if (string.IsNullOrWhiteSpace(terms))
                    return;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                {
                    if (terms == key.GetValue(LastTermsValue) as string)
                        return;
                    key.SetValue(LastTermsValue, terms);
                }
                Form owner = commonDefs.main_form;
                if (owner != null && owner.IsHandleCreated)
                    owner.BeginInvoke(new Action(() => MessageBox.Show(owner, terms, MyResources.LicenseAgreement)));
            }
            catch (Exception)
            {
                // No connection or no terms: the stored ones stay.
            }
        }
    }
}
