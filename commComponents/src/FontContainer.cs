using CustomFontDialog;
using System.Collections.Generic;
using System.Linq;

namespace commComponents
{
    /// <summary>
    /// Classe statica contenente l'elenco dei font disponibili disponibili nell'ambiente ed i font effettivamente usati
    /// incluso o meno nel progetto corrente
    /// </summary>
    public static class FontContainer
    {
        // Elenco di tutti i font
        public static List<CustomFontFamily> FontFamilies;
        public static string projectPath;

        /// <summary>
        /// This must run before any other member is used. Until then FontFamilies is null, and
        /// every loop over it throws.
        /// </summary>
        public static void InitializeFontFamilies()
        {
            FontFamilies = CustomFontHelper.GetFontInstances();
        }

        /// <summary>
        /// Imposta i font supportati nel file e quelli usati, come stato 'used'
        /// </summary>
        /// <param name="importedFont"></param>
        /// <param name="fontsUsed"></param>
        public static void SetFontStatus(List<CustomFontFamily> importedFont, List<CustomFontFamily> fontsUsed)
        {
            // Imported families are added first, so the used-marking below can also reach them.
            AddImported(importedFont);
            UpdateUsedFamily(fontsUsed);
        }

        /// <summary>
        /// Aggiunge le famiglie importate
        /// </summary>
        /// <param name="fontList"></param>
        private static void AddImported(List<CustomFontFamily> fontList)
        {
            // No duplicate check is made. A family already present by name is added again, and
            // name lookups elsewhere stop at the first entry.
            foreach (CustomFontFamily font in fontList)
            {
                FontFamilies.Add(font);
            }
        }

        /// <summary>
        /// Each condition is tested on its own over all styles of the family, so they need not hold
        /// for the same style entry.
        /// </summary>
        public static bool IsSupported(string fontName, string fontPath, bool isBold, bool isItalic)
        {
            foreach (CustomFontFamily ff in FontFamilies)
            {
                if (ff.Family.Name == fontName)
                {
                        if (ff.Style.Any(p => p.FilePath == fontPath))
                    {
                        if (ff.Style.Any(p => p.Bold == isBold))
                        {
                            if (ff.Style.Any(p => p.Italic == isItalic))
                            {
                                return true;

                            }
                        }
                    }
                    
                }
            }
            return false;
        }

        /// <summary>
        /// Aggiornamento del font di sistema basilare, usato per i nuovi oggetti
        /// caricati all'interno dell'ambiente
        /// Si suppone che il FontFamilies sia già stato popolato
        /// </summary>
        /// <param name="font_name"></param>
        public static void AddUsedFamily(string font_name)
        {
            // Only the first family with this name is marked. Unknown names are ignored.
            foreach (CustomFontFamily ff in FontFamilies)
            {
                if (ff.Family.Name == font_name)
                {
                    ff.Status = FontStatus.used;
                    break;
                }
            }
        }

        /// <summary>
        /// Aggiorna le famiglie usate
        /// </summary>
        /// <param name="fontList"></param>
        private static void UpdateUsedFamily(List<CustomFontFamily> fontList)
        {
            foreach (CustomFontFamily font in fontList)
            {
                // Families are matched by name only. Fonts not in the list are ignored, and only
                // the first match is marked used.
                if (FontFamilies.Any(ff => ff.Family.Name == font.Family.Name))
                {
                    FontFamilies.FirstOrDefault(ff => ff.Family.Name == font.Family.Name).Status = FontStatus.used;
                }
            }
        }


        /// <summary>
        /// Ritorna i FontFAmilies alfabeticamente ordinati
        /// </summary>
        /// <returns></returns>
        public static List<CustomFontFamily> GetAllFamilies()
        {
            // Returns a new list, so reordering or adding to it leaves FontFamilies unchanged.
            return FontFamilies.OrderBy(f => f.Family.Name).ToList();
        }

        /// <summary>
        /// Create un FontSelected a parire dai parametri indicati
        /// </summary>
        /// <param name="resIndex"></param>
        /// <param name="font_name"></param>
        /// <param name="font_style"></param>
        /// <param name="font_file"></param>
        /// <param name="isBold"></param>
        /// <param name="isItalic"></param>
        /// <param name="isUnderline"></param>
        /// <param name="isStrike"></param>
        /// <returns></returns>
        public static FontSelected GetFont(int resIndex, string font_name, string font_style, string font_file,
            bool isBold, bool isItalic, bool isUnderline, bool isStrike)
        {
          return new FontSelected ( font_name,  font_style,  font_file, isBold ,isItalic , isUnderline ,  isStrike, resIndex);

        }

        /// <summary>
        /// Create un FontSelected a parire dai parametri indicati
        /// </summary>
        /// <param name="font_name"></param>
        /// <param name="font_style"></param>
        /// <param name="font_file"></param>
        /// <param name="isBold"></param>
        /// <param name="isItalic"></param>
        /// <param name="isUnderline"></param>
        /// <param name="isStrike"></param>
        /// <returns></returns>
        public static FontSelected GetFont( string font_name, string font_style, string font_file,
            bool isBold, bool isItalic, bool isUnderline, bool isStrike)
        {
            // ResourceIndex stays at its default of -1 with this overload.
            return new FontSelected(font_name, font_style, font_file, isBold, isItalic, isUnderline, isStrike );

        }
    
}
}
