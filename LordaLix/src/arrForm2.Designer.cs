namespace LordaLix {
    partial class arrForm2 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LordaLix.arrForm2));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bringToFrontBtn = new System.Windows.Forms.ToolStripButton();
            this.sendToBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bringForward = new System.Windows.Forms.ToolStripButton();
            this.sendBackward = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.centerHor = new System.Windows.Forms.ToolStripButton();
            this.centerVer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.alignLeft = new System.Windows.Forms.ToolStripButton();
            this.alignCenter = new System.Windows.Forms.ToolStripButton();
            this.alignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.alignTop = new System.Windows.Forms.ToolStripButton();
            this.alignMiddle = new System.Windows.Forms.ToolStripButton();
            this.alignBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.disposeHor = new System.Windows.Forms.ToolStripButton();
            this.disposeVer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.disposeGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bringToFrontBtn,
            this.sendToBack,
            this.toolStripSeparator1,
            this.bringForward,
            this.sendBackward});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // bringToFrontBtn
            // 
            this.bringToFrontBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bringToFrontBtn, "bringToFrontBtn");
            this.bringToFrontBtn.Name = "bringToFrontBtn";
            this.bringToFrontBtn.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.bringToFrontBtn.Click += new System.EventHandler(this.bringToFrontBtn_Click);
            // 
            // sendToBack
            // 
            this.sendToBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.sendToBack, "sendToBack");
            this.sendToBack.Name = "sendToBack";
            this.sendToBack.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.sendToBack.Click += new System.EventHandler(this.bringToBack_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // bringForward
            // 
            this.bringForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bringForward, "bringForward");
            this.bringForward.Name = "bringForward";
            this.bringForward.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.bringForward.Click += new System.EventHandler(this.bringForward_Click);
            // 
            // sendBackward
            // 
            this.sendBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.sendBackward, "sendBackward");
            this.sendBackward.Name = "sendBackward";
            this.sendBackward.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.sendBackward.Click += new System.EventHandler(this.bringBackward_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.CanOverflow = false;
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.centerHor,
            this.centerVer,
            this.toolStripSeparator2,
            this.alignLeft,
            this.alignCenter,
            this.alignRight,
            this.toolStripSeparator4,
            this.alignTop,
            this.alignMiddle,
            this.alignBottom,
            this.toolStripSeparator3,
            this.disposeHor,
            this.disposeVer,
            this.toolStripSeparator5,
            this.disposeGrid});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // centerHor
            // 
            this.centerHor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.centerHor, "centerHor");
            this.centerHor.Name = "centerHor";
            this.centerHor.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.centerHor.Click += new System.EventHandler(this.centerHor_Click);
            // 
            // centerVer
            // 
            this.centerVer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.centerVer, "centerVer");
            this.centerVer.Name = "centerVer";
            this.centerVer.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.centerVer.Click += new System.EventHandler(this.centerVer_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // alignLeft
            // 
            this.alignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.alignLeft, "alignLeft");
            this.alignLeft.Name = "alignLeft";
            this.alignLeft.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.alignLeft.Click += new System.EventHandler(this.alignLeft_Click);
            // 
            // alignCenter
            // 
            this.alignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.alignCenter, "alignCenter");
            this.alignCenter.Name = "alignCenter";
            this.alignCenter.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.alignCenter.Click += new System.EventHandler(this.alignCenter_Click);
            // 
            // alignRight
            // 
            this.alignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.alignRight, "alignRight");
            this.alignRight.Name = "alignRight";
            this.alignRight.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.alignRight.Click += new System.EventHandler(this.alignRight_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // alignTop
            // 
            this.alignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.alignTop, "alignTop");
            this.alignTop.Name = "alignTop";
            this.alignTop.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.alignTop.Click += new System.EventHandler(this.alignTop_Click);
            // 
            // alignMiddle
            // 
            this.alignMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.alignMiddle, "alignMiddle");
            this.alignMiddle.Name = "alignMiddle";
            this.alignMiddle.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.alignMiddle.Click += new System.EventHandler(this.alignMiddle_Click);
            // 
            // alignBottom
            // 
            this.alignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.alignBottom, "alignBottom");
            this.alignBottom.Name = "alignBottom";
            this.alignBottom.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.alignBottom.Click += new System.EventHandler(this.alignBottom_Click);
            //
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // disposeHor
            // 
            this.disposeHor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.disposeHor, "disposeHor");
            this.disposeHor.Name = "disposeHor";
            this.disposeHor.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.disposeHor.Click += new System.EventHandler(this.disposeHor_Click);
            // 
            // disposeVer
            // 
            this.disposeVer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.disposeVer, "disposeVer");
            this.disposeVer.Name = "disposeVer";
            this.disposeVer.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.disposeVer.Click += new System.EventHandler(this.disposeVer_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // disposeGrid
            // 
            this.disposeGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.disposeGrid.Image = global::LordaLix.Properties.Resources._16px_grid_layout;
            resources.ApplyResources(this.disposeGrid, "disposeGrid");
            this.disposeGrid.Name = "disposeGrid";
            this.disposeGrid.Click += new System.EventHandler(this.disposeGrid_Click);
            // 
            // arrForm2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "arrForm2";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.arrForm2_Activated);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bringToFrontBtn;
        private System.Windows.Forms.ToolStripButton sendToBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton bringForward;
        private System.Windows.Forms.ToolStripButton sendBackward;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton disposeHor;
        private System.Windows.Forms.ToolStripButton disposeVer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton alignLeft;
        private System.Windows.Forms.ToolStripButton alignCenter;
        private System.Windows.Forms.ToolStripButton alignRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton alignBottom;
        private System.Windows.Forms.ToolStripButton alignMiddle;
        private System.Windows.Forms.ToolStripButton alignTop;
        private System.Windows.Forms.ToolStripButton centerVer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton centerHor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton disposeGrid;
    }
}
