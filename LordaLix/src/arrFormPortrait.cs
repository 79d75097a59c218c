/*
 * Floating tool window with four buttons, each forwarding one layering call to the Form1 given at
 * construction: setObjTopMost, setObjTop, setObjBottom or setObjBottomMost. InitializeComponent
 * wires every click and the Activated handler; button layout and text come from resources.
 */
using System;
using System.Windows.Forms;

namespace LordaLix {
    /// <summary>
    /// Tool window whose four buttons pass layering commands to Form1.
    /// </summary>
    public class ArrFormPortrait : Form {
        Form1 mainForm;
        private System.ComponentModel.IContainer components;
        private Button UpMostBtn;
        private Button UpBtn;
        private Button DownBtn;
        private Button DownMostBtn;

        /// <summary>
        /// Designer constructor. mainForm stays null, so the buttons need the Form1 overload.
        /// </summary>
        public ArrFormPortrait() {
            InitializeComponent();
        }

        public ArrFormPortrait(Form1 f) {
            // InitializeComponent runs before mainForm is assigned, but no click can arrive until
            // the form is shown.
            InitializeComponent();
            mainForm = f;
        }

        private void UpMostBtn_Click(object sender, EventArgs e) {
            mainForm.setObjTopMost();
        }

        private void UpBtn_Click(object sender, EventArgs e) {
            mainForm.setObjTop();
        }

        private void DownBtn_Click(object sender, EventArgs e) {
            mainForm.setObjBottom();
        }

        private void DownMostBtn_Click(object sender, EventArgs e) {
            mainForm.setObjBottomMost();
        }

        /// <summary>
        /// On activation by a left click, clicks the ToolStrip item under the cursor. Any other
        /// child under the cursor, or none, is ignored.
        /// </summary>
        private void ArrFormPortrait_Activated(object sender, EventArgs e) {
            //get a toolstrip
            System.Drawing.Point point = this.PointToClient(Control.MousePosition);
            // GetChildAtPoint only returns direct children of the form, and it expects form client
            // coordinates.
            Control childControl = this.GetChildAtPoint(point);

            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left && childControl != null && childControl is ToolStrip) {
                // get Mouse Position relative to the Childcontrol
                System.Drawing.Point pointInControl = childControl.PointToClient(Control.MousePosition);
                // GetItemAt needs coordinates relative to the ToolStrip, hence the second
                // PointToClient.
                ToolStripItem result = ((ToolStrip)childControl).GetItemAt(pointInControl);

                if(result != null) {
                    result.PerformClick();
                }
            }
        }
        /// <summary>
        /// The components container is released only when disposing is true; base.Dispose runs in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each ApplyResources call loads the named control's position, size and text from the
        /// resource file, so those values do not appear here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArrFormPortrait));
            this.UpMostBtn = new System.Windows.Forms.Button();
            this.UpBtn = new System.Windows.Forms.Button();
            this.DownBtn = new System.Windows.Forms.Button();
            this.DownMostBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // UpMostBtn
            // 
            resources.ApplyResources(this.UpMostBtn, "UpMostBtn");
            this.UpMostBtn.Name = "UpMostBtn";
            this.UpMostBtn.UseVisualStyleBackColor = true;
            this.UpMostBtn.Click += new System.EventHandler(this.UpMostBtn_Click);
            // 
            // UpBtn
            // 
            resources.ApplyResources(this.UpBtn, "UpBtn");
            this.UpBtn.Name = "UpBtn";
            this.UpBtn.UseVisualStyleBackColor = true;
            this.UpBtn.Click += new System.EventHandler(this.UpBtn_Click);
            // 
            // DownBtn
            // 
            resources.ApplyResources(this.DownBtn, "DownBtn");
            this.DownBtn.Name = "DownBtn";
            this.DownBtn.UseVisualStyleBackColor = true;
            this.DownBtn.Click += new System.EventHandler(this.DownBtn_Click);
            // 
            // DownMostBtn
            // 
            resources.ApplyResources(this.DownMostBtn, "DownMostBtn");
            this.DownMostBtn.Name = "DownMostBtn";
            this.DownMostBtn.UseVisualStyleBackColor = true;
            this.DownMostBtn.Click += new System.EventHandler(this.DownMostBtn_Click);
            // 
            // ArrFormPortrait
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.DownMostBtn);
            this.Controls.Add(this.DownBtn);
            this.Controls.Add(this.UpBtn);
            this.Controls.Add(this.UpMostBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ArrFormPortrait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.ArrFormPortrait_Activated);
            this.ResumeLayout(false);

        }
    }
}
