/*
 * Wraps a culture as a selectable translation language, and the CultureInfo setter replaces a
 * specific culture with its parent so that each instance stands for a language rather than a
 * region. The instance methods turn that culture into three forms: an LCID string used as a key
 * (ToXml), its culture name (ToName), or a label pairing the localized and native names
 * (ToString). The static helpers parse LCID strings into temporary instances and return the same
 * forms for single values or whole arrays.
 */
using System;
using System.Globalization;
using System.Linq;

namespace LordaLix.TranslatorTool.Culture
{
    internal class AvailableLanguage
    {
        #region Properties
        internal bool IsDefault { get; private set; }
        private CultureInfo _cultureInfo = null;

        internal CultureInfo CultureInfo
        {
            get => _cultureInfo;

            private set
            {
                _cultureInfo = value;
                // Goes up only one level, so if the parent is itself not neutral the stored
                // culture stays non-neutral and the else branches below handle it.
                if (!_cultureInfo.IsNeutralCulture)
                    _cultureInfo = _cultureInfo.Parent;
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Callable only from the static helpers in this class, so IsDefault keeps its default of
        /// false.
        /// </summary>
        private AvailableLanguage(int lcid)
        {
            CultureInfo = commComponents.CultureRepository.GetCultureInfo(lcid);
        }

        internal AvailableLanguage(bool isDefault, int lcid)
        {
            IsDefault = isDefault;
            CultureInfo = commComponents.CultureRepository.GetCultureInfo(lcid);
        }

        internal AvailableLanguage(bool isDefault, string name)
        {
            IsDefault = isDefault;
            CultureInfo = commComponents.CultureRepository.GetCultureInfo(name);
        }
        #endregion Constructors

        #region Methods
        public string ToXml()
        {
            // The else branch reports the parent's LCID when the stored culture is still not
            // neutral.
            if (CultureInfo.IsNeutralCulture)
                return CultureInfo.LCID.ToString();
            else
                return CultureInfo.Parent.LCID.ToString();
        }

        public string ToName()
        {
            if (CultureInfo.IsNeutralCulture)
                return CultureInfo.Name;
            else
                return CultureInfo.Parent.Name;
        }

        /// <summary>
        /// Returns the localized name.
        /// And the native name if it's differ from the localized one.
        /// (DisplayName + NativeName if differ)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string theName = string.Empty;
            if (CultureInfo.IsNeutralCulture)
            {
                theName = CultureInfo.DisplayName;
                if (CultureInfo.NativeName != CultureInfo.DisplayName)
                {
                    // add native name
                    theName = theName + " (" + CultureInfo.NativeName + ")";
                }
            }
            else
            {
                theName = CultureInfo.Parent.DisplayName;
                // The label uses the parent's display name, but the native name that is compared
                // and appended is the stored culture's own.
                if (CultureInfo.NativeName != CultureInfo.DisplayName)
                {
                    // add native name
                    theName = theName + " (" + CultureInfo.NativeName + ")";
                }
            }

            return theName;
        }

        /// <summary>
        /// Applies the same label rule to any culture passed in, without the parent normalization.
        /// A specific culture therefore reaches the else branch.
        /// </summary>
        public static string ToString(CultureInfo cultureInfo)
        {
            string theName = string.Empty;
            if (cultureInfo.IsNeutralCulture)
            {
                theName = cultureInfo.DisplayName;
                if (cultureInfo.NativeName != cultureInfo.DisplayName)
                {
                    // add native name
                    theName = theName + " (" + cultureInfo.NativeName + ")";
                }
            }
            else
            {
                theName = cultureInfo.Parent.DisplayName;
                if (cultureInfo.NativeName != cultureInfo.DisplayName)
                {
                    // add native name
                    theName = theName + " (" + cultureInfo.NativeName + ")";
                }
            }

            return theName;
        }

        public static string GetNameFromLCID(string lcidString)
        {
            if (string.IsNullOrEmpty(lcidString))
                return string.Empty;

            // int.Parse throws on text that is not an integer.
            return new AvailableLanguage(int.Parse(lcidString)).ToString();
        }

        public static string GetXmlNameFromLCID(string lcidString)
        {
            // Unlike GetNameFromLCID there is no empty check, so null or empty text reaches
            // int.Parse and throws.
            var availableLanguage = new AvailableLanguage(int.Parse(lcidString));
            return availableLanguage.ToName();
        }

        /// <summary>
        /// Blank entries are skipped and leave null in their namesArray slot. For example, {"1031",
        /// "", "1036"} gives "X;Y" with namesArray {X, null, Y}, and an empty array gives an empty
        /// string and an empty array.
        /// </summary>
        public static string NamesFromLCIDCollection(string[] lcid, out string[] namesArray)
        {
            string tempString = string.Empty;
            namesArray = new string[0];

            if (lcid.Length > 0)
            {
                namesArray = new string[lcid.Length];
                for (int i = 0; i < lcid.Length; i++)
                {
                    if ((!string.IsNullOrEmpty(lcid[i])))
                    {
                        AvailableLanguage aLng = new AvailableLanguage(int.Parse(lcid[i]));
                        tempString += string.Format("{0};", aLng.ToString());
                        namesArray[i] = aLng.ToString();
                    }
                }

                // Every label gets a trailing semicolon, so the last one is cut off. If all
                // entries were blank the string stays empty.
                if (tempString.EndsWith(";"))
                    tempString = tempString.Substring(0, tempString.Length - 1);
            }
            return tempString;
        }
        #endregion Methods
    }
}
