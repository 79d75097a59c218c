/*
 * Holds the in-memory description of one project folder: header values read from its main XML
 * file, display settings, and the snapshot subfolders found beside it. Every path it exposes is
 * FullDirectoryPath combined with a file name constant from RuntimeCurrentLoadedProjectInfo.
 */
using ProjectManager.Controls.Buttons;
using System;
using System.Collections.Generic;
using System.IO;

namespace ProjectManager.Business
{

    public class Project
    {

        public string Name { get; set; }
        public string Comment { get; set; }
        public DateTime LastUpdate { get; set; }
        public string ServerSerial { get; set; }
        public Version CreatedUsingVersion { get; set; }
        /// <summary>
        /// Only the constructor sets this, from its productRange argument;
        /// RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType reads it through the current
        /// project.
        /// </summary>
        public commComponents.LineTypeEnum LineType { get; private set; }
        public int Theme { get; set; }
        public bool Header { get; set; }
        public bool SnapEnabled { get; set; }
        public int SnapSize { get; set; }
        public bool IsPinned { get; set; }

        /// <summary>
        /// PrewarmProjectButtonsAsync creates this when it is null or disposed, and a reload copies
        /// a live one onto the new Project for the same file path.
        /// </summary>
        public ProjectButton ViewModel;

        /// <summary>
        /// Recomputed on each access; a null FullDirectoryPath makes Path.Combine throw here.
        /// </summary>
        public string ProjectFilePath => Path.Combine(FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_FILE);
        public string SecondaryProjectFilePath => Path.Combine(FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.SECONDARY_PROJECT_FILE);
        /// <summary>
        /// It's the directory of a project. This path is composed by the foldername
        /// of a custom projects container directory plus the project name.
        /// </summary>
        public string FullDirectoryPath { get; set; }
        public string SnapshotAttributeValue { get; internal set; }

        /// <summary>
        /// Reads the main project file on every call and yields an empty string when that file is
        /// missing or cannot be parsed.
        /// </summary>
        public string GetCloudPassword()
        {
            return RuntimeCurrentLoadedProjectInfo.GetProjectCloudPassword(ProjectFilePath);
        }

        /// <summary>
        /// Not filled by the constructor; GetProjectAndSnapshots adds one Snapshot per subfolder of
        /// the snapshots directory.
        /// </summary>
        public List<Snapshot> AvailableSnapshots = new List<Snapshot>();
        internal string ScreenshotFilePath => Path.Combine(FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_CAPTURE);
        internal bool HasScreenshot => File.Exists(Path.Combine(FullDirectoryPath, RuntimeCurrentLoadedProjectInfo.MAIN_PROJECT_CAPTURE));
        public Project(string name, string comment, DateTime lastUpdate, string serverSerial, Version createdUsingVersion, commComponents.LineTypeEnum productRange, int theme, bool header, bool snapEnabled, int snapSize, string fullDirectoryPath, string snapshotAttributeValue)
        {
            Name = name;
            Comment = comment;
            LastUpdate = lastUpdate;
            CreatedUsingVersion = createdUsingVersion;
            ServerSerial = serverSerial;
            LineType = productRange;
            Theme = theme;
            Header = header;
            SnapEnabled = snapEnabled;
            SnapSize = snapSize;
            FullDirectoryPath = fullDirectoryPath;
            SnapshotAttributeValue = snapshotAttributeValue;
        }
    }
}
