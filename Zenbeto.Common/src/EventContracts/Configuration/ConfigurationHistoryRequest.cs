namespace Zenbeto.Common.EventContracts.Configuration;

/// <param name="HubIdentifier">The device identifier</param>
public record ConfigurationHistoryRequest(string HubIdentifier);
