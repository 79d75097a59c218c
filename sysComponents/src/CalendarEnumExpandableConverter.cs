/*
 * Turns calendar event enum values into localized display names for a property grid, and offers
 * only the values that fit the owning sun-times object's calendar settings.
 * GetStandardValuesSupported stores the property's enum type and a resource base name in fields.
 * GetStandardValues, ConvertTo and ConvertFrom all read those fields, so they need it to have run
 * first. Display names come from resource keys made of "t_" plus the enum member name. ConvertTo
 * looks a key up, and ConvertFrom goes the other way by scanning the resource set for a matching
 * text.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Globalization;


namespace sysComponents
{
    public class CalendarEnumExpandableConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Set by GetStandardValuesSupported and reused by every other conversion method; until
        /// then it is null.
        /// </summary>
        Type m_type;
        /// <summary>
        /// Resource base name derived from the enum type; see GetStandardValuesSupported.
        /// </summary>
        string res_string;
        /// <summary>
        /// Display name to enum value, rebuilt on each GetStandardValues call.
        /// </summary>
        SortedDictionary<string, object> m_table;

        /// <summary>
        /// Returning false hides nested properties, even though the base class is an expandable
        /// converter.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // For an enum type X in namespace N this yields "N.Resources.X", looked up in the
            // assembly that defines X.
            m_type = context.PropertyDescriptor.PropertyType;
            res_string = m_type.Namespace + @".Resources." + m_type.Name;
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Get enumeration names from current Locale
            // The list is rebuilt on every call, since the parent's calendar settings may differ.
            m_table = null;
            // Always true here because the table was just cleared.
            if (m_table == null)
            {
                Array values = Enum.GetValues(m_type);
                m_table = new SortedDictionary<string, object>();
                // The edited instance must be a SysCalendarAction with a parent set, otherwise the
                // cast or the field reads below throw.
                SysSunTimes parent = ((SysCalendarAction)context.Instance)._parent;

                ResourceManager m_manager = new ResourceManager(res_string, Assembly.GetAssembly(m_type));
                foreach (object value in values)
                {
                    // The following filters some values from the enumeration
                    string strResValue = value.ToString();
                    try
                    {
                        // A missing key returns null, so that member is simply not offered.
                        string strTemp = m_manager.GetString(@"t_" + strResValue);
                        if (strTemp != null)
                        {
                            // Values below 100 belong to the Catholic calendar and values from 100
                            // up to the Muslim one. With cal_type Muslim, a member worth 5 is
                            // dropped and one worth 100 is kept. If enable_rel_cal is false,
                            // nothing is added and the list is empty. Two members with the same
                            // display text make Add throw; the catch skips the second one.
                            if (parent.enable_rel_cal && parent.cal_type == SysRelCalendarType.Catholic && (int)value < 100)
                                m_table.Add(strTemp, value);
                            else if (parent.enable_rel_cal && parent.cal_type == SysRelCalendarType.Muslim && (int)value >= 100)
                                m_table.Add(strTemp, value);
                        }
                    }
                    catch { }   // An exception is occurred if the string is not in the resource ; just skip to the next value.
                }
            }


            // Because the keys sort the dictionary, values come out in alphabetical order of their
            // localized names.
            return new StandardValuesCollection(m_table.Values);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == m_type)
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object res;
            // Only enum-to-string uses the resources; every other pair goes to the base converter.
            if (destinationType == typeof(string) && value.GetType() == m_type)
            {
                string strValue = value.ToString();
                ResourceManager m_manager = new ResourceManager(res_string, Assembly.GetAssembly(m_type));
                try
                {
                    // A missing key gives a null result here; the base conversion is used only
                    // when the lookup throws.
                    res = m_manager.GetString(@"t_" + strValue.ToString());
                }
                catch
                {
                    res = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            return res;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {

            // Allow string <-> enum conversions
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is String)
            {
                try
                {
                    if (value.ToString().Length > 0)
                    {
                        ResourceManager m_manager = new ResourceManager(res_string, Assembly.GetAssembly(m_type));
                        // Loads the set for the given culture, falling back to parent cultures.
                        ResourceSet rs = m_manager.GetResourceSet(culture, true, true);
                        IDictionaryEnumerator en = rs.GetEnumerator();
                        while (en.MoveNext())
                        {
                            if (en.Value.GetType() == typeof(string))
                            {
                                // Case-sensitive comparison against the localized text, so the
                                // typed text must match the resource exactly.
                                if (string.Compare(en.Value.ToString(), value.ToString()) == 0)
                                {
                                    // Stripping two characters removes the "t_" prefix, e.g. key
                                    // "t_Imsak" gives "Imsak" for Enum.Parse.
                                    value = en.Key.ToString().Substring(2);
                                    return (Enum.Parse(m_type, value.ToString()));
                                }
                            }
                        }
                    }
                    // An empty string or an unmatched text yields the member with the lowest
                    // underlying value.
                    return Enum.GetValues(m_type).GetValue(0);
                }
                catch
                {
                    // Any failure, including a parse error, is reported as an ArgumentException
                    // naming the input and the enum type.
                    throw (new ArgumentException("Can not convert '" + (string)value + "' to type " + m_type.Name));
                }
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }

    }
}
