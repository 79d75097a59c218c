using System.Globalization;
using System.Linq;

namespace commComponents
{
    /// <summary>
    /// Culture lists are loaded on first access and cached. They are never refreshed afterwards.
    /// </summary>
    public static class CultureRepository
    {
        private static CultureInfo[] _neutralCulturesInfoOrderedByDisplayName;
        private static CultureInfo[] _allCultures;

        public static CultureInfo[] NeutralCulturesInfoOrderedByDisplayName
        {
            get
            {
                if (_neutralCulturesInfoOrderedByDisplayName == null)
                {
                    // DisplayName follows the UI language, so the order is fixed by the language
                    // active at first access.
                    _neutralCulturesInfoOrderedByDisplayName = CultureInfo.GetCultures(CultureTypes.NeutralCultures).OrderBy(o => o.DisplayName).ToArray();
                }
                return _neutralCulturesInfoOrderedByDisplayName;
            }
        }

        private static CultureInfo[] AllCultures
        {
            get
            {
                if (_allCultures == null)
                {
                    _allCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
                }
                return _allCultures;
            }
        }

        /// <summary>
        /// returns the culture info, is can not be resolved, return null
        /// </summary>
        /// <param name="lcid"></param>
        /// <returns></returns>
        public static CultureInfo GetCultureInfo(int lcid)
        {
            // Returns null when no culture has this LCID.
            return AllCultures.AsParallel().FirstOrDefault(c => c.LCID == lcid);
        }

        /// <summary>
        /// returns the culture info, is can not be resolved, return null
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static CultureInfo GetCultureInfo(string name)
        {
            // Uses an exact, case-sensitive match on Name and returns null when nothing matches.
            return AllCultures.AsParallel().FirstOrDefault(c => c.Name == name);
        }
    }
}
