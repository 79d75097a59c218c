using Google.Protobuf;

namespace Zenbeto.Common.Interfaces.Provided;

/// <summary>
/// Fire-and-forget calls to the mini-gateway: single ZCL/ZDO requests and batches flushed per hub.
/// </summary>
public interface IRabbitAsyncService
{
    Task Buffer(string hubIdentifier);

    /// <summary>
    /// Buffer only takes a hub, while Flush also takes a subsystem, a QoS flag and bid for the same
    /// hub.
    /// </summary>
    Task Flush(string subSystem, string hubIdentifier, bool qos1, int bid);

    /// <summary>
    /// The parser builds messages of type T, while the request is of type Q, so the two types may
    /// differ.
    /// </summary>
    Task CallAsync<T, Q>(string subSystem, int rid, string hub,
        string funcName, MessageParser<T> parser, Q request, bool qos1 = false)
        where T : IMessage<T>
        where Q : IMessage<Q>;

    /// <summary>
    /// ZdoAsync and ZclAsync each have two overloads: one addresses the device by IEEE address
    /// bytes, the other by a 16-bit short address.
    /// </summary>
    Task ZdoAsync(string subSystem, int rid, string hub,
        byte[] ieee, uint options, ushort clusterId, IEnumerable<byte> payload1, bool qos1 = false);

    Task ZdoAsync(string subSystem, int rid, string hub,
        ushort dstAddress, uint options, ushort clusterId, IEnumerable<byte> payload1, bool qos1 = false);

    Task ZclAsync(string subSystem, int rid, string hub,
        ushort addr, byte endPoint, ushort profileId,
        ushort clusterId, byte commandId, IEnumerable<byte> payload1,
        ushort MfgCode = 0, bool serverToClient = false, bool disableDefaultResponse = false,
        bool isGlobalCommand = false, bool isGroupAddress = false, bool qos1 = false);

    /// <summary>
    /// This IEEE overload has no isGroupAddress parameter, so group addressing is only available
    /// through the short-address overload.
    /// </summary>
    Task ZclAsync(string subSystem, int rid, string hub,
        byte[] ieee,
        byte endPoint, ushort profileId,
        ushort clusterId, byte commandId,
        IEnumerable<byte> payload1,
        ushort MfgCode = 0, bool serverToClient = false, bool disableDefaultResponse = false,
        bool isGlobalCommand = false, bool qos1 = false);
}
