using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace sysComponents
{
    /// <summary>
    /// Asks for a new battery-free switch: the text of the QR code printed on it and its number of
    /// buttons.
    /// </summary>
    public class BatterylessInfo : Form
    {
        public string QRCode;
        public BatterylessSize size = BatterylessSize.TwoButtons;

        private readonly TextBox textBoxQRCode = new TextBox { Dock = DockStyle.Top };
        private readonly RadioButton radioTwoButtons = new RadioButton { Text = "2 buttons", Checked = true, Dock = DockStyle.Top };
        private readonly RadioButton radioFourButtons = new RadioButton { Text = "4 buttons", Dock = DockStyle.Top };

        public BatterylessInfo()
        {
            Text = "Battery-free switch";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 150);
            Padding = new Padding(8);

            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonCancel);

            Controls.Add(radioFourButtons);
            Controls.Add(radioTwoButtons);
            Controls.Add(textBoxQRCode);
            Controls.Add(new Label { Text = "QR code", Dock = DockStyle.Top });
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            buttonOK.Click += buttonOK_Click;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            BatterylessUtils.ExtractQRCodeInfo(textBoxQRCode.Text, out string deviceID, out string securityKey);
            if (deviceID == null || securityKey == null)
            {
                MessageBox.Show(this, "The QR code holds no device ID and security key.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }
            QRCode = textBoxQRCode.Text;
            size = radioFourButtons.Checked ? BatterylessSize.FourButtons : BatterylessSize.TwoButtons;
        }
    }

    public static class BatterylessUtils
    {
        /// <summary>
        /// Reads a battery-free switch's QR code: among its fields (split at any character that is
        /// not a letter or a digit), the device ID is the first of 8 hex digits and the security key
        /// the first of 32. Either is null when the code has none.
        /// </summary>
        public static void ExtractQRCodeInfo(string qrCode, out string deviceID, out string securityKey)
        {
            string[] fields = (qrCode ?? "").Split((qrCode ?? "").Where(c => !char.IsLetterOrDigit(c)).Distinct().ToArray(), StringSplitOptions.RemoveEmptyEntries);
            Func<string, bool> isHex = f => f.All(Uri.IsHexDigit);
            deviceID = fields.FirstOrDefault(f => f.Length == 8 && isHex(f))?.ToUpperInvariant();
            securityKey = fields.FirstOrDefault(f => f.Length == 32 && isHex(f))?.ToUpperInvariant();
        }
    }
}
