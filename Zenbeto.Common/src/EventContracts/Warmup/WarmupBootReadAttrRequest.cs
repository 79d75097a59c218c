/*
 * Immutable message record carrying only the hub identifier it addresses.
 */
namespace Zenbeto.Common.EventContracts.Warmup
{
    public record WarmupBootReadAttrRequest(string HubIdentifier);
}
