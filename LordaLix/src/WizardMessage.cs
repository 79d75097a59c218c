/*
 * Lays out the controls first, then sets the caller's title, switches the form font to Arial
 * Unicode MS when it is installed, lets Utilities.UpdateFont adjust it, and only then fills in the
 * text.
 */
using System.Windows.Forms;
using System.Drawing;

using Utils;


namespace LordaLix
{

    /// <summary>
    /// Hint dialog with a fixed picture on the left and the given text on the right. With no
    /// control box, only OK closes it.
    /// </summary>
    class WizardMessage : System.Windows.Forms.Form
    {
        

        private Label message;
        private Button okButton;
        private PictureBox pictureBox1;

        public WizardMessage(string textMessage, string title)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets Text to the placeholder "WizardMessage".
            this.Text = title;

            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new Font("Arial Unicode MS", this.Font.Size);

            Utilities.UpdateFont(this);

            message.Text = textMessage;

        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardMessage));
            this.pictureBox1 = new PictureBox();
            this.message = new Label();
            this.okButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            this.pictureBox1.Image = LordaLix.Properties.Resources.ss_treeview;
            this.pictureBox1.Location = new Point(2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(277, 374);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;

            this.message.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.message.Location = new Point(291, 29);
            this.message.Name = "message";
            this.message.Size = new Size(289, 272);
            this.message.TabIndex = 1;
            this.message.TextAlign = ContentAlignment.MiddleLeft;

            this.okButton.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Location = new Point(387, 329);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(100, 34);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);

            this.AutoSize = true;
            this.ClientSize = new Size(592, 378);
            this.ControlBox = false;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.message);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WizardMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WizardMessage";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }


        private void okButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
