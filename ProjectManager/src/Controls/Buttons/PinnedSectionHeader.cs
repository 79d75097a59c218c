/*
 * Shows a collapsible header reading an arrow, the title and the pinned count, for example "▼
 * Pinned Projects (3)" when expanded. Clicking the header flips the collapsed state, updates the
 * text and passes the new state to the callback given to Initialize. Setting IsCollapsed or
 * PinnedCount only rewrites the text and never calls the callback. A thin line is painted along
 * the bottom edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectManager.Controls.Buttons
{
    /// <summary>
    /// Nagłówek sekcji "Pinned Projects".
    /// Może być zwijany klikając nagłówek.
    /// </summary>
    public class PinnedSectionHeader : UserControl
    {
        private bool _isCollapsed;
        private int _pinnedCount;
        /// <summary>
        /// Receives the new collapsed state after every header click; stays null until Initialize
        /// is called.
        /// </summary>
        private Action<bool> _onToggleCollapse;

        private Label _lblHeader;

        public bool IsCollapsed
        {
            get { return _isCollapsed; }
            set { _isCollapsed = value; UpdateHeaderText(); }
        }

        public int PinnedCount
        {
            get { return _pinnedCount; }
            set { _pinnedCount = value; UpdateHeaderText(); }
        }

        public PinnedSectionHeader()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                          ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Height = 28; // Stała wysokość
            this.Width = 470;
            this.MinimumSize = new Size(100, 28);
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BackColor = Color.FromArgb(232, 236, 242);
            this.Cursor = Cursors.Hand;

            _lblHeader = new Label
            {
                AutoSize = false,
                Dock = DockStyle.Fill,
                Font = new Font("Segoe UI", 9.25f, FontStyle.Bold),
                ForeColor = Color.FromArgb(60, 64, 70),
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(12, 0, 0, 0),
                Cursor = Cursors.Hand
            };
            // The label fills the whole control and takes its clicks, so both the label and the
            // control are wired to the same handler.
            _lblHeader.Click += Header_Click;
            this.Click += Header_Click;
            this.Controls.Add(_lblHeader);
            UpdateHeaderText();
        }

        /// <summary>
        /// Sets all three values at once, updating the text a single time and not raising the
        /// callback.
        /// </summary>
        public void Initialize(bool isCollapsed, int count, Action<bool> onToggleCollapse)
        {
            _isCollapsed = isCollapsed;
            _pinnedCount = count;
            _onToggleCollapse = onToggleCollapse;
            UpdateHeaderText();
        }

        private void Header_Click(object sender, EventArgs e)
        {
            // The state flips before the callback runs, so the callback receives the new state: a
            // click while expanded passes true.
            _isCollapsed = !_isCollapsed;
            UpdateHeaderText();
            // With no callback set, a click still toggles the arrow but informs no one.
            _onToggleCollapse?.Invoke(_isCollapsed);
        }

        private void UpdateHeaderText()
        {
            string arrow = _isCollapsed ? "▶" : "▼";
            _lblHeader.Text = $"{arrow}  Pinned Projects ({_pinnedCount})";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Rysuj cienką linię poniżej nagłówka
            using (Pen borderPen = new Pen(Color.FromArgb(200, 205, 215), 1f))
            {
                // With the fixed height of 28, the line lies on row 27, the last visible row.
                e.Graphics.DrawLine(borderPen, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}
