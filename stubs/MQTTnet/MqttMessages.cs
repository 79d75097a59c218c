// Stand-in for the MQTTnet v4 client API (messages, factory, QoS levels): only the members the
// project calls. The client in MqttClient.cs speaks MQTT 3.1.1 to a real broker over TCP.
using System;
using System.Text;
using MQTTnet.Client;
using MQTTnet.Protocol;

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }
}

namespace MQTTnet
{
    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; } = new byte[0];
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
    }

    public class MqttApplicationMessageBuilder
    {
        private readonly MqttApplicationMessage _message = new MqttApplicationMessage();

        public MqttApplicationMessageBuilder WithTopic(string topic)
        {
            _message.Topic = topic;
            return this;
        }

        public MqttApplicationMessageBuilder WithPayload(byte[] payload)
        {
            _message.Payload = payload ?? new byte[0];
            return this;
        }

        public MqttApplicationMessageBuilder WithPayload(string payload)
            => WithPayload(Encoding.UTF8.GetBytes(payload ?? ""));

        public MqttApplicationMessageBuilder WithQualityOfServiceLevel(MqttQualityOfServiceLevel qos)
        {
            _message.QualityOfServiceLevel = qos;
            return this;
        }

        /// <summary>
        /// Unlike MQTTnet, which builds a new message on each call, this stub returns the same
        /// instance every time.
        /// </summary>
        public MqttApplicationMessage Build()
        {
            if (string.IsNullOrEmpty(_message.Topic))
                throw new InvalidOperationException("A topic is required.");
            return _message;
        }
    }

    public class MqttFactory
    {
        public IMqttClient CreateMqttClient() => new MqttClient();
    }
}
