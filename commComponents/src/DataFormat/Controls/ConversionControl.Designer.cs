namespace commComponents.DataFormat.Controls
{
    partial class ConversionControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConversionControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelRow = new System.Windows.Forms.Label();
            this.chxTrim = new System.Windows.Forms.CheckBox();
            this.lblDataCleaning = new System.Windows.Forms.Label();
            this.btnDetails = new System.Windows.Forms.Button();
            this.cbxCastTypes = new System.Windows.Forms.ComboBox();
            this.lblCast = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelRow);
            this.panel1.Controls.Add(this.chxTrim);
            this.panel1.Controls.Add(this.lblDataCleaning);
            this.panel1.Controls.Add(this.btnDetails);
            this.panel1.Controls.Add(this.cbxCastTypes);
            this.panel1.Controls.Add(this.lblCast);
            this.panel1.Name = "panel1";
            // 
            // labelRow
            // 
            resources.ApplyResources(this.labelRow, "labelRow");
            this.labelRow.BackColor = System.Drawing.Color.Transparent;
            this.labelRow.Name = "labelRow";
            // 
            // chxTrim
            // 
            resources.ApplyResources(this.chxTrim, "chxTrim");
            this.chxTrim.Name = "chxTrim";
            this.chxTrim.UseVisualStyleBackColor = true;
            // 
            // lblDataCleaning
            // 
            resources.ApplyResources(this.lblDataCleaning, "lblDataCleaning");
            this.lblDataCleaning.Name = "lblDataCleaning";
            // 
            // btnDetails
            // 
            resources.ApplyResources(this.btnDetails, "btnDetails");
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // cbxCastTypes
            // 
            resources.ApplyResources(this.cbxCastTypes, "cbxCastTypes");
            this.cbxCastTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCastTypes.FormattingEnabled = true;
            this.cbxCastTypes.Name = "cbxCastTypes";
            this.cbxCastTypes.SelectedValueChanged += new System.EventHandler(this.cbxCastTypes_SelectedValueChanged);
            // 
            // lblCast
            // 
            resources.ApplyResources(this.lblCast, "lblCast");
            this.lblCast.Name = "lblCast";
            // 
            // ConversionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Name = "ConversionControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chxTrim;
        private System.Windows.Forms.Label lblDataCleaning;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.ComboBox cbxCastTypes;
        private System.Windows.Forms.Label lblCast;
        private System.Windows.Forms.Label labelRow;
    }
}
