/*
 * Describes one selectable face of a family: its display name, the file it comes from, and its
 * bold and italic flags. CustomFontHelper stores faces from single-family files with an empty name
 * and the flags set, and StyleList then draws those as localized bold, italic or regular labels.
 */
namespace CustomFontDialog
{
    public class CustomFontStyle
    {
        string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        bool _bold;

        public bool Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }

        bool _italic;

        public bool Italic
        {
            get { return _italic; }
            set { _italic = value; }
        }

        string _file_path;

        public string FilePath
        {
            get { return _file_path; }
            set { _file_path = value; }
        }

        public CustomFontStyle(string s_name, string s_file)
        {
            this._name = s_name;
            this._file_path = s_file;
        }

        public CustomFontStyle(string s_name, string s_file,bool s_bold,bool s_italic)
            :this(s_name,s_file)
        {
            this._bold = s_bold;
            this._italic = s_italic;
        }

    }
}
