/*
 * Immutable message with a hub identifier, type, subtype and string metadata, but no username.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Common.EventContracts.Notification
{
    public record NotificationRequest
        (
            string HubIdentifier,
            string Type,
            string SubType,
            Dictionary<string, string> Metadata
        );
}
