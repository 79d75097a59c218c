/*
 * Decides whether the VPN gateway port can be reached and, if not, whether the cause looks like no
 * internet, a DNS failure or a blocked port. CheckReachabilityAsync runs in order: a local adapter
 * check, a DNS lookup bounded by the timeout, then a TCP connect to each resolved address in turn.
 * When DNS or every connect fails, IsGeneralInternetReachableAsync makes HTTPS requests to the
 * cloud endpoints to tell an offline machine from a restricted network.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace CalnoVio.Core
{
    public enum VpnReachabilityStatus
    {
        Reachable,
        BlockedByFirewallOrRestrictions,
        NoInternet,
        DnsLookupFailed
    }

    public sealed class VpnReachabilityResult
    {
        public VpnReachabilityStatus Status { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public TimeSpan Latency { get; set; }
        public string ErrorMessage { get; set; }

        public bool IsSuccess => Status == VpnReachabilityStatus.Reachable;
        /// <summary>
        /// DnsLookupFailed counts as restricted because it is reported only after the HTTPS check
        /// found the internet up.
        /// </summary>
        public bool IsRestricted => Status == VpnReachabilityStatus.BlockedByFirewallOrRestrictions ||
                                    Status == VpnReachabilityStatus.DnsLookupFailed;
    }

    public static class VpnReachabilityProbe
    {
        public const string DEFAULT_VPN_HOST = "vpn5.cloud-service.example";
        public const int DEFAULT_VPN_PORT = 443;
        /// <summary>
        /// Bounds each step on its own, not the whole probe: with two resolved addresses the worst
        /// case is one DNS wait, two connect waits and two HTTPS requests, each up to 3500 ms.
        /// </summary>
        public const int DEFAULT_TIMEOUT_MS = 3500;
        /// <summary>
        /// Built from the portal base on each use, so it follows the same environment override.
        /// </summary>
        private static string CLOUD_API_BASE => CalnoVio.Auth.CloudAuthManager.CLOUD_BASE_URL + "cloudapi/";

        /// <summary>
        /// Checks whether the VPN gateway server is reachable, logically distinguishing restricted networks from offline connections.
        /// </summary>
        public static async Task<VpnReachabilityResult> CheckReachabilityAsync(
            string host = DEFAULT_VPN_HOST,
            int port = DEFAULT_VPN_PORT,
            int timeoutMs = DEFAULT_TIMEOUT_MS)
        {
            // A blank host or a port of zero or less falls back to the defaults; timeoutMs is used
            // as given.
            if (string.IsNullOrWhiteSpace(host))
            {
                host = DEFAULT_VPN_HOST;
            }

            if (port <= 0)
            {
                port = DEFAULT_VPN_PORT;
            }

            VpnReachabilityResult result = new VpnReachabilityResult
            {
                Host = host,
                Port = port,
                Status = VpnReachabilityStatus.NoInternet
            };

            // 1. Check if network adapter is connected
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result.Status = VpnReachabilityStatus.NoInternet;
                result.ErrorMessage = "No network link available.";
                return result;
            }

            // 2. Attempt DNS Resolution first
            IPAddress[] addresses = null;
            try
            {
                using (CancellationTokenSource cts = new CancellationTokenSource(timeoutMs))
                {
                    Task<IPAddress[]> dnsTask = Dns.GetHostAddressesAsync(host);
                    // The delay bounds only the wait; a lookup that outlasts it keeps running with
                    // its result ignored, leaving addresses null.
                    Task completedDnsTask = await Task.WhenAny(dnsTask, Task.Delay(timeoutMs, cts.Token));
                    if (completedDnsTask == dnsTask)
                    {
                        addresses = await dnsTask;
                    }
                }
            }
            catch (Exception)
            {
                // Will check general Internet connectivity below if DNS lookup fails
            }

            // Reached on a timeout, a lookup error or an empty result alike.
            if (addresses == null || addresses.Length == 0)
            {
                // DNS lookup failed! Let's check if general internet connectivity is alive
                bool generalInternet = await IsGeneralInternetReachableAsync(timeoutMs);
                if (generalInternet)
                {
                    // Internet is alive, but we can't resolve this domain!
                    result.Status = VpnReachabilityStatus.DnsLookupFailed;
                    result.ErrorMessage = $"DNS resolution failed for {host} despite active internet (possible DNS poisoning or filtering).";
                }
                else
                {
                    result.Status = VpnReachabilityStatus.NoInternet;
                    result.ErrorMessage = "Internet connection appears to be offline.";
                }
                return result;
            }

            // 3. Host resolved! Now attempt TCP connection to the port
            var sw = Stopwatch.StartNew();
            // The stopwatch starts before the first address, so Latency includes failed attempts:
            // a 3500 ms timeout on one address followed by a 40 ms connect on the next reports
            // about 3540 ms.
            bool tcpSuccess = false;
            string socketErrorMsg = string.Empty;

            // Addresses are tried in DNS order until the first connect succeeds; socketErrorMsg
            // keeps only the last failure's text.
            foreach (IPAddress ip in addresses)
            {
                try
                {
                    using (Socket socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                    {
                        socket.NoDelay = true;

                        using (CancellationTokenSource cts = new CancellationTokenSource(timeoutMs))
                        {
                            Task connectTask = Task.Factory.FromAsync(socket.BeginConnect, socket.EndConnect, ip, port, null);
                            Task completedTask = await Task.WhenAny(connectTask, Task.Delay(timeoutMs, cts.Token));

                            if (completedTask == connectTask)
                            {
                                // Awaited again so a connect that completed with an error throws
                                // into the catch blocks instead of counting as success.
                                await connectTask;
                                sw.Stop();
                                tcpSuccess = true;
                                result.Latency = sw.Elapsed;
                                break;
                            }
                            else
                            {
                                // Closing the socket abandons the pending connect before the next
                                // address is tried.
                                socket.Close();
                                socketErrorMsg = $"TCP connection timed out after {timeoutMs} ms.";
                            }
                        }
                    }
                }
                catch (SocketException se)
                {
                    socketErrorMsg = $"Socket error: {se.SocketErrorCode} ({se.Message})";
                }
                catch (Exception ex)
                {
                    socketErrorMsg = $"Connection error: {ex.Message}";
                }
            }

            if (tcpSuccess)
            {
                result.Status = VpnReachabilityStatus.Reachable;
                result.ErrorMessage = null;
                return result;
            }
            else
            {
                // TCP failed. But wait, is the internet actually alive?
                bool generalInternet = await IsGeneralInternetReachableAsync(timeoutMs);
                // Internet up but the port unreachable is reported as blocked, with the last
                // socket error as its message.
                if (generalInternet)
                {
                    // DNS works, general internet works, but our server port is NOT reachable!
                    // Either the firewall blocks the port, or the VPN service is down.
                    result.Status = VpnReachabilityStatus.BlockedByFirewallOrRestrictions;
                    result.ErrorMessage = socketErrorMsg;
                }
                else
                {
                    result.Status = VpnReachabilityStatus.NoInternet;
                    result.ErrorMessage = "No internet connection detected.";
                }
            }

            return result;
        }

        /// <summary>
        /// Probes general internet reachability through the cloud HTTPS endpoints.
        /// </summary>
        public static async Task<bool> IsGeneralInternetReachableAsync(int timeoutMs = 3000)
        {
            // 1. Try the cloud API endpoint
            try
            {
                // HttpClient.Timeout bounds the request; a timeout, DNS or TLS error throws and
                // moves on to the fallback.
                using (var http = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeoutMs) })
                {
                    // Any response from the web server below 500 (even 403 Forbidden or 404 Not Found)
                    // counts as proof that HTTPS traffic gets through.
                    HttpResponseMessage resp = await http.GetAsync(CLOUD_API_BASE);
                    // 404 gives true and 503 false; a 5xx reply returns false at once, since the
                    // fallback runs only when this request throws.
                    return resp.IsSuccessStatusCode || (int)resp.StatusCode < 500; 
                }
            }
            catch
            {
                // 2. Fallback to the cloud portal root
                try
                {
                    using (var http = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeoutMs) })
                    {
                        HttpResponseMessage resp = await http.GetAsync(CalnoVio.Auth.CloudAuthManager.CLOUD_BASE_URL);
                        return resp.IsSuccessStatusCode || (int)resp.StatusCode < 500;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
