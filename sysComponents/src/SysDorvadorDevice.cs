using commComponents;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using UndoMethods;
using Utils;
using commComponents.CustomAttributes;
using PropertyOrderAttribute = commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute;
using IgnoreSetUndoAttribute = commComponents.GlobalizedPropertyGrid.IgnoreSetUndoAttribute;
using CollectibleObject = commComponents.GlobalizedPropertyGrid.CollectibleObject;

namespace sysComponents
{
    /// <summary>
    /// Dorvador room controller (ZXT): lighting scenes, colour and other macros, HVAC units,
    /// inputs and messages, reached over TCP, UDP or a serial port. Its scenes, macros and HVACs
    /// are what the lamp, roller and comfort widgets select; each gets a UI object, and with
    /// use_gateway its KNX groups are mapped onto the device.
    /// </summary>
    [UIComponentPriority(10, commonDefs.DORVADOR_PRIORITY)]
    public class SysDorvadorDevice : SysGenericObj
    {
        public System.Type LocalResource = typeof(sysComponents.Resources.SysDorvadorDevice);

        /// <summary>
        /// What a lamp widget drives on the device.
        /// </summary>
        public enum SysDorvadorLampFunct
        {
            SCENA_ON_OFF,
            SCENA_DA_DIMMER_O_SELETTORE,
            MACRO_COLORI,
            MACRO_ALTRE,
            HVAC
        }

        public Dictionary<int, SysDorvadorScene> _scenes = new Dictionary<int, SysDorvadorScene>();
        public Dictionary<int, SysDorvadorHVAC> _hvacs = new Dictionary<int, SysDorvadorHVAC>();
        public Dictionary<int, SysDorvadorMacroColors> _macros_colors = new Dictionary<int, SysDorvadorMacroColors>();
        public Dictionary<int, SysDorvadorMacroOthers> _macros_others = new Dictionary<int, SysDorvadorMacroOthers>();

        private string _host;
        private int _tcp_port = 3000;
        private bool _use_comm_port;
        private int _com_port_num = 1;
        private bool _use_udp_adapter;
        private bool _enable_hvac;
        private bool _flag_send_mode_fan;
        private bool _flag_send_preset;
        private double _kwh_cost;
        private bool _scene0_10_gen_off;
        private bool _scene1_10_gen_zones;
        private bool _scene11_20_gen_off;
        private bool _scene11_20_gen_zones;

        public CommunicationObject _main_comm_object;

        /// <summary>
        /// Feedback objects of the statuses, by the name each status gives; made on first request.
        /// </summary>
        private Dictionary<string, CommunicationObject> _status_comm_objs = new Dictionary<string, CommunicationObject>();

        public override bool IsLicenseValid(LicensesManager license)
        {
            // Checks the same license that getRequiredLicense reports.
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.LT_HAS_3RDPARTY_DRIVERS);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.LT_HAS_3RDPARTY_DRIVERS;
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            XmlElement el = (XmlElement)XmlCfg;
            if (el.HasAttribute("host"))
                _host = el.GetAttribute("host");
            // A missing or non-numeric attribute keeps the field's default. For example, no
            // tcp_port gives 3000 and no com_port_num gives 1.
            _tcp_port = ReadInt(el, "tcp_port", _tcp_port);
            _com_port_num = ReadInt(el, "com_port_num", _com_port_num);
            // Only "1" reads as true; a missing attribute, "0" or "true" all read as false. The
            // setters write "1" or "0" to match.
            _use_comm_port = el.GetAttribute("use_comm_port") == "1";
            _use_udp_adapter = el.GetAttribute("use_udp_adapter") == "1";
            _enable_hvac = el.GetAttribute("enable_hvac") == "1";
            _flag_send_mode_fan = el.GetAttribute("flag_send_mode_fan") == "1";
            _flag_send_preset = el.GetAttribute("flag_send_preset") == "1";
            _scene0_10_gen_off = el.GetAttribute("scene0_10_gen_off") == "1";
            _scene1_10_gen_zones = el.GetAttribute("scene1_10_gen_zones") == "1";
            _scene11_20_gen_off = el.GetAttribute("scene11_20_gen_off") == "1";
            _scene11_20_gen_zones = el.GetAttribute("scene11_20_gen_zones") == "1";
            // Parsed with the invariant culture, the same one the setter writes with, so the file
            // reads the same under any locale. Unlike the integer attributes, a value that does
            // not parse throws.
            if (el.HasAttribute("kwh_cost"))
                _kwh_cost = double.Parse(el.GetAttribute("kwh_cost"), System.Globalization.CultureInfo.InvariantCulture);

            // Each list is replaced, not merged. A missing container gives an empty dictionary.
            _scenes = ReadElements<SysDorvadorScene>(el, "Scenes");
            _hvacs = ReadElements<SysDorvadorHVAC>(el, "HVACs");
            _macros_colors = ReadElements<SysDorvadorMacroColors>(el, "MacrosColors");
            _macros_others = ReadElements<SysDorvadorMacroOthers>(el, "MacrosOthers");

            // Outside the main project only the index saved by generateCommunicationObj is restored.
            if (!is_main_project)
            {
                int iobj;
                if (el.GetAttributeAsInt("main_comm_object", out iobj, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = iobj;
                }
            }
            // Kept after every attribute and list is read, so what it builds sees the loaded
            // configuration.
            generateStatusAndCommandsAfterInit();
        }

        private static int ReadInt(XmlElement el, string attr, int defaultValue)
        {
            int value;
            return int.TryParse(el.GetAttribute(attr), out value) ? value : defaultValue;
        }

