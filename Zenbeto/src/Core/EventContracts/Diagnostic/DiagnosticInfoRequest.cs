/*
 * Immutable event record carrying hub id, MAC bytes, index and payload.
 */
namespace Zenbeto.Core.EventContracts.Diagnostic
{
    public record DiagnosticInfoRequest(string HubIdentifier, byte[] MacAddress, int Index, byte[] Payload);
}
