/*
 * Supplies the property-grid drop-down and the text conversion for the Modbus read and write
 * function enum properties. Display strings come from a resource set named after the property
 * type. Their keys are "t_r_" or "t_w_" plus the enum member name, and the prefix depends on
 * whether the property is function_read or function_write. GetStandardValuesSupported must run
 * first, because it captures the enum type and resource base name that every other method uses.
 * The read and write lists are built once per converter instance and then cached. ConvertTo turns
 * an enum value into its display text, and ConvertFrom reverses it by searching the resource set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace sysComponents
{
    public class SysGatewayModbuFunctionExpandableConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Enum type of the edited property, captured in GetStandardValuesSupported; it stays null
        /// until that call.
        /// </summary>
        private Type m_type;
        /// <summary>
        /// Resource base name: for namespace X and type F it becomes "X.Resources.F".
        /// </summary>
        private String res_string;

        /// <summary>
        /// Maps display text to enum value for function_read, built lazily. It is sorted by text,
        /// so the drop-down lists entries alphabetically by their localized name.
        /// </summary>
        private SortedDictionary<String, object> m_table_read;
        /// <summary>
        /// Same mapping for function_write, filled from the "t_w_" resources.
        /// </summary>
        private SortedDictionary<String, object> m_table_write;

        /// <summary>
        /// Returns false so the grid shows no child properties, even though the base class is
        /// expandable.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Besides enabling the drop-down, this records the property type and resource name that
        /// all later conversions use.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            m_type = context.PropertyDescriptor.PropertyType;

            res_string = m_type.Namespace + ".Resources."+ m_type.Name;

            return true;
        }


        /// <summary>
        /// Builds once, then returns, the enum values that have a resource entry under the current
        /// property's prefix.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context.PropertyDescriptor.Name == "function_read")
            {
                if (m_table_read == null)
                {
                    Array values = Enum.GetValues(m_type);
                    
                    m_table_read = new SortedDictionary<String, object>();

                    ResourceManager resMan = new ResourceManager(res_string, System.Reflection.Assembly.GetAssembly(m_type));
                    foreach (object src_value in values)
                    {
                        String values_enum = src_value.ToString();

                        try
                        {
                            // GetString gives null when no resource exists for the key, so that
                            // enum member is left out of the list.
                            String stringa = resMan.GetString("t_r_" + values_enum.ToString());
                            if (stringa != null)
                            {
                                // Add throws when the display text is already present, and the
                                // empty catch then skips the later member. Two members sharing a
                                // text therefore appear once.
                                m_table_read.Add(stringa, src_value);
                                        
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Values come out in key order, which is sorted by display text rather than by
                // enum order.
                return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_table_read.Values);
            }
            else if (context.PropertyDescriptor.Name == "function_write")
            {
                if (m_table_write == null)
                {
                    Array values = Enum.GetValues(m_type);
                    
                    m_table_write = new SortedDictionary<String, object>();

                    ResourceManager resMan = new ResourceManager(res_string, System.Reflection.Assembly.GetAssembly(m_type));
                    foreach (object src_value in values)
                    {
                        String values_enum = src_value.ToString();

                        try
                        {
                            String stringa = resMan.GetString("t_w_" + values_enum.ToString());
                            if (stringa != null)
                            {
                                m_table_write.Add(stringa, src_value);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_table_write.Values);
            }
            else
            {
                // Any other property name reuses the read table.
                return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_table_read.Values);
            }
        }

        public override bool CanConvertTo(ITypeDescriptorContext context,
                                          Type destinationType)
        {
            return destinationType == m_type ||
                   base.CanConvertTo(context, destinationType);
        }

        public override Object ConvertTo(ITypeDescriptorContext context,
                                         CultureInfo culture,
                                         Object value,
                                         Type destinationType)
        {
            // A null value or null context yields String.Empty, whatever destinationType asks for.
            if (value != null && context != null)
            {
                // Only a value of exactly the captured enum type, converted to string, is looked
                // up; everything else goes to the base converter.
                if ((destinationType == typeof(String)) && ((value.GetType()) == m_type))
                {
                    String str_value = value.ToString();
                    ResourceManager resMan = new ResourceManager(res_string, System.Reflection.Assembly.GetAssembly(m_type));

                    try
                    {
                        if (context.PropertyDescriptor.Name == "function_read")
                        {
                            // For member Funct15 this looks up "t_r_Funct15". A missing key gives
                            // null, and that null is returned as is.
                            return resMan.GetString("t_r_" + str_value.ToString());
                        }
                        else if (context.PropertyDescriptor.Name == "function_write")
                        {
                            return resMan.GetString("t_w_" + str_value.ToString());
                        }
                    }
                    catch
                    {
                        return base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                // Also reached when the property name is neither function_read nor function_write.
                return base.ConvertTo(context, culture, value, destinationType);
            }
            else
            {
                return String.Empty;
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepting strings lets the grid send the selected or typed display text back through
            // ConvertFrom.
            return sourceType == typeof(String) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value != null)
            {
                if (value is String)
                {
                    try
                    {
                        // An empty string skips the search and falls through to the first enum
                        // value below.
                        if (value.ToString().Length > 0)
                        {
                            ResourceManager resMan = new ResourceManager(res_string, System.Reflection.Assembly.GetAssembly(m_type));
                            // Scans every entry of the resource set for the given culture, also
                            // searching parent cultures, to find the one whose text matches.
                            System.Collections.IDictionaryEnumerator myenumerator = resMan.GetResourceSet(culture, true, true).GetEnumerator();

                            while (myenumerator.MoveNext())
                            {
                                if ((myenumerator.Value.GetType()) == typeof(String))
                                {
                                    String tmp = myenumerator.Value.ToString();
                                    String resource_key = myenumerator.Key.ToString();
                                    // This is a case-sensitive match on the text. If the matching
                                    // key has the other prefix, the checks below ignore it and the
                                    // scan goes on.
                                    if (string.Compare(tmp, value.ToString()) == 0)
                                    {
                                        if (context.PropertyDescriptor.Name == "function_read")
                                        {
                                            if (resource_key.StartsWith("t_r_"))
                                            {
                                                // Drops the four-character prefix, so "t_w_Funct15"
                                                // becomes "Funct15", which Enum.Parse maps back to
                                                // the member.
                                                value = resource_key.Substring(4);
                                                return Enum.Parse(m_type, value.ToString());
                                            }
                                        }
                                        else if (context.PropertyDescriptor.Name == "function_write")
                                        {
                                            if (resource_key.StartsWith("t_w_"))
                                            {
                                                value = resource_key.Substring(4);
                                                return Enum.Parse(m_type, value.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // No match, or empty input, returns the first element of Enum.GetValues
                        // instead of failing.
                        return Enum.GetValues(m_type).GetValue(0);
                    }
                    catch
                    {
                        // Any failure during lookup or parsing surfaces as an ArgumentException
                        // naming the text and the enum type.
                        throw new ArgumentException("Can not convert '" + (String)value + "' to type " + m_type.Name);
                    }
                }

                return base.ConvertFrom(context, culture, value);
            }
            else
            {
                // A null value gives String.Empty instead of an enum value.
                return String.Empty;
            }
        }
    }
}
