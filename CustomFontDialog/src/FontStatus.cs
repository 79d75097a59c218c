namespace CustomFontDialog {

    /// <summary>
    /// Picks the heading: Used under USED, Imported under IMPORTED, Unused under SYSTEM. A
    /// project's font missing from the system is listed as imported, one present as used.
    /// </summary>
    public enum FontStatus {
        Unused, Used, Imported,
        used = Used, MISSING_CUSTOM_FONT = Imported, PRESENT_CUSTOM_FONT = Used
    }
}
