/*
 * Fills a property-grid drop-down with the analog channels of a smart-home gateway hub and
 * converts between those channels and their names. EnergyManagerProperty maps a property category
 * to the name of its gateway property. GetStandardValues first takes the hub list of the first
 * SysGWSmartHome object returned by a searchObjByType delegate. That delegate is read by
 * reflection from the edited object or from its parent, depending on the edited object's base
 * type. It then reads the X_GW_Hub property that pairs with the X_GW_Control being edited and
 * stores that hub's analog channels in m_list. ConvertFrom matches names against m_list, so it
 * relies on GetStandardValues having run first.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace sysComponents
{

    public class EnergyManagerGWControlConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// m_list is shared between GetStandardValues and ConvertFrom. It is null until a hub is
        /// first matched and keeps its previous contents whenever no hub matches.
        /// </summary>
        List<SysGWSmartHomeAnalog> m_list;

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning false hides child properties, so a channel appears only as its name in the
            // drop-down despite the expandable base class.
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )        {
            List<SysGWSmartHomeHub> hubList = new List<SysGWSmartHomeHub>();
            object instance = context.Instance;

            // Only the immediate base type is compared. A class further down the hierarchy matches
            // no branch, and hubList stays empty.
            if (instance.GetType().BaseType == typeof(SysGenericObj))
            {
                // GetField without binding flags finds only public fields, so searchObjByType must
                // be a public field on the base type holding a d_searchObjByType delegate.
                FieldInfo fi = instance.GetType().BaseType.GetField("searchObjByType");

                if (fi != null) //searchObjByType function is visible in this scope
                {
                    d_searchObjByType sfunct = (d_searchObjByType)fi.GetValue(instance);
                    if (sfunct != null)
                    {
                        Type type = typeof(SysGWSmartHome);

                        // Only the first SysGWSmartHome found is used; any others are ignored.
                        List<object> res = sfunct(type, true);

                        if (res != null && res.Count > 0)
                        {
                            hubList = ((SysGWSmartHome)res[0]).hubs.Values.ToList();
                        }
                    }
                }
            }
            else if ( instance.GetType().BaseType == typeof(GenericComponent)) //AdditionalModule or any
            {
                FieldInfo fi = instance.GetType().BaseType.GetField("searchObjByType");

                if (fi != null) //searchObjByType function is visible in this scope
                {
                    d_searchObjByType sfunct = (d_searchObjByType)fi.GetValue(instance);
                    if (sfunct != null)
                    {
                        Type type = typeof(SysGWSmartHome);

                        List<object> res = sfunct(type, true);

                        if (res != null && res.Count > 0)
                        {
                            hubList = ((SysGWSmartHome)res[0]).hubs.Values.ToList();
                        }
                    }
                    else //maybe, is SysGenericObj effects
                    {
                        // When the component's own delegate is null, the same field is read from
                        // its "parent" property. fi comes from GenericComponent, so the parent
                        // must be of that type for GetValue to succeed.
                        PropertyInfo pi = instance.GetType().GetProperty("parent");
                        if (pi != null)
                        {
                            object parent = pi.GetValue(instance, null);
                            if (parent != null)
                            {
                                sfunct = (d_searchObjByType)fi.GetValue(parent);
                            }

                            if (sfunct != null)
                            {
                                Type type = typeof(SysGWSmartHome);

                                List<object> res = sfunct(type, true);

                                if (res != null && res.Count > 0)
                                {
                                    hubList = ((SysGWSmartHome)res[0]).hubs.Values.ToList();
                                }
                            }
                        }
                    }
                }
            }
            else if (instance.GetType().BaseType == typeof(GlobalizedObject) || context.Instance.GetType().BaseType == typeof(CollectibleObject)) //doesn't have access to getter -> ask to parent
            {
                // These object types carry no delegate of their own, so the field is looked up on
                // the base type of their parent instead.
                PropertyInfo pi = instance.GetType().GetProperty("parent");
                if (pi != null)
                {
                    object parent = pi.GetValue(instance, null);
                    if (parent != null)
                    {
                        FieldInfo fi = parent.GetType().BaseType.GetField("searchObjByType");

                        if (fi != null) //searchObjByType function is visible in this scope
                        {
                            d_searchObjByType sfunct = (d_searchObjByType)fi.GetValue(parent);
                            if (sfunct != null)
                            {
                                Type type = typeof(SysGWSmartHome);

                                List<object> res = sfunct(type, true);

                                if (res != null && res.Count > 0)
                                {
                                    hubList = ((SysGWSmartHome)res[0]).hubs.Values.ToList();
                                }
                            }
                        }
                    }
                }
            }

            // X_GW_Control lists the channels of the hub chosen in X_GW_Hub.
            string propertyName = context.PropertyDescriptor.Name.Replace("_GW_Control", "_GW_Hub");
            // Example: editing "LoadControl_GW_Control" reads "LoadControl_GW_Hub" from the same
            // instance.
            PropertyInfo property = instance.GetType().GetProperty(propertyName);
            if (property != null)
            {
                SysGWSmartHomeHub value = (SysGWSmartHomeHub)property.GetValue(instance, null);
                if (value != null)
                {
                    string searchingIdentifier = value.hubIdentifier;
                    // Hubs are matched by hubIdentifier rather than by reference against the list
                    // taken from the gateway.
                    if (hubList.Any(g => g.hubIdentifier == searchingIdentifier))
                    {
                        SysGWSmartHomeHub analogHub = hubList.FirstOrDefault(g => g.hubIdentifier == searchingIdentifier);
                        if (analogHub != null)
                        {
                            m_list = new List<SysGWSmartHomeAnalog>(analogHub.analog.Values);
                        }
                        else
                        {
                            m_list = new List<SysGWSmartHomeAnalog>();
                        }
                    }
                }
            }

            // If the hub property is missing, empty or unmatched, m_list is left as it was, which
            // is null on a first call.
            return new TypeConverter.StandardValuesCollection(m_list);
        }


        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
                return true;

            return base.CanConvertTo(context, destinationType);
        }


        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            if (value != null && destinationType == typeof(String))
            {
                // The check is an exact type match, so subclasses of SysGWSmartHomeAnalog fall
                // through to the base conversion.
                if (value.GetType() == typeof(SysGWSmartHomeAnalog))
                {
                    SysGWSmartHomeAnalog configStep = (SysGWSmartHomeAnalog)value;
                    return configStep.name;
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }


        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }


        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            if (value is string)
            {
                try
                {
                    // An empty string clears the selection by returning null.
                    if (((string)value).Length == 0)
                        return null;

                    // The first channel whose name equals the text wins, so duplicate names always
                    // resolve to the earliest channel in m_list.
                    foreach (SysGWSmartHomeAnalog step in m_list)
                    {
                        if (step.name == value.ToString())
                        {
                            return step;
                        }
                    }

                    // Text that names no channel goes to the base converter. Any failure inside
                    // this block, including an unfilled m_list, is rethrown as an
                    // ArgumentException.
                    return base.ConvertFrom(context, culture, value);
                }
                catch
                {
                    throw new ArgumentException("Can not convert '" + (string)value);
                }
            }

            else
                return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Maps a localized category name to the name of the gateway property that serves it. Example:
    /// the GridMeter_EnabledCat resource text gives "GridMeter_Modbus_Gateway". "Accumulation" and
    /// any unknown category give an empty string.
    /// </summary>
    public static class EnergyManagerProperty
    {
        public static string GetModbusName(string category)
        {
            string propertyName = "";
            if (category == Resources.SysEnergyManager.GridMeter_EnabledCat)
            {
                propertyName = "GridMeter_Modbus_Gateway";
            }
            else if (category == (Resources.SysEnergyManagerLoad.LoadControl_TypeCat))
            {
                propertyName = "LoadControl_Modbus_Gateway";
            }
            else if (category == (Resources.SysEnergyManagerLoad.LoadControl_Meter_TypeCat))
            {
                propertyName = "LoadControl_Meter_Modbus_Gateway";
            }
            else if (category == Resources.SysEnergyManager.SelfProduction_EnabledCat)
            {
                propertyName = "SelfProduction_Modbus_Gateway";
            }
            else if (category == "Accumulation")
            {
                propertyName = "";
            }

            return propertyName;
        }

        /// <summary>
        /// There is no self-production entry here, so that category yields an empty string for
        /// MQTT.
        /// </summary>
        public static string GetMQTTName(string category)
        {
            string propertyName = "";
            if (category == Resources.SysEnergyManager.GridMeter_EnabledCat)
            {
                propertyName = "GridMeter_MQTT_Gateway";
            }
            else if (category == (Resources.SysEnergyManagerLoad.LoadControl_TypeCat))
            {
                propertyName = "LoadControl_MQTT_Gateway";
            }
            else if (category == (Resources.SysEnergyManagerLoad.LoadControl_Meter_TypeCat))
            {
                propertyName = "LoadControl_Meter_MQTT_Gateway";
            }
            else if (category == "Accumulation")
            {
                propertyName = "";
            }

            return propertyName;
        }

        /// <summary>
        /// These names are the X_GW_Hub properties that EnergyManagerGWControlConverter reads after
        /// replacing "_GW_Control" with "_GW_Hub".
        /// </summary>
        public static string GetGWName(string category)
        {
            string propertyName = "";
            if (category == Resources.SysEnergyManager.GridMeter_EnabledCat)
            {
                propertyName = "GridMeter_GW_Hub";
            }
            else if (category == (Resources.SysEnergyManagerLoad.LoadControl_TypeCat))
            {
                propertyName = "LoadControl_GW_Hub";
            }
            else if (category == (Resources.SysEnergyManagerLoad.LoadControl_Meter_TypeCat))
            {
                propertyName = "LoadControl_Meter_GW_Hub";
            }
            else if (category == "Accumulation")
            {
                propertyName = "";
            }

            return propertyName;
        }
    }
}
