using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ProjectManager.Business;
using Xunit;
using LordaLix.Tests;

namespace LordaLix.Cloud.Tests
{
    /// <summary>
    /// The main window as the program shows it after its start checks (registered user, TEMP set), with the
    /// configurator's cloud settings pointing at the cloud stand-in.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public const string User = "anna@example.test";
        public readonly CloudStandIn.Cloud Portal = new CloudStandIn.Cloud("127.0.0.1", 0, new string[0]);
        public Form1 Form { get; private set; }
        private readonly Thread _ui;
        private readonly string _work = Path.Combine(Path.GetTempPath(), "Cloud" + Guid.NewGuid().ToString("N").Substring(0, 8));

        public MainWindow()
        {
            Directory.CreateDirectory(_work);
            Environment.SetEnvironmentVariable("TEMP", _work);
            Portal.Start();
            Environment.SetEnvironmentVariable("ELRIVEX_CLOUD_URL", Portal.Url + "cloud/");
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
        /// Plays the browser on the portal's login page (signs in, or cancels): follows its redirect to
        /// the login's local callback once that listens, and gives the page the callback answered.
        /// </summary>
        public string SignIn(string query)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(30);
            string page = "";
            while (!page.Contains("<h1>"))
            {
                Assert.True(DateTime.UtcNow < deadline, "the login's callback did not answer");
                try
                {
                    using (WebClient browser = new WebClient())
                        page = browser.DownloadString(Portal.Url + "portal/login.php?redirect_uri=http://localhost:54648&" + query);
                }
                catch (WebException)
                {
                    Thread.Sleep(300);
                }
            }
            return page;
        }

        /// <summary>Logs in through the user button and the portal's page, unless already logged in.</summary>
        public void LogIn()
        {
            if (On(() => Cloud.User.IsLoggedIn))
                return;
            ClickUser();
            SignIn("user=" + User);
            Until(() => UserButton.DropDownItems.Count == 3, "the login did not end", 30);
        }

        public void LogOut()
        {
            if (On(() => Cloud.User.IsLoggedIn))
                Click(On(() => UserButton.DropDownItems[2]));
            Until(() => !Cloud.User.IsLoggedIn && UserButton.DropDownItems.Count == 0, "the logout did not end", 30);
        }

        /// <summary>Runs the action in the main window's thread, within a bounded time, and gives its result.</summary>
        public T On<T>(Func<T> action, int seconds = 60) => WindowThread.Call(Form, action, seconds);

        public void Until(Func<bool> condition, string what, int seconds = 60)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!(Form != null && Form.IsHandleCreated ? On(condition) : condition()))
            {
                Assert.True(DateTime.UtcNow < deadline, what + "; open: " + string.Join(", ", WindowThread.OpenForms().Select(f => f.GetType().Name + " '" + f.Text + "'")));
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
                foreach (Form prompt in WindowThread.OpenForms().Where(f => f != Form && f.Visible).ToList())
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
