/*
 * Shows a localized modal prompt that reports an error and asks whether to retry. The constructor
 * builds the designer controls, stores the message and code, then fills the label and title from
 * resources, with English fallbacks. Yes closes the form with DialogResult.OK and No with
 * DialogResult.No, so the caller reads DialogResult to decide whether to try again.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using System.Drawing;

namespace commComponents
{
    public class EtsErrorUI : Form
    {
        private static readonly ResourceManager rm = new ResourceManager(typeof(EtsErrorUI));
        private readonly string error;
        private readonly int errorType;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;

        public EtsErrorUI(string error, int errorType)
        {
            InitializeComponent();
            this.error = error;
            this.errorType = errorType;
            ApplyLocalizedStrings();
        }

        private void ApplyLocalizedStrings()
        {
            // Format argument {0} is the code and {1} the error text, so the fallback template
            // shows only the text. Any exception, including one from a malformed resource
            // template, leaves the designer texts in place.
            try
            {
                // Code 6 gets a fixed password message; every other code uses the generic
                // template.
                if (errorType == 6) // INVALID KEY / PASSWORD
                {
                    labelError.Text = rm.GetString("ErrorMessageInvalidPassw") ?? "Invalid password. Would you like to try again?";
                }
                else 
                {
                    // Generic error with parameter, handling the dynamic {1}
                    labelError.Text = string.Format(rm.GetString("ErrorMessageGenericErr") ?? "An error occurred. Error: {1}. Would you like to try again?", errorType, error);
                }

                this.Text = rm.GetString("EtsErrorUITitle") ?? "Error";
            }
            catch { }
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtsErrorUI));
            this.labelError = new System.Windows.Forms.Label();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelError
            // 
            resources.ApplyResources(this.labelError, "labelError");
            this.labelError.Name = "labelError";
            // 
            // buttonYes
            // 
            resources.ApplyResources(this.buttonYes, "buttonYes");
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            resources.ApplyResources(this.buttonNo, "buttonNo");
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // EtsErrorUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.labelError);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EtsErrorUI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
