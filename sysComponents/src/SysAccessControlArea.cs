/*
 * Holds the configuration of one access-control area and moves it between project XML, the
 * property grid and the server export. init reads an XmlElement into the fields and resolves door
 * indexes and remote domain and area indexes against the parent SysAccessControl, so parent must
 * be assigned before init runs. updateNode and updateNodeForServer write the same state back as
 * attributes, and the server form also adds communication-object indexes. Each command is stored
 * as an id, a code and a parameter string, and its GenericCommandDesc property is rebuilt from the
 * id and code on every read. The is_remote, support_dual_flow and count_persons setters recompute
 * which properties the grid shows, and HasKNXGroup scans the commands and KNX groups for one group
 * address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using sysComponents.Resources;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// One area of the access-control system: either a local area with its own doors, commands and
    /// KNX groups, or a remote area that only selects a domain and an area of the parent's remotes
    /// by index.
    /// </summary>
    [Browsable(true)]
    public class SysAccessControlArea : CollectibleObject
    {
        /// <summary>
        /// Evento da invocare in caso di modifica dei parametri usati come sorgente per il property editor.
        /// </summary>
        [JsonIgnore]
        public d_Refresh propEditorRefresh;

        #region fields
        /// <summary>
        /// Entry doors keyed by checker index; init fills it only with checkers present in the
        /// parent's checkers dictionary, and both update methods write its keys back as a
        /// comma-separated list.
        /// </summary>
        private Dictionary<int, SysAccessControlChecker> _entry_doors;
        /// <summary>
        /// When false, the grid hides every exit-side and counting property; the update methods
        /// store it as "1" or "0".
        /// </summary>
        private bool _support_dual_flow;
        /// <summary>
        /// Exit doors keyed by checker index, loaded and written with the same rules as
        /// _entry_doors.
        /// </summary>
        private Dictionary<int, SysAccessControlChecker> _exit_doors;
        /// <summary>
        /// Shown in the grid only when dual flow is on; when true it also reveals the nobody and
        /// somebody commands, the people-inside signals and the reset group.
        /// </summary>
        private bool _count_persons;
        /// <summary>
        /// Read with int.Parse from the index attribute and shown read-only in the grid.
        /// </summary>
        private int _index;
        /// <summary>
        /// Display name; ToString falls back to a fixed text only when this is null.
        /// </summary>
        private string _name;
        /// <summary>
        /// Owning SysAccessControl, kept out of JSON; its remotes and checkers dictionaries are
        /// where init and the remote properties look indexes up.
        /// </summary>
        [JsonIgnore]
        private object _parent;
        /// <summary>
        /// Chooses remote mode, where only the domain and area indexes are saved, or local mode
        /// with doors, commands and groups.
        /// </summary>
        private bool _is_remote;

        /// <summary>
        /// Read groups that force the area open or closed; init replaces them on every load, from
        /// the attribute text or with a group built from the flag alone.
        /// </summary>
        private KnxReadGroup _force_open;
        private KnxReadGroup _force_closed;
        /// <summary>
        /// Communication objects for the force groups; updateNodeForServer writes their _index when
        /// they are set.
        /// </summary>
        public CommunicationObject _force_open_comm_obj;
        public CommunicationObject _force_closed_comm_obj;

        /// <summary>
        /// Each command is kept as three raw values: an id and a code that
        /// GenericCommandDesc.getCommandFromSystem turns back into a command, and a parameter
        /// string; the unset state is id "" and code -1.
        /// </summary>
        public string _successEnter_command_id;
        public int _successEnter_command_code;
        public string _successEnter_command_parameters;
        /// <summary>
        /// updateNodeForServer writes its _index inside the success-enter block, only when that
        /// command resolves and this object is set.
        /// </summary>
        public CommunicationObject _successEnter_comm_obj;

        /// <summary>
        /// Same triple for the exit command, saved under the successExit_ attribute prefix.
        /// </summary>
        public string _successExit_command_id;
        public int _successExit_command_code;
        public string _successExit_command_parameters;
        public CommunicationObject _successExit_comm_obj;

        /// <summary>
        /// Command for the case with nobody inside; the grid shows it only when dual flow and
        /// person counting are both on.
        /// </summary>
        public string _nobody_command_id;
        public int _nobody_command_code;
        public string _nobody_command_parameters;
        public CommunicationObject _nobody_comm_obj;

        /// <summary>
        /// Counterpart of the nobody command, shown in the grid under the same two conditions.
        /// </summary>
        public string _somebody_command_id;
        public int _somebody_command_code;
        public string _somebody_command_parameters;
        public CommunicationObject _somebody_comm_obj;

        /// <summary>
        /// Command for active codes; like the inactive-codes command it is hidden only in remote
        /// mode.
        /// </summary>
        public string _activecodes_command_id;
        public int _activecodes_command_code;
        public string _activecodes_command_parameters;
        public CommunicationObject _activecodes_comm_obj;

        /// <summary>
        /// Command for inactive codes, stored with the same id, code and parameter rules as the
        /// others.
        /// </summary>
        public string _inactivecodes_command_id;
        public int _inactivecodes_command_code;
        public string _inactivecodes_command_parameters;
        public CommunicationObject _inactivecodes_comm_obj;

        /// <summary>
        /// Feedback write groups; the constructor and init each assign a group object, so they
        /// start out non-null.
        /// </summary>
        private KnxWriteGroup _signal_valid_enter;
        private KnxWriteGroup _signal_valid_exit;
        private KnxWriteGroup _signal_nobody_inside;
        private KnxWriteGroup _signal_people_inside;
        private KnxWriteGroup _signal_n_persons;
        /// <summary>
        /// Read group that resets the person count, with its communication object on the next line
        /// used only by the server export.
        /// </summary>
        private KnxReadGroup _force_reset_n_persons;
        public CommunicationObject _force_reset_n_persons_comm_obj;

        /// <summary>
        /// The node most recently passed to init or updateNode; updateNodeForServer leaves it
        /// unchanged.
        /// </summary>
        public XmlElement XmlElement;
        #endregion

        /// <summary>
        /// Default name from the localized resources, the same text the constructor assigns to a
        /// new area.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysAccessControlArea.default_name;
        }

        #region constructors
        /// <summary>
        /// A new area has the default name, empty door dictionaries and group objects built with
        /// the flag alone, before any XML is loaded.
        /// </summary>
        public SysAccessControlArea()
        {
            _name = Resources.SysAccessControlArea.default_name;
            _entry_doors = new Dictionary<int, SysAccessControlChecker>();
            _exit_doors = new Dictionary<int, SysAccessControlChecker>();

            // Feedback groups are created up front so a new area can be written by updateNode
            // without any null attribute values.
            _signal_valid_enter = new KnxWriteGroup(true);
            _signal_valid_exit = new KnxWriteGroup(true);
            _signal_nobody_inside = new KnxWriteGroup(true);
            _signal_people_inside = new KnxWriteGroup(true);
            _signal_n_persons = new KnxWriteGroup(true);

            // Read groups are created the same way; init later rebuilds all of them from the
            // element.
            _force_open = new KnxReadGroup(true);
            _force_closed = new KnxReadGroup(true);
            _force_reset_n_persons = new KnxReadGroup(true);
        }
        #endregion

        #region methods
        /// <summary>
        /// Copies through base.Clone, then reassigns the parent, the refresh delegate and the
        /// listed command properties on the result. Each command assignment goes through the getter
        /// and the setter, so the copy receives the id and code of the resolved command, or "" and
        /// -1 when the lookup gives null.
        /// </summary>
        public SysAccessControlArea Clone()
        {
            SysAccessControlArea result = (SysAccessControlArea)base.Clone();
            // Goes through the parent setter, which keeps the value only when its runtime type is
            // exactly SysAccessControl.
            result.parent = parent;

            result.propEditorRefresh = propEditorRefresh;

            result.successEnter_command = successEnter_command;
            result.successExit_command = successExit_command;
            result.nobody_command = nobody_command;
            result.activecodes_command = activecodes_command;
            result.inactivecodes_command = inactivecodes_command;

            return result;
        }

        /// <summary>
        /// XmlElement.GetAttribute returns an empty string for a missing label, so after init the
        /// fallback text appears only if name was later set to null.
        /// </summary>
        public override string ToString()
        {
            if (_name != null)
                return _name;
            return "Unnamed area";
        }

        /// <summary>
        /// Loads the area from its project XML element and keeps the element in XmlElement. The
        /// parent must already be a SysAccessControl, because door and remote indexes are looked up
        /// in its checkers and remotes. Absent flag attributes leave the dual-flow, counting and
        /// permanent-codes flags unchanged, while groups and commands fall back to their defaults.
        /// </summary>
        public void init(XmlNode node)
        {
            int index;

            XmlElement = (XmlElement)node;
            // This local shadows the parent property and is the cast result used for every lookup
            // below; it is null when no parent was assigned.
            SysAccessControl parent = (SysAccessControl)this.parent;
            
            XmlElement el_node = (XmlElement)node;
            _name = el_node.GetAttribute("label");
            // int.Parse throws when the index attribute is missing or not an integer, so a
            // malformed element stops loading here after only the label has been taken.
            _index = int.Parse(el_node.GetAttribute("index"));

            // Read with a default of false, so an element without is_remote loads as a local area.
            _is_remote = el_node.GetAttributeAsBoolean("is_remote", false);
            if (_is_remote)
            {
                // The indexes are applied through the remote_domain and remote_area setters,
                // domain first, because changing the domain resets the area index to -1. Example:
                // remote_domain 2 and remote_area 5, with domain 2 present and holding area 5,
                // leave the indexes at 2 and 5.
                int remote_domain_idx = -1, remote_area_idx = -1;
                if (el_node.GetAttributeAsInt("remote_domain", out remote_domain_idx, -1) && parent.remotes.ContainsKey(remote_domain_idx))
                {
                    // Reached only when the domain attribute reads as an integer and that key
                    // exists in parent.remotes; otherwise neither index is touched.
                    this.remote_domain = parent.remotes[remote_domain_idx];
                    if (el_node.GetAttributeAsInt("remote_area", out remote_area_idx, -1) && this.remote_domain.areas.ContainsKey(remote_area_idx))
                    {
                        // The area is taken only from the domain just chosen, and only if that
                        // domain's areas contain the key.
                        this.remote_area = this.remote_domain.areas[remote_area_idx];
                    }
                }
            }


            // Parses the comma-separated entry indexes. Items that are not integers, such as the
            // single empty item an empty attribute produces, are skipped, and so are indexes with
            // no checker in the parent; Dictionary.Add throws on an index that is already present.
            // Example: "1,x,4" with checkers 1 and 2 gives entry_doors {1}.
            XmlAttribute attr_entry_indexes = el_node.Attributes["entry_indexes"];
            if (attr_entry_indexes != null)
            {
                string[] entry_indexes = attr_entry_indexes.Value.Split(new string[] { "," },
                    StringSplitOptions.None);
                foreach (string s_index in entry_indexes)
                {
                    if (int.TryParse(s_index, out index))
                    {
                        if (parent.checkers.ContainsKey(index))
                            entry_doors.Add(index, parent.checkers[index]);
                    }
                }
            }

            // "1" means true; any other text goes through bool.TryParse, which accepts "true" or
            // "false" in any letter case and yields false for anything else, "0" included.
            if (el_node.Attributes["support_dual_flow"] != null)
            {
                if (el_node.GetAttribute("support_dual_flow") == "1")
                {
                    _support_dual_flow = true;
                }
                else
                {
                    // TryParse writes the out field even on failure, so unparsable text clears the
                    // flag rather than keeping its earlier value.
                    bool.TryParse(el_node.GetAttribute("support_dual_flow"), out _support_dual_flow);
                }
            }

            // Exit indexes follow the same parsing, skipping and duplicate rules as the entry
            // list.
            XmlAttribute attr_exit_indexes = el_node.Attributes["exit_indexes"];
            if (attr_exit_indexes != null)
            {
                string[] exit_indexes = attr_exit_indexes.Value.Split(new string[] { "," },
                    StringSplitOptions.None);
                foreach (string s_index in exit_indexes)
                {
                    if (int.TryParse(s_index, out index))
                    {
                        if (parent.checkers.ContainsKey(index))
                            exit_doors.Add(index, parent.checkers[index]);
                    }
                }
            }
            // Same rule as support_dual_flow: "1" or text that bool.TryParse accepts.
            if (el_node.Attributes["count_persons"] != null)
            {
                if (el_node.GetAttribute("count_persons") == "1")
                {
                    _count_persons = true;
                }
                else
                {
                    // As above, unparsable text sets the flag to false.
                    bool.TryParse(el_node.GetAttribute("count_persons"), out _count_persons);
                }
            }

            //forzature comandi entrate/uscite
            if (el_node.Attributes["force_open"] != null)
            {
                // The attribute text goes straight to the KnxReadGroup constructor, and updateNode
                // writes back the group's ToString, so those two forms must stay compatible for a
                // saved area to load again.
                _force_open = new KnxReadGroup(true, el_node.GetAttribute("force_open"));
            }
            else _force_open = new KnxReadGroup(true);
            // A missing force_closed attribute still replaces the field with a new flag-only group
            // instead of keeping the previous one.
            if (el_node.Attributes["force_closed"] != null)
            {
                _force_closed = new KnxReadGroup(true, el_node.GetAttribute("force_closed"));
            }
            else _force_closed = new KnxReadGroup(true);

            //comandi entrate/uscite OK
            if (el_node.Attributes["successEnter_command_id"] != null)
            {
                // Each command is read as three attributes: a missing id becomes "", a missing
                // code -1 and missing parameters "", the same unset state the command setters use
                // for null.
                _successEnter_command_id = el_node.Attributes["successEnter_command_id"].Value;
            }
            else
            { _successEnter_command_id = ""; }
            if (el_node.Attributes["successEnter_command_code"] != null)
            {
                // int.Parse throws on a code attribute that is present but not an integer; this
                // holds for every code attribute below.
                _successEnter_command_code = int.Parse(el_node.Attributes["successEnter_command_code"].Value);
            }
            else _successEnter_command_code = -1;
            if (el_node.Attributes["successEnter_cmd_parameters"] != null)
            {
                // The parameters attribute uses the _cmd_parameters spelling while the field uses
                // _command_parameters; both update methods write the _cmd_ spelling, so a rename
                // must change all three methods together.
                _successEnter_command_parameters = el_node.Attributes["successEnter_cmd_parameters"].Value;
            }
            else _successEnter_command_parameters = "";

            if (el_node.Attributes["successExit_command_id"] != null)
            {
                _successExit_command_id = el_node.Attributes["successExit_command_id"].Value;
            }
            else
            { _successExit_command_id = ""; }
            if (el_node.Attributes["successExit_command_code"] != null)
            {
                _successExit_command_code = int.Parse(el_node.Attributes["successExit_command_code"].Value);
            }
            else _successExit_command_code = -1;
            if (el_node.Attributes["successExit_cmd_parameters"] != null)
            {
                _successExit_command_parameters = el_node.Attributes["successExit_cmd_parameters"].Value;
            }
            else _successExit_command_parameters = "";

            // The nobody and somebody commands load whatever the flags are; the flags only affect
            // what the grid shows.
            if (el_node.Attributes["nobody_command_id"] != null)
            {
                _nobody_command_id = el_node.Attributes["nobody_command_id"].Value;
            }
            else
            { _nobody_command_id = ""; }
            // Same missing-code default of -1.
            if (el_node.Attributes["nobody_command_code"] != null)
            {
                _nobody_command_code = int.Parse(el_node.Attributes["nobody_command_code"].Value);
            }
            else _nobody_command_code = -1;
            if (el_node.Attributes["nobody_cmd_parameters"] != null)
            {
                _nobody_command_parameters = el_node.Attributes["nobody_cmd_parameters"].Value;
            }
            else _nobody_command_parameters = "";

            if (el_node.Attributes["somebody_command_id"] != null)
            {
                _somebody_command_id = el_node.Attributes["somebody_command_id"].Value;
            }
            else
            { _somebody_command_id = ""; }
            if (el_node.Attributes["somebody_command_code"] != null)
            {
                _somebody_command_code = int.Parse(el_node.Attributes["somebody_command_code"].Value);
            }
            else _somebody_command_code = -1;
            if (el_node.Attributes["somebody_cmd_parameters"] != null)
            {
                _somebody_command_parameters = el_node.Attributes["somebody_cmd_parameters"].Value;
            }
            else _somebody_command_parameters = "";

            if (el_node.Attributes["activecodes_command_id"] != null)
            {
                _activecodes_command_id = el_node.Attributes["activecodes_command_id"].Value;
            }
            else
            { _activecodes_command_id = ""; }
            if (el_node.Attributes["activecodes_command_code"] != null)
            {
                // Same int.Parse rule for the active-codes code.
                _activecodes_command_code = int.Parse(el_node.Attributes["activecodes_command_code"].Value);
            }
            else _activecodes_command_code = -1;
            if (el_node.Attributes["activecodes_cmd_parameters"] != null)
            {
                _activecodes_command_parameters = el_node.Attributes["activecodes_cmd_parameters"].Value;
            }
            else _activecodes_command_parameters = "";

            if (el_node.Attributes["inactivecodes_command_id"] != null)
            {
                _inactivecodes_command_id = el_node.Attributes["inactivecodes_command_id"].Value;
            }
            else
            { _inactivecodes_command_id = ""; }
            if (el_node.Attributes["inactivecodes_command_code"] != null)
            {
                // Same int.Parse rule for the inactive-codes code.
                _inactivecodes_command_code = int.Parse(el_node.Attributes["inactivecodes_command_code"].Value);
            }
            else _inactivecodes_command_code = -1;
            if (el_node.Attributes["inactivecodes_cmd_parameters"] != null)
            {
                _inactivecodes_command_parameters = el_node.Attributes["inactivecodes_cmd_parameters"].Value;
            }
            else _inactivecodes_command_parameters = "";

            // Without the attribute the field keeps its current value, which is true on a new
            // object; "0" or other unparsable text sets false.
            if (el_node.Attributes["consider_permanent_codes"] != null)
            {
                if (el_node.GetAttribute("consider_permanent_codes") == "1")
                {
                    _consider_permanent_codes = true;
                }
                else
                {
                    bool.TryParse(el_node.GetAttribute("consider_permanent_codes"), out _consider_permanent_codes);
                }
            }

            //eventi di feedback
            if (el_node.Attributes["signal_valid_enter"] != null)
            {
                // Feedback groups are rebuilt on every load from the attribute text or with the
                // flag alone, so no group carries over from an earlier load.
                _signal_valid_enter = new KnxWriteGroup(true, el_node.GetAttribute("signal_valid_enter"));
            }
            else _signal_valid_enter = new KnxWriteGroup(true);
            if (el_node.Attributes["signal_valid_exit"] != null)
            {
                // The exit signal is loaded even when dual flow is off; visibility does not affect
                // loading.
                _signal_valid_exit = new KnxWriteGroup(true, el_node.GetAttribute("signal_valid_exit"));
            }
            else _signal_valid_exit = new KnxWriteGroup(true);

            if (el_node.Attributes["signal_nobody_inside"] != null)
            {
                _signal_nobody_inside = new KnxWriteGroup(true, el_node.GetAttribute("signal_nobody_inside"));
            }
            else _signal_nobody_inside = new KnxWriteGroup(true);
            if (el_node.Attributes["signal_people_inside"] != null)
            {
                // Loaded the same way as signal_nobody_inside above it.
                _signal_people_inside = new KnxWriteGroup(true, el_node.GetAttribute("signal_people_inside"));
            }
            else _signal_people_inside = new KnxWriteGroup(true);
            if (el_node.Attributes["signal_n_persons"] != null)
            {
                _signal_n_persons = new KnxWriteGroup(true, el_node.GetAttribute("signal_n_persons"));
            }
            else _signal_n_persons = new KnxWriteGroup(true);
            // The reset group is a read group, unlike the write groups before it.
            if (el_node.Attributes["force_reset_n_persons"] != null)
            {
                _force_reset_n_persons = new KnxReadGroup(true, el_node.GetAttribute("force_reset_n_persons"));
            }
            else _force_reset_n_persons = new KnxReadGroup(true);
        }

        /// <summary>
        /// Public wrapper around the visibility update, for calls from outside this class.
        /// </summary>
        public void updateProperties()
        {
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// Selected remote domain and area as keys into the parent's remotes and into that domain's
        /// areas; -1 means none, and the remote properties convert between these keys and objects.
        /// </summary>
        private int _remote_domain_index = -1, _remote_area_index = -1;
        /// <summary>
        /// Recomputes grid visibility from _is_remote, _support_dual_flow and _count_persons.
        /// Properties are named by strings, so renaming a property means changing its string here
        /// too. Remote mode shows index and the remote pair, hides every local setting and returns;
        /// local mode hides the remote pair and shows the settings that do not depend on the flags.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            SetPropertyVisibility("index", true);

            if (_is_remote)
            {
                // In remote mode only the domain and area selectors stay editable next to index.
                SetPropertyVisibility("remote_domain", true);
                SetPropertyVisibility("remote_area", true);

                //parametri is_local
                SetPropertyVisibility("successEnter_command", false);
                SetPropertyVisibility("successExit_command", false);
                SetPropertyVisibility("support_dual_flow", false);
                SetPropertyVisibility("signal_valid_enter", false);
                SetPropertyVisibility("entry_doors", false);
                SetPropertyVisibility("activecodes_command", false);
                SetPropertyVisibility("inactivecodes_command", false);
                SetPropertyVisibility("consider_permanent_codes", false);
                SetPropertyVisibility("force_closed", false);
                SetPropertyVisibility("force_open", false);
                SetPropertyVisibility("exit_doors", false);
                SetPropertyVisibility("count_persons", false);
                SetPropertyVisibility("successExit_command", false);
                SetPropertyVisibility("signal_valid_exit", false);
                SetPropertyVisibility("signal_nobody_inside", false);
                SetPropertyVisibility("signal_people_inside", false);
                SetPropertyVisibility("nobody_command", false);
                SetPropertyVisibility("somebody_command", false);
                SetPropertyVisibility("force_reset_n_persons", false);
                SetPropertyVisibility("signal_n_persons", false);

                return;
            }
            else
            {
                // Local mode hides the remote selectors, although the stored remote indexes are
                // kept.
                SetPropertyVisibility("remote_domain", false);
                SetPropertyVisibility("remote_area", false);


                //parametri is_local
                SetPropertyVisibility("successEnter_command", true);
                // These settings are shown for every local area, whatever the two flags are.
                SetPropertyVisibility("successExit_command", true);
                SetPropertyVisibility("support_dual_flow", true);
                SetPropertyVisibility("signal_valid_enter", true);
                SetPropertyVisibility("entry_doors", true);
                SetPropertyVisibility("activecodes_command", true);
                SetPropertyVisibility("inactivecodes_command", true);
                SetPropertyVisibility("consider_permanent_codes", true);
                SetPropertyVisibility("force_closed", true);
                SetPropertyVisibility("force_open", true);

                // Example: local mode with dual flow on and counting off shows exit_doors,
                // count_persons, successExit_command and signal_valid_exit, and hides the nobody
                // and somebody commands, both people-inside signals and force_reset_n_persons.
                if (_support_dual_flow)
                {
                    SetPropertyVisibility("exit_doors", true);
                    SetPropertyVisibility("count_persons", true);
                    SetPropertyVisibility("successExit_command", true);
                    SetPropertyVisibility("signal_valid_exit", true);
                    // These settings follow _count_persons, so they appear only when dual flow and
                    // person counting are both on.
                    SetPropertyVisibility("signal_nobody_inside", _count_persons); 
                    SetPropertyVisibility("signal_people_inside", _count_persons);
                    SetPropertyVisibility("nobody_command", _count_persons);
                    SetPropertyVisibility("somebody_command", _count_persons);
                    SetPropertyVisibility("force_reset_n_persons", _count_persons);
                }
                else
                {
                    // Without dual flow the exit and counting settings are hidden even when
                    // _count_persons is true; the flag value itself is not changed.
                    SetPropertyVisibility("exit_doors", false);
                    SetPropertyVisibility("count_persons", false);
                    SetPropertyVisibility("successExit_command", false);
                    SetPropertyVisibility("signal_valid_exit", false);
                    SetPropertyVisibility("signal_nobody_inside", false);
                    SetPropertyVisibility("signal_people_inside", false);
                    SetPropertyVisibility("nobody_command", false);
                    SetPropertyVisibility("somebody_command", false);
                    SetPropertyVisibility("force_reset_n_persons", false);
                }
            }
        }

        /// <summary>
        /// Writes the zone into project XML and remembers the node as XmlElement. Apart from
        /// is_remote, attributes are only set, never removed, so a value that is now skipped keeps
        /// whatever the node already held.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            // Stores the node before writing, so XmlElement always points at the element saved
            // last.
            XmlElement = node;
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());

            // A remote area writes only the indexes; is_remote is always "1" because this branch
            // needs it. The values come from the private index fields, so -1 is written when no
            // domain or area is selected.
            if (_is_remote)
            {
                node.SetAttribute("is_remote", _is_remote ? "1" : "0");
                node.SetAttribute("remote_domain", _remote_domain_index.ToString());
                node.SetAttribute("remote_area", _remote_area_index.ToString());
            }
            else
            {
                // A local area removes is_remote, so init reads it back with the default false.
                node.RemoveAttribute("is_remote");
                // Flags are written as "1" or "0", the form that init checks first.
                node.SetAttribute("support_dual_flow", _support_dual_flow ? "1" : "0");
                node.SetAttribute("count_persons", _count_persons ? "1" : "0");

                if (_force_closed != null)
                    node.SetAttribute("force_closed", _force_closed.ToString());
                if (_force_open != null)
                    node.SetAttribute("force_open", _force_open.ToString());

                //comandi entrate/uscite OK
                if (successEnter_command != null)
                {
                    // A command is written only when its getter resolves it; the raw id, code and
                    // parameters are saved, not the resolved object.
                    node.SetAttribute("successEnter_command_id", _successEnter_command_id);
                    node.SetAttribute("successEnter_command_code", _successEnter_command_code.ToString());
                    node.SetAttribute("successEnter_cmd_parameters", _successEnter_command_parameters);
                }
                if (successExit_command != null)
                {
                    // Same rule for the exit command: written only when it resolves.
                    node.SetAttribute("successExit_command_id", _successExit_command_id);
                    node.SetAttribute("successExit_command_code", _successExit_command_code.ToString());
                    node.SetAttribute("successExit_cmd_parameters", _successExit_command_parameters);
                }
                if (nobody_command != null)
                {
                    node.SetAttribute("nobody_command_id", _nobody_command_id);
                    node.SetAttribute("nobody_command_code", _nobody_command_code.ToString());
                    node.SetAttribute("nobody_cmd_parameters", _nobody_command_parameters);
                }
                if (somebody_command != null)
                {
                    node.SetAttribute("somebody_command_id", _somebody_command_id);
                    node.SetAttribute("somebody_command_code", _somebody_command_code.ToString());
                    node.SetAttribute("somebody_cmd_parameters", _somebody_command_parameters);
                }
                if (activecodes_command != null)
                {
                    node.SetAttribute("activecodes_command_id", _activecodes_command_id);
                    node.SetAttribute("activecodes_command_code", _activecodes_command_code.ToString());
                    node.SetAttribute("activecodes_cmd_parameters", _activecodes_command_parameters);
                }
                if (inactivecodes_command != null)
                {
                    node.SetAttribute("inactivecodes_command_id", _inactivecodes_command_id);
                    node.SetAttribute("inactivecodes_command_code", _inactivecodes_command_code.ToString());
                    node.SetAttribute("inactivecodes_cmd_parameters", _inactivecodes_command_parameters);
                }

                // Always written for a local area, so the true default from the initializer never
                // applies when such an area is loaded again.
                node.SetAttribute("consider_permanent_codes", _consider_permanent_codes ? "1" : "0");

                //eventi di feedback
                if (_signal_valid_enter != null)
                    node.SetAttribute("signal_valid_enter", _signal_valid_enter.ToString());
                if (_signal_valid_exit != null)
                    node.SetAttribute("signal_valid_exit", _signal_valid_exit.ToString());
                if (_signal_people_inside != null)
                    node.SetAttribute("signal_people_inside", _signal_people_inside.ToString());
                if (_signal_nobody_inside != null)
                    node.SetAttribute("signal_nobody_inside", _signal_nobody_inside.ToString());
                if (_signal_n_persons != null)
                    node.SetAttribute("signal_n_persons", _signal_n_persons.ToString());
                // Joins the keys with commas and trims the trailing one. Example: keys 1 and 4
                // give "1,4," and then "1,4"; with no doors an empty attribute is written, which
                // init reads back as no doors.
                string entry_indexes = "";
                foreach (int i in entry_doors.Keys)
                {
                    entry_indexes += i.ToString() + ",";
                }
                entry_indexes = entry_indexes.TrimEnd(new char[] { ',' });
                node.SetAttribute("entry_indexes", entry_indexes.ToString());

                // Exit doors are joined the same way.
                string exit_indexes = "";
                foreach (int i in exit_doors.Keys)
                {
                    exit_indexes += i.ToString() + ",";
                }
                exit_indexes = exit_indexes.TrimEnd(new char[] { ',' });
                node.SetAttribute("exit_indexes", exit_indexes.ToString());

                // Written last here, while updateNodeForServer writes it next to the force groups.
                if (_force_reset_n_persons != null)
                    node.SetAttribute("force_reset_n_persons", _force_reset_n_persons.ToString());
            }
        }

        /// <summary>
        /// Builds the server form of the area: the same attributes as updateNode plus the _index of
        /// each communication object that is set. It does not change XmlElement, and in local mode
        /// it does not remove an existing is_remote attribute.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());

            if (_is_remote)
            {
                node.SetAttribute("is_remote", _is_remote ? "1" : "0");
                node.SetAttribute("remote_domain", _remote_domain_index.ToString());
                node.SetAttribute("remote_area", _remote_area_index.ToString());
            }
            else
            {
                // Flags use the same "1"/"0" encoding as the project form.
                node.SetAttribute("support_dual_flow", _support_dual_flow ? "1" : "0");
                node.SetAttribute("count_persons", _count_persons ? "1" : "0");

                if (_force_closed != null)
                    node.SetAttribute("force_closed", _force_closed.ToString());
                if (_force_open != null)
                    node.SetAttribute("force_open", _force_open.ToString());
                if (_force_reset_n_persons != null)
                    node.SetAttribute("force_reset_n_persons", _force_reset_n_persons.ToString());


                // Communication objects are referenced by their _index; a null object just leaves
                // its attribute out.
                if (_force_closed_comm_obj != null)
                    node.SetAttribute("force_closed_comm_obj", _force_closed_comm_obj._index.ToString());
                if (_force_open_comm_obj != null)
                    node.SetAttribute("force_open_comm_obj", _force_open_comm_obj._index.ToString());
                if (_force_reset_n_persons_comm_obj != null)
                    node.SetAttribute("force_reset_n_persons_comm_obj", _force_reset_n_persons_comm_obj._index.ToString());

                //comandi entrate/uscite OK
                if (successEnter_command != null)
                {
                    node.SetAttribute("successEnter_command_id", _successEnter_command_id);
                    node.SetAttribute("successEnter_command_code", _successEnter_command_code.ToString());
                    node.SetAttribute("successEnter_cmd_parameters", _successEnter_command_parameters);
                    // The command's communication object is written only inside that command's
                    // block, so it is left out when the command does not resolve.
                    if (_successEnter_comm_obj != null)
                        node.SetAttribute("successEnter_comm_obj", _successEnter_comm_obj._index.ToString());
                }
                if (successExit_command != null)
                {
                    node.SetAttribute("successExit_command_id", _successExit_command_id);
                    node.SetAttribute("successExit_command_code", _successExit_command_code.ToString());
                    node.SetAttribute("successExit_cmd_parameters", _successExit_command_parameters);
                    if (_successExit_comm_obj != null)
                        node.SetAttribute("successExit_comm_obj", _successExit_comm_obj._index.ToString());
                }
                // The nobody command and its communication object follow the same pattern as the
                // commands above.
                if (nobody_command != null)
                {
                    node.SetAttribute("nobody_command_id", _nobody_command_id);
                    node.SetAttribute("nobody_command_code", _nobody_command_code.ToString());
                    node.SetAttribute("nobody_cmd_parameters", _nobody_command_parameters);
                    if (_nobody_comm_obj != null)
                        node.SetAttribute("nobody_comm_obj", _nobody_comm_obj._index.ToString());
                }
                if (somebody_command != null)
                {
                    node.SetAttribute("somebody_command_id", _somebody_command_id);
                    node.SetAttribute("somebody_command_code", _somebody_command_code.ToString());
                    node.SetAttribute("somebody_cmd_parameters", _somebody_command_parameters);
                    if (_somebody_comm_obj != null)
                        node.SetAttribute("somebody_comm_obj", _somebody_comm_obj._index.ToString());
                }
                if (activecodes_command != null)
                {
                    node.SetAttribute("activecodes_command_id", _activecodes_command_id);
                    node.SetAttribute("activecodes_command_code", _activecodes_command_code.ToString());
                    node.SetAttribute("activecodes_cmd_parameters", _activecodes_command_parameters);
                    if (_activecodes_comm_obj != null)
                        node.SetAttribute("activecodes_comm_obj", _activecodes_comm_obj._index.ToString());
                }
                if (inactivecodes_command != null)
                {
                    node.SetAttribute("inactivecodes_command_id", _inactivecodes_command_id);
                    node.SetAttribute("inactivecodes_command_code", _inactivecodes_command_code.ToString());
                    node.SetAttribute("inactivecodes_cmd_parameters", _inactivecodes_command_parameters);
                    if (_inactivecodes_comm_obj != null)
                        node.SetAttribute("inactivecodes_comm_obj", _inactivecodes_comm_obj._index.ToString());
                }

                // Written unconditionally, as in updateNode.
                node.SetAttribute("consider_permanent_codes", _consider_permanent_codes ? "1" : "0");

                //eventi di feedback
                if (_signal_valid_enter != null)
                    node.SetAttribute("signal_valid_enter", _signal_valid_enter.ToString());
                if (_signal_valid_exit != null)
                    node.SetAttribute("signal_valid_exit", _signal_valid_exit.ToString());
                if (_signal_people_inside != null)
                    node.SetAttribute("signal_people_inside", _signal_people_inside.ToString());
                if (_signal_nobody_inside != null)
                    node.SetAttribute("signal_nobody_inside", _signal_nobody_inside.ToString());
                if (_signal_n_persons != null)
                    node.SetAttribute("signal_n_persons", _signal_n_persons.ToString());
                // Door lists use the same comma join and trim as updateNode.
                string entry_indexes = "";
                foreach (int i in entry_doors.Keys)
                {
                    entry_indexes += i.ToString() + ",";
                }
                entry_indexes = entry_indexes.TrimEnd(new char[] { ',' });
                node.SetAttribute("entry_indexes", entry_indexes.ToString());

                string exit_indexes = "";
                foreach (int i in exit_doors.Keys)
                {
                    exit_indexes += i.ToString() + ",";
                }
                exit_indexes = exit_indexes.TrimEnd(new char[] { ',' });
                node.SetAttribute("exit_indexes", exit_indexes.ToString());

            }
        }

        /// <summary>
        /// Verifica se l'area che lo invoca sfrutta un certo indirizzo di gruppo knx.
        /// </summary>
        /// <returns>Esito dello scrutinio.</returns>
        public bool HasKNXGroup(string knxGroup)
        {
            // Commands are checked first, then the force groups, then the feedback groups, and the
            // first match returns true.
            if (this.successEnter_command != null)
            {
                // Only commands whose parent is exactly SysComp are tested, since GetType is
                // compared with typeof(SysComp); other owners, subclasses included, are skipped.
                // The match itself is left to SysComp.MatchKnxCommand with the command code and
                // the stored parameter string.
                if (this.successEnter_command.parent.GetType() == typeof(SysComp))
                {
                    if ((this.successEnter_command.parent as SysComp).MatchKnxCommand(this.successEnter_command.command_code, successEnter_parameters, knxGroup))
                        return true;
                }
            }
            if (this.successExit_command != null)
            {
                if (this.successExit_command.parent.GetType() == typeof(SysComp))
                {
                    if ((this.successExit_command.parent as SysComp).MatchKnxCommand(this.successExit_command.command_code, successExit_parameters, knxGroup))
                        return true;
                }
            }
            // The nobody and somebody commands are checked even when the grid hides them.
            if (this.nobody_command != null)
            {
                if (this.nobody_command.parent.GetType() == typeof(SysComp))
                {
                    if ((this.nobody_command.parent as SysComp).MatchKnxCommand(this.nobody_command.command_code, nobody_parameters, knxGroup))
                        return true;
                }
            }
            if (this.somebody_command != null)
            {
                if (this.somebody_command.parent.GetType() == typeof(SysComp))
                {
                    if ((this.somebody_command.parent as SysComp).MatchKnxCommand(this.somebody_command.command_code, somebody_parameters, knxGroup))
                        return true;
                }
            }
            if (this.activecodes_command != null)
            {
                if (this.activecodes_command.parent.GetType() == typeof(SysComp))
                {
                    if ((this.activecodes_command.parent as SysComp).MatchKnxCommand(this.activecodes_command.command_code, activecodes_parameters, knxGroup))
                        return true;
                }
            }

            if (this.inactivecodes_command != null)
            {
                if (this.inactivecodes_command.parent.GetType() == typeof(SysComp))
                {
                    if ((this.inactivecodes_command.parent as SysComp).MatchKnxCommand(this.inactivecodes_command.command_code, inactivecodes_parameters, knxGroup))
                        return true;
                }
            }

            // Group objects answer through their own hasKNXGroup; the null checks cover groups
            // that a property setter cleared.
            if (_force_closed != null)
                if (_force_closed.hasKNXGroup(knxGroup))
                    return true;
            if (_force_open != null)
                if (_force_open.hasKNXGroup(knxGroup))
                    return true;

            // Feedback write groups are checked the same way as the force groups.
            if (_signal_valid_enter != null)
                if (_signal_valid_enter.hasKNXGroup(knxGroup))
                    return true;
            if (_signal_valid_exit != null)
                if (_signal_valid_exit.hasKNXGroup(knxGroup))
                    return true;
            if (_signal_people_inside != null)
                if (_signal_people_inside.hasKNXGroup(knxGroup))
                    return true;
            if (_signal_nobody_inside != null)
                if (_signal_nobody_inside.hasKNXGroup(knxGroup))
                    return true;
            if (_signal_n_persons != null)
                if (_signal_n_persons.hasKNXGroup(knxGroup))
                    return true;

            // No configured command or group uses the address.
            return false;
        }
        #endregion

        #region properties
        /// <summary>
        /// Owner used for every index lookup; it is hidden from the grid and kept out of JSON.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public object parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // Any value whose runtime type is not exactly SysAccessControl is ignored, and the
                // previous parent stays in place.
                if (value.GetType() == typeof(SysAccessControl))
                    _parent = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
        public string name { get { return _name; } set { _name = value; } }
         
        /// <summary>
        /// Read-only in the grid but writable from code; init sets it from the index attribute.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(11)]
        [IgnoreGridView]
        [ReadOnly(true)]
        public int index
        {
            get { return _index; }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Setting it refreshes grid visibility at once, switching between the remote and local
        /// property sets.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(15)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool is_remote
        {
            get { return _is_remote; }
            set 
            { 
                _is_remote = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Resolved on each read from the parent's remotes by _remote_domain_index; null when there
        /// is no parent or no such key.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(16)]
        [TypeConverter(typeof(SysAccessControlRemoteDomainConverter))]
        public SysAccessControlRemoteDomain remote_domain
        {
            get 
            {
                SysAccessControlRemoteDomain ret = null;

                if (parent != null)
                    ((SysAccessControl)parent).remotes.TryGetValue(_remote_domain_index, out ret);

                return ret;
            }
            set 
            {
                // Picking a different domain clears the area index, because area keys belong to
                // one domain. Example: domain 2 with area 5, then domain 3, leaves the area at -1,
                // while setting domain 2 again keeps 5. Null sets only the domain to -1.
                if (value != null)
                {
                    if (value.index != _remote_domain_index)
                        _remote_area_index = -1;
                    _remote_domain_index = value.index;
                }
                else
                    _remote_domain_index = -1;
            }
        }

        /// <summary>
        /// Looked up on each read through the selected domain; null without a parent, with no
        /// domain selected, or when the domain or area key is missing.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(17)]
        [TypeConverter(typeof(SysAccessControlRemoteAreaConverter))]
        public SysAccessControlRemoteArea remote_area
        {
            get
            {
                SysAccessControlRemoteArea ret = null;

                if (parent != null && _remote_domain_index != -1)
                {
                    SysAccessControlRemoteDomain domain = null;
                    ((SysAccessControl)parent).remotes.TryGetValue(_remote_domain_index, out domain);
                    if (domain != null)
                    {
                        domain.areas.TryGetValue(_remote_area_index, out ret);
                    }
                }

                return ret;
            }
            set
            {
                // Stores only the area's index, or -1 for null.
                if (value != null)
                    _remote_area_index = value.index;
                else
                    _remote_area_index = -1;
            }
        }

        /// <summary>
        /// The getter returns the area's own dictionary, so changes made through it change the area
        /// directly.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(30)]
        [Editor(typeof(CheckedListBoxCheckerUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [IgnoreSetUndoAttribute]
        public Dictionary<int, SysAccessControlChecker> entry_doors { get { return _entry_doors; } set { _entry_doors = value; } }

        /// <summary>
        /// Setting it refreshes grid visibility, since the exit and counting properties depend on
        /// it.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(31)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool support_dual_flow
        {
            get { return _support_dual_flow; }
            set
            {
                _support_dual_flow = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(true)]
        [PropertyOrderAttribute(32)]
        [Editor(typeof(CheckedListBoxCheckerUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [IgnoreSetUndoAttribute]
        public Dictionary<int, SysAccessControlChecker> exit_doors { get { return _exit_doors; } set { _exit_doors = value; } }

        /// <summary>
        /// Setting it refreshes grid visibility, since the nobody and somebody commands and the
        /// counting signals depend on it.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(35)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool count_persons
        {
            get { return _count_persons; }
            set
            {
                _count_persons = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Kept out of JSON; the getter rebuilds the command from the stored id and code on each
        /// read, and the setter keeps the id and code of the given command, or "" and -1 for null.
        /// The parameter string is stored apart and the setter does not change it.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [JsonIgnore]
        [PropertyOrderAttribute(45)]
        public GenericCommandDesc successEnter_command
        {
            get { return GenericCommandDesc.getCommandFromSystem(_successEnter_command_id, _successEnter_command_code); }
            set 
            {
                if (value != null)
                {
                    _successEnter_command_id = value.id;
                    _successEnter_command_code = value.command_code;
                }
                else
                {
                    _successEnter_command_id = "";
                    _successEnter_command_code = -1;
                }
            }
        }

        /// <summary>
        /// Hidden from the grid; holds the raw parameter text that HasKNXGroup passes to
        /// MatchKnxCommand and that both update methods write.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(101)]
        [IgnoreGridView]
        public string successEnter_parameters
        {
            get { return _successEnter_command_parameters; }
            set
            {
                _successEnter_command_parameters = value;
            }
        }

        /// <summary>
        /// Same id-and-code storage as successEnter_command, on the successExit fields.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [JsonIgnore]
        [PropertyOrderAttribute(50)]
        public GenericCommandDesc successExit_command
        {
            get { return GenericCommandDesc.getCommandFromSystem(_successExit_command_id, _successExit_command_code); }
            set
            {
                if (value != null)
                {
                    _successExit_command_id = value.id;
                    _successExit_command_code = value.command_code;
                }
                else
                {
                    _successExit_command_id = "";
                    _successExit_command_code = -1;
                }
            }
        }

        /// <summary>
        /// Raw parameter text for the exit command, hidden from the grid.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(101)]
        [IgnoreGridView]
        public string successExit_parameters
        {
            get { return _successExit_command_parameters; }
            set
            {
                _successExit_command_parameters = value;
            }
        }

        /// <summary>
        /// Same storage rules, on the nobody fields; the grid shows it only with dual flow and
        /// counting on.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [JsonIgnore]
        [PropertyOrderAttribute(60)]
        public GenericCommandDesc nobody_command
        {
            get { return GenericCommandDesc.getCommandFromSystem(_nobody_command_id, _nobody_command_code); }
            set
            {
                if (value != null)
                {
                    _nobody_command_id = value.id;
                    _nobody_command_code = value.command_code;
                }
                else
                {
                    _nobody_command_id = "";
                    _nobody_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrderAttribute(101)]
        [IgnoreGridView]
        public string nobody_parameters
        {
            get { return _nobody_command_parameters; }
            set
            {
                _nobody_command_parameters = value;
            }
        }

        /// <summary>
        /// Same storage rules, on the somebody fields, shown under the same conditions as
        /// nobody_command.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [JsonIgnore]
        [PropertyOrderAttribute(61)]
        public GenericCommandDesc somebody_command
        {
            get { return GenericCommandDesc.getCommandFromSystem(_somebody_command_id, _somebody_command_code); }
            set
            {
                if (value != null)
                {
                    _somebody_command_id = value.id;
                    _somebody_command_code = value.command_code;
                }
                else
                {
                    _somebody_command_id = "";
                    _somebody_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrderAttribute(102)]
        [IgnoreGridView]
        public string somebody_parameters
        {
            get { return _somebody_command_parameters; }
            set
            {
                _somebody_command_parameters = value;
            }
        }

        /// <summary>
        /// Same storage rules, on the active-codes fields.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [JsonIgnore]
        [PropertyOrderAttribute(62)]
        public GenericCommandDesc activecodes_command
        {
            get { return GenericCommandDesc.getCommandFromSystem(_activecodes_command_id, _activecodes_command_code); }
            set
            {
                if (value != null)
                {
                    _activecodes_command_id = value.id;
                    _activecodes_command_code = value.command_code;
                }
                else
                {
                    _activecodes_command_id = "";
                    _activecodes_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrderAttribute(103)]
        [IgnoreGridView]
        public string activecodes_parameters
        {
            get { return _activecodes_command_parameters; }
            set
            {
                _activecodes_command_parameters = value;
            }
        }

        /// <summary>
        /// Same storage rules, on the inactive-codes fields.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [JsonIgnore]
        [PropertyOrderAttribute(63)]
        public GenericCommandDesc inactivecodes_command
        {
            get { return GenericCommandDesc.getCommandFromSystem(_inactivecodes_command_id, _inactivecodes_command_code); }
            set
            {
                if (value != null)
                {
                    _inactivecodes_command_id = value.id;
                    _inactivecodes_command_code = value.command_code;
                }
                else
                {
                    _inactivecodes_command_id = "";
                    _inactivecodes_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrderAttribute(104)]
        [IgnoreGridView]
        public string inactivecodes_parameters
        {
            get { return _inactivecodes_command_parameters; }
            set
            {
                _inactivecodes_command_parameters = value;
            }
        }

        /// <summary>
        /// Starts as true; init changes it only when the attribute is present, and other classes in
        /// the assembly can set the field directly.
        /// </summary>
        internal bool _consider_permanent_codes = true;
        [Browsable(true)]
        [PropertyOrderAttribute(64)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool consider_permanent_codes
        {
            get { return _consider_permanent_codes; }
            set
            {
                _consider_permanent_codes = value;
            }
        }


        /// <summary>
        /// Force groups are exposed directly; a null group is skipped by both update methods and by
        /// HasKNXGroup.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(70)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup force_closed { get { return _force_closed; } set { _force_closed = value; } }

        /// <summary>
        /// Shown for every local area, like force_closed.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(71)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup force_open { get { return _force_open; } set { _force_open = value; } }


        /// <summary>
        /// Feedback write groups use the same null handling as the force groups.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(80)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup signal_valid_enter { get { return _signal_valid_enter; } set { _signal_valid_enter = value; } }

        [Browsable(true)]
        [PropertyOrderAttribute(81)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup signal_valid_exit { get { return _signal_valid_exit; } set { _signal_valid_exit = value; } }

        [Browsable(true)]
        [PropertyOrderAttribute(85)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup signal_people_inside { get { return _signal_people_inside; } set { _signal_people_inside = value; } }

        [Browsable(true)]
        [PropertyOrderAttribute(86)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup signal_nobody_inside { get { return _signal_nobody_inside; } set { _signal_nobody_inside = value; } }

        /// <summary>
        /// Person-count group; unlike the other counting settings, UpdatePropertyGridVisibleItems
        /// sets its visibility only in remote mode.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(87)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup signal_n_persons { get { return _signal_n_persons; } set { _signal_n_persons = value; } }

        /// <summary>
        /// The reset group appears in the grid only for a local area with both dual flow and
        /// counting on.
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(90)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup force_reset_n_persons { get { return _force_reset_n_persons; } set { _force_reset_n_persons = value; } }


        #endregion
    }
}
