using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw;
using Google.Protobuf;

public class ConcurrentWarmupException : Exception
{
    public ConcurrentWarmupException() { }
    public ConcurrentWarmupException(string message) : base(message) {}
    public ConcurrentWarmupException(string message, Exception inner) : base(message, inner) { }
}

public class MqttConnectionException : Exception
{
    public MqttConnectionException() { }
    public MqttConnectionException(string message) : base(message) {}
    public MqttConnectionException(string message, Exception inner) : base(message, inner) { }

}

public class MqttNotConnectedException : Exception
{
    public MqttNotConnectedException() {}
    public MqttNotConnectedException(string message) : base(message) {}
    public MqttNotConnectedException(string message, Exception inner) : base(message, inner) { }

}

/// <summary>
/// This class handle and simplify the communication between our provider and miniGW
/// </summary>
public abstract class BrokerAsyncService: IRabbitAsyncService
{
    /// <summary>
    /// The queue for sending an mess to miniGW
    /// </summary>
    protected const string MINIGW_KEY = "virtualgw-to-minigw-rpc-request";

    /// <summary>
    /// Exchange name as defined by the RabbitMQ MQTT plugin
    /// </summary>
    public const string RABBIT_MQTT_EXCHANGE = "amq.topic";

    #region HandleMessage from VirtualGw to MinigGw

    /// <summary>
    /// The list of the command divided by miniGw
    /// </summary>
    protected Dictionary<string, CommandBatch?> _commandBatch = new();

    /// <summary>
    /// Guards access to _commandBatch
    /// </summary>
    private readonly object _commandBatchLock = new();

    /// <summary>
    /// call the Lower CallAsync and Call
    /// </summary>
    /// <param name="subSystem"></param>
    /// <param name="rid"></param>
    /// <param name="hub"></param>
    /// <param name="funcName"></param>
    /// <param name="payload"></param>
    /// <param name="qos1"></param>
    /// <returns></returns>
    protected abstract Task LowCallAsync(string subSystem, int rid,
        string hub, string funcName, IEnumerable<byte> payload, bool qos1);
    #endregion

