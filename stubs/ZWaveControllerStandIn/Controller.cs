// Stand-in for the gateway's Z-Wave controller and its radio network, a device that can't be had here:
// on the address and port given it answers login.html and the action API (action.cgi?cmd=zwave-...)
// with "1|" and the reply, "2|" and the error, or "0|" until a login with the service password.
// It keeps the devices of a JSON file, each as zwave-getNodes lists it (id, manufacturer, product,
// instances, parameters with their "value", associations with their "nodes" and "nodes_multi",
// "connected": false for one that does not answer, "included": false for one not yet in the network),
// and the values, parameters and associations it is sent. Typing a device's id on the console presses
// that device's button: while inclusion (or exclusion) is on, the device joins (or leaves) the network.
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
using Newtonsoft.Json.Linq;

namespace ZWaveControllerStandIn
{
    public class Controller : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string passwordHash;
        private readonly HashSet<string> sessions = new HashSet<string>();
        public readonly List<JObject> Devices = new List<JObject>();
        public int Logins;
        public readonly string Address;
        /// <summary>"add" or "remove" while inclusion or exclusion is on.</summary>
        private string mode;
        /// <summary>The outcome of the last button press, handed out once by the next query.</summary>
        private string outcome;

        /// <summary>Port 0 takes a free port.</summary>
        public Controller(string address, int port, string password)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Parse(address), 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = address + ":" + port;
            passwordHash = Md5(password ?? "");
        }

        public void Start()
        {
            listener.Prefixes.Add("http://" + Address + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string answer = "0|";
                if (context.Request.Url.AbsolutePath.EndsWith("login.html"))
                {
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    if (body.Split('&').Contains("hash2=" + passwordHash))
                    {
                        string session = Guid.NewGuid().ToString("N");
                        lock (sessions) { sessions.Add(session); Logins++; }
                        context.Response.SetCookie(new Cookie("session", session, "/"));
                        answer = "1|ok";
                    }
                }
                else if (context.Request.Url.AbsolutePath.EndsWith("action.cgi"))
                {
                    Cookie session = context.Request.Cookies["session"];
                    bool loggedIn;
                    lock (sessions) loggedIn = session != null && sessions.Contains(session.Value);
                    if (loggedIn)
                        lock (Devices)
                            try { answer = Answer(context.Request.QueryString); }
                            catch (Exception e) { answer = "2|" + e.Message; }
                    Console.WriteLine(context.Request.Url.Query + " -> " + answer);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private JObject Device(int id) { return Devices.FirstOrDefault(d => (int?)d["id"] == id); }

        private static bool Included(JObject device) { return device != null && (bool?)device["included"] != false; }

        private static bool Answers(JObject device) { return (bool?)device["connected"] != false; }

        private IEnumerable<JObject> Network() { return Devices.Where(Included); }

        private static JObject Item(JObject device, string list, string key, int value)
        {
            return (device[list] as JArray ?? new JArray()).OfType<JObject>().FirstOrDefault(j => (int?)j[key] == value);
        }

        /// <summary>Answers one call of the action API.</summary>
        public string Answer(NameValueCollection query)
        {
            string cmd = (query["cmd"] ?? "").Replace("zwave-", "");
            int.TryParse(query["node"], out int id);
            int.TryParse(query["group"], out int group);
            int.TryParse(query["param"], out int number);
            JObject node = Device(id);
            if (query["node"] != null && cmd != "getRoutingTable" && !Included(node))
                return "2|node " + id + " is not in the network";
            switch (cmd)
            {
                case "getNodes":
                    return "1|" + Newtonsoft.Json.JsonConvert.SerializeObject(new JArray(Network()));
                case "startAddNode":
                case "startRemoveNode":
                    mode = cmd == "startAddNode" ? "add" : "remove";
                    outcome = null;
                    return "1|";
                case "stopAddNode":
                case "stopRemoveNode":
                    mode = null;
                    return "1|";
                case "queryAddNode":
                case "queryRemoveNode":
                    string answer = outcome ?? (mode == (cmd == "queryAddNode" ? "add" : "remove") ? "1" : "0");
                    outcome = null;
                    return "1|" + answer;
                case "sendCommandClassSet":
                    string instance = query["cc"] + "." + query["ep"];
                    if (!(node["instances"] as JArray ?? new JArray()).OfType<JObject>().Any(j => j["cc"] + "." + j["ep"] == instance))
                        return "2|node " + id + " has no command class " + query["cc"] + " on endpoint " + query["ep"];
                    if (!Answers(node)) return "2|node " + id + " does not answer";
                    if (!(node["values"] is JObject values)) node["values"] = values = new JObject();
                    values[instance] = query["value"];
                    return "1|";
                case "readNetwork":
                case "heal":
                case "softReset":
                    return "1|";
                case "factoryReset":
                    foreach (JObject device in Devices) device["included"] = false;
                    mode = null;
                    return "1|";
                case "rediscoverNode":
                case "pingNode":
                case "neighborsUpdate":
                    if (!Answers(node)) return "2|node " + id + " does not answer";
                    return "1|Node " + id + " answered";
                case "removeFailedNode":
                    if (Answers(node)) return "2|node " + id + " is not failed";
                    Leave(node);
                    return "1|Node " + id + " removed";
                case "getRoutingTable":
                    return "1|" + string.Join("&", Network().Where(d => id == 0 || d == node).Select(d => d["id"] + "*" + string.Join(",",
                        (d["neighbors"] as JArray)?.Select(n => (int)n) ?? Network().Where(o => o != d && Answers(o)).Select(o => (int)o["id"]))));
                case "getParameter":
                    JToken value = Item(node, "parameters", "number", number)?["value"];
                    return value == null ? "2|node " + id + " did not report parameter " + number : "1|" + value;
                case "setParameter":
                    int.TryParse(query["size"], out int size);
                    long.TryParse(query["value"], out long v);
                    if (size < 1 || size > 4 || v < -(1L << (8 * size - 1)) || v >= 1L << (8 * size))
                        return "2|value " + query["value"] + " does not fit in " + size + " bytes";
                    if (!Answers(node)) return "2|node " + id + " does not answer";
                    JObject parameter = Item(node, "parameters", "number", number);
                    if (parameter == null)
                    {
                        if (!(node["parameters"] is JArray parameters)) node["parameters"] = parameters = new JArray();
                        parameters.Add(parameter = new JObject { ["number"] = number });
                    }
                    parameter["value"] = v;
                    return "1|";
                case "getAssociations":
                case "setAssociations":
                case "clearAssociations":
                    JObject association = Item(node, "associations", "id", group);
                    if (association == null) return "2|node " + id + " has no association group " + group;
                    if (cmd != "getAssociations")
                    {
                        association["nodes"] = new JArray(Ids(cmd == "setAssociations" ? query["nodes"] : ""));
                        association["nodes_multi"] = new JArray(Ids(cmd == "setAssociations" ? query["nodes_multi"] : ""));
                    }
                    return "1|" + string.Join(",", association["nodes"] ?? new JArray()) + "|" + string.Join(",", association["nodes_multi"] ?? new JArray());
                default:
                    return "2|" + cmd + " is not available on this controller";
            }
        }

        private static int[] Ids(string text)
        {
            return (text ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }

        /// <summary>The device leaves the network, and the associations that named it.</summary>
        private void Leave(JObject device)
        {
            device["included"] = false;
            foreach (JObject association in Devices.SelectMany(d => (d["associations"] as JArray ?? new JArray()).OfType<JObject>()))
                foreach (string list in new[] { "nodes", "nodes_multi" })
                    if (association[list] is JArray ids)
                        association[list] = new JArray(ids.Where(n => (int)n != (int)device["id"]));
        }

        /// <summary>The device's button is pressed: it joins or leaves the network while inclusion or exclusion is on.</summary>
        public string PressButton(int id)
        {
            lock (Devices)
            {
                JObject device = Device(id);
                if (device == null) return "no device " + id;
                if (mode == "add" && !Included(device))
                    device["included"] = true;
                else if (mode == "remove" && Included(device))
                    Leave(device);
                else
                    return "device " + id + ": nothing happens (inclusion or exclusion is not on for it)";
                outcome = "3|" + id + "|0";
                string done = "device " + id + (mode == "add" ? " joined the network" : " left the network");
                mode = null;
                return done;
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>ZWaveControllerStandIn [address] [port] [devices.json] [password] (default 127.0.0.1 80, no devices, empty password).</summary>
        public static void Main(string[] args)
        {
            using (Controller controller = new Controller(args.Length > 0 ? args[0] : "127.0.0.1", args.Length > 1 ? int.Parse(args[1]) : 80, args.Length > 3 ? args[3] : ""))
            {
                if (args.Length > 2)
                    controller.Devices.AddRange(JArray.Parse(File.ReadAllText(args[2])).OfType<JObject>());
                controller.Start();
                Console.WriteLine("Z-Wave controller stand-in on http://" + controller.Address + "/, network: " +
                    string.Join(", ", controller.Network().Select(d => d["id"])) + "; type a device's id to press its button");
                string line;
                while ((line = Console.ReadLine()) != null)
                    if (int.TryParse(line.Trim(), out int id))
                        Console.WriteLine(controller.PressButton(id));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
