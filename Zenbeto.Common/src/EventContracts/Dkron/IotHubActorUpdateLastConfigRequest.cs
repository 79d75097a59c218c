/*
 * Positional record pairing a hub identifier with an integer Rid for a last-config update request.
 */
namespace Zenbeto.Common.EventContracts.Dkron
{
    public record IotHubActorUpdateLastConfigRequest(string HubIdentifier, int Rid);
}
