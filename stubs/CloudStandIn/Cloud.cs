// Stand-in for the cloud, a sign-in service and hosts that can't be had here. On the address and port
// given it serves, over HTTP:
// - the portal: /portal/login.php signs in whoever its page is given (no real auth) and redirects to
//   the caller's redirect_uri + /callback with the user and a token it issued; .../api/get_servers_projects.php
//   lists, for a token it issued, the servers it knows with the project last uploaded for each;
//   .../api/download_project_cfg.php hands that project back for its master password;
// - the project cloud under /cloud/: checkServerExists.php, proj_upload_v2.php (keeps the project and
//   its password), sendMail.php (prints the mail: the confirmation code of the login set-up, a report);
// - the remote client's VPN API under /api/: version, vpn/endpoint, hubs/{serial}/lease|status|certificate|server-ip;
// and, on the next port, the VPN edge: a TCP listener that keeps the connections the clients open.
// The servers it knows are the serials given on its command line.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace CloudStandIn
{
    public class Cloud : IDisposable
    {
        public class Received
        {
            public string Method;
            public string Path;
            public string Authorization;
            public string Body;
            public NameValueCollection Form;
        }

        /// <summary>A server (hub) the cloud knows, with the project last uploaded for it.</summary>
        public class Server
        {
            public int Id;
            public string Serial;
            public string ProjectName = "";
            public string ProjectHash = "";
            public ulong ProjectTimestamp;
            public string PasswordMd5;
            public byte[] Project;
            public DateTime LeaseEnd;
            public byte[] Certificate;
        }

        public const string ProtocolVersion = "1.0";
        private readonly HttpListener listener = new HttpListener();
        private readonly TcpListener edge;
        private readonly string address;
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, Server> servers = new Dictionary<string, Server>(StringComparer.OrdinalIgnoreCase);
        private readonly List<TcpClient> edgeClients = new List<TcpClient>();
        private readonly byte[] signingKey = Guid.NewGuid().ToByteArray();
        public readonly List<Received> Requests = new List<Received>();
        public readonly string Url;
        public readonly int EdgePort;

        /// <summary>Port 0 takes a free port; the edge listens on the port after the portal's.</summary>
        public Cloud(string address, int port, IEnumerable<string> serials)
        {
            this.address = address;
            IPAddress ip = IPAddress.Parse(address);
            if (port == 0)
            {
                TcpListener probe = new TcpListener(ip, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://" + address + ":" + port + "/";
            edge = new TcpListener(ip, port + 1);
            EdgePort = port + 1;
            foreach (string serial in serials)
                Know(serial);
        }

        public Server Know(string serial)
        {
            lock (servers)
            {
                if (!servers.TryGetValue(serial, out Server server))
                    servers[serial] = server = new Server { Id = servers.Count + 1, Serial = serial };
                return server;
            }
        }

        public void Start()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            edge.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            new Thread(AcceptEdge) { IsBackground = true }.Start();
        }

        /// <summary>The edge connections still open.</summary>
        public int EdgeConnections
        {
            get
            {
                lock (edgeClients)
                {
                    edgeClients.RemoveAll(c => c.Client.Poll(0, SelectMode.SelectRead) && c.Available == 0);
                    return edgeClients.Count;
                }
            }
        }

        public Received[] To(string path)
        {
            lock (Requests)
                return Requests.Where(r => r.Path.EndsWith(path)).ToArray();
        }

        private void AcceptEdge()
        {
            try
            {
                while (true)
                {
                    TcpClient client = edge.AcceptTcpClient();
                    lock (edgeClients)
                        edgeClients.Add(client);
                    Console.WriteLine("Edge: connection from " + client.Client.RemoteEndPoint);
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    // Also a request the listener already refused (e.g. a POST without a length).
                    Console.WriteLine("Error: " + ex.Message);
                    context.Response.Abort();
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            byte[] body;
            using (MemoryStream read = new MemoryStream())
            {
                request.InputStream.CopyTo(read);
                body = read.ToArray();
            }
            Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
            NameValueCollection form = (request.ContentType ?? "").StartsWith("multipart/form-data")
                ? Multipart(body, request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9), files)
                : HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
            string path = request.Url.AbsolutePath;
            string bearer = request.Headers["Authorization"];
            lock (Requests)
                Requests.Add(new Received { Method = request.HttpMethod, Path = path, Authorization = bearer, Body = Encoding.UTF8.GetString(body), Form = form });
            Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);

            string user = null;
            if (bearer != null && bearer.StartsWith("Bearer "))
                lock (tokens)
                    tokens.TryGetValue(bearer.Substring(7), out user);

            if (path == "/portal/login.php")
                LoginPage(request.QueryString, response);
            else if (path.EndsWith("/api/get_servers_projects.php"))
                Send(response, user == null ? 401 : 200, user == null
                    ? new JObject { ["status"] = "error", ["message"] = "not signed in" }
                    : new JObject { ["status"] = "success", ["user_id"] = UserId(user), ["username"] = user, ["total_servers"] = AllServers().Length,
                        ["servers"] = new JArray(AllServers().Select(s => new JObject { ["server_id"] = s.Id, ["server_serial"] = s.Serial, ["role"] = "owner",
                            ["project_name"] = s.ProjectName, ["project_hash"] = s.ProjectHash, ["project_timestamp"] = s.ProjectTimestamp })) });
            else if (path.EndsWith("/api/download_project_cfg.php"))
                Download(user, Find(form["server_serial"]), form["master_password"], response);
            else if (path == "/cloud/checkServerExists.php")
                Send(response, 200, Find(form["server_serial"]) != null ? "@1@" : "@0@ unknown server");
            else if (path == "/cloud/proj_upload_v2.php")
                Upload(Find(form["server_serial"]), form, files, response);
            else if (path == "/cloud/sendMail.php")
            {
                Console.WriteLine("Mail to " + form["recipients"] + (form["subject"] != null ? ": " + form["subject"] : "") +
                    (form["body"] != null ? "\n" + form["body"] : "") +
                    (form["server_serial"] != null ? "\nreport of " + form["user_name"] + ", server " + form["server_serial"] + ", plant " + form["plant_name"] : "") +
                    string.Concat(files.Select(f => "\nattachment " + f.Key + ", " + f.Value.Length + " bytes")));
                Send(response, 200, "@1@");
            }
            else if (path.StartsWith("/api/"))
                VpnApi(path.Substring(5), request.HttpMethod, body, response);
            else
                Send(response, 404, "not found");
        }

        private Server[] AllServers()
        {
            lock (servers)
                return servers.Values.ToArray();
        }

        private Server Find(string serial)
        {
            lock (servers)
                return serial != null && servers.TryGetValue(serial, out Server server) ? server : null;
        }

        private int UserId(string user)
        {
            lock (tokens)
                return tokens.Values.Distinct().ToList().IndexOf(user) + 1;
        }

        /// <summary>The page asks for a user; given one, it signs them in and redirects to the caller.</summary>
        private void LoginPage(NameValueCollection query, HttpListenerResponse response)
        {
            string back = (query["redirect_uri"] ?? "").TrimEnd('/') + "/callback";
            string user = query["user"];
            if (query["cancel"] != null)
                response.Redirect(back + "?error=cancelled");
            else if (!string.IsNullOrWhiteSpace(user))
            {
                string token = Token(user.Trim());
                Console.WriteLine("Signed in " + user.Trim());
                response.Redirect(back + "?user=" + Uri.EscapeDataString(user.Trim()) + "&token=" + token);
            }
            else
                Send(response, 200, "<html><body><h1>Cloud portal</h1><form action=\"/portal/login.php\">" +
                    "<input type=\"hidden\" name=\"redirect_uri\" value=\"" + HttpUtility.HtmlAttributeEncode(query["redirect_uri"] ?? "") + "\">" +
                    "User <input name=\"user\"> Password <input name=\"password\" type=\"password\">" +
                    "<input type=\"submit\" value=\"Log in\"> <input type=\"submit\" name=\"cancel\" value=\"Cancel\"></form></body></html>", "text/html");
        }

        /// <summary>A token as the portal signs it: header, claims (username, exp in an hour), HMAC signature, base64url each.</summary>
        private string Token(string user)
        {
            string claims = Base64Url(Encoding.UTF8.GetBytes(new JObject { ["username"] = user, ["exp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600 }.ToString(Newtonsoft.Json.Formatting.None)));
            string signed = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." + claims;
            using (HMACSHA256 hmac = new HMACSHA256(signingKey))
                signed += "." + Base64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(signed)));
            lock (tokens)
                tokens[signed] = user;
            return signed;
        }

        private static string Base64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private void Download(string user, Server server, string masterPassword, HttpListenerResponse response)
        {
            if (user == null)
                Send(response, 401, "not signed in");
            else if (server?.Project == null)
                Send(response, 404, "no project for this server");
            else if (!string.Equals(server.PasswordMd5, masterPassword, StringComparison.OrdinalIgnoreCase))
                Send(response, 403, "wrong password");
            else
            {
                response.ContentType = "application/octet-stream";
                response.ContentLength64 = server.Project.Length;
                response.OutputStream.Write(server.Project, 0, server.Project.Length);
            }
        }

        /// <summary>The first upload sets the server's cloud password; a later one must bring the same.</summary>
        private void Upload(Server server, NameValueCollection form, Dictionary<string, byte[]> files, HttpListenerResponse response)
        {
            if (server == null || !files.TryGetValue("file", out byte[] project))
            {
                Send(response, 200, "@0@ unknown server or no file");
                return;
            }
            lock (server)
            {
                if (server.PasswordMd5 != null && !string.Equals(server.PasswordMd5, form["password"], StringComparison.OrdinalIgnoreCase))
                {
                    Send(response, 200, "@2@ wrong password");
                    return;
                }
                server.PasswordMd5 = form["password"];
                server.Project = project;
                server.ProjectName = form["project_name"] ?? "";
                server.ProjectHash = form["project_hash"] ?? "";
                ulong.TryParse(form["project_timestamp"], out server.ProjectTimestamp);
            }
            Console.WriteLine("Project " + server.ProjectName + " of " + server.Serial + " kept, " + project.Length + " bytes");
            Send(response, 200, "@1@");
        }

        private void VpnApi(string path, string method, byte[] body, HttpListenerResponse response)
        {
            if (path == "version")
            {
                Send(response, 200, new JObject { ["version"] = "1.0", ["protocol_version"] = ProtocolVersion, ["min_client_version"] = "1.0" });
                return;
            }
            if (path == "vpn/endpoint")
            {
                Send(response, 200, new JObject { ["server"] = address, ["port"] = EdgePort });
                return;
            }
            string[] parts = path.Split('/');
            Server server = parts.Length == 3 && parts[0] == "hubs" ? Find(Uri.UnescapeDataString(parts[1])) : null;
            if (server == null)
            {
                Send(response, 404, "unknown hub");
                return;
            }
            bool leased;
            lock (server)
                leased = server.LeaseEnd > DateTime.UtcNow;
            switch (parts[2])
            {
                case "lease" when method == "POST":
                    int minutes = (int?)JObject.Parse(Encoding.UTF8.GetString(body))["minutes"] ?? 0;
                    lock (server)
                        server.LeaseEnd = DateTime.UtcNow.AddMinutes(minutes);
                    Console.WriteLine(minutes > 0 ? "Lease of " + server.Serial + " for " + minutes + " minutes" : "Lease of " + server.Serial + " released");
                    Send(response, 200, new JObject { ["minutes"] = minutes });
                    break;
                case "status":
                    // The hub reports to the cloud through the edge: its address there is the edge's.
                    Send(response, 200, new JObject { ["edge_version"] = "1.0", ["edge_protocol_version"] = ProtocolVersion, ["is_bridge"] = false, ["lan_ip"] = address });
                    break;
                case "certificate":
                    Send(response, 200, Certificate(server), "application/x-x509-ca-cert");
                    break;
                case "server-ip":
                    // The hub joins the edge while it holds a lease.
                    Send(response, leased ? 200 : 404, leased ? address : "not joined");
                    break;
                default:
                    Send(response, 404, "not found");
                    break;
            }
        }

        /// <summary>The hub's client certificate, made once: self-signed for the serial, a year long.</summary>
        private static byte[] Certificate(Server server)
        {
            lock (server)
            {
                if (server.Certificate == null)
                {
                    RsaKeyPairGenerator keys = new RsaKeyPairGenerator();
                    keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
                    AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
                    X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
                    generator.SetSerialNumber(BigInteger.ValueOf(server.Id));
                    generator.SetIssuerDN(new X509Name("CN=" + server.Serial));
                    generator.SetSubjectDN(new X509Name("CN=" + server.Serial));
                    generator.SetNotBefore(DateTime.UtcNow);
                    generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
                    generator.SetPublicKey(pair.Public);
                    server.Certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private)).GetEncoded();
                }
                return server.Certificate;
            }
        }

        /// <summary>The fields of a multipart form; file parts go to files, by field name.</summary>
        private static NameValueCollection Multipart(byte[] body, string boundary, Dictionary<string, byte[]> files)
        {
            NameValueCollection form = new NameValueCollection();
            Encoding bytes = Encoding.GetEncoding("ISO-8859-1");
            foreach (string part in bytes.GetString(body).Split(new[] { "--" + boundary.Trim('"') }, StringSplitOptions.None))
            {
                int split = part.IndexOf("\r\n\r\n");
                if (split < 0)
                    continue;
                string headers = part.Substring(0, split);
                string value = part.Substring(split + 4);
                if (value.EndsWith("\r\n"))
                    value = value.Substring(0, value.Length - 2);
                string name = Attribute(headers, "name");
                if (name == null)
                    continue;
                if (Attribute(headers, "filename") != null)
                    files[name] = bytes.GetBytes(value);
                else
                    form[name] = Encoding.UTF8.GetString(bytes.GetBytes(value));
            }
            return form;
        }

        private static string Attribute(string headers, string name)
        {
            foreach (string item in headers.Split(';', '\r', '\n').Select(i => i.Trim()))
                if (item.StartsWith(name + "="))
                    return item.Substring(name.Length + 1).Trim('"');
            return null;
        }

        private static void Send(HttpListenerResponse response, int status, object body, string type = null)
        {
            byte[] data = body as byte[] ?? Encoding.UTF8.GetBytes(body is JObject json ? json.ToString(Newtonsoft.Json.Formatting.None) : (string)body);
            response.StatusCode = status;
            response.ContentType = type ?? (body is JObject ? "application/json" : "text/plain; charset=utf-8");
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
        }

        public void Dispose()
        {
            listener.Close();
            edge.Stop();
            lock (edgeClients)
                edgeClients.ForEach(c => c.Close());
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : 8791;
            using (Cloud cloud = new Cloud(address, port, args.Skip(2)))
            {
                cloud.Start();
                Console.WriteLine("Cloud stand-in on " + cloud.Url + " (VPN edge on port " + cloud.EdgePort + "), servers: " + string.Join(", ", args.Skip(2)) + "; Ctrl+C stops it");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
