using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using EtsAnalyzer.Models.Input;
using EtsAnalyzer.Models.Output;
using Ionic.Zip;
using Newtonsoft.Json;

namespace EtsAnalyzer
{
    /// <summary>
    /// Reads an ETS project (.knxproj) into the project JSON of EtsAnalyzerModels, then finds the
    /// logical functions in it: the group addresses that together drive one light, dimmer,
    /// shutter or thermostat, each with the role it plays, how sure the guess is and why.
    /// </summary>
    public class EtsAnalyzer
    {
        #region .knxproj conversion

        /// <summary>
        /// Writes the project JSON of the .knxproj at knxprojPath to jsonPath. The project part may
        /// stand in the archive itself or in a P-*.zip inside it; a password-protected one can't
        /// be read and throws.
        /// </summary>
        public static void RunEtsKnxprojConversion(string knxprojPath, string jsonPath)
        {
            // The archive is read and closed before the JSON is written, so a failed conversion
            // writes no file.
            InputRoot root;
            using (ZipFile archive = ZipFile.Read(knxprojPath))
                root = Convert(archive);
            File.WriteAllText(jsonPath, JsonConvert.SerializeObject(root, Formatting.Indented));
        }

        static XDocument Load(ZipEntry entry)
        {
            using (Stream s = entry.OpenReader())
                return XDocument.Load(s);
        }

        static IEnumerable<XElement> Named(XContainer c, string localName)
        {
            return c.Descendants().Where(e => e.Name.LocalName == localName);
        }

        static string Attr(XElement e, string name)
        {
            return (string)e.Attribute(name);
        }

        /// <summary>The project from an open archive.</summary>
        public static InputRoot Convert(ZipFile archive)
        {
            // Project files sit one folder down, as P-…/0.xml with project.xml beside it. The
            // first match is taken when there are several.
            ZipEntry installation = archive.Entries.FirstOrDefault(e => Regex.IsMatch(e.FileName, @"^P-[^/]+/0\.xml$", RegexOptions.IgnoreCase));
            ZipEntry info = archive.Entries.FirstOrDefault(e => Regex.IsMatch(e.FileName, @"^P-[^/]+/project\.xml$", RegexOptions.IgnoreCase));
            if (installation == null)
            {
                // Otherwise the project is packed as its own P-*.zip inside the archive.
                ZipEntry inner = archive.Entries.FirstOrDefault(e => Regex.IsMatch(e.FileName, @"^P-[^/]+\.zip$", RegexOptions.IgnoreCase));
                if (inner == null) throw new InvalidDataException("The archive holds no ETS project.");
                using (MemoryStream ms = new MemoryStream())
                {
                    // A protected inner archive throws on extraction. That becomes the same
                    // exception type the other failures use.
                    try { inner.Extract(ms); }
                    catch (BadPasswordException) { throw new InvalidDataException("The ETS project is protected by a password."); }
                    ms.Position = 0;
                    using (ZipFile project = ZipFile.Read(ms))
                    {
                        // Inside the inner archive, files are found by how their name ends, in any
                        // folder. The first such entry wins.
                        installation = project.Entries.FirstOrDefault(e => e.FileName.EndsWith("0.xml", StringComparison.OrdinalIgnoreCase));
                        info = project.Entries.FirstOrDefault(e => e.FileName.EndsWith("project.xml", StringComparison.OrdinalIgnoreCase));
                        if (installation == null) throw new InvalidDataException("The archive holds no ETS project.");
                        // This must return inside the using, because Load reads from project,
                        // which is disposed after it. The catalog still comes from the outer
                        // archive.
                        return Convert(Load(installation), info == null ? null : Load(info), Catalog(archive));
                    }
                }
            }
            return Convert(Load(installation), info == null ? null : Load(info), Catalog(archive));
        }

        /// <summary>Product and manufacturer names by id, from the archive's catalog files when they are there.</summary>
        static Dictionary<string, string> Catalog(ZipFile archive)
        {
            // Hardware files give product names (Text by Product Id), and the master file gives
            // manufacturer names (Name by Manufacturer Id). A later file overwrites an Id already
            // read, and elements without an Id are skipped.
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (ZipEntry e in archive.Entries)
            {
                bool hardware = Regex.IsMatch(e.FileName, @"^M-[^/]+/Hardware\.xml$", RegexOptions.IgnoreCase);
                bool master = e.FileName.Equals("knx_master.xml", StringComparison.OrdinalIgnoreCase);
                if (!hardware && !master) continue;
                XDocument doc = Load(e);
                foreach (XElement p in Named(doc, hardware ? "Product" : "Manufacturer"))
                    if (Attr(p, "Id") != null) names[Attr(p, "Id")] = Attr(p, hardware ? "Text" : "Name");
            }
            return names;
        }

