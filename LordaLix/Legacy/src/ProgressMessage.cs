/*
 * Small topmost window holding a spinning ProgressIndicator with a caption. openWindow starts the
 * animation and shows the window, reportProgress replaces the caption, and closeWindow stops the
 * animation and closes.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace LordaLix
{
    public class ProgressMessage : Form
    {
        public ProgressMessage()
        {
            InitializeComponent();
            // Switches to this font only when it is installed, keeping the current size.
            // UpdateFont runs either way.
            if (commComponents.Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
            }

            commComponents.Utilities.UpdateFont(this);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressMessage));
            this.downlProgress = new commComponents.ProgressIndicator();
            this.SuspendLayout();
            // 
            // downlProgress
            // 
            this.downlProgress.CircleColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.downlProgress.CircleSize = 0.5F;
            this.downlProgress.Location = new System.Drawing.Point(-1, 1);
            this.downlProgress.Name = "downlProgress";
            this.downlProgress.NumberOfCircles = 12;
            this.downlProgress.NumberOfVisibleCircles = 12;
            this.downlProgress.Percentage = 0F;
            this.downlProgress.ShowText = true;
            this.downlProgress.Size = new System.Drawing.Size(162, 162);
            this.downlProgress.TabIndex = 0;
            this.downlProgress.Text = "Downloading...";
            this.downlProgress.TextDisplay = commComponents.TextDisplayModes.Both;
            // 
            // ProgressMessage
            // 
            this.ClientSize = new System.Drawing.Size(164, 166);
            this.ControlBox = false;
            this.Controls.Add(this.downlProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProgressMessage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        public void openWindow()
        {
            downlProgress.Start();
            Show();
        }

        public void closeWindow()
        {
            downlProgress.Stop();
            Close();
        }

        /// <summary>
        /// Writes straight to the control, so callers must be on the thread that created this form.
        /// </summary>
        public void reportProgress(string msg)
        {
            this.downlProgress.Text = msg;
        }

        commComponents.ProgressIndicator downlProgress;
    }
}
