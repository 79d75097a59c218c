/*
 * Value-compared message naming a hub, a function channel and a property on it.
 */
namespace Zenbeto.Common.EventContracts.Alarm
{
    public record AlarmConnectivityRequest(
        string HubIdentifier,
        string FunctionChannel,
        string PropertyName);
}
