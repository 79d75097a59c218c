namespace sysComponents.ZWave
{
    partial class ZWaveNodeIncRemPopUp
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZWaveNodeIncRemPopUp));
            this.stopBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressIndicator1 = new commComponents.ProgressIndicator();
            this.superImposedTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // stopBtn
            // 
            this.stopBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stopBtn.Location = new System.Drawing.Point(79, 168);
            this.stopBtn.Name = "stopBtn";
            this.stopBtn.Size = new System.Drawing.Size(123, 33);
            this.stopBtn.TabIndex = 5;
            this.stopBtn.Text = "Stop operation";
            this.stopBtn.UseVisualStyleBackColor = true;
            this.stopBtn.Click += new System.EventHandler(this.stopBtn_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(14, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(253, 38);
            this.label1.TabIndex = 4;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressIndicator1
            // 
            this.progressIndicator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressIndicator1.CircleSize = 0.5F;
            this.progressIndicator1.Location = new System.Drawing.Point(88, 12);
            this.progressIndicator1.Name = "progressIndicator1";
            this.progressIndicator1.NumberOfCircles = 20;
            this.progressIndicator1.NumberOfVisibleCircles = 20;
            this.progressIndicator1.Percentage = 0F;
            this.progressIndicator1.Size = new System.Drawing.Size(104, 104);
            this.progressIndicator1.TabIndex = 3;
            this.progressIndicator1.Text = "progressIndicator1";
            // 
            // superImposedTimer
            // 
            this.superImposedTimer.Tick += new System.EventHandler(this.superImposedTimer_Tick_1);
            // 
            // ZWaveNodeIncRemPopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(281, 211);
            this.ControlBox = false;
            this.Controls.Add(this.stopBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressIndicator1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ZWaveNodeIncRemPopUp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Elaborating command...";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button stopBtn;
        private System.Windows.Forms.Label label1;
        private commComponents.ProgressIndicator progressIndicator1;
        private System.Windows.Forms.Timer superImposedTimer;
    }
}
