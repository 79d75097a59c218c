namespace Zenbeto.Common.EventContracts.Core;

/// <summary>
/// OTA Session progression update event
/// </summary>
public record EventOtaSessionUpdate(string HubIdentifier, string SessionId, string SessionStatus, int IntSessionStatus);
