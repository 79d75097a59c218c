using System;
using System.Drawing;
using System.Windows.Forms;

namespace sysComponents.SonosMgr
{
    /// <summary>
    /// Asks for a new player: its name and how the gateway reaches it, by host or by MAC address.
    /// OK writes them into the player; it stays open while the chosen address is missing or the
    /// MAC does not have six parts.
    /// </summary>
    public class SonosForm : Form
    {
        readonly SysSonosPlayerExt _player;
        readonly TextBox nameBox = new TextBox();
        readonly TextBox hostBox = new TextBox();
        readonly TextBox macBox = new TextBox();
        readonly CheckBox useMacBox = new CheckBox { Text = "Use MAC address", AutoSize = true };

        public SonosForm(SysSonosPlayerExt player)
        {
            _player = player;
            Text = "Sonos player";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 180);

            nameBox.Text = player.name;
            hostBox.Text = player.host;
            macBox.Text = player.MAC;
            useMacBox.Checked = player.use_mac;
            useMacBox.CheckedChanged += (s, e) => UpdateEnabled();

            AddRow("Name", nameBox, 12);
            AddRow("Host", hostBox, 42);
            useMacBox.Location = new Point(110, 72);
            Controls.Add(useMacBox);
            AddRow("MAC address", macBox, 100);

            // OK has no DialogResult, so the dialog closes with OK only through Accept after
            // validation passes.
            Button ok = new Button { Text = "OK", Location = new Point(184, 140), Size = new Size(80, 26) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(270, 140), Size = new Size(80, 26) };
            ok.Click += (s, e) => Accept();
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // Checked was set before the CheckedChanged handler was attached, so the initial
            // enabled state has to be applied here.
            UpdateEnabled();
        }

        void AddRow(string label, TextBox box, int top)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), Size = new Size(95, 20) });
            box.Location = new Point(110, top);
            box.Size = new Size(238, 22);
            Controls.Add(box);
        }

        void UpdateEnabled()
        {
            hostBox.Enabled = !useMacBox.Checked;
            macBox.Enabled = useMacBox.Checked;
        }

        void Accept()
        {
            string mac = macBox.Text.Trim();
            // In MAC mode the text must split into exactly six non-empty parts on colons, hyphens
            // or spaces, so "aa:bb:cc:dd:ee:ff" passes and "aa::bb" gives two parts and fails. The
            // parts are not checked further. In host mode any non-blank text passes.
            if (useMacBox.Checked ? mac.Split(new[] { ":", "-", " " }, StringSplitOptions.RemoveEmptyEntries).Length != 6 : hostBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, useMacBox.Checked ? "Enter a MAC address of six parts." : "Enter the player's host.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The name is stored untrimmed and may be empty.
            _player.name = nameBox.Text;
            _player.use_mac = useMacBox.Checked;
            // Only the field for the chosen mode is written back, so the other one keeps whatever
            // the player held before.
            if (useMacBox.Checked) _player.MAC = mac;
            else _player.host = hostBox.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
