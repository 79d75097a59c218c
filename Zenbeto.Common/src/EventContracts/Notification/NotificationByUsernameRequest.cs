/*
 * Immutable message pairing a hub identifier and a username with a subtype and string key-value
 * metadata.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Common.EventContracts.Notification
{
    public record NotificationByUsernameRequest
        (
        string HubIdentifier,
        string Username,
        string SubType,
        Dictionary<string, string> Metadata
        );
}
