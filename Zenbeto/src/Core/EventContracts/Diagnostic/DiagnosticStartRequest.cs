/*
 * Message record carrying a single hub identifier string, compared by value.
 */
namespace Zenbeto.Core.EventContracts.Diagnostic
{
    public record DiagnosticStartRequest(string HubIdentifier);
}
