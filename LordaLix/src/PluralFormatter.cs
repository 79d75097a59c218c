/*
 * Formats "P:word-for-many:word-for-one" by writing the number followed by a word: "P:files:file"
 * gives "1 file" for 1 and "5 files" for 5. A missing segment leaves the word empty. Other formats
 * go to IFormattable with the current culture, then to ToString, and null becomes empty.
 */
using System;

namespace LordaLix
{
  public class PluralFormatter : ICustomFormatter, IFormatProvider
  {
    public string Format(string format, object arg, IFormatProvider formatProvider)
    {
      if (arg != null && format != null)
      {
        string[] strArray = format.Split(':');
        if (strArray[0] == "P")
        {
          // The argument's text is compared with "1", so 1.0 or "01" choose the first word, not
          // the second.
          int num = arg.ToString() == "1" ? 2 : 1;
          return string.Format("{0} {1}", arg, strArray.Length <= num ? "" : strArray[num]);
        }
      }
      IFormattable formattable = arg as IFormattable;
      if (formattable != null)
        return formattable.ToString(format, System.Globalization.CultureInfo.CurrentCulture);
      return arg != null ? arg.ToString() : string.Empty;
    }

    public object GetFormat(Type formatType)
    {
      // Returning itself only for ICustomFormatter is what makes string.Format route each
      // placeholder through Format.
      return !(formatType == typeof (ICustomFormatter)) ? (object) null : this;
    }
  }
}
