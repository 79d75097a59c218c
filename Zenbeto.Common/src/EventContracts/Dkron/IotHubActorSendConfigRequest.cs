/*
 * Positional record pairing a hub identifier with a function channel identifier for a send-config
 * request.
 */
namespace Zenbeto.Common.EventContracts.Dkron
{
    public record IotHubActorSendConfigRequest(string HubIdentifier, string FunctionChannelId);
}
