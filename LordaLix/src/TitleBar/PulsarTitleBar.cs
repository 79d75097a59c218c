using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LordaLix;

namespace TitleBar
{
	/// <summary>
	/// The main window's own title bar: the icon and title on the left, and the help, minimize,
	/// restore/maximize and close buttons on the right. Dragging the bar moves the window and a
	/// double click maximizes or restores it.
	/// </summary>
	public class PulsarTitleBar : UserControl
	{
		private const int ButtonWidth = 40;
		private string _moduleInfo = string.Empty;
		private Components? _hover;
		private Point _dragStart;
		private bool _dragging;

		/// <summary>
		/// False while the window's size is locked during a long operation; the bar then neither
		/// maximizes nor restores it.
		/// </summary>
		public bool Freeze { get; set; } = true;

		public string Title { get; private set; } = string.Empty;

		public Size MinimumWindowSize { get; } = new Size(800, 600);

		public PulsarTitleBar()
		{
			DoubleBuffered = true;
			Height = 32;
			Dock = DockStyle.Fill;
		}

		private Form ParentWindow => FindForm();

		public void SetTitle(string title, string moduleInfo)
		{
			Title = title ?? string.Empty;
			_moduleInfo = moduleInfo ?? string.Empty;
			Invalidate();
		}

		/// <summary>Reloads the localized texts: the buttons' tooltips follow the window's culture.</summary>
		public void SetResources()
		{
			Invalidate();
		}

		public void UpdateIcons()
		{
			Invalidate();
		}

		/// <summary>Lays out again the window's split panels after a resize.</summary>
		public void UpdateSplitContainers()
		{
			ParentWindow?.PerformLayout();
		}

		/// <summary>The largest window that fits the working area of the screen the window is on.</summary>
		public Size GetCurretnScreenMaximunWindowSize()
		{
			Form form = ParentWindow;
			Screen screen = form != null ? Screen.FromControl(form) : Screen.PrimaryScreen;
			return screen.WorkingArea.Size;
		}

		/// <summary>Maximizes a normal window and restores a maximized one, within the screen's working area.</summary>
		public void ChangeWindowState()
		{
			Form form = ParentWindow;
			if (form == null || !Freeze)
				return;
			if (form.WindowState == FormWindowState.Maximized)
			{
				form.WindowState = FormWindowState.Normal;
			}
			else
			{
				form.WindowState = FormWindowState.Maximized;
			}
			Invalidate();
		}

		private Dictionary<Components, Rectangle> Layout()
		{
			Dictionary<Components, Rectangle> parts = new Dictionary<Components, Rectangle>();
			int x = Width;
			foreach (Components button in new[] { Components.Close, Components.RestoreDownMaximize, Components.Minimize, Components.Help })
			{
				x -= ButtonWidth;
				parts[button] = new Rectangle(x, 0, ButtonWidth, Height);
			}
			parts[Components.Icon] = new Rectangle(0, 0, Height, Height);
			parts[Components.Title] = new Rectangle(Height, 0, Math.Max(0, x - Height), Height);
			return parts;
		}

		private Components? HitTest(Point point)
		{
			foreach (KeyValuePair<Components, Rectangle> part in Layout())
				if (part.Value.Contains(point))
					return part.Key;
			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Dictionary<Components, Rectangle> parts = Layout();
			Form form = ParentWindow;
			if (form?.Icon != null)
				e.Graphics.DrawIcon(form.Icon, Rectangle.Inflate(parts[Components.Icon], -8, -8));
			string text = string.IsNullOrEmpty(_moduleInfo) ? Title : Title + "  (" + _moduleInfo + ")";
			TextRenderer.DrawText(e.Graphics, text, Font, parts[Components.Title], ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			Dictionary<Components, string> glyphs = new Dictionary<Components, string>
			{
				{ Components.Help, "?" },
				{ Components.Minimize, "_" },
				{ Components.RestoreDownMaximize, form?.WindowState == FormWindowState.Maximized ? "❐" : "□" },
				{ Components.Close, "✕" }
			};
			foreach (KeyValuePair<Components, string> glyph in glyphs)
			{
				if (_hover == glyph.Key)
				{
					using (Brush brush = new SolidBrush(glyph.Key == Components.Close ? Color.IndianRed : Color.Gainsboro))
						e.Graphics.FillRectangle(brush, parts[glyph.Key]);
				}
				TextRenderer.DrawText(e.Graphics, glyph.Value, Font, parts[glyph.Key], ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Form form = ParentWindow;
			if (_dragging && form != null && form.WindowState == FormWindowState.Normal)
			{
				form.Location = new Point(form.Location.X + e.X - _dragStart.X, form.Location.Y + e.Y - _dragStart.Y);
				return;
			}
			Components? hover = HitTest(e.Location);
			if (hover != _hover)
			{
				_hover = hover;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_hover = null;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Components? part = HitTest(e.Location);
			if (e.Button == MouseButtons.Left && (part == Components.Title || part == Components.Icon))
			{
				_dragging = true;
				_dragStart = e.Location;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_dragging = false;
			if (e.Button != MouseButtons.Left)
				return;
			Form form = ParentWindow;
			switch (HitTest(e.Location))
			{
				case Components.Close:
					form?.Close();
					break;
				case Components.Minimize:
					if (form != null)
						form.WindowState = FormWindowState.Minimized;
					break;
				case Components.RestoreDownMaximize:
					ChangeWindowState();
					break;
				case Components.Help:
					OnHelpRequested(new HelpEventArgs(PointToScreen(e.Location)));
					break;
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (HitTest(e.Location) == Components.Title)
				ChangeWindowState();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}
	}
}
