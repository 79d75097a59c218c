/*
 * Record carrying a hub, channel, command name and argument array; the arguments may be null, and
 * equality compares the array reference.
 */
namespace Zenbeto.Common.EventContracts.Actors;

public record ActorDeviceCommandRequest(
    string HubIdentifier,
    string FunctionChannel,
    string CommandName,
    object?[] Parameters
);
