// Stand-in for a light bridge, a device that can't be had here: on the address and port given it
// answers SSDP searches and the REST calls the Hue dialogs make (/api registration, config with its
// whitelist (its public part to an unknown user), lights and groups with their state), keeping two
// lights and one group in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace HueBridgeStandIn
{
    public class Bridge : IDisposable
    {
        public const string SerialNumber = "001788aabbcc";
        private readonly HttpListener listener = new HttpListener();
        private readonly string address;
        private readonly int port;
        private UdpClient ssdp;
        private readonly JObject lights = new JObject();
        private readonly JObject groups = new JObject();
        public readonly List<string> Whitelist = new List<string>();
        /// <summary>Registration needs the link button pressed, as on the device; true by default here.</summary>
        public bool LinkButtonPressed = true;

        public Bridge(string address, int port)
        {
            this.address = address;
            this.port = port;
            for (int i = 1; i <= 2; i++)
                lights[i.ToString()] = new JObject { ["name"] = "Light " + i, ["type"] = "Extended color light", ["modelid"] = "LCT015",
                    ["swversion"] = "1.0", ["uniqueid"] = "00:17:88:01:00:00:00:0" + i + "-0b",
                    ["state"] = new JObject { ["on"] = false, ["bri"] = 254, ["hue"] = 0, ["sat"] = 0, ["effect"] = "none", ["alert"] = "none", ["reachable"] = true } };
            groups["1"] = new JObject { ["name"] = "Group 1", ["type"] = "LightGroup", ["lights"] = new JArray("1", "2"),
                ["action"] = new JObject { ["on"] = false, ["bri"] = 254, ["hue"] = 0, ["sat"] = 0, ["effect"] = "none", ["alert"] = "none" } };
        }

        public void Start(bool answerSearches)
        {
            listener.Prefixes.Add("http://" + address + ":" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            if (answerSearches)
            {
                ssdp = new UdpClient();
                ssdp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                ssdp.Client.Bind(new IPEndPoint(IPAddress.Any, 1900));
                ssdp.JoinMulticastGroup(IPAddress.Parse("239.255.255.250"));
                new Thread(AnswerSearches) { IsBackground = true }.Start();
            }
        }

        private void AnswerSearches()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    string request = Encoding.UTF8.GetString(ssdp.Receive(ref from));
                    if (!request.StartsWith("M-SEARCH"))
                        continue;
                    string reply = "HTTP/1.1 200 OK\r\nCACHE-CONTROL: max-age=100\r\nLOCATION: http://" + address + ":" + port + "/description.xml\r\n" +
                        "ST: upnp:rootdevice\r\nUSN: uuid:2f402f80-da50-11e1-9b23-" + SerialNumber + "::upnp:rootdevice\r\n\r\n";
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    using (UdpClient sender = new UdpClient())
                        sender.Send(bytes, bytes.Length, from);
                }
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string answer;
                lock (lights)
                    answer = Answer(context.Request.HttpMethod, context.Request.Url.AbsolutePath.Trim('/').Split('/'), body);
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = context.Request.Url.AbsolutePath.EndsWith(".xml") ? "text/xml" : "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static string Error(int type, string address, string description)
        {
            return new JArray(new JObject { ["error"] = new JObject { ["type"] = type, ["address"] = address, ["description"] = description } }).ToString();
        }

        private static string Success(JObject values)
        {
            return new JArray(values.Properties().Select(p => new JObject { ["success"] = new JObject { [p.Name] = p.Value } })).ToString();
        }

        /// <summary>Answers one call: path is /api/{user}/{resource}/{id}/{state|action}.</summary>
        public string Answer(string method, string[] path, string body)
        {
            if (path[0] == "description.xml")
                return "<?xml version=\"1.0\"?><root xmlns=\"urn:schemas-upnp-org:device-1-0\"><device><friendlyName>Bridge (" + address + ")</friendlyName>" +
                    "<manufacturer>Signify</manufacturer><modelName>Philips hue bridge 2015</modelName><serialNumber>" + SerialNumber + "</serialNumber></device></root>";
            if (path[0] != "api")
                return Error(4, "/" + string.Join("/", path), "method not available");
            // The request body is ignored here, so any body or none registers a user; the Hue
            // bridge itself answers an error unless the body names a devicetype.
            if (path.Length == 1 && method == "POST")
            {
                if (!LinkButtonPressed)
                    return Error(101, "", "link button not pressed");
                string user = Guid.NewGuid().ToString("N");
                Whitelist.Add(user);
                return Success(new JObject { ["username"] = user });
            }
            // The config answers any user: its public part (no whitelist) to one the bridge doesn't know.
            if (path.Length == 3 && path[2] == "config" && !Whitelist.Contains(path[1]))
                return new JObject { ["name"] = "Bridge", ["mac"] = "00:17:88:aa:bb:cc" }.ToString();
            if (path.Length < 2 || !Whitelist.Contains(path[1]))
                return Error(1, "/", "unauthorized user");
            if (path.Length == 3 && path[2] == "config")
                return new JObject { ["name"] = "Bridge", ["dhcp"] = true, ["ipaddress"] = address,
                    ["whitelist"] = new JObject(Whitelist.Select(u => new JProperty(u, new JObject { ["name"] = "configurator" }))) }.ToString();
            if (path.Length == 5 && path[2] == "config" && path[3] == "whitelist" && method == "DELETE")
            {
                Whitelist.Remove(path[4]);
                return Success(new JObject { ["/config/whitelist/" + path[4]] = "deleted" });
            }
            JObject table = path.Length > 2 && path[2] == "lights" ? lights : path.Length > 2 && path[2] == "groups" ? groups : null;
            if (table == null)
                return Error(3, "/" + string.Join("/", path.Skip(2)), "resource not available");
            if (path.Length == 3 && method == "GET")
                return table.ToString();
            // A POST to lights on the Hue bridge starts a search for new lights, while this stub
            // adds an entry with an action, as it does for groups.
            if (path.Length == 3 && method == "POST")
            {
                string id = (table.Properties().Select(p => int.Parse(p.Name)).DefaultIfEmpty(0).Max() + 1).ToString();
                JObject created = JObject.Parse(body);
                created["action"] = new JObject { ["on"] = false, ["bri"] = 254, ["hue"] = 0, ["sat"] = 0, ["effect"] = "none", ["alert"] = "none" };
                table[id] = created;
                return Success(new JObject { ["id"] = id });
            }
            // Group 0 stands for every light.
            if (path.Length == 5 && table == groups && path[3] == "0" && method == "PUT")
            {
                foreach (JProperty light in lights.Properties())
                    ((JObject)light.Value["state"]).Merge(JObject.Parse(body));
                return Success(JObject.Parse(body));
            }
            // Group 0 exists only for a PUT here, so a GET of groups/0 answers "resource not
            // available", while the Hue bridge returns its all-lights group.
            JObject item = path.Length > 3 ? table[path[3]] as JObject : null;
            if (item == null)
                return Error(3, "/" + string.Join("/", path.Skip(2)), "resource not available");
            if (path.Length == 4 && method == "GET")
                return item.ToString();
            if (path.Length == 4 && method == "DELETE")
            {
                table.Remove(path[3]);
                return Success(new JObject { ["/" + path[2] + "/" + path[3]] = "deleted" });
            }
            if (method == "PUT")
            {
                JObject changes = JObject.Parse(body);
                JObject target = path.Length == 5 ? (JObject)item[path[4]] : item;
                target.Merge(changes);
                // A group's action is applied to each of its lights.
                if (table == groups && path.Length == 5)
                    foreach (string id in item["lights"].Select(l => (string)l))
                        ((JObject)lights[id]?["state"])?.Merge(changes);
                // Success entries carry the bare attribute names here, such as "on", where the Hue
                // bridge gives the full address, such as "/lights/1/state/on".
                return Success(changes);
            }
            return Error(4, "/" + string.Join("/", path.Skip(2)), "method not available");
        }

        public void Dispose()
        {
            ssdp?.Close();
            listener.Close();
        }
    }

    public static class Program
    {
        /// <summary>HueBridgeStandIn [address] [port]: serves until Enter is pressed (defaults 127.0.0.1 80).</summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : 80;
            using (Bridge bridge = new Bridge(address, port))
            {
                bridge.Start(true);
                Console.WriteLine("Light bridge stand-in on http://" + address + ":" + port + "/");
                Console.ReadLine();
            }
        }
    }
}
