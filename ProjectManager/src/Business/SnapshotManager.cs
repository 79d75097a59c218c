/*
 * Creates, finds, opens and deletes snapshots, which are copies of a project's directory kept
 * under its "snapshots" folder and matched to the project by a hash of the project file's content.
 * One shared instance is built through the nested activator and keeps a save callback given at
 * creation. ContainsSnapshot first fills in names, comments and dates from each snapshot's config
 * file, then compares hashes. CancelSnapshot clears the shared instance's selection when it
 * deletes the selected snapshot.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ProjectManager.Business
{
    public class SnapshotManager
    {
        /// <summary>
        /// Set once by the activator and may be null, in which case
        /// TrySaveCurrentLoadProjectFunction reports false.
        /// </summary>
        private Func<bool> _trySaveCurrentLoadedProjectFunction;

        /// <summary>
        /// Cleared by CancelSnapshot when the snapshot it refers to is deleted.
        /// </summary>
        public Snapshot SelectedTargetSnapshot { get; set; }

        private SnapshotManager(Func<bool> trySaveCurrentLoadedProject)
        {
            _trySaveCurrentLoadedProjectFunction = trySaveCurrentLoadedProject;
        }

        #region Methods

        internal bool TrySaveCurrentLoadProjectFunction()
        {
            // Short-circuits on a missing callback, so false means either no callback was given or
            // the save itself failed.
            return _trySaveCurrentLoadedProjectFunction != null && _trySaveCurrentLoadedProjectFunction();
        }

        /// <summary>
        /// Returns a PLINQ query, so sorting happens only when the result is enumerated.
        /// </summary>
        internal IEnumerable<Snapshot> SortAndOrderSnapshots(OrderBy orderBy, SortingOrder sortingOrder, IEnumerable<Snapshot> dataSource)
        {
            if (sortingOrder == SortingOrder.Ascending)
            {
                if(orderBy == OrderBy.Name)
                {
                    return dataSource.AsParallel().OrderBy(ob => ob.SnapshotName);
                }
                else if (orderBy == OrderBy.Comment)
                {
                    return dataSource.AsParallel().OrderBy(ob => ob.SnapshotComment);
                }
                else if (orderBy == OrderBy.LastUpdate)
                {
                    // Ascending by LastUpdate sorts dates descending, so the newest snapshot comes
                    // first; the Descending branch mirrors this.
                    return dataSource.AsParallel().OrderByDescending(ob => ob.SnapshotDate);
                }
                else
                {
                    return dataSource.AsParallel().OrderByDescending(ob => ob.OwnProjectInstance.ServerSerial);
                }
            }
            else
            {
                if (orderBy == OrderBy.Name)
                {
                    return dataSource.AsParallel().OrderByDescending(ob => ob.SnapshotName);
                }
                else if (orderBy == OrderBy.Comment)
                {
                    return dataSource.AsParallel().OrderByDescending(ob => ob.SnapshotComment);
                }
                else if (orderBy == OrderBy.LastUpdate)
                {
                    return dataSource.AsParallel().OrderBy(ob => ob.SnapshotDate);
                }
                else
                {
                    return dataSource.AsParallel().OrderByDescending(ob => ob.OwnProjectInstance.ServerSerial);
                }
            }
        }

        internal void EnsureSnapshotsLoaded(Project project)
        {
            if (project == null || project.AvailableSnapshots == null)
                return;

            foreach (var snapshot in project.AvailableSnapshots)
            {
                // Only snapshots with an empty comment are read, and one whose comment is still
                // empty afterwards is read again on every call.
                if (string.IsNullOrEmpty(snapshot.SnapshotComment))
                {
                    string cfgPath = snapshot.SnapshotFilePath;
                    if (File.Exists(cfgPath))
                    {
                        int number;
                        string profile;
                        string snapshotComment;
                        string name;
                        Version version;
                        LineTypeEnum selectedLine;
                        int serialLength;
                        bool isTSI;
                        bool isULTRA;
                        int keysNumber;
                        DateTime dateTime;
                        string firstExtraInfo;
                        string secondExtraInfo;

                        // Only the name, comment and date from the config are used; the other
                        // outputs are discarded.
                        if (RuntimeCurrentLoadedProjectInfo.GetBasicsProjectInformations(true, cfgPath, out number,
                            out name, out snapshotComment, out profile, out version, out selectedLine, out serialLength,
                            out isTSI, out isULTRA, out keysNumber, out dateTime, out firstExtraInfo, out secondExtraInfo))
                        {
                            // Name and date are overwritten only when the file gives a non-empty
                            // name or a date other than MinValue, but the comment is always
                            // replaced, even with an empty one.
                            if (!string.IsNullOrEmpty(name))
                                snapshot.SnapshotName = name;
                            snapshot.SnapshotComment = snapshotComment;
                            if (dateTime != DateTime.MinValue)
                                snapshot.SnapshotDate = dateTime;
                        }
                    }
                }
            }
        }

        internal bool ContainsSnapshot(Project project, out Snapshot matchedSnapshot)
        {
            EnsureSnapshotsLoaded(project);
            // Hashes the project's current file; the first snapshot whose stored hash equals it is
            // returned.
            var toCompareHashCode = RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(project.ProjectFilePath);
            foreach (var item in project.AvailableSnapshots)
            {
                if (item.StatusProjectHashCode == toCompareHashCode)
                {
                    matchedSnapshot = item;
                    return true;
                }
            }
            matchedSnapshot = null;
            return false;
        }

        internal bool CreateNewSnapshot(string selectedSnapshotTitle, string selectedSnapshotComment, Project project, out Snapshot snapshot)
        {
            // The snapshot folder is named after the title, so the title must be a valid folder
            // name, and an existing folder of that name is reused because CreateDirectory does not
            // fail when it exists.
            var snapshotsDirectory = Path.Combine(project.FullDirectoryPath, "snapshots");
            var snapshotInnerDirectory = Path.Combine(snapshotsDirectory, selectedSnapshotTitle);
            try
            {
                Directory.CreateDirectory(snapshotInnerDirectory);
            }
            catch (Exception)
            {
                // A folder that cannot be created yields false with a null snapshot and nothing
                // copied.
                snapshot = null;
                return false;
            }

            // The snapshots folder is excluded so the copy holds neither earlier snapshots nor
            // itself.
            DirectoryCopy.CopyExecute(project.FullDirectoryPath, snapshotInnerDirectory, true, false, new string[] { snapshotsDirectory });
            // Title and comment go into the copied cfg.xml, where EnsureSnapshotsLoaded reads them
            // back.
            RuntimeCurrentLoadedProjectInfo.SetSnapshotAttributes(Path.Combine(snapshotInnerDirectory, "cfg.xml"), selectedSnapshotTitle, selectedSnapshotComment);
            DateTime innerSnapshotDateTime = DateTime.Now;
            // The hash comes from the live project file, the same value ContainsSnapshot compares
            // against; the new snapshot is not added to AvailableSnapshots here.
            snapshot = new Snapshot(RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(project.ProjectFilePath), selectedSnapshotTitle, selectedSnapshotComment, innerSnapshotDateTime, snapshotInnerDirectory, project);
            return true;
        }

        internal void OpenSnapshot(Snapshot selectedSnapshot)
        {
            ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.ChangeAndOpenWorkingDirectory(selectedSnapshot);
        }

        internal bool CancelSnapshot(Snapshot toCancelSnapshot)
        {
            try
            {
                // Recursive delete; on failure the snapshot stays in its project's list and false
                // is returned.
                Directory.Delete(toCancelSnapshot.FullDirectoryPath, true);
            }
            catch (Exception)
            {
                return false;
            }

            toCancelSnapshot.OwnProjectInstance.AvailableSnapshots.Remove(toCancelSnapshot);
            // Only the activator calls the private constructor, so the shared instance checked
            // here is the manager whose selection is cleared.
            if (SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot == toCancelSnapshot)
                SnapshotManagerActivator.SnapshotManagerUniqueInstanceSharedObject.SelectedTargetSnapshot = null;

            return true;
        }
        #endregion

        #region Activators

        public static class SnapshotManagerActivator
        {
            public static SnapshotManager SnapshotManagerUniqueInstanceSharedObject { get; private set; }
            private static bool UniqueInstanceCreated
            {
                get
                {
                    return SnapshotManagerUniqueInstanceSharedObject != null;
                }
            }

            public static void CreateSnapshotManager(Func<bool> trySaveCurrentLoadedProject)
            {
                // Later calls are ignored, so the callback from the first call stays in place.
                if (!UniqueInstanceCreated)
                    SnapshotManagerUniqueInstanceSharedObject = new SnapshotManager(trySaveCurrentLoadedProject);
            }
        }

        #endregion
    }
}