        private static Dictionary<int, T> ReadElements<T>(XmlElement el, string container) where T : SysDorvadorElement, new()
        {
            Dictionary<int, T> list = new Dictionary<int, T>();
            XmlNode node = el[container];
            if (node != null)
            {
                // Only element children count; comment and whitespace nodes in the container are
                // skipped.
                foreach (XmlNode ch in node.ChildNodes)
                {
                    if (ch is XmlElement)
                    {
                        T item = new T();
                        item.init((XmlElement)ch);
                        // Keyed by index: a later element with the same index replaces an earlier
                        // one. Elements with no readable index all read as 0 and collapse into
                        // one.
                        list[item.index] = item;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Rewrites one child list of the device node; forServer adds the communication object indices.
        /// </summary>
        private void WriteElements<T>(XmlNode node, string container, Dictionary<int, T> list, bool forServer) where T : SysDorvadorElement
        {
            // With no node nothing is written, and the dictionary alone holds the change.
            if (node == null)
                return;
            XmlDocument doc = node.OwnerDocument;
            XmlNode list_node = node[container];
            if (list_node == null)
            {
                list_node = doc.CreateElement(container);
                node.AppendChild(list_node);
            }
            // RemoveAll clears the container's children and its attributes, so elements deleted
            // from the dictionary don't linger. Items are then written in the dictionary's
            // enumeration order.
            list_node.RemoveAll();
            foreach (T item in list.Values)
            {
                XmlElement item_node = doc.CreateElement(item.ElementName);
                if (forServer)
                    item.updateNodeForServer(item_node);
                else
                    item.updateNode(item_node);
                list_node.AppendChild(item_node);
            }
        }

        /// <summary>
        /// Without a node only the field changes.
        /// </summary>
        private void SetAttr(string attr, string value)
        {
            if (my_node != null)
                ((XmlElement)my_node).SetAttribute(attr, value);
        }

        /// <summary>
        /// Maps every address of a group onto one object. False when an address can't be mapped;
        /// an empty group gives no object.
        /// </summary>
        private bool MapKnxGroup(KnxReadGroup grp, CommunicationObject.ObjFunctionType funct, ArrayList comm_objects, Hashtable ets_coll, out CommunicationObject comm)
        {
            // Set first, so an empty group, or a failure on the first address, leaves the caller's
            // field null.
            comm = null;
            if (grp == null || grp.groups.Count == 0)
                return true;
            comm = KnxGroupIntoCommObjExt(this, grp.groups[0].RawAddress, grp.groups[0].ToString(), true, funct, comm_objects, ets_coll, null, grp.groups.Count > 1);
            if (comm == null)
                return false;
            // Each further address passes the first object back in and must get that same object
            // back. Any other result, null included, counts as a failure.
            for (int i = 1; i < grp.groups.Count; i++)
            {
                if (KnxGroupIntoCommObjExt(this, grp.groups[i].RawAddress, grp.groups[i].ToString(), true, funct, comm_objects, ets_coll, comm, true) != comm)
                    return false;
            }
            return true;
        }

        private static CommunicationObject NewInfoObject(ArrayList comm_objects)
        {
            CommunicationObject comm = new CommunicationObject();
            comm._type = CommunicationObject.ObjType.COMMUNICATION_OBJECT_INFO;
            // The index is the object's position in comm_objects, as ArrayList.Add returns it. The
            // list must not be reordered once objects are created, or the saved indices point at
            // the wrong objects.
            comm._index = comm_objects.Add(comm);
            return comm;
        }

        /// <summary>
        /// Builds the device's objects: the main one, one UI object per element (two for a scene,
        /// on/off and dimmer/selector; one per value for an HVAC), and the KNX groups of the
        /// elements that use the gateway. Stops at the first group that can't be mapped.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Status objects belong to the comm_objects list of a single run, so they are dropped
            // here and requested again. Keeping them would write indices that point into an
            // earlier list.
            _status_comm_objs.Clear();
            // Objects are created in a fixed order: the main object, then scenes, colour macros,
            // other macros and HVACs. Example: two scenes, one colour macro and one HVAC, none on
            // the gateway, give 1 + 2×2 + 1 + 9 = 15 objects, at indices n to n+14.
            _main_comm_object = NewInfoObject(comm_objects);
            ((XmlElement)oggetto).SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            foreach (SysDorvadorScene sc in _scenes.Values)
            {
                // Every scene gets its two UI objects whether or not it uses the gateway.
                sc._ui_comm_obj = NewInfoObject(comm_objects);
                sc._ui_dimm_select_comm_obj = NewInfoObject(comm_objects);
                // Clears the gateway objects of a previous run. Without this, a scene taken off
                // the gateway would keep them, and updateNodeForServer would still write their
                // indices.
                sc._on_off_comm_obj = sc._value_comm_obj = sc._dimm_comm_obj = null;
                if (sc.use_gateway)
                {
                    // A false return ends the whole run. Objects already added to comm_objects
                    // stay in the list.
                    if (!MapKnxGroup(sc.knx_on_off_group, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, out sc._on_off_comm_obj))
                        return false;
                    if (sc.light_type == SysDorvadorScene.SysDorvadorLightType.dimmer)
                    {
                        if (!MapKnxGroup(sc.knx_value_group, CommunicationObject.ObjFunctionType.DPST_indipendentControl, comm_objects, ets_coll, out sc._value_comm_obj))
                            return false;
                        if (!MapKnxGroup(sc.knx_dimm_group, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, out sc._dimm_comm_obj))
                            return false;
                    }
                }
            }
            foreach (SysDorvadorMacroColors mc in _macros_colors.Values)
                mc._ui_comm_obj = NewInfoObject(comm_objects);
            foreach (SysDorvadorMacroOthers mo in _macros_others.Values)
                mo._ui_comm_obj = NewInfoObject(comm_objects);
            foreach (SysDorvadorHVAC hv in _hvacs.Values)
            {
                // Nine UI objects per HVAC are always created here, even while enable_hvac is off.
                // The gateway only adds the four KNX objects.
                hv._ui_comm_obj = NewInfoObject(comm_objects);
                hv._ui_comm_obj_actual_temp = NewInfoObject(comm_objects);
                hv._ui_comm_obj_set_temp = NewInfoObject(comm_objects);
                hv._ui_comm_obj_mode_set = NewInfoObject(comm_objects);
                hv._ui_comm_obj_mode_fb = NewInfoObject(comm_objects);
                hv._ui_comm_obj_mode_cool_on_off = NewInfoObject(comm_objects);
                hv._ui_comm_obj_mode_heat_on_off = NewInfoObject(comm_objects);
                hv._ui_comm_obj_fanspeed = NewInfoObject(comm_objects);
                hv._ui_comm_obj_enable_dis = NewInfoObject(comm_objects);
                // Same reset for the HVAC gateway objects, for the same reason.
                hv._on_off_comm_obj = hv._mode_comm_obj = hv._fan_comm_obj = hv._setpoint_comm_obj = null;
                if (hv.use_gateway)
                {
                    if (!MapKnxGroup(hv.knx_on_off_group, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, out hv._on_off_comm_obj))
                        return false;
                    if (!MapKnxGroup(hv.knx_mode_group, CommunicationObject.ObjFunctionType.DPST_indipendentControl, comm_objects, ets_coll, out hv._mode_comm_obj))
                        return false;
                    if (!MapKnxGroup(hv.knx_fan_group, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, out hv._fan_comm_obj))
                        return false;
                    if (!MapKnxGroup(hv.knx_setpoint_group, CommunicationObject.ObjFunctionType.DPST_temp, comm_objects, ets_coll, out hv._setpoint_comm_obj))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the lists again with the object indices, and the status objects requested.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Must run after generateCommunicationObj, since the indices written here are the ones
            // it assigned. WriteObj skips null objects, so an empty KNX group or a scene without
            // the gateway leaves no attribute.
            WriteElements(oggetto, "Scenes", _scenes, true);
            WriteElements(oggetto, "HVACs", _hvacs, true);
            WriteElements(oggetto, "MacrosColors", _macros_colors, true);
            WriteElements(oggetto, "MacrosOthers", _macros_others, true);
            // One attribute per requested status, named after it. For example, "power_kwh" becomes
            // "power_kwh_comm_obj".
            foreach (KeyValuePair<string, CommunicationObject> st in _status_comm_objs)
                ((XmlElement)oggetto).SetAttribute(st.Key + "_comm_obj", st.Value._index.ToString());
            return true;
        }

        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            CommunicationObject comm_object;
            // The same name always returns the same object, so every caller asking for one status
            // shares it. Every status object is 1-byte, the binary ones included.
            if (!_status_comm_objs.TryGetValue(comm_obj_name, out comm_object))
            {
                comm_object = new CommunicationObject();
                comm_object._type = CommunicationObject.ObjType._1byte;
                comm_object._index = comm_objects.Add(comm_object);
                _status_comm_objs[comm_obj_name] = comm_object;
            }
            return comm_object;
        }

        public override bool HasKNXGroup(string knxGroup)
        {
            // Macros carry no KNX groups, so only scenes and HVACs are searched before the base
            // check.
            foreach (SysDorvadorScene sc in _scenes.Values)
            {
                if (sc.HasKNXGroup(knxGroup))
                    return true;
            }
            foreach (SysDorvadorHVAC hv in _hvacs.Values)
            {
                if (hv.HasKNXGroup(knxGroup))
                    return true;
            }
            return base.HasKNXGroup(knxGroup);
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        public override void generateCommandDescs()
        {
            // Removed first because this runs again whenever enable_hvac changes. Otherwise the
            // commands would be added a second time.
            removeCommandDescs();
            string html_name = getHtmlName();
            // Codes run 0, 1, 2… in call order, so inserting a command shifts the codes of every
            // later one. The HVAC commands come last, so enabling or disabling them leaves the
            // other codes unchanged.
            int code = 0;
            GenericCommandParam scene = new GenericCommandParam(Resources.SysDorvadorDevice.scenes, "scene");
            GenericCommandParam zone = new GenericCommandParam(Resources.SysDorvadorScene.cmd_zone_number, "zone");
            GenericCommandParam level = new GenericCommandParam(Resources.SysDorvadorScene.cmd_ch_level, "level");
            GenericCommandParam steps = new GenericCommandParam(Resources.SysDorvadorScene.cmd_steps_number, "steps");
            GenericCommandParam macro = new GenericCommandParam(Resources.SysDorvadorDevice.macros_others, "macro");
            GenericCommandParam hvac = new GenericCommandParam(Resources.SysDorvadorDevice.HVAC, "hvac");
            GenericCommandParam value = new GenericCommandParam(Resources.SysDorvadorDevice.value, "value");
            // Scenes and macros
            AddCommand("turnOnScene", Resources.SysDorvadorDevice.turnOnScene, html_name, code++, scene);
            AddCommand("turnOffScene", Resources.SysDorvadorDevice.turnOffScene, html_name, code++, scene);
            AddCommand("toggle", Resources.SysDorvadorDevice.toggle, html_name, code++, scene);
            AddCommand("sceneRaise", Resources.SysDorvadorDevice.sceneRaise, html_name, code++, scene, steps);
            AddCommand("sceneLower", Resources.SysDorvadorDevice.sceneLower, html_name, code++, scene, steps);
            AddCommand("sceneStore", Resources.SysDorvadorDevice.sceneStore, html_name, code++, scene);
            AddCommand("sceneChDictate", Resources.SysDorvadorDevice.sceneChDictate, html_name, code++, zone, level);
            AddCommand("raiseLastScene", Resources.SysDorvadorDevice.raiseLastScene, html_name, code++, steps);
            AddCommand("lowerLastScene", Resources.SysDorvadorDevice.lowerLastScene, html_name, code++, steps);
            AddCommand("storeLastScene", Resources.SysDorvadorDevice.storeLastScene, html_name, code++);
            AddCommand("askLastSceneNextCh", Resources.SysDorvadorDevice.askLastSceneNextCh, html_name, code++);
            AddCommand("raiseSpeedMacro", Resources.SysDorvadorDevice.raiseSpeedMacro, html_name, code++, macro);
            AddCommand("lowerSpeedMacro", Resources.SysDorvadorDevice.lowerSpeedMacro, html_name, code++, macro);
            // Room messages
            AddCommand("setHvacDNDStatus", Resources.SysDorvadorDevice.setHvacDNDStatus, html_name, code++, value);
            AddCommand("setHvacMURStatus", Resources.SysDorvadorDevice.setHvacMURStatus, html_name, code++, value);
            AddCommand("setHvacSOSStatus", Resources.SysDorvadorDevice.setHvacSOSStatus, html_name, code++, value);
            AddCommand("setHvacDoorbell", Resources.SysDorvadorDevice.setHvacDoorbell, html_name, code++, value);
            AddCommand("setHvacUnlock", Resources.SysDorvadorDevice.setHvacUnlock, html_name, code++, value);
            AddCommand("sendGenericHexCommand", Resources.SysDorvadorDevice.sendGenericHexCommand, html_name, code++, new GenericCommandParam(Resources.SysDorvadorDevice.hexCommandString, "hexCommandString", GenericCommandParam.GenericCommandParamType.text));
            // HVAC, only with the HVAC extension enabled
            if (_enable_hvac)
            {
                AddCommand("setHvacMode", Resources.SysDorvadorDevice.setHvacMode, html_name, code++, hvac, value);
                AddCommand("setHvacFanSpeed", Resources.SysDorvadorDevice.setHvacFanSpeed, html_name, code++, hvac, value);
                AddCommand("setHvacTemp", Resources.SysDorvadorDevice.setHvacTemp, html_name, code++, hvac, value);
                AddCommand("hvac_mode_on", Resources.SysDorvadorDevice.hvac_mode_on, html_name, code++, hvac);
                AddCommand("hvac_mode_cool", Resources.SysDorvadorDevice.hvac_mode_cool, html_name, code++, hvac);
                AddCommand("hvac_mode_heat", Resources.SysDorvadorDevice.hvac_mode_heat, html_name, code++, hvac);
                AddCommand("hvac_mode_fan", Resources.SysDorvadorDevice.hvac_mode_fan, html_name, code++, hvac);
                AddCommand("hvac_fan_low", Resources.SysDorvadorDevice.hvac_fan_low, html_name, code++, hvac);
                AddCommand("hvac_fan_mid", Resources.SysDorvadorDevice.hvac_fan_mid, html_name, code++, hvac);
                AddCommand("hvac_fan_high", Resources.SysDorvadorDevice.hvac_fan_high, html_name, code++, hvac);
                AddCommand("hvac_temp_up", Resources.SysDorvadorDevice.hvac_temp_up, html_name, code++, hvac);
                AddCommand("hvac_temp_down", Resources.SysDorvadorDevice.hvac_temp_down, html_name, code++, hvac);
            }
        }

        private void AddCommand(string cmd_name, string description, string html_name, int code, params GenericCommandParam[] parameters)
        {
            // The description is prefixed with the device name. With no parameters, null is passed
            // instead of an empty array.
            new GenericCommandDesc(cmd_name, name + "-" + description, parameters.Length, parameters.Length > 0 ? parameters : null, html_name, index, this, code, 10, commonDefs.DORVADOR_PRIORITY, code).addCommandToSystem();
        }

        public override void removeCommandDescs()
        {
            removeCommandsFromSystemByObjectHtmlNameAndIndex(getHtmlName(), index);
        }

        public override void generateStatusDescs()
        {
            // Removed first, since the enable_hvac setter calls this again.
            removeStatusDescs();
            string html_name = getHtmlName();
            // Ids run in call order like the command codes. The HVAC statuses come last, so
            // toggling them leaves the other ids unchanged.
            int id = 0;
            string inputs = Resources.SysDorvadorDevice.Inputs;
            AddStatus("in1", Resources.SysDorvadorDevice.Get_In1_Motion_status, inputs, true, html_name, id++);
            AddStatus("in2", Resources.SysDorvadorDevice.Get_In2_Entry_locked_status, inputs, true, html_name, id++);
            AddStatus("in3", Resources.SysDorvadorDevice.Get_In3_Entry_door_status, inputs, true, html_name, id++);
            AddStatus("in4", Resources.SysDorvadorDevice.Get_In4_Veranda_door_status, inputs, true, html_name, id++);
            AddStatus("in5", Resources.SysDorvadorDevice.Get_In5_Room_1_Veranda_door_status, inputs, true, html_name, id++);
            AddStatus("in6", Resources.SysDorvadorDevice.Get_In6_Room_2_Veranda_door_status, inputs, true, html_name, id++);
            AddStatus("in7", Resources.SysDorvadorDevice.Get_In7_AC_leak_status, inputs, true, html_name, id++);
            AddStatus("in8", Resources.SysDorvadorDevice.Get_In8_Fire_alert_status, inputs, true, html_name, id++);
            string messages = Resources.SysDorvadorDevice.Messages;
            AddStatus("msg1", Resources.SysDorvadorDevice.Get_Msg1_Occupied_status, messages, true, html_name, id++);
            AddStatus("msg2", Resources.SysDorvadorDevice.Get_Msg2_MUR_status, messages, true, html_name, id++);
            AddStatus("msg3", Resources.SysDorvadorDevice.Get_Msg3_DND_status, messages, true, html_name, id++);
            AddStatus("msg4", Resources.SysDorvadorDevice.Get_Msg4_Doorbell_status, messages, true, html_name, id++);
            AddStatus("msg5", Resources.SysDorvadorDevice.Get_Msg5_Rented_status, messages, true, html_name, id++);
            AddStatus("msg6", Resources.SysDorvadorDevice.Get_Msg6_status, messages, true, html_name, id++);
            AddStatus("msg7", Resources.SysDorvadorDevice.Get_Msg7_SOS_status, messages, true, html_name, id++);
            AddStatus("msg8", Resources.SysDorvadorDevice.Get_Msg8_Unlock_status, messages, true, html_name, id++);
            // last_channel and lan_status belong to no group.
            AddStatus("last_channel", Resources.SysDorvadorDevice.Get_last_actuated_channel_number, null, false, html_name, id++);
            AddStatus("lan_status", Resources.SysDorvadorDevice.Get_the_status_of_LAN_communication, null, true, html_name, id++);
            string energy = Resources.SysDorvadorDevice.Energy;
            AddStatus("power_actual", Resources.SysDorvadorDevice.Get_Power_Actual, energy, false, html_name, id++);
            AddStatus("power_kwh", Resources.SysDorvadorDevice.Get_Power_kWh, energy, false, html_name, id++);
            AddStatus("power_bill", Resources.SysDorvadorDevice.Get_Power_Bill, energy, false, html_name, id++);
            if (_enable_hvac)
            {
                string hvac = Resources.SysDorvadorDevice.HVAC;
                AddStatus("hvac_mode", Resources.SysDorvadorDevice.Get_HVAC_Mode, hvac, false, html_name, id++);
                AddStatus("hvac_fan", Resources.SysDorvadorDevice.Get_HVAC_Fan_Speed, hvac, false, html_name, id++);
                AddStatus("hvac_setpoint", Resources.SysDorvadorDevice.Get_HVAC_setpoint_temperature, hvac, false, html_name, id++);
                AddStatus("hvac_actual_temp", Resources.SysDorvadorDevice.Get_HVAC_actual_temperature, hvac, false, html_name, id++);
            }
        }

        private void AddStatus(string status_name, string description, string group_name, bool binary, string html_name, int id)
        {
            // Binary statuses are ValueBin and the others plain Value.
            GenericStatusDesc status_desc = new GenericStatusDesc(status_name, name + "-" + description, binary ? GenericStatusDesc.GenericStatusDescType.ValueBin : GenericStatusDesc.GenericStatusDescType.Value, 0, null, html_name, index, this, id, status_name, 10, commonDefs.DORVADOR_PRIORITY, id, null, null, group_name);
            this.addStatusToSystem(status_desc);
        }

        public override void removeStatusDescs()
        {
            removeStatusFromSystemByObjectHtmlNameAndIndex(getHtmlName(), index);
        }

        [Browsable(true), PropertyOrder(40)]
        public string host
        {
            get { return _host; }
            // A null host is written as an empty attribute. init then reads it back as an empty
            // string, not null.
            set { _host = value; SetAttr("host", value ?? ""); }
        }

        [Browsable(true), PropertyOrder(41)]
        public int tcp_port
        {
            get { return _tcp_port; }
            set { _tcp_port = value; SetAttr("tcp_port", value.ToString()); }
        }

        [Browsable(true), PropertyOrder(42), TypeConverter(typeof(MyBoolConverter))]
        public bool use_udp_adapter
        {
            get { return _use_udp_adapter; }
            set { _use_udp_adapter = value; SetAttr("use_udp_adapter", value ? "1" : "0"); }
        }

        [Browsable(true), PropertyOrder(43), TypeConverter(typeof(MyBoolConverter))]
        public bool use_comm_port
        {
            get { return _use_comm_port; }
            set { _use_comm_port = value; SetAttr("use_comm_port", value ? "1" : "0"); }
        }

        [Browsable(true), PropertyOrder(44)]
        public int com_port_num
        {
            get { return _com_port_num; }
            set { _com_port_num = value; SetAttr("com_port_num", value.ToString()); }
        }

        /// <summary>
        /// The HVAC commands and statuses are published only with the extension enabled.
        /// </summary>
        [Browsable(true), PropertyOrder(50), TypeConverter(typeof(MyBoolConverter))]
        public bool enable_hvac
        {
            get { return _enable_hvac; }
            set
            {
                // Setting the flag republishes commands and statuses at once, because the HVAC
                // ones exist only while it is true.
                _enable_hvac = value;
                SetAttr("enable_hvac", value ? "1" : "0");
                generateCommandDescs();
                generateStatusDescs();
            }
        }

        [Browsable(true), PropertyOrder(51), TypeConverter(typeof(MyBoolConverter))]
        public bool flag_send_mode_fan
        {
            get { return _flag_send_mode_fan; }
            set { _flag_send_mode_fan = value; SetAttr("flag_send_mode_fan", value ? "1" : "0"); }
        }

        [Browsable(true), PropertyOrder(52), TypeConverter(typeof(MyBoolConverter))]
        public bool flag_send_preset
        {
            get { return _flag_send_preset; }
            set { _flag_send_preset = value; SetAttr("flag_send_preset", value ? "1" : "0"); }
        }

        [Browsable(true), PropertyOrder(53)]
        public double kwh_cost
        {
            get { return _kwh_cost; }
            // Invariant culture, matching the parse in init.
            set { _kwh_cost = value; SetAttr("kwh_cost", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        [Browsable(true), PropertyOrder(55), TypeConverter(typeof(MyBoolConverter))]
        public bool scene0_10_gen_off
        {
            get { return _scene0_10_gen_off; }
            set { _scene0_10_gen_off = value; SetAttr("scene0_10_gen_off", value ? "1" : "0"); }
        }

        [Browsable(true), PropertyOrder(56), TypeConverter(typeof(MyBoolConverter))]
        public bool scene1_10_gen_zones
        {
            get { return _scene1_10_gen_zones; }
            set { _scene1_10_gen_zones = value; SetAttr("scene1_10_gen_zones", value ? "1" : "0"); }
        }

        [Browsable(true), PropertyOrder(57), TypeConverter(typeof(MyBoolConverter))]
        public bool scene11_20_gen_off
        {
            get { return _scene11_20_gen_off; }
            set { _scene11_20_gen_off = value; SetAttr("scene11_20_gen_off", value ? "1" : "0"); }
        }

        [Browsable(true), PropertyOrder(58), TypeConverter(typeof(MyBoolConverter))]
        public bool scene11_20_gen_zones
        {
            get { return _scene11_20_gen_zones; }
            set { _scene11_20_gen_zones = value; SetAttr("scene11_20_gen_zones", value ? "1" : "0"); }
        }

        [Browsable(true), PropertyOrder(60), Editor(typeof(SysDorvadorElementsEditor<SysDorvadorScene>), typeof(UITypeEditor)), IgnoreSetUndo, EvokeCollectionEditor]
        public Dictionary<int, SysDorvadorScene> scenes
        {
            get { return _scenes; }
            // The list setters are the only place the element XML is rewritten. Changing an
            // element's own properties touches only the object, until the list is set again or
            // generateCommunicationObjPost runs.
            set { _scenes = value; WriteElements(my_node, "Scenes", value, false); }
        }

        [Browsable(true), PropertyOrder(61), Editor(typeof(SysDorvadorElementsEditor<SysDorvadorMacroColors>), typeof(UITypeEditor)), IgnoreSetUndo, EvokeCollectionEditor]
        public Dictionary<int, SysDorvadorMacroColors> macros_colors
        {
            get { return _macros_colors; }
            set { _macros_colors = value; WriteElements(my_node, "MacrosColors", value, false); }
        }

        [Browsable(true), PropertyOrder(62), Editor(typeof(SysDorvadorElementsEditor<SysDorvadorMacroOthers>), typeof(UITypeEditor)), IgnoreSetUndo, EvokeCollectionEditor]
        public Dictionary<int, SysDorvadorMacroOthers> macros_others
        {
            get { return _macros_others; }
            set { _macros_others = value; WriteElements(my_node, "MacrosOthers", value, false); }
        }

        [Browsable(true), PropertyOrder(63), Editor(typeof(SysDorvadorElementsEditor<SysDorvadorHVAC>), typeof(UITypeEditor)), IgnoreSetUndo, EvokeCollectionEditor]
        public Dictionary<int, SysDorvadorHVAC> hvacs
        {
            get { return _hvacs; }
            set { _hvacs = value; WriteElements(my_node, "HVACs", value, false); }
        }

        /// <summary>
        /// What the device's lists hold in common: a name, an index, and the UI object a widget uses.
        /// </summary>
        public abstract class SysDorvadorElement : CollectibleObject
        {
            private string _name;
            private int _index;

            public bool used_in_ui;

            [JsonIgnore]
            public CommunicationObject _ui_comm_obj;

            [Browsable(false)]
            public abstract string ElementName { get; }

            public virtual void init(XmlElement node)
            {
                _name = node.GetAttribute("label");
                _index = ReadInt(node, "index", 0);
            }

            public virtual void updateNode(XmlElement node)
            {
                node.SetAttribute("label", _name ?? "");
                node.SetAttribute("index", _index.ToString());
            }

            public virtual void updateNodeForServer(XmlElement node)
            {
                // Writes the editable attributes first, then the object indices. Only the
                // forServer pass of WriteElements adds the indices.
                updateNode(node);
                WriteObj(node, "ui_comm_obj", _ui_comm_obj);
            }

            protected static void WriteObj(XmlElement node, string attr, CommunicationObject comm)
            {
                if (comm != null)
                    node.SetAttribute(attr, comm._index.ToString());
            }

            protected static KnxReadGroup ReadGroup(XmlElement node, string attr)
            {
                string q = node.GetAttribute(attr);
                // An empty attribute gives an empty group rather than null, so every group field
                // is non-null after init. Has still checks for null because the setters accept it.
                return string.IsNullOrEmpty(q) ? new KnxReadGroup(true) : new KnxReadGroup(true, q);
            }

            protected static KnxWriteGroup ReadWriteGroup(XmlElement node, string attr)
            {
                string q = node.GetAttribute(attr);
                return string.IsNullOrEmpty(q) ? new KnxWriteGroup(true) : new KnxWriteGroup(true, q);
            }

            protected static bool Has(KnxGroupAddress grp, string knxGroup)
            {
                return grp != null && grp.hasKNXGroup(knxGroup);
            }

            [Browsable(true), PropertyOrder(10)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            [Browsable(false), IgnoreGridView]
            public int index
            {
                get { return _index; }
                set { _index = value; }
            }

            public override string ToString()
            {
                return _name;
            }
        }

        /// <summary>
        /// A lighting scene (channel) of the device, with the KNX groups that drive it through the gateway.
        /// </summary>
        public class SysDorvadorScene : SysDorvadorElement
        {
            public enum SysDorvadorLightType
            {
                on_off,
                dimmer
            }

            private int _room;
            private int _light_point;
            private int _group;
            private int _interf;
            private SysDorvadorLightType _light_type;
            private bool _use_gateway;
            /// <summary>
            /// The initialisers give an element made in the editor empty groups before init ever
            /// runs for it.
            /// </summary>
            private KnxReadGroup _knx_on_off_group = new KnxReadGroup(true);
            private KnxWriteGroup _knx_on_off_fb_group = new KnxWriteGroup(true);
            private KnxReadGroup _knx_value_group = new KnxReadGroup(true);
            private KnxWriteGroup _knx_value_fb_group = new KnxWriteGroup(true);
            private KnxReadGroup _knx_dimm_group = new KnxReadGroup(true);

            [JsonIgnore]
            public CommunicationObject _ui_dimm_select_comm_obj;
            [JsonIgnore]
            public CommunicationObject _on_off_comm_obj;
            [JsonIgnore]
            public CommunicationObject _value_comm_obj;
            [JsonIgnore]
            public CommunicationObject _dimm_comm_obj;

            public override string ElementName { get { return "Scene"; } }

            public override string GetDefaultName()
            {
                return Resources.SysDorvadorScene.default_name;
            }

            public override void init(XmlElement node)
            {
                base.init(node);
                _room = ReadInt(node, "room", 0);
                _light_point = ReadInt(node, "light_point", 0);
                _group = ReadInt(node, "group", 0);
                _interf = ReadInt(node, "interface", 0);
                // A light_type number outside the enum is kept as it is. generateCommunicationObj
                // tests only for dimmer, so such a value is handled like on_off.
                _light_type = (SysDorvadorLightType)ReadInt(node, "light_type", 0);
                _use_gateway = node.GetAttribute("use_gateway") == "1";
                _knx_on_off_group = ReadGroup(node, "knx_on_off_group");
                _knx_on_off_fb_group = ReadWriteGroup(node, "knx_on_off_fb_group");
                _knx_value_group = ReadGroup(node, "knx_value_group");
                _knx_value_fb_group = ReadWriteGroup(node, "knx_value_fb_group");
                _knx_dimm_group = ReadGroup(node, "knx_dimm_group");
            }

            public override void updateNode(XmlElement node)
            {
                base.updateNode(node);
                node.SetAttribute("room", _room.ToString());
                node.SetAttribute("light_point", _light_point.ToString());
                node.SetAttribute("group", _group.ToString());
                node.SetAttribute("interface", _interf.ToString());
                node.SetAttribute("light_type", ((int)_light_type).ToString());
                node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
                node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());
                node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());
                node.SetAttribute("knx_value_group", _knx_value_group.ToString());
                node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
                node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());
            }

            public override void updateNodeForServer(XmlElement node)
            {
                base.updateNodeForServer(node);
                WriteObj(node, "ui_dimm_select_comm_obj", _ui_dimm_select_comm_obj);
                WriteObj(node, "on_off_comm_obj", _on_off_comm_obj);
                WriteObj(node, "value_comm_obj", _value_comm_obj);
                WriteObj(node, "dimm_comm_obj", _dimm_comm_obj);
            }

            public bool HasKNXGroup(string knxGroup)
            {
                // The feedback groups are saved and counted here, but generateCommunicationObj
                // maps only the on/off, value and dimmer groups.
                return Has(_knx_on_off_group, knxGroup) || Has(_knx_on_off_fb_group, knxGroup) || Has(_knx_value_group, knxGroup)
                    || Has(_knx_value_fb_group, knxGroup) || Has(_knx_dimm_group, knxGroup);
            }

            [Browsable(true), PropertyOrder(30)]
            public int room
            {
                get { return _room; }
                set { _room = value; }
            }

            [Browsable(true), PropertyOrder(31)]
            public int light_point
            {
                get { return _light_point; }
                set { _light_point = value; }
            }

            [Browsable(true), PropertyOrder(32)]
            public int group
            {
                get { return _group; }
                set { _group = value; }
            }

            [Browsable(true), PropertyOrder(34)]
            public int interf
            {
                get { return _interf; }
                set { _interf = value; }
            }

            [Browsable(true), PropertyOrder(35), TypeConverter(typeof(MyEnumExpandableConverter))]
            public SysDorvadorLightType light_type
            {
                get { return _light_type; }
                set { _light_type = value; }
            }

            [Browsable(true), PropertyOrder(80), TypeConverter(typeof(MyBoolConverter))]
            public bool use_gateway
            {
                get { return _use_gateway; }
                set { _use_gateway = value; }
            }

            [Browsable(true), PropertyOrder(81), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_on_off_group
            {
                get { return _knx_on_off_group; }
                set { _knx_on_off_group = value; }
            }

            [Browsable(true), PropertyOrder(82), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_on_off_fb_group
            {
                get { return _knx_on_off_fb_group; }
                set { _knx_on_off_fb_group = value; }
            }

            [Browsable(true), PropertyOrder(83), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_value_group
            {
                get { return _knx_value_group; }
                set { _knx_value_group = value; }
            }

            [Browsable(true), PropertyOrder(84), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_value_fb_group
            {
                get { return _knx_value_fb_group; }
                set { _knx_value_fb_group = value; }
            }

            [Browsable(true), PropertyOrder(85), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_dimm_group
            {
                get { return _knx_dimm_group; }
                set { _knx_dimm_group = value; }
            }
        }

        /// <summary>
        /// An HVAC unit of the device, with the objects the comfort widget reads and the KNX groups
        /// that drive it through the gateway.
        /// </summary>
        public class SysDorvadorHVAC : SysDorvadorElement
        {
            private int _hvac_id;
            private bool _use_gateway;
            private KnxReadGroup _knx_on_off_group = new KnxReadGroup(true);
            private KnxWriteGroup _knx_on_off_fb_group = new KnxWriteGroup(true);
            private KnxReadGroup _knx_mode_group = new KnxReadGroup(true);
            private KnxWriteGroup _knx_mode_group_fb = new KnxWriteGroup(true);
            private KnxReadGroup _knx_fan_group = new KnxReadGroup(true);
            private KnxWriteGroup _knx_fan_group_fb = new KnxWriteGroup(true);
            private KnxReadGroup _knx_setpoint_group = new KnxReadGroup(true);
            private KnxWriteGroup _knx_setpoint_group_fb = new KnxWriteGroup(true);
            private KnxWriteGroup _knx_actual_temp_group_fb = new KnxWriteGroup(true);

            [JsonIgnore]
            public CommunicationObject _ui_comm_obj_actual_temp, _ui_comm_obj_set_temp, _ui_comm_obj_mode_set, _ui_comm_obj_mode_fb,
                _ui_comm_obj_mode_cool_on_off, _ui_comm_obj_mode_heat_on_off, _ui_comm_obj_fanspeed, _ui_comm_obj_enable_dis;
            [JsonIgnore]
            public CommunicationObject _on_off_comm_obj, _mode_comm_obj, _fan_comm_obj, _setpoint_comm_obj;

            public override string ElementName { get { return "HVAC"; } }

            public override string GetDefaultName()
            {
                return Resources.SysDorvadorHVAC.default_name;
            }

            public override void init(XmlElement node)
            {
                base.init(node);
                _hvac_id = ReadInt(node, "hvac_id", 0);
                _use_gateway = node.GetAttribute("use_gateway") == "1";
                _knx_on_off_group = ReadGroup(node, "knx_on_off_group");
                _knx_on_off_fb_group = ReadWriteGroup(node, "knx_on_off_fb_group");
                _knx_mode_group = ReadGroup(node, "knx_mode_group");
                _knx_mode_group_fb = ReadWriteGroup(node, "knx_mode_group_fb");
                _knx_fan_group = ReadGroup(node, "knx_fan_group");
                _knx_fan_group_fb = ReadWriteGroup(node, "knx_fan_group_fb");
                _knx_setpoint_group = ReadGroup(node, "knx_setpoint_group");
                _knx_setpoint_group_fb = ReadWriteGroup(node, "knx_setpoint_group_fb");
                _knx_actual_temp_group_fb = ReadWriteGroup(node, "knx_actual_temp_group_fb");
            }

            public override void updateNode(XmlElement node)
            {
                base.updateNode(node);
                node.SetAttribute("hvac_id", _hvac_id.ToString());
                node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
                node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());
                node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());
                node.SetAttribute("knx_mode_group", _knx_mode_group.ToString());
                node.SetAttribute("knx_mode_group_fb", _knx_mode_group_fb.ToString());
                node.SetAttribute("knx_fan_group", _knx_fan_group.ToString());
                node.SetAttribute("knx_fan_group_fb", _knx_fan_group_fb.ToString());
                node.SetAttribute("knx_setpoint_group", _knx_setpoint_group.ToString());
                node.SetAttribute("knx_setpoint_group_fb", _knx_setpoint_group_fb.ToString());
                node.SetAttribute("knx_actual_temp_group_fb", _knx_actual_temp_group_fb.ToString());
            }

            public override void updateNodeForServer(XmlElement node)
            {
                base.updateNodeForServer(node);
                WriteObj(node, "ui_comm_obj_actual_temp", _ui_comm_obj_actual_temp);
                WriteObj(node, "ui_comm_obj_set_temp", _ui_comm_obj_set_temp);
                WriteObj(node, "ui_comm_obj_mode_set", _ui_comm_obj_mode_set);
                WriteObj(node, "ui_comm_obj_mode_fb", _ui_comm_obj_mode_fb);
                WriteObj(node, "ui_comm_obj_mode_cool_on_off", _ui_comm_obj_mode_cool_on_off);
                WriteObj(node, "ui_comm_obj_mode_heat_on_off", _ui_comm_obj_mode_heat_on_off);
                WriteObj(node, "ui_comm_obj_fanspeed", _ui_comm_obj_fanspeed);
                WriteObj(node, "ui_comm_obj_enable_dis", _ui_comm_obj_enable_dis);
                WriteObj(node, "on_off_comm_obj", _on_off_comm_obj);
                WriteObj(node, "mode_comm_obj", _mode_comm_obj);
                WriteObj(node, "fan_comm_obj", _fan_comm_obj);
                WriteObj(node, "setpoint_comm_obj", _setpoint_comm_obj);
            }

            public bool HasKNXGroup(string knxGroup)
            {
                // The feedback groups, actual temperature among them, are saved and counted here,
                // but generateCommunicationObj maps only the on/off, mode, fan and setpoint
                // groups.
                return Has(_knx_on_off_group, knxGroup) || Has(_knx_on_off_fb_group, knxGroup) || Has(_knx_mode_group, knxGroup)
                    || Has(_knx_mode_group_fb, knxGroup) || Has(_knx_fan_group, knxGroup) || Has(_knx_fan_group_fb, knxGroup)
                    || Has(_knx_setpoint_group, knxGroup) || Has(_knx_setpoint_group_fb, knxGroup) || Has(_knx_actual_temp_group_fb, knxGroup);
            }

            [Browsable(true), PropertyOrder(30)]
            public int hvac_id
            {
                get { return _hvac_id; }
                set { _hvac_id = value; }
            }

            [Browsable(true), PropertyOrder(80), TypeConverter(typeof(MyBoolConverter))]
            public bool use_gateway
            {
                get { return _use_gateway; }
                set { _use_gateway = value; }
            }

            [Browsable(true), PropertyOrder(81), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_on_off_group
            {
                get { return _knx_on_off_group; }
                set { _knx_on_off_group = value; }
            }

            [Browsable(true), PropertyOrder(82), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_on_off_fb_group
            {
                get { return _knx_on_off_fb_group; }
                set { _knx_on_off_fb_group = value; }
            }

            [Browsable(true), PropertyOrder(83), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_mode_group
            {
                get { return _knx_mode_group; }
                set { _knx_mode_group = value; }
            }

            [Browsable(true), PropertyOrder(84), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_mode_group_fb
            {
                get { return _knx_mode_group_fb; }
                set { _knx_mode_group_fb = value; }
            }

            [Browsable(true), PropertyOrder(85), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_fan_group
            {
                get { return _knx_fan_group; }
                set { _knx_fan_group = value; }
            }

            [Browsable(true), PropertyOrder(86), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_fan_group_fb
            {
                get { return _knx_fan_group_fb; }
                set { _knx_fan_group_fb = value; }
            }

            [Browsable(true), PropertyOrder(87), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_setpoint_group
            {
                get { return _knx_setpoint_group; }
                set { _knx_setpoint_group = value; }
            }

            [Browsable(true), PropertyOrder(88), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_setpoint_group_fb
            {
                get { return _knx_setpoint_group_fb; }
                set { _knx_setpoint_group_fb = value; }
            }

            [Browsable(true), PropertyOrder(89), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_actual_temp_group_fb
            {
                get { return _knx_actual_temp_group_fb; }
                set { _knx_actual_temp_group_fb = value; }
            }
        }

        /// <summary>
        /// A colour macro of the device.
        /// </summary>
        public class SysDorvadorMacroColors : SysDorvadorElement
        {
            /// <summary>
            /// Both macro kinds use the element name "Macro". They stay apart because each list has
            /// its own container.
            /// </summary>
            public override string ElementName { get { return "Macro"; } }

            public override string GetDefaultName()
            {
                return Resources.SysDorvadorDevice.macros_colors;
            }
        }

        /// <summary>
        /// Any other macro of the device.
        /// </summary>
        public class SysDorvadorMacroOthers : SysDorvadorElement
        {
            public override string ElementName { get { return "Macro"; } }

            public override string GetDefaultName()
            {
                return Resources.SysDorvadorDevice.macros_others;
            }
        }

        /// <summary>
        /// Modal editor of one of the device's lists. It edits clones, so cancelling leaves the list
        /// as it was; OK hands back a new dictionary and the property setter rewrites the XML.
        /// </summary>
        public class SysDorvadorElementsEditor<T> : UITypeEditor where T : SysDorvadorElement
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                CollectionEditorPlus ce = new CollectionEditorPlus();
                ce.SetObjType(typeof(T));
                ce.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                ce.max_elements = 1000;

                UndoRedoManager.Instance().saveStackCondition();
                ce.my_list = new List<T>();
                foreach (T t in ((Dictionary<int, T>)value).Values)
                    ce.my_list.Add((T)t.Clone());
                UndoRedoManager.Instance().restoreStackCondition();

                UndoRedoManager.Instance().saveStackCondition();
                ce.Populate();
                ce.Text = context?.PropertyDescriptor?.DisplayName;
                if (ce.ShowDialog() == DialogResult.OK)
                {
                    Dictionary<int, T> new_list = new Dictionary<int, T>();
                    // Dictionary.Add throws ArgumentException when two items share an index.
                    // ReadElements instead keeps the last one with that index.
                    foreach (T t in ce.my_list)
                        new_list.Add(t.index, t);
                    // On OK the caller gets a new dictionary of the edited clones. Otherwise the
                    // original object is returned untouched.
                    value = new_list;
                }
                // Each saveStackCondition is matched by a restore. This one runs whether or not
                // the dialog returns OK.
                UndoRedoManager.Instance().restoreStackCondition();
                return value;
            }

            public string getTextForObject(object obj)
            {
                T item = (T)obj;
                // An unnamed element is listed under its type's default name.
                return string.IsNullOrEmpty(item.name) ? item.GetDefaultName() : item.name;
            }
        }
    }
}
