/*
 * Plain data classes that Json.NET turns into discovery JSON: a DiscoveryPayload holds
 * ResponseEndpoints, and each endpoint lists its capabilities. AlexaInterface extends Capability
 * with the properties, configuration, resources and semantics objects. No member has logic beyond
 * defaults and the AlexaInterface constructor, which builds the properties block from a list of
 * names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using sysComponents;

// The Alexa smart-home discovery model (Alexa.Discovery v3) that SysVoiceControl serializes, with
// the JSON names of that interface. Null members are left out by the caller's serializer settings.
namespace Alexa.JsonObjects
{
    /// <summary>One capability of an endpoint; "AlexaInterface" is the only type the endpoints use.</summary>
    public class Capability
    {
        /// <summary>
        /// Each capability writes this default unless a caller overrides it.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; } = "AlexaInterface";

        [JsonProperty("interface")]
        public string Interface { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }
    }

    public class AlexaInterface : Capability
    {
        /// <summary>
        /// Needed beside the other constructor so that object initializers, and Json.NET when
        /// reading, can build an empty interface.
        /// </summary>
        public AlexaInterface() { }

        /// <summary>
        /// An interface with its version; supported names the reported properties (none for an
        /// interface such as Alexa.SceneController, which then carries no properties object).
        /// </summary>
        public AlexaInterface(string interfaceName, string version, List<string> supported, bool retrievable, bool proactivelyReported, Configuration configuration)
        {
            Interface = interfaceName;
            Version = version;
            // A null list leaves Properties null, so retrievable and proactivelyReported are then
            // dropped, not written.
            if (supported != null)
            {
                // Each name is wrapped in its own object, e.g. ["powerState"] becomes
                // [{"name":"powerState"}].
                Properties = new CapabilityProperties
                {
                    supported = supported.ConvertAll(name => new SupportedProperty { name = name }),
                    retrievable = retrievable,
                    proactivelyReported = proactivelyReported
                };
            }
            // Configuration is stored whether or not properties were built.
            this.configuration = configuration;
        }

        [JsonProperty("properties")]
        public CapabilityProperties Properties { get; set; }

        /// <summary>
        /// Members without JsonProperty are written under their C# names, so these lowercase names
        /// are the JSON keys themselves.
        /// </summary>
        public string instance { get; set; }
        public CapabilityResources capabilityResources { get; set; }
        public Configuration configuration { get; set; }
        public Semantics semantics { get; set; }
        /// <summary>
        /// Nullable so that an unset value can be left out, not written as false.
        /// </summary>
        public bool? supportsDeactivation { get; set; }
    }

    public class CapabilityProperties
    {
        public List<SupportedProperty> supported { get; set; }
        /// <summary>
        /// Plain bools, unlike nonControllable below, are always written, as false when unset.
        /// </summary>
        public bool proactivelyReported { get; set; }
        public bool retrievable { get; set; }
        public bool? nonControllable { get; set; }
    }

    public class SupportedProperty
    {
        public string name { get; set; }
    }

    public class CapabilityResources
    {
        public List<FriendlyName> friendlyNames { get; set; }
    }

    public class ModeResources
    {
        public List<FriendlyName> friendlyNames { get; set; }
    }

    public class FriendlyName
    {
        [JsonProperty("@type")]
        public string Type { get; set; }

        public Value value { get; set; }
    }

    public class Value
    {
        public string text { get; set; }
        public string locale { get; set; }
    }

    public class Configuration
    {
        /// <summary>Mode names for a thermostat (strings), SupportedMode entries for a mode controller.</summary>
        public object supportedModes { get; set; }
        public SupportedRange supportedRange { get; set; }
        public string unitOfMeasure { get; set; }
    }

    public class SupportedMode
    {
        public string value { get; set; }
        public ModeResources modeResources { get; set; }
    }

    public class Semantics
    {
        public List<ActionMapping> actionMappings { get; set; }
        public List<StateMapping> stateMappings { get; set; }
    }

    public class ActionMapping
    {
        [JsonProperty("@type")]
        public string Type { get; set; }

        public List<string> actions { get; set; }
        public Directive directive { get; set; }
    }

    public class StateMapping
    {
        [JsonProperty("@type")]
        public string Type { get; set; }

        public List<string> states { get; set; }
        public string value { get; set; }
    }

    public class Directive
    {
        public string name { get; set; }
        public DirectivePayload payload { get; set; }
    }

    /// <summary>A directive's payload; RangeValuePayload adds the range value.</summary>
    public class DirectivePayload
    {
        /// <summary>
        /// Only mode is defined here, so a payload of this type carries only a mode.
        /// </summary>
        public string mode { get; set; }
    }

    public class ResponseEndpoint
    {
        [JsonProperty("endpointId")]
        public string EndpointID { get; set; }

        [JsonProperty("manufacturerName")]
        public string ManufacturerName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("friendlyName")]
        public string FriendlyName { get; set; }

        [JsonProperty("displayCategories")]
        public List<string> DisplayCategories { get; set; }

        /// <summary>
        /// The C# name is plural, but the JSON key is the singular "cookie".
        /// </summary>
        [JsonProperty("cookie")]
        public Dictionary<string, string> Cookies { get; set; }

        /// <summary>
        /// Typed as the base class; Json.NET serializes each item by its runtime type, so an
        /// AlexaInterface here keeps its extra members.
        /// </summary>
        [JsonProperty("capabilities")]
        public List<Capability> Capability { get; set; }
    }
}

namespace Alexa.Payloads
{
    using Alexa.JsonObjects;

    /// <summary>The payload of a Discover.Response: the endpoints found.</summary>
    public class DiscoveryPayload
    {
        [JsonProperty("endpoints")]
        public List<ResponseEndpoint> Endpoints { get; set; }
    }
}
