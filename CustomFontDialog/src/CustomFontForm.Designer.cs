namespace CustomFontDialog
{
    partial class CustomFontForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFontForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.plStyle = new System.Windows.Forms.Panel();
            this.lstStyle = new CustomFontDialog.StyleList();
            this.plStyleTitle = new System.Windows.Forms.Panel();
            this.lblStyle = new System.Windows.Forms.Label();
            this.gbEffects = new System.Windows.Forms.GroupBox();
            this.chbUnderline = new System.Windows.Forms.CheckBox();
            this.chbStrikeout = new System.Windows.Forms.CheckBox();
            this.plButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.plFamily = new System.Windows.Forms.Panel();
            this.lstFamily = new CustomFontDialog.FamilyList();
            this.plFamilyTitle = new System.Windows.Forms.Panel();
            this.lblFamily = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel tbPanel = new System.Windows.Forms.TableLayoutPanel();
            tbPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.plStyle.SuspendLayout();
            this.plStyleTitle.SuspendLayout();
            this.gbEffects.SuspendLayout();
            this.plButtons.SuspendLayout();
            this.plFamily.SuspendLayout();
            this.plFamilyTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbPanel
            // 
            resources.ApplyResources(tbPanel, "tbPanel");
            tbPanel.Controls.Add(this.panel1, 1, 0);
            tbPanel.Controls.Add(this.plFamily, 0, 0);
            tbPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            tbPanel.Name = "tbPanel";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.plStyle);
            this.panel1.Controls.Add(this.gbEffects);
            this.panel1.Controls.Add(this.plButtons);
            this.panel1.Name = "panel1";
            // 
            // plStyle
            // 
            resources.ApplyResources(this.plStyle, "plStyle");
            this.plStyle.Controls.Add(this.lstStyle);
            this.plStyle.Controls.Add(this.plStyleTitle);
            this.plStyle.Name = "plStyle";
            // 
            // lstStyle
            // 
            resources.ApplyResources(this.lstStyle, "lstStyle");
            this.lstStyle.Name = "lstStyle";
            this.lstStyle.SelectedStyle = null;
            this.lstStyle.TabStop = false;
            // 
            // plStyleTitle
            // 
            resources.ApplyResources(this.plStyleTitle, "plStyleTitle");
            this.plStyleTitle.Controls.Add(this.lblStyle);
            this.plStyleTitle.Name = "plStyleTitle";
            // 
            // lblStyle
            // 
            resources.ApplyResources(this.lblStyle, "lblStyle");
            this.lblStyle.Name = "lblStyle";
            // 
            // gbEffects
            // 
            resources.ApplyResources(this.gbEffects, "gbEffects");
            this.gbEffects.Controls.Add(this.chbUnderline);
            this.gbEffects.Controls.Add(this.chbStrikeout);
            this.gbEffects.Name = "gbEffects";
            this.gbEffects.TabStop = false;
            // 
            // chbUnderline
            // 
            resources.ApplyResources(this.chbUnderline, "chbUnderline");
            this.chbUnderline.Name = "chbUnderline";
            this.chbUnderline.UseVisualStyleBackColor = true;
            // 
            // chbStrikeout
            // 
            resources.ApplyResources(this.chbStrikeout, "chbStrikeout");
            this.chbStrikeout.Name = "chbStrikeout";
            this.chbStrikeout.UseVisualStyleBackColor = true;
            // 
            // plButtons
            // 
            resources.ApplyResources(this.plButtons, "plButtons");
            this.plButtons.Controls.Add(this.btnCancel);
            this.plButtons.Controls.Add(this.btnOK);
            this.plButtons.Name = "plButtons";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // plFamily
            // 
            resources.ApplyResources(this.plFamily, "plFamily");
            this.plFamily.Controls.Add(this.lstFamily);
            this.plFamily.Controls.Add(this.plFamilyTitle);
            this.plFamily.Name = "plFamily";
            // 
            // lstFamily
            // 
            resources.ApplyResources(this.lstFamily, "lstFamily");
            this.lstFamily.Name = "lstFamily";
            this.lstFamily.SelectedFamily = null;
            this.lstFamily.TabStop = false;
            // 
            // plFamilyTitle
            // 
            resources.ApplyResources(this.plFamilyTitle, "plFamilyTitle");
            this.plFamilyTitle.Controls.Add(this.lblFamily);
            this.plFamilyTitle.Name = "plFamilyTitle";
            // 
            // lblFamily
            // 
            resources.ApplyResources(this.lblFamily, "lblFamily");
            this.lblFamily.Name = "lblFamily";
            // 
            // CustomFontForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tbPanel);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFontForm";
            this.ShowIcon = false;
            tbPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plStyle.ResumeLayout(false);
            this.plStyleTitle.ResumeLayout(false);
            this.plStyleTitle.PerformLayout();
            this.gbEffects.ResumeLayout(false);
            this.gbEffects.PerformLayout();
            this.plButtons.ResumeLayout(false);
            this.plFamily.ResumeLayout(false);
            this.plFamilyTitle.ResumeLayout(false);
            this.plFamilyTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblFamily;
        private System.Windows.Forms.Label lblStyle;
        private FamilyList lstFamily;
        private StyleList lstStyle;
        private System.Windows.Forms.CheckBox chbUnderline;
        private System.Windows.Forms.CheckBox chbStrikeout;
        private System.Windows.Forms.GroupBox gbEffects;
        private System.Windows.Forms.Panel plStyle;
        private System.Windows.Forms.Panel plStyleTitle;
        private System.Windows.Forms.Panel plFamily;
        private System.Windows.Forms.Panel plFamilyTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel plButtons;
    }
}
