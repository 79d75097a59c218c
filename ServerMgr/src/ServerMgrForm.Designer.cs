namespace ServerMgr
{
    partial class ServerMgrForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerMgrForm));
            this.serversTreeView = new System.Windows.Forms.TreeView();
            this.openBrowserBtn = new System.Windows.Forms.Button();
            this.fwUpdateBtn = new System.Windows.Forms.Button();
            this.changeNetBtn = new System.Windows.Forms.Button();
            this.searchBtn = new System.Windows.Forms.Button();
            this.subnetBtn = new System.Windows.Forms.Button();
            this.checkUpdatesBtn = new System.Windows.Forms.Button();
            this.init_Server = new System.Windows.Forms.Button();
            this.rdpButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.picUpdateIcon = new System.Windows.Forms.PictureBox();
            this.lblUpdateNotice = new System.Windows.Forms.Label();
            this.btnDownloadUpdate = new System.Windows.Forms.Button();
            this.btnDismissNotice = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panel5 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panelProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateIcon)).BeginInit();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // serversTreeView
            // 
            resources.ApplyResources(this.serversTreeView, "serversTreeView");
            this.serversTreeView.HideSelection = false;
            this.serversTreeView.Name = "serversTreeView";
            this.serversTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.serversTreeView_AfterSelect);
            // 
            // openBrowserBtn
            // 
            this.openBrowserBtn.Image = global::ServerMgr.Properties.Resources.website;
            resources.ApplyResources(this.openBrowserBtn, "openBrowserBtn");
            this.openBrowserBtn.Name = "openBrowserBtn";
            this.openBrowserBtn.UseVisualStyleBackColor = true;
            this.openBrowserBtn.Click += new System.EventHandler(this.openBrowserBtn_Click);
            // 
            // fwUpdateBtn
            // 
            resources.ApplyResources(this.fwUpdateBtn, "fwUpdateBtn");
            this.fwUpdateBtn.Image = global::ServerMgr.Properties.Resources.firmware;
            this.fwUpdateBtn.Name = "fwUpdateBtn";
            this.fwUpdateBtn.UseVisualStyleBackColor = true;
            this.fwUpdateBtn.Click += new System.EventHandler(this.fwUpdateBtn_Click);
            // 
            // changeNetBtn
            // 
            this.changeNetBtn.Image = global::ServerMgr.Properties.Resources.network;
            resources.ApplyResources(this.changeNetBtn, "changeNetBtn");
            this.changeNetBtn.Name = "changeNetBtn";
            this.changeNetBtn.UseVisualStyleBackColor = true;
            this.changeNetBtn.Click += new System.EventHandler(this.changeNetBtn_Click);
            // 
            // searchBtn
            // 
            this.searchBtn.Image = global::ServerMgr.Properties.Resources.search_icon;
            resources.ApplyResources(this.searchBtn, "searchBtn");
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.UseVisualStyleBackColor = true;
            this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
            // 
            // subnetBtn
            // 
            this.subnetBtn.Image = global::ServerMgr.Properties.Resources.add_custom_server;
            resources.ApplyResources(this.subnetBtn, "subnetBtn");
            this.subnetBtn.Name = "subnetBtn";
            this.subnetBtn.UseVisualStyleBackColor = true;
            this.subnetBtn.Click += new System.EventHandler(this.subnetBtn_Click);
            // 
            // checkUpdatesBtn
            // 
            this.checkUpdatesBtn.Image = global::ServerMgr.Properties.Resources.firmware;
            resources.ApplyResources(this.checkUpdatesBtn, "checkUpdatesBtn");
            this.checkUpdatesBtn.Name = "checkUpdatesBtn";
            this.checkUpdatesBtn.UseVisualStyleBackColor = true;
            this.checkUpdatesBtn.Click += new System.EventHandler(this.checkUpdatesBtn_Click);
            // 
            // init_Server
            // 
            resources.ApplyResources(this.init_Server, "init_Server");
            this.init_Server.Image = global::ServerMgr.Properties.Resources.firmware;
            this.init_Server.Name = "init_Server";
            this.init_Server.UseVisualStyleBackColor = true;
            this.init_Server.Click += new System.EventHandler(this.init_Server_Click);
            // 
            // rdpButton
            // 
            resources.ApplyResources(this.rdpButton, "rdpButton");
            this.rdpButton.Name = "rdpButton";
            this.rdpButton.UseVisualStyleBackColor = true;
            this.rdpButton.Click += new System.EventHandler(this.rdpButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.openBrowserBtn);
            this.flowLayoutPanel1.Controls.Add(this.changeNetBtn);
            this.flowLayoutPanel1.Controls.Add(this.fwUpdateBtn);
            this.flowLayoutPanel1.Controls.Add(this.init_Server);
            this.flowLayoutPanel1.Controls.Add(this.rdpButton);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.serversTreeView);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.flowLayoutPanel2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.searchBtn);
            this.flowLayoutPanel2.Controls.Add(this.subnetBtn);
            this.flowLayoutPanel2.Controls.Add(this.checkUpdatesBtn);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // panelProgress
            // 
            this.panelProgress.Controls.Add(this.picUpdateIcon);
            this.panelProgress.Controls.Add(this.lblUpdateNotice);
            this.panelProgress.Controls.Add(this.btnDownloadUpdate);
            this.panelProgress.Controls.Add(this.btnDismissNotice);
            this.panelProgress.Controls.Add(this.label1);
            this.panelProgress.Controls.Add(this.progressBar);
            resources.ApplyResources(this.panelProgress, "panelProgress");
            this.panelProgress.Name = "panelProgress";
            // 
            // picUpdateIcon
            // 
            this.picUpdateIcon.Image = global::ServerMgr.Properties.Resources.firmware;
            resources.ApplyResources(this.picUpdateIcon, "picUpdateIcon");
            this.picUpdateIcon.Name = "picUpdateIcon";
            this.picUpdateIcon.TabStop = false;
            // 
            // lblUpdateNotice
            // 
            resources.ApplyResources(this.lblUpdateNotice, "lblUpdateNotice");
            this.lblUpdateNotice.AutoEllipsis = true;
            this.lblUpdateNotice.Name = "lblUpdateNotice";
            // 
            // btnDownloadUpdate
            // 
            resources.ApplyResources(this.btnDownloadUpdate, "btnDownloadUpdate");
            this.btnDownloadUpdate.Name = "btnDownloadUpdate";
            this.btnDownloadUpdate.UseVisualStyleBackColor = true;
            this.btnDownloadUpdate.Click += new System.EventHandler(this.btnDownloadUpdate_Click);
            // 
            // btnDismissNotice
            // 
            resources.ApplyResources(this.btnDismissNotice, "btnDismissNotice");
            this.btnDismissNotice.Name = "btnDismissNotice";
            this.btnDismissNotice.UseVisualStyleBackColor = true;
            this.btnDismissNotice.Click += new System.EventHandler(this.btnDismissNotice_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // ServerMgrForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panelProgress);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServerMgrForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServerMgrForm_FormClosing);
            this.Shown += new System.EventHandler(this.ServerMgrForm_Shown);
            this.VisibleChanged += new System.EventHandler(this.ServerMgrForm_VisibleChanged);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panelProgress.ResumeLayout(false);
            this.panelProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateIcon)).EndInit();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button searchBtn;
        private System.Windows.Forms.Button subnetBtn;
        private System.Windows.Forms.Button checkUpdatesBtn;
        private System.Windows.Forms.Button changeNetBtn;
        private System.Windows.Forms.Button fwUpdateBtn;
        public System.Windows.Forms.TreeView serversTreeView;
        private System.Windows.Forms.Button openBrowserBtn;
        private System.Windows.Forms.Button init_Server;
        private System.Windows.Forms.Button rdpButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel panelProgress;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picUpdateIcon;
        private System.Windows.Forms.Label lblUpdateNotice;
        private System.Windows.Forms.Button btnDownloadUpdate;
        private System.Windows.Forms.Button btnDismissNotice;
        private System.Windows.Forms.Panel panel1;
    }
}
