/*
 * Shows a non-modal message dialog, built in code to look like a standard message box, that closes
 * itself after a countdown. The static Show builds the form, places it against the owner and shows
 * it without waiting, so the caller gets no result. The constructor builds the frame, icon,
 * message, buttons and bottom strip in that order, because the button row sits below the measured
 * message and the final client height comes from the button row. A one-second timer counts
 * remainingSeconds down, updates the strip text and closes the form at zero, and closing stops the
 * timer and disposes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace commComponents
{
    public class AutoCloseMessageBox : Form
    {
        private PictureBox pictureBoxIcon;
        private Label labelMessage;
        private Panel panelButtons;
        private Label labelCountdown;
        private Panel panelBottom;
        /// <summary>
        /// Null when the timeout is zero or negative, because StartCountdown is then never called.
        /// </summary>
        private Timer countdown;
        private int remainingSeconds;
        /// <summary>
        /// Kept apart from remainingSeconds so FormatCountdownText can tell a disabled countdown
        /// (zero or less) from one that has run down.
        /// </summary>
        private readonly int totalSeconds;

        /// <summary>
        /// FinalizeLayout later sets the client width to this value, so the window ends up wider
        /// than this by its border.
        /// </summary>
        private const int FORM_WIDTH = 460;
        private const int ICON_SIZE = 48;
        private const int ICON_MARGIN = 18;
        private const int MESSAGE_LEFT = 84;
        private const int BUTTON_HEIGHT = 28;
        private const int BOTTOM_HEIGHT = 36;
        private const int BUTTON_WIDTH = 90;
        private const int BUTTON_SPACING = 8;

        /// <summary>
        /// Returns as soon as the form is shown, since the dialog disposes itself once closed.
        /// CenterOnParent runs after the constructor so that the final size from FinalizeLayout is
        /// known.
        /// </summary>
        public static void Show(IWin32Window owner, string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, int timeoutSeconds = 10)
        {
            var dialog = new AutoCloseMessageBox(text, caption, buttons, icon, defaultButton, timeoutSeconds);
            CenterOnParent(dialog, owner);
            if (owner != null) dialog.Show(owner);
            else dialog.Show();
        }

        public static void Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, int timeoutSeconds = 10)
        {
            Show(null, text, caption, buttons, icon, defaultButton, timeoutSeconds);
        }

        /// <summary>
        /// Both countdown fields must be set before BuildBottom runs, because its first label text
        /// comes from FormatCountdownText.
        /// </summary>
        private AutoCloseMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeoutSeconds)
        {
            totalSeconds = timeoutSeconds;
            remainingSeconds = timeoutSeconds;

            BuildForm(caption);
            BuildIcon(icon);
            BuildMessage(text);
            BuildButtons(buttons, defaultButton);
            BuildBottom();
            FinalizeLayout();

            // A timeout of zero or less leaves the dialog open until a button or the caption close
            // box is used.
            if (timeoutSeconds > 0)
            {
                StartCountdown();
            }
        }

        private void BuildForm(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Manual keeps the Location that CenterOnParent computes; CenterOnParent switches to
            // CenterScreen when the owner is not a Control.
            StartPosition = FormStartPosition.Manual;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Width = FORM_WIDTH;
        }

        private void BuildIcon(MessageBoxIcon icon)
        {
            pictureBoxIcon = new PictureBox
            {
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = new Size(ICON_SIZE, ICON_SIZE),
                Location = new Point(ICON_MARGIN, ICON_MARGIN)
            };

            var sysIcon = ResolveSystemIcon(icon);
            if (sysIcon != null)
            {
                pictureBoxIcon.Image = sysIcon.ToBitmap();
            }

            Controls.Add(pictureBoxIcon);
        }

        private void BuildMessage(string text)
        {
            // With FORM_WIDTH 460 the assumed client width is 444 and the text column is 444 - 84
            // - 18 = 342 pixels; the 9999 height lets MeasureText wrap without a limit.
            var clientW = FORM_WIDTH - 16;
            var contentW = clientW - MESSAGE_LEFT - ICON_MARGIN;

            var measured = TextRenderer.MeasureText(text, Font, new Size(contentW, 9999), TextFormatFlags.WordBreak);
            // The label is never shorter than the icon, so short text is centred beside it: a
            // measured height of 30 gives 48, and one of 80 gives 88.
            var height = Math.Max(ICON_SIZE, measured.Height + 8);

            labelMessage = new Label
            {
                Text = text,
                AutoSize = false,
                Size = new Size(contentW, height),
                Location = new Point(MESSAGE_LEFT, ICON_MARGIN),
                TextAlign = ContentAlignment.MiddleLeft
            };

            Controls.Add(labelMessage);
        }

        private void BuildButtons(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            var results = ResolveButtonResults(buttons);
            var labels = ResolveButtonLabels(results);

            // Centres the row across the form: for YesNoCancel, 3*90 + 2*8 = 286, so startX = (460
            // - 286) / 2 = 87 and the buttons sit at 87, 185 and 283.
            var totalWidth = results.Length * BUTTON_WIDTH + (results.Length - 1) * BUTTON_SPACING;
            var startX = (FORM_WIDTH - totalWidth) / 2;
            // labelMessage must already exist, so BuildMessage has to run first; the BOTTOM_HEIGHT
            // added here is the gap between the message and the buttons.
            var buttonsTop = Math.Max(ICON_SIZE, labelMessage.Height) + BOTTOM_HEIGHT;

            panelButtons = new Panel
            {
                Location = new Point(0, buttonsTop),
                Size = new Size(FORM_WIDTH, BUTTON_HEIGHT + 16)
            };

            for (int i = 0; i < results.Length; i++)
            {
                // MessageBoxDefaultButton values step by 256 (Button1 = 0, Button2 = 256, Button3
                // = 512), so dividing gives the button index; an index past the last button leaves
                // no button bold and AcceptButton unset.
                var isDefault = (i == ((int)defaultButton / 256));
                var btn = new Button
                {
                    Text = labels[i],
                    Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT),
                    Location = new Point(startX + i * (BUTTON_WIDTH + BUTTON_SPACING), 8),
                    UseVisualStyleBackColor = true
                };

                if (isDefault)
                {
                    btn.Font = new Font(btn.Font, FontStyle.Bold);
                    AcceptButton = btn;
                }

                // Each button only closes the form; the DialogResult values serve only to name the
                // buttons.
                btn.Click += (s, e) => Close();
                panelButtons.Controls.Add(btn);
            }

            Controls.Add(panelButtons);
        }

        private void BuildBottom()
        {
            panelBottom = new Panel
            {
                Dock = DockStyle.Bottom,
                Height = BOTTOM_HEIGHT,
                BackColor = SystemColors.ControlLight
            };

            labelCountdown = new Label
            {
                AutoSize = false,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(Font.FontFamily, 8.0f),
                ForeColor = SystemColors.GrayText,
                Text = FormatCountdownText()
            };

            panelBottom.Controls.Add(labelCountdown);
            Controls.Add(panelBottom);
        }

        private void FinalizeLayout()
        {
            // Example: with a 48-pixel message, buttons top = 48 + 36 = 84, panel bottom = 84 + 44
            // = 128, content bottom 136, and the client height becomes 172.
            var contentBottom = panelButtons.Bottom + 8;
            ClientSize = new Size(FORM_WIDTH, contentBottom + BOTTOM_HEIGHT);
            panelBottom.Location = new Point(0, contentBottom);
        }

        private void StartCountdown()
        {
            countdown = new Timer { Interval = 1000 };
            countdown.Tick += (s, e) =>
            {
                // Starting from 10, the label reads 9 after the first tick and "1 second" after
                // the ninth, and the tenth tick reaches 0 and closes; the timer is stopped first
                // so no further tick reaches the closing form.
                remainingSeconds--;
                labelCountdown.Text = FormatCountdownText();
                if (remainingSeconds <= 0)
                {
                    countdown.Stop();
                    Close();
                }
            };
            countdown.Start();
        }

        private string FormatCountdownText()
        {
            // A disabled countdown returns an empty string, so the bottom strip still shows but
            // stays blank.
            if (totalSeconds <= 0) return string.Empty;
            return string.Format("Closing in {0} second{1}…", remainingSeconds, remainingSeconds == 1 ? "" : "s");
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The null-conditional calls cover dialogs created without a countdown.
            countdown?.Stop();
            countdown?.Dispose();
            base.OnFormClosed(e);
            //────[ Manually dispose the form after closing ]────
            Dispose();
        }

        private static void CenterOnParent(Form form, IWin32Window owner)
        {
            if (owner is Control parentControl)
            {
                // When the dialog is larger than the owner, the offsets go negative and it extends
                // past the owner's left and top edges.
                int x = parentControl.Left + (parentControl.Width - form.Width) / 2;
                int y = parentControl.Top + (parentControl.Height - form.Height) / 2;
                form.Location = new Point(x, y);
            }
            else
            {
                form.StartPosition = FormStartPosition.CenterScreen;
            }
        }

        private static DialogResult[] ResolveButtonResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OK: return new[] { DialogResult.OK };
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                // Any other button set falls back to a single OK button.
                default: return new[] { DialogResult.OK };
            }
        }

        private static string[] ResolveButtonLabels(DialogResult[] results)
        {
            var labels = new string[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                // The labels are the enum member names, for example OK, Cancel, Yes, No, Retry,
                // Abort or Ignore.
                labels[i] = results[i].ToString();
            }
            return labels;
        }

        private static Icon ResolveSystemIcon(MessageBoxIcon icon)
        {
            // Aliases such as Hand or Stop share Error's value and map to the same system icon;
            // None and any other value return null, which leaves the picture box blank in its
            // 48-pixel slot.
            switch ((int)icon)
            {
                case (int)MessageBoxIcon.Error: return SystemIcons.Error;
                case (int)MessageBoxIcon.Warning: return SystemIcons.Warning;
                case (int)MessageBoxIcon.Information: return SystemIcons.Information;
                case (int)MessageBoxIcon.Question: return SystemIcons.Question;
                default: return null;
            }
        }
    }
}
