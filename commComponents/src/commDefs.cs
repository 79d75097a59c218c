/*
 * Supplies a property-grid converter that shows a list of pin entries from commonDefs.GetPins as a
 * drop-down and maps between a pin and its Desc text. GetStandardValuesSupported fills m_list,
 * which GetStandardValues and ConvertFrom then read, so that call must come first. ConvertTo turns
 * a pin into its Desc. ConvertFrom looks up the first pin whose Desc equals the given text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;

namespace commComponents
{
    /// <summary>
    /// Immutable pair of a numeric key and the text shown for it in the drop-down.
    /// </summary>
    public class pin
    {
        public pin(int key, string desc)
        {
            Key = key; Desc = desc;
        }
        public int Key { get; }
        public string Desc { get; }
    }

    public class MyPinConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Filled on each GetStandardValuesSupported call and null until then.
        /// </summary>
        List<pin> m_list;
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning false means the grid shows no expandable sub-properties, even though the
            // base converter is ExpandableObjectConverter.
            return false;
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Reloads the list on every query, so the drop-down reflects what GetPins returns at
            // that moment.
            m_list = commonDefs.GetPins();
            return true;
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(m_list);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context,
                     System.Globalization.CultureInfo culture, object value,
                     Type destinationType)
        {
            if (value != null)
              if (destinationType == typeof(string))
                if (value.GetType() == typeof(pin))
                {
                    return ((pin)value).Desc;
                }
          return base.ConvertTo(context, culture, value,
          destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
          if (sourceType == typeof(string))
            return true;
          return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
          if (value is string)
          {
            try
            {
                    // An empty string maps to null, meaning no pin is selected.
                    if (value.ToString().Length > 0)
                    {
                        foreach (pin p in m_list)
                        {
                            // Matching is an exact, case-sensitive comparison; with duplicate Desc
                            // values the first pin in the list wins. Text that matches no pin
                            // falls through to the base ConvertFrom.
                            if (p.Desc == value.ToString())
                            {
                                return p;
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }
            }
            catch
            {
              // Any exception raised during the lookup is replaced with an ArgumentException.
              throw new ArgumentException(
              "Can not convert '" + value);
            }
          }
          return base.ConvertFrom(context,culture, value);
        }
    }
}
