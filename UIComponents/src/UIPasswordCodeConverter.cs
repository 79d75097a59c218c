/*
 * Lets a property grid pick a SysSecurityPassword by name from a drop-down list.
 * GetStandardValuesSupported locates the SysComp through the edited object's searchObjByType
 * delegate and keeps its password list in m_list. GetStandardValues offers that list, ConvertTo
 * shows a password as its name, and ConvertFrom maps a typed name back to the entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using sysComponents;
using System.Reflection;

namespace UIComponents
{
    public class UIPasswordCodeConverter : System.ComponentModel.ExpandableObjectConverter
    {
        /// <summary>
        /// Shared between calls: filled by GetStandardValuesSupported and read by GetStandardValues
        /// and ConvertFrom, which see an empty list until it has run.
        /// </summary>
        private List<SysSecurityPassword> m_list = new List<SysSecurityPassword>();

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // False keeps the value from expanding into sub-properties despite the base class.
            return false;
        }

        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Each branch does the same lookup. It reads the public field searchObjByType through
            // the instance's direct base type and calls it as d_searchObjByType for SysComp. It
            // then takes _security_passwords of the first result, holding the same list object. If
            // the field is missing or nothing is found, m_list keeps its previous content.
            if (context.Instance.GetType().IsSubclassOf(typeof(UIflashObj)))
            {
                object inst = context.Instance;
                FieldInfo fi = inst.GetType().BaseType.GetField("searchObjByType");
                if (fi != null)
                {
                    List<object> objs = ((commComponents.d_searchObjByType)fi.GetValue(inst))(typeof(SysComp), true);
                    if (objs != null && objs.Count > 0)
                    {
                        m_list = ((SysComp)objs[0])._security_passwords;
                    }

                }
            }
            else if (context.Instance.GetType().BaseType == typeof(SysGenericObj))
            {
                object inst = context.Instance;
                FieldInfo fi = inst.GetType().BaseType.GetField("searchObjByType");
                if (fi != null)
                {
                    List<object> objs = ((commComponents.d_searchObjByType)fi.GetValue(inst))(typeof(SysComp), true);
                    if (objs != null && objs.Count > 0)
                    {
                        m_list = ((SysComp)objs[0])._security_passwords;
                    }
                }
            }
            else
            {
                object inst = context.Instance;
                FieldInfo fi = inst.GetType().BaseType.GetField("searchObjByType");
                if (fi != null)
                {
                    List<object> objs = ((commComponents.d_searchObjByType)fi.GetValue(inst))(typeof(SysComp), true);
                    if (objs != null && objs.Count > 0)
                    {
                        m_list = ((SysComp)objs[0])._security_passwords;
                    }
                }
            }
            // True even when no SysComp was found.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(m_list);
        }


        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Matches the exact type only, so a subclass of SysSecurityPassword or a null value
            // goes to the base conversion.
            if (value != null && destinationType == typeof(string) && value.GetType() == typeof(SysSecurityPassword))
            {
                return ((SysSecurityPassword)value).name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            // An empty string returns null, clearing the selection. A non-empty name returns the
            // first entry with exactly that name, and a name with no match falls through to
            // base.ConvertFrom after the try block.
            if (value is string)
            {
                try
                {
                    string s = value.ToString();
                    if (s.Length > 0)
                    {
                        foreach (SysSecurityPassword l in m_list)
                        {
                            if (l.name == value.ToString())
                            {
                                return l;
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
                    // Any exception inside the lookup is replaced by an ArgumentException that
                    // quotes the value.
                    throw new ArgumentException("Can not convert '" + (string)value);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
