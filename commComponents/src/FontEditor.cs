/*
 * Lets a property grid edit a font value through a modal dialog. EditValue fills a CustomFontForm
 * with every family from FontContainer, pre-selects the current FontSelected, and on OK builds a
 * new FontSelected from the dialog's choice. FontSelected holds the name, style, file and style
 * flags, plus an optional resource index, and builds its own display text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using CustomFontDialog;

namespace commComponents
{
    /// <summary>
    /// Editor per la gestione dei Font nella finestra delle proprietà
    /// </summary>
    public class FontEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button, whose click runs EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The list comes from FontContainer.GetAllFamilies, sorted by family name, so
            // FontContainer.FontFamilies must already be filled.
            CustomFontForm form = new CustomFontForm(FontContainer.GetAllFamilies());
            if (value != null)
            {
                //set previus selected font
                FontSelected f = (FontSelected)value;
                // The cast expects the current value to be a FontSelected; ResourceIndex is not
                // copied into the dialog's selection.
                CustomFontSelected c = new CustomFontSelected(f.FontName, f.FontStyle, f.FontFile, f.IsBold, f.IsItalic, f.IsUnderline, f.IsStrikeout);
                if (c != null)
                    form.SelectedFont = c;
            }


            // On OK the result is built with the seven-argument GetFont, so any resource index on
            // the old value is lost and the new value holds -1. If the dialog returns OK with no
            // selection, an exception with a localized message is raised.
            if (form.ShowDialog() == DialogResult.OK)
            {
                // return selection
                if (form.SelectedFont != null)
                    return FontContainer.GetFont(form.SelectedFont.font_family, form.SelectedFont.font_style, form.SelectedFont.font_file,
                                form.SelectedFont.is_bold, form.SelectedFont.is_italic, form.SelectedFont.is_underline, form.SelectedFont.is_strike);

                else
                    throw new Exception(commComponents.Resources.strings.FontError);
            }

            // On any other dialog result the base editor returns the incoming value unchanged.
            return base.EditValue(context, provider, value);
        }
    }
    /// <summary>
    /// Classe di storage per la raccolta delle informazioni Font
    /// </summary>
    public class FontSelected
    {
        public String FontName { get; set; }
        public String FontStyle { get; set; }
        public String FontFile { get; set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsStrikeout { get; set; }
        public bool IsUnderline { get; set; }
        /// <summary>
        /// Stays -1 unless the eight-argument constructor is used.
        /// </summary>
        public int ResourceIndex = -1;

        public FontSelected(string font_name, string font_style, string font_file, bool isBold, bool isItalic, bool isUnderline, bool isStrike) 
        {
            FontName = font_name;
            FontStyle = font_style;
            FontFile = font_file;
            IsBold = isBold;
            IsItalic = isItalic;
            IsUnderline = isUnderline;
            IsStrikeout = isStrike;
        }

        /// <summary>
        /// Runs the seven-argument constructor first, then sets only the index.
        /// </summary>
        public FontSelected(string font_name, string font_style, string font_file, bool isBold, bool isItalic, bool isUnderline, bool isStrike, int resIndex) : this(font_name, font_style, font_file, isBold,isItalic, isUnderline, isStrike)
        {
            ResourceIndex = resIndex;
        }

        public override string ToString()
        {
            try
            {

                // Logica di fallback robusta:
                // Se FontStyle è valorizzato (Nome Stile completo, es. "Arial Bold"), usalo.
                // Altrimenti, ricostruiscilo basandoti su Nome + Flag.
                if (FontStyle == "")
                {
                    // An empty FontStyle rebuilds the text from the name and localized words, e.g.
                    // "Arial" with IsBold and IsItalic gives "Arial" plus the bold and italic
                    // words, and with neither flag gives "Arial" plus the regular word.
                    string s = FontName;
                    if (IsBold)
                        s += " " + CustomFontDialog.Resources.FontStrings.bold;
                    if (IsItalic)
                        s += " " + CustomFontDialog.Resources.FontStrings.italic;
                    if (IsBold == false && IsItalic == false)
                        s += " " + CustomFontDialog.Resources.FontStrings.regular;
                    return s;
                }
                else
                    // Nome stile completo
                    return FontStyle;
            }
            catch (Exception)
            {
                // If building the text throws, for example while reading a resource string, a
                // localized loading text is shown instead.
                return CustomFontDialog.Resources.FontStrings.Font_Loading;
            }
        }
    }
}
