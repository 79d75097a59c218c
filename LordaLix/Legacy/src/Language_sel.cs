/*
 * Shows a small dialog of flag pictures and labels for picking the user-interface language.
 * Clicking a picture or its label passes a culture name such as "de-DE" to the main form's
 * setLanguage and then closes the dialog. The call goes through the main form's Invoke, so
 * setLanguage runs on the thread that owns that form's window handle. The dialog's texts and
 * layout come from culture-specific resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StatNet;


namespace LordaLix
{
    public class Language_sel : Form
    {
        /// <summary>
        /// Form that receives the chosen culture. Invoke needs this form's window handle to exist,
        /// so it must be created before any click arrives here.
        /// </summary>
        Form1 main_frm;
        public Language_sel(Form1 main)
        {
            this.main_frm = main;
            InitializeComponent();
        }

        private void l_it_Click(object sender, EventArgs e)
        {
            // Invoke blocks until setLanguage has run on the main form's thread, so the language
            // is already applied when this dialog closes.
            main_frm.Invoke(new setLang_delegate(main_frm.setLanguage), "it-IT");
            this.Close();
        }

        /// <summary>
        /// Matches setLanguage(string), because Control.Invoke takes a Delegate and cannot take the
        /// method group directly.
        /// </summary>
        private delegate void setLang_delegate(string lang);

        

        private void pict_it_Click(object sender, EventArgs e)
        {
            main_frm.Invoke(new setLang_delegate(main_frm.setLanguage), "it-IT");
            this.Close();
        }

        private void pict_en_Click(object sender, EventArgs e)
        {
            main_frm.Invoke(new setLang_delegate(main_frm.setLanguage), "en-US");
            this.Close();
        }

        private void l_en_Click(object sender, EventArgs e)
        {
            main_frm.Invoke(new setLang_delegate(main_frm.setLanguage), "en-US");
            this.Close();
        }

        private void pict_de_Click(object sender, EventArgs e)
        {
            main_frm.Invoke(new setLang_delegate(main_frm.setLanguage), "de-DE");
            this.Close();
        }

        private void l_de_Click(object sender, EventArgs e)
        {
            main_frm.Invoke(new setLang_delegate(main_frm.setLanguage), "de-DE");
            this.Close();
        }

        private void pict_fr_Click(object sender, EventArgs e)
        {
        }

        private void l_fr_Click(object sender, EventArgs e)
        {
        }

        private void pict_nl_Click(object sender, EventArgs e)
        {
            main_frm.Invoke(new setLang_delegate(main_frm.setLanguage), "nl-NL");
            this.Close();
        }

        private void l_nl_Click(object sender, EventArgs e)
        {
            main_frm.Invoke(new setLang_delegate(main_frm.setLanguage), "nl-NL");
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources reads each control's position, size, text and image from the resources
        /// for the thread's current UI culture. The dialog therefore matches whatever culture is in
        /// effect when it is constructed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Language_sel));
            this.pict_it = new System.Windows.Forms.PictureBox();
            this.l_it = new System.Windows.Forms.Label();
            this.l_en = new System.Windows.Forms.Label();
            this.pict_en = new System.Windows.Forms.PictureBox();
            this.l_de = new System.Windows.Forms.Label();
            this.pict_de = new System.Windows.Forms.PictureBox();
            this.l_fr = new System.Windows.Forms.Label();
            this.pict_fr = new System.Windows.Forms.PictureBox();
            this.l_nl = new System.Windows.Forms.Label();
            this.pict_nl = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pict_it)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_en)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_de)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_fr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_nl)).BeginInit();
            this.SuspendLayout();
            // 
            // pict_it
            // 
            resources.ApplyResources(this.pict_it, "pict_it");
            this.pict_it.Name = "pict_it";
            this.pict_it.TabStop = false;
            this.pict_it.Click += new System.EventHandler(this.pict_it_Click);
            // 
            // l_it
            // 
            resources.ApplyResources(this.l_it, "l_it");
            this.l_it.Name = "l_it";
            this.l_it.Click += new System.EventHandler(this.l_it_Click);
            // 
            // l_en
            // 
            resources.ApplyResources(this.l_en, "l_en");
            this.l_en.Name = "l_en";
            this.l_en.Click += new System.EventHandler(this.l_en_Click);
            // 
            // pict_en
            // 
            resources.ApplyResources(this.pict_en, "pict_en");
            this.pict_en.Name = "pict_en";
            this.pict_en.TabStop = false;
            this.pict_en.Click += new System.EventHandler(this.pict_en_Click);
            // 
            // l_de
            // 
            resources.ApplyResources(this.l_de, "l_de");
            this.l_de.Name = "l_de";
            this.l_de.Click += new System.EventHandler(this.l_de_Click);
            // 
            // pict_de
            // 
            resources.ApplyResources(this.pict_de, "pict_de");
            this.pict_de.Name = "pict_de";
            this.pict_de.TabStop = false;
            this.pict_de.Click += new System.EventHandler(this.pict_de_Click);
            // 
            // l_fr
            // 
            resources.ApplyResources(this.l_fr, "l_fr");
            this.l_fr.Name = "l_fr";
            this.l_fr.Click += new System.EventHandler(this.l_fr_Click);
            // 
            // pict_fr
            // 
            resources.ApplyResources(this.pict_fr, "pict_fr");
            this.pict_fr.Name = "pict_fr";
            this.pict_fr.TabStop = false;
            this.pict_fr.Click += new System.EventHandler(this.pict_fr_Click);
            // 
            // l_nl
            // 
            resources.ApplyResources(this.l_nl, "l_nl");
            this.l_nl.Name = "l_nl";
            this.l_nl.Click += new System.EventHandler(this.l_nl_Click);
            // 
            // pict_nl
            // 
            resources.ApplyResources(this.pict_nl, "pict_nl");
            this.pict_nl.Name = "pict_nl";
            this.pict_nl.TabStop = false;
            this.pict_nl.Click += new System.EventHandler(this.pict_nl_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // Language_sel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.l_nl);
            this.Controls.Add(this.pict_nl);
            this.Controls.Add(this.l_fr);
            this.Controls.Add(this.pict_fr);
            this.Controls.Add(this.l_de);
            this.Controls.Add(this.pict_de);
            this.Controls.Add(this.l_en);
            this.Controls.Add(this.pict_en);
            this.Controls.Add(this.l_it);
            this.Controls.Add(this.pict_it);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Language_sel";
            ((System.ComponentModel.ISupportInitialize)(this.pict_it)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_en)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_de)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_fr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_nl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pict_it;
        private System.Windows.Forms.Label l_it;
        private System.Windows.Forms.Label l_en;
        private System.Windows.Forms.PictureBox pict_en;
        private System.Windows.Forms.Label l_de;
        private System.Windows.Forms.PictureBox pict_de;
        private System.Windows.Forms.Label l_fr;
        private System.Windows.Forms.PictureBox pict_fr;
        private System.Windows.Forms.Label l_nl;
        private System.Windows.Forms.PictureBox pict_nl;
        /// <summary>
        /// This button is set as the form's CancelButton, so pressing Escape activates it. It
        /// reports DialogResult.Cancel without calling setLanguage.
        /// </summary>
        private System.Windows.Forms.Button button1;
    }

}
