/*
 * Shows a fixed dialog with no control box, holding a label, picture and OK button laid out from
 * the form's resources; clicking OK is the only way it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils;

namespace LordaLix
{
    internal class AndroidMessage : Form
    {
        private Label testo;
        private PictureBox pictureBox1;
        private Button okButton;

        public AndroidMessage()
        {
            InitializeComponent();
            // The font is swapped only when installed; otherwise the inherited font and its size
            // stay.
            if(Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                Font = new Font("Arial Unicode MS", Font.Size);
            }
            Utilities.UpdateFont(this);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AndroidMessage));
            okButton = new System.Windows.Forms.Button();
            testo = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // testo
            // 
            resources.ApplyResources(testo, "testo");
            testo.Name = "testo";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // AndroidMessage
            // 
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            Controls.Add(pictureBox1);
            Controls.Add(testo);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "AndroidMessage";
            ShowIcon = false;
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
