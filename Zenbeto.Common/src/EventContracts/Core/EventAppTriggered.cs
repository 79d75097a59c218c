/*
 * Immutable positional record carrying a hub identifier together with context, subject and value
 * strings.
 */
namespace Zenbeto.Common.EventContracts.Core
{
    public record EventAppTriggered(string HubIdentifier, string Context, string Subject, string Value);
}
