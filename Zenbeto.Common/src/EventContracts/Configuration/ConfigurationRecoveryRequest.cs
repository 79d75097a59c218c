/*
 * Recovery message naming a hub and a date passed as a string.
 */
namespace Zenbeto.Common.EventContracts.Configuration;

public record ConfigurationRecoveryRequest(
    string HubIdentifier,
    string date
);
