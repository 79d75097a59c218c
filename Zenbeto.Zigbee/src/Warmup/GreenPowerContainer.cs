/*
 * JSON shapes for a list of Green Power commands. Each entry ties a Green Power device and button
 * mask to a Zigbee command. That command is described by target IEEE and short address, endpoint,
 * cluster, command id, manufacturer code, profile, direction and global flag.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class GreenPowerContainer
    {
        [JsonPropertyName("cs")]
        public List<GreenPowerContainerCommand> Commands { get; set; }
    }

    public class GreenPowerContainerCommand
    {
        [JsonPropertyName("gpd")]
        public string GpdDevice { get; set; }
        [JsonPropertyName("bm")]
        public int ButtonMask { get; set; }
        /// <summary>
        /// Starts as an empty array, so it stays non-null when the JSON omits the key.
        /// </summary>
        [JsonPropertyName("ps")]
        public byte[] Parameters { get; set; } = new byte[0];
        [JsonPropertyName("i")]
        public string IEEE { get; set; }
        [JsonPropertyName("s")]
        public ushort ShortAddress { get; set; }
        [JsonPropertyName("ep")]
        public byte EndPoint { get; set; }
        [JsonPropertyName("cl")]
        public ushort ClusterId { get; set; }
        [JsonPropertyName("cm")]
        public byte CommandId { get; set; }
        [JsonPropertyName("m")]
        public ushort MfgCode { get; set; }
        /// <summary>
        /// True marks the command as sent from server to client.
        /// </summary>
        [JsonPropertyName("s2c")]
        public bool ServerToClient { get; set; }
        [JsonPropertyName("p")]
        public uint ProfileId { get; set; }
        [JsonPropertyName("glo")]
        public bool IsGlobalCommand { get; set; }
    }
}
