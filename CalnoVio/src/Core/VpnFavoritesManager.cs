/*
 * Keeps a per-user JSON store of favorite serials with custom names, plus a most-recent-first list
 * of used serials, and formats them for a combo box. VpnFavoritesManager loads the store lazily
 * into one static container, falling back to an older file name when the current file is absent.
 * Every public method takes the same lock and loads the store if needed; changes are saved by
 * writing the whole container through a temporary file. Serials are trimmed and upper-cased before
 * they are stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace CalnoVio.Core
{
    /// <summary>
    /// Serial repeats the dictionary key; AddedUtc is set once when the entry is created and
    /// LastUsedUtc by RecordRecentSerial.
    /// </summary>
    public class VpnFavoriteEntry
    {
        public string Serial { get; set; }
        public string Name { get; set; }
        public DateTime AddedUtc { get; set; }
        public DateTime? LastUsedUtc { get; set; }
    }

    public class VpnFavoritesContainer
    {
        public int Version { get; set; } = 1;
        public Dictionary<string, VpnFavoriteEntry> Favorites { get; set; } = new Dictionary<string, VpnFavoriteEntry>(StringComparer.OrdinalIgnoreCase);
        public List<string> RecentSerials { get; set; } = new List<string>();
    }

    public class HubComboItem
    {
        public string Serial { get; set; }
        public string CustomName { get; set; }
        public string ProjectName { get; set; }
        public bool IsPlaceholder { get; set; }

        /// <summary>
        /// Favorite status comes only from a non-empty CustomName, not from the store.
        /// </summary>
        public bool IsFavorite => !string.IsNullOrEmpty(CustomName);

        /// <summary>
        /// A placeholder shows only Serial; otherwise a non-blank ProjectName is appended and a
        /// favorite wraps the result in its name: Serial AB12, ProjectName Line and CustomName Lab
        /// give "Lab [AB12 - Line]".
        /// </summary>
        public override string ToString()
        {
            if (IsPlaceholder) return Serial;
            string baseStr = !string.IsNullOrWhiteSpace(ProjectName) ? $"{Serial} - {ProjectName}" : Serial;
            return IsFavorite ? $"{CustomName} [{baseStr}]" : baseStr;
        }
    }

    public static class VpnFavoritesManager
    {
        static readonly object _sync = new object();
        static readonly string StoreDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Elrivex");
        static readonly string StorePath = Path.Combine(StoreDir, "RemoteClientFavorites.json");
        /// <summary>
        /// Read only when the current file is absent; saves always go to StorePath, so the first
        /// change moves the data to the new name.
        /// </summary>
        static readonly string LegacyStorePath = Path.Combine(StoreDir, "RemoteSupportFavorites.json");

        static VpnFavoritesContainer _container;
        /// <summary>
        /// Set when the last load threw; while it is set, each call reloads from disk, and the next
        /// save first backs up the existing file.
        /// </summary>
        static bool _loadFailed;

        /// <summary>
        /// Caller must hold _sync. Caches after the first good load; a missing file gives an empty
        /// container, and JSON that is null or lacks either collection gets fresh ones, so callers
        /// need no null checks.
        /// </summary>
        static void EnsureLoadedLocked()
        {
            if (_container != null && !_loadFailed) return;
            _container = null;
            _loadFailed = false;

            try
            {
                string loadPath = File.Exists(StorePath)
                    ? StorePath
                    : File.Exists(LegacyStorePath) ? LegacyStorePath : null;

                if (loadPath != null)
                {
                    string json = File.ReadAllText(loadPath);
                    _container = JsonConvert.DeserializeObject<VpnFavoritesContainer>(json);
                }
            }
            catch (Exception)
            {
                _loadFailed = true;
            }

            if (_container == null)
            {
                _container = new VpnFavoritesContainer();
            }

            // Recreated with the ignore-case comparer so lookups in any letter case keep matching
            // the upper-cased keys.
            if (_container.Favorites == null)
                _container.Favorites = new Dictionary<string, VpnFavoriteEntry>(StringComparer.OrdinalIgnoreCase);
            if (_container.RecentSerials == null)
                _container.RecentSerials = new List<string>();
        }

        /// <summary>
        /// Caller must hold _sync. Errors are swallowed, so a failed save leaves the in-memory
        /// change in place without it reaching disk.
        /// </summary>
        static void SaveLocked()
        {
            try
            {
                if (!Directory.Exists(StoreDir))
                {
                    Directory.CreateDirectory(StoreDir);
                }

                // A store that could not be read is kept aside before it is replaced.
                if (_loadFailed && File.Exists(StorePath))
                    File.Copy(StorePath, StorePath + ".bak", true);

                // Writing to a side file first keeps the existing store intact if serialization or
                // the write fails; only then is the old file replaced.
                string tempPath = StorePath + ".tmp";
                string json = JsonConvert.SerializeObject(_container, Formatting.Indented);
                File.WriteAllText(tempPath, json);
                if (File.Exists(StorePath))
                {
                    File.Delete(StorePath);
                }
                File.Move(tempPath, StorePath);
            }
            catch (Exception)
            {
            }
        }

        public static Dictionary<string, VpnFavoriteEntry> GetAllFavorites()
        {
            lock (_sync)
            {
                EnsureLoadedLocked();
                // A new dictionary, so callers cannot add or remove keys in the shared one; the
                // entry objects are the same instances.
                return new Dictionary<string, VpnFavoriteEntry>(_container.Favorites, StringComparer.OrdinalIgnoreCase);
            }
        }

        public static List<string> GetRecentSerials()
        {
            lock (_sync)
            {
                EnsureLoadedLocked();
                return new List<string>(_container.RecentSerials);
            }
        }

        public static bool IsFavorite(string serial)
        {
            if (string.IsNullOrWhiteSpace(serial)) return false;
            lock (_sync)
            {
                EnsureLoadedLocked();
                // Not upper-cased here; the ignore-case comparer still matches the upper-cased
                // key.
                return _container.Favorites.ContainsKey(serial.Trim());
            }
        }

        public static string GetFavoriteName(string serial)
        {
            if (string.IsNullOrWhiteSpace(serial)) return string.Empty;
            lock (_sync)
            {
                EnsureLoadedLocked();
                if (_container.Favorites.TryGetValue(serial.Trim(), out VpnFavoriteEntry entry))
                {
                    return entry.Name ?? string.Empty;
                }
                return string.Empty;
            }
        }

        public static void SetFavorite(string serial, string name)
        {
            if (string.IsNullOrWhiteSpace(serial)) return;
            serial = serial.Trim().ToUpperInvariant();
            name = name?.Trim() ?? string.Empty;

            // Cut to 32 characters and trimmed again, so a cut ending in a space gives a shorter
            // name; a null name becomes empty and still creates or updates the entry.
            if (name.Length > 32)
                name = name.Substring(0, 32).Trim();

            lock (_sync)
            {
                EnsureLoadedLocked();
                if (_container.Favorites.TryGetValue(serial, out VpnFavoriteEntry entry))
                {
                    entry.Name = name;
                }
                else
                {
                    _container.Favorites[serial] = new VpnFavoriteEntry
                    {
                        Serial = serial,
                        Name = name,
                        AddedUtc = DateTime.UtcNow
                    };
                }
                SaveLocked();
            }
        }

        public static bool RemoveFavorite(string serial)
        {
            if (string.IsNullOrWhiteSpace(serial)) return false;
            serial = serial.Trim().ToUpperInvariant();

            lock (_sync)
            {
                EnsureLoadedLocked();
                bool removed = _container.Favorites.Remove(serial);
                if (removed)
                {
                    SaveLocked();
                }
                return removed;
            }
        }

        public static void RecordRecentSerial(string serial)
        {
            if (string.IsNullOrWhiteSpace(serial)) return;
            serial = serial.Trim().ToUpperInvariant();

            lock (_sync)
            {
                EnsureLoadedLocked();

                if (_container.Favorites.TryGetValue(serial, out VpnFavoriteEntry entry))
                {
                    entry.LastUsedUtc = DateTime.UtcNow;
                }

                // Moves the serial to the front without duplicates, then caps the list at 25: a
                // 26th distinct serial drops the oldest one.
                _container.RecentSerials.RemoveAll(s => string.Equals(s, serial, StringComparison.OrdinalIgnoreCase));
                _container.RecentSerials.Insert(0, serial);

                if (_container.RecentSerials.Count > 25)
                    _container.RecentSerials.RemoveRange(25, _container.RecentSerials.Count - 25);

                SaveLocked();
            }
        }

        public static void ClearRecentSerials()
        {
            lock (_sync)
            {
                EnsureLoadedLocked();
                _container.RecentSerials.Clear();
                SaveLocked();
            }
        }

        public static bool RemoveRecentSerial(string serial)
        {
            if (string.IsNullOrWhiteSpace(serial)) return false;
            serial = serial.Trim().ToUpperInvariant();
            lock (_sync)
            {
                EnsureLoadedLocked();
                // Saves only when something was removed; a serial not in the list returns false
                // with no write.
                int removed = _container.RecentSerials.RemoveAll(s => string.Equals(s, serial, StringComparison.OrdinalIgnoreCase));
                if (removed > 0)
                {
                    SaveLocked();
                    return true;
                }
                return false;
            }
        }
    }
}
