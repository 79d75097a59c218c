using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace sysComponents
{
    /// <summary>
    /// Grid dropdown of the data points of the Modbus gateway picked in the same object's
    /// "gateway" property, by name.
    /// </summary>
    public class UIGatewayModbusDataPointConverter : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            return GetGateway(context)?.data?.Values.Cast<object>() ?? Enumerable.Empty<object>();
        }

        /// <summary>
        /// The gateway whose data points are offered: the instance's "gateway" property.
        /// </summary>
        protected virtual SysGatewayModbus GetGateway(ITypeDescriptorContext context)
        {
            return Property(context?.Instance, "gateway") as SysGatewayModbus;
        }

        protected override string Text(object item) { return ((SysGatewayModbusDataPoint)item).name; }
    }
}
