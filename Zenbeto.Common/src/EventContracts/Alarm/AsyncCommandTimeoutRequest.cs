/*
 * Message pairing a hub identifier with an integer request id.
 */
namespace Zenbeto.Common.EventContracts.Alarm;

public record AsyncCommandTimeoutRequest(
    string HubIdentifier,
    int RequestId);
