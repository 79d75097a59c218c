/*
 * A form whose layout is a single panel docked to fill the whole 645 by 313 client area; the
 * constructor builds that layout, and disposal releases the component container if one is set.
 */
namespace LordaLix
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using commComponents;
    using LordaLix.Properties;
    using UIComponents;
    using Form = System.Windows.Forms.Form;

    public class SystemLink : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel rootPanel;

        public SystemLink()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The null check matters because components starts null and InitializeComponent never
            // assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            rootPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            //
            // rootPanel
            //
            rootPanel.BackColor = System.Drawing.SystemColors.Control;
            rootPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            rootPanel.Location = new System.Drawing.Point(0, 0);
            rootPanel.Name = "rootPanel";
            rootPanel.Size = new System.Drawing.Size(645, 313);
            rootPanel.TabIndex = 0;
            //
            // SystemLink
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(645, 313);
            this.Controls.Add(rootPanel);
            this.Name = "SystemLink";
            this.ResumeLayout(false);
        }
    }
}
