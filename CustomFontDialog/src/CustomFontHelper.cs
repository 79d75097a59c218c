/*
 * Builds the list of installed font families for the dialog. AllFontsPath gathers .ttf and .otf
 * paths from the user and machine font registry values, or from the Fonts folder when the machine
 * key is missing. GetFontInstances opens each path in its own PrivateFontCollection and groups the
 * results into CustomFontFamily entries. For a file holding one family,
 * GetFontFileNameByRegistryKey and ProcessRegistryValues find the face's registry display name,
 * and GetFontStyleName reduces it to Regular, Bold, Italic or Bold Italic, which sets the style's
 * flags. The WPF helpers read English family and face names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Media;
using System.Windows.Markup;
using System.IO;
namespace CustomFontDialog
{
    public static class CustomFontHelper
    {
        public static List<string> AllFontsPath
        {
            get
            {
                // Each registry read in this getter reopens the key by its path. When the machine
                // key is absent, the result comes only from the Fonts folder, searched with its
                // subfolders, and the extension test ignores case through ToLower.
                if (Registry.LocalMachine.OpenSubKey(GlobalVars.REG_FONT, false) == null)
                {
                    // No font registry (as under mono): the font files of the Fonts folder, if any, are the list.
                    string folder = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
                    return (Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories) : new string[0])
                        .Where(e => e.ToLower().EndsWith(".ttf") | e.ToLower().EndsWith(".otf")).ToList();
                }
                // This query is deferred: the machine values are read only when AddRange
                // enumerates them, after the user values, so user entries come first in the
                // result. A file registered in both hives appears twice.
                IEnumerable<object> fonts =
              (from keyname in Registry.LocalMachine.OpenSubKey(GlobalVars.REG_FONT, false).GetValueNames()
               select Registry.LocalMachine.OpenSubKey(GlobalVars.REG_FONT, false).GetValue(keyname));

                // The current-user key may be absent, and then the empty array gives no entries.
                // Blank values are dropped from both lists.
                List<object> fonts_list = (from keyname in Registry.CurrentUser.OpenSubKey(GlobalVars.REG_FONT, false)?.GetValueNames() ?? new string[0]
                                           select Registry.CurrentUser.OpenSubKey(GlobalVars.REG_FONT, false).GetValue(keyname)).Where(e => !string.IsNullOrWhiteSpace(e.ToString())).ToList();
                fonts_list.AddRange(fonts.Where(e => !string.IsNullOrWhiteSpace(e.ToString())));
                // A value with no root is a bare file name and gets the Fonts folder prefixed,
                // e.g. arial.ttf becomes the Fonts folder path plus \arial.ttf. Rooted values pass
                // through unchanged.
                return (from e in (from e in fonts_list where ((e.ToString().ToLower().EndsWith(".ttf") | e.ToString().ToLower().EndsWith(".otf"))) select e)
                        select Path.GetPathRoot(e.ToString()) == "" ? Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\" + e.ToString() : e.ToString() into p select p).ToList();

            }
        }


        /// <summary>
        /// Builds one entry per family. A file that throws, e.g. one that is no font, is skipped and
        /// the scan goes on.
        /// </summary>
        public static List<CustomFontFamily> GetFontInstances()
        {
            // Entries are matched by family name, so separate files for the Bold or Italic faces
            // of one family end up as extra styles on the first entry created for that family.
            List<CustomFontFamily> installed_fonts = new List<CustomFontFamily>();
            foreach (var f_path in AllFontsPath)
            {
                try
                {
                    // A new collection per file keeps each file's families apart. An empty
                    // collection makes Families[0] throw, and the catch below then skips the file.
                    PrivateFontCollection pfc = new PrivateFontCollection();
                    pfc.AddFontFile(f_path);
                    System.Drawing.FontFamily f_family= pfc.Families[0];
                    CustomFontFamily _custom_f_family = new CustomFontFamily { Collection = pfc };
                    if (pfc.Families.Length == 1)
                    {
                        string reg_name;
                        bool is_local;
                        // reg_name is the registry display name without its (TrueType) suffix, or
                        // empty when the lookup fails.
                        reg_name = GetFontFileNameByRegistryKey(f_path,out is_local);
                        string family_name = f_family.Name;
                        bool is_bold=false;
                        bool is_italic=false;
                        // Example: family Arial with registry name Arial Bold Italic leaves Bold
                        // Italic and sets both flags. Arial Narrow Bold leaves Narrow Bold, which
                        // is not one of the four names, so the result is empty and the file is
                        // skipped.
                        string font_style_name= GetFontStyleName(family_name,reg_name,ref is_bold,ref is_italic);
                        if (!string.IsNullOrEmpty(font_style_name))
                        {
                            _custom_f_family.Family = f_family;
                            // The stored style name is emptied, so StyleList.lstStyle_DrawItem
                            // labels these styles from their bold and italic flags.
                            font_style_name = "";
                            if (installed_fonts.Any(fl => fl.Family.Name == family_name))
                            {
                                installed_fonts.FirstOrDefault(fl => fl.Family.Name == family_name).Style.Add(new CustomFontStyle(font_style_name, f_path,is_bold,is_italic));
                            }
                            else
                            {
                                _custom_f_family.Style = new List<CustomFontStyle>{new CustomFontStyle(font_style_name,f_path,is_bold,is_italic)};
                                 installed_fonts.Add(_custom_f_family);
                            }
                        }

                        
                    }
                    else
                    {

                        // A file yielding several families becomes one entry named after the first
                        // family, with one style per family name and both flags false.
                        _custom_f_family.Family = f_family;
                        _custom_f_family.Style = new List<CustomFontStyle>();
                        foreach (System.Drawing.FontFamily fl in pfc.Families)
                        {
                            string f_name = fl.Name;
                            _custom_f_family.Style.Add(new CustomFontStyle(f_name, f_path,false,false));
                        }
                        installed_fonts.Add(_custom_f_family);
                      
                    }


                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            return installed_fonts;
        }

   

        /// <summary>
        /// Reads the font's English family and face names through WPF, e.g. "Arial Bold". The
        /// extension is returned through ext.
        /// </summary>
        public static string GetFontName(string filePath, out string ext)
        {
           
            FileInfo f = new FileInfo(filePath);
            ext = f.Extension;
            GlyphTypeface typeface = new GlyphTypeface(new Uri(f.FullName));
            System.Globalization.CultureInfo en = System.Globalization.CultureInfo.GetCultureInfo("en-us");
            // Win32FamilyNames and Win32FaceNames are keyed by culture. Their en-us entries are
            // joined with one space.
            return typeface.Win32FamilyNames[en] + " " + typeface.Win32FaceNames[en];
        }

       
        /// <summary>
        /// Returns the en-us family name WPF reports for familyName, or an empty string when the
        /// construction or the lookup throws.
        /// </summary>
        static string GetFamilyName(string familyName)
        {
            string name="";
            try
            {
                 System.Windows.Media.FontFamily fFamily = new System.Windows.Media.FontFamily(familyName);
                 name = fFamily.FamilyNames[XmlLanguage.GetLanguage("en-us")];
           }
           catch
            {
            }
            return name;
        }

        /// <summary>
        /// Lists the en-us adjusted face names of a WPF family and leaves out any face whose name
        /// contains a word that parses as an integer, such as a name ending in 700. An exception
        /// ends the scan and returns whatever was collected so far, possibly nothing.
        /// </summary>
        static List<string> GetStylesAvailable(string familyName)
        {
            List<string> _styles = new List<string>();
            try
            {
                System.Windows.Media.FontFamily fFamily = new System.Windows.Media.FontFamily(familyName);
                foreach (var face in fFamily.FamilyTypefaces)
                {
                    string st = face.AdjustedFaceNames[XmlLanguage.GetLanguage("en-us")];
                    bool no_numbered = ((from e in st.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                                         select e).Any(word => isNumeric(word)));
                    if (!no_numbered)
                    {
                        _styles.Add(st);
                    }
         

                }
            }
            catch
            {
            }
            return _styles;
        }

        /// <summary>
        /// True for words int.TryParse accepts, e.g. 700 or -3, and false for 7a.
        /// </summary>
        static Boolean isNumeric(String value)
        {
            int result;
            return int.TryParse(value, out result);
        }

        /// <summary>
        /// Removes every occurrence of the family name from the registry name and trims the rest,
        /// then sets the flags for Bold, Italic or Bold Italic. Any remainder outside the four
        /// names returns an empty string with both flags untouched.
        /// </summary>
        public static string GetFontStyleName(string family_name, string reg_name,ref bool is_bold,ref bool is_italic)
        {
            List<string> any_styles_name=new List<string>{"Regular","Bold","Italic","Bold Italic"};
            string s_name = reg_name.Replace(family_name, "").Trim();
            if(s_name=="")
            {
                // This branch also covers a failed registry lookup: an empty reg_name becomes
                // Regular, so such files are kept as regular faces.
                s_name="Regular";

            }
            switch (s_name)
            {
                case "Bold":
                    is_bold = true;
                   break;
                case "Italic":
                   is_italic=true;
                   break;
                case  "Bold Italic":
                        is_bold = true;
                       is_italic=true;
                    break;
            }
            if (!any_styles_name.Contains(s_name))
            {
                s_name = "";
            }
                
           
            return s_name;

        }


      /// <summary>
      /// Looks the file up in the machine font key, falling back to an alternative key path. The
      /// user key is searched only when the machine lookup finds no match, and isLocalFont becomes
      /// true once that search has run, matched or not. A missing key throws, and the catch returns
      /// an empty string, which GetFontStyleName treats as Regular.
      /// </summary>
      static  string GetFontFileNameByRegistryKey(string font_path,out bool isLocalFont)
        {

            isLocalFont = false;
            RegistryKey fontsKey = null;
            RegistryKey userFontsKey = null;
            string fileName = string.Empty;
            try
            {
                fontsKey = Registry.LocalMachine.OpenSubKey(GlobalVars.REG_FONT, false);
                if (fontsKey == null)
                {
                    fontsKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Fonts", false);
                    if (fontsKey == null)
                        throw new Exception("Can't find font registry database.");
                }

                if (!ProcessRegistryValues(fontsKey,font_path,out fileName))
                {
                    userFontsKey = Registry.CurrentUser.OpenSubKey(GlobalVars.REG_FONT, false);
                    if (userFontsKey == null)
                    {
                        userFontsKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Fonts", false);
                        if (userFontsKey == null)
                            throw new Exception("Can't find font registry database.");
                    }

                    // The result of this second search is not checked, and fileName stays empty
                    // when no user value matches.
                    ProcessRegistryValues(userFontsKey, font_path, out fileName);
                    isLocalFont = true;
                   
                }

            }
            catch (Exception e)
            {
                Console.Write(e.Message);
                fileName = string.Empty;
            }
            finally
            {
                // Both keys are closed here whether the lookup succeeded or threw.
                if (fontsKey != null)
                {
                    fontsKey.Close();
                    fontsKey.Dispose();
                }

                if (userFontsKey != null)
                {
                    userFontsKey.Close();
                    userFontsKey.Dispose();
                }
            }
            return fileName;

        }

      /// <summary>
      /// String extension that removes suffixToRemove once from the end of input when input ends
      /// with it under comparisonType. A null suffix returns input unchanged. Example: Arial
      /// (TrueType) with suffix (TrueType) gives Arial with a trailing space.
      /// </summary>
      public  static string TrimEnd(this string input, string suffixToRemove, StringComparison comparisonType = StringComparison.CurrentCulture)
      {
          if (suffixToRemove != null && input.EndsWith(suffixToRemove, comparisonType))
          {
              return input.Substring(0, input.Length - suffixToRemove.Length);
          }
          return input;
      }


        /// <summary>
        /// Compares each registry value with the file's bare name, ignoring case, and returns the
        /// first matching value name with its (TrueType) suffix and one trailing space removed,
        /// e.g. Arial Bold (TrueType) becomes Arial Bold. Returns false when the file does not
        /// exist or no value matches.
        /// </summary>
        static private bool ProcessRegistryValues(RegistryKey Key, string font_path,out string font_name)
        {
            font_name = "";
            bool result = false;
   

            if (System.IO.File.Exists(font_path))
            {
               

                string fontFileName = System.IO.Path.GetFileName(font_path);
                string[] names = Key.GetValueNames();
                if (names != null && names.Length > 0)
                {
  
                    foreach (string valueName in names)
                    {
                        if (string.Compare((string)Key.GetValue(valueName), fontFileName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            
                           // TrimEnd(" ") binds to the string extension above, since no instance
                           // TrimEnd takes a string argument, so only one space is removed.
                           font_name =valueName.TrimEnd("(TrueType)").TrimEnd(" ");
                            result = true;
                            break;
                        }
                    }

                }
            }
            return result;
        }

    }
}
