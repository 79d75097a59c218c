using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace sysComponents.GoogleHome
{
    /// <summary>
    /// Every property is JsonRequired, so Json.NET throws JsonSerializationException if any of
    /// these strings is null when serializing or missing when deserializing.
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Manufacturer name.
        /// </summary>
        [JsonProperty("manufacturer"), JsonRequired]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Device model name.
        /// </summary>
        [JsonProperty("model"), JsonRequired]
        public string Model { get; set; }

        /// <summary>
        /// Device hardware version.
        /// </summary>
        [JsonProperty("hwVersion"), JsonRequired]
        public string HwVersion { get; set; }

        /// <summary>
        /// Device software version.
        /// </summary>
        [JsonProperty("swVersion"), JsonRequired]
        public string SwVersion { get; set; }
    }

    public class DeviceName
    {
        /// <summary>
        /// The lists start empty so the required properties serialize as [] instead of failing the
        /// required check. Name has no default and must be set.
        /// </summary>
        public DeviceName()
        {
            DefaultNames = new List<string>();
            Nicknames = new List<string>();
        }

        /// <summary>
        /// Names for the device set by its manufacturer.
        /// </summary>
        [JsonProperty("defaultNames"), JsonRequired]
        public List<string> DefaultNames { get; set; } //Manufacturer specific names for the device.

        /// <summary>
        /// The default name of the device
        /// </summary>
        [JsonProperty("name"), JsonRequired]
        public string Name { get; set; } //Primary name of the device, generally provided by the user\

        /// <summary>
        /// List of all nicknames for the device.
        /// </summary>
        [JsonProperty("nicknames"), JsonRequired]
        public List<string> Nicknames { get; set; } // Additional names provided by the user for the device.
    }

    /// <summary>
    /// Wraps the mode list so it serializes under the availableModes key.
    /// </summary>
    public class AvailableModesAttribute
    {
        public AvailableModesAttribute()
        {
            AvailableModes = new List<ModeDescriptor>();
        }

        [JsonProperty("availableModes"), JsonRequired]
        public List<ModeDescriptor> AvailableModes { get; set; }
    }

    /// <summary>
    /// Ordered is a bool, so it always has a value and never fails the required check.
    /// </summary>
    public class ModeDescriptor
    {
        /// <summary>
        /// Settings and friendly names start empty. Name has no default and must be set before
        /// serializing.
        /// </summary>
        public ModeDescriptor()
        {
            FriendlyNames = new List<FriendlyModeName>(); //Friendly names
            Settings = new List<ModeSetting>(); //Name and possible values of the mode setting
        }

        /// <summary>
        /// Internal name of the mode. This will not be shown to the users and should be unique in the context of the given device.
        /// </summary>
        [JsonProperty("name"), JsonRequired]
        public string Name { get; set; }

        /// <summary>
        /// List of user friendly name synonyms in variaous languages
        /// </summary>
        [JsonProperty("name_values"), JsonRequired]
        public List<FriendlyModeName> FriendlyNames { get; set; }

        /// <summary>
        /// List of settings belonging to the mode
        /// </summary>
        [JsonProperty("settings"), JsonRequired]
        public List<ModeSetting> Settings { get; set; }
            
        /// <summary>
        /// Indicates whether the order of the settings maters
        /// </summary>
        [JsonProperty("ordered"), JsonRequired]
        public bool Ordered { get; set; }

        /// <summary>
        /// Name_synonym and lang have no defaults and must both be set, or serialization fails the
        /// required check.
        /// </summary>
        public class FriendlyModeName
        {
            /// <summary>
            /// List of user friendly name synonyms in the given language
            /// </summary>
            [JsonProperty("name_synonym"), JsonRequired]
            public string[] Name_synonym { get; set; }

            /// <summary>
            /// The IETF language code
            /// </summary>
            [JsonProperty("lang"), JsonRequired]
            public string lang { get; set; }
        }
   

        /// <summary>
        /// The same rule as FriendlyModeName applies: Setting_synonym and lang must be set.
        /// </summary>
        public class FriendlyModeSetting
        {
            /// <summary>
            /// List of user friendly name synonyms for the setting in the given language.
            /// </summary>
            [JsonProperty("setting_synonym"), JsonRequired]
            public string[] Setting_synonym { get; set; }

            /// <summary>
            /// The IETF language code
            /// </summary>
            [JsonProperty("lang"), JsonRequired]
            public string lang { get; set; }
        }
            
        public class ModeSetting
        {
            /// <summary>
            /// Setting_name has no default and must be set. FriendlyValues starts empty.
            /// </summary>
            public ModeSetting()
            {
                FriendlyValues = new List<FriendlyModeSetting>();
            }

            /// <summary>
            /// Internal name of the mode setting [should be unique].
            /// </summary>
            [JsonProperty("setting_name"), JsonRequired]
            public string Setting_name { get; set; }

            /// <summary>
            /// List of user friendly values for each known language 
            /// </summary>
            [JsonProperty("setting_values"), JsonRequired]
            public List<FriendlyModeSetting> FriendlyValues { get; set; }
        }
    }


    /// <summary>
    /// One device entry for syncing with the voice-assistant service. Attributes and CustomData are
    /// the only optional members and stay null unless set.
    /// </summary>
    public class DeviceDescriptor
    {
        /// <summary>
        /// Id, Type and RoomHint have no defaults and are required, so they must be set before
        /// serializing. Info is created with null strings, which also fail its required check until
        /// they are filled.
        /// </summary>
        public DeviceDescriptor()
        {
            Traits = new List<DeviceTraits>();
            Name = new DeviceName();
            WillReportState = true;
            Info = new DeviceInfo();
        }

        /// <summary>
        /// Unique device ID.
        /// </summary>
        [JsonProperty("id"), JsonRequired]
        public string Id { get; set; }

        /// <summary>
        /// Device type
        /// </summary>
        [JsonProperty("type"), JsonRequired]
        public string Type { get; set; }

        /// <summary>
        /// List of device traits supported by the device. A device may have more than one trait type across different namespaces.
        /// </summary>
        [JsonProperty("traits"), JsonRequired]
        public List<DeviceTraits> Traits { get; set; }

        /// <summary>
        /// Hardcoded names provided by the manufacturer as well as user provided name for the device.
        /// </summary>
        [JsonProperty("name"), JsonRequired]
        public DeviceName Name { get; set; }

        /// <summary>
        ///  Indicates whether your cloud project has been approved for the cloud-to-cloud report states functionality.
        /// </summary>
        [JsonProperty("willReportState"), JsonRequired]
        public bool WillReportState { get; set; }

        /// <summary>
        /// Announced name of the room the device is placed in.
        /// </summary>
        [JsonProperty("roomHint"), JsonRequired]
        public string RoomHint { get; set; }

        /// <summary>
        /// Attribates of the device. The contents of this field are determined by the specific device type
        /// </summary>
        [JsonProperty("attributes")]
        public Dictionary<string, object> Attributes { get; set; }

        /// <summary>
        /// Information specific to the particular device, such as manufacturer and firmware versions.
        /// </summary>
        [JsonProperty("deviceInfo"), JsonRequired]
        public DeviceInfo Info { get; set; }
        
        /// <summary>
        /// Google defined custom data that will be provide along with the device during a QUERY or EXECUTE intent. Used to identify a device during the corresponding intent.
        /// </summary>
        [JsonProperty("customData")]
        public Dictionary<string, object> CustomData { get; set; }
    }
}
