/*
 * Carries the dialog's result between the caller and CustomFontForm: the family name, the style
 * name, the font file path, the bold and italic flags of the chosen style, and the underline and
 * strikeout choices. The form's SelectedFont setter reads the family, style and effect values to
 * preselect its controls. Its OK handler overwrites all seven fields on the same instance. The
 * constructors chain, and the fullest one sets every field after the family name.
 */
namespace CustomFontDialog
{
    public class CustomFontSelected
    {
        string _font_family;
        public string font_family
        {
            get { return _font_family; }
            set { _font_family = value;}
        }

        string _font_style;

        public string font_style
        {
            get { return _font_style; }
            set { _font_style = value;}
        }

        string _font_file;
        public string font_file
        {
            get { return _font_file; }
            set { _font_file = value; }
        }

        bool _is_bold;
        public bool is_bold
        {
            get { return _is_bold; }
            set { _is_bold = value; }

        }


        bool _is_italic;

        public bool is_italic
        {
            get { return _is_italic; }
            set { _is_italic = value; }
        }

        bool _is_underline;

        public bool is_underline
        {
            get { return _is_underline; }
            set { _is_underline = value; }
        }


        bool _is_strike;

        public bool is_strike
        {
            get { return _is_strike; }
            set { _is_strike = value; }
        }




        public CustomFontSelected()
			
		{
            
		}

        /// <summary>
        /// Leaves the style and file null and every flag false.
        /// </summary>
        public CustomFontSelected(string f_family)
            : this()
        {
            this._font_family = f_family;
         
        }


        public CustomFontSelected(string f_family, string f_style,string f_file, bool f_bold,bool f_italic,bool f_underline,bool f_strike)
            : this(f_family)
        {
            this._font_style = f_style;
            this._font_file = f_file;
            this._is_bold = f_bold;
            this._is_italic = f_italic;
            this._is_underline = f_underline;
            this._is_strike = f_strike;
        }




    }
}
