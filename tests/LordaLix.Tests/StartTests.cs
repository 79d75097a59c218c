using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using commComponents;
using commComponents.CustomAttributes;
using Microsoft.Win32;
using ProjectManager.Business;
using sysComponents;
using Xunit;

namespace LordaLix.Tests
{
    public class StartTests
    {
        /// <summary>
        /// A project archive as the program exports it: cfg.xml, whose root element names the
        /// project, zipped with the export password.
        /// </summary>
        private static string MakeProjectArchive(string directory, string projectName)
        {
            string cfg = Path.Combine(directory, "cfg.xml");
            File.WriteAllText(cfg, "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + projectName +
                " width=\"1024\" height=\"703\" theme=\"0\" line_type=\"0\" header=\"1\" version=\"1.0.0.0\" comments=\"\">" +
                "<Functions /><Resources /><Fonts /><FontFiles /><System /></" + projectName + ">");
            string archive = Path.Combine(directory, projectName + ".tup");
            using (ZipFile zip = new ZipFile())
            {
                zip.Password = Utils.StaticRes.ImportDefaultPassword;
                zip.AddFile(cfg, "");
                zip.Save(archive);
            }
            return archive;
        }

        private static void AnswerOpenPrompt(string answer)
        {
            try
            {
                foreach (Form prompt in WindowThread.OpenForms().Where(f => !(f is Form1)).ToList())
                    // Posted: a window thread held by the open answers when it is free again.
                    prompt.BeginInvoke(new Action(() =>
                    {
                        foreach (Button button in prompt.Controls.OfType<Button>().Where(b => b.Text.Replace("&", "") == answer))
                            button.PerformClick();
                    }));
            }
            catch (InvalidOperationException)
            {
                // The list of open windows changed while it was read: the next round looks again.
            }
        }

        private const string RegistryPath = @"Software\Elrivex\ConfiguratorUP";
        private const string Password = "s3cret!x";
        private int exitCode = int.MinValue;

        /// <summary>Runs the program's Main, as the README's start line does, on a window thread of its own.</summary>
        private Thread StartProgram(params string[] args)
        {
            // A user who registered: the registration dialog is not shown, the splash is.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                key.SetValue("AlreadyRegistered", "1");
            // Each start is a process of its own: what a process makes once goes with the previous start, the
            // project manager and mono's control that carries every thread's posts to the window thread.
            typeof(global::ProjectManager.Business.ProjectManager.ProjectManagerActivator).GetProperty("ProjectManagerUniqueInstanceSharedObject").SetValue(null, null);
            Thread ui = new Thread(() =>
            {
                Control poster = new Control();
                poster.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, poster);
                // Main sets it only when a file is given; a start without one opens none.
                typeof(Form1).Assembly.GetType("LordaLix.Program").GetField("open_file").SetValue(null, args.Length > 0);
                exitCode = (int)typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            return ui;
        }

        /// <summary>
        /// Waits for the main window with the project of that name open and shown, calling eachRound meanwhile.
        /// </summary>
        private static Form1 WaitForProject(string projectName, Action<Form1> eachRound = null)
        {
            Form1 form = null;
            string rootNodeText = null;
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            while (rootNodeText != projectName && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(500);
                form = form ?? WindowThread.OpenForms().OfType<Form1>().FirstOrDefault();
                // Before the window is listed too: its load asks its questions first.
                eachRound?.Invoke(form);
                if (form == null || !form.IsHandleCreated)
                    continue;
                // Read from this thread: a call into the window's thread would compete with it for the display.
                TreeView proLine = (TreeView)form.Controls.Find("proLineTreeView", true).Single();
                // The open has ended when its wait dialog is gone and the first page is selected.
                bool opened = proLine.SelectedNode != null && !WindowThread.OpenForms().OfType<WaitDialog>().Any();
                rootNodeText = form.Visible && form.Opacity == 1 && opened ? proLine.Nodes[0].Text : null;
            }
            Assert.NotNull(form);
            Assert.Equal(projectName, rootNodeText);
            return form;
        }

        /// <summary>
        /// Whether the main window takes mouse and keyboard input. Under mono a form that Application.Run shows
        /// hands its Enabled to its native window only as that window is made, which is when OnLoad runs: a
        /// form disabled there keeps a disabled native window, whatever Enabled says later.
        /// </summary>
        private static bool TakesInput(Form1 form)
        {
            MethodInfo isEnabled = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.NonPublic);
            return WindowThread.Call(form, () => form.Enabled && (bool)isEnabled.Invoke(null, new object[] { form.Handle }));
        }

