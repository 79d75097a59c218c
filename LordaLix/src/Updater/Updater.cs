/*
 * Holds the downloaded version info and the running version, prepares a temp folder for the update
 * zip, extracts it and builds an installer process. TryGetInstaller goes through
 * InstallerFilePath, whose first read on an instance wipes and recreates the folder. Any zip must
 * therefore be written to a path taken from that property on the same instance before extraction.
 * The class also builds release-notes URLs and delegates a connectivity probe.
 */
using System;
using System.Diagnostics;
using System.IO;
using Ionic.Zip;
using commComponents;

namespace LordaLix.Updater
{
    #region usings

    using System.Reflection;

    #endregion

    internal class Updater
    {
        #region fields

        string _current;
        string _installerPath;
        internal DownloadedVersionInfo DownloadedVersionInfo;

        #endregion

        #region properties

        /// <summary>
        /// Read from the entry assembly once and cached for later calls.
        /// </summary>
        internal string Current
            => _current ?? (_current = Assembly.GetEntryAssembly().GetName().Version.ToString());

        internal string InstallerFilePath
        {
            get
            {
                // Only on the first read: delete the folder and its contents, recreate it empty
                // and cache the file path; later reads touch no disk.
                if (string.IsNullOrEmpty(_installerPath))
                {
                    string tempDir = Path.Combine(Path.GetTempPath(), "FenritorConfiguratorUp", "Updater");
                    string tempFilename = "elrivexcfg_update.zip";
                    if (Directory.Exists(tempDir))
                    {
                        Directory.Delete(tempDir, true);
                    }
                    Directory.CreateDirectory(tempDir);
                    _installerPath = Path.Combine(tempDir, tempFilename);
                }
                return _installerPath;
            }
        }

        #endregion

        #region constructors

        internal Updater(DownloadedVersionInfo downloadedVersionInfo)
        {
            DownloadedVersionInfo = downloadedVersionInfo;
        }

        #endregion

        #region methods

        /// <summary>
        /// Gets the installer process.
        /// </summary>
        /// <param name="installer">The output installer process.</param>
        /// <returns>True if the process is created, false otherwise.</returns>
        internal bool TryGetInstaller(out Process installer)
        {
            if (File.Exists(InstallerFilePath))
            {
                string extractDir = Path.GetDirectoryName(InstallerFilePath);
                // Every entry is checked before extracting; a single entry resolving outside the
                // folder rejects the whole archive with nothing extracted.
                using (ZipFile zip = ZipFile.Read(InstallerFilePath))
                {
                    foreach (ZipEntry entry in zip)
                    {
                        if (!IsInsideFolder(extractDir, entry.FileName))
                        {
                            installer = null;
                            return false;
                        }
                    }
                    zip.ExtractAll(extractDir);
                }
                // The process is created but not started; the caller starts and owns it.
                string processPath = Path.Combine(extractDir, "ElrivexInstaller.exe");
                if (File.Exists(processPath))
                {
                    var processInfo = new ProcessStartInfo(processPath);
                    installer = new Process { StartInfo = processInfo };
                    return true;
                }
            }

            installer = null;
            return false;
        }

        private static bool IsInsideFolder(string folder, string entryName)
        {
            // The trailing separator stops sibling folders matching as prefixes: with base
            // "C:\T\Updater\", "C:\T\Updater2\a" fails, and entry "..\x.exe" resolves to
            // "C:\T\x.exe" and fails too.
            string basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string targetPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        internal string GetCurrentVersionReleaseNotesUrl(string version)
        {
            string versionWithoutPoints = version.Replace(".", string.Empty);
            string url = "http://www.vendor.example/wiki/doku.php?id=fenritor_rel_note_cfg#rel_" + versionWithoutPoints;
            return url;
        }

        internal bool IsInternetAvailable()
        {
			// Returns CfgUploader.CheckTCPPort's result for the given host, port 80 and 3.
			CfgUploader cfgUploader = new CfgUploader();
			return cfgUploader.CheckTCPPort("https://www.google.it/", 80, 3);
        }

		#endregion
	}
}
