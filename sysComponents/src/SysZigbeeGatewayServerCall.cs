/*
 * Sends Zigbee commands to a gateway over HTTP. The address and password come from the SysComp
 * node, and EndpointResolver supplies the base URI and the port. ControllerMakeLogin sets the
 * resolver's host, checks the TCP port and posts the login with a fresh cookie jar, so it comes
 * before the async calls, whose URLs read that host. Each async wrapper turns one command name
 * into an action.cgi URL through GetCallURI and BuildUri, sends it with the same jar and hands the
 * reply to a callback. ParseAsyncResponse then reads the reply's prefix.
 */
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Utils;

namespace sysComponents
{
    public class SysZigbeeGatewayServerCall
    {
        #region Data

        private SysComp _system_node;
        /// <summary>
        /// The login post and every async call share this jar, so whatever cookies it holds after
        /// login go along with later requests; each login replaces it with a new, empty jar.
        /// </summary>
        private CookieContainer _cookiesJar;
        public string _ip_address;
        public string _password;

        public const int NET_LOGIN_ERROR = 1;
        public const int NET_NO_RESPONSE = 2;

        // Zigbee API
        public const string CALL_Connect = "zigbee-connect";
        /// <summary>
        /// Each CALL_ value, like CALL_Connect above, becomes the cmd value of action.cgi through
        /// GetCallURI.
        /// </summary>
        public const string CALL_CheckConnection = "zigbee-checkConnection";
        public const string CALL_DiscoverNetwork = "zigbee-discoverNetwork";
        public const string CALL_GetAvailableDongles = "zigbee-getAvailableDongles";

        public const string CALL_Onboard = "zigbee-onboard";
        public const string CALL_CheckOnboarded = "zigbee-checkOnboarded";

        public const string CALL_SetPermitJoin = "zigbee-setPermitJoin";

        public const string CALL_GetDevices = "zigbee-getDevices";

        public const string CALL_LogEvents = "zigbee-logEvents";

        #endregion

        #region Constructor

        public SysZigbeeGatewayServerCall(SysComp sys_node)
        {
            _system_node = sys_node;
            _cookiesJar = new CookieContainer();
        }

        #endregion

        #region Connection

        private string getIPAddress()
        {
            return _system_node.local_IP_addr;
        }

        public bool CheckConnection()
        {
            string ip = getIPAddress();
            if (getIPAddress() == "127.0.0.1") ip = "localhost";
            return Support.Utils.CheckTCPPort(ip, EndpointResolver.GetPort(), 1500);
        }

        private string getPassword()
        {
            return _system_node.service_pass;
        }

        public bool ControllerMakeLogin()
        {
            // Each session starts here: the resolver learns the gateway's address for this and the later calls.
            EndpointResolver.SetHostAsync(getIPAddress()).Wait();
            // This URL is built only after SetHostAsync has finished, because the base URI depends
            // on the host that was just set.
            string dest_url = EndpointResolver.GetBaseUriAsString(true) + "login.html";

            // Check preliminare
            if (!CheckConnection())
            {
                return false;
            }

            // A new jar for each login means no cookie from an earlier session goes along with
            // this post or with later calls.
            _cookiesJar = new CookieContainer();

            // Azione di login
            string post_params = "login=login";
            // The hash fields carry Utilities.MD5c of the fixed string "service" and of the node's
            // service password.
            post_params += "&hash=" + Utilities.MD5c("service");
            post_params += "&hash2=" + Utilities.MD5c(getPassword());
            post_params += "&no_redirect=1";

            string answer, msg;

            // The post uses a timeout value of 10000, and a null answer gives false.
            answer = Utilities.HttpPost(dest_url, null, null, 10000, false, post_params, null, _cookiesJar, out msg);
            if (answer != null)
            {
                // A reply starting with "0|" counts as a refused login; any other non-null reply,
                // for example "1|...", counts as success.
                if (answer.StartsWith("0|"))
                {
                    return false;
                }
                return true;
            }

            return false;
        }

        private string GetCallURI(string cmd)
        {
            // The URL ends with "&" so that BuildUri can append key=value& pairs directly; for
            // zigbee-getDevices it becomes the base URI plus
            // "action.cgi?cmd=zigbee-getDevices&no_redirect=1&".
            return EndpointResolver.GetBaseUriAsString(true) + "action.cgi?cmd=" + cmd + "&no_redirect=1&";
        }

