/*
 * Drives the project manager end to end in a throwaway folder. The static constructor points TEMP
 * and the private projects-container field at a fresh directory, creates a main form, and then
 * creates the snapshot and project-manager singletons. Most tests create projects through the
 * wizard entry point plus a hand-written cfg.xml. They then read projects back, take and cancel
 * snapshots, export, import and clone, sort, pin a project in the open window and invalidate a
 * cached thumbnail. The singletons and StoredProjectsShared.StoredProjects are static, so each
 * test uses its own project names and filters shared lists.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ProjectManager.Business;
using ProjectManager.Controls.Buttons;
using Xunit;
using Manager = ProjectManager.Business.ProjectManager;

namespace ProjectManager.Tests
{
    // The project manager is a process-wide singleton over one projects folder, so the jobs share
    // one temporary folder and run in order.
    public class ProjectManagerTests
    {
        /// <summary>
        /// Folder under the system temp path that holds every project, snapshot and archive these
        /// tests create.
        /// </summary>
        private static readonly string Container;

        static ProjectManagerTests()
        {
            // The N format gives 32 hex digits without dashes, so each run gets its own folder,
            // for example pm-tests- followed by those digits.
            Container = Path.Combine(Path.GetTempPath(), "pm-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Container);
            // Code in this process that reads the TEMP variable lands in the same folder.
            Environment.SetEnvironmentVariable("TEMP", Container);
            // The container is a private static field set by reflection. If the field is renamed,
            // GetField returns null and SetValue throws, which fails the type initializer and with
            // it every test in the class.
            typeof(RuntimeCurrentLoadedProjectInfo).GetField("_projectsContainerDirectory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Container);
            // The program's main window, which the settings and message boxes are attached to.
            commComponents.commonDefs.main_form = new Form();
            // Creates the snapshot singleton that the snapshot and clone tests use, with a
            // callback that always answers false.
            SnapshotManager.SnapshotManagerActivator.CreateSnapshotManager(() => false);
            // Creates the project-manager singleton with fixed callbacks: one ignores its
            // argument, one answers true, one answers false, one does nothing. This runs once for
            // the whole class.
            Manager.ProjectManagerActivator.CreateProjectManager(p => { }, s => true, check => false, () => { });
        }

        /// <summary>
        /// Returns the process-wide instance created in the static constructor.
        /// </summary>
        private static Manager Projects => Manager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject;

        /// <summary>Creates a project as the wizard does, then writes the configuration the configurator saves.</summary>
        private static Project CreateProject(string name, string serial = "1234")
        {
            // The cfg.xml write below needs the folder Container/name, which this call is relied
            // on to create; without it WriteAllText throws DirectoryNotFoundException.
            Projects.AddNewProjectAfterWizardComplete(name, "", serial, "", new Version(1, 0), commComponents.LineTypeEnum.ProLine, 0, true, false, 50, DateTime.Now);
            string directory = Path.Combine(Container, name);
            // Replaces the configuration with known values: the root element is named after the
            // project and carries comment, line type and theme, and the System child carries the
            // serial.
            File.WriteAllText(Path.Combine(directory, "cfg.xml"),
                "<" + name + " comments=\"comment of " + name + "\" line_type=\"1\" theme=\"2\"><System server_serial=\"" + serial + "\" /></" + name + ">");
            // The stored list is static and shared by every test, so an earlier entry with this
            // name is dropped before the fresh read is added, leaving one per name.
            StoredProjectsShared.StoredProjects.RemoveAll(p => p.Name == name);
            // Builds the project from the folder on disk, so the later asserts see what cfg.xml
            // holds.
            Project project = Projects.GetProjectAndSnapshots(directory, false);
            StoredProjectsShared.StoredProjects.Add(project);
            return project;
        }

        [Fact]
        public void CreatedProjectIsReadBackFromItsFolder()
        {
            Project project = CreateProject("Villa");

            Assert.Equal("Villa", project.Name);
            Assert.Equal("comment of Villa", project.Comment);
            Assert.Equal("1234", project.ServerSerial);
            // The file says line_type 1 while the wizard was given ProLine; reading TrendLine
            // shows that the loaded value comes from cfg.xml.
            Assert.Equal(commComponents.LineTypeEnum.TrendLine, project.LineType);
            Assert.Equal(2, project.Theme);
            Assert.True(Directory.Exists(Path.Combine(project.FullDirectoryPath, "snapshots")));
            // A folder that does not exist yields null rather than an exception.
            Assert.Null(Projects.GetProjectAndSnapshots(Path.Combine(Container, "missing"), false));
        }

        [Fact]
        public void SnapshotCopiesTheProjectAndIsFoundByContent()
        {
            Project project = CreateProject("Office");
            SnapshotManager snapshots = SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject;

            // Creating returns true and hands back the snapshot; the test itself adds it to the
            // project's list.
            Assert.True(snapshots.CreateNewSnapshot("before", "first state", project, out Snapshot snapshot));
            project.AvailableSnapshots.Add(snapshot);
            // Right after creation the project matches a snapshot, and the match is the very
            // instance created.
            Assert.True(snapshots.ContainsSnapshot(project, out Snapshot matched));
            Assert.Same(snapshot, matched);

            // Appending an XML comment changes only the file's text, not its settings, yet the
            // match now fails.
            File.AppendAllText(project.ProjectFilePath, "<!-- edited -->");
            Assert.False(snapshots.ContainsSnapshot(project, out _));

            // A fresh read from disk lists the snapshot by its name.
            Project reloaded = Projects.GetProjectAndSnapshots(project.FullDirectoryPath, false);
            Assert.Equal(new[] { "before" }, reloaded.AvailableSnapshots.Select(s => s.SnapshotName));
            // The comment is checked only after EnsureSnapshotsLoaded has run on the reloaded
            // project.
            snapshots.EnsureSnapshotsLoaded(reloaded);
            Assert.Equal("first state", reloaded.AvailableSnapshots[0].SnapshotComment);

            // Cancelling deletes the snapshot folder and empties the list of the original project
            // object it was added to.
            Assert.True(snapshots.CancelSnapshot(snapshot));
            Assert.False(Directory.Exists(snapshot.FullDirectoryPath));
            Assert.Empty(project.AvailableSnapshots);
        }

        [Fact]
        public void ExportedProjectImportsUnderAFreeName()
        {
            Project project = CreateProject("Shop");
            // A nested folder with a file makes the archive carry more than the top-level
            // configuration.
            Directory.CreateDirectory(Path.Combine(project.FullDirectoryPath, "schemes"));
            File.WriteAllText(Path.Combine(project.FullDirectoryPath, "schemes", "s1.xml"), "<scheme />");
            string archive = Path.Combine(Container, "Shop.tup");

            // The export worker's constructor is non-public, so reflection passes its four
            // arguments in order: a flag, the name, the source folder and the archive path.
            var export = (ExportBackgroundWorkerManager)Activator.CreateInstance(typeof(ExportBackgroundWorkerManager), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { false, project.Name, project.FullDirectoryPath, archive }, null);
            var exportArgs = new DoWorkEventArgs(null);
            // Calling the private DoWork handler directly runs the export on this thread, so
            // exportArgs.Result is set when Invoke returns and no completion event is needed.
            typeof(ExportBackgroundWorkerManager).GetMethod("WorkerInstance_DoWork", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { export.WorkerInstance, exportArgs });
            // For export, true in Result means success; the clone helper below reads false in
            // Result as no failure.
            Assert.Equal(true, exportArgs.Result);

            Assert.True(ImportBackgroundWorkerManager.ImportBackgroundWorkerActivator.TryGetImportBackgroundWorker(false, archive, out var import));
            import.RunWorkerSync();

            // Shop already exists in the container, so the import takes the next free name, Shop1.
            Assert.Equal(Path.Combine(Container, "Shop1"), import.ImportedProjectDirectory);
            Assert.Equal(File.ReadAllText(project.ProjectFilePath), File.ReadAllText(Path.Combine(import.ImportedProjectDirectory, "cfg.xml")));
            Assert.True(File.Exists(Path.Combine(import.ImportedProjectDirectory, "schemes", "s1.xml")));
            // cfg.xml still has the root element Shop, byte for byte, yet the reloaded name is
            // Shop1, so the name follows the folder.
            Assert.Equal("Shop1", Projects.GetProjectAndSnapshots(import.ImportedProjectDirectory, false).Name);

            File.WriteAllText(Path.Combine(Container, "broken.tup"), "not an archive");
            // A worker is still handed out because the file exists; the bad content only shows
            // after the run, as a null imported directory.
            Assert.True(ImportBackgroundWorkerManager.ImportBackgroundWorkerActivator.TryGetImportBackgroundWorker(false, Path.Combine(Container, "broken.tup"), out var broken));
            broken.RunWorkerSync();
            Assert.Null(broken.ImportedProjectDirectory);
            // A path with no file gets no worker at all.
            Assert.False(ImportBackgroundWorkerManager.ImportBackgroundWorkerActivator.TryGetImportBackgroundWorker(false, Path.Combine(Container, "none.tup"), out _));
        }

        [Fact]
        public void CloneCopiesTheProjectWithOrWithoutSnapshots()
        {
            Project project = CreateProject("Farm");
            SnapshotManager.SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.CreateNewSnapshot("s", "", project, out _);

            // The clones run one after the other, and each takes the next free suffix: the first
            // is Farm-CLONE1, the second Farm-CLONE2.
            string withSnapshots = Clone(project, true);
            string withoutSnapshots = Clone(project, false);

            Assert.Equal(Path.Combine(Container, "Farm-CLONE1"), withSnapshots);
            Assert.Equal(Path.Combine(Container, "Farm-CLONE2"), withoutSnapshots);
            // With snapshots, the snapshot's cfg.xml is copied under snapshots/s; without them
            // there is no snapshots folder, while the project file is copied unchanged.
            Assert.True(File.Exists(Path.Combine(withSnapshots, "snapshots", "s", "cfg.xml")));
            Assert.False(Directory.Exists(Path.Combine(withoutSnapshots, "snapshots")));
            Assert.Equal(File.ReadAllText(project.ProjectFilePath), File.ReadAllText(Path.Combine(withoutSnapshots, "cfg.xml")));
        }

        private static string Clone(Project project, bool includeSnapshots)
        {
            var clone = CloneBackgroundWorkerManager.CloneBackgroundWorkerActivator.GetCloneBackgroundWorker(project, includeSnapshots);
            var done = new ManualResetEventSlim();
            object failed = null;
            // The worker reports through e.Result, and false means no failure; the flag is set
            // before the event is signalled.
            clone.WorkerInstance.RunWorkerCompleted += (s, e) => { failed = e.Result; done.Set(); };
            clone.WorkerInstance.RunWorkerAsync();
            // Waits at most 10 seconds, so a stalled worker fails the test instead of hanging it.
            Assert.True(done.Wait(10000));
            Assert.Equal(false, failed);
            return clone.NewClonedProjectDirectoryPath;
        }

        [Fact]
        public void AscendingServerSerialListsTheLowestSerialFirst()
        {
            // Created in reverse order, serial 2 before serial 1, so a result that merely kept
            // insertion order would fail.
            CreateProject("SerialB", "2");
            CreateProject("SerialA", "1");
            // The shared list also holds other tests' projects; the prefix filter keeps only these
            // two.
            var sorted = StoredProjectsShared.SortAndOrderProjects(OrderBy.ServerSerial, SortingOrder.Ascending).Where(p => p.Name.StartsWith("Serial"));
            Assert.Equal(new[] { "SerialA", "SerialB" }, sorted.Select(p => p.Name));
        }

        [Fact]
        public void OpenWindowListsTheStoredProjectsAndPinsOneFirst()
        {
            CreateProject("Alpha");
            CreateProject("Beta");
            using (var window = new OpenWindow(null, check => false, null))
            {
                window.Show();
                // Pumps pending messages so the shown window finishes building its buttons before
                // the search.
                Application.DoEvents();

                ProjectButton[] buttons = ButtonsOf(window);
                Assert.Contains("Alpha", buttons.Select(b => b.HeaderTextBox));
                Assert.Contains("Beta", buttons.Select(b => b.HeaderTextBox));

                ProjectButton beta = buttons.First(b => b.HeaderTextBox == "Beta");
                // Invokes the private pin click handler with a null sender, as a click would.
                typeof(ProjectButton).GetMethod("pinPictureBox_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(beta, new object[] { null, EventArgs.Empty });
                Application.DoEvents();

                // The pin is saved in the application settings as a list holding only Beta.
                Assert.Equal(new[] { "Beta" }, commComponents.ApplicationSettings.GetPinnedProjects());
                // Buttons are found again and ordered by their index in their parent; the pinned
                // project must come first.
                Assert.Equal("Beta", ButtonsOf(window).OrderBy(b => b.Parent.Controls.GetChildIndex(b)).First().HeaderTextBox);
                window.Close();
            }
        }

        [Fact]
        public void InvalidatedThumbnailStaysDrawableOnTheCardShowingIt()
        {
            string file = Path.Combine(Container, "shot.png");
            using (var bitmap = new System.Drawing.Bitmap(20, 20)) bitmap.Save(file);
            // The private static cache is keyed by file path, as the Contains and indexer calls
            // below use it.
            var cache = (System.Collections.IDictionary)typeof(ProjectScreenshotPictureBox).GetField("_thumbnailCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (var card = new ProjectScreenshotPictureBox())
            {
                PictureBox box = card.Controls.OfType<PictureBox>().Single();
                card.SetScreenshot(file);
                // Polls for up to 10 seconds until the file is cached and the inner box shows that
                // very cached image.
                Assert.True(SpinWait.SpinUntil(() => cache.Contains(file) && box.BackgroundImage == cache[file], 10000));
                System.Drawing.Image shown = box.BackgroundImage;

                // A new capture of the project drops the cached thumbnail while the card still shows it.
                ProjectScreenshotPictureBox.InvalidateCache(file);

                // Reading Size of a disposed GDI+ Image throws, so this checks that the shown
                // image is still usable after invalidation; 110x90 from a 20x20 source also shows
                // the thumbnail is rescaled.
                Assert.Equal(new System.Drawing.Size(110, 90), shown.Size);
            }
        }

        private static ProjectButton[] ButtonsOf(Control control)
        {
            // Depth-first: a control's own ProjectButton children come first, then those of each
            // child control, at any depth.
            return control.Controls.OfType<ProjectButton>().Concat(control.Controls.Cast<Control>().SelectMany(ButtonsOf)).ToArray();
        }
    }
}
