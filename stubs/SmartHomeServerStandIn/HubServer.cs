// Stand-in for the gateway (the controller), a device that can't be had here. Its HTTP listener, on
// the address given (port 5051, the controller's HTTP port), answers login.html and the
// action.cgi?cmd=gwsmarthome-... calls of the hub viewer with "1|" and the reply, keeping one hub
// (two devices, their channels and parameters, the smart-plate alarms), its permit-join window and
// the commands sent, and takes the project upload (POST /?hash=...&upload_from_config=1), keeping the
// zip in the folder it names. The hub travels as the configuration JSON of Zenbeto.Core.Json. The
// zigbee-... calls go to the Zigbee service stand-in (ZigbeeService.cs); the server manager's search
// is answered by Discovery.cs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenbeto.Core.Json;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;

namespace SmartHomeServerStandIn
{
    public class HubServer : IDisposable
    {
        public const string HubId = "00158d0000000001";
        public const int Port = 5051;
        private readonly HttpListener listener = new HttpListener();
        private readonly GWHub hub;
        /// <summary>The devices that answer while the permit-join window is open: IEEE and model.</summary>
        private readonly Dictionary<string, string> joining = new Dictionary<string, string> { ["00124b0000aabbcc"] = "smartPlate" };
        private bool permitOpen;
        /// <summary>The parameters of each channel, by channel id.</summary>
        private readonly Dictionary<string, JObject> parameters = new Dictionary<string, JObject>();
        /// <summary>Every command sent: channel, command and value.</summary>
        public readonly List<string> CommandsSent = new List<string>();
        /// <summary>Every gwsmarthome-... call, by its name without the prefix.</summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>The controller's Zigbee service, behind the zigbee-... calls.</summary>
        public readonly ZigbeeService Zigbee;
        /// <summary>The smart-plate alarms, all off until set.</summary>
        private readonly Dictionary<SmartplateAlarmsEnum, AlarmSettings> alarms = Enum.GetValues(typeof(SmartplateAlarmsEnum)).Cast<SmartplateAlarmsEnum>()
            .Where(a => a != SmartplateAlarmsEnum.EMPTY_TYPE).ToDictionary(a => a, a => new AlarmSettings(a));

        /// <summary>A project upload: its query (hash, hash2, upload_from_config) and the file its zip is kept in.</summary>
        public class Upload
        {
            public NameValueCollection Query;
            public string File;
        }

        /// <summary>Every project upload received, each one's zip in a folder of its own under <see cref="UploadFolder"/>.</summary>
        public readonly List<Upload> Uploads = new List<Upload>();
        public readonly string UploadFolder = Path.Combine(Path.GetTempPath(), "SmartHomeServerStandIn");

        public HubServer(string address)
        {
            hub = new GWHub
            {
                InstallationName = "Home", LastModified = DateTime.Today, Devices = new List<HADevice>(), Channels = new List<FunctionChannel>(),
                Scenes = new List<Scene>(), SceneSequences = new List<SceneSequence>(), GreenPowerDevices = new List<GreenPowerDevice>()
            };
            AddDevice("0011223344556677", "Kitchen light");
            AddDevice("0011223344556688", "Hall light");
            listener.Prefixes.Add("http://" + address + ":" + Port + "/");
            Zigbee = new ZigbeeService(address);
        }

        private void AddDevice(string ieee, string name)
        {
            var device = new ZigbeeHADevice { ModelName = "smartPlate", Address = new ZigbeeAddress { IEEE = ieee, Short = (ushort)hub.Devices.Count }, Channels = new List<Ref<FunctionChannel>>() };
            hub.Devices.Add(device);
            var channel = new DimmerZigbeeActuatorChannel
            {
                Id = "Z_" + ieee + "_Dimmer_1", Description = name, Endpoint = 1, ImplementedFunction = Functions.TOGGLE,
                ActuationModes = new List<ActuationModes> { ActuationModes.DimmingUpDown }, ContainingDevice = HADevice.CreateRef(hub, device)
            };
            hub.Channels.Add(channel);
            device.Channels.Add(FunctionChannel.CreateRef(hub, channel));
            parameters[channel.Id] = JObject.FromObject(new Dictionary<string, object>
            {
                ["OnLevel"] = new { ParameterElement = new { id = "OnLevel", name = "Level when switched on", type = "UINT8/0x20", minValue = 1, maxValue = 254, step = 1 }, ActualValue = 254 },
                ["StartUpOnOff"] = new { ParameterElement = new { id = "StartUpOnOff", name = "State at power on", type = "ENUM8/0x30", values = new Dictionary<string, string> { ["0"] = "Off", ["1"] = "On", ["255"] = "Previous" } }, ActualValue = 255 }
            });
        }

