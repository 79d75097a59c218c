/*
 * Extension methods over the hub object model that handle smart-plate Zigbee devices, their
 * channels, their parameter writes and their alarm settings. Parameter helpers build a text key
 * from a parameter's ClusterId and AttributeId strings and use it to find, add, update or remove
 * entries in a channel's Writes list. Endpoint and role helpers group a device's endpoints into
 * the smart-plate endpoint constants and the remaining "primary" ones. Alarm helpers read
 * notification descriptors from the model returned by GWModels.getModel and store them in a
 * channel's Smarts or Smartplates lists or in the hub configuration, using the reflection helpers
 * MapTo and ObjectEquals. The class keeps no state of its own; every change is made on the objects
 * passed in.
 */
using Zenbeto.HappyHome20;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Zenbeto.HappyHome20.ObjModel.Offload;
using GW_Models;
using GW_Translator.ModelDescriptors;
using FunctionChannel = Zenbeto.HappyHome20.ObjModel.FunctionChannel;
using Setting = Zenbeto.HappyHome20.ObjModel.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace Zenbeto.Common.Utils
{
    /// <summary>
    /// Stateless helpers: every method works only on its arguments and on model descriptors fetched
    /// from GWModels by model name.
    /// </summary>
    public static class HubExtensions
    {
        /// <summary>
        /// Writes the channel Id to the console on each call, then returns true when any setting
        /// named "isMainChannel" holds either a boxed bool true or a string that bool.TryParse
        /// reads as true (for example "True" or "true"); any other value, or no such setting, gives
        /// false.
        /// </summary>
        public static bool IsMainChannel(this FunctionChannel channel)
        {
            System.Console.WriteLine(channel.Id);
            return channel.Settings.Any(s => s.Name == "isMainChannel" && (bool.TryParse(s.Value as string, out var isMain) && isMain || (s.Value is bool b && b)));
        }

        /// <summary>
        /// Maps a channel's Zigbee endpoint to its gang role: 1 and 10 both give PRIMARY, 20 gives
        /// AUX1, 30 gives AUX2, and any other endpoint throws ArgumentException.
        /// </summary>
        public static GangRole GetSmartPlateChannelRole(this ZigbeeGenericChannel channel)
        {
            switch (channel.Endpoint)
            {
                case 1:
                    return GangRole.PRIMARY;
                case 10:
                    return GangRole.PRIMARY;
                case 20:
                    return GangRole.AUX1;
                case 30:
                    return GangRole.AUX2;
                default:
                    throw new ArgumentException("Channel not compatible with smartplate");
            }
        }

        /// <summary>
        /// Resolves each channel reference and returns the first SmartPlateZigbeeActuatorChannel,
        /// or null when the device has none.
        /// </summary>
        public static FunctionChannel GetSmartPlateDriverChannel(this ZigbeeHADevice device)
        {
            return device.Channels.Select(cRef => cRef.Obj)
                                         .Where(c => c is SmartPlateZigbeeActuatorChannel)
                                         .FirstOrDefault();
        }

        /// <summary>
        /// Builds the lower-case key "manufacturer/cluster.attribute" that names a parameter's
        /// entry in a channel's Writes list. Each id is either "prefix/value" or a single value,
        /// and Substring(2) drops the first two characters of the part used. The manufacturer part
        /// comes from ClusterId, then from AttributeId, then falls back to "0000". Example:
        /// ClusterId "0x1234/0x0006" and AttributeId "0x0000" give "1234/0006.0000"; ClusterId
        /// "0x0006" alone gives "0000/0006.0000".
        /// </summary>
        private static string FormatParameterId(this ParameterElement parameter)
        {
            var clusterId = parameter.ClusterId;
            var attributeId = parameter.AttributeId;

            // A ClusterId with no '/' (or with more than one) leaves the manufacturer as "0000",
            // which lets the AttributeId prefix be used below.
            var manufacturerCode = clusterId.Split('/').Length == 2 ? clusterId.Split('/')[0].Substring(2).ToLowerInvariant() : "0000";

            if (manufacturerCode == "0000")
            {
                manufacturerCode = attributeId.Split('/').Length == 2 ? attributeId.Split('/')[0].Substring(2).ToLowerInvariant() : "0000";
            }

            // When the id has no '/', its only segment is the cluster value; a segment shorter
            // than two characters makes Substring throw.
            var clusterIdPart = clusterId.Split('/').Length == 2 ? clusterId.Split('/')[1].Substring(2).ToLowerInvariant() : clusterId.Split('/')[0].Substring(2).ToLowerInvariant();
            var attributeIdPart = attributeId.Split('/').Length == 2 ? attributeId.Split('/')[1].Substring(2).ToLowerInvariant() : attributeId.Split('/')[0].Substring(2).ToLowerInvariant();

            return $"{manufacturerCode}/{clusterIdPart}.{attributeIdPart}";
        }

        /// <summary>
        /// Builds an upper-case "MANUFACTURER/CLUSTER/endpoint" string using the same splitting
        /// rules as FormatParameterId. The endpoint is the parameter's SpecificEndPoint when it is
        /// set, otherwise the channel's endpoint. Example: ClusterId "0x1234/0x0006" on endpoint 20
        /// gives "1234/0006/20".
        /// </summary>
        public static string GetMFGCodeAndClusterFromParameter(this ParameterElement parameter, ZigbeeGenericChannel channel)
        {
            var clusterId = parameter.ClusterId;
            var attributeId = parameter.AttributeId;

            var manufacturerCode = clusterId.Split('/').Length == 2 ? clusterId.Split('/')[0].Substring(2).ToUpperInvariant() : "0000";

            if (manufacturerCode == "0000")
            {
                manufacturerCode = attributeId.Split('/').Length == 2 ? attributeId.Split('/')[0].Substring(2).ToUpperInvariant() : "0000";
            }

            var clusterIdPart = clusterId.Split('/').Length == 2 ? clusterId.Split('/')[1].Substring(2).ToUpperInvariant() : clusterId.Split('/')[0].Substring(2).ToUpperInvariant();
            var attributeIdPart = attributeId.Split('/').Length == 2 ? attributeId.Split('/')[1].Substring(2).ToUpperInvariant() : attributeId.Split('/')[0].Substring(2).ToUpperInvariant();

            // Convert.ToByte throws when SpecificEndPoint cannot be converted or is outside 0 to
            // 255.
            var smartplatePart = parameter.SpecificEndPoint == null ? channel.Endpoint : Convert.ToByte(parameter.SpecificEndPoint);
            return $"{manufacturerCode}/{clusterIdPart}/{smartplatePart}";
        }

        /// <summary>
        /// Parses the attribute value as hexadecimal, taking the segment after the first '/' when
        /// one is present. Convert.ToUInt16 with base 16 accepts a leading "0x", so "0x1234/0x0010"
        /// gives 16 and "0x0010" also gives 16.
        /// </summary>
        public static ushort GetAttributeIdWithoutMFGCode(this ParameterElement parameter)
        {
            var attributeId = parameter.AttributeId;
            var attributeIdPart = attributeId.Split('/');
            if (attributeIdPart.Length > 1)
            {
                return Convert.ToUInt16(attributeIdPart[1], 16);
            }
            return Convert.ToUInt16(attributeIdPart[0], 16);
        }

        /// <summary>
        /// Returns the raw Type string, including any "/..." suffix that ParameterType would strip.
        /// </summary>
        public static string GetAttributeType(this ParameterElement parameter)
        {
            return parameter.Type;
        }

        /// <summary>
        /// Chooses the CLR type that stands for a parameter from the Type text before any '/'. An
        /// unknown name throws ArgumentException, so every write helper that calls this throws for
        /// such parameters before it touches the channel.
        /// </summary>
        private static Type ParameterType(this ParameterElement parameter)
        {
            var type = parameter.Type.Split('/').FirstOrDefault();
            switch (type)
            {
                case "INT8": case "INT16": case "INT8U": case "UINT8": case "INT16U": case "INT32U": case "INT48U":
                    return typeof(int);
                case "EUI64": case "CHAR16": case "BITMAP8": case "OCTSTR16":
                    return typeof(string);
                case "ENUM8":
                    return typeof(Enum);
                case "TOD":
                    return typeof(uint);
                case "BOOLEAN":
                    return typeof(bool);
                default:
                    throw new ArgumentException("Unexpected type value: " + type);
            }
        }

        /// <summary>
        /// Unpacks a packed time of day, one byte per field from the top: hours, minutes, seconds,
        /// milliseconds. The result is that time on today's date. Example: (10 &lt;&lt; 24) | (30
        /// &lt;&lt; 16) | (15 &lt;&lt; 8) gives today at 10:30:15.000. When a field is out of range
        /// the method returns midnight today instead of throwing.
        /// </summary>
        public static DateTime ToDateTime(this int timeOfDay)
        {
            int hours = (timeOfDay >> 24) & 0xFF;
            int minutes = (timeOfDay >> 16) & 0xFF;
            int seconds = (timeOfDay >> 8) & 0xFF;
            int milliseconds = timeOfDay & 0xFF;

            if (hours > 23 || minutes > 59 || seconds > 59 || milliseconds > 999)
            {
                return DateTime.Today;
            }

            return DateTime.Today.Add(new TimeSpan(0, hours, minutes, seconds, milliseconds));
        }

        /// <summary>
        /// Packs a DateTime's time of day into the same byte layout ToDateTime reads, with hours in
        /// the top byte. The date part is dropped. Example: 10:30:15.000 gives (10 &lt;&lt; 24) |
        /// (30 &lt;&lt; 16) | (15 &lt;&lt; 8).
        /// </summary>
        public static int ToTODFormat(this DateTime dateTime)
        {
            int hours = dateTime.Hour;
            int minutes = dateTime.Minute;
            int seconds = dateTime.Second;
            int milliseconds = dateTime.Millisecond;

            if (hours > 23 || minutes > 59 || seconds > 59 || milliseconds > 999)
            {
                throw new ArgumentOutOfRangeException(nameof(dateTime), "I valori di ora, minuti, secondi e millisecondi non sono validi per la conversione.");
            }

            int timeOfDay = (hours << 24) | (minutes << 16) | (seconds << 8) | (milliseconds);
            return timeOfDay;
        }

        /// <summary>
        /// Finds the first entry in the channel's Writes list whose lower-cased name equals the
        /// parameter key and whose Value is not null; returns null otherwise. Throws first if the
        /// parameter type is unknown.
        /// </summary>
        public static Setting ExtractWriteSetting(this ParameterElement parameter, ZigbeeGenericChannel zbChannel)
        {
            var currentWriteId = FormatParameterId(parameter);
            var type = ParameterType(parameter);
            return zbChannel.Writes.Where(w => (w.Name.ToLowerInvariant() == currentWriteId) && w.Value != null && (type != typeof(string) || w.Value != null)).FirstOrDefault();
        }

        /// <summary>
        /// Stores a value for a parameter in the channel's Writes list, using the parameter's
        /// Default when value is null. It updates the matching entry found by ExtractWriteSetting,
        /// or appends a new one under the key. It returns the entry that was updated, or null when
        /// a new entry was added. A same-named entry whose Value is null is not matched, so a
        /// further entry is appended beside it.
        /// </summary>
        public static Setting SetWriteSetting(this ParameterElement parameter, ZigbeeGenericChannel zbChannel, object value)
        {
            var existingSetting = ExtractWriteSetting(parameter, zbChannel);

            if (value == null)
            {
                value = parameter.Default;
            }

            if (existingSetting == null)
            {
                zbChannel.Writes.Add(new Setting() { Name = FormatParameterId(parameter), Value = value });
            }
            else
            {
                existingSetting.Value = value;
            }
            return existingSetting;
        }

        /// <summary>
        /// Removes every Writes entry whose lower-cased name equals the parameter key and whose
        /// Value is not null. Entries with a null Value are kept.
        /// </summary>
        public static void ClearWriteSettings(this ParameterElement parameter, ZigbeeGenericChannel zbChannel)
        {
            var currentWriteId = FormatParameterId(parameter);
            var type = ParameterType(parameter);
            zbChannel.Writes.RemoveAll(w => w.Name.ToLowerInvariant() == currentWriteId && w.Value != null && (type != typeof(string) || w.Value != null));
        }

        /// <summary>
        /// Writes the parameter's Default through SetWriteSetting, so the same add-or-update rules
        /// and return value apply.
        /// </summary>
        public static Setting RestoreDefault(this ParameterElement parameter, ZigbeeGenericChannel zbChannel)
        {
            return SetWriteSetting(parameter, zbChannel, parameter.Default);
        }

        /// <summary>
        /// Returns the stored value cast to T, or null when nothing matches. Here the name must
        /// equal the key exactly, including case, and for string-typed parameters a blank value
        /// counts as missing. A stored value of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static object ExtractWriteSettingValue<T>(this ParameterElement parameter, ZigbeeGenericChannel zbChannel)
        {
            var currentWriteId = FormatParameterId(parameter);
            var type = ParameterType(parameter);
            var setting = zbChannel.Writes.Where(w => (w.Name == currentWriteId) && w.Value != null && (type != typeof(string) || !string.IsNullOrWhiteSpace((string)w.Value))).FirstOrDefault();
            if (setting != null && setting.Value != null)
            {
                return (T)setting.Value;
            }
            return null;
        }

        /// <summary>
        /// Looks up the device's model and returns its first module that has an instance on the
        /// given endpoint, or null when none does.
        /// </summary>
        public static GW_Translator.ModelDescriptors.Module DeviceEndpointModule(this ZigbeeHADevice device, int endpoint)
        {
            return GWModels.getModel(device.ModelName).Modules.Where(m => (from i in m.Instances where i.Endpoint == endpoint select i).Count() > 0).FirstOrDefault();
        }

        public static GW_Translator.ModelDescriptors.Model DeviceModel(this HADevice device)
        {
            return GWModels.getModel(device.ModelName);
        }

        /// <summary>
        /// Gives 1 for the two one-module shapes and 2 for any other shape.
        /// </summary>
        public static int GetSizeFromShape(this SmartPlateDeviceShape shape)
        {
            return shape == SmartPlateDeviceShape.oneModuleOneButton || shape == SmartPlateDeviceShape.oneModuleTwoButton ? 1 : 2;
        }

        /// <summary>
        /// Returns four icons, one for each state, each starting as the given icon. With a model
        /// name, the model's first SmartPlateIcons group is used. Without one, the "smartPlate"
        /// model's scenarios are searched for the group whose State0Icon names this icon. Each
        /// non-empty state name in the chosen group replaces its slot. When no group is found, all
        /// four slots stay equal to the input icon.
        /// </summary>
        public static SmartPlateStandardIconEnum?[] FindIconSet(this SmartPlateStandardIconEnum icon, string modelName = null)
        {
            SmartPlateStandardIconEnum?[] icons = { icon, icon, icon, icon };
            SmartPlateIcon iconSet = new SmartPlateIcon();

            if (!string.IsNullOrWhiteSpace(modelName))
            {
                iconSet = GWModels.getModel(modelName).SmartPlateIcons.FirstOrDefault();
            }
            else
            {
                // ContainsIcon throws for any scenario it checks before a match when that scenario
                // has no State0Icon.
                iconSet = GWModels.getModel("smartPlate").SmartPlateIconScenario.Where(s => ContainsIcon(s, icon)).FirstOrDefault();
            }
            if (iconSet != null)
            {
                if (!string.IsNullOrEmpty(iconSet.State0Icon))
                {
                    // Enum.Parse throws ArgumentException when the model holds a name that is not
                    // a SmartPlateStandardIconEnum member.
                    icons[0] = (SmartPlateStandardIconEnum)Enum.Parse(typeof(SmartPlateStandardIconEnum), iconSet.State0Icon);
                }
                if (!string.IsNullOrEmpty(iconSet.State1Icon))
                {
                    icons[1] = (SmartPlateStandardIconEnum)Enum.Parse(typeof(SmartPlateStandardIconEnum), iconSet.State1Icon);
                }
                if (!string.IsNullOrEmpty(iconSet.State2Icon))
                {
                    icons[2] = (SmartPlateStandardIconEnum)Enum.Parse(typeof(SmartPlateStandardIconEnum), iconSet.State2Icon);
                }
                if (!string.IsNullOrEmpty(iconSet.State3Icon))
                {
                    icons[3] = (SmartPlateStandardIconEnum)Enum.Parse(typeof(SmartPlateStandardIconEnum), iconSet.State3Icon);
                }
            }
            return icons;
        }

        /// <summary>
        /// Lists the shift functions the device supports from the endpoints it exposes: SHIFT_110
        /// when endpoint 110 is present and SHIFT_120 when endpoint 120 is present, in that order.
        /// </summary>
        public static List<ShiftFunction> GetAvailableShifts(this ZigbeeHADevice device)
        {
            var shifts = new List<ShiftFunction>();
            if (device.EndPoints.Any(e => e.Id == 110))
            {
                shifts.Add(ShiftFunction.SHIFT_110);
            }
            if (device.EndPoints.Any(e => e.Id == 120))
            {
                shifts.Add(ShiftFunction.SHIFT_120);
            }
            return shifts;
        }

        /// <summary>
        /// Gives the endpoints that belong to a gang role. A null role or PRIMARY gives both shift
        /// endpoints, AUX1 gives the AUX1 endpoint and AUX2 gives the AUX2 endpoint. The
        /// smart-plate endpoint is then appended in every case, so a role outside these three gives
        /// that endpoint alone.
        /// </summary>
        public static List<byte> GetDefaultEndpoints(this GangSizeRole sizeRole)
        {
            var endpoints = new List<byte>();
            if (sizeRole == null || sizeRole.Role == GangRole.PRIMARY)
            {
                endpoints.Add(SmartPlateConstants.SHIFT1_CHANNEL_ENDPOINT);
                endpoints.Add(SmartPlateConstants.SHIFT2_CHANNEL_ENDPOINT);
            }
            else if (sizeRole.Role == GangRole.AUX1)
            {
                endpoints.Add(SmartPlateConstants.AUX1_CHANNEL_ENDPOINT);
            }
            else if (sizeRole.Role == GangRole.AUX2)
            {
                endpoints.Add(SmartPlateConstants.AUX2_CHANNEL_ENDPOINT);
            }
            endpoints.Add(SmartPlateConstants.SMARTPLATE_ENDPOINT);
            return endpoints;
        }

        /// <summary>
        /// Like the overload above, but without the smart-plate endpoint, and for a null or PRIMARY
        /// role it also appends the endpoints of the device's channels that are primary endpoints.
        /// </summary>
        public static List<byte> GetDefaultEndpoints(this GangSizeRole sizeRole, ZigbeeHADevice device)
        {
            var endpoints = new List<byte>();
            if (sizeRole == null || sizeRole.Role == GangRole.PRIMARY)
            {
                endpoints.Add(SmartPlateConstants.SHIFT1_CHANNEL_ENDPOINT);
                endpoints.Add(SmartPlateConstants.SHIFT2_CHANNEL_ENDPOINT);
            }
            else if (sizeRole.Role == GangRole.AUX1)
            {
                endpoints.Add(SmartPlateConstants.AUX1_CHANNEL_ENDPOINT);
            }
            else if (sizeRole.Role == GangRole.AUX2)
            {
                endpoints.Add(SmartPlateConstants.AUX2_CHANNEL_ENDPOINT);
            }

            // Collects the device's Zigbee channels and, one level deep, their associated
            // channels, so that a primary endpoint served only by an associated channel is still
            // found.
            var deviceChannels = new List<ZigbeeGenericChannel>();
            foreach (var channel in device.Channels.Select(c => c.Obj).OfType<ZigbeeGenericChannel>())
            {
                deviceChannels.Add(channel);
                if (channel.AssociatedChannels.Any())
                {
                    deviceChannels.AddRange(channel.AssociatedChannels.Select(c => c.Obj as ZigbeeGenericChannel));
                }
            }

            // An endpoint is added once for each collected channel on it, so the list can repeat
            // an endpoint.
            var primaryEndpoints = deviceChannels.Where(c1 => device.GetPrimaryEndpoints().Contains(c1.Endpoint)).Select(c2 => c2.Endpoint);
            if ((sizeRole == null || sizeRole.Role == GangRole.PRIMARY) && primaryEndpoints.Any())
            {
                endpoints.AddRange(primaryEndpoints);
            }
            return endpoints;
        }

        /// <summary>
        /// Used as the scenario filter in FindIconSet. A scenario without State0Icon throws, with
        /// the serialized group in the message, instead of being skipped. A match compares
        /// State0Icon with the enum member's name.
        /// </summary>
        private static bool ContainsIcon(SmartPlateIcon iconSet, SmartPlateStandardIconEnum icon)
        {
            if (iconSet.State0Icon == null)
            {
                throw new ArgumentException("Missing icon group " + JsonSerializer.Serialize(iconSet));
            }
            return iconSet.State0Icon == icon.ToString();
        }

        /// <summary>
        /// Packs the shape as (NumberOfGangs - 1) in bit 1 and (NumberofButton - 1) in bit 0; the
        /// shift binds tighter than '|'. Example: 2 gangs and 2 buttons give (1 &lt;&lt; 1) | 1 =
        /// 3, and 1 gang with 1 button gives 0. The result is only as valid as the enum's numeric
        /// values match this layout.
        /// </summary>
        public static SmartPlateDeviceShape GetShape(this GW_Translator.ModelDescriptors.Model model)
        {
            var buttons = model.NumberofButton - 1;
            return (SmartPlateDeviceShape)((int)(model.NumberOfGangs - 1) << 1 | buttons);
        }

        /// <summary>
        /// Parses the State0Icon of the model's first icon group; throws ArgumentException when the
        /// model has no icon groups, and Enum.Parse throws on an unknown name.
        /// </summary>
        public static SmartPlateStandardIconEnum GetDefaultIcon(this GW_Translator.ModelDescriptors.Model model)
        {
            var iconGroup = model.SmartPlateIcons.FirstOrDefault();
            if (iconGroup == null)
            {
                throw new ArgumentException("The model " + model.ModelName + " has not smartplate icons");
            }

            return (SmartPlateStandardIconEnum)Enum.Parse(typeof(SmartPlateStandardIconEnum), iconGroup.State0Icon);
        }

        /// <summary>
        /// Lazily yields (source channel Id, association) for every Zigbee association on any hub
        /// channel whose destination resolves to a function channel with Id dstChannelId. A null
        /// Destination or RelatedFunctionChannel gives no match. Distinct drops repeated pairs.
        /// Nothing runs until the result is enumerated, so it reflects the hub at that point.
        /// </summary>
        public static IEnumerable<(string, SensorActuatorAssociation)> GetConfiguredBindingSource(this GWHub gwHub, string dstChannelId)
        {
            return gwHub.Channels.SelectMany(c =>
                c.Targets.Where(t =>
                    t is ZigbeeSensorActuatorAssociation zbTarget &&
                    zbTarget.Destination?.Get(gwHub).RelatedFunctionChannel?.Get(gwHub).Id == dstChannelId)
                .Select(x => (c.Id, x)))
                .Distinct();
        }

        /// <summary>
        /// Returns the first hub channel that holds a Zigbee association to dstChannelId with the
        /// given actuation mode, or null when there is none.
        /// </summary>
        public static FunctionChannel GetConfiguredBindingSourceByAM(this GWHub gwHub, string dstChannelId, ActuationModes actuationMode)
        {
            return gwHub.Channels.SelectMany(c => c.Targets.OfType<ZigbeeSensorActuatorAssociation>().Where(zbTarget => zbTarget.Destination?.Get(gwHub).RelatedFunctionChannel != null && zbTarget.Destination?.Get(gwHub).RelatedFunctionChannel.Get(gwHub).Id == dstChannelId && zbTarget.ActuationMode == actuationMode).Select(x => c)).FirstOrDefault();
        }

        /// <summary>
        /// Searches the device's own Zigbee channels for the endpoint first, then their associated
        /// channels one level deep; returns null when neither has it.
        /// </summary>
        public static ZigbeeGenericChannel GetEndpointChannel(this ZigbeeHADevice device, int endpoint)
        {
            var ch = device.Channels.Select(c => c.Obj).OfType<ZigbeeGenericChannel>().Where(c1 => c1.Endpoint == endpoint).FirstOrDefault();
            if (ch == null)
            {
                ch = device.Channels.Select(c => c.Obj).SelectMany(c => c.AssociatedChannels).Select(cRef => cRef.Obj).OfType<ZigbeeGenericChannel>().Where(c => c.Endpoint == endpoint).FirstOrDefault();
            }
            return ch;
        }

        /// <summary>
        /// Returns, in device order, the ids of every endpoint that is not one of the five
        /// smart-plate endpoint constants (AUX1, AUX2, both shifts and the smart-plate endpoint).
        /// </summary>
        public static byte[] GetPrimaryEndpoints(this ZigbeeHADevice device)
        {
            var notPrimaryEndpoints = new List<byte>()
            {
                SmartPlateConstants.AUX1_CHANNEL_ENDPOINT,
                SmartPlateConstants.AUX2_CHANNEL_ENDPOINT,
                SmartPlateConstants.SHIFT1_CHANNEL_ENDPOINT,
                SmartPlateConstants.SHIFT2_CHANNEL_ENDPOINT,
                SmartPlateConstants.SMARTPLATE_ENDPOINT
            };
            return device.EndPoints.Where(e =>
                !notPrimaryEndpoints.Contains(e.Id)).Select(
                e => e.Id).ToArray();
        }

        /// <summary>
        /// Throws SmartplateEditException when the device has no primary endpoint. Otherwise the
        /// answer depends only on the first primary endpoint: true when its channel is a
        /// RemoteControllerZigbeeSensorChannel, false for any other channel or when there is no
        /// channel.
        /// </summary>
        public static bool IsEditablePrimary(this ZigbeeHADevice device)
        {
            var primaryEndpoints = device.GetPrimaryEndpoints();
            if (!primaryEndpoints.Any())
            {
                throw new SmartplateEditException($"Unexpected device configuration. No primary endpoints on device: {device.Address}");
            }
            return device.GetEndpointChannel(primaryEndpoints.FirstOrDefault()) is RemoteControllerZigbeeSensorChannel;
        }

        /// <summary>
        /// Picks the device by IndividualAddress and returns its first main channel that is not the
        /// smart-plate actuator. When no device matches or no channel qualifies, a
        /// NullReferenceException is thrown.
        /// </summary>
        public static FunctionChannel GetDeviceMainChannel(this GWHub gwHub, string deviceId)
        {
            return gwHub.Devices.FirstOrDefault(d => d.IndividualAddress == deviceId).Channels.Where(c => c.Obj.IsMainChannel() && !(c.Obj is SmartPlateZigbeeActuatorChannel)).FirstOrDefault().Obj;
        }

        /// <summary>
        /// Walks supervision views, zones, rooms and elements in order and returns the first
        /// element bound to the channel, or null.
        /// </summary>
        public static Element GetSupervisionviewElement(this GWHub gwHub, string channelId)
        {
            return gwHub.SupervisionViews.SelectMany(sv => sv.Zones.Select(z => z)).SelectMany(z => z.Rooms).SelectMany(r => r.Elements).Where(e => e.Channel.Obj.Id == channelId).FirstOrDefault();
        }

        /// <summary>
        /// Groups channels by smart-plate alarm type. Only Zigbee channels with a
        /// "settingsActuationMode" setting are considered. Each one is listed under every non-empty
        /// alarm type declared by its device model's notification parameters. A channel appears at
        /// most once per list but can sit under several types. Models without notification
        /// parameters add nothing.
        /// </summary>
        public static Dictionary<SmartplateAlarmsEnum, List<ZigbeeGenericChannel>> AlarmChannelsDictionary(this GWHub gwHub)
        {
            var dict = new Dictionary<SmartplateAlarmsEnum, List<ZigbeeGenericChannel>>();
            foreach (var ch in gwHub.Channels.OfType<ZigbeeGenericChannel>())
            {
                if (ch.Settings.Any(s => s.Name == "settingsActuationMode"))
                {
                    var model = GWModels.getModel(ch.ContainingDevice.Obj.ModelName);
                    if (model.SmartPlateNotificationParameter != null && model.SmartPlateNotificationParameter.Length != 0)
                    {
                        foreach (var sensorParameter in model.SmartPlateNotificationParameter)
                        {
                            var alarm = sensorParameter.AlarmType();
                            if (alarm != SmartplateAlarmsEnum.EMPTY_TYPE)
                            {
                                if (dict.ContainsKey(alarm))
                                {
                                    if (!dict[alarm].Contains(ch))
                                    {
                                        dict[alarm].Add(ch);
                                    }
                                }
                                else
                                {
                                    dict.Add(alarm, new List<ZigbeeGenericChannel> { ch });
                                }
                            }
                        }
                    }
                }
            }
            return dict;
        }

        public static bool EnabledConnectivityAlarms(this GWHub gwHub)
        {
            // Connectivity alarms count as enabled only when every message type of the
            // "smartPlate" model is present in the hub configuration. A null list gives false once
            // the model defines a message, and a model with no messages gives true.
            foreach (var connMessage in GWModels.getModel("smartPlate").ConnectivityMessages)
            {
                if (gwHub.Configuration.connectivityMessage == null || !gwHub.Configuration.connectivityMessage.Any(c => c.Type == connMessage.Type))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the alarm type from the notification's Type name. The name "IAS" maps by casting
        /// TextId to the enum, and any other unparsed name gives EMPTY_TYPE, which callers skip.
        /// </summary>
        private static SmartplateAlarmsEnum AlarmType(this SmartplateNotification alarmParameter)
        {
            var alarmType = SmartplateAlarmsEnum.EMPTY_TYPE;
            if (Enum.TryParse(alarmParameter.Type, out SmartplateAlarmsEnum result))
            {
                alarmType = result;
            }
            else if (alarmParameter.Type == "IAS")
            {
                alarmType = (SmartplateAlarmsEnum)alarmParameter.TextId;
            }
            return alarmType;
        }

        /// <summary>
        /// For IAS notifications the alarm is on when a Smarts entry named "message"
        /// (case-insensitive) holds the notification's TextId. For other types it is on when a
        /// Smartplates entry has a TypeSensor equal to the notification Type. The lookup uses the
        /// first notification of the model with that alarm type, and a model with no notification
        /// parameters always gives false.
        /// </summary>
        public static bool HasEnabledAlarms(this ZigbeeGenericChannel ch, SmartplateAlarmsEnum alarmType)
        {
            var model = GWModels.getModel(ch.ContainingDevice.Obj.ModelName);
            if (model.SmartPlateNotificationParameter == null || model.SmartPlateNotificationParameter.Length == 0)
            {
                return false;
            }
            var sensorParameter = model.SmartPlateNotificationParameter.FirstOrDefault(p => p.AlarmType() == alarmType);
            if (sensorParameter.Type == "IAS")
            {
                if (!ch.Smarts.Any(s => s.Name.ToLowerInvariant() == "message" && s.Value.ToString() == sensorParameter.TextId.ToString()))
                {
                    return false;
                }
            }
            else
            {
                if (!ch.Smartplates.Any(s => s.TypeSensor.ToString() == sensorParameter.Type.ToString()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the same stored state as HasEnabledAlarms and returns a disabled AlarmSettings
        /// when nothing is configured. Otherwise the result is enabled, and the comma-separated
        /// IEEE addresses stored in "destAddress" or DestAddress are turned into driver channel
        /// ids. Example: "A,B" gives the ids of the driver channels on the devices whose IEEE is A
        /// and B. An IEEE with no matching hub device throws ArgumentException when ToList runs in
        /// the return. With no addresses stored, the driver list is empty but enabled is still
        /// true.
        /// </summary>
        public static AlarmSettings GetAlarmSettings(this ZigbeeGenericChannel ch, SmartplateAlarmsEnum alarmType, GWHub gwHub)
        {
            var model = GWModels.getModel(ch.ContainingDevice.Obj.ModelName);
            if (model.SmartPlateNotificationParameter == null || model.SmartPlateNotificationParameter.Length == 0)
            {
                return new AlarmSettings(alarmType);
            }
            var sensorParameter = model.SmartPlateNotificationParameter.FirstOrDefault(p => p.AlarmType() == alarmType);

            List<string> ieeeList = new List<string>();
            if (sensorParameter.Type == "IAS")
            {
                var message = ch.Smarts.FirstOrDefault(s => s.Name.ToLowerInvariant() == "message" && s.Value.ToString() == sensorParameter.TextId.ToString());
                if (message == null)
                {
                    return new AlarmSettings(alarmType);
                }
                var settingsDriver = ch.Smarts.FirstOrDefault(s => s.Name.ToLowerInvariant() == "destaddress" && !string.IsNullOrEmpty(s.Value.ToString()));
                if (settingsDriver != null)
                {
                    ieeeList = settingsDriver.Value.ToString().Split(',').ToList();
                }
            }
            else
            {
                var settingsSmartplate = ch.Smartplates.FirstOrDefault(s => s.TypeSensor.ToString() == sensorParameter.Type.ToString());
                if (settingsSmartplate == null)
                {
                    return new AlarmSettings(alarmType);
                }
                if (!string.IsNullOrEmpty(settingsSmartplate.DestAddress))
                {
                    ieeeList = settingsSmartplate.DestAddress.Split(',').ToList();
                }
            }

            var enabledIds = ieeeList.Select(ieee =>
            {
                var driver = gwHub.Devices.OfType<ZigbeeHADevice>().FirstOrDefault(d => d.Address.IEEE == ieee);
                if (driver != null)
                {
                    return driver.GetSmartPlateDriverChannel().Id;
                }
                else
                {
                    throw new ArgumentException("Missing configured ieee on smartplate alarms: ");
                }
            });
            return new AlarmSettings(alarmType) { enabled = true, enabledSmartplateDrivers = enabledIds.ToList() };
        }

        /// <summary>
        /// Rebuilds the hub's connectivity message list from the "smartPlate" model. The list is
        /// created if null and always cleared. When enable is true it is refilled with a mapped
        /// copy of each model message, with Duration taken from VisualizationTime. When enable is
        /// false the list is left empty rather than null, which EnabledConnectivityAlarms reads as
        /// disabled.
        /// </summary>
        public static void SetConnectivityAlarm(this GWHub gwHub, bool enable)
        {
            var model = GWModels.getModel("smartPlate");
            if (gwHub.Configuration.connectivityMessage == null)
            {
                gwHub.Configuration.connectivityMessage = new List<ConnectivityMessage>();
            }
            gwHub.Configuration.connectivityMessage.Clear();
            foreach (var connMessage in model.ConnectivityMessages)
            {
                var message = connMessage.MapTo<ConnectivityMessage>();
                message.Duration = connMessage.VisualizationTime;
                if (enable)
                {
                    gwHub.Configuration.connectivityMessage.Add(message);
                }
            }
        }

        /// <summary>
        /// Writes or removes every notification of the model that matches the alarm type, and
        /// returns quietly when the model has none. IAS notifications are stored as name/value
        /// entries in Smarts, which are the ones HasEnabledAlarms and GetAlarmSettings read. Other
        /// notifications are stored as SmartPlateConfiguration objects in Smartplates.
        /// </summary>
        public static void SetSmartplateAlarm(this ZigbeeGenericChannel channel, SmartplateAlarmsEnum alarmType, bool enable, List<string> enabledDrivers = null)
        {
            var model = GWModels.getModel(channel.ContainingDevice.Obj.ModelName);
            if (model.SmartPlateNotificationParameter == null || model.SmartPlateNotificationParameter.Length == 0)
            {
                return;
            }
            foreach (var notification in model.SmartPlateNotificationParameter.Where(p => p.AlarmType() == alarmType))
            {
                // Serializing the descriptor makes the Smarts names follow its JSON property
                // names, and the stored values are JsonNode instances rather than plain strings.
                var settings = JsonSerializer.SerializeToNode(notification) as JsonObject;
                if (settings != null)
                {
                    if (notification.Type == "IAS")
                    {
                        foreach (var setting in settings.AsEnumerable())
                        {
                            var currentSetting = new Setting { Name = setting.Key, Value = setting.Value };
                            var settingIndex = channel.Smarts.FindIndex(s => s.Name == currentSetting.Name);
                            // When enabling, a property with a null value neither replaces nor
                            // creates an entry. When disabling, only the first Smarts entry with
                            // that name is removed.
                            if (enable)
                            {
                                if (setting.Value != null && (settingIndex != -1))
                                {
                                    channel.Smarts[settingIndex].Value = setting.Value;
                                }
                                else
                                {
                                    if (setting.Value != null)
                                    {
                                        channel.Smarts.Add(currentSetting);
                                    }
                                }
                            }
                            else if (settingIndex != -1)
                            {
                                channel.Smarts.RemoveAt(settingIndex);
                            }
                        }
                        // destAddress is written only when enabling with at least one driver; it
                        // holds the driver list joined by commas, the format GetAlarmSettings
                        // splits.
                        if (enable && enabledDrivers != null && enabledDrivers.Any())
                        {
                            var destAddressSetting = new Setting { Name = "destAddress", Value = string.Join(",", enabledDrivers) };
                            var settingIndex = channel.Smarts.FindIndex(s => s.Name == destAddressSetting.Name);
                            if (settingIndex != -1)
                            {
                                channel.Smarts[settingIndex].Value = destAddressSetting.Value;
                            }
                            else
                            {
                                channel.Smarts.Add(destAddressSetting);
                            }
                        }
                    }
                    else
                    {
                        // List.Remove compares by Equals, so the entry stored earlier is removed
                        // only when SmartPlateConfiguration's equality matches this freshly mapped
                        // instance. Removing before adding keeps enabling from stacking copies
                        // under that rule.
                        var smartplateSetting = notification.MapTo<SmartPlateConfiguration>();
                        channel.Smartplates.Remove(smartplateSetting);
                        if (enable)
                        {
                            if (enabledDrivers != null && enabledDrivers.Any())
                            {
                                smartplateSetting.DestAddress = string.Join(",", enabledDrivers);
                            }
                            channel.Smartplates.Add(smartplateSetting);
                        }
                    }
                }
                else
                {
                    throw new ArgumentException("Unexpected model for " + channel.Id + " managing smartplate notification settings");
                }
            }
        }

        /// <summary>
        /// Creates a T and copies source property values into it by reflection. A source property
        /// goes into the first target property whose name matches, ignoring case, either the source
        /// name or the source's JsonPropertyName; the target property must have the identical type
        /// and be writable. Values are assigned directly, so reference-typed members are shared
        /// with the source. Example: a source int "Duration" fills a target int "duration", but not
        /// a target long "Duration".
        /// </summary>
        public static T MapTo<T>(this object source) where T : new()
        {
            var target = new T();

            var sourceProperties = source.GetType().GetProperties();
            var targetProperties = typeof(T).GetProperties();

            foreach (var sourceProp in sourceProperties)
            {
                foreach (var targetProp in targetProperties)
                {
                    // Gestione attributi di serializzazione
                    var jsonPropertyName = sourceProp.GetCustomAttribute<JsonPropertyNameAttribute>();

                    if (sourceProp.Name.ToLowerInvariant() == targetProp.Name.ToLowerInvariant() ||
                        (jsonPropertyName != null && jsonPropertyName.Name.ToLowerInvariant() == targetProp.Name.ToLowerInvariant()))
                    {
                        if (sourceProp.PropertyType == targetProp.PropertyType && targetProp.CanWrite)
                        {
                            targetProp.SetValue(target, sourceProp.GetValue(source));
                            // Stops at the first successful copy, so each source property fills at
                            // most one target property.
                            break;
                        }
                    }
                }
            }

            return target;
        }

        /// <summary>
        /// Same copy rules as MapTo&lt;T&gt;, with the target created by Activator.CreateInstance,
        /// which throws when the type has no public parameterless constructor.
        /// </summary>
        public static object MapTo(this object source, Type type)
        {
            var target = Activator.CreateInstance(type);

            var sourceProperties = source.GetType().GetProperties();
            var targetProperties = type.GetProperties();

            foreach (var sourceProp in sourceProperties)
            {
                foreach (var targetProp in targetProperties)
                {
                    // Gestione attributi di serializzazione
                    var jsonPropertyName = sourceProp.GetCustomAttribute<JsonPropertyNameAttribute>();

                    if (sourceProp.Name.ToLowerInvariant() == targetProp.Name.ToLowerInvariant() ||
                        (jsonPropertyName != null && jsonPropertyName.Name.ToLowerInvariant() == targetProp.Name.ToLowerInvariant()))
                    {
                        if (sourceProp.PropertyType == targetProp.PropertyType && targetProp.CanWrite)
                        {
                            targetProp.SetValue(target, sourceProp.GetValue(source));
                            break;
                        }
                    }
                }
            }

            return target;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise each public property of obj1 that has
        /// a property on obj2 with the same name and type is compared with Object.Equals, so
        /// reference-typed values without an Equals override must be the same instance. Properties
        /// found on only one side are ignored. The first mismatch is written to the console and
        /// returns false.
        /// </summary>
        public static bool ObjectEquals(this object obj1, object obj2)
        {
            if (obj1 == null && obj2 == null)
            {
                return true;
            }
            else if (obj1 == null || obj2 == null)
            {
                return false;
            }

            var properties1 = obj1.GetType().GetProperties();
            var properties2 = obj2.GetType().GetProperties();
            foreach (var prop1 in properties1)
            {
                var prop2 = properties2.FirstOrDefault(p => p.Name == prop1.Name && p.PropertyType == prop1.PropertyType);
                if (prop2 != null)
                {
                    var value1 = prop1.GetValue(obj1);
                    var value2 = prop2.GetValue(obj2);

                    if (!Object.Equals(value1, value2))
                    {
                        Console.WriteLine($"Controllo {value1} e {value2}: {Object.Equals(value1, value2)}");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Formats each byte as two hex digits and upper-cases the whole string, so { 0x0A, 0xFF }
        /// gives "0AFF" and an empty array gives an empty string.
        /// </summary>
        public static string ByteArrayToString(this byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString().ToUpper();
        }
    }
}
