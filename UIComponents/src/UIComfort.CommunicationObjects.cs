/*
 * Builds the communication objects a climate-control widget needs. It writes each object's
 * position in comm_objects onto the widget's XML element as an attribute, and gives the same
 * objects to the voice-control and grouped-control elements when they exist.
 * generateCommunicationObj first clears the bindings held by those two elements, then branches on
 * _source: the KNX branch creates objects from configured group addresses through
 * GenericComponent.KnxGroupIntoCommObjExt, while every other branch takes objects from a gateway,
 * device or sub-site. A second pass adds KNX fan objects, then the chrono is handed the object it
 * drives plus an enable object, setpoint-range attributes are written, and the voice element's
 * setpoint limits are read back from those attributes. A false result comes from a KNX object that
 * cannot be made or a chrono whose kind clashes with the interface; objects already added to
 * comm_objects before that point stay in the list.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UIComponents.Resources;
using Utils;
using commComponents;
using commComponents.CustomAttributes;
using sysComponents;
using CyvoDex;
using UndoMethods;

namespace UIComponents
{
    public partial class UIComfort : UIflashObj
    {
        /// <summary>
        /// oggetto must be an XmlElement, because it is cast without a type test. comm_objects
        /// receives every new object, and the object's ArrayList position becomes its _index, which
        /// is what every attribute stores. ets_coll is only passed through to
        /// KnxGroupIntoCommObjExt. The method returns false as soon as one configured KNX object
        /// cannot be made or the chrono kind does not match the interface. Otherwise it returns
        /// true, including when a non-KNX source finds nothing at all to bind.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // o holds the object made or found most recently and is reused for every group in
            // turn. driven_obj ends up as the single object the chrono will control, and
            // enable_obj as the KNX enable object. Both stay null when their source yields
            // nothing, and the chrono section checks driven_obj for that.
            CommunicationObject o = null;
            CommunicationObject driven_obj = null;
            CommunicationObject enable_obj = null;

            // The cast throws InvalidCastException if oggetto is not an element. doc is kept
            // because the fan section later creates FanLevels and FanLevel child elements through
            // it.
            XmlElement node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            // Clearing these references first means that a group no longer configured leaves the
            // element pointing at nothing, not at an object from an earlier call. The voice
            // element also loses its enable and fan bindings here, and has_chrono goes back to
            // false until the chrono section sets it again.
            if (_voiceControlElement != null)
            {
                _voiceControlElement.actual_temp_obj = null;
                _voiceControlElement.setpoint_obj = null;
                _voiceControlElement.setpoint_fb_obj = null;
                _voiceControlElement.mode_fb_obj = null;
                _voiceControlElement.mode_obj = null;
                _voiceControlElement.enable_dis_obj = null;
                _voiceControlElement.enable_dis_fb_obj = null;
                _voiceControlElement.fan_mode_fb_obj = null;
                _voiceControlElement.fan_mode_obj = null;
                _voiceControlElement.out_cooling_obj = null;
                _voiceControlElement.out_heating_obj = null;
                _voiceControlElement.out_for_valve_comm_obj = null;
                _voiceControlElement.has_chrono = false;
                _voiceControlElement.enable_chrono_obj = null;
                _voiceControlElement.enable_chrono_fbobj = null;
                _voiceControlElement.fanDataType = null;
                _voiceControlElement.fan_cmd_obj = null;
                _voiceControlElement.fan_fb_obj = null;
                _voiceControlElement.fan_levels = null;
            }

            // The grouped element is cleared of fewer fields. It never receives enable or fan
            // objects in this method, so only the bindings it can actually get are reset;
            // season_obj is not reset on either element.
            if (_groupedControlElement != null)
            {
                _groupedControlElement.actual_temp_obj = null;
                _groupedControlElement.setpoint_obj = null;
                _groupedControlElement.setpoint_fb_obj = null;
                _groupedControlElement.mode_fb_obj = null;
                _groupedControlElement.mode_obj = null;
                _groupedControlElement.out_cooling_obj = null;
                _groupedControlElement.out_heating_obj = null;
                _groupedControlElement.out_for_valve_comm_obj = null;
                _groupedControlElement.has_chrono = false;
                _groupedControlElement.enable_chrono_obj = null;
                _groupedControlElement.enable_chrono_fbobj = null;
            }

            // Exactly one branch runs. Only the KNX branch builds objects from group addresses and
            // can return false. The other branches bind whatever their gateway, device or site
            // offers and skip anything absent without failing.
            switch (_source)
            {
                case UIComfortSource.KNX:
                    
                    // comfortsys is not a local, and a fresh one is built on every KNX run and
                    // then filled as the groups are processed. Each object field is set to null
                    // first, so a group that is absent or skipped leaves its field null. Other
                    // sources never replace comfortsys, so for them it keeps whatever an earlier
                    // KNX run left.
                    comfortsys = new UIComfortSys();
                    comfortsys._name = _name;
                    comfortsys._storage_id = _guid;
                    comfortsys._create_chart = _create_chart;
                    comfortsys._valve_type = _valve_type;
                    comfortsys._setpoint_type = _setpoint_type;
                    comfortsys._out_for_cool_comm_obj = null;
                    comfortsys._out_for_heat_comm_obj = null;
                    comfortsys._out_for_valve_comm_obj = null;
                    comfortsys._setpoint_base_fb_comm_obj = null;
                    comfortsys._setpoint_temp_comm_obj = null;
                    comfortsys._setpoint_comm_obj = null;
                    comfortsys._heating_cooling_comm_obj = null;
                    comfortsys._actual_temp_comm_obj = null;
                    

                    
                    // AMBIENT TEMP (TEMPERATURA REALE)
                    if (_actual_temp_group != null)
                    {
                        // Only the first address of the group becomes the actual-temperature
                        // object; any further addresses in this group are not processed.
                        if (_actual_temp_group.groups.Count > 0)
                        {
                            // The receive object's index goes to actual_temp_comm_obj. A null
                            // result ends the whole method with false before the voice and grouped
                            // elements are touched, so they keep the null from the reset.
                            o = GenericComponent.KnxGroupIntoCommObjExt(this, _actual_temp_group.groups[0].RawAddress, _actual_temp_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive, comm_objects, ets_coll, null, false);
                            if (o != null)
                            {
                                node.SetAttribute("actual_temp_comm_obj", o._index.ToString());
                                // With charting on, a second object on the same address is
                                // requested with Data_Receive_Speciale and kept only on
                                // comfortsys, with no node attribute. Unlike the main object, a
                                // null here is not a failure; _actual_temp_comm_obj just stays
                                // null.
                                if (_create_chart)
                                {
                                    CommunicationObject history_obj = GenericComponent.KnxGroupIntoCommObjExt(this, _actual_temp_group.groups[0].RawAddress, _actual_temp_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Speciale, comm_objects, ets_coll, null, false);
                                    if (history_obj != null)
                                    {
                                        comfortsys._actual_temp_comm_obj = history_obj;
                                    }    
                                }
                                    
                            }
                            else
                            {
                                return false;
                            }

                            // Both elements get the same object whose index the node attribute
                            // names, so all three read the temperature through one object.
                            if (_voiceControlElement != null)
                            {
                                _voiceControlElement.actual_temp_obj = o;
                            }

                            if (_groupedControlElement != null)
                            {
                                _groupedControlElement.actual_temp_obj = o;
                            }
                        }
                    }
                    // SETPOINT
                    if(_setpoint_type == UIComfortSetpointType.absolute)
                    {
                        // fb_overwrite_wind becomes true only when the feedback group has at least
                        // one address. The setpoint request below then passes its negation, false,
                        // as the third argument; without feedback it passes true.
                        bool fb_overwrite_wind = false;
                        if (_setpoint_temp_fb_group != null)
                        {
                            if (_setpoint_temp_fb_group.groups.Count > 0)
                            {
                                fb_overwrite_wind = true;
                                // The first feedback address makes the object, and its index is
                                // written to setpoint_temp_fb_comm_obj before any extra addresses
                                // are processed.
                                o = GenericComponent.KnxGroupIntoCommObjExt(this, _setpoint_temp_fb_group.groups[0].RawAddress, _setpoint_temp_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Fb, comm_objects, ets_coll, null, false);
                                if (o != null)
                                {
                                    node.SetAttribute("setpoint_temp_fb_comm_obj", o._index.ToString());
                                }
                                else
                                {
                                    // Returning here leaves objects already added to comm_objects
                                    // and attributes already set on the node as they are; nothing
                                    // made earlier in this call is undone.
                                    return false;
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_fb_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_fb_obj = o;
                                }

                                // Each remaining feedback address is requested with the first
                                // object passed in and true as the last argument, and the call
                                // must hand back that same object. Any other result, null
                                // included, ends the method with false. With three addresses, j
                                // takes the values 1 and 2, and both must return the object made
                                // for address 0.
                                for (int j = 1; j < _setpoint_temp_fb_group.groups.Count; j++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _setpoint_temp_fb_group.groups[j].RawAddress, _setpoint_temp_fb_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Fb, comm_objects, ets_coll, o, true) != o)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                        if (_setpoint_temp_group != null)
                        {
                            if (_setpoint_temp_group.groups.Count > 0)
                            {
                                // internal_use only picks the function type,
                                // Knx_Internal_Data_Send when set and Data_Send otherwise; the
                                // address, name and remaining arguments are the same in both
                                // calls.
                                if (_setpoint_temp_group.internal_use)
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _setpoint_temp_group.groups[0].RawAddress, _setpoint_temp_group.groups[0].ToString(), !fb_overwrite_wind, CommunicationObject.ObjFunctionType.Knx_Internal_Data_Send, comm_objects, ets_coll, null, false);
                                }
                                else
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _setpoint_temp_group.groups[0].RawAddress, _setpoint_temp_group.groups[0].ToString(), !fb_overwrite_wind, CommunicationObject.ObjFunctionType.Data_Send, comm_objects, ets_coll, null, false);
                                }                                
                                if (o != null)
                                {
                                    node.SetAttribute("setpoint_temp_comm_obj", o._index.ToString());
                                    // In the simple interface the chrono drives the setpoint, so
                                    // the setpoint object becomes driven_obj. In the extended
                                    // interface driven_obj is left for the mode object set further
                                    // down.
                                    if (!_use_extended_interface)
                                    {
                                        driven_obj = o;
                                    }
                                }
                                else
                                {
                                    return false;
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_obj = o;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Relative setpoints handle the feedback group just as the absolute branch
                        // does, except that no setpoint group is requested, so nothing depends on
                        // the feedback being present.
                        if (_setpoint_temp_fb_group != null)
                        {
                            if (_setpoint_temp_fb_group.groups.Count > 0)
                            {
                                o = GenericComponent.KnxGroupIntoCommObjExt(this, _setpoint_temp_fb_group.groups[0].RawAddress, _setpoint_temp_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Fb, comm_objects, ets_coll, null, false);
                                if (o != null)
                                {
                                    node.SetAttribute("setpoint_temp_fb_comm_obj", o._index.ToString());
                                }
                                else
                                {
                                    return false;
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_fb_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_fb_obj = o;
                                }

                                // The extra-address loop follows the same rule as the absolute
                                // branch: with addresses A, B and C, both B and C must come back
                                // as the object made for A, or the method returns false.
                                for (int j = 1; j < _setpoint_temp_fb_group.groups.Count; j++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _setpoint_temp_fb_group.groups[j].RawAddress, _setpoint_temp_fb_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Fb, comm_objects, ets_coll, o, true) != o)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                        // The base setpoint feedback is requested with Data_Receive_Speciale and
                        // kept on comfortsys only, with no node attribute. It also replaces
                        // setpoint_fb_obj on both elements, so when both feedback groups are set
                        // the base object is the one the elements end up with.
                        if (_setpoint_base_fb_group != null)
                        {
                            if (_setpoint_base_fb_group.groups.Count > 0)
                            {
                                // setpoint fisso di partenza
                                o = GenericComponent.KnxGroupIntoCommObjExt(this, _setpoint_base_fb_group.groups[0].RawAddress, _setpoint_base_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Speciale, comm_objects, ets_coll, null, false);
                                if (o != null)
                                {
                                    comfortsys._setpoint_base_fb_comm_obj = o;
                                }
                                else
                                {
                                    return false;
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_fb_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_fb_obj = o;
                                }
                            }
                        }

                        // Only the group's text, through ToString, is kept for the difference
                        // group; no communication object is made from it here.
                        if (_setpoint_diff_group != null)
                        {
                            if (_setpoint_diff_group.groups.Count > 0)
                            {
                                comfortsys._setpoint_diff_group = _setpoint_diff_group.ToString();
                            }
                        }

                        // The step is copied only for relative_1byte, read through the
                        // setpoint_type property; for any other relative type it is not set here.
                        if (setpoint_type == UIComfortSetpointType.relative_1byte)
                        {
                            comfortsys._setpoint_diff_step = _setpoint_diff_step;
                        }

                        // The default base setpoint is copied on every relative run, whether or
                        // not any group is configured.
                        comfortsys._setpoint_base_default = _setpoint_base_default;

                        // The relative setpoint has no group of its own, so a Dummy object is
                        // created and written as setpoint_temp_comm_obj. ArrayList.Add returns the
                        // new position, which becomes _index. It is made on every relative run,
                        // and unlike the absolute branch it is not given to the elements'
                        // setpoint_obj, which stays null from the reset.
                        o = new CommunicationObject();
                        o._type = CommunicationObject.ObjType.Dummy;
                        o._index = comm_objects.Add(o);
                        node.SetAttribute("setpoint_temp_comm_obj", o._index.ToString());
                        comfortsys._setpoint_comm_obj = o;

                        // In the simple interface this Dummy object is what the chrono drives.
                        if (_use_extended_interface == false)
                        {
                            driven_obj = o;
                        }
                    }

                    // USE_ENABLE_BIT & EXTENDED INTERFACE
                    bool showStandbyBtn = false;
                    // showStandbyBtn ends up equal to _use_extended_interface, and showEnableBtn
                    // equals EnableBitUsed in both branches, so only the standby flag and
                    // show_on_off_ext depend on the interface.
                    bool showEnableBtn = false;
                    if (_use_extended_interface)
                    {
                        showStandbyBtn = true;
                        showEnableBtn = EnableBitUsed;
                        // show_on_off_ext is written only in the extended interface, as 1 or 0
                        // from _showPowerButtonExtended.
                        node.SetAttribute("show_on_off_ext", (_showPowerButtonExtended) ? "1" : "0");
                    }
                    else
                    {
                        showStandbyBtn = false;
                        showEnableBtn = EnableBitUsed;
                    }
                    // use_enable_bit is always written, as 1 or 0, and the power section below
                    // runs only when it is 1.
                    node.SetAttribute("use_enable_bit", showEnableBtn ? "1" : "0");

                    // modalità termo
                    if (showStandbyBtn)
                    {
                        // The four mode values and their four feedback counterparts are written as
                        // text only in the extended interface. The mode and status groups are
                        // handled only here as well, so in the simple interface no mode objects
                        // are made and both elements keep null mode_obj and mode_fb_obj.
                        node.SetAttribute("mode_val_for_comfort", _mode_val_for_comfort.ToString());
                        node.SetAttribute("mode_val_for_standby", _mode_val_for_standby.ToString());
                        node.SetAttribute("mode_val_for_night", _mode_val_for_night.ToString());
                        node.SetAttribute("mode_val_for_frost", _mode_val_for_frost.ToString());
                        node.SetAttribute("mode_val_for_comfort_fb", _mode_val_for_comfort_fb.ToString());
                        node.SetAttribute("mode_val_for_standby_fb", _mode_val_for_standby_fb.ToString());
                        node.SetAttribute("mode_val_for_night_fb", _mode_val_for_night_fb.ToString());
                        node.SetAttribute("mode_val_for_frost_fb", _mode_val_for_frost_fb.ToString());

                        if (_mode_group != null)
                        {
                            if (_mode_group.groups.Count > 0)
                            {
                                // Mode uses a send-and-receive function type,
                                // Knx_Internal_Data_Send_Rcv or Data_Send_Rcv depending on
                                // internal_use.
                                if (_mode_group.internal_use)
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _mode_group.groups[0].RawAddress, _mode_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Knx_Internal_Data_Send_Rcv, comm_objects, ets_coll, null, false);
                                }
                                else
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _mode_group.groups[0].RawAddress, _mode_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Send_Rcv, comm_objects, ets_coll, null, false);
                                }
                                if (o != null)
                                {
                                    node.SetAttribute("mode_comm_obj", o._index.ToString());
                                    // This test is always true here, since this block runs only
                                    // when showStandbyBtn is set and that equals
                                    // _use_extended_interface. In the extended interface the mode
                                    // object is what the chrono drives.
                                    if (_use_extended_interface)
                                    {
                                        driven_obj = o;
                                    }
                                }
                                else
                                {
                                    return false;
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_obj = o;
                                    // The voice element receives the four numeric mode values
                                    // alongside the mode object; ecoval takes the standby value.
                                    _voiceControlElement.nightval = _mode_val_for_night;
                                    _voiceControlElement.comfortval = _mode_val_for_comfort;
                                    _voiceControlElement.ecoval = _mode_val_for_standby;
                                    _voiceControlElement.frostprotval = _mode_val_for_frost;

                                    // enable_chrono_obj first points at the chrono's main object.
                                    // The chrono section later replaces it with the per-object
                                    // enable object whenever one is found or made.
                                    if (use_chrono && _m_chrono != null)
                                    {
                                        _voiceControlElement.enable_chrono_obj = _m_chrono._main_comm_object;
                                    }
                                }

                                // The grouped element gets the mode object but not the four mode
                                // values, which only the voice element stores.
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_obj = o;

                                    if (use_chrono && _m_chrono != null)
                                    {
                                        _groupedControlElement.enable_chrono_obj = _m_chrono._main_comm_object;
                                    }
                                }
                            }
                        }

                        if (_status_group != null)
                        {
                            if (_status_group.groups.Count > 0)
                            {
                                // The status group feeds mode_fb_comm_obj with function type
                                // Data_Receive_ToDevice. Extra addresses follow the same rule as
                                // the setpoint feedback: each must come back as the first object,
                                // or the method returns false.
                                o = GenericComponent.KnxGroupIntoCommObjExt(this, _status_group.groups[0].RawAddress, _status_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_ToDevice, comm_objects, ets_coll, null, false);
                                if (o != null)
                                {
                                    node.SetAttribute("mode_fb_comm_obj", o._index.ToString());
                                }
                                else
                                {
                                    return false;
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_fb_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_fb_obj = o;
                                }

                                for (int j = 1; j < _status_group.groups.Count; j++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _status_group.groups[j].RawAddress, _status_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_ToDevice, comm_objects, ets_coll, o, true) != o)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                    // power
                    if (showEnableBtn)
                    {
                        // Power objects are made only when EnableBitUsed is set. The enable object
                        // is given to the voice element but not to the grouped element.
                        if (_enable_dis_group != null)
                        {
                            if (_enable_dis_group.groups.Count > 0)
                            {
                                // internal_use chooses Knx_Internal_Circuit_Enable over
                                // Circuit_Enable for the enable object.
                                if (_enable_dis_group.internal_use)
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _enable_dis_group.groups[0].RawAddress, _enable_dis_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Knx_Internal_Circuit_Enable, comm_objects, ets_coll, null, false);
                                }
                                else
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _enable_dis_group.groups[0].RawAddress, _enable_dis_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Enable, comm_objects, ets_coll, null, false);
                                }

                                if (o != null)
                                {
                                    node.SetAttribute("enable_dis_comm_obj", o._index.ToString());
                                    // enable_obj keeps the enable object so that the chrono can pair it
                                    // with the mode object.
                                    enable_obj = o;
                                }
                                else
                                {
                                    return false;
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.enable_dis_obj = o;
                                }
                            }
                        }

                        // Enable feedback uses Circuit_Status, and every additional address must
                        // map to the first object or the method returns false.
                        if (_enable_dis_fb_group != null)
                        {
                            if (_enable_dis_fb_group.groups.Count > 0)
                            {
                                o = GenericComponent.KnxGroupIntoCommObjExt(this, _enable_dis_fb_group.groups[0].RawAddress, _enable_dis_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Status, comm_objects, ets_coll, null, false);
                                if (o != null)
                                {
                                    node.SetAttribute("enable_dis_fb_comm_obj", o._index.ToString());
                                }
                                else
                                {
                                    return false;
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.enable_dis_fb_obj = o;
                                }

                                for (int j = 1; j < _enable_dis_fb_group.groups.Count; j++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _enable_dis_fb_group.groups[j].RawAddress, _enable_dis_fb_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Status, comm_objects, ets_coll, o, true) != o)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }


                    // The heating/cooling object is written to the node and also stored on
                    // comfortsys, where the chrono section later looks first when it writes
                    // heat_cool_comm_obj.
                    if (_heating_cooling_group != null)
                    {
                        if (_heating_cooling_group.groups.Count > 0)
                        {
                            o = GenericComponent.KnxGroupIntoCommObjExt(this, _heating_cooling_group.groups[0].RawAddress, _heating_cooling_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Speciale2, comm_objects, ets_coll, null, false);
                            if (o != null)
                            {
                                comfortsys._heating_cooling_comm_obj = o;
                                node.SetAttribute("heat_cool_comm_obj", o._index.ToString());
                            }
                            else
                            {
                                return false;
                            }

                            if (_voiceControlElement != null)
                            {
                                // season_group takes the text of the first address only, through
                                // ToString.
                                _voiceControlElement.season_obj = o;
                                _voiceControlElement.season_group = _heating_cooling_group.groups[0].ToString();
                            }

                            if (_groupedControlElement != null)
                            {
                                _groupedControlElement.season_obj = o;
                            }
                        }
                    }
                    // With on/off valves the cooling and heating outputs come from their own
                    // groups, and the valve data type picks the function type. A data type that is
                    // neither Bool_1bit nor UInt_1byte matches neither branch, so no output
                    // objects are made and both comfortsys output fields stay null.
                    if (valve_type == UIComfortValveType.OnOff)
                    {
                        if (valve_data_type == UIComfortValveDataType.Bool_1bit)
                        {
                            // Only the first address of each output group is used; a null result
                            // returns false, and otherwise the object goes to comfortsys, the node
                            // and both elements.
                            if (_out_for_cool_group != null)
                            {
                                if (_out_for_cool_group.groups.Count > 0)
                                {

                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_cool_group.groups[0].RawAddress, _out_for_cool_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Status, comm_objects, ets_coll, null, false);
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_cool_group.groups[0].RawAddress, _out_for_cool_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Speciale2, comm_objects, ets_coll, null, false);
                                    if (o != null)
                                    {
                                        comfortsys._out_for_cool_comm_obj = o;
                                        node.SetAttribute("out_for_cool_comm_obj", o._index.ToString());
                                    }
                                    else
                                    {
                                        return false;
                                    }

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.out_cooling_obj = o;
                                    }

                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.out_cooling_obj = o;
                                    }
                                }
                            }

                            // The heating output follows the cooling output exactly: first address
                            // only, the same function type, and storage on comfortsys, the node
                            // and both elements.
                            if (_out_for_heat_group != null)
                            {
                                if (_out_for_heat_group.groups.Count > 0)
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_heat_group.groups[0].RawAddress, _out_for_heat_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Status, comm_objects, ets_coll, null, false);
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_heat_group.groups[0].RawAddress, _out_for_heat_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Speciale2, comm_objects, ets_coll, null, false);
                                    if (o != null)
                                    {
                                        comfortsys._out_for_heat_comm_obj = o;
                                        node.SetAttribute("out_for_heat_comm_obj", o._index.ToString());
                                    }
                                    else
                                    {
                                        return false;
                                    }

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.out_heating_obj = o;
                                    }

                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.out_heating_obj = o;
                                    }
                                }
                            }
                        }
                        else if (valve_data_type == UIComfortValveDataType.UInt_1byte)
                        {
                            // With 1-byte valve values both outputs use Data_Send_2byte instead of
                            // the receive type used for 1-bit values.
                            if (_out_for_cool_group != null)
                            {
                                if (_out_for_cool_group.groups.Count > 0)
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_cool_group.groups[0].RawAddress, _out_for_cool_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Send_2byte, comm_objects, ets_coll, null, false);
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_cool_group.groups[0].RawAddress, _out_for_cool_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Send_2byte, comm_objects, ets_coll, null, false);
                                    if (o != null)
                                    {
                                        comfortsys._out_for_cool_comm_obj = o;
                                        node.SetAttribute("out_for_cool_comm_obj", o._index.ToString());
                                    }
                                    else
                                    {
                                        return false;
                                    }

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.out_cooling_obj = o;
                                    }

                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.out_cooling_obj = o;
                                    }
                                }
                            }

                            if (_out_for_heat_group != null)
                            {
                                if (_out_for_heat_group.groups.Count > 0)
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_heat_group.groups[0].RawAddress, _out_for_heat_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Send_2byte, comm_objects, ets_coll, null, false);
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_heat_group.groups[0].RawAddress, _out_for_heat_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Send_2byte, comm_objects, ets_coll, null, false);
                                    if (o != null)
                                    {
                                        comfortsys._out_for_heat_comm_obj = o;
                                        node.SetAttribute("out_for_heat_comm_obj", o._index.ToString());
                                    }
                                    else
                                    {
                                        return false;
                                    }

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.out_heating_obj = o;
                                    }

                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.out_heating_obj = o;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Dummy comm obj for out cooling

                        o = new CommunicationObject();
                        // Any valve type other than OnOff gets two Dummy output objects instead of
                        // group-based ones, so out_for_cool_comm_obj and out_for_heat_comm_obj are
                        // always written. The only group used in this case is _out_for_valve_group
                        // below.
                        o._type = CommunicationObject.ObjType.Dummy;
                        o._index = comm_objects.Add(o);
                        node.SetAttribute("out_for_cool_comm_obj", o._index.ToString());
                        comfortsys._out_for_cool_comm_obj = o;

                        // Dummy comm obj for out heating

                        o = new CommunicationObject();
                        o._type = CommunicationObject.ObjType.Dummy;
                        o._index = comm_objects.Add(o);
                        node.SetAttribute("out_for_heat_comm_obj", o._index.ToString());
                        comfortsys._out_for_heat_comm_obj = o;

                        // Both elements receive the Dummy objects through comfortsys, so they
                        // share the exact objects that the node attributes name.
                        if (_voiceControlElement != null)
                        {
                            _voiceControlElement.out_cooling_obj = comfortsys._out_for_cool_comm_obj;
                            _voiceControlElement.out_heating_obj = comfortsys._out_for_heat_comm_obj;
                        }

                        if (_groupedControlElement != null)
                        {
                            _groupedControlElement.out_cooling_obj = comfortsys._out_for_cool_comm_obj;
                            _groupedControlElement.out_heating_obj = comfortsys._out_for_heat_comm_obj;
                        }

                        // The valve object is kept on comfortsys and both elements but gets no
                        // node attribute. Bool_1bit selects Data_Receive_Speciale2; every other
                        // data type, not only UInt_1byte, selects Data_Send_2byte.
                        if (_out_for_valve_group != null)
                        {
                            if (_out_for_valve_group.groups.Count > 0)
                            {
                                if (_valve_data_type == UIComfortValveDataType.Bool_1bit)
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_valve_group.groups[0].RawAddress, _out_for_valve_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Receive_Speciale2, comm_objects, ets_coll, null, false);
                                }
                                else
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _out_for_valve_group.groups[0].RawAddress, _out_for_valve_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Data_Send_2byte, comm_objects, ets_coll, null, false);
                                }

                                // A null valve object returns false, like the group-based outputs.
                                // On success it is stored on comfortsys first, and both elements
                                // then read it from there.
                                if (o != null)
                                {
                                    comfortsys._out_for_valve_comm_obj = o;

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.out_for_valve_comm_obj = comfortsys._out_for_valve_comm_obj;
                                    }

                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.out_for_valve_comm_obj = comfortsys._out_for_valve_comm_obj;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // Grafico storico:
                    if (_create_chart)
                    {

                        // The history chart gets its own Dummy object, written as
                        // history_comm_obj. It is separate from the Data_Receive_Speciale
                        // actual-temperature object made earlier for the chart.
                        o = new CommunicationObject();
                        o._type = CommunicationObject.ObjType.Dummy;
                        o._index = comm_objects.Add(o);
                        comfortsys._history_comm_obj = o;
                        node.SetAttribute("history_comm_obj", comfortsys._history_comm_obj._index.ToString());
                    }

                    break;
                case UIComfortSource.Tiemme:
                    // -1 marks an unset device index. The device found is stored in a field and
                    // then read back through its property. This branch never touches the voice or
                    // grouped elements, so they keep the nulls set at the top.
                    if (_tiemmeDev_index != -1 && _tiemme_gw != null)
                    {
                        _tiemme_gw.data.TryGetValue(_tiemmeDev_index, out _tiemme_dev);
                        // Each object is optional and checked on its own; an absent one just
                        // leaves its attribute unwritten, and nothing here returns false.
                        if (tiemme_dev != null)
                        {
                            if (tiemme_dev._ui_comm_obj_actual_temp != null)
                            {
                                node.SetAttribute("actual_temp_comm_obj", tiemme_dev._ui_comm_obj_actual_temp._index.ToString());
                            }

                            if (tiemme_dev._ui_comm_obj_set_temp != null)
                            {
                                // The device's set-temperature object becomes driven_obj whether
                                // or not the extended interface is on.
                                driven_obj = tiemme_dev._ui_comm_obj_set_temp;
                                node.SetAttribute("setpoint_temp_comm_obj", tiemme_dev._ui_comm_obj_set_temp._index.ToString());
                            }

                            if (tiemme_dev._ui_comm_obj_mode_cool_on_off != null)
                            {
                                node.SetAttribute("out_for_cool_comm_obj", tiemme_dev._ui_comm_obj_mode_cool_on_off._index.ToString());
                            }

                            if (tiemme_dev._ui_comm_obj_mode_heat_on_off != null)
                            {
                                node.SetAttribute("out_for_heat_comm_obj", tiemme_dev._ui_comm_obj_mode_heat_on_off._index.ToString());
                            }
                        }
                    }
                    break;
                case UIComfortSource.MODBUS:
                    // Each data point is optional. An index of -1 skips it, and a lookup that
                    // yields nothing, or a point without _ui_comm_obj, writes no attribute.
                    // Nothing in this branch can return false.
                    if (_gateway != null)
                    {
                        if (_actual_temp_index != -1)
                        {
                            _gateway.data.TryGetValue(_actual_temp_index, out _actual_temp_DP);
                            if (_actual_temp_DP != null)
                            {
                                if (_actual_temp_DP._ui_comm_obj != null)
                                {
                                    _actual_temp_DP._function = CommunicationObject.ObjFunctionType.Data_Receive; // forzo ad essere ricevitore

                                    node.SetAttribute("actual_temp_comm_obj", _actual_temp_DP._ui_comm_obj._index.ToString());

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.actual_temp_obj = _actual_temp_DP._ui_comm_obj;
                                    }

                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.actual_temp_obj = _actual_temp_DP._ui_comm_obj;
                                    }
                                }
                            }
                        }

                        // Only actual temperature, setpoint, setpoint feedback, status and the two
                        // outputs are read from this source; no mode command or heating/cooling
                        // object is bound.
                        if (_setpoint_temp_index != -1)
                        {
                            _gateway.data.TryGetValue(_setpoint_temp_index, out _setpoint_temp_DP);
                            if (_setpoint_temp_DP != null)
                            {
                                if (_setpoint_temp_DP._ui_comm_obj != null)
                                {
                                    // The setpoint point is switched to Data_Send and, unlike the
                                    // KNX setpoint, becomes driven_obj even in the extended
                                    // interface.
                                    _setpoint_temp_DP._function = CommunicationObject.ObjFunctionType.Data_Send; // forzo ad essere trasmittitore

                                    node.SetAttribute("setpoint_temp_comm_obj", _setpoint_temp_DP._ui_comm_obj._index.ToString());

                                    driven_obj = _setpoint_temp_DP._ui_comm_obj;

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.setpoint_obj = _setpoint_temp_DP._ui_comm_obj;
                                    }

                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.setpoint_obj = _setpoint_temp_DP._ui_comm_obj;
                                    }
                                }
                            }
                        }

                        if (_setpoint_temp_fb_index != -1)
                        {
                            _gateway.data.TryGetValue(_setpoint_temp_fb_index, out _setpoint_temp_fb_DP);
                            if (_setpoint_temp_fb_DP != null)
                            {
                                if (_setpoint_temp_fb_DP._ui_comm_obj != null)
                                {
                                    _setpoint_temp_fb_DP._function = CommunicationObject.ObjFunctionType.Data_Receive_Fb; // forzo ad essere ricevitore

                                    node.SetAttribute("setpoint_temp_fb_comm_obj", _setpoint_temp_fb_DP._ui_comm_obj._index.ToString());

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.setpoint_fb_obj = _setpoint_temp_fb_DP._ui_comm_obj;
                                    }

                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.setpoint_fb_obj = _setpoint_temp_fb_DP._ui_comm_obj;
                                    }
                                }
                            }
                        }

                        // For status and both outputs the elements are assigned _ui_comm_obj even
                        // when it is null, whereas the node attribute is written only for a
                        // non-null object.
                        if (_status_index != -1)
                        {
                            _gateway.data.TryGetValue(_status_index, out _status_DP);
                            if (_status_DP != null)
                            {
                                if (_status_DP._ui_comm_obj != null)
                                {
                                    node.SetAttribute("mode_fb_comm_obj", _status_DP._ui_comm_obj._index.ToString());
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_fb_obj = _status_DP._ui_comm_obj;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_fb_obj = _status_DP._ui_comm_obj;
                                }
                            }
                        }

                        if (_out_for_cool_index != -1)
                        {
                            _gateway.data.TryGetValue(_out_for_cool_index, out _out_for_cool_DP);
                            if (_out_for_cool_DP != null)
                            {
                                if (_out_for_cool_DP._ui_comm_obj != null)
                                {
                                    node.SetAttribute("out_for_cool_comm_obj", _out_for_cool_DP._ui_comm_obj._index.ToString());
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.out_cooling_obj = _out_for_cool_DP._ui_comm_obj;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.out_cooling_obj = _out_for_cool_DP._ui_comm_obj;
                                }
                            }
                        }

                        if (_out_for_heat_index != -1)
                        {
                            _gateway.data.TryGetValue(_out_for_heat_index, out _out_for_heat_DP);
                            if (_out_for_heat_DP != null)
                            {
                                if (_out_for_heat_DP._ui_comm_obj != null)
                                {
                                    node.SetAttribute("out_for_heat_comm_obj", _out_for_heat_DP._ui_comm_obj._index.ToString());
                                }

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.out_heating_obj = _out_for_heat_DP._ui_comm_obj;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.out_heating_obj = _out_for_heat_DP._ui_comm_obj;
                                }
                            }
                        }
                    }
                    break;

                case UIComfortSource.ZWave:
                    // The node is looked up again by NodeID on the controller, and the field is
                    // replaced with the result. Each command instance below is likewise fetched
                    // again from that node by its instance and endpoint ids, and the result, null
                    // included, overwrites its field.
                    if (_zwave_node != null && _zwaveCtrl != null)
                    {
                        _zwaveCtrl.nodes.TryGetValue(_zwave_node.NodeID, out _zwave_node);
                        if (_zwave_node != null)
                        {
                            if (_zwave_instance_setpoint != null)
                            {
                                _zwave_instance_setpoint = _zwave_node.getCommandInstance(_zwave_instance_setpoint._CommandInstanceId, _zwave_instance_setpoint._EndPointId);
                                if (_zwave_instance_setpoint != null)
                                {
                                    if (_zwave_instance_setpoint._main_comm_object != null)
                                    {
                                        // used_in_ui is set only for instances whose main object
                                        // exists.
                                        _zwave_instance_setpoint.used_in_ui = true;
                                        node.SetAttribute("setpoint_temp_comm_obj", _zwave_instance_setpoint._main_comm_object._index.ToString());

                                        // As with KNX, the setpoint is driven by the chrono only
                                        // in the simple interface. This branch never supplies a
                                        // mode command object, so in the extended interface
                                        // driven_obj stays null and no chrono attributes are
                                        // written.
                                        if (_use_extended_interface == false)
                                        {
                                            driven_obj = _zwave_instance_setpoint._main_comm_object;
                                        }

                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.setpoint_obj = _zwave_instance_setpoint._main_comm_object;
                                        }

                                        if (_groupedControlElement != null)
                                        {
                                            _groupedControlElement.setpoint_obj = _zwave_instance_setpoint._main_comm_object;
                                        }
                                    }
                                }
                            }

                            // The actual-temperature instance follows the same fetch and
                            // used_in_ui pattern and feeds actual_temp_comm_obj and both elements.
                            if (_zwave_instance_actual != null)
                            {
                                _zwave_instance_actual = _zwave_node.getCommandInstance(_zwave_instance_actual._CommandInstanceId, _zwave_instance_actual._EndPointId);
                                if (_zwave_instance_actual != null)
                                {
                                    if (_zwave_instance_actual._main_comm_object != null)
                                    {
                                        _zwave_instance_actual.used_in_ui = true;
                                        node.SetAttribute("actual_temp_comm_obj", _zwave_instance_actual._main_comm_object._index.ToString());

                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.actual_temp_obj = _zwave_instance_actual._main_comm_object;
                                        }

                                        if (_groupedControlElement != null)
                                        {
                                            _groupedControlElement.actual_temp_obj = _zwave_instance_actual._main_comm_object;
                                        }
                                    }
                                }
                            }

                            // The mode instance only provides feedback: it is written to
                            // mode_fb_comm_obj and never to mode_comm_obj.
                            if (_zwave_instance_mode != null)
                            {
                                _zwave_instance_mode = _zwave_node.getCommandInstance(_zwave_instance_mode._CommandInstanceId, _zwave_instance_mode._EndPointId);
                                if (_zwave_instance_mode != null)
                                {
                                    if (_zwave_instance_mode._main_comm_object != null)
                                    {
                                        _zwave_instance_mode.used_in_ui = true;

                                        node.SetAttribute("mode_fb_comm_obj", _zwave_instance_mode._main_comm_object._index.ToString());

                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.mode_fb_obj = _zwave_instance_mode._main_comm_object;
                                        }

                                        if (_groupedControlElement != null)
                                        {
                                            _groupedControlElement.mode_fb_obj = _zwave_instance_mode._main_comm_object;
                                        }
                                    }
                                }
                            }

                            if (_zwave_instance_on_off != null)
                            {
                                _zwave_instance_on_off = _zwave_node.getCommandInstance(_zwave_instance_on_off._CommandInstanceId, _zwave_instance_on_off._EndPointId);
                                if (_zwave_instance_on_off != null)
                                {
                                    if (_zwave_instance_on_off._main_comm_object != null)
                                    {
                                        _zwave_instance_on_off.used_in_ui = true;

                                        // The on/off instance is written as the heating output; no
                                        // cooling output is set for this source.
                                        node.SetAttribute("out_for_heat_comm_obj", _zwave_instance_on_off._main_comm_object._index.ToString());

                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.out_heating_obj = _zwave_instance_on_off._main_comm_object;
                                        }

                                        if (_groupedControlElement != null)
                                        {
                                            _groupedControlElement.out_heating_obj = _zwave_instance_on_off._main_comm_object;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case UIComfortSource.MyHome:
                    // -1 marks an unset zone index. The zone comes from the gateway's heating
                    // collection and is marked used_in_ui as soon as it is found, even if none of
                    // its objects exist.
                    if (_myHomeTZone_index != -1 && _myHomeGW != null)
                    {
                        _myHomeGW._heating.TryGetValue(_myHomeTZone_index, out _myHomeTZone);
                        if (_myHomeTZone != null)
                        {
                            _myHomeTZone.used_in_ui = true;

                            if (_myHomeTZone._ui_comm_obj_actual_temp != null)
                            {
                                node.SetAttribute("actual_temp_comm_obj", _myHomeTZone._ui_comm_obj_actual_temp._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.actual_temp_obj = _myHomeTZone._ui_comm_obj_actual_temp;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.actual_temp_obj = _myHomeTZone._ui_comm_obj_actual_temp;
                                }
                            }

                            if (_myHomeTZone._ui_comm_obj_set_temp != null)
                            {
                                // The zone's set-temperature object becomes driven_obj regardless
                                // of the interface.
                                driven_obj = _myHomeTZone._ui_comm_obj_set_temp;
                                node.SetAttribute("setpoint_temp_comm_obj", _myHomeTZone._ui_comm_obj_set_temp._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_obj = _myHomeTZone._ui_comm_obj_set_temp;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_obj = _myHomeTZone._ui_comm_obj_set_temp;
                                }
                            }

                            // The output attributes are written to the node but not passed to the
                            // voice or grouped elements, which keep null out_cooling_obj and
                            // out_heating_obj.
                            if (_myHomeTZone._ui_comm_obj_mode_cool_on_off != null)
                            {
                                node.SetAttribute("out_for_cool_comm_obj", _myHomeTZone._ui_comm_obj_mode_cool_on_off._index.ToString());
                            }

                            if (_myHomeTZone._ui_comm_obj_mode_heat_on_off != null)
                            {
                                node.SetAttribute("out_for_heat_comm_obj", _myHomeTZone._ui_comm_obj_mode_heat_on_off._index.ToString());
                            }
                        }
                    }
                    break;
                case UIComfortSource.DuoTecno:
                    // The heating item comes from this gateway's heating collection and, as in the
                    // zone case, is marked used_in_ui once found.
                    if (_duoTecno_heating_index != -1 && _gatewayDuoTecno != null)
                    {
                        _gatewayDuoTecno._heating.TryGetValue(_duoTecno_heating_index, out _duoTecno_heating);
                        if (_duoTecno_heating != null)
                        {
                            _duoTecno_heating.used_in_ui = true;

                            if (_duoTecno_heating._ui_comm_obj_actual_temp != null)
                            {
                                node.SetAttribute("actual_temp_comm_obj", _duoTecno_heating._ui_comm_obj_actual_temp._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.actual_temp_obj = _duoTecno_heating._ui_comm_obj_actual_temp;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.actual_temp_obj = _duoTecno_heating._ui_comm_obj_actual_temp;
                                }
                            }

                            // Here the setpoint is not driven_obj; the mode-setting object below
                            // is.
                            if (_duoTecno_heating._ui_comm_obj_set_temp != null)
                            {

                                node.SetAttribute("setpoint_temp_comm_obj", _duoTecno_heating._ui_comm_obj_set_temp._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_obj = _duoTecno_heating._ui_comm_obj_set_temp;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_obj = _duoTecno_heating._ui_comm_obj_set_temp;
                                }
                            }

                            if (_duoTecno_heating._ui_comm_obj_mode_set != null)
                            {
                                // The mode-setting object is the chrono's driven object whether or
                                // not the extended interface is on. In the simple interface the
                                // chrono section then requires a temperature chrono to drive it.
                                driven_obj = _duoTecno_heating._ui_comm_obj_mode_set;
                                node.SetAttribute("mode_comm_obj", _duoTecno_heating._ui_comm_obj_mode_set._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_obj = _duoTecno_heating._ui_comm_obj_mode_set;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_obj = _duoTecno_heating._ui_comm_obj_mode_set;
                                }
                            }

                            // Mode feedback goes to mode_fb_comm_obj and both elements, separately
                            // from the mode-setting object.
                            if (_duoTecno_heating._ui_comm_obj_mode_fb != null)
                            {
                                node.SetAttribute("mode_fb_comm_obj", _duoTecno_heating._ui_comm_obj_mode_fb._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_fb_obj = _duoTecno_heating._ui_comm_obj_mode_fb;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_fb_obj = _duoTecno_heating._ui_comm_obj_mode_fb;
                                }
                            }

                            // Both outputs are written to the node only, not to the elements.
                            if (_duoTecno_heating._ui_comm_obj_mode_cool_on_off != null)
                            {
                                node.SetAttribute("out_for_cool_comm_obj", _duoTecno_heating._ui_comm_obj_mode_cool_on_off._index.ToString());
                            }

                            if (_duoTecno_heating._ui_comm_obj_mode_heat_on_off != null)
                            {
                                node.SetAttribute("out_for_heat_comm_obj", _duoTecno_heating._ui_comm_obj_mode_heat_on_off._index.ToString());
                            }
                        }
                    }
                    break;
                case UIComfortSource.Dorvador:
                    if (_dorvador_hvac_index != -1 && _gatewayDorvador != null)
                    {
                        // The unit is looked up by index in hvacs and marked used_in_ui once
                        // found.
                        _gatewayDorvador.hvacs.TryGetValue(_dorvador_hvac_index, out _dorvadorHVAC);
                        if (_dorvadorHVAC != null)
                        {
                            _dorvadorHVAC.used_in_ui = true;

                            if (_dorvadorHVAC._ui_comm_obj_actual_temp != null)
                            {
                                node.SetAttribute("actual_temp_comm_obj", _dorvadorHVAC._ui_comm_obj_actual_temp._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.actual_temp_obj = _dorvadorHVAC._ui_comm_obj_actual_temp;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.actual_temp_obj = _dorvadorHVAC._ui_comm_obj_actual_temp;
                                }
                            }

                            if (_dorvadorHVAC._ui_comm_obj_set_temp != null)
                            {
                                node.SetAttribute("setpoint_temp_comm_obj", _dorvadorHVAC._ui_comm_obj_set_temp._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_obj = _dorvadorHVAC._ui_comm_obj_set_temp;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_obj = _dorvadorHVAC._ui_comm_obj_set_temp;
                                }
                            }

                            if (_dorvadorHVAC._ui_comm_obj_mode_set != null)
                            {
                                // As in the previous source, the mode-setting object, not the
                                // setpoint, becomes driven_obj.
                                driven_obj = _dorvadorHVAC._ui_comm_obj_mode_set;
                                node.SetAttribute("mode_comm_obj", _dorvadorHVAC._ui_comm_obj_mode_set._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_obj = _dorvadorHVAC._ui_comm_obj_mode_set;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_obj = _dorvadorHVAC._ui_comm_obj_mode_set;
                                }
                            }

                            if (_dorvadorHVAC._ui_comm_obj_mode_fb != null)
                            {
                                node.SetAttribute("mode_fb_comm_obj", _dorvadorHVAC._ui_comm_obj_mode_fb._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_fb_obj = _dorvadorHVAC._ui_comm_obj_mode_fb;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_fb_obj = _dorvadorHVAC._ui_comm_obj_mode_fb;
                                }
                            }

                            if (_dorvadorHVAC._ui_comm_obj_mode_cool_on_off != null)
                            {
                                node.SetAttribute("out_for_cool_comm_obj", _dorvadorHVAC._ui_comm_obj_mode_cool_on_off._index.ToString());
                            }

                            if (_dorvadorHVAC._ui_comm_obj_mode_heat_on_off != null)
                            {
                                node.SetAttribute("out_for_heat_comm_obj", _dorvadorHVAC._ui_comm_obj_mode_heat_on_off._index.ToString());
                            }

                            // One fan-speed object serves as both fan_comm_obj and
                            // fan_fb_comm_obj, and only when the fan is enabled.
                            if (_fan_enabled)
                            {
                                if (_dorvadorHVAC._ui_comm_obj_fanspeed != null)
                                {
                                    node.SetAttribute("fan_comm_obj", _dorvadorHVAC._ui_comm_obj_fanspeed._index.ToString());
                                    node.SetAttribute("fan_fb_comm_obj", _dorvadorHVAC._ui_comm_obj_fanspeed._index.ToString());
                                }
                            }

                            // Showing the power button sets _use_enable_bit and writes
                            // use_enable_bit as 1 to my_node, which is cast without a type test.
                            // The single enable object is then written as both enable and enable
                            // feedback.
                            if (_showPowerButton)
                            {
                                _use_enable_bit = true;
                                ((XmlElement)my_node).SetAttribute("use_enable_bit", "1");

                                if (_dorvadorHVAC._ui_comm_obj_enable_dis != null)
                                {
                                    node.SetAttribute("enable_dis_comm_obj", _dorvadorHVAC._ui_comm_obj_enable_dis._index.ToString());
                                    node.SetAttribute("enable_dis_fb_comm_obj", _dorvadorHVAC._ui_comm_obj_enable_dis._index.ToString());
                                }
                            }
                        }
                    }
                    break;
                case UIComfortSource.ZenbetoSH:
                    // Both the thermostat index and the hub index must be set, that is, not -1.
                    if (_GWSmartHome_thermostat_index != -1 && _GWSmartHomeHub_index != -1)
                    {
                        // Every SysGWSmartHome returned by searchObjByType is scanned. break
                        // leaves only the inner hub loop, so if several gateways hold a hub with
                        // the wanted index, the last one scanned is kept. When no hub matches,
                        // _GWSmartHomeHub keeps its earlier value.
                        foreach (SysGWSmartHome mygw in searchObjByType(typeof(SysGWSmartHome), true))
                        {
                            foreach (SysGWSmartHomeHub myhub in mygw.hubs.Values)
                            {
                                if (myhub.index == _GWSmartHomeHub_index)
                                {
                                    _GWSmartHomeHub = myhub;
                                    break;
                                }
                            }
                        }
                        // The null-conditional operators skip the lookup when there is no hub or
                        // no thermostat collection. In that case _GWSmartHome_thermostat is not
                        // assigned and keeps its earlier value.
                        _GWSmartHomeHub?.thermostat?.TryGetValue(_GWSmartHome_thermostat_index, out _GWSmartHome_thermostat);
                        if (_GWSmartHome_thermostat != null)
                        {
                            _GWSmartHome_thermostat.used_in_ui = true;

                            if (_GWSmartHome_thermostat._ui_comm_obj_actual_temp != null)
                            {
                                node.SetAttribute("actual_temp_comm_obj", _GWSmartHome_thermostat._ui_comm_obj_actual_temp._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.actual_temp_obj = _GWSmartHome_thermostat._ui_comm_obj_actual_temp;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.actual_temp_obj = _GWSmartHome_thermostat._ui_comm_obj_actual_temp;
                                }
                            }

                            if (_GWSmartHome_thermostat._ui_comm_obj_set_temp != null)
                            {
                                node.SetAttribute("setpoint_temp_comm_obj", _GWSmartHome_thermostat._ui_comm_obj_set_temp._index.ToString());
                                // The thermostat's setpoint object becomes driven_obj in either
                                // interface.
                                driven_obj = _GWSmartHome_thermostat._ui_comm_obj_set_temp;

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_obj = _GWSmartHome_thermostat._ui_comm_obj_set_temp;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_obj = _GWSmartHome_thermostat._ui_comm_obj_set_temp;
                                }
                            }

                            // heat_cool_comm_obj is written here without storing anything on
                            // comfortsys, so the chrono section's comfortsys test does not see
                            // this object.
                            if (_GWSmartHome_thermostat._ui_comm_obj_heat_cool != null)
                            {
                                node.SetAttribute("heat_cool_comm_obj", _GWSmartHome_thermostat._ui_comm_obj_heat_cool._index.ToString());
                            }

                            if (_GWSmartHome_thermostat._ui_comm_obj_mode_heat_on_off != null)
                            {
                                node.SetAttribute("out_for_heat_comm_obj", _GWSmartHome_thermostat._ui_comm_obj_mode_heat_on_off._index.ToString());
                            }

                            if (_GWSmartHome_thermostat._ui_comm_obj_mode_cool_on_off != null)
                            {
                                node.SetAttribute("out_for_cool_comm_obj", _GWSmartHome_thermostat._ui_comm_obj_mode_cool_on_off._index.ToString());
                            }

                            // The modality object is written as both enable and enable feedback.
                            if (_GWSmartHome_thermostat._ui_comm_obj_modality != null)
                            {
                                node.SetAttribute("enable_dis_comm_obj", _GWSmartHome_thermostat._ui_comm_obj_modality._index.ToString());
                                node.SetAttribute("enable_dis_fb_comm_obj", _GWSmartHome_thermostat._ui_comm_obj_modality._index.ToString());
                            }
                        }
                    }
                    break;
                case UIComfortSource.SUBPROJECT:
                    // The site is found by matching index across the sites of the multisite
                    // object, and the loop stops at the first match. If none matches, or
                    // _site_index is -1, _site keeps its earlier value.
                    if (_site_index != -1)
                    {
                        SysElrivexMultiSite sysmult = ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
                        if (sysmult != null)
                        {
                            foreach (ElrivexMultiSite site in sysmult.sites)
                            {
                                if (site.index == _site_index)
                                {
                                    _site = site;
                                    break;
                                }
                            }
                        }
                    }
                    // The thermostat on the site is found by guid. The cast throws
                    // InvalidCastException if the entry is some other kind of UIMultiSite; an
                    // absent entry gives null, and the block is skipped.
                    if (!string.IsNullOrEmpty(_site_thermo_guid) && _site != null)
                    {
                        UIMultiSite uimult;
                        _site.multisiteObjByGuid.TryGetValue(_site_thermo_guid, out uimult);
                        UIComfortMultiSite mult_thermo = (UIComfortMultiSite)uimult;
                        if (mult_thermo != null)
                        {
                            // copyPropertiesFromMultisite runs only when the thermostat object
                            // differs from the one cached in _site_thermo, so repeated runs
                            // against the same object do not copy again.
                            if (mult_thermo != _site_thermo)
                            {
                                _site_thermo = mult_thermo;
                                copyPropertiesFromMultisite();
                            }

                            // An index of -1 means the thermostat has no such object. Actual
                            // temperature, feedbacks, season, outputs and history go through
                            // getCommObjFromSubToMain, while setpoint, mode, enable and the fan
                            // commands go through getCommObjFromMainToSub.
                            if (_site_thermo.actual_temp_comm_obj != -1)
                            {
                                o = _site.getCommObjFromSubToMain(_site_thermo.actual_temp_comm_obj, comm_objects);
                                node.SetAttribute("actual_temp_comm_obj", o._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.actual_temp_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.actual_temp_obj = o;
                                }
                            }

                            if (_site_thermo.setpoint_temp_comm_obj != -1)
                            {
                                o = _site.getCommObjFromMainToSub(_site_thermo.setpoint_temp_comm_obj, comm_objects);
                                node.SetAttribute("setpoint_temp_comm_obj", o._index.ToString());
                                // The mapped setpoint is always driven_obj here, regardless of the
                                // interface.
                                driven_obj = o;

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_obj = o;
                                }
                            }

                            if (_site_thermo.setpoint_temp_fb_comm_obj != -1)
                            {
                                o = _site.getCommObjFromSubToMain(_site_thermo.setpoint_temp_fb_comm_obj, comm_objects);
                                node.SetAttribute("setpoint_temp_fb_comm_obj", o._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.setpoint_fb_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.setpoint_fb_obj = o;
                                }
                            }

                            if (_site_thermo.mode_comm_obj != -1)
                            {
                                o = _site.getCommObjFromMainToSub(_site_thermo.mode_comm_obj, comm_objects);
                                node.SetAttribute("mode_comm_obj", o._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_obj = o;
                                }
                            }

                            if (_site_thermo.mode_fb_comm_obj != -1)
                            {
                                o = _site.getCommObjFromSubToMain(_site_thermo.mode_fb_comm_obj, comm_objects);
                                node.SetAttribute("mode_fb_comm_obj", o._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.mode_fb_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.mode_fb_obj = o;
                                }
                            }

                            // The season object is written to the node and also given to both
                            // elements as season_obj.
                            if (_site_thermo.heat_cool_comm_obj != -1)
                            {
                                o = _site.getCommObjFromSubToMain(_site_thermo.heat_cool_comm_obj, comm_objects);
                                node.SetAttribute("heat_cool_comm_obj", o._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.season_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.season_obj = o;
                                }
                            }

                            if (_site_thermo.out_for_heat_comm_obj != -1)
                            {
                                o = _site.getCommObjFromSubToMain(_site_thermo.out_for_heat_comm_obj, comm_objects);
                                node.SetAttribute("out_for_heat_comm_obj", o._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.out_heating_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.out_heating_obj = o;
                                }
                            }

                            if (_site_thermo.out_for_cool_comm_obj != -1)
                            {
                                o = _site.getCommObjFromSubToMain(_site_thermo.out_for_cool_comm_obj, comm_objects);
                                node.SetAttribute("out_for_cool_comm_obj", o._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.out_cooling_obj = o;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.out_cooling_obj = o;
                                }
                            }

                            // Enable, enable feedback and history are written to the node only,
                            // not to the elements.
                            if (_site_thermo.enable_dis_comm_obj != -1)
                            {
                                o = _site.getCommObjFromMainToSub(_site_thermo.enable_dis_comm_obj, comm_objects);
                                node.SetAttribute("enable_dis_comm_obj", o._index.ToString());
                            }

                            if (_site_thermo.enable_dis_fb_comm_obj != -1)
                            {
                                o = _site.getCommObjFromSubToMain(_site_thermo.enable_dis_fb_comm_obj, comm_objects);
                                node.SetAttribute("enable_dis_fb_comm_obj", o._index.ToString());
                            }

                            if (_site_thermo.history_comm_obj != -1)
                            {
                                o = _site.getCommObjFromSubToMain(_site_thermo.history_comm_obj, comm_objects);
                                node.SetAttribute("history_comm_obj", o._index.ToString());
                            }

                            // Fan attributes are mapped only with the fan enabled. The second
                            // switch has an empty SUBPROJECT case, so this is the only fan
                            // handling for this source.
                            if (_fan_enabled)
                            {
                                if (_site_thermo.fan_comm_obj != -1)
                                {
                                    o = _site.getCommObjFromMainToSub(_site_thermo.fan_comm_obj, comm_objects);
                                    node.SetAttribute("fan_comm_obj", o._index.ToString());
                                }

                                if (_site_thermo.fan_fb_comm_obj != -1)
                                {
                                    o = _site.getCommObjFromSubToMain(_site_thermo.fan_fb_comm_obj, comm_objects);
                                    node.SetAttribute("fan_fb_comm_obj", o._index.ToString());
                                }

                                if (_site_thermo.fan_mode_comm_obj != -1)
                                {
                                    o = _site.getCommObjFromMainToSub(_site_thermo.fan_mode_comm_obj, comm_objects);
                                    node.SetAttribute("fan_mode_comm_obj", o._index.ToString());
                                }

                                if (_site_thermo.fan_mode_fb_comm_obj != -1)
                                {
                                    o = _site.getCommObjFromSubToMain(_site_thermo.fan_mode_fb_comm_obj, comm_objects);
                                    node.SetAttribute("fan_mode_fb_comm_obj", o._index.ToString());
                                }
                            }
                        }
                    }
                    break;
            }

            // These three fan settings are copied for every source after the first switch, so the
            // voice element has them even when no fan object was made.
            if (_voiceControlElement != null)
            {
                _voiceControlElement.fanenabled = _fan_enabled;
                _voiceControlElement.fanDataType = _fan_data_type;
                _voiceControlElement.fan_levels = _fan_levels;
            }

            // Only KNX adds fan objects in this pass; the SUBPROJECT case is empty, and any other
            // source matches no case.
            if (_fan_enabled)
            {
                switch (_source)
                {
                    case UIComfortSource.SUBPROJECT:
                        break;
                    case UIComfortSource.KNX:

                        // With 1-byte fan data, a single command object and a single feedback
                        // object cover all speeds. Any other data type builds one command and
                        // feedback pair per fan level below.
                        if (_fan_data_type == UIComfortFanDataType.UInt_1byte)
                        {
                            if (_fan_command_group != null)
                            {
                                if (_fan_command_group.groups.Count > 0)
                                {
                                    // internal_use chooses Internal_Fan_Data_Send over
                                    // Fan_Data_Send; only the first address is used.
                                    if (_fan_command_group.internal_use)
                                    {
                                        o = GenericComponent.KnxGroupIntoCommObjExt(this, _fan_command_group.groups[0].RawAddress, _fan_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Internal_Fan_Data_Send, comm_objects, ets_coll, null, false);
                                    }
                                    else
                                    {
                                        o = GenericComponent.KnxGroupIntoCommObjExt(this, _fan_command_group.groups[0].RawAddress, _fan_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Fan_Data_Send, comm_objects, ets_coll, null, false);
                                    }
                                    // A null command object returns false. On success its index
                                    // becomes the fan_comm_obj attribute and the object becomes
                                    // the voice element's fan_cmd_obj.
                                    if (o != null)
                                    {
                                        node.SetAttribute("fan_comm_obj", o._index.ToString());

                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.fan_cmd_obj = o;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }

                            }

                            if (_fan_fb_group != null)
                            {
                                if (_fan_fb_group.groups.Count > 0)
                                {
                                    // The feedback object uses Fan_Data_Receive and goes to
                                    // fan_fb_comm_obj and the voice element's fan_fb_obj.
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _fan_fb_group.groups[0].RawAddress, _fan_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Fan_Data_Receive, comm_objects, ets_coll, null, false);
                                    if (o != null)
                                    {
                                        node.SetAttribute("fan_fb_comm_obj", o._index.ToString());

                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.fan_fb_obj = o;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The FanLevels child is created if absent, then emptied with
                            // XmlNode.RemoveAll, which clears both its children and its
                            // attributes. Each run therefore rebuilds the list from _fan_levels
                            // instead of appending to old entries.
                            XmlNode child_node_fan = oggetto["FanLevels"];

                            if (child_node_fan == null)
                            {
                                child_node_fan = doc.CreateElement("FanLevels");
                                oggetto.AppendChild(child_node_fan);
                            }

                            child_node_fan.RemoveAll();

                            // Each level gets a new FanLevel element filled by updateNode, then
                            // receives the command and feedback indices, which are also stored on
                            // the level item. The element is appended only after both groups
                            // succeed, so a failure returns false with only the finished levels in
                            // the list. For example, with three levels and a failing feedback on
                            // the second, FanLevels holds one entry.
                            foreach (UIComfortFanLevel item in _fan_levels)
                            {
                                XmlElement child_node_fanlevel = doc.CreateElement("FanLevel");

                                item.updateNode(ref child_node_fanlevel);

                                // Command groups follow the first-address rule and use
                                // Circuit_Enable, or Knx_Internal_Circuit_Enable when internal_use
                                // is set.
                                if (item.fan_command_group != null)
                                {
                                    if (item.fan_command_group.groups.Count > 0)
                                    {
                                        if (item.fan_command_group.internal_use)
                                        {
                                            o = GenericComponent.KnxGroupIntoCommObjExt(this, item.fan_command_group.groups[0].RawAddress, item.fan_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Knx_Internal_Circuit_Enable, comm_objects, ets_coll, null, false);
                                        }
                                        else
                                        {
                                            o = GenericComponent.KnxGroupIntoCommObjExt(this, item.fan_command_group.groups[0].RawAddress, item.fan_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Enable, comm_objects, ets_coll, null, false);
                                        }
                                        if (o != null)
                                        {
                                            item.fan_comm_obj = o._index;
                                            child_node_fanlevel.SetAttribute("fan_comm_obj", o._index.ToString());
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                }

                                if (item.fan_fb_group != null)
                                {
                                    if (item.fan_fb_group.groups.Count > 0)
                                    {
                                        // Unlike the other first-address requests, this feedback
                                        // request passes true as the last argument, with no object
                                        // to reuse.
                                        o = GenericComponent.KnxGroupIntoCommObjExt(this, item.fan_fb_group.groups[0].RawAddress, item.fan_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Status, comm_objects, ets_coll, null, true);
                                        if (o != null)
                                        {
                                            item.fan_fb_comm_obj = o._index;
                                            child_node_fanlevel.SetAttribute("fan_fb_comm_obj", o._index.ToString());
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                }

                                child_node_fan.AppendChild(child_node_fanlevel);
                            }
                        }

                        // Fan mode is handled for both fan data types. It uses Circuit_Enable or
                        // Knx_Internal_Circuit_Enable depending on internal_use, read through the
                        // fan_mode_group property.
                        if (_fan_mode_group != null)
                        {
                            if (_fan_mode_group.groups.Count > 0)
                            {
                                if (fan_mode_group.internal_use)
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _fan_mode_group.groups[0].RawAddress, _fan_mode_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Knx_Internal_Circuit_Enable, comm_objects, ets_coll, null, false);
                                }
                                else
                                {
                                    o = GenericComponent.KnxGroupIntoCommObjExt(this, _fan_mode_group.groups[0].RawAddress, _fan_mode_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Enable, comm_objects, ets_coll, null, false);
                                }
                                if (o != null)
                                {
                                    node.SetAttribute("fan_mode_comm_obj", o._index.ToString());

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.fan_mode_obj = o;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }

                        // Fan mode feedback uses Circuit_Status and, like the fan mode command,
                        // reaches only the voice element.
                        if (_fan_mode_fb_group != null)
                        {
                            if (_fan_mode_fb_group.groups.Count > 0)
                            {
                                o = GenericComponent.KnxGroupIntoCommObjExt(this, _fan_mode_fb_group.groups[0].RawAddress, _fan_mode_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Circuit_Status, comm_objects, ets_coll, null, false);
                                if (o != null)
                                {
                                    node.SetAttribute("fan_mode_fb_comm_obj", o._index.ToString());

                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.fan_mode_fb_obj = o;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        break;
                }
            }


            // The chrono section runs only with _use_chrono on. Without it, the else branch below
            // writes the custom setpoint range when _setpointrange_custom is set.
            if (_use_chrono)
            {
                // driven_obj is the object the chrono will drive. It is the setpoint in the simple
                // interface and the mode in the extended one. When no source produced a driven_obj, no
                // chrono attributes are written.
                if (_m_chrono != null && driven_obj != null)
                {
                    // The extended interface needs the chrono's mode collection; if that is null,
                    // nothing in this branch runs. A chrono marked as temperature is rejected with
                    // a message box and false.
                    if (_use_extended_interface)
                    {
                        if (_m_chrono._termo_mode_comm_objects != null)
                        {
                            if (_m_chrono._is_temperature == true)
                            {
                                MessageBox.Show(commonDefs.main_form, _name + " : " + Resources.UIComfort.sysChrono_incompatible);
                                return false;
                            }

                            // The chrono's main object index is written only when the chrono has a
                            // main object.
                            if (_m_chrono._main_comm_object != null)
                            {
                                node.SetAttribute("chrono_main_comm_obj", _m_chrono._main_comm_object._index.ToString());
                            }

                            CommunicationObject chrono_enable_comm_obj = null;

                            // One chrono can drive several widgets, so its collections are keyed
                            // by the index of driven_obj, the object it drives. The lookup list, the
                            // enable-bit list and _enable_comm_objects grow together by one entry
                            // per distinct driven_obj. That keeps them aligned by position, and the else
                            // branch depends on that alignment.
                            if (!_m_chrono._termo_mode_comm_objects.Contains(driven_obj._index))
                            {
                                _m_chrono._termo_mode_comm_objects.Add(driven_obj._index, driven_obj);
                                _m_chrono._termo_mode_comm_objects_list.Add(driven_obj);
                                // enable_obj is added even when it is null (no enable group, or the power
                                // button is hidden), so this list stays aligned position for
                                // position with the mode list.
                                _m_chrono._termo_enable_bit_comm_objects_list.Add(enable_obj);

                                // Each distinct driven object gets its own dummy enable object. A
                                // second widget that shares the same driven_obj reuses that object through
                                // the else branch instead of creating another one.
                                chrono_enable_comm_obj = new CommunicationObject();
                                chrono_enable_comm_obj._type = CommunicationObject.ObjType.Dummy;
                                chrono_enable_comm_obj._index = comm_objects.Add(chrono_enable_comm_obj);
                                _m_chrono._enable_comm_objects.Add(chrono_enable_comm_obj);

                            }
                            else
                            {
                                // The matching enable object sits at the same position as driven_obj in the
                                // parallel list.
                                int mx = _m_chrono._termo_mode_comm_objects_list.IndexOf(driven_obj);
                                // Contains looks keys up by _index, while IndexOf searches for the
                                // object itself. So if a different object with the same index was
                                // registered earlier, mx is -1 and no enable object is found;
                                // chrono_enable_comm_obj then stays null and no
                                // chrono_enable_comm_obj attribute is written.
                                if (mx >= 0)
                                {
                                    if (_m_chrono._enable_comm_objects.Count >= mx)
                                    {
                                        chrono_enable_comm_obj = _m_chrono._enable_comm_objects[mx];
                                    }
                                }
                            }

                            // When an enable object is known, both elements are marked as having a
                            // chrono. Their enable_chrono_obj is replaced, overriding the chrono
                            // main object assigned in the mode section.
                            if (chrono_enable_comm_obj != null)
                            {
                                node.SetAttribute("chrono_enable_comm_obj", chrono_enable_comm_obj._index.ToString());

                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.has_chrono = true;
                                    _voiceControlElement.enable_chrono_obj = chrono_enable_comm_obj;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.has_chrono = true;
                                    _groupedControlElement.enable_chrono_obj = chrono_enable_comm_obj;
                                }
                            }
                            // The chrono takes this widget's four mode values. Every widget
                            // sharing the chrono writes them, so the chrono keeps the values from
                            // the last widget processed.
                            _m_chrono._mode_val_for_comfort = _mode_val_for_comfort;
                            _m_chrono._mode_val_for_standby = _mode_val_for_standby;
                            _m_chrono._mode_val_for_night = _mode_val_for_night;
                            _m_chrono._mode_val_for_frost = _mode_val_for_frost;

                            // heat_cool_comm_obj comes from comfortsys when it holds a
                            // heating/cooling object, and from the chrono otherwise. Because
                            // comfortsys is replaced only in the KNX branch, for other sources it
                            // may still hold an object from an earlier KNX run.
                            if (comfortsys?._heating_cooling_comm_obj != null)
                            {
                                node.SetAttribute("heat_cool_comm_obj", comfortsys._heating_cooling_comm_obj._index.ToString());
                            }
                            else
                            {
                                if (_m_chrono._heat_cool_comm_object != null)
                                {
                                    node.SetAttribute("heat_cool_comm_obj", _m_chrono._heat_cool_comm_object._index.ToString());
                                }
                            }

                            // With the override, this widget's own ranges are used. This test
                            // differs from the one above: when comfortsys exists but has no
                            // heating/cooling object, nothing new is written, and the chrono
                            // object is used only when comfortsys itself is null.
                            if (_setpointrange_override_chrono)
                            {
                                node.SetAttribute("use_custom_interval", "1");
                                node.SetAttribute("use_stagional_interval", (_setpointrange_seasonable) ? "1" : "0");

                                if (comfortsys != null)
                                {
                                    if (comfortsys._heating_cooling_comm_obj != null)
                                    {
                                        node.SetAttribute("heat_cool_comm_obj", comfortsys._heating_cooling_comm_obj._index.ToString());
                                    }
                                }
                                else
                                {
                                    if (_m_chrono?._heat_cool_comm_object != null)
                                    {
                                        node.SetAttribute("heat_cool_comm_obj", _m_chrono._heat_cool_comm_object._index.ToString());
                                    }
                                }

                                // Without seasonal ranges the summer attributes repeat the winter
                                // ones; winter interval 12 and minimum 14, for example, give
                                // summer interval 12 and minimum 14.
                                node.SetAttribute("winter_interval", _setpointrange_range_winter.ToString());
                                node.SetAttribute("winter_min_temp", _setpointrange_mintemp_winter.ToString());

                                if (_setpointrange_seasonable)
                                {
                                    node.SetAttribute("summer_interval", _setpointrange_range_summer.ToString());
                                    node.SetAttribute("summer_min_temp", _setpointrange_mintemp_summer.ToString());
                                }
                                else
                                {
                                    node.SetAttribute("summer_interval", _setpointrange_range_winter.ToString());
                                    node.SetAttribute("summer_min_temp", _setpointrange_mintemp_winter.ToString());
                                }
                            }
                            else
                            {
                                // Without the override, only use_custom_interval is written, as 0;
                                // interval attributes from an earlier run stay on the node.
                                node.SetAttribute("use_custom_interval", "0");
                            }
                        }
                    }
                    else
                    {
                        // The simple interface needs the chrono's setpoint collection and a chrono
                        // marked as temperature; a non-temperature chrono gets the message box and
                        // false.
                        if (_m_chrono._termo_setpoint_comm_objects != null)
                        {
                            if (_m_chrono._is_temperature == false)
                            {
                                MessageBox.Show(commonDefs.main_form, _name + " : " + Resources.UIComfort.sysChrono_incompatible);
                                return false;
                            }

                            if (_m_chrono._main_comm_object != null)
                            {
                                node.SetAttribute("chrono_main_comm_obj", _m_chrono._main_comm_object._index.ToString());
                            }

                            CommunicationObject chrono_enable_comm_obj = null;

                            // The bookkeeping matches the mode path but has no enable-bit list:
                            // the setpoint dictionary, the setpoint list and _enable_comm_objects
                            // grow together. The same _enable_comm_objects list serves both paths.
                            if (!_m_chrono._termo_setpoint_comm_objects.Contains(driven_obj._index))
                            {
                                _m_chrono._termo_setpoint_comm_objects.Add(driven_obj._index, driven_obj);
                                _m_chrono._termo_setpoint_comm_objects_list.Add(driven_obj);

                                chrono_enable_comm_obj = new CommunicationObject();
                                chrono_enable_comm_obj._type = CommunicationObject.ObjType.Dummy;
                                chrono_enable_comm_obj._index = comm_objects.Add(chrono_enable_comm_obj);
                                _m_chrono._enable_comm_objects.Add(chrono_enable_comm_obj);

                            }
                            else
                            {
                                // As in the mode path, the enable object is taken from the
                                // position that driven_obj holds in the setpoint list.
                                int mx = _m_chrono._termo_setpoint_comm_objects_list.IndexOf(driven_obj);
                                if (mx >= 0)
                                {
                                    if (_m_chrono._enable_comm_objects.Count >= mx)
                                    {
                                        chrono_enable_comm_obj = _m_chrono._enable_comm_objects[mx];
                                    }
                                }
                            }

                            // When an enable object is found, the elements get has_chrono and that
                            // object. Otherwise they keep has_chrono false from the reset at the
                            // top.
                            if (chrono_enable_comm_obj != null)
                            {
                                node.SetAttribute("chrono_enable_comm_obj", chrono_enable_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.has_chrono = true;
                                    _voiceControlElement.enable_chrono_obj = chrono_enable_comm_obj;
                                }

                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.has_chrono = true;
                                    _groupedControlElement.enable_chrono_obj = chrono_enable_comm_obj;
                                }
                            }

                            // No heat_cool_comm_obj is written before this test, so in the simple
                            // interface the attribute appears only through the override or the
                            // chrono's custom-interval branch below.
                            if (_setpointrange_override_chrono)
                            {
                                node.SetAttribute("use_custom_interval", "1");
                                node.SetAttribute("use_stagional_interval", (_setpointrange_seasonable) ? "1" : "0");

                                if (comfortsys != null)
                                {
                                    if (comfortsys._heating_cooling_comm_obj != null)
                                    {
                                        node.SetAttribute("heat_cool_comm_obj", comfortsys._heating_cooling_comm_obj._index.ToString());
                                    }
                                }
                                else
                                {
                                    if (_m_chrono?._heat_cool_comm_object != null)
                                    {
                                        node.SetAttribute("heat_cool_comm_obj", _m_chrono._heat_cool_comm_object._index.ToString());
                                    }
                                }

                                node.SetAttribute("winter_interval", _setpointrange_range_winter.ToString());
                                node.SetAttribute("winter_min_temp", _setpointrange_mintemp_winter.ToString());

                                if (_setpointrange_seasonable)
                                {
                                    node.SetAttribute("summer_interval", _setpointrange_range_summer.ToString());
                                    node.SetAttribute("summer_min_temp", _setpointrange_mintemp_summer.ToString());
                                }
                                else
                                {
                                    node.SetAttribute("summer_interval", _setpointrange_range_winter.ToString());
                                    node.SetAttribute("summer_min_temp", _setpointrange_mintemp_winter.ToString());
                                }
                            }
                            else
                            {
                                // Without the override, the chrono's own settings apply.
                                // use_custom_interval mirrors _use_custom_interval, and when that
                                // is on, the four interval values come from the chrono rather than
                                // from this widget.
                                node.SetAttribute("use_custom_interval", (_m_chrono._use_custom_interval) ? "1" : "0");

                                if (_m_chrono._use_custom_interval)
                                {
                                    node.SetAttribute("use_stagional_interval", (_m_chrono._use_stagional_interval) ? "1" : "0");

                                    // heat_cool_comm_obj follows the same comfortsys-first rule as
                                    // the override branch.
                                    if (comfortsys != null)
                                    {
                                        if (comfortsys._heating_cooling_comm_obj != null)
                                        {
                                            node.SetAttribute("heat_cool_comm_obj", comfortsys._heating_cooling_comm_obj._index.ToString());
                                        }
                                    }
                                    else
                                    {
                                        if (_m_chrono?._heat_cool_comm_object != null)
                                        {
                                            node.SetAttribute("heat_cool_comm_obj", _m_chrono._heat_cool_comm_object._index.ToString());
                                        }
                                    }

                                    node.SetAttribute("winter_interval", _m_chrono._winter_interval.ToString());
                                    node.SetAttribute("summer_interval", _m_chrono._summer_interval.ToString());
                                    node.SetAttribute("winter_min_temp", _m_chrono._winter_min_temp.ToString());
                                    node.SetAttribute("summer_min_temp", _m_chrono._summer_min_temp.ToString());
                                }
                            }
                        }
                    }

                }
            }
            else
            {
                // With no chrono, the custom range is written only when _setpointrange_custom is
                // set, by the same rules as the chrono override.
                if (_setpointrange_custom)
                {
                    node.SetAttribute("use_custom_interval", "1");
                    node.SetAttribute("use_stagional_interval", (_setpointrange_seasonable) ? "1" : "0");

                    if (comfortsys != null)
                    {
                        if (comfortsys._heating_cooling_comm_obj != null)
                        {
                            node.SetAttribute("heat_cool_comm_obj", comfortsys._heating_cooling_comm_obj._index.ToString());
                        }
                    }
                    else
                    {
                        if (_m_chrono?._heat_cool_comm_object != null)
                        {
                            node.SetAttribute("heat_cool_comm_obj", _m_chrono._heat_cool_comm_object._index.ToString());
                        }
                    }

                    node.SetAttribute("winter_interval", _setpointrange_range_winter.ToString());
                    node.SetAttribute("winter_min_temp", _setpointrange_mintemp_winter.ToString());

                    if (_setpointrange_seasonable)
                    {
                        node.SetAttribute("summer_interval", _setpointrange_range_summer.ToString());
                        node.SetAttribute("summer_min_temp", _setpointrange_mintemp_summer.ToString());
                    }
                    else
                    {
                        node.SetAttribute("summer_interval", _setpointrange_range_winter.ToString());
                        node.SetAttribute("summer_min_temp", _setpointrange_mintemp_winter.ToString());
                    }
                }
            }

            // The voice element's limits are read back from the node, so they reflect whatever
            // interval attributes the node holds now, from this run or an earlier one. Absent
            // attributes default to a minimum of 14 and an interval of 12.
            if (_voiceControlElement != null)
            {
                int min = GetIntAttribute(node, "winter_min_temp", 14);
                int w_interval = GetIntAttribute(node, "winter_interval", 12);

                int smin = GetIntAttribute(node, "summer_min_temp", 14);
                int s_interval = GetIntAttribute(node, "summer_interval", 12);

                // setpoint_min takes the lower minimum and setpoint_max the higher end, so the
                // range covers both seasons. For example, winter 16 and 10 with summer 20 and 8
                // give min 16 and max max(26, 28) = 28; with nothing written, the range is 14 to
                // 26.
                _voiceControlElement.setpoint_min = Math.Min(min, smin);
                _voiceControlElement.setpoint_max = Math.Max(min + w_interval, smin + s_interval);
                // A slider step of 0 or less falls back to 0.5.
                _voiceControlElement.setpoint_step = (_setpoint_slider_step > 0) ? _setpoint_slider_step : 0.5;
            }

            // Reaching here means every configured KNX object was made; objects absent from other
            // sources never count as failures.
            return true;
        }
    }
}
