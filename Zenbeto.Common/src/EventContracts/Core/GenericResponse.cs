/*
 * Reply contract that reports only whether the requested operation succeeded.
 */
namespace Zenbeto.Common.EventContracts.Core;

public record GenericResponse(bool Success);
