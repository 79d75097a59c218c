/*
 * Frame with an empty payload carrying only the GW_GET_ALL_NODES_INFORMATION_REQ command code.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class GetAllNodeInformationRequest : FrameBase
    {
        public GetAllNodeInformationRequest() : base(Command.GW_GET_ALL_NODES_INFORMATION_REQ)
        {
        }
    }
}
