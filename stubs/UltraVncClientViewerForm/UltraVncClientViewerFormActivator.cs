// Stand-in for the VNC viewer that opens a gateway's remote screen. The viewer is a host program
// of its own and is not rebuilt: this window only names the screen it would show.
using System.Windows.Forms;

namespace Pulsar.UI.Controls.UltraVncClientViewerForm
{
    public static class UltraVncClientViewerFormActivator
    {
        /// <summary>Opens a viewer window for the server at <paramref name="ip"/>, owned by <paramref name="owner"/>.</summary>
        public static void Activate(IWin32Window owner, string ip, string serial, string password)
        {
            Form viewer = new Form { Text = "VNC - " + serial + " (" + ip + ")", Width = 640, Height = 480 };
            viewer.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "Remote screen of " + ip + ":5900 is not available in this build." });
            viewer.Show(owner as Form);
        }
    }
}
