/*
 * Keeps a single process-wide app language and its culture, and pushes every change into the
 * thread cultures before raising LanguageChanged. The static constructor runs detection the first
 * time any member is used, so the OS language is already applied by then. Strings such as culture
 * names or language words go through ParseLanguage, which maps them to an AppLanguage.
 * GetCultureName then maps that value back to one of six fixed culture names.
 */
using System;
using System.Globalization;
using System.Threading;

namespace CalnoVio.Localization
{
    public static class LanguageManager
    {
        public const string CULTURE_ENGLISH = "en-US";
        public const string CULTURE_ITALIAN = "it-IT";
        public const string CULTURE_GERMAN = "de-DE";
        public const string CULTURE_FRENCH = "fr-FR";
        public const string CULTURE_DUTCH = "nl-NL";
        public const string CULTURE_RUSSIAN = "ru-RU";

        /// <summary>
        /// The field initializers run before the static constructor, so English here and in
        /// CurrentCulture holds only until detection overwrites both.
        /// </summary>
        private static AppLanguage _currentLanguage = AppLanguage.English;
        public static AppLanguage CurrentLanguage => _currentLanguage;
        public static CultureInfo CurrentCulture { get; private set; } = new CultureInfo(CULTURE_ENGLISH);

        public static event EventHandler LanguageChanged;

        /// <summary>
        /// Runs once, before first use of the class; the LanguageChanged raised from here reaches
        /// no handler, because subscribing to the event itself triggers this constructor first.
        /// </summary>
        static LanguageManager()
        {
            // Auto-detect system UI language on application boot
            SetLanguage(DetectSystemLanguage());
        }

        /// <summary>
        /// Detects the operating system Windows UI language using CultureInfo.CurrentUICulture.
        /// </summary>
        public static AppLanguage DetectSystemLanguage()
        {
            // Tries the current UI culture, then the installed UI culture, then the formatting
            // culture. ParseLanguage also returns English for unknown languages, so an English
            // result from the first two is only accepted when the culture really is English. For
            // example, "es-ES" parses to English, but its ISO name is "es", so detection moves on
            // to the next culture.
            try
            {
                if (CultureInfo.CurrentUICulture != null && !string.IsNullOrWhiteSpace(CultureInfo.CurrentUICulture.Name))
                {
                    AppLanguage currentLang = ParseLanguage(CultureInfo.CurrentUICulture.Name);
                    if (currentLang != AppLanguage.English
                        || CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Equals("en", System.StringComparison.OrdinalIgnoreCase))
                    {
                        return currentLang;
                    }
                }

                if (CultureInfo.InstalledUICulture != null && !string.IsNullOrWhiteSpace(CultureInfo.InstalledUICulture.Name))
                {
                    AppLanguage installedLang = ParseLanguage(CultureInfo.InstalledUICulture.Name);
                    if (installedLang != AppLanguage.English
                        || CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.Equals("en", System.StringComparison.OrdinalIgnoreCase))
                    {
                        return installedLang;
                    }
                }

                // Last resort: whatever ParseLanguage returns is accepted here, including the
                // English fallback.
                if (CultureInfo.CurrentCulture != null && !string.IsNullOrWhiteSpace(CultureInfo.CurrentCulture.Name))
                {
                    return ParseLanguage(CultureInfo.CurrentCulture.Name);
                }
            }
            catch { }

            // Reached when no culture has a non-blank name, or when reading one throws.
            return AppLanguage.English;
        }

        /// <summary>
        /// Accepts either a culture name such as "de-DE" or a language word such as "German"; input
        /// it cannot match ends up as English.
        /// </summary>
        public static void SetLanguage(string cultureOrLang)
        {
            AppLanguage lang = ParseLanguage(cultureOrLang);
            SetLanguage(lang);
        }

        public static void SetLanguage(AppLanguage language)
        {
            _currentLanguage = language;
            CultureInfo culture = new CultureInfo(GetCultureName(language));
            CurrentCulture = culture;

            // The two defaults cover threads that have not set their own culture; the calling
            // thread is also set directly, so the change shows on it at once.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            // The sender is null because the class is static; the event fires even when the
            // language did not change.
            LanguageChanged?.Invoke(null, EventArgs.Empty);
        }

        public static string GetCultureName(AppLanguage language)
        {
            switch (language)
            {
                case AppLanguage.Italian: return CULTURE_ITALIAN;
                case AppLanguage.German: return CULTURE_GERMAN;
                case AppLanguage.French: return CULTURE_FRENCH;
                case AppLanguage.Dutch: return CULTURE_DUTCH;
                case AppLanguage.Russian: return CULTURE_RUSSIAN;
                // English and any value not listed above both map to en-US.
                default: return CULTURE_ENGLISH;
            }
        }

        public static AppLanguage ParseLanguage(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return AppLanguage.English;
            string lower = input.Trim().ToLowerInvariant();

            // The checks run in order and the first match wins: "de-CH" gives German, "fr-CA"
            // gives French, and "es-ES" matches nothing and falls through to English. Input is
            // lowercased first, so "Français" matches too.
            if (lower.StartsWith("it") || lower.Contains("italian")) return AppLanguage.Italian;
            if (lower.StartsWith("de") || lower.Contains("german") || lower.Contains("deutsch")) return AppLanguage.German;
            if (lower.StartsWith("fr") || lower.Contains("french") || lower.Contains("français") || lower.Contains("francais")) return AppLanguage.French;
            if (lower.StartsWith("nl") || lower.Contains("dutch") || lower.Contains("oland") || lower.Contains("nederland")) return AppLanguage.Dutch;
            if (lower.StartsWith("ru") || lower.Contains("russian") || lower.Contains("русский")) return AppLanguage.Russian;

            // English here also means "not recognised", which is why DetectSystemLanguage checks
            // the ISO name before trusting it.
            return AppLanguage.English;
        }
    }
}
