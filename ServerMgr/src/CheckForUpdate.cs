namespace ServerMgr
{
    /// <summary>
    /// Progress of a firmware download into the local repository, read by ServerMgrForm's
    /// download-progress timer.
    /// </summary>
    public class CheckForUpdate
    {
        /// <summary>Folder the firmware packages are downloaded into (the local fw_repo).</summary>
        public static string downloadFileDir;

        /// <summary>Progress of the running download, 0 to 100.</summary>
        public double percentage;
    }
}
