namespace Zenbeto.Common.Interfaces.Provided;

/// <summary>
/// Publishes a payload to the broker under a routing key.
/// </summary>
public interface IBrokerSenderService
{
    Task SendAsync(string subSystem, string routingKey, Dictionary<string, object> headers,
        IEnumerable<byte>? payload1 = null);
}
