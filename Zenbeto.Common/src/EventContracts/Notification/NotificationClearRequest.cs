/*
 * Immutable message naming a hub identifier and a username, and nothing else.
 */
namespace Zenbeto.Common.EventContracts.Notification
{
    public record NotificationClearRequest
        (
            string HubIdentifier,
            string Username
        );
}
