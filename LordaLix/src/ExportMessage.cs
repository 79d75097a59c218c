using System.Drawing;
using System.Windows.Forms;
using LordaLix.Properties;

namespace LordaLix
{
    /// <summary>
    /// The errors and warnings found before a deploy, in one list. Yes goes on with the deploy and
    /// No stops it.
    /// </summary>
    public class ExportMessage : Form
    {
        private readonly ListBox _messages = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };

        /// <summary>Set once a licence warning was added; the geolocation note then follows.</summary>
        public bool EncounteredLicensesErrors { get; set; }

        public ExportMessage()
        {
            Text = "Deploy";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 320);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 38 };
            buttons.Controls.Add(new Button { Text = "No", DialogResult = DialogResult.No });
            buttons.Controls.Add(new Button { Text = "Yes", DialogResult = DialogResult.Yes });
            Controls.Add(_messages);
            Controls.Add(buttons);
        }

        public void addError(string message)
        {
            _messages.Items.Add("✖ " + message);
        }

        public void addWarning(string message)
        {
            _messages.Items.Add("⚠ " + message);
        }

        public void SetLicensesGeolocationWarningMessage()
        {
            addWarning(MyResources.ImportLicensesGeolocationWarning);
        }
    }
}
