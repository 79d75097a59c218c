/*
 * Loads, creates, clones, opens and deletes projects stored as subfolders of the projects
 * container directory, keeping the shared StoredProjectsShared.StoredProjects list and the static
 * RuntimeCurrentLoadedProjectInfo state in step. Construction stores four host callbacks and then
 * scans the container in parallel. It builds a Project with its Snapshot entries for each readable
 * folder, reuses surviving buttons, and queues button creation on the UI thread. Opening a project
 * or snapshot first asks the host to close the current one through the close callback and goes on
 * only if that call did not abort. ProjectManagerActivator keeps a single shared instance.
 */
using ProjectManager.Business;
using ProjectManager.ContextMenu;
using ProjectManager.Controls.Buttons;
using System.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Resources;
using System.Threading;

namespace ProjectManager.Business
{
    public class ProjectManager
    {
        /// <summary>
        /// Host callbacks: the project one receives the project being opened; the snapshot one
        /// returns whether the host finished switching; the close one takes a connection-check flag
        /// and returns true when the close was aborted.
        /// </summary>
        private Action<Project> _sendCurrentOpenProjectInfoAction;
        private Func<Snapshot, bool> _sendCurrentOpenProjectSnapshotInfoAction;
        private Func<bool, bool> _closeConfiguratorAction;

        /// <summary>
        /// Called instead of closing OpenFormInstance when a project is opened while no open window
        /// exists.
        /// </summary>
        private Action _closeEventForRecovery;

        internal ProjectManager(Action<Project> sendCurrentOpenProjectInfoAction, Func<Snapshot, bool> sendCurrentOpenProjectSnapshotInfoAction, Func<bool, bool> closeConfiguratorAction, Action closeEventForRecovery)
        {
            _sendCurrentOpenProjectInfoAction = sendCurrentOpenProjectInfoAction;
            _sendCurrentOpenProjectSnapshotInfoAction = sendCurrentOpenProjectSnapshotInfoAction;
            _closeConfiguratorAction = closeConfiguratorAction;
            _closeEventForRecovery = closeEventForRecovery;

            ContextMenuManager = new ContextMenuManager();

            // Construction itself performs the full disk scan and queues button creation.
            LoadInMemoryStoredProjectsAndInitializeSnapshotsEnvirorment();
        }

        /// <summary>
        /// Matches FullDirectoryPath exactly and case-sensitively; with no match, project is null
        /// and the result is false.
        /// </summary>
        internal bool TryGetProjectFromDataSource(string fullDirectoryPath, out Project project)
        {
            project = StoredProjectsShared.StoredProjects.AsParallel().FirstOrDefault(p => p.FullDirectoryPath == fullDirectoryPath);
            return project != null;
        }

