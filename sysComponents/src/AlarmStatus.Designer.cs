namespace sysComponents
{
	/// <summary>
	/// Description of AlarmStatus.
	/// </summary>
	public partial class AlarmStatus
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
				
		/// <summary>Disposes resources used by the form.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmStatus));
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkedListBoxEnabledDrivers = new System.Windows.Forms.CheckedListBox();
            this.listBoxAlarmsType = new System.Windows.Forms.ListBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonApply);
            this.panel1.Name = "panel1";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.checkedListBoxEnabledDrivers);
            this.panel2.Controls.Add(this.listBoxAlarmsType);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Name = "panel2";
            // 
            // checkedListBoxEnabledDrivers
            // 
            resources.ApplyResources(this.checkedListBoxEnabledDrivers, "checkedListBoxEnabledDrivers");
            this.checkedListBoxEnabledDrivers.CheckOnClick = true;
            this.checkedListBoxEnabledDrivers.FormattingEnabled = true;
            this.checkedListBoxEnabledDrivers.Name = "checkedListBoxEnabledDrivers";
            this.checkedListBoxEnabledDrivers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // listBoxAlarmsType
            // 
            resources.ApplyResources(this.listBoxAlarmsType, "listBoxAlarmsType");
            this.listBoxAlarmsType.FormattingEnabled = true;
            this.listBoxAlarmsType.Name = "listBoxAlarmsType";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.checkBoxAll);
            this.panel4.Name = "panel4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxAll
            // 
            resources.ApplyResources(this.checkBoxAll, "checkBoxAll");
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // AlarmStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmStatus";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.AlarmStatus_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

		}
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ListBox listBoxAlarmsType;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.CheckedListBox checkedListBoxEnabledDrivers;
        private System.Windows.Forms.Label label1;
    }
}
