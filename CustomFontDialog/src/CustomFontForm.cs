/*
 * Hosts the font picker. The constructor loads the given families into lstFamily, and each family
 * selection refills lstStyle with that family's styles. The SelectedFont setter preselects the
 * family, the style and the effect boxes. Clicking OK copies the chosen names, the file path, the
 * bold and italic flags and the underline and strikeout boxes into the same CustomFontSelected
 * object, which the caller then reads back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CustomFontDialog
{
    public partial class CustomFontForm : Form
    {

        #region Private Fields

        private CustomFontSelected _selectedFont;

        #endregion
        #region Public Properties

        public CustomFontSelected SelectedFont
        {
            get
            {
                return _selectedFont;
            }

            set
            {
                // value must be non-null. SetStyle matches only among the styles already loaded in
                // lstStyle, and the family change handler is what fills that list, so the family
                // is set first.
                _selectedFont = value;
                lstFamily .SetFamily(value.font_family);
                lstStyle.SetStyle(value.font_style);

                this.chbUnderline.Checked = _selectedFont.is_underline;
                this.chbStrikeout.Checked = _selectedFont.is_strike;
            }
        }

        #endregion
        #region Constructors

        public CustomFontForm(List<CustomFontFamily> installedFonts)
        {
          InitializeComponent();
          _selectedFont = new CustomFontSelected();
          // Subscribed before the families are loaded, so any selection change raised during
          // loading already fills the style list.
          lstFamily .SelectedFontFamilyChanged += new EventHandler(lstFamily_SelectedFontFamilyChanged);

          lstFamily .InitializeFontFamilies(installedFonts);
         


        }


       #endregion
        #region Protected Methods

        protected override bool ProcessTabKey(bool forward)
        {
            return SelectNextControl(this.ActiveControl, false, false, false, false);
        }

        #endregion
        #region Events

        private void lstFamily_SelectedFontFamilyChanged(object sender, EventArgs e)
        {
            ListBox list = (ListBox)sender;
            if (list.SelectedItem is CustomFontFamily)
            {
                CustomFontFamily f = (CustomFontFamily)list.SelectedItem;
                lstStyle.InitializeFontStyles(f.Style);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
          
            try
            {
                _selectedFont.font_family = this.lstFamily.SelectedFamily.Family.Name;
                _selectedFont.font_style = this.lstStyle.SelectedStyle.Name;
                _selectedFont.font_file =  this.lstStyle.SelectedStyle.FilePath;
                _selectedFont.is_bold = this.lstStyle.SelectedStyle.Bold;
                _selectedFont.is_italic = this.lstStyle.SelectedStyle.Italic;
                _selectedFont.is_underline = this.chbUnderline.Checked;
                _selectedFont.is_strike =this.chbStrikeout.Checked;
                
            }
            catch
            {
                // When either list has no selection, SelectedFamily or SelectedStyle is null and
                // the reads above throw. The caller then finds SelectedFont null instead of a
                // partly filled result.
                _selectedFont = null;

            }


        }

        #endregion
    }
}
