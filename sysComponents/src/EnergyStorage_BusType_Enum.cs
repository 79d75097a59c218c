using Newtonsoft.Json;
using System.Windows.Forms;
using static Utils.Utilities;

namespace sysComponents
{
    /// <summary>
    /// Indica il tipo di BUS a cui è connesso il dispositivo
    /// </summary>
    public enum EnergyStorage_BusType_Enum
    {
        /// <summary>
        /// Values are implicit: KNX is 0 and MODBUS is 1, so reordering changes their numbers.
        /// </summary>
        KNX,
        MODBUS,
    }
}
