using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

using Microsoft.Win32;
using Ionic.Zip;
using LordaLix.Properties;
using System.Security.Cryptography;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Control texts and layout come from resources; layout resumes only after all wiring.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new PanelExt();
            this.Flash = new IForcePlayer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.interface_tab = new System.Windows.Forms.TabPage();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.treeViewIcons = new System.Windows.Forms.ImageList(this.components);
            this.system_tab = new System.Windows.Forms.TabPage();
            this.treeViewSystem = new System.Windows.Forms.TreeView();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.autoSave = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.primo_piano = new System.Windows.Forms.MenuItem();
            this.secondo_piano = new System.Windows.Forms.MenuItem();
            this.avanti = new System.Windows.Forms.MenuItem();
            this.indietro = new System.Windows.Forms.MenuItem();
            this.icone32X32 = new System.Windows.Forms.ImageList(this.components);
            this.levelMenu1 = new System.Windows.Forms.ContextMenu();
            this.m_statusBar = new System.Windows.Forms.StatusBar();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.exportMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportProjectBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_optimize_prj = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportServerFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportTouchScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAndroid = new System.Windows.Forms.ToolStripMenuItem();
            this.treeSysMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sysMenuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.addMenu2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sysLevel0Add = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.treeUIMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSelectedObj = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.addUImenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyUImenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteUImenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllObjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendBackwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.alignRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.alignTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignMiddleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.spaceHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spaceVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.addETSLabelToObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTextLabelWithObjectNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openBackWork = new System.ComponentModel.BackgroundWorker();
            this.langBackWork = new System.ComponentModel.BackgroundWorker();
            this.autoSaveMess = new System.Windows.Forms.Timer(this.components);
            this.sysNodeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.duplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportPlantServer = new System.Windows.Forms.ToolStripMenuItem();
            this.exportForIOS = new System.Windows.Forms.ToolStripMenuItem();
            this.exportForAndroid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.exportCloud = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.newBtn = new System.Windows.Forms.ToolStripButton();
            this.exportBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.openBtn = new System.Windows.Forms.ToolStripButton();
            this.saveBtn = new System.Windows.Forms.ToolStripButton();
            this.closeBtn = new System.Windows.Forms.ToolStripButton();
            this.renameBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.addBtn = new System.Windows.Forms.ToolStripButton();
            this.delObjBtn = new System.Windows.Forms.ToolStripButton();
            this.moveBtn = new System.Windows.Forms.ToolStripButton();
            this.arrBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.undoBtn = new System.Windows.Forms.ToolStripButton();
            this.redoBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.copyBtn = new System.Windows.Forms.ToolStripButton();
            this.pasteBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.searchBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.testBtn = new System.Windows.Forms.ToolStripButton();
            this.demoBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.serverManBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.help_btn = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Flash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.interface_tab.SuspendLayout();
            this.system_tab.SuspendLayout();
            this.exportMenu.SuspendLayout();
            this.treeSysMenu.SuspendLayout();
            this.treeUIMenu.SuspendLayout();
            this.sysNodeMenu.SuspendLayout();
            this.downloadMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);

            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Flash);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel1_Scroll);
            // 
            // Flash
            // 
            resources.ApplyResources(this.Flash, "Flash");
            this.Flash.Name = "Flash";
            this.Flash.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Flash.OcxState")));
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.propertyGrid1);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.interface_tab);
            this.tabControl1.Controls.Add(this.system_tab);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // interface_tab
            // 
            this.interface_tab.Controls.Add(this.treeView1);
            resources.ApplyResources(this.interface_tab, "interface_tab");
            this.interface_tab.Name = "interface_tab";
            this.interface_tab.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.treeViewIcons;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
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
            // system_tab
            // 
            this.system_tab.Controls.Add(this.treeViewSystem);
            resources.ApplyResources(this.system_tab, "system_tab");
            this.system_tab.Name = "system_tab";
            this.system_tab.UseVisualStyleBackColor = true;
            // 
            // treeViewSystem
            // 
            this.treeViewSystem.AllowDrop = true;
            this.treeViewSystem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.treeViewSystem, "treeViewSystem");
            this.treeViewSystem.ImageList = this.treeViewIcons;
            this.treeViewSystem.Name = "treeViewSystem";
            this.treeViewSystem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSystem_AfterSelect);
            this.treeViewSystem.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewSystem_NodeMouseClick);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGrid1.SelectedObjectsChanged += new System.EventHandler(this.propertyGrid1_SelectedObjectsChanged);
            // 
            // autoSave
            // 
            this.autoSave.Interval = 30000;
            this.autoSave.Tick += new System.EventHandler(this.timer1_Tick);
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
            // m_statusBar
            // 
            resources.ApplyResources(this.m_statusBar, "m_statusBar");
            this.m_statusBar.Name = "m_statusBar";
            this.m_statusBar.ShowPanels = true;
            this.m_statusBar.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.m_statusBar_PanelClick);
            // 
            // exportMenu
            // 
            resources.ApplyResources(this.exportMenu, "exportMenu");
            this.exportMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportProjectBtn,
            this.btn_optimize_prj,
            this.menuItem1,
            this.exportServerFile,
            this.menuItem2,
            this.exportTouchScreen,
            this.exportAndroid});
            this.exportMenu.Name = "exportMenu";
            // 
            // exportProjectBtn
            // 
            this.exportProjectBtn.Image = Resources._16px_project;
            resources.ApplyResources(this.exportProjectBtn, "exportProjectBtn");
            this.exportProjectBtn.Name = "exportProjectBtn";
            this.exportProjectBtn.Click += new System.EventHandler(this.exportProjectBtn_Click);
            // 
            // btn_optimize_prj
            // 
            this.btn_optimize_prj.Image = Resources._16px_optimise_project;
            this.btn_optimize_prj.Name = "btn_optimize_prj";
            resources.ApplyResources(this.btn_optimize_prj, "btn_optimize_prj");
            this.btn_optimize_prj.Click += new System.EventHandler(this.btn_optimize_prj_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Name = "menuItem1";
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // exportServerFile
            // 
            this.exportServerFile.Image = Resources._16px_export_fileforserver;
            resources.ApplyResources(this.exportServerFile, "exportServerFile");
            this.exportServerFile.Name = "exportServerFile";
            this.exportServerFile.Click += new System.EventHandler(this.exportServerFile_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // exportTouchScreen
            // 
            this.exportTouchScreen.Image = Resources._16px_export_touchscreen;
            resources.ApplyResources(this.exportTouchScreen, "exportTouchScreen");
            this.exportTouchScreen.Name = "exportTouchScreen";
            this.exportTouchScreen.Click += new System.EventHandler(this.exportTouch_Click);
            // 
            // exportAndroid
            // 
            this.exportAndroid.Image = Resources._16px_upload_android;
            this.exportAndroid.Name = "exportAndroid";
            resources.ApplyResources(this.exportAndroid, "exportAndroid");
            this.exportAndroid.Click += new System.EventHandler(this.exportAndroid_Click);
            // 
            // treeSysMenu
            // 
            resources.ApplyResources(this.treeSysMenu, "treeSysMenu");
            this.treeSysMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sysMenuAdd});
            this.treeSysMenu.Name = "treeSysMenu";
            // 
            // sysMenuAdd
            // 
            this.sysMenuAdd.Name = "sysMenuAdd";
            resources.ApplyResources(this.sysMenuAdd, "sysMenuAdd");
            this.sysMenuAdd.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.sysMenuAdd_DropDownItemClicked);
            this.sysMenuAdd.Click += new System.EventHandler(this.sysMenuAdd_Click);
            // 
            // addMenu2
            // 
            resources.ApplyResources(this.addMenu2, "addMenu2");
            this.addMenu2.Name = "addMenu2";
            this.addMenu2.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addMenu2_ItemClicked);
            // 
            // sysLevel0Add
            // 
            resources.ApplyResources(this.sysLevel0Add, "sysLevel0Add");
            this.sysLevel0Add.Name = "sysLevel0Add";
            // 
            // treeUIMenu
            // 
            this.treeUIMenu.ImageList = this.treeViewIcons;
            this.treeUIMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSelectedObj,
            this.toolStripSeparator7,
            this.addUImenuItem,
            this.removeObjectToolStripMenuItem,
            this.toolStripSeparator2,
            this.copyUImenuItem,
            this.pasteUImenuItem,
            this.selectAllObjectsToolStripMenuItem,
            this.arrangeToolStripMenuItem,
            this.toolStripSeparator3,
            this.addETSLabelToObjectToolStripMenuItem,
            this.addTextLabelWithObjectNameToolStripMenuItem});
            resources.ApplyResources(this.treeUIMenu, "treeUIMenu");
            this.treeUIMenu.Name = "treeUIMenu";
            // 
            // toolStripSelectedObj
            // 
            this.toolStripSelectedObj.Name = "toolStripSelectedObj";
            resources.ApplyResources(this.toolStripSelectedObj, "toolStripSelectedObj");
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // addUImenuItem
            // 
            this.addUImenuItem.Image = global::LordaLix.Properties.Resources.add;
            this.addUImenuItem.Name = "addUImenuItem";
            resources.ApplyResources(this.addUImenuItem, "addUImenuItem");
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
            // pasteUImenuItem
            // 
            this.pasteUImenuItem.Image = global::LordaLix.Properties.Resources.paste;
            this.pasteUImenuItem.Name = "pasteUImenuItem";
            resources.ApplyResources(this.pasteUImenuItem, "pasteUImenuItem");
            this.pasteUImenuItem.Click += new System.EventHandler(this.pasteUImenuItem_Click);
            // 
            // selectAllObjectsToolStripMenuItem
            // 
            this.selectAllObjectsToolStripMenuItem.Image = global::LordaLix.Properties.Resources.selectall;
            this.selectAllObjectsToolStripMenuItem.Name = "selectAllObjectsToolStripMenuItem";
            resources.ApplyResources(this.selectAllObjectsToolStripMenuItem, "selectAllObjectsToolStripMenuItem");
            this.selectAllObjectsToolStripMenuItem.Click += new System.EventHandler(this.selectAllObjectsToolStripMenuItem_Click);
            // 
            // arrangeToolStripMenuItem
            // 
            this.arrangeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bringForwardToolStripMenuItem,
            this.sendBackwardToolStripMenuItem,
            this.bringToFrontToolStripMenuItem,
            this.sendToBackToolStripMenuItem,
            this.toolStripSeparator6,
            this.alignRightToolStripMenuItem,
            this.alignCenterToolStripMenuItem,
            this.alignLeftToolStripMenuItem,
            this.toolStripSeparator4,
            this.alignTopToolStripMenuItem,
            this.alignMiddleToolStripMenuItem,
            this.alignBottomToolStripMenuItem,
            this.toolStripSeparator5,
            this.spaceHorizontalToolStripMenuItem,
            this.spaceVerticalToolStripMenuItem});
            this.arrangeToolStripMenuItem.Image = global::LordaLix.Properties.Resources.arrange1;
            this.arrangeToolStripMenuItem.Name = "arrangeToolStripMenuItem";
            resources.ApplyResources(this.arrangeToolStripMenuItem, "arrangeToolStripMenuItem");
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
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // addETSLabelToObjectToolStripMenuItem
            // 
            this.addETSLabelToObjectToolStripMenuItem.Image = global::LordaLix.Properties.Resources.ets_blue;
            this.addETSLabelToObjectToolStripMenuItem.Name = "addETSLabelToObjectToolStripMenuItem";
            resources.ApplyResources(this.addETSLabelToObjectToolStripMenuItem, "addETSLabelToObjectToolStripMenuItem");
            this.addETSLabelToObjectToolStripMenuItem.Click += new System.EventHandler(this.addETSLabelToObjectToolStripMenuItem_Click);
            // 
            // addTextLabelWithObjectNameToolStripMenuItem
            // 
            this.addTextLabelWithObjectNameToolStripMenuItem.Image = global::LordaLix.Properties.Resources.text;
            this.addTextLabelWithObjectNameToolStripMenuItem.Name = "addTextLabelWithObjectNameToolStripMenuItem";
            resources.ApplyResources(this.addTextLabelWithObjectNameToolStripMenuItem, "addTextLabelWithObjectNameToolStripMenuItem");
            this.addTextLabelWithObjectNameToolStripMenuItem.Click += new System.EventHandler(this.addTextLabelWithObjectNameToolStripMenuItem_Click);
            // 
            // openBackWork
            // 
            this.openBackWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.openBackWork_DoWork);
            this.openBackWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.openBackWork_RunWorkerCompleted);
            // 
            // langBackWork
            // 
            this.langBackWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.langBackWork_DoWork);
            this.langBackWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.langBackWork_RunWorkerCompleted);
            // 
            // autoSaveMess
            // 
            this.autoSaveMess.Interval = 5000;
            this.autoSaveMess.Tick += new System.EventHandler(this.autoSaveMess_Tick);
            // 
            // sysNodeMenu
            // 
            resources.ApplyResources(this.sysNodeMenu, "sysNodeMenu");
            this.sysNodeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duplicate,
            this.toolStripSeparator1,
            this.deleteObjectToolStripMenuItem});
            this.sysNodeMenu.Name = "treeSysMenu";
            // 
            // duplicate
            // 
            this.duplicate.Image = global::LordaLix.Properties.Resources.copy;
            this.duplicate.Name = "duplicate";
            resources.ApplyResources(this.duplicate, "duplicate");
            this.duplicate.Click += new System.EventHandler(this.duplicate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // deleteObjectToolStripMenuItem
            // 
            this.deleteObjectToolStripMenuItem.Image = global::LordaLix.Properties.Resources.remove;
            this.deleteObjectToolStripMenuItem.Name = "deleteObjectToolStripMenuItem";
            resources.ApplyResources(this.deleteObjectToolStripMenuItem, "deleteObjectToolStripMenuItem");
            this.deleteObjectToolStripMenuItem.Click += new System.EventHandler(this.deleteObjectToolStripMenuItem_Click);
            // 
            // downloadMenu
            // 
            resources.ApplyResources(this.downloadMenu, "downloadMenu");
            this.downloadMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportPlantServer,
            this.exportForIOS,
            this.exportForAndroid,
            this.toolStripSeparator14,
            this.exportCloud,
            this.toolStripSeparator15,
            this.helpToolStripMenuItem});
            this.downloadMenu.Name = "downloadMenu";
            // 
            // exportPlantServer
            // 
            this.exportPlantServer.Image = Resources._16px_upload_project;
            this.exportPlantServer.Name = "exportPlantServer";
            resources.ApplyResources(this.exportPlantServer, "exportPlantServer");
            this.exportPlantServer.Click += new System.EventHandler(this.exportPlantServer_Click);
            // 
            // exportForIOS
            // 
            this.exportForIOS.Image = global::LordaLix.Properties.Resources.apps;
            this.exportForIOS.Name = "exportForIOS";
            resources.ApplyResources(this.exportForIOS, "exportForIOS");
            this.exportForIOS.Click += new System.EventHandler(this.exportForIOS_Click);
            // 
            // exportForAndroid
            // 
            this.exportForAndroid.Image = global::LordaLix.Properties.Resources.android;
            this.exportForAndroid.Name = "exportForAndroid";
            resources.ApplyResources(this.exportForAndroid, "exportForAndroid");
            this.exportForAndroid.Click += new System.EventHandler(this.exportForAndroid_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // exportCloud
            // 
            this.exportCloud.Image = global::LordaLix.Properties.Resources._16px_upload_cloud;
            this.exportCloud.Name = "exportCloud";
            resources.ApplyResources(this.exportCloud, "exportCloud");
            this.exportCloud.Click += new System.EventHandler(this.exportCloud_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // newBtn
            // 
            resources.ApplyResources(this.newBtn, "newBtn");
            this.newBtn.MergeIndex = 0;
            this.newBtn.Name = "newBtn";
            this.newBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // exportBtn
            // 
            resources.ApplyResources(this.exportBtn, "exportBtn");
            this.exportBtn.MergeIndex = 7;
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newBtn,
            this.openBtn,
            this.saveBtn,
            this.closeBtn,
            this.renameBtn,
            this.toolStripSeparator12,
            this.addBtn,
            this.delObjBtn,
            this.moveBtn,
            this.arrBtn,
            this.toolStripSeparator9,
            this.undoBtn,
            this.redoBtn,
            this.toolStripSeparator8,
            this.copyBtn,
            this.pasteBtn,
            this.toolStripSeparator11,
            this.searchBtn,
            this.toolStripSeparator10,
            this.testBtn,
            this.demoBtn,
            this.exportBtn,
            this.toolStripSeparator13,
            this.serverManBtn,
            this.toolStripSeparator16,
            this.help_btn});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            this.toolStrip1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.toolStrip1_MouseClick);
            // 
            // openBtn
            // 
            resources.ApplyResources(this.openBtn, "openBtn");
            this.openBtn.MergeIndex = 1;
            this.openBtn.Name = "openBtn";
            this.openBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // saveBtn
            // 
            resources.ApplyResources(this.saveBtn, "saveBtn");
            this.saveBtn.MergeIndex = 2;
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // closeBtn
            // 
            resources.ApplyResources(this.closeBtn, "closeBtn");
            this.closeBtn.MergeIndex = 10;
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // renameBtn
            // 
            resources.ApplyResources(this.renameBtn, "renameBtn");
            this.renameBtn.MergeIndex = 17;
            this.renameBtn.Name = "renameBtn";
            this.renameBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // addBtn
            // 
            resources.ApplyResources(this.addBtn, "addBtn");
            this.addBtn.MergeIndex = 9;
            this.addBtn.Name = "addBtn";
            this.addBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // delObjBtn
            // 
            resources.ApplyResources(this.delObjBtn, "delObjBtn");
            this.delObjBtn.MergeIndex = 4;
            this.delObjBtn.Name = "delObjBtn";
            this.delObjBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // moveBtn
            // 
            resources.ApplyResources(this.moveBtn, "moveBtn");
            this.moveBtn.CheckOnClick = true;
            this.moveBtn.MergeIndex = 3;
            this.moveBtn.Name = "moveBtn";
            this.moveBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // arrBtn
            // 
            resources.ApplyResources(this.arrBtn, "arrBtn");
            this.arrBtn.MergeIndex = 8;
            this.arrBtn.Name = "arrBtn";
            this.arrBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // undoBtn
            // 
            resources.ApplyResources(this.undoBtn, "undoBtn");
            this.undoBtn.MergeIndex = 22;
            this.undoBtn.Name = "undoBtn";
            this.undoBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // redoBtn
            // 
            resources.ApplyResources(this.redoBtn, "redoBtn");
            this.redoBtn.MergeIndex = 23;
            this.redoBtn.Name = "redoBtn";
            this.redoBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // copyBtn
            // 
            resources.ApplyResources(this.copyBtn, "copyBtn");
            this.copyBtn.MergeIndex = 12;
            this.copyBtn.Name = "copyBtn";
            this.copyBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // pasteBtn
            // 
            resources.ApplyResources(this.pasteBtn, "pasteBtn");
            this.pasteBtn.MergeIndex = 11;
            this.pasteBtn.Name = "pasteBtn";
            this.pasteBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // searchBtn
            // 
            resources.ApplyResources(this.searchBtn, "searchBtn");
            this.searchBtn.MergeIndex = 19;
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // testBtn
            // 
            this.testBtn.AutoToolTip = false;
            this.testBtn.Image = Resources.publish;
            resources.ApplyResources(this.testBtn, "testBtn");
            this.testBtn.MergeIndex = 20;
            this.testBtn.Name = "testBtn";
            this.testBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // demoBtn
            // 
            resources.ApplyResources(this.demoBtn, "demoBtn");
            this.demoBtn.MergeIndex = 16;
            this.demoBtn.Name = "demoBtn";
            this.demoBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // serverManBtn
            // 
            resources.ApplyResources(this.serverManBtn, "serverManBtn");
            this.serverManBtn.MergeIndex = 16;
            this.serverManBtn.Name = "serverManBtn";
            this.serverManBtn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.serverManBtn.Click += new System.EventHandler(this.serverManBtn_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // help_btn
            // 
            resources.ApplyResources(this.help_btn, "help_btn");
            this.help_btn.Name = "help_btn";
            this.help_btn.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.help_btn.Click += new System.EventHandler(this.help_btn_Click);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.m_statusBar);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "Form1";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Click += new System.EventHandler(this.Form1_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseMove);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Flash)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.interface_tab.ResumeLayout(false);
            this.system_tab.ResumeLayout(false);
            this.exportMenu.ResumeLayout(false);
            this.treeSysMenu.ResumeLayout(false);
            this.treeUIMenu.ResumeLayout(false);
            this.sysNodeMenu.ResumeLayout(false);
            this.downloadMenu.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
