using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32;
using ProjectManager.Business;
using SmartHomeServerStandIn;
using sysComponents;
using Xunit;
using LordaLix.Tests;

namespace LordaLix.Deploy.Tests
{
    /// <summary>
    /// The main window with a project of its own open, made as the start makes it (registered user, TEMP set),
    /// without the splash. The project's gateway is this machine.
    /// </summary>
    public class MainWindow : IDisposable
    {
        public const int CloudPort = 5081;
        public readonly Form1 Form;
        public readonly string ProjectName = "Deploy" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string work;
        private readonly Thread ui;

        public MainWindow()
        {
            work = Path.Combine(Path.GetTempPath(), ProjectName);
            Directory.CreateDirectory(work);
            Environment.SetEnvironmentVariable("TEMP", work);
            // The cloud is a host: the cloud stand-in that a test starts on this machine.
            Environment.SetEnvironmentVariable("ELRIVEX_CLOUD_URL", "http://127.0.0.1:" + CloudPort + "/cloud/");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
                key.SetValue("AlreadyRegistered", "1");
            string cfg = Path.Combine(work, "cfg.xml");
            File.WriteAllText(cfg, "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + ProjectName +
                " width=\"1024\" height=\"703\" theme=\"0\" line_type=\"0\" header=\"1\" version=\"1.0.0.0\" comments=\"\">" +
                "<Functions /><Resources /><Fonts /><FontFiles /><System /></" + ProjectName + ">");
            string archive = Path.Combine(work, ProjectName + ".tup");
            using (ZipFile zip = new ZipFile())
            {
                zip.Password = Utils.StaticRes.ImportDefaultPassword;
                zip.AddFile(cfg, "");
                zip.Save(archive);
            }
            Type program = typeof(Form1).Assembly.GetType("LordaLix.Program");
            program.GetField("open_file").SetValue(null, true);
            program.GetField("file_to_open").SetValue(null, archive);

            Form1 form = null;
            ui = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                form = new Form1();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            bool opened = false;
            while (!opened && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(500);
                if (form == null || !form.IsHandleCreated) continue;
                TreeView proLine = (TreeView)form.Controls.Find("proLineTreeView", true).Single();
                opened = proLine.SelectedNode != null && !WindowThread.OpenForms().OfType<WaitDialog>().Any();
            }
            if (!opened) throw new TimeoutException("the project did not open");
            Form = form;
        }

        /// <summary>The gateway stand-in, started on this machine.</summary>
        public static HubServer Gateway()
        {
            HubServer gateway = new HubServer("127.0.0.1");
            gateway.Start();
            return gateway;
        }

        /// <summary>Waits for the gateway's first project upload and gives it.</summary>
        public HubServer.Upload Uploaded(HubServer gateway, int seconds = 60)
        {
            for (DateTime deadline = DateTime.UtcNow.AddSeconds(seconds); DateTime.UtcNow < deadline; Thread.Sleep(300))
                lock (gateway.Uploads)
                    if (gateway.Uploads.Count > 0) return gateway.Uploads[0];
            throw new TimeoutException("the gateway received no upload; open: " + OpenWindows());
        }

        public SysComp System => (SysComp)((TreeView)Form.Controls.Find("systemTreeView", true).Single()).Nodes[0].Tag;

        public string ProjectDirectory => RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;

        /// <summary>Sets the gateway's settings in the window's thread, as the property grid does.</summary>
        public void SetGateway(string address, string servicePassword)
        {
            Call(Form, () =>
            {
                System.IP_addr = address;
                System.local_IP_addr = address;
                System.service_pass = servicePassword;
                System.ext_addr_port = 7550;
            });
            // Saved, the deploy jobs ask nothing about unsaved changes.
            Call(Form, Form.Save);
        }

        /// <summary>Clicks a menu item of the main window as a user does; the click returns at once.</summary>
        public void Click(string menuItem)
        {
            ToolStripItem item = (ToolStripItem)typeof(Form1).GetField(menuItem, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
            Assert.True(Call(Form, () => item.Enabled), menuItem + " is disabled");
            Form.BeginInvoke(new Action(item.PerformClick));
        }

        /// <summary>
        /// Waits for an open window other than the main one with an enabled button so labelled, presses it, and
        /// gives what the window said.
        /// </summary>
        public string Answer(string button, int seconds = 60)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < deadline)
            {
                try
                {
                    foreach (Form prompt in WindowThread.OpenForms().Where(f => f != Form && f.Visible).ToList())
                    {
                        Button found = Buttons(prompt).FirstOrDefault(b => b.Enabled && b.Visible && b.Text.Replace("&", "") == button);
                        if (found != null)
                        {
                            string said = Said(prompt);
                            // Posted: what the button opens next may hold the window's thread.
                            prompt.BeginInvoke(new Action(found.PerformClick));
                            return said;
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // The list of open windows changed while it was read: the next round looks again.
                }
                Thread.Sleep(300);
            }
            throw new TimeoutException("no window offered " + button + "; open: " + OpenWindows());
        }

        /// <summary>The windows open beside the main one and what they show, for a failure's message.</summary>
        public string OpenWindows()
        {
            return string.Join("; ", WindowThread.OpenForms().Where(f => f != Form).ToList().Select(f => f.GetType().Name + " '" + f.Text + "': " + Said(f)));
        }

        /// <summary>A message box's text (a private field of mono's message box), else the labels and lists a window shows.</summary>
        private static string Said(Form window)
        {
            return window.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(window) +
                string.Join(" | ", Call(window, () => Texts(window).ToList(), 5));
        }

        /// <summary>Waits for an open window of the given type and gives the texts it shows.</summary>
        public List<string> TextsOf<T>(int seconds = 60) where T : Form
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < deadline)
            {
                T shown = WindowThread.OpenForms().OfType<T>().FirstOrDefault(f => f.Visible);
                if (shown != null)
                    return Call(shown, () => Texts(shown).ToList());
                Thread.Sleep(300);
            }
            throw new TimeoutException("no " + typeof(T).Name + " opened");
        }

        /// <summary>Runs the call in the thread of the window, within a bounded time, and gives its result.</summary>
        public static T Call<T>(Control window, Func<T> call, int seconds = 60) => WindowThread.Call(window, call, seconds);

        public static void Call(Control window, Action call, int seconds = 60) => WindowThread.Call(window, () => { call(); return true; }, seconds);

        /// <summary>The texts a window shows in its labels and lists, to read what a dialog reports.</summary>
        public static IEnumerable<string> Texts(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Label) yield return c.Text;
                if (c is ListBox) foreach (object item in ((ListBox)c).Items) yield return item.ToString();
                foreach (string t in Texts(c)) yield return t;
            }
        }

        private static IEnumerable<Button> Buttons(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button) yield return (Button)c;
                foreach (Button b in Buttons(c)) yield return b;
            }
        }

        public void Dispose()
        {
            try
            {
                Form.BeginInvoke(new Action(Form.Close));
                DateTime deadline = DateTime.UtcNow.AddSeconds(30);
                while (!ui.Join(500) && DateTime.UtcNow < deadline)
                    try { Answer("No", 1); } catch (TimeoutException) { }
            }
            finally
            {
                string imported = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, ProjectName);
                if (Directory.Exists(imported)) Directory.Delete(imported, true);
                Directory.Delete(work, true);
            }
        }
    }
}
