/*
 * Drives the program's real main window, shared through the MainWindow fixture, to check that
 * projects are created, saved, closed, reopened, renamed, imported and restored from the autosave
 * backup, and that the wizard keeps its inputs and refuses bad ones. Each test makes its own
 * project under a fresh random name, so the projects left behind in the shared window and
 * container do not clash. Controls are read and changed only through the fixture's On, Later,
 * WaitFor and Until, which run on the window's UI thread or poll it. Private handlers and fields
 * are reached by reflection under their names.
 */
using System;
using System.IO;
using System.Linq;
using commComponents;
using System.Windows.Forms;
using ProjectManager;
using ProjectManager.Business;
using UIComponents;
using Xunit;

namespace LordaLix.Projects.Tests
{
    /// <summary>
    /// The collection name ties this class to MainWindowCollection, so xUnit builds one MainWindow
    /// for all these tests, passes it to the constructor and runs the tests one after another.
    /// </summary>
    [Collection("main window")]
    public class ProjectTests
    {
        private readonly MainWindow _main;

        public ProjectTests(MainWindow main)
        {
            _main = main;
        }

        [Fact]
        public void A_new_project_from_the_wizard_is_created_saved_and_opened()
        {
            string name = "Wizard" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // With everyPage set, NewProject also fills the network and coordinate pages and steps
            // through every page before finishing, which the address check below relies on.
            _main.NewProject(name, true);
            Assert.True(File.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath));
            // The root of the functions tree carries the project's name.
            Assert.Equal(name, _main.Control<TreeView>("proLineTreeView").Nodes[0].Text);
            // The gateway and network pages reach the project's system object.
            sysComponents.SysComp system = (sysComponents.SysComp)_main.On(() => MainWindow.Field<TreeNode>(_main.Form, "sysNode").Tag);
            // The serial typed on the gateway page.
            Assert.Equal("000123-1720-06", system.server_serial);
            Assert.Equal("127.0.0.2", system.IP_addr);
        }
    
        /// <summary>
        /// Six hex digits of a new GUID keep the names of projects made in the shared window apart
        /// between tests.
        /// </summary>
        private static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>
        /// Read again on each use, so after a reopen it gives the first function of the new tree.
        /// </summary>
        private TreeNode FirstFunction => _main.On(() => _main.Control<TreeView>("proLineTreeView").Nodes[0].Nodes[0]);

        /// <summary>
        /// Opens the project manager, or brings it to the front, and waits until it is visible and
        /// the loaded project has its tile.
        /// </summary>
        private OpenWindow ProjectManagerWindow()
        {
            _main.Call("OpenOrBringToFrontProjectManager", false);
            OpenWindow projects = _main.WaitFor<OpenWindow>();
            // The window lays out a tile for each project once it is shown.
            _main.Until(() => RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject?.ViewModel != null, "the project has no tile");
            return projects;
        }

        /// <summary>
        /// The handler acts on the shared project manager's selected project, which is set first; a
        /// null selection is used for close. The sender passed is a new Button whose Tag holds the
        /// handler name.
        /// </summary>
        private void Click(OpenWindow projects, string button, Project selected)
        {
            // Queued rather than run with On, so the test thread is not held if the handler shows
            // a modal window; what it throws is kept in Failure.
            _main.Later(projects, () =>
            {
                ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.SelectedTargetProject = selected;
                MainWindow.Handler(projects, button).Invoke(projects, new object[] { new Button { Tag = button }, EventArgs.Empty });
            });
        }

