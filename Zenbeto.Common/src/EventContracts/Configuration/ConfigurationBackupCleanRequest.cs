namespace Zenbeto.Common.EventContracts.Configuration;

/// <summary>
/// Request for cleaning device configuration backup
/// </summary>
public record ConfigurationBackupCleanRequest(string HubIdentifier);
