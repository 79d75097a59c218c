/*
 * Offers a lamp's gateway virtual inputs or virtual outputs as choices in a property grid.
 * GetStandardValues picks the gatewayMQTT or gatewayeth property according to the lamp's bus_type,
 * reads the gateway through reflection, and copies its VirtualInputs or VirtualOutputs into
 * m_list. ConvertTo shows an entry's name. ConvertFrom finds an entry by name and builds the list
 * first if it has not been built yet. The two classes differ only in element type and source
 * collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using sysComponents;
using commComponents;

namespace UIComponents
{
    /// <summary>
    /// Converter for choosing one virtual input of the gateway attached to a UILampada.
    /// </summary>
    public class UIVirtualInputEditor : ExpandableObjectConverter
    {
        /// <summary>
        /// Filled by GetStandardValues; ConvertFrom triggers that fill when the list is still null.
        /// </summary>
        private List<SysGatewayVirtualInput> m_list;

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Always true, so a dropdown is offered even when the list turns out empty.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            object m_obj = context.Instance;
            Type m_type = m_obj.GetType();

            System.Reflection.PropertyInfo pi_gtw = null;

            // The cast requires context.Instance to be a UILampada or a subclass; any other
            // instance makes this cast throw InvalidCastException.
            if (((UILampada)m_obj).bus_type == UILampadaBusType.MQTT)
            {
                pi_gtw = m_obj.GetType().GetProperty("gatewayMQTT");
            }
            else
            {
                pi_gtw = m_obj.GetType().GetProperty("gatewayeth");
            }

            // The list is reset before the gateway is examined, so a missing property yields an
            // empty collection.
            m_list = new List<SysGatewayVirtualInput>();

            if (pi_gtw != null)
            {
                object gw = (pi_gtw.GetValue(m_obj, null));

                if (gw == null)
                {
                    // A null gateway returns null instead of a collection, while m_list stays the
                    // empty list just created.
                    return null;
                }
                else if (gw.GetType() == typeof(SysGatewayMQTTClient))
                {
                    SysGatewayMQTTClient mqtt_gw = (SysGatewayMQTTClient)gw; 

                    if (mqtt_gw != null && ((m_type == typeof(UILampada)) || (m_type.IsSubclassOf(typeof(UILampada)))))
                    {
                        foreach (var Virtual_Input in mqtt_gw.VirtualInputs.Values)
                        {
                            m_list.Add(Virtual_Input);
                        }
                    }
                }
                else if (gw.GetType() == typeof(SysEthernetGateway))
                {
                    SysEthernetGateway m_gateway = (SysEthernetGateway)gw;

                    if (m_gateway != null)
                    {
                        if ((m_type == typeof(UILampada)) || (m_type.IsSubclassOf(typeof(UILampada))))
                        {
                            foreach (var Virtual_Input in m_gateway.VirtualInputs.Values)
                            {
                                m_list.Add(Virtual_Input);
                            }
                        }
                    }
                }
            }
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
                // Only exact SysGatewayVirtualInput values are shown by name; everything else goes
                // to the base converter.
                if ((value != null) && (destinationType == typeof(string)) && (value.GetType() == typeof(SysGatewayVirtualInput)))
                {
                    SysGatewayVirtualInput Virtual_Input = (SysGatewayVirtualInput)value;
                    return Virtual_Input.name;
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

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (((string)value).Length > 0)
                    {
                        // If ConvertFrom runs before the dropdown was ever opened, the list is
                        // built here from the same context, so typed text can still be resolved.
                        if (m_list == null)
                            GetStandardValues(context);
                        // The first input whose name equals the text is returned.
                        foreach (SysGatewayVirtualInput Virtual_Input in m_list)
                        {
                            if (Virtual_Input.name == value.ToString()) { return Virtual_Input; }
                        }
                    }
                    else
                    {
                        return null;
                    }
                    // An unmatched non-empty name reaches the base converter inside the try block,
                    // so its exception is caught and rethrown as an ArgumentException.
                    return base.ConvertFrom(context, culture, value);
                    
                }
                catch
                {
                    throw new ArgumentException(
                                 "Can not convert '" + (string)value);
                }
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
    }

    /// <summary>
    /// Counterpart of the input editor that lists the gateway's VirtualOutputs; the same bus_type
    /// choice, lazy fill and name matching apply.
    /// </summary>
    public class UIVirtualOutputEditor : ExpandableObjectConverter
    {
        /// <summary>
        /// Filled by GetStandardValues, or lazily by ConvertFrom.
        /// </summary>
        private List<SysGatewayVirtualOutput> m_list;

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            object m_obj = context.Instance;
            Type m_type = m_obj.GetType();

            System.Reflection.PropertyInfo pi_gtw = null;

            // Same UILampada precondition as the input editor: bus_type MQTT reads gatewayMQTT,
            // any other value reads gatewayeth.
            if (((UILampada)m_obj).bus_type == UILampadaBusType.MQTT)
            {
                pi_gtw = m_obj.GetType().GetProperty("gatewayMQTT");
            }
            else
            {
                pi_gtw = m_obj.GetType().GetProperty("gatewayeth");
            }

            m_list = new List<SysGatewayVirtualOutput>();

            if (pi_gtw != null)
            {
                object gw = (pi_gtw.GetValue(m_obj, null));

                if (gw == null)
                {
                    // A null gateway gives a null collection and leaves m_list empty.
                    return null;
                }
                else if (gw.GetType() == typeof(SysGatewayMQTTClient))
                {
                    SysGatewayMQTTClient mqtt_gw = (SysGatewayMQTTClient)gw;

                    if (mqtt_gw != null && ((m_type == typeof(UILampada)) || (m_type.IsSubclassOf(typeof(UILampada)))))
                    {
                        foreach (var Virtual_Output in mqtt_gw.VirtualOutputs.Values)
                        {
                            m_list.Add(Virtual_Output);
                        }
                    }
                }
                else if (gw.GetType() == typeof(SysEthernetGateway))
                {
                    SysEthernetGateway m_gateway = (SysEthernetGateway)gw;

                    if (m_gateway != null)
                    {
                        if ((m_type == typeof(UILampada)) || (m_type.IsSubclassOf(typeof(UILampada))))
                        {
                            foreach (var Virtual_Output in m_gateway.VirtualOutputs.Values)
                            {
                                m_list.Add(Virtual_Output);
                            }
                        }
                    }
                }
            }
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
            // The exact type test means only SysGatewayVirtualOutput values are shown by name.
            if ((value != null) && (destinationType == typeof(string)) && (value.GetType() == typeof(SysGatewayVirtualOutput)))
            {
                SysGatewayVirtualOutput Virtual_Output = (SysGatewayVirtualOutput)value;
                return Virtual_Output.name;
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

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (((string)value).Length > 0)
                    {
                        // Builds the list on first use so that name lookup works without a prior
                        // dropdown call.
                        if (m_list == null)
                            GetStandardValues(context);
                        foreach (SysGatewayVirtualOutput Virtual_Output in m_list)
                        {
                            if (Virtual_Output.name == value.ToString()) { return Virtual_Output; }
                        }
                    }
                    else
                    {
                        return null;
                    }
                    // When no output matches, the base converter's exception ends up as an
                    // ArgumentException through the catch below.
                    return base.ConvertFrom(context, culture, value);
                    
                }
                catch
                {
                    throw new ArgumentException(
                                 "Can not convert '" + (string)value);
                }
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
