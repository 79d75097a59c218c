/*
 * Builds the viewer form's controls, icon lists, menus and status strips from resources, and wires
 * their event handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;

namespace sysComponents {
	public partial class GWSmartHomeViewer : System.Windows.Forms.Form {
			/// <summary>
			/// Layout of the containers stays suspended until all their properties are set, then
			/// resumes.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GWSmartHomeViewer));
				this.iconsList = new System.Windows.Forms.ImageList(this.components);
				this.plMainTop = new System.Windows.Forms.Panel();
				this.panel3 = new System.Windows.Forms.Panel();
				this.checkBoxLocalize = new System.Windows.Forms.CheckBox();
				this.comboBoxFilter = new System.Windows.Forms.ComboBox();
				this.panel1 = new System.Windows.Forms.Panel();
				this.comboBoxView = new System.Windows.Forms.ComboBox();
				this.tvChannels = new System.Windows.Forms.TreeView();
				this.stateList = new System.Windows.Forms.ImageList(this.components);
				this.plMain = new System.Windows.Forms.Panel();
				this.splitterChannel = new System.Windows.Forms.Splitter();
				this.tabControlMain = new System.Windows.Forms.TabControl();
				this.tabPageProperties = new System.Windows.Forms.TabPage();
				this.panelProperties = new System.Windows.Forms.Panel();
				this.pgProperties = new System.Windows.Forms.PropertyGrid();
				this.panelPropertiesTitle = new System.Windows.Forms.Panel();
				this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
				this.btnParametersUpdate = new System.Windows.Forms.Button();
				this.btnPropertiesSave = new System.Windows.Forms.Button();
				this.lblProperties = new System.Windows.Forms.Label();
				this.labelFetchError = new System.Windows.Forms.Label();
				this.splitterParameters = new System.Windows.Forms.Splitter();
				this.plPropertiesCommands = new System.Windows.Forms.Panel();
				this.flpCommands = new System.Windows.Forms.FlowLayoutPanel();
				this.plPropertiesCommandsTitle = new System.Windows.Forms.Panel();
				this.lblCommands = new System.Windows.Forms.Label();
				this.tabPageNetwork = new System.Windows.Forms.TabPage();
				this.panelNetwork = new System.Windows.Forms.Panel();
				this.labelTimeOpen = new System.Windows.Forms.Label();
				this.labelNetworkTime = new System.Windows.Forms.Label();
				this.labelPermitError = new System.Windows.Forms.Label();
				this.btnOpenPermit = new System.Windows.Forms.Button();
				this.btnReleaseDevices = new System.Windows.Forms.Button();
				this.flpDeviceCount = new System.Windows.Forms.FlowLayoutPanel();
				this.labelDeviceCount = new System.Windows.Forms.Label();
				this.label2 = new System.Windows.Forms.Label();
				this.checkBoxDevices = new System.Windows.Forms.CheckBox();
				this.btnClosePermit = new System.Windows.Forms.Button();
				this.checkedListBoxAnnouncedDevices = new System.Windows.Forms.CheckedListBox();
				this.btnAnnouncedDevices = new System.Windows.Forms.Button();
				this.btnAddDevices = new System.Windows.Forms.Button();
				this.tabPageConfiguration = new System.Windows.Forms.TabPage();
				this.flpConfiguration = new System.Windows.Forms.FlowLayoutPanel();
				this.panelConfigurationTitle = new System.Windows.Forms.Panel();
				this.labelActiveConfiguration = new System.Windows.Forms.Label();
				this.panelConfigurationName = new System.Windows.Forms.Panel();
				this.labelConfigurationNameCaption = new System.Windows.Forms.Label();
				this.labelConfigurationName = new System.Windows.Forms.Label();
				this.panelConfigurationHubID = new System.Windows.Forms.Panel();
				this.labelConfigurationHubIDCaption = new System.Windows.Forms.Label();
				this.labelConfigurationHubID = new System.Windows.Forms.Label();
				this.panelConfigurationLastEdit = new System.Windows.Forms.Panel();
				this.labelConfigurationLastEditCaption = new System.Windows.Forms.Label();
				this.labelConfigurationLastEdit = new System.Windows.Forms.Label();
				this.panelNoConfig = new System.Windows.Forms.Panel();
				this.labelNoConfig = new System.Windows.Forms.Label();
				this.labelSeparator = new System.Windows.Forms.Label();
				this.panelNewConfiguration = new System.Windows.Forms.Panel();
				this.labelNewConfiguration = new System.Windows.Forms.Label();
				this.panelMode = new System.Windows.Forms.Panel();
				this.labelWorkingMode = new System.Windows.Forms.Label();
				this.comboBoxWorkingMode = new System.Windows.Forms.ComboBox();
				this.panelLogin = new System.Windows.Forms.Panel();
				this.linkLabelLogin = new System.Windows.Forms.LinkLabel();
				this.labelLogin = new System.Windows.Forms.Label();
				this.panelPlant = new System.Windows.Forms.Panel();
				this.labelPlant = new System.Windows.Forms.Label();
				this.comboBoxPlant = new System.Windows.Forms.ComboBox();
				this.panelRequestConfiguration = new System.Windows.Forms.Panel();
				this.pictureBoxRequestConfiguration = new System.Windows.Forms.PictureBox();
				this.labelRequestConfiguration = new System.Windows.Forms.Label();
				this.buttonRequestConfiguration = new System.Windows.Forms.Button();
				this.tabPageDiagnostic = new System.Windows.Forms.TabPage();
				this.flpDiagnostic = new System.Windows.Forms.FlowLayoutPanel();
				this.groupBoxDevices = new System.Windows.Forms.GroupBox();
				this.labelReset = new System.Windows.Forms.Label();
				this.textBox4 = new System.Windows.Forms.TextBox();
				this.labelReplaceDevice = new System.Windows.Forms.Label();
				this.comboBoxNewIEEE = new System.Windows.Forms.ComboBox();
				this.comboBoxPreviousIEEE = new System.Windows.Forms.ComboBox();
				this.label3 = new System.Windows.Forms.Label();
				this.label1 = new System.Windows.Forms.Label();
				this.buttonReplaceDevice = new System.Windows.Forms.Button();
				this.checkComboBoxResetDeviceIEEE = new commComponents.CheckComboBox();
				this.checkBoxResetDeviceSpecificIEEE = new System.Windows.Forms.CheckBox();
				this.buttonResetDevice = new System.Windows.Forms.Button();
				this.groupBoxProperties = new System.Windows.Forms.GroupBox();
				this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
				this.labelRefreshProperties = new System.Windows.Forms.Label();
				this.buttonRefreshProperties = new System.Windows.Forms.Button();
				this.groupBoxConfiguration = new System.Windows.Forms.GroupBox();
				this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
				this.buttonOverwrite = new System.Windows.Forms.Button();
				this.buttonCreateConfiguration = new System.Windows.Forms.Button();
				this.buttonDeleteConfiguration = new System.Windows.Forms.Button();
				this.buttonRestoreConfiguration = new System.Windows.Forms.Button();
				this.textBox1 = new System.Windows.Forms.TextBox();
				this.groupBoxWarmup = new System.Windows.Forms.GroupBox();
				this.textBox2 = new System.Windows.Forms.TextBox();
				this.buttonWarmup = new System.Windows.Forms.Button();
				this.comboBoxSpecificIeee = new System.Windows.Forms.ComboBox();
				this.checkBoxRetryAll = new System.Windows.Forms.CheckBox();
				this.checkBoxReadStatus = new System.Windows.Forms.CheckBox();
				this.checkBoxSpecificIeee = new System.Windows.Forms.CheckBox();
				this.panelChannels = new System.Windows.Forms.Panel();
				this.fakeSplitterMarginBottom = new System.Windows.Forms.Splitter();
				this.fakeSplitterTopMargin = new System.Windows.Forms.Splitter();
				this.fakeSplitterMarginLeft = new System.Windows.Forms.Splitter();
				this.fakeSplitterRightMargin = new System.Windows.Forms.Splitter();
				this.toolTip = new System.Windows.Forms.ToolTip(this.components);
				this.statusStripTop = new System.Windows.Forms.StatusStrip();
				this.statusLabelView = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelParameters = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelNetwork = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelBindings = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelBatteryless = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelSmartPlate = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelConfiguration = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelDiagnostic = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelInfo = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusStripBottom = new System.Windows.Forms.StatusStrip();
				this.statusLabelLoadedConfiguration = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelFiller = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelProperties = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelPropertiesSeparator = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelWarmup = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelWarmupSeparator = new System.Windows.Forms.ToolStripStatusLabel();
				this.statusLabelRealTime = new System.Windows.Forms.ToolStripStatusLabel();
				this.contextMenuViewer = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.getPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.identifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.copyIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.iDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.iEEEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.modelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.contextMenuHub = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.getPlantAsJsonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.plMainTop.SuspendLayout();
				this.panel3.SuspendLayout();
				this.panel1.SuspendLayout();
				this.plMain.SuspendLayout();
				this.tabControlMain.SuspendLayout();
				this.tabPageProperties.SuspendLayout();
				this.panelProperties.SuspendLayout();
				this.panelPropertiesTitle.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
				this.plPropertiesCommands.SuspendLayout();
				this.plPropertiesCommandsTitle.SuspendLayout();
				this.tabPageNetwork.SuspendLayout();
				this.panelNetwork.SuspendLayout();
				this.flpDeviceCount.SuspendLayout();
				this.tabPageConfiguration.SuspendLayout();
				this.flpConfiguration.SuspendLayout();
				this.panelConfigurationTitle.SuspendLayout();
				this.panelConfigurationName.SuspendLayout();
				this.panelConfigurationHubID.SuspendLayout();
				this.panelConfigurationLastEdit.SuspendLayout();
				this.panelNoConfig.SuspendLayout();
				this.panelNewConfiguration.SuspendLayout();
				this.panelMode.SuspendLayout();
				this.panelLogin.SuspendLayout();
				this.panelPlant.SuspendLayout();
				this.panelRequestConfiguration.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pictureBoxRequestConfiguration)).BeginInit();
				this.tabPageDiagnostic.SuspendLayout();
				this.flpDiagnostic.SuspendLayout();
				this.groupBoxDevices.SuspendLayout();
				this.groupBoxProperties.SuspendLayout();
				this.flowLayoutPanel2.SuspendLayout();
				this.groupBoxConfiguration.SuspendLayout();
				this.flowLayoutPanel1.SuspendLayout();
				this.groupBoxWarmup.SuspendLayout();
				this.panelChannels.SuspendLayout();
				this.statusStripTop.SuspendLayout();
				this.statusStripBottom.SuspendLayout();
				this.contextMenuViewer.SuspendLayout();
				this.contextMenuHub.SuspendLayout();
				this.SuspendLayout();
				// 
				// iconsList
				// 
				this.iconsList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconsList.ImageStream")));
				this.iconsList.TransparentColor = System.Drawing.Color.Transparent;
				this.iconsList.Images.SetKeyName(0, "Applique");
				this.iconsList.Images.SetKeyName(1, "Applique_DISABLED");
				this.iconsList.Images.SetKeyName(2, "Applique_OFF");
				this.iconsList.Images.SetKeyName(3, "BathTub");
				this.iconsList.Images.SetKeyName(4, "Bedroom");
				this.iconsList.Images.SetKeyName(5, "BenchLight");
				this.iconsList.Images.SetKeyName(6, "Blind Close");
				this.iconsList.Images.SetKeyName(7, "Blind Open");
				this.iconsList.Images.SetKeyName(8, "Blind");
				this.iconsList.Images.SetKeyName(9, "CeilingFan");
				this.iconsList.Images.SetKeyName(10, "CeilingFan_DISABLED");
				this.iconsList.Images.SetKeyName(11, "CeilingFan_OFF");
				this.iconsList.Images.SetKeyName(12, "CeilingLamp");
				this.iconsList.Images.SetKeyName(13, "CeilingLamp_DISABLED");
				this.iconsList.Images.SetKeyName(14, "CeilingLamp_OFF");
				this.iconsList.Images.SetKeyName(15, "Conditioner");
				this.iconsList.Images.SetKeyName(16, "Conditioner_DISABLED");
				this.iconsList.Images.SetKeyName(17, "Conditioner_OFF");
				this.iconsList.Images.SetKeyName(18, "CookerHood");
				this.iconsList.Images.SetKeyName(19, "CookerHood_DISABLED");
				this.iconsList.Images.SetKeyName(20, "CookerHood_OFF");
				this.iconsList.Images.SetKeyName(21, "Dehumidifier");
				this.iconsList.Images.SetKeyName(22, "Dehumidifier_DISABLED");
				this.iconsList.Images.SetKeyName(23, "Dehumidifier_OFF");
				this.iconsList.Images.SetKeyName(24, "DeskLamp");
				this.iconsList.Images.SetKeyName(25, "DeskLamp_DISABLED");
				this.iconsList.Images.SetKeyName(26, "DeskLamp_OFF");
				this.iconsList.Images.SetKeyName(27, "Dice");
				this.iconsList.Images.SetKeyName(28, "Dimmer");
				this.iconsList.Images.SetKeyName(29, "Dimmer_DISABLED");
				this.iconsList.Images.SetKeyName(30, "Dimmer_OFF");
				this.iconsList.Images.SetKeyName(31, "dishwasher");
				this.iconsList.Images.SetKeyName(32, "dishwasher_DISABLED");
				this.iconsList.Images.SetKeyName(33, "dishwasher_OFF");
				this.iconsList.Images.SetKeyName(34, "DoorWindowsClosed");
				this.iconsList.Images.SetKeyName(35, "DoorWindowsOpen");
				this.iconsList.Images.SetKeyName(36, "DoubleSofa");
				this.iconsList.Images.SetKeyName(37, "DraperyLift");
				this.iconsList.Images.SetKeyName(38, "DraperyLift_DISABLED");
				this.iconsList.Images.SetKeyName(39, "DraperyLift_OFF");
				this.iconsList.Images.SetKeyName(40, "driving_unit");
				this.iconsList.Images.SetKeyName(41, "driving_unit_DISABLED");
				this.iconsList.Images.SetKeyName(42, "driving_unit_OFF");
				this.iconsList.Images.SetKeyName(43, "Dryer");
				this.iconsList.Images.SetKeyName(44, "Dryer_DISABLED");
				this.iconsList.Images.SetKeyName(45, "Dryer_OFF");
				this.iconsList.Images.SetKeyName(46, "electrovalve");
				this.iconsList.Images.SetKeyName(47, "electrovalve_DISABLED");
				this.iconsList.Images.SetKeyName(48, "electrovalve_OFF");
				this.iconsList.Images.SetKeyName(49, "EnergyMeter");
				this.iconsList.Images.SetKeyName(50, "EnergyMeter_DISABLED");
				this.iconsList.Images.SetKeyName(51, "EnergyMeter_OFF");
				this.iconsList.Images.SetKeyName(52, "Fan");
				this.iconsList.Images.SetKeyName(53, "Fan_DISABLED");
				this.iconsList.Images.SetKeyName(54, "Fan_OFF");
				this.iconsList.Images.SetKeyName(55, "first floor");
				this.iconsList.Images.SetKeyName(56, "floodSensor");
				this.iconsList.Images.SetKeyName(57, "floodSensor_DISABLED");
				this.iconsList.Images.SetKeyName(58, "floodSensor_OFF");
				this.iconsList.Images.SetKeyName(59, "Floor0");
				this.iconsList.Images.SetKeyName(60, "Floor1");
				this.iconsList.Images.SetKeyName(61, "Floor2");
				this.iconsList.Images.SetKeyName(62, "FloorLamp");
				this.iconsList.Images.SetKeyName(63, "FloorLamp_DISABLED");
				this.iconsList.Images.SetKeyName(64, "FloorLamp_OFF");
				this.iconsList.Images.SetKeyName(65, "fridge");
				this.iconsList.Images.SetKeyName(66, "fridge_DISABLED");
				this.iconsList.Images.SetKeyName(67, "fridge_OFF");
				this.iconsList.Images.SetKeyName(68, "Game");
				this.iconsList.Images.SetKeyName(69, "Garage2");
				this.iconsList.Images.SetKeyName(70, "GenericLoad");
				this.iconsList.Images.SetKeyName(71, "GenericLoad_DISABLED");
				this.iconsList.Images.SetKeyName(72, "GenericLoad_OFF");
				this.iconsList.Images.SetKeyName(73, "ground floor");
				this.iconsList.Images.SetKeyName(74, "Hairdryer");
				this.iconsList.Images.SetKeyName(75, "Hairdryer_DISABLED");
				this.iconsList.Images.SetKeyName(76, "Hairdryer_OFF");
				this.iconsList.Images.SetKeyName(77, "Key");
				this.iconsList.Images.SetKeyName(78, "KeyClosed");
				this.iconsList.Images.SetKeyName(79, "KeyOpen");
				this.iconsList.Images.SetKeyName(80, "lamp");
				this.iconsList.Images.SetKeyName(81, "lamp_DISABLED");
				this.iconsList.Images.SetKeyName(82, "lamp_OFF");
				this.iconsList.Images.SetKeyName(83, "Laundry");
				this.iconsList.Images.SetKeyName(84, "LED");
				this.iconsList.Images.SetKeyName(85, "Light");
				this.iconsList.Images.SetKeyName(86, "Light_DISABLED");
				this.iconsList.Images.SetKeyName(87, "Light_OFF");
				this.iconsList.Images.SetKeyName(88, "motionSensor");
				this.iconsList.Images.SetKeyName(89, "motionSensor_DISABLED");
				this.iconsList.Images.SetKeyName(90, "motionSensor_OFF");
				this.iconsList.Images.SetKeyName(91, "Multimedia");
				this.iconsList.Images.SetKeyName(92, "Multimedia_DISABLED");
				this.iconsList.Images.SetKeyName(93, "Multimedia_OFF");
				this.iconsList.Images.SetKeyName(94, "oven");
				this.iconsList.Images.SetKeyName(95, "oven_DISABLED");
				this.iconsList.Images.SetKeyName(96, "oven_OFF");
				this.iconsList.Images.SetKeyName(97, "PComfort");
				this.iconsList.Images.SetKeyName(98, "PComfort_DISABLED");
				this.iconsList.Images.SetKeyName(99, "PComfort_OFF");
				this.iconsList.Images.SetKeyName(100, "Perty");
				this.iconsList.Images.SetKeyName(101, "pushbutton");
				this.iconsList.Images.SetKeyName(102, "pushbutton_DISABLED");
				this.iconsList.Images.SetKeyName(103, "pushbutton_OFF");
				this.iconsList.Images.SetKeyName(104, "pushbuttonico-4ch");
				this.iconsList.Images.SetKeyName(105, "retrofrutto");
				this.iconsList.Images.SetKeyName(106, "Rollershade");
				this.iconsList.Images.SetKeyName(107, "Rollershade_DISABLED");
				this.iconsList.Images.SetKeyName(108, "Rollershade_OFF");
				this.iconsList.Images.SetKeyName(109, "Router");
				this.iconsList.Images.SetKeyName(110, "Router_DISABLED");
				this.iconsList.Images.SetKeyName(111, "Router_OFF");
				this.iconsList.Images.SetKeyName(112, "Scene-Boat");
				this.iconsList.Images.SetKeyName(113, "Scene-Book");
				this.iconsList.Images.SetKeyName(114, "Scene-Closedwindow");
				this.iconsList.Images.SetKeyName(115, "Scene-Coffee");
				this.iconsList.Images.SetKeyName(116, "Scene-Cook");
				this.iconsList.Images.SetKeyName(117, "Scene-Cooling");
				this.iconsList.Images.SetKeyName(118, "Scene-Doorbell1");
				this.iconsList.Images.SetKeyName(119, "Scene-Doorbell2");
				this.iconsList.Images.SetKeyName(120, "Scene-Drink");
				this.iconsList.Images.SetKeyName(121, "Scene-Eat");
				this.iconsList.Images.SetKeyName(122, "Scene-Fan");
				this.iconsList.Images.SetKeyName(123, "Scene-Flash");
				this.iconsList.Images.SetKeyName(124, "Scene-Flower");
				this.iconsList.Images.SetKeyName(125, "Scene-Garage1");
				this.iconsList.Images.SetKeyName(126, "Scene-Garden");
				this.iconsList.Images.SetKeyName(127, "Scene-Getout");
				this.iconsList.Images.SetKeyName(128, "Scene-Gym");
				this.iconsList.Images.SetKeyName(129, "Scene-Jolly");
				this.iconsList.Images.SetKeyName(130, "Scene-LightOFF");
				this.iconsList.Images.SetKeyName(131, "Scene-LightON");
				this.iconsList.Images.SetKeyName(132, "Scene-Lock");
				this.iconsList.Images.SetKeyName(133, "Scene-Moon");
				this.iconsList.Images.SetKeyName(134, "Scene-Movie");
				this.iconsList.Images.SetKeyName(135, "Scene-Music");
				this.iconsList.Images.SetKeyName(136, "Scene-Off");
				this.iconsList.Images.SetKeyName(137, "Scene-On");
				this.iconsList.Images.SetKeyName(138, "Scene-Openwindow");
				this.iconsList.Images.SetKeyName(139, "Scene-Outside1");
				this.iconsList.Images.SetKeyName(140, "Scene-Outside2");
				this.iconsList.Images.SetKeyName(141, "Scene-Parking");
				this.iconsList.Images.SetKeyName(142, "Scene-Rain");
				this.iconsList.Images.SetKeyName(143, "Scene-Sea");
				this.iconsList.Images.SetKeyName(144, "Scene-Storm");
				this.iconsList.Images.SetKeyName(145, "Scene-Sun");
				this.iconsList.Images.SetKeyName(146, "Scene-Sunset");
				this.iconsList.Images.SetKeyName(147, "Scene-Warmup");
				this.iconsList.Images.SetKeyName(148, "Scene-Welcomeback");
				this.iconsList.Images.SetKeyName(149, "Scene-Wind");
				this.iconsList.Images.SetKeyName(150, "Scene-Work");
				this.iconsList.Images.SetKeyName(151, "second floor");
				this.iconsList.Images.SetKeyName(152, "Shower");
				this.iconsList.Images.SetKeyName(153, "SingleBedroom");
				this.iconsList.Images.SetKeyName(154, "Smartplug");
				this.iconsList.Images.SetKeyName(155, "Smartplug_DISABLED");
				this.iconsList.Images.SetKeyName(156, "Smartplug_OFF");
				this.iconsList.Images.SetKeyName(157, "smokeSensor");
				this.iconsList.Images.SetKeyName(158, "smokeSensor_DISABLED");
				this.iconsList.Images.SetKeyName(159, "smokeSensor_OFF");
				this.iconsList.Images.SetKeyName(160, "Sofa 1");
				this.iconsList.Images.SetKeyName(161, "Sofa 2");
				this.iconsList.Images.SetKeyName(162, "Spotlights");
				this.iconsList.Images.SetKeyName(163, "Spotlights_DISABLED");
				this.iconsList.Images.SetKeyName(164, "Spotlights_OFF");
				this.iconsList.Images.SetKeyName(165, "Stairs");
				this.iconsList.Images.SetKeyName(166, "Stereo");
				this.iconsList.Images.SetKeyName(167, "Stereo_DISABLED");
				this.iconsList.Images.SetKeyName(168, "Stereo_OFF");
				this.iconsList.Images.SetKeyName(169, "Stove");
				this.iconsList.Images.SetKeyName(170, "Stove_DISABLED");
				this.iconsList.Images.SetKeyName(171, "Stove_OFF");
				this.iconsList.Images.SetKeyName(172, "StreetLight");
				this.iconsList.Images.SetKeyName(173, "Table Lamp");
				this.iconsList.Images.SetKeyName(174, "TableFan");
				this.iconsList.Images.SetKeyName(175, "TableFan_DISABLED");
				this.iconsList.Images.SetKeyName(176, "TableFan_OFF");
				this.iconsList.Images.SetKeyName(177, "Tavern");
				this.iconsList.Images.SetKeyName(178, "thermoice");
				this.iconsList.Images.SetKeyName(179, "thermoice_COOL");
				this.iconsList.Images.SetKeyName(180, "thermoice_COOL_STANDBY");
				this.iconsList.Images.SetKeyName(181, "thermoice_DISABLED");
				this.iconsList.Images.SetKeyName(182, "thermoice_HEAT");
				this.iconsList.Images.SetKeyName(183, "thermoice_HEAT_STANDBY");
				this.iconsList.Images.SetKeyName(184, "thermoice_OFF");
				this.iconsList.Images.SetKeyName(185, "thermostat");
				this.iconsList.Images.SetKeyName(186, "thermostat_COOL");
				this.iconsList.Images.SetKeyName(187, "thermostat_COOL_STANDBY");
				this.iconsList.Images.SetKeyName(188, "thermostat_DISABLED");
				this.iconsList.Images.SetKeyName(189, "thermostat_HEAT");
				this.iconsList.Images.SetKeyName(190, "thermostat_HEAT_STANDBY");
				this.iconsList.Images.SetKeyName(191, "thermostat_OFF");
				this.iconsList.Images.SetKeyName(192, "TiltBlindLiftAndTilt");
				this.iconsList.Images.SetKeyName(193, "TiltBlindLiftAndTilt_DISABLED");
				this.iconsList.Images.SetKeyName(194, "TiltBlindLiftAndTilt_OFF");
				this.iconsList.Images.SetKeyName(195, "Toaster");
				this.iconsList.Images.SetKeyName(196, "Toaster_DISABLED");
				this.iconsList.Images.SetKeyName(197, "Toaster_OFF");
				this.iconsList.Images.SetKeyName(198, "tv");
				this.iconsList.Images.SetKeyName(199, "tv_DISABLED");
				this.iconsList.Images.SetKeyName(200, "tv_OFF");
				this.iconsList.Images.SetKeyName(201, "twoWaySwitch");
				this.iconsList.Images.SetKeyName(202, "twoWaySwitch_DISABLED");
				this.iconsList.Images.SetKeyName(203, "twoWaySwitch_OFF");
				this.iconsList.Images.SetKeyName(204, "Venetian close");
				this.iconsList.Images.SetKeyName(205, "Venetian open");
				this.iconsList.Images.SetKeyName(206, "WashingMachine");
				this.iconsList.Images.SetKeyName(207, "Washing-machine");
				this.iconsList.Images.SetKeyName(208, "WashingMachine_DISABLED");
				this.iconsList.Images.SetKeyName(209, "WashingMachine_OFF");
				this.iconsList.Images.SetKeyName(210, "WaterHeater");
				this.iconsList.Images.SetKeyName(211, "WaterHeater_DISABLED");
				this.iconsList.Images.SetKeyName(212, "WaterHeater_OFF");
				this.iconsList.Images.SetKeyName(213, "Windows");
				this.iconsList.Images.SetKeyName(214, "WindowsClosed");
				this.iconsList.Images.SetKeyName(215, "windowSensor");
				this.iconsList.Images.SetKeyName(216, "windowSensor_DISABLED");
				this.iconsList.Images.SetKeyName(217, "windowSensor_OFF");
				this.iconsList.Images.SetKeyName(218, "WindowsOpen");
				this.iconsList.Images.SetKeyName(219, "Yoga");
				this.iconsList.Images.SetKeyName(220, "device");
				this.iconsList.Images.SetKeyName(221, "device2");
				this.iconsList.Images.SetKeyName(222, "home");
				this.iconsList.Images.SetKeyName(223, "input");
				this.iconsList.Images.SetKeyName(224, "inputs");
				this.iconsList.Images.SetKeyName(225, "output");
				this.iconsList.Images.SetKeyName(226, "outputs");
				this.iconsList.Images.SetKeyName(227, "QSBlind");
				this.iconsList.Images.SetKeyName(228, "QSCCI");
				this.iconsList.Images.SetKeyName(229, "QSdimmer");
				this.iconsList.Images.SetKeyName(230, "QSLED");
				this.iconsList.Images.SetKeyName(231, "QSShade");
				this.iconsList.Images.SetKeyName(232, "QSShadeGroup");
				this.iconsList.Images.SetKeyName(233, "QSSwitch");
				this.iconsList.Images.SetKeyName(234, "room");
				this.iconsList.Images.SetKeyName(235, "room2");
				this.iconsList.Images.SetKeyName(236, "station");
				this.iconsList.Images.SetKeyName(237, "zone");
				this.iconsList.Images.SetKeyName(238, "zone2");
				this.iconsList.Images.SetKeyName(239, "altri_dispositivi");
				this.iconsList.Images.SetKeyName(240, "cucina");
				this.iconsList.Images.SetKeyName(241, "pranzo");
				this.iconsList.Images.SetKeyName(242, "bagno");
				this.iconsList.Images.SetKeyName(243, "mansarda");
				this.iconsList.Images.SetKeyName(244, "soggiorno");
				this.iconsList.Images.SetKeyName(245, "camera");
				this.iconsList.Images.SetKeyName(246, "Altro-1");
				this.iconsList.Images.SetKeyName(247, "Altro-2");
				this.iconsList.Images.SetKeyName(248, "Altro-5");
				this.iconsList.Images.SetKeyName(249, "Altro-9");
				this.iconsList.Images.SetKeyName(250, "Altro-default");
				this.iconsList.Images.SetKeyName(251, "Bagno-5");
				this.iconsList.Images.SetKeyName(252, "Bagno-8");
				this.iconsList.Images.SetKeyName(253, "Camera-2");
				this.iconsList.Images.SetKeyName(254, "Camera-3");
				this.iconsList.Images.SetKeyName(255, "Camera-8");
				this.iconsList.Images.SetKeyName(256, "Corridoio-4");
				this.iconsList.Images.SetKeyName(257, "Corridoio-5");
				this.iconsList.Images.SetKeyName(258, "Corridoio-7");
				this.iconsList.Images.SetKeyName(259, "Cucina-3");
				this.iconsList.Images.SetKeyName(260, "Cucina-4");
				this.iconsList.Images.SetKeyName(261, "Cucina-8");
				this.iconsList.Images.SetKeyName(262, "Cucina-default");
				this.iconsList.Images.SetKeyName(263, "Esterno-3");
				this.iconsList.Images.SetKeyName(264, "Esterno-6");
				this.iconsList.Images.SetKeyName(265, "Esterno-7");
				this.iconsList.Images.SetKeyName(266, "Esterno-default");
				this.iconsList.Images.SetKeyName(267, "Garage-3");
				this.iconsList.Images.SetKeyName(268, "Giardino-7");
				this.iconsList.Images.SetKeyName(269, "Ingresso-1");
				this.iconsList.Images.SetKeyName(270, "Ingresso-3");
				this.iconsList.Images.SetKeyName(271, "Ingresso-9");
				this.iconsList.Images.SetKeyName(272, "Lavanderia-9");
				this.iconsList.Images.SetKeyName(273, "Lavanderia-default");
				this.iconsList.Images.SetKeyName(274, "Mansarda-1");
				this.iconsList.Images.SetKeyName(275, "Mansarda-2");
				this.iconsList.Images.SetKeyName(276, "Mansarda-9");
				this.iconsList.Images.SetKeyName(277, "Sala da pranzo-5");
				this.iconsList.Images.SetKeyName(278, "Sala da pranzo-9");
				this.iconsList.Images.SetKeyName(279, "Scale-2");
				this.iconsList.Images.SetKeyName(280, "Scale-5");
				this.iconsList.Images.SetKeyName(281, "Scale-8");
				this.iconsList.Images.SetKeyName(282, "Scale-default");
				this.iconsList.Images.SetKeyName(283, "Soggiorno-2");
				this.iconsList.Images.SetKeyName(284, "Soggiorno-5");
				this.iconsList.Images.SetKeyName(285, "Soggiorno-7");
				this.iconsList.Images.SetKeyName(286, "Soggiorno-8");
				this.iconsList.Images.SetKeyName(287, "Soggiorno-9");
				this.iconsList.Images.SetKeyName(288, "Soggiorno-default");
				this.iconsList.Images.SetKeyName(289, "Studio-3");
				this.iconsList.Images.SetKeyName(290, "Studio-8");
				this.iconsList.Images.SetKeyName(291, "Taverna-3");
				this.iconsList.Images.SetKeyName(292, "Taverna-7");
				this.iconsList.Images.SetKeyName(293, "Taverna-8");
				this.iconsList.Images.SetKeyName(294, "Altro-3");
				this.iconsList.Images.SetKeyName(295, "Bagno-2");
				this.iconsList.Images.SetKeyName(296, "Bagno-4");
				this.iconsList.Images.SetKeyName(297, "Bagno-9");
				this.iconsList.Images.SetKeyName(298, "Camera-4");
				this.iconsList.Images.SetKeyName(299, "Camera-5");
				this.iconsList.Images.SetKeyName(300, "Camera-6");
				this.iconsList.Images.SetKeyName(301, "Camera-7");
				this.iconsList.Images.SetKeyName(302, "Camera-9");
				this.iconsList.Images.SetKeyName(303, "Corridoio-6");
				this.iconsList.Images.SetKeyName(304, "Corridoio-9");
				this.iconsList.Images.SetKeyName(305, "Corridoio-default");
				this.iconsList.Images.SetKeyName(306, "Cucina-5");
				this.iconsList.Images.SetKeyName(307, "Cucina-6");
				this.iconsList.Images.SetKeyName(308, "Esterno-2");
				this.iconsList.Images.SetKeyName(309, "Esterno-4");
				this.iconsList.Images.SetKeyName(310, "Garage-1");
				this.iconsList.Images.SetKeyName(311, "Garage-2");
				this.iconsList.Images.SetKeyName(312, "Giardino-6");
				this.iconsList.Images.SetKeyName(313, "Giardino-9");
				this.iconsList.Images.SetKeyName(314, "Ingresso-4");
				this.iconsList.Images.SetKeyName(315, "Ingresso-5");
				this.iconsList.Images.SetKeyName(316, "Ingresso-6");
				this.iconsList.Images.SetKeyName(317, "Ingresso-8");
				this.iconsList.Images.SetKeyName(318, "Lavanderia-1");
				this.iconsList.Images.SetKeyName(319, "Lavanderia-3");
				this.iconsList.Images.SetKeyName(320, "Lavanderia-5");
				this.iconsList.Images.SetKeyName(321, "Lavanderia-7");
				this.iconsList.Images.SetKeyName(322, "Lavanderia-8");
				this.iconsList.Images.SetKeyName(323, "Mansarda-3");
				this.iconsList.Images.SetKeyName(324, "Mansarda-5");
				this.iconsList.Images.SetKeyName(325, "Mansarda-6");
				this.iconsList.Images.SetKeyName(326, "Mansarda-7");
				this.iconsList.Images.SetKeyName(327, "Sala da pranzo-3");
				this.iconsList.Images.SetKeyName(328, "Sala da pranzo-4");
				this.iconsList.Images.SetKeyName(329, "Sala da pranzo-7");
				this.iconsList.Images.SetKeyName(330, "Sala da pranzo-default");
				this.iconsList.Images.SetKeyName(331, "Scale-1");
				this.iconsList.Images.SetKeyName(332, "soggiorno");
				this.iconsList.Images.SetKeyName(333, "Soggiorno-1");
				this.iconsList.Images.SetKeyName(334, "Soggiorno-4");
				this.iconsList.Images.SetKeyName(335, "Studio-2");
				this.iconsList.Images.SetKeyName(336, "Studio-7");
				this.iconsList.Images.SetKeyName(337, "Studio-9");
				this.iconsList.Images.SetKeyName(338, "Studio-default");
				this.iconsList.Images.SetKeyName(339, "Taverna-1");
				this.iconsList.Images.SetKeyName(340, "Taverna-2");
				this.iconsList.Images.SetKeyName(341, "Taverna-5");
				this.iconsList.Images.SetKeyName(342, "Taverna-6");
				this.iconsList.Images.SetKeyName(343, "Taverna-9");
				this.iconsList.Images.SetKeyName(344, "Taverna-default");
				this.iconsList.Images.SetKeyName(345, "Altro-8");
				this.iconsList.Images.SetKeyName(346, "Bagno-7");
				this.iconsList.Images.SetKeyName(347, "Camera-1");
				this.iconsList.Images.SetKeyName(348, "Corridoio-8");
				this.iconsList.Images.SetKeyName(349, "Cucina-9");
				this.iconsList.Images.SetKeyName(350, "Esterno-9");
				this.iconsList.Images.SetKeyName(351, "Garage-default");
				this.iconsList.Images.SetKeyName(352, "Giardino-1");
				this.iconsList.Images.SetKeyName(353, "Giardino-8");
				this.iconsList.Images.SetKeyName(354, "Ingresso-2");
				this.iconsList.Images.SetKeyName(355, "Ingresso-7");
				this.iconsList.Images.SetKeyName(356, "Ingresso-default");
				this.iconsList.Images.SetKeyName(357, "Lavanderia-4");
				this.iconsList.Images.SetKeyName(358, "Mansarda-default");
				this.iconsList.Images.SetKeyName(359, "Sala da pranzo-2");
				this.iconsList.Images.SetKeyName(360, "Sala da pranzo-6");
				this.iconsList.Images.SetKeyName(361, "Scale-6");
				this.iconsList.Images.SetKeyName(362, "Soggiorno-6");
				this.iconsList.Images.SetKeyName(363, "Studio-5");
				this.iconsList.Images.SetKeyName(364, "Taverna-4");
				this.iconsList.Images.SetKeyName(365, "Altro-7");
				this.iconsList.Images.SetKeyName(366, "Camera-default");
				this.iconsList.Images.SetKeyName(367, "Corridoio-3");
				this.iconsList.Images.SetKeyName(368, "Garage-4");
				this.iconsList.Images.SetKeyName(369, "Giardino-5");
				this.iconsList.Images.SetKeyName(370, "Lavanderia-2");
				this.iconsList.Images.SetKeyName(371, "Sala da pranzo-1");
				this.iconsList.Images.SetKeyName(372, "Sala da pranzo-8");
				this.iconsList.Images.SetKeyName(373, "Scale-9");
				this.iconsList.Images.SetKeyName(374, "Bagno-1");
				this.iconsList.Images.SetKeyName(375, "Bagno-3");
				this.iconsList.Images.SetKeyName(376, "Corridoio-1");
				this.iconsList.Images.SetKeyName(377, "Cucina-1");
				this.iconsList.Images.SetKeyName(378, "Esterno-1");
				this.iconsList.Images.SetKeyName(379, "Esterno-5");
				this.iconsList.Images.SetKeyName(380, "Esterno-8");
				this.iconsList.Images.SetKeyName(381, "Giardino-2");
				this.iconsList.Images.SetKeyName(382, "Giardino-3");
				this.iconsList.Images.SetKeyName(383, "Giardino-4");
				this.iconsList.Images.SetKeyName(384, "Giardino-default");
				this.iconsList.Images.SetKeyName(385, "Lavanderia-6");
				this.iconsList.Images.SetKeyName(386, "Soggiorno-3");
				this.iconsList.Images.SetKeyName(387, "Studio-1");
				this.iconsList.Images.SetKeyName(388, "Studio-4");
				this.iconsList.Images.SetKeyName(389, "Studio-6");
				this.iconsList.Images.SetKeyName(390, "Altro-4");
				this.iconsList.Images.SetKeyName(391, "Altro-6");
				this.iconsList.Images.SetKeyName(392, "Bagno-6");
				this.iconsList.Images.SetKeyName(393, "Bagno-default");
				this.iconsList.Images.SetKeyName(394, "Corridoio-2");
				this.iconsList.Images.SetKeyName(395, "Cucina-2");
				this.iconsList.Images.SetKeyName(396, "Cucina-7");
				this.iconsList.Images.SetKeyName(397, "Garage-6");
				this.iconsList.Images.SetKeyName(398, "Mansarda-4");
				this.iconsList.Images.SetKeyName(399, "Mansarda-8");
				this.iconsList.Images.SetKeyName(400, "Scale-4");
				this.iconsList.Images.SetKeyName(401, "Scale-7");
				this.iconsList.Images.SetKeyName(402, "Scale-3");
				// 
				// plMainTop
				// 
				this.plMainTop.Controls.Add(this.panel3);
				this.plMainTop.Controls.Add(this.panel1);
				resources.ApplyResources(this.plMainTop, "plMainTop");
				this.plMainTop.Name = "plMainTop";
				// 
				// panel3
				// 
				this.panel3.Controls.Add(this.checkBoxLocalize);
				this.panel3.Controls.Add(this.comboBoxFilter);
				resources.ApplyResources(this.panel3, "panel3");
				this.panel3.Name = "panel3";
				// 
				// checkBoxLocalize
				// 
				resources.ApplyResources(this.checkBoxLocalize, "checkBoxLocalize");
				this.checkBoxLocalize.FlatAppearance.BorderSize = 0;
				this.checkBoxLocalize.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGray;
				this.checkBoxLocalize.Image = global::sysComponents.Properties.Resources.localize;
				this.checkBoxLocalize.Name = "checkBoxLocalize";
				this.checkBoxLocalize.UseVisualStyleBackColor = true;
				this.checkBoxLocalize.CheckedChanged += new System.EventHandler(this.checkBoxLocalize_CheckedChanged);
				// 
				// comboBoxFilter
				// 
				this.comboBoxFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxFilter.FormattingEnabled = true;
				resources.ApplyResources(this.comboBoxFilter, "comboBoxFilter");
				this.comboBoxFilter.Name = "comboBoxFilter";
				this.comboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilter_SelectedIndexChanged);
				// 
				// panel1
				// 
				this.panel1.Controls.Add(this.comboBoxView);
				resources.ApplyResources(this.panel1, "panel1");
				this.panel1.Name = "panel1";
				// 
				// comboBoxView
				// 
				this.comboBoxView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxView.FormattingEnabled = true;
				resources.ApplyResources(this.comboBoxView, "comboBoxView");
				this.comboBoxView.Name = "comboBoxView";
				this.comboBoxView.SelectedIndexChanged += new System.EventHandler(this.cmbView_SelectedIndexChanged);
				// 
				// tvChannels
				// 
				resources.ApplyResources(this.tvChannels, "tvChannels");
				this.tvChannels.HideSelection = false;
				this.tvChannels.ImageList = this.iconsList;
				this.tvChannels.Name = "tvChannels";
				this.tvChannels.ShowLines = false;
				this.tvChannels.ShowRootLines = false;
				this.tvChannels.StateImageList = this.stateList;
				this.tvChannels.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvChannels_AfterLabelEdit);
				this.tvChannels.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvChannels_AfterCheck);
				this.tvChannels.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvChannels_AfterSelect);
				this.tvChannels.DoubleClick += new System.EventHandler(this.tvChannels_DoubleClick);
				this.tvChannels.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvChannels_KeyUp);
				this.tvChannels.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvChannels_MouseClick);
				// 
				// stateList
				// 
				this.stateList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateList.ImageStream")));
				this.stateList.TransparentColor = System.Drawing.Color.Transparent;
				this.stateList.Images.SetKeyName(0, "transparent");
				this.stateList.Images.SetKeyName(1, "loading");
				// 
				// plMain
				// 
				this.plMain.Controls.Add(this.splitterChannel);
				this.plMain.Controls.Add(this.tabControlMain);
				this.plMain.Controls.Add(this.panelChannels);
				resources.ApplyResources(this.plMain, "plMain");
				this.plMain.Name = "plMain";
				// 
				// splitterChannel
				// 
				this.splitterChannel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				resources.ApplyResources(this.splitterChannel, "splitterChannel");
				this.splitterChannel.Name = "splitterChannel";
				this.splitterChannel.TabStop = false;
				// 
				// tabControlMain
				// 
				this.tabControlMain.Controls.Add(this.tabPageProperties);
				this.tabControlMain.Controls.Add(this.tabPageNetwork);
				this.tabControlMain.Controls.Add(this.tabPageConfiguration);
				this.tabControlMain.Controls.Add(this.tabPageDiagnostic);
				resources.ApplyResources(this.tabControlMain, "tabControlMain");
				this.tabControlMain.Name = "tabControlMain";
				this.tabControlMain.SelectedIndex = 0;
				this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
				this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
				// 
				// tabPageProperties
				// 
				this.tabPageProperties.BackColor = System.Drawing.SystemColors.Control;
				this.tabPageProperties.Controls.Add(this.panelProperties);
				this.tabPageProperties.Controls.Add(this.splitterParameters);
				this.tabPageProperties.Controls.Add(this.plPropertiesCommands);
				resources.ApplyResources(this.tabPageProperties, "tabPageProperties");
				this.tabPageProperties.Name = "tabPageProperties";
				// 
				// panelProperties
				// 
				this.panelProperties.Controls.Add(this.pgProperties);
				this.panelProperties.Controls.Add(this.panelPropertiesTitle);
				resources.ApplyResources(this.panelProperties, "panelProperties");
				this.panelProperties.Name = "panelProperties";
				// 
				// pgProperties
				// 
				resources.ApplyResources(this.pgProperties, "pgProperties");
				this.pgProperties.Name = "pgProperties";
				this.pgProperties.PropertySort = System.Windows.Forms.PropertySort.Categorized;
				this.pgProperties.ToolbarVisible = false;
				// 
				// panelPropertiesTitle
				// 
				this.panelPropertiesTitle.Controls.Add(this.pictureBoxLoading);
				this.panelPropertiesTitle.Controls.Add(this.btnParametersUpdate);
				this.panelPropertiesTitle.Controls.Add(this.btnPropertiesSave);
				this.panelPropertiesTitle.Controls.Add(this.lblProperties);
				this.panelPropertiesTitle.Controls.Add(this.labelFetchError);
				resources.ApplyResources(this.panelPropertiesTitle, "panelPropertiesTitle");
				this.panelPropertiesTitle.Name = "panelPropertiesTitle";
				// 
				// pictureBoxLoading
				// 
				resources.ApplyResources(this.pictureBoxLoading, "pictureBoxLoading");
				this.pictureBoxLoading.Name = "pictureBoxLoading";
				this.pictureBoxLoading.TabStop = false;
				// 
				// btnParametersUpdate
				// 
				resources.ApplyResources(this.btnParametersUpdate, "btnParametersUpdate");
				this.btnParametersUpdate.Name = "btnParametersUpdate";
				this.btnParametersUpdate.UseVisualStyleBackColor = true;
				this.btnParametersUpdate.Click += new System.EventHandler(this.btnPropertiesUpdate_Click);
				// 
				// btnPropertiesSave
				// 
				resources.ApplyResources(this.btnPropertiesSave, "btnPropertiesSave");
				this.btnPropertiesSave.Name = "btnPropertiesSave";
				this.btnPropertiesSave.UseVisualStyleBackColor = true;
				this.btnPropertiesSave.Click += new System.EventHandler(this.btnPropertiesSave_Click);
				// 
				// lblProperties
				// 
				resources.ApplyResources(this.lblProperties, "lblProperties");
				this.lblProperties.Name = "lblProperties";
				// 
				// labelFetchError
				// 
				resources.ApplyResources(this.labelFetchError, "labelFetchError");
				this.labelFetchError.ForeColor = System.Drawing.Color.OrangeRed;
				this.labelFetchError.Name = "labelFetchError";
				// 
				// splitterParameters
				// 
				resources.ApplyResources(this.splitterParameters, "splitterParameters");
				this.splitterParameters.Name = "splitterParameters";
				this.splitterParameters.TabStop = false;
				// 
				// plPropertiesCommands
				// 
				this.plPropertiesCommands.Controls.Add(this.flpCommands);
				this.plPropertiesCommands.Controls.Add(this.plPropertiesCommandsTitle);
				resources.ApplyResources(this.plPropertiesCommands, "plPropertiesCommands");
				this.plPropertiesCommands.Name = "plPropertiesCommands";
				// 
				// flpCommands
				// 
				resources.ApplyResources(this.flpCommands, "flpCommands");
				this.flpCommands.BackColor = System.Drawing.SystemColors.Window;
				this.flpCommands.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.flpCommands.Name = "flpCommands";
				this.flpCommands.Resize += new System.EventHandler(this.flpCommands_Resize);
				// 
				// plPropertiesCommandsTitle
				// 
				this.plPropertiesCommandsTitle.Controls.Add(this.lblCommands);
				resources.ApplyResources(this.plPropertiesCommandsTitle, "plPropertiesCommandsTitle");
				this.plPropertiesCommandsTitle.Name = "plPropertiesCommandsTitle";
				// 
				// lblCommands
				// 
				resources.ApplyResources(this.lblCommands, "lblCommands");
				this.lblCommands.Name = "lblCommands";
				// 
				// tabPageNetwork
				// 
				this.tabPageNetwork.BackColor = System.Drawing.SystemColors.Control;
				this.tabPageNetwork.Controls.Add(this.panelNetwork);
				resources.ApplyResources(this.tabPageNetwork, "tabPageNetwork");
				this.tabPageNetwork.Name = "tabPageNetwork";
				// 
				// panelNetwork
				// 
				this.panelNetwork.Controls.Add(this.labelTimeOpen);
				this.panelNetwork.Controls.Add(this.labelNetworkTime);
				this.panelNetwork.Controls.Add(this.labelPermitError);
				this.panelNetwork.Controls.Add(this.btnOpenPermit);
				this.panelNetwork.Controls.Add(this.btnReleaseDevices);
				this.panelNetwork.Controls.Add(this.flpDeviceCount);
				this.panelNetwork.Controls.Add(this.checkBoxDevices);
				this.panelNetwork.Controls.Add(this.btnClosePermit);
				this.panelNetwork.Controls.Add(this.checkedListBoxAnnouncedDevices);
				this.panelNetwork.Controls.Add(this.btnAnnouncedDevices);
				this.panelNetwork.Controls.Add(this.btnAddDevices);
				resources.ApplyResources(this.panelNetwork, "panelNetwork");
				this.panelNetwork.Name = "panelNetwork";
				// 
				// labelTimeOpen
				// 
				resources.ApplyResources(this.labelTimeOpen, "labelTimeOpen");
				this.labelTimeOpen.Name = "labelTimeOpen";
				// 
				// labelNetworkTime
				// 
				resources.ApplyResources(this.labelNetworkTime, "labelNetworkTime");
				this.labelNetworkTime.Name = "labelNetworkTime";
				// 
				// labelPermitError
				// 
				resources.ApplyResources(this.labelPermitError, "labelPermitError");
				this.labelPermitError.ForeColor = System.Drawing.Color.OrangeRed;
				this.labelPermitError.Name = "labelPermitError";
				// 
				// btnOpenPermit
				// 
				resources.ApplyResources(this.btnOpenPermit, "btnOpenPermit");
				this.btnOpenPermit.Name = "btnOpenPermit";
				this.btnOpenPermit.UseVisualStyleBackColor = true;
				this.btnOpenPermit.Click += new System.EventHandler(this.btnPermitJoin_Click);
				// 
				// btnReleaseDevices
				// 
				resources.ApplyResources(this.btnReleaseDevices, "btnReleaseDevices");
				this.btnReleaseDevices.Name = "btnReleaseDevices";
				this.btnReleaseDevices.UseVisualStyleBackColor = true;
				this.btnReleaseDevices.Click += new System.EventHandler(this.buttonReleaseDevices_Click);
				// 
				// flpDeviceCount
				// 
				resources.ApplyResources(this.flpDeviceCount, "flpDeviceCount");
				this.flpDeviceCount.Controls.Add(this.labelDeviceCount);
				this.flpDeviceCount.Controls.Add(this.label2);
				this.flpDeviceCount.Name = "flpDeviceCount";
				// 
				// labelDeviceCount
				// 
				resources.ApplyResources(this.labelDeviceCount, "labelDeviceCount");
				this.labelDeviceCount.Name = "labelDeviceCount";
				// 
				// label2
				// 
				resources.ApplyResources(this.label2, "label2");
				this.label2.Name = "label2";
				// 
				// checkBoxDevices
				// 
				resources.ApplyResources(this.checkBoxDevices, "checkBoxDevices");
				this.checkBoxDevices.Name = "checkBoxDevices";
				this.checkBoxDevices.UseVisualStyleBackColor = true;
				this.checkBoxDevices.CheckedChanged += new System.EventHandler(this.checkBoxDevices_CheckedChanged);
				// 
				// btnClosePermit
				// 
				resources.ApplyResources(this.btnClosePermit, "btnClosePermit");
				this.btnClosePermit.Name = "btnClosePermit";
				this.btnClosePermit.UseVisualStyleBackColor = true;
				this.btnClosePermit.Click += new System.EventHandler(this.btnCloseJoin_Click);
				// 
				// checkedListBoxAnnouncedDevices
				// 
				resources.ApplyResources(this.checkedListBoxAnnouncedDevices, "checkedListBoxAnnouncedDevices");
				this.checkedListBoxAnnouncedDevices.CheckOnClick = true;
				this.checkedListBoxAnnouncedDevices.FormattingEnabled = true;
				this.checkedListBoxAnnouncedDevices.Name = "checkedListBoxAnnouncedDevices";
				this.checkedListBoxAnnouncedDevices.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxAnnouncedDevices_ItemCheck);
				// 
				// btnAnnouncedDevices
				// 
				resources.ApplyResources(this.btnAnnouncedDevices, "btnAnnouncedDevices");
				this.btnAnnouncedDevices.Name = "btnAnnouncedDevices";
				this.btnAnnouncedDevices.UseVisualStyleBackColor = true;
				this.btnAnnouncedDevices.Click += new System.EventHandler(this.btnAnnouncedDevices_Click);
				// 
				// btnAddDevices
				// 
				resources.ApplyResources(this.btnAddDevices, "btnAddDevices");
				this.btnAddDevices.Name = "btnAddDevices";
				this.btnAddDevices.UseVisualStyleBackColor = true;
				this.btnAddDevices.Click += new System.EventHandler(this.btnAddDevices_Click);
				// 
				// tabPageConfiguration
				// 
				this.tabPageConfiguration.BackColor = System.Drawing.SystemColors.Control;
				this.tabPageConfiguration.Controls.Add(this.flpConfiguration);
				resources.ApplyResources(this.tabPageConfiguration, "tabPageConfiguration");
				this.tabPageConfiguration.Name = "tabPageConfiguration";
				// 
				// flpConfiguration
				// 
				this.flpConfiguration.Controls.Add(this.panelConfigurationTitle);
				this.flpConfiguration.Controls.Add(this.panelConfigurationName);
				this.flpConfiguration.Controls.Add(this.panelConfigurationHubID);
				this.flpConfiguration.Controls.Add(this.panelConfigurationLastEdit);
				this.flpConfiguration.Controls.Add(this.panelNoConfig);
				this.flpConfiguration.Controls.Add(this.labelSeparator);
				this.flpConfiguration.Controls.Add(this.panelNewConfiguration);
				this.flpConfiguration.Controls.Add(this.panelMode);
				this.flpConfiguration.Controls.Add(this.panelLogin);
				this.flpConfiguration.Controls.Add(this.panelPlant);
				this.flpConfiguration.Controls.Add(this.panelRequestConfiguration);
				resources.ApplyResources(this.flpConfiguration, "flpConfiguration");
				this.flpConfiguration.Name = "flpConfiguration";
				this.flpConfiguration.SizeChanged += new System.EventHandler(this.flpConfiguration_SizeChanged);
				// 
				// panelConfigurationTitle
				// 
				this.panelConfigurationTitle.Controls.Add(this.labelActiveConfiguration);
				resources.ApplyResources(this.panelConfigurationTitle, "panelConfigurationTitle");
				this.panelConfigurationTitle.Name = "panelConfigurationTitle";
				// 
				// labelActiveConfiguration
				// 
				resources.ApplyResources(this.labelActiveConfiguration, "labelActiveConfiguration");
				this.labelActiveConfiguration.Name = "labelActiveConfiguration";
				// 
				// panelConfigurationName
				// 
				this.panelConfigurationName.Controls.Add(this.labelConfigurationNameCaption);
				this.panelConfigurationName.Controls.Add(this.labelConfigurationName);
				resources.ApplyResources(this.panelConfigurationName, "panelConfigurationName");
				this.panelConfigurationName.Name = "panelConfigurationName";
				// 
				// labelConfigurationNameCaption
				// 
				resources.ApplyResources(this.labelConfigurationNameCaption, "labelConfigurationNameCaption");
				this.labelConfigurationNameCaption.Name = "labelConfigurationNameCaption";
				// 
				// labelConfigurationName
				// 
				resources.ApplyResources(this.labelConfigurationName, "labelConfigurationName");
				this.labelConfigurationName.Name = "labelConfigurationName";
				// 
				// panelConfigurationHubID
				// 
				this.panelConfigurationHubID.Controls.Add(this.labelConfigurationHubIDCaption);
				this.panelConfigurationHubID.Controls.Add(this.labelConfigurationHubID);
				resources.ApplyResources(this.panelConfigurationHubID, "panelConfigurationHubID");
				this.panelConfigurationHubID.Name = "panelConfigurationHubID";
				// 
				// labelConfigurationHubIDCaption
				// 
				resources.ApplyResources(this.labelConfigurationHubIDCaption, "labelConfigurationHubIDCaption");
				this.labelConfigurationHubIDCaption.Name = "labelConfigurationHubIDCaption";
				// 
				// labelConfigurationHubID
				// 
				resources.ApplyResources(this.labelConfigurationHubID, "labelConfigurationHubID");
				this.labelConfigurationHubID.Name = "labelConfigurationHubID";
				// 
				// panelConfigurationLastEdit
				// 
				this.panelConfigurationLastEdit.Controls.Add(this.labelConfigurationLastEditCaption);
				this.panelConfigurationLastEdit.Controls.Add(this.labelConfigurationLastEdit);
				resources.ApplyResources(this.panelConfigurationLastEdit, "panelConfigurationLastEdit");
				this.panelConfigurationLastEdit.Name = "panelConfigurationLastEdit";
				// 
				// labelConfigurationLastEditCaption
				// 
				resources.ApplyResources(this.labelConfigurationLastEditCaption, "labelConfigurationLastEditCaption");
				this.labelConfigurationLastEditCaption.Name = "labelConfigurationLastEditCaption";
				// 
				// labelConfigurationLastEdit
				// 
				resources.ApplyResources(this.labelConfigurationLastEdit, "labelConfigurationLastEdit");
				this.labelConfigurationLastEdit.Name = "labelConfigurationLastEdit";
				// 
				// panelNoConfig
				// 
				this.panelNoConfig.Controls.Add(this.labelNoConfig);
				resources.ApplyResources(this.panelNoConfig, "panelNoConfig");
				this.panelNoConfig.Name = "panelNoConfig";
				// 
				// labelNoConfig
				// 
				resources.ApplyResources(this.labelNoConfig, "labelNoConfig");
				this.labelNoConfig.Name = "labelNoConfig";
				// 
				// labelSeparator
				// 
				this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				resources.ApplyResources(this.labelSeparator, "labelSeparator");
				this.labelSeparator.Name = "labelSeparator";
				// 
				// panelNewConfiguration
				// 
				this.panelNewConfiguration.Controls.Add(this.labelNewConfiguration);
				resources.ApplyResources(this.panelNewConfiguration, "panelNewConfiguration");
				this.panelNewConfiguration.Name = "panelNewConfiguration";
				// 
				// labelNewConfiguration
				// 
				resources.ApplyResources(this.labelNewConfiguration, "labelNewConfiguration");
				this.labelNewConfiguration.Name = "labelNewConfiguration";
				// 
				// panelMode
				// 
				this.panelMode.Controls.Add(this.labelWorkingMode);
				this.panelMode.Controls.Add(this.comboBoxWorkingMode);
				resources.ApplyResources(this.panelMode, "panelMode");
				this.panelMode.Name = "panelMode";
				// 
				// labelWorkingMode
				// 
				resources.ApplyResources(this.labelWorkingMode, "labelWorkingMode");
				this.labelWorkingMode.Name = "labelWorkingMode";
				// 
				// comboBoxWorkingMode
				// 
				this.comboBoxWorkingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxWorkingMode.FormattingEnabled = true;
				resources.ApplyResources(this.comboBoxWorkingMode, "comboBoxWorkingMode");
				this.comboBoxWorkingMode.Name = "comboBoxWorkingMode";
				this.comboBoxWorkingMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxWorkingMode_SelectedIndexChanged);
				// 
				// panelLogin
				// 
				this.panelLogin.Controls.Add(this.linkLabelLogin);
				this.panelLogin.Controls.Add(this.labelLogin);
				resources.ApplyResources(this.panelLogin, "panelLogin");
				this.panelLogin.Name = "panelLogin";
				// 
				// linkLabelLogin
				// 
				resources.ApplyResources(this.linkLabelLogin, "linkLabelLogin");
				this.linkLabelLogin.Name = "linkLabelLogin";
				this.linkLabelLogin.TabStop = true;
				this.linkLabelLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLogin_LinkClicked);
				// 
				// labelLogin
				// 
				resources.ApplyResources(this.labelLogin, "labelLogin");
				this.labelLogin.Name = "labelLogin";
				// 
				// panelPlant
				// 
				this.panelPlant.Controls.Add(this.labelPlant);
				this.panelPlant.Controls.Add(this.comboBoxPlant);
				resources.ApplyResources(this.panelPlant, "panelPlant");
				this.panelPlant.Name = "panelPlant";
				// 
				// labelPlant
				// 
				resources.ApplyResources(this.labelPlant, "labelPlant");
				this.labelPlant.Name = "labelPlant";
				// 
				// comboBoxPlant
				// 
				this.comboBoxPlant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxPlant.FormattingEnabled = true;
				resources.ApplyResources(this.comboBoxPlant, "comboBoxPlant");
				this.comboBoxPlant.Name = "comboBoxPlant";
				this.comboBoxPlant.DropDown += new System.EventHandler(this.comboBoxPlant_DropDown);
				this.comboBoxPlant.SelectedIndexChanged += new System.EventHandler(this.comboBoxPlant_SelectedIndexChanged);
				// 
				// panelRequestConfiguration
				// 
				this.panelRequestConfiguration.Controls.Add(this.pictureBoxRequestConfiguration);
				this.panelRequestConfiguration.Controls.Add(this.labelRequestConfiguration);
				this.panelRequestConfiguration.Controls.Add(this.buttonRequestConfiguration);
				resources.ApplyResources(this.panelRequestConfiguration, "panelRequestConfiguration");
				this.panelRequestConfiguration.Name = "panelRequestConfiguration";
				// 
				// pictureBoxRequestConfiguration
				// 
				this.pictureBoxRequestConfiguration.BackColor = System.Drawing.Color.Transparent;
				resources.ApplyResources(this.pictureBoxRequestConfiguration, "pictureBoxRequestConfiguration");
				this.pictureBoxRequestConfiguration.Name = "pictureBoxRequestConfiguration";
				this.pictureBoxRequestConfiguration.TabStop = false;
				// 
				// labelRequestConfiguration
				// 
				resources.ApplyResources(this.labelRequestConfiguration, "labelRequestConfiguration");
				this.labelRequestConfiguration.ForeColor = System.Drawing.Color.OrangeRed;
				this.labelRequestConfiguration.Name = "labelRequestConfiguration";
				// 
				// buttonRequestConfiguration
				// 
				resources.ApplyResources(this.buttonRequestConfiguration, "buttonRequestConfiguration");
				this.buttonRequestConfiguration.Name = "buttonRequestConfiguration";
				this.buttonRequestConfiguration.UseVisualStyleBackColor = true;
				this.buttonRequestConfiguration.Click += new System.EventHandler(this.buttonRequestConfiguration_Click);
				// 
				// tabPageDiagnostic
				// 
				this.tabPageDiagnostic.Controls.Add(this.flpDiagnostic);
				resources.ApplyResources(this.tabPageDiagnostic, "tabPageDiagnostic");
				this.tabPageDiagnostic.Name = "tabPageDiagnostic";
				this.tabPageDiagnostic.UseVisualStyleBackColor = true;
				// 
				// flpDiagnostic
				// 
				resources.ApplyResources(this.flpDiagnostic, "flpDiagnostic");
				this.flpDiagnostic.Controls.Add(this.groupBoxDevices);
				this.flpDiagnostic.Controls.Add(this.groupBoxProperties);
				this.flpDiagnostic.Controls.Add(this.groupBoxConfiguration);
				this.flpDiagnostic.Controls.Add(this.groupBoxWarmup);
				this.flpDiagnostic.Name = "flpDiagnostic";
				this.flpDiagnostic.SizeChanged += new System.EventHandler(this.flpDiagnostic_SizeChanged);
				// 
				// groupBoxDevices
				// 
				this.groupBoxDevices.Controls.Add(this.labelReset);
				this.groupBoxDevices.Controls.Add(this.textBox4);
				this.groupBoxDevices.Controls.Add(this.labelReplaceDevice);
				this.groupBoxDevices.Controls.Add(this.comboBoxNewIEEE);
				this.groupBoxDevices.Controls.Add(this.comboBoxPreviousIEEE);
				this.groupBoxDevices.Controls.Add(this.label3);
				this.groupBoxDevices.Controls.Add(this.label1);
				this.groupBoxDevices.Controls.Add(this.buttonReplaceDevice);
				this.groupBoxDevices.Controls.Add(this.checkComboBoxResetDeviceIEEE);
				this.groupBoxDevices.Controls.Add(this.checkBoxResetDeviceSpecificIEEE);
				this.groupBoxDevices.Controls.Add(this.buttonResetDevice);
				resources.ApplyResources(this.groupBoxDevices, "groupBoxDevices");
				this.groupBoxDevices.Name = "groupBoxDevices";
				this.groupBoxDevices.TabStop = false;
				// 
				// labelReset
				// 
				resources.ApplyResources(this.labelReset, "labelReset");
				this.labelReset.Name = "labelReset";
				// 
				// textBox4
				// 
				this.textBox4.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
				this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
				resources.ApplyResources(this.textBox4, "textBox4");
				this.textBox4.Name = "textBox4";
				this.textBox4.ReadOnly = true;
				this.textBox4.ShortcutsEnabled = false;
				// 
				// labelReplaceDevice
				// 
				resources.ApplyResources(this.labelReplaceDevice, "labelReplaceDevice");
				this.labelReplaceDevice.Name = "labelReplaceDevice";
				// 
				// comboBoxNewIEEE
				// 
				this.comboBoxNewIEEE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxNewIEEE.FormattingEnabled = true;
				resources.ApplyResources(this.comboBoxNewIEEE, "comboBoxNewIEEE");
				this.comboBoxNewIEEE.Name = "comboBoxNewIEEE";
				// 
				// comboBoxPreviousIEEE
				// 
				this.comboBoxPreviousIEEE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxPreviousIEEE.FormattingEnabled = true;
				resources.ApplyResources(this.comboBoxPreviousIEEE, "comboBoxPreviousIEEE");
				this.comboBoxPreviousIEEE.Name = "comboBoxPreviousIEEE";
				// 
				// label3
				// 
				resources.ApplyResources(this.label3, "label3");
				this.label3.Name = "label3";
				// 
				// label1
				// 
				resources.ApplyResources(this.label1, "label1");
				this.label1.Name = "label1";
				// 
				// buttonReplaceDevice
				// 
				resources.ApplyResources(this.buttonReplaceDevice, "buttonReplaceDevice");
				this.buttonReplaceDevice.Name = "buttonReplaceDevice";
				this.buttonReplaceDevice.UseVisualStyleBackColor = true;
				this.buttonReplaceDevice.Click += new System.EventHandler(this.buttonReplaceDevice_Click);
				// 
				// checkComboBoxResetDeviceIEEE
				// 
				resources.ApplyResources(this.checkComboBoxResetDeviceIEEE, "checkComboBoxResetDeviceIEEE");
				this.checkComboBoxResetDeviceIEEE.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.checkComboBoxResetDeviceIEEE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.checkComboBoxResetDeviceIEEE.Items.AddRange(new object[] {
															resources.GetString("checkComboBoxResetDeviceIEEE.Items"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items1"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items2"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items3"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items4"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items5"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items6"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items7"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items8"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items9"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items10"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items11"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items12"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items13"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items14"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items15"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items16"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items17"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items18"),
															resources.GetString("checkComboBoxResetDeviceIEEE.Items19")});
				this.checkComboBoxResetDeviceIEEE.Name = "checkComboBoxResetDeviceIEEE";
				this.checkComboBoxResetDeviceIEEE.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkComboBoxResetDeviceIEEE_ItemCheck);
				// 
				// checkBoxResetDeviceSpecificIEEE
				// 
				resources.ApplyResources(this.checkBoxResetDeviceSpecificIEEE, "checkBoxResetDeviceSpecificIEEE");
				this.checkBoxResetDeviceSpecificIEEE.Name = "checkBoxResetDeviceSpecificIEEE";
				this.checkBoxResetDeviceSpecificIEEE.UseVisualStyleBackColor = true;
				this.checkBoxResetDeviceSpecificIEEE.CheckedChanged += new System.EventHandler(this.checkBoxResetDeviceSpecificIEEE_CheckedChanged);
				// 
				// buttonResetDevice
				// 
				resources.ApplyResources(this.buttonResetDevice, "buttonResetDevice");
				this.buttonResetDevice.Name = "buttonResetDevice";
				this.buttonResetDevice.UseVisualStyleBackColor = true;
				this.buttonResetDevice.Click += new System.EventHandler(this.buttonResetDevice_Click);
				// 
				// groupBoxProperties
				// 
				resources.ApplyResources(this.groupBoxProperties, "groupBoxProperties");
				this.groupBoxProperties.Controls.Add(this.flowLayoutPanel2);
				this.groupBoxProperties.Name = "groupBoxProperties";
				this.groupBoxProperties.TabStop = false;
				// 
				// flowLayoutPanel2
				// 
				this.flowLayoutPanel2.Controls.Add(this.labelRefreshProperties);
				this.flowLayoutPanel2.Controls.Add(this.buttonRefreshProperties);
				resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
				this.flowLayoutPanel2.Name = "flowLayoutPanel2";
				// 
				// labelRefreshProperties
				// 
				resources.ApplyResources(this.labelRefreshProperties, "labelRefreshProperties");
				this.labelRefreshProperties.Name = "labelRefreshProperties";
				// 
				// buttonRefreshProperties
				// 
				resources.ApplyResources(this.buttonRefreshProperties, "buttonRefreshProperties");
				this.buttonRefreshProperties.Name = "buttonRefreshProperties";
				this.buttonRefreshProperties.UseVisualStyleBackColor = true;
				this.buttonRefreshProperties.Click += new System.EventHandler(this.buttonRefreshProperties_Click);
				// 
				// groupBoxConfiguration
				// 
				resources.ApplyResources(this.groupBoxConfiguration, "groupBoxConfiguration");
				this.groupBoxConfiguration.Controls.Add(this.flowLayoutPanel1);
				this.groupBoxConfiguration.Controls.Add(this.textBox1);
				this.groupBoxConfiguration.Name = "groupBoxConfiguration";
				this.groupBoxConfiguration.TabStop = false;
				// 
				// flowLayoutPanel1
				// 
				this.flowLayoutPanel1.Controls.Add(this.buttonOverwrite);
				this.flowLayoutPanel1.Controls.Add(this.buttonCreateConfiguration);
				this.flowLayoutPanel1.Controls.Add(this.buttonDeleteConfiguration);
				this.flowLayoutPanel1.Controls.Add(this.buttonRestoreConfiguration);
				resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
				this.flowLayoutPanel1.Name = "flowLayoutPanel1";
				// 
				// buttonOverwrite
				// 
				resources.ApplyResources(this.buttonOverwrite, "buttonOverwrite");
				this.buttonOverwrite.Name = "buttonOverwrite";
				this.buttonOverwrite.UseVisualStyleBackColor = true;
				this.buttonOverwrite.Click += new System.EventHandler(this.buttonOverwrite_Click);
				// 
				// buttonCreateConfiguration
				// 
				resources.ApplyResources(this.buttonCreateConfiguration, "buttonCreateConfiguration");
				this.buttonCreateConfiguration.Name = "buttonCreateConfiguration";
				this.buttonCreateConfiguration.UseVisualStyleBackColor = true;
				this.buttonCreateConfiguration.Click += new System.EventHandler(this.buttonCreateConfiguration_Click);
				// 
				// buttonDeleteConfiguration
				// 
				resources.ApplyResources(this.buttonDeleteConfiguration, "buttonDeleteConfiguration");
				this.buttonDeleteConfiguration.Name = "buttonDeleteConfiguration";
				this.buttonDeleteConfiguration.UseVisualStyleBackColor = true;
				this.buttonDeleteConfiguration.Click += new System.EventHandler(this.buttonDeleteConfiguration_Click);
				// 
				// buttonRestoreConfiguration
				// 
				resources.ApplyResources(this.buttonRestoreConfiguration, "buttonRestoreConfiguration");
				this.buttonRestoreConfiguration.Name = "buttonRestoreConfiguration";
				this.buttonRestoreConfiguration.UseVisualStyleBackColor = true;
				this.buttonRestoreConfiguration.Click += new System.EventHandler(this.buttonRestoreConfiguration_Click);
				// 
				// textBox1
				// 
				this.textBox1.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
				this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
				resources.ApplyResources(this.textBox1, "textBox1");
				this.textBox1.Name = "textBox1";
				this.textBox1.ReadOnly = true;
				this.textBox1.ShortcutsEnabled = false;
				// 
				// groupBoxWarmup
				// 
				resources.ApplyResources(this.groupBoxWarmup, "groupBoxWarmup");
				this.groupBoxWarmup.Controls.Add(this.textBox2);
				this.groupBoxWarmup.Controls.Add(this.buttonWarmup);
				this.groupBoxWarmup.Controls.Add(this.comboBoxSpecificIeee);
				this.groupBoxWarmup.Controls.Add(this.checkBoxRetryAll);
				this.groupBoxWarmup.Controls.Add(this.checkBoxReadStatus);
				this.groupBoxWarmup.Controls.Add(this.checkBoxSpecificIeee);
				this.groupBoxWarmup.Name = "groupBoxWarmup";
				this.groupBoxWarmup.TabStop = false;
				// 
				// textBox2
				// 
				this.textBox2.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
				this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
				resources.ApplyResources(this.textBox2, "textBox2");
				this.textBox2.Name = "textBox2";
				this.textBox2.ReadOnly = true;
				this.textBox2.ShortcutsEnabled = false;
				// 
				// buttonWarmup
				// 
				resources.ApplyResources(this.buttonWarmup, "buttonWarmup");
				this.buttonWarmup.Name = "buttonWarmup";
				this.buttonWarmup.UseVisualStyleBackColor = true;
				this.buttonWarmup.Click += new System.EventHandler(this.buttonWarmup_Click);
				// 
				// comboBoxSpecificIeee
				// 
				resources.ApplyResources(this.comboBoxSpecificIeee, "comboBoxSpecificIeee");
				this.comboBoxSpecificIeee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxSpecificIeee.FormattingEnabled = true;
				this.comboBoxSpecificIeee.Name = "comboBoxSpecificIeee";
				// 
				// checkBoxRetryAll
				// 
				resources.ApplyResources(this.checkBoxRetryAll, "checkBoxRetryAll");
				this.checkBoxRetryAll.Name = "checkBoxRetryAll";
				this.checkBoxRetryAll.UseVisualStyleBackColor = true;
				// 
				// checkBoxReadStatus
				// 
				resources.ApplyResources(this.checkBoxReadStatus, "checkBoxReadStatus");
				this.checkBoxReadStatus.Name = "checkBoxReadStatus";
				this.checkBoxReadStatus.UseVisualStyleBackColor = true;
				this.checkBoxReadStatus.CheckedChanged += new System.EventHandler(this.checkBoxRetryAll_CheckedChanged);
				// 
				// checkBoxSpecificIeee
				// 
				resources.ApplyResources(this.checkBoxSpecificIeee, "checkBoxSpecificIeee");
				this.checkBoxSpecificIeee.Name = "checkBoxSpecificIeee";
				this.checkBoxSpecificIeee.UseVisualStyleBackColor = true;
				this.checkBoxSpecificIeee.CheckedChanged += new System.EventHandler(this.comboBoxSpecificIeee_CheckedChanged);
				// 
				// panelChannels
				// 
				this.panelChannels.Controls.Add(this.tvChannels);
				this.panelChannels.Controls.Add(this.plMainTop);
				this.panelChannels.Controls.Add(this.fakeSplitterMarginBottom);
				this.panelChannels.Controls.Add(this.fakeSplitterTopMargin);
				this.panelChannels.Controls.Add(this.fakeSplitterMarginLeft);
				this.panelChannels.Controls.Add(this.fakeSplitterRightMargin);
				resources.ApplyResources(this.panelChannels, "panelChannels");
				this.panelChannels.Name = "panelChannels";
				// 
				// fakeSplitterMarginBottom
				// 
				this.fakeSplitterMarginBottom.Cursor = System.Windows.Forms.Cursors.Default;
				resources.ApplyResources(this.fakeSplitterMarginBottom, "fakeSplitterMarginBottom");
				this.fakeSplitterMarginBottom.Name = "fakeSplitterMarginBottom";
				this.fakeSplitterMarginBottom.TabStop = false;
				// 
				// fakeSplitterTopMargin
				// 
				this.fakeSplitterTopMargin.Cursor = System.Windows.Forms.Cursors.Default;
				resources.ApplyResources(this.fakeSplitterTopMargin, "fakeSplitterTopMargin");
				this.fakeSplitterTopMargin.Name = "fakeSplitterTopMargin";
				this.fakeSplitterTopMargin.TabStop = false;
				// 
				// fakeSplitterMarginLeft
				// 
				this.fakeSplitterMarginLeft.Cursor = System.Windows.Forms.Cursors.Default;
				resources.ApplyResources(this.fakeSplitterMarginLeft, "fakeSplitterMarginLeft");
				this.fakeSplitterMarginLeft.Name = "fakeSplitterMarginLeft";
				this.fakeSplitterMarginLeft.TabStop = false;
				// 
				// fakeSplitterRightMargin
				// 
				this.fakeSplitterRightMargin.Cursor = System.Windows.Forms.Cursors.Default;
				resources.ApplyResources(this.fakeSplitterRightMargin, "fakeSplitterRightMargin");
				this.fakeSplitterRightMargin.Name = "fakeSplitterRightMargin";
				this.fakeSplitterRightMargin.TabStop = false;
				// 
				// statusStripTop
				// 
				resources.ApplyResources(this.statusStripTop, "statusStripTop");
				this.statusStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
															this.statusLabelView,
															this.statusLabelParameters,
															this.statusLabelNetwork,
															this.statusLabelBindings,
															this.statusLabelBatteryless,
															this.statusLabelSmartPlate,
															this.statusLabelConfiguration,
															this.statusLabelDiagnostic,
															this.statusLabelInfo});
				this.statusStripTop.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
				this.statusStripTop.Name = "statusStripTop";
				this.statusStripTop.SizingGrip = false;
				// 
				// statusLabelView
				// 
				this.statusLabelView.BackColor = System.Drawing.Color.LightBlue;
				this.statusLabelView.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelView.Name = "statusLabelView";
				resources.ApplyResources(this.statusLabelView, "statusLabelView");
				this.statusLabelView.Click += new System.EventHandler(this.statusLabelView_Click);
				// 
				// statusLabelParameters
				// 
				this.statusLabelParameters.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelParameters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelParameters.Name = "statusLabelParameters";
				resources.ApplyResources(this.statusLabelParameters, "statusLabelParameters");
				this.statusLabelParameters.Click += new System.EventHandler(this.statusLabelProperties_Click);
				// 
				// statusLabelNetwork
				// 
				this.statusLabelNetwork.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelNetwork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelNetwork.Name = "statusLabelNetwork";
				resources.ApplyResources(this.statusLabelNetwork, "statusLabelNetwork");
				this.statusLabelNetwork.Click += new System.EventHandler(this.statusLabelNetwork_Click);
				// 
				// statusLabelBindings
				// 
				this.statusLabelBindings.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelBindings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelBindings.Name = "statusLabelBindings";
				resources.ApplyResources(this.statusLabelBindings, "statusLabelBindings");
				this.statusLabelBindings.Click += new System.EventHandler(this.statusLabelBindings_Click);
				// 
				// statusLabelBatteryless
				// 
				this.statusLabelBatteryless.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelBatteryless.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelBatteryless.Name = "statusLabelBatteryless";
				resources.ApplyResources(this.statusLabelBatteryless, "statusLabelBatteryless");
				this.statusLabelBatteryless.Click += new System.EventHandler(this.statusLabelBatteryless_Click);
				// 
				// statusLabelSmartPlate
				// 
				this.statusLabelSmartPlate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelSmartPlate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelSmartPlate.Name = "statusLabelSmartPlate";
				resources.ApplyResources(this.statusLabelSmartPlate, "statusLabelSmartPlate");
				this.statusLabelSmartPlate.Click += new System.EventHandler(this.statusLabelSmartPlate_Click);
				// 
				// statusLabelConfiguration
				// 
				this.statusLabelConfiguration.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelConfiguration.Name = "statusLabelConfiguration";
				resources.ApplyResources(this.statusLabelConfiguration, "statusLabelConfiguration");
				this.statusLabelConfiguration.Click += new System.EventHandler(this.statusLabelConfiguration_Click);
				// 
				// statusLabelDiagnostic
				// 
				this.statusLabelDiagnostic.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelDiagnostic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelDiagnostic.Name = "statusLabelDiagnostic";
				resources.ApplyResources(this.statusLabelDiagnostic, "statusLabelDiagnostic");
				this.statusLabelDiagnostic.Click += new System.EventHandler(this.statusLabelDiagnostic_Click);
				// 
				// statusLabelInfo
				// 
				this.statusLabelInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.statusLabelInfo.Name = "statusLabelInfo";
				resources.ApplyResources(this.statusLabelInfo, "statusLabelInfo");
				this.statusLabelInfo.Click += new System.EventHandler(this.statusLabelInfo_Click);
				this.statusLabelInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.statusLabelInfo_MouseDown);
				// 
				// statusStripBottom
				// 
				resources.ApplyResources(this.statusStripBottom, "statusStripBottom");
				this.statusStripBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
															this.statusLabelLoadedConfiguration,
															this.statusLabelFiller,
															this.statusLabelProperties,
															this.statusLabelPropertiesSeparator,
															this.statusLabelWarmup,
															this.statusLabelWarmupSeparator,
															this.statusLabelRealTime});
				this.statusStripBottom.Name = "statusStripBottom";
				this.statusStripBottom.SizingGrip = false;
				// 
				// statusLabelLoadedConfiguration
				// 
				this.statusLabelLoadedConfiguration.Name = "statusLabelLoadedConfiguration";
				resources.ApplyResources(this.statusLabelLoadedConfiguration, "statusLabelLoadedConfiguration");
				this.statusLabelLoadedConfiguration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.statusLabelLoadedConfiguration_MouseDown);
				// 
				// statusLabelFiller
				// 
				resources.ApplyResources(this.statusLabelFiller, "statusLabelFiller");
				this.statusLabelFiller.Name = "statusLabelFiller";
				this.statusLabelFiller.Spring = true;
				// 
				// statusLabelProperties
				// 
				this.statusLabelProperties.ForeColor = System.Drawing.Color.ForestGreen;
				this.statusLabelProperties.Margin = new System.Windows.Forms.Padding(0);
				this.statusLabelProperties.Name = "statusLabelProperties";
				resources.ApplyResources(this.statusLabelProperties, "statusLabelProperties");
				// 
				// statusLabelPropertiesSeparator
				// 
				resources.ApplyResources(this.statusLabelPropertiesSeparator, "statusLabelPropertiesSeparator");
				this.statusLabelPropertiesSeparator.BackColor = System.Drawing.Color.Black;
				this.statusLabelPropertiesSeparator.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelPropertiesSeparator.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
				this.statusLabelPropertiesSeparator.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
				this.statusLabelPropertiesSeparator.Name = "statusLabelPropertiesSeparator";
				// 
				// statusLabelWarmup
				// 
				this.statusLabelWarmup.ForeColor = System.Drawing.Color.OrangeRed;
				this.statusLabelWarmup.Margin = new System.Windows.Forms.Padding(0);
				this.statusLabelWarmup.Name = "statusLabelWarmup";
				resources.ApplyResources(this.statusLabelWarmup, "statusLabelWarmup");
				// 
				// statusLabelWarmupSeparator
				// 
				resources.ApplyResources(this.statusLabelWarmupSeparator, "statusLabelWarmupSeparator");
				this.statusLabelWarmupSeparator.BackColor = System.Drawing.Color.Black;
				this.statusLabelWarmupSeparator.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
				this.statusLabelWarmupSeparator.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
				this.statusLabelWarmupSeparator.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
				this.statusLabelWarmupSeparator.Name = "statusLabelWarmupSeparator";
				// 
				// statusLabelRealTime
				// 
				this.statusLabelRealTime.Image = sysComponents.Properties.Resources.warning;
				this.statusLabelRealTime.Margin = new System.Windows.Forms.Padding(0);
				this.statusLabelRealTime.Name = "statusLabelRealTime";
				resources.ApplyResources(this.statusLabelRealTime, "statusLabelRealTime");
				this.statusLabelRealTime.MouseLeave += new System.EventHandler(this.statusLabelRealTime_MouseLeave);
				this.statusLabelRealTime.MouseMove += new System.Windows.Forms.MouseEventHandler(this.statusLabelRealTime_MouseMove);
				// 
				// contextMenuViewer
				// 
				this.contextMenuViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
															this.getPropertiesToolStripMenuItem,
															this.identifyToolStripMenuItem,
															this.copyIDToolStripMenuItem,
															this.renameToolStripMenuItem,
															this.removeToolStripMenuItem,
															this.resetToolStripMenuItem,
															this.helpToolStripMenuItem});
				this.contextMenuViewer.Name = "contextMenuStrip1";
				resources.ApplyResources(this.contextMenuViewer, "contextMenuViewer");
				this.contextMenuViewer.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuViewer_Opening);
				// 
				// getPropertiesToolStripMenuItem
				// 
				resources.ApplyResources(this.getPropertiesToolStripMenuItem, "getPropertiesToolStripMenuItem");
				this.getPropertiesToolStripMenuItem.Name = "getPropertiesToolStripMenuItem";
				this.getPropertiesToolStripMenuItem.Click += new System.EventHandler(this.getPropertiesToolStripMenuItem_Click);
				// 
				// identifyToolStripMenuItem
				// 
				resources.ApplyResources(this.identifyToolStripMenuItem, "identifyToolStripMenuItem");
				this.identifyToolStripMenuItem.Name = "identifyToolStripMenuItem";
				this.identifyToolStripMenuItem.Click += new System.EventHandler(this.identifyToolStripMenuItem_Click);
				// 
				// copyIDToolStripMenuItem
				// 
				this.copyIDToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
															this.iDToolStripMenuItem,
															this.iEEEToolStripMenuItem,
															this.modelToolStripMenuItem});
				resources.ApplyResources(this.copyIDToolStripMenuItem, "copyIDToolStripMenuItem");
				this.copyIDToolStripMenuItem.Name = "copyIDToolStripMenuItem";
				// 
				// iDToolStripMenuItem
				// 
				this.iDToolStripMenuItem.Name = "iDToolStripMenuItem";
				resources.ApplyResources(this.iDToolStripMenuItem, "iDToolStripMenuItem");
				this.iDToolStripMenuItem.Click += new System.EventHandler(this.iDToolStripMenuItem_Click);
				// 
				// iEEEToolStripMenuItem
				// 
				this.iEEEToolStripMenuItem.Name = "iEEEToolStripMenuItem";
				resources.ApplyResources(this.iEEEToolStripMenuItem, "iEEEToolStripMenuItem");
				this.iEEEToolStripMenuItem.Click += new System.EventHandler(this.iEEEToolStripMenuItem_Click);
				// 
				// modelToolStripMenuItem
				// 
				this.modelToolStripMenuItem.Name = "modelToolStripMenuItem";
				resources.ApplyResources(this.modelToolStripMenuItem, "modelToolStripMenuItem");
				this.modelToolStripMenuItem.Click += new System.EventHandler(this.modelToolStripMenuItem_Click);
				// 
				// renameToolStripMenuItem
				// 
				resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
				this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
				this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
				// 
				// removeToolStripMenuItem
				// 
				resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
				this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
				this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
				// 
				// resetToolStripMenuItem
				// 
				resources.ApplyResources(this.resetToolStripMenuItem, "resetToolStripMenuItem");
				this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
				this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
				// 
				// helpToolStripMenuItem
				// 
				resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
				this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
				this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
				// 
				// contextMenuHub
				// 
				this.contextMenuHub.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
															this.getPlantAsJsonToolStripMenuItem});
				this.contextMenuHub.Name = "contextMenuHub";
				resources.ApplyResources(this.contextMenuHub, "contextMenuHub");
				// 
				// getPlantAsJsonToolStripMenuItem
				// 
				this.getPlantAsJsonToolStripMenuItem.Name = "getPlantAsJsonToolStripMenuItem";
				resources.ApplyResources(this.getPlantAsJsonToolStripMenuItem, "getPlantAsJsonToolStripMenuItem");
				this.getPlantAsJsonToolStripMenuItem.Click += new System.EventHandler(this.getPlantAsJsonToolStripMenuItem_Click);
				// 
				// GWSmartHomeViewer
				// 
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
				resources.ApplyResources(this, "$this");
				this.Controls.Add(this.plMain);
				this.Controls.Add(this.statusStripBottom);
				this.Controls.Add(this.statusStripTop);
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "GWSmartHomeViewer";
				this.ShowIcon = false;
				this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GWSmartHomeViewer_FormClosing);
				this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GWSmartHomeViewer_FormClosed);
				this.Load += new System.EventHandler(this.GWSmartHomeViewer_Load);
				this.plMainTop.ResumeLayout(false);
				this.panel3.ResumeLayout(false);
				this.panel3.PerformLayout();
				this.panel1.ResumeLayout(false);
				this.plMain.ResumeLayout(false);
				this.tabControlMain.ResumeLayout(false);
				this.tabPageProperties.ResumeLayout(false);
				this.panelProperties.ResumeLayout(false);
				this.panelPropertiesTitle.ResumeLayout(false);
				this.panelPropertiesTitle.PerformLayout();
				((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
				this.plPropertiesCommands.ResumeLayout(false);
				this.plPropertiesCommands.PerformLayout();
				this.plPropertiesCommandsTitle.ResumeLayout(false);
				this.plPropertiesCommandsTitle.PerformLayout();
				this.tabPageNetwork.ResumeLayout(false);
				this.panelNetwork.ResumeLayout(false);
				this.panelNetwork.PerformLayout();
				this.flpDeviceCount.ResumeLayout(false);
				this.flpDeviceCount.PerformLayout();
				this.tabPageConfiguration.ResumeLayout(false);
				this.flpConfiguration.ResumeLayout(false);
				this.panelConfigurationTitle.ResumeLayout(false);
				this.panelConfigurationTitle.PerformLayout();
				this.panelConfigurationName.ResumeLayout(false);
				this.panelConfigurationName.PerformLayout();
				this.panelConfigurationHubID.ResumeLayout(false);
				this.panelConfigurationHubID.PerformLayout();
				this.panelConfigurationLastEdit.ResumeLayout(false);
				this.panelConfigurationLastEdit.PerformLayout();
				this.panelNoConfig.ResumeLayout(false);
				this.panelNoConfig.PerformLayout();
				this.panelNewConfiguration.ResumeLayout(false);
				this.panelNewConfiguration.PerformLayout();
				this.panelMode.ResumeLayout(false);
				this.panelMode.PerformLayout();
				this.panelLogin.ResumeLayout(false);
				this.panelLogin.PerformLayout();
				this.panelPlant.ResumeLayout(false);
				this.panelPlant.PerformLayout();
				this.panelRequestConfiguration.ResumeLayout(false);
				this.panelRequestConfiguration.PerformLayout();
				((System.ComponentModel.ISupportInitialize)(this.pictureBoxRequestConfiguration)).EndInit();
				this.tabPageDiagnostic.ResumeLayout(false);
				this.flpDiagnostic.ResumeLayout(false);
				this.groupBoxDevices.ResumeLayout(false);
				this.groupBoxDevices.PerformLayout();
				this.groupBoxProperties.ResumeLayout(false);
				this.flowLayoutPanel2.ResumeLayout(false);
				this.flowLayoutPanel2.PerformLayout();
				this.groupBoxConfiguration.ResumeLayout(false);
				this.groupBoxConfiguration.PerformLayout();
				this.flowLayoutPanel1.ResumeLayout(false);
				this.flowLayoutPanel1.PerformLayout();
				this.groupBoxWarmup.ResumeLayout(false);
				this.groupBoxWarmup.PerformLayout();
				this.panelChannels.ResumeLayout(false);
				this.statusStripTop.ResumeLayout(false);
				this.statusStripTop.PerformLayout();
				this.statusStripBottom.ResumeLayout(false);
				this.statusStripBottom.PerformLayout();
				this.contextMenuViewer.ResumeLayout(false);
				this.contextMenuHub.ResumeLayout(false);
				this.ResumeLayout(false);
			}
	}
}
