/*
 * Frame with an empty payload carrying only the GW_GET_SCENE_LIST_REQ command.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class GetAllScenesRequest : FrameBase
    {
        public GetAllScenesRequest() : base(Command.GW_GET_SCENE_LIST_REQ)
        {
        }
    }
}
