/*
 * Frame with an empty payload carrying only the GW_REBOOT_REQ command.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class RebootRequest : FrameBase
    {
        public RebootRequest() : base(Command.GW_REBOOT_REQ)
        {
        }
    }
}
