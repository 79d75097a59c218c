/*
 * Holds a list of group ids together with an optional Available byte.
 */
namespace Zenbeto.Zigbee.Models
{
    public class GroupMembershipInfo
    {
        public ushort[] GroupIds;
        public byte? Available;
    }
}
