using Newtonsoft.Json;
using System.ComponentModel;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents.Hue
{
    /// <summary>
    /// The state of a light, or the action of a group, as the bridge reports it under "state" or
    /// "action". The form edits it in its property grid and sends it with the owner's SendState.
    /// </summary>
    [JsonObject]
    public class HueLightState : GlobalizedObject
    {
        /// <summary>The light whose state this is, or null for a group's action.</summary>
        [JsonIgnore, Browsable(false)]
        public HueLight light;
        [JsonIgnore, Browsable(false)]
        public HueGroup group;
        /// <summary>Asks the form to show the values again after the bridge changed them.</summary>
        [JsonIgnore, Browsable(false)]
        public d_refresh RefreshPropertyGrid;

        [JsonProperty("on"), PropertyOrder(10)]
        public bool IsOn { get; set; }
        [JsonProperty("bri"), PropertyOrder(12)]
        public byte Brightness { get; set; }
        [JsonProperty("hue"), PropertyOrder(14)]
        public ushort Hue { get; set; }
        [JsonProperty("sat"), PropertyOrder(16)]
        public byte Saturation { get; set; }
        [JsonProperty("effect"), PropertyOrder(18)]
        public HueLightEffect Effect { get; set; }
        [JsonProperty("alert"), PropertyOrder(20)]
        public HueLightAlert Alert { get; set; }
        [JsonProperty("reachable"), PropertyOrder(22)]
        public bool Reachable { get; set; }

        public override string ToString()
        {
            // For example "On - bri 254 - hue 8418 - sat 140".
            return (IsOn ? "On" : "Off") + " - bri " + Brightness + " - hue " + Hue + " - sat " + Saturation;
        }
    }
}
