/*
 * Holds the settings of one access-control checker, moves them between XML elements and a property
 * grid, and reports whether it refers to a given KNX group. init loads the settings from one
 * element, and readMainCommObjFromXml optionally adds the keypad communication object. Three
 * exporters write them back: updateNode writes the full configuration for saving, updateNodeForUI
 * writes only label, index and keypad object, and updateNodeForServer adds a numeric physical
 * address and communication-object indexes. The prototype's technology decides which grid
 * properties updatePropertyEditorWhenSelected shows, and the prototype setter reruns it. The
 * parent SysAccessControl must be set before init, because init looks the prototype up in the
 * parent's checker_protos.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System.Windows.Forms;
using Utils;
using static commComponents.GenericCommandDesc;
using Newtonsoft.Json;

namespace sysComponents
{
    /// <summary>
    /// The success, fail and tone actions are each kept as an id, a code and a parameter string.
    /// Their properties turn the id and code into GenericCommandDesc objects only when read.
    /// </summary>
    [Browsable(true)]
    public class SysAccessControlChecker : CollectibleObject
    {
        /// <summary>
        /// When set, this delegate is called at the end of updatePropertyEditorWhenSelected so the
        /// hosting grid can redraw after visibility changes. JsonIgnore keeps it out of JSON.
        /// </summary>
        [JsonIgnore]
        public d_Refresh propEditorRefresh = null;

        /// <summary>
        /// _index comes from the required index attribute, and every exporter writes it back as
        /// text.
        /// </summary>
        private int _index;
        private string _name;
        /// <summary>
        /// _parent only ever holds an object whose exact type is SysAccessControl, which the parent
        /// setter enforces. init needs it to resolve the prototype.
        /// </summary>
        [JsonIgnore]
        private object _parent;

        [JsonIgnore]
        private SysAccessControlCheckerPrototype _prototype;
        /// <summary>
        /// _prototype_id can exist without a resolved prototype object. init reads proto_id into it
        /// and looks it up in the parent's checker_protos, and the prototype setter keeps it in
        /// step, storing -1 for none.
        /// </summary>
        private int _prototype_id;

        /// <summary>
        /// The physical address as entered in the grid. updateNode saves it as text, and
        /// updateNodeForServer converts it to a number.
        /// </summary>
        private string _ph_address;
        /// <summary>
        /// The constructor creates these KNX groups empty and init rebuilds them. Each one is
        /// therefore non-null unless a property setter assigns null, and the exporters skip null
        /// groups.
        /// </summary>
        public KnxWriteGroup _group_for_save_delete;
        public KnxWriteGroup _group_for_delete_all;
        public KnxReadGroup _group_good_code;

        /// <summary>
        /// Communication objects are exported only by their _index. updateNodeForServer writes all
        /// of them, and updateNodeForUI writes kb_comm_obj as well.
        /// </summary>
        public CommunicationObject _good_code_comm_obj;
        public CommunicationObject kb_comm_obj;
        /// <summary>
        /// source_IP and source_ID are exported only when non-empty. init leaves them unchanged
        /// when their attributes are absent.
        /// </summary>
        public string _source_IP;
        public string _source_ID;
        public KnxReadGroup _knx_log_group;
        public KnxWriteGroup _knx_deleteall_group;
        public CommunicationObject _knx_log_comm_obj;
        /// <summary>
        /// init sets _delete_PINs_startup and _process_codes to true when their attributes are
        /// missing.
        /// </summary>
        public bool _delete_PINs_startup;
        public KnxWriteGroup _knx_program_codes_eel;
        public bool _process_codes;

        /// <summary>
        /// An empty id with code -1 is what init and the command setters store for "no command".
        /// Because the command properties carry JsonIgnore, Newtonsoft's default handling of public
        /// fields means JSON carries these id, code and parameter fields instead.
        /// </summary>
        public string _success_command_id;
        public int _success_command_code;
        public string _success_command_parameters;
        public CommunicationObject _success_comm_obj;

        public string _fail_command_id;
        public int _fail_command_code;
        public string _fail_command_parameters;
        public CommunicationObject _fail_comm_obj;

        public string _tone_command_id;
        public int _tone_command_code;
        public string _tone_command_parameters;
        public CommunicationObject _tone_comm_obj;

        public XmlElement XmlElement;

        /// <summary>
        /// Used as the name of a new checker, which the constructor also assigns directly.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysAccessControlChecker.default_name;
        }
        /// <summary>
        /// Controls whether tone_command is visible for BLUMOTIX checkers. It starts true and
        /// changes only through the prototype setter, which copies the prototype's confirm_tone or
        /// stores false for null. init assigns _prototype directly and leaves this value alone.
        /// </summary>
        bool _confirm_tone = true;

        /// <summary>
        /// Gives a fresh checker the default name and empty groups, so the grid and the exporters
        /// have objects before any XML is loaded. Prototype, commands and communication objects
        /// stay unset.
        /// </summary>
        public SysAccessControlChecker()
        {
            _name = Resources.SysAccessControlChecker.default_name;
            _group_for_save_delete = new KnxWriteGroup(true);
            _group_for_delete_all = new KnxWriteGroup(true);
            _group_good_code = new KnxReadGroup(true);
            _knx_log_group = new KnxReadGroup(true);
            _knx_program_codes_eel = new KnxWriteGroup(true);
            _knx_deleteall_group = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Loads the settings from one checker element. label and index are read unconditionally; a
        /// missing index makes GetAttribute return an empty string, and int.Parse then throws
        /// FormatException. Any code attribute that is present but not numeric throws the same way.
        /// Missing groups become empty groups, missing commands become "" with -1, and the two
        /// flags default to true. proto_id, ph_address, source_IP and source_ID keep their previous
        /// values when absent.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement = (XmlElement)node;
            XmlElement sys_node = (XmlElement)node;

            _name = sys_node.GetAttribute("label");
            _index = int.Parse(sys_node.GetAttribute("index"));

            // Without proto_id, _prototype_id keeps its earlier value, which is 0 for a fresh
            // instance, so the lookup below still runs with that id.
            if( sys_node.Attributes["proto_id"] != null)
                _prototype_id = int.Parse(sys_node.GetAttribute("proto_id"));

            // The lookup runs only when a parent is already set. Otherwise _prototype stays as it
            // was, and updatePropertyEditorWhenSelected skips its technology switch while it is
            // null.
            if (_parent != null)
            {
                SysAccessControl access_control = (SysAccessControl)_parent;
                // An id the parent does not know leaves _prototype unchanged instead of throwing.
                if (access_control.checker_protos.ContainsKey(_prototype_id))
                    _prototype = access_control.checker_protos[_prototype_id];
            }

            if (sys_node.Attributes["ph_address"] != null)
                _ph_address = sys_node.GetAttribute("ph_address");

            // Each group is replaced by a new object, built from the attribute text when present
            // and empty otherwise, so a repeated init never keeps groups from an earlier load.
            if (sys_node.Attributes["group_good_code"] != null)
                _group_good_code = new KnxReadGroup(true, sys_node.GetAttribute("group_good_code"));
            else
                _group_good_code = new KnxReadGroup(true);

            if (sys_node.Attributes["group_for_save_delete"] != null)
                _group_for_save_delete = new KnxWriteGroup(true, sys_node.GetAttribute("group_for_save_delete"));
            else
                _group_for_save_delete = new KnxWriteGroup(true);

            if (sys_node.Attributes["group_for_delete_all"] != null)
                _group_for_delete_all = new KnxWriteGroup(true, sys_node.GetAttribute("group_for_delete_all"));
            else
                _group_for_delete_all = new KnxWriteGroup(true);

            if (sys_node.Attributes["source_IP"] != null)
                _source_IP = sys_node.GetAttribute("source_IP");

            if (sys_node.Attributes["source_ID"] != null)
                _source_ID = sys_node.GetAttribute("source_ID");

            if (sys_node.Attributes["knx_log_group"] != null)
                _knx_log_group = new KnxReadGroup(true, sys_node.GetAttribute("knx_log_group"));
            else
                _knx_log_group = new KnxReadGroup(true);

            if (sys_node.Attributes["knx_deleteall_group"] != null)
                _knx_deleteall_group = new KnxWriteGroup(true, sys_node.GetAttribute("knx_deleteall_group"));
            else
                _knx_deleteall_group = new KnxWriteGroup(true);

            if (sys_node.Attributes["knx_program_codes_eel"] != null)
                _knx_program_codes_eel = new KnxWriteGroup(true, sys_node.GetAttribute("knx_program_codes_eel"));
            else
                _knx_program_codes_eel = new KnxWriteGroup(true);

            // The true passed here is the result for a missing process_codes attribute.
            _process_codes = sys_node.GetAttributeAsBoolean("process_codes", true);

            // Only "1" or "true" in any casing gives true. For example "0", "false" or "yes" give
            // false, and a missing attribute keeps true. The exporters write "1" or "0", which
            // this test reads back unchanged.
            _delete_PINs_startup = true;
            if (sys_node.Attributes["delete_PINs_startup"] != null)
                _delete_PINs_startup = (sys_node.Attributes["delete_PINs_startup"].Value == "1" ||
                    sys_node.Attributes["delete_PINs_startup"].Value.ToLower() == "true");

            // The parameter attributes use the cmd abbreviation (success_cmd_parameters), while id
            // and code use command. The writers in this file use the same names, so renaming one
            // side means renaming the other.
            if (sys_node.Attributes["success_command_id"] != null)
                _success_command_id = sys_node.Attributes["success_command_id"].Value;
            else
                _success_command_id = "";

            // -1 is the code for "no command", the same value the success_command setter stores
            // for null.
            if (sys_node.Attributes["success_command_code"] != null)
                _success_command_code = int.Parse(sys_node.Attributes["success_command_code"].Value);
            else
                _success_command_code = -1;

            if (sys_node.Attributes["success_cmd_parameters"] != null)
                _success_command_parameters = sys_node.Attributes["success_cmd_parameters"].Value;
            else
                _success_command_parameters = "";

            if (sys_node.Attributes["fail_command_id"] != null)
                _fail_command_id = sys_node.Attributes["fail_command_id"].Value;
            else
                _fail_command_id = "";

            if (sys_node.Attributes["fail_command_code"] != null)
                _fail_command_code = int.Parse(sys_node.Attributes["fail_command_code"].Value);
            else
                _fail_command_code = -1;

            if (sys_node.Attributes["fail_cmd_parameters"] != null)
                _fail_command_parameters = sys_node.Attributes["fail_cmd_parameters"].Value;
            else
                _fail_command_parameters = "";

            if (sys_node.Attributes["tone_command_id"] != null)
                _tone_command_id = sys_node.Attributes["tone_command_id"].Value;
            else
                _tone_command_id = "";

            if (sys_node.Attributes["tone_command_code"] != null)
                _tone_command_code = int.Parse(sys_node.Attributes["tone_command_code"].Value);
            else
                _tone_command_code = -1;

            if (sys_node.Attributes["tone_cmd_parameters"] != null)
                _tone_command_parameters = sys_node.Attributes["tone_cmd_parameters"].Value;
            else
                _tone_command_parameters = "";
        }

        /// <summary>
        /// Reads the keypad communication object when GetAttributeAsInt reports success. It builds
        /// a new CommunicationObject that carries only that index; for example, a reported 7 gives
        /// kb_comm_obj._index 7. Otherwise kb_comm_obj is left as it was.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement xe = (XmlElement)node;

            int i = -1;
            if (xe.GetAttributeAsInt("kb_comm_obj", out i, -1))
            {
                kb_comm_obj = new commComponents.CommunicationObject();
                kb_comm_obj._index = i;
            }
        }

        /// <summary>
        /// The text for grids and lists. It falls back to a fixed placeholder only when name is
        /// null, and an empty name is returned as is.
        /// </summary>
        public override string ToString()
        {
            if (name != null)
                return name;
            else
                return "No name available";
        }

        /// <summary>
        /// Returns a resource text that is the same for every checker.
        /// </summary>
        public string getDescription()
        {
            return Resources.SysAccessControlChecker.object_description;
        }

        /// <summary>
        /// Only forwards to updatePropertyEditorWhenSelected.
        /// </summary>
        public void updateProperties()
        {
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Shows or hides grid properties according to the prototype's technology. The strings
        /// passed to SetPropertyVisibility must match property names in this class, so renaming a
        /// property means updating them here. show_qrcode is hidden first, and only the QRCODE
        /// branch shows it again. With no prototype the switch is skipped and all other properties
        /// keep their current visibility, but the refresh delegate still runs.
        /// </summary>
        public void updatePropertyEditorWhenSelected()
        {
            SetPropertyVisibility("show_qrcode", false);

            if (_prototype != null)
            {
                switch (_prototype.technology)
                {
                    // Of the technology-specific properties, GENERIC_KNX shows only ph_address.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.GENERIC_KNX:
                        SetPropertyVisibility("tone_command", false);
                        SetPropertyVisibility("group_for_save_delete", false);
                        SetPropertyVisibility("group_for_delete_all", false);
                        SetPropertyVisibility("group_good_code", false);
                        SetPropertyVisibility("ph_address", true);
                        
                        SetPropertyVisibility("source_IP", false);
                        SetPropertyVisibility("source_ID", false);
                        SetPropertyVisibility("knx_log_group", false);
                        SetPropertyVisibility("knx_deleteall_group", false);
                        SetPropertyVisibility("delete_PINs_startup", false);
                        SetPropertyVisibility("knx_program_codes_eel", false);
                        SetPropertyVisibility("process_codes", false);
                        break;
                    // BLUMOTIX shows the good-code, save/delete and delete-all groups, and shows
                    // tone_command only while _confirm_tone is true.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.BLUMOTIX:
                        SetPropertyVisibility("tone_command", _confirm_tone);

                        SetPropertyVisibility("group_for_save_delete", true);
                        SetPropertyVisibility("group_for_delete_all", true);
                        SetPropertyVisibility("group_good_code", true);
                        SetPropertyVisibility("ph_address", false);

                        SetPropertyVisibility("source_IP", false);
                        SetPropertyVisibility("source_ID", false);
                        SetPropertyVisibility("knx_log_group", false);
                        SetPropertyVisibility("knx_deleteall_group", false);
                        SetPropertyVisibility("delete_PINs_startup", false);
                        SetPropertyVisibility("knx_program_codes_eel", false);
                        SetPropertyVisibility("process_codes", false);
                        break;
                    // VIRTUAL_IP and GENERIC_CAMERA share this branch, which shows only source_IP
                    // and source_ID.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.VIRTUAL_IP:
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.GENERIC_CAMERA:
                        SetPropertyVisibility("tone_command", false);

                        SetPropertyVisibility("group_for_save_delete", false);
                        SetPropertyVisibility("group_for_delete_all", false);
                        SetPropertyVisibility("group_good_code", false);
                        SetPropertyVisibility("ph_address", false);
                        
                        SetPropertyVisibility("source_IP", true);
                        SetPropertyVisibility("source_ID", true);
                        SetPropertyVisibility("knx_log_group", false);
                        SetPropertyVisibility("knx_deleteall_group", false);
                        SetPropertyVisibility("delete_PINs_startup", false);
                        SetPropertyVisibility("knx_program_codes_eel", false);
                        SetPropertyVisibility("process_codes", false);
                        break;
                    // ZENNIO_IWAC shows the log group, the delete-all group and the startup PIN
                    // deletion flag.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.ZENNIO_IWAC:
                        SetPropertyVisibility("tone_command", false);

                        SetPropertyVisibility("group_for_save_delete", false);
                        SetPropertyVisibility("group_for_delete_all", false);
                        SetPropertyVisibility("group_good_code", false);
                        SetPropertyVisibility("ph_address", false);
                        
                        SetPropertyVisibility("source_IP", false);
                        SetPropertyVisibility("source_ID", false);
                        SetPropertyVisibility("knx_log_group", true);
                        SetPropertyVisibility("knx_deleteall_group", true);
                        SetPropertyVisibility("delete_PINs_startup", true);
                        SetPropertyVisibility("knx_program_codes_eel", false);
                        SetPropertyVisibility("process_codes", false);
                        break;
                    // EELECTRON_KP10C02KNX always shows the log group. The code programming group
                    // and process_codes follow the prototype's enable_save_local, so false hides
                    // both.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.EELECTRON_KP10C02KNX:
                        SetPropertyVisibility("tone_command", false);

                        SetPropertyVisibility("group_for_save_delete", false);
                        SetPropertyVisibility("group_for_delete_all", false);
                        SetPropertyVisibility("group_good_code", false);
                        SetPropertyVisibility("ph_address", false);
                        
                        SetPropertyVisibility("source_IP", false);
                        SetPropertyVisibility("source_ID", false);
                        SetPropertyVisibility("knx_log_group", true);
                        SetPropertyVisibility("knx_deleteall_group", false);
                        SetPropertyVisibility("delete_PINs_startup", false);
                        SetPropertyVisibility("knx_program_codes_eel", _prototype.enable_save_local);
                        SetPropertyVisibility("process_codes", _prototype.enable_save_local);
                        break;
                    // QRCODE hides every other technology-specific property and shows only the QR
                    // code entry.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.QRCODE:
                        SetPropertyVisibility("tone_command", false);

                        SetPropertyVisibility("group_for_save_delete", false);
                        SetPropertyVisibility("group_for_delete_all", false);
                        SetPropertyVisibility("group_good_code", false);
                        SetPropertyVisibility("ph_address", false);

                        SetPropertyVisibility("source_IP", false);
                        SetPropertyVisibility("source_ID", false);
                        SetPropertyVisibility("knx_log_group", false);
                        SetPropertyVisibility("knx_deleteall_group", false);
                        SetPropertyVisibility("delete_PINs_startup", false);
                        SetPropertyVisibility("knx_program_codes_eel", false);
                        SetPropertyVisibility("process_codes", false);

                        SetPropertyVisibility("show_qrcode", true);

                        break;
                    // VIRTUAL and any technology not listed above hide all technology-specific
                    // properties.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.VIRTUAL:
                    default:
                        SetPropertyVisibility("tone_command", false);
                        SetPropertyVisibility("group_for_save_delete", false);
                        SetPropertyVisibility("group_for_delete_all", false);
                        SetPropertyVisibility("group_good_code", false);
                        SetPropertyVisibility("ph_address", false);

                        SetPropertyVisibility("source_IP", false);
                        SetPropertyVisibility("source_ID", false);
                        SetPropertyVisibility("knx_log_group", false);
                        SetPropertyVisibility("knx_deleteall_group", false);
                        SetPropertyVisibility("delete_PINs_startup", false);
                        SetPropertyVisibility("knx_program_codes_eel", false);
                        SetPropertyVisibility("process_codes", false);
                        break;
                }
            }

            // A null delegate means no grid is listening for visibility changes.
            if (propEditorRefresh != null)
                propEditorRefresh();
        }

        /// <summary>
        /// Writes the full configuration to a node for saving, using the attribute names init
        /// reads. proto_id is skipped without a prototype, source_IP and source_ID when null or
        /// empty, and each group when null. A command is written only when its getter resolves a
        /// GenericCommandDesc, so an id and code that no longer resolve are dropped together with
        /// their parameters. No communication object is written here.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());

            if (_prototype != null)
                node.SetAttribute("proto_id", _prototype.index.ToString());

            // ph_address is set without the empty check that source_IP and source_ID get.
            node.SetAttribute("ph_address", _ph_address);

            if (!String.IsNullOrEmpty(_source_IP))
                node.SetAttribute("source_IP", _source_IP);

            if (!String.IsNullOrEmpty(_source_ID))
                node.SetAttribute("source_ID", _source_ID);

            if (_group_for_save_delete != null)
                node.SetAttribute("group_for_save_delete", _group_for_save_delete.ToString());

            if (_group_for_delete_all != null)
                node.SetAttribute("group_for_delete_all", _group_for_delete_all.ToString());

            if (_group_good_code != null)
                node.SetAttribute("group_good_code", _group_good_code.ToString());

            if (_knx_log_group != null)
                node.SetAttribute("knx_log_group", _knx_log_group.ToString());

            if (_knx_deleteall_group != null)
                node.SetAttribute("knx_deleteall_group", _knx_deleteall_group.ToString());

            // delete_PINs_startup is written as "1" or "0", which init's test maps back to true or
            // false.
            node.SetAttribute("delete_PINs_startup", _delete_PINs_startup ? "1" : "0");

            if (_knx_program_codes_eel != null)
                node.SetAttribute("knx_program_codes_eel", _knx_program_codes_eel.ToString());

            node.SetAttribute("process_codes", _process_codes ? "1" : "0");

            // success_command is resolved again through getCommandFromSystem on every read,
            // including this test.
            if (success_command != null)
            {
                node.SetAttribute("success_command_id", _success_command_id);
                node.SetAttribute("success_command_code", _success_command_code.ToString());
                node.SetAttribute("success_cmd_parameters", _success_command_parameters);
            }

            if (fail_command !=  null)
            {
                node.SetAttribute("fail_command_id", _fail_command_id);
                node.SetAttribute("fail_command_code", _fail_command_code.ToString());
                node.SetAttribute("fail_cmd_parameters", _fail_command_parameters);
            }

            if (tone_command != null)
            {
                node.SetAttribute("tone_command_id", _tone_command_id);
                node.SetAttribute("tone_command_code", _tone_command_code.ToString());
                node.SetAttribute("tone_cmd_parameters", _tone_command_parameters);
            }
        }

        /// <summary>
        /// A minimal export for the UI side: label, index and, when set, the keypad object's index.
        /// </summary>
        public void updateNodeForUI(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());

            if (kb_comm_obj != null)
                node.SetAttribute("kb_comm_obj", kb_comm_obj._index.ToString());
        }

        /// <summary>
        /// Writes the same settings as updateNode, plus the communication-object indexes.
        /// ph_address goes out as a number instead of text.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());

            if (_prototype != null)
                node.SetAttribute("proto_id", _prototype.index.ToString());

            // tryGetPhAddrAbsValue converts the text address into one ushort. When the conversion
            // fails, ph_address_num is left out entirely instead of being written as 0.
            ushort ph_num = 0;
            if(KNXObject.tryGetPhAddrAbsValue(this._ph_address, out ph_num)) 
                node.SetAttribute("ph_address_num", ph_num.ToString());
           
            if (!String.IsNullOrEmpty(_source_IP))
                node.SetAttribute("source_IP", _source_IP);

            if (!String.IsNullOrEmpty(_source_ID))
                node.SetAttribute("source_ID", _source_ID);

            if (_group_for_save_delete != null)
                node.SetAttribute("group_for_save_delete", _group_for_save_delete.ToString());

            if (_group_for_delete_all != null)
                node.SetAttribute("group_for_delete_all", _group_for_delete_all.ToString());

            if (_group_good_code != null)
                node.SetAttribute("group_good_code", _group_good_code.ToString());

            // Each communication object is written by its _index only when it is set. The success,
            // fail and tone objects are written only when their command also resolves.
            if (_good_code_comm_obj != null)
                node.SetAttribute("good_code_comm_obj", _good_code_comm_obj._index.ToString());

            if (_knx_log_comm_obj != null)
                node.SetAttribute("knx_log_comm_obj", _knx_log_comm_obj._index.ToString());

            if (_knx_deleteall_group != null)
                node.SetAttribute("knx_deleteall_group", _knx_deleteall_group.ToString());

            node.SetAttribute("delete_PINs_startup", _delete_PINs_startup ? "1" : "0");

            if (_knx_program_codes_eel != null)
                node.SetAttribute("knx_program_codes_eel", _knx_program_codes_eel.ToString());

            node.SetAttribute("process_codes", _process_codes ? "1" : "0");

            if (success_command != null)
            {
                node.SetAttribute("success_command_id", _success_command_id);
                node.SetAttribute("success_command_code", _success_command_code.ToString());
                node.SetAttribute("success_cmd_parameters", _success_command_parameters);

                if (_success_comm_obj != null)
                    node.SetAttribute("success_comm_obj", _success_comm_obj._index.ToString());
            }

            if (fail_command != null)
            {
                node.SetAttribute("fail_command_id", _fail_command_id);
                node.SetAttribute("fail_command_code", _fail_command_code.ToString());
                node.SetAttribute("fail_cmd_parameters", _fail_command_parameters);

                if (_fail_comm_obj != null)
                    node.SetAttribute("fail_comm_obj", _fail_comm_obj._index.ToString());
            }

            if (tone_command != null)
            {
                node.SetAttribute("tone_command_id", _tone_command_id);
                node.SetAttribute("tone_command_code", _tone_command_code.ToString());
                node.SetAttribute("tone_cmd_parameters", _tone_command_parameters);

                if (_tone_comm_obj != null)
                    node.SetAttribute("tone_comm_obj", _tone_comm_obj._index.ToString());
            }

            if (kb_comm_obj != null)
                node.SetAttribute("kb_comm_obj", kb_comm_obj._index.ToString());
        }

        /// <summary>
        /// Returns true on the first part of this checker that refers to knxGroup. It checks the
        /// good-code, save/delete and delete-all groups first, then the fail, success and tone
        /// commands. Of the groups, only these three are compared. A command counts only when its
        /// parent's exact type is SysComp, since the GetType comparison rejects subclasses.
        /// SysComp.MatchKnxCommand then decides from the command code and the matching parameter
        /// string.
        /// </summary>
        public bool HasKNXGroup(string knxGroup)
        {
            if (group_good_code != null && group_good_code.hasKNXGroup(knxGroup))
                return true;
            if (group_for_save_delete != null && group_for_save_delete.hasKNXGroup(knxGroup))
                return true;
            if (group_for_delete_all != null && group_for_delete_all.hasKNXGroup(knxGroup))
                return true;
            // Each read of fail_command does a fresh getCommandFromSystem lookup, so this block
            // can resolve it up to three times.
            if (fail_command != null)
                if (fail_command.parent.GetType() == typeof(SysComp))
                    if ((fail_command.parent as SysComp).MatchKnxCommand(fail_command.command_code, fail_parameters, knxGroup))
                        return true;
            if (success_command != null)
                if (success_command.parent.GetType() == typeof(SysComp))
                    if ((success_command.parent as SysComp).MatchKnxCommand(success_command.command_code, success_parameters, knxGroup))
                        return true;
            if (tone_command != null)
                if (tone_command.parent.GetType() == typeof(SysComp))
                    if ((tone_command.parent as SysComp).MatchKnxCommand(tone_command.command_code, tone_parameters, knxGroup))
                        return true;

            return false;
        }

        #region Properties
            /// <summary>
            /// The setter accepts only an object whose exact type is SysAccessControl. Any other
            /// value, including a subclass, is ignored without error and the previous parent stays.
            /// </summary>
            [Browsable(false), JsonIgnore, IgnoreGridView]
            public object parent
            {
                get
                {
                    return _parent;
                }
                set
                {
                    if (value.GetType() == typeof(SysAccessControl))
                        _parent = value;
                }
            }

            /// <summary>
            /// The grid shows index as read-only, but code can still assign it.
            /// </summary>
            [Browsable(true)]
            [PropertyOrder(10)]
            [ReadOnly(true)]
            [IgnoreGridView]
            public int index
            {
                get { return _index; }
                set { _index = value; }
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
            /// Assigning a prototype keeps _prototype_id and _confirm_tone in step and refreshes
            /// grid visibility. For example, a prototype with index 4 and confirm_tone false gives
            /// _prototype_id 4 and hides tone_command even for BLUMOTIX. Assigning null gives -1
            /// and false.
            /// </summary>
            [Browsable(true)]
            [PropertyOrder(40)]
            [TypeConverter(typeof(SysAccessControlCheckerPrototypeConverter))]
            [JsonIgnore]
            public SysAccessControlCheckerPrototype prototype
            {
                get
                {
                    return _prototype;
                }
                set
                {
                    _prototype = value;
                    if (value == null)
                    {
                        _prototype_id = -1;
                        _confirm_tone = false;
                    }
                    else
                    {
                        _prototype_id = _prototype.index;
                        _confirm_tone = value.confirm_tone;
                    }
                    updatePropertyEditorWhenSelected();
                }
            }

            /// <summary>
            /// Always returns the same prompt, and the setter discards input. The property exists
            /// only to host the QR code editor, which updatePropertyEditorWhenSelected shows only
            /// for QRCODE prototypes.
            /// </summary>
            [Browsable(true)]
            [PropertyOrder(41)]
            [Editor(typeof(SysAccessControlCheckerQRCodeEditor), typeof(UITypeEditor))]
            [JsonIgnore]
            public string show_qrcode
            {
                get
                {
                    return "[Click to show QR Code]";
                }
                set { }
            }

            /// <summary>
            /// KNXphAddrConverter handles the grid text. The value stays a string until
            /// updateNodeForServer converts it.
            /// </summary>
            [Browsable(true), ReadOnly(false), PropertyOrder(45), TypeConverter(typeof(KNXphAddrConverter))]
            public string ph_address
            {
                get { return _ph_address; }
                set { _ph_address = value; }
            }

            /// <summary>
            /// Passes the object straight through. Assigning null makes the exporters leave this
            /// group out and makes HasKNXGroup skip it.
            /// </summary>
            [Browsable(true), PropertyOrder(60)]
            [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            [JsonIgnore]
            public KnxReadGroup group_good_code
            {
                get
                {
                    return _group_good_code;
                }
                set
                {
                    _group_good_code = value;
                }
            }

            [Browsable(true)]
            [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            [PropertyOrder(61)]
            [JsonIgnore]
            public KnxWriteGroup group_for_save_delete
            {
                get
                {
                    return _group_for_save_delete;
                }
                set
                {
                    _group_for_save_delete = value;
                }
            }

            [Browsable(true)]
            [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            [PropertyOrder(62)]
            [JsonIgnore]
            public KnxWriteGroup group_for_delete_all
            {
                get
                {
                    return _group_for_delete_all;
                }
                set
                {
                    _group_for_delete_all = value;
                }
            }

            [Browsable(true), ReadOnly(false), PropertyOrder(50)]
            public string source_IP
            {
                get { return _source_IP; }
                set { _source_IP = value; }
            }

            [Browsable(true), ReadOnly(false), PropertyOrder(51)]
            public string source_ID
            {
                get { return _source_ID; }
                set { _source_ID = value; }
            }

            /// <summary>
            /// Shown for ZENNIO_IWAC and EELECTRON_KP10C02KNX prototypes, and written by all full
            /// exporters when non-null.
            /// </summary>
            [Browsable(true), PropertyOrder(70)]
            [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            [JsonIgnore]
            public KnxReadGroup knx_log_group
            {
                get
                {
                    return _knx_log_group;
                }
                set
                {
                    _knx_log_group = value;
                }
            }

            /// <summary>
            /// Shown only for EELECTRON_KP10C02KNX prototypes whose enable_save_local is true.
            /// </summary>
            [Browsable(true), PropertyOrder(71)]
            [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            [JsonIgnore]
            public KnxWriteGroup knx_program_codes_eel
            {
                get
                {
                    return _knx_program_codes_eel;
                }
                set
                {
                    _knx_program_codes_eel = value;
                }
            }

            /// <summary>
            /// Follows the same visibility rule as knx_program_codes_eel and is saved as "1" or
            /// "0".
            /// </summary>
            [Browsable(true), PropertyOrder(72), TypeConverter(typeof(MyBoolConverter))]
            public bool process_codes
            { get { return _process_codes; } set { _process_codes = value; } }
            
            [Browsable(true), PropertyOrder(81)]
            [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            [JsonIgnore]
            public KnxWriteGroup knx_deleteall_group
            {
                get
                {
                    return _knx_deleteall_group;
                }
                set
                {
                    _knx_deleteall_group = value;
                }
            }

            /// <summary>
            /// Shown only for ZENNIO_IWAC prototypes.
            /// </summary>
            [Browsable(true), PropertyOrder(82), TypeConverter(typeof(MyBoolConverter))]
            public bool delete_PINs_startup
            { get { return _delete_PINs_startup; } set { _delete_PINs_startup = value; } }

            /// <summary>
            /// The getter builds a GenericCommandDesc from the stored id and code on every read.
            /// The setter keeps only the id and code, stores "" with -1 for null, and leaves
            /// success_parameters untouched.
            /// </summary>
            [Browsable(true)]
            [Editor(typeof(GenericCommandEditor), typeof(UITypeEditor)), TypeConverter(typeof(GenericCommandDescConverter))]
            [JsonIgnore]
            [PropertyOrder(100)]            
            public GenericCommandDesc success_command
            {
                get
                {
                    return GenericCommandDesc.getCommandFromSystem(_success_command_id, _success_command_code);
                }
                set
                {
                    if (value != null)
                    {
                        _success_command_id = value.id;
                        _success_command_code = value.command_code;
                    }
                    else
                    {
                        _success_command_id = "";
                        _success_command_code = -1;
                    }
                }
            }

            /// <summary>
            /// Hidden from the grid. This is the parameter text passed to MatchKnxCommand and
            /// written by the exporters next to the success command.
            /// </summary>
            [Browsable(false)]
            [PropertyOrder(101)]
            public string success_parameters
            {
                get { return _success_command_parameters; }
                set { _success_command_parameters = value; }
            }

            /// <summary>
            /// Works like success_command, with its own id, code and parameter fields.
            /// </summary>
            [Browsable(true)]
            [Editor(typeof(GenericCommandEditor), typeof(UITypeEditor)), TypeConverter(typeof(GenericCommandDescConverter))]
            [JsonIgnore]
            [PropertyOrder(102)]
            public GenericCommandDesc fail_command
            {
                get
                {
                    return GenericCommandDesc.getCommandFromSystem(_fail_command_id, _fail_command_code);
                }
                set
                {
                    if (value != null)
                    {
                        _fail_command_id = value.id;
                        _fail_command_code = value.command_code;
                    }
                    else
                    {
                        _fail_command_id = "";
                        _fail_command_code = -1;
                    }
                }
            }

            [Browsable(false)]
            [PropertyOrder(103)]
            public string fail_parameters
            {
                get { return _fail_command_parameters; }
                set { _fail_command_parameters = value; }
            }

            /// <summary>
            /// Visible only for BLUMOTIX prototypes with the confirm tone enabled. PropertyOrder
            /// 701 puts it after the other commands.
            /// </summary>
            [Browsable(true)]
            [Editor(typeof(GenericCommandEditor), typeof(UITypeEditor)), TypeConverter(typeof(GenericCommandDescConverter))]
            [JsonIgnore]
            [PropertyOrder(701)]
            public GenericCommandDesc tone_command
            {
                get
                {
                    return GenericCommandDesc.getCommandFromSystem(_tone_command_id, _tone_command_code);
                }
                set
                {
                    if (value != null)
                    {
                        _tone_command_id = value.id;
                        _tone_command_code = value.command_code;
                    }
                    else
                    {
                        _tone_command_id = "";
                        _tone_command_code = -1;
                    }
                }
            }

            [Browsable(false)]
            [PropertyOrder(103)]
            public string tone_parameters
            {
                get { return _tone_command_parameters; }
                set { _tone_command_parameters = value; }
            }

        #endregion

        /// <summary>
        /// Copies the base state through base.Clone, then reassigns parent, prototype, commands and
        /// refresh delegate through their properties. Assigning prototype runs its setter, so the
        /// copy's _prototype_id and _confirm_tone follow it. That setter calls
        /// updatePropertyEditorWhenSelected before propEditorRefresh is copied, so it uses whatever
        /// delegate the copy already holds. A command that does not resolve makes its setter store
        /// "" and -1 in the copy.
        /// </summary>
        public SysAccessControlChecker Clone()
        {
            SysAccessControlChecker new_checker = (SysAccessControlChecker)base.Clone();

            // The guard is needed because the parent setter calls GetType on its value.
            if (parent != null)
                new_checker.parent = parent;
            new_checker.prototype = prototype;
            new_checker.success_command = success_command;
            new_checker.fail_command = fail_command;
            new_checker.tone_command = tone_command;
            new_checker.propEditorRefresh = propEditorRefresh;

            return new_checker;
        }
    }
}
