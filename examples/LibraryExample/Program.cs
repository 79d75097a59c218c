/*
 * Runs one of two modes chosen by the first argument. "logic" loads a scheme file, forces named
 * input blocks, ticks the scheme's engine for eleven seconds and prints every output block; "hub"
 * stores a lamp channel in a local status database, reads it back, connects an MQTT client and
 * sends a device command through a Zigbee actor service. Value converts command-line text into
 * numbers where it can, for both modes. Exit code 0 means success, 1 a failure inside a mode and 2
 * a usage error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LogicCalculator;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using MQTTnet;
using MQTTnet.Client;
using Zenbeto.Common.Services;
using Zenbeto.Core.Configuration;
using Zenbeto.Core.Json;
using Zenbeto.Core.Services;
using Zenbeto.HappyHome20.ObjModel;

namespace LibraryExample
{
    /// <summary>
    /// Does the caller's part of two libraries that LordaLix itself doesn't call: the gateway's run of a
    /// logic scheme saved for the server, and a hub's command to a mini-gateway over the broker.
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "logic")
                return Logic(args[1], args.Skip(2));
            if (args.Length >= 2 && args[0] == "hub")
                return await Hub(new Uri(args[1]), args.Length > 2 ? args[2] : "aa-bb-cc", args.Length > 3 ? args[3] : "On", args.Skip(4).Select(Value).ToArray());
            Console.Error.WriteLine("usage: LibraryExample logic <scheme.xml_s> [input=value ...]");
            Console.Error.WriteLine("       LibraryExample hub <broker uri> [hub id] [command [value ...]]");
            return 2;
        }

        private static object Value(string text)
        {
            // The invariant culture keeps "0.5" a number on any locale; "0,5" and "on" fail to
            // parse and stay strings.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : (object)text;
        }

        /// <summary>
        /// Loads the scheme, sets each input block named by its label or GUID, runs ten seconds of the
        /// scheme's time and prints the value each output block holds and each telegram it sends.
        /// </summary>
        private static int Logic(string path, IEnumerable<string> inputs)
        {
            // The delegates are static, so they are set before the network exists, and telegrams
            // or commands raised during the ticks print to the console.
            LogicNetwork.sendKNXTelegram = (group, value, type, read) => Console.WriteLine($"telegram {group} = {value} ({type})");
            LogicNetwork.sendKNXTelegramEx = (group, value, type, read) => Console.WriteLine($"telegram {group} = {value} ({type})");
            LogicNetwork.commandPerformer = command => Console.WriteLine("command " + string.Join(" ", command));
            var network = new LogicNetwork();
            network.LoadSchemeXml(path, true);
            DateTime start = DateTime.Now;
            // Prepare and every Tick count from the same start time.
            network.engine.Prepare(start);
            foreach (string input in inputs)
            {
                // The split count of 2 keeps later '=' in the value: "a=b=c" sets input "a" to
                // "b=c".
                string[] pair = input.Split(new[] { '=' }, 2);
                GenericNode node = network.NodeCollection.Values.OfType<GenericInputNode>().FirstOrDefault(n => n.label == pair[0] || n.GUID == pair[0]);
                // An argument without '=' gives a one-element pair and is refused here, like an
                // unknown block.
                if (node == null || pair.Length < 2)
                {
                    Console.Error.WriteLine($"no input block '{pair[0]}' to set");
                    return 1;
                }
                OutputConnector output = node.outputConnectors[0];
                // Logic connectors take a bool: "1" or "true" in any case give true, and anything
                // else gives false; other connectors get the number or text from Value.
                output.forceDataFromSym(output is LogicOutputConnector ? pair[1] == "1" || pair[1].ToLowerInvariant() == "true" : Value(pair[1]));
            }
            // Seconds 0 through 10 inclusive give eleven ticks.
            for (int second = 0; second <= 10; second++)
                network.engine.Tick(start.AddSeconds(second));
            foreach (GenericOutputNode node in network.NodeCollection.Values.OfType<GenericOutputNode>())
                Console.WriteLine($"{node.label ?? node.GUID} = {node.inputConnectors[0].data ?? "(no value)"}");
            return 0;
        }

        /// <summary>
        /// Keeps a lamp's channel in the local status store (a file in the current folder) and reads it back, then sends it the command
        /// through the broker to the hub's mini-gateway.
        /// </summary>
        private static async Task<int> Hub(Uri broker, string hub, string command, object[] values)
        {
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
                { ["databaseName"] = "LibraryExample-status.db" }).Build();
            using var store = new StatusLiteDBService(configuration, NullLogger<StatusLiteDBService>.Instance, new SerializerOptions());
            await store.Set(new ChannelInfo(hub, true, "lamp")
            {
                ActuationModes = new List<ActuationModes> { ActuationModes.Lamp },
                Endpoint = 1,
                MacAddress = "0011223344556677"
            });
            // Reads back by the partition key derived from the hub id and the row key "lamp".
            ChannelInfo lamp = await store.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(hub), "lamp");
            Console.WriteLine($"kept {lamp.PartitionKey}/{lamp.RowKey}: device {lamp.MacAddress}, endpoint {lamp.Endpoint}, {string.Join(",", lamp.ActuationModes)}");

            var client = new MqttFactory().CreateMqttClient();
            try
            {
                // A URI without a port reports -1, so null leaves the port to the builder's
                // default.
                await client.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer(broker.Host, broker.Port > 0 ? broker.Port : null).Build());
            }
            catch (Exception e)
            {
                // A failed connect is only printed; the payload is still shown and the send
                // attempted, which reports its own failure below.
                Console.WriteLine($"broker {broker}: {e.Message}");
            }
            var actor = new ZigbeeVirtualActorService(new MosquitoAsyncService(NullLogger<MosquitoAsyncService>.Instance, new MosquitoSenderService(client)));
            // A null payload prints as empty brackets.
            Console.WriteLine($"{string.Join(" ", new object[] { command }.Concat(values))}: Zigbee payload [{BitConverter.ToString(actor.DeviceCommand(lamp, command, values).payload ?? new byte[0])}]");
            try
            {
                await actor.SendDeviceCommand(null, hub, lamp, command, values);
                Console.WriteLine($"sent to the mini-gateway of hub {hub} through {broker}");
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine($"not sent: {e.GetType().Name}: {e.Message}");
                return 1;
            }
        }
    }
}
