/*
 * Request frame whose two-byte payload is a filter flag followed by a group type.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class GetAllGroupInformationRequest : FrameBase
    {
        private byte UseFilter;
        private byte Type;

        public GetAllGroupInformationRequest(bool useFilter = false, GroupType groupType = GroupType.USER_GROUP) : base(Command.GW_GET_ALL_GROUPS_INFORMATION_REQ)
        {
            // Without the filter both bytes stay zero and groupType is ignored; with it the
            // payload is 01 followed by the type's byte value.
            if (useFilter)
            {
                this.UseFilter = 1;
                this.Type = ((byte)groupType);
            }
        }

        public override byte[] get_payload()
        {
            return new byte[] { UseFilter, Type };
        }
    }
}
