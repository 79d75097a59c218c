/*
 * Shows a fixed, centred dialog with a picture beside a message, switches to Arial Unicode MS when
 * that font is installed, and closes on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LordaLix
{
    /// <summary>
    /// A fixed dialog that shows a picture beside a message and closes on OK.
    /// </summary>
    class WizardMessage : Form
    {
        
        public WizardMessage(string textMessage, string title)
        {
            InitializeComponent();
            // Set after InitializeComponent, which assigns its own placeholder title that would
            // otherwise replace this one.
            this.Text = title;

            if (commComponents.Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
            }

            commComponents.Utilities.UpdateFont(this);
            // The message is set after the font update, so it is laid out in the final font.
            this.message.Text = textMessage;
        }
    
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardMessage));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.message = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::LordaLix.Properties.Resources.ss_treeview;
            this.pictureBox1.Location = new System.Drawing.Point(2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(277, 374);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // message
            // 
            this.message.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.message.Location = new System.Drawing.Point(291, 29);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(289, 272);
            this.message.TabIndex = 1;
            this.message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // okButton
            // 
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Location = new System.Drawing.Point(387, 329);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 34);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // WizardMessage
            // 
            this.ClientSize = new System.Drawing.Size(592, 378);
            this.ControlBox = false;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.message);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WizardMessage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WizardMessage";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label message;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.PictureBox pictureBox1;

        private void okButton_Click(object sender, EventArgs e)
        {
            // With ControlBox turned off, this button is the form's only visible way to close.
            Close();
        }
    
        
    }
}
