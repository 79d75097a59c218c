namespace Zenbeto.Common.EventContracts.Actors;

/// <summary>
/// ActorResponse per compatibilità
/// </summary>
public record ActorResponse(bool Success);
