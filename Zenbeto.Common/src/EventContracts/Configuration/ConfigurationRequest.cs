/*
 * Configuration message for one hub, with a clear-status flag and an Etag string.
 */
namespace Zenbeto.Common.EventContracts.Configuration
{
    public record ConfigurationRequest(
        string HubIdentifier,
        bool ClearStatus,
        string Etag
    );
}
