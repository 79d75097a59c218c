using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using commComponents;

namespace sysComponents
{
    /// <summary>
    /// This class is mandatory for allowing resources to show different in GUI that save
    /// </summary>
    public class ValuesTypeConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Cached choices for the property last looked up. ConvertFrom relies on
        /// GetStandardValuesSupported or GetStandardValues having filled it first.
        /// </summary>
        List<ValuesParameter> m_list;
        /// <summary>
        /// Set that the converter support sub item for a type
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // False despite the expandable base, so the grid shows no expand arrow for these
            // values.
            return false;
        }

        /// <summary>
        /// Set that converter support standard for this kind of element
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Reloads the list on every call, so the cache follows whichever property the grid is
            // asking about. The Cast throws if ObjectList holds anything other than
            // ValuesParameter.
            PropertyBag pbox = (PropertyBag)context.Instance;
            foreach (PropertySpec ps in pbox.Properties)
            {
                if (ps.Name == context.PropertyDescriptor.Name)
                {
                    m_list = ps.ObjectList.Cast<ValuesParameter>().ToList();
                    break;
                }
            }
            // Returns true even when no PropertySpec matched and the cache was left unchanged.
            return true;
        }

        /// <summary>
        /// Return the converter list - when the GetStandardValuesSupported return true
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Looks the list up only when GetStandardValuesSupported has not already filled the
            // cache.
            if (m_list == null)
            {
                PropertyBag pbox = (PropertyBag)context.Instance;
                foreach (PropertySpec ps in pbox.Properties)
                {
                    if (ps.Name == context.PropertyDescriptor.Name)
                    {
                        m_list = ps.ObjectList.Cast<ValuesParameter>().ToList();
                        break;
                    }
                }
            }


            return new TypeConverter.StandardValuesCollection(m_list);
        }

        /// <summary>
        /// Stop SHOW AND SAVE THE SAME VALUES - ALWAYS Do an KEY base return if Source type is ValuesParameter
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        /// <summary>
        /// Force the converter to save the good value, it's the key that is saved and the visible value that is extract from list
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Exact type test: subclasses of ValuesParameter fall through to the base conversion.
            // The display Value is returned, not the Key.
            if (value != null && destinationType == typeof(string) && value.GetType() == typeof(ValuesParameter))
            {
                return ((ValuesParameter)value).Value;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }


        /// <summary>
        /// Stop RESTORE THE SAME VALUES - ALWAYS Do an INVERSE KEY base return if Source type is ValuesParameter
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Force the converter to restore the value, it's the key 
        /// that is saved and then restore the value that is extract from list
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    // An empty string skips the lookup and goes to the base converter. The text is
                    // matched against Value.ToString(), and the first match wins, so entries with
                    // the same display text always resolve to the earliest one.
                    if ((value.ToString().Length > 0))
                    {
                        foreach (ValuesParameter v in m_list)
                        {
                            if (v.Value.ToString() != value.ToString())
                                continue;
                            return v;
                        }
                    }
                    return base.ConvertFrom(context, culture, value);
                }
                catch
                {
                    // Any failure here, including the base converter rejecting the text, surfaces
                    // as this ArgumentException.
                    throw new ArgumentException("Can not convert '" + (string)value);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
