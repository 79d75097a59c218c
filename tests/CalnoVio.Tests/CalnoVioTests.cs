using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalnoVio.UI;
using Elrivex.RemoteAPI.Core;
using Xunit;

namespace CalnoVio.Tests
{
    public class CalnoVioTests
    {
        private static object[] Parse(params string[] args)
        {
            // ParseArguments is private and static, so it is reached by reflection.
            var parse = typeof(RemoteClientForm).Assembly.GetType("CalnoVio.Program")
                .GetMethod("ParseArguments", BindingFlags.NonPublic | BindingFlags.Static);
            // Slot 0 is the input and the seven nulls are the out parameters that Invoke fills in
            // place.
            var values = new object[] { args, null, null, null, null, null, null, null };
            parse.Invoke(null, values);
            return values; // args, serial, direct, hideUser, lang, superUser, fromConfigurator, signal
        }

        [Fact]
        public void Arguments_give_serial_flags_language_and_configurator_signal()
        {
            // The first bare argument is the serial, and a later one does not replace it; flags
            // ignore case.
            var v = Parse("SN1", "--direct", "--SUPERUSER", "--hide-user", "--lang", "it", "--from-configurator", "SN2");
            Assert.Equal("SN1", v[1]);
            Assert.Equal(true, v[2]);
            Assert.Equal(true, (bool?)v[3]);
            Assert.Equal("it", v[4]);
            Assert.Equal(true, v[5]);
            Assert.Equal(true, v[6]);
            Assert.Equal("None", v[7].ToString());

            Assert.Equal("de", Parse("--lang=de")[4]);
            // A value that starts with -- is not taken as a language.
            Assert.Null(Parse("--lang", "--direct")[4]);
            // Without --hide-user the value stays null, not false.
            Assert.Null((bool?)Parse("SN1")[3]);
            // The last configurator signal given wins.
            Assert.Equal("Closed", Parse("--configurator-opened", "--configurator-closed")[7].ToString());
        }

        [Fact]
        public void Configurator_closed_signal_over_the_pipe_ends_the_instance_it_launched()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalnoVio.exe");
            var windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            var start = new ProcessStartInfo(windows ? exe : "mono", (windows ? "" : "\"" + exe + "\" ") + "--superuser --from-configurator")
            {
                UseShellExecute = false
            };
            using (var process = Process.Start(start))
            {
                try
                {
                    // Sending is retried every 250 ms until the instance's pipe server answers, it
                    // exits, or 30 seconds pass.
                    var deadline = DateTime.UtcNow.AddSeconds(30);
                    var sent = false;
                    while (!sent && !process.HasExited && DateTime.UtcNow < deadline)
                    {
                        Thread.Sleep(250);
                        sent = Utils.RemoteClientIpcBridge.SendMessage("--configurator-closed", 500);
                    }
                    Assert.True(sent, "no pipe server took the message");
                    Assert.True(process.WaitForExit(20000), "CalnoVio did not exit on --configurator-closed");
                    Assert.Equal(0, process.ExitCode);
                }
                finally
                {
                    // Kills the child if an assertion failed before it exited.
                    if (!process.HasExited) process.Kill();
                }
            }
        }

