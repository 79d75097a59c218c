/*
 * Signs a user in to the cloud portal through the system browser and a local HTTP listener, keeps
 * the resulting username and token, and fetches the servers tied to that account. CloudAuthManager
 * opens the portal login page with a redirect to LocalServerService on the callback port, then
 * reads user and token from the redirected query string. It checks the token's exp claim and
 * stores the pair through the Windows credential helpers. On construction it reads a stored pair
 * back, so a token that has not expired skips the browser step. FetchServersAsync sends the token
 * as a bearer header and refreshes the cached server list from the JSON reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CalnoVio.Auth
{
    public class CloudUser
    {
        public string UserName { get; set; }
        public string Token { get; set; }
    }

    public class CloudServerInfo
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

    /// <summary>
    /// Body of the server list reply as deserialized in FetchServersAsync, which reads only Servers
    /// from it.
    /// </summary>
    public class CloudServersResponse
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
        public List<CloudServerInfo> Servers { get; set; }

        /// <summary>
        /// True for a status of success in any letter case; null or any other text gives false.
        /// </summary>
        public bool IsSuccess => string.Equals(Status, "success", StringComparison.OrdinalIgnoreCase);
    }

    public class CloudAuthManager
    {
        /// <summary>
        /// Key under which the login pair is stored: read by TryLoadSavedCredentials, written after
        /// a web login on Windows, deleted by Logout.
        /// </summary>
        public const string CREDENTIAL_TARGET = "GarvaVioConfigurator";
        public const string PortalSetting = "ELRIVEX_PORTAL_URL";

        /// <summary>The cloud portal (login page, server list): the setting ELRIVEX_PORTAL_URL, else the fixed host.</summary>
        public static string CLOUD_BASE_URL
        {
            get
            {
                string url = Environment.GetEnvironmentVariable(PortalSetting);
                // Read on every access, so a change to the variable applies to the next request.
                // Trailing slashes are cut and exactly one is added back, so a value ending in two
                // slashes or in none ends in one before the relative paths are appended.
                return string.IsNullOrWhiteSpace(url) ? "https://portal.cloud-service.example/" : url.TrimEnd('/') + "/";
            }
        }
        public const string LOGIN_PAGE_URL = "portal/login.php";
        public const string GET_PROJECTS_URL = "cloudapi/api/get_servers_projects.php";
        /// <summary>
        /// One value builds both the listener prefix and the redirect_uri sent to the portal, so
        /// the two always agree.
        /// </summary>
        public const int CALLBACK_PORT = 54649;

        private LocalServerService _loginServer;
        private CloudUser _currentUser;
        /// <summary>
        /// Starts empty rather than null, so Servers never returns null; a successful fetch swaps
        /// in a new list object, and a list obtained earlier from Servers keeps its old contents.
        /// </summary>
        private List<CloudServerInfo> _servers = new List<CloudServerInfo>();

        public CloudUser CurrentUser => _currentUser;
        public List<CloudServerInfo> Servers => _servers;
        /// <summary>
        /// Checks only that a token is present; expiry is tested when a token is loaded or
        /// received, not on each read.
        /// </summary>
        public bool IsAuthenticated => _currentUser != null && !string.IsNullOrEmpty(_currentUser.Token);

        public CloudAuthManager()
        {
            TryLoadSavedCredentials();
        }

        /// <summary>
        /// Sets _currentUser from the credential store only when an entry exists and its token
        /// passes IsTokenValid, returning true only then; every other path clears _currentUser, so
        /// an expired or unreadable entry leaves the instance logged out.
        /// </summary>
        public bool TryLoadSavedCredentials()
        {
            string username = null, token = null;
            bool found;
            try
            {
                found = Utils.WindowsCredentialManager.ReadCredential(CREDENTIAL_TARGET, out username, out token);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // No Windows credential store on this platform: start logged out.
                found = false;
            }
            if (found)
            {
                if (IsTokenValid(token))
                {
                    _currentUser = new CloudUser { UserName = username, Token = token };
                    return true;
                }
            }
            _currentUser = null;
            return false;
        }

        /// <summary>
        /// Accepts the token only while its exp claim, read as Unix seconds, is later than the
        /// current UTC time. Empty input, a malformed token, bad Base64 or JSON, or a missing or
        /// non-numeric exp all give false, because the empty catch swallows the exceptions.
        /// </summary>
        public static bool IsTokenValid(string token)
        {
            if (string.IsNullOrWhiteSpace(token)) return false;
            try
            {
                string expStr = ExtractTagFromJwt(token, "exp");
                if (ulong.TryParse(expStr, out ulong exp))
                {
                    ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    // Strictly greater: a token whose exp equals the current second already counts
                    // as expired; with exp = now + 60 it passes for another minute.
                    return exp > now;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Decodes the second dot-separated segment (the payload) from Base64url into JSON and
        /// returns the named claim as text. Fewer than two segments give null; decoding and parsing
        /// errors propagate to the caller.
        /// </summary>
        public static string ExtractTagFromJwt(string token, string tag)
        {
            string[] parts = token.Split('.');
            if (parts.Length < 2) return null;
            string base64 = parts[1].Replace('-', '+').Replace('_', '/');
            // Restores the padding Base64url omits: a 10-character segment (10 % 4 = 2) gets two
            // '=' and an 11-character one gets one. Remainder 0 needs none, and remainder 1 is
            // never valid Base64, so FromBase64String throws for it.
            switch (base64.Length % 4)
            {
                case 2: base64 += "=="; break;
                case 3: base64 += "="; break;
            }
            byte[] bytes = Convert.FromBase64String(base64);
            JObject jObj = JObject.Parse(Encoding.UTF8.GetString(bytes));
            // A missing claim yields null; a numeric claim becomes its decimal text, which
            // IsTokenValid parses as ulong.
            return (string)jObj[tag];
        }

        /// <summary>
        /// Runs one browser login: starts the listener, opens the portal page with a redirect to
        /// it, waits for the redirected request and takes user and token from its query string.
        /// Returns true only when both are present and the token passes IsTokenValid; any
        /// exception, including a cancelled wait, ends in false.
        /// </summary>
        public async Task<bool> StartWebLoginAsync()
        {
            try
            {
                if (_loginServer == null)
                    _loginServer = new LocalServerService(CALLBACK_PORT);

                _loginServer.Start();

                string redirectUrl = $"http://localhost:{CALLBACK_PORT}";
                // The redirect address is percent-encoded so its colon and slashes stay inside the
                // redirect_uri parameter.
                string loginUrl = $"{CLOUD_BASE_URL}{LOGIN_PAGE_URL}?redirect_uri={Uri.EscapeDataString(redirectUrl)}";

                // Register the wait before opening the browser window
                var waitTask = _loginServer.WaitForResponse();
                // A Win32Exception from opening the page is handled below and the wait continues;
                // other exceptions reach the outer catch and end the attempt.
                try
                {
                    Process.Start(new ProcessStartInfo(loginUrl) { UseShellExecute = true });
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // Without a browser opener the portal's address is written out for the user to
                    // open; the wait for its redirect goes on.
                    Console.WriteLine("Open " + loginUrl);
                }

                // Completes with the full requested URL, query included, once the listener serves
                // a request on / or /callback; a cancelled wait throws here and the outer catch
                // returns false.
                string callbackUrl = await waitTask;
                if (string.IsNullOrEmpty(callbackUrl))
                    return false;

                var uri = new Uri(callbackUrl);
                var queryParams = HttpUtility.ParseQueryString(uri.Query);
                string user = queryParams["user"];
                string token = queryParams["token"];

                if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(token) && IsTokenValid(token))
                {
                    // The in-memory user is set first; SaveCredential's return value does not
                    // change the result of this method.
                    _currentUser = new CloudUser { UserName = user, Token = token };
                    // Off Windows there is no credential store: the token is kept for this session only.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        Utils.WindowsCredentialManager.SaveCredential(CREDENTIAL_TARGET, user, token);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Stops the listener and cancels any pending wait on every exit path, freeing the
                // port so the next login builds a new listener that can bind it.
                _loginServer?.Dispose();
                _loginServer = null;
            }
            return false;
        }

        /// <summary>
        /// Empties the cached list in place, so a list obtained earlier from Servers is cleared as
        /// well.
        /// </summary>
        public void Logout()
        {
            Utils.WindowsCredentialManager.DeleteCredential(CREDENTIAL_TARGET);
            _currentUser = null;
            _servers.Clear();
        }

        /// <summary>
        /// Performs an authenticated POST to the API to load server details.
        /// </summary>
        public async Task<List<CloudServerInfo>> FetchServersAsync()
        {
            // Without a token the cache is emptied and returned at once, with no request sent.
            if (!IsAuthenticated)
            {
                _servers.Clear();
                return _servers;
            }

            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _currentUser.Token);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    string url = $"{CLOUD_BASE_URL}{GET_PROJECTS_URL}";
                    HttpResponseMessage response = await httpClient.PostAsync(url, null);

                    if (response.IsSuccessStatusCode)
                    {
                        string jsonResponse = await response.Content.ReadAsStringAsync();
                        var parsed = JsonConvert.DeserializeObject<CloudServersResponse>(jsonResponse);
                        // The list is replaced whenever the reply carries a servers array, even an
                        // empty one; Status is not consulted here.
                        if (parsed != null && parsed.Servers != null)
                        {
                            _servers = parsed.Servers;
                            return _servers;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // A non-success HTTP status, a reply without servers, or any exception leaves the
            // previous list in place and returns it.
            return _servers;
        }
    }

    /// <summary>
    /// Small local listener used to intercept login redirect from the browser.
    /// </summary>
    public class LocalServerService : IDisposable
    {
        private readonly HttpListener _listener;
        /// <summary>
        /// Current waiter: ListenLoop completes it with the first matching URL, WaitForResponse
        /// replaces it and Dispose cancels it; null until WaitForResponse is first called.
        /// </summary>
        private TaskCompletionSource<string> _tcs;
        private readonly int _port;

        public LocalServerService(int port)
        {
            _port = port;
            _listener = new HttpListener();
            // HttpListener prefixes must end in a slash; this one takes every path on the port,
            // and ListenLoop sorts them.
            _listener.Prefixes.Add($"http://localhost:{port}/");
        }

        public void Start()
        {
            // A second Start while listening does nothing, so only one ListenLoop runs per
            // listener.
            if (!_listener.IsListening)
            {
                _listener.Start();
                // Not awaited: the loop runs on its own continuations and Start returns at once.
                ListenLoop();
            }
        }

        private async void ListenLoop()
        {
            // Serves requests one at a time; once Dispose stops the listener, the pending
            // GetContextAsync fails and the loop ends.
            while (_listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = await _listener.GetContextAsync();
                    string rawUrl = context.Request.Url.ToString();
                    string path = context.Request.Url.LocalPath;

                    // Check if it is the callback path
                    if (path.Equals("/callback", StringComparison.OrdinalIgnoreCase) || path.Equals("/", StringComparison.OrdinalIgnoreCase))
                    {
                        // Respond to browser with success page
                        string responseHtml = "<html><body style='font-family:sans-serif; text-align:center; padding-top:50px;'>" +
                                              "<h1>Login Successful</h1>" +
                                              "<p>You can close this window and return to CalnoVio.</p>" +
                                              "</body></html>";
                        byte[] buffer = Encoding.UTF8.GetBytes(responseHtml);
                        context.Response.ContentLength64 = buffer.Length;
                        context.Response.ContentType = "text/html; charset=utf-8";
                        context.Response.OutputStream.Write(buffer, 0, buffer.Length);
                        context.Response.Close();

                        // TrySetResult keeps only the first URL per waiter; a request arriving
                        // before WaitForResponse, or after the waiter completed, still gets the
                        // page but is not recorded.
                        _tcs?.TrySetResult(rawUrl);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                    }
                }
                catch (ObjectDisposedException)
                {
                    // Thrown once the listener is closed; other per-request exceptions are
                    // swallowed and the loop goes on while the listener is still listening.
                    break;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Cancels any earlier waiter before creating a new one, so at most one waiter is live and
        /// an older await ends with cancellation.
        /// </summary>
        public Task<string> WaitForResponse()
        {
            _tcs?.TrySetCanceled();
            _tcs = new TaskCompletionSource<string>();
            return _tcs.Task;
        }

        public void Dispose()
        {
            try
            {
                if (_listener != null && _listener.IsListening)
                {
                    _listener.Stop();
                    _listener.Close();
                }
            }
            catch { }
            _tcs?.TrySetCanceled();
        }
    }

    /// <summary>
    /// Utility helper class to store and retrieve user credentials safely from the Windows Credential Manager.
    /// </summary>
    public static class WindowsCredentialManager
    {
        /// <summary>
        /// Sequential layout with Unicode strings, in the field order of the Win32 CREDENTIALW
        /// structure, so it can be passed to CredWrite and read from CredRead's buffer.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private struct CREDENTIAL
        {
            public uint Flags;
            public uint Type;
            public string TargetName;
            public string Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            public uint CredentialBlobSize;
            public IntPtr CredentialBlob;
            public uint Persist;
            public uint AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias;
            public string UserName;
        }

        /// <summary>
        /// Where advapi32 is absent the first call throws DllNotFoundException, which
        /// TryLoadSavedCredentials catches.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "CredWriteW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        static extern bool CredWrite([System.Runtime.InteropServices.In] ref CREDENTIAL userCred, uint flags);

        [System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        static extern bool CredRead(string target, uint type, uint flags, out IntPtr credentialPtr);

        [System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
        static extern void CredFree(IntPtr credentialPtr);

        [System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "CredDeleteW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        static extern bool CredDelete(string target, uint type, uint flags);

        public static bool SaveCredential(string target, string username, string password)
        {
            // UTF-16 here must match the Encoding.Unicode decode in ReadCredential; a 10-character
            // token gives a 20-byte blob.
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
            CREDENTIAL cred = new CREDENTIAL
            {
                Type = 1, // CRED_TYPE_GENERIC
                TargetName = target,
                UserName = username,
                CredentialBlobSize = (uint)passwordBytes.Length,
                CredentialBlob = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(passwordBytes.Length),
                Persist = 2 // CRED_PERSIST_LOCAL_MACHINE
            };

            try
            {
                // The blob is unmanaged memory, so the bytes are copied in before the call and
                // freed in the finally block whether or not CredWrite succeeds.
                System.Runtime.InteropServices.Marshal.Copy(passwordBytes, 0, cred.CredentialBlob, passwordBytes.Length);
                return CredWrite(ref cred, 0);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(cred.CredentialBlob);
            }
        }

        public static bool ReadCredential(string target, out string username, out string password)
        {
            username = null;
            password = null;
            // Type 1 is the generic type used by SaveCredential; when CredRead fails, both outputs
            // stay null and the method returns false.
            if (CredRead(target, 1, 0, out IntPtr credPtr))
            {
                try
                {
                    // Copies the native structure, its strings included, into managed fields
                    // before CredFree releases the buffer.
                    CREDENTIAL cred = (CREDENTIAL)System.Runtime.InteropServices.Marshal.PtrToStructure(credPtr, typeof(CREDENTIAL));
                    username = cred.UserName;
                    byte[] passwordBytes = new byte[cred.CredentialBlobSize];
                    // A null blob or zero size leaves an empty array, which decodes to an empty
                    // string.
                    if (cred.CredentialBlob != IntPtr.Zero && cred.CredentialBlobSize > 0)
                        System.Runtime.InteropServices.Marshal.Copy(cred.CredentialBlob, passwordBytes, 0, (int)cred.CredentialBlobSize);
                    password = Encoding.Unicode.GetString(passwordBytes);
                    return true;
                }
                finally
                {
                    CredFree(credPtr);
                }
            }
            return false;
        }

        public static bool DeleteCredential(string target)
        {
            return CredDelete(target, 1, 0);
        }
    }
}
