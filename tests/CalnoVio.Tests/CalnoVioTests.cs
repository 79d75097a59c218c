using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalnoVio.UI;
using Elrivex.RemoteAPI.Core;
using Utils.Tests;
using Xunit;

namespace CalnoVio.Tests
{
    public class CalnoVioTests
    {
        private static object[] Parse(params string[] args)
        {
            var parse = typeof(RemoteClientForm).Assembly.GetType("CalnoVio.Program")
                .GetMethod("ParseArguments", BindingFlags.NonPublic | BindingFlags.Static);
            var values = new object[] { args, null, null, null, null, null, null, null };
            parse.Invoke(null, values);
            return values; // args, serial, direct, hideUser, lang, superUser, fromConfigurator, signal
        }

        [Fact]
        public void Arguments_give_serial_flags_language_and_configurator_signal()
        {
            var v = Parse("SN1", "--direct", "--SUPERUSER", "--hide-user", "--lang", "it", "--from-configurator", "SN2");
            Assert.Equal("SN1", v[1]);
            Assert.Equal(true, v[2]);
            Assert.Equal(true, (bool?)v[3]);
            Assert.Equal("it", v[4]);
            Assert.Equal(true, v[5]);
            Assert.Equal(true, v[6]);
            Assert.Equal("None", v[7].ToString());

            Assert.Equal("de", Parse("--lang=de")[4]);
            Assert.Null(Parse("--lang", "--direct")[4]);
            Assert.Null((bool?)Parse("SN1")[3]);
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
                    if (!process.HasExited) process.Kill();
                }
            }
        }

        [Fact]
        public async Task Connect_takes_a_lease_and_joins_the_edge_and_disconnect_releases_it()
        {
            var leases = new ConcurrentQueue<string>();
            var edge = new TcpListener(IPAddress.Loopback, 0);
            edge.Start();
            var edgePort = ((IPEndPoint)edge.LocalEndpoint).Port;
            var joined = edge.AcceptTcpClientAsync();
            int leaseMinutes = 0;
            using (var cloud = new LocalHttpServer((req, body, resp) =>
            {
                var path = req.Url.AbsolutePath;
                if (path.EndsWith("/vpn/endpoint")) return "{\"server\":\"127.0.0.1\",\"port\":" + edgePort + "}";
                if (path.EndsWith("/version")) return "{\"version\":\"2.0\",\"protocol_version\":\"1.0\",\"min_client_version\":\"1.0\"}";
                if (path.EndsWith("/hubs/SN7/lease"))
                {
                    leases.Enqueue(body);
                    leaseMinutes = body.Contains("\"minutes\":0") ? 0 : 1;
                    return "{}";
                }
                if (path.EndsWith("/hubs/SN7/status")) return "{\"edge_version\":\"1.3\",\"edge_protocol_version\":\"1.0\"}";
                if (path.EndsWith("/hubs/SN7/certificate")) return "CERT";
                if (path.EndsWith("/hubs/SN7/server-ip") && leaseMinutes > 0) return "127.0.0.1";
                resp.StatusCode = 404;
                return "";
            }))
            {
                Environment.SetEnvironmentVariable("ELRIVEX_REMOTE_API", cloud.Url + "api/");
                Environment.SetEnvironmentVariable("ELRIVEX_VPN_HOME", Path.Combine(Path.GetTempPath(), "calnovio-vpn-" + Guid.NewGuid().ToString("N")));
                VpnManager.LaunchSetup(null).WaitForExit();

                RemoteClientForm form = null;
                var shown = new ManualResetEventSlim();
                var ui = new Thread(() =>
                {
                    form = new RemoteClientForm("SN7", isSuperUser: true);
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(shown.Wait(30000));

                Func<string, Task> run = name => (Task)form.Invoke(new Func<Task>(() => (Task)typeof(RemoteClientForm)
                    .GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, name == "DoConnectAsync" ? new object[] { "SN7" } : new object[0])));
                Func<string> state = () => (string)form.Invoke(new Func<string>(() => typeof(RemoteClientForm)
                    .GetField("_currentState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form).ToString()));

                await run("DoConnectAsync");
                Assert.Equal("Connected", state());
                Assert.True(joined.Wait(5000));
                Assert.Contains("\"minutes\":22", leases.ToArray()[0]);
                Assert.True(File.Exists(VpnCertStore.GetPath("SN7")));

                await run("DoDisconnectAsync");
                Assert.Equal("Disconnected", state());
                Assert.Contains("\"minutes\":0", leases.ToArray()[leases.Count - 1]);
                Assert.Equal(0, joined.Result.GetStream().Read(new byte[1], 0, 1));

                form.Invoke(new Action(form.Close));
                ui.Join(10000);
                edge.Stop();
            }
        }
    }
}
