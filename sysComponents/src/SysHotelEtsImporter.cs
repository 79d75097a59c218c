/*
 * Reads KNX group addresses out of the loaded ETS tree and hands them to the lights, shutters and
 * thermostats of the hotel manager's rooms. GetImportedRooms walks the main tree, plus the
 * secondary interfaces when enabled, through VisitAllNodes. Each three-part leaf becomes a room,
 * object and command entry in nested ordered dictionaries keyed by name. ImportRooms then matches
 * rooms and devices by exact name and passes each mapped command, with its address rebuilt as
 * "main/middle/sub", to ReflectionHelper. Addresses travel as packed integers with main in bits 11
 * and up, middle in bits 8-10 and sub in bits 0-7.
 */
using commComponents;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace sysComponents
{
    public static class SysHotelEtsImporter
    {
        /// <summary>
        /// Rooms, and devices inside a room, that have no entry with the same name in the ETS data
        /// are left untouched.
        /// </summary>
        public static void ImportRooms(SysHotelManager hotelManager)
        {
            // Empty when ETS is not loaded, in which case no room matches and the loop does
            // nothing.
            var etsRooms = GetImportedRooms();
            var json = JsonConvert.SerializeObject(etsRooms, Formatting.Indented);

            //NOTA: Alcuni elementi possono avere più funzioni ad uno stesso indirizzo (in particolare le tapparelle)
            //quindi in questo caso troveremo più funzioni/indirizzi con lo stesso nome esatto (es: value_move_group)
            //e andremo a memorizzarli soltanto se l'elemento in questione contiene quella funzione con quel nome

            foreach (SysHotelManagerRoom room in hotelManager.Rooms)
            {
                // Keys are room names as parsed from the tree, with any leading number and spaces
                // removed by VisitAllNodes.
                if (etsRooms.Contains(room.name))
                {
                    //LUCI
                    foreach (SysHotelManagerLight obj in room.lights)
                    {
                        // The room entry is looked up again for every device, then the device is
                        // looked up by its own name among that room's objects.
                        SysHotelEtsRoom roomLight = (SysHotelEtsRoom)etsRooms[room.name];
                        if (roomLight.etsObjects.Contains(obj.name))
                        {
                            SysHotelEtsObject etsObject = (SysHotelEtsObject)roomLight.etsObjects[obj.name];

                            ReflectionHelper.GetProperties(obj, typeof(KnxGroupAddress));

                            foreach (var cmd in etsObject.commands)
                            {
                                // command is null when the ETS command name had no mapping in
                                // GetGroupFromObject, so such entries are skipped here.
                                if (cmd.command != null && cmd.knx_group >= 0)
                                {
                                    // cmd.command is the member name chosen by GetGroupFromObject;
                                    // the packed address goes back to text, e.g. 2563 becomes
                                    // "1/2/3".
                                    ReflectionHelper.SetObjectProperty(obj, cmd.command, new object[] { true, DecodificaIndirizzoGruppo(cmd.knx_group) });
                                }
                            }
                        }
                    }

                    //TAPPARELLE
                    foreach (SysHotelManagerShutter obj in room.shutters)
                    {
                        // Same matching as for lights, applied to the room's shutters.
                        SysHotelEtsRoom roomShutter = (SysHotelEtsRoom)etsRooms[room.name];
                        if (roomShutter.etsObjects.Contains(obj.name))
                        {
                            SysHotelEtsObject etsObject = (SysHotelEtsObject)roomShutter.etsObjects[obj.name];

                            ReflectionHelper.GetProperties(obj, typeof(KnxGroupAddress));

                            foreach (var cmd in etsObject.commands)
                            {
                                if (cmd.command != null && cmd.knx_group >= 0)
                                {
                                    ReflectionHelper.SetObjectProperty(obj, cmd.command, new object[] { true, DecodificaIndirizzoGruppo(cmd.knx_group) });
                                }
                            }
                        }
                    }

                    //VALVOLE TERMOREGOLAZIONE
                    foreach (SysHotelManagerThermostat obj in room.thermostats)
                    {
                        // Same matching again for the room's thermostats.
                        SysHotelEtsRoom roomThermo = (SysHotelEtsRoom)etsRooms[room.name];
                        if (roomThermo.etsObjects.Contains(obj.name))
                        {
                            SysHotelEtsObject etsObject = (SysHotelEtsObject)roomThermo.etsObjects[obj.name];

                            ReflectionHelper.GetProperties(obj, typeof(KnxGroupAddress));

                            foreach (var cmd in etsObject.commands)
                            {
                                if (cmd.command != null && cmd.knx_group >= 0)
                                {
                                    ReflectionHelper.SetObjectProperty(obj, cmd.command, new object[] { true, DecodificaIndirizzoGruppo(cmd.knx_group) });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new dictionary on every call; when no ETS tree is loaded it shows a message and
        /// returns it empty.
        /// </summary>
        public static OrderedDictionary GetImportedRooms()
        {
            //variabili per memorizzare i dati importati
            OrderedDictionary etsRooms = new OrderedDictionary();

            if (commonDefs.ets_node != null)
            {
                // The main tree is visited first, so its rooms come first in insertion order.
                VisitAllNodes(commonDefs.ets_node.Nodes, ref etsRooms);
                //se abbiamo configurato Secondary Interfaces li cerchiamo anche li'
                if (commonDefs.SecondaryInterfacesEnabled)
                {
                    // Secondary trees fill the same dictionary, so a room name found in several
                    // trees collects all their objects and commands.
                    foreach (TreeNode item in commonDefs.SecondaryInterfaces)
                    {
                        VisitAllNodes(item.Nodes, ref etsRooms);
                    }
                }
            }
            else
            {
                MessageBox.Show("ETS not loaded");
            }

            return etsRooms;
        }

        /// <summary>
        /// Example: 2563 gives main 2563&gt;&gt;11 = 1, middle (2563&gt;&gt;8)&amp;7 = 10&amp;7 =
        /// 2, sub 2563&amp;0xFF = 3, so "1/2/3". Bits above the 16th are dropped by the masks.
        /// </summary>
        public static string DecodificaIndirizzoGruppo(int valore)
        {
            int main = (valore >> 11) & 0x1F;
            int middle = (valore >> 8) & 0x07;
            int sub = valore & 0xFF;

            return $"{main}/{middle}/{sub}";
        }

        /// <summary>
        /// Empty pieces are dropped, so "1//2/3" still reads as 1, 2, 3 and extra pieces are
        /// ignored. A non-numeric piece makes int.Parse throw, and fewer than three pieces makes
        /// the indexing throw.
        /// </summary>
        public static int CodificaIndirizzoGruppo(string indirizzo)
        {
            int[] parti = indirizzo.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            return CodificaIndirizzoGruppo(parti[0], parti[1], parti[2]);
        }

        /// <summary>
        /// There is no range check, so out-of-range parts overlap: middle 0 with sub 256 packs to
        /// the same value as middle 1 with sub 0.
        /// </summary>
        public static int CodificaIndirizzoGruppo(int main, int middle, int sub)
        {
            return (main << 11) | (middle << 8) | sub;
        }

        /// <summary>
        /// Depth-first: nodes with children are only descended into, and only leaves are parsed.
        /// </summary>
        public static void VisitAllNodes(TreeNodeCollection nodes, ref OrderedDictionary etsRooms)
        {
            foreach (TreeNode node in nodes)
            {
                Console.WriteLine("Visito nodo: " + node.Text);

                if (node.Nodes.Count > 0)
                {
                    VisitAllNodes(node.Nodes, ref etsRooms);
                }
                else
                {
                    Console.WriteLine("→ Nodo foglia: " + node.Text);

                    // Leaf text is split on "-" without trimming, e.g. "101 Suite-L1-onoff" gives
                    // "101 Suite", "L1", "onoff". Spaces around a dash therefore stay inside the
                    // parts.
                    string[] parts = node.Text.Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0)
                    {
                        continue;
                    }

                    // Strips leading digits and then spaces, so "101 Suite" becomes "Suite". Every
                    // part of the pattern may be empty, so on single-line text the match always
                    // succeeds.
                    string pattern = @"^\d*\s*(.*)";
                    Match match = Regex.Match(parts[0], pattern);

                    string roomName = "";
                    if (match.Success)
                    {
                        roomName = match.Groups[1].Value;
                    }

                    // Only leaves with exactly three parts are stored, and any other leaf is
                    // skipped without notice, including names that contain an extra dash.
                    if (parts.Count() == 3)
                    {
                        string objName = parts[1];

                        string cmdName = parts[2];

                        // The address is read from the node's Name, not its Text, and is packed
                        // here; a Name that is not an address throws and ends the whole walk.
                        string cmdGroup = node.Name;

                        // Null when the object name starts with an unrecognized letter; the entry
                        // is still stored.
                        Type objType = GetTypeFromObject(objName);

                        string cmd = GetGroupFromObject(cmdName, objType);

                        // A new room is built for every leaf, but AddRoom keeps it only when the
                        // room name is not yet in the dictionary.
                        SysHotelEtsRoom __room = new SysHotelEtsRoom(roomName);
                        SysHotelEtsObject __object = new SysHotelEtsObject() { name = objName, obj_type = objType };
                        SysHotelEtsObjectCommand __command = new SysHotelEtsObjectCommand() { command = cmd, knx_group = CodificaIndirizzoGruppo(cmdGroup) };

                        AddRoom(etsRooms, roomName, __room, __object, __command);
                    }
                }
            }
        }

        private static void AddRoom(OrderedDictionary etsRooms, string roomName, SysHotelEtsRoom etsRoom, SysHotelEtsObject etsObject, SysHotelEtsObjectCommand etsCommand)
        {
            // Existing room: only the object and command are merged into it, and the new room
            // instance is discarded.
            if (etsRooms.Contains(roomName))
            {
                ((SysHotelEtsRoom)etsRooms[roomName]).AddObject(etsObject.name, etsObject, etsCommand);
            }
            else
            {
                etsRoom.AddObject(etsObject.name, etsObject, etsCommand);
                etsRooms.Add(roomName, etsRoom);
            }
        }

        private static Type GetTypeFromObject(string objName)
        {
            // RemoveEmptyEntries guarantees objName has at least one character here.
            char firstChar = objName[0];

            // Case-sensitive: only uppercase L, M and T are recognized.
            switch (firstChar)
            {
                case 'L': return typeof(SysHotelManagerLight);
                case 'M': return typeof(SysHotelManagerShutter);
                case 'T': return typeof(SysHotelManagerThermostat);
                default: return null;
            }
        }

        /// <summary>
        /// Exact, case-sensitive matching; an unknown name returns null.
        /// </summary>
        private static string GetGroupFromObject(string cmdName, Type obj_type)
        {
            //LUCI
            if (cmdName == "onoff")
            {
                // "onoff" on a thermostat maps to the same member as "enabled".
                if (obj_type == typeof(SysHotelManagerThermostat))
                    return "enable_dis_group";
                else
                    return "on_off_group";
            }
            if (cmdName == "onoff_fb")
            {
                if (obj_type == typeof(SysHotelManagerThermostat))
                    return "enable_dis_fb_group";
                else
                    return "on_off_fb_group";
            }

            // From here on the result does not depend on obj_type.
            if (cmdName == "value")
                return "value_set_group";
            if (cmdName == "value_fb")
                return "value_fb_group";

            //TAPPARELLE

            if (cmdName == "move")
                return "move_group_roller";
            if (cmdName == "stop")
                return "stop_group_roller";

            if (cmdName == "position")
                return "value_set_group_roller";
            if (cmdName == "position_fb")
                return "value_fb_group_roller";

            if (cmdName == "blind")
                return "value_set_group_blind";
            if (cmdName == "blind_fb")
                return "value_fb_group_blind";

            //VALVOLE TERMOREGOLAZIONE

            if (cmdName == "actual")
                return "actual_temp_group";

            if (cmdName == "enabled")
                return "enable_dis_group";

            if (cmdName == "enabled_fb")
                return "enable_dis_fb_group";

            if (cmdName == "setpoint")
                return "setpoint_temp_group";

            if (cmdName == "setpoint_fb")
                return "setpoint_temp_fb_group";

            if (cmdName == "mode")
                return "mode_group";

            if (cmdName == "mode_fb")
                return "status_group";

            if (cmdName == "heat")
                return "out_for_heat_group";

            if (cmdName == "cool")
                return "out_for_cool_group";
            return null;
        }
    }

    /// <summary>
    /// Holds one room's objects keyed by object name in insertion order.
    /// </summary>
    public class SysHotelEtsRoom
    {
        public string name { get; set; }
        public OrderedDictionary etsObjects { get; set; }

        public SysHotelEtsRoom(string room_name)
        {
            name = room_name;
            etsObjects = new OrderedDictionary();
        }

        /// <summary>
        /// When the name already exists, the obj passed in is discarded, so the first leaf's
        /// obj_type is kept for that object.
        /// </summary>
        public void AddObject(string objectName, SysHotelEtsObject obj, SysHotelEtsObjectCommand cmd)
        {
            //se l'oggetto esiste già aggiungiamo soltanto il nuovo comando
            //in questo modo possiamo avere più comandi con più indirizzi per un singolo oggetto
            if (etsObjects.Contains(objectName))
            {
                ((SysHotelEtsObject)etsObjects[objectName]).commands.Add(cmd);
            }
            else
            {
                // A new object always starts with a new list, replacing any commands it already
                // carried.
                obj.commands = new List<SysHotelEtsObjectCommand>();
                obj.commands.Add(cmd);
                etsObjects.Add(objectName, obj);
            }
        }
    }
    public class SysHotelEtsObject
    {
        public string name { get; set; }

        /// <summary>
        /// Written to JSON as the short class name only, or null when no type was recognized.
        /// </summary>
        [JsonConverter(typeof(TypeNameOnlyConverter))]
        public Type obj_type { get; set; }

        public List<SysHotelEtsObjectCommand> commands { get; set; }
    }

    public class SysHotelEtsObjectCommand
    {
        public string command { get; set; }

        /// <summary>
        /// Packed group address as produced by CodificaIndirizzoGruppo.
        /// </summary>
        public int knx_group { get; set; }
    }

    /// <summary>
    /// Works in one direction only: ReadJson returns null, so obj_type read back from JSON is
    /// always null.
    /// </summary>
    public class TypeNameOnlyConverter : JsonConverter<Type>
    {
        public override void WriteJson(JsonWriter writer, Type value, JsonSerializer serializer)
        {
            writer.WriteValue(value?.Name); // Scrive solo il nome della classe
        }

        public override Type ReadJson(JsonReader reader, Type objectType, Type existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            return null; // Non necessario per la lettura
        }
    }
}
