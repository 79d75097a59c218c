using Newtonsoft.Json;

namespace EtsAnalyzer.Models.Input
{
    /// <summary>
    /// Reads the project's "name" field from the JSON input.
    /// </summary>
    public class ProjectInfo
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Reads an area's "name" field.
    /// </summary>
    public class Area
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
