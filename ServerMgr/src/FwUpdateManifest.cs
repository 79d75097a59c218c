/*
 * Models the remote update manifest as Newtonsoft.Json deserializes it: a map from server keys to
 * entries describing firmware downloads, client apps and enablement. Computed JsonIgnore
 * properties smooth over two manifest shapes. Firmware comes either as a per-framework URL map or
 * as one URL with a .NET number. Clients come either as a release list or as one client URL.
 * DownloadUnits and ClientDownloadUnits flatten an entry into items to fetch, and
 * MaxFirmwareVersion summarises the enabled entries.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ServerMgr
{
    public class FwUpdateManifest
    {
        [JsonProperty("servers")]
        public Dictionary<string, FwServerEntry> Servers { get; set; }
        /// <summary>
        /// Highest firmware version among all enabled servers.
        /// </summary>
        [JsonIgnore]
        public string MaxFirmwareVersion
        {
            get
            {
                if (Servers == null) return null;
                Version maxVersion = null;
                string maxVersionString = null;
                foreach (FwServerEntry entry in Servers.Values)
                {
                    if (entry == null || !entry.IsEnabled) continue;
                    if (string.IsNullOrEmpty(entry.FirmwareVersion)) continue;
                    Version v;
                    // Parsed versions compare numerically, so 1.10 beats 1.9. An unparseable
                    // string is kept only while no parsed version has been seen, and the first
                    // parsed one replaces it. For example, "beta", "1.2", "1.10" yields "1.10",
                    // while "beta" then "rc" yields "beta".
                    if (Version.TryParse(entry.FirmwareVersion, out v))
                    {
                        if (maxVersion == null || v > maxVersion)
                        {
                            maxVersion = v;
                            // The manifest's own string is returned, not Version.ToString, so its
                            // formatting is preserved.
                            maxVersionString = entry.FirmwareVersion;
                        }
                    }
                    else if (maxVersionString == null)
                    {
                        maxVersionString = entry.FirmwareVersion;
                    }
                }
                return maxVersionString;
            }
        }
    }

    public class FwServerEntry
    {
        [JsonProperty("name")]
        public string DisplayName { get; set; }

        [JsonProperty("frameworks")]
        public Dictionary<string, string> Frameworks { get; set; }

        /// <summary>
        /// In FrameworkEnum only 48 maps to New. Any other value, including 0 when the key is
        /// absent, maps to Legacy.
        /// </summary>
        [JsonProperty("net")]
        public int Net { get; set; }

        [JsonProperty("version")]
        public string FirmwareVersion { get; set; }

        [JsonProperty("url")]
        public string DownloadUrl { get; set; }

        /// <summary>
        /// The JSON holds an int here, and IsEnabled treats any nonzero value as enabled.
        /// </summary>
        [JsonProperty("enabled")]
        public int Enabled { get; set; }

        [JsonProperty("client")]
        public string ClientUrl { get; set; }

        [JsonProperty("clientVersion")]
        public string ClientVersion { get; set; }

        [JsonProperty("minServerVersion")]
        public string MinServerVersion { get; set; }

        [JsonProperty("clientReleases")]
        public List<ClientReleaseEntry> ClientReleases { get; set; }

        [JsonIgnore]
        public bool IsEnabled { get { return Enabled != 0; } }

        /// <summary>
        /// Optional upgrade package URL.
        /// </summary>
        [JsonProperty("upgrade")]
        public string UpgradeUrl { get; set; }

        /// <summary>True when the manifest declares an upgrade package for this server model.</summary>
        [JsonIgnore]
        public bool HasUpgrade { get { return !string.IsNullOrEmpty(UpgradeUrl); } }

        [JsonIgnore]
        public bool HasClient
        {
            get
            {
                return !string.IsNullOrEmpty(ClientUrl)
                    || (ClientReleases != null && ClientReleases.Count > 0);
            }
        }

        /// <summary>
        /// True when the server entry declares an Android APK client.
        /// </summary>
        [JsonIgnore]
        public bool IsAndroidClient
        {
            get
            {
                // A ".apk" suffix, ignoring case, on either the single client URL or any release
                // URL marks the client as Android.
                if (!HasClient) return false;
                if (!string.IsNullOrEmpty(ClientUrl)
                    && ClientUrl.EndsWith(".apk", StringComparison.OrdinalIgnoreCase))
                    return true;
                if (ClientReleases != null)
                    foreach (ClientReleaseEntry r in ClientReleases)
                        if (!string.IsNullOrEmpty(r.Url)
                            && r.Url.EndsWith(".apk", StringComparison.OrdinalIgnoreCase))
                            return true;
                return false;
            }
        }

        [JsonIgnore]
        public IEnumerable<FwClientDownloadUnit> ClientDownloadUnits
        {
            get
            {
                // A non-empty release list takes precedence, and the single-client fields are then
                // ignored. Releases without a URL are skipped, so the sequence can be empty even
                // when HasClient is true.
                if (ClientReleases != null && ClientReleases.Count > 0)
                {
                    foreach (ClientReleaseEntry r in ClientReleases)
                    {
                        if (!string.IsNullOrEmpty(r.Url))
                            yield return new FwClientDownloadUnit
                            {
                                Version          = r.Version,
                                MinServerVersion = r.MinServerVersion,
                                Url              = r.Url
                            };
                    }
                }
                else if (!string.IsNullOrEmpty(ClientUrl))
                {
                    yield return new FwClientDownloadUnit
                    {
                        Version          = ClientVersion,
                        MinServerVersion = MinServerVersion,
                        Url              = ClientUrl
                    };
                }
            }
        }

        [JsonIgnore]
        public FwFramework FrameworkEnum { get { return Net == 48 ? FwFramework.New : FwFramework.Legacy; } }

        [JsonIgnore]
        public IEnumerable<FwDownloadUnit> DownloadUnits
        {
            get
            {
                // A frameworks map takes precedence over DownloadUrl even when it is empty or all
                // its URLs are empty, in which case nothing is yielded. Keys go through
                // ParseFramework, so "net48" gives New and unknown keys give Legacy.
                if (Frameworks != null)
                {
                    foreach (var kvp in Frameworks)
                    {
                        if (string.IsNullOrEmpty(kvp.Value)) continue;
                        yield return new FwDownloadUnit
                        {
                            Framework = FwFrameworkExtensions.ParseFramework(kvp.Key),
                            Url       = kvp.Value
                        };
                    }
                }
                else if (!string.IsNullOrEmpty(DownloadUrl))
                {
                    // This is the single-URL manifest shape, and Net decides the framework.
                    yield return new FwDownloadUnit { Framework = FrameworkEnum, Url = DownloadUrl };
                }
            }
        }
    }

    public class ClientReleaseEntry
    {
        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>
        /// Release entries use a snake_case key, while FwServerEntry spells the same field
        /// minServerVersion.
        /// </summary>
        [JsonProperty("min_server_version")]
        public string MinServerVersion { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
