using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Elrivex.RemoteAPI.API;
using Elrivex.RemoteAPI.API.Models;
using Newtonsoft.Json.Linq;

namespace commComponents
{
    /// <summary>
    /// The cloud calls of the VPN form for a signed-in user: the user's hubs come from the cloud
    /// portal's server list, the rest hands on to the VPN API client of Elrivex.RemoteAPI.
    /// </summary>
    public class CloudElrivexApiClient
    {
        /// <summary>
        /// The cloud portal (login page, project list and download, the user's servers): the CloudServer
        /// value under the configurator's registry key, else the fixed host.
        /// </summary>
        public static string CloudServer
        {
            get
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Elrivex\ConfiguratorUP"))
                    return ((key?.GetValue("CloudServer") as string) ?? "https://cloud-portal.example").TrimEnd('/');
            }
        }

        private readonly string _bearerToken;
        private readonly CloudVpnApiClient _vpnApi;

        public class HubState
        {
            /// <summary>False when the hub reports nothing to the cloud.</summary>
            public bool IsActive { get; set; }
            public bool IsBridge { get; set; }
        }

        public CloudElrivexApiClient(string bearerToken)
        {
            _bearerToken = bearerToken;
            _vpnApi = new CloudVpnApiClient(() => _bearerToken);
        }

        /// <summary>The serials of the servers the user may reach.</summary>
        public async Task<List<string>> GetAvailableHubsAsync()
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _bearerToken);
                using (var response = await client.PostAsync(CloudServer + "/cloud/api/get_servers_projects.php", null))
                {
                    response.EnsureSuccessStatusCode();
                    var servers = JObject.Parse(await response.Content.ReadAsStringAsync())["servers"] as JArray;
                    return (servers ?? new JArray()).Select(s => (string)s["server_serial"]).Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
                }
            }
        }

        public async Task<HubState> GetHubStatusAsync(string serial)
        {
            HubStatus status = await _vpnApi.GetHubStatusAsync(serial);
            return new HubState { IsActive = status != null, IsBridge = status != null && status.IsBridge };
        }

        public Task<byte[]> GetCertificateAsync(string serial) => _vpnApi.GetCertificateAsync(serial);

        public Task<VpnEndpoint> GetVpnEndpointAsync() => _vpnApi.GetVpnEndpointAsync();

        /// <summary>The hub's address once it has reported one, else null.</summary>
        public Task<string> GetServerIpAsync(string serial) => _vpnApi.WaitForServerIpAsync(serial, 1, 0);
    }
}
