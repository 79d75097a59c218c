using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.Model;
using System.Drawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenbeto.HappyHome20;
using System.Xml.Linq;
using static Zenbeto.HappyHome20.GwPlateSlotStandardImage;

namespace sysComponents
{
    /// <summary>
    /// Represents a Gateway command in its original format.
    /// </summary>
    public class GWCommand
    {
        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        private string _command;
        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GWCommand"/> class.
        /// </summary>
        /// <param name="c">The original character stream representing the command.</param>
        public GWCommand(string c)
        {
            // A null stream leaves Command as an empty string, never null.
            _command = "";
            if (c != null)
            {
                string[] splitArray = c?.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                // Keeps only the last dot-separated segment and trims trailing spaces, CR/LF, ']'
                // and '"'. For example, "Hub.Cover.Up\"]\r\n" becomes "Up".
                _command = splitArray[splitArray.Length - 1].TrimEnd(new char[] { ' ', '\r', '\n', ']', '"' });
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return _command;
        }

    }

    /// <summary>
    /// Represents a translated Gateway command.
    /// </summary>
    public class GWCommandTranslated
    {
        /// <summary>
        /// The id
        /// </summary>
        private string _id;

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The command
        /// </summary>
        private string _command;

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GWCommandTranslated"/> class.
        /// </summary>
        /// <param name="id">The Command ID.</param>
        /// <param name="command">The short command.</param>
        public GWCommandTranslated(string id, string command)
        {
            _id = id;
            _command = command;

            // Without a dot the command is kept verbatim, including null, and nothing is trimmed.
            // For example, "Shift.Cover.Up" becomes "Up", while "Up\"" stays as it is.
            if (command != null && command.Contains("."))
            {
                string[] splitArray = command?.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                _command = splitArray[splitArray.Length - 1].TrimEnd(new char[] { ' ', '\r', '\n', ']', '"' });
            }


        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return _command;
        }
    }

