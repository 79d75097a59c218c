/*
 * Reply reporting the restore outcome as a single boolean.
 */
namespace Zenbeto.Common.EventContracts.Backup;

public record BackupRestoreResponse(
    bool Success);