        /// <summary>
        /// Overview the project and all available snapshots in project's snapshots directory load into the project instance.
        /// </summary>
        /// <returns>null if project is not avalaible, current project otherwise</returns>
        public Project GetProjectAndSnapshots(string directoryProject, bool printErrorDialog)
        {
            // Without the main XML file the folder is not treated as a project, and null is
            // returned with no dialog whatever printErrorDialog says.
            string projectFilePath = Path.Combine(directoryProject, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_FILE);

            if (!File.Exists(projectFilePath))
                return null;

            if (!RuntimeCurrentLoadedProjectInfo.GetBasicsProjectInformations(false, projectFilePath, out _, out var projectName, out var projectComment, out var serverSerial,
                                                                             out var version, out var projectLineType, out int projectTheme, out bool header, out bool snapEnabled, out int snapSize, out DateTime lastUpdate, out string snapshotAttributeValue, out var editMessageError))
            {
                // Parse failures show a dialog only when asked; the bulk loader passes false, so
                // unreadable folders are silently left out.
                if (printErrorDialog)
                {
                    string caption = _resourceManager.GetString("ErrorProcessingCap", System.Threading.Thread.CurrentThread.CurrentUICulture);
                    System.Windows.Forms.MessageBox.Show(commComponents.commonDefs.main_form, editMessageError.ToString(), caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

                return null;
            }

            var parentSnapshotDirectory = Path.Combine(directoryProject, RuntimeCurrentLoadedProjectInfo.SNAPSHOTS_DIRECTORY);

            // The folder path passed in becomes FullDirectoryPath, while the name comes from
            // GetBasicsProjectInformations, which on success always reports the folder's last
            // segment.
            var project = new Project(projectName, projectComment, lastUpdate, serverSerial, version, projectLineType, projectTheme, header, snapEnabled, snapSize, directoryProject, snapshotAttributeValue);

            if (Directory.Exists(parentSnapshotDirectory))
            {
                foreach (string strLoopSnapFolder in Directory.GetDirectories(parentSnapshotDirectory))
                {
                    var searchSnapshotName = Path.GetFileName(strLoopSnapFolder);
                    var snapshotLastUpdate = Directory.GetLastWriteTime(strLoopSnapFolder);

                    // Each subfolder becomes a snapshot with hash 0, meaning it is computed on the
                    // first read of StatusProjectHashCode, with an empty comment and the folder's
                    // last write time as its date.
                    Snapshot snapshot = new Snapshot(0, searchSnapshotName, String.Empty, snapshotLastUpdate, strLoopSnapFolder, project);

                    project.AvailableSnapshots.Add(snapshot);

                }
            }
            else
            {
                try
                {
                    // A missing snapshots directory is created now; if creation throws, the
                    // project is still returned with an empty snapshot list.
                    Directory.CreateDirectory(parentSnapshotDirectory);
                }
                catch (Exception)
                {   
                    return project;
                }
            }

            return project;
        }

        internal void LoadInMemoryStoredProjectsAndInitializeSnapshotsEnvirorment()
        {
            // Benchmark start
            var totalSw = System.Diagnostics.Stopwatch.StartNew();

            List<Project> parallelLoadedStoredProjects = new List<Project>();

            // The settings file sits directly in the container directory beside the project
            // folders; reading ProjectsContainerDirectory creates that directory when needed.
            string applicationSettingsFilePath = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, RuntimeCurrentLoadedProjectInfo.APPLICATION_SETTINGS_FILE);

            bool hasCreatedApplicationSettingsDocument = true;

            //il file esiste (in teoria dovrebbe sempre esistere)
            if (File.Exists(applicationSettingsFilePath))
                hasCreatedApplicationSettingsDocument = commComponents.ApplicationSettings.SetApplicationSettingsXmlDocument(applicationSettingsFilePath);

            //il documento non esiste, semplicemente lo creo (e scrivo il path appena creato).
            if (hasCreatedApplicationSettingsDocument)
                commComponents.ApplicationSettings.CreateApplicationSettingsXmlDocument(applicationSettingsFilePath);


            var enumerateSwatch = System.Diagnostics.Stopwatch.StartNew();
            // GetDirectories() is quite fast, but we time it for completeness
            string[] projectDirectories = Directory.GetDirectories(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory);
            enumerateSwatch.Stop();

            var parseSw = System.Diagnostics.Stopwatch.StartNew();
            // Each folder is parsed on a worker thread with dialogs off; results arrive in
            // completion order, so the final list order can differ between runs.
            Parallel.ForEach(projectDirectories, (directoryProject) =>
            {
                Project project = GetProjectAndSnapshots(directoryProject, false);
                if (project != null)
                {
                    // List<T> does not support concurrent Add, so additions are serialized on the
                    // list itself.
                    lock (parallelLoadedStoredProjects)
                    {
                        parallelLoadedStoredProjects.Add(project);
                    }
                }
            });
            parseSw.Stop();

            // --- MERGE: Preserve existing ProjectButton instances ---
            var existingByPath = StoredProjectsShared.StoredProjects.ToDictionary(
                p => p.ProjectFilePath,
                p => p,
                StringComparer.OrdinalIgnoreCase);

            // Old entries are keyed by ProjectFilePath compared case-insensitively; a fresh
            // project whose file matches an old one takes over its button if it is not disposed,
            // so controls already on screen are reused. Two old entries whose paths differ only in
            // case would make ToDictionary throw before this loop.
            foreach (var freshProject in parallelLoadedStoredProjects)
            {
                if (existingByPath.TryGetValue(freshProject.ProjectFilePath, out var stale))
                {
                    if (stale.ViewModel != null && !stale.ViewModel.IsDisposed)
                        freshProject.ViewModel = stale.ViewModel;
                }
            }

            // Contents are replaced in place rather than the collection being reassigned, so code
            // holding the shared list sees the new projects.
            StoredProjectsShared.StoredProjects.Clear();
            StoredProjectsShared.StoredProjects.AddRange(parallelLoadedStoredProjects);
            // --------------------------------------------------------

            totalSw.Stop();

            // Returns at once; the buttons are built later on the UI thread.
            PrewarmProjectButtonsAsync();


        }

        /// <summary>
        /// Clamps a paging window to the item count. Example: itemsCount 10, start 8, end 12 clamps
        /// end to 9, gives pickCount 2 and items 8 and 9; start 10 returns false with pickCount -1
        /// and an empty range. The clamped end is written back through the ref parameter, and
        /// nextRange is a deferred Skip/Take over dataSource.
        /// </summary>
        internal bool TryGetRange(IEnumerable<Project> dataSource, int itemsCount, ref int startPickIndex, ref int endPickIndex, out int pickCount, out IEnumerable<Project> nextRange)
        {

            //at this point we can't get more data, there are no more items
            if (startPickIndex > itemsCount - 1)
            {
                pickCount = -1;
                nextRange = new List<Project>();
                return false;
            }

            //cut off exceeding pick
            if (endPickIndex > itemsCount - 1)
            {
                endPickIndex = itemsCount - 1;
            }

            pickCount = endPickIndex - startPickIndex + 1;

            nextRange = dataSource.Skip(startPickIndex).Take(pickCount);
            return true;

        }

        private ResourceManager _resourceManager = new ResourceManager(typeof(Properties.Resources));

        public ContextMenuManager ContextMenuManager { get; }


        public Project SelectedTargetProject { get; set; }

        public OpenWindow OpenFormInstance;
        /// <summary>
        /// Builds the folder path as container plus projectName, creates the folder and an empty
        /// main XML file, adds the project to the shared list and makes it the current runtime
        /// project. The project starts with an empty snapshot attribute and no snapshots.
        /// </summary>
        public Project AddNewProjectAfterWizardComplete(string projectName, string projectComment, string serverSerial, string cloudGuid, Version projectVersion, commComponents.LineTypeEnum productRange, int projectTheme, bool projectHeader, bool projectSnapEnabled, int projectSnapSize, DateTime lastUpdateFileProject)
        {
            Project project = new Project(projectName, projectComment, lastUpdateFileProject, serverSerial, projectVersion, productRange, projectTheme, projectHeader, projectSnapEnabled, projectSnapSize, Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName), String.Empty);

            Directory.CreateDirectory(@Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName));
            // File.Create returns an open stream; closing it at once releases the handle so the
            // file can be written later.
            File.Create(Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_FILE)).Close();

