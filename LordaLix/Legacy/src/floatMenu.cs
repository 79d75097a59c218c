/*
 * An empty form with a 284 by 262 client area and an icon from the form's resources; it switches
 * to Arial Unicode MS when that font is installed and then passes itself to Utilities.UpdateFont.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using commComponents;

namespace LordaLix
{
    public class floatMenu : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        public floatMenu()
        {
            InitializeComponent();
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
            Utilities.UpdateFont(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(floatMenu));
            this.SuspendLayout();
            // 
            // floatMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "floatMenu";
            this.Text = "floatMenu";
            this.ResumeLayout(false);
        }
    }
}
