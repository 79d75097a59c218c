// Stand-in for the controller's Zigbee service (its broker link and the coordinator behind it, a
// device that can't be had here): answers the action.cgi?cmd=zigbee-... calls of the Zigbee
// configuration dialog. It lists this machine's serial ports as dongles, discovers a network
// coordinator by trying its TCP port 6638 on the stand-in's address, keeps the onboarding
// configuration it is sent, opens and closes the permit-join window, lets one waiting device join
// while it is open, and logs each of these as an event that zigbee-logEvents hands out once.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SmartHomeServerStandIn
{
    public class ZigbeeService
    {
        public const int CoordinatorPort = 6638;
        private readonly string address;
        private bool connected;
        private bool permitOpen;
        private readonly List<object> events = new List<object>();
        private readonly List<JObject> devices = new List<JObject>();
        /// <summary>The device that joins when the network opens: IEEE address, model and what it reports.</summary>
        private readonly JObject waiting = JObject.FromObject(new
        {
            ieee_address = "0x00124b0012345678", friendly_name = "0x00124b0012345678", type = "EndDevice",
            model_id = "TH01", manufacturer = "Generic", interview_completed = true, supported = true,
            definition = new
            {
                model = "TH01", vendor = "Generic", description = "Temperature and humidity sensor",
                exposes = new object[] { new { property = "temperature" }, new { property = "humidity" }, new { property = "battery" } }
            }
        });
        /// <summary>The configuration of the last onboarding, or null before any.</summary>
        public JObject Onboarded { get; private set; }

        public ZigbeeService(string address)
        {
            this.address = address;
        }

        private void Log(string type, string message)
        {
            events.Add(new { Timestamp = DateTime.Now, Type = type, Message = message });
        }

        public string Answer(NameValueCollection query, string body)
        {
            switch ((query["cmd"] ?? "").Replace("zigbee-", ""))
            {
                case "checkConnection":
                    return connected ? "1|True" : "2|not connected to the broker";
                case "connect":
                    connected = true;
                    return "1|True";
                case "getAvailableDongles":
                    return "1|" + JsonConvert.SerializeObject(System.IO.Ports.SerialPort.GetPortNames().Select(p => new { Port = p, Description = "" }));
                case "discoverNetwork":
                    var nodes = new List<object>();
                    try
                    {
                        using (var client = new TcpClient())
                            if (client.ConnectAsync(address, CoordinatorPort).Wait(1500) && client.Connected)
                                nodes.Add(new { url = "tcp://" + address, ip = address, port = CoordinatorPort, adapter = "ember" });
                    }
                    catch (AggregateException) { }
                    return "1|" + JsonConvert.SerializeObject(nodes);
                case "onboard":
                    var config = JObject.Parse(body)["config"] as JObject;
                    string type = (string)config?["type"];
                    if (type == "serial" ? string.IsNullOrEmpty((string)config["port"]) : type != "network" || string.IsNullOrEmpty((string)config["url"]))
                        return "2|no adapter given";
                    Onboarded = config;
                    devices.Clear();
                    Log("onboarded", type + " adapter " + (string)config["adapter"]);
                    return "1|True";
                case "checkOnboarded":
                    return "1|" + JsonConvert.SerializeObject(new { IsOnboarded = Onboarded != null, Reason = Onboarded == null ? "config" : (string)Onboarded["type"] });
                case "setPermitJoin":
                    if (Onboarded == null)
                        return "2|not onboarded";
                    permitOpen = query["open"] == "true";
                    Log("permit_join_result", permitOpen ? "Network opened for " + query["duration"] + " s" : "Network closed");
                    if (permitOpen && !devices.Any(d => (string)d["ieee_address"] == (string)waiting["ieee_address"]))
                    {
                        devices.Add((JObject)waiting.DeepClone());
                        Log("device_joined", (string)waiting["ieee_address"]);
                    }
                    return "1|True";
                case "getDevices":
                    return "1|" + new JArray(devices);
                case "logEvents":
                    string log = JsonConvert.SerializeObject(events);
                    events.Clear();
                    return "1|" + log;
                default:
                    return "2|" + query["cmd"] + " is not available on this server";
            }
        }
    }
}
