/*
 * Positional record carrying a flow Guid, hub identifier, MAC address, scope, command name and
 * untyped parameters.
 */
using System;

namespace Zenbeto.Common.EventContracts.Dkron
{
    /// <summary>
    /// Record equality compares Parameters by array reference, not by element contents.
    /// </summary>
    public record IotHubActorDeviceCommandRequest(Guid FlowId, string HubIdentifier, string MacAddress, string Scope, string CommandName, object[] Parameters);
}
