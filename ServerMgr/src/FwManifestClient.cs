/*
 * Builds and maintains a local mirror of update packages described by remote JSON manifests.
 * FetchManifest reads the main server manifest, then overlays two client manifests onto the server
 * entries it already has. The checking, counting, listing and download methods walk the resulting
 * FwUpdateManifest and skip null or disabled entries. For each enabled server they each recompute
 * the same per-server folder and file names, so those naming rules must stay in step. DownloadAll
 * and DownloadSelected first size pending files with HEAD requests, then stream each file through
 * one of three matching download routines that reuse valid local files, report cumulative byte
 * progress and honour cancellation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Newtonsoft.Json;

namespace ServerMgr
{
    /// <summary>
    /// Handles the Fw Manifest data client related functionality.
    /// </summary>
    public class FwManifestClient
    {
        /// <summary>
        /// The settings value is joined to the file name by plain concatenation, so it must already
        /// end with a path separator. The property is re-read on every access, so a changed setting
        /// takes effect on the next fetch.
        /// </summary>
        private static string ManifestUrl { get { return Properties.Settings.Default.UpdatesUrl + "fw_manifest.json"; } }
        /// <summary>
        /// Both client manifest URLs are built the same way. FetchManifest merges this one first
        /// and the next one second, so for a server key present in both files, the second file's
        /// non-empty fields win.
        /// </summary>
        private static string ClientEnvisionManifestUrl { get { return Properties.Settings.Default.UpdatesUrl + "client_manifest_envision.json"; } }
        private static string ClientTrendlineManifestUrl { get { return Properties.Settings.Default.UpdatesUrl + "client_manifest_trendline.json"; } }

        /// <summary>
        /// Top-level shape of a client manifest: a "clients" object whose keys are matched against
        /// the server ids already in FwUpdateManifest.Servers.
        /// </summary>
        public class ClientManifestPayload
        {
            [JsonProperty("clients")]
            public Dictionary<string, ClientManifestEntry> Clients { get; set; }
        }

        /// <summary>
        /// One client record. Any string field left null or empty, or a missing or empty releases
        /// list, leaves the matching server field untouched during the merge.
        /// </summary>
        public class ClientManifestEntry
        {
            /// <summary>
            /// Numeric flag rather than bool. Exactly 0 makes the merge skip the record, and any
            /// other value counts as enabled.
            /// </summary>
            [JsonProperty("enabled")]
            public int Enabled { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("version")]
            public string Version { get; set; }

            [JsonProperty("min_server_version")]
            public string MinServerVersion { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }

            /// <summary>
            /// When non-empty, this list replaces the server's ClientReleases as a whole instead of
            /// being appended to it.
            /// </summary>
            [JsonProperty("releases")]
            public List<ClientReleaseEntry> Releases { get; set; }
        }

        /// <summary>
        /// Overlays the client records from one JSON document onto existing server entries, in
        /// place. It never adds servers: a client key with no matching server, or whose server
        /// value is null, is ignored. A JSON error aborts before anything changes. An exception
        /// thrown later inside the loop leaves the records already applied in place, because the
        /// catch swallows it.
        /// </summary>
        private static void MergeClientManifest(FwUpdateManifest manifest, string json)
        {
            // Nothing to merge into or from. Returning here also keeps TryGetValue off a null
            // dictionary.
            if (string.IsNullOrEmpty(json) || manifest == null || manifest.Servers == null)
            {
                return;
            }
            try
            {
                // Null text was ruled out above. Literal "null" text deserializes to a null
                // payload, which the next check handles.
                ClientManifestPayload payload = JsonConvert.DeserializeObject<ClientManifestPayload>(json);
                if (payload != null && payload.Clients != null)
                {
                    foreach (KeyValuePair<string, ClientManifestEntry> kvp in payload.Clients)
                    {
                        // Disabled or null records are skipped before the lookup, so they can
                        // neither clear nor override anything.
                        if (kvp.Value == null || kvp.Value.Enabled == 0) continue;
                            FwServerEntry entry;
                        // Only keys already present from the main manifest are updated. For
                        // example, a "clients" key with no server of that id changes nothing.
                        if (manifest.Servers.TryGetValue(kvp.Key, out entry) && entry != null)
                        {
                            // Each field is copied only when non-empty. A client manifest can
                            // therefore override just the version while the URL from the main
                            // manifest stays in place.
                            if (!string.IsNullOrEmpty(kvp.Value.Url))
                                entry.ClientUrl = kvp.Value.Url;
                            if (!string.IsNullOrEmpty(kvp.Value.Version))
                                entry.ClientVersion = kvp.Value.Version;
                            if (!string.IsNullOrEmpty(kvp.Value.MinServerVersion))
                                entry.MinServerVersion = kvp.Value.MinServerVersion;
                            if (kvp.Value.Releases != null && kvp.Value.Releases.Count > 0)
                                entry.ClientReleases = kvp.Value.Releases;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fetches manifest.
        /// </summary>
        /// <returns>
        /// The instance.
        /// </returns>
        public FwUpdateManifest FetchManifest()
        {
            // Returns a manifest whenever the WebClient can be created, even if all three
            // downloads fail. In that case the result holds an empty server dictionary rather than
            // being null.
            try
            {
                FwUpdateManifest manifest = null;
                using (WebClient client = new WebClient())
                {
                    // Bypasses the local HTTP cache so a freshly published manifest is seen at
                    // once. This client and its policy are reused for all three downloads.
                    client.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    // A failed or malformed main manifest is not fatal: manifest stays null and is
                    // replaced by an empty one below.
                    try
                    {
                        string fwJson = client.DownloadString(ManifestUrl);
                        manifest = JsonConvert.DeserializeObject<FwUpdateManifest>(fwJson);
                    }
                    catch (Exception)
                    {
                    }

                    // Guarantees a non-null manifest with a non-null Servers map, both for the
                    // merges and for callers.
                    if (manifest == null)
                    {
                        manifest = new FwUpdateManifest { Servers = new Dictionary<string, FwServerEntry>() };
                    }
                    if (manifest.Servers == null)
                    {
                        manifest.Servers = new Dictionary<string, FwServerEntry>();
                    }

                    // Fetch and merge dynamic client entries from the secondary client_manifest_(*).json file
                    try
                    {
                        // The merges run after the main manifest so they have entries to update.
                        // If the main download failed, Servers is empty and both merges change
                        // nothing.
                        string envJson = client.DownloadString(ClientEnvisionManifestUrl);
                        MergeClientManifest(manifest, envJson);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // Applied second, so its values overwrite those from the first client
                        // manifest for any shared server key.
                        string trendJson = client.DownloadString(ClientTrendlineManifestUrl);
                        MergeClientManifest(manifest, trendJson);
                    }
                    catch (Exception)
                    {
                    }

                    return manifest;
                }
            }
            catch (Exception)
            {
                // Reached only when something outside the inner try blocks throws, such as
                // constructing the WebClient. Callers must therefore still handle null.
                return null;
            }
        }

        /// <summary>
        /// Downloads all.
        /// </summary>
        /// <param name="manifest">The manifest.</param>
        /// <param name="destDir">The dest dir.</param>
        /// <param name="total">The total.</param>
        /// <param name="log">The log.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public int DownloadAll(FwUpdateManifest manifest, string destDir, out int total, Action<string> log)
        {
            // Convenience overload with no progress callback and no way to cancel.
            return DownloadAll(manifest, destDir, out total, log, null, CancellationToken.None);
        }

        /// <summary>
        /// Downloads all.
        /// </summary>
        /// <param name="manifest">The manifest.</param>
        /// <param name="destDir">The dest dir.</param>
        /// <param name="total">The total.</param>
        /// <param name="log">The log.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="token">The token.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public int DownloadAll(FwUpdateManifest manifest, string destDir, out int total, Action<string> log,
            Action<long, long> progress, CancellationToken token)
        {
            // total counts every job attempted (firmware units, client units, upgrades).
            // downloaded counts the jobs that ended with a valid local file, including files
            // already on disk. Both stay 0 for an empty manifest.
            total = 0;
            int downloaded = 0;

            // Reports 0 of 0 so a progress display still receives a final state.
            if (manifest == null || manifest.Servers == null)
            {
                if (progress != null) progress(0, 0);
                return 0;
            }

            // Pre-calculate total bytes by performing HEAD requests for all assets that need to be downloaded
            long grandTotalBytes = 0L;
            // First pass: sums the remote sizes of files not yet valid locally, using the same
            // path rules as the download pass. This lets progress be shown against a real total
            // before any bytes move.
            foreach (var kvp in manifest.Servers)
            {
                FwServerEntry entry = kvp.Value;
                if (entry == null || !entry.IsEnabled) continue;

                string compactVer = CompactVersion(entry.FirmwareVersion);
                foreach (FwDownloadUnit unit in entry.DownloadUnits)
                {
                    string localServerPath = System.IO.Path.Combine(destDir, LocalServerFolder(kvp.Key));
                    string localFileName = PackageFileName(compactVer, kvp.Key, unit.Framework);
                    string localFilePath = System.IO.Path.Combine(localServerPath, localFileName);

                    // Files that already pass validation are not sized, because the download
                    // routines return them without transferring anything.
                    if (!IsValidLocalPackage(localFilePath))
                    {
                        // GetRemoteSize returns -1 when the size is unknown or the HEAD request
                        // fails. Such files add nothing, so the reported total can be smaller than
                        // the bytes actually received.
                        long size = GetRemoteSize(unit.Url);
                        if (size > 0) grandTotalBytes += size;
                    }
                }

                // Client units and the runtime upgrade are sized under the same per-server folder
                // as the firmware packages.
                if (entry.HasClient)
                {
                    foreach (FwClientDownloadUnit cu in entry.ClientDownloadUnits)
                    {
                        string localClientFileName = ClientFileName(cu.Url, kvp.Key);
                        string localFilePath = System.IO.Path.Combine(System.IO.Path.Combine(destDir, LocalServerFolder(kvp.Key)), localClientFileName);
                        if (!IsValidLocalPackage(localFilePath))
                        {
                            long size = GetRemoteSize(cu.Url);
                            if (size > 0) grandTotalBytes += size;
                        }
                    }
                }

                if (entry.HasUpgrade)
                {
                    string localUpgradeFileName = UpgradeFileName(entry.UpgradeUrl, kvp.Key);
                    string localFilePath = System.IO.Path.Combine(System.IO.Path.Combine(destDir, LocalServerFolder(kvp.Key)), localUpgradeFileName);
                    if (!IsValidLocalPackage(localFilePath))
                    {
                        long size = GetRemoteSize(entry.UpgradeUrl);
                        if (size > 0) grandTotalBytes += size;
                    }
                }
            }

            // The first callback carries the total with 0 done, before any download starts.
            if (progress != null) progress(0, grandTotalBytes); // Initial state with actual total bytes

            long totalDownloadedBytes = 0L;
            // Second pass: walks the servers in the same order and downloads the firmware units,
            // then the client units, then the upgrade for each server.
            foreach (KeyValuePair<string, FwServerEntry> kvp in manifest.Servers)
            {
                // Cancellation is checked between servers and between files. Cancellation in the
                // middle of a file is handled inside the download routines.
                if (token.IsCancellationRequested) break;
                string id = kvp.Key;
                FwServerEntry entry = kvp.Value;
                if (entry == null || !entry.IsEnabled)
                {
                    continue;
                }

                // Iterate over download units for this server
                foreach (FwDownloadUnit unit in entry.DownloadUnits)
                {
                    if (token.IsCancellationRequested) break;
                    long fileBytes = 0L;
                    // Counted before the attempt, so a file that fails or is cancelled still adds
                    // to total.
                    total++; // count of targeted jobs

                    // Captured per file so the callback reports a running overall figure. With
                    // 40,000 bytes already done and 10,000 received of this file, progress gets
                    // 50,000 against the grand total.
                    long baseBytes = totalDownloadedBytes; // capture base bytes up to this point
                    if (DownloadOne(id, entry, unit, destDir, log, token, (received) =>
                    {
                        if (progress != null)
                        {
                            progress(baseBytes + received, grandTotalBytes);
                        }
                    }, out fileBytes))
                    {
                        // A package that was already valid locally returns its path, so it counts
                        // as downloaded with fileBytes 0.
                        downloaded++;
                    }
                    // fileBytes is 0 after a failure or cancellation, so partial transfers are not
                    // added. The progress value can then drop back below its last in-file report.
                    totalDownloadedBytes += fileBytes;

                    if (progress != null)
                    {
                        progress(totalDownloadedBytes, grandTotalBytes);
                    }
                }

                // Download client bundles for this server
                if (entry.HasClient)
                {
                    // A break here leaves only the client loop. The later cancellation checks stop
                    // the remaining work.
                    foreach (FwClientDownloadUnit cu in entry.ClientDownloadUnits)
                    {
                        if (token.IsCancellationRequested) break;
                        long fileBytes = 0L;
                        total++;

                        long baseBytes = totalDownloadedBytes;
                        string error;
                        // Uses the URL-based overload, so each client unit's own URL is fetched
                        // rather than the entry's single ClientUrl.
                        string localClient = DownloadClient(id, cu.Url, destDir, out error, token, (received) =>
                        {
                            if (progress != null)
                            {
                                progress(baseBytes + received, grandTotalBytes);
                            }
                        }, out fileBytes);
                        if (localClient != null)
                        {
                            downloaded++;
                        }
                        else if (log != null && error != "cancelled")
                        {
                            log("Failed to download client for " + id + ": " + error);
                        }
                        totalDownloadedBytes += fileBytes;

                        if (progress != null)
                        {
                            progress(totalDownloadedBytes, grandTotalBytes);
                        }
                    }
                }

                // Download optional runtime upgrade (Mono 6) in line with server firmwares
                if (entry.HasUpgrade)
                {
                    // The upgrade block has no loop of its own, so this break ends the loop over
                    // servers.
                    if (token.IsCancellationRequested) break;
                    long fileBytes = 0L;
                    total++;

                    long baseBytes = totalDownloadedBytes;
                    string error;
                    string localUpgrade = DownloadUpgrade(id, entry.UpgradeUrl, destDir, out error, token, (received) =>
                    {
                        if (progress != null)
                        {
                            progress(baseBytes + received, grandTotalBytes);
                        }
                    }, out fileBytes);
                    if (localUpgrade != null)
                    {
                        downloaded++;
                    }
                    else if (log != null && error != "cancelled")
                    {
                        log("Failed to download runtime upgrade for " + id + ": " + error);
                    }
                    totalDownloadedBytes += fileBytes;

                    if (progress != null)
                    {
                        progress(totalDownloadedBytes, grandTotalBytes);
                    }
                }
            }

            // Number of jobs that ended with a valid local file. The difference from total is the
            // number that failed or were cut off by cancellation.
            return downloaded;
        }

        /// <summary>
        /// Wraps the full DownloadPackage overload and turns its result into a success flag.
        /// Failures are logged with the server id and framework label. fileBytes is passed through
        /// for the caller's byte accounting.
        /// </summary>
        private bool DownloadOne(string id, FwServerEntry entry, FwDownloadUnit unit, string destDir, Action<string> log, CancellationToken token, Action<long> fileProgress, out long fileBytes)
        {
            string error;
            string local = DownloadPackage(id, entry, unit, destDir, out error, token, fileProgress, out fileBytes);
            if (local != null)
            {
                return true;
            }
            // Cancellation comes back as the error text "cancelled" and is kept out of the log, so
            // stopping a run produces no failure lines.
            if (log != null && error != "cancelled")
            {
                log("Failed to download " + id + " / " + unit.Framework.ToDisplayLabel() + ": " + error);
            }
            return false;
        }

        /// <summary>
        /// Returns the exact remote file size in bytes using an HTTP HEAD request.
        /// </summary>
        private static long GetRemoteSize(string url)
        {
            // Used only to size the progress total. Any failure, including an HTTP error status,
            // yields -1 rather than an exception.
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "HEAD";
                req.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    // ContentLength is -1 when the response has no Content-Length header, which
                    // callers treat the same as a failure.
                    return resp.ContentLength;
                }
            }
            catch (Exception)
            {
                return -1L; // Unknown size
            }
        }

        // --- download helpers ---

        /// <summary>
        /// Compacts version.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public static string CompactVersion(string version)
        {
            // Strips dots to form the version part of package file names. For example, "1.2.3"
            // becomes "123", and a null or empty version becomes "0".
            if (string.IsNullOrEmpty(version)) return "0";
            return version.Replace(".", "");
        }

        /// <summary>
        /// Local directory name for a server id, with invalid file name characters replaced.
        /// </summary>
        public static string LocalServerFolder(string id)
        {
            // Maps a server id to a single folder name under the destination directory. Downloads,
            // checks and pruning all use this mapping, so changing it orphans existing folders,
            // which PruneUnknownFolders would then delete.
            if (string.IsNullOrEmpty(id))
            {
                return "_unknown";
            }
            string t = id.Trim();
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                t = t.Replace(c, '_');
            }
            // Both slash kinds are replaced explicitly because the invalid-character set differs
            // by platform. This keeps an id such as "a/b" from creating nested folders.
            t = t.Replace('/', '_').Replace('\\', '_');
            // An id made only of whitespace trims to empty and falls back to "_unknown".
            return !string.IsNullOrEmpty(t) ? t : "_unknown";
        }

        /// <summary>
        /// Builds the firmware package file name from the compacted version, the server id as given
        /// and the framework key. For version "1.2.3" and id "X" the name starts
        /// "datagarvavio123_X_". Because the version is part of the name, a new firmware version
        /// needs a new file, and the old file no longer counts as present.
        /// </summary>
        public static string PackageFileName(string compactVer, string id, FwFramework fw)
        {
            return "datagarvavio" + compactVer + "_" + id + "_" + fw.ToJsonKey() + ".zip";
        }

        /// <summary>
        /// Resolves the on-disk filename of a remote Envision/client bundle from its URL.
        /// </summary>
        public static string ClientFileName(string clientUrl, string id)
        {
            // Returns null for a missing URL. Callers that combine the result into a path must
            // rule that out first, as DownloadClient does.
            if (string.IsNullOrEmpty(clientUrl)) return null;
            try
            {
                // Takes the last segment of an absolute URL's path, so query strings are ignored.
                // A relative URL makes Uri throw, and a path ending in "/" gives an empty name;
                // both fall through to the generated name.
                System.Uri uri = new System.Uri(clientUrl);
                string baseName = System.IO.Path.GetFileName(uri.LocalPath);
                if (!string.IsNullOrEmpty(baseName)) return baseName;
            }
            catch { }
            // The fallback keeps the apk or zip choice from the URL's ending. For example, id "S"
            // with the relative URL "files/app.apk" gives "S_client.apk".
            return id + (clientUrl.EndsWith(".apk", StringComparison.OrdinalIgnoreCase) ? "_client.apk" : "_client.zip");
        }

        /// <summary>
        /// Resolves the on-disk filename of a remote Mono 6 upgrade tarball.
        /// </summary>
        public static string UpgradeFileName(string upgradeUrl, string id)
        {
            // Same resolution as ClientFileName, except that an empty URL also yields the fallback
            // name instead of null.
            if (!string.IsNullOrEmpty(upgradeUrl))
            {
                try
                {
                    System.Uri uri = new System.Uri(upgradeUrl);
                    string baseName = System.IO.Path.GetFileName(uri.LocalPath);
                    if (!string.IsNullOrEmpty(baseName)) return baseName;
                }
                catch { }
            }
            return id + "_Upgrade_Mono6.tar.gz";
        }

        /// <summary>
        /// Checks whether any enabled entry is available locally or remotely.
        /// </summary>
        /// <param name="manifest">The manifest.</param>
        /// <param name="destDir">The dest dir.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public static bool HasDownloadableEntries(FwUpdateManifest manifest, string destDir)
        {
            // Stops at the first enabled item that is either valid on disk or answers a HEAD
            // request with a 2xx status. When nothing is reachable, it can issue one network
            // request per item before returning false.
            if (manifest == null || manifest.Servers == null) return false;
            foreach (KeyValuePair<string, FwServerEntry> kvp in manifest.Servers)
            {
                FwServerEntry entry = kvp.Value;
                if (entry == null || !entry.IsEnabled) continue;
                string compactVer = CompactVersion(entry.FirmwareVersion);
                string localServerPath = System.IO.Path.Combine(destDir, LocalServerFolder(kvp.Key));
                
                // Check for firmware units
                foreach (FwDownloadUnit unit in entry.DownloadUnits)
                {
                    string path = System.IO.Path.Combine(localServerPath, PackageFileName(compactVer, kvp.Key, unit.Framework));
                    if (IsValidLocalPackage(path)) return true;
                    if (RemoteUrlExists(unit.Url)) return true;
                }

                // Check for client update
                if (entry.HasClient)
                {
                    foreach (FwClientDownloadUnit cu in entry.ClientDownloadUnits)
                    {
                        string clientFileName = ClientFileName(cu.Url, kvp.Key);
                        string path = System.IO.Path.Combine(localServerPath, clientFileName);
                        if (IsValidLocalPackage(path)) return true;
                        if (RemoteUrlExists(cu.Url)) return true;
                    }
                }

                // Check for upgrade
                if (entry.HasUpgrade)
                {
                    string upgradeFileName = UpgradeFileName(entry.UpgradeUrl, kvp.Key);
                    string path = System.IO.Path.Combine(localServerPath, upgradeFileName);
                    if (IsValidLocalPackage(path)) return true;
                    if (RemoteUrlExists(entry.UpgradeUrl)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks whether the URL answers a HEAD request with a success status.
        /// </summary>
        private static bool RemoteUrlExists(string url)
        {
            // An empty URL counts as absent without making a request.
            if (string.IsNullOrEmpty(url)) return false;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                // HttpWebRequest throws WebException for error statuses, and the catch turns that
                // into false. Redirects are followed by default before the status is read.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    int code = (int)response.StatusCode;
                    return code >= 200 && code < 300;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Counts the packages missing locally.
        /// </summary>
        /// <param name="manifest">The manifest.</param>
        /// <param name="destDir">The dest dir.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public static int CountMissing(FwUpdateManifest manifest, string destDir)
        {
            // Counts firmware, client and upgrade files that are absent or fail validation, using
            // only the local disk. No network requests are made.
            if (manifest == null || manifest.Servers == null) return 0;
            int n = 0;
            foreach (KeyValuePair<string, FwServerEntry> kvp in manifest.Servers)
            {
                FwServerEntry entry = kvp.Value;
                if (entry == null || !entry.IsEnabled) continue;
                string compactVer = CompactVersion(entry.FirmwareVersion);
                
                // Count for firmware units
                foreach (FwDownloadUnit unit in entry.DownloadUnits)
                {
                    string path = System.IO.Path.Combine(System.IO.Path.Combine(destDir, LocalServerFolder(kvp.Key)), PackageFileName(compactVer, kvp.Key, unit.Framework));
                    if (!IsValidLocalPackage(path)) n++;
                }

                // Count for client update
                if (entry.HasClient)
                {
                    foreach (FwClientDownloadUnit cu in entry.ClientDownloadUnits)
                    {
                        string clientFileName = ClientFileName(cu.Url, kvp.Key);
                        string path = System.IO.Path.Combine(System.IO.Path.Combine(destDir, LocalServerFolder(kvp.Key)), clientFileName);
                        if (!IsValidLocalPackage(path)) n++;
                    }
                }

                // Count for upgrade
                if (entry.HasUpgrade)
                {
                    string upgradeFileName = UpgradeFileName(entry.UpgradeUrl, kvp.Key);
                    string path = System.IO.Path.Combine(System.IO.Path.Combine(destDir, LocalServerFolder(kvp.Key)), upgradeFileName);
                    if (!IsValidLocalPackage(path)) n++;
                }
            }

            return n;
        }

        /// <summary>
        /// Decides whether a file on disk can be reused in place of a download. Gzip-named files
        /// need at least 1024 bytes and the two gzip magic bytes. Every other file, apk included
        /// since apk files are zip archives, must have a zip header and open as an archive with at
        /// least one entry. Any read error counts as invalid.
        /// </summary>
        private static bool IsValidLocalPackage(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            if (path.EndsWith(".tar.gz", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".tgz", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    FileInfo fi = new FileInfo(path);
                    // Files under 1 KiB are treated as truncated without reading them.
                    if (fi.Length < 1024) return false;
                    using (FileStream fsReader = File.OpenRead(path))
                    {
                        int b0 = fsReader.ReadByte();
                        int b1 = fsReader.ReadByte();
                        // 0x1f 0x8b are the two fixed leading bytes of every gzip stream. The tar
                        // contents inside are not checked.
                        return (b0 == 0x1f && b1 == 0x8b); // GZIP magic check
                    }
                }
                catch
                {
                    return false;
                }
            }
            // The cheap header check runs first, so non-zip files are rejected before the full
            // archive read.
            if (!FwZipReader.HasZipHeader(path))
            {
                return false;
            }
            try
            {
                using (ZipFile zip = ZipFile.Read(path))
                {
                    // An archive with no entries is also rejected.
                    return zip.Count > 0;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads package.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="entry">The entry.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="destDir">The dest dir.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public string DownloadPackage(string id, FwServerEntry entry, FwDownloadUnit unit, string destDir)
        {
            // Convenience overload: no cancellation, no progress, and the error text is discarded.
            string err;
            long fb;
            return DownloadPackage(id, entry, unit, destDir, out err, CancellationToken.None, null, out fb);
        }

        /// <summary>
        /// Downloads package.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="entry">The entry.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="destDir">The dest dir.</param>
        /// <param name="error">The error.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public string DownloadPackage(string id, FwServerEntry entry, FwDownloadUnit unit, string destDir, out string error)
        {
            // Same as above, but exposes the error text.
            long fb;
            return DownloadPackage(id, entry, unit, destDir, out error, CancellationToken.None, null, out fb);
        }

        /// <summary>
        /// Downloads package.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="entry">The entry.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="destDir">The dest dir.</param>
        /// <param name="error">The error.</param>
        /// <param name="token">The token.</param>
        /// <param name="fileProgress">The fileProgress.</param>
        /// <param name="fileBytes">The fileBytes.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public string DownloadPackage(string id, FwServerEntry entry, FwDownloadUnit unit, string destDir, out string error,
            CancellationToken token, Action<long> fileProgress, out long fileBytes)
        {
            // Downloads one firmware unit to the server folder under destDir and returns that
            // path, or null with error set. A file that already passes IsValidLocalPackage is
            // returned at once with fileBytes 0, so repeated runs fetch only what is missing or
            // damaged.
            error = null;
            fileBytes = 0;
            // A null entry is rejected because the file name needs entry.FirmwareVersion.
            if (entry == null || string.IsNullOrEmpty(unit.Url))
            {
                error = "no download URL in manifest";
                return null;
            }

            string compactVer = CompactVersion(entry.FirmwareVersion);
            string fileName = PackageFileName(compactVer, id, unit.Framework);
            string serverDir = System.IO.Path.Combine(destDir, LocalServerFolder(id));
            string localFile = System.IO.Path.Combine(serverDir, fileName);
            string effectiveUrl = unit.Url;

            if (IsValidLocalPackage(localFile))
            {
                return localFile;
            }

            try
            {
                try
                {
                    // Failures here are swallowed. If the folder still cannot be used, opening the
                    // output stream below throws and the outer catch reports it.
                    if (!System.IO.Directory.Exists(serverDir))
                    {
                        System.IO.Directory.CreateDirectory(serverDir);
                    }
                    // A file that exists but failed validation is left from an earlier partial or
                    // damaged attempt, so it is removed before writing.
                    if (System.IO.File.Exists(localFile))
                    {
                        System.IO.File.Delete(localFile);
                    }
                }
                catch (Exception)
                {
                }

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(effectiveUrl);
                req.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (System.IO.Stream input = resp.GetResponseStream())
                using (System.IO.FileStream output = new System.IO.FileStream(localFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    // 64 KiB chunks. fileProgress is called synchronously once per read with this
                    // file's running byte count.
                    byte[] buf = new byte[65536];
                    int read;
                    while ((read = input.Read(buf, 0, buf.Length)) > 0)
                    {
                        // Checked after each read but before writing it. A cancelled file is
                        // closed, deleted and fileBytes reset to 0, so no partial file remains.
                        if (token.IsCancellationRequested)
                        {
                            error = "cancelled";
                            output.Close();
                            try
                            {
                                if (System.IO.File.Exists(localFile)) System.IO.File.Delete(localFile);
                            }
                            catch { }
                            fileBytes = 0;
                            return null;
                        }
                        output.Write(buf, 0, read);
                        fileBytes += read;
                        if (fileProgress != null)
                        {
                            fileProgress(fileBytes);
                        }
                    }
                }

                // The using blocks close the stream before the path is returned, so the file is
                // complete on disk.
                return localFile;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                WebException wex = ex as WebException;
                if (wex != null && wex.Response is HttpWebResponse)
                {
                    // HTTP errors read as status code, status name and URL, for example "404
                    // NotFound - " followed by the URL. Other failures use the exception message
                    // plus the URL.
                    error = ((int)((HttpWebResponse)wex.Response).StatusCode).ToString()
                        + " " + ((HttpWebResponse)wex.Response).StatusCode.ToString()
                        + " - " + effectiveUrl;
                }
                else
                {
                    error = ex.Message + " - " + effectiveUrl;
                }
                try
                {
                    // Removes any partial output so a failed transfer leaves no file behind.
                    if (System.IO.File.Exists(localFile)) System.IO.File.Delete(localFile);
                }
                catch
                {
                }
                // Zeroed so callers never add the bytes of a failed transfer to their totals.
                fileBytes = 0;
                return null;
            }
        }

        /// <summary>
        /// Downloads client.
        /// </summary>
        public string DownloadClient(string id, FwServerEntry entry, string destDir, out string error,
            CancellationToken token, Action<long> fileProgress, out long fileBytes)
        {
            // Uses the entry's single ClientUrl. DownloadAll and DownloadSelected call the URL
            // overload instead, once per client unit.
            if (entry == null)
            {
                error = "no client entry in manifest";
                fileBytes = 0;
                return null;
            }
            return DownloadClient(id, entry.ClientUrl, destDir, out error, token, fileProgress, out fileBytes);
        }

        /// <summary>
        /// Downloads client.
        /// </summary>
        public string DownloadClient(string id, string clientUrl, string destDir, out string error,
            CancellationToken token, Action<long> fileProgress, out long fileBytes)
        {
            // Same flow as the full DownloadPackage, but the local name comes from ClientFileName,
            // so the file keeps the name in its URL. The three download routines share this loop
            // and error handling, so a change to one needs matching changes in the others.
            error = null;
            fileBytes = 0;
            if (string.IsNullOrEmpty(clientUrl))
            {
                error = "no client download URL in manifest";
                return null;
            }

            string fileName = ClientFileName(clientUrl, id);
            string serverDir = System.IO.Path.Combine(destDir, LocalServerFolder(id));
            string localFile = System.IO.Path.Combine(serverDir, fileName);
            string effectiveUrl = clientUrl;

            // Only the name and archive structure are checked here, not the version recorded
            // inside.
            if (IsValidLocalPackage(localFile))
            {
                return localFile;
            }

            try
            {
                try
                {
                    if (!System.IO.Directory.Exists(serverDir))
                    {
                        System.IO.Directory.CreateDirectory(serverDir);
                    }
                    if (System.IO.File.Exists(localFile))
                    {
                        System.IO.File.Delete(localFile);
                    }
                }
                catch (Exception) { }

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(effectiveUrl);
                req.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (System.IO.Stream input = resp.GetResponseStream())
                using (System.IO.FileStream output = new System.IO.FileStream(localFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    byte[] buf = new byte[65536];
                    int read;
                    while ((read = input.Read(buf, 0, buf.Length)) > 0)
                    {
                        // Same cancel-before-write rule as the firmware download: the partial
                        // client file is deleted and fileBytes reset.
                        if (token.IsCancellationRequested)
                        {
                            error = "cancelled";
                            output.Close();
                            try
                            {
                                if (System.IO.File.Exists(localFile)) System.IO.File.Delete(localFile);
                            }
                            catch { }
                            fileBytes = 0;
                            return null;
                        }
                        output.Write(buf, 0, read);
                        fileBytes += read;
                        if (fileProgress != null)
                        {
                            fileProgress(fileBytes);
                        }
                    }
                }

                return localFile;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                WebException wex = ex as WebException;
                if (wex != null && wex.Response is HttpWebResponse)
                {
                    error = ((int)((HttpWebResponse)wex.Response).StatusCode).ToString()
                        + " " + ((HttpWebResponse)wex.Response).StatusCode.ToString()
                        + " - " + effectiveUrl;
                }
                else
                {
                    error = ex.Message + " - " + effectiveUrl;
                }
                try
                {
                    if (System.IO.File.Exists(localFile)) System.IO.File.Delete(localFile);
                }
                catch { }
                fileBytes = 0;
                return null;
            }
        }

        /// <summary>
        /// Downloads upgrade.
        /// </summary>
        public string DownloadUpgrade(string id, string upgradeUrl, string destDir, out string error,
            CancellationToken token, Action<long> fileProgress, out long fileBytes)
        {
            // Same flow again for the runtime upgrade archive. When its name ends in .tar.gz or
            // .tgz, validation uses the gzip check; otherwise it uses the zip check.
            error = null;
            fileBytes = 0;
            if (string.IsNullOrEmpty(upgradeUrl))
            {
                error = "no upgrade download URL in manifest";
                return null;
            }

            // The fallback name ends in .tar.gz, so a URL without a usable file name still gets
            // gzip validation.
            string fileName = UpgradeFileName(upgradeUrl, id);
            string serverDir = System.IO.Path.Combine(destDir, LocalServerFolder(id));
            string localFile = System.IO.Path.Combine(serverDir, fileName);
            string effectiveUrl = upgradeUrl;

            if (IsValidLocalPackage(localFile))
            {
                return localFile;
            }

            try
            {
                try
                {
                    if (!System.IO.Directory.Exists(serverDir))
                    {
                        System.IO.Directory.CreateDirectory(serverDir);
                    }
                    if (System.IO.File.Exists(localFile))
                    {
                        System.IO.File.Delete(localFile);
                    }
                }
                catch (Exception) { }

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(effectiveUrl);
                req.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (System.IO.Stream input = resp.GetResponseStream())
                using (System.IO.FileStream output = new System.IO.FileStream(localFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    byte[] buf = new byte[65536];
                    int read;
                    while ((read = input.Read(buf, 0, buf.Length)) > 0)
                    {
                        if (token.IsCancellationRequested)
                        {
                            error = "cancelled";
                            output.Close();
                            try
                            {
                                if (System.IO.File.Exists(localFile)) System.IO.File.Delete(localFile);
                            }
                            catch { }
                            fileBytes = 0;
                            return null;
                        }
                        output.Write(buf, 0, read);
                        fileBytes += read;
                        if (fileProgress != null)
                        {
                            fileProgress(fileBytes);
                        }
                    }
                }

                return localFile;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                WebException wex = ex as WebException;
                if (wex != null && wex.Response is HttpWebResponse)
                {
                    error = ((int)((HttpWebResponse)wex.Response).StatusCode).ToString()
                        + " " + ((HttpWebResponse)wex.Response).StatusCode.ToString()
                        + " - " + effectiveUrl;
                }
                else
                {
                    error = ex.Message + " - " + effectiveUrl;
                }
                try
                {
                    if (System.IO.File.Exists(localFile)) System.IO.File.Delete(localFile);
                }
                catch { }
                fileBytes = 0;
                return null;
            }
        }

        /// <summary>
        /// Removes per-server local folders that no longer appear in the manifest.
        /// </summary>
        public void PruneUnknownFolders(FwUpdateManifest manifest, string destDir)
        {
            // Deletes, recursively, every subfolder of destDir whose name is not the folder of an
            // enabled server. Folders of disabled servers and any unrelated folders placed there
            // are removed too. A null manifest, empty path or missing directory makes this a
            // no-op.
            if (manifest == null || manifest.Servers == null || string.IsNullOrEmpty(destDir) || !System.IO.Directory.Exists(destDir))
            {
                return;
            }
            // Case-insensitive, so a folder that differs from the computed name only by case is
            // kept.
            HashSet<string> known = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, FwServerEntry> kvp in manifest.Servers)
            {
                FwServerEntry entry = kvp.Value;
                if (entry == null || !entry.IsEnabled)
                    continue;
                known.Add(LocalServerFolder(kvp.Key));
            }
            foreach (string dir in System.IO.Directory.GetDirectories(destDir))
            {
                string name = System.IO.Path.GetFileName(dir);
                if (known.Contains(name))
                    continue;
                try
                {
                    // A folder that cannot be deleted, for example because a file in it is open,
                    // is left in place, and the remaining folders are still processed.
                    System.IO.Directory.Delete(dir, true);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reads the version from the first non-empty version.txt found at any depth inside a zip
        /// or apk. It falls back to a version pattern in the file name when none is found or
        /// reading fails. A missing file, or one without a zip header, returns null without trying
        /// the file name.
        /// </summary>
        public static string ReadClientVersion(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath) || !FwZipReader.HasZipHeader(filePath))
            {
                return null;
            }
            try
            {
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(filePath))
                {
                    foreach (Ionic.Zip.ZipEntry entry in zip)
                    {
                        if (entry.IsDirectory) continue;
                        // Normalizes separators so the suffix check below matches entries stored
                        // with backslashes.
                        string name = entry.FileName.Replace('\\', '/');
                        // Matches "version.txt" at the root or inside any folder, but not names
                        // such as "myversion.txt".
                        if (name.Equals("version.txt", StringComparison.OrdinalIgnoreCase) || name.EndsWith("/version.txt", StringComparison.OrdinalIgnoreCase))
                        {
                            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                            {
                                try
                                {
                                    // An entry that fails to extract is retried with the fixed
                                    // password. If that also throws, the outer catch ends the scan
                                    // and the file-name fallback is used.
                                    entry.Extract(ms);
                                }
                                catch
                                {
                                    entry.ExtractWithPassword(ms, "ZIP_PASSWORD_PLACEHOLDER");
                                }
                                ms.Position = 0;
                                string content = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8).ReadToEnd();
                                // An empty version.txt does not end the search; later matching
                                // entries are still tried.
                                if (!string.IsNullOrEmpty(content))
                                {
                                    return content.Trim();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // The extension is removed first, so "client_2_1_0.zip" yields "2.1.0".
            return ExtractVersionFromFileName(System.IO.Path.GetFileNameWithoutExtension(filePath));
        }

        public static string ExtractVersionFromFileName(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(name, @"(\d+[\._]\d+[\._]\d+([\._]\d+)?)");
            if (m.Success)
            {
                // Underscores become dots so versions taken from file names compare with manifest
                // versions written with dots.
                return m.Value.Replace('_', '.');
            }
            return null;
        }

        /// <summary>
        /// Lists one item per enabled firmware unit, client unit and runtime upgrade, in server
        /// order and in that order within each server. Each item carries its ignore key and state,
        /// the local path the downloads will use, and a missing-or-outdated flag. DownloadSelected
        /// consumes these items.
        /// </summary>
        public static List<FwRepoUpdateItem> BuildUpdateItems(FwUpdateManifest manifest, string destDir)
        {
            List<FwRepoUpdateItem> items = new List<FwRepoUpdateItem>();
            if (manifest == null || manifest.Servers == null) return items;

            foreach (KeyValuePair<string, FwServerEntry> kvp in manifest.Servers)
            {
                string id = kvp.Key;
                FwServerEntry entry = kvp.Value;
                if (entry == null || !entry.IsEnabled) continue;

                string compactVer = CompactVersion(entry.FirmwareVersion);
                string serverLocalPath = System.IO.Path.Combine(destDir, LocalServerFolder(id));

                // 1. Firmware Units (PC, OP)
                foreach (FwDownloadUnit unit in entry.DownloadUnits)
                {
                    // Ignore key: server id plus framework key, independent of version.
                    // IgnoredUpdatesManager also receives the remote version.
                    string compoundKey = id + "_" + FwFrameworkExtensions.ToJsonKey(unit.Framework);
                    string localFileName = PackageFileName(compactVer, id, unit.Framework);
                    string localFilePath = System.IO.Path.Combine(serverLocalPath, localFileName);

                    bool isMissing = true;
                    string localVersionStr = "-";
                    // Because the package name embeds the compacted version, a valid file under
                    // that name is treated as up to date without comparing versions.
                    if (IsValidLocalPackage(localFilePath))
                    {
                        VersionInfo vInfo = FwZipReader.ReadVersionInfo(localFilePath);
                        // Prefers the version read from the package and falls back to the manifest
                        // version when it cannot be read.
                        localVersionStr = (vInfo != null && !string.IsNullOrEmpty(vInfo.FirmwareVersion)) ? vInfo.FirmwareVersion : entry.FirmwareVersion;
                        isMissing = false;
                    }
                    else if (System.IO.Directory.Exists(serverLocalPath))
                    {
                        // Scanner fallback to see if there's any version assigned
                        var scanned = FwZipReader.ScanFolder(serverLocalPath);
                        // When the expected file is absent, another package for the same framework
                        // in the folder only supplies a local version to display. The item stays
                        // marked missing.
                        if (scanned != null)
                        {
                            foreach (var pkg in scanned)
                            {
                                if (pkg.Info != null && pkg.Info.FrameworkEnum == unit.Framework)
                                {
                                    localVersionStr = pkg.Info.FirmwareVersion;
                                    break;
                                }
                            }
                        }
                    }

                    bool isIgnored = IgnoredUpdatesManager.IsIgnored(destDir, compoundKey, entry.FirmwareVersion);
                    items.Add(new FwRepoUpdateItem
                    {
                        Category = FwRepoUpdateCategory.ServerFirmware,
                        ItemKey = compoundKey,
                        ServerId = id,
                        DisplayName = id.ToServerDisplayName() + " (" + unit.Framework.ToDisplayLabel() + ")",
                        Framework = unit.Framework,
                        LocalVersion = localVersionStr,
                        RemoteVersion = entry.FirmwareVersion,
                        DownloadUrl = unit.Url,
                        LocalFilePath = localFilePath,
                        IsMissingOrOutdated = isMissing,
                        IsIgnored = isIgnored,
                        ServerEntry = entry,
                        DownloadUnit = unit
                    });
                }

                // 2. Envision / Android / Client Units
                if (entry.HasClient)
                {
                    // IsAndroidClient chooses apk handling for all of this entry's client units:
                    // key prefix, display name, category and folder scan pattern.
                    bool isAndroid = entry.IsAndroidClient;
                    foreach (FwClientDownloadUnit cu in entry.ClientDownloadUnits)
                    {
                        string cuFileName = ClientFileName(cu.Url, id);
                        string cuPath = System.IO.Path.Combine(serverLocalPath, cuFileName);
                        // The remote version comes from the unit first, then from a version
                        // pattern in the file name, then from the firmware version as a last
                        // resort.
                        string cuVersion = !string.IsNullOrEmpty(cu.Version) ? cu.Version : ExtractVersionFromFileName(System.IO.Path.GetFileNameWithoutExtension(cuFileName));
                        if (string.IsNullOrEmpty(cuVersion)) cuVersion = entry.FirmwareVersion;

                        // Keys include the compacted client version, so ignoring one release does
                        // not hide a later one. For example, id "S" with version "2.1.0" and no
                        // apk gives "S_ui_210".
                        string compoundKey = isAndroid ? (id + "_apk_" + CompactVersion(cuVersion)) : (id + "_ui_" + CompactVersion(cuVersion));
                        string localVersionStr = "-";
                        bool isMissing = true;

                        // Unlike firmware, a client file under the expected name counts as current
                        // only when its recorded version matches the remote one, compared trimmed
                        // and case-insensitively.
                        if (System.IO.File.Exists(cuPath) && IsValidLocalPackage(cuPath))
                        {
                            string localUiVer = ReadClientVersion(cuPath);
                            localVersionStr = !string.IsNullOrEmpty(localUiVer) ? localUiVer : cuVersion;
                            if (string.Equals(localVersionStr.Trim(), cuVersion.Trim(), StringComparison.OrdinalIgnoreCase))
                            {
                                isMissing = false;
                            }
                        }
                        else if (System.IO.Directory.Exists(serverLocalPath))
                        {
                            // If the expected file is not current, any file in the folder carrying
                            // the same version also counts as present, though LocalFilePath still
                            // points at the expected name.
                            string pattern = isAndroid ? "*.apk" : "*.zip";
                            string[] files = System.IO.Directory.GetFiles(serverLocalPath, pattern);
                            foreach (string f in files)
                            {
                                // Non-apk scans skip firmware packages, which share the .zip
                                // extension and start with "datagarvavio".
                                if (isAndroid || !System.IO.Path.GetFileName(f).StartsWith("datagarvavio", StringComparison.OrdinalIgnoreCase))
                                {
                                    string fileVer = ReadClientVersion(f);
                                    if (!string.IsNullOrEmpty(fileVer) && string.Equals(fileVer.Trim(), cuVersion.Trim(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        localVersionStr = fileVer;
                                        isMissing = false;
                                        break;
                                    }
                                }
                            }
                        }

                        // Ignored state is checked with the versioned key and the remote version.
                        bool isIgnored = IgnoredUpdatesManager.IsIgnored(destDir, compoundKey, cuVersion);
                        string displayName = isAndroid ? (id.ToServerDisplayName() + " Client") : (id.ToServerDisplayName() + " UI");
                        // The display name gains the unit's own version and minimum server version
                        // only when the unit sets them, not when the version was derived.
                        if (!string.IsNullOrEmpty(cu.Version)) displayName += " v" + cu.Version;
                        if (!string.IsNullOrEmpty(cu.MinServerVersion)) displayName += " (Min Server " + cu.MinServerVersion + ")";

                        items.Add(new FwRepoUpdateItem
                        {
                            Category = isAndroid ? FwRepoUpdateCategory.AndroidClient : FwRepoUpdateCategory.EnvisionClient,
                            ItemKey = compoundKey,
                            ServerId = id,
                            DisplayName = displayName,
                            Framework = null,
                            LocalVersion = localVersionStr,
                            RemoteVersion = cuVersion,
                            MinServerVersion = cu.MinServerVersion,
                            DownloadUrl = cu.Url,
                            LocalFilePath = cuPath,
                            IsMissingOrOutdated = isMissing,
                            IsIgnored = isIgnored,
                            ServerEntry = entry,
                            ClientUnit = cu
                        });
                    }
                }

                // 3. Runtime upgrade (Mono 6)
                if (entry.HasUpgrade)
                {
                    string upgradeFileName = UpgradeFileName(entry.UpgradeUrl, id);
                    string upgradePath = System.IO.Path.Combine(serverLocalPath, upgradeFileName);
                    // The manifest gives the upgrade no version, so its key is fixed and the
                    // ignore check uses the constant "1.0".
                    string compoundKey = id + "_runtime_upgrade";

                    // Present means the file exists and validates. There is no version comparison,
                    // so LocalVersion shows only "Installed" or "-".
                    bool isMissing = !File.Exists(upgradePath) || !IsValidLocalPackage(upgradePath);
                    bool isIgnored = IgnoredUpdatesManager.IsIgnored(destDir, compoundKey, "1.0");

                    items.Add(new FwRepoUpdateItem
                    {
                        Category = FwRepoUpdateCategory.RuntimeUpgrade,
                        ItemKey = compoundKey,
                        ServerId = id,
                        DisplayName = id.ToServerDisplayName() + " Runtime Upgrade (Mono 6)",
                        Framework = null,
                        LocalVersion = isMissing ? "-" : "Installed",
                        RemoteVersion = "Mono 6",
                        MinServerVersion = null,
                        DownloadUrl = entry.UpgradeUrl,
                        LocalFilePath = upgradePath,
                        IsMissingOrOutdated = isMissing,
                        IsIgnored = isIgnored,
                        ServerEntry = entry
                    });
                }
            }

            return items;
        }

        /// <summary>
        /// Downloads a chosen list of items, such as those built by BuildUpdateItems. It returns
        /// how many ended with a valid local file and sets total to the number attempted. Sizing,
        /// category dispatch and progress work as in DownloadAll.
        /// </summary>
        public int DownloadSelected(List<FwRepoUpdateItem> items, string destDir, out int total, Action<string> log, Action<long, long> progress, CancellationToken token)
        {
            total = 0;
            int downloaded = 0;
            // A null or empty list reports 0 of 0 progress and counts nothing.
            if (items == null || items.Count == 0)
            {
                if (progress != null) progress(0, 0);
                return 0;
            }

            // Pre-calculate total bytes for selected items
            long grandTotalBytes = 0L;
            // Unlike DownloadAll, every item with a URL is sized, including files already valid
            // locally. Those then add no bytes, so the final progress can stay below the total.
            foreach (var item in items)
            {
                if (string.IsNullOrEmpty(item.DownloadUrl)) continue;
                long size = GetRemoteSize(item.DownloadUrl);
                if (size > 0) grandTotalBytes += size;
            }

            if (progress != null) progress(0, grandTotalBytes);

            long totalDownloadedBytes = 0L;
            foreach (var item in items)
            {
                // Checked before each item. An item cancelled mid-transfer still counts in total.
                if (token.IsCancellationRequested) break;
                total++;
                long fileBytes = 0L;
                long baseBytes = totalDownloadedBytes;

                // Firmware items need their DownloadUnit to reach DownloadOne, which also needs
                // ServerEntry for the version in the file name.
                if (item.Category == FwRepoUpdateCategory.ServerFirmware && item.DownloadUnit.HasValue)
                {
                    if (DownloadOne(item.ServerId, item.ServerEntry, item.DownloadUnit.Value, destDir, log, token, (received) =>
                    {
                        if (progress != null) progress(baseBytes + received, grandTotalBytes);
                    }, out fileBytes))
                    {
                        downloaded++;
                    }
                }
                else if (item.Category == FwRepoUpdateCategory.RuntimeUpgrade)
                {
                    // Upgrade items use DownloadUrl directly. The file name is derived from it
                    // again, matching the LocalFilePath that BuildUpdateItems set.
                    string upgradeUrl = item.DownloadUrl;
                    string error;
                    string localUpgrade = DownloadUpgrade(item.ServerId, upgradeUrl, destDir, out error, token, (received) =>
                    {
                        if (progress != null) progress(baseBytes + received, grandTotalBytes);
                    }, out fileBytes);
                    if (localUpgrade != null)
                    {
                        downloaded++;
                    }
                    else if (log != null && error != "cancelled")
                    {
                        log("Failed to download runtime upgrade for " + item.ServerId + ": " + error);
                    }
                }
                else
                {
                    // Every other item goes through the client routine, preferring the client
                    // unit's URL and otherwise DownloadUrl. A firmware item without a DownloadUnit
                    // also takes this path.
                    string clientUrl = item.ClientUnit.HasValue ? item.ClientUnit.Value.Url : item.DownloadUrl;
                    string error;
                    string localClient = DownloadClient(item.ServerId, clientUrl, destDir, out error, token, (received) =>
                    {
                        if (progress != null) progress(baseBytes + received, grandTotalBytes);
                    }, out fileBytes);
                    if (localClient != null)
                    {
                        downloaded++;
                    }
                    else if (log != null && error != "cancelled")
                    {
                        log("Failed to download client for " + item.ServerId + ": " + error);
                    }
                }

                // Failed or cancelled items contribute 0 bytes, as in DownloadAll.
                totalDownloadedBytes += fileBytes;
                if (progress != null) progress(totalDownloadedBytes, grandTotalBytes);
            }

            return downloaded;
        }
    }
}
