namespace sysComponents.Hue
{
    partial class HueForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button scanButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.TreeView hueTreeView;
        private System.Windows.Forms.Button register_btn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem readBridgeProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem createNewGroup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem turnOnAllLights;
        private System.Windows.Forms.ToolStripMenuItem turnOffAllLights;
        private System.Windows.Forms.ToolStripMenuItem colorLoopAllLights;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button savePropBtn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLight;
        private System.Windows.Forms.ToolStripMenuItem turnOnLight;
        private System.Windows.Forms.ToolStripMenuItem turnOffLight;
        private System.Windows.Forms.ToolStripMenuItem sendAlertToLight;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGroup;
        private System.Windows.Forms.ToolStripMenuItem deleteGroup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem turnOnGroup;
        private System.Windows.Forms.ToolStripMenuItem turnOffGroup;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HueForm));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.hueTreeView = new System.Windows.Forms.TreeView();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.scanButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.register_btn = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.readBridgeProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.createNewGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.turnOnAllLights = new System.Windows.Forms.ToolStripMenuItem();
			this.turnOffAllLights = new System.Windows.Forms.ToolStripMenuItem();
			this.colorLoopAllLights = new System.Windows.Forms.ToolStripMenuItem();
			this.savePropBtn = new System.Windows.Forms.Button();
			this.contextMenuStripLight = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.turnOnLight = new System.Windows.Forms.ToolStripMenuItem();
			this.turnOffLight = new System.Windows.Forms.ToolStripMenuItem();
			this.sendAlertToLight = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.turnOnGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.turnOffGroup = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.contextMenuStripLight.SuspendLayout();
			this.contextMenuStripGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.Controls.Add(this.hueTreeView);
			// 
			// splitContainer1.Panel2
			// 
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.Controls.Add(this.propertyGrid1);
			// 
			// hueTreeView
			// 
			resources.ApplyResources(this.hueTreeView, "hueTreeView");
			this.hueTreeView.HideSelection = false;
			this.hueTreeView.Name = "hueTreeView";
			this.hueTreeView.ShowNodeToolTips = true;
			this.hueTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.hueTreeView_AfterSelect);
			this.hueTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.hueTreeView_NodeMouseClick);
			this.hueTreeView.DoubleClick += new System.EventHandler(this.hueTreeView_DoubleClick);
			// 
			// propertyGrid1
			// 
			resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.propertyGrid1.ToolbarVisible = false;
			// 
			// scanButton
			// 
			resources.ApplyResources(this.scanButton, "scanButton");
			this.scanButton.Name = "scanButton";
			this.scanButton.UseVisualStyleBackColor = true;
			this.scanButton.Click += new System.EventHandler(this.scanButton_Click);
			// 
			// addButton
			// 
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Name = "addButton";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// register_btn
			// 
			resources.ApplyResources(this.register_btn, "register_btn");
			this.register_btn.Name = "register_btn";
			this.register_btn.UseVisualStyleBackColor = true;
			this.register_btn.Click += new System.EventHandler(this.register_btn_Click);
			// 
			// contextMenuStrip1
			// 
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readBridgeProperties,
            this.toolStripSeparator1,
            this.createNewGroup,
            this.toolStripSeparator2,
            this.turnOnAllLights,
            this.turnOffAllLights,
            this.colorLoopAllLights});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
			// 
			// readBridgeProperties
			// 
			resources.ApplyResources(this.readBridgeProperties, "readBridgeProperties");
			this.readBridgeProperties.Name = "readBridgeProperties";
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// createNewGroup
			// 
			resources.ApplyResources(this.createNewGroup, "createNewGroup");
			this.createNewGroup.Name = "createNewGroup";
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// turnOnAllLights
			// 
			resources.ApplyResources(this.turnOnAllLights, "turnOnAllLights");
			this.turnOnAllLights.Name = "turnOnAllLights";
			// 
			// turnOffAllLights
			// 
			resources.ApplyResources(this.turnOffAllLights, "turnOffAllLights");
			this.turnOffAllLights.Name = "turnOffAllLights";
			// 
			// colorLoopAllLights
			// 
			resources.ApplyResources(this.colorLoopAllLights, "colorLoopAllLights");
			this.colorLoopAllLights.Name = "colorLoopAllLights";
			// 
			// savePropBtn
			// 
			resources.ApplyResources(this.savePropBtn, "savePropBtn");
			this.savePropBtn.Name = "savePropBtn";
			this.savePropBtn.UseVisualStyleBackColor = true;
			this.savePropBtn.Click += new System.EventHandler(this.savePropBtn_Click);
			// 
			// contextMenuStripLight
			// 
			resources.ApplyResources(this.contextMenuStripLight, "contextMenuStripLight");
			this.contextMenuStripLight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.turnOnLight,
            this.turnOffLight,
            this.sendAlertToLight});
			this.contextMenuStripLight.Name = "contextMenuStripLight";
			this.contextMenuStripLight.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripLight_ItemClicked);
			// 
			// turnOnLight
			// 
			resources.ApplyResources(this.turnOnLight, "turnOnLight");
			this.turnOnLight.Name = "turnOnLight";
			// 
			// turnOffLight
			// 
			resources.ApplyResources(this.turnOffLight, "turnOffLight");
			this.turnOffLight.Name = "turnOffLight";
			// 
			// sendAlertToLight
			// 
			resources.ApplyResources(this.sendAlertToLight, "sendAlertToLight");
			this.sendAlertToLight.Name = "sendAlertToLight";
			// 
			// contextMenuStripGroup
			// 
			resources.ApplyResources(this.contextMenuStripGroup, "contextMenuStripGroup");
			this.contextMenuStripGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteGroup,
            this.toolStripSeparator3,
            this.turnOnGroup,
            this.turnOffGroup});
			this.contextMenuStripGroup.Name = "contextMenuStripGroup";
			this.contextMenuStripGroup.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripGroup_ItemClicked);
			// 
			// deleteGroup
			// 
			resources.ApplyResources(this.deleteGroup, "deleteGroup");
			this.deleteGroup.Name = "deleteGroup";
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// turnOnGroup
			// 
			resources.ApplyResources(this.turnOnGroup, "turnOnGroup");
			this.turnOnGroup.Name = "turnOnGroup";
			// 
			// turnOffGroup
			// 
			resources.ApplyResources(this.turnOffGroup, "turnOffGroup");
			this.turnOffGroup.Name = "turnOffGroup";
			// 
			// HueForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.savePropBtn);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.register_btn);
			this.Controls.Add(this.scanButton);
			this.Controls.Add(this.addButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HueForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HueForm_FormClosing);
			this.Load += new System.EventHandler(this.HueForm_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.contextMenuStripLight.ResumeLayout(false);
			this.contextMenuStripGroup.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
