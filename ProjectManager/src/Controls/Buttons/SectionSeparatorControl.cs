/*
 * Shows a fixed-height band labelled "Projects (n)" that separates the pinned section from the
 * rest of the list. The count can be set through UnpinnedCount or Initialize. Either way only the
 * label text is rewritten. The band takes no clicks and paints thin lines along its top and bottom
 * edges.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProjectManager.Controls.Buttons
{
    /// <summary>
    /// Separator oddzielający sekcję "Pinned Projects" od reszty listy.
    /// Wyświetla etykietę "Projects (count)".
    /// </summary>
    public class SectionSeparatorControl : UserControl
    {
        private int _unpinnedCount;
        private Label _lblHeader;

        public int UnpinnedCount
        {
            get { return _unpinnedCount; }
            set { _unpinnedCount = value; UpdateHeaderText(); }
        }

        public SectionSeparatorControl()
        {
            // User painting with double buffering keeps the edge lines from flickering when the
            // band is redrawn.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                          ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Height = 26; // Stała wysokość
            this.Width = 470;
            this.MinimumSize = new Size(100, 26);
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The label below uses the same color, so the band looks like one solid strip behind
            // the text.
            this.BackColor = Color.FromArgb(235, 239, 245);

            _lblHeader = new Label
            {
                AutoSize = false,
                Dock = DockStyle.Fill,
                Font = new Font("Segoe UI", 9f, FontStyle.Bold),
                ForeColor = Color.FromArgb(70, 75, 85),
                BackColor = Color.FromArgb(235, 239, 245),
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(12, 0, 0, 0)
            };
            this.Controls.Add(_lblHeader);
            UpdateHeaderText();
        }

        /// <summary>
        /// Sets the count and rewrites the text once, the same as setting UnpinnedCount.
        /// </summary>
        public void Initialize(int count)
        {
            _unpinnedCount = count;
            UpdateHeaderText();
        }

        private void UpdateHeaderText()
        {
            // A count of 0 still shows the label, as "Projects (0)".
            _lblHeader.Text = $"Projects ({_unpinnedCount})";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Rysuj cienkie linie ograniczające u góry i u dołu
            using (Pen borderPen = new Pen(Color.FromArgb(215, 220, 228), 1f))
            {
                // The top line is drawn on row 0 and the bottom line on row Height - 1, which is
                // row 25 at the fixed height of 26.
                e.Graphics.DrawLine(borderPen, 0, 0, Width, 0);
                e.Graphics.DrawLine(borderPen, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}
