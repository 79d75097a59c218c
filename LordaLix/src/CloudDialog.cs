using System.Drawing;
using System.Windows.Forms;

namespace LordaLix
{
    /// <summary>
    /// Asks whether the project goes to the cloud as well as to the gateway: Yes or No, and a box
    /// that stops the question for this project.
    /// </summary>
    public class CloudDialog : Form
    {
        private readonly CheckBox _doNotAsk = new CheckBox { Text = "Do not ask again", AutoSize = true, Location = new Point(12, 60) };

        /// <summary>True when the user ticked "do not ask again".</summary>
        public bool ask_option => _doNotAsk.Checked;

        public CloudDialog(IWin32Window owner)
        {
            Text = "Cloud";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(380, 130);
            Controls.Add(new Label { Text = "Upload the project to the cloud too?", AutoSize = true, Location = new Point(12, 20) });
            Controls.Add(_doNotAsk);
            Controls.Add(new Button { Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(212, 92) });
            Controls.Add(new Button { Text = "No", DialogResult = DialogResult.No, Location = new Point(293, 92) });
        }
    }
}
