/*
 * Three property-grid type converters turn domain objects into names for a drop-down list and turn
 * a chosen name back into the object. The first two build their list in
 * GetStandardValuesSupported. They reach a search delegate stored in a field called
 * searchObjByType, either on the edited instance or on its parent, and ask it for gateway objects.
 * GetStandardValues and ConvertFrom then read that cached m_list, so the list is only current once
 * GetStandardValuesSupported has run for the same converter instance. The third converter maps
 * smart-home elements to names through m_list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using commComponents;
using Utils;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Net.Sockets;
using Zenbeto.Model;
using Zenbeto.Model.Net48;


namespace sysComponents
{
    /// <summary>
    /// Offers the hubs of a smart-home gateway as standard values and converts between a hub and
    /// its name.
    /// </summary>
    public class UIGatewayGWConverter : System.ComponentModel.ExpandableObjectConverter
    {
        /// <summary>
        /// Cache filled by GetStandardValuesSupported and read by GetStandardValues and
        /// ConvertFrom. When a lookup finds no gateway, it keeps the list from an earlier call, or
        /// null if there was none.
        /// </summary>
        private List<object> m_list;
        /// <summary>
        /// Returning false stops the grid from expanding the value into child properties, even
        /// though the base class is ExpandableObjectConverter.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Always returns true, so the grid shows a drop-down. Building m_list is a side effect of
        /// this call. GetStandardValuesExclusive is not overridden and stays false, so typed text
        /// still goes through ConvertFrom.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // The test is on the exact direct base type. A class that derives from SysGenericObj
            // through an intermediate class matches none of these branches and leaves m_list
            // unchanged.
            if (context.Instance.GetType().BaseType == typeof(SysGenericObj))
            {
                Object obj = context.Instance;
                FieldInfo fi = obj.GetType().BaseType.GetField("searchObjByType");
                if (fi != null)
                {
                    d_searchObjByType dfs = (d_searchObjByType)fi.GetValue(obj);
                    if (dfs != null)
                    {
                        // The true argument is passed on to the delegate unchanged. Only the first
                        // gateway returned is used, and hubs from any further gateways are
                        // ignored.
                        var lstGateways = dfs(typeof(SysGWSmartHome), true);
                        if (lstGateways != null)
                        {
                            if (lstGateways.Count > 0)
                            {
                                SysGWSmartHome gwMyHome = (SysGWSmartHome)lstGateways[0];
                                m_list = gwMyHome.hubs.Values.Cast<object>().ToList();
                            }
                        }
                    }
                }
            }
            
            else if (context.Instance.GetType().BaseType == typeof(GenericComponent))
            {
                // Same lookup as the SysGenericObj branch. It adds a fallback to the parent when
                // the instance's own delegate is null.
                Object obj = context.Instance;
                FieldInfo fi = obj.GetType().BaseType.GetField("searchObjByType");
                if (fi != null)
                {
                    d_searchObjByType dfs = (d_searchObjByType)fi.GetValue(obj);
                    if (dfs != null)
                    {
                        var lstGateways = dfs(typeof(SysGWSmartHome), true);
                        if (lstGateways != null)
                        {
                            if (lstGateways.Count > 0)
                            {
                                SysGWSmartHome gwMyHome = (SysGWSmartHome)lstGateways[0];
                                m_list = gwMyHome.hubs.Values.Cast<object>().ToList();
                            }
                        }
                    }
                    else
                    {
                        // The FieldInfo taken from the instance's base type is read on the parent.
                        // This means the parent must be an instance of the type that declares
                        // searchObjByType, or GetValue throws.
                        PropertyInfo piPar = obj.GetType().GetProperty("parent");
                        if (piPar != null)
                        {
                            Object parObj = piPar.GetValue(obj, null);
                            if (parObj != null)
                            {
                                dfs = (d_searchObjByType)fi.GetValue(parObj);
                            }
                            if (dfs != null)
                            {
                                var lstGateways = dfs(typeof(SysGWSmartHome), true);
                                if (lstGateways != null)
                                {
                                    if (lstGateways.Count > 0)
                                    {
                                        SysGWSmartHome gwMyHome = (SysGWSmartHome)lstGateways[0];
                                        m_list = gwMyHome.hubs.Values.Cast<object>().ToList();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (context.Instance.GetType().BaseType == typeof(commComponents.GlobalizedPropertyGrid.GlobalizedObject) || context.Instance.GetType().BaseType == typeof(commComponents.GlobalizedPropertyGrid.CollectibleObject))
            {
                // These grid wrapper objects carry no delegate of their own. The field is
                // therefore looked up only on the parent's base type.
                Object obj = context.Instance;
                PropertyInfo piPar = obj.GetType().GetProperty("parent");
                if (piPar != null)
                {
                    Object parObj = piPar.GetValue(obj, null);
                    if (parObj != null)
                    {
                        FieldInfo fi = parObj.GetType().BaseType.GetField("searchObjByType");
                        if (fi != null)
                        {
                            d_searchObjByType dfs = (d_searchObjByType)fi.GetValue(parObj);
                            if (dfs != null)
                            {
                                var lstGateways = dfs(typeof(SysGWSmartHome), true);
                                if (lstGateways != null)
                                {
                                    if (lstGateways.Count > 0)
                                    {
                                        SysGWSmartHome gwMyHome = (SysGWSmartHome)lstGateways[0];
                                        m_list = gwMyHome.hubs.Values.Cast<object>().ToList();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns true even when no gateway or delegate was found. In that case the drop-down
            // shows the earlier list, or the null list.
            return true;
        }

        /// <summary>
        /// Wraps the cached list as it stands and does no lookup of its own.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        /// <summary>
        /// Only an object whose runtime type is exactly SysGWSmartHomeHub is shown by its name.
        /// Anything else, subclasses included, goes to the base converter, which falls back to
        /// ToString for strings.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context,
           CultureInfo culture, object value, Type destinationType)
        {
            if (value != null && destinationType == typeof(string))
            {
                if (value.GetType() == typeof(SysGWSmartHomeHub))
                    return ((SysGWSmartHomeHub)value).name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An empty string clears the value to null. Otherwise the first hub whose name matches
        /// exactly, case-sensitive, is returned, so of two hubs sharing a name only the first in
        /// m_list can be selected.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (value.ToString().Length == 0)
                        return null;
                    else
                    {
                        foreach (object obj in m_list)
                        {
                            if (((SysGWSmartHomeHub)obj).name == value.ToString())
                            {
                                return obj;
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure inside the try becomes an ArgumentException. That includes a
                    // null m_list, met in the foreach, and an item that is not a
                    // SysGWSmartHomeHub, met in the cast.
                    throw new ArgumentException("Can not convert '" + (string)value);
                }

            }

            // Also reached when no hub name matches. The base converter then cannot convert the
            // string and throws NotSupportedException.
            return base.ConvertFrom(context, culture, value);
        }
    }
    /// <summary>
    /// Same pattern as the hub converter, but the list holds MQTT client gateways themselves rather
    /// than hubs taken from a gateway.
    /// </summary>
    public class UIGatewayMQTTConverter : System.ComponentModel.ExpandableObjectConverter
    {
        /// <summary>
        /// Holds the delegate's returned list directly, so a null result from the search sets
        /// m_list to null.
        /// </summary>
        private List<object> m_list;
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Branch order and exact base-type matching follow the hub converter. No count check
            // is needed because the whole search result is kept.
            if (context.Instance.GetType().BaseType == typeof(SysGenericObj))
            {
                Object obj = context.Instance;
                FieldInfo fi = obj.GetType().BaseType.GetField("searchObjByType");
                if (fi != null)
                {
                    d_searchObjByType dfs = (d_searchObjByType)fi.GetValue(obj);
                    if (dfs != null)
                        m_list = dfs(typeof(SysGatewayMQTTClient), true);
                }

            }
            
            else if (context.Instance.GetType().BaseType == typeof(GenericComponent))
            {
                Object obj = context.Instance;
                FieldInfo fi = obj.GetType().BaseType.GetField("searchObjByType");
                if (fi != null)
                {
                    d_searchObjByType dfs = (d_searchObjByType)fi.GetValue(obj);
                    if (dfs != null)
                        m_list = dfs(typeof(SysGatewayMQTTClient), true);
                    else
                    {
                        // Falls back to the parent only when the instance's own delegate is null.
                        // It uses the FieldInfo from the instance's base type, so the parent must
                        // be of the declaring type.
                        PropertyInfo piPar = obj.GetType().GetProperty("parent");
                        if (piPar != null)
                        {
                            Object parObj = piPar.GetValue(obj, null);
                            if (parObj != null)
                            {
                                dfs = (d_searchObjByType)fi.GetValue(parObj);
                            }
                            if (dfs != null)
                                m_list = dfs(typeof(SysGatewayMQTTClient), true);
                        }
                    }
                }
            }
            else if (context.Instance.GetType().BaseType == typeof(commComponents.GlobalizedPropertyGrid.GlobalizedObject) || context.Instance.GetType().BaseType == typeof(commComponents.GlobalizedPropertyGrid.CollectibleObject))
            {
                // For globalized grid objects, the delegate field is looked up on the parent's
                // base type only.
                Object obj = context.Instance;
                PropertyInfo piPar = obj.GetType().GetProperty("parent");
                if (piPar != null)
                {
                    Object parObj = piPar.GetValue(obj, null);
                    if (parObj != null)
                    {
                        FieldInfo fi = parObj.GetType().BaseType.GetField("searchObjByType");
                        if (fi != null)
                        {
                            d_searchObjByType dfs = (d_searchObjByType)fi.GetValue(parObj);
                            if (dfs != null)
                                m_list = dfs(typeof(SysGatewayMQTTClient), true);
                        }
                    }
                }
            }
            // Returns true whether or not a list was found.
            return true;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context,
           CultureInfo culture, object value, Type destinationType)
        {
            if (value != null && destinationType == typeof(string))
            {
                // Exact type match. Other types, subclasses of SysGatewayMQTTClient included, are
                // converted by the base converter.
                if (value.GetType() == typeof(SysGatewayMQTTClient))
                    return ((SysGatewayMQTTClient)value).name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An empty string gives null. Otherwise the first client with an exactly equal name is
        /// returned, and with no match the base converter throws NotSupportedException.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (value.ToString().Length == 0)
                        return null;
                    else
                    {
                        foreach (object obj in m_list)
                        {
                            // The cast runs on every item visited, so a non-client item in the
                            // list ends the loop with the ArgumentException below.
                            if (((SysGatewayMQTTClient)obj).name == value.ToString())
                            {
                                return obj;
                            }
                        }
                    }
                }
                catch
                {
                    throw new ArgumentException("Can not convert '" + (string)value);
                }

            }

            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Shows lights, thermostats, shutters and analog elements by the name of the matching entry in
    /// m_list, and turns names back into entries.
    /// </summary>
    public class UIGWSmartHomeObjectConvert : System.ComponentModel.ExpandableObjectConverter
    {
        /// <summary>
        /// Read by ConvertTo, ConvertFrom and GetStandardValues.
        /// </summary>
        private List<object> m_list;
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Always false, so no drop-down is offered. The property lookup's result does not change
        /// the return value.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            PropertyInfo piHub = context.Instance.GetType().GetProperty("GWSmartHomeHub");
            return false;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        /// <summary>
        /// The returned name comes from the entry in m_list that shares the value's
        /// selected_device, not from the value itself. For example, a light with selected_device
        /// "d1" shows the name of the first list light whose selected_device is "d1".
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context,
           CultureInfo culture, object value, Type destinationType)
        {
            // With a null or empty list, or a value of none of the four types, the result is null
            // and the base converter is not called.
            if (m_list != null && m_list.Count > 0)
            {
                if (value != null && destinationType == typeof(string))
                {
                    if (value is SysGWSmartHomeLight)
                    {
                        SysGWSmartHomeLight light = value as SysGWSmartHomeLight;
                        string selectedLightID = light.selected_device;
                        // The lambda casts each item it visits to the value's type. Items before
                        // the match must therefore all be of that type, or an InvalidCastException
                        // escapes. No match gives null through the ?. operator.
                        return ((SysGWSmartHomeLight)m_list.FirstOrDefault(item => ((SysGWSmartHomeLight)item).selected_device == selectedLightID))?.name;

                    }
                    if (value is SysGWSmartHomeThermostat)
                    {
                        SysGWSmartHomeThermostat thermostat = value as SysGWSmartHomeThermostat;
                        string selectedThermostatID = thermostat.selected_device;

                        return ((SysGWSmartHomeThermostat)m_list.FirstOrDefault(item => ((SysGWSmartHomeThermostat)item).selected_device == selectedThermostatID))?.name;

                    }
                    if (value is SysGWSmartHomeShutter)
                    {
                        SysGWSmartHomeShutter shutter = value as SysGWSmartHomeShutter;
                        string selectedShutterID = shutter.selected_device;

                        return ((SysGWSmartHomeShutter)m_list.FirstOrDefault(item => ((SysGWSmartHomeShutter)item).selected_device == selectedShutterID))?.name;
                    }
                    else if (value is SysGWSmartHomeAnalog)
                    {
                        SysGWSmartHomeAnalog selectedAnalog = value as SysGWSmartHomeAnalog;
                        string selectedAnalogID = selectedAnalog.selected_device;

                        // Analog entries also need equal reported_property. Two analog entries on
                        // device "d1" that report different properties therefore map to different
                        // names.
                        return ((SysGWSmartHomeAnalog)m_list.FirstOrDefault(item => ((SysGWSmartHomeAnalog)item).selected_device == selectedAnalogID 
                                                            && ((SysGWSmartHomeAnalog)item).reported_property == selectedAnalog.reported_property))?.name;

                    }

                }
            }
            // Null is returned for every case not handled above, including a non-string
            // destinationType.
            return null;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An empty string gives null. Otherwise the first element in m_list whose name matches
        /// exactly is returned, and with no match the base converter is called.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (((string)value).Length == 0)
                        return null;
                    else
                    {
                        // The foreach casts every item to SysGWSmartHomeElement, so a non-element
                        // item, or a null m_list, ends up in the catch below.
                        foreach (SysGWSmartHomeElement obj in m_list)
                        {
                            if (obj.name == value.ToString())
                            {
                                return obj;
                            }
                        }
                    }
                }
                catch
                {
                    // Replaces any exception raised during the search with an ArgumentException
                    // that includes the string being converted.
                    throw new ArgumentException("Can not convert '" + (string)value);
                }

            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
