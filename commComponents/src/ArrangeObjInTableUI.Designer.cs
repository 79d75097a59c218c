namespace commComponents
{
    partial class ArrangeObjInTableUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArrangeObjInTableUI));
            this.buttonOk = new System.Windows.Forms.Button();
            this.textBoxNRows = new System.Windows.Forms.TextBox();
            this.textBoxNCol = new System.Windows.Forms.TextBox();
            this.textBoxRowsSpace = new System.Windows.Forms.TextBox();
            this.textBoxColSpace = new System.Windows.Forms.TextBox();
            this.labelNRows = new System.Windows.Forms.Label();
            this.labelNCol = new System.Windows.Forms.Label();
            this.labelRowsSpace = new System.Windows.Forms.Label();
            this.labelColSpace = new System.Windows.Forms.Label();
            this.labelNselElem = new System.Windows.Forms.Label();
            this.labelAdvice = new System.Windows.Forms.Label();
            this.buttonAdvice = new System.Windows.Forms.Button();
            this.checkBoxPortraitOrder = new System.Windows.Forms.CheckBox();
            this.checkBoxFillPage = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxNRows
            // 
            resources.ApplyResources(this.textBoxNRows, "textBoxNRows");
            this.textBoxNRows.Name = "textBoxNRows";
            // 
            // textBoxNCol
            // 
            resources.ApplyResources(this.textBoxNCol, "textBoxNCol");
            this.textBoxNCol.Name = "textBoxNCol";
            // 
            // textBoxRowsSpace
            // 
            resources.ApplyResources(this.textBoxRowsSpace, "textBoxRowsSpace");
            this.textBoxRowsSpace.Name = "textBoxRowsSpace";
            // 
            // textBoxColSpace
            // 
            resources.ApplyResources(this.textBoxColSpace, "textBoxColSpace");
            this.textBoxColSpace.Name = "textBoxColSpace";
            // 
            // labelNRows
            // 
            resources.ApplyResources(this.labelNRows, "labelNRows");
            this.labelNRows.Name = "labelNRows";
            // 
            // labelNCol
            // 
            resources.ApplyResources(this.labelNCol, "labelNCol");
            this.labelNCol.Name = "labelNCol";
            // 
            // labelRowsSpace
            // 
            resources.ApplyResources(this.labelRowsSpace, "labelRowsSpace");
            this.labelRowsSpace.Name = "labelRowsSpace";
            // 
            // labelColSpace
            // 
            resources.ApplyResources(this.labelColSpace, "labelColSpace");
            this.labelColSpace.Name = "labelColSpace";
            // 
            // labelNselElem
            // 
            resources.ApplyResources(this.labelNselElem, "labelNselElem");
            this.labelNselElem.Name = "labelNselElem";
            // 
            // labelAdvice
            // 
            resources.ApplyResources(this.labelAdvice, "labelAdvice");
            this.labelAdvice.Name = "labelAdvice";
            // 
            // buttonAdvice
            // 
            resources.ApplyResources(this.buttonAdvice, "buttonAdvice");
            this.buttonAdvice.Name = "buttonAdvice";
            this.buttonAdvice.UseVisualStyleBackColor = true;
            this.buttonAdvice.Click += new System.EventHandler(this.buttonAdvice_Click);
            // 
            // checkBoxPortraitOrder
            // 
            resources.ApplyResources(this.checkBoxPortraitOrder, "checkBoxPortraitOrder");
            this.checkBoxPortraitOrder.Name = "checkBoxPortraitOrder";
            this.checkBoxPortraitOrder.UseVisualStyleBackColor = true;
            // 
            // checkBoxFillPage
            // 
            resources.ApplyResources(this.checkBoxFillPage, "checkBoxFillPage");
            this.checkBoxFillPage.Name = "checkBoxFillPage";
            this.checkBoxFillPage.UseVisualStyleBackColor = true;
            this.checkBoxFillPage.CheckedChanged += new System.EventHandler(this.checkBoxFillPage_CheckedChanged);
            // 
            // ArrangeObjInTableUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxFillPage);
            this.Controls.Add(this.checkBoxPortraitOrder);
            this.Controls.Add(this.buttonAdvice);
            this.Controls.Add(this.labelAdvice);
            this.Controls.Add(this.labelNselElem);
            this.Controls.Add(this.labelColSpace);
            this.Controls.Add(this.labelRowsSpace);
            this.Controls.Add(this.labelNCol);
            this.Controls.Add(this.labelNRows);
            this.Controls.Add(this.textBoxColSpace);
            this.Controls.Add(this.textBoxRowsSpace);
            this.Controls.Add(this.textBoxNCol);
            this.Controls.Add(this.textBoxNRows);
            this.Controls.Add(this.buttonOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArrangeObjInTableUI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.TextBox textBoxNRows;
        private System.Windows.Forms.TextBox textBoxNCol;
        private System.Windows.Forms.TextBox textBoxRowsSpace;
        private System.Windows.Forms.TextBox textBoxColSpace;
        private System.Windows.Forms.Label labelNRows;
        private System.Windows.Forms.Label labelNCol;
        private System.Windows.Forms.Label labelRowsSpace;
        private System.Windows.Forms.Label labelColSpace;
        private System.Windows.Forms.Label labelNselElem;
        private System.Windows.Forms.Label labelAdvice;
        private System.Windows.Forms.Button buttonAdvice;
        private System.Windows.Forms.CheckBox checkBoxPortraitOrder;
        private System.Windows.Forms.CheckBox checkBoxFillPage;
    }
}
