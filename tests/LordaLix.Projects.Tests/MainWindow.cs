using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ProjectManager;
using ProjectManager.Business;
using UIComponents;
using Xunit;
using LordaLix.Tests;

namespace LordaLix.Projects.Tests
{
    /// <summary>
    /// The main window as the program shows it after its start checks, on a UI thread of its own,
    /// shared by the tests of one collection.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public Form1 Form { get; private set; }
        public string Failure = "";
        private readonly Thread _ui;

        public MainWindow()
        {
            string work = Path.Combine(Path.GetTempPath(), "Projects" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(work);
            Environment.SetEnvironmentVariable("TEMP", work);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
                key.SetValue("AlreadyRegistered", "1");

            _ui = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Failure += e.Exception + "\n";
                Application.EnableVisualStyles();
                Form = new Form1();
                Application.Run(Form);
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.IsBackground = true;
            _ui.Start();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            while ((Form == null || !Form.IsHandleCreated || !Form.Visible) && DateTime.UtcNow < deadline)
                Thread.Sleep(200);
            Assert.True(Form != null && Form.Visible, "the main window did not show");
        }

        /// <summary>
        /// Makes a new project the way a user does: the project manager's create button, then the
        /// wizard's name and gateway pages, then finish.
        /// </summary>
        public void NewProject(string name, bool everyPage = false)
        {
            Call("OpenOrBringToFrontProjectManager", false);
            OpenWindow projects = WaitFor<OpenWindow>();
            Later(projects, () => Handler(projects, "create_Click").Invoke(projects, new object[] { null, EventArgs.Empty }));
            ProjectWizard wizard = WaitFor<ProjectWizard>();
            On(() =>
            {
                wizard.Controls.Find("nomeProg", true).Single().Text = name;
                Field<Button>(wizard, "avanti").PerformClick();
            });
            On(() =>
            {
                ((RadioButton)wizard.Controls.Find("Compact", true).Single()).Checked = true;
                wizard.Controls.Find("numSerie", true).Single().Text = "000123-1720-06";
            });
            Button next = Field<Button>(wizard, "avanti");
            // The network page's addresses, and the coordinates on the next. A place name there
            // goes through the WebView geocoder's class, which needs WPF: it is left empty.
            string[][] values = { new[] { "ext_ip_addr", "127.0.0.2" }, new[] { "ext_port", "8080" }, new[] { "loc_ip_addr", "127.0.0.1" },
                new[] { "latitude", "45.5" }, new[] { "longitude", "9.2" } };
            for (int page = 3; everyPage && On(() => next.Enabled); page++)
            {
                On(() =>
                {
                    foreach (string[] value in values)
                        foreach (Control box in wizard.Controls.Find(value[0], true))
                            box.Text = value[1];
                });
                Later(wizard, next.PerformClick);
                if (page == 5)
                {
                    Form emptyLocation = WaitFor<Form>(f => f.GetType().Name == "WizardMessage");
                    Later(emptyLocation, Field<Button>(emptyLocation, "okButton").PerformClick);
                }
                Until(() => Field<int>(wizard, "stepMatching") == page, "the wizard did not turn to page " + page);
            }
            Later(wizard, () => Field<Button>(wizard, "fine").PerformClick());
            Until(() => Opened(name), "the new project did not open");
        }

        /// <summary>
        /// Selects a node of the interface tree and adds an object of the given kind through the
        /// add-object window, as a double click on its icon does.
        /// </summary>
        public TreeNode AddTo(TreeNode page, Func<Type, bool> kind)
        {
            On(() => page.TreeView.SelectedNode = page);
            int before = On(() => page.Nodes.Count);
            ToolStripItem add = Field<ToolStripItem>(Form, "addObjectToolStripButton");
            Call("mainToolStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(add));
            AddObjForm window = WaitFor<AddObjForm>();
            On(() =>
            {
                ListView icons = window.Controls.Find("tabControl", true).OfType<TabControl>().Single().TabPages[0].Controls.OfType<ListView>().Single();
                ListViewItem item = icons.Items.Cast<ListViewItem>().First(i => kind((Type)((object[])i.Tag)[0]));
                item.Selected = true;
                Handler(window, "ListView_ItemActivate").Invoke(window, new object[] { icons, EventArgs.Empty });
                if (!window.IsDisposed) window.Close();
            });
            Until(() => page.Nodes.Count == before + 1, "no object was added to the page");
            return On(() => page.Nodes[page.Nodes.Count - 1]);
        }

        /// <summary>Answers the message box that shows next with the button of that text.</summary>
        public void Answer(string button)
        {
            Form box = WaitFor<Form>(f => f.GetType().Name == "MessageBoxForm");
            On(() => box.BeginInvoke(new Action(() => box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick())));
            Until(() => box.IsDisposed || !box.Visible, "the message box stayed open");
        }

        /// <summary>Whether the project has opened: loaded, its functions listed and the window enabled.</summary>
        public bool Opened(string name)
        {
            return RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName == name && Form.Enabled
                && !Field<System.ComponentModel.BackgroundWorker>(Form, "openBackWork").IsBusy
                && Control<TreeView>("proLineTreeView").Nodes.Count > 0 && Control<TreeView>("proLineTreeView").Nodes[0].Nodes.Count > 0;
        }

        /// <summary>Runs a private handler of the main window on its thread.</summary>
        public object Call(string method, params object[] arguments)
        {
            return On(() => Handler(Form, method).Invoke(Form, arguments));
        }

        /// <summary>Runs the action in the main window's thread, within a bounded time, and gives its result.</summary>
        public T On<T>(Func<T> action, int seconds = 60) => WindowThread.Call(Form, action, seconds);

        public void On(Action action)
        {
            On(() => { action(); return true; });
        }

        /// <summary>
        /// Starts a handler that shows a modal window and returns once that window is up.
        /// </summary>
        public T Modal<T>(string method, params object[] arguments) where T : Form
        {
            Later(Form, () => Handler(Form, method).Invoke(Form, arguments));
            return WaitFor<T>();
        }

        /// <summary>Queues an action on a window's thread, keeping what it throws.</summary>
        public void Later(Control window, Action action)
        {
            On(() => window.BeginInvoke(new Action(() =>
            {
                try { action(); }
                catch (Exception e) { Failure += e + "\n"; }
            })));
        }

        public T WaitFor<T>(Func<T, bool> ready = null) where T : Form
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(60);
            while (DateTime.UtcNow < deadline)
            {
                T found = On(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (ready == null || ready(f))));
                if (found != null)
                    return found;
                Thread.Sleep(200);
            }
            throw new TimeoutException(typeof(T).Name + " did not show; open: " + OpenWindows() + " " + Failure);
        }

