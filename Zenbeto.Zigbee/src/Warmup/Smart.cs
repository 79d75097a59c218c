/*
 * JSON shape grouping two lists, scene sensitivity configurations and smart plate configurations,
 * each under a short key and typed by classes from another namespace.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class Smart
    {
        [JsonPropertyName("sscs")]
        public List<HappyHome20.ObjModel.Offload.ObjModel.SceneSensitivityConfiguration> SceneSensitivityConfiguration { get; set; }
        [JsonPropertyName("spcs")]
        public List<HappyHome20.ObjModel.Offload.SmartPlateConfiguration> SmartPlateConfigurations { get; set; }        
    }
}
