/*
 * Positional record carrying a flow Guid, hub identifier, MAC address, scope, and one property
 * name with an untyped value to write.
 */
using System;

namespace Zenbeto.Common.EventContracts.Dkron
{
    public record IotHubActorWritePropertyRequest(Guid FlowId, string HubIdentifier, string MacAddress, string Scope, string PropertyName, object PropertyValue);
}