        /// <summary>Three-level group address text of a raw address: 2561 is "1/2/1".</summary>
        public static string GroupAddressText(int raw)
        {
            // The main group is the bits from 11 up, the middle group three bits, the sub eight
            // bits: 65535 gives "31/7/255". The main part isn't masked, so a raw value above 65535
            // gives a main above 31.
            return (raw >> 11) + "/" + ((raw >> 8) & 7) + "/" + (raw & 0xFF);
        }

        /// <summary>"DPST-5-1" is main 5, sub 1; "DPT-9" is main 9 with no sub; the first of a list counts.</summary>
        public static DatapointType ParseDpt(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            // The pattern is not anchored, so the first match anywhere counts: "DPST-1-1 DPST-1-2"
            // gives main 1, sub 1. Digits beyond int range make int.Parse throw.
            Match m = Regex.Match(text, @"DPS?T-(\d+)(?:-(\d+))?");
            if (!m.Success) return null;
            return new DatapointType { Main = int.Parse(m.Groups[1].Value), Sub = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : (int?)null };
        }

        static InputRoot Convert(XDocument installation, XDocument info, Dictionary<string, string> catalog)
        {
            InputRoot root = new InputRoot
            {
                Info = new ProjectInfo { Name = info == null ? null : Named(info, "ProjectInformation").Select(e => Attr(e, "Name")).FirstOrDefault() },
                Devices = new Dictionary<string, DeviceInfo>(),
                GroupAddresses = new Dictionary<string, KnxprojGroupAddress>(),
                CommunicationObjects = new Dictionary<string, CommunicationObject>(),
                Topology = new Dictionary<string, Area>(),
                GroupRanges = new Dictionary<string, GroupRange>()
            };

            // Group addresses, by their id in the file, so the links can find them.
            Dictionary<string, KnxprojGroupAddress> byId = new Dictionary<string, KnxprojGroupAddress>();
            foreach (XElement ga in Named(installation, "GroupAddress"))
            {
                int raw;
                // An address without a numeric Address is skipped, and links to it then find
                // nothing.
                if (!int.TryParse(Attr(ga, "Address"), out raw)) continue;
                KnxprojGroupAddress g = new KnxprojGroupAddress
                {
                    Name = Attr(ga, "Name"),
                    Identifier = Attr(ga, "Id"),
                    RawAddress = raw,
                    Address = GroupAddressText(raw),
                    Dpt = ParseDpt(Attr(ga, "DatapointType")),
                    Description = Attr(ga, "Description"),
                    Comment = Attr(ga, "Comment"),
                    CommunicationObjectIds = new List<string>()
                };
                // Keyed by the text address. Two addresses with the same raw value leave only the
                // later one here, while byId keeps both.
                root.GroupAddresses[g.Address] = g;
                if (g.Identifier != null) byId[g.Identifier] = g;
            }

            // Only the first GroupRanges element is read. Its direct GroupRange children are the
            // main groups, and everything nested goes through Range.
            XElement gaRoot = Named(installation, "GroupRanges").FirstOrDefault();
            if (gaRoot != null)
                foreach (XElement r in gaRoot.Elements().Where(e => e.Name.LocalName == "GroupRange"))
                    root.GroupRanges[RangeKey(r, true)] = Range(r);

            foreach (XElement area in Named(installation, "Area"))
            {
                // Topology holds only area names. Areas sharing an address overwrite each other.
                root.Topology[Attr(area, "Address") ?? ""] = new Area { Name = Attr(area, "Name") };
                foreach (XElement line in area.Elements().Where(e => e.Name.LocalName == "Line"))
                {
                    // Searches descendants, so devices nested below the line at any depth are
                    // found.
                    foreach (XElement dev in Named(line, "DeviceInstance"))
                    {
                        if (Attr(dev, "Address") == null) continue;
                        string address = Attr(area, "Address") + "." + Attr(line, "Address") + "." + Attr(dev, "Address");
                        string product = Attr(dev, "ProductRefId") ?? "";
                        // The manufacturer id is the product ref id up to its first '_', so
                        // "A_B_C" gives "A". Ids missing from the catalog leave the names null.
                        string manufacturer = product.Split('_')[0];
                        string hardware, maker;
                        catalog.TryGetValue(product, out hardware);
                        catalog.TryGetValue(manufacturer, out maker);
                        root.Devices[address] = new DeviceInfo { Name = Attr(dev, "Name"), IndividualAddress = address, HardwareName = hardware, ManufacturerName = maker };
                        foreach (XElement co in Named(dev, "ComObjectInstanceRef"))
                        {
                            // Links come from the space-separated Links attribute and from Send
                            // and Receive children. Duplicates are not removed, so an address
                            // named in both is listed twice and gets this object's key twice.
                            List<string> links = (Attr(co, "Links") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            links.AddRange(Named(co, "Send").Concat(Named(co, "Receive")).Select(c => Attr(c, "GroupAddressRefId")).Where(l => l != null));
                            List<KnxprojGroupAddress> linked = links.Select(l => Find(byId, l)).Where(g => g != null).ToList();
                            // Objects with no link that resolves are left out of the JSON.
                            if (linked.Count == 0) continue;
                            // The same key goes into each linked address's CommunicationObjectIds,
                            // which is how Devices finds the object again.
                            string key = address + "/" + Attr(co, "RefId");
                            // The number is the digits after the first "O-" in the RefId. No match
                            // gives null.
                            Match number = Regex.Match(Attr(co, "RefId") ?? "", @"O-(\d+)");
                            // Communication is on unless the file says Disabled, so a missing flag
                            // counts as on. The other flags count only when the file says Enabled.
                            root.CommunicationObjects[key] = new CommunicationObject
                            {
                                Name = Attr(co, "Text") ?? Attr(co, "Name"),
                                Number = number.Success ? int.Parse(number.Groups[1].Value) : (int?)null,
                                Text = Attr(co, "Text"),
                                FunctionText = Attr(co, "FunctionText"),
                                Dpt = Attr(co, "DatapointType"),
                                Flags = new ComObjectFlags
                                {
                                    Communication = Attr(co, "CommunicationFlag") != "Disabled",
                                    Read = Attr(co, "ReadFlag") == "Enabled",
                                    Write = Attr(co, "WriteFlag") == "Enabled",
                                    Transmit = Attr(co, "TransmitFlag") == "Enabled",
                                    Update = Attr(co, "UpdateFlag") == "Enabled"
                                },
                                DeviceAddress = address,
                                Channel = Attr(co, "ChannelId"),
                                GroupAddressLinks = linked.Select(g => g.Address).ToList()
                            };
                            foreach (KnxprojGroupAddress g in linked) g.CommunicationObjectIds.Add(key);
                        }
                    }
                }
            }
            return root;
        }

        /// <summary>A link names a group address by its whole id or by the part after the project's prefix ("GA-1").</summary>
        static KnxprojGroupAddress Find(Dictionary<string, KnxprojGroupAddress> byId, string link)
        {
            KnxprojGroupAddress g;
            if (byId.TryGetValue(link, out g)) return g;
            // The fallback scans every address. "GA-1" matches an id ending in "_GA-1" but never
            // one ending in "_GA-11". Identifier is never null here, since byId only takes
            // addresses that have one.
            return byId.Values.FirstOrDefault(x => x.Identifier.EndsWith("_" + link, StringComparison.Ordinal));
        }

        static GroupRange Range(XElement r)
        {
            int start, end;
            // A missing or unparsable bound stays 0.
            int.TryParse(Attr(r, "RangeStart"), out start);
            int.TryParse(Attr(r, "RangeEnd"), out end);
            GroupRange range = new GroupRange
            {
                Name = Attr(r, "Name"),
                RangeStart = start,
                RangeEnd = end,
                GroupAddresses = r.Elements().Where(e => e.Name.LocalName == "GroupAddress")
                    .Select(e => { int raw; return int.TryParse(Attr(e, "Address"), out raw) ? GroupAddressText(raw) : null; })
                    .Where(a => a != null).ToList(),
                SubRanges = new Dictionary<string, GroupRange>()
            };
            // Only direct GroupAddress children are listed; nested ranges list their own. Every
            // nested range is keyed as a middle group.
            foreach (XElement sub in r.Elements().Where(e => e.Name.LocalName == "GroupRange"))
                range.SubRanges[RangeKey(sub, false)] = Range(sub);
            return range;
        }

        /// <summary>A range by its place in the address space, as the ETS tree reads it: "1" for a main group, "1/2" for a middle group.</summary>
        static string RangeKey(XElement r, bool main)
        {
            int start;
            int.TryParse(Attr(r, "RangeStart"), out start);
            // A RangeStart of 2560 gives "1" as a main group and "1/2" as a middle one. Two
            // siblings with the same start leave only the later.
            return main ? (start >> 11).ToString() : (start >> 11) + "/" + ((start >> 8) & 7);
        }

        #endregion

        #region analysis

        static readonly string[] FeedbackWords = { "feedback", "status", "stato", "state", "fb", "rm", "ack", "ritorno", "rueckmeldung", "rückmeldung", "etat" };
        static readonly string[] PositionWords = { "posizione", "position", "pos", "tapparell", "shutter", "blind", "roll", "jalousie", "store", "tenda", "veneziana" };
        static readonly string[] SetpointWords = { "setpoint", "set point", "setp", "soll", "consigne", "target", "impostazione" };
        static readonly string[] ValveWords = { "valv", "valve", "ventil" };
        static readonly string[] LightWords = { "luce", "luci", "light", "lamp", "licht", "lumiere", "faretti", "spot", "plafoniera" };
        static readonly string[] MasterWords = { "general", "generale", "master", "tutte", "tutti", "all ", "centrale", "zentral" };

        static bool Has(string text, string[] words)
        {
            // The word must start the text or follow a character outside a–z, and nothing is
            // checked after it. So "pos" matches "Position", and "all " matches "all lights" but
            // not "allarme". Letters like ü count as separators.
            return words.Any(w => Regex.IsMatch(text, @"(^|[^a-z])" + Regex.Escape(w), RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// The role a group address plays, from its datapoint type and, where the type allows
        /// several, its name: "on_off", "state_feedback", "brightness_command", "up_down", …; null
        /// when the address fits no function.
        /// </summary>
        public static string Role(KnxprojGroupAddress ga)
        {
            string name = ga.Name ?? "";
            bool feedback = Has(name, FeedbackWords);
            // A missing DPT gives main 0 and so no role. A missing sub reads as 0.
            int main = ga.Dpt?.Main ?? 0, sub = ga.Dpt?.Sub ?? 0;
            switch (main)
            {
                case 1:
                    // The datapoint type decides before the name: sub 8 is always up_down,
                    // whatever the name says.
                    if (sub == 8) return "up_down";
                    if (sub == 7 || sub == 10 || sub == 17) return "step_stop";
                    // A position-named address counts as up/down only without a feedback word.
                    // With one, it falls to state_feedback.
                    if (Has(name, PositionWords) && !feedback) return "up_down";
                    return feedback ? "state_feedback" : "on_off";
                case 3:
                    return sub == 8 ? "step_stop" : "relative_dimming";
                case 5:
                    // Valve is checked first, so a valve address with a feedback word still reads
                    // as valve_command.
                    if (Has(name, ValveWords)) return "valve_command";
                    if (Has(name, PositionWords)) return feedback ? "position_state" : "position_command";
                    return feedback ? "brightness_state" : "brightness_command";
                case 9:
                    // Only sub 1 or no sub qualifies. Any other main-9 subtype gets no role.
                    if (sub != 0 && sub != 1) return null;
                    if (Has(name, SetpointWords)) return feedback ? "setpoint_feedback" : "setpoint";
                    return "temperature";
                case 20:
                    return feedback ? "hvac_status" : "hvac_mode";
                default:
                    return null;
            }
        }

        /// <summary>The name with its feedback and role words dropped, so a command and its status fall together.</summary>
        public static string BaseName(string name)
        {
            // Unlike Has, each word is cut only when bounded on both sides. "Luce Cucina Stato"
            // gives "luce cucina", while "Statos" stays.
            string text = (name ?? "").ToLowerInvariant();
            foreach (string w in FeedbackWords.Concat(new[] { "on/off", "on off", "onoff", "switch", "commutazione", "comando", "cmd", "value", "valore", "dimming", "dimmer", "dim", "up/down", "su/giu", "salita/discesa", "stop", "step", "lamelle", "setpoint", "setp", "actual", "attuale", "mode", "modo", "posizione", "position", "pos", "brightness", "luminosita", "temperatura", "temperature", "temp", "valvola", "valve", "hvac" }))
                text = Regex.Replace(text, @"(^|[^a-z])" + Regex.Escape(w) + @"($|[^a-z])", " ");
            // Anything outside a–z and 0–9, accented letters included, becomes a single space.
            return Regex.Replace(text, @"[^a-z0-9]+", " ").Trim();
        }

        /// <summary>Reads the project JSON at jsonPath and finds its functions.</summary>
        public AnalysisResult Analyze(string jsonPath)
        {
            return Analyze(JsonConvert.DeserializeObject<InputRoot>(File.ReadAllText(jsonPath)));
        }

        /// <summary>
        /// Group addresses that share their main and middle group and their base name form one
        /// function; its type follows the roles found, and addresses with no role are left out.
        /// </summary>
        public AnalysisResult Analyze(InputRoot project)
        {
            Dictionary<string, KnxprojGroupAddress> gas = project.GroupAddresses ?? new Dictionary<string, KnxprojGroupAddress>();
            List<LogicalFunction> functions = new List<LogicalFunction>();
            // The key is RawAddress >> 8, which takes main and middle group together (2561 and
            // 2562 both give 10), plus the base name. Addresses with no role are dropped before
            // grouping.
            var groups = gas.Values
                .Select(ga => new { ga, role = Role(ga) })
                .Where(x => x.role != null)
                .GroupBy(x => (x.ga.RawAddress >> 8) + "|" + BaseName(x.ga.Name));
            foreach (var group in groups)
            {
                Dictionary<string, List<GroupAddressInfo>> roles = new Dictionary<string, List<GroupAddressInfo>>();
                // Sorted only for the role lists. group.First() below is still the first in
                // dictionary order.
                foreach (var x in group.OrderBy(x => x.ga.RawAddress))
                {
                    List<GroupAddressInfo> list;
                    if (!roles.TryGetValue(x.role, out list)) roles[x.role] = list = new List<GroupAddressInfo>();
                    // The type reads as main.sub with the sub padded to three digits, as in
                    // "5.001", or as the main alone.
                    list.Add(new GroupAddressInfo { Address = x.ga.Address, Name = x.ga.Name, Dpt = x.ga.Dpt == null ? null : x.ga.Dpt.Main + (x.ga.Dpt.Sub.HasValue ? "." + x.ga.Dpt.Sub.Value.ToString("000") : "") });
                }
                LogicalFunction f = Classify(group.First().ga, roles);
                // A group that makes no function, such as a lone temperature, is dropped along
                // with its addresses.
                if (f == null) continue;
                f.LinkedDevices = Devices(project, group.Select(x => x.ga));
                functions.Add(f);
            }

            // Covers every device of the project, whether linked to a function or not.
            Dictionary<string, DeviceSummary> devices = (project.Devices ?? new Dictionary<string, DeviceInfo>())
                .ToDictionary(d => d.Key, d => new DeviceSummary { Name = d.Value.Name });
            return new AnalysisResult
            {
                LogicalFunctions = functions,
                DevicesSummary = devices,
                GroupAddresses = gas,
                GroupRanges = project.GroupRanges,
                AnalysisMetadata = new AnalysisMetadata
                {
                    Method = "datapoint types and names",
                    AnalyzedAt = DateTime.Now,
                    ProjectName = project.Info?.Name,
                    TotalDevices = devices.Count,
                    TotalGroupAddresses = gas.Count,
                    TotalFunctionsIdentified = functions.Count,
                    FunctionTypeCounts = functions.GroupBy(f => f.Type).ToDictionary(g => g.Key, g => g.Count())
                }
            };
        }

        /// <summary>
        /// The function a set of roles makes, or null when they make none (a lone temperature is a
        /// sensor, not a thermostat). Confidence starts at 0.5: known datapoint types of all
        /// addresses, a feedback for the command, and a name that says the same add to it.
        /// </summary>
        public static LogicalFunction Classify(KnxprojGroupAddress first, Dictionary<string, List<GroupAddressInfo>> roles)
        {
            List<string> reasoning = new List<string>();
            Func<string, bool> has = r => roles.ContainsKey(r);
            string name = first.Name ?? "";
            string type;
            bool feedback;
            // Order matters: a group with shutter roles is a shutter even if it has thermostat or
            // dimmer roles too. step_stop next to on_off is not a shutter and falls through to the
            // later branches.
            if (has("up_down") || has("position_command") || has("position_state") || (has("step_stop") && !has("on_off")))
            {
                type = "SHUTTER";
                feedback = has("position_state");
                reasoning.Add("up/down, stop or position addresses");
            }
            else if (has("setpoint") || has("setpoint_feedback") || has("hvac_mode") || has("valve_command"))
            {
                type = "THERMOSTAT";
                // A temperature counts as the thermostat's feedback, though a temperature alone
                // makes no thermostat.
                feedback = has("setpoint_feedback") || has("hvac_status") || has("temperature");
                reasoning.Add("setpoint, HVAC mode or valve addresses");
            }
            else if (has("brightness_command") || has("brightness_state") || has("relative_dimming"))
            {
                type = "DIMMER";
                feedback = has("brightness_state") || has("state_feedback");
                reasoning.Add("brightness or dimming addresses");
            }
            else if (has("on_off") || has("state_feedback"))
            {
                // LIGHT needs a light word in the first address's name. So a LIGHT always gets the
                // name bonus below, and a SWITCH never does.
                type = Has(name, LightWords) ? "LIGHT" : "SWITCH";
                feedback = has("state_feedback");
                reasoning.Add("switching addresses" + (type == "LIGHT" ? " named as a light" : ""));
            }
            else
                return null;

            // 0.5, plus 0.2 for types, 0.2 for feedback and 0.1 for the name, reaches at most 1.0.
            // A dimmer with every type and a feedback but no light word gets 0.9.
            double confidence = 0.5;
            if (roles.Values.SelectMany(l => l).All(g => g.Dpt != null))
            {
                confidence += 0.2;
                reasoning.Add("every address has its datapoint type");
            }
            if (feedback)
            {
                confidence += 0.2;
                reasoning.Add("a feedback address answers the command");
            }
            else
                reasoning.Add("no feedback address");
            if ((type == "SHUTTER" && Has(name, PositionWords)) || (type == "THERMOSTAT" && Has(name, SetpointWords)) || ((type == "LIGHT" || type == "DIMMER") && Has(name, LightWords)))
            {
                confidence += 0.1;
                reasoning.Add("the name says the same");
            }
            string baseName = BaseName(name);
            // Rounding keeps sums like 0.5+0.2+0.1 from showing as 0.7999…. The name falls back to
            // the raw one when the base name is empty, and title case follows the current culture.
            return new LogicalFunction
            {
                Name = string.IsNullOrEmpty(baseName) ? name : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(baseName),
                Type = type,
                Confidence = Math.Round(Math.Min(confidence, 1.0), 2),
                Reasoning = reasoning,
                GroupAddresses = roles,
                MissingFeedback = !feedback,
                IsMasterControl = Has(name, MasterWords)
            };
        }

        /// <summary>The devices whose objects are linked to the addresses: an object that sends is a sensor, one that receives an actuator.</summary>
        static List<LinkedDevice> Devices(InputRoot project, IEnumerable<KnxprojGroupAddress> gas)
        {
            Dictionary<string, LinkedDevice> devices = new Dictionary<string, LinkedDevice>();
            foreach (KnxprojGroupAddress ga in gas)
            {
                foreach (string id in ga.CommunicationObjectIds ?? new List<string>())
                {
                    CommunicationObject co;
                    // Ids with no object, or an object with no device address, are skipped.
                    if (project.CommunicationObjects == null || !project.CommunicationObjects.TryGetValue(id, out co) || co.DeviceAddress == null) continue;
                    DeviceInfo info = null;
                    if (project.Devices != null) project.Devices.TryGetValue(co.DeviceAddress, out info);
                    LinkedDevice d;
                    // The first object seen for a device fixes its role. Later objects only add
                    // channels.
                    if (!devices.TryGetValue(co.DeviceAddress, out d))
                    {
                        // Sensor only when the object transmits and is not written. Missing flags
                        // make an actuator.
                        d = new LinkedDevice
                        {
                            Address = co.DeviceAddress,
                            Name = info?.Name,
                            HardwareName = info?.HardwareName,
                            Manufacturer = info?.ManufacturerName,
                            Role = co.Flags != null && co.Flags.Transmit && !co.Flags.Write ? "sensor" : "actuator"
                        };
                        devices[co.DeviceAddress] = d;
                    }
                    if (!string.IsNullOrEmpty(co.Channel))
                    {
                        if (d.Channels == null) d.Channels = new List<string>();
                        // Each channel is kept once, in the order first seen.
                        if (!d.Channels.Contains(co.Channel)) d.Channels.Add(co.Channel);
                    }
                }
            }
            return devices.Values.ToList();
        }

        #endregion
    }
}
