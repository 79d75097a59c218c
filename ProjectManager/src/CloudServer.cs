/*
 * Maps one server entry from the cloud JSON reply through snake_case names. ProjectTimestamp is
 * read as Unix seconds where ProjectView formats it for display.
 */
using Newtonsoft.Json;

namespace ProjectManager
{
    public class CloudServer
    {
        [JsonProperty("server_id")]
        public int ServerId { get; set; }

        [JsonProperty("server_serial")]
        public string ServerSerial { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }

        [JsonProperty("project_name")]
        public string ProjectName { get; set; }

        [JsonProperty("project_hash")]
        public string ProjectHash { get; set; }
        
        [JsonProperty("project_timestamp")]
        public ulong ProjectTimestamp { get; set; }
    }
}
