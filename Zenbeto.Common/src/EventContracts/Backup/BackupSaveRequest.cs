/*
 * Save message whose only data is the target hub's identifier.
 */
namespace Zenbeto.Common.EventContracts.Backup;

public record BackupSaveRequest(string HubIdentifier);
