/*
 * Defines the project object for a home-automation gateway. It holds three keyed collections
 * (lights, automation points and heating zones), loads them from the project XML, shows them in
 * the property grid with modal collection editors, and registers the scenario commands the gateway
 * offers. At build time generateCommunicationObj appends communication objects to a shared
 * ArrayList, stores each list position as the _index of the objects it adds itself, and links KNX
 * group addresses through KnxGroupIntoCommObjExt. generateCommunicationObjPost must then run to
 * write those indices into the XML through each item's updateNodeForServer. Assigning a whole
 * dictionary through its property rewrites the matching XML list with updateNode, which leaves out
 * the indices.
 */
using commComponents;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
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
    /// init and the three collection editors key each item by its index property. A dictionary
    /// assigned from other code should follow the same rule, because the XML writers save only the
    /// values and the next init rebuilds the keys from the index attributes it finds.
    /// </summary>
    [UIComponentPriority(10, 10, 10, true, true)]
    public class SysGatewayMyHome : SysGenericObj
    {
        public System.Type LocalResource = typeof(sysComponents.Resources.SysGatewayMyHome);

        /// <summary>
        /// _lights is the field behind the lights property and is also read directly in this class.
        /// Both names refer to the same dictionary. Replacing it through the field skips the XML
        /// rewrite that the property setter performs.
        /// </summary>
        public Dictionary<int, SysGatewayMyHomeLight> _lights;
        /// <summary>
        /// Automation points, keyed like _lights. generateCommunicationObj iterates this field,
        /// while HasKNXGroup goes through the automations property, which returns the same object.
        /// </summary>
        public Dictionary<int, SysGatewayMyHomeAutomation> _automations;
        /// <summary>
        /// Heating zones, also keyed by index. Each zone later owns four UI communication objects,
        /// where a light or an automation gets one.
        /// </summary>
        public Dictionary<int, SysGatewayMyHomeHeating> _heating;

        /// <summary>
        /// Port used when the XML has no com_port_num attribute. The value changes only when init
        /// parses the attribute or the com_port_num property is set.
        /// </summary>
        private int _com_port_num = 20000;
                
        /// <summary>
        /// In the main project generateCommunicationObj creates a new object here on every build.
        /// Elsewhere init recreates it from the main_comm_object attribute and assigns only _index.
        /// It stays null when neither has run, or when the attribute is missing outside the main
        /// project.
        /// </summary>
        public CommunicationObject _main_comm_object;
                
        /// <summary>
        /// Null until init reads an ip_address attribute or the ip_address property is assigned.
        /// </summary>
        private string _ip_address;
        private List<GenericCommandDesc> _available_commands;

        /// <summary>
        /// base() runs before this body. The three dictionaries are then created empty, so loops
        /// over them work on a gateway whose XML has no list elements.
        /// </summary>
        public SysGatewayMyHome() : base()
        {
            _lights = new Dictionary<int, SysGatewayMyHomeLight>();
            _automations = new Dictionary<int, SysGatewayMyHomeAutomation>();
            _heating = new Dictionary<int, SysGatewayMyHomeHeating>();
        }

        /// <summary>
        /// The license check and getRequiredLicense name the same license type. If one is changed,
        /// the other has to follow, or a gateway could pass its check under a different license
        /// than the one it reports as required.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.MyHome);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.MyHome;
        }

        /// <summary>
        /// Loads the gateway settings and the three lists from the project XML.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // Base initialisation runs first. The gateway's own attributes and its three lists are
            // then read on top of whatever the base has set up.
            base.init(XmlCfg, dir);

            // When the attribute is absent, the field keeps its previous value: null for the IP,
            // 20000 for the port.
            if (XmlCfg.Attributes["ip_address"] != null)
            {
                _ip_address = XmlCfg.Attributes["ip_address"].Value;
            }

            // A node without this attribute loads with the default port of 20000. An existing but
            // empty attribute does reach Int32.Parse.
            if (XmlCfg.Attributes["com_port_num"] != null)
            {
                // Int32.Parse throws if the attribute is present but not a whole number.
                _com_port_num = Int32.Parse(XmlCfg.Attributes["com_port_num"].Value);
            }

            // The string indexer of XmlNode returns the first child element with this name, or
            // null. The dictionaries are not cleared before loading, so calling init again on the
            // same object keeps any entry whose index does not appear again in the XML.
            XmlNode nodo_luci = XmlCfg["Lights"];
            if (nodo_luci != null)
            {
                // The name test skips every other child, including comment and whitespace nodes.
                // Only Light elements reach the XmlElement cast inside the item's init.
                foreach (XmlNode ch in nodo_luci.ChildNodes)
                {
                    if (ch.Name == "Light")
                    {
                        // A new item for each element. Its constructor supplies empty groups, and
                        // init then replaces every group from the element's attributes. A
                        // malformed numeric attribute throws from init and stops the load of the
                        // whole gateway, including the lists not yet read.
                        SysGatewayMyHomeLight ll = new SysGatewayMyHomeLight();
                        ll.init(ch);
                        // Entries are keyed by their index attribute. If two entries share an
                        // index, the later one silently replaces the earlier.
                        _lights[ll.index] = ll;
                    }
                }
            }

            // Automation points load with the same pattern: only children named Automation are
            // read, and each is stored under its own index.
            XmlNode nodo_automations = XmlCfg["Automations"];
            if (nodo_automations != null)
            {
                foreach (XmlNode ch in nodo_automations.ChildNodes)
                {
                    if (ch.Name == "Automation")
                    {
                        // Unlike a light, an automation's init needs only the index attribute.
                        // Room, point, group and interface default to 0 when they are missing.
                        SysGatewayMyHomeAutomation ll = new SysGatewayMyHomeAutomation();
                        ll.init(ch);
                        _automations[ll.index] = ll;
                    }
                }
            }
            // The container is named Heatings and each child Heating. Both spellings must match
            // what generateCommunicationObjPost and the heating setter write, or saved zones will
            // not load back.
            XmlNode nodo_heatings = XmlCfg["Heatings"];
            if (nodo_heatings != null)
            {
                foreach (XmlNode ch in nodo_heatings.ChildNodes)
                {
                    if (ch.Name == "Heating")
                    {
                        // A heating item's init also requires a zone attribute, so a Heating
                        // element without one throws here.
                        SysGatewayMyHomeHeating ll = new SysGatewayMyHomeHeating();
                        ll.init(ch);
                        _heating[ll.index] = ll;
                    }
                }
            }

            // Outside the main project no objects are generated here. Instead, the main object is
            // rebuilt only with the index that generateCommunicationObj saved earlier.
            if (!is_main_project) // OPC_SERVER MODE - preparing data
            {
                // -1 is both the starting value and the default handed to the helper for a missing
                // attribute.
                int main_comm_obj_index = -1;
                // The main object is rebuilt only when the helper reports success. On failure
                // _main_comm_object keeps its previous value, which is null on a freshly built
                // gateway. Only the main object is rebuilt on this path; the per-item objects are
                // not.
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_obj_index, -1))
                {
                    // Only _index is restored. _type is not assigned here, unlike the object built
                    // in generateCommunicationObj.
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_comm_obj_index;
                }
            }

            // The lists must already be loaded here, because the later steps may read them.
            generateStatusAndCommandsAfterInit();
            // visualizzo proprietà dell'oggetto sul property editor
            this.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Builds the runtime communication objects and returns false at the first KNX group that
        /// cannot be mapped. Objects already added to comm_objects stay there when it returns
        /// false. Each object's position in comm_objects becomes its _index, so the order of the
        /// Add calls fixes the indices written to the XML.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            
            // The node must be an XmlElement, because the index is stored as an attribute. Any
            // other node type throws InvalidCastException before any object has been added to the
            // list.
            XmlElement my_node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            // oggetto main
            _main_comm_object = new CommunicationObject();
            // The type is set before the object enters the list. ArrayList keeps the reference, so
            // the list entry and this field are the same object.
            _main_comm_object._type = CommunicationObject.ObjType.COMMUNICATION_OBJECT_INFO;
            // ArrayList.Add returns the position of the new item, so the main object takes the
            // next free index. For example, with 12 objects already in the list it gets 12.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // This index is saved on the node so that init, when not in the main project, can
            // recreate the main object with the same index.
            my_node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            // oggetti luci UI
            foreach (SysGatewayMyHomeLight ll in lights.Values)
            {
                // Every light gets a UI object whether or not use_gateway is set. After a
                // successful build, updateNodeForServer can therefore write a ui_comm_obj index
                // for each light.
                ll._ui_comm_obj = new CommunicationObject();
                ll._ui_comm_obj._type = CommunicationObject.ObjType.COMMUNICATION_OBJECT_INFO;
                // Indices follow the order of the Add calls. With 12 objects already in the list,
                // the main object takes 12 and the first light's UI object takes 13, since nothing
                // runs between those two Adds. Later indices also depend on whether the
                // KnxGroupIntoCommObjExt calls between them append to the same list.
                ll._ui_comm_obj._index = comm_objects.Add(ll._ui_comm_obj);
                // These are reset before each build, so a light that stops using the gateway, or
                // loses its groups, does not keep objects from an earlier run.
                ll._on_off_comm_obj = null;
                ll._value_comm_obj = null;
                ll._dimm_comm_obj = null;

                // Without use_gateway the light keeps only its UI object. Its three gateway fields
                // stay null from the reset above, and updateNodeForServer then leaves out their
                // attributes.
                if (ll.use_gateway)
                {
                    // The first address in the group creates the object, with no parent passed.
                    // The last argument tells the call whether more addresses will be attached.
                    if (ll.knx_on_off_group != null && ll.knx_on_off_group.groups.Count > 0)
                    {
                        // The first address of the on/off group creates the object. A null result
                        // ends the whole build at once: lights, automations and zones not yet
                        // visited get no new objects, and those already visited keep theirs. The
                        // on_off function type is passed both for this address and for every
                        // address attached after it.
                        CommunicationObject comm = KnxGroupIntoCommObjExt(this, ll.knx_on_off_group.groups[0].RawAddress, ll.knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, ll.knx_on_off_group.groups.Count > 1);
                        if (comm != null)
                        {
                            ll._on_off_comm_obj = comm;
                        }
                        else
                        {
                            return false;
                        }
                        // Each further address is attached to the first address's object, passed
                        // as the parent. If the call returns any other object, the mapping is
                        // treated as failed. For example, three addresses give one object plus two
                        // attachments.
                        for (int i = 1; i < ll.knx_on_off_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, ll.knx_on_off_group.groups[i].RawAddress, ll.knx_on_off_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, comm, true) != comm)
                            {
                                return false;
                            }
                        }

                    }

                    // The value and dimming groups are mapped only for dimmer lights. For on_off
                    // lights these fields stay null even when groups are set.
                    if(ll.light_type == SysGatewayMyHomeLight.SysGatewayMyHomeLightType.dimmer)
                    {
                        // The value group is mapped with DPST_indipendentControl in both the
                        // creating call and the attaching calls, and the result is stored in
                        // _value_comm_obj. updateNodeForServer later saves it as value_comm_obj.
                        if (ll.knx_value_group != null && ll.knx_value_group.groups.Count > 0)
                        {
                            CommunicationObject comm = KnxGroupIntoCommObjExt(this, ll.knx_value_group.groups[0].RawAddress, ll.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.DPST_indipendentControl, comm_objects, ets_coll, null, ll.knx_value_group.groups.Count > 1);
                            if (comm != null)
                            {
                                ll._value_comm_obj = comm;
                            }
                            else
                            {
                                return false;
                            }
                            for (int i = 1; i < ll.knx_value_group.groups.Count; i++)
                            {
                                if (KnxGroupIntoCommObjExt(this, ll.knx_value_group.groups[i].RawAddress, ll.knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.DPST_indipendentControl, comm_objects, ets_coll, comm, true) != comm)
                                {
                                    return false;
                                }
                            }
                        }
                        // The dimming group is mapped with value1byte and stored in
                        // _dimm_comm_obj. It is tried after the value group, so a failure there
                        // returns before the dimming group is reached.
                        if (ll.knx_dimm_group != null && ll.knx_dimm_group.groups.Count > 0)
                        {
                            CommunicationObject comm = KnxGroupIntoCommObjExt(this, ll.knx_dimm_group.groups[0].RawAddress, ll.knx_dimm_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, null, ll.knx_dimm_group.groups.Count > 1);
                            if (comm != null)
                            {
                                ll._dimm_comm_obj = comm;
                            }
                            else
                            {
                                return false;
                            }
                            for (int i = 1; i < ll.knx_dimm_group.groups.Count; i++)
                            {
                                if (KnxGroupIntoCommObjExt(this, ll.knx_dimm_group.groups[i].RawAddress, ll.knx_dimm_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, comm, true) != comm)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

            }
            // oggetti automazioni UI
            foreach (SysGatewayMyHomeAutomation ll in _automations.Values)
            {
                // Each automation gets one UI object, as each light does. Its indices come after
                // all of the lights' objects, because the light loop has finished before this one
                // starts.
                ll._ui_comm_obj = new CommunicationObject();
                ll._ui_comm_obj._type = CommunicationObject.ObjType.COMMUNICATION_OBJECT_INFO;
                ll._ui_comm_obj._index = comm_objects.Add(ll._ui_comm_obj);

                // After this reset, an automation with use_gateway off, or with empty groups,
                // keeps no object from an earlier build, and updateNodeForServer writes only
                // ui_comm_obj for it.
                ll._stop_step_comm_obj = null;
                ll._move_comm_obj = null;
                ll._value_comm_obj = null;

                if (ll.use_gateway)
                {
                   
                    // The move group is mapped with value1byte and stored in _move_comm_obj.
                    if (ll.knx_move_group != null && ll.knx_move_group.groups.Count > 0)
                    {
                        CommunicationObject comm = KnxGroupIntoCommObjExt(this, ll.knx_move_group.groups[0].RawAddress, ll.knx_move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, null, ll.knx_move_group.groups.Count > 1);
                        if (comm != null)
                        {
                            ll._move_comm_obj = comm;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < ll.knx_move_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, ll.knx_move_group.groups[i].RawAddress, ll.knx_move_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, comm, true) != comm)
                            {
                                return false;
                            }
                        }

                    }
                    // The stop/step group is mapped with on_off. It is tried after the move group,
                    // so a failed move group returns before this one is reached.
                    if (ll.knx_stop_step_group != null && ll.knx_stop_step_group.groups.Count > 0)
                    {
                        CommunicationObject comm = KnxGroupIntoCommObjExt(this, ll.knx_stop_step_group.groups[0].RawAddress, ll.knx_stop_step_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, ll.knx_stop_step_group.groups.Count > 1);
                        if (comm != null)
                        {
                            ll._stop_step_comm_obj = comm;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < ll.knx_stop_step_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, ll.knx_stop_step_group.groups[i].RawAddress, ll.knx_stop_step_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, comm, true) != comm)
                            {
                                return false;
                            }
                        }

                    }

                    // The value group is mapped only when advancedActuator is also set. This
                    // matches when updateProperties shows the group in the grid.
                    if (ll.advancedActuator && ll.knx_value_group != null && ll.knx_value_group.groups.Count > 0)
                    {
                        // When created, this object's index is saved as value_comm_obj by the
                        // automation's updateNodeForServer.
                        CommunicationObject comm = KnxGroupIntoCommObjExt(this, ll.knx_value_group.groups[0].RawAddress, ll.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.DPST_indipendentControl, comm_objects, ets_coll, null, ll.knx_value_group.groups.Count > 1);
                        if (comm != null)
                        {
                            ll._value_comm_obj = comm;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < ll.knx_value_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, ll.knx_value_group.groups[i].RawAddress, ll.knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.DPST_indipendentControl, comm_objects, ets_coll, comm, true) != comm)
                            {
                                return false;
                            }
                        }
                    }

                }

            }
            // oggetti riscaldamento UI
            foreach (SysGatewayMyHomeHeating ll in _heating.Values)
            {
                // Each zone gets four UI objects, appended in a fixed order: set temperature,
                // actual temperature, cooling mode, heating mode. Nothing else runs between these
                // Adds. With n objects already in the list they take n, n+1, n+2 and n+3, so for n
                // = 20 they get 20, 21, 22 and 23.
                ll._ui_comm_obj_set_temp = new CommunicationObject();
                ll._ui_comm_obj_set_temp._type = CommunicationObject.ObjType.COMMUNICATION_OBJECT_INFO;
                ll._ui_comm_obj_set_temp._index = comm_objects.Add(ll._ui_comm_obj_set_temp);

                ll._ui_comm_obj_actual_temp = new CommunicationObject();
                ll._ui_comm_obj_actual_temp._type = CommunicationObject.ObjType.COMMUNICATION_OBJECT_INFO;
                ll._ui_comm_obj_actual_temp._index = comm_objects.Add(ll._ui_comm_obj_actual_temp);

                ll._ui_comm_obj_mode_cool_on_off = new CommunicationObject();
                ll._ui_comm_obj_mode_cool_on_off._type = CommunicationObject.ObjType.COMMUNICATION_OBJECT_INFO;
                ll._ui_comm_obj_mode_cool_on_off._index = comm_objects.Add(ll._ui_comm_obj_mode_cool_on_off);

                ll._ui_comm_obj_mode_heat_on_off = new CommunicationObject();
                ll._ui_comm_obj_mode_heat_on_off._type = CommunicationObject.ObjType.COMMUNICATION_OBJECT_INFO;
                ll._ui_comm_obj_mode_heat_on_off._index = comm_objects.Add(ll._ui_comm_obj_mode_heat_on_off);

                // The two gateway fields are reset as they are for lights and automations. The
                // four UI objects above are created anew for every zone visited, so none of them
                // keeps an index from an earlier build.
                ll._knx_mode_comm_obj = null;
                ll._knx_setpoint_comm_obj = null;

                if (ll.use_gateway)
                {

                    // Only the modality and setpoint command groups become communication objects
                    // here. The feedback groups and the actual temperature group are not mapped in
                    // this method.
                    if(ll.knx_modality_group != null && ll.knx_modality_group.groups.Count > 0)
                    {
                        // The modality group uses DPST_indipendentControl and fills
                        // _knx_mode_comm_obj. Its index is saved as knx_mode_comm_obj, and only
                        // while use_gateway is set.
                        CommunicationObject comm = KnxGroupIntoCommObjExt(this, ll.knx_modality_group.groups[0].RawAddress, ll.knx_modality_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.DPST_indipendentControl, comm_objects, ets_coll, null, ll.knx_modality_group.groups.Count > 1);
                        if (comm != null)
                        {
                            ll._knx_mode_comm_obj = comm;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < ll.knx_modality_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, ll.knx_modality_group.groups[i].RawAddress, ll.knx_modality_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.DPST_indipendentControl, comm_objects, ets_coll, comm, true) != comm)
                            {
                                return false;
                            }
                        }
                    }
                    
                    // The setpoint group uses DPST_temp and fills _knx_setpoint_comm_obj. As
                    // elsewhere, a null first result or an attachment that returns a different
                    // object ends the build with false.
                    if (ll.knx_setpoint_temp_group != null && ll.knx_setpoint_temp_group.groups.Count > 0)
                    {
                        CommunicationObject comm = KnxGroupIntoCommObjExt(this, ll.knx_setpoint_temp_group.groups[0].RawAddress, ll.knx_setpoint_temp_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.DPST_temp, comm_objects, ets_coll, null, ll.knx_setpoint_temp_group.groups.Count > 1);
                        if (comm != null)
                        {
                            ll._knx_setpoint_comm_obj = comm;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < ll.knx_setpoint_temp_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, ll.knx_setpoint_temp_group.groups[i].RawAddress, ll.knx_setpoint_temp_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.DPST_temp, comm_objects, ets_coll, comm, true) != comm)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached only when every group that was tried produced its object. The caller then
            // needs generateCommunicationObjPost to save the indices assigned during this pass.
            return true;
        }

        /// <summary>
        /// Checks every stored group, feedback groups included, whether or not use_gateway is set.
        /// Light and automation groups are checked the same way. If no list matches, the base class
        /// decides.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // The null test covers a dictionary set to null through the property while the gateway
            // is not yet bound to a node. In that case the setter only assigns the field.
            if (automations != null)
            {
                // Checking stops at the first group that contains the address. The order of lists
                // and groups changes only how soon true is returned, not the result.
                foreach (SysGatewayMyHomeAutomation auto in automations.Values)
                {
                    if (auto.knx_move_group != null && auto.knx_move_group.hasKNXGroup(knxGroup))
                        return true;
                    if (auto.knx_stop_step_group != null && auto.knx_stop_step_group.hasKNXGroup(knxGroup))
                        return true;
                    if (auto.knx_value_group != null && auto.knx_value_group.hasKNXGroup(knxGroup))
                        return true;
                    if (auto.knx_value_fb_group != null && auto.knx_value_fb_group.hasKNXGroup(knxGroup))
                        return true;
                }
            }
            // All five heating groups are checked, including the actual temperature and the two
            // feedback groups, which generateCommunicationObj never maps.
            if (heating != null)
            {
                foreach (SysGatewayMyHomeHeating heat in heating.Values)
                {
                    if (heat.knx_actual_temp_group != null && heat.knx_actual_temp_group.hasKNXGroup(knxGroup))
                        return true;
                    if (heat.knx_modality_fb_group != null && heat.knx_modality_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (heat.knx_modality_group != null && heat.knx_modality_group.hasKNXGroup(knxGroup))
                        return true;
                    if (heat.knx_setpoint_temp_fb_group != null && heat.knx_setpoint_temp_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (heat.knx_setpoint_temp_group != null && heat.knx_setpoint_temp_group.hasKNXGroup(knxGroup))
                        return true;
                }
            }
            // For lights the value and dimming groups count even when light_type is on_off,
            // although generateCommunicationObj maps them only for dimmers.
            if (lights != null)
            {
                foreach (SysGatewayMyHomeLight lig in lights.Values)
                {
                    if (lig.knx_dimm_group != null && lig.knx_dimm_group.hasKNXGroup(knxGroup))
                        return true;
                    if (lig.knx_on_off_fb_group != null && lig.knx_on_off_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (lig.knx_on_off_group != null && lig.knx_on_off_group.hasKNXGroup(knxGroup))
                        return true;
                    if (lig.knx_value_fb_group != null && lig.knx_value_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (lig.knx_value_group != null && lig.knx_value_group.hasKNXGroup(knxGroup))
                        return true;
                }
            }

            // The base check runs only when no list matched, so a match in the lists returns true
            // without consulting the base.
            return base.HasKNXGroup(knxGroup);
        }

        /// <summary>
        /// The base refresh runs first, then this object's own refresh. init calls this as its last
        /// step, so the grid picks up the values that were just loaded.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // attivare funzione per l'aggiornamento del proprerty editor,
            this.propEditorRefresh();
        }

        // redefined scenario part:

        public override void generateCommandDescs()
        {
            // Earlier registrations for this object are removed first, so calling this again does
            // not register every command twice.
            removeCommandDescs();
            // Computed once and passed to every description. removeCommandDescs computes it again,
            // so both must produce the same name for the old registrations to be found.
            string objName = this.getHtmlName();
                        
            // One variable is reused for every description. Each description is registered through
            // addCommandToSystem before the variable is assigned again, so each
            // create-then-register pair must stay together.
            GenericCommandDesc genCmdDesc;
            // gestore scenario
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_scenario, 3,
                                                                            new string[] { Resources.SysGatewayMyHome.cmd_scenario_ID, Resources.SysGatewayMyHome.cmd_scenario_prop_action },
                                                                            new string[] { "cmd_scenario_ID", "cmd_scenario_prop_action" }, objName, index, this, 110, 10, 14, 0, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-point ON_OFF
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_point_point_ON_OFF, 4,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_room,
                                                                                            Resources.SysGatewayMyHome.cmd_ligth_prop_point_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_on_off },
                                                                            new string[] { "cmd_light_prop_room", "cmd_ligth_prop_point_PL", "cmd_light_prop_interface", "cmd_light_prop_on_off" }, objName, index, this, 111, 10, 14, 1, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-point dimmer
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_point_point_dimmer, 4,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_room,
                                                                                            Resources.SysGatewayMyHome.cmd_ligth_prop_point_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_dimmer },
                                                                            new string[] { "cmd_light_prop_room", "cmd_ligth_prop_point_PL", "cmd_light_prop_interface", "cmd_light_prop_dimmer" }, objName, index, this, 112, 10, 14, 2, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-point timed
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_point_point_timed, 4,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_room,
                                                                                            Resources.SysGatewayMyHome.cmd_ligth_prop_point_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_timed},
                                                                            new string[] { "cmd_light_prop_room", "cmd_ligth_prop_point_PL", "cmd_light_prop_interface", "cmd_light_prop_timed" }, objName, index, this, 113, 10, 14, 3, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-room ON_OFF
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_room_ON_OFF, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_point_room_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_on_off },
                                                                            new string[] { "cmd_light_prop_point_room_PL", "cmd_light_prop_interface", "cmd_light_prop_on_off" }, objName, index, this, 114, 10, 14, 4, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-room dimmer
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_room_dimmer, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_point_room_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_dimmer },
                                                                            new string[] { "cmd_light_prop_point_room_PL", "cmd_light_prop_interface", "cmd_light_prop_dimmer" }, objName, index, this, 115, 10, 14, 5, null, null, null, null
                                                              );
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-room timed
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_room_timed, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_point_room_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_timed},
                                                                            new string[] { "cmd_light_prop_point_room_PL", "cmd_light_prop_interface", "cmd_light_prop_timed" }, objName, index, this, 116, 10, 14, 6, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-group ON_OFF
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_group_ON_OFF, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_point_group_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_on_off},
                                                                            new string[] { "cmd_light_prop_point_group_PL", "cmd_light_prop_interface", "cmd_light_prop_on_off" }, objName, index, this, 117, 10, 14, 7, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-group dimmer
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_group_dimmer, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_point_group_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_dimmer},
                                                                            new string[] { "cmd_light_prop_point_group_PL", "cmd_light_prop_interface", "cmd_light_prop_dimmer" }, objName, index, this, 118, 10, 14, 8, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci point-to-group timed
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_group_timed, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_point_group_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_light_prop_timed},
                                                                            new string[] { "cmd_light_prop_point_group_PL", "cmd_light_prop_interface", "cmd_light_prop_timed" }, objName, index, this, 119, 10, 14, 9, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci general ON_OFF
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_general_ON_OFF, 1,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_on_off},
                                                                            new string[] { "cmd_light_prop_on_off" }, objName, index, this, 120, 10, 14, 10, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci general dimmer
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_general_dimmer, 1,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_dimmer},
                                                                            new string[] { "cmd_light_prop_dimmer" }, objName, index, this, 121, 10, 14, 11, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario luci general timed
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_light_general_timed, 1,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_light_prop_timed },
                                                                            new string[] { "cmd_light_prop_timed" }, objName, index, this, 122, 10, 14, 12, null, null, null, null);
            genCmdDesc.addCommandToSystem();

            // gestore scenario automazioni point-to-point
            genCmdDesc = new GenericCommandDesc("MyHomeObj",  name + "-" + Resources.SysGatewayMyHome.cmd_automation_point_point, 4,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_auto_prop_room,
                                                                                            Resources.SysGatewayMyHome.cmd_auto_prop_point_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_auto_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_auto_prop_move},
                                                                            new string[] { "cmd_auto_prop_room", "cmd_auto_prop_point_PL", "cmd_auto_prop_interface", "cmd_auto_prop_move"}, objName, index, this, 123, 10, 14, 13, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario automazioni point-to-group
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_automation_group, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_auto_prop_point_group_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_auto_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_auto_prop_move },
                                                                            new string[] { "cmd_auto_prop_point_group_PL", "cmd_auto_prop_interface", "cmd_auto_prop_move" }, objName, index, this, 124, 10, 14, 14, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario automazioni point-to-room
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_automation_room, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_auto_prop_point_room_PL,
                                                                                            Resources.SysGatewayMyHome.cmd_auto_prop_interface,
                                                                                            Resources.SysGatewayMyHome.cmd_auto_prop_move},
                                                                            new string[] { "cmd_auto_prop_point_room_PL", "cmd_auto_prop_interface", "cmd_auto_prop_move" }, objName, index, this, 125, 10, 14, 15, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario automazioni general
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_automation_general, 1,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_auto_prop_move },
                                                                            new string[] { "cmd_auto_prop_move" }, objName, index, this, 115, 10, 14, 16, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario temperatura setpoint
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_temp_control_setpoint, 2,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_heat_cool_prop_zone,
                                                                                            Resources.SysGatewayMyHome.cmd_temp_prop_temp},
                                                                            new string[] { "cmd_heat_cool_prop_zone", "cmd_temp_prop_temp" }, objName, index, this, 126, 10, 14, 17, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario temperatura ON_OFF
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_temp_control_on_off, 2,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_heat_cool_prop_zone,
                                                                                            Resources.SysGatewayMyHome.cmd_temp_prop_ON_OFF},
                                                                            new string[] { "cmd_heat_cool_prop_zone", "cmd_temp_prop_ON_OFF" }, objName, index, this, 127, 10, 14, 18, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario sound volume
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_sound_VOLUME, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_sound_prop_room,
                                                                                            Resources.SysGatewayMyHome.cmd_sound_prop_PF,
                                                                                            Resources.SysGatewayMyHome.cmd_sound_prop_volume},
                                                                            new string[] { "cmd_sound_prop_room", "cmd_sound_prop_PF", "cmd_sound_prop_volume" }, objName, index, this, 128, 10, 14, 19, null, null, null, null);
            genCmdDesc.addCommandToSystem();
            // gestore scenario sound speaker
            genCmdDesc = new GenericCommandDesc("MyHomeObj", name + "-" + Resources.SysGatewayMyHome.cmd_sound_SPEAKER_ON_OFF, 3,
                                                                            new string[] {  Resources.SysGatewayMyHome.cmd_sound_prop_room,
                                                                                            Resources.SysGatewayMyHome.cmd_sound_prop_PF,
                                                                                            Resources.SysGatewayMyHome.cmd_sound_prop_ON_OFF},
                                                                            new string[] { "cmd_sound_prop_room", "cmd_sound_prop_PF", "cmd_sound_prop_ON_OFF" }, objName, index, this, 130, 10, 14, 20, null, null, null, null);
            // The speaker command is the last one registered. removeCommandDescs removes the whole
            // set at once by HTML name and index, not one command at a time.
            genCmdDesc.addCommandToSystem();
                                    
        }
        /// <summary>
        /// Registrations are matched by HTML name and index. If either changes between generate and
        /// remove, the old commands are not found.
        /// </summary>
        public override void removeCommandDescs()
        {
            string objName = getHtmlName();

            removeCommandsFromSystemByObjectHtmlNameAndIndex(objName, index);

        }

        /// <summary>
        /// Reports success without adding anything to the element. The gateway's attributes reach
        /// the XML through the property setters and generateCommunicationObjPost instead.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }
        /// <summary>
        /// Writes the lists again with the communication object indices. This must run after
        /// generateCommunicationObj, because until then the comm fields are null or left over from
        /// an earlier run, and their attributes are skipped.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The cast assumes the node is an element. Only the three container children are
            // rebuilt below; the gateway node's own attributes are left as they are.
            XmlElement my_node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            // A missing container is created and appended, so after this method the node holds
            // Lights, Automations and Heatings even when a list is empty.
            XmlNode nodo_luci = oggetto["Lights"];
            if (nodo_luci == null)
            {
                nodo_luci = doc.CreateElement("Lights");
                oggetto.AppendChild(nodo_luci);
            }
            // RemoveAll also clears the attributes of the container. The container is rebuilt
            // completely from the dictionary, so entries deleted in memory also disappear from the
            // XML.
            nodo_luci.RemoveAll();
            // updateNodeForServer writes the design-time attributes and then the indices from the
            // latest generateCommunicationObj pass. New elements are used, so an index from an
            // earlier run cannot stay on an item whose object is now null.
            foreach (SysGatewayMyHomeLight ll in _lights.Values)
            {
                XmlElement nodo = doc.CreateElement("Light");
                ll.updateNodeForServer(ref nodo);
                nodo_luci.AppendChild(nodo);

            }
            // Same rebuild for automations: find or create the container, clear it, then write one
            // new element per dictionary value.
            XmlNode nodo_automations = oggetto["Automations"];
            if (nodo_automations == null)
            {
                nodo_automations = doc.CreateElement("Automations");
                oggetto.AppendChild(nodo_automations);
            }
            nodo_automations.RemoveAll();
            foreach (SysGatewayMyHomeAutomation ll in _automations.Values)
            {
                XmlElement nodo = doc.CreateElement("Automation");
                ll.updateNodeForServer(ref nodo);
                nodo_automations.AppendChild(nodo);
            }

            // Same rebuild for heating zones, each written with its UI indices and, when
            // use_gateway is set, its gateway indices.
            XmlNode nodo_heatings = oggetto["Heatings"];
            if (nodo_heatings == null)
            {
                nodo_heatings = doc.CreateElement("Heatings");
                oggetto.AppendChild(nodo_heatings);
            }
            nodo_heatings.RemoveAll();
            foreach (SysGatewayMyHomeHeating ll in _heating.Values)
            {
                XmlElement nodo = doc.CreateElement("Heating");
                ll.updateNodeForServer(ref nodo);
                nodo_heatings.AppendChild(nodo);
            }
        }

        /// <summary>
        /// The setter writes straight to the project node. It assumes my_node is already set and is
        /// an XmlElement.
        /// </summary>
        [Browsable(true), PropertyOrder(39)]
        public string ip_address
        {
            // The getter returns the field, including before init has run. The setter updates the
            // field and the attribute together, so the next load reads back the same value.
            get { return _ip_address; }
            set
            {
                _ip_address = value;
                ((XmlElement)my_node).SetAttribute("ip_address", value);
            }
        }

        /// <summary>
        /// The value is stored as text. A value that is not a number would make init throw on the
        /// next load.
        /// </summary>
        [Browsable(true), PropertyOrder(40)]
        public int com_port_num
        {
            // Stored with int.ToString and read back by init with Int32.Parse. A negative number
            // goes through both unchanged, since neither side checks the range.
            get { return _com_port_num; }
            set
            {
                _com_port_num = value;
                ((XmlElement)my_node).SetAttribute("com_port_num", value.ToString());
            }
        }

        /// <summary>
        /// Assigning a new dictionary rewrites the whole Lights element. Editing items inside the
        /// current dictionary does not reach the XML until the property is assigned again.
        /// </summary>
        [Browsable(true),
         Editor(typeof(SysGatewayMyHomeLightsDataTypeCollectionEditor), typeof(UITypeEditor)), PropertyOrder(60), IgnoreSetUndo, EvokeCollectionEditor]
        public Dictionary<int, SysGatewayMyHomeLight> lights
        {
            // The getter hands out the live dictionary, so edits made in place are seen at once by
            // generateCommunicationObj, HasKNXGroup and generateCommunicationObjPost.
            get { return _lights; }
            set
            {

                // Once the gateway is bound to a node, the value must be a dictionary and not
                // null, because the loop below reads value.Values.
                _lights = value;
                // Before the object is bound to a node, only the field is updated.
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode nodo_luci = my_node["Lights"];
                    if (nodo_luci == null)
                    {
                        nodo_luci = doc.CreateElement("Lights");
                        my_node.AppendChild(nodo_luci);
                    }
                    // Each light is then written with updateNode, without communication object
                    // indices. Those appear only after generateCommunicationObjPost runs.
                    nodo_luci.RemoveAll();
                    foreach (SysGatewayMyHomeLight ll in value.Values)
                    {
                        XmlElement nodo = doc.CreateElement("Light");
                        ll.updateNode(ref nodo);
                        nodo_luci.AppendChild(nodo);

                    }
                }
            }
        }

        [Browsable(true),
         Editor(typeof(SysGatewayMyHomeAutomationDataTypeCollectionEditor), typeof(UITypeEditor)), PropertyOrder(62), IgnoreSetUndo, EvokeCollectionEditor]
        public Dictionary<int, SysGatewayMyHomeAutomation> automations
        {
            // Same contract as lights: the getter returns the live dictionary, and an assignment
            // rewrites the whole Automations element with updateNode.
            get { return _automations; }
            set
            {

                _automations = value;
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode nodo_automations = my_node["Automations"];
                    if (nodo_automations == null)
                    {
                        nodo_automations = doc.CreateElement("Automations");
                        my_node.AppendChild(nodo_automations);
                    }
                    nodo_automations.RemoveAll();
                    foreach (SysGatewayMyHomeAutomation ll in value.Values)
                    {
                        XmlElement nodo = doc.CreateElement("Automation");
                        ll.updateNode(ref nodo);
                        nodo_automations.AppendChild(nodo);

                    }
                }
            }
        }

        [Browsable(true),
         Editor(typeof(SysGatewayMyHomeHeatingDataTypeCollectionEditor), typeof(UITypeEditor)), PropertyOrder(63), IgnoreSetUndo, EvokeCollectionEditor]
        public Dictionary<int, SysGatewayMyHomeHeating> heating
        {
            get { return _heating; }
            set
            {

                // Same contract as lights for the Heatings element. The zones' indices are written
                // only by generateCommunicationObjPost.
                _heating = value;
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode nodo_heatings = my_node["Heatings"];
                    if (nodo_heatings == null)
                    {
                        nodo_heatings = doc.CreateElement("Heatings");
                        my_node.AppendChild(nodo_heatings);
                    }
                    nodo_heatings.RemoveAll();
                    foreach (SysGatewayMyHomeHeating ll in value.Values)
                    {
                        XmlElement nodo = doc.CreateElement("Heating");
                        ll.updateNode(ref nodo);
                        nodo_heatings.AppendChild(nodo);

                    }
                }
            }
        }
        /// <summary>
        /// One light point of the gateway, with its address fields and the KNX groups mapped to it.
        /// </summary>
        public class SysGatewayMyHomeLight : CollectibleObject
        {
            /// <summary>
            /// init parses these numbers from light_type and updateNode writes them back, so the
            /// member order fixes the stored values: on_off is 0 and dimmer is 1. A new light
            /// starts as on_off, the field's default.
            /// </summary>
            public enum SysGatewayMyHomeLightType
            {
                on_off,
                dimmer
            }

            /// <summary>
            /// Holds the label attribute. init fills it from GetAttribute, which gives an empty
            /// string rather than null when the attribute is missing.
            /// </summary>
            private string _name;
            /// <summary>
            /// The gateway uses this value as the dictionary key. It is hidden from the grid
            /// through the index property.
            /// </summary>
            private int _index;
            private int _room;
            private int _light_point;
            private int _group;
            /// <summary>
            /// Saved under the attribute name interface.
            /// </summary>
            private int _interf;
            private SysGatewayMyHomeLightType _light_type;

            /// <summary>
            /// False by default, so a new light gets only its UI object until the flag is set.
            /// </summary>
            private bool _use_gateway;
            /// <summary>
            /// The three read groups hold the addresses generateCommunicationObj can map. The two
            /// write groups, for on/off and value feedback, are saved and searched by HasKNXGroup
            /// but not mapped to objects here.
            /// </summary>
            private KnxReadGroup _knx_on_off_group;
            private KnxWriteGroup _knx_on_off_fb_group;
            private KnxReadGroup _knx_value_group;
            private KnxWriteGroup _knx_value_fb_group;
            private KnxReadGroup _knx_dimm_group;

            public bool used_in_ui;

            /// <summary>
            /// JsonIgnore makes Newtonsoft.Json skip these runtime references when the item is
            /// serialised. They are rebuilt on each generateCommunicationObj pass and saved only as
            /// indices by updateNodeForServer.
            /// </summary>
            [JsonIgnore]
            public CommunicationObject _ui_comm_obj;
            [JsonIgnore]
            public CommunicationObject _on_off_comm_obj;
            [JsonIgnore]
            public CommunicationObject _value_comm_obj;
            [JsonIgnore]
            public CommunicationObject _dimm_comm_obj;

            /// <summary>
            /// Supplies the default name from the light resources. When it is used is decided by
            /// the base CollectibleObject.
            /// </summary>
            public override string GetDefaultName()
            {
                return Resources.SysGatewayMyHomeLight.default_name;
            }

            public SysGatewayMyHomeLight():base()
            {
                // Every group starts as an empty group rather than null, so the Count checks in
                // generateCommunicationObj work for new items.
                _knx_on_off_group = new KnxReadGroup(true);
                _knx_on_off_fb_group = new KnxWriteGroup(true);
                _knx_value_group = new KnxReadGroup(true);
                _knx_value_fb_group = new KnxWriteGroup(true);
                _knx_dimm_group = new KnxReadGroup(true);
	        }

            /// <summary>
            /// Casts the result of CollectibleObject.Clone to this type. Which fields are copied is
            /// decided by the base method.
            /// </summary>
            public SysGatewayMyHomeLight Clone()
            {
                return (SysGatewayMyHomeLight)base.Clone();
            }

            /// <summary>
            /// Reads one Light element. The index, room, light_point, group and interface
            /// attributes are required: GetAttribute returns an empty string when an attribute is
            /// missing, and Int32.Parse throws on it.
            /// </summary>
            public void init(XmlNode node)
            {
                // The cast requires an element. The gateway's init passes only children named
                // Light, and those are elements.
                XmlElement xnode = (XmlElement)node;

                _name = xnode.GetAttribute("label");
                // For example, index="3" stores the light under key 3 in the gateway's dictionary,
                // and a later Light with index="3" replaces it.
                _index = Int32.Parse(xnode.GetAttribute("index"));
                _room = Int32.Parse(xnode.GetAttribute("room"));
                _light_point = Int32.Parse(xnode.GetAttribute("light_point"));
                _group = Int32.Parse(xnode.GetAttribute("group"));
                _interf = Int32.Parse(xnode.GetAttribute("interface"));

                // Read through Attributes so a missing attribute can be told apart from an empty
                // one. Any integer parses, and the enum cast does not check range: "5" gives a
                // type that is neither on_off nor dimmer, which generateCommunicationObj handles
                // like on_off because it tests only for dimmer.
                XmlAttribute attr = xnode.Attributes["light_type"];
                if (attr != null)
                {
                    int result = 0;
                    // If the value cannot be parsed, the light type stays at its default, on_off.
                    if (Int32.TryParse(attr.Value, out result))
                    {
                        _light_type = (SysGatewayMyHomeLightType)result;
                    }
                }

                string q;
                // When the attribute is missing or empty, _use_gateway keeps its current value,
                // which is false for a new item.
                q = xnode.GetAttribute("use_gateway");
                if (!string.IsNullOrEmpty(q))
                {
                    // This accepts "1", written by updateNode, or "True", from bool.ToString. The
                    // comparison is case sensitive, so "true" reads as false.
                    _use_gateway = q == "1" || q == true.ToString();
                }
                // A missing or empty attribute gives an empty group, so these fields are never
                // null after init.
                q = xnode.GetAttribute("knx_on_off_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_on_off_group = new KnxReadGroup(true, q);
                }
                else
                {
                    _knx_on_off_group = new KnxReadGroup(true);
                }
                // Feedback groups are parsed into KnxWriteGroup, command groups into KnxReadGroup.
                // The text format is whatever the group's ToString wrote in updateNode, so the two
                // must stay in step.
                q = xnode.GetAttribute("knx_on_off_fb_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_on_off_fb_group = new KnxWriteGroup(true, q);
                }
                else
                {
                    _knx_on_off_fb_group = new KnxWriteGroup(true);
                }
                q = xnode.GetAttribute("knx_value_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_value_group = new KnxReadGroup(true, q);
                }
                else
                {
                    _knx_value_group = new KnxReadGroup(true);
                }
                q = xnode.GetAttribute("knx_value_fb_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_value_fb_group = new KnxWriteGroup(true, q);
                }
                else
                {
                    _knx_value_fb_group = new KnxWriteGroup(true);
                }
                q = xnode.GetAttribute("knx_dimm_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_dimm_group = new KnxReadGroup(true, q);
                }
                else
                {
                    _knx_dimm_group = new KnxReadGroup(true);
                }
            }

            /// <summary>
            /// Shows or hides the KNX group rows in the property grid according to use_gateway and
            /// light_type. It is called from those two setters.
            /// </summary>
            public void updateProperties()
            {
                // Builds the descriptor collection for this instance. Each lookup by name must
                // match a property declared below; otherwise the descriptor is null and the next
                // access throws.
                PropertyDescriptor propertyDescriptor;
                PropertyDescriptorCollection propertyDescriptorCol = TypeDescriptor.GetProperties(this);
                BrowsableAttribute attr;
                // Worked cases: use_gateway on with dimmer shows all five rows. On with on_off
                // shows the two on/off rows and hides value, value feedback and dimming. Off hides
                // all five.
                if (_use_gateway)
                {
                    propertyDescriptor = propertyDescriptorCol["knx_on_off_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    // This writes the private backing field of BrowsableAttribute through
                    // reflection, because the attribute has no setter. If the field is not found,
                    // GetField returns null and SetValue throws.
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                    propertyDescriptor = propertyDescriptorCol["knx_on_off_fb_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);

                    if(_light_type == SysGatewayMyHomeLightType.dimmer)
                    {
                        propertyDescriptor = propertyDescriptorCol["knx_value_group"];
                        attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                        propertyDescriptor = propertyDescriptorCol["knx_value_fb_group"];
                        attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                        propertyDescriptor = propertyDescriptorCol["knx_dimm_group"];
                        attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                    }
                    else
                    {
                        propertyDescriptor = propertyDescriptorCol["knx_value_group"];
                        attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                        propertyDescriptor = propertyDescriptorCol["knx_value_fb_group"];
                        attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                        propertyDescriptor = propertyDescriptorCol["knx_dimm_group"];
                        attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    }
                }
                else
                {
                    // This branch hides all five rows whatever the light type, which matches
                    // generateCommunicationObj mapping nothing for such a light.
                    propertyDescriptor = propertyDescriptorCol["knx_on_off_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    propertyDescriptor = propertyDescriptorCol["knx_on_off_fb_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    propertyDescriptor = propertyDescriptorCol["knx_value_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    propertyDescriptor = propertyDescriptorCol["knx_value_fb_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    propertyDescriptor = propertyDescriptorCol["knx_dimm_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                }
            }

            /// <summary>
            /// Writes the design-time attributes. use_gateway is written as "1" or "0", and
            /// light_type as its integer value, which is what init reads back.
            /// </summary>
            public void updateNode(ref XmlElement node)
            {
                // Every design-time attribute is written on each call, so the element describes
                // the light completely, whatever it held before.
                node.SetAttribute("label", _name);
                node.SetAttribute("index", _index.ToString());
                node.SetAttribute("room", _room.ToString());
                node.SetAttribute("light_point", _light_point.ToString());
                node.SetAttribute("group", _group.ToString());
                node.SetAttribute("interface", _interf.ToString());
                node.SetAttribute("light_type", ((Int32)_light_type).ToString());
                node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
                // These null checks come into play only if a group property was set to null,
                // because the constructor and init always create a group object.
                if (_knx_on_off_group != null)
                {
                    node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());
                }
                if (_knx_on_off_fb_group != null)
                {
                    node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());
                }
                if (_knx_value_group != null)
                {
                    node.SetAttribute("knx_value_group", _knx_value_group.ToString());
                }
                if (_knx_value_fb_group != null)
                {
                    node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
                }
                if (_knx_dimm_group != null)
                {
                    node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());
                } 
            }
            /// <summary>
            /// Adds the communication object indices on top of the design-time attributes. An index
            /// is written only for objects that exist.
            /// </summary>
            public void updateNodeForServer(ref XmlElement node)
            {
                // Design-time attributes come first, so an element written by this method still
                // loads through init. The light's init does not read the index attributes.
                this.updateNode(ref node);
                // ui_comm_obj is present after any successful build. The other three depend on
                // use_gateway, the light type and whether the groups have addresses.
                if (_ui_comm_obj != null)
                {
                    node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
                }
                if (_on_off_comm_obj != null)
                {
                    node.SetAttribute("on_off_comm_obj", _on_off_comm_obj._index.ToString());
                }
                if (_value_comm_obj != null)
                {
                    node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
                }
                if (_dimm_comm_obj != null)
                {
                    node.SetAttribute("dimm_comm_obj", _dimm_comm_obj._index.ToString());
                }
            }

            [Browsable(true), PropertyOrder(10)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            /// <summary>
            /// Hidden from the grid because it is the dictionary key. Changing it on an item
            /// already in a dictionary does not move the entry; the key changes only when the
            /// dictionary is rebuilt, by init or by an editor.
            /// </summary>
            [Browsable(false), IgnoreGridView]
            public int index
            {
                get { return _index; }
                set { _index = value; }
            }

            /// <summary>
            /// The address values are plain integers with no range check. updateNode writes them as
            /// given and init parses them back.
            /// </summary>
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

            /// <summary>
            /// interface is a C# keyword and cannot name a property. The value is stored in the
            /// attribute interface.
            /// </summary>
            [Browsable(true), PropertyOrder(34)]
            public int interf
            {
                get { return _interf; }
                set { _interf = value; }
            }

            /// <summary>
            /// Changing the type refreshes which group rows are visible.
            /// </summary>
            [Browsable(true), PropertyOrder(35), TypeConverter(typeof(MyEnumExpandableConverter))]
            public SysGatewayMyHomeLightType light_type { 
                // Setting the type refreshes the grid rows through updateProperties. init assigns
                // _light_type directly and does not trigger this refresh.
                get {  return _light_type;  }
                set { _light_type = value; updateProperties(); } 
            }


            [Browsable(true), PropertyOrder(80), TypeConverter(typeof(MyBoolConverter))]
            public bool use_gateway
            {
                // The same refresh follows a change of the gateway flag. init sets the field
                // directly, without it.
                get { return _use_gateway; }
                set { _use_gateway = value; updateProperties(); }
            }

            /// <summary>
            /// Read group for on/off commands. generateCommunicationObj maps it when use_gateway is
            /// set, for either light type.
            /// </summary>
            [Browsable(true), ReadOnly(false), PropertyOrder(81), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_on_off_group
            {
                get { return _knx_on_off_group; }
                set { _knx_on_off_group = value; }
            }
            /// <summary>
            /// Write group for on/off feedback. It is only saved and matched by HasKNXGroup.
            /// </summary>
            [Browsable(true), PropertyOrder(82), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_on_off_fb_group
            {
                get { return _knx_on_off_fb_group; }
                set { _knx_on_off_fb_group = value; }
            }
            /// <summary>
            /// Read group for values, mapped only for dimmer lights, with DPST_indipendentControl.
            /// </summary>
            [Browsable(true), ReadOnly(false), PropertyOrder(83), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_value_group
            {
                get { return _knx_value_group; }
                set { _knx_value_group = value; }
            }
            /// <summary>
            /// Write group for value feedback. It is saved and matched, never mapped here.
            /// </summary>
            [Browsable(true), PropertyOrder(84), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_value_fb_group
            {
                get { return _knx_value_fb_group; }
                set { _knx_value_fb_group = value; }
            }
            /// <summary>
            /// Read group for dimming, mapped only for dimmer lights, with the value1byte function
            /// type.
            /// </summary>
            [Browsable(true), ReadOnly(false), PropertyOrder(85), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_dimm_group
            {
                get { return _knx_dimm_group; }
                set { _knx_dimm_group = value; }
            }
        }

        /// <summary>
        /// One shutter or automation point of the gateway.
        /// </summary>
        public class SysGatewayMyHomeAutomation : CollectibleObject
        {
            private string _name;
            private int _index;
            private int _room;
            private int _automation_point;
            private int _group;
            private int _interf;
            /// <summary>
            /// Gates the value and value feedback groups, both in the grid and in
            /// generateCommunicationObj. It is false for a new item.
            /// </summary>
            private bool _advancedActuator;
            private bool _use_gateway;
            /// <summary>
            /// The three read groups (move, stop/step, value) can be mapped. The single write
            /// group, value feedback, is only saved and matched by HasKNXGroup.
            /// </summary>
            private KnxReadGroup _knx_move_group;
            private KnxReadGroup _knx_stop_step_group;
            private KnxReadGroup _knx_value_group;
            private KnxWriteGroup _knx_value_fb_group;

            public bool used_in_ui;

            /// <summary>
            /// Runtime objects excluded from JSON, like those of a light. They are reset and
            /// rebuilt on each generateCommunicationObj pass.
            /// </summary>
            [JsonIgnore]
            public CommunicationObject _ui_comm_obj;
            [JsonIgnore]
            public CommunicationObject _move_comm_obj;
            [JsonIgnore]
            public CommunicationObject _stop_step_comm_obj;
            [JsonIgnore]
            public CommunicationObject _value_comm_obj;

            private SysGatewayMyHomeAutomationCommandType _automationCommandType;

            /// <summary>
            /// Default name from the automation resources, used in the same way as a light's.
            /// </summary>
            public override string GetDefaultName()
            {
                return Resources.SysGatewayMyHomeAutomation.default_name;
            }

            /// <summary>
            /// The four groups start empty and both flags false, so a new automation maps nothing
            /// until use_gateway is set and its groups are filled.
            /// </summary>
            public SysGatewayMyHomeAutomation() : base()
            {
                _knx_move_group = new KnxReadGroup(true);
                _knx_stop_step_group = new KnxReadGroup(true);
                _knx_value_group = new KnxReadGroup(true);
                _knx_value_fb_group = new KnxWriteGroup(true);
            }

            /// <summary>
            /// Casts the base clone to this type. The automation editor uses it to fill its list.
            /// </summary>
            public SysGatewayMyHomeAutomation Clone()
            {
                return (SysGatewayMyHomeAutomation)base.Clone();
            }

            /// <summary>
            /// Only index is required here. The address attributes are optional and keep 0 when
            /// absent or empty.
            /// </summary>
            public void init(XmlNode node)
            {
                // The cast requires an Automation element. For example, index="4" with no other
                // attribute loads an automation keyed 4, with room, point, group and interface 0,
                // both flags false and four empty groups.
                XmlElement xnode = (XmlElement)node;

                _name = xnode.GetAttribute("label");
                _index = Int32.Parse(xnode.GetAttribute("index"));
                string q;
                q = xnode.GetAttribute("room");
                // A value that is present but not a number still throws. Only missing or empty
                // values are skipped.
                if (!string.IsNullOrEmpty(q))
                {
                    _room = Int32.Parse(q);
                }
                // The point is stored under the attribute name light_point, the same name that
                // updateNode writes.
                q = xnode.GetAttribute("light_point");
                if (!string.IsNullOrEmpty(q))
                {
                    // Parses the attribute read again instead of q. Both hold the same string.
                    _automation_point = Int32.Parse(xnode.GetAttribute("light_point"));
                }
                q = xnode.GetAttribute("group");
                if (!string.IsNullOrEmpty(q))
                {
                    _group = Int32.Parse(xnode.GetAttribute("group"));
                }
                q = xnode.GetAttribute("interface");
                if (!string.IsNullOrEmpty(q))
                {
                    _interf = Int32.Parse(xnode.GetAttribute("interface"));
                }

                q = xnode.GetAttribute("use_gateway");
                if (!string.IsNullOrEmpty(q))
                {
                    // Same rule as for lights: "1" or "True" gives true, and any other non-empty
                    // value, such as "0", gives false.
                    _use_gateway = q == "1" || q == true.ToString();
                }
                q = xnode.GetAttribute("advancedActuator");
                if (!string.IsNullOrEmpty(q))
                {
                    // advancedActuator is parsed by the same rule as use_gateway. A missing or
                    // empty attribute keeps the current value.
                    _advancedActuator = q == "1" || q == true.ToString();
                }
                

                // Each group attribute that is present and non-empty becomes a parsed group;
                // otherwise an empty one, so all four fields are non-null after init.
                q = xnode.GetAttribute("knx_move_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_move_group = new KnxReadGroup(true, q);
                }
                else
                {
                    _knx_move_group = new KnxReadGroup(true);
                }
                q = xnode.GetAttribute("knx_stop_step_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_stop_step_group = new KnxReadGroup(true, q);
                }
                else
                {
                    _knx_stop_step_group = new KnxReadGroup(true);
                }
                q = xnode.GetAttribute("knx_value_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_value_group = new KnxReadGroup(true, q);
                }
                else
                {
                    _knx_value_group = new KnxReadGroup(true);
                }
                q = xnode.GetAttribute("knx_value_fb_group");
                if (!string.IsNullOrEmpty(q))
                {
                    _knx_value_fb_group = new KnxWriteGroup(true, q);
                }
                else
                {
                    _knx_value_fb_group = new KnxWriteGroup(true);
                }

                
            }

            /// <summary>
            /// The move and stop/step rows follow use_gateway alone. The value rows also need
            /// advancedActuator.
            /// </summary>
            public void updateProperties()
            {
                // Visibility is computed straight from the flags. Worked cases: use_gateway on and
                // advancedActuator off shows move and stop/step but hides value and value
                // feedback. Both on shows all four. use_gateway off hides all four.
                PropertyDescriptor propertyDescriptor;
                PropertyDescriptorCollection propertyDescriptorCol = TypeDescriptor.GetProperties(this);
                BrowsableAttribute attr;
                propertyDescriptor = propertyDescriptorCol["knx_move_group"];
                attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, _use_gateway);
                propertyDescriptor = propertyDescriptorCol["knx_stop_step_group"];
                attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, _use_gateway);
                propertyDescriptor = propertyDescriptorCol["knx_value_group"];
                attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, _use_gateway && _advancedActuator);
                propertyDescriptor = propertyDescriptorCol["knx_value_fb_group"];
                attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, _use_gateway && _advancedActuator);
                
            }           

            /// <summary>
            /// Writes every design-time attribute, including both flags as "1" or "0", which init
            /// reads back.
            /// </summary>
            public void updateNode(ref XmlElement node)
            {
                node.SetAttribute("label", _name);
                node.SetAttribute("index", _index.ToString());
                node.SetAttribute("room", _room.ToString());
                node.SetAttribute("light_point", _automation_point.ToString());
                node.SetAttribute("group", _group.ToString());
                node.SetAttribute("interface", _interf.ToString());
                node.SetAttribute("advancedActuator", _advancedActuator ? "1" : "0");
                node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
                
                if (_knx_move_group != null)
                {
                    node.SetAttribute("knx_move_group", _knx_move_group.ToString());
                }
                if (_knx_stop_step_group != null)
                {
                    node.SetAttribute("knx_stop_step_group", _knx_stop_step_group.ToString());
                }
                if (_knx_value_group != null)
                {
                    node.SetAttribute("knx_value_group", _knx_value_group.ToString());
                }
                if (_knx_value_fb_group != null)
                {
                    node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
                }
            }
            /// <summary>
            /// The move object index is saved under the attribute name on_off_comm_obj.
            /// </summary>
            public void updateNodeForServer(ref XmlElement node)
            {
                // Index attributes are added on top of the design-time ones. The automation's init
                // does not read them, so the element still loads as an automation.
                this.updateNode(ref node);
                if (_ui_comm_obj != null)
                {
                    node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
                }
                if (_move_comm_obj != null)
                {
                    node.SetAttribute("on_off_comm_obj", _move_comm_obj._index.ToString());
                }
                if (_stop_step_comm_obj != null)
                {
                    node.SetAttribute("stop_step_comm_obj", _stop_step_comm_obj._index.ToString());
                }

                if (_value_comm_obj != null)
                {
                    node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
                }
                
            }

            [Browsable(true), PropertyOrder(10)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            /// <summary>
            /// Dictionary key, hidden from the grid. As for lights, changing it does not rekey an
            /// existing entry.
            /// </summary>
            [Browsable(false), IgnoreGridView]
            public int index
            {
                get { return _index; }
                set { _index = value; }
            }

            /// <summary>
            /// Address values are saved as given, with no range check, and parsed back by init when
            /// present.
            /// </summary>
            [Browsable(true), PropertyOrder(30)]
            public int room
            {
                get { return _room; }
                set { _room = value; }
            }

            [Browsable(true), PropertyOrder(31)]
            public int automation_point
            {
                get { return _automation_point; }
                set { _automation_point = value; }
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

            /// <summary>
            /// Its setter refreshes the row visibility through updateProperties. init sets the
            /// field directly, without that refresh.
            /// </summary>
            [Browsable(true), PropertyOrder(79), TypeConverter(typeof(MyBoolConverter))]
            public bool advancedActuator
            {
                get { return _advancedActuator; }
                set { _advancedActuator = value; updateProperties(); }
            }

            [Browsable(true), PropertyOrder(80), TypeConverter(typeof(MyBoolConverter))]
            public bool use_gateway
            {
                get { return _use_gateway; }
                set { _use_gateway = value; updateProperties(); }
            }

            /// <summary>
            /// Move commands, mapped with value1byte when use_gateway is set.
            /// </summary>
            [Browsable(true), ReadOnly(false), PropertyOrder(81), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_move_group
            {
                get { return _knx_move_group; }
                set { _knx_move_group = value; }
            }
            /// <summary>
            /// Stop/step commands, mapped with on_off when use_gateway is set.
            /// </summary>
            [Browsable(true), PropertyOrder(82), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_stop_step_group
            {
                get { return _knx_stop_step_group; }
                set { _knx_stop_step_group = value; }
            }
            /// <summary>
            /// Mapped only when both advancedActuator and use_gateway are set, with
            /// DPST_indipendentControl.
            /// </summary>
            [Browsable(true), ReadOnly(false), PropertyOrder(83), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_value_group
            {
                get { return _knx_value_group; }
                set { _knx_value_group = value; }
            }
            /// <summary>
            /// Feedback for the value. It is saved and matched by HasKNXGroup, never mapped here.
            /// </summary>
            [Browsable(true), PropertyOrder(84), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_value_fb_group
            {
                get { return _knx_value_fb_group; }
                set { _knx_value_fb_group = value; }
            }
        }

        /// <summary>
        /// One heating zone of the gateway.
        /// </summary>
        public class SysGatewayMyHomeHeating : CollectibleObject
        {
            /// <summary>
            /// The zone is required by init and is written back to the zone attribute.
            /// </summary>
            private string _name;
            private int _index;
            private int _zone;
            /// <summary>
            /// Mode and load types are stored as integers in mode_type and load_type. Both default
            /// to 0, which is heating and ON_OFF.
            /// </summary>
            private SysGatewayMyHomeHeatingModeType _heatModeType;
            private SysGatewayMyHomeHeatingLoadType _heatLoadType;
            public bool used_in_ui;

            /// <summary>
            /// Four UI objects per zone, created in a fixed order on each generateCommunicationObj
            /// pass and excluded from JSON.
            /// </summary>
            [JsonIgnore]
            public CommunicationObject _ui_comm_obj_actual_temp;
            [JsonIgnore]
            public CommunicationObject _ui_comm_obj_set_temp;
            [JsonIgnore]
            public CommunicationObject _ui_comm_obj_mode_heat_on_off;
            [JsonIgnore]
            public CommunicationObject _ui_comm_obj_mode_cool_on_off;


            /// <summary>
            /// Gates the setpoint and modality mappings, and the writing of their indices in
            /// updateNodeForServer.
            /// </summary>
            private bool _use_gateway;
            private KnxReadGroup _knx_setpoint_temp_group;
            private KnxWriteGroup _knx_setpoint_temp_fb_group;
            /// <summary>
            /// Declared as KnxWriteGroup, like the two feedback groups, while setpoint and modality
            /// are read groups.
            /// </summary>
            private KnxWriteGroup _knx_actual_temp_group;
            private KnxReadGroup _knx_modality_group;
            private KnxWriteGroup _knx_modality_fb_group;

            /// <summary>
            /// Gateway-side objects built from the setpoint and modality groups. They are null
            /// unless use_gateway is set and the group has addresses.
            /// </summary>
            [JsonIgnore]
            public CommunicationObject _knx_setpoint_comm_obj;
            [JsonIgnore]
            public CommunicationObject _knx_mode_comm_obj;

            public override string GetDefaultName()
            {
                return Resources.SysGatewayMyHomeHeating.default_name;
            }

            /// <summary>
            /// All five groups start empty, so HasKNXGroup and updateNode find non-null groups on a
            /// new zone, and init keeps these when an attribute is missing.
            /// </summary>
            public SysGatewayMyHomeHeating() : base()
            {
                _knx_setpoint_temp_group = new KnxReadGroup(true);
                _knx_setpoint_temp_fb_group = new KnxWriteGroup(true);
                _knx_actual_temp_group = new KnxWriteGroup(true);
                _knx_modality_group = new KnxReadGroup(true);
                _knx_modality_fb_group = new KnxWriteGroup(true);
            }

            /// <summary>
            /// Casts the base clone to this type for the heating editor.
            /// </summary>
            public SysGatewayMyHomeHeating Clone()
            {
                return (SysGatewayMyHomeHeating)base.Clone();
            }

            /// <summary>
            /// The index and zone attributes are required, because Int32.Parse throws on an empty
            /// or missing value.
            /// </summary>
            public void init(XmlNode node)
            {
                // The cast requires a Heating element. For example, index="2" zone="5" with
                // nothing else gives a zone keyed 2 in zone 5, heating mode, ON_OFF load,
                // use_gateway false and the five empty groups from the constructor.
                XmlElement xnode = (XmlElement)node;

                _name = xnode.GetAttribute("label");
                _index = Int32.Parse(xnode.GetAttribute("index"));
                _zone = Int32.Parse(xnode.GetAttribute("zone"));

                XmlAttribute attr;

                // If mode_type or load_type is missing or unparseable, the default, value 0, is
                // kept.
                attr = xnode.Attributes["mode_type"];
                if (attr != null)
                {
                    int result = 0;
                    if (Int32.TryParse(attr.Value, out result))
                    {
                        _heatModeType = (SysGatewayMyHomeHeatingModeType)result;
                    }
                }

                attr = xnode.Attributes["load_type"];
                if (attr != null)
                {
                    int result = 0;
                    if (Int32.TryParse(attr.Value, out result))
                    {
                        _heatLoadType = (SysGatewayMyHomeHeatingLoadType)result;
                    }
                }

                // Here presence is tested through Attributes before the empty check. The outcome
                // matches the other items: missing or empty keeps the current value, "1" or "True"
                // sets true, and anything else sets false.
                attr = xnode.Attributes["use_gateway"];
                if (attr != null)
                {
                    string q = attr.Value;
                    if (!string.IsNullOrEmpty(q))
                    {
                        _use_gateway = q == "1" || q == true.ToString();
                    }
                }

                // When a group attribute is absent, the group built by the constructor is kept.
                // When it is present but empty, it is replaced by a new empty group.
                attr = xnode.Attributes["knx_setpoint_temp_group"];
                if (attr != null)
                {
                    string q = attr.Value;
                    if (!string.IsNullOrEmpty(q))
                    {
                        _knx_setpoint_temp_group = new KnxReadGroup(true, q);
                    }
                    else
                    {
                        _knx_setpoint_temp_group = new KnxReadGroup(true);
                    }
                }
                attr = xnode.Attributes["knx_setpoint_temp_fb_group"];
                if (attr != null)
                {
                    string q = attr.Value;
                    if (!string.IsNullOrEmpty(q))
                    {
                        _knx_setpoint_temp_fb_group = new KnxWriteGroup(true, q);
                    }
                    else
                    {
                        _knx_setpoint_temp_fb_group = new KnxWriteGroup(true);
                    }
                }
                attr = xnode.Attributes["knx_actual_temp_group"];
                if (attr != null)
                {
                    string q = attr.Value;
                    if (!string.IsNullOrEmpty(q))
                    {
                        // The actual temperature text is parsed into a KnxWriteGroup, matching the
                        // field's type.
                        _knx_actual_temp_group = new KnxWriteGroup(true, q);
                    }
                    else
                    {
                        _knx_actual_temp_group = new KnxWriteGroup(true);
                    }
                }
                attr = xnode.Attributes["knx_modality_group"];
                if (attr != null)
                {
                    string q = attr.Value;
                    if (!string.IsNullOrEmpty(q))
                    {
                        _knx_modality_group = new KnxReadGroup(true, q);
                    }
                    else
                    {
                        _knx_modality_group = new KnxReadGroup(true);
                    }
                }
                attr = xnode.Attributes["knx_modality_fb_group"];
                if (attr != null)
                {
                    string q = attr.Value;
                    if (!string.IsNullOrEmpty(q))
                    {
                        _knx_modality_fb_group = new KnxWriteGroup(true, q);
                    }
                    else
                    {
                        _knx_modality_fb_group = new KnxWriteGroup(true);
                    }
                }
            }

            /// <summary>
            /// All five rows follow use_gateway alone; the mode and load types do not affect which
            /// rows are shown.
            /// </summary>
            public void updateProperties()
            {
                PropertyDescriptor propertyDescriptor;
                // Descriptor names must match the property names below exactly. A missing name
                // gives a null descriptor, and the next access throws.
                PropertyDescriptorCollection propertyDescriptorCol = TypeDescriptor.GetProperties(this);
                BrowsableAttribute attr;
                if (_use_gateway)
                {
                    propertyDescriptor = propertyDescriptorCol["knx_setpoint_temp_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                    propertyDescriptor = propertyDescriptorCol["knx_setpoint_temp_fb_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                    propertyDescriptor = propertyDescriptorCol["knx_actual_temp_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                    propertyDescriptor = propertyDescriptorCol["knx_modality_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                    propertyDescriptor = propertyDescriptorCol["knx_modality_fb_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, true);
                }
                else
                {
                    propertyDescriptor = propertyDescriptorCol["knx_setpoint_temp_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    propertyDescriptor = propertyDescriptorCol["knx_setpoint_temp_fb_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    propertyDescriptor = propertyDescriptorCol["knx_actual_temp_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    propertyDescriptor = propertyDescriptorCol["knx_modality_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                    propertyDescriptor = propertyDescriptorCol["knx_modality_fb_group"];
                    attr = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, false);
                }
            }

            /// <summary>
            /// Writes all design-time attributes. The groups are written in a different order from
            /// init's reads, which does not matter because attributes are read by name.
            /// </summary>
            public void updateNode(ref XmlElement node)
            {
                node.SetAttribute("label", _name);
                node.SetAttribute("index", _index.ToString());
                node.SetAttribute("zone", _zone.ToString());
                // The enums are written as integers, for example FanCoil as 1, and init casts them
                // back.
                node.SetAttribute("mode_type", ((Int32)_heatModeType).ToString());
                node.SetAttribute("load_type", ((Int32)_heatLoadType).ToString());
                node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");

                if (_knx_actual_temp_group != null)
                {
                    node.SetAttribute("knx_actual_temp_group", _knx_actual_temp_group.ToString());
                }
                if (_knx_modality_group != null)
                {
                    node.SetAttribute("knx_modality_group", _knx_modality_group.ToString());
                }
                if (_knx_modality_fb_group != null)
                {
                    node.SetAttribute("knx_modality_fb_group", _knx_modality_fb_group.ToString());
                }
                if (_knx_setpoint_temp_group != null)
                {
                    node.SetAttribute("knx_setpoint_temp_group", _knx_setpoint_temp_group.ToString());
                }
                if (_knx_setpoint_temp_fb_group != null)
                {
                    node.SetAttribute("knx_setpoint_temp_fb_group", _knx_setpoint_temp_fb_group.ToString());
                }
            }

            /// <summary>
            /// The gateway object indices are written only when use_gateway is set. The four UI
            /// indices are always written once they have been generated.
            /// </summary>
            public void updateNodeForServer(ref XmlElement node)
            {
                // Design-time attributes come first, then the indices. As with the other items,
                // the zone's init does not read the index attributes.
                updateNode(ref node);
                if (_ui_comm_obj_set_temp != null)
                {
                    node.SetAttribute("ui_comm_obj_set_temp", _ui_comm_obj_set_temp._index.ToString());
                }
                if (_ui_comm_obj_actual_temp != null)
                {
                    node.SetAttribute("ui_comm_obj_actual_temp", _ui_comm_obj_actual_temp._index.ToString());
                }
                if (_ui_comm_obj_mode_cool_on_off != null)
                {
                    node.SetAttribute("ui_comm_obj_mode_cool_on_off", _ui_comm_obj_mode_cool_on_off._index.ToString());
                }
                if (_ui_comm_obj_mode_heat_on_off != null)
                {
                    node.SetAttribute("ui_comm_obj_mode_heat_on_off", _ui_comm_obj_mode_heat_on_off._index.ToString());
                }
                if (_use_gateway)
                {
                    if (_knx_setpoint_comm_obj != null)
                    {
                        node.SetAttribute("knx_setpoint_comm_obj", _knx_setpoint_comm_obj._index.ToString());
                    }
                    if (_knx_mode_comm_obj != null)
                    {
                        node.SetAttribute("knx_mode_comm_obj", _knx_mode_comm_obj._index.ToString());
                    }
                }
            }

            [Browsable(true), PropertyOrder(10)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            /// <summary>
            /// Dictionary key, hidden from the grid. Changing it does not rekey an existing entry.
            /// </summary>
            [Browsable(false), IgnoreGridView]
            public int index
            {
                get { return _index; }
                set { _index = value; }
            }

            /// <summary>
            /// Zone number, saved in the zone attribute and required when loading.
            /// </summary>
            [Browsable(true), PropertyOrder(30)]
            public int zone
            {
                get { return _zone; }
                set { _zone = value; }
            }

            /// <summary>
            /// Shown through MyEnumExpandableConverter and stored as its integer in mode_type.
            /// </summary>
            [Browsable(true), PropertyOrder(31), TypeConverter(typeof(MyEnumExpandableConverter))]
            public SysGatewayMyHomeHeatingModeType heatModeType
            {
                get { return _heatModeType; }
                set { _heatModeType = value; }
            }

            /// <summary>
            /// Shown through the same converter and stored as its integer in load_type.
            /// </summary>
            [Browsable(true), PropertyOrder(32), TypeConverter(typeof(MyEnumExpandableConverter))]
            public SysGatewayMyHomeHeatingLoadType heatLoadType
            {
                get { return _heatLoadType; }
                set { _heatLoadType = value; }
            }

            /// <summary>
            /// Its setter refreshes the five group rows. init sets the field directly, without that
            /// refresh.
            /// </summary>
            [Browsable(true), PropertyOrder(80), TypeConverter(typeof(MyBoolConverter))]
            public bool use_gateway
            {
                get { return _use_gateway; }
                set { _use_gateway = value; updateProperties(); }
            }
            /// <summary>
            /// Setpoint read group, mapped with DPST_temp when use_gateway is set.
            /// </summary>
            [Browsable(true), ReadOnly(false), PropertyOrder(85), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_setpoint_temp_group
            {
                get { return _knx_setpoint_temp_group; }
                set { _knx_setpoint_temp_group = value; }
            }
            [Browsable(true), PropertyOrder(86), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_setpoint_temp_fb_group
            {
                get { return _knx_setpoint_temp_fb_group; }
                set { _knx_setpoint_temp_fb_group = value; }
            }
            [Browsable(true), PropertyOrder(87), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_actual_temp_group
            {
                get { return _knx_actual_temp_group; }
                set { _knx_actual_temp_group = value; }
            }
            /// <summary>
            /// Modality read group, mapped with DPST_indipendentControl when use_gateway is set.
            /// </summary>
            [Browsable(true), ReadOnly(false), PropertyOrder(88), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_modality_group
            {
                get { return _knx_modality_group; }
                set { _knx_modality_group = value; }
            }
            /// <summary>
            /// Modality feedback group. It is saved and matched by HasKNXGroup but not mapped.
            /// </summary>
            [Browsable(true), PropertyOrder(89), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_modality_fb_group
            {
                get { return _knx_modality_fb_group; }
                set { _knx_modality_fb_group = value; }
            }
        }

        /// <summary>
        /// A modal editor for the lights dictionary. It edits clones, so cancelling the dialog
        /// leaves the original items untouched.
        /// </summary>
        public class SysGatewayMyHomeLightsDataTypeCollectionEditor : UITypeEditor
        {
            /// <summary>
            /// The Modal style makes the property grid offer a button that opens the dialog through
            /// EditValue.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Returns either the same dictionary it received, when the dialog is cancelled, or a
            /// new dictionary built from the edited clones.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // context and its Instance must be set, and the cast requires the edited object to
                // be a gateway.
                SysGatewayMyHome edit_obj = (SysGatewayMyHome)context.Instance;

                CollectionEditorPlus ce = new CollectionEditorPlus();
                ce.SetObjType(typeof(SysGatewayMyHome.SysGatewayMyHomeLight));

                // A null value would fail in the clone loop below, so the property must hold a
                // dictionary when the editor opens.
                Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeLight> old_list = (Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeLight>)value;

                // Each row's text comes from getTextForObject below.
                ce.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

                ce.max_elements = 1000;

                // Cloning happens between save and restore of the undo stack, so creating the
                // copies leaves no undo entries.
                UndoRedoManager.Instance().saveStackCondition();

                // Clones are listed in the dictionary's enumeration order, and that list is what
                // the dialog receives.
                ce.my_list = new List<SysGatewayMyHome.SysGatewayMyHomeLight>();
                foreach (SysGatewayMyHome.SysGatewayMyHomeLight t in old_list.Values)
                {
                    SysGatewayMyHome.SysGatewayMyHomeLight new_obj = t.Clone();
                    ce.my_list.Add(new_obj);
                }

                UndoRedoManager.Instance().restoreStackCondition();

                // The dialog session is also wrapped, so changes made inside the editor do not
                // land on the outer undo stack.
                UndoRedoManager.Instance().saveStackCondition();

                // Populate is called only once my_list holds the clones.
                ce.Populate();

                ce.Text = Resources.SysGatewayMyHome.editor_light;

                // Only OK replaces the value. The property setter then rewrites the XML.
                if (ce.ShowDialog() == DialogResult.OK)
                {
                    // A new dictionary is built from the edited list, so items deleted in the
                    // dialog disappear and new items go in under their own index.
                    old_list = new Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeLight>();
                    foreach (SysGatewayMyHomeLight l in ce.my_list)
                    {
                        // Dictionary.Add throws if two items in the edited list share the same
                        // index.
                        old_list.Add(l.index, l);
                    }
                    value = old_list;
                }

                // Restores the undo state saved before Populate, on both the OK path and the
                // cancel path.
                UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            /// <summary>
            /// Text shown for an item in the editor list. Items with a null or empty name show the
            /// generic resource label.
            /// </summary>
            public string getTextForObject(object obj)
            {
                // The cast requires a light item; SetObjType set up the editor with this type.
                SysGatewayMyHome.SysGatewayMyHomeLight light = (SysGatewayMyHome.SysGatewayMyHomeLight)obj;
                if (light.name != null && light.name != string.Empty)
                {
                    return light.name;
                }
                else
                {
                    return Resources.SysGatewayMyHome.name_light;
                }
            }
        }
        /// <summary>
        /// Automation editor with the same flow as the lights editor: clone under a saved undo
        /// state, run the dialog under another, and on OK return a new dictionary keyed by index.
        /// </summary>
        public class SysGatewayMyHomeAutomationDataTypeCollectionEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                SysGatewayMyHome edit_obj = (SysGatewayMyHome)context.Instance;

                CollectionEditorPlus ce = new CollectionEditorPlus();
                ce.SetObjType(typeof(SysGatewayMyHome.SysGatewayMyHomeAutomation));

                Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeAutomation> old_list = (Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeAutomation>)value;

                ce.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

                ce.max_elements = 1000;

                UndoRedoManager.Instance().saveStackCondition();

                ce.my_list = new List<SysGatewayMyHome.SysGatewayMyHomeAutomation>();
                foreach (SysGatewayMyHome.SysGatewayMyHomeAutomation t in old_list.Values)
                {
                    SysGatewayMyHome.SysGatewayMyHomeAutomation new_obj = t.Clone();
                    ce.my_list.Add(new_obj);
                }

                UndoRedoManager.Instance().restoreStackCondition();

                UndoRedoManager.Instance().saveStackCondition();

                ce.Populate();

                ce.Text = Resources.SysGatewayMyHome.editor_automation;

                if (ce.ShowDialog() == DialogResult.OK)
                {
                    old_list = new Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeAutomation>();
                    foreach (SysGatewayMyHomeAutomation l in ce.my_list)
                    {
                        // Keys come from each item's index, so the returned dictionary is keyed
                        // the way init would key it, and two edited items with the same index make
                        // Add throw.
                        old_list.Add(l.index, l);
                    }
                    value = old_list;
                }

                UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            /// <summary>
            /// Unnamed items show the automation resource label instead.
            /// </summary>
            public string getTextForObject(object obj)
            {
                SysGatewayMyHome.SysGatewayMyHomeAutomation automation = (SysGatewayMyHome.SysGatewayMyHomeAutomation)obj;
                if (automation.name != null && automation.name != string.Empty)
                {
                    return automation.name;
                }
                else
                {
                    return Resources.SysGatewayMyHome.name_automation;
                }
            }
        }
        /// <summary>
        /// Heating editor with the same flow. It also passes the gateway to the collection editor
        /// through SetObjParent.
        /// </summary>
        public class SysGatewayMyHomeHeatingDataTypeCollectionEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                SysGatewayMyHome edit_obj = (SysGatewayMyHome)context.Instance;

                CollectionEditorPlus ce = new CollectionEditorPlus();
                ce.SetObjType(typeof(SysGatewayMyHome.SysGatewayMyHomeHeating));
                // Only the heating editor passes the gateway as the parent of the edited items.
                ce.SetObjParent(edit_obj);

                Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeHeating> old_list = (Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeHeating>)value;

                ce.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

                ce.max_elements = 1000;

                UndoRedoManager.Instance().saveStackCondition();

                ce.my_list = new List<SysGatewayMyHome.SysGatewayMyHomeHeating>();
                foreach (SysGatewayMyHome.SysGatewayMyHomeHeating t in old_list.Values)
                {
                    SysGatewayMyHome.SysGatewayMyHomeHeating new_obj = t.Clone();
                    ce.my_list.Add(new_obj);
                }

                UndoRedoManager.Instance().restoreStackCondition();

                UndoRedoManager.Instance().saveStackCondition();

                ce.Populate();

                ce.Text = Resources.SysGatewayMyHome.editor_heating;

                if (ce.ShowDialog() == DialogResult.OK)
                {
                    old_list = new Dictionary<int, SysGatewayMyHome.SysGatewayMyHomeHeating>();
                    foreach (SysGatewayMyHomeHeating l in ce.my_list)
                    {
                        old_list.Add(l.index, l);
                    }
                    value = old_list;
                }

                UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            /// <summary>
            /// Unnamed zones show the heating resource label instead.
            /// </summary>
            public string getTextForObject(object obj)
            {
                SysGatewayMyHome.SysGatewayMyHomeHeating heating = (SysGatewayMyHome.SysGatewayMyHomeHeating)obj;
                if (heating.name != null && heating.name != string.Empty)
                {
                    return heating.name;
                }
                else
                {
                    return Resources.SysGatewayMyHome.name_heating;
                }
            }
        }

        /// <summary>
        /// The values are given explicitly, so reordering the members does not change the number
        /// behind each name.
        /// </summary>
        public enum SysGatewayMyHomeLightsCommandType
        {
            General = 0,                //queste devono rimanere uguali per tutti-> non cambiare valori!!
            Room = 1,
            Group = 2,
            Point_Point = 3
        }

        /// <summary>
        /// Numbered the same way as the lights command type; each automation holds a field of this
        /// type.
        /// </summary>
        public enum SysGatewayMyHomeAutomationCommandType
        {
            General = 0,                //queste devono rimanere uguali per tutti-> non cambiare valori!!
            Room = 1,
            Group = 2,
            Point_Point = 3
        }

        /// <summary>
        /// Stored as an integer in the mode_type attribute, so heating 0, cooling 1 and
        /// heating_and_cooling 2 must keep their numbers for saved zones to load unchanged.
        /// </summary>
        public enum SysGatewayMyHomeHeatingModeType
        {
            heating = 0,                //queste devono rimanere uguali per tutti-> non cambiare valori!!
            cooling = 1,
            heating_and_cooling = 2
        }
        /// <summary>
        /// Stored as an integer in the load_type attribute, so the existing values must not change.
        /// </summary>
        public enum SysGatewayMyHomeHeatingLoadType
        {
            ON_OFF = 0,
            FanCoil = 1
        }
    }
}
