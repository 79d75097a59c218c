/*
 * Carries one OTA progress report for the device Ieee on a hub, with text and integer status, a
 * percentage and an optional failure reason. The only constructor sets every property; being
 * init-only, they change only through a with-expression copy.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenbeto.Common.EventContracts.Core;

/// <summary>
/// Ota execution payload
/// </summary>
public record EventOtaProgress
{   
    /// <summary>
    /// NotNull tells nullable analysis that reading these properties yields non-null values.
    /// </summary>
    [NotNull]
    public string HubIdentifier { get; init; }

    [NotNull]
    public string Ieee { get; init; }

    [NotNull]
    public string Status { get; init; }

    [NotNull]
    public string? Message { get; init; }

    public uint Percentage { get; init; }

    public string? FailReason { get; init; }

    /// <summary>
    /// Integer status for obsolete compatibility
    /// </summary>
    public uint IntStatus { get; init; }

    /// <summary>
    /// Identifier of the fw installed (url)
    /// </summary>
    [NotNull]
    public string ID { get; init; }

    public EventOtaProgress(string hubIdentifier, string id, string ieee, string status, string message,
        uint percentage, string failReason, uint intstatus)
    {
        HubIdentifier = hubIdentifier;
        ID = id;
        Ieee = ieee;
        Status = status;
        Message = message;
        Percentage = percentage;
        FailReason = failReason;
        IntStatus = intstatus;
    }
}
