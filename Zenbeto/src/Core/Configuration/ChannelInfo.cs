/*
 * Holds the stored configuration of one function channel on a hub, including its MAC address,
 * endpoint, name, room, groups, bindings, actuation modes, scenes, repos and translations. It also
 * keeps free-form parameters, writes and JSON configuration. The partition groups all channels of
 * a hub by the normalized hub identifier. The row key is the function channel id itself, which
 * FunctionChannelId reads back.
 */
using Zenbeto.Common.Configuration;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Offload;
using Zenbeto.HappyHome20.ObjModel.Offload.ObjModel;
using Zenbeto.Zigbee.Warmup;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Zenbeto.Core.Configuration
{
    public class ChannelInfo : ContainerInfo
    {
        [JsonConstructor]
        public ChannelInfo(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        public ChannelInfo(string hubIdentifier, bool na, string functionChannelId)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(functionChannelId))
        {
        }

        public static string GetPartitionKey(string hubIdentifier)
        {
            // Example: "ab-12" gives "AB12:" followed by the NameOf suffix; string.Empty here has
            // the same effect as the "" used by the sibling key helpers.
            return $"{Regex.Replace(hubIdentifier, "\\-", string.Empty).ToUpper()}:{NameOf(typeof(ChannelInfo))}";
        }

        public static string GetRowKey(string functionChannelId)
        {
            return $"{functionChannelId}";
        }

        [JsonPropertyName("bus")]
        public ChannelInfoBus Bus { get; set; }

        [JsonPropertyName("ams")]
        public List<ActuationModes> ActuationModes { get; set; }

        /// <summary>
        /// Entries compare equal by group and actuation mode, so list Contains and Distinct treat a
        /// repeated pair as a duplicate.
        /// </summary>
        [JsonPropertyName("bgs")]
        public List<ChannelInfoBindG> BindGs { get; set; }

        /// <summary>
        /// Entries compare equal by function channel and actuation mode, the same rule used for
        /// BindGs.
        /// </summary>
        [JsonPropertyName("bs")]
        public List<ChannelInfoBind> Binds { get; set; }

        [JsonPropertyName("e")]
        public byte Endpoint { get; set; }

        [JsonIgnore]
        public string FunctionChannelId
        {
            get
            {
                return this.RowKey;
            }
        }

        [JsonPropertyName("gs")]
        public List<ushort> Groups { get; set; }

        [JsonPropertyName("g")]
        public ushort Group { get; set; }

        [JsonPropertyName("m")]
        public string MacAddress { get; set; }

        [JsonPropertyName("n")]
        public string Name { get; set; }

        /// <summary>
        /// Values are typed object, so after System.Text.Json deserialization they hold JsonElement
        /// instances rather than typed numbers or strings.
        /// </summary>
        [JsonPropertyName("ps")]
        public Dictionary<string, object> Parameters { get; set; }

        [JsonPropertyName("rs")]
        public List<CfgSrvRepo> Repos { get; set; }

        [JsonPropertyName("ts")]
        public List<TranslationUpdate> Translations { get; set; }

        [JsonPropertyName("r")]
        public string Room { get; set; }

        [JsonPropertyName("ss")]
        public List<ZigbeeScene> Scenes { get; set; }

        [JsonPropertyName("ws")]
        public Dictionary<string, object> Writes { get; set; }

        [JsonPropertyName("bams")]
        public List<ActuationModes> BindToMeActuationModes { get; set; }

        [JsonPropertyName("sscs")]
        public List<SceneSensitivityConfiguration> SceneSensitivities { get; set; }

        [JsonPropertyName("spcs")]
        public List<SmartPlateConfiguration> Smarts { get; set; }

        /// <summary>
        /// Kept as a JsonNode, so no type here fixes its shape.
        /// </summary>
        [JsonPropertyName("cfg")]
        public JsonNode Configuration { get; set; }

        [JsonPropertyName("scope")]
        public string Scope { get; set; }
    }
}