        [Fact]
        public void A_saved_project_closes_and_reopens_from_the_project_manager_with_its_objects()
        {
            string name = NewName("Save");
            _main.NewProject(name);
            // AddTo gives back the new page node, which then receives the text object.
            TreeNode page = _main.AddTo(FirstFunction, t => t == typeof(Pagina_class));
            _main.AddTo(page, t => t == typeof(UIScritta));
            ToolStripItem save = MainWindow.Field<ToolStripItem>(_main.Form, "saveProjectToolStripButton");
            Assert.True(_main.On(() => save.Enabled));
            _main.Call("mainToolStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(save));
            // A disabled save button means the click left nothing unsaved.
            Assert.False(_main.On(() => save.Enabled));
            Project project = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject;
            // The saved file, read as text, names the added object.
            Assert.Contains("<UIScritta", File.ReadAllText(project.ProjectFilePath));

            OpenWindow projects = ProjectManagerWindow();
            Click(projects, "closeButton_Click", null);
            _main.Until(() => RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject == null, "the project did not close");

            Click(projects, "openButton_Click", project);
            // One page under the first function means the saved objects came back with the
            // project.
            _main.Until(() => _main.Opened(name) && FirstFunction.Nodes.Count == 1, "the project did not reopen");
            Assert.IsType<UIScritta>(_main.On(() => FirstFunction.Nodes[0].Nodes[0].Tag));
            // What the open writes itself (the version stamp) leaves nothing to save at close.
            Assert.False(_main.On(() => save.Enabled));
        }

        [Fact]
        public void A_Belridor_file_given_to_the_component_stays_in_the_saved_project_and_fills_its_tree_again_on_reopening()
        {
            string name = NewName("Belridor");
            _main.NewProject(name);
            string file = Path.Combine(Path.GetTempPath(), name + ".xml");
            // A minimal file with a project name and one area. These are the names the component's
            // tree shows after the reopen.
            File.WriteAllText(file, "<HWProject><ProjectName>Villa</ProjectName><Area><Name>Ground</Name><Id>1</Id></Area></HWProject>");
            var belridor = (sysComponents.SysBelridorComp)_main.Call("addObject", typeof(sysComponents.SysBelridorComp));
            _main.On(() => belridor.prj_filename = file);
            ToolStripItem save = MainWindow.Field<ToolStripItem>(_main.Form, "saveProjectToolStripButton");
            _main.Call("mainToolStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(save));
            Project project = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject;
            // The saved copy's file name is built from the prj_filename_res attribute that saving
            // writes on the component's XML node, giving res plus that value plus .ltr.
            string kept = Path.Combine(project.FullDirectoryPath, "res" + belridor.my_node.Attributes["prj_filename_res"].Value + ".ltr");
            Assert.True(File.Exists(kept), "the Belridor file is not in the project folder");
            // Removing the unused resources keeps the one the component names.
            _main.On(() => ((LordaLix.Form1)_main.Form).ExecuteProjectOptimization());
            Assert.True(File.Exists(kept), "the resource clean-up deleted the Belridor file");
            // The reopened project reads its own copy, not the file first chosen.
            File.Delete(file);

            OpenWindow projects = ProjectManagerWindow();
            Click(projects, "closeButton_Click", null);
            _main.Until(() => RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject == null, "the project did not close");
            Click(projects, "openButton_Click", project);
            _main.Until(() => _main.Opened(name), "the project did not reopen");
            // Walks root, groups, then objects of the system tree. Single requires exactly one
            // Belridor component in the reopened project.
            TreeNode root = _main.On(() => _main.Control<TreeView>("systemTreeView").Nodes[0].Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>())
                .Select(n => n.Tag).OfType<sysComponents.SysBelridorComp>().Single().getTreeNode());
            // Villa comes from the file's ProjectName, and Ground from its one Area.
            Assert.Equal("Villa", root.Text);
            Assert.Equal("Ground", root.Nodes[0].Text);
        }

        [Fact]
        public void Renaming_the_open_project_refuses_an_empty_name_and_moves_it_to_the_new_one()
        {
            string name = NewName("Rename"), renamed = NewName("Renamed");
            _main.NewProject(name);
            Project project = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject;
            string before = project.FullDirectoryPath;
            OpenWindow projects = ProjectManagerWindow();
            Click(projects, "rename_Click", project);
            RenameForm rename = _main.WaitFor<RenameForm>();
            TextBox title = MainWindow.Field<TextBox>(rename, "titleTextBox");
            Button accept = MainWindow.Field<Button>(rename, "mainButton");
            // An empty title must be refused.
            _main.On(() => title.Text = "");
            _main.Later(rename, accept.PerformClick);
            // Closes the message shown for the empty name. The rename window must still be showing
            // afterwards.
            _main.Answer("OK");
            Assert.True(_main.On(() => rename.Visible));

            _main.On(() => title.Text = renamed);
            _main.Later(rename, accept.PerformClick);
            // Closes the message box that follows the accepted rename.
            _main.Answer("OK");
            _main.Until(() => _main.Opened(renamed), "the renamed project did not open");
            // The project's folder was moved, not copied.
            Assert.False(Directory.Exists(before));
            Assert.True(File.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath));
            Assert.Contains(renamed, _main.On(() => _main.Form.Text));
        }

