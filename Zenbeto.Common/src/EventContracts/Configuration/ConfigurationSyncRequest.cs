/*
 * Sync message whose only data is the hub identifier.
 */
namespace Zenbeto.Common.EventContracts.Configuration;

public record ConfigurationSyncRequest(string HubIdentifier);
