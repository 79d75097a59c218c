namespace LordaLix.Updater
{
    partial class DownloadPage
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadPage));
            this.MainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.DownloadingFooterSXTopLabel = new System.Windows.Forms.Label();
            this.DownloadingFooterSXBottomLabel = new System.Windows.Forms.Label();
            this.ProgressInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            this.DownloadingProgressLabel = new System.Windows.Forms.Label();
            this.DownloadingProgressPercentage = new System.Windows.Forms.Label();
            this.DownloadingDownloadSpeed = new System.Windows.Forms.Label();
            this.DownloadingProgressBar = new System.Windows.Forms.ProgressBar();
            this.WarningFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.DownloadingWarningPictureBox = new System.Windows.Forms.PictureBox();
            this.DownloadingWarningLabel = new System.Windows.Forms.Label();
            this.ButtonsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.DownloadingBackButton = new System.Windows.Forms.Button();
            this.ActionsFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.DownloadingCancelButton = new System.Windows.Forms.Button();
            this.DownloadingDownloadButton = new System.Windows.Forms.Button();
            this.DownloadingInstallButton = new System.Windows.Forms.Button();
            this.MainLayout.SuspendLayout();
            this.ProgressInfoLayout.SuspendLayout();
            this.WarningFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadingWarningPictureBox)).BeginInit();
            this.ButtonsLayout.SuspendLayout();
            this.ActionsFlow.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainLayout
            // 
            this.MainLayout.ColumnCount = 1;
            this.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayout.Controls.Add(this.DownloadingFooterSXTopLabel, 0, 0);
            this.MainLayout.Controls.Add(this.DownloadingFooterSXBottomLabel, 0, 1);
            this.MainLayout.Controls.Add(this.ProgressInfoLayout, 0, 2);
            this.MainLayout.Controls.Add(this.DownloadingProgressBar, 0, 3);
            this.MainLayout.Controls.Add(this.WarningFlow, 0, 4);
            this.MainLayout.Controls.Add(this.ButtonsLayout, 0, 6);
            this.MainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainLayout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.MainLayout.Location = new System.Drawing.Point(0, 0);
            this.MainLayout.Name = "MainLayout";
            this.MainLayout.Padding = new System.Windows.Forms.Padding(45, 12, 45, 6);
            this.MainLayout.RowCount = 7;
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainLayout.Size = new System.Drawing.Size(904, 312);
            this.MainLayout.TabIndex = 0;
            // 
            // DownloadingFooterSXTopLabel
            // 
            resources.ApplyResources(this.DownloadingFooterSXTopLabel, "DownloadingFooterSXTopLabel");
            this.DownloadingFooterSXTopLabel.AutoSize = true;
            this.DownloadingFooterSXTopLabel.Location = new System.Drawing.Point(48, 15);
            this.DownloadingFooterSXTopLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.DownloadingFooterSXTopLabel.Name = "DownloadingFooterSXTopLabel";
            this.DownloadingFooterSXTopLabel.Size = new System.Drawing.Size(258, 15);
            this.DownloadingFooterSXTopLabel.TabIndex = 0;
            // 
            // DownloadingFooterSXBottomLabel
            // 
            resources.ApplyResources(this.DownloadingFooterSXBottomLabel, "DownloadingFooterSXBottomLabel");
            this.DownloadingFooterSXBottomLabel.AutoSize = true;
            this.DownloadingFooterSXBottomLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DownloadingFooterSXBottomLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.DownloadingFooterSXBottomLabel.Location = new System.Drawing.Point(48, 39);
            this.DownloadingFooterSXBottomLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 18);
            this.DownloadingFooterSXBottomLabel.Name = "DownloadingFooterSXBottomLabel";
            this.DownloadingFooterSXBottomLabel.Size = new System.Drawing.Size(92, 15);
            this.DownloadingFooterSXBottomLabel.TabIndex = 1;
            this.DownloadingFooterSXBottomLabel.Click += new System.EventHandler(this.DownloadingFooterSXBottomLabel_Click);
            // 
            // ProgressInfoLayout
            // 
            this.ProgressInfoLayout.AutoSize = true;
            this.ProgressInfoLayout.ColumnCount = 3;
            this.ProgressInfoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ProgressInfoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ProgressInfoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ProgressInfoLayout.Controls.Add(this.DownloadingProgressLabel, 0, 0);
            this.ProgressInfoLayout.Controls.Add(this.DownloadingProgressPercentage, 1, 0);
            this.ProgressInfoLayout.Controls.Add(this.DownloadingDownloadSpeed, 2, 0);
            this.ProgressInfoLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProgressInfoLayout.Location = new System.Drawing.Point(45, 72);
            this.ProgressInfoLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ProgressInfoLayout.Name = "ProgressInfoLayout";
            this.ProgressInfoLayout.RowCount = 1;
            this.ProgressInfoLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ProgressInfoLayout.Size = new System.Drawing.Size(814, 21);
            this.ProgressInfoLayout.TabIndex = 2;
            // 
            // DownloadingProgressLabel
            // 
            resources.ApplyResources(this.DownloadingProgressLabel, "DownloadingProgressLabel");
            this.DownloadingProgressLabel.AutoSize = true;
            this.DownloadingProgressLabel.Location = new System.Drawing.Point(3, 3);
            this.DownloadingProgressLabel.Margin = new System.Windows.Forms.Padding(3);
            this.DownloadingProgressLabel.Name = "DownloadingProgressLabel";
            this.DownloadingProgressLabel.Size = new System.Drawing.Size(58, 15);
            this.DownloadingProgressLabel.TabIndex = 0;
            // 
            // DownloadingProgressPercentage
            // 
            resources.ApplyResources(this.DownloadingProgressPercentage, "DownloadingProgressPercentage");
            this.DownloadingProgressPercentage.AutoSize = true;
            this.DownloadingProgressPercentage.Location = new System.Drawing.Point(726, 3);
            this.DownloadingProgressPercentage.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.DownloadingProgressPercentage.Name = "DownloadingProgressPercentage";
            this.DownloadingProgressPercentage.Size = new System.Drawing.Size(21, 15);
            this.DownloadingProgressPercentage.TabIndex = 1;
            // 
            // DownloadingDownloadSpeed
            // 
            resources.ApplyResources(this.DownloadingDownloadSpeed, "DownloadingDownloadSpeed");
            this.DownloadingDownloadSpeed.AutoSize = true;
            this.DownloadingDownloadSpeed.Location = new System.Drawing.Point(762, 3);
            this.DownloadingDownloadSpeed.Margin = new System.Windows.Forms.Padding(3);
            this.DownloadingDownloadSpeed.Name = "DownloadingDownloadSpeed";
            this.DownloadingDownloadSpeed.Size = new System.Drawing.Size(49, 15);
            this.DownloadingDownloadSpeed.TabIndex = 2;
            // 
            // DownloadingProgressBar
            // 
            this.DownloadingProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DownloadingProgressBar.Location = new System.Drawing.Point(48, 96);
            this.DownloadingProgressBar.Name = "DownloadingProgressBar";
            this.DownloadingProgressBar.Size = new System.Drawing.Size(808, 24);
            this.DownloadingProgressBar.TabIndex = 3;
            // 
            // WarningFlow
            // 
            this.WarningFlow.AutoSize = true;
            this.WarningFlow.Controls.Add(this.DownloadingWarningPictureBox);
            this.WarningFlow.Controls.Add(this.DownloadingWarningLabel);
            this.WarningFlow.Location = new System.Drawing.Point(45, 129);
            this.WarningFlow.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.WarningFlow.Name = "WarningFlow";
            this.WarningFlow.Size = new System.Drawing.Size(424, 47);
            this.WarningFlow.TabIndex = 4;
            this.WarningFlow.WrapContents = false;
            // 
            // DownloadingWarningPictureBox
            // 
            this.DownloadingWarningPictureBox.BackgroundImage = global::LordaLix.Properties.Resources.warning;
            this.DownloadingWarningPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DownloadingWarningPictureBox.Location = new System.Drawing.Point(3, 3);
            this.DownloadingWarningPictureBox.Name = "DownloadingWarningPictureBox";
            this.DownloadingWarningPictureBox.Size = new System.Drawing.Size(35, 41);
            this.DownloadingWarningPictureBox.TabIndex = 0;
            this.DownloadingWarningPictureBox.TabStop = false;
            // 
            // DownloadingWarningLabel
            // 
            resources.ApplyResources(this.DownloadingWarningLabel, "DownloadingWarningLabel");
            this.DownloadingWarningLabel.AutoSize = true;
            this.DownloadingWarningLabel.Location = new System.Drawing.Point(44, 16);
            this.DownloadingWarningLabel.Margin = new System.Windows.Forms.Padding(3, 16, 3, 0);
            this.DownloadingWarningLabel.Name = "DownloadingWarningLabel";
            this.DownloadingWarningLabel.Size = new System.Drawing.Size(377, 15);
            this.DownloadingWarningLabel.TabIndex = 1;
            // 
            // ButtonsLayout
            // 
            this.ButtonsLayout.AutoSize = true;
            this.ButtonsLayout.ColumnCount = 2;
            this.ButtonsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ButtonsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ButtonsLayout.Controls.Add(this.DownloadingBackButton, 0, 0);
            this.ButtonsLayout.Controls.Add(this.ActionsFlow, 1, 0);
            this.ButtonsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonsLayout.Location = new System.Drawing.Point(45, 251);
            this.ButtonsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonsLayout.Name = "ButtonsLayout";
            this.ButtonsLayout.RowCount = 1;
            this.ButtonsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ButtonsLayout.Size = new System.Drawing.Size(814, 55);
            this.ButtonsLayout.TabIndex = 5;
            // 
            // DownloadingBackButton
            // 
            resources.ApplyResources(this.DownloadingBackButton, "DownloadingBackButton");
            this.DownloadingBackButton.Image = global::LordaLix.Properties.Resources.backwards;
            this.DownloadingBackButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DownloadingBackButton.Location = new System.Drawing.Point(3, 3);
            this.DownloadingBackButton.Name = "DownloadingBackButton";
            this.DownloadingBackButton.Size = new System.Drawing.Size(101, 49);
            this.DownloadingBackButton.TabIndex = 0;
            this.DownloadingBackButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DownloadingBackButton.UseVisualStyleBackColor = true;
            this.DownloadingBackButton.Click += new System.EventHandler(this.DownloadingBackButton_Click);
            // 
            // ActionsFlow
            // 
            this.ActionsFlow.AutoSize = true;
            this.ActionsFlow.Controls.Add(this.DownloadingCancelButton);
            this.ActionsFlow.Controls.Add(this.DownloadingDownloadButton);
            this.ActionsFlow.Controls.Add(this.DownloadingInstallButton);
            this.ActionsFlow.Location = new System.Drawing.Point(493, 0);
            this.ActionsFlow.Margin = new System.Windows.Forms.Padding(0);
            this.ActionsFlow.Name = "ActionsFlow";
            this.ActionsFlow.Size = new System.Drawing.Size(321, 55);
            this.ActionsFlow.TabIndex = 1;
            this.ActionsFlow.WrapContents = false;
            // 
            // DownloadingCancelButton
            // 
            resources.ApplyResources(this.DownloadingCancelButton, "DownloadingCancelButton");
            this.DownloadingCancelButton.Location = new System.Drawing.Point(3, 3);
            this.DownloadingCancelButton.Name = "DownloadingCancelButton";
            this.DownloadingCancelButton.Size = new System.Drawing.Size(101, 49);
            this.DownloadingCancelButton.TabIndex = 0;
            this.DownloadingCancelButton.UseVisualStyleBackColor = true;
            this.DownloadingCancelButton.Click += new System.EventHandler(this.DownloadingCancelButton_Click);
            // 
            // DownloadingDownloadButton
            // 
            resources.ApplyResources(this.DownloadingDownloadButton, "DownloadingDownloadButton");
            this.DownloadingDownloadButton.Image = global::LordaLix.Properties.Resources.download;
            this.DownloadingDownloadButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DownloadingDownloadButton.Location = new System.Drawing.Point(110, 3);
            this.DownloadingDownloadButton.Name = "DownloadingDownloadButton";
            this.DownloadingDownloadButton.Size = new System.Drawing.Size(101, 49);
            this.DownloadingDownloadButton.TabIndex = 1;
            this.DownloadingDownloadButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DownloadingDownloadButton.UseVisualStyleBackColor = true;
            this.DownloadingDownloadButton.Click += new System.EventHandler(this.DownloadingDownloadButton_Click);
            // 
            // DownloadingInstallButton
            // 
            resources.ApplyResources(this.DownloadingInstallButton, "DownloadingInstallButton");
            this.DownloadingInstallButton.Image = global::LordaLix.Properties.Resources.security_shield;
            this.DownloadingInstallButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DownloadingInstallButton.Location = new System.Drawing.Point(217, 3);
            this.DownloadingInstallButton.Name = "DownloadingInstallButton";
            this.DownloadingInstallButton.Size = new System.Drawing.Size(101, 49);
            this.DownloadingInstallButton.TabIndex = 2;
            this.DownloadingInstallButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DownloadingInstallButton.UseVisualStyleBackColor = true;
            this.DownloadingInstallButton.Click += new System.EventHandler(this.DownloadingInstallButton_Click);
            // 
            // DownloadPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.MainLayout);
            this.Name = "DownloadPage";
            this.Size = new System.Drawing.Size(904, 312);
            this.MainLayout.ResumeLayout(false);
            this.MainLayout.PerformLayout();
            this.ProgressInfoLayout.ResumeLayout(false);
            this.ProgressInfoLayout.PerformLayout();
            this.WarningFlow.ResumeLayout(false);
            this.WarningFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadingWarningPictureBox)).EndInit();
            this.ButtonsLayout.ResumeLayout(false);
            this.ButtonsLayout.PerformLayout();
            this.ActionsFlow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel MainLayout;
        private System.Windows.Forms.Label DownloadingFooterSXTopLabel;
        private System.Windows.Forms.Label DownloadingFooterSXBottomLabel;
        private System.Windows.Forms.TableLayoutPanel ProgressInfoLayout;
        private System.Windows.Forms.Label DownloadingProgressLabel;
        private System.Windows.Forms.Label DownloadingProgressPercentage;
        private System.Windows.Forms.Label DownloadingDownloadSpeed;
        private System.Windows.Forms.ProgressBar DownloadingProgressBar;
        private System.Windows.Forms.FlowLayoutPanel WarningFlow;
        private System.Windows.Forms.PictureBox DownloadingWarningPictureBox;
        private System.Windows.Forms.Label DownloadingWarningLabel;
        private System.Windows.Forms.TableLayoutPanel ButtonsLayout;
        private System.Windows.Forms.Button DownloadingBackButton;
        private System.Windows.Forms.FlowLayoutPanel ActionsFlow;
        private System.Windows.Forms.Button DownloadingCancelButton;
        private System.Windows.Forms.Button DownloadingDownloadButton;
        private System.Windows.Forms.Button DownloadingInstallButton;
    }
}
