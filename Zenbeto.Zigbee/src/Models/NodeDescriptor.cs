/*
 * Holds the fields of a device's node descriptor. These are the manufacturer code, logical type,
 * complex and user descriptor flags, frequency band, MAC capabilities, server mask and
 * specification revision.
 */
namespace Zenbeto.Zigbee.Models
{
    public class NodeDescriptor
    {
        public ushort ManufacturerCode { get; set; }

        public ZigbeeLogicalType LogicalType { get; set; }

        public bool ComplexAvailable { get; set; }

        public bool UserAvailable { get; set; }

        public FreqBand Frequency { get; set; }

        public MACCapabilities MACCapabilities { get; set; }

        public ServerMask ServerMask { get; set; }

        public int ZigbeeSpecificationRevision { get; set; }
    }
}
