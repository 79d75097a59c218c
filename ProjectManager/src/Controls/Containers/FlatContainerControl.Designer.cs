namespace ProjectManager.Controls.Containers
{
    partial class FlatContainerControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.ContainerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.AutoScroll = true;
            this.ContainerPanel.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.ContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.ContainerPanel.Name = "ContainerPanel";
            this.ContainerPanel.Size = new System.Drawing.Size(500, 486);
            this.ContainerPanel.TabIndex = 0;
            this.ContainerPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ContainerPanel_Scroll);
            // 
            // FlatContainerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ContainerPanel);
            this.Name = "FlatContainerControl";
            this.Size = new System.Drawing.Size(500, 486);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel ContainerPanel;
    }
}
