/*
 * Holds the JSON reply that lists the user's cloud servers, and provides lookups by serial.
 * TryGetServer trims the requested serial, rejects blank values, "0" and "-1", and returns the
 * first server whose serial AreSerialsMatching accepts. ProjectExist builds on it to return that
 * server's timestamp. GetProjectsDictionary instead keys timestamps by the exact, unnormalised
 * serial strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ProjectManager
{
    public class CloudProjects
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("user_id")]
        public int UserId { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("total_servers")]
        public int TotalServers { get; set; }

        [JsonProperty("servers")]
        public List<CloudServer> Servers { get; set; }

        // Helper method to check success
        public bool IsSuccess => Status == "success";

        /// <summary>
        /// When no server matches, the result is false and project_timestamp stays 0.
        /// </summary>
        public bool ProjectExist(string project_serial, out ulong project_timestamp)
        {
            project_timestamp = 0;
            if (TryGetServer(project_serial, out CloudServer server))
            {
                project_timestamp = server.ProjectTimestamp;
                return true;
            }
            return false;
        }

        public bool TryGetServer(string project_serial, out CloudServer server)
        {
            server = null;
            if (string.IsNullOrWhiteSpace(project_serial))
                return false;

            // Return false immediately for these values
            string sTarget = project_serial.Trim();
            // These two values are rejected before any comparison, so they never match a server,
            // even one with the same serial.
            if (sTarget == "0" || sTarget == "-1")
                return false;

            if (Servers != null)
            {
                // Servers are checked in list order, and the first match wins when several serials
                // share a base or numeric value.
                server = Servers.FirstOrDefault(s => !string.IsNullOrWhiteSpace(s.ServerSerial) && AreSerialsMatching(s.ServerSerial, sTarget));
                return server != null;
            }

            return false;
        }

        /// <summary>
        /// The serials are tried at three levels, each looser than the last. First both whole
        /// strings, ignoring case. Then the parts before the first '-'. Then those parts as
        /// numbers. For example, "00123-A" and "123-B" fail the first two checks but both parse to
        /// 123, so they match. "ABC-1" and "abc-2" match on the base.
        /// </summary>
        public static bool AreSerialsMatching(string s1, string s2)
        {
            if (string.IsNullOrWhiteSpace(s1) || string.IsNullOrWhiteSpace(s2))
                return false;

            s1 = s1.Trim();
            s2 = s2.Trim();

            // Exact match
            if (string.Equals(s1, s2, StringComparison.OrdinalIgnoreCase))
                return true;

            // Extract base serial (part before '-')
            string base1 = s1.Split('-')[0].Trim();
            string base2 = s2.Split('-')[0].Trim();

            if (string.Equals(base1, base2, StringComparison.OrdinalIgnoreCase))
                return true;

            // Numeric match (strip leading zeros and compare)
            if (ulong.TryParse(base1, out ulong val1) && ulong.TryParse(base2, out ulong val2))
            {
                // A value of 0 never matches by number, so "0-X" and "00-Y" do not match.
                if (val1 > 0 && val1 == val2)
                    return true;
            }

            return false;
        }

        public Dictionary<string, ulong> GetProjectsDictionary()
        {
            // Keys use the default case-sensitive comparer with no trimming, so "00123" and "123"
            // become separate entries here even though AreSerialsMatching treats them as equal.
            Dictionary<string, ulong> result = new Dictionary<string, ulong>();
            if (Servers != null)
            {
                foreach (var server in Servers)
                {
                    // Use the serial as key, assuming it's unique. 
                    // If duplicates exist, this will overwrite. 
                    // Timestamp is the value.
                    if (server.ServerSerial != null)
                        result[server.ServerSerial] = server.ProjectTimestamp;
                }
            }
            return result;
        }
    }
}
