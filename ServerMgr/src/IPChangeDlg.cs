using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ServerMgr.Properties;

namespace ServerMgr
{
    /// <summary>
    /// Edits the network settings of a discovered server and sends them by broadcast. The server
    /// answers with an apply result (0x77 0x88 0x99) that ServerMgrForm matches on last_send_id;
    /// that sets LastApplySucceeded and closes the modal wait form.
    /// </summary>
    public class IPChangeDlg : Form
    {
        // Apply request: three marker bytes, then the fields of a search reply in the same order,
        // separated by "&&", in a 500-byte frame.
        private static readonly byte[] ApplyValuesHeader = { 0x11, 0x22, 0x33 };
        /// <summary>
        /// The frame always has this fixed size. Text that does not fit after the header is cut
        /// off.
        /// </summary>
        private const int FrameLength = 500;
        /// <summary>
        /// The wait loop polls every 100 ms, so 10 seconds is 100 checks.
        /// </summary>
        private const int ReplyTimeoutSeconds = 10;

        public ServerMgrForm main_form;
        public ServerData actual_server_data;
        /// <summary>Set by the main form when the server reports the apply result.</summary>
        public bool LastApplySucceeded;

        private readonly CheckBox dhcpCheckBox = new CheckBox { Text = "DHCP" };
        private readonly TextBox ipTextBox = new TextBox(), maskTextBox = new TextBox(), gwTextBox = new TextBox(),
            dns1TextBox = new TextBox(), dns2TextBox = new TextBox();
        private readonly Label serialLabel = new Label(), errorLabel = new Label { ForeColor = Color.Red };