        [Fact]
        public async Task A_cloud_user_logs_in_through_the_portal_picks_a_hub_connects_and_disconnect_releases_the_lease_once()
        {
            // A local cloud on a free port that offers the single hub SN7.
            using (var cloud = new CloudStandIn.Cloud("127.0.0.1", 0, new[] { "SN7" }))
            {
                cloud.Start();
                Environment.SetEnvironmentVariable("ELRIVEX_PORTAL_URL", cloud.Url);
                Environment.SetEnvironmentVariable("ELRIVEX_REMOTE_API", cloud.Url + "api/");
                // A fresh VPN home per run, so no certificate from an earlier run is found.
                Environment.SetEnvironmentVariable("ELRIVEX_VPN_HOME", Path.Combine(Path.GetTempPath(), "calnovio-vpn-" + Guid.NewGuid().ToString("N")));
                VpnManager.LaunchSetup(null).WaitForExit();

                RemoteClientForm form = null;
                var shown = new ManualResetEventSlim();
                // The form needs an STA thread with its own message loop; every later access goes
                // through Invoke.
                var ui = new Thread(() =>
                {
                    form = new RemoteClientForm();
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(shown.Wait(30000));
                Func<string, Control> control = name => (Control)form.Invoke(new Func<Control>(() => form.Controls.Find(name, true)[0]));
                Func<string> hubs = () => (string)form.Invoke(new Func<string>(() => string.Join(",", ((ComboBox)control("cmbHub")).Items.Cast<object>())));

                // The user logs in on the portal's page, which redirects to the client's callback.
                form.Invoke(new Action(((Button)control("btnLogin")).PerformClick));
                var page = "";
                // The portal redirects to the client's callback; requests are retried while that
                // listener is not yet up.
                for (var deadline = DateTime.UtcNow.AddSeconds(30); !page.Contains("<h1>") && DateTime.UtcNow < deadline; Thread.Sleep(300))
                    try { page = new WebClient().DownloadString(cloud.Url + "portal/login.php?redirect_uri=" + Uri.EscapeDataString("http://localhost:54649") + "&user=anna"); }
                    catch (WebException) { }
                for (var deadline = DateTime.UtcNow.AddSeconds(30); !hubs().Contains("SN7") && DateTime.UtcNow < deadline;)
                    Thread.Sleep(200);
                Assert.Contains("SN7", hubs());
                // The hub list was fetched with a bearer token from the login.
                Assert.StartsWith("Bearer ", cloud.To("/get_servers_projects.php").Last().Authorization);
                Assert.False((bool)form.Invoke(new Func<bool>(() => control("pnlLoginOverlay").Visible)));

                // The private async handlers run on the UI thread and their tasks are returned to
                // be awaited here; only the connect takes the serial.
                Func<string, Task> run = name => (Task)form.Invoke(new Func<Task>(() => (Task)typeof(RemoteClientForm)
                    .GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, name == "DoConnectAsync" ? new object[] { "SN7" } : new object[0])));
                Func<string> state = () => (string)form.Invoke(new Func<string>(() => typeof(RemoteClientForm)
                    .GetField("_currentState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form).ToString()));

                await run("DoConnectAsync");
                Assert.Equal("Connected", state());
                Assert.Equal(1, cloud.EdgeConnections);
                // A connect books a 22-minute lease, and the disconnect below releases it with 0.
                Assert.Equal(new[] { "{\"minutes\":22}" }, cloud.To("/hubs/SN7/lease").Select(r => r.Body));
                Assert.True(File.Exists(VpnCertStore.GetPath("SN7")));

                await run("DoDisconnectAsync");
                Assert.Equal("Disconnected", state());
                Assert.Equal(new[] { "{\"minutes\":22}", "{\"minutes\":0}" }, cloud.To("/hubs/SN7/lease").Select(r => r.Body));
                // The tunnel may close after the handler returns, so its count is polled for up to
                // 5 seconds.
                for (var deadline = DateTime.UtcNow.AddSeconds(5); cloud.EdgeConnections > 0 && DateTime.UtcNow < deadline;)
                    Thread.Sleep(100);
                Assert.Equal(0, cloud.EdgeConnections);

                // Disconnect pressed while a connect is still running: the attempt brings neither tunnel nor lease back.
                var connecting = run("DoConnectAsync");
                await run("DoDisconnectAsync");
                await connecting;
                Assert.Equal("Disconnected", state());
                // The last lease request must be the release, not a new booking.
                Assert.Equal("{\"minutes\":0}", cloud.To("/hubs/SN7/lease").Last().Body);
                for (var deadline = DateTime.UtcNow.AddSeconds(5); cloud.EdgeConnections > 0 && DateTime.UtcNow < deadline;)
                    Thread.Sleep(100);
                Assert.Equal(0, cloud.EdgeConnections);

                // Closing the form ends Application.Run so the UI thread can be joined.
                form.Invoke(new Action(form.Close));
                ui.Join(10000);
            }
        }
    }
}
