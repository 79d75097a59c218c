/*
 * Shows an image in a fixed-border preview window whose client area is sized to that image. The
 * caller passes the image and an object to the public constructor and can read the object back
 * through SelectedObject. Destroy hides, closes and disposes the window in one call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Timers;


namespace commComponents
{
	public partial class Popup : Form
	{
		private System.Timers.Timer _timer;
		private Thread _timerT;
		public object SelectedObject { get; }
		private int _margin = 50;

		private Popup() : base()
		{
			InitializeComponent();
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
		}

		/// <summary>
		/// Setting ClientSize after InitializeComponent overrides its 800 by 450 default, so the
		/// docked PictureBox fits the image exactly.
		/// </summary>
		public Popup(Image image, object selectedObject): this()
		{
			this.SelectedObject = selectedObject;
			this.ClientSize = new Size(image.Size.Width, image.Size.Height);
			this.capture.Image = image;
			this.capture.Size = image.Size;
			this.capture.Visible = true;
		}

		private void SetLocation(Point pointer)
		{
		}

		private void Popup_MouseClick(Object sender, MouseEventArgs e)
		{
		}

		private void destroyResources_MouseClick(Object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Disposes the PictureBox first, then hides and closes the form before disposing it.
		/// </summary>
		public void Destroy()
		{
			this.capture.Visible = false;
			this.capture.Dispose();
			this.Visible = false;
			this.Hide();
			this.Close();
			base.Dispose();
		}
	}
}
