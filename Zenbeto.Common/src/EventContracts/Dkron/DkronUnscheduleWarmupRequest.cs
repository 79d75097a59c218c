/*
 * Positional record naming a hub identifier and an integer Rid for a warmup unschedule request.
 */
namespace Zenbeto.Common.EventContracts.Dkron
{
    public record DkronUnscheduleWarmupRequest(string HubIdentifier, int Rid);
}
