// Stand-in for Elrivex.RemoteAPI (outside code no registry serves): HTTP clients of the cloud VPN
// API. The server's address is the setting ELRIVEX_REMOTE_API (environment variable).
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Elrivex.RemoteAPI.API.Models;
using Newtonsoft.Json;

namespace Elrivex.RemoteAPI.API
{
    public interface IVpnApiClient
    {
        Task<VpnEndpoint> GetVpnEndpointAsync();
        Task<ServerVersionInfo> GetServerVersionAsync();
        /// <summary>Grants or extends the tunnel lease of a hub; 0 minutes releases it.</summary>
        Task<bool> RenewLeaseAsync(string serial, int minutes);
        Task<HubStatus> GetHubStatusAsync(string serial);
        Task<byte[]> GetCertificateAsync(string serial);
        /// <summary>Asks up to attempts times, intervalMs apart; null when the hub never reported an address.</summary>
        Task<string> WaitForServerIpAsync(string serial, int attempts, int intervalMs);
    }

    /// <summary>
    /// JSON over HTTP to {base}/vpn/endpoint, /version, /hubs/{serial}/lease|status|certificate|server-ip.
    /// </summary>
    public abstract class VpnApiClientBase : IVpnApiClient, IDisposable
    {
        public const string BaseUrlSetting = "ELRIVEX_REMOTE_API";
        private const string DefaultBaseUrl = "https://vpn-api.cloud-service.example/api/";

        private readonly HttpClient _http;

        protected VpnApiClientBase()
        {
            var baseUrl = Environment.GetEnvironmentVariable(BaseUrlSetting);
            if (string.IsNullOrWhiteSpace(baseUrl)) baseUrl = DefaultBaseUrl;
            _http = new HttpClient { BaseAddress = new Uri(baseUrl.TrimEnd('/') + "/"), Timeout = TimeSpan.FromSeconds(15) };
        }

        /// <summary>Bearer token sent with each call, or null for none.</summary>
        protected abstract string GetToken();

        private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string path, object body = null)
        {
            var request = new HttpRequestMessage(method, path);
            var token = GetToken();
            if (!string.IsNullOrEmpty(token))
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            return await _http.SendAsync(request).ConfigureAwait(false);
        }

        private async Task<T> GetJsonAsync<T>(string path) where T : class
        {
            using (var response = await SendAsync(HttpMethod.Get, path).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode) return null;
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        private static string Hub(string serial, string what)
        {
            return "hubs/" + Uri.EscapeDataString(serial) + "/" + what;
        }

        public Task<VpnEndpoint> GetVpnEndpointAsync() => GetJsonAsync<VpnEndpoint>("vpn/endpoint");

        public Task<ServerVersionInfo> GetServerVersionAsync() => GetJsonAsync<ServerVersionInfo>("version");

        public Task<HubStatus> GetHubStatusAsync(string serial) => GetJsonAsync<HubStatus>(Hub(serial, "status"));

        public async Task<bool> RenewLeaseAsync(string serial, int minutes)
        {
            using (var response = await SendAsync(HttpMethod.Post, Hub(serial, "lease"), new { minutes }).ConfigureAwait(false))
                return response.IsSuccessStatusCode;
        }

        public async Task<byte[]> GetCertificateAsync(string serial)
        {
            using (var response = await SendAsync(HttpMethod.Get, Hub(serial, "certificate")).ConfigureAwait(false))
                return response.IsSuccessStatusCode ? await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false) : null;
        }

        public async Task<string> WaitForServerIpAsync(string serial, int attempts, int intervalMs)
        {
            for (var i = 0; i < attempts; i++)
            {
                if (i > 0) await Task.Delay(intervalMs).ConfigureAwait(false);
                using (var response = await SendAsync(HttpMethod.Get, Hub(serial, "server-ip")).ConfigureAwait(false))
                {
                    if (response.StatusCode != HttpStatusCode.OK) continue;
                    var ip = (await response.Content.ReadAsStringAsync().ConfigureAwait(false)).Trim();
                    if (IPAddress.TryParse(ip, out _)) return ip;
                }
            }
            return null;
        }

        public void Dispose() => _http.Dispose();
    }

    /// <summary>Support staff client: no user token, the support network authorises it.</summary>
    public class SupportApiClient : VpnApiClientBase
    {
        protected override string GetToken() => null;
    }

    /// <summary>Cloud user client: sends the token the provider holds at each call.</summary>
    public class CloudVpnApiClient : VpnApiClientBase
    {
        private readonly Func<string> _tokenProvider;

        public CloudVpnApiClient(Func<string> tokenProvider)
        {
            _tokenProvider = tokenProvider;
        }

        protected override string GetToken() => _tokenProvider?.Invoke();
    }
}
