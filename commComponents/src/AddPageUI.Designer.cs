namespace commComponents
{
    partial class AddPageUI
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonCreatePageFinal;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxNewPageName;
        private System.Windows.Forms.Label labelNewPage;
        private System.Windows.Forms.Label labelFunctions;
        private System.Windows.Forms.ComboBox comboBoxFunctions;
        private System.Windows.Forms.Label labelMainText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddPageUI));
            this.buttonCreatePageFinal = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxNewPageName = new System.Windows.Forms.TextBox();
            this.labelNewPage = new System.Windows.Forms.Label();
            this.labelFunctions = new System.Windows.Forms.Label();
            this.comboBoxFunctions = new System.Windows.Forms.ComboBox();
            this.labelMainText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCreatePageFinal
            // 
            resources.ApplyResources(this.buttonCreatePageFinal, "buttonCreatePageFinal");
            this.buttonCreatePageFinal.Name = "buttonCreatePageFinal";
            this.buttonCreatePageFinal.UseVisualStyleBackColor = true;
            this.buttonCreatePageFinal.Click += new System.EventHandler(this.buttonCreatePageFinal_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxNewPageName
            // 
            resources.ApplyResources(this.textBoxNewPageName, "textBoxNewPageName");
            this.textBoxNewPageName.Name = "textBoxNewPageName";
            // 
            // labelNewPage
            // 
            resources.ApplyResources(this.labelNewPage, "labelNewPage");
            this.labelNewPage.Name = "labelNewPage";
            // 
            // labelFunctions
            // 
            resources.ApplyResources(this.labelFunctions, "labelFunctions");
            this.labelFunctions.Name = "labelFunctions";
            // 
            // comboBoxFunctions
            // 
            this.comboBoxFunctions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFunctions.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxFunctions, "comboBoxFunctions");
            this.comboBoxFunctions.Name = "comboBoxFunctions";
            // 
            // labelMainText
            // 
            resources.ApplyResources(this.labelMainText, "labelMainText");
            this.labelMainText.Name = "labelMainText";
            // 
            // AddPageUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelMainText);
            this.Controls.Add(this.labelFunctions);
            this.Controls.Add(this.comboBoxFunctions);
            this.Controls.Add(this.buttonCreatePageFinal);
            this.Controls.Add(this.textBoxNewPageName);
            this.Controls.Add(this.labelNewPage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddPageUI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
