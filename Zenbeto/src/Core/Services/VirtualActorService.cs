/*
 * Carries out method calls and property reads for a function channel on a hub. ExecuteCommand
 * loads the channel's stored info and matches its actuation modes against the object model's
 * command descriptions by mode, method name and parameter count. It turns the arguments into a
 * payload and sends Zigbee cluster messages: synchronously for unicast commands and attribute
 * writes, asynchronously for group commands. ReadProperty answers from stored channel status rows,
 * falling back to object-model defaults for a single missing property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Common.Utils;
using Zenbeto.Core.Configuration;
using Zenbeto.Core.Interfaces.Provided;
using Zenbeto.Core.Models.Poco;
using Zenbeto.Core.Utils;
using Zenbeto.HappyHome20.ObjModel;

namespace Zenbeto.Core.Services
{
    [GW_Common.Attributes.GWDriverAutoWireAttribute]
    public class VirtualActorService : IVirtualActorService
    {
        /// <summary>
        /// ZCL Write Attributes command id, used as the command byte of every WRITEATTR send.
        /// </summary>
        private const byte COMMAND_WRITEATTR = 0x02;
        /// <summary>
        /// Zigbee Home Automation profile id, used for every message this class sends.
        /// </summary>
        private const ushort DEFAULT_PROFILE = 0x0104;

        private readonly IObjectModelService _objectModelService;
        private readonly IRabbitSyncService _rabbitSyncService;
        private readonly IRabbitAsyncService _rabbitAsyncService;
        private readonly IStatusService _statusService;


        public VirtualActorService(IObjectModelService objectModelService,
                                   IRabbitSyncService rabbitSyncService,
                                   IRabbitAsyncService rabbitAsyncService,
                                   IStatusService statusService)
        {
            _rabbitSyncService = rabbitSyncService;
            _rabbitAsyncService = rabbitAsyncService;
            _statusService = statusService;
            _objectModelService = objectModelService;
        }


        /// <summary>
        /// Returns true only if every synchronous send reported success. With no matching actuation
        /// mode nothing is sent and the result stays true, while a missing channel gives false.
        /// Group sends never affect the result.
        /// </summary>
        public async Task<bool> ExecuteCommand(string hubId,
                                               string functionChannelId,
                                               string methodName,
                                               object[] parameters)
        {
            var result = true;

            var channelInfo = await _statusService.Get<ChannelInfo>(
                ChannelInfo.GetPartitionKey(hubId),
                ChannelInfo.GetRowKey(functionChannelId));

            // A channel with no stored info cannot be addressed, so the call fails before any
            // matching.
            if (null == channelInfo) return false;

            // Pairs every actuation mode of the channel with every command description and keeps
            // pairs whose mode agrees, whose method name is equal and whose declared parameter
            // count equals the argument count; several matches mean several sends, in this order.
            var filteredActiveModes =
                channelInfo.ActuationModes.SelectMany((channelActuationMode) =>
                                                          _objectModelService.CommandActuationInfos,
                                                      (channelActuationMode, commandActuationInfo) =>
                                                          new
                                                          {
                                                              channelActuationMode,
                                                              commandActuationInfo
                                                          })
                           .Where((a) =>
                                      a.channelActuationMode == a.commandActuationInfo.ActuationMode &&
                                      methodName == a.commandActuationInfo.MethodName &&
                                      a.commandActuationInfo.Types.Count == parameters.Length)
                           .Select((a) =>
                                       (channelInfo.Endpoint,
                                        a.channelActuationMode,
                                        a.commandActuationInfo.Group,
                                        a.commandActuationInfo.Types,
                                        a.commandActuationInfo.MfgClusterCmdOrAttr,
                                        a.commandActuationInfo.LogicalRequirements,
                                        a.commandActuationInfo.Calculate,
                                        ExecutionMode: a.commandActuationInfo.ExecutionMode)).ToList();

            foreach (var (endpoint,
                             channelActuationMode,
                             groupDelegate,
                             types,
                             mfgClusterCmdOrAttr,
                             _,
                             calculateDelegate,
                             executionMode) in filteredActiveModes)
            {
                // Converted arguments are written into the channel's parameter dictionary, or into
                // a fresh one when it is null, so stored channel parameters act as defaults and an
                // argument with the same key replaces one.
                var parameterValues = (channelInfo.Parameters ?? new Dictionary<string, object>());

                var p = 0;

                // Arguments are assigned by position in the order the Types dictionary enumerates;
                // the count check above keeps p inside the parameters array. For example, Types
                // {level: byte, time: ushort} with arguments [a, b] sets level from a and time
                // from b, each converted to its declared type.
                foreach (var type in types)
                    parameterValues[type.Key] = Conversion.DefaultConverter(parameters[p++], type.Value);

                // The description's calculation sees the whole merged dictionary, so it can read
                // channel parameters as well as the converted arguments.
                var bytes = calculateDelegate(parameterValues);

                switch (executionMode)
                {
                    case CommandActuationInfo.ExecutionModeEnum.UNICMD:

                        // The command string is parsed into three parts; the first goes into the
                        // same argument position that carries the manufacturer code in the
                        // WRITEATTR send.
                        var (commandAddress, cluster, commandValue) =
                            Utils.ParserExtensions.Command(mfgClusterCmdOrAttr);

                        // Awaits the hub's reply and folds its Result into the overall outcome, so
                        // one failed unicast makes the call return false while later matches still
                        // run.
                        result &= (await _rabbitSyncService.ZclSync(hubId,
                                                                    channelInfo.MacAddress
                                                                               .Bytes(),
                                                                    endpoint,
                                                                    DEFAULT_PROFILE,
                                                                    cluster,
                                                                    commandValue,
                                                                    bytes,
                                                                    commandAddress,
                                                                    false,
                                                                    false,
                                                                    false,
                                                                    0)).Result;

                        break;

                    case CommandActuationInfo.ExecutionModeEnum.WRITEATTR:

                        // Only attributes with a known type byte can be written; an unknown
                        // attribute is skipped without sending and without changing the result.
                        if (_objectModelService.AttributeTypes.ContainsKey(mfgClusterCmdOrAttr))
                        {
                            var (manufacturerCode,
                                    cluster0,
                                    attributeCode) =
                                Utils.ParserExtensions.Attribute(mfgClusterCmdOrAttr);

                            var attributeType =
                                _objectModelService.AttributeTypes[mfgClusterCmdOrAttr];

                            // Payload follows the write-attributes record layout: attribute id low
                            // byte, then high byte, then the type byte, then the calculated value.
                            // For attribute 0x4003 with type T and value bytes V it is 0x03, 0x40,
                            // T, V.
                            var commandPayload =
                                new[]
                                    {
                                        (byte)(attributeCode & 0x00ff),
                                        (byte)(attributeCode >> 8)
                                    }
                                   .Append(attributeType)
                                   .Concat(bytes);

                            result &= (await _rabbitSyncService.ZclSync(hubId,
                                                                        channelInfo.MacAddress
                                                                                   .Bytes(),
                                                                        endpoint,
                                                                        DEFAULT_PROFILE,
                                                                        cluster0,
                                                                        COMMAND_WRITEATTR,
                                                                        commandPayload,
                                                                        manufacturerCode,
                                                                        false,
                                                                        false,
                                                                        true,
                                                                        0)).Result;
                        }

                        break;

                    case CommandActuationInfo.ExecutionModeEnum.GRPCMD:

                        var (mfgCode,
                                cluster1,
                                commandValue1) =
                            Utils.ParserExtensions.Command(mfgClusterCmdOrAttr);

                        // Sent to a group rather than a device: the group comes from the
                        // description's delegate when one is set, otherwise 0xffff. The outcome of
                        // this send is not read, so this branch never changes the result.
                        await _rabbitAsyncService.ZclAsync(string.Empty,
                                                           0,
                                                           hubId,
                                                           groupDelegate?.Invoke(parameterValues) ?? 0xffff,
                                                           endpoint,
                                                           DEFAULT_PROFILE,
                                                           cluster1,
                                                           commandValue1,
                                                           bytes,
                                                           mfgCode,
                                                           false,
                                                           true,
                                                           false,
                                                           true,
                                                           false);

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns property names mapped to stored values; a null, empty or "-" property means
        /// every status row of the channel, otherwise exactly one entry keyed by the requested
        /// name.
        /// </summary>
        public async Task<IDictionary<string, object>> ReadProperty(string hubId,
                                                                    string functionChannelId,
                                                                    string property = "-")
        {
            IDictionary<string, object> result = new Dictionary<string, object>();

            if (string.IsNullOrEmpty(property) ||
                property == "-")
            {
                // All rows share the partition key built from hub and channel, so one query
                // returns every property of that channel.
                var channelStatuses =
                    await _statusService.Get<ChannelStatus>(
                        ChannelStatus.GetPartitionKey(hubId,
                                                      functionChannelId));

                // Dictionary.Add throws if two rows carry the same property name.
                foreach (var channelStatus in channelStatuses)
                    result.Add(channelStatus.PropertyName,
                               channelStatus.Value);
            }
            else
            {
                var channelStatus = await _statusService.Get<ChannelStatus>(
                    ChannelStatus.GetPartitionKey(hubId,
                                                  functionChannelId),
                    ChannelStatus.GetRowKey(property));

                // A missing row falls back to the object model's default for that property;
                // otherwise the entry holds the row's value, or null when there is neither row nor
                // default, so the key is always present.
                if (null == channelStatus &&
                    _objectModelService.Defaults.TryGetValue(property, out var defaultValue))
                    result.Add(property, defaultValue);
                else
                    result.Add(property, channelStatus?.Value);
            }

            return result;
        }
    }
}
