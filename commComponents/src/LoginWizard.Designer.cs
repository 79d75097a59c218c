using System.Resources;
using Utils;

namespace commComponents
{
  partial class LoginWizard
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel containerPanel;
    private System.Windows.Forms.PictureBox emailPictureBox;
    private System.Windows.Forms.TextBox emailAddressTextBox;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.Button loginButton;
    private System.Windows.Forms.Button exitButton;
    private System.Windows.Forms.PictureBox logoImagePictureBox;
    private System.Windows.Forms.PictureBox togglePasswordVisibilityPictureBox;
    private System.Windows.Forms.Label welcomeBackLabel;
    private System.Windows.Forms.Label subtitleLabel;
    private System.Windows.Forms.Label recoveryPasswordLabel;
    private System.Windows.Forms.Panel formPanel;
    private System.Windows.Forms.GroupBox groupBox1;
    private bool _blockClosing = true;

    internal bool PasswordTextBoxHasCustomValue
    {
      get { return !string.IsNullOrWhiteSpace( passwordTextBox.Text ) && string.Compare( passwordTextBox.Text, _resourceManager.GetString("PasswordHint"), false ) != 0; }
    }

    private ResourceManager _resourceManager = new ResourceManager(typeof(Resources.strings));

    private CredentialsService CredentialsService { get; } = new CredentialsService();

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginWizard));
      this.containerPanel = new System.Windows.Forms.Panel();
      this.subtitleLabel = new System.Windows.Forms.Label();
      this.welcomeBackLabel = new System.Windows.Forms.Label();
      this.togglePasswordVisibilityPictureBox = new System.Windows.Forms.PictureBox();
      this.logoImagePictureBox = new System.Windows.Forms.PictureBox();
      this.exitButton = new System.Windows.Forms.Button();
      this.loginButton = new System.Windows.Forms.Button();
      this.recoveryPasswordLabel = new System.Windows.Forms.Label();
      this.passwordTextBox = new System.Windows.Forms.TextBox();
      this.emailPictureBox = new System.Windows.Forms.PictureBox();
      this.emailAddressTextBox = new System.Windows.Forms.TextBox();
      this.formPanel = new System.Windows.Forms.Panel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.containerPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.togglePasswordVisibilityPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.logoImagePictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailPictureBox)).BeginInit();
      this.formPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // containerPanel
      // 
      this.containerPanel.BackColor = System.Drawing.SystemColors.Window;
      this.containerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.containerPanel.Controls.Add(this.subtitleLabel);
      this.containerPanel.Controls.Add(this.welcomeBackLabel);
      this.containerPanel.Controls.Add(this.togglePasswordVisibilityPictureBox);
      this.containerPanel.Controls.Add(this.logoImagePictureBox);
      this.containerPanel.Controls.Add(this.exitButton);
      this.containerPanel.Controls.Add(this.loginButton);
      this.containerPanel.Controls.Add(this.recoveryPasswordLabel);
      this.containerPanel.Controls.Add(this.passwordTextBox);
      this.containerPanel.Controls.Add(this.emailPictureBox);
      this.containerPanel.Controls.Add(this.emailAddressTextBox);
      this.containerPanel.Controls.Add( this.formPanel );
      this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.containerPanel.Location = new System.Drawing.Point(0, 0);
      this.containerPanel.Name = "containerPanel";
      this.containerPanel.Size = new System.Drawing.Size(380, 350);
      this.containerPanel.TabIndex = 2;
      // 
      // subtitleLabel
      // 
      this.subtitleLabel.AutoSize = true;
      this.subtitleLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.subtitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(92)))), ((int)(((byte)(94)))));
      this.subtitleLabel.Location = new System.Drawing.Point(96, 148);
      this.subtitleLabel.Name = "subtitleLabel";
      this.subtitleLabel.Size = new System.Drawing.Size(186, 21);
      this.subtitleLabel.TabIndex = 67;
      this.subtitleLabel.Text = "Enter password to access.";
      // 
      // welcomeBackLabel
      // 
      this.welcomeBackLabel.AutoSize = true;
      this.welcomeBackLabel.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.welcomeBackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(92)))), ((int)(((byte)(94)))));
      this.welcomeBackLabel.Location = new System.Drawing.Point(83, 100);
      this.welcomeBackLabel.Name = "welcomeBackLabel";
      this.welcomeBackLabel.Size = new System.Drawing.Size(212, 37);
      this.welcomeBackLabel.TabIndex = 66;
      this.welcomeBackLabel.Text = "Welcome back!";
      // 
      // togglePasswordVisibilityPictureBox
      // 
      this.togglePasswordVisibilityPictureBox.BackColor = System.Drawing.SystemColors.Control;
      this.togglePasswordVisibilityPictureBox.BackgroundImage = global::commComponents.Properties.Resources.hidden_16x;
      this.togglePasswordVisibilityPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.togglePasswordVisibilityPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.togglePasswordVisibilityPictureBox.Location = new System.Drawing.Point(20, 244);
      this.togglePasswordVisibilityPictureBox.Name = "togglePasswordVisibilityPictureBox";
      this.togglePasswordVisibilityPictureBox.Size = new System.Drawing.Size(32, 25);
      this.togglePasswordVisibilityPictureBox.TabIndex = 65;
      this.togglePasswordVisibilityPictureBox.TabStop = false;
      this.togglePasswordVisibilityPictureBox.Click += new System.EventHandler(this.togglePasswordVisibilityPictureBox_Click);
      // 
      // logoImagePictureBox
      // 
      this.logoImagePictureBox.BackgroundImage = global::commComponents.Properties.Resources.merged_logo_380x90;
      this.logoImagePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.logoImagePictureBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.logoImagePictureBox.Location = new System.Drawing.Point(0, 0);
      this.logoImagePictureBox.Name = "logoImagePictureBox";
      this.logoImagePictureBox.Size = new System.Drawing.Size(378, 90);
      this.logoImagePictureBox.TabIndex = 20;
      this.logoImagePictureBox.TabStop = false;
      // 
      // exitButton
      // 
      this.exitButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
      this.exitButton.Location = new System.Drawing.Point(20, 308);
      this.exitButton.Name = "exitButton";
      this.exitButton.Size = new System.Drawing.Size(117, 32);
      this.exitButton.TabIndex = 19;
      this.exitButton.Text = "Exit";
      this.exitButton.UseVisualStyleBackColor = true;
      this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
      // 
      // loginButton
      // 
      this.loginButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
      this.loginButton.Location = new System.Drawing.Point(236, 308);
      this.loginButton.Name = "loginButton";
      this.loginButton.Size = new System.Drawing.Size(117, 32);
      this.loginButton.TabIndex = 16;
      this.loginButton.Text = "Log In";
      this.loginButton.UseVisualStyleBackColor = true;
      this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
      // 
      // recoveryPasswordLabel
      // 
      this.recoveryPasswordLabel.AutoSize = true;
      this.recoveryPasswordLabel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.recoveryPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.recoveryPasswordLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.recoveryPasswordLabel.Location = new System.Drawing.Point(252, 222);
      this.recoveryPasswordLabel.Name = "recoveryPasswordLabel";
      this.recoveryPasswordLabel.Size = new System.Drawing.Size(101, 13);
      this.recoveryPasswordLabel.TabIndex = 12;
      this.recoveryPasswordLabel.Text = "Recovery password";
      this.recoveryPasswordLabel.Click += new System.EventHandler(this.recoveryPasswordLabel_Click);
      // 
      // passwordTextBox
      // 
      this.passwordTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.passwordTextBox.BackColor = System.Drawing.SystemColors.Control;
      this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.passwordTextBox.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.passwordTextBox.Location = new System.Drawing.Point(51, 244);
      this.passwordTextBox.Name = "passwordTextBox";
      this.passwordTextBox.PasswordChar = '*';
      this.passwordTextBox.Size = new System.Drawing.Size(302, 25);
      this.passwordTextBox.TabIndex = 9;
      this.passwordTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.passwordTextBox.Enter += new System.EventHandler(this.passwordTextBox_Enter);
      this.passwordTextBox.Leave += new System.EventHandler(this.passwordTextBox_Leave);
      // 
      // emailPictureBox
      // 
      this.emailPictureBox.BackColor = System.Drawing.SystemColors.Control;
      this.emailPictureBox.BackgroundImage = ((System.Drawing.Image)( resources.GetObject( "emailPictureBox.BackgroundImage" ) ) );
      this.emailPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.emailPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.emailPictureBox.Location = new System.Drawing.Point(20, 185);
      this.emailPictureBox.Name = "emailPictureBox";
      this.emailPictureBox.Size = new System.Drawing.Size(32, 25);
      this.emailPictureBox.TabIndex = 7;
      this.emailPictureBox.TabStop = false;
      // 
      // emailAddressTextBox
      // 
      this.emailAddressTextBox.BackColor = System.Drawing.SystemColors.Control;
      this.emailAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.emailAddressTextBox.Enabled = false;
      this.emailAddressTextBox.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.emailAddressTextBox.Location = new System.Drawing.Point(51, 185);
      this.emailAddressTextBox.Name = "emailAddressTextBox";
      this.emailAddressTextBox.Size = new System.Drawing.Size(302, 25);
      this.emailAddressTextBox.TabIndex = 6;
      this.emailAddressTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // formPanel
      // 
      this.formPanel.Controls.Add( this.groupBox1 );
      this.formPanel.Location = new System.Drawing.Point( 0, 90 );
      this.formPanel.Name = "formPanel";
      this.formPanel.Size = new System.Drawing.Size( 378, 210 );
      this.formPanel.TabIndex = 68;
      // 
      // groupBox1
      // 
      this.groupBox1.Location = new System.Drawing.Point( 12, 3 );
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size( 355, 191 );
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      // 
      // LoginWizard
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ClientSize = new System.Drawing.Size(380, 350);
      this.Controls.Add(this.containerPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LoginWizard";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "s";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginWizard_FormClosing);
      this.containerPanel.ResumeLayout(false);
      this.containerPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.togglePasswordVisibilityPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.logoImagePictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailPictureBox)).EndInit();
      this.formPanel.ResumeLayout( false );
      this.ResumeLayout(false);

    }

    #endregion
  }
}
