using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
namespace CustomFontDialog
{
  /// <summary>
  /// One family in the list with its styles. The parameterless constructor leaves Family, Style and
  /// Status unset, so Style stays null until assigned.
  /// </summary>
  public  class CustomFontFamily
    {
      FontFamily _family;
      public FontFamily Family
      {
          get { return _family; }
          set { _family = value; }
      }

      List<CustomFontStyle> _style; 
      public List<CustomFontStyle> Style
      {
          get { return _style; }
          set { _style = value; }
      }

     // The collection the family was read from: under mono a collected collection frees its
     // families' fonts, and drawing with them then crashes.
     internal PrivateFontCollection Collection;

     FontStatus _status;

     public FontStatus Status
     {
         get { return _status; }
         set { _status = value; }
     }
      

      public CustomFontFamily() 

      {
        
      }

      public CustomFontFamily(FontFamily f, List<CustomFontStyle> f_style)
          : this()
      {
          this._family = f;
          this._style = f_style;
      }

      
    }
}
