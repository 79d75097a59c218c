/*
 * Frame with an empty payload carrying only the GW_HOUSE_STATUS_MONITOR_ENABLE_REQ command code.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class EnableHouseMonitorRequest : FrameBase
    {
        public EnableHouseMonitorRequest() : base(Command.GW_HOUSE_STATUS_MONITOR_ENABLE_REQ)
        {
        }
    }
}
