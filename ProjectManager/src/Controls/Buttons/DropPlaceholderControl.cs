/*
 * Draws a drop marker for a project being dragged: a pale box with a dashed blue outline, 470 by
 * 80 pixels unless resized, and never smaller than 100 by 80.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProjectManager.Controls.Buttons
{
    /// <summary>
    /// Wskaźnik umieszczenia (placeholder) podczas przeciągania projektu.
    /// Wyświetla się jako obramowanie z przerywaną linią.
    /// </summary>
    public class DropPlaceholderControl : UserControl
    {
        public DropPlaceholderControl()
        {
            // User painting with double buffering lets the outline be redrawn without flicker
            // while the marker moves.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                          ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Wymiary domyślne
            this.Height = 80;
            this.Width = 470;
            this.MinimumSize = new Size(100, 80);

            this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.BackColor = Color.FromArgb(245, 248, 253);
            // Lets drag events be raised on the marker itself while the pointer is over it.
            this.AllowDrop = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            using (Pen dashedPen = new Pen(Color.FromArgb(51, 153, 255), 2.0f))
            {
                dashedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // Dash values scale with the 2-pixel pen width, giving 8-pixel dashes and 6-pixel
                // gaps.
                dashedPen.DashPattern = new float[] { 4, 3 };
                // Insetting by 2 and shrinking by 5 keeps the 2-pixel pen inside the client area;
                // at width 470 the outline spans x 2 to 467.
                e.Graphics.DrawRectangle(dashedPen, 2, 2, Width - 5, Height - 5);
            }
        }
    }
}
