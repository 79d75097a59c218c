/*
 * Modal prompt that collects a password: Send or the Return key closes the form with
 * DialogResult.OK, and the caller then reads the Password property.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace commComponents
{
    public class EtsPasswordUI : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelEtaPassw;
        private System.Windows.Forms.TextBox textBoxEtaPsw;
        private System.Windows.Forms.Button buttonSend;
        
        /// <summary>
        /// Reads the text box at the time of the call, so it must be read before the form is
        /// disposed.
        /// </summary>
        public string Password => textBoxEtaPsw.Text;

        public EtsPasswordUI()
        {
            InitializeComponent();
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void textBoxEtaPsw_KeyDown(object sender, KeyEventArgs e)
        {
            // Return clicks Send, and SuppressKeyPress stops the keystroke from also reaching the
            // text box.
            if (e.KeyCode == Keys.Return)
            {
                buttonSend.PerformClick();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtsPasswordUI));
            this.labelEtaPassw = new System.Windows.Forms.Label();
            this.textBoxEtaPsw = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelEtaPassw
            // 
            resources.ApplyResources(this.labelEtaPassw, "labelEtaPassw");
            this.labelEtaPassw.Name = "labelEtaPassw";
            // 
            // textBoxEtaPsw
            // 
            resources.ApplyResources(this.textBoxEtaPsw, "textBoxEtaPsw");
            this.textBoxEtaPsw.Name = "textBoxEtaPsw";
            this.textBoxEtaPsw.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEtaPsw_KeyDown);
            // 
            // buttonSend
            // 
            resources.ApplyResources(this.buttonSend, "buttonSend");
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // EtsPasswordUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.textBoxEtaPsw);
            this.Controls.Add(this.labelEtaPassw);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EtsPasswordUI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private static readonly ResourceManager rm = new ResourceManager(typeof(EtsPasswordUI));
    }
}
