/*
 * Defines the classes that System.Text.Json maps descriptor and alarm JSON onto. Model is the root
 * of a descriptor, and its Modules hold Instances whose Endpoint values become the inner keys of
 * AlarmModel. AlarmModel maps a model name to endpoint strings, and each endpoint string to an
 * EndpointData. Most properties name their JSON key with JsonPropertyName; those in the gpTarget
 * branch do not, and bind by their own property names. Properties marked WhenWritingNull are left
 * out of serialized output when they are null, and reading them is unaffected.
 */
namespace GW_Translator.ModelDescriptors
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    /// <summary>
    /// A class with all the alarms for each model and each endpoint
    /// </summary>
    public class AlarmModel : Dictionary<string, Dictionary<string, EndpointData>>
    {
    }

    /// <summary>
    /// A class containing al the alarms of an endpoint
    /// </summary>
    public class EndpointData
    {
        /// <summary>
        /// Left null unless the JSON supplies this key; getModelAlarms returns this list as it is.
        /// </summary>
        [JsonPropertyName("Allarmi")]
        public List<string> Allarmi { get; set; }
    }

    /// <summary>
    /// Root object of one descriptor file. ModelName becomes the outer key of the alarms file, and
    /// Modules supply the endpoints listed under it.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Under default options, long properties like this accept only JSON integers in range. A
        /// quoted number or a fraction makes the whole file fail to deserialize.
        /// </summary>
        [JsonPropertyName("manufacturerCode")]
        public long ManufacturerCode { get; set; }

        [JsonPropertyName("modelName")]
        public string ModelName { get; set; }

        [JsonPropertyName("numberOfGangs")]
        public long NumberOfGangs { get; set; }

        [JsonPropertyName("auxInputs")]
        public long AuxInputs { get; set; }

        [JsonPropertyName("defaultName")]
        public string DefaultName { get; set; }

        [JsonPropertyName("defaultImage")]
        public string DefaultImage { get; set; }

        [JsonPropertyName("category")]
        public string Category { get; set; }

        /// <summary>
        /// Default options reject 0/1 or quoted text for a bool, and a missing key leaves it false.
        /// </summary>
        [JsonPropertyName("smartPlateDriver")]
        public bool SmartPlateDriver { get; set; }

        [JsonPropertyName("batterylessSink")]
        public bool BatterylessSink { get; set; }

        [JsonPropertyName("numberofButton")]
        public long NumberofButton { get; set; }

        [JsonPropertyName("removeCommand")]
        public string RemoveCommand { get; set; }

        /// <summary>
        /// Stays null when the descriptor has no helpData, because nested objects are only created
        /// when their key is present.
        /// </summary>
        [JsonPropertyName("helpData")]
        public HelpData HelpData { get; set; }

        /// <summary>
        /// With object as the element type, each entry deserializes as a JsonElement and must be
        /// read through that API.
        /// </summary>
        [JsonPropertyName("deviceParameters")]
        public object[] DeviceParameters { get; set; }

        [JsonPropertyName("smartPlateIcons")]
        public SmartPlateIcon[] SmartPlateIcons { get; set; }

        [JsonPropertyName("modules")]
        public Module[] Modules { get; set; }

        /// <summary>
        /// The C# name is plural, but the JSON key is the singular gpTarget.
        /// </summary>
        [JsonPropertyName("gpTarget")]
        public GpTarget[] GpTargets { get; set; }

        [JsonPropertyName("smartPlateIconScenario")]
        public SmartPlateIcon[] SmartPlateIconScenario { get; set; }

        [JsonPropertyName("smartPlateNotificationParameter")]
        public SmartplateNotification[] SmartPlateNotificationParameter { get; set; }

        /// <summary>
        /// Uses the same SmartplateNotification shape as the notification parameters above.
        /// </summary>
        [JsonPropertyName("connectivityMessages")]
        public SmartplateNotification[] ConnectivityMessages { get; set; }
    }

    /// <summary>
    /// This class describes the gpt target structure.
    /// </summary>
    public class GpTarget
    {

        /// <summary>
        /// There is no JsonPropertyName here, so under default options the JSON key must match the
        /// property name exactly, including case.
        /// </summary>
        public string name { get; set; }

        public string actuationMode { get; set; }

        public string command { get; set; }

        /// <summary>
        /// Null when the key is absent, not an empty list.
        /// </summary>
        public List<TranslationTableEntry> translationTableEntries { get; set; }
    }


    public class TranslationTableEntry
    {
        public TranslationTableUpdate translationTableUpdate { get; set; }

        public string command { get; set; }
    }

    /// <summary>
    /// This class describes the translation tables updates.
    /// </summary>
    public class TranslationTableUpdate
    {
        /// <summary>
        /// This is the source to receive events from (it must be the same across all translation table update entries in the same GPTarget).
        /// </summary>
        public string gpdDevice { get; set; }

        /// <summary>
        /// Gpd Command Id.
        /// </summary>
        public int gpdCommandId { get; set; }

        /// <summary>
        /// EndPoint to drive.
        /// </summary>
        public int zclEndPoint { get; set; }

        /// <summary>
        /// Zcl Profile.
        /// </summary>
        public int zclProfile { get; set; }

        /// <summary>
        /// Destination Cluster.
        /// </summary>
        public int zclCluster { get; set; }

        /// <summary>
        /// Extra information of the command to send.
        /// </summary>
        public List<Info> info { get; set; }

    }

    /// <summary>
    /// Extra information of the command to send.
    /// </summary>
    public class Info
    {
        /// <summary>
        /// Int properties accept only JSON integers within Int32 range; a larger value makes
        /// deserialization fail.
        /// </summary>
        public int zclCommand { get; set; }

        public List<int> zclCommandPayload { get; set; }

        public List<int> additionalBlockInfo { get; set; }
    }

    public class HelpData
    {
        [JsonPropertyName("helpName")]
        public string HelpName { get; set; }

        /// <summary>
        /// Parsed into a Uri while reading, so the value must be text that the Uri converter
        /// accepts.
        /// </summary>
        [JsonPropertyName("urlHelp")]
        public Uri UrlHelp { get; set; }

        [JsonPropertyName("arguments")]
        public Argument[] Arguments { get; set; }
    }

    public class Argument
    {
        [JsonPropertyName("title")]
        public string Title { get; set; }

        [JsonPropertyName("pages")]
        public Page[] Pages { get; set; }
    }

    /// <summary>
    /// One function of a device, with the instances and channels that carry it out.
    /// </summary>
    public class Module
    {
        [JsonPropertyName("functionName")]
        public string FunctionName { get; set; }

        /// <summary>
        /// WhenWritingNull affects output only: a null Category is omitted when serializing, and
        /// reading is unchanged.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("category")]
        public string Category { get; set; }

        [JsonPropertyName("direction")]
        public string Direction { get; set; }

        [JsonPropertyName("isMultiButton")]
        public bool IsMultiButton { get; set; }

        [JsonPropertyName("defaultName")]
        public string DefaultName { get; set; }

        [JsonPropertyName("defaultImage")]
        public string DefaultImage { get; set; }

        /// <summary>
        /// WriteModelAlarms enumerates this with no null check, so a module that has no instances
        /// makes that method throw.
        /// </summary>
        [JsonPropertyName("instances")]
        public Instance[] Instances { get; set; }

        [JsonPropertyName("functionChannels")]
        public FunctionChannel[] FunctionChannels { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("identificationCommands")]
        public IdentificationCommands IdentificationCommands { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("supervisionCommands")]
        public SupervisionCommand[] SupervisionCommands { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("sceneAttributes")]
        public SceneAttributes SceneAttributes { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("bindingTarget")]
        public BindingTarget[] BindingTarget { get; set; }

        [JsonPropertyName("parameters")]
        public ParameterElement[] Parameters { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("bindingSource")]
        public BindingSource[] BindingSource { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("sensorList")]
        public SensorList[] SensorList { get; set; }

        /// <summary>
        /// Nullable so that a missing key stays null and is omitted on output, unlike the plain
        /// bools, which default to false.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("isShift")]
        public bool? IsShift { get; set; }
    }

    public class BindingSource
    {
        [JsonPropertyName("actuationMode")]
        public string ActuationMode { get; set; }

        [JsonPropertyName("bindClusters")]
        public string[] BindClusters { get; set; }

        /// <summary>
        /// Each element becomes a JsonElement because the element type is object.
        /// </summary>
        [JsonPropertyName("reverseBindingClusters")]
        public object[] ReverseBindingClusters { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("description")]
        public string Description { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("setParameters")]
        public SetParameter[] SetParameters { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("extraAssociations")]
        public string[] ExtraAssociations { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("actuatorActuationMode")]
        public string ActuatorActuationMode { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("includeIf")]
        public IncludeIf[] IncludeIf { get; set; }
    }

    /// <summary>
    /// Parameter to be set for the actuation mode
    /// </summary>
    public class SetParameter
    {
        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// Fractional or quoted values fail to deserialize into this long. Blocked and Hidden below
        /// default to false when missing.
        /// </summary>
        [JsonPropertyName("value")]
        public long Value { get; set; }

        [JsonPropertyName("blocked")]
        public bool Blocked { get; set; }

        [JsonPropertyName("hidden")]
        public bool Hidden { get; set; }
    }


    /// <summary>
    /// Class that defines the Function channels
    /// </summary>
    public class FunctionChannel
    {
        [JsonPropertyName("type")]
        public string Type { get; set; }
        /// <summary>
        /// Nullable so that a missing key can be told apart from an explicit false, and so that it
        /// is dropped on output.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("isMain")]
        public bool? IsMain { get; set; }

        [JsonPropertyName("actuationModes")]
        public string[] ActuationModes { get; set; }

        [JsonPropertyName("bindToMeActuationModes")]
        public string[] BindToMeActuationModes { get; set; }

        [JsonPropertyName("cfgServRepos")]
        public CfgSrvRepoSetting[] CfgServRepos { get; set; }

        /// <summary>
        /// Null when the key is missing, which is distinct from false.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("skipInCommissioning")]
        public bool? SkipInCommissioning { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("settings")]
        public Setting[] Settings { get; set; }

        [JsonPropertyName("changeFunctionName")]
        public string ChangeFunctionName { get; set; }
    }



    public class IdentificationCommands
    {
        [JsonPropertyName("title")]
        public string Title { get; set; }

        [JsonPropertyName("subtitle")]
        public string Subtitle { get; set; }

        [JsonPropertyName("actions")]
        public Action[] Actions { get; set; }
    }

    public class Instance
    {
        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// Stored as a number here, but WriteModelAlarms turns it into a string key, so 2 becomes
        /// "2", which is the form getModelAlarms compares against.
        /// </summary>
        [JsonPropertyName("endpoint")]
        public long Endpoint { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("isRemote")]
        public bool? IsRemote { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("defaultBehaviour")]
        public DefaultBehaviour DefaultBehaviour { get; set; }

        /// <summary>
        /// Omitted on output when null, like the other optional instance fields.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("referencedTo")]
        public string ReferencedTo { get; set; }
    }

    public class DefaultBehaviour
    {
        /// <summary>
        /// An array despite the singular name: the JSON must give a list, and a single string fails
        /// to deserialize.
        /// </summary>
        [JsonPropertyName("actuationMode")]
        public string[] ActuationMode { get; set; }

        [JsonPropertyName("inputType")]
        public string InputType { get; set; }

        [JsonPropertyName("inputAction")]
        public string InputAction { get; set; }
    }
}
