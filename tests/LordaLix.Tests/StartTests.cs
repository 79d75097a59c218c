using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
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
                foreach (Form prompt in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                    prompt.Invoke(new Action(() =>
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

        [Fact]
        public void Start_with_a_project_file_shows_the_main_window_with_that_project_open()
        {
            string projectName = "Start" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string work = Path.Combine(Path.GetTempPath(), projectName);
            Directory.CreateDirectory(work);
            // The importer unpacks under %TEMP%, which only Windows sets.
            Environment.SetEnvironmentVariable("TEMP", work);
            // A user who registered: the registration dialog is not shown.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
                key.SetValue("AlreadyRegistered", "1");

            string archive = MakeProjectArchive(work, projectName);
            int exitCode = int.MinValue;
            Thread ui = new Thread(() => exitCode = (int)typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { new[] { archive } }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            try
            {
                Form1 form = null;
                string rootNodeText = null;
                DateTime deadline = DateTime.UtcNow.AddSeconds(120);
                while (rootNodeText != projectName && DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(500);
                    form = form ?? Application.OpenForms.OfType<Form1>().FirstOrDefault();
                    if (form == null || !form.IsHandleCreated)
                        continue;
                    // Read from this thread: a call into the window's thread would compete with it for the display.
                    TreeView proLine = (TreeView)form.Controls.Find("proLineTreeView", true).Single();
                    // The open has ended when its wait dialog is gone and the first page is selected.
                    bool opened = proLine.SelectedNode != null && !Application.OpenForms.OfType<WaitDialog>().Any();
                    rootNodeText = form.Visible && form.Opacity == 1 && opened ? proLine.Nodes[0].Text : null;
                }

                Assert.NotNull(form);
                Assert.Equal(projectName, rootNodeText);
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

                // Closing asks whether to save what the import changed: the test answers No.
                form.BeginInvoke(new Action(form.Close));
                deadline = DateTime.UtcNow.AddSeconds(60);
                while (!ui.Join(500) && DateTime.UtcNow < deadline)
                    AnswerOpenPrompt("No");
                Assert.False(ui.IsAlive, "the program did not end when its main window closed");
                Assert.Equal(0, exitCode);
            }
            finally
            {
                string imported = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName);
                if (Directory.Exists(imported)) Directory.Delete(imported, true);
                Directory.Delete(work, true);
            }
        }
    }
}
