using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LordaLix.Cloud.Tests
{
    public partial class CloudTests
    {
        /// <summary>Clicks the status bar's VPN label as a user does: its status strip reports the clicked item.</summary>
        private void ClickVpn()
        {
            ToolStripItem vpn = _main.On(() => MainWindow.Field<ToolStripItem>(_main.Form, "VPNtoolStripStatusLabel"));
            // OnItemClicked is protected, so it is called by reflection. Raising it on the owning
            // strip reaches the same ItemClicked handlers as a real click.
            MethodInfo clicked = typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic);
            _main.On(() => clicked.Invoke(vpn.Owner, new object[] { new ToolStripItemClickedEventArgs(vpn) }));
        }

        [Fact]
        public void The_VPN_label_starts_the_remote_client_with_the_project_serial_only_for_a_logged_in_user()
        {
            // The remote client the program finds first, under its registry key: it writes down its arguments.
            string folder = Path.Combine(Path.GetTempPath(), "RemoteClient" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(folder);
            string client = Path.Combine(folder, "client.sh"), record = Path.Combine(folder, "arguments");
            // The script writes one argument per line to a ".part" file and then renames it. The
            // test therefore never reads a half-written record.
            File.WriteAllText(client, "#!/bin/sh\nprintf '%s\\n' \"$@\" > " + record + ".part && mv " + record + ".part " + record + "\n");
            // The script is started directly, so it must be executable.
            using (Process chmod = Process.Start("chmod", "+x " + client))
                chmod.WaitForExit();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\RemoteClient"))
                key.SetValue("InstallPath", client);
            try
            {
                _main.LogOut();
                ClickVpn();
                // Nothing can be awaited to show that the client did not start. The pause gives a
                // wrong start time to leave the record file.
                Thread.Sleep(1500);
                Assert.False(File.Exists(record));

                string name = "CloudTest" + Guid.NewGuid().ToString("N").Substring(0, 6);
                _main.LogIn();
                // The project's server_serial is expected as the client's first argument.
                DownloadAndOpen(name, "000555-1720-06", "<System server_serial=\"000555-1720-06\" />");
                ClickVpn();

                _main.Until(() => File.Exists(record), "the remote client was not started");
                string culture = _main.On(() => Thread.CurrentThread.CurrentUICulture.Name);
                // An empty culture name, as with the invariant culture, is dropped from the
                // expected arguments.
                Assert.Equal(new[] { "000555-1720-06", "--from-configurator", "--hide-user", "--lang", culture }.Where(a => a != ""), File.ReadAllLines(record));
            }
            finally
            {
                // With false, a key that is already gone does not throw.
                Registry.CurrentUser.DeleteSubKey(@"Software\Elrivex\RemoteClient", false);
                Directory.Delete(folder, true);
            }
        }
    }
}
