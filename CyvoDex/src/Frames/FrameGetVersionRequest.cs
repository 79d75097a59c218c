/*
 * Frame with an empty payload carrying only the GW_GET_VERSION_REQ command.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class FrameGetVersionRequest : FrameBase
    {
        public FrameGetVersionRequest() : base(Command.GW_GET_VERSION_REQ)
        {
        }
    }
}
