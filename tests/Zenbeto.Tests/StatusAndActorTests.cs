/*
 * Checks the status store and the services that use it, each test against a fresh file database.
 * The store reads and writes records by partition and row, and purges them by hub. A recording
 * sender stands in for the gateway link, and an in-memory bus stands in for the event bus. The
 * actor and cluster tests go through the store: they find a channel, turn it into a gateway call,
 * or turn an attribute report into a published property change.
 */
using Google.Protobuf;
using MassTransit;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Zenbeto.Common.EventContracts.Core;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Common.Poco;
using Zenbeto.Core.Configuration;
using Zenbeto.Core.Json;
using Zenbeto.Core.Services;
using Zenbeto.Core.Utils;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw;
using Zenbeto.HappyHome20.ObjModel;
using Xunit;

namespace Zenbeto.Tests;

public class StatusAndActorTests : IDisposable
{
    const string Hub = "aa-bb-cc";
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own uniquely named
    /// database file and starts empty.
    /// </summary>
    readonly string _dbName = $"status-{Guid.NewGuid():N}.db";
    readonly StatusLiteDBService _store;

    public StatusAndActorTests()
    {
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["databaseName"] = _dbName }).Build();
        _store = new StatusLiteDBService(configuration, NullLogger<StatusLiteDBService>.Instance, new SerializerOptions());
    }

    public void Dispose()
    {
        _store.Dispose();
        // The store is disposed before its file is deleted, so no test leaves a database behind.
        File.Delete(_dbName);
    }

    /// <summary>
    /// Every lamp shares the hub and endpoint 1, so all of them land in the same ChannelInfo
    /// partition and differ only by their row id.
    /// </summary>
    static ChannelInfo Lamp(string id) => new ChannelInfo(Hub, true, id)
    {
        ActuationModes = new List<ActuationModes> { ActuationModes.Lamp },
        Endpoint = 1,
        MacAddress = "0011223344556677"
    };

    [Fact]
    public async Task LocalStoreKeepsRecordsByPartitionAndRow()
    {
        await _store.Set(Lamp("ch1"));
        // The array overload of Set is used here, so the count of two below shows that the single
        // and the array writes both reach the same partition.
        await _store.Set(new[] { Lamp("ch2") });

        var read = await _store.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(Hub), "ch1");
        Assert.Equal("0011223344556677", read.MacAddress);
        Assert.Equal(ActuationModes.Lamp, Assert.Single(read.ActuationModes));
        // Get without a row key returns the whole partition: ch1 and ch2.
        Assert.Equal(2, (await _store.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(Hub))).Count);

        // Deleting by the record read back removes only its own row, and ch2 stays as the only
        // entry.
        await _store.Del(read);
        Assert.Null(await _store.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(Hub), "ch1"));
        Assert.Equal("ch2", Assert.Single(await _store.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(Hub))).RowKey);
    }

    [Fact]
    public async Task PurgingStatusOrWarmupKeepsTheTopology()
    {
        await _store.Set(Lamp("ch1"));
        // The status record is keyed by hub and MAC, in a partition apart from the channel's.
        await _store.Set(new DeviceStatus(Hub, "0011223344556677", "01/0000/0006.0000") { Value = true });

        await _store.PurgeStatus(Hub);
        await _store.PurgeWarmup(Hub);

        // After both purges the status partition for the MAC reads as empty rather than null.
        Assert.Empty(await _store.Get<DeviceStatus>(DeviceStatus.GetPartitionKey(Hub, "0011223344556677")));
        // The purges leave the channel record in place, so the hub's channels survive.
        Assert.NotNull(await _store.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(Hub), "ch1"));
    }

    [Fact]
    public async Task NotEqualConditionOnABooleanPropertyHoldsWhenTheValueDiffers()
    {
        await _store.Set(new ChannelStatus(Hub, "ch1", "OnOff") { Value = true });
        // The stored value is true and the condition is "!= false", so Evaluate must compare the
        // values as booleans and find them different.
        var match = new ReadProperty { FunctionChannel = "ch1", PropertyName = "OnOff", Operator = "!=", Value = false };

        Assert.True(await WorkflowUtils.Evaluate(_store, Hub, match));
    }

    [Fact]
    public async Task CommandIsSentToTheStoredChannel()
    {
        await _store.Set(Lamp("ch1"));
        var sender = new RecordingSender();
        // One recorder is handed in twice, as the sync and the async sender, so every gateway call
        // ends up in one list.
        var actor = new VirtualActorService(new ObjectModelService(), sender, sender, _store);

        Assert.True(await actor.ExecuteCommand(Hub, "ch1", "On", new object[0]));
        // An unknown channel id gives false and sends nothing, which is why only one entry is
        // recorded below.
        Assert.False(await actor.ExecuteCommand(Hub, "missing", "On", new object[0]));

        // The channel's MAC 0011223344556677 reaches the gateway as 7766554433221100, so the IEEE
        // address is sent with its bytes reversed.
        Assert.Equal("sync 7766554433221100 ep1 cluster0006 cmd01 mfg0000 []", Assert.Single(sender.Sent));
    }

    [Fact]
    public async Task ZigbeeActorEncodesCommandPayload()
    {
        var sender = new RecordingSender();
        var actor = new ZigbeeVirtualActorService(sender);

        // The first argument is passed as null, and the command goes out on the async path.
        await actor.SendDeviceCommand(null, Hub, Lamp("ch1"), "DimTo", new object[] { 0.5 });

        Assert.Equal("async 7766554433221100 ep1 cluster0008 cmd04 mfg0000 [7F-32-00]", Assert.Single(sender.Sent));
    }

    [Fact]
    public async Task AttributeReportIsPublishedAsPropertyChange()
    {
        var onOff = Lamp("ch1");
        onOff.ActuationModes = new List<ActuationModes> { ActuationModes.OnOff };
        await _store.Set(onOff);
        var device = new DeviceInfo(Hub, true, "0011223344556677");
        device.Endpoints.Add(new DeviceInfoItem { Endpoint = 1, FunctionChannel = "ch1" });
        await _store.Set(device);

        var received = new TaskCompletionSource<EventPropertyChanged>();
        // The handler completes the TaskCompletionSource with the first EventPropertyChanged it
        // gets; TrySetResult ignores any later ones instead of throwing.
        var bus = Bus.Factory.CreateUsingInMemory(cfg =>
            cfg.ReceiveEndpoint("events", e => e.Handler<EventPropertyChanged>(ctx => { received.TrySetResult(ctx.Message); return Task.CompletedTask; })));
        await bus.StartAsync();
        try
        {
            var service = new ClusterLibraryService(_store, bus, NullLogger<ClusterLibraryService>.Instance);
            // The IEEE bytes are the stored MAC reversed, and the report is for endpoint 1, which
            // the DeviceInfo maps to ch1.
            await service.ReadOrReportAttribute(Hub, new byte[] { 0x77, 0x66, 0x55, 0x44, 0x33, 0x22, 0x11, 0x00 }, 1, 0, 0x0006, 0x0000, (byte)1);

            // Waiting against a ten-second delay bounds the test: if no event arrives, the assert
            // fails instead of hanging.
            Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(10000)));
            var changed = received.Task.Result;
            // The value is lower-cased because a boolean's ToString gives "True".
            Assert.Equal(("ch1", "OnOff", "true"), (changed.FunctionChannel, changed.PropertyName, changed.Value.ToString().ToLowerInvariant()));
        }
        finally
        {
            // The bus is stopped in finally, so a failed assert does not leave it running.
            await bus.StopAsync();
        }
    }

    /// <summary>Records what the services hand to the gateway link.</summary>
    class RecordingSender : IRabbitSyncService, IRabbitAsyncService
    {
        public List<string> Sent { get; } = new List<string>();

        /// <summary>
        /// Each call becomes one line: the kind, the IEEE address as plain hex, the endpoint, the
        /// cluster, command and manufacturer code in fixed-width hex, and the payload as dashed
        /// hex.
        /// </summary>
        void Record(string kind, byte[] ieee, byte ep, ushort cluster, byte cmd, ushort mfg, IEnumerable<byte> payload) =>
            Sent.Add($"{kind} {BitConverter.ToString(ieee).Replace("-", "")} ep{ep} cluster{cluster:X4} cmd{cmd:X2} mfg{mfg:X4} [{BitConverter.ToString(payload.ToArray())}]");

        public Task<ZBSendCommandResponse> ZclSync(string hub, byte[] ieee, byte endPoint, ushort profileId, ushort clusterId, byte commandId,
            IEnumerable<byte> payload, ushort mfgCode = 0, bool serverToClient = false, bool disableDefaultResponse = false, bool isGlobalCommand = false, int timeout = 0)
        {
            Record("sync", ieee, endPoint, clusterId, commandId, mfgCode, payload);
            // Reports success so that the sync command path reads as sent.
            return Task.FromResult(new ZBSendCommandResponse { Result = true });
        }

        public Task ZclAsync(string subSystem, int rid, string hub, byte[] ieee, byte endPoint, ushort profileId, ushort clusterId, byte commandId,
            IEnumerable<byte> payload1, ushort MfgCode = 0, bool serverToClient = false, bool disableDefaultResponse = false, bool isGlobalCommand = false, bool qos1 = false)
        {
            Record("async", ieee, endPoint, clusterId, commandId, MfgCode, payload1);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The remaining members throw, so a service that reaches for a call these tests do not
        /// expect fails loudly.
        /// </summary>
        public Task<T> CallSync<T, TQ>(string hub, string funcName, MessageParser<T> parser, TQ request, int timeout = 0) where T : IMessage<T> where TQ : IMessage<TQ> => throw new NotSupportedException();
        public Task<ZdoGenericResponseData> ZdoSync(string hub, byte[] ieee, uint options, ushort clusterId, IEnumerable<byte> payload1, int timeout = 0) => throw new NotSupportedException();
        public Task<ZdoGenericResponseData> ZdoSync(string hub, ushort dstAddress, uint options, ushort clusterId, IEnumerable<byte> payload) => throw new NotSupportedException();
        public Task<ZBSendCommandResponse> ZclSync(string hub, ushort addr, byte endPoint, ushort profileId, ushort clusterId, byte commandId, IEnumerable<byte> payload, ushort mfgCode = 0, bool serverToClient = false, bool disableDefaultResponse = false, bool isGlobalCommand = false, bool isGroupAddress = false) => throw new NotSupportedException();
        public Task Buffer(string hubIdentifier) => throw new NotSupportedException();
        public Task Flush(string subSystem, string hubIdentifier, bool qos1, int bid) => throw new NotSupportedException();
        public Task CallAsync<T, Q>(string subSystem, int rid, string hub, string funcName, MessageParser<T> parser, Q request, bool qos1 = false) where T : IMessage<T> where Q : IMessage<Q> => throw new NotSupportedException();
        public Task ZdoAsync(string subSystem, int rid, string hub, byte[] ieee, uint options, ushort clusterId, IEnumerable<byte> payload1, bool qos1 = false) => throw new NotSupportedException();
        public Task ZdoAsync(string subSystem, int rid, string hub, ushort dstAddress, uint options, ushort clusterId, IEnumerable<byte> payload1, bool qos1 = false) => throw new NotSupportedException();
        public Task ZclAsync(string subSystem, int rid, string hub, ushort addr, byte endPoint, ushort profileId, ushort clusterId, byte commandId, IEnumerable<byte> payload1, ushort MfgCode = 0, bool serverToClient = false, bool disableDefaultResponse = false, bool isGlobalCommand = false, bool isGroupAddress = false, bool qos1 = false) => throw new NotSupportedException();
    }
}
