/*
 * Frame with an empty payload carrying only the GW_GET_STATE_REQ command.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class FrameGetStateRequest : FrameBase
    {
        public FrameGetStateRequest() : base(Command.GW_GET_STATE_REQ)
        {
        }
    }
}
