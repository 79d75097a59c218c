/*
 * Finds local firmware packages and reads the metadata each one carries. ScanFolder walks a
 * directory tree for .zip files. ReadVersionInfo checks each file's ZIP signature, locates the
 * version_info entry, extracts it with the package password and deserializes its JSON into
 * VersionInfo. Any failure yields null, and that file is left out. The resulting LocalFwPackage
 * list is what FwMatchmaker.Match filters, and FwRepoUpdateItem pairs one remote manifest item
 * with its locally resolved state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;
using Newtonsoft.Json;

namespace ServerMgr
{
    public class VersionInfo
    {
        [JsonProperty("firmwareVersion")]
        public string FirmwareVersion { get; set; }

        [JsonProperty("serverType")]
        public string ServerType { get; set; }

        [JsonProperty("framework")]
        public string Framework { get; set; }

        [JsonIgnore]
        public FwFramework FrameworkEnum { get { return FwFrameworkExtensions.ParseFramework(Framework); } }

        [JsonIgnore]
        public Version ParsedVersion
        {
            get
            {
                Version v;
                // Null when the version is missing or lacks at least major.minor form;
                // FwMatchmaker then ranks the package as 0.0.
                return Version.TryParse(FirmwareVersion, out v) ? v : null;
            }
        }
    }

    public class LocalFwPackage
    {
        public string Path { get; set; }
        public VersionInfo Info { get; set; }
    }

    /// <summary>
    /// Single remote item that may need to be downloaded or upgraded.
    /// </summary>
    public class FwRepoUpdateItem
    {
        public FwRepoUpdateCategory Category { get; set; }

        public string ItemKey { get; set; }

        // ─ Parsed from manifest ────────────────────────────────────────────
        public string ServerId { get; set; }
        public string DisplayName { get; set; }
        public FwFramework? Framework { get; set; }
        public string RemoteVersion { get; set; }
        public string MinServerVersion { get; set; }
        public string DownloadUrl { get; set; }

        // ─ Resolved locally ───────────────────────────────────────────────
        public string LocalVersion { get; set; }
        public string LocalFilePath { get; set; }
        public bool IsMissingOrOutdated { get; set; }

        // ─ Ignore state ───────────────────────────────────────────────────
        public bool IsIgnored { get; set; }

        // ─ Back-reference for apply ───────────────────────────────────────
        public FwServerEntry ServerEntry { get; set; }
        public FwDownloadUnit? DownloadUnit { get; set; }
        public FwClientDownloadUnit? ClientUnit { get; set; }
    }

    public static class FwZipReader
    {
        private const string VersionInfoEntryName = "version_info";
        private const string PackagePassword = "<package-password>";

        private const uint ZipLocalHeaderSignature = 0x04034b50;
        // End of central directory (empty archive).
        private const uint ZipEmptyArchiveSignature = 0x06054b50;
        private const uint ZipSpannedArchiveSignature = 0x08074b50;

        /// <summary>
        /// True when the file starts with a ZIP signature.
        /// Rejects text/HTML/corrupt files and partial downloads before Ionic.Zip scans the file.
        /// </summary>
        public static bool HasZipHeader(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                return false;
            // Any error while opening or reading, such as denied access, is reported as having no
            // ZIP header.
            try
            {
                // FileShare.ReadWrite lets the check open a file that another process still holds
                // open for writing.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    if (fs.Length < 4)
                        return false;
                    byte[] header = new byte[4];
                    // A short read is treated as not a ZIP rather than retried.
                    if (fs.Read(header, 0, 4) < 4)
                        return false;
                    // BitConverter uses the machine's byte order, so the constants match the
                    // stored signature bytes on little-endian hosts.
                    uint sig = BitConverter.ToUInt32(header, 0);
                    return sig == ZipLocalHeaderSignature
                        || sig == ZipEmptyArchiveSignature
                        || sig == ZipSpannedArchiveSignature;
                }
            }
            catch { return false; }
        }

        public static VersionInfo ReadVersionInfo(string zipPath)
        {
            if (string.IsNullOrEmpty(zipPath) || !File.Exists(zipPath))
                return null;
            if (!HasZipHeader(zipPath))
                return null;
            try
            {
                using (ZipFile zip = ZipFile.Read(zipPath))
                {
                    ZipEntry entry = FindVersionInfoEntry(zip);
                    if (entry == null)
                        return null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        entry.ExtractWithPassword(ms, PackagePassword);
                        ms.Position = 0;
                        using (StreamReader reader = new StreamReader(ms, System.Text.Encoding.UTF8))
                        {
                            string json = reader.ReadToEnd();
                            // Every failure here, including a wrong password, a corrupt archive or
                            // invalid JSON, ends in the catch below and returns null.
                            return JsonConvert.DeserializeObject<VersionInfo>(json);
                        }
                    }
                }
            }
            catch (Exception) { return null; }
        }

        private static ZipEntry FindVersionInfoEntry(ZipFile zip)
        {
            // The indexer tries the exact root-level name first. Otherwise every file entry is
            // compared by its last path segment, ignoring case, so "pkg/Version_Info" also
            // matches. The first match in archive order wins.
            ZipEntry exact = zip[VersionInfoEntryName];
            if (exact != null)
                return exact;
            foreach (ZipEntry e in zip)
            {
                if (e.IsDirectory)
                    continue;
                string name = e.FileName;
                // Both separators are checked because an archive may store paths with either.
                int slash = name.LastIndexOfAny(new char[] { '/', '\\' });
                if (slash >= 0)
                    name = name.Substring(slash + 1);
                if (string.Equals(name, VersionInfoEntryName, StringComparison.OrdinalIgnoreCase))
                    return e;
            }
            return null;
        }

        public static List<LocalFwPackage> ScanFolder(string dir)
        {
            // The result is never null; a missing directory gives an empty list.
            List<LocalFwPackage> found = new List<LocalFwPackage>();
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return found;

            // Subfolders are searched too, and every candidate archive is opened. Files whose
            // metadata cannot be read are skipped silently, so each returned package has a
            // non-null Info.
            foreach (string path in Directory.GetFiles(dir, "*.zip", SearchOption.AllDirectories))
            {
                VersionInfo info = ReadVersionInfo(path);
                if (info != null)
                {
                    found.Add(new LocalFwPackage { Path = path, Info = info });
                }
            }
            return found;
        }
    }
}
