/*
 * Enumerates the six languages named for the application's localization.
 */
namespace CalnoVio.Localization
{
    public enum AppLanguage
    {
        English,
        Italian,
        German,
        French,
        Dutch,
        Russian
    }
}
