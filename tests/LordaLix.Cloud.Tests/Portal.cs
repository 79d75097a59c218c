using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ProjectManager.Business;
using Xunit;

namespace LordaLix.Cloud.Tests
{
    /// <summary>
    /// The cloud portal, on 127.0.0.1: it answers each path with what a test set up and keeps every
    /// request it received.
    /// </summary>
    public sealed class Portal : IDisposable
    {
        public class Received
        {
            public string Path;
            public string Authorization;
            public string Body;
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Tuple<int, byte[]>> _answers = new Dictionary<string, Tuple<int, byte[]>>();
        public readonly List<Received> Requests = new List<Received>();
        public readonly string Url;

        public Portal()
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

        public void Answer(string path, int status, byte[] body)
        {
            lock (_answers)
                _answers[path] = Tuple.Create(status, body);
        }

        public Received[] To(string path)
        {
            lock (Requests)
                return Requests.Where(r => r.Path == path).ToArray();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = _listener.GetContext();
                    using (StreamReader reader = new StreamReader(context.Request.InputStream))
                        lock (Requests)
                            Requests.Add(new Received { Path = context.Request.Url.AbsolutePath, Authorization = context.Request.Headers["Authorization"], Body = reader.ReadToEnd() });
                    Tuple<int, byte[]> answer;
                    lock (_answers)
                        _answers.TryGetValue(context.Request.Url.AbsolutePath, out answer);
                    context.Response.StatusCode = answer?.Item1 ?? 404;
                    if (answer != null)
                    {
                        context.Response.ContentLength64 = answer.Item2.Length;
                        context.Response.OutputStream.Write(answer.Item2, 0, answer.Item2.Length);
                    }
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
        }
    }

    /// <summary>
    /// The main window as the program shows it after its start checks (registered user, TEMP set), with the
    /// configurator's cloud portal setting pointing at a portal of the tests.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public readonly Portal Portal = new Portal();
        public Form1 Form { get; private set; }
        private readonly Thread _ui;
        private readonly string _work = Path.Combine(Path.GetTempPath(), "Cloud" + Guid.NewGuid().ToString("N").Substring(0, 8));

        public MainWindow()
        {
            Directory.CreateDirectory(_work);
            Environment.SetEnvironmentVariable("TEMP", _work);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
            {
                key.SetValue("AlreadyRegistered", "1");
                key.SetValue("CloudServer", Portal.Url);
            }
            _ui = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                Form = new Form1();
                Application.Run(Form);
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.IsBackground = true;
            _ui.Start();
            Until(() => Form != null && Form.IsHandleCreated && Form.Visible, "the main window did not show", 120);
        }

        public ToolStripDropDownButton UserButton => Field<ToolStripDropDownButton>(Form, "userToolStripButton");

        public ProjectManager.CloudManager Cloud => Field<ProjectManager.CloudManager>(Form, "cloud_manager");

        /// <summary>Clicks a menu item as a user does; the click returns at once.</summary>
        public void Click(ToolStripItem item)
        {
            Form.BeginInvoke(new Action(item.PerformClick));
        }

        /// <summary>Clicks the user button as a user does: its tool strip reports the clicked item.</summary>
        public void ClickUser()
        {
            MethodInfo clicked = typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic);
            Form.BeginInvoke(new Action(() => clicked.Invoke(UserButton.Owner, new object[] { new ToolStripItemClickedEventArgs(UserButton) })));
        }

        /// <summary>
        /// Plays the browser at the end of the portal's sign-in: calls the login's local callback
        /// once it listens, and gives the page it answered.
        /// </summary>
        public string CallBack(string query)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(30);
            while (true)
            {
                try
                {
                    using (WebClient browser = new WebClient())
                        return browser.DownloadString("http://localhost:54648/callback" + query);
                }
                catch (WebException) when (DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(300);
                }
            }
        }

        /// <summary>Logs in through the user button with a token the test made, unless already logged in.</summary>
        public void LogIn(string token)
        {
            if (On(() => Cloud.User.IsLoggedIn))
                return;
            ClickUser();
            CallBack("?user=anna&token=" + token);
            Until(() => UserButton.DropDownItems.Count == 3, "the login did not end", 30);
        }

        public void LogOut()
        {
            if (On(() => Cloud.User.IsLoggedIn))
                Click(On(() => UserButton.DropDownItems[2]));
            Until(() => !Cloud.User.IsLoggedIn && UserButton.DropDownItems.Count == 0, "the logout did not end", 30);
        }

        /// <summary>A token as the portal signs it: header, claims and signature, base64url each.</summary>
        public static string Token(string claims)
        {
            Func<string, string> part = text => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            return part("{\"alg\":\"HS256\"}") + "." + part(claims) + "." + part("signature");
        }

        public T On<T>(Func<T> action)
        {
            return (T)Form.Invoke(action);
        }

        public void Until(Func<bool> condition, string what, int seconds = 60)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!(Form != null && Form.IsHandleCreated ? On(condition) : condition()))
            {
                Assert.True(DateTime.UtcNow < deadline, what + "; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")));
                Thread.Sleep(200);
            }
        }

        /// <summary>Waits for a shown window of the given type.</summary>
        public T WaitFor<T>() where T : Form
        {
            T found = null;
            Until(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null, typeof(T).Name + " did not show");
            return found;
        }

        /// <summary>Waits for a window other than the main one with an enabled button so labelled, and presses it; gives its title and texts.</summary>
        public string Answer(string button)
        {
            string texts = null;
            Until(() =>
            {
                foreach (Form prompt in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToList())
                {
                    Button found = Controls<Button>(prompt).FirstOrDefault(b => b.Enabled && b.Visible && b.Text.Replace("&", "") == button);
                    if (found != null)
                    {
                        texts = prompt.Text + "\n" + string.Join("\n", Controls<Control>(prompt).Select(c => c.Text));
                        prompt.BeginInvoke(new Action(found.PerformClick));
                        return true;
                    }
                }
                return false;
            }, "no window offered " + button);
            return texts;
        }

        public static IEnumerable<T> Controls<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in Controls<T>(c)) yield return inner;
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
                key.DeleteValue("CloudServer", false);
            try
            {
                Form.BeginInvoke(new Action(() => Application.ExitThread()));
                _ui.Join(10000);
            }
            catch (InvalidOperationException)
            {
            }
            Portal.Dispose();
            foreach (string project in Directory.GetDirectories(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, "CloudTest*"))
                Directory.Delete(project, true);
            Directory.Delete(_work, true);
        }
    }

    [CollectionDefinition("main window")]
    public class MainWindowCollection : ICollectionFixture<MainWindow>
    {
    }
}
