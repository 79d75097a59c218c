/*
 * Group data; NameSupport is tagged with Zigbee attribute id 0x0000 through AttributeId.
 */
namespace Zenbeto.Zigbee.Models
{
    public class GroupsInfo
    {
        [AttributeId(0x0000)]
        public byte NameSupport;
        public byte? Available;
        public ushort[] GroupIds;
    }
}