    /// <summary>
    /// check if exists the miniGw and inizialize the array otherwise reset an existing one
    /// </summary>
    /// <param name="hubIdentifier"></param>
    /// <returns></returns>
    public Task Buffer(string hubIdentifier)
    {
        lock (_commandBatchLock)
        {
            if (_commandBatch.ContainsKey(hubIdentifier))
                _commandBatch[hubIdentifier] = new();
            else
                _commandBatch.Add(hubIdentifier, new());
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// Send at most 10 command in one TCP packet, then clean the array of that specific miniGW
    /// </summary>
    /// <param name="subSystem"></param>
    /// <param name="hubIdentifier"></param>
    /// <param name="qos1"></param>
    /// <returns></returns>
    public async Task Flush(string subSystem, string hubIdentifier, bool qos1, int bid)
    {
        CommandBatch? c;
        bool found;
        lock (_commandBatchLock)
        {
            found = _commandBatch.TryGetValue(hubIdentifier, out c);
        }
        if (found)
        {
            bool first = true;
            int counter = 256 + bid;
            try
            {
                var subCmd = from cmd in c.Operations
                             select cmd;
                var flush = subCmd.Chunk(10);
                foreach (var f in flush)
                {
                    var batchMessage = new CommandBatchWriteRequest
                    {
                        Batch = new CommandBatch
                        {
                            Operations = { f },
                            Clear = first,
                            Bid = bid,
                            Ping = true
                        },
                    };
                    first = false;
                    byte[] content = new byte[batchMessage.CalculateSize()];
                    var cos = new Google.Protobuf.CodedOutputStream(content);
                    batchMessage.WriteTo(cos);
                    await LowCallAsync(subSystem, counter++, hubIdentifier, "ZE.CommandBatchWriteRequest", content, qos1);
                }
                lock (_commandBatchLock)
                {
                    _commandBatch[hubIdentifier] = null;
                }
            }
            catch (Exception e) when(e is NullReferenceException || e is IndexOutOfRangeException)
            {
                throw new ConcurrentWarmupException($"Another warmup is running for the same hubId {hubIdentifier}: this one will be stopped");
            }
        }
    }

    /// <summary>
    /// Prepare the message and the payload in order to send it to miniGW
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="Q"></typeparam>
    /// <param name="subSystem"></param>
    /// <param name="rid"></param>
    /// <param name="hub"></param>
    /// <param name="funcName"></param>
    /// <param name="parser"></param>
    /// <param name="request"></param>
    /// <param name="qos1"></param>
    /// <returns></returns>
    public async Task CallAsync<T, Q>(string subSystem, int rid, string hub,
        string funcName, MessageParser<T> parser, Q request, bool qos1 = false)
        where T : Google.Protobuf.IMessage<T>
        where Q : Google.Protobuf.IMessage<Q>
    {
        await LowCallAsync(subSystem, rid, hub, funcName, request.ToByteArray(), qos1);
    }

    /// <summary>
    /// call IEEE trasmission to MinigW
    /// </summary>
    /// <param name="subSystem"></param>
    /// <param name="rid"></param>
    /// <param name="hub"></param>
    /// <param name="ieee"></param>
    /// <param name="options"></param>
    /// <param name="clusterId"></param>
    /// <param name="payload1"></param>
    /// <param name="qos1"></param>
    /// <returns></returns>
    public async Task ZdoAsync(string subSystem, int rid, string hub,
        byte[] ieee, uint options, ushort clusterId, IEnumerable<byte> payload1, bool qos1 = false)
    {
        byte[] array = payload1.ToArray();
        byte[] zclHeader = new byte[1];
        using MemoryStream ms = new MemoryStream();
        ms.Write(zclHeader, 0, zclHeader.Length);
        ms.Write(array, 0, array.Length);
        await CallAsync(
            subSystem,
            rid, hub,
            "ZB.ZDO_GenericRequest",
            ZBZDO_GenericResponse.Parser,
            new ZBZDO_GenericRequest
            {
                IEEE = Google.Protobuf.ByteString.CopyFrom(ieee),
                Payload = Google.Protobuf.ByteString.CopyFrom(ms.ToArray()),
                Options = options,
                ClusterId = clusterId,
                Rid = rid
            },
            qos1
        );
    }

    /// <summary>
    /// call short address trasmission
    /// </summary>
    /// <param name="subSystem"></param>
    /// <param name="rid"></param>
    /// <param name="hub"></param>
    /// <param name="dstAddress"></param>
    /// <param name="options"></param>
    /// <param name="clusterId"></param>
    /// <param name="payload1"></param>
    /// <param name="qos1"></param>
    /// <returns></returns>
    public async Task ZdoAsync(string subSystem, int rid, string hub,
        ushort dstAddress, uint options, ushort clusterId, IEnumerable<byte> payload1, bool qos1 = false)
    {
        byte[] array = payload1.ToArray();
        byte[] zclHeader = new byte[1];
        MemoryStream ms = new MemoryStream();
        ms.Write(zclHeader, 0, zclHeader.Length);
        ms.Write(array, 0, array.Length);

        await CallAsync(
            subSystem,
            rid,
            hub,
            "ZB.ZDO_GenericRequest",
            ZBZDO_GenericResponse.Parser,
            new ZBZDO_GenericRequest
            {
                ShortAddress = dstAddress,
                Payload = Google.Protobuf.ByteString.CopyFrom(ms.ToArray()),
                Options = options,
                ClusterId = clusterId,
                Rid = rid
            },
            qos1
        );
    }

    /// <summary>
    /// ask for getting an attribut using short address
    /// </summary>
    /// <param name="subSystem"></param>
    /// <param name="rid"></param>
    /// <param name="hub"></param>
    /// <param name="addr"></param>
    /// <param name="endPoint"></param>
    /// <param name="profileId"></param>
    /// <param name="clusterId"></param>
    /// <param name="commandId"></param>
    /// <param name="payload1"></param>
    /// <param name="MfgCode"></param>
    /// <param name="serverToClient"></param>
    /// <param name="disableDefaultResponse"></param>
    /// <param name="isGlobalCommand"></param>
    /// <param name="isGroupAddress"></param>
    /// <param name="qos1"></param>
    /// <returns></returns>
    public async Task ZclAsync(string subSystem, int rid, string hub,
        ushort addr, byte endPoint, ushort profileId,
        ushort clusterId, byte commandId, IEnumerable<byte> payload1,
        ushort MfgCode = 0, bool serverToClient = false, bool disableDefaultResponse = false,
        bool isGlobalCommand = false, bool isGroupAddress = false, bool qos1 = false)
    {
        payload1 = payload1 ?? new List<byte>();
        await CallAsync(subSystem, rid, hub,
            "ZB.sendCommand",
            ZBSendCommandResponse.Parser,
            new ZBSendCommandRequest
            {
                ShortAddress = addr,
                Endpoint = endPoint,
                ProfileId = (uint)(endPoint != 100 ? profileId : 0x1994), //SAP Application profile id = 0x1994
                ClusterId = clusterId,
                CommandId = commandId,
                Parameters = Google.Protobuf.ByteString.CopyFrom(payload1.ToArray()),
                MfgCode = MfgCode,
                ServerToClient = serverToClient,
                DisableDefaultResponse = disableDefaultResponse,
                IsGlobalCommand = isGlobalCommand,
                IsGroupAddress = isGroupAddress,
                Rid = rid
            },
            qos1
        );
    }


    /// <summary>
    /// ask for getting an attribut using IEEE
    /// </summary>
    /// <param name="subSystem"></param>
    /// <param name="rid"></param>
    /// <param name="hub"></param>
    /// <param name="ieee"></param>
    /// <param name="endPoint"></param>
    /// <param name="profileId"></param>
    /// <param name="clusterId"></param>
    /// <param name="commandId"></param>
    /// <param name="payload1"></param>
    /// <param name="MfgCode"></param>
    /// <param name="serverToClient"></param>
    /// <param name="disableDefaultResponse"></param>
    /// <param name="isGlobalCommand"></param>
    /// <param name="qos1"></param>
    /// <returns></returns>
    public async Task ZclAsync(string subSystem, int rid, string hub,
        byte[] ieee,
        byte endPoint, ushort profileId,
        ushort clusterId, byte commandId,
        IEnumerable<byte> payload1,
        ushort MfgCode = 0, bool serverToClient = false, bool disableDefaultResponse = false,
        bool isGlobalCommand = false, bool qos1 = false)
    {
        byte[] array = payload1.ToArray();
        await CallAsync(subSystem, rid,
            hub,
            "ZB.sendCommand",
            ZBSendCommandResponse.Parser,
            new ZBSendCommandRequest
            {
                IEEE = Google.Protobuf.ByteString.CopyFrom(ieee),
                Endpoint = endPoint,
                ProfileId = endPoint != 100 ? profileId : (uint)0x1994, //SAP app profile id
                ClusterId = clusterId,
                CommandId = commandId,
                Parameters = Google.Protobuf.ByteString.CopyFrom(array),
                MfgCode = MfgCode,
                ServerToClient = serverToClient,
                DisableDefaultResponse = disableDefaultResponse,
                IsGlobalCommand = isGlobalCommand,
                IsGroupAddress = false,
                Rid = rid
            },
            qos1
        );
    }
}
