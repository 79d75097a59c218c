using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace sysComponents
{
    public class UIGatewayModbusConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Filled only by GetStandardValuesSupported and kept between calls, so GetStandardValues
        /// and ConvertFrom see the list from the last successful lookup, or null if none has run
        /// yet.
        /// </summary>
        private List<object> m_list;

        // prevent the gridview to expand the type
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning false stops the grid from showing sub-properties even though the base
            // class is ExpandableObjectConverter.
            return false;
        }

        // to be able to display the StandardValueCollection
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Only the direct base type is compared, so a class deriving one level further falls
            // through every branch and m_list is left unchanged.
            if (context.Instance.GetType().BaseType == typeof(SysGenericObj))
            {
                object l_parentComp = context.Instance;

                FieldInfo searchObjByTypeField = l_parentComp.GetType().BaseType.GetField("searchObjByType");

                if (searchObjByTypeField != null)
                {
                    d_searchObjByType searchObjByType = (d_searchObjByType)searchObjByTypeField.GetValue(l_parentComp);

                    if (searchObjByType != null)
                    {
                        m_list = searchObjByType(typeof(SysGatewayModbus), true);
                    }
                }
            }
            else if (context.Instance.GetType().BaseType == typeof(GenericComponent))
            {
                object l_parentComp = context.Instance;

                FieldInfo searchObjByTypeField = l_parentComp.GetType().BaseType.GetField("searchObjByType");

                if (searchObjByTypeField != null)
                {
                    d_searchObjByType searchObjByType = (d_searchObjByType)searchObjByTypeField.GetValue(l_parentComp);

                    if (searchObjByType != null)
                    {
                        m_list = searchObjByType(typeof(SysGatewayModbus), true);
                    }
                    else
                    {
                        //La lista degli oggetti viene letta dalla bag del componente padre
                        PropertyInfo p_info = l_parentComp.GetType().GetProperty("parent");

                        if (p_info != null)
                        {
                            object p_value = p_info.GetValue(l_parentComp, null);

                            if (p_value != null)
                            {
                                // The field found on the instance's base type is read from the
                                // parent, so the parent must also be an instance of the type that
                                // declares searchObjByType.
                                searchObjByType = (d_searchObjByType)searchObjByTypeField.GetValue(p_value);
                            }

                            if (searchObjByType != null)
                            {
                                m_list = searchObjByType(typeof(SysGatewayModbus), true);
                            }
                        }
                    }
                }
            }
            else if (context.Instance.GetType().BaseType == typeof(GlobalizedObject) || context.Instance.GetType().BaseType == typeof(CollectibleObject))
            {
                object l_parentComp = context.Instance;
                PropertyInfo p_info = l_parentComp.GetType().GetProperty("parent");

                if (p_info != null)
                {
                    object p_value = p_info.GetValue(l_parentComp, null);
                    if (p_value != null)
                    {
                        //Le funzioni da invocare sono relative ai componenti in ordine di proprieta`
                        FieldInfo searchObjByTypeField = p_value.GetType().BaseType.GetField("searchObjByType");

                        if (searchObjByTypeField != null)
                        {
                            d_searchObjByType searchObjByType = (d_searchObjByType)searchObjByTypeField.GetValue(p_value);
                            if (searchObjByType != null)
                            {
                                m_list = searchObjByType(typeof(SysGatewayModbus), true);
                            }
                        }
                    }
                }
            }
            // The drop-down is always offered, even when no lookup delegate was found.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(m_list);
        }

        // to convert to a string, case source is the actual property
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // if the destination is the string type make the conversion
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // destination type is string: the value is converted in string 
            if (value != null && destinationType == typeof(string) && value.GetType() == typeof(SysGatewayModbus))
            {
                // The type check is exact, so a subclass of SysGatewayModbus is converted by the
                // base converter instead of by name.
                return ((SysGatewayModbus)value).name;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        // to convert string in object, case src a string
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // if source type is string then make the conversion
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // if the value is a string
            if (value is string)
            {
                try
                {
                    //Se c'e` del testo, cerco l'oggetto a cui corrisponde
                    // if there is some text search an object corresponding in the m_list. 
                    if (value.ToString().Length > 0)
                    {
                        // If m_list is still null, or holds an object that is not a
                        // SysGatewayModbus, the loop throws and the catch turns that into an
                        // ArgumentException.
                        foreach (object obj2 in m_list)
                        {
                            // Names compare case-sensitively, and with duplicate names the first
                            // gateway in list order wins.
                            if (((SysGatewayModbus)obj2).name == value.ToString())
                            {
                                return obj2;
                            }
                        }
                    }
                    //Caso in cui la stringa e` vuota - reset valore
                    else
                    {
                        // An empty string clears the property.
                        return null;
                    }
                }
                catch
                {
                    //Passa la stringa sbagliata all'eccezione, che propaga l'errore nel controllo relativo
                    // we pass the wrong string to the exception: it spreads this error in the aimed control
                    throw new System.ArgumentException("Can not convert '" + (string)value);
                }
            }
            // A name that matches no gateway also ends up here, outside the try, so that error is
            // not rewrapped as an ArgumentException.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
