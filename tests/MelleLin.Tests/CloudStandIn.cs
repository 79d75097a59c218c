// Stand-in for the identity and hub cloud services (sign-in services): an HTTP server on 127.0.0.1
// that issues unsigned JWTs, refreshes them, lists the user's gateways and hands out a gateway token
// and the gateway's device JSON, each answer computed from the request's token. Used by the tests only.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MelleLin.Tests
{
    public class CloudStandIn : IDisposable
    {
        private readonly HttpListener http = new HttpListener();
        private readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        private readonly HashSet<string> idTokens = new HashSet<string>();
        private readonly Dictionary<string, string> hubTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string> hubDevices = new Dictionary<string, string>();
        private int issued;
        public readonly string BaseUrl;
        public string PlantsJson = "[]";

        public CloudStandIn()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            http.Prefixes.Add(BaseUrl);
            http.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            LoginDefs.IDENTITY_URL = BaseUrl + "api/v1/identity/";
            LoginDefs.DEVICE_URL = BaseUrl + "authorization/v1/";
            LoginDefs.HUB_URL = BaseUrl + "api/v1/hub";
        }

        public static string MakeJwt(string claimsJson)
        {
            return Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url(claimsJson) + ".";
        }

        private static string Base64Url(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>Registers a refresh token that a sign-in gave to the user with this email.</summary>
        public void AddRefreshToken(string refreshToken, string email)
        {
            lock (this) refreshTokens[refreshToken] = email;
        }

        public void AddHub(string hubId, string deviceJson)
        {
            lock (this) { hubTokens[hubId] = MakeJwt("{\"hub\":\"" + hubId + "\"}"); hubDevices[hubTokens[hubId]] = deviceJson; }
        }

        private void Serve()
        {
            while (http.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = http.GetContext(); } catch { return; }
                int status = 200;
                string body;
                lock (this) body = Answer(ctx.Request, ref status);
                byte[] data = Encoding.UTF8.GetBytes(body ?? "");
                ctx.Response.StatusCode = status;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            }
        }

        private string Answer(HttpListenerRequest req, ref int status)
        {
            string path = req.Url.AbsolutePath;
            string auth = req.Headers["Authorization"] ?? "";
            string bearer = auth.StartsWith("Bearer ") ? auth.Substring(7) : null;
            if (path.StartsWith("/api/v1/identity/token/refresh/"))
            {
                string refresh = req.QueryString["refreshToken"];
                if (refresh != null && refreshTokens.TryGetValue(refresh, out string email))
                {
                    string id = MakeJwt("{\"email\":\"" + email + "\",\"n\":" + (++issued) + "}");
                    idTokens.Add(id);
                    return "{\"id_token\":\"" + id + "\",\"refresh_token\":\"" + refresh + "\",\"expires_in\":3600,\"token_type\":\"Bearer\"}";
                }
            }
            else if (path == "/authorization/v1/devices" && bearer != null && idTokens.Contains(bearer))
            {
                return PlantsJson;
            }
            else if (path.StartsWith("/authorization/v1/") && bearer != null && idTokens.Contains(bearer)
                && hubTokens.TryGetValue(path.Substring("/authorization/v1/".Length), out string hubJwt))
            {
                return "{\"jwt\":\"" + hubJwt + "\",\"exp\":\"3600\"}";
            }
            else if (path == "/api/v1/hub" && bearer != null && hubDevices.TryGetValue(bearer, out string devices))
            {
                return devices;
            }
            status = 401;
            return "";
        }

        public void Dispose()
        {
            http.Stop();
        }
    }
}
