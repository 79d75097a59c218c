/*
 * JSON shape of one attribute reporting setup. It names the cluster attribute and endpoint to
 * report, the attribute's data type code, and the minimum and maximum intervals and change amount
 * that govern reports.
 */
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class CfgSrvRepo
    {
        [JsonPropertyName("ai")]
        public ushort AttributeId { get; set; }
        [JsonPropertyName("at")]
        public byte Type { get; set; }
        [JsonPropertyName("mi")]
        public ushort MinInterval { get; set; }
        [JsonPropertyName("ma")]
        public ushort MaxInterval { get; set; }
        /// <summary>
        /// The reportable change is held as a 16-bit unsigned value whatever the attribute type.
        /// </summary>
        [JsonPropertyName("rc")]
        public ushort ReportableChange { get; set; }
        [JsonPropertyName("c")]
        public ushort ClusterId { get; set; }
        [JsonPropertyName("m")]
        public ushort MfgCode { get; set; }
        [JsonPropertyName("e")]
        public byte Endpoint { get; set; }
    }
}
