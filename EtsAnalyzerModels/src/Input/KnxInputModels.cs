/*
 * Plain data classes that Newtonsoft.Json fills from a project export, each property bound to a
 * snake_case JSON key by its JsonProperty attribute. InputRoot is the entry point, and its
 * dictionaries hold devices, group addresses, communication objects, topology and group ranges,
 * each keyed by a string. The classes hold no logic. Links between them are plain strings, such as
 * a communication object's group address links and a group address's communication object ids, so
 * whatever reads these models has to resolve them itself.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EtsAnalyzer.Models.Input
{
    public class InputRoot
    {
        [JsonProperty("info")]
        public ProjectInfo Info { get; set; }

        [JsonProperty("devices")]
        public Dictionary<string, DeviceInfo> Devices { get; set; }

        [JsonProperty("group_addresses")]
        public Dictionary<string, KnxprojGroupAddress> GroupAddresses { get; set; }

        [JsonProperty("communication_objects")]
        public Dictionary<string, CommunicationObject> CommunicationObjects { get; set; }

        [JsonProperty("topology")]
        public Dictionary<string, Area> Topology { get; set; }

        [JsonProperty("group_ranges")]
        public Dictionary<string, GroupRange> GroupRanges { get; set; }
    }

    /// <summary>
    /// GroupRange nests itself through SubRanges, so a range tree of any depth deserializes
    /// recursively. Code that collects addresses must recurse into SubRanges as well as read
    /// GroupAddresses at each level.
    /// </summary>
    public class GroupRange
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// RangeStart and RangeEnd are non-nullable ints, so a key missing from the JSON leaves
        /// them at 0 rather than null.
        /// </summary>
        [JsonProperty("range_start")]
        public int RangeStart { get; set; }

        [JsonProperty("range_end")]
        public int RangeEnd { get; set; }

        [JsonProperty("group_addresses")]
        public List<string> GroupAddresses { get; set; }

        [JsonProperty("group_ranges")]
        public Dictionary<string, GroupRange> SubRanges { get; set; }
    }

    public class CommunicationObject
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Number is nullable, so a missing or null number stays distinct from object number 0.
        /// </summary>
        [JsonProperty("number")]
        public int? Number { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("function_text")]
        public string FunctionText { get; set; }

        /// <summary>
        /// Here Dpt is a plain string, while KnxprojGroupAddress.Dpt reads from an object with main
        /// and sub fields. The two shapes are not interchangeable.
        /// </summary>
        [JsonProperty("dpt")]
        public string Dpt { get; set; }

        [JsonProperty("flags")]
        public ComObjectFlags Flags { get; set; }

        [JsonProperty("device_address")]
        public string DeviceAddress { get; set; }

        [JsonProperty("channel")]
        public string Channel { get; set; }

        [JsonProperty("group_address_links")]
        public List<string> GroupAddressLinks { get; set; }
    }

    /// <summary>
    /// Each flag is a non-nullable bool, so a flag absent from the JSON reads as false. A JSON null
    /// for a flag makes Newtonsoft throw when it converts to bool.
    /// </summary>
    public class ComObjectFlags
    {
        [JsonProperty("communication")]
        public bool Communication { get; set; }

        [JsonProperty("read")]
        public bool Read { get; set; }

        [JsonProperty("write")]
        public bool Write { get; set; }

        [JsonProperty("transmit")]
        public bool Transmit { get; set; }

        [JsonProperty("update")]
        public bool Update { get; set; }
    }

    public class DeviceInfo
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("individual_address")]
        public string IndividualAddress { get; set; }

        [JsonProperty("hardware_name")]
        public string HardwareName { get; set; }

        [JsonProperty("manufacturer_name")]
        public string ManufacturerName { get; set; }
    }
    
    public class KnxprojGroupAddress
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// RawAddress and Address are filled independently from the JSON, and nothing in this class
        /// checks that they agree.
        /// </summary>
        [JsonProperty("raw_address")]
        public int RawAddress { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// ProjectUid is nullable, so a missing value is null rather than 0.
        /// </summary>
        [JsonProperty("project_uid")]
        public int? ProjectUid { get; set; }

        [JsonProperty("dpt")]
        public DatapointType Dpt { get; set; }

        [JsonProperty("data_secure")]
        public bool DataSecure { get; set; }

        [JsonProperty("communication_object_ids")]
        public List<string> CommunicationObjectIds { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }
    }

    /// <summary>
    /// Main and Sub are each nullable on their own, so consumers must check both before combining
    /// them into one datapoint type.
    /// </summary>
    public class DatapointType
    {
        [JsonProperty("main")]
        public int? Main { get; set; }

        [JsonProperty("sub")]
        public int? Sub { get; set; }
    }
}