        /// <summary>Waits until a condition read on the window's thread holds.</summary>
        public void Until(Func<bool> condition, string what)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(90);
            while (!On(condition))
            {
                if (DateTime.UtcNow > deadline)
                    Assert.True(false, what + " " + OpenWindows() + " " + Failure);
                Thread.Sleep(200);
            }
        }

        public static void Shot(string name)
        {
            // A picture of the display beside a failure, where ImageMagick is installed.
            try { System.Diagnostics.Process.Start("import", "-window root " + Path.Combine(Path.GetTempPath(), name + ".png")).WaitForExit(); }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private string OpenWindows()
        {
            Shot("failure" + DateTime.Now.ToString("HHmmss"));
            return string.Join(", ", On(() => Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Text + ":" + f.Visible
                + ":" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text))).ToArray()));
        }

        public static MethodInfo Handler(object target, string method)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == method);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        public T Control<T>(string name) where T : Control
        {
            return On(() => (T)Form.Controls.Find(name, true).Single());
        }

        public void Dispose()
        {
            try
            {
                Form.BeginInvoke(new Action(() => Application.ExitThread()));
                _ui.Join(10000);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    [CollectionDefinition("main window")]
    public class MainWindowCollection : ICollectionFixture<MainWindow>
    {
    }
}
