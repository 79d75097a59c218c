/*
 * Result of a generic ZDO request: the raw reply bytes, the confirm status converted to its enum,
 * and the Lqi value.
 */
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Common;

namespace Zenbeto.Common.Poco
{
    public class ZdoGenericResponseData
    {
        public byte[] RawResponse { get; set; }
        public ZigbeeApsDeDataConfirmStatus Status { get; set; }
        public uint Lqi { get; set; }
    }
}
