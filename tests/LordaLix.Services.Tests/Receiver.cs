using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LordaLix.Services.Tests
{
    /// <summary>
    /// A local HTTP server on 127.0.0.1 in place of the update, crash report and usage report
    /// servers: it answers the paths it was given and records every request it received.
    /// </summary>
    internal sealed class Receiver : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, byte[]> _answers = new Dictionary<string, byte[]>();

        internal List<Uri> Requests { get; } = new List<Uri>();

        internal string Url { get; }

        internal Receiver()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        internal void Answer(string path, byte[] body) => _answers[path] = body;

        private void Listen()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = _listener.GetContext();
                    lock (Requests)
                        Requests.Add(context.Request.Url);
                    if (_answers.TryGetValue(context.Request.Url.AbsolutePath, out byte[] body))
                    {
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        /// <summary>Points the configurator's server setting valueName at this receiver, or removes it.</summary>
        internal static void SetServer(string valueName, string url)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
            {
                if (url == null)
                    key.DeleteValue(valueName, false);
                else
                    key.SetValue(valueName, url);
            }
        }

        private static readonly BlockingCollection<Action> WindowWork = new BlockingCollection<Action>();

        /// <summary>
        /// Runs a window's work on the one window thread of this test run, as the program has one:
        /// under mono every window's posted callbacks go to the thread that made the first window.
        /// </summary>
        internal static void OnWindowThread(Action work)
        {
            if (WindowThread == null)
            {
                WindowThread = new Thread(() => { foreach (Action next in WindowWork.GetConsumingEnumerable()) next(); }) { IsBackground = true };
                WindowThread.SetApartmentState(ApartmentState.STA);
                WindowThread.Start();
            }
            Exception failure = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            WindowWork.Add(() =>
            {
                try { work(); }
                catch (Exception ex) { failure = ex; }
                finally { done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(120)))
                throw new TimeoutException("the window's work did not end");
            if (failure != null)
                throw new Exception("the window's work failed", failure);
        }

        private static Thread WindowThread;

        /// <summary>Lets the window thread handle its messages until done() or the timeout.</summary>
        internal static bool PumpUntil(Func<bool> done, int seconds)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        public void Dispose()
        {
            foreach (string valueName in new[] { "UpdateServer", "ReportServer", "UsageServer" })
                SetServer(valueName, null);
            _listener.Stop();
            _listener.Close();
        }
    }
}
