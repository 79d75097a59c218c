namespace LordaLix {
    using System;
    
    
    public partial class Form1 : System.Windows.Forms.Form
    {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.workingAreaMainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.m_StatusStrip = new System.Windows.Forms.StatusStrip();
            this.pageRatioButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.pageRatioStd = new System.Windows.Forms.ToolStripMenuItem();
            this.pageRatioWide = new System.Windows.Forms.ToolStripMenuItem();
            this.pageRatioEnv = new System.Windows.Forms.ToolStripMenuItem();
            this.pageRatioComp = new System.Windows.Forms.ToolStripMenuItem();
            this.pageRatioPiccolo = new System.Windows.Forms.ToolStripMenuItem();
            this.pageRatioK = new System.Windows.Forms.ToolStripMenuItem();
            this.intRatioButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.intRatioStd = new System.Windows.Forms.ToolStripMenuItem();
            this.intRatioWide = new System.Windows.Forms.ToolStripMenuItem();
            this.intRatioEnv = new System.Windows.Forms.ToolStripMenuItem();
            this.intRatioComp = new System.Windows.Forms.ToolStripMenuItem();
            this.intRatioPiccolo = new System.Windows.Forms.ToolStripMenuItem();
            this.intRatioK = new System.Windows.Forms.ToolStripMenuItem();
            this.intOrientationBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.intLandscape = new System.Windows.Forms.ToolStripMenuItem();
            this.intPortrait = new System.Windows.Forms.ToolStripMenuItem();
            this.intThemeButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.whiteThemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.darkThemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerVisibilityButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.headerEnableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerDisableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.zoomOutBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.zoomLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.zoomInBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.zoomResetBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.snapGridEnableBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.zoomFitBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSizeSel = new System.Windows.Forms.ToolStripDropDownButton();
            this.snapSize5 = new System.Windows.Forms.ToolStripMenuItem();
            this.snapSize10 = new System.Windows.Forms.ToolStripMenuItem();
            this.snapSize15 = new System.Windows.Forms.ToolStripMenuItem();
            this.snapSize25 = new System.Windows.Forms.ToolStripMenuItem();
            this.snapSize50 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.snapSizeCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSnapSizeTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.searchLensPictureBox = new System.Windows.Forms.PictureBox();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.interfaceProLineTabPage = new System.Windows.Forms.TabPage();
            this.proLineTreeView = new System.Windows.Forms.TreeView();
            this.treeViewIcons = new System.Windows.Forms.ImageList(this.components);
            this.interfaceTrendLineTabPage = new System.Windows.Forms.TabPage();
            this.trendLineTreeView = new System.Windows.Forms.TreeView();
            this.systemTabPage = new System.Windows.Forms.TabPage();
            this.systemTreeView = new System.Windows.Forms.TreeView();
            this.propertyGrid1 = new commComponents.MyPropertyGrid();
            this.propertyGridOrderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.displayTranslationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.passwordStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyGridPasswordToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.defaultSorting = new System.Windows.Forms.ToolStripMenuItem();
            this.alphaSorting = new System.Windows.Forms.ToolStripMenuItem();
            this.catSorting = new System.Windows.Forms.ToolStripMenuItem();
            this.mousePosEnableBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.windowBottonStatusStrip = new System.Windows.Forms.StatusStrip();
            this.serverStatusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.genericMessagesToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.autoSaveMessageToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.windowBottonStatusStripSparator1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.plantManagerToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.VPNtoolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.serverManagerToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.serverShortcutsDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.vncConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.italianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dutchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deutschToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.translatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.autoSave = new System.Windows.Forms.Timer(this.components);
            this.vpnStatusTimer = new System.Windows.Forms.Timer(this.components);
            this.primo_piano = new System.Windows.Forms.MenuItem();
            this.secondo_piano = new System.Windows.Forms.MenuItem();
            this.avanti = new System.Windows.Forms.MenuItem();
            this.indietro = new System.Windows.Forms.MenuItem();
            this.icone32X32 = new System.Windows.Forms.ImageList(this.components);
            this.levelMenu1 = new System.Windows.Forms.ContextMenu();
            this.exportProjectBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_optimize_prj = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorExport_Project = new System.Windows.Forms.ToolStripSeparator();
            this.exportServerFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mibeRaContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.currentSystemSelectedObjectToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.addItemInSystemTree = new System.Windows.Forms.ToolStripMenuItem();
            this.addInterfaceItemsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addInterfaceWidgetItemsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addDeviceItemsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addSystemItemsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.treeUIMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.currentInterfaceSelectedObjectToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.addInterfaceObjectsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importEtsObjectsUIMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyUImenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteUImenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteUImenuItemNoSuff = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllObjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageInterfaceGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageMonitoringGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.arrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringToTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.bringForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendBackwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.centerHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centerVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.alignRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.alignTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignMiddleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.spaceHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spaceVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.gridLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addETSLabelToObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.posizionaEtichettaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sopraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sottoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sinistraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSuffixMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTrendLineProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openBackWork = new System.ComponentModel.BackgroundWorker();
            this.autoSaveMess = new System.Windows.Forms.Timer(this.components);
            this.systemItemContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.duplicateSystemItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteSystemItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeSystemItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringToTopSystemItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringUpSystemItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendDownSystemItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBottomSystemItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPlantServer = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportForProLineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorDeploy_Provisioning = new System.Windows.Forms.ToolStripSeparator();
            this.exportCloud = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorDeploy_Local = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.exportToolStriptButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.exportMultisiteBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorExport_Multisite = new System.Windows.Forms.ToolStripSeparator();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.openProjectManagerToolStripSplitButton = new System.Windows.Forms.ToolStripButton();
            this.saveProjectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.addObjectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteObjectsToolStriptButton = new System.Windows.Forms.ToolStripButton();
            this.arrangeObjectsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.importSiteToolStripButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.clipboardToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.searchKnxToolStriptButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.deployOrUploadToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.verifyProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorDeploy_Verify = new System.Windows.Forms.ToolStripSeparator();
            this.separatorDeploy_Cloud = new System.Windows.Forms.ToolStripSeparator();
            this.provisioningMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportForTrendLineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.logicToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.importEtsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.serverManBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.translatorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.userToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.settingsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.undoBottomSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.undoInfoLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoBottomSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.redoInfoLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pulsarTitleBar = new TitleBar.PulsarTitleBar();
            ((System.ComponentModel.ISupportInitialize)(this.workingAreaMainSplitContainer)).BeginInit();
            this.workingAreaMainSplitContainer.Panel1.SuspendLayout();
            this.workingAreaMainSplitContainer.Panel2.SuspendLayout();
            this.workingAreaMainSplitContainer.SuspendLayout();
            this.m_StatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchLensPictureBox)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.interfaceProLineTabPage.SuspendLayout();
            this.interfaceTrendLineTabPage.SuspendLayout();
            this.systemTabPage.SuspendLayout();
            this.propertyGridOrderMenu.SuspendLayout();
            this.windowBottonStatusStrip.SuspendLayout();
            this.mibeRaContextMenuStrip.SuspendLayout();
            this.treeUIMenu.SuspendLayout();
            this.systemItemContextMenuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // workingAreaMainSplitContainer
            // 
            resources.ApplyResources(this.workingAreaMainSplitContainer, "workingAreaMainSplitContainer");
            this.workingAreaMainSplitContainer.Name = "workingAreaMainSplitContainer";
            // 
            // workingAreaMainSplitContainer.Panel1
            // 
            this.workingAreaMainSplitContainer.Panel1.Controls.Add(this.m_StatusStrip);
            // 
            // workingAreaMainSplitContainer.Panel2
            // 
            this.workingAreaMainSplitContainer.Panel2.Controls.Add(this.splitContainer2);
            // 
            // m_StatusStrip
            // 
            this.m_StatusStrip.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.m_StatusStrip, "m_StatusStrip");
            this.m_StatusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.m_StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageRatioButton,
            this.intRatioButton,
            this.intOrientationBtn,
            this.intThemeButton,
            this.headerVisibilityButton,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.zoomOutBtn,
            this.zoomLabel,
            this.zoomInBtn,
            this.zoomResetBtn,
            this.snapGridEnableBtn,
            this.zoomFitBtn,
            this.toolStripSizeSel});
            this.m_StatusStrip.Name = "m_StatusStrip";
            this.m_StatusStrip.Resize += new System.EventHandler(this.m_StatusStrip_Resize);
            // 
            // pageRatioButton
            // 
            this.pageRatioButton.AutoToolTip = false;
            this.pageRatioButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageRatioStd,
            this.pageRatioWide,
            this.pageRatioEnv,
            this.pageRatioComp,
            this.pageRatioPiccolo,
            this.pageRatioK});
            this.pageRatioButton.Image = global::LordaLix.Properties.Resources.icons8_open_in_popup;
            resources.ApplyResources(this.pageRatioButton, "pageRatioButton");
            this.pageRatioButton.Name = "pageRatioButton";
            // 
            // pageRatioStd
            // 
            this.pageRatioStd.Checked = true;
            this.pageRatioStd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pageRatioStd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pageRatioStd.Name = "pageRatioStd";
            resources.ApplyResources(this.pageRatioStd, "pageRatioStd");
            this.pageRatioStd.Click += new System.EventHandler(this.pageRatioStd_Click);
            // 
            // pageRatioWide
            // 
            this.pageRatioWide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pageRatioWide.Name = "pageRatioWide";
            resources.ApplyResources(this.pageRatioWide, "pageRatioWide");
            this.pageRatioWide.Click += new System.EventHandler(this.pageRatioWide_Click);
            // 
            // pageRatioEnv
            // 
            this.pageRatioEnv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pageRatioEnv.Name = "pageRatioEnv";
            resources.ApplyResources(this.pageRatioEnv, "pageRatioEnv");
            this.pageRatioEnv.Click += new System.EventHandler(this.pageRationEnv_Click);
            // 
            // pageRatioComp
            // 
            this.pageRatioComp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pageRatioComp.Name = "pageRatioComp";
            resources.ApplyResources(this.pageRatioComp, "pageRatioComp");
            this.pageRatioComp.Click += new System.EventHandler(this.pageRatioComp_Click);
            // 
            // pageRatioPiccolo
            // 
            this.pageRatioPiccolo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pageRatioPiccolo.Name = "pageRatioPiccolo";
            resources.ApplyResources(this.pageRatioPiccolo, "pageRatioPiccolo");
            this.pageRatioPiccolo.Click += new System.EventHandler(this.pageRationPiccolo_Click);
            // 
            // pageRatioK
            // 
            this.pageRatioK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pageRatioK.Name = "pageRatioK";
            resources.ApplyResources(this.pageRatioK, "pageRatioK");
            this.pageRatioK.Click += new System.EventHandler(this.pageRatioK_Click);
            // 
            // intRatioButton
            // 
            this.intRatioButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.intRatioStd,
            this.intRatioWide,
            this.intRatioEnv,
            this.intRatioComp,
            this.intRatioPiccolo,
            this.intRatioK});
            this.intRatioButton.Image = global::LordaLix.Properties.Resources.icons8_multiple_devices;
            resources.ApplyResources(this.intRatioButton, "intRatioButton");
            this.intRatioButton.Name = "intRatioButton";
            // 
            // intRatioStd
            // 
            this.intRatioStd.Checked = true;
            this.intRatioStd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.intRatioStd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.intRatioStd.Name = "intRatioStd";
            resources.ApplyResources(this.intRatioStd, "intRatioStd");
            this.intRatioStd.Click += new System.EventHandler(this.intRatioStd_Click);
            // 
            // intRatioWide
            // 
            this.intRatioWide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.intRatioWide.Name = "intRatioWide";
            resources.ApplyResources(this.intRatioWide, "intRatioWide");
            this.intRatioWide.Click += new System.EventHandler(this.intRatioWide_Click);
            // 
            // intRatioEnv
            // 
            this.intRatioEnv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.intRatioEnv.Name = "intRatioEnv";
            resources.ApplyResources(this.intRatioEnv, "intRatioEnv");
            this.intRatioEnv.Click += new System.EventHandler(this.intRatioEnv_Click);
            // 
            // intRatioComp
            // 
            this.intRatioComp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.intRatioComp.Name = "intRatioComp";
            resources.ApplyResources(this.intRatioComp, "intRatioComp");
            this.intRatioComp.Click += new System.EventHandler(this.intRatioComp_Click);
            // 
            // intRatioPiccolo
            // 
            this.intRatioPiccolo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.intRatioPiccolo.Name = "intRatioPiccolo";
            resources.ApplyResources(this.intRatioPiccolo, "intRatioPiccolo");
            this.intRatioPiccolo.Click += new System.EventHandler(this.intRatioPiccolo_Click);
            // 
            // intRatioK
            // 
            this.intRatioK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.intRatioK.Name = "intRatioK";
            resources.ApplyResources(this.intRatioK, "intRatioK");
            this.intRatioK.Click += new System.EventHandler(this.intRatioK_Click);
            // 
            // intOrientationBtn
            // 
            this.intOrientationBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.intLandscape,
            this.intPortrait});
            this.intOrientationBtn.Image = global::LordaLix.Properties.Resources.icons8_rotation;
            resources.ApplyResources(this.intOrientationBtn, "intOrientationBtn");
            this.intOrientationBtn.Name = "intOrientationBtn";
            // 
            // intLandscape
            // 
            this.intLandscape.Checked = true;
            this.intLandscape.CheckState = System.Windows.Forms.CheckState.Checked;
            this.intLandscape.Name = "intLandscape";
            resources.ApplyResources(this.intLandscape, "intLandscape");
            this.intLandscape.Click += new System.EventHandler(this.intLandscape_Click);
            // 
            // intPortrait
            // 
            this.intPortrait.Name = "intPortrait";
            resources.ApplyResources(this.intPortrait, "intPortrait");
            this.intPortrait.Click += new System.EventHandler(this.intPortrait_Click);
            // 
            // intThemeButton
            // 
            this.intThemeButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.whiteThemeToolStripMenuItem,
            this.darkThemeToolStripMenuItem});
            this.intThemeButton.Image = global::LordaLix.Properties.Resources.theme_change;
            resources.ApplyResources(this.intThemeButton, "intThemeButton");
            this.intThemeButton.Name = "intThemeButton";
            // 
            // whiteThemeToolStripMenuItem
            // 
            this.whiteThemeToolStripMenuItem.Name = "whiteThemeToolStripMenuItem";
            resources.ApplyResources(this.whiteThemeToolStripMenuItem, "whiteThemeToolStripMenuItem");
            this.whiteThemeToolStripMenuItem.Click += new System.EventHandler(this.whiteThemeToolStripMenuItem_Click);
            // 
            // darkThemeToolStripMenuItem
            // 
            this.darkThemeToolStripMenuItem.Name = "darkThemeToolStripMenuItem";
            resources.ApplyResources(this.darkThemeToolStripMenuItem, "darkThemeToolStripMenuItem");
            this.darkThemeToolStripMenuItem.Click += new System.EventHandler(this.darkThemeToolStripMenuItem_Click);
            // 
            // headerVisibilityButton
            // 
            this.headerVisibilityButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.headerEnableToolStripMenuItem,
            this.headerDisableToolStripMenuItem});
            this.headerVisibilityButton.Image = global::LordaLix.Properties.Resources.theme_change;
            resources.ApplyResources(this.headerVisibilityButton, "headerVisibilityButton");
            this.headerVisibilityButton.Name = "headerVisibilityButton";
            // 
            // headerEnableToolStripMenuItem
            // 
            this.headerEnableToolStripMenuItem.Checked = true;
            this.headerEnableToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.headerEnableToolStripMenuItem.Name = "headerEnableToolStripMenuItem";
            resources.ApplyResources(this.headerEnableToolStripMenuItem, "headerEnableToolStripMenuItem");
            this.headerEnableToolStripMenuItem.Click += new System.EventHandler(this.headerEnableToolStripMenuItem_Click);
            // 
            // headerDisableToolStripMenuItem
            // 
            this.headerDisableToolStripMenuItem.Name = "headerDisableToolStripMenuItem";
            resources.ApplyResources(this.headerDisableToolStripMenuItem, "headerDisableToolStripMenuItem");
            this.headerDisableToolStripMenuItem.Click += new System.EventHandler(this.headerDisableToolStripMenuItem_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Click += new System.EventHandler(this.toolStripStatusLabel2_Click);
            // 
            // zoomOutBtn
            // 
            this.zoomOutBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutBtn.Image = global::LordaLix.Properties.Resources.icons8_zoom_out;
            resources.ApplyResources(this.zoomOutBtn, "zoomOutBtn");
            this.zoomOutBtn.Name = "zoomOutBtn";
            this.zoomOutBtn.ShowDropDownArrow = false;
            this.zoomOutBtn.Click += new System.EventHandler(this.zoomOutBtn_Click);
            // 
            // zoomLabel
            // 
            resources.ApplyResources(this.zoomLabel, "zoomLabel");
            this.zoomLabel.Name = "zoomLabel";
            // 
            // zoomInBtn
            // 
            this.zoomInBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInBtn.Image = global::LordaLix.Properties.Resources.icons8_zoom_in;
            resources.ApplyResources(this.zoomInBtn, "zoomInBtn");
            this.zoomInBtn.Name = "zoomInBtn";
            this.zoomInBtn.ShowDropDownArrow = false;
            this.zoomInBtn.Click += new System.EventHandler(this.zoomInBtn_Click);
            // 
            // zoomResetBtn
            // 
            this.zoomResetBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomResetBtn.Image = global::LordaLix.Properties.Resources.icons8_zoom_to_actual_size;
            resources.ApplyResources(this.zoomResetBtn, "zoomResetBtn");
            this.zoomResetBtn.Name = "zoomResetBtn";
            this.zoomResetBtn.ShowDropDownArrow = false;
            this.zoomResetBtn.Click += new System.EventHandler(this.zoomResetBtn_Click);
            // 
            // snapGridEnableBtn
            // 
            this.snapGridEnableBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.snapGridEnableBtn.Image = global::LordaLix.Properties.Resources._16px_snap_icon_off;
            resources.ApplyResources(this.snapGridEnableBtn, "snapGridEnableBtn");
            this.snapGridEnableBtn.Name = "snapGridEnableBtn";
            this.snapGridEnableBtn.ShowDropDownArrow = false;
            this.snapGridEnableBtn.Click += new System.EventHandler(this.snapGridEnableBtn_Click);
            // 
            // zoomFitBtn
            // 
            this.zoomFitBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomFitBtn.Image = global::LordaLix.Properties.Resources.icons8_zoom_to_extents;
            resources.ApplyResources(this.zoomFitBtn, "zoomFitBtn");
            this.zoomFitBtn.Name = "zoomFitBtn";
            this.zoomFitBtn.ShowDropDownArrow = false;
            this.zoomFitBtn.Click += new System.EventHandler(this.zoomFitBtn_Click);
            // 
            // toolStripSizeSel
            // 
            this.toolStripSizeSel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSizeSel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.snapSize5,
            this.snapSize10,
            this.snapSize15,
            this.snapSize25,
            this.snapSize50,
            this.toolStripSeparator17,
            this.snapSizeCustom,
            this.toolStripSnapSizeTextBox});
            resources.ApplyResources(this.toolStripSizeSel, "toolStripSizeSel");
            this.toolStripSizeSel.Name = "toolStripSizeSel";
            this.toolStripSizeSel.Text = global::LordaLix.Properties.MyResources.SnapOff;
            // 
            // snapSize5
            // 
            this.snapSize5.Name = "snapSize5";
            resources.ApplyResources(this.snapSize5, "snapSize5");
            this.snapSize5.Click += new System.EventHandler(this.snapSize5_Click);
            // 
            // snapSize10
            // 
            this.snapSize10.Name = "snapSize10";
            resources.ApplyResources(this.snapSize10, "snapSize10");
            this.snapSize10.Click += new System.EventHandler(this.snapSize10_Click);
            // 
            // snapSize15
            // 
            this.snapSize15.Name = "snapSize15";
            resources.ApplyResources(this.snapSize15, "snapSize15");
            this.snapSize15.Click += new System.EventHandler(this.snapSize15_Click);
            // 
            // snapSize25
            // 
            this.snapSize25.Name = "snapSize25";
            resources.ApplyResources(this.snapSize25, "snapSize25");
            this.snapSize25.Click += new System.EventHandler(this.snapSize25_Click);
            // 
            // snapSize50
            // 
            this.snapSize50.Checked = true;
            this.snapSize50.CheckState = System.Windows.Forms.CheckState.Checked;
            this.snapSize50.Name = "snapSize50";
            resources.ApplyResources(this.snapSize50, "snapSize50");
            this.snapSize50.Click += new System.EventHandler(this.snapSize50_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // snapSizeCustom
            // 
            this.snapSizeCustom.Name = "snapSizeCustom";
            resources.ApplyResources(this.snapSizeCustom, "snapSizeCustom");
            this.snapSizeCustom.Click += new System.EventHandler(this.SnapSizeCustom_Click);
            // 
            // toolStripSnapSizeTextBox
            // 
            resources.ApplyResources(this.toolStripSnapSizeTextBox, "toolStripSnapSizeTextBox");
            this.toolStripSnapSizeTextBox.Name = "toolStripSnapSizeTextBox";
            this.toolStripSnapSizeTextBox.LostFocus += new System.EventHandler(this.ToolStripSnapSizeTextBox_LostFocus);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel1.Controls.Add(this.searchLensPictureBox);
            this.splitContainer2.Panel1.Controls.Add(this.searchTextBox);
            this.splitContainer2.Panel1.Controls.Add(this.mainTabControl);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.propertyGrid1);
            // 
            // searchLensPictureBox
            // 
            resources.ApplyResources(this.searchLensPictureBox, "searchLensPictureBox");
            this.searchLensPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.searchLensPictureBox.Image = global::LordaLix.Properties.Resources.Search_16x;
            this.searchLensPictureBox.Name = "searchLensPictureBox";
            this.searchLensPictureBox.TabStop = false;
            this.searchLensPictureBox.Click += new System.EventHandler(this.searchLensPictureBox_Click);
            // 
            // searchTextBox
            // 
            resources.ApplyResources(this.searchTextBox, "searchTextBox");
            this.searchTextBox.ForeColor = System.Drawing.Color.Gray;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
            this.searchTextBox.Enter += new System.EventHandler(this.searchTextBox_Enter);
            this.searchTextBox.Leave += new System.EventHandler(this.searchTextBox_Leave);
            // 
            // mainTabControl
            // 
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Controls.Add(this.interfaceProLineTabPage);
            this.mainTabControl.Controls.Add(this.interfaceTrendLineTabPage);
            this.mainTabControl.Controls.Add(this.systemTabPage);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.mainTabControl_Selected);
            // 
            // interfaceProLineTabPage
            // 
            resources.ApplyResources(this.interfaceProLineTabPage, "interfaceProLineTabPage");
            this.interfaceProLineTabPage.Controls.Add(this.proLineTreeView);
            this.interfaceProLineTabPage.Name = "interfaceProLineTabPage";
            this.interfaceProLineTabPage.UseVisualStyleBackColor = true;
            // 
            // proLineTreeView
            // 
            this.proLineTreeView.AllowDrop = true;
            this.proLineTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.proLineTreeView, "proLineTreeView");
            this.proLineTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.proLineTreeView.HideSelection = false;
            this.proLineTreeView.ImageList = this.treeViewIcons;
            this.proLineTreeView.Name = "proLineTreeView";
            this.proLineTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeView1_DrawNode);
            this.proLineTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.proLineTreeView_BeforeExpand);
            this.proLineTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.proLineTreeView_BeforeSelect);
            this.proLineTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.linesTreeViews_AfterSelect);
            this.proLineTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.proLineTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tree_ItemDrag);
            this.proLineTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.Tree_DragDrop);
            this.proLineTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            this.proLineTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            // 
            // treeViewIcons
            // 
            this.treeViewIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeViewIcons.ImageStream")));
            this.treeViewIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.treeViewIcons.Images.SetKeyName(0, "");
            this.treeViewIcons.Images.SetKeyName(1, "function_enabled");
            this.treeViewIcons.Images.SetKeyName(2, "");
            this.treeViewIcons.Images.SetKeyName(3, "");
            this.treeViewIcons.Images.SetKeyName(4, "");
            this.treeViewIcons.Images.SetKeyName(5, "");
            this.treeViewIcons.Images.SetKeyName(6, "");
            this.treeViewIcons.Images.SetKeyName(7, "");
            this.treeViewIcons.Images.SetKeyName(8, "");
            this.treeViewIcons.Images.SetKeyName(9, "");
            this.treeViewIcons.Images.SetKeyName(10, "");
            this.treeViewIcons.Images.SetKeyName(11, "");
            this.treeViewIcons.Images.SetKeyName(12, "system");
            this.treeViewIcons.Images.SetKeyName(13, "");
            this.treeViewIcons.Images.SetKeyName(14, "");
            this.treeViewIcons.Images.SetKeyName(15, "");
            this.treeViewIcons.Images.SetKeyName(16, "");
            this.treeViewIcons.Images.SetKeyName(17, "");
            this.treeViewIcons.Images.SetKeyName(18, "");
            this.treeViewIcons.Images.SetKeyName(19, "");
            this.treeViewIcons.Images.SetKeyName(20, "");
            this.treeViewIcons.Images.SetKeyName(21, "");
            this.treeViewIcons.Images.SetKeyName(22, "");
            // 
            // interfaceTrendLineTabPage
            // 
            this.interfaceTrendLineTabPage.Controls.Add(this.trendLineTreeView);
            resources.ApplyResources(this.interfaceTrendLineTabPage, "interfaceTrendLineTabPage");
            this.interfaceTrendLineTabPage.Name = "interfaceTrendLineTabPage";
            this.interfaceTrendLineTabPage.UseVisualStyleBackColor = true;
            // 
            // trendLineTreeView
            // 
            this.trendLineTreeView.AllowDrop = true;
            this.trendLineTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.trendLineTreeView, "trendLineTreeView");
            this.trendLineTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.trendLineTreeView.HideSelection = false;
            this.trendLineTreeView.ImageList = this.treeViewIcons;
            this.trendLineTreeView.Name = "trendLineTreeView";
            this.trendLineTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trendLineTreeView.Nodes")))});
            this.trendLineTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeView1_DrawNode);
            this.trendLineTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trendLineTreeView_BeforeSelect);
            this.trendLineTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.linesTreeViews_AfterSelect);
            this.trendLineTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trendLineTreeView_NodeMouseClick);
            this.trendLineTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tree_ItemDrag);
            this.trendLineTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.Tree_DragDrop);
            this.trendLineTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            this.trendLineTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            // 
            // systemTabPage
            // 
            resources.ApplyResources(this.systemTabPage, "systemTabPage");
            this.systemTabPage.Controls.Add(this.systemTreeView);
            this.systemTabPage.Name = "systemTabPage";
            this.systemTabPage.UseVisualStyleBackColor = true;
            // 
            // systemTreeView
            // 
            this.systemTreeView.AllowDrop = true;
            this.systemTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.systemTreeView, "systemTreeView");
            this.systemTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.systemTreeView.HideSelection = false;
            this.systemTreeView.ImageList = this.treeViewIcons;
            this.systemTreeView.Name = "systemTreeView";
            this.systemTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeView1_DrawNode);
            this.systemTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSystem_AfterSelect);
            this.systemTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewSystem_NodeMouseClick);
            this.systemTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tree_ItemDrag);
            this.systemTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.Tree_DragDrop);
            this.systemTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            this.systemTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.propertyGrid1.ContextMenuStrip = this.propertyGridOrderMenu;
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            this.propertyGrid1.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGrid1_SelectedGridItemChanged);
            this.propertyGrid1.SelectedObjectsChanged += new System.EventHandler(this.propertyGrid1_SelectedObjectsChanged);
            // 
            // propertyGridOrderMenu
            // 
            this.propertyGridOrderMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.propertyGridOrderMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayTranslationsToolStripMenuItem,
            this.passwordStatusToolStripMenuItem,
            this.propertyGridPasswordToolStripSeparator,
            this.defaultSorting,
            this.alphaSorting,
            this.catSorting});
            this.propertyGridOrderMenu.Name = "propertyGridOrderMenu";
            resources.ApplyResources(this.propertyGridOrderMenu, "propertyGridOrderMenu");
            this.propertyGridOrderMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.propertyGridOrderMenu_ItemClicked);
            // 
            // displayTranslationsToolStripMenuItem
            // 
            this.displayTranslationsToolStripMenuItem.Image = global::LordaLix.Properties.Resources.Translator_16x;
            this.displayTranslationsToolStripMenuItem.Name = "displayTranslationsToolStripMenuItem";
            resources.ApplyResources(this.displayTranslationsToolStripMenuItem, "displayTranslationsToolStripMenuItem");
            this.displayTranslationsToolStripMenuItem.Click += new System.EventHandler(this.translationsToolStripMenuItem_Click);
            // 
            // passwordStatusToolStripMenuItem
            // 
            this.passwordStatusToolStripMenuItem.Name = "passwordStatusToolStripMenuItem";
            resources.ApplyResources(this.passwordStatusToolStripMenuItem, "passwordStatusToolStripMenuItem");
            // 
            // propertyGridPasswordToolStripSeparator
            // 
            this.propertyGridPasswordToolStripSeparator.Name = "propertyGridPasswordToolStripSeparator";
            resources.ApplyResources(this.propertyGridPasswordToolStripSeparator, "propertyGridPasswordToolStripSeparator");
            // 
            // defaultSorting
            // 
            this.defaultSorting.Name = "defaultSorting";
            resources.ApplyResources(this.defaultSorting, "defaultSorting");
            // 
            // alphaSorting
            // 
            this.alphaSorting.Name = "alphaSorting";
            resources.ApplyResources(this.alphaSorting, "alphaSorting");
            // 
            // catSorting
            // 
            this.catSorting.Name = "catSorting";
            resources.ApplyResources(this.catSorting, "catSorting");
            // 
            // mousePosEnableBtn
            // 
            this.mousePosEnableBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mousePosEnableBtn.Image = global::LordaLix.Properties.Resources._16px_snap_icon_off;
            this.mousePosEnableBtn.Name = "mousePosEnableBtn";
            this.mousePosEnableBtn.ShowDropDownArrow = false;
            resources.ApplyResources(this.mousePosEnableBtn, "mousePosEnableBtn");
            this.mousePosEnableBtn.Click += new System.EventHandler(this.mousePosEnableBtn_Click);
            // 
            // windowBottonStatusStrip
            // 
            this.windowBottonStatusStrip.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.windowBottonStatusStrip, "windowBottonStatusStrip");
            this.windowBottonStatusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.windowBottonStatusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.windowBottonStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serverStatusToolStripStatusLabel,
            this.genericMessagesToolStripStatusLabel,
            this.autoSaveMessageToolStripStatusLabel,
            this.windowBottonStatusStripSparator1,
            this.plantManagerToolStripStatusLabel,
            this.VPNtoolStripStatusLabel,
            this.serverManagerToolStripStatusLabel,
            this.serverShortcutsDropDownButton,
            this.languageToolStripDropDownButton,
            this.updatesToolStripStatusLabel});
            this.windowBottonStatusStrip.Name = "windowBottonStatusStrip";
            this.windowBottonStatusStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.windowBottonStatusStrip_ItemClicked);
            this.windowBottonStatusStrip.Resize += new System.EventHandler(this.windowBottonStatusStrip_Resize);
            // 
            // serverStatusToolStripStatusLabel
            // 
            this.serverStatusToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.serverStatusToolStripStatusLabel.Image = global::LordaLix.Properties.Resources.tabletserver_stopped;
            resources.ApplyResources(this.serverStatusToolStripStatusLabel, "serverStatusToolStripStatusLabel");
            this.serverStatusToolStripStatusLabel.Name = "serverStatusToolStripStatusLabel";
            this.serverStatusToolStripStatusLabel.Tag = false;
            // 
            // genericMessagesToolStripStatusLabel
            // 
            this.genericMessagesToolStripStatusLabel.Name = "genericMessagesToolStripStatusLabel";
            resources.ApplyResources(this.genericMessagesToolStripStatusLabel, "genericMessagesToolStripStatusLabel");
            // 
            // autoSaveMessageToolStripStatusLabel
            // 
            this.autoSaveMessageToolStripStatusLabel.Name = "autoSaveMessageToolStripStatusLabel";
            resources.ApplyResources(this.autoSaveMessageToolStripStatusLabel, "autoSaveMessageToolStripStatusLabel");
            // 
            // windowBottonStatusStripSparator1
            // 
            resources.ApplyResources(this.windowBottonStatusStripSparator1, "windowBottonStatusStripSparator1");
            this.windowBottonStatusStripSparator1.Name = "windowBottonStatusStripSparator1";
            this.windowBottonStatusStripSparator1.Spring = true;
            // 
            // plantManagerToolStripStatusLabel
            // 
            this.plantManagerToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.plantManagerToolStripStatusLabel.Image = global::LordaLix.Properties.Resources.server_icon_grayed;
            resources.ApplyResources(this.plantManagerToolStripStatusLabel, "plantManagerToolStripStatusLabel");
            this.plantManagerToolStripStatusLabel.Name = "plantManagerToolStripStatusLabel";
            // 
            // VPNtoolStripStatusLabel
            // 
            this.VPNtoolStripStatusLabel.Image = global::LordaLix.Properties.Resources.remote_maint_off;
            resources.ApplyResources(this.VPNtoolStripStatusLabel, "VPNtoolStripStatusLabel");
            this.VPNtoolStripStatusLabel.Name = "VPNtoolStripStatusLabel";
            // 
            // serverManagerToolStripStatusLabel
            // 
            this.serverManagerToolStripStatusLabel.Image = global::LordaLix.Properties.Resources.servers;
            resources.ApplyResources(this.serverManagerToolStripStatusLabel, "serverManagerToolStripStatusLabel");
            this.serverManagerToolStripStatusLabel.Name = "serverManagerToolStripStatusLabel";
            // 
            // serverShortcutsDropDownButton
            // 
            this.serverShortcutsDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.serverShortcutsDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vncConnectionToolStripMenuItem,
            this.webPageToolStripMenuItem});
            resources.ApplyResources(this.serverShortcutsDropDownButton, "serverShortcutsDropDownButton");
            this.serverShortcutsDropDownButton.Name = "serverShortcutsDropDownButton";
            this.serverShortcutsDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.serverShortcutsDropDownButton_DropDownItemClicked);
            // 
            // vncConnectionToolStripMenuItem
            // 
            this.vncConnectionToolStripMenuItem.Name = "vncConnectionToolStripMenuItem";
            resources.ApplyResources(this.vncConnectionToolStripMenuItem, "vncConnectionToolStripMenuItem");
            // 
            // webPageToolStripMenuItem
            // 
            resources.ApplyResources(this.webPageToolStripMenuItem, "webPageToolStripMenuItem");
            this.webPageToolStripMenuItem.Name = "webPageToolStripMenuItem";
            // 
            // languageToolStripDropDownButton
            // 
            this.languageToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.italianToolStripMenuItem,
            this.englishToolStripMenuItem,
            this.frenchToolStripMenuItem,
            this.dutchToolStripMenuItem,
            this.deutschToolStripMenuItem,
            this.russianToolStripMenuItem,
            this.toolStripSeparator9,
            this.translatorToolStripMenuItem});
            resources.ApplyResources(this.languageToolStripDropDownButton, "languageToolStripDropDownButton");
            this.languageToolStripDropDownButton.Name = "languageToolStripDropDownButton";
            this.languageToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.languageToolStripDropDownButton_DropDownItemClicked);
            // 
            // italianToolStripMenuItem
            // 
            this.italianToolStripMenuItem.Image = global::LordaLix.Properties.Resources.italy_flag;
            this.italianToolStripMenuItem.Name = "italianToolStripMenuItem";
            resources.ApplyResources(this.italianToolStripMenuItem, "italianToolStripMenuItem");
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Image = global::LordaLix.Properties.Resources.united_kingdom_flag;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            // 
            // frenchToolStripMenuItem
            // 
            this.frenchToolStripMenuItem.Image = global::LordaLix.Properties.Resources.france_flag;
            this.frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
            resources.ApplyResources(this.frenchToolStripMenuItem, "frenchToolStripMenuItem");
            // 
            // dutchToolStripMenuItem
            // 
            this.dutchToolStripMenuItem.Image = global::LordaLix.Properties.Resources.netherlands_flag;
            this.dutchToolStripMenuItem.Name = "dutchToolStripMenuItem";
            resources.ApplyResources(this.dutchToolStripMenuItem, "dutchToolStripMenuItem");
            // 
            // deutschToolStripMenuItem
            // 
            this.deutschToolStripMenuItem.Image = global::LordaLix.Properties.Resources.germany_flag;
            this.deutschToolStripMenuItem.Name = "deutschToolStripMenuItem";
            resources.ApplyResources(this.deutschToolStripMenuItem, "deutschToolStripMenuItem");
            // 
            // russianToolStripMenuItem
            // 
            this.russianToolStripMenuItem.Image = global::LordaLix.Properties.Resources.russia_flag;
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            resources.ApplyResources(this.russianToolStripMenuItem, "russianToolStripMenuItem");
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // translatorToolStripMenuItem
            // 
            resources.ApplyResources(this.translatorToolStripMenuItem, "translatorToolStripMenuItem");
            this.translatorToolStripMenuItem.Image = global::LordaLix.Properties.Resources.Translator_16x;
            this.translatorToolStripMenuItem.Name = "translatorToolStripMenuItem";
            // 
            // updatesToolStripStatusLabel
            // 
            this.updatesToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.updatesToolStripStatusLabel.Image = global::LordaLix.Properties.Resources.notifications;
            resources.ApplyResources(this.updatesToolStripStatusLabel, "updatesToolStripStatusLabel");
            this.updatesToolStripStatusLabel.Name = "updatesToolStripStatusLabel";
            // 
            // autoSave
            // 
            this.autoSave.Interval = 15000;
            this.autoSave.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // vpnStatusTimer
            // 
            this.vpnStatusTimer.Enabled = true;
            this.vpnStatusTimer.Interval = 5000;
            this.vpnStatusTimer.Tick += new System.EventHandler(this.vpnStatusTimer_Tick);
            // 
            // primo_piano
            // 
            this.primo_piano.Index = 0;
            resources.ApplyResources(this.primo_piano, "primo_piano");
            this.primo_piano.Click += new System.EventHandler(this.setObjFront);
            // 
            // secondo_piano
            // 
            this.secondo_piano.Index = 1;
            resources.ApplyResources(this.secondo_piano, "secondo_piano");
            this.secondo_piano.Click += new System.EventHandler(this.setObjBack);
            // 
            // avanti
            // 
            this.avanti.Index = 2;
            resources.ApplyResources(this.avanti, "avanti");
            this.avanti.Click += new System.EventHandler(this.setObjForward);
            // 
            // indietro
            // 
            this.indietro.Index = 3;
            resources.ApplyResources(this.indietro, "indietro");
            this.indietro.Click += new System.EventHandler(this.setObjBackward);
            // 
            // icone32X32
            // 
            this.icone32X32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icone32X32.ImageStream")));
            this.icone32X32.TransparentColor = System.Drawing.Color.Transparent;
            this.icone32X32.Images.SetKeyName(0, "grey_new.png");
            this.icone32X32.Images.SetKeyName(1, "Folder.ico");
            this.icone32X32.Images.SetKeyName(2, "Floppy.ico");
            this.icone32X32.Images.SetKeyName(3, "Restart.ico");
            this.icone32X32.Images.SetKeyName(4, "Error.ico");
            this.icone32X32.Images.SetKeyName(5, "Ets_Level0.png");
            this.icone32X32.Images.SetKeyName(6, "Video.ico");
            this.icone32X32.Images.SetKeyName(7, "Download.ico");
            this.icone32X32.Images.SetKeyName(8, "Pictures.ico");
            this.icone32X32.Images.SetKeyName(9, "Add.ico");
            this.icone32X32.Images.SetKeyName(10, "Shutdown.ico");
            this.icone32X32.Images.SetKeyName(11, "paste.png");
            this.icone32X32.Images.SetKeyName(12, "copy.png");
            this.icone32X32.Images.SetKeyName(13, "open.png");
            this.icone32X32.Images.SetKeyName(14, "new.png");
            this.icone32X32.Images.SetKeyName(15, "ipad32.png");
            this.icone32X32.Images.SetKeyName(16, "demo32.png");
            this.icone32X32.Images.SetKeyName(17, "pencil32.png");
            this.icone32X32.Images.SetKeyName(18, "alignleft.png");
            // 
            // levelMenu1
            // 
            this.levelMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.primo_piano,
            this.secondo_piano,
            this.avanti,
            this.indietro});
            // 
            // exportProjectBtn
            // 
            this.exportProjectBtn.Image = global::LordaLix.Properties.Resources._16px_project;
            resources.ApplyResources(this.exportProjectBtn, "exportProjectBtn");
            this.exportProjectBtn.Name = "exportProjectBtn";
            this.exportProjectBtn.Click += new System.EventHandler(this.exportProjectBtn_Click);
            // 
            // btn_optimize_prj
            // 
            this.btn_optimize_prj.Image = global::LordaLix.Properties.Resources._16px_optimise_project;
            resources.ApplyResources(this.btn_optimize_prj, "btn_optimize_prj");
            this.btn_optimize_prj.Name = "btn_optimize_prj";
            this.btn_optimize_prj.Click += new System.EventHandler(this.btn_optimize_prj_Click);
            // 
            // separatorExport_Project
            // 
            this.separatorExport_Project.Name = "separatorExport_Project";
            resources.ApplyResources(this.separatorExport_Project, "separatorExport_Project");
            // 
            // exportServerFile
            // 
            this.exportServerFile.Image = global::LordaLix.Properties.Resources._16px_export_fileforserver;
            resources.ApplyResources(this.exportServerFile, "exportServerFile");
            this.exportServerFile.Name = "exportServerFile";
            this.exportServerFile.Click += new System.EventHandler(this.exportServerFile_Click);
            // 
            // mibeRaContextMenuStrip
            // 
            this.mibeRaContextMenuStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.mibeRaContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mibeRaContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currentSystemSelectedObjectToolStripLabel,
            this.toolStripSeparator16,
            this.addItemInSystemTree});
            this.mibeRaContextMenuStrip.Name = "treeSysMenu";
            resources.ApplyResources(this.mibeRaContextMenuStrip, "mibeRaContextMenuStrip");
            // 
            // currentSystemSelectedObjectToolStripLabel
            // 
            resources.ApplyResources(this.currentSystemSelectedObjectToolStripLabel, "currentSystemSelectedObjectToolStripLabel");
            this.currentSystemSelectedObjectToolStripLabel.Name = "currentSystemSelectedObjectToolStripLabel";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // addItemInSystemTree
            // 
            this.addItemInSystemTree.Image = global::LordaLix.Properties.Resources.add;
            this.addItemInSystemTree.Name = "addItemInSystemTree";
            resources.ApplyResources(this.addItemInSystemTree, "addItemInSystemTree");
            this.addItemInSystemTree.Click += new System.EventHandler(this.sysMenuAdd_Click);
            // 
            // addInterfaceItemsContextMenuStrip
            // 
            this.addInterfaceItemsContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.addInterfaceItemsContextMenuStrip.Name = "addMenu2";
            resources.ApplyResources(this.addInterfaceItemsContextMenuStrip, "addInterfaceItemsContextMenuStrip");
            this.addInterfaceItemsContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addMenu2_ItemClicked);
            // 
            // addInterfaceWidgetItemsContextMenuStrip
            // 
            this.addInterfaceWidgetItemsContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.addInterfaceWidgetItemsContextMenuStrip.Name = "addMenu3";
            resources.ApplyResources(this.addInterfaceWidgetItemsContextMenuStrip, "addInterfaceWidgetItemsContextMenuStrip");
            this.addInterfaceWidgetItemsContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addMenu2_ItemClicked);
            // 
            // addDeviceItemsContextMenuStrip
            // 
            this.addDeviceItemsContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.addDeviceItemsContextMenuStrip.Name = "addMenu4";
            resources.ApplyResources(this.addDeviceItemsContextMenuStrip, "addDeviceItemsContextMenuStrip");
            this.addDeviceItemsContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addMenu2_ItemClicked);
            // 
            // addSystemItemsContextMenuStrip
            // 
            this.addSystemItemsContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.addSystemItemsContextMenuStrip.Name = "sysLevel0Add";
            resources.ApplyResources(this.addSystemItemsContextMenuStrip, "addSystemItemsContextMenuStrip");
            // 
            // treeUIMenu
            // 
            this.treeUIMenu.ImageList = this.treeViewIcons;
            this.treeUIMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.treeUIMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currentInterfaceSelectedObjectToolStripLabel,
            this.toolStripSeparator7,
            this.addInterfaceObjectsMenuItem,
            this.importEtsObjectsUIMenuItem,
            this.addDeviceMenuItem,
            this.setAsServerMenuItem,
            this.removeObjectToolStripMenuItem,
            this.toolStripSeparator2,
            this.copyUImenuItem,
            this.duplicateToolStripMenuItem,
            this.pasteUImenuItem,
            this.pasteUImenuItemNoSuff,
            this.selectAllObjectsToolStripMenuItem,
            this.manageInterfaceGroupToolStripMenuItem,
            this.manageMonitoringGroupsToolStripMenuItem,
            this.toolStripSeparator3,
            this.arrangeToolStripMenuItem,
            this.voiceControlToolStripMenuItem,
            this.addETSLabelToObjectToolStripMenuItem,
            this.posizionaEtichettaToolStripMenuItem,
            this.removeSuffixMenuItem,
            this.lockMenuItem,
            this.unlockMenuItem,
            this.translationsToolStripMenuItem});
            this.treeUIMenu.Name = "treeUIMenu";
            resources.ApplyResources(this.treeUIMenu, "treeUIMenu");
            // 
            // currentInterfaceSelectedObjectToolStripLabel
            // 
            this.currentInterfaceSelectedObjectToolStripLabel.Name = "currentInterfaceSelectedObjectToolStripLabel";
            resources.ApplyResources(this.currentInterfaceSelectedObjectToolStripLabel, "currentInterfaceSelectedObjectToolStripLabel");
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // addInterfaceObjectsMenuItem
            // 
            this.addInterfaceObjectsMenuItem.Image = global::LordaLix.Properties.Resources.add;
            this.addInterfaceObjectsMenuItem.Name = "addInterfaceObjectsMenuItem";
            resources.ApplyResources(this.addInterfaceObjectsMenuItem, "addInterfaceObjectsMenuItem");
            // 
            // importEtsObjectsUIMenuItem
            // 
            this.importEtsObjectsUIMenuItem.Image = global::LordaLix.Properties.Resources.add;
            this.importEtsObjectsUIMenuItem.Name = "importEtsObjectsUIMenuItem";
            resources.ApplyResources(this.importEtsObjectsUIMenuItem, "importEtsObjectsUIMenuItem");
            this.importEtsObjectsUIMenuItem.Click += new System.EventHandler(this.importEtsObjectsUIMenuItem_Click);
            // 
            // addDeviceMenuItem
            // 
            this.addDeviceMenuItem.Image = global::LordaLix.Properties.Resources.add;
            this.addDeviceMenuItem.Name = "addDeviceMenuItem";
            resources.ApplyResources(this.addDeviceMenuItem, "addDeviceMenuItem");
            this.addDeviceMenuItem.Click += new System.EventHandler(this.addDeviceMenuItem_Click);
            // 
            // setAsServerMenuItem
            // 
            this.setAsServerMenuItem.Image = global::LordaLix.Properties.Resources.add;
            this.setAsServerMenuItem.Name = "setAsServerMenuItem";
            resources.ApplyResources(this.setAsServerMenuItem, "setAsServerMenuItem");
            this.setAsServerMenuItem.Click += new System.EventHandler(this.setAsServerMenuItem_Click);
            // 
            // removeObjectToolStripMenuItem
            // 
            this.removeObjectToolStripMenuItem.Image = global::LordaLix.Properties.Resources.remove;
            this.removeObjectToolStripMenuItem.Name = "removeObjectToolStripMenuItem";
            resources.ApplyResources(this.removeObjectToolStripMenuItem, "removeObjectToolStripMenuItem");
            this.removeObjectToolStripMenuItem.Click += new System.EventHandler(this.removeObjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // copyUImenuItem
            // 
            this.copyUImenuItem.Image = global::LordaLix.Properties.Resources.copy;
            this.copyUImenuItem.Name = "copyUImenuItem";
            resources.ApplyResources(this.copyUImenuItem, "copyUImenuItem");
            this.copyUImenuItem.Click += new System.EventHandler(this.copyUImenuItem_Click);
            // 
            // duplicateToolStripMenuItem
            // 
            this.duplicateToolStripMenuItem.Image = global::LordaLix.Properties.Resources.DividePath_32x1;
            this.duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
            resources.ApplyResources(this.duplicateToolStripMenuItem, "duplicateToolStripMenuItem");
            this.duplicateToolStripMenuItem.Click += new System.EventHandler(this.duplicateToolStripMenuItem_Click);
            // 
            // pasteUImenuItem
            // 
            this.pasteUImenuItem.Image = global::LordaLix.Properties.Resources.paste;
            this.pasteUImenuItem.Name = "pasteUImenuItem";
            resources.ApplyResources(this.pasteUImenuItem, "pasteUImenuItem");
            this.pasteUImenuItem.Click += new System.EventHandler(this.pasteUImenuItem_Click);
            // 
            // pasteUImenuItemNoSuff
            // 
            this.pasteUImenuItemNoSuff.Image = global::LordaLix.Properties.Resources.paste;
            this.pasteUImenuItemNoSuff.Name = "pasteUImenuItemNoSuff";
            resources.ApplyResources(this.pasteUImenuItemNoSuff, "pasteUImenuItemNoSuff");
            this.pasteUImenuItemNoSuff.Click += new System.EventHandler(this.pasteUImenuItemNoSuff_Click);
            // 
            // selectAllObjectsToolStripMenuItem
            // 
            this.selectAllObjectsToolStripMenuItem.Image = global::LordaLix.Properties.Resources.selectall;
            this.selectAllObjectsToolStripMenuItem.Name = "selectAllObjectsToolStripMenuItem";
            resources.ApplyResources(this.selectAllObjectsToolStripMenuItem, "selectAllObjectsToolStripMenuItem");
            this.selectAllObjectsToolStripMenuItem.Click += new System.EventHandler(this.selectAllObjectsToolStripMenuItem_Click);
            // 
            // manageInterfaceGroupToolStripMenuItem
            // 
            this.manageInterfaceGroupToolStripMenuItem.Image = global::LordaLix.Properties.Resources.Group_16x;
            this.manageInterfaceGroupToolStripMenuItem.Name = "manageInterfaceGroupToolStripMenuItem";
            resources.ApplyResources(this.manageInterfaceGroupToolStripMenuItem, "manageInterfaceGroupToolStripMenuItem");
            this.manageInterfaceGroupToolStripMenuItem.Text = global::LordaLix.Properties.MyResources.CreateInterfaceGroupToolStripMenuItemText;
            this.manageInterfaceGroupToolStripMenuItem.Click += new System.EventHandler(this.UpdateInterfaceGroupToolStripMenuItem_Click);
            // 
            // manageMonitoringGroupsToolStripMenuItem
            // 
            this.manageMonitoringGroupsToolStripMenuItem.Image = global::LordaLix.Properties.MyResources.monitoring_group_16x;
            this.manageMonitoringGroupsToolStripMenuItem.Name = "manageMonitoringGroupsToolStripMenuItem";
            resources.ApplyResources(this.manageMonitoringGroupsToolStripMenuItem, "manageMonitoringGroupsToolStripMenuItem");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // arrangeToolStripMenuItem
            // 
            this.arrangeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bringToTopToolStripMenuItem,
            this.bringUpToolStripMenuItem,
            this.sendDownToolStripMenuItem,
            this.sendToBottomToolStripMenuItem,
            this.toolStripSeparator20,
            this.sendToBackToolStripMenuItem,
            this.sendBackwardToolStripMenuItem,
            this.bringForwardToolStripMenuItem,
            this.bringToFrontToolStripMenuItem,
            this.toolStripSeparator22,
            this.centerHorizontalToolStripMenuItem,
            this.centerVerticalToolStripMenuItem,
            this.toolStripSeparator6,
            this.alignRightToolStripMenuItem,
            this.alignCenterToolStripMenuItem,
            this.alignLeftToolStripMenuItem,
            this.toolStripSeparator4,
            this.alignTopToolStripMenuItem,
            this.alignMiddleToolStripMenuItem,
            this.alignBottomToolStripMenuItem,
            this.toolStripSeparator15,
            this.spaceHorizontalToolStripMenuItem,
            this.spaceVerticalToolStripMenuItem,
            this.toolStripSeparator5,
            this.gridLayoutToolStripMenuItem});
            this.arrangeToolStripMenuItem.Image = global::LordaLix.Properties.Resources.arrange1;
            this.arrangeToolStripMenuItem.Name = "arrangeToolStripMenuItem";
            resources.ApplyResources(this.arrangeToolStripMenuItem, "arrangeToolStripMenuItem");
            // 
            // bringToTopToolStripMenuItem
            // 
            this.bringToTopToolStripMenuItem.Image = global::LordaLix.Properties.Resources.UpMostBtn;
            this.bringToTopToolStripMenuItem.Name = "bringToTopToolStripMenuItem";
            resources.ApplyResources(this.bringToTopToolStripMenuItem, "bringToTopToolStripMenuItem");
            this.bringToTopToolStripMenuItem.Click += new System.EventHandler(this.bringToTopToolStripMenuItem_Click);
            // 
            // bringUpToolStripMenuItem
            // 
            this.bringUpToolStripMenuItem.Image = global::LordaLix.Properties.Resources.UpBtn;
            this.bringUpToolStripMenuItem.Name = "bringUpToolStripMenuItem";
            resources.ApplyResources(this.bringUpToolStripMenuItem, "bringUpToolStripMenuItem");
            this.bringUpToolStripMenuItem.Click += new System.EventHandler(this.bringUpToolStripMenuItem_Click);
            // 
            // sendDownToolStripMenuItem
            // 
            this.sendDownToolStripMenuItem.Image = global::LordaLix.Properties.Resources.DownBtn;
            this.sendDownToolStripMenuItem.Name = "sendDownToolStripMenuItem";
            resources.ApplyResources(this.sendDownToolStripMenuItem, "sendDownToolStripMenuItem");
            this.sendDownToolStripMenuItem.Click += new System.EventHandler(this.sendDownToolStripMenuItem_Click);
            // 
            // sendToBottomToolStripMenuItem
            // 
            this.sendToBottomToolStripMenuItem.Image = global::LordaLix.Properties.Resources.DownMostBtn;
            this.sendToBottomToolStripMenuItem.Name = "sendToBottomToolStripMenuItem";
            resources.ApplyResources(this.sendToBottomToolStripMenuItem, "sendToBottomToolStripMenuItem");
            this.sendToBottomToolStripMenuItem.Click += new System.EventHandler(this.sendToBottomToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // bringForwardToolStripMenuItem
            // 
            this.bringForwardToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_move_frontward;
            this.bringForwardToolStripMenuItem.Name = "bringForwardToolStripMenuItem";
            resources.ApplyResources(this.bringForwardToolStripMenuItem, "bringForwardToolStripMenuItem");
            this.bringForwardToolStripMenuItem.Click += new System.EventHandler(this.bringForwardToolStripMenuItem_Click);
            // 
            // sendBackwardToolStripMenuItem
            // 
            this.sendBackwardToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_move_backward;
            this.sendBackwardToolStripMenuItem.Name = "sendBackwardToolStripMenuItem";
            resources.ApplyResources(this.sendBackwardToolStripMenuItem, "sendBackwardToolStripMenuItem");
            this.sendBackwardToolStripMenuItem.Click += new System.EventHandler(this.sendBackwardToolStripMenuItem_Click);
            // 
            // bringToFrontToolStripMenuItem
            // 
            this.bringToFrontToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_move_front;
            this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
            resources.ApplyResources(this.bringToFrontToolStripMenuItem, "bringToFrontToolStripMenuItem");
            this.bringToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
            // 
            // sendToBackToolStripMenuItem
            // 
            this.sendToBackToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_move_back;
            this.sendToBackToolStripMenuItem.Name = "sendToBackToolStripMenuItem";
            resources.ApplyResources(this.sendToBackToolStripMenuItem, "sendToBackToolStripMenuItem");
            this.sendToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // centerHorizontalToolStripMenuItem
            // 
            this.centerHorizontalToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_horizontal_center;
            this.centerHorizontalToolStripMenuItem.Name = "centerHorizontalToolStripMenuItem";
            resources.ApplyResources(this.centerHorizontalToolStripMenuItem, "centerHorizontalToolStripMenuItem");
            this.centerHorizontalToolStripMenuItem.Click += new System.EventHandler(this.centerHorizontalToolStripMenuItem_Click);
            // 
            // centerVerticalToolStripMenuItem
            // 
            this.centerVerticalToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_vertical_center;
            this.centerVerticalToolStripMenuItem.Name = "centerVerticalToolStripMenuItem";
            resources.ApplyResources(this.centerVerticalToolStripMenuItem, "centerVerticalToolStripMenuItem");
            this.centerVerticalToolStripMenuItem.Click += new System.EventHandler(this.centerVerticalToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // alignRightToolStripMenuItem
            // 
            this.alignRightToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_horizontal_right;
            this.alignRightToolStripMenuItem.Name = "alignRightToolStripMenuItem";
            resources.ApplyResources(this.alignRightToolStripMenuItem, "alignRightToolStripMenuItem");
            this.alignRightToolStripMenuItem.Click += new System.EventHandler(this.alignRightToolStripMenuItem_Click);
            // 
            // alignCenterToolStripMenuItem
            // 
            this.alignCenterToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_horizontal_middle;
            this.alignCenterToolStripMenuItem.Name = "alignCenterToolStripMenuItem";
            resources.ApplyResources(this.alignCenterToolStripMenuItem, "alignCenterToolStripMenuItem");
            this.alignCenterToolStripMenuItem.Click += new System.EventHandler(this.alignCenterToolStripMenuItem_Click);
            // 
            // alignLeftToolStripMenuItem
            // 
            this.alignLeftToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_horizontal_left;
            this.alignLeftToolStripMenuItem.Name = "alignLeftToolStripMenuItem";
            resources.ApplyResources(this.alignLeftToolStripMenuItem, "alignLeftToolStripMenuItem");
            this.alignLeftToolStripMenuItem.Click += new System.EventHandler(this.alignLeftToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // alignTopToolStripMenuItem
            // 
            this.alignTopToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_vertical_top;
            this.alignTopToolStripMenuItem.Name = "alignTopToolStripMenuItem";
            resources.ApplyResources(this.alignTopToolStripMenuItem, "alignTopToolStripMenuItem");
            this.alignTopToolStripMenuItem.Click += new System.EventHandler(this.alignTopToolStripMenuItem_Click);
            // 
            // alignMiddleToolStripMenuItem
            // 
            this.alignMiddleToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_vertical_middle;
            this.alignMiddleToolStripMenuItem.Name = "alignMiddleToolStripMenuItem";
            resources.ApplyResources(this.alignMiddleToolStripMenuItem, "alignMiddleToolStripMenuItem");
            this.alignMiddleToolStripMenuItem.Click += new System.EventHandler(this.alignMiddleToolStripMenuItem_Click);
            // 
            // alignBottomToolStripMenuItem
            // 
            this.alignBottomToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_vertical_bottom;
            this.alignBottomToolStripMenuItem.Name = "alignBottomToolStripMenuItem";
            resources.ApplyResources(this.alignBottomToolStripMenuItem, "alignBottomToolStripMenuItem");
            this.alignBottomToolStripMenuItem.Click += new System.EventHandler(this.alignBottomToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // spaceHorizontalToolStripMenuItem
            // 
            this.spaceHorizontalToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_horizontal_standard;
            this.spaceHorizontalToolStripMenuItem.Name = "spaceHorizontalToolStripMenuItem";
            resources.ApplyResources(this.spaceHorizontalToolStripMenuItem, "spaceHorizontalToolStripMenuItem");
            this.spaceHorizontalToolStripMenuItem.Click += new System.EventHandler(this.spaceHorizontalToolStripMenuItem_Click);
            // 
            // spaceVerticalToolStripMenuItem
            // 
            this.spaceVerticalToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_vertical_standard;
            this.spaceVerticalToolStripMenuItem.Name = "spaceVerticalToolStripMenuItem";
            resources.ApplyResources(this.spaceVerticalToolStripMenuItem, "spaceVerticalToolStripMenuItem");
            this.spaceVerticalToolStripMenuItem.Click += new System.EventHandler(this.spaceVerticalToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // gridLayoutToolStripMenuItem
            // 
            this.gridLayoutToolStripMenuItem.Image = global::LordaLix.Properties.Resources._16px_grid_layout;
            this.gridLayoutToolStripMenuItem.Name = "gridLayoutToolStripMenuItem";
            resources.ApplyResources(this.gridLayoutToolStripMenuItem, "gridLayoutToolStripMenuItem");
            this.gridLayoutToolStripMenuItem.Click += new System.EventHandler(this.gridLayoutToolStripMenuItem_Click);
            // 
            // voiceControlToolStripMenuItem
            // 
            this.voiceControlToolStripMenuItem.Name = "voiceControlToolStripMenuItem";
            resources.ApplyResources(this.voiceControlToolStripMenuItem, "voiceControlToolStripMenuItem");
            // 
            // addETSLabelToObjectToolStripMenuItem
            // 
            this.addETSLabelToObjectToolStripMenuItem.Image = global::LordaLix.Properties.Resources.ets_blue;
            this.addETSLabelToObjectToolStripMenuItem.Name = "addETSLabelToObjectToolStripMenuItem";
            resources.ApplyResources(this.addETSLabelToObjectToolStripMenuItem, "addETSLabelToObjectToolStripMenuItem");
            this.addETSLabelToObjectToolStripMenuItem.Click += new System.EventHandler(this.addETSLabelToObjectToolStripMenuItem_Click);
            // 
            // posizionaEtichettaToolStripMenuItem
            // 
            this.posizionaEtichettaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sopraToolStripMenuItem,
            this.sottoToolStripMenuItem,
            this.destraToolStripMenuItem,
            this.sinistraToolStripMenuItem,
            this.hideToolStripMenuItem});
            this.posizionaEtichettaToolStripMenuItem.Image = global::LordaLix.Properties.Resources.show_text;
            this.posizionaEtichettaToolStripMenuItem.Name = "posizionaEtichettaToolStripMenuItem";
            resources.ApplyResources(this.posizionaEtichettaToolStripMenuItem, "posizionaEtichettaToolStripMenuItem");
            // 
            // sopraToolStripMenuItem
            // 
            this.sopraToolStripMenuItem.Image = global::LordaLix.Properties.Resources.up_arrow;
            this.sopraToolStripMenuItem.Name = "sopraToolStripMenuItem";
            resources.ApplyResources(this.sopraToolStripMenuItem, "sopraToolStripMenuItem");
            // 
            // sottoToolStripMenuItem
            // 
            this.sottoToolStripMenuItem.Image = global::LordaLix.Properties.Resources.down_arrow;
            this.sottoToolStripMenuItem.Name = "sottoToolStripMenuItem";
            resources.ApplyResources(this.sottoToolStripMenuItem, "sottoToolStripMenuItem");
            // 
            // destraToolStripMenuItem
            // 
            this.destraToolStripMenuItem.Image = global::LordaLix.Properties.Resources.right_arrow2;
            this.destraToolStripMenuItem.Name = "destraToolStripMenuItem";
            resources.ApplyResources(this.destraToolStripMenuItem, "destraToolStripMenuItem");
            // 
            // sinistraToolStripMenuItem
            // 
            this.sinistraToolStripMenuItem.Image = global::LordaLix.Properties.Resources.left_arrow2;
            this.sinistraToolStripMenuItem.Name = "sinistraToolStripMenuItem";
            resources.ApplyResources(this.sinistraToolStripMenuItem, "sinistraToolStripMenuItem");
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Image = global::LordaLix.Properties.Resources.hide;
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            resources.ApplyResources(this.hideToolStripMenuItem, "hideToolStripMenuItem");
            // 
            // removeSuffixMenuItem
            // 
            this.removeSuffixMenuItem.Image = global::LordaLix.Properties.Resources.text;
            this.removeSuffixMenuItem.Name = "removeSuffixMenuItem";
            resources.ApplyResources(this.removeSuffixMenuItem, "removeSuffixMenuItem");
            this.removeSuffixMenuItem.Click += new System.EventHandler(this.removeSuffixMenuItem_Click);
            // 
            // lockMenuItem
            // 
            this.lockMenuItem.Image = global::LordaLix.Properties.Resources._16px_lock;
            this.lockMenuItem.Name = "lockMenuItem";
            resources.ApplyResources(this.lockMenuItem, "lockMenuItem");
            this.lockMenuItem.Click += new System.EventHandler(this.lockMenuItem_Click);
            // 
            // unlockMenuItem
            // 
            this.unlockMenuItem.Image = global::LordaLix.Properties.Resources._16px_unlock;
            this.unlockMenuItem.Name = "unlockMenuItem";
            resources.ApplyResources(this.unlockMenuItem, "unlockMenuItem");
            this.unlockMenuItem.Click += new System.EventHandler(this.unlockMenuItem_Click);
            // 
            // translationsToolStripMenuItem
            // 
            this.translationsToolStripMenuItem.Image = global::LordaLix.Properties.Resources.Translator_16x;
            this.translationsToolStripMenuItem.Name = "translationsToolStripMenuItem";
            resources.ApplyResources(this.translationsToolStripMenuItem, "translationsToolStripMenuItem");
            this.translationsToolStripMenuItem.Click += new System.EventHandler(this.translationsToolStripMenuItem_Click);
            // 
            // addTrendLineProductToolStripMenuItem
            // 
            this.addTrendLineProductToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kingToolStripMenuItem});
            this.addTrendLineProductToolStripMenuItem.Image = global::LordaLix.Properties.Resources.add;
            this.addTrendLineProductToolStripMenuItem.Name = "addTrendLineProductToolStripMenuItem";
            resources.ApplyResources(this.addTrendLineProductToolStripMenuItem, "addTrendLineProductToolStripMenuItem");
            // 
            // kingToolStripMenuItem
            // 
            this.kingToolStripMenuItem.Image = global::LordaLix.Properties.Resources.K_32x;
            this.kingToolStripMenuItem.Name = "kingToolStripMenuItem";
            resources.ApplyResources(this.kingToolStripMenuItem, "kingToolStripMenuItem");
            this.kingToolStripMenuItem.Click += new System.EventHandler(this.kingToolStripMenuItem_Click);
            // 
            // openBackWork
            // 
            this.openBackWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.openBackWork_DoWork);
            this.openBackWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.openBackWork_RunWorkerCompleted);
            // 
            // autoSaveMess
            // 
            this.autoSaveMess.Interval = 5000;
            this.autoSaveMess.Tick += new System.EventHandler(this.autoSaveMess_Tick);
            // 
            // systemItemContextMenuStrip
            // 
            this.systemItemContextMenuStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.systemItemContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.systemItemContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duplicateSystemItemMenuItem,
            this.arrangeSystemItemMenuItem,
            this.toolStripSeparator1,
            this.deleteSystemItemMenuItem});
            this.systemItemContextMenuStrip.Name = "treeSysMenu";
            resources.ApplyResources(this.systemItemContextMenuStrip, "systemItemContextMenuStrip");
            // 
            // duplicateSystemItemMenuItem
            // 
            this.duplicateSystemItemMenuItem.Image = global::LordaLix.Properties.Resources.copy;
            this.duplicateSystemItemMenuItem.Name = "duplicateSystemItemMenuItem";
            resources.ApplyResources(this.duplicateSystemItemMenuItem, "duplicateSystemItemMenuItem");
            this.duplicateSystemItemMenuItem.Click += new System.EventHandler(this.duplicate_Click);
            // 
            // arrangeSystemItemMenuItem
            // 
            this.arrangeSystemItemMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bringToTopSystemItemMenuItem,
            this.bringUpSystemItemMenuItem,
            this.sendDownSystemItemMenuItem,
            this.sendToBottomSystemItemMenuItem});
            this.arrangeSystemItemMenuItem.Image = global::LordaLix.Properties.Resources.arrange1;
            this.arrangeSystemItemMenuItem.Name = "arrangeSystemItemMenuItem";
            resources.ApplyResources(this.arrangeSystemItemMenuItem, "arrangeSystemItemMenuItem");
            // 
            // bringToTopSystemItemMenuItem
            // 
            this.bringToTopSystemItemMenuItem.Image = global::LordaLix.Properties.Resources.UpMostBtn;
            this.bringToTopSystemItemMenuItem.Name = "bringToTopSystemItemMenuItem";
            resources.ApplyResources(this.bringToTopSystemItemMenuItem, "bringToTopSystemItemMenuItem");
            this.bringToTopSystemItemMenuItem.Click += new System.EventHandler(this.bringToTopSystemItemMenuItem_Click);
            // 
            // bringUpSystemItemMenuItem
            // 
            this.bringUpSystemItemMenuItem.Image = global::LordaLix.Properties.Resources.UpBtn;
            this.bringUpSystemItemMenuItem.Name = "bringUpSystemItemMenuItem";
            resources.ApplyResources(this.bringUpSystemItemMenuItem, "bringUpSystemItemMenuItem");
            this.bringUpSystemItemMenuItem.Click += new System.EventHandler(this.bringUpSystemItemMenuItem_Click);
            // 
            // sendDownSystemItemMenuItem
            // 
            this.sendDownSystemItemMenuItem.Image = global::LordaLix.Properties.Resources.DownBtn;
            this.sendDownSystemItemMenuItem.Name = "sendDownSystemItemMenuItem";
            resources.ApplyResources(this.sendDownSystemItemMenuItem, "sendDownSystemItemMenuItem");
            this.sendDownSystemItemMenuItem.Click += new System.EventHandler(this.sendDownSystemItemMenuItem_Click);
            // 
            // sendToBottomSystemItemMenuItem
            // 
            this.sendToBottomSystemItemMenuItem.Image = global::LordaLix.Properties.Resources.DownMostBtn;
            this.sendToBottomSystemItemMenuItem.Name = "sendToBottomSystemItemMenuItem";
            resources.ApplyResources(this.sendToBottomSystemItemMenuItem, "sendToBottomSystemItemMenuItem");
            this.sendToBottomSystemItemMenuItem.Click += new System.EventHandler(this.sendToBottomSystemItemMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // deleteSystemItemMenuItem
            // 
            this.deleteSystemItemMenuItem.Image = global::LordaLix.Properties.Resources.remove;
            this.deleteSystemItemMenuItem.Name = "deleteSystemItemMenuItem";
            resources.ApplyResources(this.deleteSystemItemMenuItem, "deleteSystemItemMenuItem");
            this.deleteSystemItemMenuItem.Click += new System.EventHandler(this.deleteObjectToolStripMenuItem_Click);
            // 
            // exportPlantServer
            // 
            this.exportPlantServer.Image = global::LordaLix.Properties.Resources._16px_upload_project;
            resources.ApplyResources(this.exportPlantServer, "exportPlantServer");
            this.exportPlantServer.Name = "exportPlantServer";
            this.exportPlantServer.Click += new System.EventHandler(this.exportPlantServer_Click);
            // 
            // ExportForProLineMenuItem
            // 
            this.ExportForProLineMenuItem.Image = global::LordaLix.Properties.Resources.export_proline;
            resources.ApplyResources(this.ExportForProLineMenuItem, "ExportForProLineMenuItem");
            this.ExportForProLineMenuItem.Name = "ExportForProLineMenuItem";
            this.ExportForProLineMenuItem.Click += new System.EventHandler(this.ExportForProLineMenuItem_Click);
            // 
            // separatorDeploy_Provisioning
            // 
            this.separatorDeploy_Provisioning.Name = "separatorDeploy_Provisioning";
            resources.ApplyResources(this.separatorDeploy_Provisioning, "separatorDeploy_Provisioning");
            // 
            // exportCloud
            // 
            this.exportCloud.Image = global::LordaLix.Properties.Resources._16px_upload_cloud;
            resources.ApplyResources(this.exportCloud, "exportCloud");
            this.exportCloud.Name = "exportCloud";
            this.exportCloud.Click += new System.EventHandler(this.exportCloud_Click);
            // 
            // separatorDeploy_Local
            // 
            this.separatorDeploy_Local.Name = "separatorDeploy_Local";
            resources.ApplyResources(this.separatorDeploy_Local, "separatorDeploy_Local");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = global::LordaLix.Properties.Resources.help_deploy;
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // exportToolStriptButton
            // 
            this.exportToolStriptButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportProjectBtn,
            this.btn_optimize_prj,
            this.separatorExport_Project,
            this.exportMultisiteBtn,
            this.separatorExport_Multisite,
            this.exportServerFile});
            resources.ApplyResources(this.exportToolStriptButton, "exportToolStriptButton");
            this.exportToolStriptButton.MergeIndex = 7;
            this.exportToolStriptButton.Name = "exportToolStriptButton";
            this.exportToolStriptButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // exportMultisiteBtn
            // 
            this.exportMultisiteBtn.Image = global::LordaLix.Properties.Resources._16px_project;
            resources.ApplyResources(this.exportMultisiteBtn, "exportMultisiteBtn");
            this.exportMultisiteBtn.Name = "exportMultisiteBtn";
            this.exportMultisiteBtn.Click += new System.EventHandler(this.exportMultisiteBtn_Click);
            // 
            // separatorExport_Multisite
            // 
            this.separatorExport_Multisite.Name = "separatorExport_Multisite";
            resources.ApplyResources(this.separatorExport_Multisite, "separatorExport_Multisite");
            // 
            // mainToolStrip
            // 
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openProjectManagerToolStripSplitButton,
            this.saveProjectToolStripButton,
            this.toolStripSeparator12,
            this.addObjectToolStripButton,
            this.deleteObjectsToolStriptButton,
            this.arrangeObjectsToolStripButton,
            this.undoToolStripButton,
            this.redoToolStripButton,
            this.toolStripSeparator8,
            this.copyToolStripButton,
            this.pasteToolStripSplitButton,
            this.pasteToolStripButton,
            this.clipboardToolStripButton,
            this.toolStripSeparator11,
            this.searchKnxToolStriptButton,
            this.toolStripSeparator10,
            this.deployOrUploadToolStripButton,
            this.exportToolStriptButton,
            this.toolStripSeparator13,
            this.logicToolStripButton,
            this.toolStripSeparator21,
            this.importEtsToolStripButton,
            this.toolStripSeparator14,
            this.serverManBtn,
            this.toolStripSeparator19,
            this.translatorToolStripButton,
            this.toolStripSeparator18,
            this.userToolStripButton,
            this.settingsToolStripButton});
            this.mainToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainToolStrip_ItemClicked);
            // 
            // openProjectManagerToolStripSplitButton
            // 
            resources.ApplyResources(this.openProjectManagerToolStripSplitButton, "openProjectManagerToolStripSplitButton");
            this.openProjectManagerToolStripSplitButton.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.openProjectManagerToolStripSplitButton.MergeIndex = 1;
            this.openProjectManagerToolStripSplitButton.Name = "openProjectManagerToolStripSplitButton";
            this.openProjectManagerToolStripSplitButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // saveProjectToolStripButton
            // 
            resources.ApplyResources(this.saveProjectToolStripButton, "saveProjectToolStripButton");
            this.saveProjectToolStripButton.MergeIndex = 2;
            this.saveProjectToolStripButton.Name = "saveProjectToolStripButton";
            this.saveProjectToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // addObjectToolStripButton
            // 
            resources.ApplyResources(this.addObjectToolStripButton, "addObjectToolStripButton");
            this.addObjectToolStripButton.MergeIndex = 9;
            this.addObjectToolStripButton.Name = "addObjectToolStripButton";
            this.addObjectToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // deleteObjectsToolStriptButton
            // 
            resources.ApplyResources(this.deleteObjectsToolStriptButton, "deleteObjectsToolStriptButton");
            this.deleteObjectsToolStriptButton.MergeIndex = 4;
            this.deleteObjectsToolStriptButton.Name = "deleteObjectsToolStriptButton";
            this.deleteObjectsToolStriptButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // arrangeObjectsToolStripButton
            // 
            resources.ApplyResources(this.arrangeObjectsToolStripButton, "arrangeObjectsToolStripButton");
            this.arrangeObjectsToolStripButton.MergeIndex = 8;
            this.arrangeObjectsToolStripButton.Name = "arrangeObjectsToolStripButton";
            this.arrangeObjectsToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // undoToolStripButton
            // 
            resources.ApplyResources(this.undoToolStripButton, "undoToolStripButton");
            this.undoToolStripButton.Image = global::LordaLix.Properties.Resources.undoActionToolStripButton;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Click += new System.EventHandler(this.undoToolStripButton_Click);
            // 
            // redoToolStripButton
            // 
            resources.ApplyResources(this.redoToolStripButton, "redoToolStripButton");
            this.redoToolStripButton.Image = global::LordaLix.Properties.Resources.redoActionToolStripButton;
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Click += new System.EventHandler(this.redoToolStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // copyToolStripButton
            // 
            resources.ApplyResources(this.copyToolStripButton, "copyToolStripButton");
            this.copyToolStripButton.MergeIndex = 12;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // pasteToolStripSplitButton
            // 
            this.pasteToolStripSplitButton.DropDownButtonWidth = 16;
            this.pasteToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importSiteToolStripButton});
            resources.ApplyResources(this.pasteToolStripSplitButton, "pasteToolStripSplitButton");
            this.pasteToolStripSplitButton.Name = "pasteToolStripSplitButton";
            this.pasteToolStripSplitButton.DropDownOpening += new System.EventHandler(this.pasteToolStripSplitButton_DropDownOpening);
            // 
            // importSiteToolStripButton
            // 
            this.importSiteToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fToolStripMenuItem});
            this.importSiteToolStripButton.Name = "importSiteToolStripButton";
            resources.ApplyResources(this.importSiteToolStripButton, "importSiteToolStripButton");
            // 
            // fToolStripMenuItem
            // 
            this.fToolStripMenuItem.Name = "fToolStripMenuItem";
            resources.ApplyResources(this.fToolStripMenuItem, "fToolStripMenuItem");
            // 
            // pasteToolStripButton
            // 
            resources.ApplyResources(this.pasteToolStripButton, "pasteToolStripButton");
            this.pasteToolStripButton.MergeIndex = 11;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // clipboardToolStripButton
            // 
            resources.ApplyResources(this.clipboardToolStripButton, "clipboardToolStripButton");
            this.clipboardToolStripButton.Image = global::LordaLix.Properties.Resources.clipboard_icon;
            this.clipboardToolStripButton.MergeIndex = 12;
            this.clipboardToolStripButton.Name = "clipboardToolStripButton";
            this.clipboardToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.clipboardToolStripButton.Click += new System.EventHandler(this.clipboardButton_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // searchKnxToolStriptButton
            // 
            resources.ApplyResources(this.searchKnxToolStriptButton, "searchKnxToolStriptButton");
            this.searchKnxToolStriptButton.MergeIndex = 19;
            this.searchKnxToolStriptButton.Name = "searchKnxToolStriptButton";
            this.searchKnxToolStriptButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // deployOrUploadToolStripButton
            // 
            this.deployOrUploadToolStripButton.AutoToolTip = false;
            this.deployOrUploadToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verifyProjectMenuItem,
            this.separatorDeploy_Verify,
            this.exportCloud,
            this.separatorDeploy_Cloud,
            this.provisioningMenuItem,
            this.separatorDeploy_Provisioning,
            this.exportPlantServer,
            this.ExportForTrendLineMenuItem,
            this.separatorDeploy_Local,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.deployOrUploadToolStripButton, "deployOrUploadToolStripButton");
            this.deployOrUploadToolStripButton.Image = global::LordaLix.Properties.Resources.publish;
            this.deployOrUploadToolStripButton.MergeIndex = 20;
            this.deployOrUploadToolStripButton.Name = "deployOrUploadToolStripButton";
            this.deployOrUploadToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.deployOrUploadToolStripButton.DropDownOpening += new System.EventHandler(this.deployOrUploadToolStripButton_DropDownOpening);
            // 
            // verifyProjectMenuItem
            // 
            this.verifyProjectMenuItem.Image = global::LordaLix.Properties.Resources.check_project;
            resources.ApplyResources(this.verifyProjectMenuItem, "verifyProjectMenuItem");
            this.verifyProjectMenuItem.Name = "verifyProjectMenuItem";
            this.verifyProjectMenuItem.Click += new System.EventHandler(this.verifyProjectMenuItem_Click);
            // 
            // separatorDeploy_Verify
            // 
            this.separatorDeploy_Verify.Name = "separatorDeploy_Verify";
            resources.ApplyResources(this.separatorDeploy_Verify, "separatorDeploy_Verify");
            // 
            // separatorDeploy_Cloud
            // 
            this.separatorDeploy_Cloud.Name = "separatorDeploy_Cloud";
            resources.ApplyResources(this.separatorDeploy_Cloud, "separatorDeploy_Cloud");
            // 
            // provisioningMenuItem
            // 
            this.provisioningMenuItem.Image = global::LordaLix.Properties.Resources.provisioning;
            resources.ApplyResources(this.provisioningMenuItem, "provisioningMenuItem");
            this.provisioningMenuItem.Name = "provisioningMenuItem";
            this.provisioningMenuItem.Click += new System.EventHandler(this.provisioningMenuItem_Click);
            // 
            // ExportForTrendLineMenuItem
            // 
            this.ExportForTrendLineMenuItem.Image = global::LordaLix.Properties.Resources.export_trendline;
            resources.ApplyResources(this.ExportForTrendLineMenuItem, "ExportForTrendLineMenuItem");
            this.ExportForTrendLineMenuItem.Name = "ExportForTrendLineMenuItem";
            this.ExportForTrendLineMenuItem.Click += new System.EventHandler(this.ExportForTrendLineMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // logicToolStripButton
            // 
            resources.ApplyResources(this.logicToolStripButton, "logicToolStripButton");
            this.logicToolStripButton.MergeIndex = 7;
            this.logicToolStripButton.Name = "logicToolStripButton";
            this.logicToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.logicToolStripButton.DropDownOpening += new System.EventHandler(this.logicToolStripButton_DropDownOpening);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // importEtsToolStripButton
            // 
            resources.ApplyResources(this.importEtsToolStripButton, "importEtsToolStripButton");
            this.importEtsToolStripButton.Name = "importEtsToolStripButton";
            this.importEtsToolStripButton.Click += new System.EventHandler(this.importEtsToolStripButton_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // serverManBtn
            // 
            resources.ApplyResources(this.serverManBtn, "serverManBtn");
            this.serverManBtn.MergeIndex = 16;
            this.serverManBtn.Name = "serverManBtn";
            this.serverManBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.serverManBtn.Click += new System.EventHandler(this.serverManBtn_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // translatorToolStripButton
            // 
            resources.ApplyResources(this.translatorToolStripButton, "translatorToolStripButton");
            this.translatorToolStripButton.Image = global::LordaLix.Properties.Resources.Translator_32x;
            this.translatorToolStripButton.Name = "translatorToolStripButton";
            this.translatorToolStripButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.translatorToolStripButton_MouseDown);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // userToolStripButton
            // 
            this.userToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.userToolStripButton.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowLeft;
            resources.ApplyResources(this.userToolStripButton, "userToolStripButton");
            this.userToolStripButton.Name = "userToolStripButton";
            this.userToolStripButton.ShowDropDownArrow = false;
            // 
            // settingsToolStripButton
            // 
            resources.ApplyResources(this.settingsToolStripButton, "settingsToolStripButton");
            this.settingsToolStripButton.Name = "settingsToolStripButton";
            this.settingsToolStripButton.Click += new System.EventHandler(this.settingsToolStripButton_Click);
            // 
            // undoBottomSeparator
            // 
            this.undoBottomSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.undoBottomSeparator.Name = "undoBottomSeparator";
            resources.ApplyResources(this.undoBottomSeparator, "undoBottomSeparator");
            // 
            // undoInfoLabelToolStripMenuItem
            // 
            this.undoInfoLabelToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.undoInfoLabelToolStripMenuItem.Name = "undoInfoLabelToolStripMenuItem";
            resources.ApplyResources(this.undoInfoLabelToolStripMenuItem, "undoInfoLabelToolStripMenuItem");
            // 
            // redoBottomSeparator
            // 
            this.redoBottomSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.redoBottomSeparator.Name = "redoBottomSeparator";
            resources.ApplyResources(this.redoBottomSeparator, "redoBottomSeparator");
            // 
            // redoInfoLabelToolStripMenuItem
            // 
            this.redoInfoLabelToolStripMenuItem.Name = "redoInfoLabelToolStripMenuItem";
            resources.ApplyResources(this.redoInfoLabelToolStripMenuItem, "redoInfoLabelToolStripMenuItem");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Name = "addMenu4";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pulsarTitleBar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mainToolStrip, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.workingAreaMainSplitContainer, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.windowBottonStatusStrip, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pulsarTitleBar
            // 
            this.pulsarTitleBar.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.pulsarTitleBar, "pulsarTitleBar");
            this.pulsarTitleBar.Name = "pulsarTitleBar";
            this.pulsarTitleBar.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.pulsarTitleBar_HelpRequested);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.Form1_ResizeEnd);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            this.workingAreaMainSplitContainer.Panel1.ResumeLayout(false);
            this.workingAreaMainSplitContainer.Panel1.PerformLayout();
            this.workingAreaMainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workingAreaMainSplitContainer)).EndInit();
            this.workingAreaMainSplitContainer.ResumeLayout(false);
            this.m_StatusStrip.ResumeLayout(false);
            this.m_StatusStrip.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchLensPictureBox)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.interfaceProLineTabPage.ResumeLayout(false);
            this.interfaceTrendLineTabPage.ResumeLayout(false);
            this.systemTabPage.ResumeLayout(false);
            this.propertyGridOrderMenu.ResumeLayout(false);
            this.windowBottonStatusStrip.ResumeLayout(false);
            this.windowBottonStatusStrip.PerformLayout();
            this.mibeRaContextMenuStrip.ResumeLayout(false);
            this.treeUIMenu.ResumeLayout(false);
            this.systemItemContextMenuStrip.ResumeLayout(false);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

    }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer workingAreaMainSplitContainer;
        private System.Windows.Forms.StatusStrip m_StatusStrip;
        private System.Windows.Forms.ToolStripDropDownButton pageRatioButton;
        private System.Windows.Forms.ToolStripMenuItem pageRatioStd;
        private System.Windows.Forms.ToolStripMenuItem pageRatioWide;
        private System.Windows.Forms.ToolStripMenuItem pageRatioEnv;
        private System.Windows.Forms.ToolStripMenuItem pageRatioComp;
        private System.Windows.Forms.ToolStripMenuItem pageRatioPiccolo;
        private System.Windows.Forms.ToolStripMenuItem pageRatioK;
        private System.Windows.Forms.ToolStripDropDownButton intRatioButton;
        private System.Windows.Forms.ToolStripMenuItem intRatioStd;
        private System.Windows.Forms.ToolStripMenuItem intRatioWide;
        private System.Windows.Forms.ToolStripMenuItem intRatioEnv;
        private System.Windows.Forms.ToolStripMenuItem intRatioComp;
        private System.Windows.Forms.ToolStripMenuItem intRatioPiccolo;
        private System.Windows.Forms.ToolStripMenuItem intRatioK;
        private System.Windows.Forms.ToolStripDropDownButton intOrientationBtn;
        private System.Windows.Forms.ToolStripMenuItem intLandscape;
        private System.Windows.Forms.ToolStripMenuItem intPortrait;
        private System.Windows.Forms.ToolStripDropDownButton intThemeButton;
        private System.Windows.Forms.ToolStripMenuItem whiteThemeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem darkThemeToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton headerVisibilityButton;
        private System.Windows.Forms.ToolStripMenuItem headerEnableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem headerDisableToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripDropDownButton zoomOutBtn;
        private System.Windows.Forms.ToolStripStatusLabel zoomLabel;
        private System.Windows.Forms.ToolStripDropDownButton zoomInBtn;
        private System.Windows.Forms.ToolStripDropDownButton zoomResetBtn;
        private System.Windows.Forms.ToolStripDropDownButton snapGridEnableBtn;
        private System.Windows.Forms.ToolStripDropDownButton zoomFitBtn;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSizeSel;
        private System.Windows.Forms.ToolStripMenuItem snapSize5;
        private System.Windows.Forms.ToolStripMenuItem snapSize10;
        private System.Windows.Forms.ToolStripMenuItem snapSize15;
        private System.Windows.Forms.ToolStripMenuItem snapSize25;
        private System.Windows.Forms.ToolStripMenuItem snapSize50;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem snapSizeCustom;
        private System.Windows.Forms.ToolStripTextBox toolStripSnapSizeTextBox;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.PictureBox searchLensPictureBox;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage interfaceProLineTabPage;
        public System.Windows.Forms.TreeView proLineTreeView;
        private System.Windows.Forms.ImageList treeViewIcons;
        private System.Windows.Forms.TabPage interfaceTrendLineTabPage;
        public System.Windows.Forms.TreeView trendLineTreeView;
        private System.Windows.Forms.TabPage systemTabPage;
        public System.Windows.Forms.TreeView systemTreeView;
        private commComponents.MyPropertyGrid propertyGrid1;
        private System.Windows.Forms.ContextMenuStrip propertyGridOrderMenu;
        private System.Windows.Forms.ToolStripMenuItem displayTranslationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem passwordStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator propertyGridPasswordToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem defaultSorting;
        private System.Windows.Forms.ToolStripMenuItem alphaSorting;
        private System.Windows.Forms.ToolStripMenuItem catSorting;
        private System.Windows.Forms.ToolStripDropDownButton mousePosEnableBtn;
        private System.Windows.Forms.StatusStrip windowBottonStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel serverStatusToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel genericMessagesToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel autoSaveMessageToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel windowBottonStatusStripSparator1;
        private System.Windows.Forms.ToolStripStatusLabel plantManagerToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel VPNtoolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel serverManagerToolStripStatusLabel;
        private System.Windows.Forms.ToolStripDropDownButton serverShortcutsDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem vncConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton languageToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem italianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frenchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dutchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deutschToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem russianToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem translatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel updatesToolStripStatusLabel;
        private System.Windows.Forms.Timer autoSave;
        private System.Windows.Forms.Timer vpnStatusTimer;
        private System.Windows.Forms.MenuItem primo_piano;
        private System.Windows.Forms.MenuItem secondo_piano;
        private System.Windows.Forms.MenuItem avanti;
        private System.Windows.Forms.MenuItem indietro;
        private System.Windows.Forms.ImageList icone32X32;
        private System.Windows.Forms.ContextMenu levelMenu1;
        private System.Windows.Forms.ToolStripMenuItem exportProjectBtn;
        private System.Windows.Forms.ToolStripMenuItem btn_optimize_prj;
        private System.Windows.Forms.ToolStripSeparator separatorExport_Project;
        private System.Windows.Forms.ToolStripMenuItem exportServerFile;
        private System.Windows.Forms.ContextMenuStrip mibeRaContextMenuStrip;
        private System.Windows.Forms.ToolStripLabel currentSystemSelectedObjectToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem addItemInSystemTree;
        private System.Windows.Forms.ContextMenuStrip addInterfaceItemsContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip addInterfaceWidgetItemsContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip addDeviceItemsContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip addSystemItemsContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip treeUIMenu;
        private System.Windows.Forms.ToolStripLabel currentInterfaceSelectedObjectToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem addInterfaceObjectsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importEtsObjectsUIMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAsServerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeObjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem copyUImenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteUImenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteUImenuItemNoSuff;
        private System.Windows.Forms.ToolStripMenuItem selectAllObjectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageInterfaceGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageMonitoringGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem arrangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bringToTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bringUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToBottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem bringForwardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendBackwardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bringToFrontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToBackToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem centerHorizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centerVerticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem alignRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignCenterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem alignTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignMiddleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignBottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem spaceHorizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spaceVerticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem gridLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem voiceControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addETSLabelToObjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem posizionaEtichettaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sopraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sottoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sinistraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSuffixMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem translationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTrendLineProductToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kingToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.ComponentModel.BackgroundWorker openBackWork;
        private System.Windows.Forms.Timer autoSaveMess;
        private System.Windows.Forms.ContextMenuStrip systemItemContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem duplicateSystemItemMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem deleteSystemItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arrangeSystemItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bringToTopSystemItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bringUpSystemItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendDownSystemItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToBottomSystemItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportPlantServer;
        private System.Windows.Forms.ToolStripMenuItem ExportForProLineMenuItem;
        private System.Windows.Forms.ToolStripSeparator separatorDeploy_Provisioning;
        private System.Windows.Forms.ToolStripMenuItem exportCloud;
        private System.Windows.Forms.ToolStripSeparator separatorDeploy_Local;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ToolStripDropDownButton exportToolStriptButton;
        private System.Windows.Forms.ToolStripMenuItem exportMultisiteBtn;
        private System.Windows.Forms.ToolStripSeparator separatorExport_Multisite;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton openProjectManagerToolStripSplitButton;
        private System.Windows.Forms.ToolStripButton saveProjectToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton addObjectToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteObjectsToolStriptButton;
        private System.Windows.Forms.ToolStripButton arrangeObjectsToolStripButton;
        private System.Windows.Forms.ToolStripButton undoToolStripButton;
        private System.Windows.Forms.ToolStripButton redoToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripSplitButton pasteToolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem importSiteToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripButton clipboardToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton searchKnxToolStriptButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripDropDownButton deployOrUploadToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem verifyProjectMenuItem;
        private System.Windows.Forms.ToolStripSeparator separatorDeploy_Verify;
        private System.Windows.Forms.ToolStripSeparator separatorDeploy_Cloud;
        private System.Windows.Forms.ToolStripMenuItem provisioningMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportForTrendLineMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripDropDownButton logicToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripButton importEtsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripButton serverManBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripButton translatorToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripDropDownButton userToolStripButton;
        private System.Windows.Forms.ToolStripButton settingsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator undoBottomSeparator;
        private System.Windows.Forms.ToolStripMenuItem undoInfoLabelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator redoBottomSeparator;
        private System.Windows.Forms.ToolStripMenuItem redoInfoLabelToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TitleBar.PulsarTitleBar pulsarTitleBar;
}


}