        #endregion

        #region Asynchronous HTTP

        /// <summary>
        /// This async overload of CheckConnection does not probe the port; it sends the
        /// zigbee-checkConnection command and leaves the reply to the callback.
        /// </summary>
        public async Task CheckConnection(ICallback callback)
        {
            await HttpCallAsync(CALL_CheckConnection, null, callback);
        }

        public async Task ConnectAsync(ICallback callback)
        {
            await HttpCallAsync(CALL_Connect, null, callback);
        }

        public async Task DiscoverNetworkAsync(ICallback callback)
        {
            await HttpCallAsync(CALL_DiscoverNetwork, null, callback);
        }

        public async Task GetAvailableDonglesAsync(ICallback callback)
        {
            await HttpCallAsync(CALL_GetAvailableDongles, null, callback);
        }

        public async Task OnboardAsync(object config, ICallback callback)
        {
            // The config is wrapped in an anonymous object, so the JSON body has a single
            // top-level "config" member that holds it.
            var payload = new { config };
            await HttpCallPostAsync(CALL_Onboard, null, payload, callback);
        }

        public async Task CheckOnboardedAsync(ICallback callback)
        {
            await HttpCallAsync(CALL_CheckOnboarded, null, callback);
        }

        public async Task SetPermitJoinAsync(bool open, int duration, ICallback callback)
        {
            // Booleans are lower-cased, so open=true with duration=60 appends
            // "open=true&duration=60&" after the cmd part of the URL.
            var param = new[]
            {
                new { key = "open", value = open.ToString().ToLower() },
                new { key = "duration", value = duration.ToString() }
            }.ToDictionary(x => x.key, x => x.value);

            await HttpCallAsync(CALL_SetPermitJoin, param, callback);
        }

        public async Task GetDevicesAsync(ICallback callback)
        {
            await HttpCallAsync(CALL_GetDevices, null, callback);
        }

        public async Task LogEventsAsync(ICallback callback)
        {
            await HttpCallAsync(CALL_LogEvents, null, callback);
        }

        // --- Metodi asincroni generici ---

        private async Task HttpCallAsync(string cmd, System.Collections.Generic.Dictionary<string, string> param, ICallback callback)
        {
            var url = BuildUri(cmd, param);
            await Utilities.HttpGetAsync(url, _cookiesJar, callback);
        }

        private async Task HttpCallPostAsync(string cmd, System.Collections.Generic.Dictionary<string, string> param, object contentObj, ICallback callback)
        {
            var url = BuildUri(cmd, param);
            // The body is the Newtonsoft JSON text of contentObj, while any parameters still go in
            // the query string.
            string content = JsonConvert.SerializeObject(contentObj);

            await Utilities.HttpPostAsync(url, content, _cookiesJar, callback);
        }

        private string BuildUri(string cmd, System.Collections.Generic.Dictionary<string, string> param)
        {
            string url = GetCallURI(cmd);
            if (param != null)
            {
                // Only values are escaped with EscapeDataString, and keys are appended as given;
                // each pair ends with "&", so a trailing "&" always remains.
                foreach (var kvp in param)
                {
                    url += kvp.Key + "=" + System.Uri.EscapeDataString(kvp.Value) + "&";
                }
            }
            return url;
        }

        #endregion

        /// <summary>
        /// Reads the prefix of a reply. "1|abc" sets result to "abc" and returns true, while
        /// "2|err" sets result to "err" and returns false. "0|..." sets makeLogin and returns
        /// false. Null or any other text returns false, and in these last cases result is left
        /// untouched, so the caller's earlier value survives.
        /// </summary>
        public static bool ParseAsyncResponse(string content, ref string result, out bool makeLogin)
        {
            makeLogin = false;

            if (content == null)
                return false;

            if (content.StartsWith("1|") || content.StartsWith("2|"))
            {
                result = content.Substring(2);
                return content.StartsWith("1|");
            }
            else if (content.StartsWith("0|"))
            {
                makeLogin = true;
                return false;
            }

            return false;
        }
    }
}
