using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace sysComponents
{
    /// <summary>
    /// Offers the data points of the Modbus gateway chosen beside the property in an energy manager
    /// or load: X_Modbus_Power reads the gateway of X_Modbus_Gateway.
    /// </summary>
    public class EnergyManagerDataPointConverter : UIGatewayModbusDataPointConverter
    {
        protected override SysGatewayModbus GetGateway(ITypeDescriptorContext context)
        {
            object instance = context?.Instance;
            return instance?.GetType().GetProperty(GatewayProperty(context))?.GetValue(instance, null) as SysGatewayModbus;
        }

        internal static string GatewayProperty(ITypeDescriptorContext context)
        {
            string name = context?.PropertyDescriptor?.Name ?? "";
            return name.Substring(0, name.LastIndexOf('_') + 1) + "Gateway";
        }
    }

    /// <summary>
    /// Offers the virtual inputs of the MQTT client chosen beside the property in an energy manager
    /// or load (X_MQTT_Power reads the client of X_MQTT_Gateway); an input is shown and picked by its name, and an empty name clears it.
    /// </summary>
    public class EnergyManagerVirtualInputConverter : ExpandableObjectConverter
    {
        private List<SysGatewayVirtualInput> m_list = new List<SysGatewayVirtualInput>();

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            m_list = new List<SysGatewayVirtualInput>();
            object instance = context?.Instance;
            SysGatewayMQTTClient client = instance?.GetType().GetProperty(EnergyManagerDataPointConverter.GatewayProperty(context))?.GetValue(instance, null) as SysGatewayMQTTClient;
            if (client?.VirtualInputs != null)
                m_list.AddRange(client.VirtualInputs.Values);
            return new StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is SysGatewayVirtualInput input && destinationType == typeof(string))
                return input.name;
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                if (text.Length == 0)
                    return null;
                SysGatewayVirtualInput input = m_list.Find(i => i.name == text);
                if (input != null)
                    return input;
                throw new ArgumentException("Can not convert '" + text);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
