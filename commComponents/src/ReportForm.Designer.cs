namespace commComponents
{
    partial class ReportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportForm));
            this.reportSplitContainer = new System.Windows.Forms.SplitContainer();
            this.processPictureBox = new System.Windows.Forms.PictureBox();
            this.warningLabel = new System.Windows.Forms.Label();
            this.processLabel = new System.Windows.Forms.Label();
            this.toLabel = new System.Windows.Forms.Label();
            this.recipientsTextBox = new System.Windows.Forms.TextBox();
            this.exportPdfButton = new System.Windows.Forms.Button();
            this.sendMailButton = new System.Windows.Forms.Button();
            this.reportContent = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.reportSplitContainer)).BeginInit();
            this.reportSplitContainer.Panel1.SuspendLayout();
            this.reportSplitContainer.Panel2.SuspendLayout();
            this.reportSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.processPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // reportSplitContainer
            // 
            resources.ApplyResources(this.reportSplitContainer, "reportSplitContainer");
            this.reportSplitContainer.Name = "reportSplitContainer";
            // 
            // reportSplitContainer.Panel1
            // 
            resources.ApplyResources(this.reportSplitContainer.Panel1, "reportSplitContainer.Panel1");
            this.reportSplitContainer.Panel1.BackColor = System.Drawing.Color.White;
            this.reportSplitContainer.Panel1.Controls.Add(this.processPictureBox);
            this.reportSplitContainer.Panel1.Controls.Add(this.warningLabel);
            this.reportSplitContainer.Panel1.Controls.Add(this.processLabel);
            this.reportSplitContainer.Panel1.Controls.Add(this.toLabel);
            this.reportSplitContainer.Panel1.Controls.Add(this.recipientsTextBox);
            this.reportSplitContainer.Panel1.Controls.Add(this.exportPdfButton);
            this.reportSplitContainer.Panel1.Controls.Add(this.sendMailButton);
            // 
            // reportSplitContainer.Panel2
            // 
            resources.ApplyResources(this.reportSplitContainer.Panel2, "reportSplitContainer.Panel2");
            this.reportSplitContainer.Panel2.Controls.Add(this.reportContent);
            // 
            // processPictureBox
            // 
            resources.ApplyResources(this.processPictureBox, "processPictureBox");
            this.processPictureBox.Name = "processPictureBox";
            this.processPictureBox.TabStop = false;
            // 
            // warningLabel
            // 
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.Name = "warningLabel";
            // 
            // processLabel
            // 
            resources.ApplyResources(this.processLabel, "processLabel");
            this.processLabel.Name = "processLabel";
            // 
            // toLabel
            // 
            resources.ApplyResources(this.toLabel, "toLabel");
            this.toLabel.Name = "toLabel";
            // 
            // recipientsTextBox
            // 
            resources.ApplyResources(this.recipientsTextBox, "recipientsTextBox");
            this.recipientsTextBox.Name = "recipientsTextBox";
            // 
            // exportPdfButton
            // 
            resources.ApplyResources(this.exportPdfButton, "exportPdfButton");
            this.exportPdfButton.BackColor = System.Drawing.SystemColors.Control;
            this.exportPdfButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Highlight;
            this.exportPdfButton.Image = global::commComponents.Properties.Resources.Pdf_16x;
            this.exportPdfButton.Name = "exportPdfButton";
            this.exportPdfButton.UseVisualStyleBackColor = false;
            this.exportPdfButton.Click += new System.EventHandler(this.exportPdfButton_Click);
            // 
            // sendMailButton
            // 
            resources.ApplyResources(this.sendMailButton, "sendMailButton");
            this.sendMailButton.BackColor = System.Drawing.SystemColors.Control;
            this.sendMailButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Highlight;
            this.sendMailButton.Image = global::commComponents.Properties.Resources.Mail_16x;
            this.sendMailButton.Name = "sendMailButton";
            this.sendMailButton.UseVisualStyleBackColor = false;
            this.sendMailButton.Click += new System.EventHandler(this.sendMailButton_Click);
            // 
            // reportContent
            // 
            resources.ApplyResources(this.reportContent, "reportContent");
            this.reportContent.Name = "reportContent";
            // 
            // ReportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.reportSplitContainer);
            this.MaximizeBox = false;
            this.Name = "ReportForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportForm_FormClosing);
            this.Shown += new System.EventHandler(this.ReportForm_Shown);
            this.reportSplitContainer.Panel1.ResumeLayout(false);
            this.reportSplitContainer.Panel1.PerformLayout();
            this.reportSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reportSplitContainer)).EndInit();
            this.reportSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.processPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer reportSplitContainer;
        private System.Windows.Forms.WebBrowser reportContent;
        private System.Windows.Forms.Button exportPdfButton;
        private System.Windows.Forms.Button sendMailButton;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.TextBox recipientsTextBox;
        private System.Windows.Forms.Label processLabel;
        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.PictureBox processPictureBox;
    }
}
