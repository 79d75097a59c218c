/*
 * Asks for a password before authentication can be disabled, returning OK to the caller only once
 * WindowsRegistryWrapper accepts the typed password. The constructor builds the designer controls,
 * then sets the owner and the localized texts. The eye icon switches the password box between
 * masked and plain text, and the recovery link asks CredentialsService to send a recovery
 * password.
 */
using System;
using System.Windows.Forms;
using Utils;

namespace commComponents
{
  public partial class LoginDialog : Form
  {
    public LoginDialog( Form owner )
    {
      this.InitializeComponent();
      AfterInitializeComponent( owner );
    }

    /// <summary>
    /// DialogResult starts as Cancel, so any close other than an accepted password reports Cancel
    /// to the caller.
    /// </summary>
    private void AfterInitializeComponent( Form owner )
    {
      this.DialogResult = DialogResult.Cancel;
      this.Owner = owner;
      SetResources();
    }

    private void SetResources()
    {
      Text = _resourceManager.GetString("Warning");
      subtitleLabel.Text = _resourceManager.GetString("SubtitleLoginDialog");
      disableAuthenticationButton.Text = _resourceManager.GetString("DisableAuthentication");
    }

    private void togglePasswordVisibilityPictureBox_Click( object sender, EventArgs e )
    {
      TogglePasswordVisibility();
    }

    private void TogglePasswordVisibility()
    {
      // A null Tag, the state before the first click, counts as hidden; a PasswordChar of '\0'
      // turns masking off so the typed text shows.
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

    private void disableAuthenticationButton_Click( object sender, EventArgs e )
    {
      DialogResult dialogResult = default(DialogResult);
      // A wrong password shows Retry/Cancel, and neither answer equals OK, so the dialog stays
      // open either way and the user can type again.
      if( WindowsRegistryWrapper.IsValidPassword( this.passwordTextBox.Text ) )
        dialogResult = DialogResult.OK;
      else
      {
        var wrongPassword = _resourceManager.GetString("WrongPassword");
        var warningStr = _resourceManager.GetString("Warning");
        dialogResult = MessageBox.Show( this, wrongPassword , warningStr, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand );
      }

      if( dialogResult == DialogResult.OK )
      {
        this.DialogResult = dialogResult;
        Close();
      }
    }

    private void recoveryPasswordLabel_Click( object sender, EventArgs e )
    {
      var captionText = _resourceManager.GetString("BelridorFileNotFound_caption", System.Threading.Thread.CurrentThread.CurrentUICulture);
      string errorMessage;
      // The false argument sits where LoginWizard passes isLogin: true; on failure the service's
      // errorMessage is shown unchanged.
      if( CredentialsService.SendRecoveryPasswordRequest( CredentialsService.Address, false, out errorMessage ) )
      {
        var recoveryPasswordMessage = _resourceManager.GetString("RecoveryPasswordMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);
        MessageBox.Show( this, recoveryPasswordMessage , captionText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
      }
      else
        MessageBox.Show( this, errorMessage, captionText, MessageBoxButtons.OK, MessageBoxIcon.Hand );
    }
  }
}
