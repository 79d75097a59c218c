/*
 * Pairs an endpoint id with a group id, with no JSON key attributes on either property.
 */
namespace Zenbeto.Zigbee.Warmup
{
    public class Group
    {
        public byte EndpointId { get; set; }
        public ushort GroupId { get; set; }
    }
}
