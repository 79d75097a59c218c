/*
 * Describes one saved snapshot folder inside a project's snapshots directory, linked back to the
 * Project that owns it. Its file and capture paths are built from FullDirectoryPath, and the
 * content hash of its main file is computed lazily on first request.
 */
using ProjectManager.Controls.Buttons;
using System;
using System.IO;

namespace ProjectManager.Business
{
    public class Snapshot
    {
        private int _statusProjectHashCode;
        /// <summary>
        /// 0 means not computed: the first read hashes the snapshot's main file and caches the
        /// result, including -1 for a missing file.
        /// </summary>
        public int StatusProjectHashCode
        {
            get
            {
                if (_statusProjectHashCode == 0)
                {
                    _statusProjectHashCode = RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(this.SnapshotFilePath);
                }
                return _statusProjectHashCode;
            }
        }

        /// <summary>
        /// Button bound to this snapshot; the constructor does not set it.
        /// </summary>
        internal SnapshotButton ViewModel;

        public string SnapshotName { get; set; }
        public string SnapshotComment { get; set; }
        public DateTime SnapshotDate { get; set; }

        public string SnapshotFilePath => Path.Combine(FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_FILE);

        /// <summary>
        /// Directory where the snapshot is stored, this path is composed by the snapshots directory of project root plus the snapshot directory name
        /// </summary>
        public string FullDirectoryPath { get; }
        public Project OwnProjectInstance { get; set; }

        internal string ScreenshotFilePath => Path.Combine(FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_CAPTURE);
        internal bool HasScreenshot => File.Exists(Path.Combine(FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_CAPTURE));
        /// <summary>
        /// Passing 0 as the hash defers hashing until StatusProjectHashCode is read.
        /// </summary>
        internal Snapshot(int statusProjectHashCode, string snapshotName, string snapshotComment, DateTime snapshotDate, string snapshotFullDirectoryPath, Project ownProject)
        {
            _statusProjectHashCode = statusProjectHashCode;
            SnapshotName = snapshotName;
            SnapshotComment = snapshotComment;
            SnapshotDate = snapshotDate;
            FullDirectoryPath = snapshotFullDirectoryPath;
            OwnProjectInstance = ownProject;
        }
    }

}
