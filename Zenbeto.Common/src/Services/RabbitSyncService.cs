/*
 * Turns fire-and-forget publishing into awaitable request/reply calls. Each call first goes
 * through Init, which sets up a temporary reply consumer once per instance and hands out a new
 * request id (rid). The request is then sent through IRabbitAsyncService with this instance's
 * client id and that rid. ConsumerOnReceived reads the rid from each reply's routing key and
 * completes the matching PendingCall. WaitForReply waits for that reply or a timeout, removes the
 * entry, and returns the parsed message or throws. All calls share _pendingCalls and _initialized.
 */
using Zenbeto.Common.Attributes;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Common.Poco;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Common;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw;
using Google.Protobuf;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Zenbeto.Common.Services
{
    [AutoWireSingleton]
    public class RabbitSyncService : IRabbitSyncService
    {
        private readonly IRabbitAsyncService _rabbitAsyncService;
        /// <summary>
        /// Incremented atomically, so the first rid is 1 and no two calls on one instance share an
        /// id until the counter wraps.
        /// </summary>
        private int _lastRid;

        /// <summary>
        /// Used whenever a caller passes a timeout of 0.
        /// </summary>
        const int DEFAULT_TIMEOUT_MS = 2500;
        private readonly IRabbitConnector _rabbitConnector;
        /// <summary>
        /// Keyed by rid. An entry exists from Init or WaitForReply until WaitForReply removes it,
        /// and replies for missing entries are ignored.
        /// </summary>
        private readonly ConcurrentDictionary<int, PendingCall> _pendingCalls = new();
        private readonly string _subSystem;
        /// <summary>
        /// 0 until the reply link is set up, then 1.
        /// </summary>
        private int _initialized;
        private readonly SemaphoreSlim _initLock = new(1, 1);
        /// <summary>
        /// First six characters of a new GUID, so each instance listens on its own reply topic.
        /// </summary>
        private readonly string _ptpClientId;

        public RabbitSyncService(IRabbitAsyncService rabbitAsyncService, IRabbitConnector rabbitConnector)
        {
            _rabbitAsyncService = rabbitAsyncService;
            _rabbitConnector = rabbitConnector;
            // Takes the second dot-separated segment of the entry assembly name in lower case, so
            // "X.Gateway.Api" gives "gateway". A name with no dot makes First throw.
            _subSystem = Assembly.GetEntryAssembly().GetName().Name.Split('.').Skip(1).First().ToLowerInvariant();
            _ptpClientId = Guid.NewGuid().ToString().Substring(0, 6);
        }

        private async Task<int> Init(string funcName)
        {
            // The first caller sets up the reply link; later callers wait until it is up, then skip it.
            if (Volatile.Read(ref _initialized) == 0)
            {
                await _initLock.WaitAsync();
                try
                {
                    // Checked again under the lock because another caller may have finished setup
                    // while this one waited.
                    if (Volatile.Read(ref _initialized) == 0)
                    {
                        // The topic pattern clientId + ".#" matches every routing key whose first
                        // word is this instance's client id, which is how replies reach
                        // ConsumerOnReceived.
                        await _rabbitConnector.LinkTemporary("amq.topic", _subSystem, _ptpClientId, _ptpClientId + ".#",
                            ConsumerOnReceived, () => { _initialized = 1; });
                        Volatile.Write(ref _initialized, 1);
                    }
                }
                finally
                {
                    _initLock.Release();
                }
            }
            // Each rid is taken after setup, so a reply can be routed back to this call.
            int rid = Interlocked.Increment(ref _lastRid);
            // The call is pending before its request goes out, so a quick reply is not dropped.
            if (funcName != null)
                _pendingCalls[rid] = new PendingCall(funcName);
            return rid;
        }

        public async Task<T> CallSync<T, TQ>(string hub,
            string funcName,
            MessageParser<T> parser,
            TQ request,
            int timeout = 0)
            where T : IMessage<T>
            where TQ : IMessage<TQ>
        {
            // Registers the pending call before the request is published.
            int rid = await Init(funcName);

            await _rabbitAsyncService.CallAsync(_ptpClientId, rid, hub, funcName, parser, request);

            return await WaitForReply(parser, funcName, rid, timeout);
        }

        /// <summary>
        /// Status 255 is raised as EntryPointNotFoundException, with the ieee bytes reversed and
        /// dash-joined, so {0x01, 0x02} reads "02-01".
        /// </summary>
        public async Task<ZdoGenericResponseData>
            ZdoSync(string hub, byte[] ieee,
                uint options,
                ushort clusterId,
                IEnumerable<byte> payload1,
                int timeout = 0)
        {
            int rid = await Init("ZB.ZDO_GenericRequest");

            await _rabbitAsyncService.ZdoAsync(_ptpClientId, rid, hub, ieee, options, clusterId, payload1);

            var ret = await WaitForReply(ZBZDO_GenericResponse.Parser,
                "ZB.ZDO_GenericRequest",
                rid, timeout);
            if (ret.Status == 255)
            {
                throw new EntryPointNotFoundException("Device Not found " +
                                                      string.Join("-",
                                                          ieee.Reverse().Select(s => string.Format("{0:X2}", s))));
            }

            // The numeric status is cast straight to the enum, with no range check.
            return new ZdoGenericResponseData()
            {
                RawResponse = ret.RawResponse.ToByteArray(),
                Lqi = ret.Lqi,
                Status = (ZigbeeApsDeDataConfirmStatus)(int)ret.Status
            };
        }

        /// <summary>
        /// Always uses the default timeout, and unlike the ieee overload it does not treat status
        /// 255 specially.
        /// </summary>
        public async Task<ZdoGenericResponseData> ZdoSync(string hub,
            ushort dstAddress,
            uint options,
            ushort clusterId,
            IEnumerable<byte> payload)
        {
            int rid = await Init("ZB.ZDO_GenericRequest");

            await _rabbitAsyncService.ZdoAsync(_ptpClientId, rid, hub, dstAddress, options, clusterId, payload);

            var ret = await
                WaitForReply(ZBZDO_GenericResponse.Parser, "ZB.ZDO_GenericRequest", rid);

            return new ZdoGenericResponseData()
            {
                RawResponse = ret.RawResponse.ToByteArray(),
                Lqi = ret.Lqi,
                Status = (ZigbeeApsDeDataConfirmStatus)(int)ret.Status
            };
        }

        public async Task<ZBSendCommandResponse> ZclSync(string hub, ushort addr,
            byte endPoint,
            ushort profileId,
            ushort clusterId,
            byte commandId,
            IEnumerable<byte> payload,
            ushort mfgCode = 0,
            bool serverToClient = false,
            bool disableDefaultResponse = false,
            bool isGlobalCommand = false,
            bool isGroupAddress = false
        )
        {
            // With disableDefaultResponse, no pending call is registered. The rid is still used
            // up, and the method returns null without waiting.
            int rid = await Init(disableDefaultResponse ? null : "ZB.sendCommand");

            await _rabbitAsyncService.ZclAsync(_ptpClientId,
                rid,
                hub, addr, endPoint, profileId, clusterId, commandId, payload,
                mfgCode, serverToClient, disableDefaultResponse, isGlobalCommand
                , isGroupAddress);

            return disableDefaultResponse
                ? null
                : await WaitForReply(ZBSendCommandResponse.Parser, "ZB.sendCommand", rid);
        }

        /// <summary>
        /// Unlike the short-address overload, this one registers and waits for a reply whatever
        /// disableDefaultResponse is.
        /// </summary>
        public async Task<ZBSendCommandResponse> ZclSync(string hub, byte[] ieee,
            byte endPoint,
            ushort profileId,
            ushort clusterId,
            byte commandId,
            IEnumerable<byte> payload,
            ushort mfgCode = 0,
            bool serverToClient = false,
            bool disableDefaultResponse = false,
            bool isGlobalCommand = false,
            int timeout = 0)
        {
            int rid = await Init("ZB.sendCommand");

            await _rabbitAsyncService.ZclAsync(_ptpClientId,
                rid,
                hub, ieee, endPoint, profileId, clusterId, commandId, payload,
                mfgCode, serverToClient, disableDefaultResponse, isGlobalCommand);

            return await WaitForReply(ZBSendCommandResponse.Parser, "ZB.sendCommand", rid, timeout);
        }

        /// <summary>
        /// Routing key "x&amp;rid=7&amp;status=OK" yields extras {rid: "7", status: "OK"}. A reply
        /// is dropped if it has no numeric rid or no entry remains for it, for example after a
        /// timeout.
        /// </summary>
        private Task ConsumerOnReceived(string routingKey, IDictionary<string, string> headers, byte[] body)
        {
            SplitTopic(routingKey, out var extras);
            if (!extras.TryGetValue("rid", out var ridText) || !int.TryParse(ridText, out var rid))
                return Task.CompletedTask;

            if (!_pendingCalls.TryGetValue(rid, out var pending))
            {
                return Task.CompletedTask;
            }

            pending.Payload = body;
            pending.Extras = extras;
            // Payload and extras are set first so the waiter sees them. A second reply for the
            // same rid while the entry remains makes SetResult throw InvalidOperationException.
            pending.CompletionSource.SetResult(default);
            return Task.CompletedTask;
        }


        /// <summary>
        /// A timeout of 0 means DEFAULT_TIMEOUT_MS. Throws TimeoutException when no reply arrives
        /// in time or the reply has no status value. Throws RPCException for an "EX" status.
        /// </summary>
        private async Task<T> WaitForReply<T>(MessageParser<T> messageParser, string funcName, int rid,
            int timeout = 0) where T : IMessage<T>
        {
            if (timeout == 0)
            {
                timeout = DEFAULT_TIMEOUT_MS;
            }

            // Reuses the entry Init registered, or adds one if none exists.
            PendingCall pending = _pendingCalls.GetOrAdd(rid, new PendingCall(funcName));

            _ = await Task.WhenAny(
                pending.CompletionSource.Task,
                Task.Delay(timeout)
            );

            // Removed whatever the outcome, so later replies for this rid are ignored.
            _pendingCalls.TryRemove(rid, out pending);

            string status = null;

            // A reply that lands between WhenAny and TryRemove still counts, because completion is
            // checked here.
            if (!pending.CompletionSource.Task.IsCompleted)
            {
                throw new TimeoutException($"Timeout waiting for response for {funcName}");
            }

            // A missing status key throws even though a reply arrived. Null extras skip this check
            // and fall through as a success.
            if (pending.Extras?.TryGetValue("status", out status) == false)
            {
                throw new TimeoutException($"No status parameter {funcName}");
            }

            if (status == CallResult.STATUS_EXCEPTION)
            {
                // An "EX" payload carrying a parsable CallExceptionResponse is rethrown with the
                // remote message and type name. Otherwise the raw bytes are dumped in order, so
                // {0x0A, 0xFF} reads "0A-FF".
                if (TryParse(CallExceptionResponse.Parser, pending.Payload,
                        out CallExceptionResponse p2))
                {
                    throw new RPCException(p2.Message, p2.TypeName);
                }
                else
                {
                    throw new RPCException(
                        "Unparsable 'EX' response to call " + funcName + ": " + string.Join("-",
                            pending.Payload.Select(x => string.Format("{0:X2}", x))));
                }
            }
            else
            {
                // ParseFrom throws on malformed bytes. A null result is replaced with a fresh
                // default instance.
                T ret = messageParser.ParseFrom(pending.Payload);
                return ret != null ? ret : Activator.CreateInstance<T>();
            }
        }

        /// <summary>
        /// Returns the text before the first '&amp;' and collects the key=value pairs after it.
        /// Pairs with no '=' or an empty key are skipped, and "a=b=c" gives key "a" and value
        /// "b=c". Duplicate keys make ToDictionary throw.
        /// </summary>
        private string SplitTopic(string topic, out Dictionary<string, string> extras)
        {
            string[] ws = (topic ?? "").Split('&');

            extras = ws
                .Skip(1)
                .Where(x => x.IndexOf('=') > 0)
                .ToDictionary(x => x.Substring(0, x.IndexOf('=')), x => x.Substring(x.IndexOf('=') + 1));
            return ws[0];
        }

        /// <summary>
        /// Any exception from parsing is swallowed and reported as false, with result set to its
        /// default.
        /// </summary>
        public bool TryParse<T>(MessageParser<T> mp, byte[] data, out T result) where T : IMessage<T>
        {
            try
            {
                result = mp.ParseFrom(data);
                return result != null;
            }
            catch
            {
                result = default;
                return false;
            }
        }
    }
}
