using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LordaLix.Properties;

namespace LordaLix
{
    /// <summary>
    /// The progress of a project verification, shown on its own thread while the main window
    /// verifies. Cancel asks the verification to stop; once the work is complete Close ends the
    /// dialog and gives the main window back, and after a verification started by an upload the
    /// upload follows there.
    /// </summary>
    public class VerificationProgressDialog : Form
    {
        private readonly ProgressBar _progress = new ProgressBar { Dock = DockStyle.Top, Height = 22 };
        private readonly Label _hint = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Button _button = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Size = new Size(100, 28) };
        private readonly IWin32Window _owner;
        private readonly bool _fromUpload;
        private readonly Action _onSuccess;
        private bool _completed;
        private volatile bool _cancellationRequested;

        public bool IsCancellationRequested => _cancellationRequested;

        public VerificationProgressDialog(IWin32Window owner, bool fromUpload, Action onSuccess)
        {
            _owner = owner;
            _fromUpload = fromUpload;
            _onSuccess = onSuccess;
            Text = MyResources.VerificationErrorCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 110);
            _button.Location = new Point(308, 74);
            _button.Text = "Cancel";
            _button.Click += (s, e) =>
            {
                if (_completed)
                    Close();
                else
                    _cancellationRequested = true;
            };
            Controls.Add(_button);
            Controls.Add(_progress);
            Controls.Add(_hint);
            FormClosed += (s, e) =>
            {
                Control mainWindow = _completed ? Control.FromHandle(_owner.Handle) : null;
                mainWindow?.BeginInvoke(new Action(() =>
                {
                    mainWindow.Enabled = true;
                    if (_fromUpload)
                        _onSuccess?.Invoke();
                }));
            };
            // The window is made here, in the dialog's own thread, before the main window is told the dialog exists:
            // from then on the main window's calls wait for this thread instead of touching a window half made.
            CreateHandle();
        }

        /// <summary>
        /// Shows the dialog and runs this thread's messages until it is closed. Unlike a modal loop, which a
        /// Hide ends, the loop lasts while the main window hides the dialog for the warning list and shows it again.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            Show(owner);
            Application.Run(this);
            return DialogResult;
        }

        /// <summary>Shows the step: the localized hint under hintKey, else the given text.</summary>
        public void UpdateProgress(int percent, string hintKey, string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int, string, string>(UpdateProgress), percent, hintKey, text);
                return;
            }
            _progress.Value = Math.Max(0, Math.Min(100, percent));
            _hint.Text = MyResources.ResourceManager.GetString(hintKey, Thread.CurrentThread.CurrentUICulture) ?? text;
        }

        public void SetWorkCompleted()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(SetWorkCompleted));
                return;
            }
            _completed = true;
            _button.Text = MyResources.Close;
        }

        public void CloseFromMainThread()
        {
            Close();
        }
    }
}
