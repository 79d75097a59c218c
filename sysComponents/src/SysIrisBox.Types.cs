/*
 * Nested types of SysIrisBox that describe a sensor probe, read over either KNX or Modbus, with
 * its bus, addressing and scaling held as public fields.
 */
using commComponents;
using commComponents.CustomAttributes;
using QRCoder;
using Svg;
using System.Drawing.Imaging;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using Utils;

namespace sysComponents {
    public partial class SysIrisBox : SysGenericObj {
        public enum SysDsrm_versions_enum { _3minus, _4plus, _5, };

        public enum SysIrisAvailableBuses { KNX, Modbus, };

        public class SensorProbe {
            public bool _probe_enable = false;
            public string _probe_name;

            public double _probe_correction_factor = 0;

            /// <summary>
            /// A new probe starts disabled, on KNX, with a null group, so it has no data source
            /// until one is assigned.
            /// </summary>
            public SysIrisAvailableBuses _probe_bus = SysIrisAvailableBuses.KNX;

            public KnxReadGroup _probe_group = null;

            public SysGatewayModbus _probe_modbus_gateway = null;
            public int _probe_modbus_gateway_index;
            public byte _probe_modbus_slave;
            public ushort _probe_modbus_address;
            public SysGatewayModbusDataType _probe_modbus_datatype;
            /// <summary>
            /// Defaults to 1.0, while the correction factor above defaults to 0.
            /// </summary>
            public double _probe_modbus_factor = 1.0;

            public CommunicationObject _actual_val_comm_obj = null;
        }
    }
}
