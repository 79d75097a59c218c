namespace commComponents
{
	partial class Popup
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox capture;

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
			this.capture = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.capture)).BeginInit();
			this.SuspendLayout();
			// 
			// capture
			// 
			this.capture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.capture.Location = new System.Drawing.Point(0, 0);
			this.capture.Name = "capture";
			this.capture.Size = new System.Drawing.Size(800, 450);
			this.capture.TabIndex = 0;
			this.capture.TabStop = false;
			this.capture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Popup_MouseClick);
			// 
			// Popup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.capture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Popup";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Preview";
			((System.ComponentModel.ISupportInitialize)(this.capture)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
