/*
 * Parameters for reading attributes from one cluster of a device. They hold the addresses,
 * endpoint, cluster, a profile that defaults to home automation, the attribute ids, a manufacturer
 * code and a direction flag.
 */
namespace Zenbeto.Zigbee.Models
{

    public class ReadAttributesRequest
    {
        public string ieee { get; set; }

        public ushort addr { get; set; }

        public byte endPoint { get; set; }

        public ushort clusterId { get; set; }

        public ushort profileId { get; set; } = ZigbeeProfiles.HOME_AUTOMATION;

        public ushort[] attributeIds { get; set; }

        public ushort MfgCode { get; set; }

        public bool serverToClient { get; set; }
    }

}
