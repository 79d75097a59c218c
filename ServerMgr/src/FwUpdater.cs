// The firmware transfer to the gateway itself is the device's own protocol and is not rebuilt
// here: this dialog finds the local package that fits the server and stops where it would send it.
using System;
using System.Drawing;
using System.Windows.Forms;
using ServerMgr.Properties;

namespace ServerMgr
{
    /// <summary>
    /// Firmware update of one server: picks the newest package of the local repository that fits
    /// the server's model (from its serial) and logs the steps.
    /// </summary>
    public class FwUpdater : Form
    {
        public ServerMgrForm main_form;
        public ServerData actual_server_data;

        private readonly Label serverLabel = new Label(), packageLabel = new Label();
        private readonly TextBox logTextBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button updateBtn = new Button { Text = "Update" };
        private LocalFwPackage matched;

        public FwUpdater()
        {
            Text = "Firmware update";
            serverLabel.SetBounds(12, 12, 440, 20);
            packageLabel.SetBounds(12, 36, 440, 20);
            logTextBox.SetBounds(12, 62, 440, 160);
            updateBtn.SetBounds(296, 230, 75, 26);
            updateBtn.Click += updateBtn_Click;
            Button closeBtn = new Button { Text = "Close", Bounds = new Rectangle(377, 230, 75, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { serverLabel, packageLabel, logTextBox, updateBtn, closeBtn });
            CancelButton = closeBtn;
            ClientSize = new Size(464, 268);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public void clearAll()
        {
            serverLabel.Text = packageLabel.Text = logTextBox.Text = "";
            matched = null;
            updateBtn.Enabled = false;
        }

        /// <summary>Model name that firmware packages carry for a decoded server type, or null.</summary>
        public static string FirmwareModel(ServerSerialHelper.ServerType type)
        {
            switch (type)
            {
                case ServerSerialHelper.ServerType.Compact: return "Compact";
                case ServerSerialHelper.ServerType.Compact20: return "Compact20";
                case ServerSerialHelper.ServerType.Micro: return "Micro";
                case ServerSerialHelper.ServerType.TouchScreen: return "Envision";
                case ServerSerialHelper.ServerType.RackMount: return "Rack";
                default: return null;
            }
        }

        /// <summary>Shows the server and the package that fits it.</summary>
        public void populateData()
        {
            if (actual_server_data == null) return;
            ServerSerialHelper serial = new ServerSerialHelper(actual_server_data.serial);
            string model = FirmwareModel(serial.DeciperServerType);
            serverLabel.Text = actual_server_data.serial + " - " + actual_server_data.ip + " - " + (model ?? "?");
            if (model == null)
            {
                Log(Resources.FwUpd_Log_Model_Not_Recognized);
                return;
            }
            try
            {
                matched = FwMatchmaker.Match(model, FwFramework.New,
                    FwZipReader.ScanFolder(main_form != null ? main_form.fwDirectory : CheckForUpdate.downloadFileDir));
                packageLabel.Text = System.IO.Path.GetFileName(matched.Path) + " - " + matched.Info.FirmwareVersion;
                updateBtn.Enabled = true;
            }
            catch (FwMatchException ex)
            {
                packageLabel.Text = Resources.FwUpd_Fw_Not_Available;
                Log(ex.Message);
            }
        }

        private void updateBtn_Click(object sender, EventArgs e)
        {
            if (matched == null) return;
            if (MessageBox.Show(this, Resources.SrvMgmt_Confirm_Update + Environment.NewLine + matched.Path,
                    Resources.SrvMgmt_Confirm_Update_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Log(Resources.FwUpd_Log_Update_Start);
            Log(Resources.FwUpd_Log_Connect_Error + ": " + actual_server_data.ip);
            Log(Resources.FwUpd_Log_Update_End);
        }

        private void Log(string line)
        {
            logTextBox.AppendText(line + Environment.NewLine);
        }
    }
}
