/*
 * Turns Zigbee attribute reports and cluster commands received from a hub into property-change and
 * upstream-command events published on the MassTransit bus. Both entry points resolve the source
 * IEEE address and endpoint to a device endpoint, then to its function channel, through the status
 * service. They then match the channel's actuation-mode attributes against a key built from the
 * manufacturer code, the cluster and the attribute or command id. Attribute reports pull any other
 * attributes a property needs from stored device status via GetPhysicalRequirements, whose values
 * pass through GetObjectValue, and feed them all to a named calculation when one exists. Device
 * and channel lookups for attribute reports are cached in the process-wide MemoryCache for 90
 * minutes, while command handling always reads the status service.
 */
using GW_Common.Attributes;

using Zenbeto.Common.EventContracts.Core;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Common.Utils;
using Zenbeto.Core.Configuration;
using Zenbeto.Core.Interfaces.Provided;
using Zenbeto.HappyHome20.ObjModel;
using MassTransit;
using MassTransit.Internals;

using Microsoft.Extensions.Logging;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Caching;
using System.Text.Json;
using System.Threading.Tasks;

namespace Zenbeto.Core.Services
{
    [GWDriverAutoWire]
    public class ClusterLibraryService : IClusterLibraryService
    {
        private readonly IBus _bus;
        private readonly ILogger _logger;
        private readonly IStatusService _statusService;
        /// <summary>
        /// Row key used to fetch the channel for commands that carry no usable source address.
        /// </summary>
        private const string COORDINATOR = "Coordinator";
        /// <summary>
        /// Process-wide MemoryCache.Default, shared by every instance. Device entries are keyed by
        /// hub identifier plus IEEE hex string and channel entries by hub identifier plus function
        /// channel, in one key space. Entries expire 90 minutes after being set regardless of use,
        /// so stored changes can take that long to reach ReadOrReportAttribute.
        /// </summary>
        private static ObjectCache cacheInfo = MemoryCache.Default;

        public ClusterLibraryService(IStatusService statusService, IBus bus, ILogger<ClusterLibraryService> logger)
        {
            _statusService = statusService;
            _bus = bus;
            this._logger = logger;
        }

