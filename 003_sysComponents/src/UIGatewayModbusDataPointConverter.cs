using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace sysComponents
{
    /// <summary>
    /// Grid dropdown of the data points of the Modbus gateway picked in the same object's
    /// "gateway" property. Values convert to and from the data point's name; with two points of
    /// the same name the first wins.
    /// </summary>
    public class UIGatewayModbusDataPointConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// The list built by the last GetStandardValues call; ConvertFrom searches only this list.
        /// </summary>
        private List<SysGatewayModbusDataPoint> m_list = new List<SysGatewayModbusDataPoint>();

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
            m_list = new List<SysGatewayModbusDataPoint>();
            SysGatewayModbus gateway = GetGateway(context);
            if (gateway?.data != null)
                m_list.AddRange(gateway.data.Values);
            return new StandardValuesCollection(m_list);
        }

        /// <summary>
        /// The gateway whose data points are offered: the instance's "gateway" property.
        /// </summary>
        protected virtual SysGatewayModbus GetGateway(ITypeDescriptorContext context)
        {
            object instance = context?.Instance;
            return instance?.GetType().GetProperty("gateway")?.GetValue(instance, null) as SysGatewayModbus;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is SysGatewayModbusDataPoint dataPoint && destinationType == typeof(string))
                return dataPoint.name;
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An empty string clears the selection.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                if (text.Length == 0)
                    return null;
                foreach (SysGatewayModbusDataPoint dataPoint in m_list)
                {
                    if (dataPoint.name == text)
                        return dataPoint;
                }
                throw new ArgumentException("Can not convert '" + text);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
