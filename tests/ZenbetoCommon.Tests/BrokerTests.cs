using Google.Protobuf;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Protocol;
using Xunit;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Common.Poco;
using Zenbeto.Common.Services;
using Zenbeto.Common.Utils;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Common;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw;

namespace ZenbetoCommon.Tests;

/// <summary>
/// IClassFixture starts one broker for all tests of this class.
/// </summary>
public class BrokerTests : IClassFixture<MosquittoBroker>
{
    private readonly MosquittoBroker _broker;

    public BrokerTests(MosquittoBroker broker)
    {
        _broker = broker;
    }

    private async Task<IMqttClient> Connect()
    {
        var client = new MqttFactory().CreateMqttClient();
        await client.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", _broker.Port).Build());
        return client;
    }

    [Fact]
    public async Task MosquitoSenderService_PublishReachesASubscriber()
    {
        using var subscriber = await Connect();
        var received = new TaskCompletionSource<MqttApplicationMessage>();
        // The handler is attached before subscribing, so a message arriving right after the
        // subscription is not missed.
        subscriber.ApplicationMessageReceivedAsync += e =>
        {
            received.TrySetResult(e.ApplicationMessage);
            return Task.CompletedTask;
        };
        // "#" matches any depth. "&rid=3" is ordinary text within the last topic level.
        await subscriber.SubscribeAsync("hub-1/#", MqttQualityOfServiceLevel.AtLeastOnce);
        using var publisher = await Connect();

        await new MosquitoSenderService(publisher).SendAsync("wup", "hub-1/ZB/sendCommand&rid=3",
            new Dictionary<string, object>(), new byte[] { 1, 2, 3 });

        Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(5000)));
        Assert.Equal("hub-1/ZB/sendCommand&rid=3", received.Task.Result.Topic);
        Assert.Equal(new byte[] { 1, 2, 3 }, received.Task.Result.Payload);
        // A client that was never connected surfaces MqttNotConnectedException through SendAsync.
        await Assert.ThrowsAsync<MqttNotConnectedException>(() =>
            new MosquitoSenderService(new MqttFactory().CreateMqttClient())
                .SendAsync(null, "hub-1/x", new Dictionary<string, object>(), null));
    }

    /// <summary>
    /// A stand-in for the mini-gateway: answers each ZCL request on the reply topic named by the
    /// request's "s" parameter, with the same rid. Hub "silent" gets no answer, hub "failing" an
    /// exception reply.
    /// </summary>
    private async Task<IMqttClient> StartGateway()
    {
        var gateway = await Connect();
        gateway.ApplicationMessageReceivedAsync += async e =>
        {
            // A request topic looks like
            // "virtualgw-to-minigw-rpc-request/hub-1/ZB/sendCommand&s=reply&rid=3". That gives hub
            // "hub-1", func "ZB/sendCommand", and extras s and rid.
            string[] parts = e.ApplicationMessage.Topic.Split('&');
            // Every extra must be key=value; a part with no "=" makes the handler throw.
            var extras = parts.Skip(1).ToDictionary(x => x.Split('=')[0], x => x.Split('=')[1]);
            string[] levels = parts[0].Split('/');
            string hub = levels[1], func = string.Join("/", levels.Skip(2));
            // Without a reply the caller must hit its timeout.
            if (hub == "silent")
                return;
            string replyTopic = $"{extras["s"]}/{func}&rid={extras["rid"]}";
            byte[] reply;
            if (hub == "failing")
            {
                // status=EX with a CallExceptionResponse payload is what the caller turns into an
                // RPCException.
                replyTopic += "&status=EX";
                reply = new CallExceptionResponse { Message = "boom", TypeName = "GatewayError" }.ToByteArray();
            }
            else
            {
                replyTopic += "&status=OK";
                var request = ZBSendCommandRequest.Parser.ParseFrom(e.ApplicationMessage.Payload);
                // Result is true only for short address 0x1234, and the parameters are echoed. A
                // reply therefore shows both which request it answers and that the payload
                // arrived.
                reply = new ZBSendCommandResponse { Result = request.ShortAddress == 0x1234, Payload = request.Parameters }.ToByteArray();
            }
            await gateway.PublishAsync(new MqttApplicationMessageBuilder().WithTopic(replyTopic).WithPayload(reply).Build());
        };
        await gateway.SubscribeAsync("virtualgw-to-minigw-rpc-request/#");
        return gateway;
    }

    [Fact]
    public async Task RabbitSyncService_FromTheContainer_GetsTheReplyByRequestId_OrTimesOut()
    {
        using var gateway = await StartGateway();
        // The test host is the entry assembly: point the dependency scan at this test's own deps file.
        AppDomain.CurrentDomain.SetData("APP_CONTEXT_DEPS_FILES", typeof(BrokerTests).Assembly.Location.Replace(".dll", ".deps.json"));
        // The services come from the real container wiring, so the sync service is built as the
        // application builds it.
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:Broker"] = $"mqtt://127.0.0.1:{_broker.Port}" })
            .Build();
        var services = new ServiceCollection()
            .AddSingleton<IConfiguration>(configuration)
            .AddLogging()
            .StartupGWDriverServices()
            .AddCoreServices();
        using var provider = services.BuildServiceProvider();
        var sync = provider.GetRequiredService<IRabbitSyncService>();

        // Both requests share the reply topic, so each reply must be matched by its rid. 0x1234
        // gives true and 0x9999 gives false.
        var reply = await sync.ZclSync("hub-1", 0x1234, 1, 0x0104, 0x0006, 0x01, new byte[] { 9, 8 });
        Assert.True(reply.Result);
        Assert.Equal(new byte[] { 9, 8 }, reply.Payload.ToByteArray());

        var second = await sync.ZclSync("hub-1", 0x9999, 1, 0x0104, 0x0006, 0x01, new byte[] { 7 });
        Assert.False(second.Result);
        Assert.Equal(new byte[] { 7 }, second.Payload.ToByteArray());

        // Hub "silent" never answers, so the 300 ms timeout must end in TimeoutException.
        await Assert.ThrowsAsync<TimeoutException>(() =>
            sync.ZclSync("silent", new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 1, 0x0104, 0x0006, 0x01, new byte[0], timeout: 300));

        var error = await Assert.ThrowsAsync<RPCException>(() =>
            sync.ZclSync("failing", 0x1234, 1, 0x0104, 0x0006, 0x01, new byte[0]));
        // The message and type name are carried over from the CallExceptionResponse.
        Assert.Equal("boom", error.Message);
        Assert.Equal("GatewayError", error.TypeName);
    }
}