        /// <summary>A project's cfg.xml, with these functions, as the project manager reads it.</summary>
        private static string ProjectCfg(string projectName, string functions)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + projectName + " width=\"1024\" height=\"703\" theme=\"0\" line_type=\"0\" header=\"1\" version=\"1.0.0.0\" comments=\"\">" +
                "<Functions>" + functions + "</Functions><Resources /><Fonts /><FontFiles /><System /></" + projectName + ">";
        }

        /// <summary>An empty project in the projects' folder; returns its folder.</summary>
        private static string MakeProject(string projectName)
        {
            string project = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName);
            Directory.CreateDirectory(project);
            File.WriteAllText(Path.Combine(project, "cfg.xml"), ProjectCfg(projectName, ""));
            return project;
        }

        private void CloseProgram(Form1 form, Thread ui)
        {
            // Closing asks whether to save what the open changed: the test answers No.
            form.BeginInvoke(new Action(form.Close));
            DateTime deadline = DateTime.UtcNow.AddSeconds(60);
            while (!ui.Join(500) && DateTime.UtcNow < deadline)
                AnswerOpenPrompt("No");
            Assert.False(ui.IsAlive, "the program did not end when its main window closed");
            Assert.Equal(0, exitCode);
        }

        /// <summary>The settings' "Required Authentication", with the credentials it asks for.</summary>
        private static void RequireStartupLogin()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                if (key.GetValue("GUID") == null)
                    key.SetValue("GUID", Guid.NewGuid().ToString());
            Assert.True(ApplicationSettings.SetLoginCredentials("user@example.com", Password));
            ApplicationSettings.SetStartupAuthentication(true);
        }

        [Fact]
        public void The_registration_dialog_records_the_registration_only_when_accepted()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                key.SetValue("AlreadyRegistered", "0");
            string Registered()
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
                    return (string)key.GetValue("AlreadyRegistered");
            }

            using (RegistrationFormElrivex dialog = new RegistrationFormElrivex(Guid.NewGuid().ToString()))
            {
                dialog.Shown += (sender, e) => dialog.Close();
                dialog.ShowDialog();
            }
            Assert.Equal("0", Registered());

            using (RegistrationFormElrivex dialog = new RegistrationFormElrivex(Guid.NewGuid().ToString()))
            {
                dialog.Shown += (sender, e) => ((Button)dialog.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
            Assert.Equal("1", Registered());
        }

        [Fact]
        public void The_splash_ends_its_message_loop_before_handing_over()
        {
            SplashScreenElrivex.ShowSplashScreen();
            Thread splash = (Thread)typeof(SplashScreenElrivex).GetField("ms_oThread", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Assert.True(splash.IsAlive);
            // The close waits for the splash's thread: on a thread of its own, so a splash that never ends fails this test.
            Assert.True(System.Threading.Tasks.Task.Run(() => SplashScreenElrivex.CloseForm(null)).Wait(60000), "the splash did not close");
            Assert.False(splash.IsAlive);
            Assert.Null(SplashScreenElrivex.ms_frmSplash);
        }

        [Fact]
        public void Start_with_a_project_file_asks_the_start_up_login_and_shows_the_main_window_with_that_project_open()
        {
            string projectName = "Start" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string work = Path.Combine(Path.GetTempPath(), projectName);
            Directory.CreateDirectory(work);
            // The importer unpacks under %TEMP%, which only Windows sets.
            Environment.SetEnvironmentVariable("TEMP", work);
            RequireStartupLogin();

            try
            {
                Thread ui = StartProgram(MakeProjectArchive(work, projectName));
                bool asked = false;
                Form1 form = WaitForProject(projectName, main =>
                {
                    LoginWizard login = WindowThread.OpenForms().OfType<LoginWizard>().FirstOrDefault(f => f.Visible);
                    if (login == null)
                        return;
                    // Asked while the main window is still dimmed behind it.
                    asked = main != null && main.Opacity < 1;
                    WindowThread.Call(login, () =>
                    {
                        login.Controls.Find("passwordTextBox", true).Single().Text = Password;
                        ((Button)login.Controls.Find("loginButton", true).Single()).PerformClick();
                        return true;
                    });
                });

                Assert.True(asked, "the start-up login was not asked before the window was usable");
                Assert.Equal(projectName, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName);
                Assert.True(File.Exists(Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName, "cfg.xml")));
                Assert.Contains(projectName, form.Text);

                // The System tree's add menu offers every system component that asks to be shown
                // (the Iris, Dorvador and Zigbee ones only beside their marker files, absent here).
                Type[] hidden = { typeof(SysIrisBox), typeof(SysDorvadorDevice), typeof(SysZigbeeGateway) };
                string[] offered = typeof(SysGenericObj).Assembly.GetExportedTypes()
                    .Where(t => t.BaseType == typeof(SysGenericObj) && !hidden.Contains(t) && t.GetCustomAttributes(typeof(UIComponentPriority), false).Cast<UIComponentPriority>().FirstOrDefault()?.showInMenu != false)
                    .Select(t => t.AssemblyQualifiedName).OrderBy(n => n).ToArray();
                ContextMenuStrip addMenu = (ContextMenuStrip)typeof(Form1).GetField("addSystemItemsContextMenuStrip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(offered, addMenu.Items.OfType<ToolStripMenuItem>().Select(i => i.Name).OrderBy(n => n).ToArray());

                CloseProgram(form, ui);
            }
            finally
            {
                Utils.WindowsRegistryWrapper.TryEraseSecurityKeys();
                string imported = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName);
                if (Directory.Exists(imported)) Directory.Delete(imported, true);
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void Exit_on_the_start_up_login_ends_the_program()
        {
            RequireStartupLogin();
            try
            {
                Thread ui = StartProgram();
                LoginWizard login = null;
                DateTime deadline = DateTime.UtcNow.AddSeconds(120);
                while (login == null && DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(500);
                    login = WindowThread.OpenForms().OfType<LoginWizard>().FirstOrDefault(f => f.Visible);
                }
                Assert.NotNull(login);
                login.BeginInvoke(new Action(((Button)login.Controls.Find("exitButton", true).Single()).PerformClick));
                Assert.True(ui.Join(60000), "the program kept running after Exit on the start-up login");
                Assert.Equal(0, exitCode);
            }
            finally
            {
                Utils.WindowsRegistryWrapper.TryEraseSecurityKeys();
            }
        }

        [Fact]
        public void Start_after_a_crash_restores_the_backup_into_a_window_that_takes_clicks()
        {
            string projectName = "Crash" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string project = MakeProject(projectName);
            // The autosave's copy holds what the crash left unsaved: a page in the first function.
            File.WriteAllText(Form1.fileCfgTmp, ProjectCfg(projectName, "<Function index=\"0\" guid=\"B1wBLj6ICEK32ZcTJKfaAQ\" active=\"0\" label=\"F0\" image=\"\" useAnimatedImage=\"1\"><trs />" +
                "<Page index=\"0\" label=\"Unsaved\" web=\"True\" guid=\"0ut21GbvzUCNfsrObtAI5Q\"><trs /></Page></Function>"));

            Thread ui = StartProgram();
            try
            {
                Form1 form = WaitForProject(projectName + "_recovered(1)", main => AnswerOpenPrompt("Yes"));
                Assert.True(TakesInput(form), "the window stayed disabled after the restore");
                TreeView proLine = (TreeView)form.Controls.Find("proLineTreeView", true).Single();
                Assert.EndsWith("Unsaved", proLine.Nodes[0].Nodes[0].Nodes[0].Text);
                Assert.False(File.Exists(Form1.fileCfgTmp));
                CloseProgram(form, ui);
            }
            finally
            {
                foreach (string directory in Directory.GetDirectories(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName + "*"))
                    Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void Start_with_the_last_opened_project_set_opens_it_into_a_window_that_takes_input()
        {
            string projectName = "Last" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string project = MakeProject(projectName);
            // The settings window's "On start, open this projects" is "Last opened projects", and this one was opened last.
            string settings = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, RuntimeCurrentLoadedProjectInfo.APPLICATION_SETTINGS_FILE);
            string kept = File.Exists(settings) ? File.ReadAllText(settings) : null;
            File.WriteAllText(settings, "<Settings startup=\"1\" startup_project=\"" + Path.Combine(project, "cfg.xml") + "\" />");

            Thread ui = StartProgram();
            try
            {
                Form1 form = WaitForProject(projectName);
                Assert.True(TakesInput(form), "the window took no input after opening the last project");
                CloseProgram(form, ui);
            }
            finally
            {
                if (kept == null)
                    File.Delete(settings);
                else
                    File.WriteAllText(settings, kept);
                Directory.Delete(project, true);
            }
        }
    }
}
