/*
 * Immutable event record whose only data is a hub identifier.
 */
namespace Zenbeto.Core.EventContracts.Diagnostic
{
    public record DiagnosticRestartRequest(string HubIdentifier);
}
