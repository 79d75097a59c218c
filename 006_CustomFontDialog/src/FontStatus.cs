namespace CustomFontDialog {

    /// <summary>
    /// Picks the heading: Used under USED, Imported under IMPORTED, Unused under SYSTEM.
    /// </summary>
    public enum FontStatus {
        Unused, Used, Imported
    }
}
