/*
 * Shows and edits the application's preferences in a tabbed WinForms dialog backed by the static
 * ApplicationSettings store. The public constructor builds the controls and records the project
 * path and the IsBrickBox flag. It then loads every control from ApplicationSettings and localizes
 * texts and combo items through a ResourceManager. The security tab runs its own sequence: a valid
 * address and password enable Send, CredentialsService mails a code, and typing the matching code
 * stores the credentials and locks the fields. The lock and password-visibility states live in
 * picture box Tag values, and a login is asked at most once per dialog to reopen the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using commComponents.Properties;
using System.Resources;
using System.Threading;
using System.Xml.XPath;
using Utils;

namespace commComponents
{
    /// <summary>
    /// Settings dialog. Values are read from ApplicationSettings when it is built and written back
    /// only by OK. The exceptions are the splitter percentage, written on each change, and the
    /// login credentials, stored when the confirmation code matches.
    /// </summary>
    public class SettingsForm : Form
    {
        /// <summary>
        /// Created fresh by each AfterInitializeComponent call. It carries the address, password
        /// and code of the current Send/confirm round, and IsValidConfirmationCode and the
        /// TextChanged handler compare the text boxes against it.
        /// </summary>
        private Utils.CredentialsService CredentialsService { get; set; }
        /// <summary>
        /// Assigned to Name by the private constructor once InitializeComponent has run.
        /// </summary>
        public const string SETTINGS_FORMS_NAME = "SettingsForm";
        public enum SettingsType
        {
            General,
            Project
        }

        /// <summary>
        /// Read only in AfterInitializeComponent. When IsBrickBox is false, a null or empty path
        /// leaves the splitter percentage control disabled.
        /// </summary>
        public string CurrentLoadedProjectFilePath { get; }
        /// <summary>
        /// True only while SetResources repopulates the combo boxes; handlers that show prompts
        /// return early while it is set.
        /// </summary>
        private bool _settingResources = false;
        /// <summary>
        /// Set once a LoginDialog returns OK; later unlocks in this dialog instance skip the login.
        /// </summary>
        private bool atLeastOneTimeHasBeenRequestePasswordForUnlock = false;

        /// <summary>
        /// SetResources assigns a new ToolTip to each of these six fields on every call. Each one
        /// binds a localized hint to one help picture box.
        /// </summary>
        private ToolTip _environmentToolTip;
        private ToolTip _secondaryWindowsToolTip;
        private ToolTip _projectManagerToolTip;
        private ToolTip _securityToolTip;
        private ToolTip _passwordSecurityToolTip;
        private ToolTip _translatorToolTip;
        private System.ComponentModel.IContainer components;
        private TabControl mainTabControl;
        private TabPage applicationSettingsTabPage;
        private TabPage projectSettingsTabPage;
        private Label onStartupOpenLabel;
        private ComboBox onStartUpOpenComboBox;
        private Button cancelButton;
        private Button okButton;
        private Label transparencyLabel;
        private CheckBox transparencyCheckBox;
        private Label startPositionLabel;
        private ComboBox startPositionComboBox;
        private PictureBox splitterDistanceHelpPictureBox;
        private PictureBox applicationWindowsHelpPictureBox;
        private PictureBox projectsManagerHelpPictureBox;
        private ComboBox takeScreenshotsWhenComboBox;
        private Label takeScreenshotWhenLabel;
        private Label displayScreenshotLabel;
        private CheckBox displayScreenshotsCheckBox;
        private ComboBox sortingOrderComboBox;
        private ComboBox orderByComboBox;
        private Label projectsDefaultSortingOrder;
        private Label projectsDefaultOrderBy;
        private NumericUpDown projectsAtATimeNumericUpDown;
        private Label projectsAtATimeLabel;
        private Label optimizeProjectsLoadingLabel;
        private CheckBox optimizeProjectsLoadingCheckBox;
        private Label rightPaneSplitterDistanceLabel;
        private NumericUpDown rightPanelSplitterDistanceNumericUpDown;
        private Label closeAddObjectWindowLabel;
        private CheckBox closeAddObjectWindowCheckBox;
        private GroupBox environmentGroupBox;
        private GroupBox secondaryWindowsGroupBox;
        private GroupBox projectsManagerGroupBox;
        private Label collapseTreeNodesLabel;
        private CheckBox collapseTreeNodesCheckBox;
        private Button resetAllSettingsButton;
        private ComboBox onImportComboBox;
        private Label onImportLabel;
        private TabPage securityTabPage;
        private GroupBox loginGroupBox;
        private PictureBox loginPictureBox;
        private CheckBox requiredAuthenticationCheckBox;
        private Label requiredAuthenticationLabel;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private PictureBox togglePasswordVisibilityPictureBox;
        private Label confirmationCodeLabel;
        private TextBox confirmationCodeTextBox;
        private Button sendMailButton;
        private Label autogeneratePasswordLabel;
        private Label passwordLabel;
        private PictureBox pictureBox2;
        private TextBox passwordTextBox;
        private Label emailAddressLabel;
        private PictureBox userEmailPictureBox;
        private TextBox emailAddressTextBox;
        private Label tempLabel;
        private PictureBox passwordPictureBox;
        private PictureBox editDataPictureBox;
        private GroupBox translatorGroupBox;
        private PictureBox translatorHelpPictureBox;
        private Label translatorLabel;
        private CheckBox translatorCheckBox;
        private TabPage autoSaveTabPage;
        private GroupBox groupBoxAutosave;
        private NumericUpDown numericUpDownAutosaveTime;
        private Label labelAutosaveTime;
        private Label labelAutosave;
        private CheckBox checkBoxAutosave;
        private ComboBox comboBoxAutosaveTarget;
        private Label labelAutosaveTarget;
        private PictureBox pictureBox1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private ComboBox propertyOrderComboBox;
        private Label propertyOrderLabel;
        private CheckBox selectNodesCheckBox;
        private Label selectNodesLabel;
        private FlowLayoutPanel flowLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel3;
        private FlowLayoutPanel flowLayoutPanel4;
        /// <summary>
        /// When true, several controls are disabled and some handlers are not attached.
        /// </summary>
        private bool IsBrickBox { get; }

        /// <summary>
        /// Resolves the localized strings by key for SetResources and the message boxes. It is
        /// separate from the ComponentResourceManager in InitializeComponent, which supplies the
        /// designer layout and the initial combo items.
        /// </summary>
        readonly ResourceManager _resourceManager = new ResourceManager(typeof(commComponents.Resources.strings));

        /// <summary>
        /// The public constructor chains here, so InitializeComponent always runs before either
        /// property is assigned.
        /// </summary>
        private SettingsForm()
        {
            // Creates and lays out every control. Nothing in this class may touch a control before
            // this call.
            InitializeComponent();

            Name = SETTINGS_FORMS_NAME;

        }

        /// <summary>
        /// The chained constructor runs InitializeComponent first. The two properties are then
        /// assigned before AfterInitializeComponent, which reads both, so this order must stay.
        /// </summary>
        public SettingsForm(string currentLoadedProjectFilePath, bool isBrickBox) : this()
        {
            CurrentLoadedProjectFilePath = currentLoadedProjectFilePath;
            IsBrickBox = isBrickBox;

            // Passing true also localizes the texts. The reset path passes false because the texts
            // are already in place by then.
            AfterInitializeComponent(true);
        }

        /// <summary>
        /// Copies the stored settings into the controls. Combo indexes come straight from the enum
        /// values, so each value must be a valid index into its box. A NumericUpDown throws
        /// ArgumentOutOfRangeException when Value falls outside its range, which the designer sets
        /// to 25–80 for the splitter percentage, at least 15 for projects at a time, and 15–3600
        /// for the autosave time. When IsBrickBox is true the splitter control stays disabled and
        /// its change handler is never attached. Also runs after a reset, to show the reset values;
        /// setResources (the constructor's call) then fills the texts from the string resources.
        /// </summary>
        private void AfterInitializeComponent(bool setResources)
        {
            #region Environment group box

            onStartUpOpenComboBox.SelectedIndex = (int)ApplicationSettings.GetStartUpOpenSetting();
            onStartUpOpenComboBox.SelectedValueChanged += onStartUpOpenComboBox_SelectedValueChanged;

            int splitterDistancePercentage;
            rightPanelSplitterDistanceNumericUpDown.Value = ApplicationSettings.GetRightPanelSplitterDistancePercentage(out splitterDistancePercentage);
            if (!IsBrickBox)
            {
                rightPanelSplitterDistanceNumericUpDown.Enabled = !string.IsNullOrEmpty(CurrentLoadedProjectFilePath);
                rightPanelSplitterDistanceNumericUpDown.ValueChanged += rightPanelSplitterDistanceNumericUpDown_ValueChanged;
            }
            else
                rightPanelSplitterDistanceNumericUpDown.Enabled = false;


            if (IsBrickBox)
                collapseTreeNodesCheckBox.Enabled = false;
            collapseTreeNodesCheckBox.Checked = ApplicationSettings.GetCollapseTreeNodesAfterSelection();

            selectNodesCheckBox.Checked = ApplicationSettings.GetSelectNodesOnExpand();
            #endregion

            #region Secondary windows group box

            optimizeProjectsLoadingCheckBox.Checked = ApplicationSettings.GetOptimizeProjectsLoadingStatus();
            optimizeProjectsLoadingCheckBox.Click += optimizeProjectsLoadingCheckBox_Click;

            projectsAtATimeNumericUpDown.Value = ApplicationSettings.GetAmountOfLoadingProjects();
            projectsAtATimeNumericUpDown.Enabled = optimizeProjectsLoadingCheckBox.Checked;

            orderByComboBox.SelectedIndex = (int)ApplicationSettings.GetCustomOrderBy();
            sortingOrderComboBox.SelectedIndex = (int)ApplicationSettings.GetCustomSortingOrder();
            if (IsBrickBox)
                displayScreenshotsCheckBox.Enabled = false;
            displayScreenshotsCheckBox.Checked = ApplicationSettings.GetDislayScreenshotsStatus();
            if (IsBrickBox)
                takeScreenshotsWhenComboBox.Enabled = false;
            takeScreenshotsWhenComboBox.SelectedIndex = (int)ApplicationSettings.GetTakeScreenshotsWhen();

            #endregion

            #region Security group box

            requiredAuthenticationCheckBox.Checked = ApplicationSettings.GetStartupAuthentication();
            requiredAuthenticationCheckBox.Click += requiredAuthenticationCheckBox_Click;
            CredentialsService = new CredentialsService();
            string addr, password;
            if (ApplicationSettings.HasStartupCredentialsSettingsSet() &&
                ApplicationSettings.TryGetStartupCredentials(out addr, out password))
            {
                CredentialsService.Address = emailAddressTextBox.Text = addr;
                CredentialsService.Password = passwordTextBox.Text = password;
                ToggleAuthenticationDataEdit();
            }

            #endregion

            transparencyCheckBox.Checked = ApplicationSettings.GetTransparentOnLostFocus();
            startPositionComboBox.SelectedIndex = (int)ApplicationSettings.GetStartPosition();
            if (IsBrickBox)
                closeAddObjectWindowCheckBox.Enabled = false;
            closeAddObjectWindowCheckBox.Checked = ApplicationSettings.GetCloseAddObjectWindowOnDoubleClick();

            onImportComboBox.SelectedIndex = (int)ApplicationSettings.GetOnImportAction();
            propertyOrderComboBox.SelectedIndex = (int)ApplicationSettings.GetPropertyOrder();

            if (IsBrickBox)
                translatorCheckBox.Enabled = false;
            translatorCheckBox.Checked = ApplicationSettings.GetPromptStatusForRenameTranslatedLabel();

            checkBoxAutosave.Checked = ApplicationSettings.GetAutoSaveStatus();
            comboBoxAutosaveTarget.SelectedIndex = (int)ApplicationSettings.GetAutoSaveTarget();
            numericUpDownAutosaveTime.Value = ApplicationSettings.GetAutoSaveTime();

            if (setResources)
                SetResources();
        }

        /// <summary>
        /// Rebuilds every combo box's items from the string resources in the current UI culture.
        /// Each box saves SelectedIndex before Items.Clear, which drops it to -1, and sets it again
        /// once the items are re-added, so the items must keep the count and order of the enum
        /// behind them. _settingResources is raised first so the SelectedValueChanged fired by the
        /// clear and the restore does not show the performance prompt.
        /// </summary>
        public void SetResources()
        {
            _settingResources = true;

            #region Applications settings
            // ResourceManager.GetString returns null for a key that no culture defines. Here that
            // would leave the caption empty rather than throw.
            Text = _resourceManager.GetString("Settings", Thread.CurrentThread.CurrentUICulture);

            applicationSettingsTabPage.Text = _resourceManager.GetString("ApplicationSettings", Thread.CurrentThread.CurrentUICulture);
            projectSettingsTabPage.Text = _resourceManager.GetString("AllProjectSettings", Thread.CurrentThread.CurrentUICulture);

            environmentGroupBox.Text = "   " + _resourceManager.GetString("General", Thread.CurrentThread.CurrentUICulture);
            onStartupOpenLabel.Text = _resourceManager.GetString("OnStartupOpen", Thread.CurrentThread.CurrentUICulture);
            // On the first call this is the index AfterInitializeComponent just set from the
            // stored enum. After a culture change, it is whatever the user last picked.
            var currentIndex = onStartUpOpenComboBox.SelectedIndex;
            onStartUpOpenComboBox.Items.Clear();
            // Index 0 is the empty environment and index 1 is the last project. Index 1 must equal
            // OnStartupOpen.LastOpenProject for the prompt in
            // onStartUpOpenComboBox_SelectedValueChanged to match.
            onStartUpOpenComboBox.Items.Add(_resourceManager.GetString("EmptyEnvironment", Thread.CurrentThread.CurrentUICulture));
            onStartUpOpenComboBox.Items.Add(_resourceManager.GetString("LastProjectOpen", Thread.CurrentThread.CurrentUICulture));
            // Restoring a LastProjectOpen selection here would otherwise show the prompt; the
            // _settingResources guard in the handler stops it.
            onStartUpOpenComboBox.SelectedIndex = currentIndex;

            rightPaneSplitterDistanceLabel.Text = _resourceManager.GetString("RightPanelSplitterDistance", Thread.CurrentThread.CurrentUICulture);

            // The previous ToolTip is emptied before it is replaced, so its text no longer shows
            // on the picture box.
            if (_environmentToolTip != null)
                _environmentToolTip.RemoveAll();

            // The hint text is read in the current UI culture, so calling SetResources after a
            // culture switch rebinds it in the new language.
            _environmentToolTip = new ToolTip();
            _environmentToolTip.SetToolTip(splitterDistanceHelpPictureBox, _resourceManager.GetString("SplitterDistanceHint", Thread.CurrentThread.CurrentUICulture));

            secondaryWindowsGroupBox.Text = "   " + _resourceManager.GetString("SecondaryWindows", Thread.CurrentThread.CurrentUICulture);
            if (_secondaryWindowsToolTip != null)
                _secondaryWindowsToolTip.RemoveAll();
            _secondaryWindowsToolTip = new ToolTip();
            _secondaryWindowsToolTip.SetToolTip(applicationWindowsHelpPictureBox, _resourceManager.GetString("SecondaryWindowsHint", Thread.CurrentThread.CurrentUICulture));

            transparencyLabel.Text = _resourceManager.GetString("TransparentOnLostFocus", Thread.CurrentThread.CurrentUICulture);
            startPositionLabel.Text = _resourceManager.GetString("DefaultStartPosition", Thread.CurrentThread.CurrentUICulture);
            // Index 0 means remember location and index 1 means always center. okButton_Click
            // casts this index straight to ApplicationSettings.StartPosition.
            currentIndex = startPositionComboBox.SelectedIndex;
            startPositionComboBox.Items.Clear();
            startPositionComboBox.Items.Add(_resourceManager.GetString("RememberLocation", Thread.CurrentThread.CurrentUICulture));
            startPositionComboBox.Items.Add(_resourceManager.GetString("AlwaysCenterScreen", Thread.CurrentThread.CurrentUICulture));
            startPositionComboBox.SelectedIndex = currentIndex;

            closeAddObjectWindowLabel.Text = _resourceManager.GetString("CloseAddObjectDoubleClick", Thread.CurrentThread.CurrentUICulture);

            projectsManagerGroupBox.Text = "    " + _resourceManager.GetString("ProjectsManager", Thread.CurrentThread.CurrentUICulture);
            projectsAtATimeLabel.Text = _resourceManager.GetString("LoadProjectsAtTime", Thread.CurrentThread.CurrentUICulture);
            projectsDefaultOrderBy.Text = _resourceManager.GetString("AlwaysOrderBy", Thread.CurrentThread.CurrentUICulture);
            // Three items, so a stored OrderBy value of 2 selects the last-update entry. Adding or
            // reordering items here shifts what okButton_Click writes.
            currentIndex = orderByComboBox.SelectedIndex;
            orderByComboBox.Items.Clear();
            orderByComboBox.Items.Add(_resourceManager.GetString("Name", Thread.CurrentThread.CurrentUICulture));
            orderByComboBox.Items.Add(_resourceManager.GetString("Comment", Thread.CurrentThread.CurrentUICulture));
            orderByComboBox.Items.Add(_resourceManager.GetString("LastUpdate", Thread.CurrentThread.CurrentUICulture));
            orderByComboBox.SelectedIndex = currentIndex;

            projectsDefaultSortingOrder.Text = _resourceManager.GetString("AlwaysSortBy", Thread.CurrentThread.CurrentUICulture);
            // Index 0 is ascending and index 1 is descending, in the order of
            // ApplicationSettings.SortingOrder as cast in okButton_Click.
            currentIndex = sortingOrderComboBox.SelectedIndex;
            sortingOrderComboBox.Items.Clear();
            sortingOrderComboBox.Items.Add(_resourceManager.GetString("Ascending", Thread.CurrentThread.CurrentUICulture));
            sortingOrderComboBox.Items.Add(_resourceManager.GetString("Descending", Thread.CurrentThread.CurrentUICulture));
            sortingOrderComboBox.SelectedIndex = currentIndex;

            displayScreenshotLabel.Text = _resourceManager.GetString("DisplayScreenshots", Thread.CurrentThread.CurrentUICulture);
            takeScreenshotWhenLabel.Text = _resourceManager.GetString("TakeScreenshotsWhen", Thread.CurrentThread.CurrentUICulture);
            optimizeProjectsLoadingLabel.Text = _resourceManager.GetString("OptimizeProjectLoading", Thread.CurrentThread.CurrentUICulture);
            if (_projectManagerToolTip != null)
                _projectManagerToolTip.RemoveAll();
            _projectManagerToolTip = new ToolTip();
            _projectManagerToolTip.SetToolTip(projectsManagerHelpPictureBox, _resourceManager.GetString("ProjectManagerToolTip", Thread.CurrentThread.CurrentUICulture));
            // Index 0 means on close and index 1 means on save, cast to
            // ApplicationSettings.TakeScreenshotsWhen in okButton_Click.
            currentIndex = takeScreenshotsWhenComboBox.SelectedIndex;
            takeScreenshotsWhenComboBox.Items.Clear();
            takeScreenshotsWhenComboBox.Items.Add(_resourceManager.GetString("CloseProject", Thread.CurrentThread.CurrentUICulture));
            takeScreenshotsWhenComboBox.Items.Add(_resourceManager.GetString("SaveProject", Thread.CurrentThread.CurrentUICulture));
            takeScreenshotsWhenComboBox.SelectedIndex = currentIndex;

            onImportLabel.Text = _resourceManager.GetString("OnTupClick", Thread.CurrentThread.CurrentUICulture);
            // Index 0 always creates a new project and index 1 opens an existing one. The order
            // must match ApplicationSettings.OnImport.
            currentIndex = onImportComboBox.SelectedIndex;
            onImportComboBox.Items.Clear();
            onImportComboBox.Items.Add(_resourceManager.GetString("AlwaysAsNewProject", Thread.CurrentThread.CurrentUICulture));
            onImportComboBox.Items.Add(_resourceManager.GetString("OpenIfAlreadyExist", Thread.CurrentThread.CurrentUICulture));
            onImportComboBox.SelectedIndex = currentIndex;

            // translator
            _translatorToolTip = new ToolTip();
            _translatorToolTip.SetToolTip(translatorHelpPictureBox, _resourceManager.GetString("TranslatorHint", Thread.CurrentThread.CurrentUICulture));
            translatorLabel.Text = _resourceManager.GetString("TranslatorPrompt", Thread.CurrentThread.CurrentUICulture);

            // security
            if (_securityToolTip != null)
                _securityToolTip.RemoveAll();
            _securityToolTip = new ToolTip();
            _securityToolTip.SetToolTip(loginPictureBox, _resourceManager.GetString("SecurityHint", Thread.CurrentThread.CurrentUICulture));
            // The security tab's labels and button text are reset here. The typed address,
            // password and code are left untouched.
            requiredAuthenticationLabel.Text = _resourceManager.GetString("OnStartupAuthenticationRequired", Thread.CurrentThread.CurrentUICulture);
            emailAddressLabel.Text = _resourceManager.GetString("EnterEmail", Thread.CurrentThread.CurrentUICulture);
            passwordLabel.Text = _resourceManager.GetString("EnterPassword", Thread.CurrentThread.CurrentUICulture);
            autogeneratePasswordLabel.Text = _resourceManager.GetString("AutogeneratePassword", Thread.CurrentThread.CurrentUICulture);
            sendMailButton.Text = _resourceManager.GetString("SendCode", Thread.CurrentThread.CurrentUICulture);
            confirmationCodeLabel.Text = _resourceManager.GetString("InputConfirmationCode", Thread.CurrentThread.CurrentUICulture);
            securityTabPage.Text = _resourceManager.GetString("Security", Thread.CurrentThread.CurrentUICulture);
            if (_passwordSecurityToolTip != null)
                _passwordSecurityToolTip.RemoveAll();
            _passwordSecurityToolTip = new ToolTip();
            _passwordSecurityToolTip.SetToolTip(passwordPictureBox, _resourceManager.GetString("PasswordPolicy", Thread.CurrentThread.CurrentUICulture));
            #endregion

            // reset settings button
            resetAllSettingsButton.Text = _resourceManager.GetString("ResetAllSettings", Thread.CurrentThread.CurrentUICulture);

            // propertyOrderComboBox and comboBoxAutosaveTarget are not rebuilt above. They keep
            // the items InitializeComponent loaded for the culture active when the form was built.
            // Once this flag is lowered, a user change to the start-up box prompts again.
            _settingResources = false;
        }

        /// <summary>
        /// Lets the owner enable or disable the splitter control after the form is built.
        /// </summary>
        public void SetRightPanelDistanceNumericUpDown(bool status)
        {
            // Only Enabled changes here. The ValueChanged handler stays as
            // AfterInitializeComponent left it, so when IsBrickBox is true an enabled box changes
            // the stored value only through OK.
            rightPanelSplitterDistanceNumericUpDown.Enabled = status;
        }

        /// <summary>
        /// Click is raised after the check state flips, so Checked is the new value here.
        /// </summary>
        private void optimizeProjectsLoadingCheckBox_Click(object sender, EventArgs e)
        {
            if (_settingResources)
                return;

            // Keeps the same coupling AfterInitializeComponent sets at load: the
            // projects-at-a-time count is editable only while optimized loading is on.
            projectsAtATimeNumericUpDown.Enabled = optimizeProjectsLoadingCheckBox.Checked;

            // The performance warning appears only when optimization is switched off. Switching it
            // on is silent.
            if (!optimizeProjectsLoadingCheckBox.Checked)
            {
                var mess = _resourceManager.GetString("PerformanceMessage", Thread.CurrentThread.CurrentUICulture);
                // Every message box in this form except the reset notice takes its caption from
                // this same key.
                var caption = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

                MessageBox.Show(this, mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private bool IsValidEmailAddress(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;

            if (!text.Contains("@"))
                return false;

            // Spaces are rejected here; the Leave handler removes them from the box.
            if (text.Contains(" "))
                return false;

            var indexOfAt = text.IndexOf("@");
            // Requires at least one character after the first "@". For example, "ab@" has Length -
            // 1 = 2, which equals indexOfAt 2, so it returns false.
            if ((text.Length - 1) > indexOfAt)
            {
                var afterAt = text.Substring(indexOfAt + 1);
                if (!afterAt.Contains("."))
                    return false;

                // The first dot after "@" must not be that part's last character, so at least one
                // character follows it.
                return afterAt.IndexOf(".") < (afterAt.Length - 1);
            }

            return false;
        }

        /// <summary>
        /// Wraps the text in a throwaway UserObj with id 0 and compares it against an empty user
        /// list. Only the boolean result is used, and the out value is discarded.
        /// </summary>
        private bool IsValidPassword(string text)
        {
            return PasswordManager.IsSafePassword(new UserObj(0, string.Empty) { cloud_password = text }, new UserObj[0], out _);
        }

        /// <summary>
        /// Besides checking, this strips spaces from the code box, marks the code as validated and
        /// stores the address and password held by CredentialsService. The result is the outcome of
        /// that store, so a matching code still returns false if the store fails. The handler is
        /// detached while Text is rewritten so the rewrite does not re-enter this check.
        /// </summary>
        private bool IsValidConfirmationCode(string text)
        {
            // The check reads the box directly, while the comparison below uses the text argument,
            // which the caller read before this removal.
            if (confirmationCodeTextBox.Text.Contains(" "))
            { 
                //avoiding further triggers of TextChanged event
                //since we clear the code from empty spaces
                confirmationCodeTextBox.TextChanged -= AuthenticationTextBoxes_TextChanged;
                // The caret steps back one place for the space just typed. A space typed after
                // three characters leaves SelectionStart at 4; after removal it is put at 3. At 0
                // it is left where the text box puts it.
                var currentStartingIndex = confirmationCodeTextBox.SelectionStart;
                confirmationCodeTextBox.Text = confirmationCodeTextBox.Text.Replace(" ", string.Empty);
                if (currentStartingIndex - 1 > -1)
                    confirmationCodeTextBox.SelectionStart = currentStartingIndex - 1;
                // Reattached only after the caret is placed, so the Text rewrite and the caret
                // move raise no nested validation.
                confirmationCodeTextBox.TextChanged += AuthenticationTextBoxes_TextChanged;
            }

            // Exact, case-sensitive comparison; the text box never yields null.
            if (CredentialsService.ConfirimationCode == text)
            {
                // Set before the store is attempted, so it stays true even when
                // SetLoginCredentials returns false.
                CredentialsService.HasBeenConfirmationCodeValidated = true;
                // These are the values the mail was sent for, taken when Send was clicked, not
                // necessarily what the text boxes hold now.
                return ApplicationSettings.SetLoginCredentials(CredentialsService.Address, CredentialsService.Password);
            }
            // A mismatch stores nothing. The caller then shows the warning icon for the code.
            return false;
        }

        /// <summary>
        /// editDataPictureBox.Tag holds the lock state: true means the address and password are
        /// locked, null or false means editable. Locking hides a visible password and detaches the
        /// visibility and autogenerate click handlers; unlocking attaches them again. The designer
        /// attaches both at start, so calls must alternate from that state or the handlers would be
        /// attached twice.
        /// </summary>
        private void ToggleAuthenticationDataEdit()
        {
            // This form only ever assigns bool values to Tag, so the unboxing cast cannot meet
            // another type.
            if (editDataPictureBox.Tag == null || (bool)editDataPictureBox.Tag == false)
            {
                emailAddressTextBox.Enabled = false;
                passwordTextBox.Enabled = false;
                // The nullable cast lets an unset Tag count as not visible.
                if ((bool?)togglePasswordVisibilityPictureBox.Tag == true)
                    TogglePasswordVisibility();
                // Detached so the eye icon does nothing while the fields are locked. Unlocking
                // reattaches it once.
                togglePasswordVisibilityPictureBox.Click -= togglePasswordVisibilityPictureBox_Click;
                // Unlocking does not re-enable Send. The next TextChanged on the address or
                // password box decides that again.
                sendMailButton.Enabled = false;
                editDataPictureBox.BackgroundImage = Properties.Resources._16px_lock;
                // Paired with the += in the unlock branch, so the autogenerate link stays inert
                // while locked.
                autogeneratePasswordLabel.Click -= autogeneratePasswordLabel_Click;
                editDataPictureBox.Tag = true;
            }
            else
            { 
                emailAddressTextBox.Enabled = true;
                passwordTextBox.Enabled = true;
                // Records the hidden state. The lock branch has already masked a visible password
                // before locking.
                togglePasswordVisibilityPictureBox.Tag = false;
                // Reattached here because the lock branch removed it. Two unlocks in a row would
                // leave it attached twice.
                togglePasswordVisibilityPictureBox.Click += togglePasswordVisibilityPictureBox_Click;
                editDataPictureBox.BackgroundImage = Properties.Resources._16px_unlock;
                autogeneratePasswordLabel.Click += autogeneratePasswordLabel_Click;
                editDataPictureBox.Tag = false;

            }
        }

        /// <summary>
        /// togglePasswordVisibilityPictureBox.Tag true means the password is shown; '\0' turns the
        /// mask off, and a null Tag counts as hidden.
        /// </summary>
        private void TogglePasswordVisibility()
        {
            // A null Tag, before any toggle, is treated as hidden, so the first click reveals the
            // password.
            if (togglePasswordVisibilityPictureBox.Tag == null || (bool)togglePasswordVisibilityPictureBox.Tag == false)
            {
                passwordTextBox.PasswordChar = '\0';
                togglePasswordVisibilityPictureBox.Tag = true;
                togglePasswordVisibilityPictureBox.BackgroundImage = Properties.Resources.view_16x;
            }
            else {
                // Masks the text again and puts back the hidden-eye icon that InitializeComponent
                // starts with.
                passwordTextBox.PasswordChar = '*';
                togglePasswordVisibilityPictureBox.Tag = false;
                togglePasswordVisibilityPictureBox.BackgroundImage = Properties.Resources.hidden_16x;
            }
        }

        /// <summary>
        /// Checked already holds the new state when Click is raised. With stored credentials,
        /// checking locks the fields if they are open, and unchecking asks for the login once per
        /// dialog, re-checking the box if the login is cancelled. Without stored credentials the
        /// box is forced back to unchecked and a message asks for them to be configured.
        /// </summary>
        private void requiredAuthenticationCheckBox_Click(object sender, EventArgs e)
        {
            // The test is on stored settings, not on the text boxes. Credentials typed but not yet
            // confirmed count as absent.
            if (ApplicationSettings.HasStartupCredentialsSettingsSet())
            {
                if (requiredAuthenticationCheckBox.Checked)
                {
                    // Only an explicit false matches; a null Tag, before any toggle, leaves the
                    // fields as they are.
                    if ((bool?)editDataPictureBox.Tag == false)
                        ToggleAuthenticationDataEdit();
                }
                else if (!atLeastOneTimeHasBeenRequestePasswordForUnlock)
                {
                    // The login is owned by this form. Cancelling it leaves the unlock flag false,
                    // so the next attempt asks again.
                    var loginForm = new LoginDialog(this);
                    if (loginForm.ShowDialog() == DialogResult.OK)
                        atLeastOneTimeHasBeenRequestePasswordForUnlock = true;
                    else
                        requiredAuthenticationCheckBox.Checked = true;
                }
            }
            else
            {
                if (requiredAuthenticationCheckBox.Checked)
                {
                    // The handler is detached around the forced uncheck, so this reset of Checked
                    // cannot run the branch again.
                    requiredAuthenticationCheckBox.Click -= requiredAuthenticationCheckBox_Click;
                    requiredAuthenticationCheckBox.Checked = false;
                    requiredAuthenticationCheckBox.Click += requiredAuthenticationCheckBox_Click;
                }
                // Reached on both check and uncheck when no credentials are stored, so any click
                // shows this error.
                var mess = _resourceManager.GetString("ConfigurePassword", Thread.CurrentThread.CurrentUICulture);
                var caption = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

                var dialogResult = MessageBox.Show(this, mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by the e-mail, password and code boxes. For the first two it refreshes the status
        /// icons and enables Send only when both pass and at least one differs from the pair
        /// CredentialsService already holds, so the same pair cannot be sent twice in a row. For
        /// the code box, a match has already stored the credentials inside IsValidConfirmationCode
        /// before the fields are compared below.
        /// </summary>
        private void AuthenticationTextBoxes_TextChanged(object sender, EventArgs e)
        {
            // pictureBox4 shows the address status, pictureBox2 shows the password status and
            // pictureBox5 shows the code status. Both address and password are re-checked
            // whichever of the two boxes changed.
            if (sender == emailAddressTextBox || sender == passwordTextBox)
            {
                var statusEmail = IsValidEmailAddress(emailAddressTextBox.Text);
                var statusPassword = IsValidPassword(passwordTextBox.Text);
                if (statusEmail)
                    pictureBox4.BackgroundImage = Properties.Resources.StatusOK_16x;
                else
                    pictureBox4.BackgroundImage = Properties.Resources.StatusWarning_16x;

                if (statusPassword)
                    pictureBox2.BackgroundImage = Properties.Resources.StatusOK_16x;
                else
                    pictureBox2.BackgroundImage = Properties.Resources.StatusWarning_16x;

                var statusSendMail = statusEmail && statusPassword;
                if (statusSendMail)
                    statusSendMail = emailAddressTextBox.Text != CredentialsService.Address || passwordTextBox.Text != CredentialsService.Password;
                sendMailButton.Enabled = statusSendMail;
                // The code icon turns to warning only when a send is possible and no code is
                // typed. Otherwise it keeps its last image.
                if (sendMailButton.Enabled && string.IsNullOrEmpty(confirmationCodeTextBox.Text))
                    pictureBox5.BackgroundImage = Properties.Resources.StatusWarning_16x;
            }
            else if(IsValidConfirmationCode(confirmationCodeTextBox.Text))
            {
                // The OK icon is set before the field comparison, so it stays even when the
                // mismatch error below returns early.
                pictureBox5.BackgroundImage = Properties.Resources.StatusOK_16x;
                // Reached when the boxes were edited after the code was sent. The stored
                // credentials are still the ones the code was sent for, and the fields stay
                // unlocked.
                if (emailAddressTextBox.Text != CredentialsService.Address || CredentialsService.Password != passwordTextBox.Text)
                {
                    var mess = _resourceManager.GetString("ChangedCredentialsError", Thread.CurrentThread.CurrentUICulture);
                    var caption = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

                    MessageBox.Show(this, mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Locks the fields and the code box, so any further change needs the lock opened
                // first.
                ToggleAuthenticationDataEdit();
                // The code box reopens only when a later Send succeeds.
                confirmationCodeTextBox.Enabled = false;

                var mess2 = _resourceManager.GetString("CredentialsConfirmed", Thread.CurrentThread.CurrentUICulture);
                var caption2 = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

                MessageBox.Show(this, mess2, caption2, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                pictureBox5.BackgroundImage = Properties.Resources.StatusWarning_16x;
        }

        private void autogeneratePasswordLabel_Click(object sender, EventArgs e)
        {
            // PasswordManager produces the value. The checks happen afterwards through
            // TextChanged.
            var passwordGenerated = PasswordManager.AutoGenerate();
            // Assigning Text raises TextChanged, which re-rates the password and may enable Send.
            passwordTextBox.Text = passwordGenerated;
        }

        /// <summary>
        /// NotifyExpired is called before the new address and password are stored. The code box is
        /// enabled only after the request succeeds; on failure the error text from the request is
        /// shown as it is.
        /// </summary>
        private void sendMailButton_Click(object sender, EventArgs e)
        {
            CredentialsService.NotifyExpired();
            // The pair is captured from the boxes at this moment. Later edits to the boxes do not
            // change what a confirmed code stores.
            CredentialsService.Address = emailAddressTextBox.Text;
            CredentialsService.Password = passwordTextBox.Text;
            var mailSubject = _resourceManager.GetString("AuthenticationMailSubject", Thread.CurrentThread.CurrentUICulture);
            var caption = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

            // On failure the error string from the request is shown as the message, and the code
            // box stays as it was.
            if (CredentialsService.SendConfirmationCodeRequest(CredentialsService.Address, CredentialsService.Password, mailSubject, out string error))
            { 
                // The typed address is passed as the only format argument of the localized
                // message.
                var mess = string.Format(_resourceManager.GetString("AuthenticationCodeSent", Thread.CurrentThread.CurrentUICulture), emailAddressTextBox.Text);

                MessageBox.Show(this, mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                confirmationCodeTextBox.Enabled = true;
            }
            else
                MessageBox.Show(this, error, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        /// <summary>
        /// Assigning Text raises TextChanged, so the cleaned address is validated again.
        /// </summary>
        private void emailAddressTextBox_Leave(object sender, EventArgs e)
        {
            emailAddressTextBox.Text = emailAddressTextBox.Text.Replace(" ", string.Empty);
        }

        /// <summary>
        /// An empty box shows no error, so leaving it before a code arrives is silent.
        /// </summary>
        private void confirmationCodeTextBox_Leave(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(confirmationCodeTextBox.Text))
                return;
            // A non-empty entry that differs from the service's current code, including one typed
            // before any Send, shows the error on leaving.
            if (CredentialsService.ConfirimationCode != confirmationCodeTextBox.Text)
            {
                var mess = _resourceManager.GetString("WrongCredentials", Thread.CurrentThread.CurrentUICulture);
                var caption = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

                MessageBox.Show(this, mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Attached in InitializeComponent and detached or reattached by
        /// ToggleAuthenticationDataEdit with the lock.
        /// </summary>
        private void togglePasswordVisibilityPictureBox_Click(object sender, EventArgs e)
        {
            TogglePasswordVisibility();
        }

        /// <summary>
        /// Opening the lock asks for the login once per dialog, and only when credentials are
        /// stored; closing it never asks.
        /// </summary>
        private void editDataPictureBox_Click(object sender, EventArgs e)
        {
            // Tag true means locked, so this branch is an attempt to unlock. False or null means
            // the click will lock.
            if ((bool?)editDataPictureBox.Tag == true)
            {
                // A login that already succeeded in this dialog, either here or from the
                // authentication check box, unlocks without asking again.
                if (atLeastOneTimeHasBeenRequestePasswordForUnlock)
                    ToggleAuthenticationDataEdit();
                else if(ApplicationSettings.HasStartupCredentialsSettingsSet())
                {
                    var loginForm = new LoginDialog(this);
                    if (loginForm.ShowDialog() == DialogResult.OK)
                    {
                        atLeastOneTimeHasBeenRequestePasswordForUnlock = true;
                        ToggleAuthenticationDataEdit();
                    }
                }
                else
                    ToggleAuthenticationDataEdit();
            }
            else
                ToggleAuthenticationDataEdit();
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Compares the index with the enum value, so item order must match
        /// ApplicationSettings.OnStartupOpen.
        /// </summary>
        private void onStartUpOpenComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Clear and restore in SetResources raise this event. The guard stops both from
            // showing the prompt.
            if (_settingResources)
                return;

            if (onStartUpOpenComboBox.SelectedIndex == (int)ApplicationSettings.OnStartupOpen.LastOpenProject)
            {
                var mess = _resourceManager.GetString("PerformanceMessage", Thread.CurrentThread.CurrentUICulture);
                var caption = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

                MessageBox.Show(this, mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes the percentage at once on every change, so Cancel does not undo it. Attached only
        /// when IsBrickBox is false.
        /// </summary>
        private void rightPanelSplitterDistanceNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Each step is written separately. Clicking the arrow from 60 up to 62 makes two
            // writes, and OK writes the final value once more.
            ApplicationSettings.SetRightPanelSplitterDistancePercentage(rightPanelSplitterDistanceNumericUpDown.Value);
        }

        /// <summary>
        /// When login at startup is required, the reset also needs a successful LoginDialog. After
        /// a successful reset the controls are reloaded and the form closes without going through
        /// OK, so no control values are written back.
        /// </summary>
        private void resetAllSettingsButton_Click(object sender, EventArgs e)
        {
            // First confirmation. Choosing No ends the method without touching anything.
            var mess = _resourceManager.GetString("RequestResetSettings", Thread.CurrentThread.CurrentUICulture);
            var caption = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

            DialogResult dialogResult;
            dialogResult = MessageBox.Show(this, mess, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (dialogResult == DialogResult.Yes)
            {
                // This reads the check box as it stands in the dialog, not the stored setting. If
                // it was unchecked here first, no login is asked.
                if (requiredAuthenticationCheckBox.Checked)
                {
                    var loginDialog = new LoginDialog(this);
                    if (loginDialog.ShowDialog() == DialogResult.OK)
                        dialogResult = DialogResult.Yes;
                    else
                        dialogResult = DialogResult.No;
                }
                // The short circuit means TryResetAllSettings runs only after both confirmations.
                // When it returns false, nothing is shown and the dialog stays open.
                if(dialogResult == DialogResult.Yes && ApplicationSettings.TryResetAllSettings())
                { 
                    // Reloads the controls from the reset store without re-localizing.
                    // AfterInitializeComponent subscribes its handlers with += again on this call
                    // and creates a new CredentialsService, and the form closes right after.
                    AfterInitializeComponent(false);
                
                    var mess2 = _resourceManager.GetString("ResetAllSettingsMessage", Thread.CurrentThread.CurrentUICulture);

                    DialogResult dialogResult2 =
                                MessageBox.Show(this, mess2, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Closes without the OK path, so the reloaded control values are not written
                    // back.
                    Close();
                }
            }
        }

        /// <summary>
        /// Writes every control back, disabled ones included, casting each SelectedIndex to its
        /// enum. The login address and password are not written here; they are stored when the code
        /// is confirmed.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // The index is cast straight to the enum. Item order in SetResources must therefore
            // follow each enum.
            ApplicationSettings.SetStartUpOpenSetting((ApplicationSettings.OnStartupOpen)onStartUpOpenComboBox.SelectedIndex);
            // Written again even though ValueChanged may already have saved it, and also when the
            // control is disabled.
            ApplicationSettings.SetRightPanelSplitterDistancePercentage(rightPanelSplitterDistanceNumericUpDown.Value);
            ApplicationSettings.SetCollapseTreeNodesAfterSelection(collapseTreeNodesCheckBox.Checked);
            ApplicationSettings.SetSelectNodesOnExpand(selectNodesCheckBox.Checked);
            ApplicationSettings.SetOptimizeProjectsLoadingStatus(optimizeProjectsLoadingCheckBox.Checked);
            // The control has no fractional step set here, so the cast keeps the whole count. The
            // minimum of 15 bounds the lower end.
            ApplicationSettings.SetAmountOfLoadingProjects((int)projectsAtATimeNumericUpDown.Value);
            ApplicationSettings.SetCustomOrderBy((ApplicationSettings.OrderBy)orderByComboBox.SelectedIndex);
            ApplicationSettings.SetCustomSortingOrder((ApplicationSettings.SortingOrder)sortingOrderComboBox.SelectedIndex);
            ApplicationSettings.SetCloseAddObjectWindowOnDoubleClick(closeAddObjectWindowCheckBox.Checked);
            ApplicationSettings.SetDisplayScreenshotsStatus(displayScreenshotsCheckBox.Checked);
            ApplicationSettings.SetTakeScreenshotWhen((ApplicationSettings.TakeScreenshotsWhen)takeScreenshotsWhenComboBox.SelectedIndex);
            ApplicationSettings.SetTransparentOnLostFocus(transparencyCheckBox.Checked);
            ApplicationSettings.SetStartPosition((ApplicationSettings.StartPosition)startPositionComboBox.SelectedIndex);
            ApplicationSettings.SetOnImportAction((ApplicationSettings.OnImport)onImportComboBox.SelectedIndex);
            ApplicationSettings.SetPropertyOrder((ApplicationSettings.PropertyOrder)propertyOrderComboBox.SelectedIndex);
            ApplicationSettings.SetPromptStatusForRenameTranslatedLabel(translatorCheckBox.Checked);
            // Enabled flag, target and interval go in one call, so the three are saved together.
            ApplicationSettings.SetAutoSave(checkBoxAutosave.Checked, (ApplicationSettings.AutoSaveTarget)comboBoxAutosaveTarget.SelectedIndex, (int)numericUpDownAutosaveTime.Value);
            // The Click handler forces the box off when no credentials are stored. A user click
            // can therefore leave it checked only with credentials present.
            ApplicationSettings.SetStartupAuthentication(requiredAuthenticationCheckBox.Checked);

            var mess = _resourceManager.GetString("AppliedSettings", Thread.CurrentThread.CurrentUICulture);
            var caption = _resourceManager.GetString("BelridorFileNotFound_caption", Thread.CurrentThread.CurrentUICulture);

            var dialog = MessageBox.Show(this, mess, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The dialog closes once the confirmation box is dismissed.
            Close();
        }

        /// <summary>
        /// Closes without writing. The splitter percentage and any confirmed credentials are
        /// already stored by then.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        

        /// <summary>
        /// Disposes the designer container when it exists. base.Dispose then disposes the form's
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer code. It sets the numeric ranges that AfterInitializeComponent depends on and
        /// fills the combo boxes with the items SetResources later replaces. It attaches the lock,
        /// eye, Send, autogenerate, text and button handlers. No Tag is assigned here, so both
        /// picture box Tags start as null.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            mainTabControl = new System.Windows.Forms.TabControl();
            applicationSettingsTabPage = new System.Windows.Forms.TabPage();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            environmentGroupBox = new System.Windows.Forms.GroupBox();
            selectNodesCheckBox = new System.Windows.Forms.CheckBox();
            selectNodesLabel = new System.Windows.Forms.Label();
            propertyOrderComboBox = new System.Windows.Forms.ComboBox();
            propertyOrderLabel = new System.Windows.Forms.Label();
            rightPanelSplitterDistanceNumericUpDown = new System.Windows.Forms.NumericUpDown();
            onImportComboBox = new System.Windows.Forms.ComboBox();
            rightPaneSplitterDistanceLabel = new System.Windows.Forms.Label();
            onImportLabel = new System.Windows.Forms.Label();
            onStartupOpenLabel = new System.Windows.Forms.Label();
            onStartUpOpenComboBox = new System.Windows.Forms.ComboBox();
            collapseTreeNodesCheckBox = new System.Windows.Forms.CheckBox();
            collapseTreeNodesLabel = new System.Windows.Forms.Label();
            splitterDistanceHelpPictureBox = new System.Windows.Forms.PictureBox();
            secondaryWindowsGroupBox = new System.Windows.Forms.GroupBox();
            closeAddObjectWindowCheckBox = new System.Windows.Forms.CheckBox();
            applicationWindowsHelpPictureBox = new System.Windows.Forms.PictureBox();
            closeAddObjectWindowLabel = new System.Windows.Forms.Label();
            transparencyCheckBox = new System.Windows.Forms.CheckBox();
            startPositionLabel = new System.Windows.Forms.Label();
            startPositionComboBox = new System.Windows.Forms.ComboBox();
            transparencyLabel = new System.Windows.Forms.Label();
            projectSettingsTabPage = new System.Windows.Forms.TabPage();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            projectsManagerGroupBox = new System.Windows.Forms.GroupBox();
            projectsManagerHelpPictureBox = new System.Windows.Forms.PictureBox();
            takeScreenshotsWhenComboBox = new System.Windows.Forms.ComboBox();
            optimizeProjectsLoadingLabel = new System.Windows.Forms.Label();
            takeScreenshotWhenLabel = new System.Windows.Forms.Label();
            optimizeProjectsLoadingCheckBox = new System.Windows.Forms.CheckBox();
            displayScreenshotLabel = new System.Windows.Forms.Label();
            projectsAtATimeLabel = new System.Windows.Forms.Label();
            displayScreenshotsCheckBox = new System.Windows.Forms.CheckBox();
            projectsAtATimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            sortingOrderComboBox = new System.Windows.Forms.ComboBox();
            projectsDefaultOrderBy = new System.Windows.Forms.Label();
            orderByComboBox = new System.Windows.Forms.ComboBox();
            projectsDefaultSortingOrder = new System.Windows.Forms.Label();
            translatorGroupBox = new System.Windows.Forms.GroupBox();
            translatorLabel = new System.Windows.Forms.Label();
            translatorCheckBox = new System.Windows.Forms.CheckBox();
            translatorHelpPictureBox = new System.Windows.Forms.PictureBox();
            autoSaveTabPage = new System.Windows.Forms.TabPage();
            flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            groupBoxAutosave = new System.Windows.Forms.GroupBox();
            numericUpDownAutosaveTime = new System.Windows.Forms.NumericUpDown();
            labelAutosaveTime = new System.Windows.Forms.Label();
            labelAutosave = new System.Windows.Forms.Label();
            checkBoxAutosave = new System.Windows.Forms.CheckBox();
            comboBoxAutosaveTarget = new System.Windows.Forms.ComboBox();
            labelAutosaveTarget = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            securityTabPage = new System.Windows.Forms.TabPage();
            flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            loginGroupBox = new System.Windows.Forms.GroupBox();
            editDataPictureBox = new System.Windows.Forms.PictureBox();
            passwordPictureBox = new System.Windows.Forms.PictureBox();
            tempLabel = new System.Windows.Forms.Label();
            pictureBox5 = new System.Windows.Forms.PictureBox();
            pictureBox4 = new System.Windows.Forms.PictureBox();
            togglePasswordVisibilityPictureBox = new System.Windows.Forms.PictureBox();
            confirmationCodeLabel = new System.Windows.Forms.Label();
            confirmationCodeTextBox = new System.Windows.Forms.TextBox();
            sendMailButton = new System.Windows.Forms.Button();
            autogeneratePasswordLabel = new System.Windows.Forms.Label();
            passwordLabel = new System.Windows.Forms.Label();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            passwordTextBox = new System.Windows.Forms.TextBox();
            emailAddressLabel = new System.Windows.Forms.Label();
            userEmailPictureBox = new System.Windows.Forms.PictureBox();
            emailAddressTextBox = new System.Windows.Forms.TextBox();
            loginPictureBox = new System.Windows.Forms.PictureBox();
            requiredAuthenticationCheckBox = new System.Windows.Forms.CheckBox();
            requiredAuthenticationLabel = new System.Windows.Forms.Label();
            cancelButton = new System.Windows.Forms.Button();
            okButton = new System.Windows.Forms.Button();
            resetAllSettingsButton = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            mainTabControl.SuspendLayout();
            applicationSettingsTabPage.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            environmentGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanelSplitterDistanceNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterDistanceHelpPictureBox).BeginInit();
            secondaryWindowsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)applicationWindowsHelpPictureBox).BeginInit();
            projectSettingsTabPage.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            projectsManagerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)projectsManagerHelpPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)projectsAtATimeNumericUpDown).BeginInit();
            translatorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)translatorHelpPictureBox).BeginInit();
            autoSaveTabPage.SuspendLayout();
            flowLayoutPanel3.SuspendLayout();
            groupBoxAutosave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownAutosaveTime).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            securityTabPage.SuspendLayout();
            flowLayoutPanel4.SuspendLayout();
            loginGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)editDataPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)passwordPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)togglePasswordVisibilityPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)userEmailPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)loginPictureBox).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // mainTabControl
            // 
            resources.ApplyResources(mainTabControl, "mainTabControl");
            mainTabControl.Controls.Add(applicationSettingsTabPage);
            mainTabControl.Controls.Add(projectSettingsTabPage);
            mainTabControl.Controls.Add(autoSaveTabPage);
            mainTabControl.Controls.Add(securityTabPage);
            mainTabControl.Multiline = true;
            mainTabControl.Name = "mainTabControl";
            mainTabControl.SelectedIndex = 0;
            // 
            // applicationSettingsTabPage
            // 
            resources.ApplyResources(applicationSettingsTabPage, "applicationSettingsTabPage");
            applicationSettingsTabPage.Controls.Add(flowLayoutPanel1);
            applicationSettingsTabPage.Name = "applicationSettingsTabPage";
            applicationSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Controls.Add(environmentGroupBox);
            flowLayoutPanel1.Controls.Add(secondaryWindowsGroupBox);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // environmentGroupBox
            // 
            resources.ApplyResources(environmentGroupBox, "environmentGroupBox");
            environmentGroupBox.BackColor = System.Drawing.SystemColors.Window;
            environmentGroupBox.Controls.Add(selectNodesCheckBox);
            environmentGroupBox.Controls.Add(selectNodesLabel);
            environmentGroupBox.Controls.Add(propertyOrderComboBox);
            environmentGroupBox.Controls.Add(propertyOrderLabel);
            environmentGroupBox.Controls.Add(rightPanelSplitterDistanceNumericUpDown);
            environmentGroupBox.Controls.Add(onImportComboBox);
            environmentGroupBox.Controls.Add(rightPaneSplitterDistanceLabel);
            environmentGroupBox.Controls.Add(onImportLabel);
            environmentGroupBox.Controls.Add(onStartupOpenLabel);
            environmentGroupBox.Controls.Add(onStartUpOpenComboBox);
            environmentGroupBox.Controls.Add(collapseTreeNodesCheckBox);
            environmentGroupBox.Controls.Add(collapseTreeNodesLabel);
            environmentGroupBox.Controls.Add(splitterDistanceHelpPictureBox);
            environmentGroupBox.Name = "environmentGroupBox";
            environmentGroupBox.TabStop = false;
            // 
            // selectNodesCheckBox
            // 
            resources.ApplyResources(selectNodesCheckBox, "selectNodesCheckBox");
            selectNodesCheckBox.Name = "selectNodesCheckBox";
            selectNodesCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectNodesLabel
            // 
            resources.ApplyResources(selectNodesLabel, "selectNodesLabel");
            selectNodesLabel.Name = "selectNodesLabel";
            // 
            // propertyOrderComboBox
            // 
            resources.ApplyResources(propertyOrderComboBox, "propertyOrderComboBox");
            propertyOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            propertyOrderComboBox.FormattingEnabled = true;
            propertyOrderComboBox.Items.AddRange(new object[] { resources.GetString("propertyOrderComboBox.Items"), resources.GetString("propertyOrderComboBox.Items1"), resources.GetString("propertyOrderComboBox.Items2") });
            propertyOrderComboBox.Name = "propertyOrderComboBox";
            // 
            // propertyOrderLabel
            // 
            resources.ApplyResources(propertyOrderLabel, "propertyOrderLabel");
            propertyOrderLabel.Name = "propertyOrderLabel";
            // 
            // rightPanelSplitterDistanceNumericUpDown
            // 
            resources.ApplyResources(rightPanelSplitterDistanceNumericUpDown, "rightPanelSplitterDistanceNumericUpDown");
            rightPanelSplitterDistanceNumericUpDown.Maximum = new decimal(new int[] { 80, 0, 0, 0 });
            rightPanelSplitterDistanceNumericUpDown.Minimum = new decimal(new int[] { 25, 0, 0, 0 });
            rightPanelSplitterDistanceNumericUpDown.Name = "rightPanelSplitterDistanceNumericUpDown";
            rightPanelSplitterDistanceNumericUpDown.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // onImportComboBox
            // 
            resources.ApplyResources(onImportComboBox, "onImportComboBox");
            onImportComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            onImportComboBox.FormattingEnabled = true;
            onImportComboBox.Items.AddRange(new object[] { resources.GetString("onImportComboBox.Items"), resources.GetString("onImportComboBox.Items1") });
            onImportComboBox.Name = "onImportComboBox";
            // 
            // rightPaneSplitterDistanceLabel
            // 
            resources.ApplyResources(rightPaneSplitterDistanceLabel, "rightPaneSplitterDistanceLabel");
            rightPaneSplitterDistanceLabel.Name = "rightPaneSplitterDistanceLabel";
            // 
            // onImportLabel
            // 
            resources.ApplyResources(onImportLabel, "onImportLabel");
            onImportLabel.Name = "onImportLabel";
            // 
            // onStartupOpenLabel
            // 
            resources.ApplyResources(onStartupOpenLabel, "onStartupOpenLabel");
            onStartupOpenLabel.Name = "onStartupOpenLabel";
            // 
            // onStartUpOpenComboBox
            // 
            resources.ApplyResources(onStartUpOpenComboBox, "onStartUpOpenComboBox");
            onStartUpOpenComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            onStartUpOpenComboBox.FormattingEnabled = true;
            onStartUpOpenComboBox.Items.AddRange(new object[] { resources.GetString("onStartUpOpenComboBox.Items"), resources.GetString("onStartUpOpenComboBox.Items1") });
            onStartUpOpenComboBox.Name = "onStartUpOpenComboBox";
            // 
            // collapseTreeNodesCheckBox
            // 
            resources.ApplyResources(collapseTreeNodesCheckBox, "collapseTreeNodesCheckBox");
            collapseTreeNodesCheckBox.Checked = true;
            collapseTreeNodesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            collapseTreeNodesCheckBox.Name = "collapseTreeNodesCheckBox";
            collapseTreeNodesCheckBox.UseVisualStyleBackColor = true;
            // 
            // collapseTreeNodesLabel
            // 
            resources.ApplyResources(collapseTreeNodesLabel, "collapseTreeNodesLabel");
            collapseTreeNodesLabel.Name = "collapseTreeNodesLabel";
            // 
            // splitterDistanceHelpPictureBox
            // 
            resources.ApplyResources(splitterDistanceHelpPictureBox, "splitterDistanceHelpPictureBox");
            splitterDistanceHelpPictureBox.BackgroundImage = Properties.Resources.help_button;
            splitterDistanceHelpPictureBox.Name = "splitterDistanceHelpPictureBox";
            splitterDistanceHelpPictureBox.TabStop = false;
            // 
            // secondaryWindowsGroupBox
            // 
            resources.ApplyResources(secondaryWindowsGroupBox, "secondaryWindowsGroupBox");
            secondaryWindowsGroupBox.BackColor = System.Drawing.SystemColors.Window;
            secondaryWindowsGroupBox.Controls.Add(closeAddObjectWindowCheckBox);
            secondaryWindowsGroupBox.Controls.Add(applicationWindowsHelpPictureBox);
            secondaryWindowsGroupBox.Controls.Add(closeAddObjectWindowLabel);
            secondaryWindowsGroupBox.Controls.Add(transparencyCheckBox);
            secondaryWindowsGroupBox.Controls.Add(startPositionLabel);
            secondaryWindowsGroupBox.Controls.Add(startPositionComboBox);
            secondaryWindowsGroupBox.Controls.Add(transparencyLabel);
            secondaryWindowsGroupBox.Name = "secondaryWindowsGroupBox";
            secondaryWindowsGroupBox.TabStop = false;
            // 
            // closeAddObjectWindowCheckBox
            // 
            resources.ApplyResources(closeAddObjectWindowCheckBox, "closeAddObjectWindowCheckBox");
            closeAddObjectWindowCheckBox.Checked = true;
            closeAddObjectWindowCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            closeAddObjectWindowCheckBox.Name = "closeAddObjectWindowCheckBox";
            closeAddObjectWindowCheckBox.UseVisualStyleBackColor = true;
            // 
            // applicationWindowsHelpPictureBox
            // 
            resources.ApplyResources(applicationWindowsHelpPictureBox, "applicationWindowsHelpPictureBox");
            applicationWindowsHelpPictureBox.BackgroundImage = Properties.Resources.help_button;
            applicationWindowsHelpPictureBox.Name = "applicationWindowsHelpPictureBox";
            applicationWindowsHelpPictureBox.TabStop = false;
            // 
            // closeAddObjectWindowLabel
            // 
            resources.ApplyResources(closeAddObjectWindowLabel, "closeAddObjectWindowLabel");
            closeAddObjectWindowLabel.Name = "closeAddObjectWindowLabel";
            // 
            // transparencyCheckBox
            // 
            resources.ApplyResources(transparencyCheckBox, "transparencyCheckBox");
            transparencyCheckBox.Checked = true;
            transparencyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            transparencyCheckBox.Name = "transparencyCheckBox";
            transparencyCheckBox.UseVisualStyleBackColor = true;
            // 
            // startPositionLabel
            // 
            resources.ApplyResources(startPositionLabel, "startPositionLabel");
            startPositionLabel.Name = "startPositionLabel";
            // 
            // startPositionComboBox
            // 
            resources.ApplyResources(startPositionComboBox, "startPositionComboBox");
            startPositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            startPositionComboBox.FormattingEnabled = true;
            startPositionComboBox.Items.AddRange(new object[] { resources.GetString("startPositionComboBox.Items"), resources.GetString("startPositionComboBox.Items1") });
            startPositionComboBox.Name = "startPositionComboBox";
            // 
            // transparencyLabel
            // 
            resources.ApplyResources(transparencyLabel, "transparencyLabel");
            transparencyLabel.Name = "transparencyLabel";
            // 
            // projectSettingsTabPage
            // 
            resources.ApplyResources(projectSettingsTabPage, "projectSettingsTabPage");
            projectSettingsTabPage.BackColor = System.Drawing.SystemColors.Window;
            projectSettingsTabPage.Controls.Add(flowLayoutPanel2);
            projectSettingsTabPage.Name = "projectSettingsTabPage";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(flowLayoutPanel2, "flowLayoutPanel2");
            flowLayoutPanel2.Controls.Add(projectsManagerGroupBox);
            flowLayoutPanel2.Controls.Add(translatorGroupBox);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // projectsManagerGroupBox
            // 
            resources.ApplyResources(projectsManagerGroupBox, "projectsManagerGroupBox");
            projectsManagerGroupBox.BackColor = System.Drawing.SystemColors.Window;
            projectsManagerGroupBox.Controls.Add(projectsManagerHelpPictureBox);
            projectsManagerGroupBox.Controls.Add(takeScreenshotsWhenComboBox);
            projectsManagerGroupBox.Controls.Add(optimizeProjectsLoadingLabel);
            projectsManagerGroupBox.Controls.Add(takeScreenshotWhenLabel);
            projectsManagerGroupBox.Controls.Add(optimizeProjectsLoadingCheckBox);
            projectsManagerGroupBox.Controls.Add(displayScreenshotLabel);
            projectsManagerGroupBox.Controls.Add(projectsAtATimeLabel);
            projectsManagerGroupBox.Controls.Add(displayScreenshotsCheckBox);
            projectsManagerGroupBox.Controls.Add(projectsAtATimeNumericUpDown);
            projectsManagerGroupBox.Controls.Add(sortingOrderComboBox);
            projectsManagerGroupBox.Controls.Add(projectsDefaultOrderBy);
            projectsManagerGroupBox.Controls.Add(orderByComboBox);
            projectsManagerGroupBox.Controls.Add(projectsDefaultSortingOrder);
            projectsManagerGroupBox.Name = "projectsManagerGroupBox";
            projectsManagerGroupBox.TabStop = false;
            // 
            // projectsManagerHelpPictureBox
            // 
            resources.ApplyResources(projectsManagerHelpPictureBox, "projectsManagerHelpPictureBox");
            projectsManagerHelpPictureBox.BackgroundImage = Properties.Resources.help_button;
            projectsManagerHelpPictureBox.Name = "projectsManagerHelpPictureBox";
            projectsManagerHelpPictureBox.TabStop = false;
            // 
            // takeScreenshotsWhenComboBox
            // 
            resources.ApplyResources(takeScreenshotsWhenComboBox, "takeScreenshotsWhenComboBox");
            takeScreenshotsWhenComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            takeScreenshotsWhenComboBox.FormattingEnabled = true;
            takeScreenshotsWhenComboBox.Items.AddRange(new object[] { resources.GetString("takeScreenshotsWhenComboBox.Items"), resources.GetString("takeScreenshotsWhenComboBox.Items1") });
            takeScreenshotsWhenComboBox.Name = "takeScreenshotsWhenComboBox";
            // 
            // optimizeProjectsLoadingLabel
            // 
            resources.ApplyResources(optimizeProjectsLoadingLabel, "optimizeProjectsLoadingLabel");
            optimizeProjectsLoadingLabel.Name = "optimizeProjectsLoadingLabel";
            // 
            // takeScreenshotWhenLabel
            // 
            resources.ApplyResources(takeScreenshotWhenLabel, "takeScreenshotWhenLabel");
            takeScreenshotWhenLabel.Name = "takeScreenshotWhenLabel";
            // 
            // optimizeProjectsLoadingCheckBox
            // 
            resources.ApplyResources(optimizeProjectsLoadingCheckBox, "optimizeProjectsLoadingCheckBox");
            optimizeProjectsLoadingCheckBox.Checked = true;
            optimizeProjectsLoadingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            optimizeProjectsLoadingCheckBox.Name = "optimizeProjectsLoadingCheckBox";
            optimizeProjectsLoadingCheckBox.UseVisualStyleBackColor = true;
            // 
            // displayScreenshotLabel
            // 
            resources.ApplyResources(displayScreenshotLabel, "displayScreenshotLabel");
            displayScreenshotLabel.Name = "displayScreenshotLabel";
            // 
            // projectsAtATimeLabel
            // 
            resources.ApplyResources(projectsAtATimeLabel, "projectsAtATimeLabel");
            projectsAtATimeLabel.Name = "projectsAtATimeLabel";
            // 
            // displayScreenshotsCheckBox
            // 
            resources.ApplyResources(displayScreenshotsCheckBox, "displayScreenshotsCheckBox");
            displayScreenshotsCheckBox.Checked = true;
            displayScreenshotsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            displayScreenshotsCheckBox.Name = "displayScreenshotsCheckBox";
            displayScreenshotsCheckBox.UseVisualStyleBackColor = true;
            // 
            // projectsAtATimeNumericUpDown
            // 
            resources.ApplyResources(projectsAtATimeNumericUpDown, "projectsAtATimeNumericUpDown");
            projectsAtATimeNumericUpDown.Minimum = new decimal(new int[] { 15, 0, 0, 0 });
            projectsAtATimeNumericUpDown.Name = "projectsAtATimeNumericUpDown";
            projectsAtATimeNumericUpDown.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // sortingOrderComboBox
            // 
            resources.ApplyResources(sortingOrderComboBox, "sortingOrderComboBox");
            sortingOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            sortingOrderComboBox.FormattingEnabled = true;
            sortingOrderComboBox.Items.AddRange(new object[] { resources.GetString("sortingOrderComboBox.Items"), resources.GetString("sortingOrderComboBox.Items1") });
            sortingOrderComboBox.Name = "sortingOrderComboBox";
            // 
            // projectsDefaultOrderBy
            // 
            resources.ApplyResources(projectsDefaultOrderBy, "projectsDefaultOrderBy");
            projectsDefaultOrderBy.Name = "projectsDefaultOrderBy";
            // 
            // orderByComboBox
            // 
            resources.ApplyResources(orderByComboBox, "orderByComboBox");
            orderByComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            orderByComboBox.FormattingEnabled = true;
            orderByComboBox.Items.AddRange(new object[] { resources.GetString("orderByComboBox.Items"), resources.GetString("orderByComboBox.Items1"), resources.GetString("orderByComboBox.Items2") });
            orderByComboBox.Name = "orderByComboBox";
            // 
            // projectsDefaultSortingOrder
            // 
            resources.ApplyResources(projectsDefaultSortingOrder, "projectsDefaultSortingOrder");
            projectsDefaultSortingOrder.Name = "projectsDefaultSortingOrder";
            // 
            // translatorGroupBox
            // 
            resources.ApplyResources(translatorGroupBox, "translatorGroupBox");
            translatorGroupBox.Controls.Add(translatorLabel);
            translatorGroupBox.Controls.Add(translatorCheckBox);
            translatorGroupBox.Controls.Add(translatorHelpPictureBox);
            translatorGroupBox.Name = "translatorGroupBox";
            translatorGroupBox.TabStop = false;
            // 
            // translatorLabel
            // 
            resources.ApplyResources(translatorLabel, "translatorLabel");
            translatorLabel.Name = "translatorLabel";
            // 
            // translatorCheckBox
            // 
            resources.ApplyResources(translatorCheckBox, "translatorCheckBox");
            translatorCheckBox.Checked = true;
            translatorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            translatorCheckBox.Name = "translatorCheckBox";
            translatorCheckBox.UseVisualStyleBackColor = true;
            // 
            // translatorHelpPictureBox
            // 
            resources.ApplyResources(translatorHelpPictureBox, "translatorHelpPictureBox");
            translatorHelpPictureBox.BackgroundImage = Properties.Resources.help_button;
            translatorHelpPictureBox.Name = "translatorHelpPictureBox";
            translatorHelpPictureBox.TabStop = false;
            // 
            // autoSaveTabPage
            // 
            resources.ApplyResources(autoSaveTabPage, "autoSaveTabPage");
            autoSaveTabPage.Controls.Add(flowLayoutPanel3);
            autoSaveTabPage.Name = "autoSaveTabPage";
            autoSaveTabPage.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(flowLayoutPanel3, "flowLayoutPanel3");
            flowLayoutPanel3.Controls.Add(groupBoxAutosave);
            flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // groupBoxAutosave
            // 
            resources.ApplyResources(groupBoxAutosave, "groupBoxAutosave");
            groupBoxAutosave.BackColor = System.Drawing.SystemColors.Window;
            groupBoxAutosave.Controls.Add(numericUpDownAutosaveTime);
            groupBoxAutosave.Controls.Add(labelAutosaveTime);
            groupBoxAutosave.Controls.Add(labelAutosave);
            groupBoxAutosave.Controls.Add(checkBoxAutosave);
            groupBoxAutosave.Controls.Add(comboBoxAutosaveTarget);
            groupBoxAutosave.Controls.Add(labelAutosaveTarget);
            groupBoxAutosave.Controls.Add(pictureBox1);
            groupBoxAutosave.Name = "groupBoxAutosave";
            groupBoxAutosave.TabStop = false;
            // 
            // numericUpDownAutosaveTime
            // 
            resources.ApplyResources(numericUpDownAutosaveTime, "numericUpDownAutosaveTime");
            numericUpDownAutosaveTime.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            numericUpDownAutosaveTime.Minimum = new decimal(new int[] { 15, 0, 0, 0 });
            numericUpDownAutosaveTime.Name = "numericUpDownAutosaveTime";
            numericUpDownAutosaveTime.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // labelAutosaveTime
            // 
            resources.ApplyResources(labelAutosaveTime, "labelAutosaveTime");
            labelAutosaveTime.Name = "labelAutosaveTime";
            // 
            // labelAutosave
            // 
            resources.ApplyResources(labelAutosave, "labelAutosave");
            labelAutosave.Name = "labelAutosave";
            // 
            // checkBoxAutosave
            // 
            resources.ApplyResources(checkBoxAutosave, "checkBoxAutosave");
            checkBoxAutosave.Checked = true;
            checkBoxAutosave.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxAutosave.Name = "checkBoxAutosave";
            checkBoxAutosave.UseVisualStyleBackColor = true;
            // 
            // comboBoxAutosaveTarget
            // 
            resources.ApplyResources(comboBoxAutosaveTarget, "comboBoxAutosaveTarget");
            comboBoxAutosaveTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxAutosaveTarget.FormattingEnabled = true;
            comboBoxAutosaveTarget.Items.AddRange(new object[] { resources.GetString("comboBoxAutosaveTarget.Items"), resources.GetString("comboBoxAutosaveTarget.Items1") });
            comboBoxAutosaveTarget.Name = "comboBoxAutosaveTarget";
            // 
            // labelAutosaveTarget
            // 
            resources.ApplyResources(labelAutosaveTarget, "labelAutosaveTarget");
            labelAutosaveTarget.Name = "labelAutosaveTarget";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.BackgroundImage = Properties.Resources.help_button;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // securityTabPage
            // 
            resources.ApplyResources(securityTabPage, "securityTabPage");
            securityTabPage.Controls.Add(flowLayoutPanel4);
            securityTabPage.Name = "securityTabPage";
            securityTabPage.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(flowLayoutPanel4, "flowLayoutPanel4");
            flowLayoutPanel4.Controls.Add(loginGroupBox);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // loginGroupBox
            // 
            resources.ApplyResources(loginGroupBox, "loginGroupBox");
            loginGroupBox.BackColor = System.Drawing.SystemColors.Window;
            loginGroupBox.Controls.Add(editDataPictureBox);
            loginGroupBox.Controls.Add(passwordPictureBox);
            loginGroupBox.Controls.Add(tempLabel);
            loginGroupBox.Controls.Add(pictureBox5);
            loginGroupBox.Controls.Add(pictureBox4);
            loginGroupBox.Controls.Add(togglePasswordVisibilityPictureBox);
            loginGroupBox.Controls.Add(confirmationCodeLabel);
            loginGroupBox.Controls.Add(confirmationCodeTextBox);
            loginGroupBox.Controls.Add(sendMailButton);
            loginGroupBox.Controls.Add(autogeneratePasswordLabel);
            loginGroupBox.Controls.Add(passwordLabel);
            loginGroupBox.Controls.Add(pictureBox2);
            loginGroupBox.Controls.Add(passwordTextBox);
            loginGroupBox.Controls.Add(emailAddressLabel);
            loginGroupBox.Controls.Add(userEmailPictureBox);
            loginGroupBox.Controls.Add(emailAddressTextBox);
            loginGroupBox.Controls.Add(loginPictureBox);
            loginGroupBox.Controls.Add(requiredAuthenticationCheckBox);
            loginGroupBox.Controls.Add(requiredAuthenticationLabel);
            loginGroupBox.Name = "loginGroupBox";
            loginGroupBox.TabStop = false;
            // 
            // editDataPictureBox
            // 
            resources.ApplyResources(editDataPictureBox, "editDataPictureBox");
            editDataPictureBox.BackgroundImage = Properties.Resources._16px_unlock;
            editDataPictureBox.Name = "editDataPictureBox";
            editDataPictureBox.TabStop = false;
            editDataPictureBox.Click += editDataPictureBox_Click;
            // 
            // passwordPictureBox
            // 
            resources.ApplyResources(passwordPictureBox, "passwordPictureBox");
            passwordPictureBox.BackgroundImage = Properties.Resources.help_button;
            passwordPictureBox.Name = "passwordPictureBox";
            passwordPictureBox.TabStop = false;
            // 
            // tempLabel
            // 
            resources.ApplyResources(tempLabel, "tempLabel");
            tempLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            tempLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            tempLabel.Name = "tempLabel";
            // 
            // pictureBox5
            // 
            resources.ApplyResources(pictureBox5, "pictureBox5");
            pictureBox5.BackColor = System.Drawing.SystemColors.Control;
            pictureBox5.BackgroundImage = Properties.Resources.StatusWarning_16x;
            pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox5.Name = "pictureBox5";
            pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            resources.ApplyResources(pictureBox4, "pictureBox4");
            pictureBox4.BackColor = System.Drawing.SystemColors.Control;
            pictureBox4.BackgroundImage = Properties.Resources.StatusWarning_16x;
            pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox4.Name = "pictureBox4";
            pictureBox4.TabStop = false;
            // 
            // togglePasswordVisibilityPictureBox
            // 
            resources.ApplyResources(togglePasswordVisibilityPictureBox, "togglePasswordVisibilityPictureBox");
            togglePasswordVisibilityPictureBox.BackColor = System.Drawing.SystemColors.Control;
            togglePasswordVisibilityPictureBox.BackgroundImage = Properties.Resources.hidden_16x;
            togglePasswordVisibilityPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            togglePasswordVisibilityPictureBox.Name = "togglePasswordVisibilityPictureBox";
            togglePasswordVisibilityPictureBox.TabStop = false;
            togglePasswordVisibilityPictureBox.Click += togglePasswordVisibilityPictureBox_Click;
            // 
            // confirmationCodeLabel
            // 
            resources.ApplyResources(confirmationCodeLabel, "confirmationCodeLabel");
            confirmationCodeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            confirmationCodeLabel.Name = "confirmationCodeLabel";
            // 
            // confirmationCodeTextBox
            // 
            resources.ApplyResources(confirmationCodeTextBox, "confirmationCodeTextBox");
            confirmationCodeTextBox.Name = "confirmationCodeTextBox";
            confirmationCodeTextBox.TextChanged += AuthenticationTextBoxes_TextChanged;
            confirmationCodeTextBox.Leave += confirmationCodeTextBox_Leave;
            // 
            // sendMailButton
            // 
            resources.ApplyResources(sendMailButton, "sendMailButton");
            sendMailButton.Name = "sendMailButton";
            sendMailButton.UseVisualStyleBackColor = true;
            sendMailButton.Click += sendMailButton_Click;
            // 
            // autogeneratePasswordLabel
            // 
            resources.ApplyResources(autogeneratePasswordLabel, "autogeneratePasswordLabel");
            autogeneratePasswordLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            autogeneratePasswordLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
            autogeneratePasswordLabel.Name = "autogeneratePasswordLabel";
            autogeneratePasswordLabel.Click += autogeneratePasswordLabel_Click;
            // 
            // passwordLabel
            // 
            resources.ApplyResources(passwordLabel, "passwordLabel");
            passwordLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            passwordLabel.Name = "passwordLabel";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(pictureBox2, "pictureBox2");
            pictureBox2.BackColor = System.Drawing.SystemColors.Control;
            pictureBox2.BackgroundImage = Properties.Resources.StatusWarning_16x;
            pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox2.Name = "pictureBox2";
            pictureBox2.TabStop = false;
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(passwordTextBox, "passwordTextBox");
            passwordTextBox.BackColor = System.Drawing.SystemColors.Window;
            passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            passwordTextBox.Name = "passwordTextBox";
            passwordTextBox.TextChanged += AuthenticationTextBoxes_TextChanged;
            // 
            // emailAddressLabel
            // 
            resources.ApplyResources(emailAddressLabel, "emailAddressLabel");
            emailAddressLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            emailAddressLabel.Name = "emailAddressLabel";
            // 
            // userEmailPictureBox
            // 
            resources.ApplyResources(userEmailPictureBox, "userEmailPictureBox");
            userEmailPictureBox.BackColor = System.Drawing.SystemColors.Control;
            userEmailPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            userEmailPictureBox.Name = "userEmailPictureBox";
            userEmailPictureBox.TabStop = false;
            // 
            // emailAddressTextBox
            // 
            resources.ApplyResources(emailAddressTextBox, "emailAddressTextBox");
            emailAddressTextBox.BackColor = System.Drawing.SystemColors.Window;
            emailAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            emailAddressTextBox.Name = "emailAddressTextBox";
            emailAddressTextBox.TextChanged += AuthenticationTextBoxes_TextChanged;
            emailAddressTextBox.Leave += emailAddressTextBox_Leave;
            // 
            // loginPictureBox
            // 
            resources.ApplyResources(loginPictureBox, "loginPictureBox");
            loginPictureBox.BackgroundImage = Properties.Resources.help_button;
            loginPictureBox.Name = "loginPictureBox";
            loginPictureBox.TabStop = false;
            // 
            // requiredAuthenticationCheckBox
            // 
            resources.ApplyResources(requiredAuthenticationCheckBox, "requiredAuthenticationCheckBox");
            requiredAuthenticationCheckBox.Name = "requiredAuthenticationCheckBox";
            requiredAuthenticationCheckBox.UseVisualStyleBackColor = true;
            // 
            // requiredAuthenticationLabel
            // 
            resources.ApplyResources(requiredAuthenticationLabel, "requiredAuthenticationLabel");
            requiredAuthenticationLabel.Name = "requiredAuthenticationLabel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.Image = Properties.Resources.Ko_16px;
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += cancelButton_Click;
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Image = Properties.Resources.Ok_16px;
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // resetAllSettingsButton
            // 
            resources.ApplyResources(resetAllSettingsButton, "resetAllSettingsButton");
            resetAllSettingsButton.Name = "resetAllSettingsButton";
            resetAllSettingsButton.UseVisualStyleBackColor = true;
            resetAllSettingsButton.Click += resetAllSettingsButton_Click;
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(resetAllSettingsButton);
            panel1.Controls.Add(okButton);
            panel1.Controls.Add(cancelButton);
            panel1.Name = "panel1";
            // 
            // SettingsForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(mainTabControl);
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            ShowInTaskbar = false;
            Load += SettingsForm_Load;
            mainTabControl.ResumeLayout(false);
            applicationSettingsTabPage.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            environmentGroupBox.ResumeLayout(false);
            environmentGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanelSplitterDistanceNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterDistanceHelpPictureBox).EndInit();
            secondaryWindowsGroupBox.ResumeLayout(false);
            secondaryWindowsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)applicationWindowsHelpPictureBox).EndInit();
            projectSettingsTabPage.ResumeLayout(false);
            flowLayoutPanel2.ResumeLayout(false);
            projectsManagerGroupBox.ResumeLayout(false);
            projectsManagerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)projectsManagerHelpPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)projectsAtATimeNumericUpDown).EndInit();
            translatorGroupBox.ResumeLayout(false);
            translatorGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)translatorHelpPictureBox).EndInit();
            autoSaveTabPage.ResumeLayout(false);
            flowLayoutPanel3.ResumeLayout(false);
            groupBoxAutosave.ResumeLayout(false);
            groupBoxAutosave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownAutosaveTime).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            securityTabPage.ResumeLayout(false);
            flowLayoutPanel4.ResumeLayout(false);
            loginGroupBox.ResumeLayout(false);
            loginGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)editDataPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)passwordPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox5).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
            ((System.ComponentModel.ISupportInitialize)togglePasswordVisibilityPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)userEmailPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)loginPictureBox).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion


        /// <summary>
        /// Keeps one SettingsForm at a time. A new one is created when there is none, or it is
        /// disposed, or it is not visible; a visible instance is only brought to the front.
        /// </summary>
        public static class SettingsFormActivator
        {
            /// <summary>
            /// Holds the most recently created dialog, including one that has since closed.
            /// </summary>
            static SettingsForm _settingsFormInstance;
            /// <summary>
            /// Builds each new dialog from the owner and the two constructor arguments passed
            /// through.
            /// </summary>
            static WinFactoryManager _winFactoryManager = new WinFactoryManager();
            /// <summary>
            /// ShowDialog returns only after the dialog closes. For a new instance, the
            /// BringToFront below therefore runs on a form that is already closed.
            /// </summary>
            public static void ShowOrBringToFronSettingsForm(Form owner, string currentLoadedProjectFilePath, bool isBrickBox)
            {
                // A form shown with ShowDialog is hidden rather than disposed when it closes.
                // After OK, Cancel or reset, the Visible test is what triggers a fresh instance.
                if (_settingsFormInstance == null || _settingsFormInstance?.IsDisposed == true || (_settingsFormInstance?.Visible) == false)
                {
                    _settingsFormInstance = _winFactoryManager.CreateNewWindow<SettingsForm>(owner, currentLoadedProjectFilePath, isBrickBox);
                    _settingsFormInstance.ShowDialog();
                }
                // For an instance that is still visible, this is the only action taken, and no
                // second dialog opens.
                _settingsFormInstance.BringToFront();
            }

        }
    }


}
