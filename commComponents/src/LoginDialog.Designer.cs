using Utils;

namespace commComponents
{
  partial class LoginDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.Windows.Forms.PictureBox logoImagePictureBox;
    private System.Windows.Forms.Panel containerPanel;
    private System.Windows.Forms.Label subtitleLabel;
    private System.Windows.Forms.PictureBox togglePasswordVisibilityPictureBox;
    private System.Windows.Forms.Button disableAuthenticationButton;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.Panel formPanel;
    private System.Windows.Forms.GroupBox contentGroupBox;
    private System.Windows.Forms.Label recoveryPasswordLabel;
    private System.ComponentModel.IContainer components = null;

    private System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager(typeof(Resources.strings));

    private CredentialsService CredentialsService { get; } = new CredentialsService();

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
      this.logoImagePictureBox = new System.Windows.Forms.PictureBox();
      this.containerPanel = new System.Windows.Forms.Panel();
      this.formPanel = new System.Windows.Forms.Panel();
      this.contentGroupBox = new System.Windows.Forms.GroupBox();
      this.togglePasswordVisibilityPictureBox = new System.Windows.Forms.PictureBox();
      this.subtitleLabel = new System.Windows.Forms.Label();
      this.passwordTextBox = new System.Windows.Forms.TextBox();
      this.disableAuthenticationButton = new System.Windows.Forms.Button();
      this.recoveryPasswordLabel = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.logoImagePictureBox)).BeginInit();
      this.containerPanel.SuspendLayout();
      this.formPanel.SuspendLayout();
      this.contentGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.togglePasswordVisibilityPictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // logoImagePictureBox
      // 
      this.logoImagePictureBox.BackgroundImage = global::commComponents.Properties.Resources.merged_logo_380x90;
      this.logoImagePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.logoImagePictureBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.logoImagePictureBox.Location = new System.Drawing.Point(0, 0);
      this.logoImagePictureBox.Name = "logoImagePictureBox";
      this.logoImagePictureBox.Size = new System.Drawing.Size(388, 90);
      this.logoImagePictureBox.TabIndex = 20;
      this.logoImagePictureBox.TabStop = false;
      // 
      // containerPanel
      // 
      this.containerPanel.BackColor = System.Drawing.SystemColors.Window;
      this.containerPanel.Controls.Add(this.logoImagePictureBox);
      this.containerPanel.Controls.Add(this.formPanel);
      this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.containerPanel.Location = new System.Drawing.Point(0, 0);
      this.containerPanel.Name = "containerPanel";
      this.containerPanel.Size = new System.Drawing.Size(388, 229);
      this.containerPanel.TabIndex = 3;
      // 
      // formPanel
      // 
      this.formPanel.Controls.Add(this.contentGroupBox);
      this.formPanel.Controls.Add(this.disableAuthenticationButton);
      this.formPanel.Location = new System.Drawing.Point(5, 90);
      this.formPanel.Name = "formPanel";
      this.formPanel.Size = new System.Drawing.Size(378, 133);
      this.formPanel.TabIndex = 68;
      // 
      // contentGroupBox
      // 
      this.contentGroupBox.Controls.Add(this.recoveryPasswordLabel);
      this.contentGroupBox.Controls.Add(this.togglePasswordVisibilityPictureBox);
      this.contentGroupBox.Controls.Add(this.subtitleLabel);
      this.contentGroupBox.Controls.Add(this.passwordTextBox);
      this.contentGroupBox.Location = new System.Drawing.Point(12, 3);
      this.contentGroupBox.Name = "contentGroupBox";
      this.contentGroupBox.Size = new System.Drawing.Size(355, 85);
      this.contentGroupBox.TabIndex = 0;
      this.contentGroupBox.TabStop = false;
      // 
      // togglePasswordVisibilityPictureBox
      // 
      this.togglePasswordVisibilityPictureBox.BackColor = System.Drawing.SystemColors.Control;
      this.togglePasswordVisibilityPictureBox.BackgroundImage = global::commComponents.Properties.Resources.hidden_16x;
      this.togglePasswordVisibilityPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.togglePasswordVisibilityPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.togglePasswordVisibilityPictureBox.Location = new System.Drawing.Point(11, 56);
      this.togglePasswordVisibilityPictureBox.Name = "togglePasswordVisibilityPictureBox";
      this.togglePasswordVisibilityPictureBox.Size = new System.Drawing.Size(32, 25);
      this.togglePasswordVisibilityPictureBox.TabIndex = 65;
      this.togglePasswordVisibilityPictureBox.TabStop = false;
      this.togglePasswordVisibilityPictureBox.Click += new System.EventHandler(this.togglePasswordVisibilityPictureBox_Click);
      // 
      // subtitleLabel
      // 
      this.subtitleLabel.AutoSize = true;
      this.subtitleLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.subtitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(92)))), ((int)(((byte)(94)))));
      this.subtitleLabel.Location = new System.Drawing.Point(70, 11);
      this.subtitleLabel.Name = "subtitleLabel";
      this.subtitleLabel.Size = new System.Drawing.Size(239, 21);
      this.subtitleLabel.TabIndex = 67;
      this.subtitleLabel.Text = "Enter password for unlock access";
      // 
      // passwordTextBox
      // 
      this.passwordTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.passwordTextBox.BackColor = System.Drawing.SystemColors.Control;
      this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.passwordTextBox.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.passwordTextBox.Location = new System.Drawing.Point(42, 56);
      this.passwordTextBox.Name = "passwordTextBox";
      this.passwordTextBox.PasswordChar = '*';
      this.passwordTextBox.Size = new System.Drawing.Size(302, 25);
      this.passwordTextBox.TabIndex = 9;
      this.passwordTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // disableAuthenticationButton
      // 
      this.disableAuthenticationButton.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.disableAuthenticationButton.Image = global::commComponents.Properties.Resources.StatusWarning_16x;
      this.disableAuthenticationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.disableAuthenticationButton.Location = new System.Drawing.Point(177, 94);
      this.disableAuthenticationButton.Name = "disableAuthenticationButton";
      this.disableAuthenticationButton.Size = new System.Drawing.Size(190, 32);
      this.disableAuthenticationButton.TabIndex = 16;
      this.disableAuthenticationButton.Text = "Disable authentication";
      this.disableAuthenticationButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.disableAuthenticationButton.UseVisualStyleBackColor = true;
      this.disableAuthenticationButton.Click += new System.EventHandler(this.disableAuthenticationButton_Click);
      // 
      // recoveryPasswordLabel
      // 
      this.recoveryPasswordLabel.AutoSize = true;
      this.recoveryPasswordLabel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.recoveryPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.recoveryPasswordLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.recoveryPasswordLabel.Location = new System.Drawing.Point(243, 39);
      this.recoveryPasswordLabel.Name = "recoveryPasswordLabel";
      this.recoveryPasswordLabel.Size = new System.Drawing.Size(101, 13);
      this.recoveryPasswordLabel.TabIndex = 68;
      this.recoveryPasswordLabel.Text = "Recovery password";
      this.recoveryPasswordLabel.Click += new System.EventHandler(this.recoveryPasswordLabel_Click);
      // 
      // LoginDialog
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ClientSize = new System.Drawing.Size(388, 229);
      this.Controls.Add(this.containerPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LoginDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Warning";
      ((System.ComponentModel.ISupportInitialize)(this.logoImagePictureBox)).EndInit();
      this.containerPanel.ResumeLayout(false);
      this.formPanel.ResumeLayout(false);
      this.contentGroupBox.ResumeLayout(false);
      this.contentGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.togglePasswordVisibilityPictureBox)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
