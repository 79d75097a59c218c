/*
 * Provides a plain container control that paints its own border to show whether it is selected.
 * Setting IsSelected to a new value triggers a repaint. OnPaint then draws either a 2-pixel
 * highlight border or a 1-pixel light border around the full bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProjectManager.Controls.Buttons
{
    public class FlatContainer : Control
    {
        private bool _selected;

        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                // Repaints only when the value actually changes, so setting the same state again
                // costs nothing.
                if (_selected != value)
                {
                    _selected = value;
                    this.Invalidate();
                }
            }
        }

        public FlatContainer()
        {
            // StandardClick and StandardDoubleClick make the control raise Click and DoubleClick.
            // User painting with double buffering avoids flicker when the border changes.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick |
                          ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The border rectangle always covers the whole control, so a resize needs a repaint to
            // move the border.
            if (IsSelected)
            {
                // Rysowanie zaznaczenia (obwódka)
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, this.Width, this.Height),
                    SystemColors.Highlight, 2, ButtonBorderStyle.Solid, // Left
                    SystemColors.Highlight, 2, ButtonBorderStyle.Solid, // Top
                    SystemColors.Highlight, 2, ButtonBorderStyle.Solid, // Right
                    SystemColors.Highlight, 2, ButtonBorderStyle.Solid); // Bottom
            }
            else
            {
                // Rysowanie cienkiej obwódki standardowej
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, this.Width, this.Height),
                    SystemColors.ControlLight, 1, ButtonBorderStyle.Solid,
                    SystemColors.ControlLight, 1, ButtonBorderStyle.Solid,
                    SystemColors.ControlLight, 1, ButtonBorderStyle.Solid,
                    SystemColors.ControlLight, 1, ButtonBorderStyle.Solid);
            }
        }
    }
}
