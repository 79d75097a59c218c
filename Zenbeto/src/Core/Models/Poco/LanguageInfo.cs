namespace Zenbeto.Core.Models.Poco
{
    /// <summary>
    /// Names the local store's collection that holds the chosen language.
    /// </summary>
    public class LanguageInfo
    {
    }

    /// <summary>
    /// Names the local store's collection that holds the saved copies of each hub's configuration.
    /// </summary>
    public class GWHubBackup
    {
    }
}
