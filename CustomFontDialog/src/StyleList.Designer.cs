namespace CustomFontDialog
{
    partial class StyleList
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lstStyle = new System.Windows.Forms.ListBox();
            this.txtStyle = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lstStyle
            // 
            this.lstStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstStyle.IntegralHeight = false;
            this.lstStyle.ItemHeight = 20;
            this.lstStyle.Location = new System.Drawing.Point(0, 20);
            this.lstStyle.Name = "lstStyle";
            this.lstStyle.Size = new System.Drawing.Size(220, 287);
            this.lstStyle.TabIndex = 0;
            this.lstStyle.TabStop = false;
            this.lstStyle.UseTabStops = false;
            this.lstStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstStyle_DrawItem);
            this.lstStyle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstStyle_KeyDown);
            // 
            // txtStyle
            // 
            this.txtStyle.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtStyle.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtStyle.Location = new System.Drawing.Point(0, 0);
            this.txtStyle.Name = "txtStyle";
            this.txtStyle.Size = new System.Drawing.Size(220, 20);
            this.txtStyle.TabIndex = 0;
            this.txtStyle.TabStop = false;
            this.txtStyle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtStyle_MouseClick);
            this.txtStyle.TextChanged += new System.EventHandler(this.txtStyle_TextChanged);
            this.txtStyle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStyle_KeyDown);
            // 
            // StyleList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lstStyle);
            this.Controls.Add(this.txtStyle);
            this.Name = "StyleList";
            this.Size = new System.Drawing.Size(220, 307);
            this.Load += new System.EventHandler(this.StyleList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lstStyle;
        private System.Windows.Forms.TextBox txtStyle;
    }
}
