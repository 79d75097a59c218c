/*
 * A Windows Forms dialog that assigns a target channel and a command to each button of a
 * batteryless switch and writes the result into a GreenPowerSettings object. One constructor
 * starts a new setting from a button count and a QR code string, and another edits an existing
 * setting. On Load, the device combo boxes are filled from channelList, the B column is dropped
 * for two-button devices, and saved choices are restored when editing. The selection handlers
 * mirror each button's current channel and command into buttonList, and that mirror is used to
 * hide commands already taken on the same channel. Save rebuilds the controlled-device array from
 * the combo boxes and closes with OK.
 */
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace sysComponents
{
    public class BatterylessConf : Form
    {
        #region Public fields

        /// <summary>
        /// Gives access to the hub that supplies command lists. It must be assigned before a
        /// command list is built, which happens in Load when editing and whenever a command
        /// drop-down opens.
        /// </summary>
        public Batteryless BatterylessParent;
        /// <summary>
        /// Sets how many button panels are used. The B0/B1 rows are read and filled only for
        /// FourButtons.
        /// </summary>
        private BatterylessSize size;
        private string QRCode;
        /// <summary>
        /// Holds the result the caller reads after OK. In edit mode this is the caller's own object
        /// and is changed in place.
        /// </summary>
        public GreenPowerSettings gpSetting;
        private List<ZigbeeGenericChannel> channelList;
        /// <summary>
        /// Set to true only by the QR code constructor. It makes Save create a fresh settings
        /// object and makes Load skip restoring saved choices.
        /// </summary>
        private bool createNew;
        /// <summary>
        /// Holds one entry per button in the order A0, A1, B0, B1. Each entry holds the current
        /// channel and command for that button and is used to filter duplicate commands.
        /// </summary>
        private GreenPowerButton[] buttonList;

        #endregion Public fields

        #region Constructor & C'

        /// <summary>
        /// Every buttonList slot is filled here, so the selection handlers can assign to any index
        /// without null checks.
        /// </summary>
        public BatterylessConf(List<ZigbeeGenericChannel> channelList)
        {
            InitializeComponent();
            buttonList = new GreenPowerButton[4];
            buttonList[0] = new GreenPowerButton();
            buttonList[1] = new GreenPowerButton();
            buttonList[2] = new GreenPowerButton();
            buttonList[3] = new GreenPowerButton();
            this.channelList = channelList;
        }

        public BatterylessConf(List<ZigbeeGenericChannel> channelList, BatterylessSize size, string QRCode) : this(channelList)
        {
            this.size = size;
            this.QRCode = QRCode;
            createNew = true;
        }

        /// <summary>
        /// The size comes from the stored button number, which is the same integer that Save writes
        /// from (int)size.
        /// </summary>
        public BatterylessConf(List<ZigbeeGenericChannel> channelList, GreenPowerSettings gpSetting) : this(channelList)
        {
            this.gpSetting = gpSetting;
            this.size = (BatterylessSize)gpSetting.GPDeviceButtonNumber;
        }

        #endregion Constructor & C'

        #region Form Event

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (createNew == true)
            {
                string gpd = "";
                string key = "";
                // Splits the QR code into the device identifier and the security key that the new
                // setting stores.
                BatterylessUtils.ExtractQRCodeInfo(QRCode, out gpd, out key);
                gpSetting = new GreenPowerSettings()
                {
                    GpdDevice = gpd,
                    SecurityKey = key,
                    GPDeviceButtonNumber = (int)size,
                };
            }
            List<GreenPowerControlledDevice> newDevices = new List<GreenPowerControlledDevice>();
            // Item 0 of every device list is the "-" placeholder added by CompileChannelComboBox,
            // and choosing it means the button stays unassigned.
            SysGWSmartHomeGenericChannelInfo deviceA0 = (SysGWSmartHomeGenericChannelInfo)comboBoxDeviceA0.SelectedItem;
            if (deviceA0.Name != "-")
            {
                newDevices.Add(new GreenPowerControlledDevice()
                {
                    ChannelId = deviceA0.Id,
                    Button = "A0",
                    CommandName = (string)comboBoxCommandA0.SelectedItem
                });
            }
            SysGWSmartHomeGenericChannelInfo deviceA1 = (SysGWSmartHomeGenericChannelInfo)comboBoxDeviceA1.SelectedItem;
            if (deviceA1.Name != "-")
            {
                newDevices.Add(new GreenPowerControlledDevice()
                {
                    ChannelId = deviceA1.Id,
                    Button = "A1",
                    CommandName = (string)comboBoxCommandA1.SelectedItem
                });
            }
            // In two-button mode the B panels are removed and never filled, so they are skipped
            // here.
            if (size == BatterylessSize.FourButtons)
            {
                SysGWSmartHomeGenericChannelInfo deviceB0 = (SysGWSmartHomeGenericChannelInfo)comboBoxDeviceB0.SelectedItem;
                if (deviceB0.Name != "-")
                {
                    newDevices.Add(new GreenPowerControlledDevice()
                    {
                        ChannelId = deviceB0.Id,
                        Button = "B0",
                        CommandName = (string)comboBoxCommandB0.SelectedItem
                    });
                }
                SysGWSmartHomeGenericChannelInfo deviceB1 = (SysGWSmartHomeGenericChannelInfo)comboBoxDeviceB1.SelectedItem;
                if (deviceB1.Name != "-")
                {
                    newDevices.Add(new GreenPowerControlledDevice()
                    {
                        ChannelId = deviceB1.Id,
                        Button = "B1",
                        CommandName = (string)comboBoxCommandB1.SelectedItem
                    });
                }
            }
            // The whole array is replaced, so a button reset to "-" loses its previous mapping.
            gpSetting.GreenPowerControlledDevice = newDevices.ToArray();
            gpSetting.GreenPowerName = textBoxName.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The caller sees No rather than Cancel, so any check for success must test for OK.
            DialogResult = DialogResult.No;
            Close();
        }

        private void BatterylessConf_Load(object sender, EventArgs e)
        {
            CompileChannelComboBox(comboBoxDeviceA0);
            CompileChannelComboBox(comboBoxDeviceA1);
            if(size == BatterylessSize.TwoButtons)
            {
                // Removes one column's width, because the B column is taken out just below.
                this.Width = this.Width - panelA1.Width;
                tableLayoutPanel1.ColumnCount = 1;
                tableLayoutPanel1.Controls.Remove(panelB0);
                tableLayoutPanel1.Controls.Remove(panelB1);
                // With only two buttons, each remaining panel stands for both sides of its row.
                labelDeviceA0.Text = "Device A0/B0";
                labelDeviceA1.Text = "Device A1/B1";
            }
            if (size == BatterylessSize.FourButtons)
            {
                CompileChannelComboBox(comboBoxDeviceB0);
                CompileChannelComboBox(comboBoxDeviceB1);
            }
            if(createNew == false)
            {
                textBoxName.Text = gpSetting.GreenPowerName;
                var deviceA0 = gpSetting.GreenPowerControlledDevice.FirstOrDefault(device => device.Button == "A0");
                if (deviceA0 != null)
                {
                    // The +1 skips the "-" placeholder. For example, a channel at position 2 in
                    // channelList becomes combo index 3, and an id that is not found gives
                    // IndexOf(null) = -1 and so selects "-". Setting the index fires
                    // comboBoxDevice_SelectedIndexChanged, which clears the command list. The
                    // command list therefore has to be rebuilt after this line and not before it.
                    comboBoxDeviceA0.SelectedIndex = channelList.IndexOf(channelList.FirstOrDefault(f => f.Id == deviceA0.ChannelId)) + 1;
                    CompileCommandComboBox(comboBoxCommandA0, deviceA0.ChannelId);
                    // Selecting the command fires comboBoxCommand_SelectedIndexChanged, which
                    // records it in buttonList for later duplicate filtering.
                    comboBoxCommandA0.SelectedItem = deviceA0.CommandName;
                }
                var deviceA1 = gpSetting.GreenPowerControlledDevice.FirstOrDefault(device => device.Button == "A1");
                if (deviceA1 != null)
                {
                    comboBoxDeviceA1.SelectedIndex = channelList.IndexOf(channelList.FirstOrDefault(f => f.Id == deviceA1.ChannelId)) + 1;
                    CompileCommandComboBox(comboBoxCommandA1, deviceA1.ChannelId);
                    comboBoxCommandA1.SelectedItem = deviceA1.CommandName;
                }
                if (size == BatterylessSize.FourButtons)
                {
                    var deviceB0 = gpSetting.GreenPowerControlledDevice.FirstOrDefault(device => device.Button == "B0");
                    if (deviceB0 != null)
                    {
                        comboBoxDeviceB0.SelectedIndex = channelList.IndexOf(channelList.FirstOrDefault(f => f.Id == deviceB0.ChannelId)) + 1;
                        CompileCommandComboBox(comboBoxCommandB0, deviceB0.ChannelId);
                        comboBoxCommandB0.SelectedItem = deviceB0.CommandName;
                    }
                    var deviceB1 = gpSetting.GreenPowerControlledDevice.FirstOrDefault(device => device.Button == "B1");
                    if (deviceB1 != null)
                    {
                        comboBoxDeviceB1.SelectedIndex = channelList.IndexOf(channelList.FirstOrDefault(f => f.Id == deviceB1.ChannelId)) + 1;
                        CompileCommandComboBox(comboBoxCommandB1, deviceB1.ChannelId);
                        comboBoxCommandB1.SelectedItem = deviceB1.CommandName;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list for each combo box. Binding one list to several combo boxes would
        /// share their current position through the BindingContext.
        /// </summary>
        private void CompileChannelComboBox(ComboBox cmb)
        {
            List<SysGWSmartHomeGenericChannelInfo> list = new List<SysGWSmartHomeGenericChannelInfo>();
            // The placeholder has no Id, so a button left at "-" records no channel in buttonList.
            list.Add(new SysGWSmartHomeGenericChannelInfo { Name = "-" });
            foreach (ZigbeeGenericChannel channel in channelList)
            {
                list.Add(new SysGWSmartHomeGenericChannelInfo
                {
                    Name = channel.Description,
                    IEEE = SysGWSmartHomeUtility.GetIEEE(channel.Id),
                    Id = channel.Id
                });
            }
            // Binding selects the first item, the placeholder, and raises
            // comboBoxDevice_SelectedIndexChanged.
            cmb.DataSource = list;
        }

        /// <summary>
        /// Asks the hub for the channel's command names, returned as a JSON array of strings. If
        /// the request reports failure, the combo keeps its current items.
        /// </summary>
        private void CompileCommandComboBox(ComboBox cmb, string channelId)
        {
            string hubId = BatterylessParent.Viewer.HubInstance.hubIdentifier;
            string commandNames = "";
            if (BatterylessParent.Viewer.HubInstance.GWSmartHome.ServerRequest.GetBatterylessCommands(hubId, channelId, ref commandNames))
            {
                List<string> commandList = JsonConvert.DeserializeObject<List<string>>(commandNames);
                List<string> newList = new List<string>();
                foreach (string command in commandList)
                {
                    // Keeps a command unless another button already uses it on the same channel,
                    // but always keeps this combo's own current choice. For example, if A0 is set
                    // to channel X with "On", opening A1 on channel X lists everything except
                    // "On", while A0's own list still shows "On".
                    if (!buttonList.Where(b => b?.ChannelId == channelId && b.Command == command).Any() || command == (string)cmb.SelectedItem)
                    {
                        newList.Add(command);
                    }
                }
                // Replacing DataSource resets the selection, so the previous choice is saved and
                // put back.
                var selectedItem = cmb.SelectedItem;
                cmb.DataSource = newList;
                cmb.SelectedItem = selectedItem;
            }
        }

        /// <summary>
        /// The list is rebuilt every time the drop-down opens, so it reflects choices made on the
        /// other buttons since the last time.
        /// </summary>
        private void comboBoxCommand_DropDown(object sender, EventArgs e)
        {
            ComboBox cmbDevice = null;
            ComboBox cmbCommand = (ComboBox)sender;
            // Matches on the control Name strings assigned in InitializeComponent, so renaming a
            // control means updating these cases.
            switch (cmbCommand.Name)
            {
                case "comboBoxCommandA0":
                    cmbDevice = comboBoxDeviceA0;
                    break;

                case "comboBoxCommandA1":
                    cmbDevice = comboBoxDeviceA1;
                    break;

                case "comboBoxCommandB0":
                    cmbDevice = comboBoxDeviceB0;
                    break;

                case "comboBoxCommandB1":
                    cmbDevice = comboBoxDeviceB1;
                    break;
            }
            var channelId = (cmbDevice.SelectedItem as SysGWSmartHomeGenericChannelInfo).Id;
            CompileCommandComboBox(cmbCommand, channelId);
        }

        /// <summary>
        /// Records the new channel for the button and empties its command list, so no command from
        /// the previous channel stays shown. The list is filled again when the command drop-down
        /// opens.
        /// </summary>
        private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            SysGWSmartHomeGenericChannelInfo item = cmb.SelectedItem as SysGWSmartHomeGenericChannelInfo;
            switch (cmb.Name)
            {
                case "comboBoxDeviceA0":
                    buttonList[0].ChannelId = item.Id;
                    comboBoxCommandA0.DataSource = null;
                    break;

                case "comboBoxDeviceA1":
                    buttonList[1].ChannelId = item.Id;
                    comboBoxCommandA1.DataSource = null;
                    break;

                case "comboBoxDeviceB0":
                    buttonList[2].ChannelId = item.Id;
                    comboBoxCommandB0.DataSource = null;
                    break;

                case "comboBoxDeviceB1":
                    buttonList[3].ChannelId = item.Id;
                    comboBoxCommandB1.DataSource = null;
                    break;
            }
        }

        /// <summary>
        /// Keeps buttonList in step with the chosen command, so the other command lists can exclude
        /// it.
        /// </summary>
        private void comboBoxCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            var item = cmb.SelectedItem as string;
            switch (cmb.Name)
            {
                case "comboBoxCommandA0":
                    buttonList[0].Command = item;
                    break;

                case "comboBoxCommandA1":
                    buttonList[1].Command = item;
                    break;

                case "comboBoxCommandB0":
                    buttonList[2].Command = item;
                    break;

                case "comboBoxCommandB1":
                    buttonList[3].Command = item;
                    break;
            }
        }

        #endregion Form Event

        #region Windows Form Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Disposes designer-created components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Size, text and position come from the form's resources. This method also wires the
        /// handlers and sets the Name values that the switch statements match.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BatterylessConf));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panelB1 = new Panel();
            this.comboBoxCommandB1 = new ComboBox();
            this.labelCommandB1 = new Label();
            this.comboBoxDeviceB1 = new ComboBox();
            this.labelDeviceB1 = new Label();
            this.panelA1 = new Panel();
            this.comboBoxCommandA1 = new ComboBox();
            this.labelCommandA1 = new Label();
            this.comboBoxDeviceA1 = new ComboBox();
            this.labelDeviceA1 = new Label();
            this.panelB0 = new Panel();
            this.comboBoxCommandB0 = new ComboBox();
            this.labelCommandB0 = new Label();
            this.comboBoxDeviceB0 = new ComboBox();
            this.labelDeviceB0 = new Label();
            this.panelA0 = new Panel();
            this.comboBoxCommandA0 = new ComboBox();
            this.labelCommandA0 = new Label();
            this.comboBoxDeviceA0 = new ComboBox();
            this.labelDeviceA0 = new Label();
            this.panelBottom = new Panel();
            this.buttonCancel = new Button();
            this.buttonSave = new Button();
            this.panel1 = new Panel();
            this.textBoxName = new TextBox();
            this.labelName = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelB1.SuspendLayout();
            this.panelA1.SuspendLayout();
            this.panelB0.SuspendLayout();
            this.panelA0.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelB1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelA1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelB0, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelA0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelB1
            // 
            resources.ApplyResources(this.panelB1, "panelB1");
            this.panelB1.BorderStyle = BorderStyle.FixedSingle;
            this.panelB1.Controls.Add(this.comboBoxCommandB1);
            this.panelB1.Controls.Add(this.labelCommandB1);
            this.panelB1.Controls.Add(this.comboBoxDeviceB1);
            this.panelB1.Controls.Add(this.labelDeviceB1);
            this.panelB1.Name = "panelB1";
            // 
            // comboBoxCommandB1
            // 
            resources.ApplyResources(this.comboBoxCommandB1, "comboBoxCommandB1");
            this.comboBoxCommandB1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCommandB1.FormattingEnabled = true;
            this.comboBoxCommandB1.Name = "comboBoxCommandB1";
            this.comboBoxCommandB1.DropDown += new EventHandler(this.comboBoxCommand_DropDown);
            this.comboBoxCommandB1.SelectedIndexChanged += new EventHandler(this.comboBoxCommand_SelectedIndexChanged);
            // 
            // labelCommandB1
            // 
            resources.ApplyResources(this.labelCommandB1, "labelCommandB1");
            this.labelCommandB1.Name = "labelCommandB1";
            // 
            // comboBoxDeviceB1
            // 
            resources.ApplyResources(this.comboBoxDeviceB1, "comboBoxDeviceB1");
            this.comboBoxDeviceB1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDeviceB1.FormattingEnabled = true;
            this.comboBoxDeviceB1.Name = "comboBoxDeviceB1";
            this.comboBoxDeviceB1.SelectedIndexChanged += new EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // labelDeviceB1
            // 
            resources.ApplyResources(this.labelDeviceB1, "labelDeviceB1");
            this.labelDeviceB1.Name = "labelDeviceB1";
            // 
            // panelA1
            // 
            resources.ApplyResources(this.panelA1, "panelA1");
            this.panelA1.BorderStyle = BorderStyle.FixedSingle;
            this.panelA1.Controls.Add(this.comboBoxCommandA1);
            this.panelA1.Controls.Add(this.labelCommandA1);
            this.panelA1.Controls.Add(this.comboBoxDeviceA1);
            this.panelA1.Controls.Add(this.labelDeviceA1);
            this.panelA1.Name = "panelA1";
            // 
            // comboBoxCommandA1
            // 
            resources.ApplyResources(this.comboBoxCommandA1, "comboBoxCommandA1");
            this.comboBoxCommandA1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCommandA1.FormattingEnabled = true;
            this.comboBoxCommandA1.Name = "comboBoxCommandA1";
            this.comboBoxCommandA1.DropDown += new EventHandler(this.comboBoxCommand_DropDown);
            this.comboBoxCommandA1.SelectedIndexChanged += new EventHandler(this.comboBoxCommand_SelectedIndexChanged);
            // 
            // labelCommandA1
            // 
            resources.ApplyResources(this.labelCommandA1, "labelCommandA1");
            this.labelCommandA1.Name = "labelCommandA1";
            // 
            // comboBoxDeviceA1
            // 
            resources.ApplyResources(this.comboBoxDeviceA1, "comboBoxDeviceA1");
            this.comboBoxDeviceA1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDeviceA1.FormattingEnabled = true;
            this.comboBoxDeviceA1.Name = "comboBoxDeviceA1";
            this.comboBoxDeviceA1.SelectedIndexChanged += new EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // labelDeviceA1
            // 
            resources.ApplyResources(this.labelDeviceA1, "labelDeviceA1");
            this.labelDeviceA1.Name = "labelDeviceA1";
            // 
            // panelB0
            // 
            resources.ApplyResources(this.panelB0, "panelB0");
            this.panelB0.BorderStyle = BorderStyle.FixedSingle;
            this.panelB0.Controls.Add(this.comboBoxCommandB0);
            this.panelB0.Controls.Add(this.labelCommandB0);
            this.panelB0.Controls.Add(this.comboBoxDeviceB0);
            this.panelB0.Controls.Add(this.labelDeviceB0);
            this.panelB0.Name = "panelB0";
            // 
            // comboBoxCommandB0
            // 
            resources.ApplyResources(this.comboBoxCommandB0, "comboBoxCommandB0");
            this.comboBoxCommandB0.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCommandB0.FormattingEnabled = true;
            this.comboBoxCommandB0.Name = "comboBoxCommandB0";
            this.comboBoxCommandB0.DropDown += new EventHandler(this.comboBoxCommand_DropDown);
            this.comboBoxCommandB0.SelectedIndexChanged += new EventHandler(this.comboBoxCommand_SelectedIndexChanged);
            // 
            // labelCommandB0
            // 
            resources.ApplyResources(this.labelCommandB0, "labelCommandB0");
            this.labelCommandB0.Name = "labelCommandB0";
            // 
            // comboBoxDeviceB0
            // 
            resources.ApplyResources(this.comboBoxDeviceB0, "comboBoxDeviceB0");
            this.comboBoxDeviceB0.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDeviceB0.FormattingEnabled = true;
            this.comboBoxDeviceB0.Name = "comboBoxDeviceB0";
            this.comboBoxDeviceB0.SelectedIndexChanged += new EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // labelDeviceB0
            // 
            resources.ApplyResources(this.labelDeviceB0, "labelDeviceB0");
            this.labelDeviceB0.Name = "labelDeviceB0";
            // 
            // panelA0
            // 
            resources.ApplyResources(this.panelA0, "panelA0");
            this.panelA0.BorderStyle = BorderStyle.FixedSingle;
            this.panelA0.Controls.Add(this.comboBoxCommandA0);
            this.panelA0.Controls.Add(this.labelCommandA0);
            this.panelA0.Controls.Add(this.comboBoxDeviceA0);
            this.panelA0.Controls.Add(this.labelDeviceA0);
            this.panelA0.Name = "panelA0";
            // 
            // comboBoxCommandA0
            // 
            resources.ApplyResources(this.comboBoxCommandA0, "comboBoxCommandA0");
            this.comboBoxCommandA0.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCommandA0.FormattingEnabled = true;
            this.comboBoxCommandA0.Name = "comboBoxCommandA0";
            this.comboBoxCommandA0.DropDown += new EventHandler(this.comboBoxCommand_DropDown);
            this.comboBoxCommandA0.SelectedIndexChanged += new EventHandler(this.comboBoxCommand_SelectedIndexChanged);
            // 
            // labelCommandA0
            // 
            resources.ApplyResources(this.labelCommandA0, "labelCommandA0");
            this.labelCommandA0.Name = "labelCommandA0";
            // 
            // comboBoxDeviceA0
            // 
            resources.ApplyResources(this.comboBoxDeviceA0, "comboBoxDeviceA0");
            this.comboBoxDeviceA0.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDeviceA0.FormattingEnabled = true;
            this.comboBoxDeviceA0.Name = "comboBoxDeviceA0";
            this.comboBoxDeviceA0.SelectedIndexChanged += new EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // labelDeviceA0
            // 
            resources.ApplyResources(this.labelDeviceA0, "labelDeviceA0");
            this.labelDeviceA0.Name = "labelDeviceA0";
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Name = "panelBottom";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.textBoxName);
            this.panel1.Controls.Add(this.labelName);
            this.panel1.Name = "panel1";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // BatterylessConf
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatterylessConf";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.BatterylessConf_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelB1.ResumeLayout(false);
            this.panelB1.PerformLayout();
            this.panelA1.ResumeLayout(false);
            this.panelA1.PerformLayout();
            this.panelB0.ResumeLayout(false);
            this.panelB0.PerformLayout();
            this.panelA0.ResumeLayout(false);
            this.panelA0.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer controls are arranged in four panels, one per button. In the 2×2 table, A is
        /// column 0 and B is column 1, and suffix 0 is the first row and suffix 1 the second.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelA0;
        private Panel panelB1;
        private ComboBox comboBoxCommandB1;
        private Label labelCommandB1;
        private ComboBox comboBoxDeviceB1;
        private Label labelDeviceB1;
        private Panel panelA1;
        private ComboBox comboBoxCommandA1;
        private Label labelCommandA1;
        private ComboBox comboBoxDeviceA1;
        private Label labelDeviceA1;
        private Panel panelB0;
        private ComboBox comboBoxCommandB0;
        private Label labelCommandB0;
        private ComboBox comboBoxDeviceB0;
        private Label labelDeviceB0;
        private ComboBox comboBoxCommandA0;
        private Label labelCommandA0;
        private ComboBox comboBoxDeviceA0;
        private Label labelDeviceA0;
        private Panel panelBottom;
        private Button buttonCancel;
        private Button buttonSave;
        private Panel panel1;
        private TextBox textBoxName;
        private Label labelName;

        #endregion Windows Form Designer generated code
    }

    /// <summary>
    /// A mutable holder for one button's current channel and command, used by BatterylessConf only
    /// to filter out commands that are already taken.
    /// </summary>
    public class GreenPowerButton
    {
        private string _channelId;

        public string ChannelId
        {
            get { return _channelId; }
            set { _channelId = value; }
        }

        private string _command;

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }
    }
}
