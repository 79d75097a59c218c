/*
 * Property-grid converters for Zigbee equipment. The first lists every Zigbee gateway returned by
 * the edited object's searchObjByType delegate. The second lists the lights or analog values of
 * the gateway held in the object's ZigbeeGateway property. Both fill m_list in
 * GetStandardValuesSupported and read it in the other overrides. In both, empty or unknown text
 * resolves to the property's current value, so the selection stays unchanged.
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
    /// Converter for choosing a SysZigbeeGateway by name from the gateways reachable from a
    /// UIflashObj.
    /// </summary>
    public class UIZigbeeGatewayConverter : ExpandableObjectConverter
    {
        private List<SysZigbeeGateway> m_list;

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // As with smart-home hubs, the delegate is read from a public field on the direct base
            // type, and only UIflashObj subclasses are searched.
            if (context.Instance.GetType().IsSubclassOf(typeof(UIflashObj)))
            {
                object m_obj = context.Instance;

                FieldInfo Fi_searchObjByType = m_obj.GetType().BaseType.GetField("searchObjByType");

                if (Fi_searchObjByType != null)
                {
                    // Rebuilt on each successful lookup; each object the delegate returns is cast
                    // to SysZigbeeGateway by the foreach.
                    m_list = new List<SysZigbeeGateway>();
                    var gateways = (commComponents.d_searchObjByType)Fi_searchObjByType.GetValue(m_obj);

                    foreach (SysZigbeeGateway gw in gateways.Invoke(typeof(sysComponents.SysZigbeeGateway), true))
                    {
                        m_list.Add(gw);
                    }
                }
                if (m_list != null && m_list.Count > 0) return true;
            }
            return false;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == typeof(string)) ? true : base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value != null && destinationType == typeof(String))
            {
                SysZigbeeGateway gw = value as SysZigbeeGateway;
                // Gateways are matched by index; a gateway whose index is not in the current list
                // returns null.
                if (gw != null && m_list != null && m_list.Any(g => g.index == gw.index))
                {
                    return gw.name;
                }
            }
            return null;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(string)) ? true : base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            if (value is string)
            {
                string gw = value as string;

                if (gw.Length > 0 && m_list != null)
                {
                    foreach (SysZigbeeGateway device in m_list)
                    {
                        if (device != null && device.name == gw) { return device; }
                    }
                }
                // Empty or unmatched text returns the property's current value through the
                // PropertyDescriptor, or null when the context or descriptor is missing.
                return context?.PropertyDescriptor?.GetValue(context.Instance);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Lists the devices of the instance's Zigbee gateway: lights for lamps and analog values for
    /// analog objects.
    /// </summary>
    public class UIZigbeeObjectConvert : ExpandableObjectConverter
    {
        List<object> m_list;

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {

            object m_obj = context.Instance;

            PropertyInfo piZigbeeGateway = m_obj.GetType().GetProperty("ZigbeeGateway");

            // Without the property or a gateway, no new list is made and m_list keeps its earlier
            // contents.
            if (piZigbeeGateway == null) return false;
                
            SysZigbeeGateway ptr_ZigbeeGateway = (SysZigbeeGateway)piZigbeeGateway.GetValue(m_obj, null);

            if (ptr_ZigbeeGateway == null) return false;

            m_list = new List<object>();

           // Lamps are tested first, so an object that is both kinds gets lights.
           if (m_obj is UILampada) // Zigbee lamp
            {

                foreach (var light in ptr_ZigbeeGateway.lights.Values)
                { m_list.Add(light); }
            }
           else if (m_obj is UIAnalogVal) // Zigbee analog
            {
                foreach (var analog in ptr_ZigbeeGateway.analogs.Values)
                { m_list.Add(analog); }
            }

           //For other objects (TH, thermostat) no need for a converter

            return (m_list.Count > 0);
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
                return new System.ComponentModel.TypeConverter.StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == typeof(String)) ? true : base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Any ZigbeeElement is shown by its name, without checking that it is in the list; the
            // list only has to be non-empty.
            if ((m_list != null) && (m_list.Count > 0) && (value != null) && (destinationType == typeof(string)))
            {
                ZigbeeElement device = value as ZigbeeElement;
                if (device != null)
                { return device.name; }
            }
            return null;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(string)) ? true : base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            if (value is string)
            {
                string device_name = value as string;

                if (device_name.Length > 0 && m_list !=null)
                {
                    // Every entry is cast to ZigbeeElement, and the first entry with the exact
                    // name is returned.
                    foreach (ZigbeeElement device in m_list)
                    {
                        if (device != null && device.name == device_name) { return device; }
                    }
                }
                // Unknown or empty text keeps the current value instead of clearing it.
                return context?.PropertyDescriptor?.GetValue(context.Instance);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