        [Fact]
        public void The_wizard_keeps_a_southern_latitude_and_a_western_longitude()
        {
            string[] typed = _main.On(() =>
            {
                // The wizard is built and disposed inside one call on the UI thread and never
                // shown. DrawStep4 builds the coordinates page.
                using (ProjectWizard wizard = new ProjectWizard(_main.Form))
                {
                    wizard.DrawStep4();
                    Control latitude = wizard.Controls.Find("latitude", true).Single(), longitude = wizard.Controls.Find("longitude", true).Single();
                    latitude.Text = "-33.45";
                    longitude.Text = "-70.66";
                    return new[] { latitude.Text, longitude.Text };
                }
            });
            // The minus signs of both coordinates survive in the boxes.
            Assert.Equal(new[] { "-33.45", "-70.66" }, typed);
        }

        [Fact]
        public void The_wizard_warns_of_an_empty_place_under_the_warning_title()
        {
            ProjectWizard wizard = _main.On(() => new ProjectWizard(_main.Form));
            _main.On(() => wizard.DrawStep4());
            // CloseStep4 with an empty place shows WizardMessage and waits on it, so it is queued
            // through the main form, which runs on the same UI thread.
            _main.Later(_main.Form, () => MainWindow.Handler(wizard, "CloseStep4").Invoke(wizard, null));
            Form warning = _main.WaitFor<Form>(f => f.GetType().Name == "WizardMessage");
            // The title is read before OK is clicked, while the warning is still open.
            string title = _main.On(() => warning.Text);
            _main.Later(warning, MainWindow.Field<Button>(warning, "okButton").PerformClick);
            _main.Until(() => !warning.Visible, "the warning stayed open");
            _main.On(() => wizard.Dispose());
            // Compared with the Wiz_warning string from the program's own resources.
            Assert.Equal(new System.Resources.ResourceManager("LordaLix.Properties.MyResources", typeof(Form1).Assembly).GetString("Wiz_warning"), title);
        }

        [Fact]
        public void The_open_window_lists_a_saved_project()
        {
            string name = NewName("Listed");
            _main.NewProject(name);
            string[] listed = _main.On(() =>
            {
                // The project made by NewProject has been saved, so a new Open window lists it
                // among its grid rows under dgv_name.
                using (Open open = new Open(_main.Form))
                    return MainWindow.Field<DataGridView>(open, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["dgv_name"].Value.ToString()).ToArray();
            });
            Assert.Contains(name, listed);
        }