            StoredProjectsShared.StoredProjects.Add(project);
            //after a default projet is created, set current opened name, directory and comment
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject = project;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName = projectName;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment = projectComment;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, projectName);

            RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();

            return project;
        }

        /// <summary>
        /// With add set, the project is appended without checking for an existing entry with the
        /// same path.
        /// </summary>
        public void SetProjectInfoAfterStartWithArguments(Project project, bool add)
        {
            if (add)
                StoredProjectsShared.StoredProjects.Add(project);

            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject = project;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName = project.Name;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment = project.Comment;
            RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = project.FullDirectoryPath;

            RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();
        }

        /// <summary>
        /// Passes true as the connection-check flag and ignores whether the host aborted the close.
        /// </summary>
        internal void CloseProject()
        {
            bool connectionCheck = true;

            _closeConfiguratorAction.Invoke(connectionCheck);
        }

        /// <summary>
        /// Returns the new folder path, or an empty string when the copy reports failure.
        /// </summary>
        internal string CloneProject(bool includeSnapshots, Project toCloneProject)
        {

            string previousName = toCloneProject.FullDirectoryPath.Split('\\').LastOrDefault();

            string newName;
            string nextPath;

            int index = 0;
            // Tries suffixes 1, 2, 3 and so on until the sibling folder name is free. Example:
            // cloning Alpha when Alpha-CLONE1 already exists yields Alpha-CLONE2.
            do
            {
                index++;
                newName = String.Format(RuntimeCurrentLoadedProjectInfo.CLONE, index);
                newName = previousName + newName;

                nextPath = Path.Combine(Path.GetDirectoryName(toCloneProject.FullDirectoryPath), newName);

            }
            while (Directory.Exists(Path.Combine(Path.GetDirectoryName(toCloneProject.FullDirectoryPath), newName)));

            string[] orphanDirectories;

            // With snapshots wanted the list is empty; otherwise the project's snapshots directory
            // is its only entry, passed as the last argument of CopyExecute.
            if (includeSnapshots)
            {
                orphanDirectories = new string[] { };
            }
            else
            {
                orphanDirectories = new[] {Path.Combine(toCloneProject.FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.SNAPSHOTS_DIRECTORY) };
            }

            bool ok = commComponents.DirectoryCopy.CopyExecute(toCloneProject.FullDirectoryPath, nextPath, true, false, orphanDirectories);


            if (ok)
            {
                return nextPath;
            }
            else
            {
                return String.Empty;
            }
            
        }

        public void ChangeAndOpenWorkingDirectory(Project toOpenProject)
        {
            // Re-reads the version from the main file so CreatedUsingVersion reflects the disk; if
            // reading fails the in-memory value is kept.
            if (RuntimeCurrentLoadedProjectInfo.GetBasicsProjectInformations(false, toOpenProject.ProjectFilePath, out _, out _, out _, out _,
                                                                             out var projectVersion, out _, out _, out _, out _, out _, out _, out _, out _))
            {
                toOpenProject.CreatedUsingVersion = projectVersion;
            }

            // A project saved by a newer runtime triggers a Yes/No warning, and No returns before
            // the current project is closed. Example: runtime 2.1 opening a 2.3 project asks; a
            // 2.0 or versionless one does not.
            if (!RuntimeCurrentLoadedProjectInfo.IsValidVersion(toOpenProject.CreatedUsingVersion))
            {
                string openProject = _resourceManager.GetString("BackwardsCompatibilityCaption", System.Threading.Thread.CurrentThread.CurrentUICulture);
                string backwardsCompatibilityMessage = _resourceManager.GetString("BackwardsCompatibilityWarning", System.Threading.Thread.CurrentThread.CurrentUICulture);

                backwardsCompatibilityMessage = string.Format(backwardsCompatibilityMessage, toOpenProject.Name, toOpenProject.CreatedUsingVersion, RuntimeCurrentLoadedProjectInfo.RuntimeVersion);

                if (System.Windows.Forms.MessageBox.Show(commComponents.commonDefs.main_form, backwardsCompatibilityMessage, openProject, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            //force check connection avalaible, otherwise an exit dialog result can be triggered
            bool checkConnection = false;

            // True means the close was aborted, and then nothing below runs.
            bool hasCloseCallAbort = _closeConfiguratorAction.Invoke(checkConnection);


            if (!hasCloseCallAbort)
            {
                //tell to configurator to set new loaded project info
                _sendCurrentOpenProjectInfoAction.Invoke(toOpenProject);

                SelectedTargetProject = null;

                //propagate the new current loaded project path
                RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject = toOpenProject;

                commComponents.ApplicationSettings.SetStartupProject(toOpenProject.ProjectFilePath);

                // With no open window the recovery close callback runs; otherwise the window is
                // closed.
                if (OpenFormInstance == null)
                {
                    this._closeEventForRecovery.Invoke();
                }
                else
                {
                    OpenFormInstance?.Close();
                }
            }
        }


        /// <summary>
        /// If the close is not aborted, the snapshot callback's result decides whether the
        /// selection is cleared and OpenFormInstance closed.
        /// </summary>
        internal void ChangeAndOpenWorkingDirectory(Snapshot toOpenSnapshot)
        {
            //force check connection avalaible, otherwise an exit dialog result can be triggered
            bool checkConnection = false;

            bool cloudUnloaded = true;
            if (!_closeConfiguratorAction.Invoke(checkConnection))
            {
                cloudUnloaded = _sendCurrentOpenProjectSnapshotInfoAction.Invoke(toOpenSnapshot);
            }

            if (cloudUnloaded)
            {
                SelectedTargetProject = null;
                OpenFormInstance.Close();
            }
        }


        /// <summary>
        /// Deletes the whole folder tree, snapshots included; any exception is swallowed, so a
        /// failed or partial delete gives no signal. The project's entry in StoredProjects is not
        /// touched here.
        /// </summary>
        internal void RemoveProject(Project project)
        {
            try
            {
                Directory.Delete(project.FullDirectoryPath, true);
            }
            catch (Exception)
            {
            }
        }


        //Experimental: pre-render project buttons one at a time to reduce initial UI thread spikes
        public void PrewarmProjectButtonsAsync()
        {
            try
            {
                // Works only when the main form has a live handle; otherwise the call does
                // nothing.
                if (commComponents.commonDefs.main_form != null && commComponents.commonDefs.main_form.IsHandleCreated && !commComponents.commonDefs.main_form.IsDisposed)
                {
                    // BeginInvoke queues the async lambda onto the UI thread; each await of
                    // Task.Delay resumes there through the Windows Forms synchronization context,
                    // letting other messages run between buttons. Exceptions inside are swallowed.
                    commComponents.commonDefs.main_form.BeginInvoke(new Action(async () =>
                    {
                        try
                        {
                            // Iterates a copy, since a reload can replace the shared list's
                            // contents while this loop is suspended at an await.
                            var list = StoredProjectsShared.StoredProjects.ToList();
                            foreach (var prj in list)
                            {
                                if (prj.ViewModel == null || prj.ViewModel.IsDisposed)
                                {
                                    var btn = new ProjectButton(prj, null, null);
                                    prj.ViewModel = btn;
                                    btn.TabStop = false;

                                    // Cede a punto di ingresso per non bloccare il thread UI
                                    await Task.Delay(5);
                                }
                            }
                        }
                        catch { }
                    }));
                }
            }
            catch { }
        }


        /// <summary>
        /// Replaces the current project's capture with the temporary file. The cached image is
        /// invalidated first, and the old file is deleted because File.Move throws when the target
        /// exists. If the temporary file is missing, the old capture is still deleted and nothing
        /// replaces it.
        /// </summary>
        public void UpdateCurrentOpenProjectScreenshot(string tempScreenshotFilePath)
        {
            if (!String.IsNullOrEmpty(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory))
            {
                var targetScreenshotPath = Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_CAPTURE);
                Controls.Buttons.ProjectScreenshotPictureBox.InvalidateCache(targetScreenshotPath);
                if (File.Exists(targetScreenshotPath))
                {
                    File.Delete(targetScreenshotPath);
                }

                if (File.Exists(tempScreenshotFilePath))
                {
                    File.Move(tempScreenshotFilePath, targetScreenshotPath);
                }
            }
        }

        /// <summary>
        /// This is a wrapper for initialize ProjectManager class out of this solution without import direclty the library.
        /// This class will be inside the library so it's mandatory calling initializer before using ProjectManager class definition.
        /// </summary>
        public static class ProjectManagerActivator
        {
            private static bool UniqueInstanceCreated
            {
                get
                {
                    return ProjectManagerUniqueInstanceSharedObject != null;
                }
            }

            /// <summary>
            /// Null until CreateProjectManager first runs.
            /// </summary>
            public static ProjectManager ProjectManagerUniqueInstanceSharedObject { get; private set; }
            public static void CreateProjectManager(Action<Project> sendCurrentOpenProjectInfoAction, Func<Snapshot, bool> sendCurrentOpenProjectSnapshotInfoFunction, Func<bool, bool> abortCloseOperationOnCurrentLoadProjectFunction, Action closeEventForRecovery)
            {
                // Only the first call constructs the manager; later calls, and the callbacks
                // passed with them, are ignored.
                if (!UniqueInstanceCreated)
                {
                    ProjectManagerUniqueInstanceSharedObject = new ProjectManager(sendCurrentOpenProjectInfoAction, sendCurrentOpenProjectSnapshotInfoFunction, abortCloseOperationOnCurrentLoadProjectFunction, closeEventForRecovery);
                }
            }
        }
    }
}