        public IPChangeDlg()
        {
            Text = "Network settings";
            serialLabel.SetBounds(12, 12, 300, 20);
            Controls.Add(serialLabel);
            dhcpCheckBox.SetBounds(12, 36, 120, 22);
            dhcpCheckBox.CheckedChanged += delegate { EnableFields(); };
            Controls.Add(dhcpCheckBox);
            string[] captions = { "IP address", "Subnet mask", "Gateway", "DNS 1", "DNS 2" };
            TextBox[] boxes = { ipTextBox, maskTextBox, gwTextBox, dns1TextBox, dns2TextBox };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(12, 66 + i * 28, 100, 20) });
                boxes[i].SetBounds(120, 64 + i * 28, 192, 20);
                Controls.Add(boxes[i]);
            }
            errorLabel.SetBounds(12, 206, 300, 32);
            Controls.Add(errorLabel);
            Button applyBtn = new Button { Text = "Apply", Bounds = new Rectangle(156, 242, 75, 26) };
            applyBtn.Click += applyBtn_Click;
            Button cancelBtn = new Button { Text = "Cancel", Bounds = new Rectangle(237, 242, 75, 26), DialogResult = DialogResult.Cancel };
            Controls.Add(applyBtn);
            Controls.Add(cancelBtn);
            CancelButton = cancelBtn;
            ClientSize = new Size(324, 280);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public void clearIPEntry()
        {
            foreach (TextBox t in new[] { ipTextBox, maskTextBox, gwTextBox, dns1TextBox, dns2TextBox }) t.Clear();
            dhcpCheckBox.Checked = false;
            errorLabel.Text = "";
        }

        /// <summary>Fills the fields from actual_server_data.</summary>
        public void populateData()
        {
            if (actual_server_data == null) return;
            serialLabel.Text = actual_server_data.serial;
            ipTextBox.Text = actual_server_data.ip;
            maskTextBox.Text = actual_server_data.mask;
            gwTextBox.Text = actual_server_data.gw;
            dns1TextBox.Text = actual_server_data.dns1;
            dns2TextBox.Text = actual_server_data.dns2;
            dhcpCheckBox.Checked = actual_server_data.use_dhcp;
            EnableFields();
        }

        private void EnableFields()
        {
            foreach (TextBox t in new[] { ipTextBox, maskTextBox, gwTextBox, dns1TextBox, dns2TextBox })
                t.Enabled = !dhcpCheckBox.Checked;
        }

        /// <summary>
        /// Null when the settings may be sent, else the message that names the wrong field. With
        /// DHCP on, the fixed fields are not checked. The DNS servers may stay empty.
        /// </summary>
        public static string Validate(bool dhcp, string ip, string mask, string gw, string dns1, string dns2)
        {
            if (dhcp) return null;
            IPAddress ipAddr, maskAddr, gwAddr, dns;
            if (!TryParseIPv4(ip, out ipAddr)) return Resources.IPChg_Invalid_Ip;
            if (!TryParseIPv4(mask, out maskAddr) || !IsContiguousMask(maskAddr)) return Resources.IPChg_Invalid_Mask;
            if (!TryParseIPv4(gw, out gwAddr)) return Resources.IPChg_Invalid_Gateway;
            uint m = ToUInt(maskAddr);
            if ((ToUInt(ipAddr) & m) != (ToUInt(gwAddr) & m)) return Resources.IPChg_Gateway_Out_Of_Subnet;
            if (!string.IsNullOrWhiteSpace(dns1) && !TryParseIPv4(dns1, out dns)) return Resources.IPChg_Invalid_Dns1;
            if (!string.IsNullOrWhiteSpace(dns2) && !TryParseIPv4(dns2, out dns)) return Resources.IPChg_Invalid_Dns2;
            return null;
        }

        private static bool TryParseIPv4(string text, out IPAddress addr)
        {
            addr = null;
            // Exactly four dotted parts are required because IPAddress.TryParse also accepts short
            // forms such as "10.1". The address family check rejects IPv6.
            if (string.IsNullOrWhiteSpace(text) || text.Trim().Split('.').Length != 4) return false;
            return IPAddress.TryParse(text.Trim(), out addr) && addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork;
        }

        private static uint ToUInt(IPAddress addr)
        {
            byte[] b = addr.GetAddressBytes();
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        private static bool IsContiguousMask(IPAddress mask)
        {
            uint m = ToUInt(mask);
            return m != 0 && (~m & (~m + 1)) == 0;
        }

        /// <summary>The apply request for <paramref name="transId"/>, laid out like a search reply.</summary>
        public static byte[] BuildApplyDatagram(string transId, string serial, bool dhcp, string ip, string mask, string gw, string dns1, string dns2)
        {
            byte[] frame = new byte[FrameLength];
            Array.Copy(ApplyValuesHeader, frame, ApplyValuesHeader.Length);
            // The leading "&&" puts a separator before the first field as well. DHCP is sent as
            // "True" or "False".
            string body = "&&" + string.Join("&&", transId, serial, ip.Trim(), mask.Trim(), gw.Trim(),
                (dns1 ?? "").Trim(), (dns2 ?? "").Trim(), dhcp.ToString());
            byte[] text = Encoding.ASCII.GetBytes(body);
            // Encoding.ASCII turns non-ASCII characters into '?'.
            Array.Copy(text, 0, frame, ApplyValuesHeader.Length, Math.Min(text.Length, FrameLength - ApplyValuesHeader.Length));
            return frame;
        }

        private void applyBtn_Click(object sender, EventArgs e)
        {
            string error = Validate(dhcpCheckBox.Checked, ipTextBox.Text, maskTextBox.Text, gwTextBox.Text, dns1TextBox.Text, dns2TextBox.Text);
            errorLabel.Text = error ?? "";
            if (error != null || main_form == null || actual_server_data == null) return;

            // The tick count makes the id differ from one click to the next, which is how the
            // reply is matched.
            string transId = DateTime.Now.Ticks.ToString();
            byte[] dgram = BuildApplyDatagram(transId, actual_server_data.serial, dhcpCheckBox.Checked, ipTextBox.Text,
                maskTextBox.Text, gwTextBox.Text, dns1TextBox.Text, dns2TextBox.Text);
            // Both fields are reset before sending so that a stale result cannot be taken as the
            // answer to this request.
            LastApplySucceeded = false;
            main_form.last_send_id = transId;
            WaitForm wait = new WaitForm();
            // The wait form is registered before the thread starts so the main form can close it
            // when the result arrives.
            main_form.wait_form = wait;
            Thread sender_thread = new Thread(delegate ()
            {
                main_form.sendIPDatagram(dgram);
                // The main form clears last_send_id when the result arrives.
                for (int i = 0; i < ReplyTimeoutSeconds * 10 && main_form.last_send_id == transId; i++)
                    Thread.Sleep(100);
                wait.CloseForm();
            }) { IsBackground = true };
            // The thread must be started first because ShowDialog blocks until the wait form
            // closes.
            sender_thread.Start();
            wait.Text = Resources.IPChg_Applying_Settings;
            wait.ShowDialog(this);
            wait.Dispose();
            // Joining the thread makes sure the polling has ended before last_send_id is read.
            sender_thread.Join();
            bool answered = main_form.last_send_id != transId;
            main_form.StopReceivers();
            if (!answered)
            {
                // Clearing the id stops a late reply from being matched to this request.
                main_form.last_send_id = "";
                MessageBox.Show(this, Resources.IPChg_No_Response_text, Resources.IPChg_No_Response_capt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (LastApplySucceeded)
            {
                // Setting DialogResult closes the modal dialog. After a failed apply, the dialog
                // stays open for editing.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
