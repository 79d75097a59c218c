/*
 * Modal dialog for naming a favorite identified by a serial, or for removing one that already
 * exists. The caller passes the serial, an optional current name and whether the favorite already
 * exists; that flag picks the header text and whether Remove is shown. When ShowDialog returns OK,
 * the caller checks IsRemoved first and otherwise reads FavoriteName; Cancel and Escape return
 * Cancel. All controls are built in code, and every text change keeps the character counter and
 * the Save button's enabled state in step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CalnoVio.Localization;

namespace CalnoVio.UI
{
    public class VpnFavoriteDialog : Form
    {
        /// <summary>
        /// Null becomes empty; the serial is only shown in the label and never returned.
        /// </summary>
        private readonly string _serial;
        /// <summary>
        /// Both fields are assigned before InitializeCustomComponents, which reads the flag for the
        /// header and for Remove's visibility.
        /// </summary>
        private readonly bool _isExisting;

        private Label lblHeader;
        private Label lblSerial;
        private Label lblNamePrompt;
        private Panel pnlNameBorder;
        private TextBox txtName;
        private Label lblCharCount;
        private Button btnSave;
        private Button btnCancel;
        private Button btnRemove;

        /// <summary>
        /// Trimmed on read, so "  Office  " gives "Office". Save is disabled for blank or
        /// whitespace input, so after a Save this is never empty.
        /// </summary>
        public string FavoriteName => txtName.Text.Trim();
        /// <summary>
        /// Set only by Remove, which also returns DialogResult.OK, so this flag is what tells a
        /// removal apart from a save.
        /// </summary>
        public bool IsRemoved { get; private set; }

        private static readonly System.Drawing.Color CBadgeMuted  = System.Drawing.Color.FromArgb(95, 99, 104);
        private static readonly System.Drawing.Color CBadgeAccent = System.Drawing.Color.FromArgb(26, 115, 232);
        private static readonly System.Drawing.Color CBadgeDanger = System.Drawing.Color.FromArgb(217, 48, 37);
        private static readonly System.Drawing.Color CCardBorder  = System.Drawing.Color.FromArgb(224, 224, 224);
        private static readonly System.Drawing.Color CTextPrimary = System.Drawing.Color.FromArgb(32, 33, 36);

        public VpnFavoriteDialog(string serial, string initialName = "", bool isExisting = false)
        {
            _serial = serial ?? string.Empty;
            _isExisting = isExisting;

            // Must run before the lines below, which use txtName.
            InitializeCustomComponents();
            
            // Setting Text raises TextChanged, which already refreshes the counter and Save. The
            // explicit calls below still matter when the text does not change, as with an empty
            // initial name.
            txtName.Text = initialName ?? string.Empty;
            // Selecting the whole name lets the first keystroke replace it.
            txtName.SelectAll();
            UpdateCharCount();
            UpdateSaveButtonState();
        }

        private void InitializeCustomComponents()
        {
            this.SuspendLayout();

            this.Text = Strings.FavDlgTitle;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            this.BackColor = System.Drawing.Color.White;
            this.ForeColor = CTextPrimary;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(410, 220);

            lblHeader = new Label
            {
                Text = _isExisting ? Strings.FavDlgEditHeader : Strings.FavDlgAddHeader,
                Font = new Font("Segoe UI", 11F, FontStyle.Bold),
                ForeColor = CTextPrimary,
                Location = new Point(20, 16),
                AutoSize = true
            };

            lblSerial = new Label
            {
                Text = Strings.Format("FavDlgSerial", _serial),
                Font = new Font("Segoe UI", 8.5F, FontStyle.Bold),
                ForeColor = CBadgeMuted,
                Location = new Point(20, 44),
                AutoSize = true
            };

            lblNamePrompt = new Label
            {
                Text = Strings.FavDlgPrompt,
                Font = new Font("Segoe UI", 9F, FontStyle.Regular),
                ForeColor = CTextPrimary,
                Location = new Point(20, 72),
                AutoSize = true
            };

            // The grey panel with 1-pixel padding, around a borderless text box docked to fill it,
            // draws a 1-pixel frame.
            pnlNameBorder = new Panel
            {
                Location = new Point(20, 94),
                Size = new Size(370, 28),
                BackColor = CCardBorder,
                Padding = new Padding(1)
            };

            // MaxLength limits typing to 32 characters, matching the "/32" in the counter.
            txtName = new TextBox
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                Font = new Font("Segoe UI", 9.5F, FontStyle.Regular),
                MaxLength = 32
            };
            txtName.TextChanged += (s, e) => { UpdateCharCount(); UpdateSaveButtonState(); };
            txtName.KeyDown += (s, e) =>
            {
                // Enter confirms only while Save is enabled; suppressing the key press keeps it
                // from also reaching the text box.
                if (e.KeyCode == Keys.Return && btnSave.Enabled)
                {
                    btnSave.PerformClick();
                    e.SuppressKeyPress = true;
                }
            };

            pnlNameBorder.Controls.Add(txtName);

            // The "0/32" placeholder is replaced by UpdateCharCount in the constructor.
            lblCharCount = new Label
            {
                Text = "0/32",
                Font = new Font("Segoe UI", 8F, FontStyle.Regular),
                ForeColor = CBadgeMuted,
                Location = new Point(20, 126),
                AutoSize = true
            };

            // DialogResult.OK makes a click close the dialog with OK without any click handler.
            btnSave = new Button
            {
                Text = Strings.Save,
                Font = new Font("Segoe UI", 9F, FontStyle.Bold),
                Size = new Size(80, 30),
                Location = new Point(310, 172),
                BackColor = CBadgeAccent,
                ForeColor = System.Drawing.Color.White,
                FlatStyle = FlatStyle.Flat,
                DialogResult = DialogResult.OK
            };
            btnSave.FlatAppearance.BorderSize = 0;

            btnCancel = new Button
            {
                Text = Strings.Cancel,
                Font = new Font("Segoe UI", 9F, FontStyle.Regular),
                Size = new Size(80, 30),
                Location = new Point(222, 172),
                BackColor = System.Drawing.Color.FromArgb(241, 243, 244),
                ForeColor = CTextPrimary,
                FlatStyle = FlatStyle.Flat,
                DialogResult = DialogResult.Cancel
            };
            btnCancel.FlatAppearance.BorderSize = 0;

            // Shown only for an existing favorite.
            btnRemove = new Button
            {
                Text = Strings.Remove,
                Font = new Font("Segoe UI", 9F, FontStyle.Regular),
                Size = new Size(90, 30),
                Location = new Point(20, 172),
                BackColor = System.Drawing.Color.FromArgb(253, 237, 237),
                ForeColor = CBadgeDanger,
                FlatStyle = FlatStyle.Flat,
                Visible = _isExisting
            };
            btnRemove.FlatAppearance.BorderSize = 0;
            // Remove has no DialogResult of its own, so the handler sets one and sets IsRemoved
            // before closing, so the caller sees the flag. The typed name is left as it is.
            btnRemove.Click += (s, e) =>
            {
                this.IsRemoved = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            };

            this.Controls.AddRange(new Control[]
            {
                lblHeader, lblSerial, lblNamePrompt,
                pnlNameBorder, lblCharCount,
                btnRemove, btnCancel, btnSave
            });

            // Escape maps to Cancel.
            this.AcceptButton = btnSave;
            this.CancelButton = btnCancel;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UpdateCharCount()
        {
            // Counts the untrimmed text, so leading and trailing spaces are included.
            lblCharCount.Text = $"{txtName.Text.Length}/32";
        }

        private void UpdateSaveButtonState()
        {
            // Whitespace-only input such as "   " leaves Save disabled.
            btnSave.Enabled = !string.IsNullOrWhiteSpace(txtName.Text);
        }
    }
}
