/*
 * A group: its id, its name and a status field.
 */
namespace Zenbeto.Zigbee.Models
{

    public class ZclGroup
    {
        public ushort GroupId { get; set; }

        public string Name { get; set; }

        public ZCLStatus Status;
    }
}
