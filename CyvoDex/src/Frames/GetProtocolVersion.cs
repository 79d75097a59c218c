/*
 * Frame with an empty payload carrying only the GW_GET_PROTOCOL_VERSION_REQ command.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class GetProtocolVersion : FrameBase
    {
        public GetProtocolVersion() : base(Command.GW_GET_PROTOCOL_VERSION_REQ)
        {
        }
    }
}
