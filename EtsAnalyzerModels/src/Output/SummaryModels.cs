using Newtonsoft.Json;

namespace EtsAnalyzer.Models.Output
{
    public class DeviceSummary
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// One group address linked to a logical function.
    /// </summary>
    public class GroupAddressInfo
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("dpt")]
        public string Dpt { get; set; }
    }
}
