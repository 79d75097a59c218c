namespace CustomFontDialog
{
    /// <summary>
    /// REG_FONT is a relative key path. It is opened under both the local machine and current user
    /// hives.
    /// </summary>
    public class GlobalVars
    {
        // Registry Entry where fonts are stored in the registry
        public const string REG_FONT = @"Software\Microsoft\Windows NT\CurrentVersion\Fonts";

        // Used fonts
        public const string USED = "USED";

        // Imported fonts
        public const string IMPORTED = "IMPORTED";

        // System Fonts
        public const string SYSTEM =  "SYSTEM";

       
    }
}