        public string HubJson() => System.Text.Json.JsonSerializer.Serialize(hub, new SerializerOptions().ReadSaveOptionsForConfiguration());

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                string answer = "";
                if (context.Request.Url.AbsolutePath.EndsWith("login.html"))
                    answer = "1|ok";
                else if (context.Request.Url.AbsolutePath.EndsWith("action.cgi"))
                    lock (hub)
                        answer = Answer(context.Request.QueryString, Encoding.UTF8.GetString(body.ToArray()));
                else if (context.Request.HttpMethod == "POST" && context.Request.QueryString["upload_from_config"] == "1")
                    answer = Keep(context.Request, body.ToArray());
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Keeps the zip of a project upload, a multipart form with one file, under the file's name in a folder of its
        /// own under <see cref="UploadFolder"/>.
        /// </summary>
        private string Keep(HttpListenerRequest request, byte[] body)
        {
            byte[] boundary = Encoding.ASCII.GetBytes("\r\n--" + request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9));
            int start = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), 0) + 4;
            var name = Regex.Match(Encoding.UTF8.GetString(body, 0, start), "filename=\"([^\"]+)\"");
            // Each upload is kept in a folder of its own: an earlier upload's zip may still be open in its reader (until
            // that is collected), and writing over that file would fail and end the listener's thread.
            var upload = new Upload { Query = request.QueryString, File = Path.Combine(UploadFolder, Guid.NewGuid().ToString("N"), Path.GetFileName(name.Success ? name.Groups[1].Value : "upload.zip")) };
            Directory.CreateDirectory(Path.GetDirectoryName(upload.File));
            using (var file = File.Create(upload.File))
                file.Write(body, start, IndexOf(body, boundary, start) - start);
            lock (Uploads)
                Uploads.Add(upload);
            Console.WriteLine("Project upload kept in " + upload.File);
            return "1|";
        }

        private static int IndexOf(byte[] data, byte[] part, int from)
        {
            for (int i = from; i + part.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < part.Length && data[i + j] == part[j]) j++;
                if (j == part.Length) return i;
            }
            return data.Length;
        }

        /// <summary>Answers one call, as "1|" and the reply (a failure is "2|" and its text).</summary>
        public string Answer(NameValueCollection query, string body)
        {
            if ((query["cmd"] ?? "").StartsWith("zigbee-"))
                return Zigbee.Answer(query, body);
            string cmd = (query["cmd"] ?? "").Replace("gwsmarthome-", "");
            string channel = query["channelId"];
            Calls.Add(cmd);
            switch (cmd)
            {
                case "checkStatus":
                    return "1|" + JsonConvert.SerializeObject(new { DriverRunning = true, Ping = true, ShowInitMessage = false, LoadedHubs = new[] { HubId }, WarmupState = 2 });
                case "getPlants":
                    return "1|" + JsonConvert.SerializeObject(new[] { HubId });
                case "createConfiguration":
                case "readLocalConfiguration":
                case "resetConfiguration":
                    return "1|" + HubJson();
                case "initConfiguration":
                case "writeConfiguration":
                    return "1|";
                case "getInfo":
                    return "1|Smart-home server stand-in 1.0";
                case "getTranslations":
                    return "1|{}";
                case "getNetwork":
                case "getOnOffChannels":
                    return "1|" + JsonConvert.SerializeObject(hub.Channels.Select(c => c.Id));
                case "getBatterylessChannels":
                    return "1|" + JsonConvert.SerializeObject(hub.Channels.Select(c => new { c.Id, c.Description }));
                case "getSmartplateAlarmsStatus":
                    return "1|" + JsonConvert.SerializeObject(alarms);
                case "getParameters":
                    return parameters.TryGetValue(channel ?? "", out JObject p) ? "1|" + p : "2|unknown channel " + channel;
                case "setParameters":
                    foreach (JProperty value in JObject.Parse((string)JObject.Parse(body)["moduleParameters"] ?? "{}").Properties())
                        if (parameters[channel][value.Name] != null)
                            parameters[channel][value.Name]["ActualValue"] = value.Value;
                    return "1|True";
                case "getCommands":
                    return "1|" + JsonConvert.SerializeObject(new[] { new { Command = "On", Control = "Toggle" }, new { Command = "Off", Control = "Toggle" }, new { Command = "Level", Control = "Slider" } });
                case "sendCommand":
                    CommandsSent.Add(channel + " " + query["commandId"] + " " + query["value"]);
                    return "1|True";
                case "openPermit":
                    permitOpen = true;
                    return "1|True";
                case "closePermit":
                    permitOpen = false;
                    return "1|True";
                case "logPermit":
                    return "1|" + permitOpen;
                case "fetchAnnouncedDevices":
                    return "1|" + JsonConvert.SerializeObject(permitOpen ? joining.Keys.ToList() : new List<string>());
                case "getAnnouncedDevices":
                    return "1|" + JsonConvert.SerializeObject(joining.Select(d => new { ieee = d.Key, modelName = d.Value }));
                case "cleanAnnouncedDevices":
                case "releaseAnnouncedDevice":
                    return "1|True";
                case "addDevices":
                    foreach (string ieee in JsonConvert.DeserializeObject<List<string>>((string)JObject.Parse(body)["ieeeList"] ?? "[]"))
                        if (joining.Remove(ieee))
                            AddDevice(ieee, "Device " + ieee.Substring(12));
                    return "1|" + HubJson();
                case "getConfiguredDrivers":
                case "getUnconfiguredDrivers":
                case "getAllBinds":
                case "getBatterylessList":
                case "getSiblingsCandidate":
                    return "1|[]";
                case "getAvailableAnalogValues":
                    return "1|{}";
                default:
                    return "2|" + cmd + " is not available on this server";
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public static class Program
    {
        /// <summary>
        /// SmartHomeServerStandIn [address] [serial]: serves until Enter is pressed (default 127.0.0.1), with a
        /// network coordinator listening on its port for the Zigbee discovery; given a serial, it also answers
        /// the server manager's search (UDP port 68, a privileged port).
        /// </summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            string serial = args.Length > 1 ? args[1] : null;
            var coordinator = new TcpListener(IPAddress.Parse(address), ZigbeeService.CoordinatorPort);
            using (var server = new HubServer(address))
            using (serial != null ? new Discovery(address, serial) : null)
            {
                server.Start();
                coordinator.Start();
                Console.WriteLine("Gateway stand-in on http://" + address + ":" + HubServer.Port + "/, hub " + HubServer.HubId +
                    ", coordinator on port " + ZigbeeService.CoordinatorPort + (serial != null ? ", search answered as " + serial + " on UDP " + Discovery.SearchPort : ""));
                Console.ReadLine();
                coordinator.Stop();
            }
        }
    }
}
