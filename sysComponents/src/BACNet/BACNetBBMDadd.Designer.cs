namespace sysComponents.BACNet
{
    partial class BACNetBBMDadd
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
            this.BBMD_Port = new System.Windows.Forms.TextBox();
            this.sendFDR = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.BBMD_IP = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // BBMD_Port
            // 
            this.BBMD_Port.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BBMD_Port.Location = new System.Drawing.Point(132, 33);
            this.BBMD_Port.Name = "BBMD_Port";
            this.BBMD_Port.Size = new System.Drawing.Size(51, 20);
            this.BBMD_Port.TabIndex = 9;
            this.BBMD_Port.Text = "47808";
            this.BBMD_Port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // sendFDR
            // 
            this.sendFDR.Location = new System.Drawing.Point(12, 77);
            this.sendFDR.Name = "sendFDR";
            this.sendFDR.Size = new System.Drawing.Size(171, 27);
            this.sendFDR.TabIndex = 7;
            this.sendFDR.Text = "Register";
            this.sendFDR.UseVisualStyleBackColor = true;
            this.sendFDR.Click += new System.EventHandler(this.sendFDR_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(187, 21);
            this.label1.TabIndex = 6;
            this.label1.Text = "Remote BBMD IPv4, IPv6 Endpoint";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BBMD_IP
            // 
            this.BBMD_IP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BBMD_IP.Location = new System.Drawing.Point(12, 33);
            this.BBMD_IP.Name = "BBMD_IP";
            this.BBMD_IP.Size = new System.Drawing.Size(114, 20);
            this.BBMD_IP.TabIndex = 5;
            // 
            // BACNetBBMDadd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 119);
            this.Controls.Add(this.BBMD_Port);
            this.Controls.Add(this.sendFDR);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BBMD_IP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BACNetBBMDadd";
            this.Text = "Register BBMD";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox BBMD_Port;
        private System.Windows.Forms.Button sendFDR;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox BBMD_IP;
    }
}
