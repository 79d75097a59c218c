/*
 * Splash window that runs on its own STA background thread with its own message loop.
 * ShowSplashScreen starts that thread and polls until the window handle exists. A 50 ms timer
 * fades the splash in by 0.05 per tick, so from 0 it reaches 1 after 20 ticks, about 1 s.
 * CloseForm makes the step −0.15 and joins the splash thread. The timer then fades out over about
 * 8 ticks (1, 0.85 … 0.1, 0) and closes the window at zero, which ends that thread's loop. Finally
 * the target form is shown or posted its ShowInterface. The static fields ms_frmSplash, ms_oThread
 * and _target are shared between the two threads.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace LordaLix
{
	public class SplashScreenElrivex : Form
	{
		private const int TIMER_INTERVAL = 50;
		/// <summary>
		/// The sign picks the phase: positive fades in, negative fades out. CloseForm sets it to
		/// −m_dblOpacityDecrement.
		/// </summary>
		private double m_dblOpacityIncrement = .05;
		private double m_dblOpacityDecrement = .15;
        /// <summary>
        /// Form revealed after the fade-out ends, set by setTargetF or CloseForm.
        /// </summary>
        private static Form _target;

		private delegate void no_par();
		private int m_iActualTicks = 0;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label version_label;

		public SplashScreenElrivex()
		{
			InitializeComponent();

			Opacity = 0;
            version_label.Text = "Version : " + Application.ProductVersion;
			timer1.Interval = TIMER_INTERVAL;
			timer1.Start();
            // Reparented onto the picture, so its Transparent background shows the image instead
            // of the form. The picture sits at (0,0), so the label's position is unchanged.
            version_label.Parent = pictureBox1;
            version_label.BackColor = System.Drawing.Color.Transparent;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
            try
            {
                if (m_dblOpacityIncrement > 0)
                {
                    ++m_iActualTicks;
                    if (Opacity < 1)
                    {
                        Opacity = Math.Min(1, Opacity + m_dblOpacityIncrement);
                    }
                }
                else
                {
                    if (Opacity > 0)
                    {
                        Opacity = Math.Max(0, Opacity + m_dblOpacityIncrement);
                    }
                    else
                    {
                        //Die
                        this.Visible = false;
                        this.SendToBack();
                        // Cleared so ShowSplashScreen can launch a new splash afterwards.
                        ms_frmSplash = null;
                        timer1.Stop();
                        this.Close();
                        if (_target != null)
                        {
                            // The target may belong to another thread. In that case it must be a
                            // Form1, and ShowInterface is posted onto that thread. Under mono the target's
                            // OnLoad runs inside its CreateHandle, and InvokeRequired stays false
                            // until that returns, so a Form1 target is always posted to.
                            if (_target is Form1)
                                _target.BeginInvoke(new no_par(((Form1)_target).ShowInterface));
                            else
                                _target.Show();
                        }

                    }

                }
            }
            catch
            {
                // Any failure during a tick hides and closes the splash, which ends its message
                // loop. The target is not shown on this path.
                this.Visible = false;
                this.Close();
            }
		}

        public static void setTargetF(Form target)
        {
            _target = target;
        }


        public static void ShowSplashScreen()
		{
			// Make sure it is only launched once.
			if (ms_frmSplash != null)
				return;
			// The form is built on the new thread because a window belongs to the thread that
			// creates it. STA is required for Windows Forms. As a background thread, it does not
			// keep the process alive.
			ms_oThread = new Thread(new ThreadStart(SplashScreenElrivex.ShowForm));
			ms_oThread.IsBackground = true;
			ms_oThread.SetApartmentState(ApartmentState.STA);
			ms_oThread.Start();
			// ms_frmSplash is assigned on the splash thread, so this polls every 50 ms until that
			// window's handle exists.
			while (ms_frmSplash == null || !ms_frmSplash.IsHandleCreated)
			{ //wait for the window to start.
				System.Threading.Thread.Sleep(TIMER_INTERVAL);
			}
		       
		}

		private static void ShowForm()
		{
			ms_frmSplash = new SplashScreenElrivex();
			Application.Run(ms_frmSplash);
		}

        
		public static void ForceClose()
		{
		}

        public static void CloseForm(Form target)
		{
			try
			{
				if (ms_frmSplash != null  && !ms_frmSplash.IsDisposed)
				{
					// Takes effect on the next tick, which starts the fade-out from the current
					// opacity. The timer reads _target when opacity reaches 0.
					ms_frmSplash.m_dblOpacityIncrement = -ms_frmSplash.m_dblOpacityDecrement;
                    _target = target;
                    // The caller goes on once the fade-out has ended the splash's message loop,
                    // so the two windows' loops never run at once.
                    ms_oThread.Join();
				}
                else if (target != null)
                {
                    if (target.InvokeRequired)
                        target.Invoke(new no_par(((Form1)target).ShowInterface));
                    else
                        target.Show();
                }
			}
			catch
			{
				// Fallback when the fade-out path throws: hide and close the splash directly, then
				// show the target as above.
				ms_frmSplash.Visible = false;
				ms_frmSplash.Close();
                if (target != null)
				{
					if (target.InvokeRequired)
						target.Invoke(new no_par(((Form1)target).ShowInterface));
					else
                        target.Show();
				}
			}
		}

		private void SplashScreenElrivex_Load(object sender, System.EventArgs e)
		{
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenElrivex));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.version_label = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(311, 285);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// version_label
			// 
			this.version_label.BackColor = System.Drawing.Color.Transparent;
			this.version_label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.version_label.ForeColor = System.Drawing.Color.White;
			this.version_label.Location = new System.Drawing.Point(46, 152);
			this.version_label.Name = "version_label";
			this.version_label.Size = new System.Drawing.Size(158, 18);
			this.version_label.TabIndex = 2;
			this.version_label.Text = "label2";
			this.version_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SplashScreenElrivex
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(311, 285);
			this.ControlBox = false;
			this.Controls.Add(this.version_label);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SplashScreenElrivex";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SplashScreenElrivex_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		
		/// <summary>
		/// Assigned on the splash thread and read from the caller's thread. null means no splash is
		/// running.
		/// </summary>
		public static SplashScreenElrivex ms_frmSplash = null;
		/// <summary>
		/// Thread running the splash's message loop; CloseForm joins it.
		/// </summary>
		private static Thread ms_oThread = null;
	}
}
