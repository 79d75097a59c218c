/*
 * A white wait dialog with a picture and label loaded from resources, no control box and a fixed
 * single border. It opens without taking focus and hands activation back to its owner when it
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utils;

namespace LordaLix
{
    public class WaitDialog : Form
    {
        private PictureBox pictureBox1;
        private Label label1;
        #region Windows Form Designer generated code
        private Timer _rotateTimer;

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(WaitDialog));
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            SuspendLayout();

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            //
            // dialog
            //
            resources.ApplyResources(this, "$this");
            BackColor = Color.White;
            ControlBox = false;
            Controls.Add(this.pictureBox1);
            Controls.Add(this.label1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "WaitDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ResumeLayout(false);
        }
        #endregion
        public WaitDialog()
        {
            InitializeComponent();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            // Arial Unicode MS replaces the designer font only when it is installed; otherwise the
            // current font stays. Utilities.UpdateFont runs in either case.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                Font = new Font("Arial Unicode MS", Font.Size);
            }
            Utilities.UpdateFont(this);
        }

        private void RotateTimer_Tick(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Returning true makes Show display the form without taking focus from the active window.
        /// </summary>
        protected override bool ShowWithoutActivation => true;
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Activation goes back to the owner after the dialog closes. The checks skip a missing
            // or disposed owner, and any exception from Activate is swallowed, so closing does not
            // throw here.
            if (Owner != null && !Owner.IsDisposed)
            {
                try
                {
                    Owner.Activate();
                }
                catch { }
            }
        }
    }
}
