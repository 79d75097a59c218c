/*
 * Lets the user build and change ManualServers, a list the caller can set before showing the
 * dialog and read back afterwards, through add, edit and remove actions that share one set of text
 * boxes. RefreshList rebuilds the list box from ManualServers in list order, so after each refresh
 * a list box index names the same entry in ManualServers, and selection, edit and remove rely on
 * that. Add and edit run the same checks: serial and IP must be non-empty after trimming, the IP
 * must parse as an IPAddress, and no other entry may hold the same serial. A failed check shows a
 * resource message in errorLabel and leaves the list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace ServerMgr
{
    /// <summary>
    /// Simple data holder for a manually-added server.
    /// </summary>
    public class ServerData
    {
        /// <summary>
        /// Plain public fields with no checks of their own; this dialog sets only ip, serial and
        /// name and leaves the rest at their defaults.
        /// </summary>
        public string ip;
        public string serial;
        public string trans_id;
        public string gw;
        public string dns1;
        public string dns2;
        public string mask;
        public bool   use_dhcp;
        public string name;
    }

    /// <summary>
    /// Dialog for manually adding servers, e.g. those reachable via VPN or ZeroTier.
    /// Allows entering IP, Serial, and optional name. Supports Edit/Remove.
    /// </summary>
    public class AddServerDialog : Form
    {
        /// <summary>
        /// Changed in place as the user adds, edits and removes, whichever button closes the
        /// dialog, so the caller sees the changes even after Cancel unless it passed in a copy.
        /// </summary>
        public List<ServerData> ManualServers { get; set; } = new List<ServerData>();

        public AddServerDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filled on load rather than in the constructor, so a list assigned to ManualServers
            // after construction is the one shown.
            RefreshList();
        }

        private void RefreshList()
        {
            serverListBox.Items.Clear();
            foreach (var srv in ManualServers)
            {
                string label = string.IsNullOrEmpty(srv.name)
                    ? srv.serial + " — " + srv.ip
                    : srv.name + " (" + srv.serial + ") — " + srv.ip;
                serverListBox.Items.Add(label);
            }
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            // Trimming here means " A1 " is checked and stored as "A1", so the duplicate check
            // below compares trimmed serials.
            string serial = serialTextBox.Text.Trim();
            string ip     = ipTextBox.Text.Trim();
            string name   = nameTextBox.Text.Trim();

            if (string.IsNullOrEmpty(serial) || string.IsNullOrEmpty(ip))
            {
                errorLabel.Text    = ServerMgr.Properties.Resources.AddSrv_Err_Missing_Fields;
                errorLabel.Visible = true;
                return;
            }

            // Validate IP format (basic).
            IPAddress parsed;
            // Only the trimmed text is stored; the parsed address serves as a format check and is
            // then dropped.
            if (!IPAddress.TryParse(ip, out parsed))
            {
                errorLabel.Text    = ServerMgr.Properties.Resources.AddSrv_Err_Invalid_Ip;
                errorLabel.Visible = true;
                return;
            }

            // Check for duplicates (by serial).
            foreach (var srv in ManualServers)
            {
                // Plain string equality is case-sensitive, so "A1" and "a1" count as different
                // serials.
                if (srv.serial == serial)
                {
                    errorLabel.Text    = ServerMgr.Properties.Resources.AddSrv_Err_Duplicate_Serial;
                    errorLabel.Visible = true;
                    return;
                }
            }

            // The name is stored even when empty, which RefreshList then shows as the shorter
            // label.
            ManualServers.Add(new ServerData { serial = serial, ip = ip, name = name });

            // Clear input fields after successful add.
            serialTextBox.Clear();
            ipTextBox.Clear();
            nameTextBox.Clear();
            errorLabel.Visible = false;

            // Rebuilding keeps list box indexes in step with ManualServers after the append.
            RefreshList();
        }

        /// <summary>
        /// Copies the selected entry into the text boxes, so Edit then works on what the user
        /// changes there.
        /// </summary>
        private void serverListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = serverListBox.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, for example after ClearSelected in
            // edit or remove, which clears the inputs and turns Edit off.
            if (index < 0 || index >= ManualServers.Count)
            {
                ClearInputs();
                editBtn.Enabled = false;
                return;
            }

            ServerData srv = ManualServers[index];
            serialTextBox.Text = srv.serial;
            ipTextBox.Text     = srv.ip;
            // The name can be null for entries the caller supplied, so it is shown as empty text.
            nameTextBox.Text   = srv.name ?? "";
            errorLabel.Visible = false;
            editBtn.Enabled    = true;
        }

        private void ClearInputs()
        {
            serialTextBox.Clear();
            ipTextBox.Clear();
            nameTextBox.Clear();
            errorLabel.Visible = false;
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            int index = serverListBox.SelectedIndex;
            // Edit needs a selected row, because the index says which entry to replace.
            if (index < 0 || index >= ManualServers.Count) return;

            string serial = serialTextBox.Text.Trim();
            string ip     = ipTextBox.Text.Trim();
            string name   = nameTextBox.Text.Trim();

            if (string.IsNullOrEmpty(serial) || string.IsNullOrEmpty(ip))
            {
                errorLabel.Text    = ServerMgr.Properties.Resources.AddSrv_Err_Missing_Fields;
                errorLabel.Visible = true;
                return;
            }

            // Validate IP format (basic).
            IPAddress parsed;
            if (!IPAddress.TryParse(ip, out parsed))
            {
                errorLabel.Text    = ServerMgr.Properties.Resources.AddSrv_Err_Invalid_Ip;
                errorLabel.Visible = true;
                return;
            }

            // Check duplicates against other entries (allow keeping same serial for this entry).
            for (int i = 0; i < ManualServers.Count; i++)
            {
                // Skipping the entry's own index lets it keep its serial: with serials A1, B2 and
                // B2 selected, saving B2 with a new IP passes, while changing it to A1 fails.
                if (i != index && ManualServers[i].serial == serial)
                {
                    errorLabel.Text    = ServerMgr.Properties.Resources.AddSrv_Err_Duplicate_Serial;
                    errorLabel.Visible = true;
                    return;
                }
            }

            // Replacing at the same index keeps the entry's position, so the list order seen by
            // the user does not change.
            ManualServers[index] = new ServerData { serial = serial, ip = ip, name = name };

            // Clear selection and inputs after successful edit.
            serverListBox.ClearSelected();
            ClearInputs();
            // Edit stays off until the user selects a row again.
            editBtn.Enabled = false;

            RefreshList();
        }

        private void removeBtn_Click(object sender, EventArgs e)
        {
            if (serverListBox.SelectedIndex >= 0)
            {
                // Removing shifts every later entry down by one; RefreshList below rebuilds the
                // labels so list box indexes match again.
                ManualServers.RemoveAt(serverListBox.SelectedIndex);

                // Clear selection and inputs after remove.
                serverListBox.ClearSelected();
                ClearInputs();
                editBtn.Enabled = false;

                RefreshList();
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // The caller reads DialogResult to learn which button closed the dialog; ManualServers
            // already holds the changes either way.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void serialTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the serial box moves focus to the IP box instead of adding.
            if (e.KeyCode == Keys.Return)
            {
                ipTextBox.Focus();
            }
        }

        private void ipTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the IP box runs the same path as the Add button, with the key event
                // passed through as its EventArgs.
                addBtn_Click(sender, e);
            }
        }

        // ---- Designer-generated code below ----

        private System.ComponentModel.IContainer components = null;
        private ListBox serverListBox;
        private TextBox serialTextBox;
        private TextBox ipTextBox;
        private TextBox nameTextBox;
        private Button addBtn;
        private Button editBtn;
        private Button removeBtn;
        private Button okBtn;
        private Button cancelBtn;
        private Label errorLabel;
        private Label instructionLabel;
        private Label serialLabel;
        private Label ipLabel;
        private Label nameLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires every control; Edit starts disabled and errorLabel hidden
        /// until the handlers above change them.
        /// </summary>
        private void InitializeComponent()
        {
            this.serverListBox   = new ListBox();
            this.serialTextBox   = new TextBox();
            this.ipTextBox       = new TextBox();
            this.nameTextBox     = new TextBox();
            this.addBtn          = new Button();
            this.editBtn         = new Button();
            this.removeBtn       = new Button();
            this.okBtn           = new Button();
            this.cancelBtn       = new Button();
            this.errorLabel      = new Label();
            this.instructionLabel = new Label();
            this.serialLabel     = new Label();
            this.ipLabel         = new Label();
            this.nameLabel       = new Label();
            this.SuspendLayout();

            // instructionLabel
            this.instructionLabel.AutoSize  = true;
            this.instructionLabel.Location  = new Point(12, 9);
            this.instructionLabel.Name      = "instructionLabel";
            this.instructionLabel.Size      = new Size(303, 13);
            this.instructionLabel.TabIndex  = 0;
            this.instructionLabel.Text      = "Manually add servers reachable via VPN or ZeroTier networks.";

            // serialLabel
            this.serialLabel.AutoSize  = true;
            this.serialLabel.Location  = new Point(12, 50);
            this.serialLabel.Name      = "serialLabel";
            this.serialLabel.Size      = new Size(67, 13);
            this.serialLabel.TabIndex  = 1;
            this.serialLabel.Text      = "Server Serial";

            // serialTextBox
            this.serialTextBox.Location = new Point(12, 70);
            this.serialTextBox.Name     = "serialTextBox";
            this.serialTextBox.Size     = new Size(220, 20);
            this.serialTextBox.TabIndex = 0;
            this.serialTextBox.KeyDown += new KeyEventHandler(this.serialTextBox_KeyDown);

            // ipLabel
            this.ipLabel.AutoSize  = true;
            this.ipLabel.Location  = new Point(240, 50);
            this.ipLabel.Name      = "ipLabel";
            this.ipLabel.Size      = new Size(58, 13);
            this.ipLabel.TabIndex  = 2;
            this.ipLabel.Text      = "IP Address";

            // ipTextBox
            this.ipTextBox.Location = new Point(240, 70);
            this.ipTextBox.Name     = "ipTextBox";
            this.ipTextBox.Size     = new Size(140, 20);
            this.ipTextBox.TabIndex = 1;
            this.ipTextBox.KeyDown += new KeyEventHandler(this.ipTextBox_KeyDown);

            // nameLabel
            this.nameLabel.AutoSize  = true;
            this.nameLabel.Location  = new Point(12, 100);
            this.nameLabel.Name      = "nameLabel";
            this.nameLabel.Size      = new Size(69, 13);
            this.nameLabel.TabIndex  = 3;
            this.nameLabel.Text      = "Server Name";

            // nameTextBox
            this.nameTextBox.Location = new Point(12, 120);
            this.nameTextBox.Name     = "nameTextBox";
            this.nameTextBox.Size     = new Size(368, 20);
            this.nameTextBox.TabIndex = 2;

            // addBtn
            this.addBtn.Location  = new Point(388, 118);
            this.addBtn.Name      = "addBtn";
            this.addBtn.Size      = new Size(84, 26);
            this.addBtn.TabIndex  = 3;
            this.addBtn.Text      = "Add";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.AutoSize  = true;
            this.addBtn.Click += new EventHandler(this.addBtn_Click);

            // serverListBox
            this.serverListBox.Location      = new Point(12, 160);
            this.serverListBox.Name          = "serverListBox";
            this.serverListBox.Size          = new Size(368, 95);
            this.serverListBox.TabIndex      = 4;
            this.serverListBox.SelectedIndexChanged += new EventHandler(this.serverListBox_SelectedIndexChanged);

            // editBtn
            this.editBtn.Location = new Point(388, 160);
            this.editBtn.Name     = "editBtn";
            this.editBtn.Size     = new Size(84, 26);
            this.editBtn.TabIndex = 5;
            this.editBtn.Text     = "Edit";
            this.editBtn.UseVisualStyleBackColor = true;
            this.editBtn.AutoSize = true;
            this.editBtn.Enabled  = false;
            this.editBtn.Click += new EventHandler(this.editBtn_Click);

            // removeBtn
            this.removeBtn.Location  = new Point(388, 196);
            this.removeBtn.Name      = "removeBtn";
            this.removeBtn.Size      = new Size(84, 26);
            this.removeBtn.TabIndex  = 6;
            this.removeBtn.Text      = "Remove";
            this.removeBtn.UseVisualStyleBackColor = true;
            this.removeBtn.AutoSize  = true;
            this.removeBtn.Click += new EventHandler(this.removeBtn_Click);

            // errorLabel
            this.errorLabel.ForeColor = Color.Red;
            this.errorLabel.Location  = new Point(12, 268);
            this.errorLabel.Name      = "errorLabel";
            this.errorLabel.Size      = new Size(460, 32);
            this.errorLabel.TabIndex  = 6;
            this.errorLabel.Visible   = false;

            // okBtn
            this.okBtn.Location = new Point(300, 308);
            this.okBtn.Name     = "okBtn";
            this.okBtn.Size     = new Size(84, 26);
            this.okBtn.TabIndex = 6;
            this.okBtn.Text     = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new EventHandler(this.okBtn_Click);

            // cancelBtn
            this.cancelBtn.Location  = new Point(388, 308);
            this.cancelBtn.Name      = "cancelBtn";
            this.cancelBtn.Size      = new Size(84, 26);
            this.cancelBtn.TabIndex  = 7;
            this.cancelBtn.Text      = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);

            // AddServerDialog
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode       = AutoScaleMode.Font;
            this.ClientSize          = new Size(484, 348);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.serialLabel);
            this.Controls.Add(this.serialTextBox);
            this.Controls.Add(this.ipLabel);
            this.Controls.Add(this.ipTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.serverListBox);
            this.Controls.Add(this.editBtn);
            this.Controls.Add(this.removeBtn);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox     = false;
            this.MinimizeBox     = false;
            this.Name            = "AddServerDialog";
            this.ShowInTaskbar   = false;
            this.StartPosition   = FormStartPosition.CenterParent;
            this.Text            = "Add user-defined servers";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
