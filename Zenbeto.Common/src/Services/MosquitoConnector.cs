using Zenbeto.Common.Attributes;
using Zenbeto.Common.Interfaces.Provided;
using MQTTnet.Client;
using MQTTnet.Protocol;

namespace Zenbeto.Common.Services;

/// <summary>
/// Links replies on the MQTT broker: the routing key's words become topic levels ('.' to '/',
/// '*' to '+'), and each message whose topic matches is handed on with its topic as routing key.
/// </summary>
[AutoWireSingleton]
public class MosquitoConnector : IRabbitConnector
{
    private readonly IMqttClient _mqttClient;

    public MosquitoConnector(IMqttClient mqttClient)
    {
        _mqttClient = mqttClient;
    }

    public async Task LinkTemporary(string exchange, string subSystem, string queueName, string routingKey,
        Func<string, IDictionary<string, string>, byte[], Task> onReceived, Action onClosed)
    {
        string filter = routingKey.Replace('.', '/').Replace('*', '+');
        _mqttClient.ApplicationMessageReceivedAsync += e => Matches(filter, e.ApplicationMessage.Topic)
            ? onReceived(e.ApplicationMessage.Topic, new Dictionary<string, string>(), e.ApplicationMessage.Payload)
            : Task.CompletedTask;
        _mqttClient.DisconnectedAsync += e =>
        {
            onClosed();
            return Task.CompletedTask;
        };
        await _mqttClient.SubscribeAsync(filter, MqttQualityOfServiceLevel.AtLeastOnce);
    }

    private static bool Matches(string filter, string topic)
    {
        string[] f = filter.Split('/'), t = topic.Split('/');
        for (int i = 0; i < f.Length; i++)
        {
            if (f[i] == "#")
                return true;
            if (i >= t.Length || (f[i] != "+" && f[i] != t[i]))
                return false;
        }
        return f.Length == t.Length;
    }
}
