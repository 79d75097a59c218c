/*
 * Restore message for one hub, with a flag choosing whether to reconfigure.
 */
namespace Zenbeto.Common.EventContracts.Backup;

public record BackupRestoreRequest(string HubIdentifier, bool Reconfigure);
