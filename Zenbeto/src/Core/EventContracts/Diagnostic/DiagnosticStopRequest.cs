namespace Zenbeto.Core.EventContracts.Diagnostic
{
    // Event contract
    public record DiagnosticStopRequest(string HubIdentifier);
}
