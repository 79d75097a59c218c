using System;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Utils
{
    /// <summary>
    /// Async endpoint discovery and URI resolution with caching.
    ///
    /// - URI construction happens only once (cached)
    /// - Endpoint resolution happens async, never blocks URI access
    /// </summary>
    public static class EndpointResolver
    {
        /// <summary>
        /// State machine for endpoint resolution
        /// </summary>
        private enum ResolutionState
        {
            /// <summary>Resolution not started yet</summary>
            Unresolved = 0,

            /// <summary>Background resolution in progress</summary>
            Resolving = 1,

            /// <summary>Successfully resolved and cached</summary>
            Resolved = 2,

            /// <summary>Resolution failed, using fallback</summary>
            Failed = 3
        }

        /// <summary>
        /// Outcome of one probe. TcpReachable false means no port answered and Uri holds the HTTP
        /// fallback on 5051.
        /// </summary>
        private struct ProbeResult
        {
            public Uri Uri;
            public int Port;
            public bool TcpReachable;
        }

        // Cached fields - read frequently on main thread, updated infrequently
        private static Uri _cachedUri;
        /// <summary>
        /// Defaults used until SetHostAsync supplies a host; InvalidateUri and the refresh paths
        /// re-probe whatever host is stored here.
        /// </summary>
        private static string _host = "localhost";
        private static int _port = 5051;
        /// <summary>
        /// All four fields are read and written only under _lock, so the URI, port and state are
        /// always seen together.
        /// </summary>
        private static ResolutionState _state = ResolutionState.Unresolved;
        private static readonly object _lock = new object();

        // Timeouts (in milliseconds)
        private const int TCP_TIMEOUT = 1500;
        private const int HTTP_TIMEOUT = 2000;

        static EndpointResolver()
        {
            // Pins the process-wide TLS version to 1.2 before any HttpClient in this class is
            // built; this setting affects every ServicePoint in the AppDomain, not only this
            // resolver.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            // Turns off the Expect: 100-continue handshake for every request in the process, so
            // request bodies go out at once without waiting for an interim reply.
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.ServicePointManager.DefaultConnectionLimit = 100;
        }

        /// <summary>
        /// Sets the target host.
        /// Initiates async endpoint resolution in the background.
        /// </summary>
        /// <example>
        /// // Called on app startup (non-blocking)
        /// EndpointResolver.SetHostAsync("192.168.1.100");
        /// // App continues immediately, resolution happens in background
        ///
        /// // Later, when building a URI (instant, no waiting)
        /// var uri = EndpointResolver.GetBaseUri();
        /// </example>
        public static async Task SetHostAsync(string host)
        {
            if (string.IsNullOrEmpty(host))
                return;

            // The host is stored even when a probe is already running, but that probe keeps its
            // old host. The new host is probed as soon as that probe completes.
            lock (_lock)
            {
                _host = host;
                if (_state == ResolutionState.Resolving)
                    return; // Already resolving, don't interrupt
                _state = ResolutionState.Resolving;
            }

            // Do the actual probing in background, without locking main thread
            var probeResult = await ResolveAsync(host).ConfigureAwait(continueOnCapturedContext: false);

            // Update cache when done
            string pendingHost = null;
            lock (_lock)
            {
                // A probe always yields a URI, reachable or not, so after the first completed
                // probe _cachedUri is never null unless InvalidateUri clears it.
                _cachedUri = probeResult.Uri;
                _port = probeResult.Port;
                // Failed keeps the fallback URI usable, and the next GetBaseUri or
                // GetBaseUriAsString call starts another probe.
                _state = probeResult.TcpReachable ? ResolutionState.Resolved : ResolutionState.Failed;
                if (_host != host)
                {
                    // The host changed while this probe ran, so probe the stored host next.
                    _state = ResolutionState.Unresolved;
                    pendingHost = _host;
                }
            }

            if (pendingHost != null)
                await SetHostAsync(pendingHost).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Invalidates the cached URI and forces re-resolution.
        /// Use when host changes or endpoint status is known to be stale.
        /// Non-blocking: initiates resolution in background.
        /// </summary>
        /// <example>
        /// EndpointResolver.InvalidateUri();
        /// // Next GetBaseUri() will use the freshly resolved URI once available
        /// </example>
        public static void InvalidateUri()
        {
            // Clearing _cachedUri makes GetBaseUri throw until the background probe finishes, so
            // callers must tolerate InvalidOperationException in that window.
            lock (_lock)
            {
                _state = ResolutionState.Unresolved;
                _cachedUri = null;
            }

            // Initiate background resolution (fire and forget)
            _ = SetHostAsync(_host);
        }

        /// <summary>
        /// Gets the resolved base URI (instant after first resolution).
        /// If a new resolution is still pending, returns the previously cached URI.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Thrown if no URI has been resolved yet
        /// </exception>
        public static Uri GetBaseUri()
        {
            lock (_lock)
            {
                // Throws only before the first probe has completed or right after InvalidateUri.
                // It does not wait for a probe that is in flight.
                if (_cachedUri == null)
                {
                    throw new InvalidOperationException(
                        "EndpointResolver.SetHostAsync must be called before reading the URI.");
                }

                // Ensure refresh initiated if needed (non-blocking)
                if (_state == ResolutionState.Failed || _state == ResolutionState.Unresolved)
                {
                    // Started while holding _lock. SetHostAsync takes the same lock synchronously
                    // on this thread, and Monitor is re-entrant, so this does not deadlock. The
                    // probe itself continues on the thread pool.
                    _ = SetHostAsync(_host);
                }

                return _cachedUri;
            }
        }

        /// <summary>
        /// Gets the base URI as a string (alternative to GetBaseUri for string-based usage).
        /// </summary>
        public static string GetBaseUriAsString(bool includeScheme = true)
        {
            lock (_lock)
            {
                if (_cachedUri == null)
                {
                    throw new InvalidOperationException(
                        "EndpointResolver.SetHostAsync must be called before reading the URI.");
                }

                if (_state == ResolutionState.Failed || _state == ResolutionState.Unresolved)
                {
                    _ = SetHostAsync(_host);
                }

                // Authority drops the scheme and path. It also drops a default port, so https on
                // 443 gives just the host name, while http on 5051 gives "host:5051".
                return includeScheme ? _cachedUri.ToString() : _cachedUri.Authority;
            }
        }

        /// <summary>
        /// Gets the actual port currently resolved for the cached host.
        /// </summary>
        public static int GetPort()
        {
            lock (_lock)
            {
                return _port;
            }
        }

        /// <summary>
        /// Quick async probe of a host to determine the best URI without caching.
        /// Useful for connection testing without affecting the cache.
        /// </summary>
        public static async Task<Uri> ProbeHostAsync(string host)
        {
            // With an empty host this returns the default URI without probing anything.
            if (string.IsNullOrEmpty(host))
                return new Uri("http://localhost:5051/");

            return (await ResolveAsync(host).ConfigureAwait(continueOnCapturedContext: false)).Uri;
        }

        /// <summary>
        /// Order matters: plain HTTP on 5051 is tried first, and 443 is tried only when 5051
        /// refuses TCP. A host with both ports open always resolves to 5051 unless 5051 redirects
        /// to an https Location.
        /// </summary>
        private static async Task<ProbeResult> ResolveAsync(string host)
        {
            // Primary: the HTTP listener at 5051. Fallback: verify HTTPS
            // before upgrading to 443.
            bool hasHttp = await TryTcpConnectAsync(host, 5051, TCP_TIMEOUT)
                .ConfigureAwait(continueOnCapturedContext: false);
            if (hasHttp)
            {
                var httpUrl = new UriBuilder(Uri.UriSchemeHttp, host, 5051).Uri;

                // Try to verify the server is responding
                using (var handler = new HttpClientHandler { AllowAutoRedirect = false })
                using (var client = new HttpClient(handler))
                {
                    // Bounds the HEAD request. In the worst case a probe takes about 1.5 s for TCP
                    // on 5051 plus 2 s for HTTP, or 1.5 s plus 1.5 s when it falls through to 443.
                    client.Timeout = TimeSpan.FromMilliseconds(HTTP_TIMEOUT);

                    try
                    {
                        using (var request = new HttpRequestMessage(HttpMethod.Head, httpUrl))
                        using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead)
                            .ConfigureAwait(continueOnCapturedContext: false))
                        {
                            int statusCode = (int)response.StatusCode;

                            // Auto-redirect is off, so a redirect shows up here as a status code.
                            // It is only honoured as an HTTPS upgrade, and the port is forced to
                            // 443 whatever port the Location names.
                            if (statusCode == 301 || statusCode == 302 || statusCode == 307 || statusCode == 308)
                            {
                                // HTTP → HTTPS redirect only if Location
                                // header is actually an HTTPS URL.
                                if (response.Headers.Location != null &&
                                    response.Headers.Location.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                                {
                                    var httpsUrl = new UriBuilder(Uri.UriSchemeHttps, host, 443).Uri;
                                    return new ProbeResult
                                    {
                                        Uri = httpsUrl,
                                        Port = 443,
                                        TcpReachable = true
                                    };
                                }
                            }

                            // HTTP 2xx/3xx/4xx/5xx all confirm the server
                            // is alive — reachability is what matters for
                            // URI probing.
                            return new ProbeResult
                            {
                                Uri = httpUrl,
                                Port = 5051,
                                TcpReachable = true
                            };
                        }
                    }
                    catch
                    {
                        // If HTTP check fails, still return HTTP (better than timeout)
                        return new ProbeResult
                        {
                            Uri = httpUrl,
                            Port = 5051,
                            TcpReachable = true
                        };
                    }
                }
            }

            // Fallback: check if HTTPS is available
            var hasHttps = await TryTcpConnectAsync(host, 443, TCP_TIMEOUT)
                .ConfigureAwait(continueOnCapturedContext: false);

            if (hasHttps)
            {
                var httpsUrl = new UriBuilder(Uri.UriSchemeHttps, host, 443).Uri;
                return new ProbeResult
                {
                    Uri = httpsUrl,
                    Port = 443,
                    TcpReachable = true
                };
            }

            // No port responds - return HTTP default (will allow timeout-based retry)
            return new ProbeResult
            {
                Uri = new UriBuilder(Uri.UriSchemeHttp, host, 5051).Uri,
                Port = 5051,
                TcpReachable = false
            };
        }

        /// <summary>
        /// Fast async TCP connectivity check with timeout.
        /// </summary>
        private static async Task<bool> TryTcpConnectAsync(string host, int port, int timeoutMs)
        {
            // On timeout the using block disposes the TcpClient, which abandons the pending
            // ConnectAsync. Any fault from that abandoned task is never observed here.
            using (var cts = new CancellationTokenSource(timeoutMs))
            using (var tcp = new TcpClient())
            {
                try
                {
                    // Throws synchronously on an invalid host or port argument; the catch below
                    // turns that into false.
                    var connectTask = tcp.ConnectAsync(host, port);

                    // Wait for connection or timeout
                    return await Task.WhenAny(
                        connectTask,
                        Task.Delay(Timeout.Infinite, cts.Token)).ConfigureAwait(continueOnCapturedContext: false) == connectTask
                        ? tcp.Connected
                        : false;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
