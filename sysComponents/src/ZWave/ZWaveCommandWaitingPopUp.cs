using System;
using System.Drawing;
using System.Windows.Forms;

namespace sysComponents.ZWave
{
    /// <summary>
    /// Waits on a node command run by a worker: shows what is going on until the worker reports
    /// back through CompletedTask or the time runs out.
    /// </summary>
    public class ZWaveCommandWaitingPopUp : Form
    {
        readonly Label mainText = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        readonly Timer timeout = new Timer();

        public ZWaveCommandWaitingPopUp()
        {
            Text = "Z-Wave";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 90);
            ControlBox = false;
            Controls.Add(mainText);
            timeout.Tick += (s, e) => { timeout.Enabled = false; SetMainText("No answer from the controller"); CloseLater(); };
        }

        public void SetMainText(string text)
        {
            if (InvokeRequired) { Invoke(new Action<string>(SetMainText), text); return; }
            mainText.Text = text;
        }

        /// <summary>Shows the pop-up modally; it closes by itself after milliseconds.</summary>
        public void SetTimerAndStart(int milliseconds)
        {
            timeout.Interval = milliseconds;
            timeout.Enabled = true;
            ShowDialog(commComponents.commonDefs.main_form);
        }

        /// <summary>Shows the worker's closing text, if any, for a moment, then closes.</summary>
        public void CompletedTask(string text)
        {
            if (InvokeRequired) { Invoke(new Action<string>(CompletedTask), text); return; }
            timeout.Enabled = false;
            if (!string.IsNullOrEmpty(text)) SetMainText(text);
            CloseLater();
        }

        void CloseLater()
        {
            Timer close = new Timer { Interval = 1500 };
            close.Tick += (s, e) => { close.Dispose(); Close(); };
            close.Start();
        }
    }
}
