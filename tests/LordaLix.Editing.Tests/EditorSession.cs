using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ProjectManager.Business;
using Xunit;
using LordaLix.Tests;

namespace LordaLix.Editing.Tests
{
    /// <summary>
    /// The main window on its own thread, as the program starts it after the splash, with a
    /// project of one function, one page and three objects opened through the project manager.
    /// </summary>
    public sealed class EditorSession : IDisposable
    {
        public const string ProjectName = "EditingJobs";
        public Form1 Form { get; private set; }
        public string Work { get; }
        private readonly Thread ui;

        public EditorSession()
        {
            Work = Path.Combine(Path.GetTempPath(), "LordaLixEditing" + Guid.NewGuid().ToString("N").Substring(0, 8));
            string projectDirectory = Path.Combine(Work, ProjectName);
            Directory.CreateDirectory(projectDirectory);
            Environment.SetEnvironmentVariable("TEMP", Work);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
                key.SetValue("AlreadyRegistered", "1");
            // Object ids differ at each run: the clipboard archive outlives it and refuses an item it holds.
            string run = Guid.NewGuid().ToString("N");
            File.WriteAllText(Path.Combine(projectDirectory, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_FILE),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + ProjectName +
                " width=\"1024\" height=\"703\" theme=\"0\" line_type=\"0\" header=\"1\" default_l=\"9\" custom_l=\"16\" version=\"1.0.0.0\" comments=\"\">" +
                "<Functions><Function index=\"0\" guid=\"f0\" active=\"1\" label=\"Lights\" image=\"\">" +
                "<Page index=\"0\" guid=\"p0\" label=\"Ground\">" +
                "<UIScritta guid=\"o1" + run + "\" label=\"Title\" posX=\"10\" posY=\"10\" scale=\"100\" />" +
                "<UIBlinds guid=\"o2" + run + "\" label=\"Kitchen\" posX=\"300\" posY=\"120\" scale=\"100\" ETS_move_group=\"1/2/3\" ETS_stop_group=\"1/2/4\" />" +
                "<UIBlinds guid=\"o3" + run + "\" label=\"Hall\" posX=\"120\" posY=\"300\" scale=\"100\" ETS_move_group=\"1/3/3\" ETS_stop_group=\"1/2/4\" />" +
                "</Page></Function></Functions><Resources /><Fonts /><FontFiles /><System /></" + ProjectName + ">");

            ui = new Thread(() =>
            {
                Application.EnableVisualStyles();
                Form = new Form1();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            WaitFor(() => Form != null && Form.IsHandleCreated && Form.Visible, "the main window did not open");
            Run(() =>
            {
                var manager = ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject;
                manager.ChangeAndOpenWorkingDirectory(manager.GetProjectAndSnapshots(projectDirectory, true));
            });
            // A backup left by an earlier run may be restored first: its save prompt is answered No.
            WaitFor(() => Run(() => AnswerPrompts("No") | true) && Run(() => Tree("proLineTreeView").SelectedNode?.Level >= 1 && Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes.Count > 0), "the project did not open");
            // The open ends with the first function or page selected; what it queued runs first.
            Thread.Sleep(1000);
            Run(() => Application.DoEvents());
        }

        public static bool AnswerPrompts(string answer)
        {
            foreach (Form prompt in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                foreach (Button button in prompt.Controls.OfType<Button>().Where(b => b.Text.Replace("&", "") == answer))
                    button.PerformClick();
            return true;
        }

        public TreeView Tree(string name) => (TreeView)Form.Controls.Find(name, true).Single();

        /// <summary>A control or menu item of a window, by its designer name.</summary>
        public static T Part<T>(object window, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo field = window.GetType().GetField(name, flags);
            return (T)(field != null ? field.GetValue(window) : window.GetType().GetProperty(name, flags).GetValue(window));
        }

        /// <summary>The object node with this label on the project's first page.</summary>
        public TreeNode ObjectNode(string label) => Run(() =>
            Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.EndsWith(" - " + label)));

        /// <summary>Selects a node in the interface tree as a click on it does.</summary>
        public void Select(TreeNode node) => Run(() =>
        {
            TreeView tree = Tree("proLineTreeView");
            tree.Focus();
            tree.SelectedNode = node;
            Application.DoEvents();
        });

        /// <summary>Clicks a toolbar button or menu item of the main window.</summary>
        public void Click(string item) => Run(() => Part<ToolStripItem>(Form, item).PerformClick());

        /// <summary>Clicks a button of the main toolbar, whose clicks its ItemClicked handler dispatches.</summary>
        public void ClickToolbar(string item) =>
            Call("mainToolStrip_ItemClicked", Part<ToolStrip>(Form, "mainToolStrip"), new ToolStripItemClickedEventArgs(Part<ToolStripItem>(Form, item)));

        /// <summary>Runs the action in the main window's thread, within a bounded time, and gives its result.</summary>
        public T Run<T>(Func<T> action, int seconds = 60) => WindowThread.Call(Form, action, seconds);

        public void Run(Action action) => Run(() => { action(); return true; });

        /// <summary>Calls one of the main window's own handlers, as its menu or toolbar does.</summary>
        public object Call(string method, params object[] arguments) => Run(() =>
            typeof(Form1).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Single(m => m.Name == method && m.GetParameters().Length == arguments.Length).Invoke(Form, arguments));

        public static void WaitFor(Func<bool> condition, string failure, int seconds = 120)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, failure);
                Thread.Sleep(200);
            }
        }

        public void Dispose()
        {
            try { Form.BeginInvoke(new Action(() => { Application.ExitThread(); })); ui.Join(20000); } catch (Exception) { }
        }
    }

    [CollectionDefinition("Editor")]
    public class EditorCollection : ICollectionFixture<EditorSession> { }
}
