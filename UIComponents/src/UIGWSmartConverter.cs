/*
 * Supplies property-grid dropdowns for choosing smart-home equipment. The first converter gathers
 * every hub of every gateway returned by the edited object's searchObjByType delegate. The second
 * gathers the lights, thermostats, shutters or analog values of the hub that the edited object's
 * GWSmartHomeHub property points at. Each converter fills its m_list inside
 * GetStandardValuesSupported, and GetStandardValues, ConvertTo and ConvertFrom then read that
 * list, so the supported check has to run before the dropdown or a name lookup sees current
 * entries. Items are shown by their name, and typed text is mapped back to the first list entry
 * with that exact name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using sysComponents;
using commComponents;

namespace UIComponents
{

    /// <summary>
    /// Lets a property hold a SysGWSmartHomeHub chosen by name from all hubs of the gateways
    /// reachable from the edited UIflashObj.
    /// </summary>
    public class UIGWSmartHomeHubConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Hubs collected by the last GetStandardValuesSupported call, and read by the other
        /// overrides.
        /// </summary>
        List<SysGWSmartHomeHub> m_list;

        /// <summary>
        /// Returning false stops the grid from expanding the hub into child properties, so it is
        /// edited only through the name list.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Only instances derived from UIflashObj are searched, and the delegate is read as the
            // public searchObjByType field on the instance's direct base type.
            if (context.Instance.GetType().IsSubclassOf(typeof(UIflashObj)))
            {
                object m_obj = context.Instance;

                FieldInfo Fi_searchObjByType = m_obj.GetType().BaseType.GetField("searchObjByType");

                if (Fi_searchObjByType != null)
                {
                    // The list is rebuilt on each call. When the field is not found, m_list keeps
                    // the previous call's hubs, and the count check below reports on those.
                    m_list = new List<SysGWSmartHomeHub>();
                    // The delegate is called with the wanted type and true, and returns a
                    // List<object> of gateways.
                    var gateways = (commComponents.d_searchObjByType)Fi_searchObjByType.GetValue(m_obj);

                    // foreach casts each returned object to SysGWSmartHome. With two gateways
                    // holding 2 and 3 hubs, the list ends with 5 hubs, in the gateways' order.
                    foreach (SysGWSmartHome gw in gateways.Invoke(typeof(sysComponents.SysGWSmartHome), true))
                    {
                        foreach (SysGWSmartHomeHub hub in gw.hubs.Values)
                        {
                            m_list.Add(hub);
                        }
                    }
                }
                if (m_list != null && m_list.Count > 0) return true;
            }
            return false;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // No refresh happens here; the collection wraps whatever the last
            // GetStandardValuesSupported call left in m_list.
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The type test is exact, so a subclass of SysGWSmartHomeHub is not matched and gives
            // null.
            if ((value != null) && (destinationType == typeof(string)) && (value.GetType() == typeof(SysGWSmartHomeHub)))
            {
                SysGWSmartHomeHub myHub = (SysGWSmartHomeHub)value;

                // A hub is shown by name only if a hub with the same hubIdentifier is in the
                // current list; a hub that is no longer found returns null.
                if (m_list != null && m_list.Any(h => h.hubIdentifier == myHub.hubIdentifier))
                {
                    return myHub.name;
                }
            }
            // Unlike CanConvertTo, other destinations are not handed to the base converter here;
            // they also give null.
            return null;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    // An empty string clears the selection to null.
                    if (value.ToString().Length > 0)
                    {
                        // Linear search by exact name; if two hubs share a name, the first in the
                        // list wins.
                        foreach (var hw in m_list)
                        {
                            if (hw.name == value.ToString()) { return hw; }
                        }
                    }
                    else { return null; }
                }
                catch
                {
                    // Any exception raised during the lookup is replaced by an ArgumentException
                    // carrying the text.
                    throw new ArgumentException(
                                 "Can not convert '" + (string)value);
                }
            }
            // Non-string values, and strings that match no hub, fall through to the base
            // converter.
            return base.ConvertFrom(context, culture, value);
        }

    }

    /// <summary>
    /// Lets a UI object pick one device of its currently selected hub, with the device kind chosen
    /// by the object's type.
    /// </summary>
    public class UIGWSmartHomeObjectConvert : ExpandableObjectConverter
    {

        /// <summary>
        /// Holds mixed device types, so ConvertTo and ConvertFrom cast or filter each item.
        /// </summary>
        List<Object> m_list;

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {

            object m_obj = context.Instance;

            // The hub is read through a property named GWSmartHomeHub; objects without that
            // property get no dropdown.
            PropertyInfo PiGWSmartHomeHub = m_obj.GetType().GetProperty("GWSmartHomeHub");

            if (PiGWSmartHomeHub != null)
            {

                SysGWSmartHomeHub ptr_GWSmartHomeHub = (SysGWSmartHomeHub)PiGWSmartHomeHub.GetValue(m_obj, null);

                if (ptr_GWSmartHomeHub != null)
                {
                    // The hub is looked up again in its gateway's hubs dictionary by its index.
                    // For a stored hub with index 2, the list comes from hubs[2] rather than from
                    // the stored reference.
                    if (ptr_GWSmartHomeHub.GWSmartHome.hubs.ContainsKey(ptr_GWSmartHomeHub.index))
                    {
                        SysGWSmartHomeHub m_hub = ptr_GWSmartHomeHub.GWSmartHome.hubs[ptr_GWSmartHomeHub.index];
                        // A fresh list is made only once that index is found; on the earlier
                        // exits, m_list keeps the previous contents.
                        m_list = new List<object>();

                        if (m_hub != null)
                        {
                            if (m_obj is UILampada)
                            {
                                UILampada m_lamp = (UILampada)m_obj;

                                foreach (var Light in m_hub.light.Values)
                                {

                                    // Lamps whose acc_type is dimm get only lights for which
                                    // isDimmer is true; other lamps get every light. For a hub
                                    // with 3 lights of which 1 dims, a dimm lamp sees 1 light and
                                    // any other lamp sees 3.
                                    if ((m_lamp.acc_type != UILampadaAccType.dimm) || (Light.isDimmer()))
                                    { m_list.Add(Light); }
                                }
                            }
                            else if (m_obj is UIComfort)
                            {
                                UIComfort m_comfort = (UIComfort)m_obj;

                                foreach (var thermostat in m_hub.thermostat.Values)
                                {
                                    m_list.Add(thermostat);
                                }
                            }
                            else if (m_obj is UIRoller)
                            {

                                UIRoller m_roller = (UIRoller)m_obj;

                                foreach (var shutter in m_hub.shutter.Values)
                                    m_list.Add(shutter);
                            }
                            else if (m_obj.GetType() == typeof(UIAnalogVal))
                            {
                                foreach (var analog in m_hub.analog.Values)
                                { m_list.Add(analog); }
                            }

                            //For other objects (TH, camera, location) no need for a converter

                            if (m_list != null && m_list.Count > 0) return true;
                        }
                    }
                }
            }
            return false;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_list);

        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A name is produced only while the list is non-empty; otherwise the result is null.
            if ((m_list != null) && (m_list.Count > 0) && (value != null) && (destinationType == typeof(string)))
            {
                if (value is SysGWSmartHomeLight)
                {
                    SysGWSmartHomeLight selectedLight = (SysGWSmartHomeLight)value;

                    string selectedLightID = selectedLight.selected_device;

                    // Lights are matched by their selected_device string, not by index. Each item
                    // visited is cast to SysGWSmartHomeLight.
                    var selectedDef = m_list.FirstOrDefault(item => ((SysGWSmartHomeLight)item).selected_device == selectedLightID);

                    // A light is found only if its selected_device is non-empty; a matching light
                    // with an empty selected_device gives null.
                    if (selectedDef != null && !string.IsNullOrEmpty(((SysGWSmartHomeLight)selectedDef).selected_device))
                    {
                        return ((SysGWSmartHomeLight)selectedDef)?.name;
                    }
                }
                else if (value is SysGWSmartHomeThermostat)
                {
                    SysGWSmartHomeThermostat selectedThermostat = (SysGWSmartHomeThermostat)value;

                    string selectedThermostatID = selectedThermostat.selected_device;

                    // OfType skips entries of other device kinds, and thermostats are matched by
                    // index. A thermostat with index 4 returns the name of the list's thermostat
                    // with index 4, provided that entry's selected_device is non-empty.
                    var selectedDef = m_list.OfType<SysGWSmartHomeThermostat>().FirstOrDefault(item => item.index == selectedThermostat.index);

                    if (selectedDef != null && !string.IsNullOrEmpty(selectedDef.selected_device))
                    {
                        return selectedDef?.name;
                    }
                }
                else if (value is SysGWSmartHomeShutter)
                {
                    SysGWSmartHomeShutter selectedShutter = (SysGWSmartHomeShutter)value;

                    string selectedShutterID = selectedShutter.selected_device;

                    var selectedDef = m_list.OfType<SysGWSmartHomeShutter>().FirstOrDefault(item => item.index == selectedShutter.index);

                    if (selectedDef != null && !string.IsNullOrEmpty(selectedDef.selected_device))
                    {
                        return selectedDef?.name;
                    }
                }
                else if (value is SysGWSmartHomeAnalog)
                {
                    SysGWSmartHomeAnalog selectedAnalog = (SysGWSmartHomeAnalog)value;

                    string selectedAnalogID = selectedAnalog.selected_device;

                    var selectedDef = m_list.OfType<SysGWSmartHomeAnalog>().FirstOrDefault(item => item.index == selectedAnalog.index);

                    if (selectedDef != null && !string.IsNullOrEmpty(selectedDef.selected_device))
                    {
                        return selectedDef?.name;
                    }
                }
            }

            // Reached for unknown value types, unmatched devices, an empty list or a non-string
            // destination.
            return null;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (((string)value).Length > 0)
                    {
                        // Each list entry is cast to SysGWSmartHomeElement and compared by name;
                        // the first match is returned.
                        foreach (SysGWSmartHomeElement device in m_list)
                        {
                            if (device.name == value.ToString()) { return device; }
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch
                {
                    // Any failure inside the lookup is turned into an ArgumentException.
                    throw new ArgumentException(
                                 "Can not convert '" + (string)value);
                }
            }
            // Non-string input, and names matching no device, go to the base converter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
