/*
 * Keeps a per-item record of one remote version the user chose to ignore, stored as indented JSON
 * in a single file under a base directory. Each public call reads the file again through Load, and
 * the calls that change the map write the whole map back through Save, so nothing is cached
 * between calls. Keys match without regard to case, and read and write failures are swallowed: a
 * failed load acts as an empty map, and a failed save is lost without notice.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace ServerMgr
{
    /// <summary>Holds ignored refreshable item versions on disk (JSON map: item key → remote version ignored).</summary>
    public class IgnoredUpdatesContainer
    {
        [JsonProperty("ignored")]
        public Dictionary<string, string> Ignored { get; set; }
            = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>Loads/saves ignored update flags and checks whether a given remote version should be suppressed.</summary>
    public static class IgnoredUpdatesManager
    {
        private const string FileName = "ignored_updates.json";

        /// <summary>Full path to ignored_updates.json under <paramref name="baseDir"/> (defaults to shared fw_repo).</summary>
        public static string GetFilePath(string baseDir)
        {
            // A null or empty base directory falls back to a fixed folder under the user's local
            // application data.
            if (string.IsNullOrEmpty(baseDir))
                baseDir = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "ElrivexServerMgr",
                    "fw_repo");
            return Path.Combine(baseDir, FileName);
        }

        public static Dictionary<string, string> Load(string baseDir)
        {
            try
            {
                string path = GetFilePath(baseDir);
                // A missing file is the normal first-run case and means nothing is ignored.
                if (!File.Exists(path))
                    return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                string json = File.ReadAllText(path);
                var container = JsonConvert.DeserializeObject<IgnoredUpdatesContainer>(json);
                // Covers a file whose JSON is null or has no "ignored" property.
                if (container?.Ignored == null)
                    return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                // Copying with the comparer makes key lookups case-insensitive whatever comparer
                // the deserialized map holds.
                return new Dictionary<string, string>(container.Ignored, StringComparer.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            }
        }

        public static void Save(string baseDir, Dictionary<string, string> ignored)
        {
            try
            {
                string path = GetFilePath(baseDir);
                string dir = Path.GetDirectoryName(path);
                // The folder is created on the first save, so Save works before anything else has
                // written there.
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                var container = new IgnoredUpdatesContainer
                {
                    Ignored = ignored ?? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                };
                string json = JsonConvert.SerializeObject(container, Formatting.Indented);
                // The whole file is overwritten with the given map, so it must be the full map
                // returned by Load, not only the changes.
                File.WriteAllText(path, json);
            }
            catch (Exception)
            {
                // Best-effort persistence; missing ignore list is non-fatal.
            }
        }

        public static bool IsIgnored(string baseDir, string itemKey, string currentRemoteVersion)
        {
            // With an empty key or version nothing counts as ignored.
            if (string.IsNullOrEmpty(itemKey) || string.IsNullOrEmpty(currentRemoteVersion))
                return false;

            var map = Load(baseDir);
            // If " 1.2.0 " is stored, a remote "1.2.0" is ignored, but a remote "1.3.0" is not, so
            // a newer version is offered again.
            return map.TryGetValue(itemKey, out string rec)
                   && string.Equals(rec.Trim(), currentRemoteVersion.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public static void SetIgnored(string baseDir, string itemKey, string versionToIgnore)
        {
            if (string.IsNullOrEmpty(itemKey) || string.IsNullOrEmpty(versionToIgnore))
                return;

            var map = Load(baseDir);
            // Each key holds one version, so ignoring a new one replaces the old.
            map[itemKey] = versionToIgnore.Trim();
            Save(baseDir, map);
        }

        public static void RemoveIgnored(string baseDir, string itemKey)
        {
            if (string.IsNullOrEmpty(itemKey))
                return;

            var map = Load(baseDir);
            // The file is written only when the key was present, which avoids a needless write.
            if (map.Remove(itemKey))
                Save(baseDir, map);
        }
    }
}
