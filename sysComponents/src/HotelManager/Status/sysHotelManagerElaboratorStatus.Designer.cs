namespace sysComponents.HotelManager.Status
{
    partial class sysHotelManagerElaboratorStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sysHotelManagerElaboratorStatus));
            this.labelFormTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listBoxThermostats = new System.Windows.Forms.ListBox();
            this.listBoxShutters = new System.Windows.Forms.ListBox();
            this.listBoxLights = new System.Windows.Forms.ListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.labelListBoxLight = new System.Windows.Forms.Label();
            this.labelShutters = new System.Windows.Forms.Label();
            this.labelThermostats = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFormTitle
            // 
            resources.ApplyResources(this.labelFormTitle, "labelFormTitle");
            this.labelFormTitle.Name = "labelFormTitle";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.listBoxThermostats, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.listBoxShutters, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.listBoxLights, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // listBoxThermostats
            // 
            resources.ApplyResources(this.listBoxThermostats, "listBoxThermostats");
            this.listBoxThermostats.FormattingEnabled = true;
            this.listBoxThermostats.Name = "listBoxThermostats";
            // 
            // listBoxShutters
            // 
            resources.ApplyResources(this.listBoxShutters, "listBoxShutters");
            this.listBoxShutters.FormattingEnabled = true;
            this.listBoxShutters.Name = "listBoxShutters";
            // 
            // listBoxLights
            // 
            resources.ApplyResources(this.listBoxLights, "listBoxLights");
            this.listBoxLights.FormattingEnabled = true;
            this.listBoxLights.Name = "listBoxLights";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelListBoxLight
            // 
            resources.ApplyResources(this.labelListBoxLight, "labelListBoxLight");
            this.labelListBoxLight.Name = "labelListBoxLight";
            // 
            // labelShutters
            // 
            resources.ApplyResources(this.labelShutters, "labelShutters");
            this.labelShutters.Name = "labelShutters";
            // 
            // labelThermostats
            // 
            resources.ApplyResources(this.labelThermostats, "labelThermostats");
            this.labelThermostats.Name = "labelThermostats";
            // 
            // sysHotelManagerElaboratorStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelThermostats);
            this.Controls.Add(this.labelShutters);
            this.Controls.Add(this.labelListBoxLight);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.labelFormTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "sysHotelManagerElaboratorStatus";
            this.Load += new System.EventHandler(this.sysHotelManagerElaboratorStatus_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelFormTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListBox listBoxLights;
        private System.Windows.Forms.ListBox listBoxThermostats;
        private System.Windows.Forms.ListBox listBoxShutters;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label labelListBoxLight;
        private System.Windows.Forms.Label labelShutters;
        private System.Windows.Forms.Label labelThermostats;
    }
}
