namespace commComponents
{
    partial class KnxEditorETS
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxEditorETS));
            this.mainTreeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.knxControlContainerPanel = new System.Windows.Forms.Panel();
            this.buttonLevel1 = new System.Windows.Forms.Button();
            this.flpLevels = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonLevel2 = new System.Windows.Forms.Button();
            this.buttonLevel3 = new System.Windows.Forms.Button();
            this.flpProjects = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonMainProject = new System.Windows.Forms.RadioButton();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.flpLevels.SuspendLayout();
            this.flpProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTreeView
            // 
            this.mainTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTreeView.FullRowSelect = true;
            this.mainTreeView.HideSelection = false;
            this.mainTreeView.ImageIndex = 0;
            this.mainTreeView.ImageList = this.imageList1;
            this.mainTreeView.Indent = 16;
            this.mainTreeView.Location = new System.Drawing.Point(3, 3);
            this.mainTreeView.Name = "mainTreeView";
            this.mainTreeView.SelectedImageIndex = 0;
            this.mainTreeView.Size = new System.Drawing.Size(430, 357);
            this.mainTreeView.TabIndex = 3;
            this.mainTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.mainTreeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ets_blue.png");
            this.imageList1.Images.SetKeyName(1, "ets_green.png");
            this.imageList1.Images.SetKeyName(2, "ets_red.png");
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(116, 20);
            this.tabControl.Location = new System.Drawing.Point(0, 60);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(444, 391);
            this.tabControl.TabIndex = 4;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.mainTreeView);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(436, 363);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "KNX Primary Interface";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // knxControlContainerPanel
            // 
            this.knxControlContainerPanel.BackColor = System.Drawing.SystemColors.Control;
            this.knxControlContainerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.knxControlContainerPanel.Location = new System.Drawing.Point(444, 60);
            this.knxControlContainerPanel.Name = "knxControlContainerPanel";
            this.knxControlContainerPanel.Size = new System.Drawing.Size(290, 391);
            this.knxControlContainerPanel.TabIndex = 5;
            // 
            // buttonLevel1
            // 
            this.buttonLevel1.BackgroundImage = global::commComponents.Properties.Resources.ets_blue;
            this.buttonLevel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonLevel1.FlatAppearance.BorderSize = 0;
            this.buttonLevel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLevel1.Location = new System.Drawing.Point(3, 3);
            this.buttonLevel1.Name = "buttonLevel1";
            this.buttonLevel1.Size = new System.Drawing.Size(28, 28);
            this.buttonLevel1.TabIndex = 0;
            this.buttonLevel1.UseVisualStyleBackColor = true;
            this.buttonLevel1.Click += new System.EventHandler(this.buttonLevel1_Click);
            // 
            // flpLevels
            // 
            this.flpLevels.Controls.Add(this.buttonLevel1);
            this.flpLevels.Controls.Add(this.buttonLevel2);
            this.flpLevels.Controls.Add(this.buttonLevel3);
            this.flpLevels.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpLevels.Location = new System.Drawing.Point(0, 28);
            this.flpLevels.Name = "flpLevels";
            this.flpLevels.Size = new System.Drawing.Size(734, 32);
            this.flpLevels.TabIndex = 0;
            // 
            // buttonLevel2
            // 
            this.buttonLevel2.BackgroundImage = global::commComponents.Properties.Resources.ets_green;
            this.buttonLevel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonLevel2.FlatAppearance.BorderSize = 0;
            this.buttonLevel2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLevel2.Location = new System.Drawing.Point(37, 3);
            this.buttonLevel2.Name = "buttonLevel2";
            this.buttonLevel2.Size = new System.Drawing.Size(28, 28);
            this.buttonLevel2.TabIndex = 1;
            this.buttonLevel2.UseVisualStyleBackColor = true;
            this.buttonLevel2.Click += new System.EventHandler(this.buttonLevel2_Click);
            // 
            // buttonLevel3
            // 
            this.buttonLevel3.BackgroundImage = global::commComponents.Properties.Resources.ets_red;
            this.buttonLevel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonLevel3.FlatAppearance.BorderSize = 0;
            this.buttonLevel3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLevel3.Location = new System.Drawing.Point(71, 3);
            this.buttonLevel3.Name = "buttonLevel3";
            this.buttonLevel3.Size = new System.Drawing.Size(28, 28);
            this.buttonLevel3.TabIndex = 2;
            this.buttonLevel3.UseVisualStyleBackColor = true;
            this.buttonLevel3.Click += new System.EventHandler(this.buttonLevel3_Click);
            // 
            // flpProjects
            // 
            this.flpProjects.Controls.Add(this.buttonMainProject);
            this.flpProjects.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpProjects.Location = new System.Drawing.Point(0, 0);
            this.flpProjects.Name = "flpProjects";
            this.flpProjects.Size = new System.Drawing.Size(734, 28);
            this.flpProjects.TabIndex = 6;
            this.flpProjects.Visible = false;
            // 
            // buttonMainProject
            // 
            this.buttonMainProject.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonMainProject.AutoSize = true;
            this.buttonMainProject.Checked = true;
            this.buttonMainProject.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.buttonMainProject.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.buttonMainProject.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.buttonMainProject.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.buttonMainProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMainProject.Location = new System.Drawing.Point(3, 3);
            this.buttonMainProject.Name = "buttonMainProject";
            this.buttonMainProject.Size = new System.Drawing.Size(92, 28);
            this.buttonMainProject.TabIndex = 1;
            this.buttonMainProject.TabStop = true;
            this.buttonMainProject.Text = "Main project";
            this.buttonMainProject.UseVisualStyleBackColor = true;
            this.buttonMainProject.CheckedChanged += new System.EventHandler(this.buttonMainProject_CheckedChanged);
            this.buttonMainProject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonProject_MouseClick);
            // 
            // KnxEditorETS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(734, 451);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.knxControlContainerPanel);
            this.Controls.Add(this.flpLevels);
            this.Controls.Add(this.flpProjects);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 490);
            this.Name = "KnxEditorETS";
            this.Text = "ETS";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KnxEditorETS_FormClosed);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.flpLevels.ResumeLayout(false);
            this.flpProjects.ResumeLayout(false);
            this.flpProjects.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView mainTreeView;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel knxControlContainerPanel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button buttonLevel1;
        private System.Windows.Forms.FlowLayoutPanel flpLevels;
        private System.Windows.Forms.Button buttonLevel3;
        private System.Windows.Forms.Button buttonLevel2;
        private System.Windows.Forms.FlowLayoutPanel flpProjects;
        private System.Windows.Forms.RadioButton buttonMainProject;
    }
}
