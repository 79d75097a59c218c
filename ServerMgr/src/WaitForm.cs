using System;
using System.Drawing;
using System.Windows.Forms;

namespace ServerMgr
{
    /// <summary>
    /// Small window shown while the server manager waits for gateways to answer. It counts the
    /// seconds waited and offers Cancel. A WaitForm is shown once; owners replace a shown one.
    /// </summary>
    public class WaitForm : Form
    {
        /// <summary>Seconds waited so far, shown after the message.</summary>
        public int total_seconds;
        /// <summary>Called when the user presses Cancel.</summary>
        public Action OnUserCancel;
        /// <summary>True while the window is up.</summary>
        public bool is_waiting { get; private set; }
        public bool HasBeenShown { get; private set; }

        private readonly Label messageLabel;
        private readonly Timer secondsTimer;
        private string message = "";
        private volatile bool closeRequested;

        public WaitForm()
        {
            messageLabel = new Label { Location = new Point(12, 12), Size = new Size(296, 40), Name = "messageLabel" };
            Button cancelBtn = new Button { Text = "Cancel", Location = new Point(233, 58), Size = new Size(75, 26), Name = "cancelBtn" };
            cancelBtn.Click += delegate
            {
                if (OnUserCancel != null) OnUserCancel();
                CloseForm();
            };
            Controls.Add(messageLabel);
            Controls.Add(cancelBtn);
            ClientSize = new Size(320, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            secondsTimer = new Timer { Interval = 1000 };
            secondsTimer.Tick += delegate { total_seconds++; ShowText(); };
        }

        /// <summary>Shows the window without blocking the caller, over <paramref name="owner"/>.</summary>
        public void BeginWaitNotBlocking(Form owner, string text)
        {
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke(new Action<Form, string>(BeginWaitNotBlocking), owner, text);
                return;
            }
            Text = text;
            message = text;
            ShowText();
            StartPosition = FormStartPosition.CenterParent;
            Show(owner);
            if (owner != null)
                Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
        }

        /// <summary>Closes the window from any thread; a close asked before it is up closes it as it appears.</summary>
        public void CloseForm()
        {
            closeRequested = true;
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                try { BeginInvoke(new Action(CloseForm)); } catch (InvalidOperationException) { }
                return;
            }
            Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            HasBeenShown = true;
            is_waiting = true;
            secondsTimer.Start();
            if (closeRequested) Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            is_waiting = false;
            secondsTimer.Stop();
            base.OnFormClosed(e);
        }

        private void ShowText()
        {
            messageLabel.Text = message + (total_seconds > 0 ? " (" + total_seconds + " s)" : "");
        }
    }
}
