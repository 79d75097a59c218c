// Stand-in for the MQTTnet v4 client (MQTTnet.Client): a small MQTT 3.1.1 client over TCP that
// connects, publishes (QoS 0 and 1), subscribes and receives, with only the members the project calls.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Protocol;

namespace MQTTnet.Client
{
    public class MqttClientOptions
    {
        public string Server { get; set; } = "localhost";
        public int Port { get; set; } = 1883;
        public string ClientId { get; set; } = Guid.NewGuid().ToString("N");
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(10);
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions _options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithTcpServer(string server, int? port = null)
        {
            _options.Server = server;
            _options.Port = port ?? 1883;
            return this;
        }

        public MqttClientOptionsBuilder WithClientId(string clientId)
        {
            _options.ClientId = clientId;
            return this;
        }

        public MqttClientOptions Build() => _options;
    }

    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(string clientId, MqttApplicationMessage applicationMessage)
        {
            ClientId = clientId;
            ApplicationMessage = applicationMessage;
        }

        public string ClientId { get; }
        public MqttApplicationMessage ApplicationMessage { get; }
    }

    public class MqttClientDisconnectedEventArgs : EventArgs
    {
        public MqttClientDisconnectedEventArgs(Exception exception) => Exception = exception;
        public Exception Exception { get; }
    }

    public interface IMqttClient : IDisposable
    {
        bool IsConnected { get; }
        event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;
        event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;
        Task ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default);
        Task PublishAsync(MqttApplicationMessage applicationMessage, CancellationToken cancellationToken = default);
        Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce,
            CancellationToken cancellationToken = default);
        Task DisconnectAsync();
    }

    public sealed class MqttClient : IMqttClient
    {
        const int CONNACK = 2, PUBLISH = 3, PUBACK = 4, SUBACK = 9;

        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        private readonly ConcurrentDictionary<int, TaskCompletionSource<byte[]>> _pending =
            new ConcurrentDictionary<int, TaskCompletionSource<byte[]>>();
        private MqttClientOptions _options;
        private TcpClient _tcp;
        private Stream _stream;
        private int _packetId;
        private volatile bool _connected;

        public bool IsConnected => _connected;
        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;
        public event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;

        /// <summary>
        /// The cancellation token is ignored here and in every other call of this stub, while
        /// MQTTnet aborts the operation when the token is cancelled.
        /// </summary>
        public async Task ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default)
        {
            _options = options;
            _tcp = new TcpClient();
            await _tcp.ConnectAsync(options.Server, options.Port);
            _stream = _tcp.GetStream();
            var connAck = Expect(CONNACK, 0);
            _ = Task.Run(ReadLoop);

            var body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4);      // protocol level 3.1.1
            body.WriteByte(0x02);   // clean session
            // MQTTnet sends a 15-second keep alive by default and pings the broker, while this
            // stub never pings.
            body.WriteByte(0);      // keep alive 0: the broker never drops an idle link
            body.WriteByte(0);
            WriteString(body, options.ClientId);
            await SendPacket(0x10, body.ToArray());

            var ack = await WithTimeout(connAck.Task);
            if (ack.Length < 2 || ack[1] != 0)
            {
                Dispose();
                throw new IOException($"MQTT connection refused, return code {(ack.Length < 2 ? -1 : ack[1])}");
            }
            _connected = true;
        }

        public async Task PublishAsync(MqttApplicationMessage applicationMessage, CancellationToken cancellationToken = default)
        {
            EnsureConnected();
            int qos = (int)applicationMessage.QualityOfServiceLevel;
            // MQTTnet also publishes with QoS 2; this stub throws for it.
            if (qos > 1)
                throw new NotSupportedException("Only QoS 0 and 1 are supported.");

            var body = new MemoryStream();
            WriteString(body, applicationMessage.Topic);
            TaskCompletionSource<byte[]> ack = null;
            if (qos == 1)
            {
                int id = NextPacketId();
                WriteUInt16(body, id);
                ack = Expect(PUBACK, id);
            }
            var payload = applicationMessage.Payload ?? new byte[0];
            body.Write(payload, 0, payload.Length);
            await SendPacket((byte)(0x30 | (qos << 1)), body.ToArray());
            if (ack != null)
                await WithTimeout(ack.Task);
        }

        public async Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce,
            CancellationToken cancellationToken = default)
        {
            EnsureConnected();
            int id = NextPacketId();
            var body = new MemoryStream();
            WriteUInt16(body, id);
            WriteString(body, topic);
            body.WriteByte((byte)qualityOfServiceLevel);
            var ack = Expect(SUBACK, id);
            await SendPacket(0x82, body.ToArray());
            var result = await WithTimeout(ack.Task);
            if (result.Length < 3 || result[2] == 0x80)
                throw new IOException($"MQTT subscription to '{topic}' refused");
        }

        public async Task DisconnectAsync()
        {
            if (_connected)
            {
                _connected = false;
                try { await SendPacket(0xE0, new byte[0]); } catch (IOException) { }
            }
            Dispose();
        }

        public void Dispose()
        {
            _connected = false;
            _tcp?.Close();
        }

        private async Task ReadLoop()
        {
            Exception error = null;
            try
            {
                while (true)
                {
                    int header = (await ReadExact(1))[0];
                    int length = 0;
                    for (int shift = 0; ; shift += 7)
                    {
                        byte b = (await ReadExact(1))[0];
                        length |= (b & 0x7F) << shift;
                        if ((b & 0x80) == 0) break;
                    }
                    byte[] body = await ReadExact(length);
                    int type = header >> 4;
                    if (type == PUBLISH)
                        await OnPublish(header, body);
                    else if (type == CONNACK)
                        Complete(CONNACK, 0, body);
                    else if ((type == PUBACK || type == SUBACK) && body.Length >= 2)
                        Complete(type, (body[0] << 8) | body[1], body);
                }
            }
            catch (Exception e)
            {
                error = e;
            }

            bool wasConnected = _connected;
            _connected = false;
            foreach (var pending in _pending.Values)
                pending.TrySetException(new IOException("MQTT connection closed", error));
            _pending.Clear();
            var handler = DisconnectedAsync;
            // MQTTnet v4 also raises DisconnectedAsync when a connect attempt fails, while this
            // stub raises it only after a link that was connected closes.
            if (wasConnected && handler != null)
                await handler(new MqttClientDisconnectedEventArgs(error));
        }

        private async Task OnPublish(int header, byte[] body)
        {
            int qos = (header >> 1) & 3;
            int pos = 0;
            string topic = ReadString(body, ref pos);
            int id = 0;
            if (qos > 0)
            {
                id = (body[pos] << 8) | body[pos + 1];
                pos += 2;
            }
            var payload = new byte[body.Length - pos];
            Array.Copy(body, pos, payload, 0, payload.Length);

            var handler = ApplicationMessageReceivedAsync;
            if (handler != null)
                await handler(new MqttApplicationMessageReceivedEventArgs(_options.ClientId, new MqttApplicationMessage
                {
                    Topic = topic,
                    Payload = payload,
                    QualityOfServiceLevel = (MqttQualityOfServiceLevel)qos
                }));

            if (qos == 1)
                await SendPacket(0x40, new[] { (byte)(id >> 8), (byte)id });
        }

        private TaskCompletionSource<byte[]> Expect(int type, int id)
        {
            var tcs = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            _pending[(type << 16) | id] = tcs;
            return tcs;
        }

        private void Complete(int type, int id, byte[] body)
        {
            if (_pending.TryRemove((type << 16) | id, out var tcs))
                tcs.TrySetResult(body);
        }

        private async Task<byte[]> WithTimeout(Task<byte[]> task)
        {
            if (await Task.WhenAny(task, Task.Delay(_options.Timeout)) != task)
                throw new TimeoutException("No answer from the MQTT broker");
            return await task;
        }

        private void EnsureConnected()
        {
            if (!_connected)
                throw new InvalidOperationException("The MQTT client is not connected.");
        }

        private int NextPacketId() => (Interlocked.Increment(ref _packetId) % 0xFFFF) + 1;

        private async Task SendPacket(byte header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            int length = body.Length;
            do
            {
                byte b = (byte)(length % 128);
                length /= 128;
                packet.WriteByte(length > 0 ? (byte)(b | 0x80) : b);
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            var bytes = packet.ToArray();

            await _writeLock.WaitAsync();
            try
            {
                await _stream.WriteAsync(bytes, 0, bytes.Length);
                await _stream.FlushAsync();
            }
            finally
            {
                _writeLock.Release();
            }
        }

        private async Task<byte[]> ReadExact(int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = await _stream.ReadAsync(buffer, read, count - read);
                if (n == 0)
                    throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        private static void WriteUInt16(Stream s, int value)
        {
            s.WriteByte((byte)(value >> 8));
            s.WriteByte((byte)value);
        }

        private static void WriteString(Stream s, string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value ?? "");
            WriteUInt16(s, bytes.Length);
            s.Write(bytes, 0, bytes.Length);
        }

        private static string ReadString(byte[] body, ref int pos)
        {
            int length = (body[pos] << 8) | body[pos + 1];
            string s = Encoding.UTF8.GetString(body, pos + 2, length);
            pos += 2 + length;
            return s;
        }
    }
}
