using System.Drawing;
using System.Windows.Forms;

namespace LordaLix
{
    /// <summary>
    /// Asks whether to publish the interface to the tablets over the local web server, and for a
    /// project with both lines which one.
    /// </summary>
    public class PublishWebDialog : Form
    {
        private readonly RadioButton _proLine = new RadioButton { Text = "Pro Line", AutoSize = true, Location = new Point(12, 44) };
        private readonly RadioButton _trendLine = new RadioButton { Text = "Trend Line", AutoSize = true, Location = new Point(140, 44) };

        /// <summary>True when the trend line is the one to publish.</summary>
        public bool makeForTrendline => _trendLine.Checked;

        public PublishWebDialog(bool proLine, bool trendLine)
        {
            Text = "Web";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(380, 120);
            _proLine.Enabled = proLine;
            _trendLine.Enabled = trendLine;
            _proLine.Checked = proLine;
            _trendLine.Checked = !proLine && trendLine;
            Controls.Add(new Label { Text = "Publish the interface to the tablets?", AutoSize = true, Location = new Point(12, 16) });
            Controls.Add(_proLine);
            Controls.Add(_trendLine);
            Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(212, 82) });
            Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(293, 82) });
        }
    }
}
