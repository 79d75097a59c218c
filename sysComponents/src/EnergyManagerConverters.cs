using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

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
            return Property(context?.Instance, GatewayProperty(context)) as SysGatewayModbus;
        }

        internal static string GatewayProperty(ITypeDescriptorContext context)
        {
            string name = context?.PropertyDescriptor?.Name ?? "";
            return name.Substring(0, name.LastIndexOf('_') + 1) + "Gateway";
        }
    }

    /// <summary>
    /// Offers the virtual inputs of the MQTT client chosen beside the property in an energy manager
    /// or load (X_MQTT_Power reads the client of X_MQTT_Gateway), by name.
    /// </summary>
    public class EnergyManagerVirtualInputConverter : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            SysGatewayMQTTClient client = Property(context?.Instance, EnergyManagerDataPointConverter.GatewayProperty(context)) as SysGatewayMQTTClient;
            return client?.VirtualInputs?.Values.Cast<object>() ?? Enumerable.Empty<object>();
        }

        protected override string Text(object item) { return ((SysGatewayVirtualInput)item).name; }
    }
}
