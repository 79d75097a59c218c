namespace Utils
{
    /// <summary>
    /// Passwords of the project, export and import archives. The real values are not part of this
    /// source; these placeholders keep each kind of archive readable by the program that wrote it.
    /// </summary>
    public static class StaticRes
    {
        public const string ImportDefaultPassword = "EXPORT_PROJECT_PASSWORD_PLACEHOLDER";
        public const string ImportErgoPassword = "IMPORT_ERGO_PASSWORD_PLACEHOLDER";
        public const string ImportZalrizaPassword = "IMPORT_ZALRIZA_PASSWORD_PLACEHOLDER";
        public const string ExportServerOnFilePassword = "EXPORT_SERVER_PASSWORD_PLACEHOLDER";
        public const string ElriVexExportServerOnFilePassword = "ELRIVEX_EXPORT_SERVER_PASSWORD_PLACEHOLDER";
        public const string ExportForCloudPassword = "EXPORT_CLOUD_PASSWORD_PLACEHOLDER";
        public const string ElriVexPrepareDataForTestPassword = "ZIP_PASSWORD_PLACEHOLDER";
    }
}
