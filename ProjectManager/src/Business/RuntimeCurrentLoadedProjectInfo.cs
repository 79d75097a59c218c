/*
 * Holds the process-wide state of the currently loaded project together with the file and
 * attribute names that define a project folder, and reads or updates the main project XML file.
 * The container path and runtime version are computed lazily and cached in private fields.
 * GetBasicsProjectInformations streams the file once, taking display settings from the root
 * element's attributes and the server serial from the first System element. ProjectManager builds
 * Project objects from that method, and Snapshot computes its hash with
 * GetHashCodeFromFileContent.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ProjectManager.Business
{
    public static class RuntimeCurrentLoadedProjectInfo
    {
        /// <summary>
        /// Names of files and folders inside the container and inside each project folder; folders
        /// on disk are recognized only through these names.
        /// </summary>
        public const string APPLICATION_SETTINGS_FILE = "settings.xml";
        public const string PROJECT_DIRECTORY = "GarvaVioCfg";
        public const string SNAPSHOTS_DIRECTORY = "snapshots";
        public const string MAIN_PROJECT_FILE = "cfg.xml";
        public const string SECONDARY_PROJECT_FILE = "cfgt.xml";

        /// <summary>
        /// Attributes on the root element of the main project file.
        /// </summary>
        public const string SNAPSHOT_NAME_ATTRIBUTE = "snapshot_name";
        public const string SNAPSHOT_COMMENT_ATTRIBUTE = "snapshot_comment";

        public const string PROJECT_NAME_ATTRIBUTE = "projname";
        public const string COMMENT_ATTRIBUTE = "comments";
        public const string SNAP_ENABLED_ATTRIBUTE = "snapEnabled";
        public const string SNAP_SIZE_ATTRIBUTE = "snapSize";
        public const string THEME_ATTRIBUTE = "theme";
        public const string VERSION_ATTRIBUTE = "version";
        public const string LINE_TYPE_ATTRIBUTE = "line_type";
        public const string HEADER_ATTRIBUTE = "header";

        /// <summary>
        /// Format for clone suffixes; CloneProject fills {0} with 1, 2, 3 and so on.
        /// </summary>
        public const string CLONE = "-CLONE{0}";

        public const string ZIP_EXTENSION = ".zip";
        public const string MAIN_PROJECT_CAPTURE = "capt.png";

        /// <summary>
        /// Set when a project is created, opened from arguments, or opened from the project list.
        /// </summary>
        public static Project CurrentLoadedProject;

        //project's directory, this value allow to browse and manipulate the directory of current project opened
        public static string CurrentLoadedProjectDirectory = string.Empty;
        public static string CurrentLoadedProjectName = string.Empty;
        public static string OpeningProjectFilePath = string.Empty;
        //project's comment, this value is stored in cfg.xml
        public static string CurrentLoadedComment = string.Empty;
        public static string CurrentLoadedProjectHash = string.Empty;
        /// <summary>
        /// Written only by UpdateCurrentLoadedProjectTimestamp; stays 0 until a file is found.
        /// </summary>
        public static ulong CurrentLoadedProjectTimestamp = 0;

        public static string PreviousLoadedProjectFilePath = string.Empty;

        private static Version _runtimeVersion = null;

        private static string _projectsContainerDirectory = string.Empty;

        /// <summary>
        /// Reads OpeningProjectFilePath, not CurrentLoadedProjectFilePath; if that path is empty or
        /// missing, the previous timestamp is kept.
        /// </summary>
        public static void UpdateCurrentLoadedProjectTimestamp()
        {

            if (!string.IsNullOrEmpty(OpeningProjectFilePath) && File.Exists(OpeningProjectFilePath))
            {
                CurrentLoadedProjectTimestamp = Utils.DateTimeExtensions.ToUnixTimestamp(new FileInfo(OpeningProjectFilePath).LastWriteTimeUtc);
            }

        }
        /// <summary>
        /// Null when no project is loaded.
        /// </summary>
        public static commComponents.LineTypeEnum? CurrentLoadedLineType => CurrentLoadedProject?.LineType;
        /// <summary>
        /// While no directory is set, this is just the bare file name, a relative path.
        /// </summary>
        public static string CurrentLoadedProjectFilePath => Path.Combine(CurrentLoadedProjectDirectory, MAIN_PROJECT_FILE);


        /// <summary>
        /// Version of the assembly containing this class, read once and cached.
        /// </summary>
        public static Version RuntimeVersion
        {
            get
            {
                if (_runtimeVersion == null)
                {
                    _runtimeVersion = Assembly.GetExecutingAssembly().GetName().Version;
                }

                return _runtimeVersion;
            }
        }

        /// <summary>
        /// The first read builds LocalApplicationData plus PROJECT_DIRECTORY and tries to create
        /// it. The path is cached even if creation throws, so later reads neither retry creation
        /// nor report the failure.
        /// </summary>
        public static string ProjectsContainerDirectory
        {
            get
            {
                if (String.IsNullOrEmpty(_projectsContainerDirectory))
                {
                    _projectsContainerDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PROJECT_DIRECTORY);

                    if (!Directory.Exists(_projectsContainerDirectory))
                    {
                        try
                        {
                            Directory.CreateDirectory(_projectsContainerDirectory);
                        }
                        catch (Exception)
                        {
                            //cant do anything, but may lead to problems
                        }
                    }
                }

                return _projectsContainerDirectory;
            }
        }

        /// <summary>
        /// The System element holds both the server serial and the cloud password attributes.
        /// </summary>
        const string SYSTEM_NODE_SERVERSERIAL = "System";
        const string SYSTEM_NODE_SERVERCLOUDPWD = "ServerCloudPass";
        const string SYSTEM_CLOUD_PWD_ENCRYPTED = "cloud_pass_encrypted";
        const string SYSTEM_CLOUD_PWD = "cloud_pass";
        const string SYSTEM_SERVER_SERIAL_ATTRIBUTE = "server_serial";

        /// <summary>
        /// Writes the snapshot name and comment onto the root element. Returns false only when
        /// loading fails; an exception from Save reaches the caller.
        /// </summary>
        public static bool SetSnapshotAttributes(string fileProject, string snapshotName, string snapshotComment)
        {
            XmlDocument projectConfigDocument = new XmlDocument();

            try
            {
                projectConfigDocument.Load(fileProject);
            }
            catch (Exception)
            {
                return false;
            }

            projectConfigDocument.DocumentElement.SetAttribute(SNAPSHOT_NAME_ATTRIBUTE, snapshotName);
            projectConfigDocument.DocumentElement.SetAttribute(SNAPSHOT_COMMENT_ATTRIBUTE, snapshotComment);

            projectConfigDocument.Save(fileProject);

            return true;

        }

        /// <summary>
        /// Reads the main project file for display. On failure it returns false, hashCode stays -1
        /// and errorMessage wraps a specific message in the CorruptedSnapshot text; on success
        /// hashCode is 0. lastUpdateFileProject is the local last write time.
        /// </summary>
        public static bool GetBasicsProjectInformations(bool isForSnapshotViewModel, string fileProject, out int hashCode, out string name, out string comment, out string serverSerial, out Version version, out commComponents.LineTypeEnum lineType, out int theme, out bool header, out bool snapStatus, out int snapSize, out DateTime lastUpdateFileProject, out string snapshotName, out string errorMessage)
        {
            hashCode = -1;
            name = string.Empty;
            comment = string.Empty;
            serverSerial = string.Empty;
            version = null;
            lineType = (commComponents.LineTypeEnum)0;//Default lineType to MPX
            theme = -1;
            header = true;
            snapStatus = false;
            snapSize = 0;
            lastUpdateFileProject = DateTime.MinValue;
            snapshotName = string.Empty;
            errorMessage = string.Empty;
            string currentLoadedProjectFolder = string.Empty;

            var resourceManager = new System.Resources.ResourceManager(typeof(Properties.Resources));
            string readCorruptedSnapshot = resourceManager.GetString("CorruptedSnapshot", System.Threading.Thread.CurrentThread.CurrentUICulture);

            if (!File.Exists(fileProject))
            {
                string missingFile = resourceManager.GetString("MissingFileError", System.Threading.Thread.CurrentThread.CurrentUICulture);

                missingFile = string.Format(missingFile, fileProject);

                errorMessage = string.Format(readCorruptedSnapshot, missingFile);

                return false;
            }

            FileInfo fileInfo = null;

            try
            {
                fileInfo = new FileInfo(fileProject);
                lastUpdateFileProject = fileInfo.LastWriteTime;
            }
            catch (Exception e)
            {
                string opening = resourceManager.GetString("OpeningFileError", System.Threading.Thread.CurrentThread.CurrentUICulture);

                opening = string.Format(opening, fileProject, e.Message);

                errorMessage = string.Format(readCorruptedSnapshot, opening);

                return false;
            }

            try
            {
                // The folder holding the file supplies the final name: for a file inside a folder
                // named Alpha this is Alpha.
                var pathCutted = fileInfo.DirectoryName.Split(Path.DirectorySeparatorChar);
                currentLoadedProjectFolder = pathCutted[pathCutted.Length - 1];
            }
            catch (Exception e)
            {
                string filename = resourceManager.GetString("GetFileNameError", System.Threading.Thread.CurrentThread.CurrentUICulture);

                filename = string.Format(filename, fileProject, e.Message);

                errorMessage = string.Format(readCorruptedSnapshot, filename);

                return false;
            }

            string parsedSnapshotName = string.Empty;

            try
            {
                using (XmlReader reader = XmlReader.Create(fileProject))
                {
                    bool parsedConfigNode = false;
                    // The first element met is the root; its attributes fill every value except
                    // the server serial.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (!parsedConfigNode)
                            {
                                parsedConfigNode = true;
                                parsedSnapshotName = reader.GetAttribute(SNAPSHOT_NAME_ATTRIBUTE);

                                // Snapshot view models take name and comment from the snapshot
                                // attributes; otherwise the root element name and the comments
                                // attribute are used, with a missing comment becoming empty.
                                // Either name is later replaced by the folder name.
                                if (isForSnapshotViewModel)
                                {
                                    name = parsedSnapshotName;
                                    comment = reader.GetAttribute(SNAPSHOT_COMMENT_ATTRIBUTE);
                                }
                                else
                                {
                                    name = reader.Name;
                                    comment = reader.GetAttribute(COMMENT_ATTRIBUTE);

                                    comment = comment == null ? String.Empty : comment;
                                }

                                string themeAttr = reader.GetAttribute(THEME_ATTRIBUTE);
                                // A missing theme gives 0; a non-numeric one makes int.Parse
                                // throw, which the catch below turns into a false return.
                                theme = string.IsNullOrEmpty(themeAttr) ? 0 : int.Parse(themeAttr);

                                string headerAttr = reader.GetAttribute(HEADER_ATTRIBUTE);
                                // Here and for snapEnabled, only the exact text 1 counts as true;
                                // a missing attribute or any other value gives false.
                                header = (headerAttr == "1" ? true : false);

                                string snapEnabledAttr = reader.GetAttribute(SNAP_ENABLED_ATTRIBUTE);
                                snapStatus = (snapEnabledAttr == "1" ? true : false);

                                string snapSizeAttr = reader.GetAttribute(SNAP_SIZE_ATTRIBUTE);
                                // A missing size defaults to 50; non-numeric text throws like the
                                // theme.
                                snapSize = string.IsNullOrEmpty(snapSizeAttr) ? 50 : int.Parse(snapSizeAttr);

                                string versionAttr = reader.GetAttribute(VERSION_ATTRIBUTE);

                                if (string.IsNullOrEmpty(versionAttr))
                                {
                                    version = null;
                                }
                                else
                                {
                                    // A version string the Version constructor rejects throws and
                                    // fails the whole read.
                                    version = new Version(versionAttr);
                                }

                                // An absent or non-numeric line type falls back to enum value 0.
                                if (int.TryParse(reader.GetAttribute(LINE_TYPE_ATTRIBUTE), out int currentValue))
                                {
                                    lineType = (commComponents.LineTypeEnum)currentValue;
                                }
                                else
                                {
                                    lineType = 0;//default lineType to MPX
                                }
                            }
                            else if (reader.Name == SYSTEM_NODE_SERVERSERIAL || reader.LocalName == SYSTEM_NODE_SERVERSERIAL)
                            {
                                // After the root, reading stops at the first System element
                                // whether or not it carries a serial; without one the whole file
                                // is scanned.
                                string serverSerialAttr = reader.GetAttribute(SYSTEM_SERVER_SERIAL_ATTRIBUTE);

                                if (string.IsNullOrWhiteSpace(serverSerialAttr))
                                {
                                    break;
                                }

                                serverSerial = serverSerialAttr;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string opening = resourceManager.GetString("ReadingFileError", System.Threading.Thread.CurrentThread.CurrentUICulture);

                opening = string.Format(opening, fileProject, e.Message);

                errorMessage = string.Format(readCorruptedSnapshot, opening);

                return false;
            }

            // On success, name therefore always equals the folder name.
            if (name != currentLoadedProjectFolder)
            {
                name = currentLoadedProjectFolder;
            }

            if (!String.IsNullOrEmpty(parsedSnapshotName))
            {
                snapshotName = parsedSnapshotName;
            }

            hashCode = 0;
            return true;
        }

        /// <summary>
        /// Compute a fast 32-bit hash of the full file content.
        /// Returns -1 on error. Uses FNV-1a variant for speed.
        /// </summary>
        public static int GetHashCodeFromFileContent(string targetFilePath)
        {
            // Returns -1 for a missing path or any read error. An empty file returns the
            // unmodified offset, -2128831035 as an int. Snapshot treats 0 as not yet computed, so
            // a -1 is cached while a real hash of 0 would be recomputed on each read.
            if (string.IsNullOrEmpty(targetFilePath) || !File.Exists(targetFilePath))
                return -1;

            try
            {
                // FileShare.ReadWrite lets the hash be taken while another process has the file
                // open for writing.
                using (var fs = new FileStream(targetFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 65536))
                {
                    int hash = unchecked((int)2166136261u); // FNV-1a offset
                    byte[] buffer = new byte[65536];
                    int read;
                    while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < read; i++)
                        {
                            // Per byte: XOR into the hash, then multiply by the FNV prime,
                            // wrapping on overflow.
                            hash = unchecked((hash ^ buffer[i]) * (int)16777619U);
                        }
                    }
                    return hash;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Looks for a System element directly under the root. A non-empty encrypted attribute is
        /// passed to Utils.PasswordProperty.Unbox and wins over the plain attribute; otherwise the
        /// plain value is returned. A missing file, missing values or any exception give an empty
        /// string.
        /// </summary>
        public static string GetProjectCloudPassword(string projectFilePath)
        {
            if (string.IsNullOrEmpty(projectFilePath) || !File.Exists(projectFilePath))
            {
                return string.Empty;
            }

            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(projectFilePath);

                XmlNode systemNode = document.DocumentElement?.SelectSingleNode(SYSTEM_NODE_SERVERSERIAL);
                if (systemNode != null)
                {
                    XmlAttribute encryptedAttribute = systemNode.Attributes[SYSTEM_CLOUD_PWD_ENCRYPTED];
                    if (encryptedAttribute != null && !string.IsNullOrEmpty(encryptedAttribute.Value))
                    {
                        return Utils.PasswordProperty.Unbox(encryptedAttribute.Value);
                    }

                    XmlAttribute plainAttribute = systemNode.Attributes[SYSTEM_CLOUD_PWD];
                    if (plainAttribute != null && !string.IsNullOrEmpty(plainAttribute.Value))
                    {
                        return plainAttribute.Value;
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// A null version counts as compatible; only a project made by a newer runtime fails.
        /// Example: runtime 2.1 with project 2.3 gives false, with 2.1 gives true.
        /// </summary>
        internal static bool IsValidVersion(Version createdUsingVersion)
        {
            if (createdUsingVersion == null)
                return true;

            if (RuntimeVersion < createdUsingVersion)
                return false;

            return true;
        }
    }
}
