using Google.Protobuf;
using Zenbeto.Common.Poco;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw;

namespace Zenbeto.Common.Interfaces.Provided;

/// <summary>
/// Awaitable request/reply calls to the mini-gateway, matched by request id, with a time-out.
/// </summary>
public interface IRabbitSyncService
{
    /// <summary>
    /// T is parsed from the reply with parser; TQ is the request message sent to funcName on the
    /// given hub.
    /// </summary>
    Task<T> CallSync<T, TQ>(string hub, string funcName, MessageParser<T> parser, TQ request, int timeout = 0)
        where T : IMessage<T>
        where TQ : IMessage<TQ>;

    /// <summary>
    /// Addresses the device by its IEEE address and takes a time-out. The overload below uses the
    /// short network address and takes none.
    /// </summary>
    Task<ZdoGenericResponseData> ZdoSync(string hub, byte[] ieee, uint options, ushort clusterId,
        IEnumerable<byte> payload1, int timeout = 0);

    Task<ZdoGenericResponseData> ZdoSync(string hub, ushort dstAddress, uint options, ushort clusterId,
        IEnumerable<byte> payload);

    /// <summary>
    /// Addresses by short address and can target a group. Only the IEEE-address overload takes a
    /// time-out.
    /// </summary>
    Task<ZBSendCommandResponse> ZclSync(string hub, ushort addr, byte endPoint, ushort profileId,
        ushort clusterId, byte commandId, IEnumerable<byte> payload, ushort mfgCode = 0,
        bool serverToClient = false, bool disableDefaultResponse = false, bool isGlobalCommand = false,
        bool isGroupAddress = false);

    Task<ZBSendCommandResponse> ZclSync(string hub, byte[] ieee, byte endPoint, ushort profileId,
        ushort clusterId, byte commandId, IEnumerable<byte> payload, ushort mfgCode = 0,
        bool serverToClient = false, bool disableDefaultResponse = false, bool isGlobalCommand = false,
        int timeout = 0);
}
