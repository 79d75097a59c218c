namespace ServerMgr
{
    /// <summary>Runtime a firmware package is built for: "net48" (New) or "net20" (Legacy).</summary>
    public enum FwFramework
    {
        Legacy,
        New
    }

    /// <summary>Kind of item listed by BuildUpdateItems.</summary>
    public enum FwRepoUpdateCategory
    {
        ServerFirmware,
        EnvisionClient,
        AndroidClient,
        RuntimeUpgrade
    }

    /// <summary>One firmware package of a manifest entry: its framework and URL.</summary>
    public struct FwDownloadUnit
    {
        public FwFramework Framework;
        public string Url;
    }

    /// <summary>One client bundle of a manifest entry.</summary>
    public struct FwClientDownloadUnit
    {
        public string Version;
        public string MinServerVersion;
        public string Url;
    }
}
