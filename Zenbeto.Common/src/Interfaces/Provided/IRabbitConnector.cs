namespace Zenbeto.Common.Interfaces.Provided;

/// <summary>
/// Binds a temporary subscription to the broker: each message whose routing key matches is handed
/// to <c>onReceived</c> with its routing key, headers and body; <c>onClosed</c> runs when the link
/// drops.
/// </summary>
public interface IRabbitConnector
{
    Task LinkTemporary(string exchange, string subSystem, string queueName, string routingKey,
        Func<string, IDictionary<string, string>, byte[], Task> onReceived, Action onClosed);
}
