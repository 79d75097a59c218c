using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenbeto.Common.Interfaces.Provided;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Protocol;
using Newtonsoft.Json;
using Zenbeto.Common.Attributes;

namespace Zenbeto.Common.Services;

/// <summary>
/// The routing key becomes the MQTT topic; the injected client is connected where it is registered.
/// </summary>
[AutoWireSingleton]
public class MosquitoSenderService : IBrokerSenderService
{
    private readonly IMqttClient _mqttClient;

    public MosquitoSenderService(IMqttClient mqttClient)
    {
        _mqttClient = mqttClient;
    }

    public async Task SendAsync(
        string subSystem,
        string routingKey,
        Dictionary<string, object> headers,
        IEnumerable<byte>? payload1 = null)
    {
        // Determine QoS
        var qos = MqttQualityOfServiceLevel.AtMostOnce; // default
        // The comparison is ordinal and case-sensitive, so only exactly "wup" gets at-least-once
        // delivery; any other value, including null, stays at most once.
        if (subSystem == "wup")
        {
            qos = MqttQualityOfServiceLevel.AtLeastOnce;
        }

        // Handle payload (or default to empty array if null)
        byte[] payload = payload1?.ToArray() ?? Array.Empty<byte>();

        // Build the MQTT message
        var message = new MqttApplicationMessageBuilder()
            .WithTopic(routingKey)
            .WithPayload(payload)
            .WithQualityOfServiceLevel(qos)
            .Build();


        // Send the message
        if (!_mqttClient.IsConnected)
        {
            // This check runs before PublishAsync, so nothing is sent while disconnected; callers
            // must catch this and resend themselves.
            throw new MqttNotConnectedException($"Failed to execute SendAsync with topic {routingKey}. MqttClient is not connected!");
        }

        await _mqttClient.PublishAsync(message);

    }

}
