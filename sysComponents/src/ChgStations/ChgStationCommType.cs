/*
 * Numbers the protocols a charging station is reached by; OCPP, at 0, is the default value.
 */
using System.Runtime;

namespace sysComponents.ChgStations
{
    public enum ChgStationCommType
    {
        OCPP = 0,

        KNX = 1,

        DAZE = 2
    }

}
