/*
 * Polls bridge registration from a timer about once a second and shows progress toward a 30-second
 * limit, closing when serverAuthorized turns true or after an error message on timeout. The caller
 * sets bridge and start_search_time before ShowDialog.
 */
using sysComponents.Hue.Resources;
using System;
using System.Windows.Forms;

namespace sysComponents.Hue
{
	public partial class HueRegForm : Form
	{
		public DateTime start_search_time;
		public TimeSpan elapsed;
		public HueBridge bridge;
		private DateTime last_search_time;

		public HueRegForm()
		{
			InitializeComponent();
			timer1.Start();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			DateTime now_time = DateTime.Now;
			
			elapsed = now_time - start_search_time;

			// For example, 12 s elapsed gives 40%; the cap holds 100 past 30 s.
			int percentage = (int)((elapsed.TotalSeconds / 30) * 100);
			percentage = Math.Min(percentage, 100);
			progressBar.Value = percentage;

			if (elapsed.TotalSeconds > 30)
			{
				timer1.Stop();
				MessageBox.Show(this, "Error during Hue bridge registration. Please press the central blue button of the bridge to acknowledge the registration",
					"Error during registration", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
			if ((now_time - last_search_time).TotalSeconds > 1)
			{
				bridge.RegisterServer();
				if (bridge.serverAuthorized)
				{
					timer1.Stop();
					Close();
				}
				last_search_time = now_time;
			}
		}
	}
}