        /// <summary>
        /// Handles one reported attribute value: finds the device endpoint and channel, then
        /// publishes one EventPropertyChanged per distinct matching ZigbeeProperty on the channel.
        /// A missing device or channel only logs and returns. A failing calculation is logged and
        /// rethrown.
        /// </summary>
        public async Task ReadOrReportAttribute(string hubIdentifier, byte[] srcIeee, byte endpoint, UInt16 mfgCode,
            UInt16 clusterId, UInt16 attrId, object attrValue)
        {
            var attrValueObj = attrValue;
            // The address bytes are reversed before hex conversion, so the string has the opposite
            // byte order to srcIeee. The same string serves as cache key part and DeviceInfo row
            // key.
            var srcIeeeStr = string.Join("" ,srcIeee.Reverse().ToHexString());
            DeviceInfo deviceInfo = null;

            if (!string.IsNullOrEmpty(srcIeeeStr))
            {
                if (cacheInfo.Contains(hubIdentifier + srcIeeeStr))
                {
                    deviceInfo = (DeviceInfo) cacheInfo.Get(hubIdentifier + srcIeeeStr);
                }
                else
                {
                    deviceInfo = await _statusService.Get<DeviceInfo>(DeviceInfo.GetPartitionKey(hubIdentifier),
                        DeviceInfo.GetRowKey(srcIeeeStr));
                    
                    // Null lookups are not cached, so an unknown device hits the status service on
                    // every report.
                    if (deviceInfo != null)
                        cacheInfo.Set(hubIdentifier + srcIeeeStr , deviceInfo, new CacheItemPolicy
                        {
                            AbsoluteExpiration = DateTime.Now.AddMinutes(90)
                        });
                }

                // Endpoint 0xFF selects the device's SystemEndpoint instead of a literal match.
                // For example, endpoint 0x01 matches the entry with Endpoint 1, while 0xFF with
                // SystemEndpoint 10 matches the entry with Endpoint 10. A null deviceInfo leaves
                // device null.
                var device = deviceInfo?.Endpoints.FirstOrDefault(m =>
                    endpoint != 0xFF && m.Endpoint == endpoint ||
                    endpoint == 0xFF && m.Endpoint == deviceInfo.SystemEndpoint);

                if (device is null)
                {
                    _logger.LogError(
                        $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {attrId:X4}: No device found for attribute");
                    return;
                }

                ChannelInfo channel = null;
                // Channel lookups are cached the same way, keyed by hub identifier plus
                // FunctionChannel.
                if (cacheInfo.Contains(hubIdentifier + device.FunctionChannel))
                {
                    channel = (ChannelInfo) cacheInfo.Get(hubIdentifier + device.FunctionChannel);
                }
                else
                {
                    channel = await _statusService.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(hubIdentifier),
                    ChannelInfo.GetRowKey(device.FunctionChannel));
                    
                    if (channel != null)
                        cacheInfo.Set(hubIdentifier + device.FunctionChannel , channel, new CacheItemPolicy
                        {
                            AbsoluteExpiration = DateTime.Now.AddMinutes(90)
                        });
                }

                if (channel is null)
                {
                    _logger.LogError(
                        $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {attrId:X4}: No channels found for attribute");
                    return;
                }

                // Key in the form used by property Requirements; e.g. mfgCode 0, cluster 0x0006
                // and attribute 0x0000 give "0000/0006.0000".
                var mfgClusterAttr = $"{mfgCode:X4}/{clusterId:X4}.{attrId:X4}";

                // Only properties whose requirement list includes the reported attribute are
                // handled.
                var zigbeeProperties = channel.ActuationModes.GetAttributeOfType<ZigbeePropertyAttribute>()
                    .Where(m => m.Requirements.Contains(mfgClusterAttr)).AsEnumerable();
                // Drops repeated equal attributes gathered across the channel's actuation modes,
                // so one property is not published twice.
                zigbeeProperties = zigbeeProperties.Distinct();
                foreach (var zigbeeProperty in zigbeeProperties)
                {
                    Dictionary<string, object> result = new();
                    attrValue = attrValueObj;
                    // The reported attribute is left out of the fetch because its new value is
                    // added from the report below. Fetching it would read the older stored status,
                    // and the later Add would then hit a duplicate key.
                    if (!await GetPhysicalRequirements(hubIdentifier, srcIeeeStr, endpoint,
                        zigbeeProperty.Requirements.Where(m => !m.Equals(mfgClusterAttr)).ToArray(), result))
                    {
                        _logger.LogError(
                            $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {attrId:X4}: {device.FunctionChannel} > {zigbeeProperty.PropertyName} > GetPhysicalRequirements KO.");
                        continue;
                    }

                    // The dictionary now holds every requirement of the property keyed by its
                    // mfg/cluster.attribute string, which is what the calculation receives.
                    result.Add(mfgClusterAttr,attrValueObj);

                    // Without a calculation for the property name, the reported value is published
                    // unchanged.
                    if (Calculations.UpstreamProperties.ContainsKey(zigbeeProperty.PropertyName))
                    {
                        var calculation = Calculations.UpstreamProperties[zigbeeProperty.PropertyName];
                        try
                        {
                            // attrValue is overwritten here and is reset from attrValueObj at the
                            // start of each iteration. attrValueObj keeps the original value.
                            attrValue = calculation.Invoke(result);
                        }
                        catch (Exception e1)
                        {
                            _logger.LogError(
                                $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {attrId:X4}: {device.FunctionChannel} > {zigbeeProperty.PropertyName} > GetPhysicalRequirements KO.");
                            // Rethrowing ends the loop, so properties after the failing one are
                            // not published for this report.
                            e1.Rethrow();
                        }
                    }

                    _logger.LogInformation(
                        $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {attrId:X4}: {device.FunctionChannel} > {zigbeeProperty.PropertyName} = {attrValue}");

                    IEnumerable<ActuationModes> alarmTypes = null;

                    try
                    {
                        // Collects every ActuationModes member marked with ZigbeeAlarmAttribute by
                        // reflecting over the enum's members and parsing each name back to its
                        // value.
                        alarmTypes = typeof(ActuationModes).GetMembers()
                            .Where(m => m.GetAttribute<ZigbeeAlarmAttribute>().Any()).Select(m =>
                                Enum.Parse(typeof(ActuationModes), m.Name)).Select(m => (ActuationModes) m);
                    }
                    catch (InvalidCastException ict)
                    {
                        _logger.LogError($"Casting exception ${ict}");
                    }

                    // Keeps only alarm modes the channel has; the first one, in the order
                    // reflection returned them, names the event for a property called Value.
                    alarmTypes = alarmTypes.Intersect((channel.ActuationModes));
                    var alType = alarmTypes.DefaultIfEmpty(ActuationModes.None).First();

                    // A channel with no alarm mode falls back to Water.
                    if (alType == ActuationModes.None)
                        alType = ActuationModes.Water;

                    // Only a property named "Value" is renamed to the alarm type; a channel
                    // without alarm modes therefore publishes class name "Water". Other properties
                    // keep their own names.
                    string className = zigbeeProperty.PropertyName == "Value" ? alType.ToString() : zigbeeProperty.PropertyName;

                    // Carries either the calculated value or the original reported value.
                    await _bus.Publish(new EventPropertyChanged(hubIdentifier, device.FunctionChannel,
                        className, attrValue));
                }
            }
        }


        /// <summary>
        /// Handles one received cluster command: resolves the channel, then publishes an
        /// EventUpstreamCommandChanged for each ZigbeeUpstreamCommand on the channel whose key
        /// matches. Unlike ReadOrReportAttribute it uses no cache, and it logs an error when
        /// nothing matches.
        /// </summary>
        public async Task SendCommand(string hubIdentifier, byte[] srcIeee, byte endpoint, UInt16 mfgCode,
            UInt16 clusterId, byte commandId, byte[] payload)
        {
            var srcIeeeStr = string.Join("", srcIeee.Reverse().ToHexString());
            ChannelInfo channel;

            // An absent or empty source address, or one whose hex string is all zeros, resolves to
            // the COORDINATOR channel instead of a device.
            if (srcIeee == null || !srcIeee.Any() || srcIeeeStr == "0000000000000000")
            {
                channel = await _statusService.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(hubIdentifier),
                    ChannelInfo.GetRowKey(COORDINATOR));
            }
            else
            {
                var deviceInfo = await _statusService.Get<DeviceInfo>(DeviceInfo.GetPartitionKey(hubIdentifier),
                    DeviceInfo.GetRowKey(srcIeeeStr));
                // Besides the rule in ReadOrReportAttribute, endpoint 0xF2 also matches
                // SystemEndpoint. Because the first clause still applies, an entry whose Endpoint
                // is 0xF2 matches too, and whichever comes first in Endpoints wins.
                var device = deviceInfo?.Endpoints.FirstOrDefault(m =>
                endpoint != 0xFF && m.Endpoint == endpoint ||
                endpoint == 0xFF && m.Endpoint == deviceInfo.SystemEndpoint ||
                endpoint == 0xF2 && m.Endpoint == deviceInfo.SystemEndpoint);

                if (device is null)
                {
                    _logger.LogError(
                        $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {commandId:X2}: No DeviceInfo found for Command");
                    return;
                }

                channel = await _statusService.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(hubIdentifier),
                    ChannelInfo.GetRowKey(device.FunctionChannel));
            }

            if (channel is null)
            {
                _logger.LogError(
                    $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {commandId:X2}: No ChannelInfo found for Command");
                return;
            }

            // Command ids take two hex digits, unlike attribute ids; e.g. mfgCode 0, cluster
            // 0x0006 and command 0x01 give "0000/0006.01".
            var mfgClusterCmdOrAttr = $"{mfgCode:X4}/{clusterId:X4}.{commandId:X2}";
            List<ZigbeeUpstreamCommandAttribute> zigbeeUpstreamCommands =
                channel.ActuationModes.GetAttributeOfType<ZigbeeUpstreamCommandAttribute>().Where(m =>
                    m.Command.Equals(mfgClusterCmdOrAttr)).ToList();

            foreach (var commandAttribute in zigbeeUpstreamCommands)
            {
                // Commands without a calculation are published with no arguments.
                object[] args = Array.Empty<object>();
                if (Calculations.UpstreamCommands.ContainsKey(commandAttribute.CommandName))
                {
                    var calculation = Calculations.UpstreamCommands[commandAttribute.CommandName];
                    args = calculation.Invoke(payload);
                }

                 _logger.LogWarning(
                        $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {commandId:X2}: {channel.FunctionChannelId} > {commandAttribute.CommandName} > {string.Join(" ", payload.Select(m => $"0x{m:X2}"))}");

                // GpPressed is published only when a GreenPowerInfo row exists under args[0], so
                // its calculation must return at least one argument. Every other command is always
                // published.
                if (commandAttribute.CommandName != "GpPressed" ||
                    (commandAttribute.CommandName == "GpPressed" && await _statusService.Get<GreenPowerInfo>(
                        GreenPowerInfo.GetPartitionKey(hubIdentifier), args[0].ToString()) != null))
                {
                    await _bus.Publish(new EventUpstreamCommandChanged(hubIdentifier, channel.FunctionChannelId,
                        commandAttribute.CommandName, args));
                }

            }

            // Logged after the loop, with the full payload, only when the channel has no command
            // matching the key.
            if (!zigbeeUpstreamCommands.Any())
            {
                _logger.LogError(
                    $"{hubIdentifier} > {string.Join("", srcIeee.Reverse().Select(m => $"{m:X2}"))} > {endpoint:X4} > {mfgCode:X4} > {clusterId:X4} > {commandId:X2}>asdu  {string.Join(" ", payload.Select(m => $"0x{m:X2}"))}: No Upstream Command");
            }
        }

        /// <summary>
        /// Fills result with the stored value of each requirement for this device and endpoint.
        /// Returns false as soon as one is missing, and entries added before that remain in result.
        /// </summary>
        public async Task<bool> GetPhysicalRequirements(string hubIdentifier, string macAddress, uint endpoint, string[] phyRequirements,
            IDictionary<string, object> result)
        {
            // No other requirements means nothing to fetch, which counts as success.
            if (!phyRequirements.Any())
                return true;

            // Row keys prefix the endpoint in decimal: endpoint 1 and "0000/0006.0000" give
            // "1.0000/0006.0000". The endpoint is used as passed, so 0xFF becomes "255." rather
            // than the system endpoint.
            var phyRequirementsKey = phyRequirements.Select(m => $"{endpoint}.{m}").ToArray();
            var devStatLst = await _statusService.Get<DeviceStatus>(DeviceStatus.GetPartitionKey(hubIdentifier,macAddress),
                phyRequirementsKey);

            foreach (var phyRequirement in phyRequirements)
            {
                // The batch result is matched back by key, so row order and extra rows do not
                // matter.
                var devStat = devStatLst.FirstOrDefault(m => m.EpMfgClusterAttribute == $"{endpoint}.{phyRequirement}");

                if (devStat is null)
                    return false;

                // Values are stored under the requirement key without the endpoint prefix, the
                // same form as the key for the reported attribute.
                result.Add(phyRequirement, GetObjectValue(devStat.Value));
            }


            return true;
        }


        /// <summary>
        /// Obtiene el valor de un objeto ignorando ciertos tipos.
        /// </summary>
        /// <param name="obj">El objeto a procesar.</param>
        /// <returns>El valor del objeto.</returns>
        public static object GetObjectValue(object obj)
        {
            try
            {
                // Null becomes the string "NULL", not a null reference, while a JSON null below
                // returns null.
                if (obj is null)
                {
                    return "NULL";
                }
                if (obj is JsonElement jsonElement)
                {
                    JsonValueKind kind = jsonElement.ValueKind;
                    string rawText = jsonElement.GetRawText();
                    
                    // Numbers always become float, parsed with the invariant culture so a "."
                    // decimal separator works under any locale; raw text 21.5 gives 21.5f. Strings
                    // give their unquoted value, and objects and arrays give their raw JSON text.
                    return kind switch
                    {
                        JsonValueKind.Number => float.Parse(rawText,
                            System.Globalization.CultureInfo.InvariantCulture),
                        JsonValueKind.String => obj.ToString(),
                        JsonValueKind.True => true,
                        JsonValueKind.False => false,
                        JsonValueKind.Null => null,
                        JsonValueKind.Undefined => null,
                        JsonValueKind.Object => rawText,
                        JsonValueKind.Array => rawText,
                        _ => rawText
                    };

                }
                // Any input that is not a JsonElement lands in the catch below.
                throw new ArgumentException("Expected a JsonElement object", nameof(obj));
            }
            catch (Exception e)
            {
                // No exception escapes. Failures, including a number float.Parse rejects, return
                // an "Error: ..." string that callers then treat as an ordinary value.
                return "Error: " + e.Message;
            }
        }
    }
}