        [Fact]
        public void The_open_window_imports_an_archive_into_a_folder_of_the_projects_container()
        {
            string name = NewName("Imported");
            string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), name)).FullName;
            string cfg = Path.Combine(work, "cfg.xml"), archive = Path.Combine(work, name + ".tup");
            // The root element is named after the project, and so is the archive, and the test
            // expects a folder of that name.
            File.WriteAllText(cfg, "<" + name + " version=\"1.0.0.0\"><Functions /><System /></" + name + ">");
            // The archive is a zip locked with the program's default import password, holding
            // cfg.xml at its root.
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile { Password = Utils.StaticRes.ImportDefaultPassword })
            {
                zip.AddFile(cfg, "");
                zip.Save(archive);
            }
            _main.On(() =>
            {
                using (Open open = new Open(_main.Form))
                {
                    typeof(Open).GetField("fileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(open, archive);
                    // DoWork is called directly, so the import runs to its end inside this On
                    // call, before the assert.
                    MainWindow.Handler(open, "ImportBackWorker_DoWork").Invoke(open, new object[] { null, new System.ComponentModel.DoWorkEventArgs(null) });
                }
            });
            Assert.True(File.Exists(Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, name, "cfg.xml")));
        }

        [Fact]
        public void The_wizard_refuses_an_empty_project_name()
        {
            _main.NewProject(NewName("Before"));
            string open = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName;
            OpenWindow projects = ProjectManagerWindow();
            _main.Later(projects, () => MainWindow.Handler(projects, "create_Click").Invoke(projects, new object[] { null, EventArgs.Empty }));
            ProjectWizard wizard = _main.WaitFor<ProjectWizard>();
            // An untouched box holds only its grey hint.
            _main.Later(wizard, MainWindow.Field<Button>(wizard, "avanti").PerformClick);
            _main.Answer("OK");
            // A name of one space must be refused as well.
            _main.On(() => wizard.Controls.Find("nomeProg", true).Single().Text = " ");
            _main.Later(wizard, MainWindow.Field<Button>(wizard, "avanti").PerformClick);
            _main.Answer("OK");
            // The name box is still found exactly once after both refusals.
            Assert.Single(_main.On(() => wizard.Controls.Find("nomeProg", true)));
            _main.On(() => MainWindow.Field<Button>(wizard, "annulla").PerformClick());
            // Modal turns false once the wizard's dialog loop has ended.
            _main.Until(() => !wizard.Modal, "the wizard stayed open");
            // Cancelling the wizard leaves the project that was open before.
            Assert.Equal(open, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName);
        }

        [Fact]
        public void A_change_is_autosaved_to_the_backup_which_the_next_start_restores()
        {
            string name = NewName("Auto");
            _main.NewProject(name);
            TreeNode page = _main.AddTo(FirstFunction, t => t == typeof(Pagina_class));
            _main.AddTo(page, t => t == typeof(UIScritta));
            System.Windows.Forms.Timer autoSave = MainWindow.Field<System.Windows.Forms.Timer>(_main.Form, "autoSave");
            // The added objects have started the autosave timer.
            Assert.True(_main.On(() => autoSave.Enabled));
            // Calling the tick handler directly writes the backup without waiting for the timer.
            _main.Call("timer1_Tick", autoSave, EventArgs.Empty);
            Assert.True(File.Exists(Form1.fileCfgTmp));

            // The start finds the backup with the project manager open, which the restore closes.
            ProjectManagerWindow();
            // OnLoad is run again as at start, queued because it shows the message boxes answered
            // below.
            _main.Later(_main.Form, () => MainWindow.Handler(_main.Form, "OnLoad").Invoke(_main.Form, new object[] { EventArgs.Empty }));
            // Yes accepts restoring the backup.
            _main.Answer("Yes");
            // The project still open is left unsaved: its changes are in the backup.
            _main.Answer("No");
            // The restored project opens under a name other than the original's, yet starting with
            // it, and holds the one saved page.
            _main.Until(() => RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName != name
                && _main.Opened(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName) && FirstFunction.Nodes.Count == 1, "the backup was not restored");
            Assert.StartsWith(name, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName);
            Assert.IsType<UIScritta>(_main.On(() => FirstFunction.Nodes[0].Nodes[0].Tag));
            // A restore that succeeds removes the backup file.
            Assert.False(File.Exists(Form1.fileCfgTmp));
        }
    }
}
