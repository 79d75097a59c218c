/*
 * Holds the language set of a translation: one default language, a list of custom languages, and
 * the language currently shown. The constructor builds AvailableLanguage objects from LCIDs.
 * UpdateDefaultLanguage and RemoveDefaultLanguage move languages between the default slot and the
 * custom list, and the outgoing default is recreated as a non-default instance. Setting
 * AppliedLanguage writes its LCID key into commonDefs.AppliedLanguageKey.
 * GetNeutralCulturesInfoGrouppedBy splits the repository's neutral cultures into five lists by the
 * first letter of their display name.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

using commComponents;

namespace LordaLix.TranslatorTool.Culture
{
    internal class LanguagesDataSet
    {
        #region Properties
        public const string DEFAULT_LANGUAGE_ATTRIBUTE_NAME = "default_l";
        public const string CUSTOM_LANGUAGES_ATTRIBUTE_NAME = "custom_l";
        public const string DEFAULT_LANGUAGE_FILE_ATTRIBUTE_NAME = "default_langF";
        public const string CUSTOM_LANGUAGES_FILE_ATTRIBUTE_NAME = "custom_langF";

        private AvailableLanguage _appliedLanguage;
        /// <summary>
        /// Represents the current displayed language, this can be
        /// defaultLanguage or one of the custom languages.
        /// </summary>
        internal AvailableLanguage AppliedLanguage
        {
            get => _appliedLanguage;
            // Null is accepted: value?.ToXml() then sets the key to null too, so clearing the
            // applied language clears the key.
            set
            {
                _appliedLanguage = value;
                // Here, and only here, changes the current applied culture key
                commonDefs.AppliedLanguageKey = value?.ToXml();
            }
        }

        internal AvailableLanguage DefaultLanguage { get; set; }
        internal List<AvailableLanguage> CustomLanguages { get; private set; }
        #endregion Properties

        #region Constructors
        internal LanguagesDataSet(int defaultLanguage, int[] customLanguages)
        {
            Init(defaultLanguage, customLanguages);
        }
        #endregion Constructors

        #region Methods
        private void Init(int defaultLanguage, int[] customLanguages)
        {
            // A value of -1 leaves DefaultLanguage null.
            if (defaultLanguage == -1)
            {
                int lcid = Thread.CurrentThread.CurrentUICulture.LCID;
            }
            else
            {
                DefaultLanguage = new AvailableLanguage(true, defaultLanguage);
            }

            CustomLanguages = new List<AvailableLanguage>();

            // Each LCID becomes a non-default entry, kept in the given order; duplicates stay as
            // separate entries.
            if (customLanguages.Length > 0)
            {
                foreach (int lng in customLanguages)
                {
                    CustomLanguages.Add(new AvailableLanguage(false, lng));
                }
            }
        }

        internal void UpdateDefaultLanguage(AvailableLanguage toSetNewDefaultLanguage)
        {
            // AvailableLanguage does not override Equals, so IndexOf compares references and the
            // argument must be an instance already in CustomLanguages. Otherwise IndexOf returns
            // -1, and Insert throws whenever there is an old default to insert.
            int indexToInsert = CustomLanguages.IndexOf(toSetNewDefaultLanguage);
            if (DefaultLanguage != null)
            {
                // add the last defaultLanguage into the list
                AvailableLanguage newLangToAdd = new AvailableLanguage(false, DefaultLanguage.CultureInfo.LCID);
                // Inserting at the new default's index pushes it one place down, and the Remove
                // below then takes it out, so the old default takes over its slot. For example,
                // [fr, de, it] with de chosen and en as the old default becomes [fr, en, de, it],
                // then [fr, en, it].
                CustomLanguages.Insert(indexToInsert, newLangToAdd);
            }

            // assign new _defaultLanguage
            CustomLanguages.Remove(toSetNewDefaultLanguage);
            DefaultLanguage = toSetNewDefaultLanguage;
        }

        /// <summary>
        /// Does nothing when no default is set. Otherwise the old default goes to the end of the
        /// list as a new non-default instance and the slot is cleared.
        /// </summary>
        internal void RemoveDefaultLanguage()
        {
            if (DefaultLanguage != null)
            {
                // add the last defaultLanguage into the list
                AvailableLanguage newLangToAdd = new AvailableLanguage(false, DefaultLanguage.CultureInfo.LCID);
                CustomLanguages.Add(newLangToAdd);
                DefaultLanguage = null;
            }
        }

        /// <summary>
        /// Each culture lands in exactly one list, in the order of the source array. Letters are
        /// compared as character codes, so 65–69 cover A–E, 70–74 F–J, 75–79 K–O and 80–84 P–T.
        /// Everything else, including U–Z and accented or non-Latin initials, goes to the fifth
        /// list.
        /// </summary>
        internal void GetNeutralCulturesInfoGrouppedBy(out List<CultureInfo> firstAlphabeticalCultureInfoGroupList,
            out List<CultureInfo> secondAlphabeticalCultureInfoGroupList,
            out List<CultureInfo> thirdAlphabeticalCultureInfoGroupList,
            out List<CultureInfo> fourthAlphabeticalCultureInfoGroupList,
            out List<CultureInfo> fifthAlphabeticalCultureInfoGroupList)
        {
            CultureInfo[] cultureInfoVect = CultureRepository.NeutralCulturesInfoOrderedByDisplayName; // to get the display name.
            int numberOfCultures = cultureInfoVect.Length;

            int vectorVoceA = 65;
            int vectorVoceE = 69;
            firstAlphabeticalCultureInfoGroupList = new List<CultureInfo>();

            int vectorVoceF = 70;
            int vectorVoceJ = 74;
            secondAlphabeticalCultureInfoGroupList = new List<CultureInfo>();

            int vectorVoceK = 75;
            int vectorVoceO = 79;
            thirdAlphabeticalCultureInfoGroupList = new List<CultureInfo>();

            int vectorVoceP = 80;
            int vectorVoceT = 84;
            fourthAlphabeticalCultureInfoGroupList = new List<CultureInfo>();

            fifthAlphabeticalCultureInfoGroupList = new List<CultureInfo>();

            for (int i = 0; i < numberOfCultures; i++)
            {
                var myCultureInfo = cultureInfoVect.ElementAt(i);
                // char.ToUpper puts a lowercase initial in its capital's group. An empty
                // DisplayName would throw on the [0] index.
                char firstDisplayNameLetter = char.ToUpper(myCultureInfo.DisplayName[0]);

                if (firstDisplayNameLetter >= vectorVoceA &&
                     firstDisplayNameLetter <= vectorVoceE) // A - E
                    firstAlphabeticalCultureInfoGroupList.Add(myCultureInfo);

                else if (firstDisplayNameLetter >= vectorVoceF &&
                     firstDisplayNameLetter <= vectorVoceJ) // F - J
                    secondAlphabeticalCultureInfoGroupList.Add(myCultureInfo);

                else if (firstDisplayNameLetter >= vectorVoceK &&
                     firstDisplayNameLetter <= vectorVoceO) // K - O
                    thirdAlphabeticalCultureInfoGroupList.Add(myCultureInfo);

                else if (firstDisplayNameLetter >= vectorVoceP &&
                     firstDisplayNameLetter <= vectorVoceT) // P - T
                    fourthAlphabeticalCultureInfoGroupList.Add(myCultureInfo);

                else // U - Z and others
                    fifthAlphabeticalCultureInfoGroupList.Add(myCultureInfo);
            }
        }
        #endregion Methods

    }
}