    /// <summary>
    /// A dialog offering the user different options on how to handle conflicting configurations.
    /// </summary>
    public class ConfigurationConflictDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMessage;
        /// <summary>
        /// The caller reads the choice from DialogResult. This button gives Yes and is also the
        /// AcceptButton (Enter).
        /// </summary>
        private System.Windows.Forms.Button buttonRequest;
        /// <summary>
        /// This button gives No.
        /// </summary>
        private System.Windows.Forms.Button buttonOverwrite;
        /// <summary>
        /// This button gives Cancel and also answers Escape as the CancelButton. ControlBox is off,
        /// so the dialog has no close box.
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationConflictDialog"/> class.
        /// </summary>
        public ConfigurationConflictDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationConflictDialog));
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonRequest = new System.Windows.Forms.Button();
            this.buttonOverwrite = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.Name = "labelMessage";
            // 
            // buttonRequest
            // 
            resources.ApplyResources(this.buttonRequest, "buttonRequest");
            this.buttonRequest.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonRequest.Name = "buttonRequest";
            this.buttonRequest.UseVisualStyleBackColor = true;
            // 
            // buttonOverwrite
            // 
            resources.ApplyResources(this.buttonOverwrite, "buttonOverwrite");
            this.buttonOverwrite.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonOverwrite.Name = "buttonOverwrite";
            this.buttonOverwrite.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ConfigurationConflictDialog
            // 
            this.AcceptButton = this.buttonRequest;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOverwrite);
            this.Controls.Add(this.buttonRequest);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationConflictDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Represents a shift management dialog
    /// </summary>
    public class ShiftForm : Form
    {
        /// <summary>
        /// The viewer
        /// </summary>
        private GWSmartHomeViewer viewer;

        /// <summary>
        /// The plate sibling
        /// </summary>
        private PlateSibling plateSibling;

        /// <summary>
        /// The shift function type
        /// </summary>
        private ShiftFunction shiftFunctionType;
        /// <summary>
        /// The available channels
        /// </summary>
        private List<FunctionChannel> availableChannels;
        /// <summary>
        /// The selected channels
        /// </summary>
        public List<FunctionChannel> selectedChannels;
        /// <summary>
        /// The selected command
        /// </summary>
        public GWCommandTranslated selectedCommand;

        /// <summary>
        /// The shift configuration settings
        /// </summary>
        public string shiftConfigurationSettings;
        /// <summary>
        /// The shift icon
        /// </summary>
        public SmartPlateStandardIconEnum shiftIcon;


        /// <summary>
        /// Initializes a new instance of the <see cref="ShiftForm"/> class.
        /// </summary>
        /// <param name="viewer">The viewer.</param>
        /// <param name="plateSibling">The plate sibling.</param>
        /// <param name="shiftFunctionType">Type of the shift function.</param>
        public ShiftForm(GWSmartHomeViewer viewer, PlateSibling plateSibling, ShiftFunction shiftFunctionType, string plateSettings)
        {
            // InitializeComponent
            InitializeComponent();

            // Init vars
            this.viewer = viewer;
            this.plateSibling = plateSibling;
            this.shiftFunctionType = shiftFunctionType;
            shiftConfigurationSettings = plateSettings;

            this.availableChannels = new List<FunctionChannel>();

            // Uses the target channel IDs of the first shift entry whose type matches. The dialog
            // edits only that shift type.
            List<string> selectedIdList = plateSibling.functionShift.Values.FirstOrDefault(fs => fs.shiftType == shiftFunctionType)?.targetChannels ?? new List<string>();

            // Only FunctionChannel instances whose Id is in the list are kept, in hub channel
            // order. IDs with no matching channel are dropped.
            this.selectedChannels = viewer.HubInstance.GatewayHub.Channels.OfType<FunctionChannel>().Where(fc => selectedIdList.Contains(fc.Id)).ToList();
        }

        /// <summary>
        /// Handles the Load event of the ShiftForm control.
        /// </summary>
        private void ShiftForm_Load(object sender, EventArgs e)
        {
            // On failure the form is already closing and neither list is bound.
            if (GetCompatibleChannels())
            {
                // Binding fires DataSourceChanged, which sets the shift icon and fills the command
                // list.
                listBoxChannels.DataSource = selectedChannels;
                listBoxChannels.DisplayMember = "Description";
                listBoxChannels.ValueMember = "Id";

                listBoxAvailableChannels.DataSource = availableChannels;
                listBoxAvailableChannels.DisplayMember = "Description";
                listBoxAvailableChannels.ValueMember = "Id";

                listBoxCommand.SelectedIndexChanged += listBoxCommand_SelectedIndexChanged;
            }

        }

        private bool GetCompatibleChannels()
        {
            string response = "";
            // The current, possibly edited settings are sent so compatibility reflects them. This
            // call does not change shiftConfigurationSettings.
            if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetShiftCompatibleChannels(plateSibling.index, shiftFunctionType, shiftConfigurationSettings, ref response))
            {
                // On failure, response holds the error text shown here.
                SysGWSmartHomeUtility.ShowServerError(this, response);
                Close();
                return false;
            }
            else
            {
                // An empty response keeps the previous availableChannels list.
                if (!string.IsNullOrEmpty(response))
                    availableChannels = JsonConvert.DeserializeObject<List<FunctionChannel>>(response);
            }

            return true;
        }

        /// <summary>
        /// Handles the Click event of the buttonApply control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Apply needs at least one managed channel and a non-empty command list.
            if ((listBoxChannels.Items.Count >= 1) && (listBoxCommand.Items.Count > 0))
            {
                selectedCommand = listBoxCommand.SelectedItem as GWCommandTranslated;

                // Update Command
                string shiftSettings = this.shiftConfigurationSettings;
                // The settings go through a local copy because the server request puts error text
                // into the ref string on failure. shiftConfigurationSettings takes the new value
                // only on success.
                if (!viewer.HubInstance.GWSmartHome.ServerRequest.UpdateShiftCommand(plateSibling.index, selectedCommand.Id, shiftFunctionType, ref shiftSettings))
                {
                    SysGWSmartHomeUtility.ShowServerError(this, shiftSettings);
                    return;
                }

                shiftConfigurationSettings = shiftSettings;

                // A successful call that returns empty settings leaves the dialog open with no
                // result set.
                if (!string.IsNullOrEmpty(shiftConfigurationSettings))
                {
                    // OK tells the caller to read shiftConfigurationSettings.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonReset control.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {

            string shiftSettings = this.shiftConfigurationSettings;
            if (!viewer.HubInstance.GWSmartHome.ServerRequest.RemoveShiftConfiguration(plateSibling.index, shiftFunctionType, ref shiftSettings))
            {
                SysGWSmartHomeUtility.ShowServerError(this, shiftSettings);
                return;
            }
            // An empty result leaves both the stored settings and the dialog unchanged.
            if (!string.IsNullOrEmpty(shiftSettings))
            {
                shiftConfigurationSettings = shiftSettings;

                // No marks a removed configuration, as distinct from OK for Apply. Closing the
                // form any other way gives Cancel.
                this.DialogResult = DialogResult.No;
                this.Close();
            }

        }

        /// <summary>
        /// Removes the shift target.
        /// </summary>
        /// <param name="target">The target to remove.</param>
        /// <returns>True if successful</returns>
        private bool RemoveShiftTarget(FunctionChannel target)
        {
            string shiftSettings = this.shiftConfigurationSettings;
            if (!viewer.HubInstance.GWSmartHome.ServerRequest.RemoveShiftTarget(plateSibling.index, target.Id, shiftFunctionType, ref shiftSettings))
            {
                SysGWSmartHomeUtility.ShowServerError(this, shiftSettings);
                return false;
            }

            // The result is stored even when empty. The method still reports false in that case,
            // so the caller keeps its channel list.
            shiftConfigurationSettings = shiftSettings;

            if (!string.IsNullOrEmpty(shiftConfigurationSettings))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the shift target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>True if successful</returns>
        private bool AddShiftTarget(string target)
        {
            string shiftSettings = this.shiftConfigurationSettings;
            // The current shiftIcon is sent along with the new target.
            if (!viewer.HubInstance.GWSmartHome.ServerRequest.AddShiftTarget(plateSibling.index, target, shiftFunctionType, shiftIcon, ref shiftSettings, null))
            {
                SysGWSmartHomeUtility.ShowServerError(this, shiftSettings);
                return false;
            }

            shiftConfigurationSettings = shiftSettings;

            if (!string.IsNullOrEmpty(shiftConfigurationSettings))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Handles the DataSourceChanged event of the listBoxChannels control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void listBoxChannels_DataSourceChanged(object sender, EventArgs e)
        {
            // Apply stays disabled until UpdateCommandList finds at least one command.
            buttonApply.Enabled = false;
            // This checks selectedChannels, not the bound source, so the icon and command refresh
            // also runs when UpdateShift clears DataSource to null.
            if (selectedChannels.Count > 0)
            {
                // GwCoverAuto is kept when the channels are of mixed types or when the icon lookup
                // fails.
                shiftIcon = SmartPlateStandardIconEnum.GwCoverAuto;
                if (selectedChannels.Select(a => a.GetType()).Distinct().Count() == 1)
                {
                    string icon = "";
                    if (viewer.HubInstance.GWSmartHome.ServerRequest.GetChannelIcon(viewer.HubInstance.hubIdentifier, selectedChannels[0].Id, ref icon))
                        Enum.TryParse(icon, out shiftIcon);
                }

                //Update SHFIcon
                string shiftSettings = this.shiftConfigurationSettings;
                if (!viewer.HubInstance.GWSmartHome.ServerRequest.SetShiftIcon(plateSibling.index, shiftIcon, ref shiftSettings))
                {
                    SysGWSmartHomeUtility.ShowServerError(this, shiftSettings);
                    return;
                }
                shiftConfigurationSettings = shiftSettings;

                // The command list is fetched with the settings returned by SetShiftIcon, so it
                // reflects the new icon.
                UpdateCommandList();

            }

        }

        /// <summary>
        /// Updates the command list.
        /// </summary>
        private string UpdateCommandList()
        {
            // Returns null when no channels are managed. Returns "" on a server failure, an empty
            // response, an empty command list or any exception. Otherwise returns the first
            // command's Id.
            string Id = "";

            try
            {
                // The list is cleared first, so it stays empty if the request fails or throws.
                listBoxCommand.DataSource = null;
                if (selectedChannels.Count > 0)
                {
                    // Update Commands
                    string response = "";
                    if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetShiftCompatibleTargetCommands(plateSibling.index, shiftFunctionType, shiftConfigurationSettings, ref response))
                    {
                        SysGWSmartHomeUtility.ShowServerError(this, response);
                        return "";
                    }

                    if (!string.IsNullOrEmpty(response))
                    {
                        var ids = JsonConvert.DeserializeObject<List<string>>(response);
                        var commands = ids.Select(c => new GWCommandTranslated(c, viewer.GetTranslation(c))).ToList();

                        // The handler is detached while rebinding, so the automatic selection of
                        // the new source sends nothing. It is reattached before SelectedIndex is
                        // set, so the selection made below does send UpdateShiftCommand.
                        listBoxCommand.SelectedIndexChanged -= listBoxCommand_SelectedIndexChanged;

                        listBoxCommand.DataSource = commands;
                        listBoxCommand.ValueMember = "Id";
                        listBoxCommand.DisplayMember = "Command";

                        listBoxCommand.SelectedIndexChanged += listBoxCommand_SelectedIndexChanged;


                        if (commands.Count > 0)
                        {
                            //Refresh selection
                            if (selectedCommand != null && commands.Any(c => c.Command == selectedCommand.Command))
                            {
                                listBoxCommand.SelectedIndex = commands.FindIndex(item => item.Command == selectedCommand.Command);
                            }
                            else
                            {
                                listBoxCommand.SelectedIndex = 0;
                            }

                            buttonApply.Enabled = true;

                            // This is always the first command's Id, whichever item was selected
                            // above. UpdateShift sends this Id to the server after the selection
                            // handler has already sent the selected one.
                            Id = commands[0].Id;
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            catch { }

            return Id;

        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the listBoxCommand control.
        /// </summary>
        private void listBoxCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change goes to the server at once, not only on Apply.
            if (listBoxCommand.SelectedItem != null)
            {
                selectedCommand = listBoxCommand.SelectedItem as GWCommandTranslated;

                // Update Command
                string shiftSettings = this.shiftConfigurationSettings;
                if (!viewer.HubInstance.GWSmartHome.ServerRequest.UpdateShiftCommand(plateSibling.index, selectedCommand.Id, shiftFunctionType, ref shiftSettings))
                {
                    SysGWSmartHomeUtility.ShowServerError(this, shiftSettings);
                    return;
                }

                shiftConfigurationSettings = shiftSettings;
            }
        }

        /// <summary>
        /// Adds a device to the shift from the available channel list
        /// </summary>
        private void AddDevice()
        {
            if (listBoxAvailableChannels.SelectedItem != null)
            {
                FunctionChannel channelSelected = (FunctionChannel)listBoxAvailableChannels.SelectedItem;

                // The server is updated first. The local list changes only if it accepts the
                // change and returns non-empty settings.
                if (AddShiftTarget(channelSelected.Id))
                {
                    selectedChannels.Add(channelSelected);
                    // Rebinds the managed list, then refreshes commands and available channels.
                    UpdateShift(channelSelected.Id);
                }
            }
        }

        /// <summary>
        /// Removes a device from the shift using the managed channel list
        /// </summary>
        private void RemoveDevice()
        {
            if (listBoxChannels.SelectedItem != null)
            {
                FunctionChannel channelSelected = listBoxChannels.SelectedItem as FunctionChannel;
                // The local list changes only after the server removes the target and returns
                // non-empty settings.
                if (RemoveShiftTarget(channelSelected))
                {
                    selectedChannels.Remove(channelSelected);
                    UpdateShift(channelSelected.Id);
                }
            }

        }

        /// <summary>
        /// Handles the Click event of the buttonAdd control.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            AddDevice();
        }

        /// <summary>
        /// Handles the Click event of the buttonRemove control.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            RemoveDevice();
        }

        /// <summary>
        /// Updates the shift.
        /// </summary>
        /// <param name="channelId">The channel id.</param>
        private void UpdateShift(string channelId)
        {
            // Update Configuration
            listBoxChannels.SelectedIndex = -1;
            // Setting DataSource to the same List instance does not refresh the ListBox, and
            // List<T> raises no change events on Add or Remove. Clearing it to null first forces a
            // rebind. Each assignment fires listBoxChannels_DataSourceChanged.
            listBoxChannels.DataSource = null;
            // With no channels left the list stays unbound and the command list is cleared.
            if (selectedChannels.Count > 0)
            {
                listBoxChannels.DataSource = selectedChannels;
                listBoxChannels.DisplayMember = "Description";
                listBoxChannels.ValueMember = "Id";
            }

            // Update Command
            string id = UpdateCommandList();
            // Nothing is sent when there are no channels (null) or no commands ("").
            if (!string.IsNullOrEmpty(id))
            {
                string shiftSettings = this.shiftConfigurationSettings;
                if (!viewer.HubInstance.GWSmartHome.ServerRequest.UpdateShiftCommand(plateSibling.index, id, shiftFunctionType, ref shiftSettings))
                {
                    SysGWSmartHomeUtility.ShowServerError(this, shiftSettings);
                    return;
                }
                shiftConfigurationSettings = shiftSettings;
            }


            // Update Configuration
            if (GetCompatibleChannels())
            {
                // The selection is cleared before unbinding, and the list is rebound only when
                // channels remain.
                listBoxAvailableChannels.SelectedIndex = -1;
                listBoxAvailableChannels.DataSource = null;
                if (availableChannels.Count > 0)
                {
                    listBoxAvailableChannels.DataSource = availableChannels;
                    listBoxAvailableChannels.DisplayMember = "Description";
                    listBoxAvailableChannels.ValueMember = "Id";
                }
            }

        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the listBoxAvailableChannels control.
        /// </summary>
        private void listBoxAvailableChannels_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = this.listBoxAvailableChannels.IndexFromPoint(e.Location);
            // IndexFromPoint gives -1 below the last item. Requiring SelectedIndex to match
            // ensures AddDevice acts on the item that was double-clicked.
            if (index != -1)
                if (this.listBoxAvailableChannels.SelectedIndex == index)
                    AddDevice();
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the listBoxChannels control.
        /// </summary>
        private void listBoxChannels_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = this.listBoxChannels.IndexFromPoint(e.Location);
            // Same check as for the available list, so RemoveDevice reads the clicked item.
            if (index != -1)
                if (this.listBoxChannels.SelectedIndex == index)
                    RemoveDevice();
        }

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
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The label managed devices
        /// </summary>
        private System.Windows.Forms.Label labelManagedDevices;
        /// <summary>
        /// The label1
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The button apply
        /// </summary>
        private System.Windows.Forms.Button buttonApply;
        /// <summary>
        /// The list box channels
        /// </summary>
        private System.Windows.Forms.ListBox listBoxChannels;
        /// <summary>
        /// The list box command
        /// </summary>
        private ListBox listBoxCommand;
        /// <summary>
        /// The list box available channels
        /// </summary>
        private System.Windows.Forms.ListBox listBoxAvailableChannels;
        /// <summary>
        /// The button remove
        /// </summary>
        private System.Windows.Forms.Button buttonRemove;
        /// <summary>
        /// The button add
        /// </summary>
        private System.Windows.Forms.Button buttonAdd;
        /// <summary>
        /// The label2
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The button reset
        /// </summary>
        private System.Windows.Forms.Button buttonReset;

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// This method is required to support the .NET Framework Designer.Form building
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiftForm));
            this.labelManagedDevices = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonApply = new System.Windows.Forms.Button();
            this.listBoxChannels = new System.Windows.Forms.ListBox();
            this.listBoxCommand = new System.Windows.Forms.ListBox();
            this.listBoxAvailableChannels = new System.Windows.Forms.ListBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonReset = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelManagedDevices
            // 
            resources.ApplyResources(this.labelManagedDevices, "labelManagedDevices");
            this.labelManagedDevices.Name = "labelManagedDevices";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // listBoxChannels
            // 
            this.listBoxChannels.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxChannels, "listBoxChannels");
            this.listBoxChannels.Name = "listBoxChannels";
            this.listBoxChannels.DataSourceChanged += new System.EventHandler(this.listBoxChannels_DataSourceChanged);
            this.listBoxChannels.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxChannels_MouseDoubleClick);
            // 
            // listBoxCommand
            // 
            this.listBoxCommand.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxCommand, "listBoxCommand");
            this.listBoxCommand.Name = "listBoxCommand";
            // 
            // listBoxAvailableChannels
            // 
            this.listBoxAvailableChannels.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxAvailableChannels, "listBoxAvailableChannels");
            this.listBoxAvailableChannels.Name = "listBoxAvailableChannels";
            this.listBoxAvailableChannels.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxAvailableChannels_MouseDoubleClick);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // ShiftForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.listBoxAvailableChannels);
            this.Controls.Add(this.listBoxCommand);
            this.Controls.Add(this.listBoxChannels);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelManagedDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShiftForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ShiftForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
