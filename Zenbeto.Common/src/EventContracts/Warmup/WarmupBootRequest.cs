/*
 * Immutable message record naming a hub and device, with retry, read and time-zone flags.
 */
namespace Zenbeto.Common.EventContracts.Warmup
{
    public record WarmupBootRequest(string HubIdentifier, string Device, bool RetryAll, bool AlsoRead, bool timeZonechanged = false);
}
