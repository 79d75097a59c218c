using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LordaLix.Properties;

namespace LordaLix
{
    /// <summary>
    /// The deploy help window: the scheme of how a project reaches the gateway, the panels and the
    /// cloud, in Italian for an Italian interface and in English otherwise.
    /// </summary>
    public class DeployHelp : Form
    {
        public DeployHelp()
        {
            Image scheme = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it"
                ? Resources.deploy_scheme_it_01
                : Resources.deploy_scheme_01;
            Text = "Deploy";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(System.Math.Max(320, scheme.Width), System.Math.Max(240, scheme.Height));
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = scheme, SizeMode = PictureBoxSizeMode.Zoom });
        }
    }
}
