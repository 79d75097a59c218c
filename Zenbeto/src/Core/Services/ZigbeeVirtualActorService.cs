/*
 * Builds and sends Zigbee cluster messages for a channel described by ChannelInfo. DeviceCommand
 * and WriteProperty look up a command or writable property by name among attributes declared on
 * the public members of ActuationModes. They run an optional conversion from Calculations and
 * return the pieces of a cluster message, where a null payload means the name was not found.
 * SendDeviceCommand and SendWriteProperty call them and publish the result asynchronously under
 * the "async" subsystem, tagged with an id derived from the flow id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenbeto.Common.Attributes;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Common.Utils;
using Zenbeto.Core.Configuration;
using Zenbeto.Core.Interfaces.Provided;
using Zenbeto.Core.Utils;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.Zigbee.Models;
using Zenbeto.Zigbee.Utils;
using MassTransit.Internals;

namespace Zenbeto.Core.Services
{
    [AutoWireSingleton]
    public class ZigbeeVirtualActorService : IZigbeeVirtualActorService
    {
        private const string AsyncSubSystem = "async";

        private readonly IRabbitAsyncService _rabbitAsyncService;

        public ZigbeeVirtualActorService(IRabbitAsyncService rabbitAsyncService)
        {
            _rabbitAsyncService = rabbitAsyncService;
        }

        public (ushort endpoint,
            byte commandAddress,
            ushort cluster,
            byte[] payload)
            DeviceCommand(ChannelInfo channelInfo,
                          string commandName,
                          object[] parameters)
        {
            var bytes = Array.Empty<byte>();

            // Collects the downstream-command attributes whose name matches; when several distinct
            // ones match, only the first found is parsed. With no match, FirstOrDefault yields an
            // all-zero triple.
            var (cluster, commandAddress, commandValue) =
                typeof(ActuationModes).GetMembers()
                                      .SelectMany((m) =>
                                                      m.GetAttribute<ZigbeeDownstreamCommandAttribute>())
                                      .Where((r) => r.CommandName == commandName)
                                      .Distinct()
                                      .Select((rr) =>
                                                  rr.Command.Command()).FirstOrDefault();

            // An all-zero triple counts as not found, and the default tuple's null payload tells
            // SendDeviceCommand to stop.
            if (cluster == 0 &&
                commandAddress == 0 &&
                commandValue == 0)
                return default;

            // Without a registered calculation the payload stays an empty array rather than null,
            // so the command is still sent with no payload bytes.
            if (Calculations.DownstreamCommands.ContainsKey(commandName))
            {
                // The calculation receives a copy of the arguments, or an empty array when none
                // were given, together with the channel's parameters.
                var parameterValues = (parameters?.ToArray() ?? Array.Empty<object>());

                bytes = Calculations.DownstreamCommands[commandName](parameterValues,
                                                                     channelInfo.Parameters);
            }

            // Slots are filled by position: the first gets the parsed commandAddress, the second
            // the parsed commandValue, the third the parsed cluster and the fourth the payload.
            return (commandAddress,
                    commandValue,
                    cluster,
                    bytes);
        }

        public (ushort cluster,
            ushort manufacturerCode,
            byte[] writeProperty)
            WriteProperty(ChannelInfo channelInfo,
                          string propertyName,
                          object propertyValue)
        {
            var commandWritingAttribute =
                typeof(ActuationModes).GetMembers()
                                      .SelectMany((m) =>
                                                      m.GetAttribute<ZigbeeWritePropertyAttribute>())
                                      .Where((r) => r.PropertyName == propertyName)
                                      .Distinct()
                                      .FirstOrDefault();

            // No writable-property attribute carries this name; the default tuple's null payload
            // makes SendWriteProperty return false without sending.
            if (null == commandWritingAttribute)
                return default;

            // An optional per-property conversion runs before the value is encoded.
            if (Calculations.DownstreamProperties.ContainsKey(propertyName))
                propertyValue = Calculations.DownstreamProperties[propertyName](propertyValue);

            var (manufacturerCode,
                    endpoint,
                    attribute) =
                commandWritingAttribute.Attribute.Attribute();

            // Write-attributes record: attribute id low byte, high byte, type byte, then the value
            // encoded for that type. For attribute 0x0010 with type T the record starts 0x10,
            // 0x00, T.
            var bytes =
                new[]
                    {
                        (byte)(attribute & 0x00ff),
                        (byte)(attribute >> 8)
                    }
                   .Append(commandWritingAttribute.AttributeType)
                   .Concat(new ZigbeeAttributeValue
                        {
                            Type = commandWritingAttribute.AttributeType,
                            Value = propertyValue
                        }
                       .GetZigbeeValueBytes());

            // Returned by position, so the value parsed as endpoint fills the slot named cluster.
            return (endpoint,
                       manufacturerCode,
                       bytes.ToArray());
        }


        public async Task<bool> SendWriteProperty(Guid? flowId,
                                                  string hubIdentifier,
                                                  ChannelInfo channelInfo,
                                                  string propertyName,
                                                  object parameter)
        {
            // A null flow id becomes Guid.Empty before it is converted to the int message id.
            var id = flowId.GetValueOrDefault().ToInt();

            var (cluster,
                    manufacturerCode,
                    payload) =
                WriteProperty(channelInfo, propertyName, parameter);

            // A null payload means the property name was not found, and nothing is sent.
            if (null == payload)
                return false;

            // The method always returns false.
            await _rabbitAsyncService.ZclAsync(AsyncSubSystem,
                                               id,
                                               hubIdentifier,
                                               channelInfo.MacAddress.Bytes(),
                                               channelInfo.Endpoint,
                                               0x0104,
                                               cluster,
                                               0x02,
                                               payload,
                                               manufacturerCode,
                                               false, false, true, false);
            return false;
        }

        public async Task<bool> SendDeviceCommand(Guid? flowId,
                                                  string hubIdentifier,
                                                  ChannelInfo channelInfo,
                                                  string commandName,
                                                  object[] parameters)
        {
            var id = flowId.GetValueOrDefault().ToInt();

            // Elements are taken by position: endpoint holds DeviceCommand's first slot and is
            // passed as the cluster argument, commandAddress as the command, and commandValue in
            // the argument after the payload.
            var (endpoint,
                    commandAddress,
                    commandValue,
                    bytes) =
                DeviceCommand(channelInfo, commandName, parameters);

            // Null bytes come only from an unknown or all-zero command; an empty payload is still
            // sent.
            if (null == bytes)
                return false;

            // A channel without a MAC address is addressed by its group number instead of a device
            // address; only this group path returns true.
            if (null == channelInfo.MacAddress)
            {
                await _rabbitAsyncService.ZclAsync(AsyncSubSystem,
                                                   id,
                                                   hubIdentifier,
                                                   channelInfo.Group,
                                                   channelInfo.Endpoint,
                                                   0x0104,
                                                   endpoint,
                                                   commandAddress,
                                                   bytes,
                                                   commandValue,
                                                   false,
                                                   true,
                                                   false, true, false);
                return true;
            }
            else
            {
                // Unicast to the device's MAC address; the call reports false after publishing.
                await _rabbitAsyncService.ZclAsync(AsyncSubSystem,
                                                   id,
                                                   hubIdentifier,
                                                   channelInfo.MacAddress.Bytes(),
                                                   channelInfo.Endpoint,
                                                   0x0104,
                                                   endpoint,
                                                   commandAddress,
                                                   bytes,
                                                   commandValue,
                                                   false, false, false, false);
                return false;
            }
        }
    }
}
