/*
 * Output shapes that the analysis serializes with Newtonsoft.Json, using snake_case keys from
 * JsonProperty attributes. AnalysisResult gathers the detected LogicalFunction entries, a
 * per-device summary, run metadata, and dictionaries of group addresses and group ranges. Those
 * last two reuse the input model types, so they serialize with the same keys they were read with.
 * Each LogicalFunction lists its LinkedDevice entries and groups GroupAddressInfo lists under
 * string keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using EtsAnalyzer.Models.Input;

namespace EtsAnalyzer.Models.Output
{
    public class AnalysisResult
    {
        [JsonProperty("logical_functions")]
        public List<LogicalFunction> LogicalFunctions { get; set; }

        [JsonProperty("devices_summary")]
        public Dictionary<string, DeviceSummary> DevicesSummary { get; set; }

        [JsonProperty("analysis_metadata")]
        public AnalysisMetadata AnalysisMetadata { get; set; }
        
        /// <summary>
        /// These two properties are typed with the input classes, so any change to
        /// KnxprojGroupAddress or GroupRange also changes this output's JSON.
        /// </summary>
        [JsonProperty("group_addresses")]
        public Dictionary<string, KnxprojGroupAddress> GroupAddresses { get; set; }

        [JsonProperty("group_ranges")]
        public Dictionary<string, GroupRange> GroupRanges { get; set; }
    }

    public class AnalysisMetadata
    {
        [JsonProperty("method")]
        public string Method { get; set; }

        /// <summary>
        /// The attribute sets no date format, so AnalyzedAt is written in whatever format the
        /// serializer settings give.
        /// </summary>
        [JsonProperty("analyzed_at")]
        public DateTime AnalyzedAt { get; set; }

        [JsonProperty("project_name")]
        public string ProjectName { get; set; }

        [JsonProperty("total_devices")]
        public int TotalDevices { get; set; }

        [JsonProperty("total_group_addresses")]
        public int TotalGroupAddresses { get; set; }

        [JsonProperty("total_functions_identified")]
        public int TotalFunctionsIdentified { get; set; }

        /// <summary>
        /// FunctionTypeCounts is a separate map, and nothing in these classes ties its counts to
        /// TotalFunctionsIdentified or to the LogicalFunctions list.
        /// </summary>
        [JsonProperty("function_type_counts")]
        public Dictionary<string, int> FunctionTypeCounts { get; set; }
    }

    public class LinkedDevice
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("hardware_name")]
        public string HardwareName { get; set; }

        [JsonProperty("manufacturer")]
        public string Manufacturer { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }

        /// <summary>
        /// Only Channels carries NullValueHandling.Ignore, so a null list drops the channels key
        /// entirely. Other null properties follow the serializer's own settings.
        /// </summary>
        [JsonProperty("channels", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Channels { get; set; }
    }

    public class LogicalFunction
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("confidence")]
        public double Confidence { get; set; }

        [JsonProperty("reasoning")]
        public List<string> Reasoning { get; set; }
        
        [JsonProperty("group_addresses")]
        public Dictionary<string, List<GroupAddressInfo>> GroupAddresses { get; set; }

        [JsonProperty("linked_devices")]
        public List<LinkedDevice> LinkedDevices { get; set; }
        
        /// <summary>
        /// MissingFeedback and IsMasterControl are non-nullable bools, so they default to false
        /// when the analysis never sets them.
        /// </summary>
        [JsonProperty("missing_feedback")]
        public bool MissingFeedback { get; set; }

        [JsonProperty("is_master_control")]
        public bool IsMasterControl { get; set; }
    }
}
