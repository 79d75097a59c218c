/*
 * Immutable message carrying only a hub identifier.
 */
namespace Zenbeto.Common.EventContracts.Notification
{
    public record NotificationResetRequest
        (
            string HubIdentifier
        );
}
