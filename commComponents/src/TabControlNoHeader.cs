/*
 * A tab control that hides its tab strip at run time, so pages are switched only from code; the
 * designer still shows the tabs for editing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace commComponents
{
	public class TabControlNoHeader : TabControl
	{
		private IContainer components;

		private const int TCM_ADJUSTRECT = 0x1328;

		protected override void WndProc(ref Message m)
		{
			// Hide tabs by trapping the TCM_ADJUSTRECT message
			if (m.Msg == TCM_ADJUSTRECT && !DesignMode)
			{
				m.Result = (System.IntPtr)1;
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Pages fill the whole control; e.g. a 300×200 control gives a page rectangle at 0,0 sized
		/// 300×200.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				return new Rectangle(0, 0, this.Width, this.Height);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public TabControlNoHeader()
		{
		}
	}
}
