/*
 * Holds one wallet service of an access control setup. It covers its kind, fixed charge or
 * coefficient, measure group, start and stop checkers, and optional starting and stopping
 * commands. init and readMainCommObjFromXml load it from an XML element, and updateNode writes the
 * settings back. updateNodeForServer adds the indexes of attached communication objects on top.
 * Checkers are resolved by index against the parent SysAccessControl, so parent must be set before
 * init. The service kind and single_use decide which properties the grid shows, and their setters
 * refresh that visibility at once.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using Utils;

namespace sysComponents
{
    [Browsable(true)]
    public class SysAccessControlWalletService : CollectibleObject
    {
        /// <summary>
        /// Excluded from JSON and copied across by Clone.
        /// </summary>
        [JsonIgnore]
        public d_Refresh propEditorRefresh;

        int _index;
        string _name;
        [JsonIgnore]
        object _parent;
        /// <summary>
        /// Filled by readMainCommObjFromXml with only _index set; updateNodeForServer writes that
        /// index as main_comm_object.
        /// </summary>
        public CommunicationObject _main_comm_object;
        public SysAccessControlWalletServiceType _type;

        /// <summary>
        /// The default multiplier is 1.0, and init passes the same 1.0 as the fallback when reading
        /// the coefficient attribute.
        /// </summary>
        public double _coefficient = 1.0;
        public double _fixed_charge;
        /// <summary>
        /// Null until init or the setter runs; updateNode checks for null before writing it.
        /// </summary>
        KnxReadGroup _measure_knx_group;
        /// <summary>
        /// Not read by init. Only updateNodeForServer uses it, writing its _index as
        /// measure_comm_obj.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _measure_comm_obj;
        /// <summary>
        /// Hold references to the parent's checker objects keyed by checker index; updateNode saves
        /// only the keys.
        /// </summary>
        Dictionary<int, SysAccessControlChecker> _start_checkers;
        Dictionary<int, SysAccessControlChecker> _stop_checkers;
        bool _single_use;
        bool _stop_with_command;
        /// <summary>
        /// Id and code together identify the starting command. An empty id with code -1 is the
        /// no-command state set by init and by the starting_command setter.
        /// </summary>
        public string _starting_command_id;
        public int _starting_command_code;
        /// <summary>
        /// Kept as a raw string and saved under the attribute starting_cmd_parameters; the
        /// starting_command setter never changes it.
        /// </summary>
        public string _starting_command_parameters;
        /// <summary>
        /// Written as starting_comm_obj by updateNodeForServer only while starting_command
        /// resolves.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _starting_comm_obj;
        /// <summary>
        /// The stopping fields mirror the starting ones: an empty id with code -1 means none, and
        /// parameters use the stopping_cmd_parameters attribute.
        /// </summary>
        public string _stopping_command_id;
        public int _stopping_command_code;
        public string _stopping_command_parameters;
        [JsonIgnore]
        public CommunicationObject _stopping_comm_obj;

        public override string GetDefaultName()
        {
            return Resources.SysAccessControlWalletService.default_name;
        }

        public override string ToString()
        {
            // Only null falls back to the fixed text; an empty name is returned as an empty
            // string.
            if (_name != null)
                return _name;
            return "Unnamed service";
        }

        /// <summary>
        /// Saved in XML as the integer value, from one_shot_fixed_value 0 through measure_based 3,
        /// so reordering these members changes the meaning of saved files.
        /// </summary>
        public enum SysAccessControlWalletServiceType
        {
            one_shot_fixed_value,
            one_shot_variable_value,
            time_based,
            measure_based
        }

        public SysAccessControlWalletService()
        {
            // The checker dictionaries start empty, so updateNode can enumerate them on a service
            // never loaded from XML; the measure group stays null here.
            _name = Resources.SysAccessControlWalletService.default_name;
            _start_checkers = new Dictionary<int, SysAccessControlChecker>();
            _stop_checkers = new Dictionary<int, SysAccessControlChecker>();
        }

        public void init(XmlNode node)
        {
            // Without a parent, the cast gives null and the checker lookups below throw
            // NullReferenceException when start_indexes or stop_indexes is present.
            var parent = (SysAccessControl)this.parent;

            XmlElement ele = (XmlElement)node;
            _name = ele.GetAttribute("label");
            _index = int.Parse(ele.GetAttribute("index"));
            if (ele.Attributes["type"] != null)
            {
                // The number is cast without a range check. type="3" gives measure_based, while
                // type="9" gives an undefined value that UpdatePropertyGridVisibleItems leaves
                // unhandled; non-numeric text throws FormatException.
                _type = (SysAccessControlWalletServiceType)int.Parse(ele.Attributes["type"].Value);
            }
            else
            {
                _type = SysAccessControlWalletServiceType.one_shot_fixed_value;
            }
            // Passes 1.0 and 0.0 as the third argument, the same values as the field defaults.
            ele.GetAttributeAsDouble("coefficient", out _coefficient, 1.0);
            ele.GetAttributeAsDouble("fixed_charge", out _fixed_charge, 0.0);

            var att = ele.Attributes["start_indexes"];
            if (att != null)
            {
                // Unparsable entries and indexes missing from parent.checkers are skipped; a
                // repeated index makes Add throw ArgumentException.
                foreach (var ind in att.Value.Split(','))
                {
                    int index = -1;
                    if (int.TryParse(ind, out index))
                    {
                        if (parent.checkers.ContainsKey(index))
                        {
                            _start_checkers.Add(index, parent.checkers[index]);
                        }
                    }
                }
            }

            // Stop checkers resolve against the same parent.checkers dictionary, so one checker
            // may appear in both lists.
            att = ele.Attributes["stop_indexes"];
            if (att != null)
            {
                foreach (var ind in att.Value.Split(','))
                {
                    int index = -1;
                    if (int.TryParse(ind, out index))
                    {
                        if (parent.checkers.ContainsKey(index))
                        {
                            _stop_checkers.Add(index, parent.checkers[index]);
                        }
                    }
                }
            }

            if (ele.Attributes["stop_with_command"] != null)
            {
                // Accepts the "1" and "0" that updateNode writes, plus "true" or "false" in any
                // case through bool.TryParse. "0" or any other text fails TryParse, which sets
                // false. A missing attribute keeps the current value.
                if (ele.GetAttribute("stop_with_command") == "1")
                {
                    _stop_with_command = true;
                }
                else
                {
                    bool.TryParse(ele.GetAttribute("stop_with_command"), out _stop_with_command);
                }
            }

            // single_use is read by the same rules as stop_with_command.
            if (ele.Attributes["single_use"] != null)
            {
                if (ele.GetAttribute("single_use") == "1")
                {
                    _single_use = true;
                }
                else
                {
                    bool.TryParse(ele.GetAttribute("single_use"), out _single_use);
                }
            }

            // Commands are read whatever the service type. A missing id becomes an empty string
            // and a missing code becomes -1.
            if (ele.Attributes["starting_command_id"] != null)
            {
                _starting_command_id = ele.Attributes["starting_command_id"].Value;
            }
            else
                _starting_command_id = "";
            if (ele.Attributes["starting_command_code"] != null)
            {
                // A non-numeric code throws FormatException and stops the rest of init.
                _starting_command_code = int.Parse(ele.Attributes["starting_command_code"].Value);
            }
            else
                _starting_command_code = -1;

            // The parameter attribute names use cmd rather than command and must stay in step with
            // updateNode.
            if (ele.Attributes["starting_cmd_parameters"] != null)
            {
                _starting_command_parameters = ele.Attributes["starting_cmd_parameters"].Value;
            }
            else
                _starting_command_parameters = "";

            if (ele.Attributes["stopping_command_id"] != null)
            {
                _stopping_command_id = ele.Attributes["stopping_command_id"].Value;
            }
            else
                _stopping_command_id = "";

            if (ele.Attributes["stopping_command_code"] != null)
            {
                _stopping_command_code = int.Parse(ele.Attributes["stopping_command_code"].Value);
            }
            else
                _stopping_command_code = -1;

            if (ele.Attributes["stopping_cmd_parameters"] != null)
            {
                _stopping_command_parameters = ele.Attributes["stopping_cmd_parameters"].Value;
            }
            else
                _stopping_command_parameters = "";

            // After init the measure group is never null, even when no attribute was saved.
            if (ele.Attributes["measure_knx_group"] != null)
            {
                _measure_knx_group = new KnxReadGroup(true, ele.GetAttribute("measure_knx_group"));
            }
            else
                _measure_knx_group = new KnxReadGroup(true);
        }

        /// <summary>
        /// Separate from init: _main_comm_object is set only when GetAttributeAsInt returns true.
        /// It then becomes a new CommunicationObject carrying just that index; otherwise the field
        /// keeps its previous value.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement ele = (XmlElement)node;
            var i = -1;
            if (ele.GetAttributeAsInt("main_comm_object", out i, -1))
            {
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = i;
            }
        }

        /// <summary>
        /// The measure group is written only for measure_based and one_shot_variable_value. For any
        /// other type it is not saved and comes back empty on the next load.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("type", ((int)_type).ToString());
            // Invariant culture fixes the decimal point, so 1.5 is written "1.5" rather than "1,5"
            // under a comma-decimal culture, and loading is not tied to the machine's culture.
            node.SetAttribute("coefficient", _coefficient.ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("fixed_charge", _fixed_charge.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if ((_type == SysAccessControlWalletServiceType.measure_based || _type == SysAccessControlWalletServiceType.one_shot_variable_value) && _measure_knx_group != null)
                node.SetAttribute("measure_knx_group", _measure_knx_group.ToString());

            string ind_str = "";
            // Only keys are saved; on the next init any key no longer present in parent.checkers
            // is dropped.
            foreach (var ind in start_checkers.Keys)
            {
                ind_str += ind.ToString() + ",";
            }
            ind_str = ind_str.TrimEnd(new char[] { ',' });

            node.SetAttribute("start_indexes", ind_str.ToString());

            ind_str = "";
            foreach (var ind in stop_checkers.Keys)
            {
                ind_str += ind.ToString() + ",";
            }
            ind_str = ind_str.TrimEnd(new char[] { ',' });

            node.SetAttribute("stop_indexes", ind_str.ToString());

            // Written as "1" or "0", which init reads through its "1" check and its TryParse
            // fallback.
            node.SetAttribute("stop_with_command", _stop_with_command?"1":"0");
            node.SetAttribute("single_use", _single_use?"1":"0");

            // starting_command looks the id and code up through getCommandFromSystem on each read.
            // If that lookup yields null, none of the three starting attributes are written, and
            // the next init sets an empty id and -1.
            if (starting_command != null)
            {
                node.SetAttribute("starting_command_id", _starting_command_id);
                node.SetAttribute("starting_command_code", _starting_command_code.ToString());
                node.SetAttribute("starting_cmd_parameters", _starting_command_parameters);
            }
            if (stopping_command != null)
            {
                node.SetAttribute("stopping_command_id", _stopping_command_id);
                node.SetAttribute("stopping_command_code", _stopping_command_code.ToString());
                node.SetAttribute("stopping_cmd_parameters", _stopping_command_parameters);
            }
        }

        /// <summary>
        /// Writes everything updateNode does plus indexes of attached communication objects. Each
        /// is written only when its object is set, and the command ones only when the command also
        /// resolves.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            this.updateNode(ref node);

            if(_main_comm_object != null)
            {
                node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            }
            if(_measure_comm_obj != null)
            {
                node.SetAttribute("measure_comm_obj", _measure_comm_obj._index.ToString());
            }
            if(starting_command != null && _starting_comm_obj != null)
            {
                node.SetAttribute("starting_comm_obj", _starting_comm_obj._index.ToString());
            }
            if (stopping_command != null && _stopping_comm_obj != null)
            {
                node.SetAttribute("stopping_comm_obj", _stopping_comm_obj._index.ToString());
            }
        }

        /// <summary>
        /// init sets _type and _single_use straight into fields, which refreshes nothing; this call
        /// reapplies the grid visibility from them.
        /// </summary>
        public void updateProperties()
        {
            UpdatePropertyGridVisibleItems();
        }

        private void UpdatePropertyGridVisibleItems()
        {
            // one_shot_fixed_value shows only fixed_charge among these, and
            // one_shot_variable_value only the measure group. measure_based and time_based both
            // show coefficient, stop_checkers and single_use, differ only in the measure group,
            // and show stop_with_command only while single_use is true. start_checkers is never
            // toggled. An undefined _type reaches default and leaves visibility as it was.
            switch (_type)
            {
                case SysAccessControlWalletServiceType.one_shot_fixed_value:
                    this.SetPropertyVisibility("fixed_charge", true);
                    this.SetPropertyVisibility("coefficient", false);
                    this.SetPropertyVisibility("stop_checkers", false);
                    this.SetPropertyVisibility("single_use", false);
                    this.SetPropertyVisibility("stop_with_command", false);
                    this.SetPropertyVisibility("measure_knx_group", false);
                    break;
                case SysAccessControlWalletServiceType.one_shot_variable_value:
                    this.SetPropertyVisibility("fixed_charge", false);
                    this.SetPropertyVisibility("coefficient", false);
                    this.SetPropertyVisibility("stop_checkers", false);
                    this.SetPropertyVisibility("single_use", false);
                    this.SetPropertyVisibility("stop_with_command", false);
                    this.SetPropertyVisibility("measure_knx_group", true);
                    break;
                case SysAccessControlWalletServiceType.measure_based:
                    this.SetPropertyVisibility("fixed_charge", false);
                    this.SetPropertyVisibility("coefficient", true);
                    this.SetPropertyVisibility("stop_checkers", true);
                    this.SetPropertyVisibility("single_use", true);
                    this.SetPropertyVisibility("stop_with_command", _single_use);
                    this.SetPropertyVisibility("measure_knx_group", true);
                    break;
                case SysAccessControlWalletServiceType.time_based:
                    this.SetPropertyVisibility("fixed_charge", false);
                    this.SetPropertyVisibility("coefficient", true);
                    this.SetPropertyVisibility("stop_checkers", true);
                    this.SetPropertyVisibility("single_use", true);
                    this.SetPropertyVisibility("stop_with_command", _single_use);
                    this.SetPropertyVisibility("measure_knx_group", false);
                    break;
                default:
                    break;
            }
        }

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
                // Only an exact SysAccessControl is stored; other types are ignored and null
                // throws at GetType.
                if (value.GetType() == typeof(SysAccessControl))
                {
                    _parent = value;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(10)]
        [IgnoreGridView]
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(11)]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Exposes _type in the grid under the name technology.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(30)]
        public SysAccessControlWalletServiceType technology
        {
            get
            {
                return _type;
            }
            set
            {
                // Setting the kind immediately re-runs the visibility table so the grid matches
                // the new kind.
                _type = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Hidden by its attribute until UpdatePropertyGridVisibleItems makes it visible for
        /// one_shot_fixed_value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(31)]
        public double fixed_charge
        {
            get
            {
                return _fixed_charge;
            }
            set
            {
                _fixed_charge = value;
            }
        }

        /// <summary>
        /// Hidden by default; UpdatePropertyGridVisibleItems shows it for time_based and
        /// measure_based.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(32)]
        public double coefficient
        {
            get
            {
                return _coefficient;
            }
            set
            {
                _coefficient = value;
            }
        }

        /// <summary>
        /// Saved only for measure_based and one_shot_variable_value, the same kinds for which the
        /// grid shows it.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(40)]
        public KnxReadGroup measure_knx_group
        {
            get
            {
                return _measure_knx_group;
            }
            set
            {
                _measure_knx_group = value;
            }
        }

        /// <summary>
        /// Marked IgnoreSetUndo; the checked list editor hands back a dictionary that replaces this
        /// one whole.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(CheckedListBoxCheckerUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(50)]
        [IgnoreSetUndo]
        public Dictionary<int, SysAccessControlChecker> start_checkers
        {
            get
            {
                return _start_checkers;
            }
            set
            {
                _start_checkers = value;
            }
        }

        [Browsable(true)]
        [Editor(typeof(CheckedListBoxCheckerUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(60)]
        [IgnoreSetUndo]
        public Dictionary<int, SysAccessControlChecker> stop_checkers
        {
            get
            {
                return _stop_checkers;
            }
            set
            {
                _stop_checkers = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(70)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool single_use
        {
            get
            {
                return _single_use;
            }
            set
            {
                // single_use is refreshed at once because stop_with_command is shown only while it
                // is true for time_based and measure_based.
                _single_use = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(true)]
        [PropertyOrder(71)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool stop_with_command
        {
            get
            {
                return _stop_with_command;
            }
            set
            {
                _stop_with_command = value;
            }
        }

        /// <summary>
        /// JsonIgnore keeps the resolved command out of JSON; the id, code and parameter fields
        /// carry the state.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(80)]
        [Editor(typeof(commComponents.GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [JsonIgnore]
        public GenericCommandDesc starting_command
        {
            get
            {
                // Resolved from the stored id and code on every read; the result is not cached.
                return GenericCommandDesc.getCommandFromSystem(_starting_command_id, _starting_command_code);
            }
            set
            {
                // A null command clears the id to an empty string and the code to -1; parameters
                // are kept either way.
                if (value != null)
                {
                    _starting_command_id = value.id;
                    _starting_command_code = value.command_code;
                }
                else
                {
                    _starting_command_id = "";
                    _starting_command_code = -1;
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(81)]
        [Editor(typeof(commComponents.GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [JsonIgnore]
        public GenericCommandDesc stopping_command
        {
            get
            {
                // Resolved on each read from the stopping id and code, like starting_command.
                return GenericCommandDesc.getCommandFromSystem(_stopping_command_id, _stopping_command_code);
            }
            set
            {
                if (value != null)
                {
                    _stopping_command_id = value.id;
                    _stopping_command_code = value.command_code;
                }
                else
                {
                    _stopping_command_id = "";
                    _stopping_command_code = -1;
                }
            }
        }

        /// <summary>
        /// Returns a copy from base.Clone with _parent and propEditorRefresh carried over.
        /// </summary>
        public SysAccessControlWalletService Clone()
        {
            var new_service = (SysAccessControlWalletService)base.Clone();
            // Assigns _parent directly, bypassing the setter's type check, so a null parent is
            // copied without error.
            new_service._parent = this._parent;
            new_service.propEditorRefresh = this.propEditorRefresh;
            return new_service;
        }
    }
}
