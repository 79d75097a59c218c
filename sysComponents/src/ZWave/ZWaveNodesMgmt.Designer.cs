namespace sysComponents.ZWave
{
    partial class ZWaveNodesMgmt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sysComponents.ZWave.ZWaveNodesMgmt));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.statusLabel = new System.Windows.Forms.ToolStripLabel();
            this.saveNodeBtn = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuCommandInstances = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.turnOn = new System.Windows.Forms.ToolStripMenuItem();
            this.turnOff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.setDimmValue = new System.Windows.Forms.ToolStripMenuItem();
            this.dimmValueText = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuController = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.showRoutingTableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.healNetworkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.softResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoryResetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeReadBtn = new System.Windows.Forms.Button();
            this.closeWithoutSavingBtn = new System.Windows.Forms.Button();
            this.contextMenuNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rediscoverNode = new System.Windows.Forms.ToolStripMenuItem();
            this.removeNodeFromController = new System.Windows.Forms.ToolStripMenuItem();
            this.pingNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartNeighborDiscoveryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.databaseUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuCommandInstances.SuspendLayout();
            this.contextMenuController.SuspendLayout();
            this.contextMenuNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(12, 30);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.propertyGrid);
            this.splitContainer1.Size = new System.Drawing.Size(584, 321);
            this.splitContainer1.SplitterDistance = 291;
            this.splitContainer1.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(291, 321);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "controller");
            this.imageList.Images.SetKeyName(1, "node_ko");
            this.imageList.Images.SetKeyName(2, "node_ok");
            this.imageList.Images.SetKeyName(3, "switch");
            this.imageList.Images.SetKeyName(4, "sensor");
            this.imageList.Images.SetKeyName(5, "meter");
            this.imageList.Images.SetKeyName(6, "node_not_updated");
            this.imageList.Images.SetKeyName(7, "roller");
            this.imageList.Images.SetKeyName(8, "thermostat");
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGrid.Size = new System.Drawing.Size(289, 321);
            this.propertyGrid.TabIndex = 1;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            this.propertyGrid.SelectedObjectsChanged += new System.EventHandler(this.propertyGrid_SelectedObjectsChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(539, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Properties:";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Nodes:";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripProgressBar1,
            this.toolStripSeparator1,
            this.statusLabel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 411);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(608, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLabel1.Image = sysComponents.Properties.Resources.no;
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(25, 22);
            this.toolStripLabel1.Text = "toolStripLabel1";
            this.toolStripLabel1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Margin = new System.Windows.Forms.Padding(1, 5, 10, 5);
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 15);
            this.toolStripProgressBar1.Click += new System.EventHandler(this.toolStripProgressBar1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // saveNodeBtn
            // 
            this.saveNodeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveNodeBtn.Location = new System.Drawing.Point(350, 359);
            this.saveNodeBtn.Name = "saveNodeBtn";
            this.saveNodeBtn.Size = new System.Drawing.Size(120, 42);
            this.saveNodeBtn.TabIndex = 6;
            this.saveNodeBtn.Text = "Save Nodes to controller";
            this.saveNodeBtn.UseVisualStyleBackColor = true;
            this.saveNodeBtn.Click += new System.EventHandler(this.saveNodes_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenuCommandInstances
            // 
            this.contextMenuCommandInstances.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.turnOn,
            this.turnOff,
            this.toolStripSeparator2,
            this.setDimmValue,
            this.dimmValueText,
            this.toolStripSeparator3});
            this.contextMenuCommandInstances.Name = "contextMenuCommandInstances";
            this.contextMenuCommandInstances.Size = new System.Drawing.Size(169, 107);
            // 
            // turnOn
            // 
            this.turnOn.Name = "turnOn";
            this.turnOn.Size = new System.Drawing.Size(168, 22);
            this.turnOn.Text = "Turn On";
            this.turnOn.Click += new System.EventHandler(this.turnOn_Click);
            // 
            // turnOff
            // 
            this.turnOff.Name = "turnOff";
            this.turnOff.Size = new System.Drawing.Size(168, 22);
            this.turnOff.Text = "Turn Off";
            this.turnOff.Click += new System.EventHandler(this.turnOff_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(165, 6);
            // 
            // setDimmValue
            // 
            this.setDimmValue.Name = "setDimmValue";
            this.setDimmValue.Size = new System.Drawing.Size(168, 22);
            this.setDimmValue.Text = "Set Dimmer Value";
            this.setDimmValue.Click += new System.EventHandler(this.setDimmValue_Click);
            // 
            // dimmValueText
            // 
            this.dimmValueText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dimmValueText.Name = "dimmValueText";
            this.dimmValueText.Size = new System.Drawing.Size(100, 23);
            this.dimmValueText.Text = "0";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(165, 6);
            // 
            // contextMenuController
            // 
            this.contextMenuController.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNodeToolStripMenuItem,
            this.removeNodeToolStripMenuItem,
            this.checkNetworkToolStripMenuItem,
            this.toolStripSeparator5,
            this.showRoutingTableMenuItem,
            this.healNetworkMenuItem,
            this.toolStripSeparator4,
            this.softResetToolStripMenuItem,
            this.factoryResetMenuItem,
            this.toolStripSeparator6,
            this.databaseUpdateMenuItem});
            this.contextMenuController.Name = "contextMenuController";
            this.contextMenuController.Size = new System.Drawing.Size(199, 220);
            // 
            // addNodeToolStripMenuItem
            // 
            this.addNodeToolStripMenuItem.Name = "addNodeToolStripMenuItem";
            this.addNodeToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.addNodeToolStripMenuItem.Text = "Start node acquisition";
            this.addNodeToolStripMenuItem.Click += new System.EventHandler(this.addNodeToolStripMenuItem_Click);
            // 
            // removeNodeToolStripMenuItem
            // 
            this.removeNodeToolStripMenuItem.Name = "removeNodeToolStripMenuItem";
            this.removeNodeToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.removeNodeToolStripMenuItem.Text = "Start node esclusion";
            this.removeNodeToolStripMenuItem.Click += new System.EventHandler(this.removeNodeToolStripMenuItem_Click);
            // 
            // checkNetworkToolStripMenuItem
            // 
            this.checkNetworkToolStripMenuItem.Name = "checkNetworkToolStripMenuItem";
            this.checkNetworkToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.checkNetworkToolStripMenuItem.Text = "Restart nodes discovery";
            this.checkNetworkToolStripMenuItem.Click += new System.EventHandler(this.checkNetworkToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(195, 6);
            // 
            // showRoutingTableMenuItem
            // 
            this.showRoutingTableMenuItem.Name = "showRoutingTableMenuItem";
            this.showRoutingTableMenuItem.Size = new System.Drawing.Size(198, 22);
            this.showRoutingTableMenuItem.Text = "Show routing table";
            this.showRoutingTableMenuItem.Click += new System.EventHandler(this.showRoutingTableMenuItem_Click);
            // 
            // healNetworkMenuItem
            // 
            this.healNetworkMenuItem.Name = "healNetworkMenuItem";
            this.healNetworkMenuItem.Size = new System.Drawing.Size(198, 22);
            this.healNetworkMenuItem.Text = "Start network healing";
            this.healNetworkMenuItem.Click += new System.EventHandler(this.healNetworkMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(195, 6);
            // 
            // softResetToolStripMenuItem
            // 
            this.softResetToolStripMenuItem.Name = "softResetToolStripMenuItem";
            this.softResetToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.softResetToolStripMenuItem.Text = "Controller soft-reset";
            this.softResetToolStripMenuItem.Click += new System.EventHandler(this.softResetToolStripMenuItem_Click);
            // 
            // factoryResetMenuItem
            // 
            this.factoryResetMenuItem.Name = "factoryResetMenuItem";
            this.factoryResetMenuItem.Size = new System.Drawing.Size(198, 22);
            this.factoryResetMenuItem.Text = "Controller factory reset";
            this.factoryResetMenuItem.Click += new System.EventHandler(this.factoryResetMenuItem_Click);
            // 
            // nodeReadBtn
            // 
            this.nodeReadBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nodeReadBtn.Location = new System.Drawing.Point(12, 357);
            this.nodeReadBtn.Name = "nodeReadBtn";
            this.nodeReadBtn.Size = new System.Drawing.Size(120, 42);
            this.nodeReadBtn.TabIndex = 8;
            this.nodeReadBtn.Text = "Read Nodes from controller";
            this.nodeReadBtn.UseVisualStyleBackColor = true;
            this.nodeReadBtn.Click += new System.EventHandler(this.nodeReadBtn_Click);
            // 
            // closeWithoutSavingBtn
            // 
            this.closeWithoutSavingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeWithoutSavingBtn.Location = new System.Drawing.Point(476, 359);
            this.closeWithoutSavingBtn.Name = "closeWithoutSavingBtn";
            this.closeWithoutSavingBtn.Size = new System.Drawing.Size(120, 42);
            this.closeWithoutSavingBtn.TabIndex = 9;
            this.closeWithoutSavingBtn.Text = "Close without saving";
            this.closeWithoutSavingBtn.UseVisualStyleBackColor = true;
            this.closeWithoutSavingBtn.Click += new System.EventHandler(this.closeWithoutSavingBtn_Click);
            // 
            // contextMenuNode
            // 
            this.contextMenuNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rediscoverNode,
            this.removeNodeFromController,
            this.pingNodeToolStripMenuItem,
            this.restartNeighborDiscoveryToolStripMenuItem});
            this.contextMenuNode.Name = "contextMenuController";
            this.contextMenuNode.Size = new System.Drawing.Size(196, 92);
            // 
            // rediscoverNode
            // 
            this.rediscoverNode.Name = "rediscoverNode";
            this.rediscoverNode.Size = new System.Drawing.Size(195, 22);
            this.rediscoverNode.Text = "Rediscover single node";
            this.rediscoverNode.Click += new System.EventHandler(this.rediscoverNode_Click);
            // 
            // removeNodeFromController
            // 
            this.removeNodeFromController.Name = "removeNodeFromController";
            this.removeNodeFromController.Size = new System.Drawing.Size(195, 22);
            this.removeNodeFromController.Text = "Remove node if failed";
            this.removeNodeFromController.Click += new System.EventHandler(this.removeNodeFromController_Click);
            // 
            // pingNodeToolStripMenuItem
            // 
            this.pingNodeToolStripMenuItem.Name = "pingNodeToolStripMenuItem";
            this.pingNodeToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.pingNodeToolStripMenuItem.Text = "Ping node";
            this.pingNodeToolStripMenuItem.Click += new System.EventHandler(this.pingNodeToolStripMenuItem_Click);
            // 
            // restartNeighborDiscoveryToolStripMenuItem
            // 
            this.restartNeighborDiscoveryToolStripMenuItem.Name = "restartNeighborDiscoveryToolStripMenuItem";
            this.restartNeighborDiscoveryToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.restartNeighborDiscoveryToolStripMenuItem.Text = "Discover neighbors";
            this.restartNeighborDiscoveryToolStripMenuItem.Click += new System.EventHandler(this.restartNeighborDiscoveryToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(195, 6);
            // 
            // databaseUpdateMenuItem
            // 
            this.databaseUpdateMenuItem.Name = "databaseUpdateMenuItem";
            this.databaseUpdateMenuItem.Size = new System.Drawing.Size(198, 22);
            this.databaseUpdateMenuItem.Text = "Check database update";
            this.databaseUpdateMenuItem.Click += new System.EventHandler(this.databaseUpdateMenuItem_Click);
            // 
            // ZWaveNodesMgmt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(608, 436);
            this.ControlBox = false;
            this.Controls.Add(this.closeWithoutSavingBtn);
            this.Controls.Add(this.nodeReadBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.saveNodeBtn);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ZWaveNodesMgmt";
            this.Text = "ZWave Nodes Manager";
            this.Shown += new System.EventHandler(this.ZWaveNodesMgmt_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuCommandInstances.ResumeLayout(false);
            this.contextMenuCommandInstances.PerformLayout();
            this.contextMenuController.ResumeLayout(false);
            this.contextMenuNode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel statusLabel;
        private System.Windows.Forms.Button saveNodeBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuCommandInstances;
        private System.Windows.Forms.ToolStripMenuItem turnOn;
        private System.Windows.Forms.ToolStripMenuItem turnOff;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem setDimmValue;
        private System.Windows.Forms.ToolStripTextBox dimmValueText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ContextMenuStrip contextMenuController;
        private System.Windows.Forms.Button nodeReadBtn;
        private System.Windows.Forms.Button closeWithoutSavingBtn;
        private System.Windows.Forms.ToolStripMenuItem addNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem softResetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem factoryResetMenuItem;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripMenuItem checkNetworkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem healNetworkMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuNode;
        private System.Windows.Forms.ToolStripMenuItem rediscoverNode;
        private System.Windows.Forms.ToolStripMenuItem removeNodeFromController;
        private System.Windows.Forms.ToolStripMenuItem pingNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restartNeighborDiscoveryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem showRoutingTableMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem databaseUpdateMenuItem;
    }
}
