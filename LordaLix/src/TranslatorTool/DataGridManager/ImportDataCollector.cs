using System.Collections.Generic;
using System.Linq;
using LordaLix.TranslatorTool.Culture;

namespace LordaLix.TranslatorTool.DataGridManager
{
    /// <summary>One line of an imported translation file: a label and its text per language.</summary>
    internal class ImportDataCollector
    {
        private readonly string _label;
        private readonly Dictionary<AvailableLanguage, string> _translations;

        internal ImportDataCollector(string label, Dictionary<AvailableLanguage, string> translations)
        {
            _label = label;
            _translations = translations;
        }

        /// <summary>The line's text in a language, when the line is for this label and has that language.</summary>
        internal bool TryGetData(AvailableLanguage language, string label, out string translation)
        {
            translation = null;
            if (_label != label)
                return false;
            var found = _translations.FirstOrDefault(t => t.Key.ToXml() == language.ToXml());
            translation = found.Value;
            return found.Key != null;
        }
    }
}
