namespace GW_Translator.ModelDescriptors
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    /// <summary>
    /// One configurable parameter of a module, as the phixdescr file describes it.
    /// </summary>
    public class ParameterElement
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("settingName")]
        public string SettingName { get; set; }

        [JsonPropertyName("description")]
        public string Description { get; set; }

        [JsonPropertyName("groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// "0xCCCC", or "0xMMMM/0xCCCC" with a manufacturer code.
        /// </summary>
        [JsonPropertyName("clusterId")]
        public string ClusterId { get; set; }

        [JsonPropertyName("attributeId")]
        public string AttributeId { get; set; }

        [JsonPropertyName("specificEndPoint")]
        public int? SpecificEndPoint { get; set; }

        /// <summary>
        /// Attribute type and id, e.g. "BOOLEAN/0x10".
        /// </summary>
        [JsonPropertyName("type")]
        public string Type { get; set; }

        [JsonPropertyName("default")]
        public object Default { get; set; }

        [JsonPropertyName("minValue")]
        public double? MinValue { get; set; }

        [JsonPropertyName("maxValue")]
        public double? MaxValue { get; set; }

        [JsonPropertyName("step")]
        public double? Step { get; set; }

        /// <summary>
        /// Allowed values: value to shown text.
        /// </summary>
        [JsonPropertyName("values")]
        public Dictionary<string, string> Values { get; set; }

        [JsonPropertyName("valuesPerActuationMode")]
        public Dictionary<string, string[]> ValuesPerActuationMode { get; set; }

        [JsonPropertyName("actuationModes")]
        public string[] ActuationModes { get; set; }
    }

    public class SmartPlateIcon
    {
        [JsonPropertyName("state0Icon")]
        public string State0Icon { get; set; }

        [JsonPropertyName("state1Icon")]
        public string State1Icon { get; set; }

        [JsonPropertyName("state2Icon")]
        public string State2Icon { get; set; }

        [JsonPropertyName("state3Icon")]
        public string State3Icon { get; set; }
    }

    public class SmartplateNotification
    {
        [JsonPropertyName("type")]
        public string Type { get; set; }

        [JsonPropertyName("textId")]
        public int TextId { get; set; }

        [JsonPropertyName("visualizationTime")]
        public int VisualizationTime { get; set; }
    }

    /// <summary>
    /// The entries below are read from the file but no caller looks inside them yet.
    /// </summary>
    public class Action { }

    public class Page { }

    /// <summary>A command the hub viewer offers for a channel: its id and the control that sends it.</summary>
    public class SupervisionCommand
    {
        public string Command { get; set; }
        public string Control { get; set; }
    }

    public class SceneAttributes { }

    public class BindingTarget { }

    public class SensorList { }

    public class IncludeIf { }

    public class CfgSrvRepoSetting { }

    public class Setting { }
}
