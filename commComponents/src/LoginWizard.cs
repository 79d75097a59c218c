/*
 * Shows a login form that refuses to close until the user either logs in with credentials
 * ApplicationSettings accepts or presses Exit; the _blockClosing flag, checked in FormClosing,
 * enforces this. The email box is filled from the recovery address read through
 * WindowsRegistryWrapper, and the recovery link responds only when such an address exists. While
 * the password box is empty it shows a localized hint, and Enter and Leave swap hint and input,
 * using the eye icon's Tag to decide whether characters are masked.
 */
using System;
using System.Windows.Forms;
using Utils;

namespace commComponents
{
  public partial class LoginWizard : Form
  {
    public LoginWizard( Form owner )
    {
      Owner = owner;
      InitializeComponent();
      AfterInitializeComponent();
    }

    /// <summary>
    /// Without a stored recovery address, the recovery label's Click handler is removed so clicking
    /// does nothing, and the Tag stays null, which Leave treats as neither true nor false.
    /// </summary>
    private void AfterInitializeComponent()
    {
      this.SetResources();
      string address;
      if( WindowsRegistryWrapper.TryGetRecoveryAddress( out address ) )
      {
        CredentialsService.Address = this.emailAddressTextBox.Text = address;
        this.emailAddressTextBox.Enabled = false;
        this.passwordTextBox.Text = _resourceManager.GetString("PasswordHint");
        this.togglePasswordVisibilityPictureBox.Tag = false;
      }
      else
      {
        this.recoveryPasswordLabel.Click -= new System.EventHandler( this.recoveryPasswordLabel_Click );
      }
    }

    private void SetResources()
    {
      welcomeBackLabel.Text = _resourceManager.GetString("WelcomeBack");
      subtitleLabel.Text = _resourceManager.GetString("EnterCredentialsInfo");
      exitButton.Text = _resourceManager.GetString("Exit");
      recoveryPasswordLabel.Text = _resourceManager.GetString("RecoveryPassword");

      // The hint becomes the initial password text; PasswordTextBoxHasCustomValue compares against
      // this same string, case-sensitively, to tell it apart from user input.
      passwordTextBox.Text = _resourceManager.GetString("PasswordHint");
    }

    private void TogglePasswordVisibility()
    {
      if( (bool?)this.togglePasswordVisibilityPictureBox.Tag == null || (bool?)this.togglePasswordVisibilityPictureBox.Tag == false )
      {
        this.passwordTextBox.PasswordChar = '\0';
        this.togglePasswordVisibilityPictureBox.Tag = true;
        this.togglePasswordVisibilityPictureBox.BackgroundImage = Properties.Resources.view_16x;
      }
      else
      {
        this.passwordTextBox.PasswordChar = '*';
        this.togglePasswordVisibilityPictureBox.Tag = false;
        this.togglePasswordVisibilityPictureBox.BackgroundImage = Properties.Resources.hidden_16x;
      }
    }

    private void loginButton_Click( object sender, EventArgs e )
    {
      string mailAddress = emailAddressTextBox.Text;
      string password = passwordTextBox.Text;
      // On success _blockClosing is cleared before Close, or FormClosing would cancel the close;
      // on failure an error is shown and the form stays open.
      if( ApplicationSettings.AreValidCredentials( mailAddress, password ) )
      {
        _blockClosing = false;
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
        return;
      }

      var loginError = _resourceManager.GetString("LoginError", System.Threading.Thread.CurrentThread.CurrentUICulture);
      var belridorFileNotFoundCaption = _resourceManager.GetString("BelridorFileNotFound_caption", System.Threading.Thread.CurrentThread.CurrentUICulture);
      MessageBox.Show(this, loginError, belridorFileNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    private void recoveryPasswordLabel_Click( object sender, EventArgs e )
    {
      var captionText = _resourceManager.GetString("BelridorFileNotFound_caption", System.Threading.Thread.CurrentThread.CurrentUICulture);
      string errorMessage;
      // Address is the one copied from the registry in AfterInitializeComponent, since this
      // handler stays attached only when that lookup succeeded.
      if( CredentialsService.SendRecoveryPasswordRequest( CredentialsService.Address, isLogin: true, out errorMessage ) )
      {
        var recoveryPasswordMessage = _resourceManager.GetString("RecoveryPasswordMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);
        MessageBox.Show( this, recoveryPasswordMessage, captionText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
      }
      else
        MessageBox.Show( this, errorMessage, captionText, MessageBoxButtons.OK, MessageBoxIcon.Hand );
    }

    private void LoginWizard_FormClosing( object sender, FormClosingEventArgs e )
    {
      // Cancels every close request while the flag is still true.
      if( _blockClosing )
        e.Cancel = true;
    }

    private void exitButton_Click( object sender, EventArgs e )
    {
      // Cleared first because Close raises FormClosing, which would otherwise cancel it. The owner
      // ends the program once this dialog's loop has ended (Form1.ShowInterface): under mono an
      // Application.Exit from inside this loop ends only this loop.
      _blockClosing = false;
      Close();
    }

    private void togglePasswordVisibilityPictureBox_Click( object sender, EventArgs e )
    {
      TogglePasswordVisibility();
    }

    private void passwordTextBox_Enter( object sender, EventArgs e )
    {
      // Only a hint or a blank box is cleared; real input is kept. If the characters are shown
      // (Tag true), they are masked again so typing starts hidden.
      if( !PasswordTextBoxHasCustomValue )
      {
        passwordTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
        passwordTextBox.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                       0);
        passwordTextBox.Text = string.Empty;
        if( (bool?)this.togglePasswordVisibilityPictureBox.Tag == true )
          TogglePasswordVisibility();
      }
    }

    private void passwordTextBox_Leave( object sender, EventArgs e )
    {
      // An empty box gets the hint back in grey italics; with Tag false the toggle unmasks it so
      // the hint reads as words, while a null Tag leaves it masked.
      if( !PasswordTextBoxHasCustomValue )
      {
        passwordTextBox.ForeColor = System.Drawing.Color.FromArgb( 91, 92, 94 );
        passwordTextBox.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point,
                                                       0);
        passwordTextBox.Text = _resourceManager.GetString("PasswordHint");
        if( (bool?)this.togglePasswordVisibilityPictureBox.Tag == false )
          TogglePasswordVisibility();
      }
    }
  }
}
