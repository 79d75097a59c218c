/*
 * Designer model of a roller shutter widget. init reads its settings from an XML node, resolves
 * the selected target on one of several buses, and fills the property grid; the target is either
 * KNX groups or an item held by a gateway, Z-Wave controller, smart-home hub or subproject site.
 * Most property setters write their change back as an attribute of my_node, and those that change
 * the look also push a value to the preview through set_qt_obj_property, keyed by _guid. Gateway
 * items are saved as indexes, ids or guids and looked up again from those keys, so the object
 * references act as caches of them. generateCommunicationObj is the export step: for the current
 * bus type it turns the selection into communication object indexes, written as *_comm_obj_r
 * attributes for the roller and *_comm_obj_b for the slats. Grid visibility depends on bus type,
 * movement type and absolute positioning together, and UpdatePropertyGridVisibleItems recomputes
 * it when one of them changes through its setter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml;
using CyvoDex;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System.Collections.Generic;
using sysComponents;
using BelridorClasses;
using BelridorQSClasses;
using System.Linq;
using commComponents.CustomAttributes;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UIComponents
{
    //-------------------------------------------
    // ROLLER SHUTTER
    // -aggiunto il valore di stop
    //-------------------------------------------
    [UIComponentPriority(0,20)]
    public class UIRoller : UIflashObj

    {
        /// <summary>
        /// Rotation range offered to the slats, kept as a RotationRange and saved as its integer
        /// under rot_range. It starts at From0To180, and init assigns the same value again when the
        /// attribute is missing, so a node without rot_range loads as From0To180. The grid shows it
        /// only for KNX, when slats are in use and absolute positioning is on.
        /// </summary>
        private RotationRange _currentRotationRange = RotationRange.From0To180;

        /// <summary>
        /// Decides which KNX groups take part. generateCommunicationObj creates roller objects for
        /// every type but Blinds and slat objects only for Blinds and Both, while HasKNXGroup
        /// checks slat groups for every type but Roller. Going through movement_type also rewrites
        /// mov_type and notifies the preview; init's subproject copy at generation time assigns the
        /// field directly.
        /// </summary>
        private UIRollerMovementType _movement_type;
        /// <summary>
        /// Picks the single case of generateCommunicationObj that runs. It is also compared with
        /// the BusType list on each tagged property to decide what the grid shows. It is loaded
        /// from bus_type, with KNX when the attribute is absent.
        /// </summary>
        private UIRollerBusType _bus_type;
        /// <summary>
        /// Preview-only state. It drives the preview position through vis_state but is never
        /// written to the node, and init sets it back to open every time the widget is loaded.
        /// </summary>
        private UIRollerVisualState _vis_state;
        /// <summary>
        /// KNX groups for the roller part. Move, stop and position set are write groups and
        /// position feedback is a read group. All four are saved under attribute names ending in
        /// "_r", and for the write groups only the first address becomes a communication object.
        /// </summary>
        private KnxWriteGroup _move_group_roller;
        private KnxWriteGroup _stop_group_roller;
        private KnxWriteGroup _value_set_group_roller;
        private KnxReadGroup _value_fb_group_roller;

        /// <summary>
        /// KNX groups for the slats, saved under attribute names ending in "_b". They are exported
        /// only when the movement type is Blinds or Both, and the grid shows them only in those
        /// cases with absolute positioning on.
        /// </summary>
        private KnxWriteGroup _value_set_group_blind;
        private KnxReadGroup _value_fb_group_blind;

        /// <summary>
        /// Loaded from inverted_use with bool.Parse and written back as "True"/"False". Its
        /// property carries only the KNX bus type, so the BusType step of the grid update shows it
        /// for KNX alone.
        /// </summary>
        private bool _inverted_use;
        /// <summary>
        /// When false, the grid hides the position value groups, the rotation range, SendValue and
        /// the position button, and abs_pos_show_button ignores writes. It is saved as "1"/"0"
        /// under abs_pos.
        /// </summary>
        private bool _absolutePositioning;
        private bool _show_stop;
        /// <summary>
        /// Loaded from or written to abs_posShowBtn only while absolute positioning is on.
        /// Otherwise it keeps its last in-memory value.
        /// </summary>
        private bool _abs_pos_show_button;

        //MyHome
        private int _MyHomeGW_index;
        /// <summary>
        /// The gateway reference is a lookup result: init finds it among all MyHome gateways by
        /// comparing their index with the saved myHomeGW_index, where -1 stands for nothing saved.
        /// </summary>
        private SysGatewayMyHome _gatewayMyHome;
        /// <summary>
        /// Cache of the automation whose key in the gateway's automations map equals
        /// _myHome_roller_index. Only the index is saved; init and generateCommunicationObj look
        /// the automation up again from it, and changing the gateway resets both to null and -1.
        /// </summary>
        private SysGatewayMyHome.SysGatewayMyHomeAutomation _myHome_roller;
        private int _myHome_roller_index;

        //ZWave
        private int _zwaveGW_index;
        /// <summary>
        /// Z-Wave selection has three levels: a controller, a node in its nodes map and a command
        /// instance on that node. The node is saved by node id and the instance by command id and
        /// endpoint, so the objects can be rebuilt from those numbers when needed.
        /// </summary>
        private SysZWaveController _zwaveCtrl = null;
        private SysZWaveController.SysZWaveNode _zwave_node = null;
        private SysZWaveController.SysZWaveCommandInstance _zwave_instance = null;

        //DuoTecno
        private int _duoTecnoGW_index;
        /// <summary>
        /// DuoTecno follows the MyHome pattern: the gateway is matched by index among all DuoTecno
        /// gateways, and the automation is keyed by _duoTecno_roller_index in that gateway's
        /// automations map.
        /// </summary>
        private SysGatewayDuoTecno _gatewayDuoTecno;
        private SysGatewayDuoTecno.SysGatewayDuoTecnoAutomation _duoTecno_roller;
        private int _duoTecno_roller_index;

        //Belridor
        private int _belridorGW_index;
        /// <summary>
        /// A Belridor gateway feeds one of three targets. Belridor_Homeworks gateways use a plain
        /// output; other gateway types use a QS output or a shade group, chosen by
        /// _belridor_use_group. Unlike the other buses, each target is saved by its address or id
        /// string rather than by an index.
        /// </summary>
        private SysBelridorComp _gatewayBelridor;
        private BelridorClasses.BelridorOutput _belridor_output;
        private string _belridor_output_address;
        private BelridorQSClasses.BelridorOutput _belridor_output_QS;
        private string _belridor_output_QS_address;
        private bool _belridor_use_group;
        private BelridorQSClasses.BelridorShadeGroup _belridor_shadegroup;
        private string _belridor_shadegroup_address;

        //Dorvador
        private int _dorvadorGW_index;
        /// <summary>
        /// Dorvador device and scene, matched first by the device index and then by
        /// _dorvador_scene_index in that device's scene map.
        /// </summary>
        private SysDorvadorDevice _gatewayDorvador;
        private SysDorvadorDevice.SysDorvadorScene _dorvador_scene;
        private int _dorvador_scene_index;

        //Velux
        private int _veluxGW_index;
        /// <summary>
        /// Velux gateway and element, matched first by the gateway index and then by
        /// _velux_element_index in the gateway's data map.
        /// </summary>
        private SysGatewayVelux _gatewayVelux;
        private SysGatewayVeluxElement _velux_element;
        private int _velux_element_index;

        //BACNet
        private int _bacnetGW_index;
        /// <summary>
        /// BACnet gateway and shutter, matched first by the gateway index and then by
        /// _bacnet_shutter_index in the gateway's shutter values map.
        /// </summary>
        private SysGatewayBACNet _bacnetGW;
        private SysGatewayBACNetElementShutter _bacnet_shutter;
        private int _bacnet_shutter_index;

        //GWSmartHome
        private int _GWSmartHomeHub_index;
        /// <summary>
        /// Hub and shutter used by the ZenbetoSH bus type. The hub is not a top-level object: it is
        /// found by index inside the hubs of each GWSmartHome system, and the shutter comes from
        /// that hub's shutter map.
        /// </summary>
        private SysGWSmartHomeHub _GWSmartHomeHub;
        private SysGWSmartHomeShutter _GWSmartHome_shutter;
        private int _GWSmartHome_shutter_index;

        //subprojects
        private ElrivexMultiSite _site;
        /// <summary>
        /// Subproject link. _site is matched by index among the multisite's sites, while the roller
        /// inside it is saved by guid. When the guid resolves, the linked roller's movement type,
        /// absolute positioning, stop and position button settings override the local ones.
        /// </summary>
        private int _site_index;
        private UIRollerMultiSite _site_roller;
        private string _site_roller_guid;

        /// <summary>
        /// Optional voice and grouped control elements, public and not assigned in this class. When
        /// one is non-null, generateCommunicationObj puts each object it creates or maps into the
        /// matching slot, and the slat objects go to the "_r" slots.
        /// </summary>
        public SysVoiceCShutter _voiceControlElement;
        public SysGroupShutter _groupedControlElement;

        /// <summary>
        /// Send mode for position values, saved as its integer in send_opt. For ZenbetoSH it is
        /// forced to SendValueOnlyOnRelease, both at load and whenever bus_type is set to
        /// ZenbetoSH.
        /// </summary>
        private ValueSend _sendValue;

        /// <summary>
        /// Only registers the trend-line type. Every setting is read later by init, so until then
        /// the fields hold their declared defaults.
        /// </summary>
        public UIRoller() : base()

        {
            TypeForTrendLine = typeof(UIRollerTrendLine);
        }

        /// <summary>
        /// Loads the widget in a fixed order: graphic states and base state, then the general
        /// flags, then the KNX groups with migration of old names. After that come each gateway
        /// selection, the subproject override and finally grid visibility. Gateway indexes and some
        /// flags use int.Parse or bool.Parse and throw on malformed text; item indexes use TryParse
        /// and fall back without error.
        /// </summary>
        public override void init(XmlNode XmlCfg, int page, int funct)

        {
            // Graphic states are filled before base.init so the base class finds the three images
            // in place; their order (open, close, half way) is what UpdateImagesInInterface reads
            // by index 0, 1 and 2.
            _graphicStates.Clear();
            _graphicStates.Add(new UIGraphicState("OPEN", false, "awnings_0_0"));
            _graphicStates.Add(new UIGraphicState("CLOSE", false, "awnings_0_1"));
            _graphicStates.Add(new UIGraphicState("HALF WAY", false, "awnings_0_2"));
            base.UpdateImagesInInterface();
            base.init(XmlCfg, page, funct);
            // The designer preview always starts as open, whatever was saved; vis_state is not
            // read from the configuration.
            _vis_state = UIRollerVisualState.st_open;
            // A missing mov_type falls back to Roller; a present but non-numeric value throws from
            // int.Parse.
            if (XmlCfg.Attributes["mov_type"] != null)
            {
                _movement_type = (UIRollerMovementType)int.Parse(XmlCfg.Attributes["mov_type"].Value);
            }
            else
            {
                _movement_type = UIRollerMovementType.Roller;
            }
            // An absent bus_type is set on the field only, so nothing is written to the node and
            // the ZenbetoSH rule of the setter does not run. The explicit ZenbetoSH check after
            // send_opt covers that rule for loaded values.
            if (XmlCfg.Attributes["bus_type"] != null)
            {
                _bus_type = (UIRollerBusType)int.Parse(XmlCfg.Attributes["bus_type"].Value);
            }
            else
            {
                _bus_type = UIRollerBusType.KNX;
            }
            // abs_pos is "1" for true and anything else for false. When it is absent, the property
            // setter is used instead of the field, so the default is also written back to the node
            // and pushed to the preview.
            if(XmlCfg.Attributes["abs_pos"] != null)
            {
                _absolutePositioning = XmlCfg.Attributes["abs_pos"].Value == "1";
            }
            else
            {
                // Going through the setter also sends canManPos to the preview and refreshes the
                // grid before the rest of the settings are loaded. The grid refresh runs again at
                // the end of init, once every value is known.
                this.AbsolutePositioning = true;
            }
            // Same pattern as abs_pos: an absent showStop goes through the setter so "1" is stored
            // in the node.
            if (XmlCfg.Attributes["showStop"] != null)
            {
                _show_stop = XmlCfg.Attributes["showStop"].Value == "1";
            }
            else
            {
                this.show_stop = true;
            }
            // abs_pos_show_button is only read when absolute positioning is on, because its setter
            // ignores writes otherwise; with absolute positioning off the field keeps whatever
            // value it had.
            if (_absolutePositioning)
            {
                _abs_pos_show_button = true;
                // When abs_posShowBtn is absent, the setter writes "1" to the node. Its guard
                // passes because this block only runs with absolute positioning on.
                if(XmlCfg.Attributes["abs_posShowBtn"] != null)
                {
                    _abs_pos_show_button = XmlCfg.Attributes["abs_posShowBtn"].Value == "1";
                }
                else
                {
                    this.abs_pos_show_button = true;
                }
            }

            // Older files store the KNX groups under names without the "_r" suffix. When such an
            // attribute is found, a non-empty value is copied to the "_r" name on the node and the
            // old attribute is removed, so the next save only carries the new name. An empty old
            // value is removed without being copied.
            XmlAttribute com_comp = XmlCfg.Attributes["ETS_move_group"];
            if (com_comp != null)
            {
                if (!string.IsNullOrEmpty(com_comp.Value))
                {
                    // The old attribute itself is passed to GetKnxWriteGroup, so the group is
                    // built from exactly the text that is then copied under the new name.
                    _move_group_roller = GetKnxWriteGroup(true, com_comp);
                    ((XmlElement)my_node).SetAttribute("ETS_move_group_r", com_comp.Value);
                }
                // Because the old name is removed, a later init on the same node does not run this
                // migration again.
                XmlCfg.Attributes.Remove(com_comp);
            }
            else
            {
                // New-style files: the "_r" attribute is passed even when absent, so
                // GetKnxWriteGroup receives null in that case.
                XmlAttribute move_group_attr = XmlCfg.Attributes["ETS_move_group_r"];
                _move_group_roller = GetKnxWriteGroup(true, move_group_attr);
            }

            // Same migration from the old attribute name as for the move group.
            com_comp = XmlCfg.Attributes["ETS_stop_group"];
            if (com_comp != null)
            {
                if (!string.IsNullOrEmpty(com_comp.Value))
                {
                    _stop_group_roller = GetKnxWriteGroup(true, com_comp);
                    ((XmlElement)my_node).SetAttribute("ETS_stop_group_r", com_comp.Value);
                }
                XmlCfg.Attributes.Remove(com_comp);
            }
            else
            {
                XmlAttribute stop_group_attr = XmlCfg.Attributes["ETS_stop_group_r"];
                _stop_group_roller = GetKnxWriteGroup(true, stop_group_attr);
            }

            // Same migration from the old attribute name as for the move group.
            com_comp = XmlCfg.Attributes["ETS_value_set_group"];
            if (com_comp != null)
            {
                if (!string.IsNullOrEmpty(com_comp.Value))
                {
                    _value_set_group_roller = GetKnxWriteGroup(true, com_comp);
                    ((XmlElement)my_node).SetAttribute("ETS_value_set_group_r", com_comp.Value);
                }
                XmlCfg.Attributes.Remove(com_comp);
            }
            else
            {
                XmlAttribute value_set_group_attr = XmlCfg.Attributes["ETS_value_set_group_r"];
                _value_set_group_roller = GetKnxWriteGroup(true, value_set_group_attr);
            }

            // Same migration, but the feedback group is read as a KnxReadGroup.
            com_comp = XmlCfg.Attributes["ETS_value_fb_group"];
            if (com_comp != null)
            {
                if (!string.IsNullOrEmpty(com_comp.Value))
                {
                    _value_fb_group_roller = GetKnxReadGroup(true, com_comp);
                    ((XmlElement)my_node).SetAttribute("ETS_value_fb_group_r", com_comp.Value);
                }
                XmlCfg.Attributes.Remove(com_comp);
            }
            else
            {
                XmlAttribute value_fb_group_attr = XmlCfg.Attributes["ETS_value_fb_group_r"];
                _value_fb_group_roller = GetKnxReadGroup(true, value_fb_group_attr);
            }

            // The blind (slat) groups never had an old name, so they are read directly from the
            // "_b" attributes with no migration step.
            com_comp = XmlCfg.Attributes["ETS_value_set_group_b"];
            // When either attribute is missing, GetKnxWriteGroup or GetKnxReadGroup receives null,
            // the same as in the new-style roller branches.
            this._value_set_group_blind = GetKnxWriteGroup(true, com_comp);
            com_comp = XmlCfg.Attributes["ETS_value_fb_group_b"];
            this._value_fb_group_blind = GetKnxReadGroup(true, com_comp);
            // send_opt present but empty or non-numeric leaves _sendValue at its current value.
            // When it is absent, the current value is written to the node so later loads find it.
            com_comp = XmlCfg.Attributes["send_opt"];
            if(com_comp != null)
            {
                int value;
                // For example "1" gives (ValueSend)1, while "" or "abc" leaves the field as it was
                // before init, which on a fresh instance is the enum's zero value. When send_opt
                // is missing altogether, the current value is written out so later loads find an
                // explicit send_opt.
                if(!string.IsNullOrEmpty(com_comp.Value) && Int32.TryParse(com_comp.Value, out value))
                {
                    this._sendValue = (ValueSend)value;
                }
            }
            else
            {
                ((XmlElement)this.my_node).SetAttribute("send_opt", ((int)this._sendValue).ToString());
            }
            // ZenbetoSH always sends the value only on release; this overrides whatever send_opt
            // said and is also written back through the setter.
            if (this.bus_type == UIRollerBusType.ZenbetoSH)
            {
                this.SendValue = ValueSend.SendValueOnlyOnRelease;
            }

            //Inverted
            if (XmlCfg.Attributes["inverted_use"] != null)
            {
                // bool.Parse accepts "true" or "false" in any letter case, which covers what the
                // setter writes. Other text, such as "1", makes it throw.
                _inverted_use = Boolean.Parse(XmlCfg.Attributes["inverted_use"].Value);
            }
            else
            {
                _inverted_use = false;
            }
            // Absent rot_range means From0To180, the same default as the field initializer.
            if (XmlCfg.Attributes["rot_range"] != null)
            {
                // Int32.Parse throws on non-numeric text, and the cast accepts any integer as a
                // RotationRange.
                this._currentRotationRange = (RotationRange)Int32.Parse(XmlCfg.Attributes["rot_range"].Value);
            }
            else
            {
                this._currentRotationRange = RotationRange.From0To180;
            }

            //MyHome
            if (XmlCfg.Attributes["myHomeGW_index"] != null)
            {
                // Gateway indexes use int.Parse and throw on non-numeric text, unlike the item
                // indexes further down, which use TryParse.
                _MyHomeGW_index = int.Parse(XmlCfg.Attributes["myHomeGW_index"].Value);
            }
            else
            {
                _MyHomeGW_index = -1;
            }
            // searchObjByType lists every gateway of the type, and the first one with a matching
            // index is taken. With no match, or with a null list, _gatewayMyHome keeps whatever it
            // held before this call.
            List<Object> allMyHomeGateways = searchObjByType(typeof(SysGatewayMyHome), true);
            if (allMyHomeGateways != null)
            {
                foreach (SysGatewayMyHome myhomeGw in allMyHomeGateways)
                {
                    if (myhomeGw.index == _MyHomeGW_index)
                    {
                        _gatewayMyHome = myhomeGw;
                        break;
                    }
                }
            }
            // The roller index starts at -1 so a missing or unparsable attribute means no
            // selection; int.TryParse writes 0 on failure, so a malformed value ends up as 0, not
            // -1.
            _myHome_roller_index = -1;
            if (XmlCfg.Attributes["myHome_roller_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["myHome_roller_index"].Value, out _myHome_roller_index);
            }
            // The roller is only resolved when both the index and the gateway are known;
            // TryGetValue leaves it null when the gateway no longer has that automation.
            if (_myHome_roller_index != -1 && _gatewayMyHome != null)
            {
                _gatewayMyHome.automations.TryGetValue(_myHome_roller_index, out _myHome_roller);
            }



            //ZWave
            if (XmlCfg.Attributes["ZWaveGW_index"] != null)
            {
                // Same index reading as for MyHome, with -1 when no controller index is saved.
                _zwaveGW_index = int.Parse(XmlCfg.Attributes["ZWaveGW_index"].Value);
            }
            else
            {
                _zwaveGW_index = -1;
            }
            // Controller and node are cleared first so a reload against a project without this
            // controller does not keep the previous references.
            List<Object> allZWaveGateways = searchObjByType(typeof(SysZWaveController), true);
            _zwaveCtrl = null;
            _zwave_node = null;
            if (allZWaveGateways != null)
            {
                foreach (SysZWaveController zwaveGw in allZWaveGateways)
                {
                    if (zwaveGw.index == _zwaveGW_index)
                    {
                        _zwaveCtrl = zwaveGw;
                        break;
                    }
                }
            }
            if (_zwaveCtrl != null)
            {
                int temp_int_var;
                byte tempB1, tempB2;
                // The node is resolved only when the controller was found, and the command
                // instance only when the node was found: each step depends on the one before.
                XmlAttribute tempAttribute = XmlCfg.Attributes["zwave_node_id"];
                if (tempAttribute != null && int.TryParse(tempAttribute.Value, out temp_int_var))
                {
                    // The nodes map is keyed by node id. An id not present on the controller makes
                    // TryGetValue set _zwave_node to null, which skips the instance step below.
                    _zwaveCtrl.nodes.TryGetValue(temp_int_var, out _zwave_node);
                }
                if (_zwave_node != null)
                {
                    tempAttribute = XmlCfg.Attributes["zwave_cmd_id"];
                    if (tempAttribute != null && byte.TryParse(tempAttribute.Value, out tempB1))
                    {
                        // The endpoint attribute is read only after the command id parsed; both
                        // are written together by the zwave_instance setter.
                        tempAttribute = XmlCfg.Attributes["zwave_cmd_endpoint"];
                        if (tempAttribute != null && byte.TryParse(tempAttribute.Value, out tempB2))
                        {
                            // getCommandInstance picks the instance on the node by command id and
                            // endpoint, the two values the zwave_instance setter saves.
                            _zwave_instance = _zwave_node.getCommandInstance(tempB1, tempB2);
                        }
                    }
                }
            }

            //DuoTecno
            if (XmlCfg.Attributes["duoTecnoGW_index"] != null)
            {
                // Same pattern as MyHome: the gateway index comes from duoTecnoGW_index, with -1
                // when absent.
                _duoTecnoGW_index = int.Parse(XmlCfg.Attributes["duoTecnoGW_index"].Value);
            }
            else
            {
                _duoTecnoGW_index = -1;
            }
            // The first DuoTecno gateway with a matching index is taken; with none found,
            // _gatewayDuoTecno keeps its previous value.
            List<Object> allDuotecnoGateways = searchObjByType(typeof(SysGatewayDuoTecno), true);
            if (allDuotecnoGateways != null)
            {
                foreach (SysGatewayDuoTecno duoGw in allDuotecnoGateways)
                {
                    if (duoGw.index == _duoTecnoGW_index)
                    {
                        _gatewayDuoTecno = duoGw;
                        break;
                    }
                }
            }
            // As with MyHome, a malformed index becomes 0 through TryParse, so it then selects the
            // automation with key 0 if the gateway has one.
            _duoTecno_roller_index = -1;
            if (XmlCfg.Attributes["duoTecno_roller_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["duoTecno_roller_index"].Value, out _duoTecno_roller_index);
            }
            if (_duoTecno_roller_index != -1 && _gatewayDuoTecno != null)
            {
                _gatewayDuoTecno.automations.TryGetValue(_duoTecno_roller_index, out _duoTecno_roller);
            }

            //Belridor
            if (XmlCfg.Attributes["BelridorGW_index"] != null)
            {
                // The Belridor gateway index comes from BelridorGW_index, with -1 when absent;
                // int.Parse throws on non-numeric text.
                _belridorGW_index = int.Parse(XmlCfg.Attributes["BelridorGW_index"].Value);
            }
            else
            {
                _belridorGW_index = -1;
            }
            // Same first-match search, here among the Belridor gateways.
            List<Object> allBelridorGateways = searchObjByType(typeof(SysBelridorComp), true);
            if (allBelridorGateways != null)
            {
                foreach (SysBelridorComp belridorGw in allBelridorGateways)
                {
                    if (belridorGw.index == _belridorGW_index)
                    {
                        _gatewayBelridor = belridorGw;
                        break;
                    }
                }
            }
            // Belridor items are saved by address or id string, not by index. Null means no
            // selection; the setters write "-1" for a cleared selection, which is kept as a string
            // here.
            if (XmlCfg.Attributes["belridor_output_addr"] != null)
            {
                _belridor_output_address = XmlCfg.Attributes["belridor_output_addr"].Value;
            }
            else
            {
                _belridor_output_address = null;
            }
            if (XmlCfg.Attributes["belridor_output_QS_addr"] != null)
            {
                _belridor_output_QS_address = XmlCfg.Attributes["belridor_output_QS_addr"].Value;
            }
            else
            {
                _belridor_output_QS_address = null;
            }
            // belridor_use_group accepts "1" as well as "true" in any case, since the setter writes
            // "1"/"0" and other values may be "True"/"False".
            if (XmlCfg.Attributes["belridor_use_group"] != null)
            {
                if (XmlCfg.Attributes["belridor_use_group"].Value == "1")
                    _belridor_use_group = true;
                else
                    _belridor_use_group = XmlCfg.Attributes["belridor_use_group"].Value.ToLower() == "true";
            }
            else
            {
                _belridor_use_group = false;
            }
            if (XmlCfg.Attributes["belridor_shadegroup_addr"] != null)
            {
                _belridor_shadegroup_address = XmlCfg.Attributes["belridor_shadegroup_addr"].Value;
            }
            else
            {
                _belridor_shadegroup_address = null;
            }
            // Which address is resolved depends on the gateway type: an Integration gateway uses
            // the plain output; any other type uses either the shade group or the QS output,
            // chosen by belridor_use_group.
            if (_gatewayBelridor != null)
            {
                if (_gatewayBelridor.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                {
                    if (_belridor_output_address != null)
                    {
                        // Belridor_Homeworks gateways look the address up in their Belridor
                        // project. The other types below look ids up in their QS project instead.
                        _belridor_output = _gatewayBelridor.getBelridorPrj().GetOutputForAddress(_belridor_output_address);
                    }
                }
                else
                {
                    // Only the target that matches belridor_use_group is resolved. The other
                    // target's saved id stays in its string field but is not looked up.
                    if (_belridor_use_group)
                    {
                        if (_belridor_shadegroup_address != null)
                        {
                            _belridor_shadegroup = _gatewayBelridor.getBelridorQSPrj().GetShadeGroupForID(_belridor_shadegroup_address);
                        }
                    }
                    else {
                        if (_belridor_output_QS_address != null)
                        {
                            _belridor_output_QS = _gatewayBelridor.getBelridorQSPrj().GetOutputForID(_belridor_output_QS_address);
                        }
                    }
               
                }

            }

            //Dorvador
            if (XmlCfg.Attributes["dorvador_index"] != null)
            {
                // The Dorvador device index is stored under dorvador_index, with -1 when absent.
                _dorvadorGW_index = int.Parse(XmlCfg.Attributes["dorvador_index"].Value);
            }
            else
            {
                _dorvadorGW_index = -1;
            }
            // Same first-match search, here among the Dorvador devices.
            List<Object> allDorvadorGateways = searchObjByType(typeof(SysDorvadorDevice), true);
            if (allDorvadorGateways != null)
            {
                foreach (SysDorvadorDevice dorvadorGw in allDorvadorGateways)
                {
                    if (dorvadorGw.index == _dorvadorGW_index)
                    {
                        _gatewayDorvador = dorvadorGw;
                        break;
                    }
                }
            }
            // Same index-then-lookup pattern as the other gateways, here for a Dorvador scene.
            _dorvador_scene_index = -1;
            if (XmlCfg.Attributes["dorvador_scene_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["dorvador_scene_index"].Value, out _dorvador_scene_index);
            }
            if (_dorvador_scene_index != -1 && _gatewayDorvador != null)
            {
                _gatewayDorvador.scenes.TryGetValue(_dorvador_scene_index, out _dorvador_scene);
            }

            //Velux
            if (XmlCfg.Attributes["velux_index"] != null)
            {
                // The Velux gateway index is read from velux_index, with -1 when absent.
                _veluxGW_index = int.Parse(XmlCfg.Attributes["velux_index"].Value);
            }
            else
            {
                _veluxGW_index = -1;
            }
            // Same first-match search, here among the Velux gateways.
            List<Object> allVeluxGateways = searchObjByType(typeof(SysGatewayVelux), true);
            if (allVeluxGateways != null)
            {
                foreach (SysGatewayVelux veluxGw in allVeluxGateways)
                {
                    if (veluxGw.index == _veluxGW_index)
                    {
                        _gatewayVelux = veluxGw;
                        break;
                    }
                }
            }
            // Same index-then-lookup pattern, here for a Velux element.
            _velux_element_index = -1;
            if (XmlCfg.Attributes["velux_element_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["velux_element_index"].Value, out _velux_element_index);
            }
            if (_velux_element_index != -1 && _gatewayVelux != null)
            {
                _gatewayVelux.data.TryGetValue(_velux_element_index, out _velux_element);
            }

            //BACNet
            if (XmlCfg.Attributes["bacnetGW_index"] != null)
            {
                // The BACnet gateway index comes from bacnetGW_index, with -1 when absent.
                _bacnetGW_index = int.Parse(XmlCfg.Attributes["bacnetGW_index"].Value);
            }
            else
            {
                _bacnetGW_index = -1;
            }
            // Same first-match search, here among the BACnet gateways.
            List<Object> allBACNetGateways = searchObjByType(typeof(SysGatewayBACNet), true);
            if (allBACNetGateways != null)
            {
                foreach (SysGatewayBACNet bacnetGw in allBACNetGateways)
                {
                    if (bacnetGw.index == _bacnetGW_index)
                    {
                        _bacnetGW = bacnetGw;
                        break;
                    }
                }
            }
            // Same index-then-lookup pattern, here for a BACnet shutter.
            _bacnet_shutter_index = -1;
            if (XmlCfg.Attributes["bacnet_shutter_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["bacnet_shutter_index"].Value, out _bacnet_shutter_index);
            }
            if (_bacnet_shutter_index != -1 && _bacnetGW != null)
            {
                _bacnetGW.shutter_values.TryGetValue(_bacnet_shutter_index, out _bacnet_shutter);
            }

            if (XmlCfg.Attributes["GWSmartHome_index"] != null)
            {
                // The hub setter removes GWSmartHome_index when the hub is cleared, and an absent
                // attribute loads here as -1.
                _GWSmartHomeHub_index = int.Parse(XmlCfg.Attributes["GWSmartHome_index"].Value);
            }
            else
            {
                _GWSmartHomeHub_index = -1;
            }
            // GWSmartHome hubs sit inside each GWSmartHome system, so the search walks every
            // system and then its hubs.
            List<Object> allGWSmartHome = searchObjByType(typeof(SysGWSmartHome), true);
            if (allGWSmartHome != null)
            {
                foreach (SysGWSmartHome sh_sys in allGWSmartHome)
                {
                    {
                        foreach (SysGWSmartHomeHub sh_hub in sh_sys.hubs.Values)
                        {
                            if (sh_hub.index == _GWSmartHomeHub_index)
                            {
                                _GWSmartHomeHub = sh_hub;
                                // This break only leaves the inner loop over hubs; the outer loop
                                // keeps scanning systems, so a hub with the same index in a later
                                // system replaces the earlier match.
                                break;
                            }
                        }
                    }
                }
            }
            // Same index-then-lookup pattern for the shutter, resolved from the hub found above.
            _GWSmartHome_shutter_index = -1;
            if (XmlCfg.Attributes["GWSmartHome_automation_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["GWSmartHome_automation_index"].Value, out _GWSmartHome_shutter_index);
            }
            if (_GWSmartHome_shutter_index != -1 && _GWSmartHomeHub != null)
            {
                _GWSmartHomeHub.shutter.TryGetValue(_GWSmartHome_shutter_index, out _GWSmartHome_shutter);
            }

            //subprojects
            if (XmlCfg.Attributes["site"] != null)
            {
                // The site setter removes this attribute when the site is cleared, and an absent
                // attribute loads here as -1.
                _site_index = int.Parse(XmlCfg.Attributes["site"].Value);
            }
            else
            {
                _site_index = -1;
            }
            // For subprojects the site is saved by index and the roller inside it by guid.
            SysElrivexMultiSite multisite = ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType); ;
            // A null multisite leaves _site as it was, and then the guid step below only runs if
            // an earlier site is still held.
            if (multisite != null)
            {
                foreach (ElrivexMultiSite site in multisite.sites)
                {
                    if (site.index == _site_index)
                    {
                        _site = site;
                        break;
                    }
                }
            }
            // The guid is read only when a site was found, so with no site _site_roller_guid keeps
            // its earlier value.
            if (_site != null)
            {
                if (XmlCfg.Attributes["site_roller"] != null)
                {
                    _site_roller_guid = XmlCfg.Attributes["site_roller"].Value;
                    // A guid not present in the site leaves _site_roller null and the local
                    // settings unchanged.
                    if (_site.multisiteObjByGuid.ContainsKey(_site_roller_guid))
                    {
                        _site_roller = (UIRollerMultiSite)_site.multisiteObjByGuid[_site_roller_guid];
                        // The roller in the subproject is the source of truth: movement type,
                        // absolute positioning, stop and position button are copied from it. Each
                        // is assigned through its property only when it differs, so the node
                        // attributes and the preview are updated only on a real change.
                        UIRollerMovementType rollerMovementType = (UIRollerMovementType)_site_roller.movement_type;
                        if (this._movement_type != rollerMovementType)
                        {
                            // For example, if the node says Roller and the linked roller says
                            // Both, movement_type is set: mov_type is rewritten with Both's
                            // integer and the preview is told. Equal values cause no write at all.
                            this.movement_type = rollerMovementType;
                        }
                        if (this._absolutePositioning != _site_roller.absolutePositioning)
                        {
                            // AbsolutePositioning is set before abs_pos_show_button because that
                            // setter ignores writes while absolute positioning is off.
                            this.AbsolutePositioning = _site_roller.absolutePositioning;
                        }
                        if (this._abs_pos_show_button != _site_roller.abs_pos_show_button)
                        {
                            this.abs_pos_show_button = _site_roller.abs_pos_show_button;
                        }
                        if (this._show_stop != _site_roller.show_stop)
                        {
                            this.show_stop =  _site_roller.show_stop;
                        }
                    }
                }
            }
            // Property grid visibility is recomputed only after every setting has been loaded,
            // since it depends on bus type, movement type and absolute positioning together.
            updatePropertyEditorWhenSelected();
            CleanSavedProperties();
        }

        /// <summary>
        /// Both support flags return true for every bus type, although the label itself is taken
        /// from a KNX group.
        /// </summary>
        public override bool SupportLabelFromEts()
        {
            return true;
        }

        public override bool SupportTextFromLabel()
        {
            return true;
        }

        /// <summary>
        /// The label is taken from the move group, not from the stop or value groups.
        /// </summary>
        public override void SetLabelFromETS()
        {
            SetLabelFromETS(_move_group_roller);
        }

        /// <summary>
        /// show_stop and abs_pos_show_button are shown only on types marked with IsAWidget; the
        /// position button also needs absolute positioning.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // IsDefined is checked on the runtime type, so the result depends on the attributes of
            // the actual class of this instance, which may be a subclass.
            bool a = this.GetType().IsDefined(typeof(IsAWidget));
            SetVisibility("show_stop", a);
            SetVisibility("abs_pos_show_button", a && this.AbsolutePositioning);
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// allinea i parametri con eventuali aggiornamenti fatti in ETS
        /// </summary>
        public override void AlignParameters()
        {
            // Each group is reassigned through its property so the refreshed address is also
            // written back to the node. A null result is ignored by those setters, so the old
            // group stays.
            move_group_roller = (KnxWriteGroup)AlignParameters(move_group_roller);
            stop_group_roller = (KnxWriteGroup)AlignParameters(stop_group_roller);
            value_set_group_blind = (KnxWriteGroup)AlignParameters(value_set_group_blind);
            value_set_group_roller = (KnxWriteGroup)AlignParameters(value_set_group_roller);
            // AlignParameters returns a general object, so each result is cast back to the kind of
            // its group: KnxWriteGroup for the write groups, KnxReadGroup for the two feedback
            // groups.
            value_fb_group_roller = (KnxReadGroup)AlignParameters(value_fb_group_roller);
            value_fb_group_blind = (KnxReadGroup)AlignParameters(value_fb_group_blind);
        }

        /// <summary>
        /// Every non-null KNX group is attached to the same group instance passed by reference.
        /// </summary>
        public override void SetGroup(ref Object ownGroupInstance)
        {
            // All six KNX groups are attached whenever they are set, whatever the bus or movement
            // type, in the same order that AlignParameters uses.
            base.SetGroup(ref ownGroupInstance);
            if (_move_group_roller != null)
            {
                _move_group_roller.SetGroup(ref ownGroupInstance);
            }
            if (_stop_group_roller != null)
            {
                _stop_group_roller.SetGroup(ref ownGroupInstance);
            }
            if (_value_set_group_blind != null)
            {
                _value_set_group_blind.SetGroup(ref ownGroupInstance);
            }
            if (_value_set_group_roller != null)
            {
                _value_set_group_roller.SetGroup(ref ownGroupInstance);
            }
            if (_value_fb_group_roller != null)
            {
                _value_fb_group_roller.SetGroup(ref ownGroupInstance);
            }
            if (_value_fb_group_blind != null)
            {
                _value_fb_group_blind.SetGroup(ref ownGroupInstance);
            }
        }

        /// <summary>
        /// After ungrouping, the KNX groups are realigned so they reflect the current ETS data
        /// again.
        /// </summary>
        public override void Ungroup()
        {
            base.Ungroup();
            AlignParameters();
        }

        public override ArrayList getImagesForWeb()
        {
            // Web export uses exactly the resources that getUsedResources reports for this widget.
            return getUsedResources();
        }


        /// <summary>
        /// Fills the node with the indexes of the communication objects the runtime panel uses:
        /// move, stop, value and value feedback for the roller ("_r") and value and value feedback
        /// for the slats ("_b"). Returns false as soon as a KNX object cannot be created;
        /// attributes already written before that stay on the node.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            //setta group address ritorno
            XmlElement my_node;
            // my_node is a local here and hides the instance field of the same name. Every
            // SetAttribute in this method therefore writes to the node passed in as oggetto, not
            // to the widget's own node.
            my_node = (XmlElement)oggetto;
            XmlDocument my_doc = oggetto.OwnerDocument;

            //VoiceControl
            if (_voiceControlElement != null)
            {
                // Only the voice control slots are cleared before generation, so any voice slot
                // not filled this time stays null. The grouped control element keeps earlier
                // objects in slots that are not filled again.
                _voiceControlElement.move_obj = null;
                _voiceControlElement.stop_obj = null;
                _voiceControlElement.value_obj = null;
                _voiceControlElement.value_fb_obj = null;
                _voiceControlElement.value_obj_r = null;
                _voiceControlElement.value_fb_obj_r = null;
            }

            CommunicationObject my_comm_obj;
          
            // Each bus case writes only what it can resolve. A case with nothing selected leaves
            // the node without comm_obj attributes and still ends with true; only the KNX case can
            // return false.
            switch (_bus_type)
            {
                case UIRollerBusType.KNX:
                    {
                        // Only the first group address of each write group becomes a communication
                        // object.
                        if (_stop_group_roller != null && _stop_group_roller.groups.Count > 0)
                        {
                            // internal_use selects the internal variant of the function type.
                            if (_stop_group_roller.internal_use)
                            {
                                // The group is identified by its raw address and its text form.
                                // The internal function type is used when internal_use is set, the
                                // normal one otherwise.
                                my_comm_obj = KnxGroupIntoCommObjExt(this, _stop_group_roller.groups[0].RawAddress,
                                (_stop_group_roller.groups[0]).ToString(), true,
                                CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_STOP_INTERNAL, comm_objects, ets_coll);
                            }
                            else
                            {
                                my_comm_obj = KnxGroupIntoCommObjExt(this, _stop_group_roller.groups[0].RawAddress,
                                (_stop_group_roller.groups[0]).ToString(), true,
                                CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_STOP, comm_objects, ets_coll);
                            }

                            if (my_comm_obj != null)
                            {
                                // The attribute holds the object's _index as decimal text; for
                                // example, an object with index 7 is written as "7".
                                my_node.SetAttribute("stop_comm_obj_r", my_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.stop_obj = my_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.stop_obj = my_comm_obj;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }

                        // The move, value and feedback roller objects are skipped for Blinds; the
                        // stop object above is created for every movement type.
                        if (_movement_type != UIRollerMovementType.Blinds)
                        {   
                            // Move, value and feedback follow the same steps as stop: create the
                            // object from the first address, record its index, hand it to the
                            // control elements, or end with false.
                            if (_move_group_roller != null && _move_group_roller.groups.Count > 0)
                            {
                                if (_move_group_roller.internal_use)
                                {
                                    my_comm_obj = KnxGroupIntoCommObjExt(this, _move_group_roller.groups[0].RawAddress,
                                   (_move_group_roller.groups[0]).ToString(), true,
                                   CommunicationObject.ObjFunctionType.OBJ_ROLLER_MOV_INTERNAL, comm_objects, ets_coll);
                                }
                                else
                                {
                                    my_comm_obj = KnxGroupIntoCommObjExt(this, _move_group_roller.groups[0].RawAddress,
                                        (_move_group_roller.groups[0]).ToString(), true,
                                        CommunicationObject.ObjFunctionType.OBJ_ROLLER_MOV, comm_objects, ets_coll);
                                }

                                if (my_comm_obj != null)
                                {
                                    my_node.SetAttribute("move_comm_obj_r", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.move_obj = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.move_obj = my_comm_obj;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }

                            if (_value_set_group_roller != null && _value_set_group_roller.groups.Count > 0)
                            {
                                if (_value_set_group_roller.internal_use)
                                {
                                    my_comm_obj = KnxGroupIntoCommObjExt(this, _value_set_group_roller.groups[0].RawAddress,
                                   (_value_set_group_roller.groups[0]).ToString(), true,
                                   CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_VALUE_FB_INTERNAL, comm_objects, ets_coll);
                                }
                                else
                                {
                                    my_comm_obj = KnxGroupIntoCommObjExt(this, _value_set_group_roller.groups[0].RawAddress,
                                        (_value_set_group_roller.groups[0]).ToString(), true,
                                        CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_VALUE, comm_objects, ets_coll);
                                }
                                if (my_comm_obj != null)
                                {
                                    my_node.SetAttribute("value_comm_obj_r", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.value_obj = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_obj = my_comm_obj;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }

                            // The feedback object is created from the first address; the last
                            // argument tells it more addresses follow when the group has more than
                            // one.
                            if (_value_fb_group_roller != null && _value_fb_group_roller.groups.Count > 0)
                            {
                                // The null argument means there is no existing object to extend.
                                // The last argument is true when more addresses follow; for
                                // example, a feedback group with three addresses passes true here.
                                my_comm_obj = KnxGroupIntoCommObjExt(this, _value_fb_group_roller.groups[0].RawAddress,
                                    (_value_fb_group_roller.groups[0]).ToString(), true,
                                    CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_VALUE_FB, comm_objects, ets_coll, null,
                                    (_value_fb_group_roller.groups.Count > 1));

                                if (my_comm_obj != null)
                                {
                                    my_node.SetAttribute("value_fb_comm_obj_r", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.value_fb_obj = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_fb_obj = my_comm_obj;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                                // Additional feedback addresses are attached to the object created
                                // for the first one. Passing that object in and expecting it back
                                // is the check: any other result means the address could not be
                                // merged and the whole generation fails.
                                for (int i = 1; i < _value_fb_group_roller.groups.Count; i++)
                                {
                                    if (KnxGroupIntoCommObjExt(this, _value_fb_group_roller.groups[i].RawAddress,
                                        (_value_fb_group_roller.groups[i]).ToString(), true,
                                        CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_VALUE_FB, comm_objects, ets_coll,
                                        my_comm_obj, true) != my_comm_obj)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                        //blinds
                        if (_movement_type == UIRollerMovementType.Blinds || _movement_type == UIRollerMovementType.Both)
                        {
                            // LeftRight gets the roller objects above but no slat objects, because
                            // this slat branch runs only for Blinds and Both. The slat value
                            // object uses the same internal and normal function types as the
                            // roller value object.
                            if (_value_set_group_blind != null && _value_set_group_blind.groups.Count > 0)
                            {
                                if (_value_set_group_blind.internal_use)
                                {
                                    my_comm_obj = KnxGroupIntoCommObjExt(this, _value_set_group_blind.groups[0].RawAddress,
                                   (_value_set_group_blind.groups[0]).ToString(), true,
                                   CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_VALUE_FB_INTERNAL, comm_objects, ets_coll);
                                }
                                else
                                {
                                    my_comm_obj = KnxGroupIntoCommObjExt(this, _value_set_group_blind.groups[0].RawAddress,
                                        (_value_set_group_blind.groups[0]).ToString(), true,
                                        CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_VALUE, comm_objects, ets_coll);
                                }
                                if (my_comm_obj != null)
                                {
                                    my_node.SetAttribute("value_comm_obj_b", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        // The slat value objects go to the "_r" slots of the voice
                                        // and grouped control elements.
                                        _voiceControlElement.value_obj_r = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_obj_r = my_comm_obj;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            // The slat feedback object is built like the roller one: the first
                            // address creates it, and the flag tells whether more addresses
                            // follow.
                            if (_value_fb_group_blind != null && _value_fb_group_blind.groups.Count > 0)
                            {
                                my_comm_obj = KnxGroupIntoCommObjExt(this, _value_fb_group_blind.groups[0].RawAddress,
                                    (_value_fb_group_blind.groups[0]).ToString(), true,
                                    CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_VALUE_FB, comm_objects, ets_coll, null,
                                    (_value_fb_group_blind.groups.Count > 1));

                                if (my_comm_obj != null)
                                {
                                    my_node.SetAttribute("value_fb_comm_obj_b", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.value_fb_obj_r = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_fb_obj_r = my_comm_obj;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                                // Same merging of extra feedback addresses as for the roller, with
                                // the slat feedback object as target.
                                for (int i = 1; i < _value_fb_group_blind.groups.Count; i++)
                                {
                                    if (KnxGroupIntoCommObjExt(this, _value_fb_group_blind.groups[i].RawAddress,
                                        (_value_fb_group_blind.groups[i]).ToString(), true,
                                        CommunicationObject.ObjFunctionType.OBJ_ROLLERBUS_VALUE_FB, comm_objects, ets_coll,
                                        my_comm_obj, true) != my_comm_obj)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        break;
                    }
                // Z-Wave writes attributes only when controller, node and instance were all
                // resolved; if any level is missing, this case leaves the node untouched.
                case UIRollerBusType.ZWave:
                    {
                        // Node and command instance are fetched again from the controller so the
                        // communication objects are the ones currently held there, not those
                        // captured at load time.
                        if (_zwave_instance != null && _zwave_node != null && _zwaveCtrl != null)
                        {
                            _zwaveCtrl.nodes.TryGetValue(_zwave_node.NodeID, out _zwave_node);
                            if (_zwave_node == null)
                            {
                                // A node that is no longer on the controller ends the case with
                                // nothing written; TryGetValue has already set _zwave_node to
                                // null.
                                break;
                            }
                            // The cached instance's command id and endpoint select the current
                            // instance on the refreshed node.
                            _zwave_instance = _zwave_node.getCommandInstance(_zwave_instance._CommandInstanceId, _zwave_instance._EndPointId);
                            if (_zwave_instance._main_comm_object != null)
                            {
                                // used_in_ui is set on the instance only when its main object
                                // exists and is referenced by the node.
                                _zwave_instance.used_in_ui = true;
                                // Z-Wave move and stop share the command instance's main object.
                                my_node.SetAttribute("move_comm_obj_r", _zwave_instance._main_comm_object._index.ToString());
                                my_node.SetAttribute("stop_comm_obj_r", _zwave_instance._main_comm_object._index.ToString());
                            }
                            // Value and value feedback are set only for the multilevel switch
                            // command class, which is the only one cast to the multilevel type
                            // here.
                            if (_zwave_instance._CommandInstanceId == ZWaveMessageContainer.COMMAND_CLASS_SWITCH_MULTILEVEL)
                            {
                                // With the multilevel switch class, value and value feedback both
                                // point at _main_value_comm_obj, while move and stop use the main
                                // object when it exists.
                                SysZWaveCommandInstanceSwitchMultilevel instanace = (SysZWaveCommandInstanceSwitchMultilevel)_zwave_instance;
                                my_node.SetAttribute("value_comm_obj_r", instanace._main_value_comm_obj._index.ToString());
                                my_node.SetAttribute("value_fb_comm_obj_r", instanace._main_value_comm_obj._index.ToString());
                            }
                        }
                        break;
                    }
                case UIRollerBusType.MyHome:
                    {
                        // The automation is looked up again at generation time so a change on the
                        // gateway since load is picked up.
                        if (_myHome_roller_index != -1 && _gatewayMyHome != null)
                        {
                            _gatewayMyHome.automations.TryGetValue(_myHome_roller_index, out _myHome_roller);
                            if (_myHome_roller != null && _myHome_roller._ui_comm_obj != null)
                            {
                                _myHome_roller.used_in_ui = true;
                                // For MyHome move and stop share one object; value and feedback
                                // are added only for advanced actuators.
                                my_node.SetAttribute("move_comm_obj_r", _myHome_roller._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("stop_comm_obj_r", _myHome_roller._ui_comm_obj._index.ToString());

                                if (_myHome_roller.advancedActuator)
                                {
                                    my_node.SetAttribute("value_comm_obj_r", _myHome_roller._ui_comm_obj._index.ToString());
                                    my_node.SetAttribute("value_fb_comm_obj_r", _myHome_roller._ui_comm_obj._index.ToString());
                                }
                            }
                        }
                        break;
                    }
                case UIRollerBusType.DuoTecno:
                    {
                        // DuoTecno looks the automation up again from the gateway by index before
                        // using it, as MyHome does.
                        if (_duoTecno_roller_index != -1 && _gatewayDuoTecno != null)
                        {
                            _gatewayDuoTecno.automations.TryGetValue(_duoTecno_roller_index, out _duoTecno_roller);
                            if (_duoTecno_roller != null && _duoTecno_roller._ui_comm_obj != null)
                            {
                                // Marking the item used_in_ui ties it to this widget; all four
                                // roller attributes then point at its single object.
                                _duoTecno_roller.used_in_ui = true;
                                my_node.SetAttribute("move_comm_obj_r", _duoTecno_roller._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("stop_comm_obj_r", _duoTecno_roller._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("value_comm_obj_r", _duoTecno_roller._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("value_fb_comm_obj_r", _duoTecno_roller._ui_comm_obj._index.ToString());
                            }
                        }
                        break;
                    }
                case UIRollerBusType.Belridor:
                    {
                        // With no Belridor gateway, this case writes nothing.
                        if (_gatewayBelridor != null)
                        {
                            // The Belridor branch mirrors the one in init: Integration uses the
                            // plain output, other gateway types use the shade group or the QS
                            // output.
                            if (_gatewayBelridor._belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                            {
                                // The Belridor targets are not looked up again here; the objects
                                // resolved in init or chosen through the properties are used as
                                // they are.
                                if (_belridor_output != null && _belridor_output._ui_comm_obj != null)
                                {
                                    _belridor_output.used_in_ui = true;
                                    my_node.SetAttribute("move_comm_obj_r", _belridor_output._ui_comm_obj._index.ToString());
                                    my_node.SetAttribute("stop_comm_obj_r", _belridor_output._ui_comm_obj._index.ToString());
                                    my_node.SetAttribute("value_comm_obj_r", _belridor_output._ui_comm_obj._index.ToString());
                                    my_node.SetAttribute("value_fb_comm_obj_r", _belridor_output._ui_comm_obj._index.ToString());
                                    // With Both, the slat attributes reuse the same single object.
                                    if (movement_type == UIRollerMovementType.Both)
                                    {
                                        my_node.SetAttribute("value_comm_obj_b", _belridor_output._ui_comm_obj._index.ToString());
                                        my_node.SetAttribute("value_fb_comm_obj_b", _belridor_output._ui_comm_obj._index.ToString());
                                    }
                                }
                            }
                            else {
                                // The shade group or the QS output is chosen by the same flag that
                                // init and the grid use.
                                if (belridor_use_group)
                                {
                                    if (_belridor_shadegroup != null && _belridor_shadegroup._ui_comm_obj != null)
                                    {
                                        _belridor_shadegroup.used_in_ui = true;
                                        my_node.SetAttribute("move_comm_obj_r", _belridor_shadegroup._ui_comm_obj._index.ToString());
                                        my_node.SetAttribute("stop_comm_obj_r", _belridor_shadegroup._ui_comm_obj._index.ToString());
                                        my_node.SetAttribute("value_comm_obj_r", _belridor_shadegroup._ui_comm_obj._index.ToString());
                                        my_node.SetAttribute("value_fb_comm_obj_r", _belridor_shadegroup._ui_comm_obj._index.ToString());
                                        // With Both, a second object, when present, carries slat
                                        // value and feedback and also replaces the stop object set
                                        // just above.
                                        if (movement_type == UIRollerMovementType.Both)
                                        {
                                            if (_belridor_shadegroup._ui_comm_obj2 != null)
                                            {
                                                my_node.SetAttribute("value_comm_obj_b", _belridor_shadegroup._ui_comm_obj2._index.ToString());
                                                my_node.SetAttribute("value_fb_comm_obj_b", _belridor_shadegroup._ui_comm_obj2._index.ToString());
                                                my_node.SetAttribute("stop_comm_obj_r", _belridor_shadegroup._ui_comm_obj2._index.ToString());
                                            }
                                            else
                                            {
                                                my_node.SetAttribute("value_comm_obj_b", _belridor_shadegroup._ui_comm_obj._index.ToString());
                                                my_node.SetAttribute("value_fb_comm_obj_b", _belridor_shadegroup._ui_comm_obj._index.ToString());
                                            }
                                        }
                                    }
                                }
                                else {
                                    if (_belridor_output_QS != null && _belridor_output_QS._ui_comm_obj != null)
                                    {
                                        _belridor_output_QS.used_in_ui = true;
                                        my_node.SetAttribute("move_comm_obj_r", _belridor_output_QS._ui_comm_obj._index.ToString());
                                        my_node.SetAttribute("stop_comm_obj_r", _belridor_output_QS._ui_comm_obj._index.ToString());
                                        my_node.SetAttribute("value_comm_obj_r", _belridor_output_QS._ui_comm_obj._index.ToString());
                                        my_node.SetAttribute("value_fb_comm_obj_r", _belridor_output_QS._ui_comm_obj._index.ToString());
                                        // Same rule as for the shade group: a second object takes
                                        // slat value, slat feedback and stop.
                                        if (movement_type == UIRollerMovementType.Both)
                                        {
                                            if (_belridor_output_QS._ui_comm_obj2 != null)
                                            {
                                                my_node.SetAttribute("value_comm_obj_b", _belridor_output_QS._ui_comm_obj2._index.ToString());
                                                my_node.SetAttribute("value_fb_comm_obj_b", _belridor_output_QS._ui_comm_obj2._index.ToString());
                                                my_node.SetAttribute("stop_comm_obj_r", _belridor_output_QS._ui_comm_obj2._index.ToString());
                                            }
                                            else
                                            {
                                                my_node.SetAttribute("value_comm_obj_b", _belridor_output_QS._ui_comm_obj._index.ToString());
                                                my_node.SetAttribute("value_fb_comm_obj_b", _belridor_output_QS._ui_comm_obj._index.ToString());
                                            }
                                        }
                                    }
                                }
                            
                            }

                        }
                        break;
                    }
                case UIRollerBusType.Dorvador:
                    {
                        // Dorvador, Velux and BACnet all point every roller attribute at the single UI
                        // object of the selected item.
                        if (_gatewayDorvador != null && _dorvador_scene_index != -1)
                        {
                            // The scene is looked up again from the device by index, so the
                            // device's current entry is the one used.
                            _gatewayDorvador._scenes.TryGetValue(_dorvador_scene_index, out _dorvador_scene);
                            if (_dorvador_scene != null)
                            {
                                CommunicationObject commObj = null;
                                commObj = _dorvador_scene._ui_comm_obj;

                                if (commObj != null)
                                {
                                    _dorvador_scene.used_in_ui = true;
                                    my_node.SetAttribute("move_comm_obj_r", commObj._index.ToString());
                                    my_node.SetAttribute("stop_comm_obj_r", commObj._index.ToString());
                                    my_node.SetAttribute("value_comm_obj_r", commObj._index.ToString());
                                    my_node.SetAttribute("value_fb_comm_obj_r", commObj._index.ToString());
                                }
                            }
                        }
                        break;
                    }
                case UIRollerBusType.Velux:
                    {
                        if (_velux_element_index != -1 && _gatewayVelux != null)
                        {
                            // The Velux element is looked up again from the gateway data by index
                            // before use.
                            _gatewayVelux.data.TryGetValue(_velux_element_index, out _velux_element);
                            if (_velux_element != null && _velux_element._ui_comm_obj != null)
                            {
                                _velux_element.used_in_ui = true;
                                my_node.SetAttribute("move_comm_obj_r", _velux_element._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("stop_comm_obj_r", _velux_element._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("value_comm_obj_r", _velux_element._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("value_fb_comm_obj_r", _velux_element._ui_comm_obj._index.ToString());
                            }
                        }
                        break;
                    }
                case UIRollerBusType.Bacnet:
                    {
                        if (_bacnet_shutter_index != -1 && _bacnetGW != null)
                        {
                            // The BACnet shutter is looked up again from the gateway by index
                            // before use.
                            _bacnetGW._shutter_values.TryGetValue(_bacnet_shutter_index, out _bacnet_shutter);
                            if (_bacnet_shutter != null && _bacnet_shutter._ui_comm_obj != null)
                            {
                                _bacnet_shutter.used_in_ui = true;
                                my_node.SetAttribute("move_comm_obj_r", _bacnet_shutter._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("stop_comm_obj_r", _bacnet_shutter._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("value_comm_obj_r", _bacnet_shutter._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("value_fb_comm_obj_r", _bacnet_shutter._ui_comm_obj._index.ToString());
                                // BACnet uses the same object for the slat attributes when the
                                // movement type includes slats.
                                if (_movement_type == UIRollerMovementType.Blinds || _movement_type == UIRollerMovementType.Both)
                                {
                                    my_node.SetAttribute("value_comm_obj_b", _bacnet_shutter._ui_comm_obj._index.ToString());
                                    my_node.SetAttribute("value_fb_comm_obj_b", _bacnet_shutter._ui_comm_obj._index.ToString());
                                }
                            }
                        }
                        break;
                    }
                case UIRollerBusType.ZenbetoSH:
                {
                        // The hub is searched again by index across all systems, with the same
                        // inner-only break as in init.
                        if (_GWSmartHome_shutter_index != -1 && _GWSmartHomeHub_index != -1)
                        {
                            // Both indexes must be known. The hub found at load is replaced only
                            // when this search finds a matching hub.
                            List<object> allGWSmartHomes = searchObjByType(typeof(SysGWSmartHome), true);
                            if (allGWSmartHomes != null)
                            {
                                foreach (SysGWSmartHome sysGWSmartHome in allGWSmartHomes)
                                {
                                    {
                                        foreach (SysGWSmartHomeHub cur in sysGWSmartHome.hubs.Values)
                                        {
                                            if (cur.index == _GWSmartHomeHub_index)
                                            {
                                                _GWSmartHomeHub = cur;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The null-conditional calls leave _GWSmartHome_shutter unchanged when
                            // no hub or shutter map is found.
                            _GWSmartHomeHub?.shutter?.TryGetValue(_GWSmartHome_shutter_index, out _GWSmartHome_shutter);
                            if (_GWSmartHome_shutter != null && _GWSmartHome_shutter._ui_comm_obj != null)
                            {
                                _GWSmartHome_shutter.used_in_ui = true;
                                my_node.SetAttribute("move_comm_obj_r", _GWSmartHome_shutter._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("stop_comm_obj_r", _GWSmartHome_shutter._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("value_comm_obj_r", _GWSmartHome_shutter._ui_comm_obj._index.ToString());
                                my_node.SetAttribute("value_fb_comm_obj_r", _GWSmartHome_shutter._ui_comm_obj._index.ToString());
                                // For slats, the tilt object, when present, takes slat value, slat
                                // feedback and also replaces the stop object.
                                if (_movement_type == UIRollerMovementType.Blinds ||
                                    _movement_type == UIRollerMovementType.Both)
                                {
                                    if(_GWSmartHome_shutter._ui_comm_obj_tilt != null)
                                    {
                                        my_node.SetAttribute("value_comm_obj_b", _GWSmartHome_shutter._ui_comm_obj_tilt._index.ToString());
                                        my_node.SetAttribute("value_fb_comm_obj_b", _GWSmartHome_shutter._ui_comm_obj_tilt._index.ToString());
                                        my_node.SetAttribute("stop_comm_obj_r", _GWSmartHome_shutter._ui_comm_obj_tilt._index.ToString());
                                    }
                                }
                            }
                        }
                        break;
                    }
                case UIRollerBusType.SUBPROJECT:
                    {
                        // The site is searched again by index; when none matches, the one found at
                        // load time is kept.
                        if (_site_index != -1)
                        {
                            SysElrivexMultiSite multisite = ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
                            if (multisite != null)
                            {
                                foreach (ElrivexMultiSite site in multisite.sites)
                                {
                                    if (site.index == _site_index)
                                    {
                                        _site = site;
                                        break;
                                    }
                                }
                            }
                        }
                        // An empty guid skips the rest. An unknown guid gives null from
                        // TryGetValue, the cast keeps null, and no attribute is written.
                        if (!string.IsNullOrEmpty(_site_roller_guid) && _site != null)
                        {
                            _site.multisiteObjByGuid.TryGetValue(_site_roller_guid, out UIMultiSite uiMultiSite);
                            _site_roller = (UIRollerMultiSite)uiMultiSite;
                            if (_site_roller != null)
                            {
                                // Settings are copied straight to the fields here, so no node
                                // attributes or preview updates are triggered during generation.
                                _movement_type = (UIRollerMovementType)_site_roller.movement_type;
                                _absolutePositioning = _site_roller.absolutePositioning;
                                _abs_pos_show_button = _site_roller.abs_pos_show_button;
                                _show_stop = _site_roller.show_stop;

                                // A -1 index on the subproject roller means that object does not
                                // exist there and the attribute is not written.
                                if (_site_roller.stop_comm_obj_r != -1)
                                {
                                    // Command objects (stop, move, value) are mapped from the main
                                    // project to the sub project; feedback objects are mapped the
                                    // other way, from sub to main.
                                    my_comm_obj = _site.getCommObjFromMainToSub(_site_roller.stop_comm_obj_r, comm_objects);
                                    // The object comes from the site's mapping of the subproject
                                    // index into comm_objects, not from KnxGroupIntoCommObjExt. It
                                    // is handed to the control elements just as in the KNX case.
                                    my_node.SetAttribute("stop_comm_obj_r", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.stop_obj = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.stop_obj = my_comm_obj;
                                    }
                                }
                                if (_site_roller.move_comm_obj_r != -1)
                                {
                                    my_comm_obj = _site.getCommObjFromMainToSub(_site_roller.move_comm_obj_r, comm_objects);
                                    my_node.SetAttribute("move_comm_obj_r", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.move_obj = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.move_obj = my_comm_obj;
                                    }
                                }
                                if (_site_roller.value_comm_obj_r != -1)
                                {
                                    my_comm_obj = _site.getCommObjFromMainToSub(_site_roller.value_comm_obj_r, comm_objects);
                                    my_node.SetAttribute("value_comm_obj_r", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.value_obj = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_obj = my_comm_obj;
                                    }
                                }
                                if (_site_roller.value_fb_comm_obj_r != -1)
                                {
                                    my_comm_obj = _site.getCommObjFromSubToMain(_site_roller.value_fb_comm_obj_r, comm_objects);
                                    my_node.SetAttribute("value_fb_comm_obj_r", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.value_fb_obj = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_fb_obj = my_comm_obj;
                                    }
                                }

                                // Slat attributes depend only on the linked roller's indexes, not
                                // on the local movement type as in the KNX case.
                                if (_site_roller.value_comm_obj_b != -1)
                                {
                                    my_comm_obj = _site.getCommObjFromMainToSub(_site_roller.value_comm_obj_b, comm_objects);
                                    my_node.SetAttribute("value_comm_obj_b", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.value_obj_r = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_obj_r = my_comm_obj;
                                    }
                                }

                                if (_site_roller.value_fb_comm_obj_b != -1)
                                {
                                    my_comm_obj = _site.getCommObjFromSubToMain(_site_roller.value_fb_comm_obj_b, comm_objects);
                                    my_node.SetAttribute("value_fb_comm_obj_b", my_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.value_fb_obj_r = my_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_fb_obj_r = my_comm_obj;
                                    }
                                }
                            }
                        }
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Only KNX rollers can own a group address; every other bus returns false.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // The checks stop at the first group that contains the address. Each group is tested
            // only when it is set, so a missing group simply does not match.
            if(_bus_type == UIRollerBusType.KNX)
            {
                // Roller groups are checked for every movement type except Blinds.
                if (_movement_type != UIRollerMovementType.Blinds)
                {
                    // primo gruppo movimento
                    if (_move_group_roller != null && _move_group_roller.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    // secondo gruppo stop
                    if (_stop_group_roller != null && _stop_group_roller.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }

                    // primo gruppo set value lamella secondo gruppo set valore persiana
                    if (_value_set_group_roller != null && _value_set_group_roller.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    // primo gruppo fb value lamella secondo gruppo fb valore persiana
                    if (_value_fb_group_roller != null && _value_fb_group_roller.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                }

                // Slat groups are checked for every movement type except Roller, so Both and
                // LeftRight check both sets.
                if (_movement_type != UIRollerMovementType.Roller)
                {


                    // primo gruppo set value lamella secondo gruppo set valore persiana
                    if (_value_set_group_blind != null && _value_set_group_blind.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    // primo gruppo fb value lamella secondo gruppo fb valore persiana
                    if (_value_fb_group_blind != null && _value_fb_group_blind.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Resets the common items to visible, then lets updatePropertyGridForState hide what the
        /// current state excludes; the order matters, since the second step only hides.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            SetVisibility("stop_group_roller", true);
            SetVisibility("movement_type", true);
            SetVisibility("AbsolutePositioning", true);
            SetVisibility("show_stop", true);
            SetVisibility("abs_pos_show_button", true);

            updatePropertyGridForState();

        }

        /// <summary>
        /// Visibility is applied in steps: the BusType loop, then the SendValue and position button
        /// rules, then the SUBPROJECT hiding, then the per-bus rules. A later step can change items
        /// that an earlier step set.
        /// </summary>
        private void updatePropertyGridForState()
        {
            const bool yes = true;
            const bool no = false;

            // Properties without a BusType attribute are skipped by this loop and keep their
            // browsable state.
            PropertyDescriptorCollection properties = GetProperties();
            foreach (PropertyDescriptor property in properties)
            {

                // Properties tagged with BusType are shown only when the current bus is in their
                // list. The private "browsable" field of the BrowsableAttribute is set by
                // reflection because the attribute has no public setter.
                Attribute customAttribute = property.Attributes[typeof(BusTypeAttribute)];
                if (customAttribute != null)
                {
                    BrowsableAttribute attribute = (BrowsableAttribute)property.Attributes[typeof(BrowsableAttribute)];
                    BrowsableAttribute attrib = attribute;
                    FieldInfo isBrowsable = attrib.GetType().GetField(commonDefs.BrowsableField,
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    UIRollerBusType[] rollerBusTypes = ((BusTypeAttribute)customAttribute).RollerBusType;
                    // Example: inverted_use lists only KNX, so with bus_type MyHome its flag
                    // becomes false and the grid hides it, while with KNX it becomes true.
                    isBrowsable.SetValue(attrib, rollerBusTypes.Contains(_bus_type));
                }

            }

            // SendValue needs absolute positioning and is hidden for ZenbetoSH, whose send mode is
            // fixed to release-only.
            SetVisibility("SendValue", this.AbsolutePositioning && this.bus_type != UIRollerBusType.ZenbetoSH);
            // abs_pos_show_button follows absolute positioning for every bus, and is hidden again
            // just below for SUBPROJECT.
            SetVisibility("abs_pos_show_button", this.AbsolutePositioning);

            // A subproject roller takes these settings from the linked roller, so they are hidden
            // here.
            if (_bus_type == UIRollerBusType.SUBPROJECT)
            {
                SetVisibility("stop_group_roller", no);
                SetVisibility("movement_type", no);
                SetVisibility("AbsolutePositioning", no);
                SetVisibility("show_stop", no);
                SetVisibility("abs_pos_show_button", no);
            }

            switch (_bus_type)
            {
                case UIRollerBusType.KNX:
                    {
                        // Slat groups and the rotation range appear only for Blinds and Both;
                        // value groups of either kind also need absolute positioning.
                        bool blinkAvailable = (_movement_type != UIRollerMovementType.Roller && movement_type != UIRollerMovementType.LeftRight);
                        bool rollerAvailable = (_movement_type != UIRollerMovementType.Blinds);
                       
                        // Example: Both with absolute positioning on shows all six items. Roller
                        // with it off shows only move_group_roller. Blinds with it on shows the
                        // two slat groups and the rotation range.
                        SetVisibility("move_group_roller", rollerAvailable);
                        SetVisibility("value_fb_group_roller", rollerAvailable && _absolutePositioning);
                        SetVisibility("value_set_group_roller", rollerAvailable && _absolutePositioning);
                        SetVisibility("value_fb_group_blind", blinkAvailable && _absolutePositioning);
                        SetVisibility("value_set_group_blind", blinkAvailable && _absolutePositioning);
                        SetVisibility("CurrentRotationRange", blinkAvailable && _absolutePositioning);

                        break;
                    }
                // MyHome, Dorvador, Velux and ZenbetoSH need nothing beyond the BusType loop and
                // the common rules above.
                case UIRollerBusType.MyHome:
                    {
                        break;
                    }
                case UIRollerBusType.Dorvador:
                    {
                        break;
                    }
                case UIRollerBusType.Belridor:
                    {
                        // With no Belridor gateway selected the grid behaves as for Integration and
                        // shows the plain output.
                        if (_gatewayBelridor != null)
                        {
                            if (_gatewayBelridor._belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                            {
                                SetVisibility("belridor_output_QS", false);
                            }
                            else
                            {
                                SetVisibility("belridor_output", false);
                            }
                        }
                        else
                        {
                            SetVisibility("belridor_output_QS", false);
                        }
                        break;
                    }
                // BACnet shows SendValue whenever absolute positioning is on.
                case UIRollerBusType.Bacnet:
                    {
                        SetVisibility("SendValue", this.AbsolutePositioning);
                        break;
                    }
                case UIRollerBusType.Velux:
                    {
                        break;
                    }
                case UIRollerBusType.ZenbetoSH:
                    {
                        break;
                    }
            }

        }

        #region ui roller methods

        protected override void UpdateImagesInInterface()
        {
            // Indexes 0, 1 and 2 follow the order in which init adds the open, close and half way
            // states.
            set_qt_obj_property(_guid, "imgForOpen", this._graphicStates[0].imgRef);
            set_qt_obj_property(_guid, "imgForClose", this._graphicStates[1].imgRef);
            set_qt_obj_property(_guid, "imgForHalf", this._graphicStates[2].imgRef);

        }

        #endregion

        #region PROPRIETA'

        /// <summary>
        /// Valore visivo oggetto
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Category("Aspetto"), Browsable(true)]
        [PropertyOrder(39)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        public UIRollerVisualState vis_state
        {
            get
            {
                return _vis_state;
            }
            set
            {
                // The preview position is 0 for open, 100 for closed and 50 for any other state.
                _vis_state = value;

                // tutti + stop
                if (_vis_state == UIRollerVisualState.st_open)
                {
                    set_qt_obj_property(_guid, "valueRoller", "0");
                }
                else if (_vis_state == UIRollerVisualState.st_close)
                {
                    set_qt_obj_property(_guid, "valueRoller", "100");
                }
                else
                {
                    set_qt_obj_property(_guid, "valueRoller", "50");
                }

            }
        }



        /// <summary>
        /// Tipo movimento
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(41)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        public virtual UIRollerMovementType movement_type
        {
            get
            {
                return _movement_type;
            }
            set
            {
                // Only a real change rewrites mov_type, updates the grid and notifies the preview.
                if (value != _movement_type)
                {
                    _movement_type = value;

                    // The node and the preview receive the same integer text for the movement
                    // type.
                    String itemStr = ((int)value).ToString();
                    ((XmlElement)this.my_node).SetAttribute("mov_type", itemStr);
                    UpdatePropertyGridVisibleItems();


                    set_qt_obj_property(_guid, "movementType", itemStr);
                }
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(42)]
        [Browsable(true)]
        public bool AbsolutePositioning
        {
            get
            {
                return _absolutePositioning;
            }
            // The preview receives the value as bool.ToString ("True"/"False"), while the node
            // stores "1"/"0".
            set
            {
                // Unlike movement_type, this setter writes and refreshes even when the value is
                // unchanged. Turning it off does not alter _abs_pos_show_button: the button is
                // only hidden, and later writes to it are ignored.
                _absolutePositioning = value;
                ((XmlElement)this.my_node).SetAttribute("abs_pos", value ? "1" : "0");
                set_qt_obj_property(_guid, "canManPos", value.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(43)]
        [Browsable(true)]
        public bool show_stop
        {
            get
            {
                return _show_stop;
            }
            set
            {
                // Only the node is updated. Unlike AbsolutePositioning, no preview property is
                // sent and no grid refresh follows.
                _show_stop = value;
                ((XmlElement)this.my_node).SetAttribute("showStop", value ? "1" : "0");
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(44)]
        [Browsable(true)]
        public bool abs_pos_show_button
        {
            get
            {
                return _abs_pos_show_button;
            }
            // The value is dropped unless absolute positioning is on, so AbsolutePositioning must
            // be set first when both change.
            set
            {
                if (_absolutePositioning)
                {
                    _abs_pos_show_button = value;
                    ((XmlElement)this.my_node).SetAttribute("abs_posShowBtn", value ? "1" : "0");
                }
            }
        }


        /// <summary>
        /// check if shutter should be working inverted
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(45)]
        [BusType(UIRollerBusType.KNX)]
        [Browsable(true)]
        public bool inverted_use
        {
            get
            {
                return _inverted_use;
            }
            // Stored as "True"/"False", which is the form init parses with bool.Parse.
            set
            {
                _inverted_use = value;
                ((XmlElement)this.my_node).SetAttribute("inverted_use", value.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(46)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public RotationRange CurrentRotationRange
        {
            get
            {
                return this._currentRotationRange;
            }
            set
            {
                // Saved as its integer, with no preview update or grid refresh.
                this._currentRotationRange = value;
                ((XmlElement)this.my_node).SetAttribute("rot_range", ((int)this._currentRotationRange).ToString());
            }
        }

        /// <summary>
        /// Tipo di bus
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(48)]
        [Browsable(true)]
        public UIRollerBusType bus_type
        {
            get
            {
                return _bus_type;
            }
            // Choosing ZenbetoSH forces SendValue to release-only, matching what init does on load.
            set
            {
                // Selections for other buses stay in place when the bus changes. Only SendValue,
                // for ZenbetoSH, and the grid visibility are affected.
                _bus_type = value;
                String itemStr = ((int)value).ToString();
                ((XmlElement)this.my_node).SetAttribute("bus_type", itemStr);

                if (value == UIRollerBusType.ZenbetoSH)
                {
                    SendValue = ValueSend.SendValueOnlyOnRelease;
                }
                UpdatePropertyGridVisibleItems();
            }
        }


        /// <summary>
        /// Declared not browsable; updatePropertyGridForState decides when it is shown, from
        /// absolute positioning and the bus type.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(47)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public ValueSend SendValue
        {
            get
            {
                return this._sendValue;
            }
            set
            {
                // Written to the node on every set, including the value forced for ZenbetoSH.
                this._sendValue = value;
                ((XmlElement)this.my_node).SetAttribute("send_opt", ((int)this._sendValue).ToString());
            }
        }
        /// <summary>
        /// indirizzo di gruppo serrianda
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.KNX)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxWriteGroup move_group_roller
        {
            get
            {
                return _move_group_roller;
            }
            // A null value is ignored, so a group can be replaced but never cleared through this
            // setter.
            set
            {
                if (value != null)
                {
                    _move_group_roller = value;
                    ((XmlElement)this.my_node).SetAttribute("ETS_move_group_r", value.ToString());
                    // The label is filled from this group only while no label has been set yet.
                    if (!_label_already_set)
                        SetLabelFromETS();
                }
            }
        }

        /// <summary>
        /// indirizzo di gruppo stop
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.KNX)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxWriteGroup stop_group_roller
        {
            get
            {
                return _stop_group_roller;
            }
            set
            {
                // Same null-ignoring rule as move_group_roller, but without the label update.
                if (value != null)
                {
                    _stop_group_roller = value;
                    ((XmlElement)this.my_node).SetAttribute("ETS_stop_group_r", value.ToString());
                }
            }
        }

        /// <summary>
        /// indirizzo di gruppo serrianda
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(52)]
        [BusType(UIRollerBusType.KNX)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxWriteGroup value_set_group_roller
        {
            get
            {
                return _value_set_group_roller;
            }
            set
            {
                // Same rule: a null value leaves the position set group and its attribute
                // unchanged.
                if (value != null)
                {
                    _value_set_group_roller = value;
                    ((XmlElement)this.my_node).SetAttribute("ETS_value_set_group_r", value.ToString());
                }
            }
        }

        /// <summary>
        /// indirizzo di stato serrianda
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(53)]
        [BusType(UIRollerBusType.KNX)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup value_fb_group_roller
        {
            get
            {
                return _value_fb_group_roller;
            }
            set
            {
                // Same null-ignoring rule, here for the roller feedback group.
                if (value != null)
                {
                    _value_fb_group_roller = value;
                    ((XmlElement)this.my_node).SetAttribute("ETS_value_fb_group_r", value.ToString());
                }
            }
        }

        //lamella

        /// <summary>
        /// indirizzo di gruppo serrianda
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(54)]
        [BusType(UIRollerBusType.KNX)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxWriteGroup value_set_group_blind
        {
            // Declared not browsable; the KNX step of updatePropertyGridForState shows it for
            // Blinds and Both with absolute positioning on.
            get
            {
                return _value_set_group_blind;
            }
            set
            {
                if (value != null)
                {
                    _value_set_group_blind = value;
                    ((XmlElement)this.my_node).SetAttribute("ETS_value_set_group_b", value.ToString());
                }
            }
        }

        /// <summary>
        /// indirizzo di stato serrianda
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(55)]
        [BusType(UIRollerBusType.KNX)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup value_fb_group_blind
        {
            get
            {
                return _value_fb_group_blind;
            }
            set
            {
                // Same null-ignoring rule, here for the slat feedback group.
                if (value != null)
                {
                    _value_fb_group_blind = value;
                    ((XmlElement)this.my_node).SetAttribute("ETS_value_fb_group_b", value.ToString());
                }
            }
        }

        /// <summary>
        /// myHome gateway
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.MyHome)]
        [TypeConverter(typeof(UIGatewayMyHomeConverter))]
        public SysGatewayMyHome gatewayMyHome
        {
            get
            {
                return _gatewayMyHome;
            }
            // Changing gateway always clears the selected roller, since its index belonged to the
            // previous gateway.
            set
            {
                _gatewayMyHome = value;
                _myHome_roller = null;
                _myHome_roller_index = -1;
                ((XmlElement)this.my_node).SetAttribute("myHomeGW_index", this._gatewayMyHome.index.ToString());
            }
        }

        /// <summary>
        /// roller
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.MyHome)]
        [TypeConverter(typeof(MyHomeAutomationEditor))]
        public SysGatewayMyHome.SysGatewayMyHomeAutomation myHome_roller
        {
            get
            {
                return _myHome_roller;
            }
            set
            {
                // A null roller writes "-1", the value init treats as no selection.
                _myHome_roller = value;
                if (_myHome_roller == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("myHome_roller_index", "-1");
                    _myHome_roller_index = -1;
                    return;
                }
                _myHome_roller_index = _myHome_roller.index;
                ((XmlElement)this.my_node).SetAttribute("myHome_roller_index", this._myHome_roller_index.ToString());
            }
        }

        /// <summary>
        /// ZWave controller
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.ZWave)]
        [TypeConverter(typeof(UIZWaveCtrlConverter))]
        public SysZWaveController zwaveCtrl
        {
            get
            {
                return _zwaveCtrl;
            }
            set
            {
                // The node and instance fields are cleared because they belonged to the previous
                // controller.
                _zwaveCtrl = value;
                _zwave_node = null;
                _zwave_instance = null;
                ((XmlElement)this.my_node).SetAttribute("ZWaveGW_index", this._zwaveCtrl.index.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.ZWave)]
        [TypeConverter(typeof(UIZWaveNodeConverter))]
        public SysZWaveController.SysZWaveNode zwave_node
        {
            get
            {
                return _zwave_node;
            }
            // A different node clears the command instance through its property, so the saved
            // command id and endpoint become "-1" too.
            set
            {
                if (value != _zwave_node)
                {
                    zwave_instance = null;
                }
                _zwave_node = value;
                if (_zwave_node == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("zwave_node_id", "-1");
                    return;
                }
                ((XmlElement)this.my_node).SetAttribute("zwave_node_id", this._zwave_node._NodeId.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(52)]
        [BusType(UIRollerBusType.ZWave)]
        [TypeConverter(typeof(UIZWaveCommandInstanceConverter))]
        public SysZWaveController.SysZWaveCommandInstance zwave_instance
        {
            get
            {
                return _zwave_instance;
            }
            set
            {
                // A cleared instance writes "-1" to both attributes. byte.TryParse rejects "-1" in
                // init, so no instance is resolved on the next load.
                _zwave_instance = value;
                if (_zwave_instance == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("zwave_cmd_id", "-1");
                    ((XmlElement)this.my_node).SetAttribute("zwave_cmd_endpoint", "-1");
                    return;
                }
                ((XmlElement)this.my_node).SetAttribute("zwave_cmd_id", this._zwave_instance.CommandInstanceId.ToString());
                ((XmlElement)this.my_node).SetAttribute("zwave_cmd_endpoint", this._zwave_instance._EndPointId.ToString());
            }
        }

        /// <summary>
        /// DuoTecno gateway
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.DuoTecno)]
        [TypeConverter(typeof(UIGatewayDuoTecnoConverter))]
        public SysGatewayDuoTecno gatewayDuoTecno
        {
            get
            {
                return _gatewayDuoTecno;
            }
            set
            {
                // As with MyHome, a gateway change clears the selected automation and its index.
                _gatewayDuoTecno = value;
                _duoTecno_roller = null;
                _duoTecno_roller_index = -1;
                ((XmlElement)this.my_node).SetAttribute("duoTecnoGW_index", this._gatewayDuoTecno.index.ToString());
            }
        }

        /// <summary>
        /// roller
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.DuoTecno)]
        [TypeConverter(typeof(DuoTecnoAutomationEditor))]
        public SysGatewayDuoTecno.SysGatewayDuoTecnoAutomation duoTecno_roller
        {
            get
            {
                return _duoTecno_roller;
            }
            set
            {
                // A null automation writes "-1", which init treats as no selection.
                _duoTecno_roller = value;
                if (_duoTecno_roller == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("duoTecno_roller_index", "-1");
                    _duoTecno_roller_index = -1;
                    return;
                }
                _duoTecno_roller_index = _duoTecno_roller.index;
                ((XmlElement)this.my_node).SetAttribute("duoTecno_roller_index", this._duoTecno_roller_index.ToString());
            }
        }

        /// <summary>
        /// Belridor gateway
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.Belridor)]
        [TypeConverter(typeof(UIGatewayBelridorConverter))]
        public SysBelridorComp gatewayBelridor
        {
            get
            {
                return _gatewayBelridor;
            }
            // The plain output is cleared on every gateway change; the QS output and shade group
            // are kept.
            set
            {
                _gatewayBelridor = value;
                _belridor_output = null;
                _belridor_output_address = null;

                ((XmlElement)this.my_node).SetAttribute("BelridorGW_index", _gatewayBelridor.index.ToString());

                PropertyDescriptorCollection propDescObj = TypeDescriptor.GetProperties(this);
                // Visibility is set here directly because the output property depends on the
                // gateway type: Integration shows the plain output only, other types show the
                // group switch and either the shade group or the QS output.
                if (_gatewayBelridor != null)
                {
                    if (_gatewayBelridor.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                    {
                        SetVisibility("belridor_output", true);
                        SetVisibility("belridor_output_QS", false);
                        SetVisibility("belridor_shadegroup", false);
                        SetVisibility("belridor_use_group", false);
                    }
                    else
                    {
                        SetVisibility("belridor_output", false);
                        SetVisibility("belridor_use_group", true);
                        if (_belridor_use_group)
                        {
                            SetVisibility("belridor_output_QS", false);
                            SetVisibility("belridor_shadegroup", true);
                        }
                        else {
                            SetVisibility("belridor_output_QS", true);
                            SetVisibility("belridor_shadegroup", false);
                        }
                        
                    }
                }
                else
                {
                    SetVisibility("belridor_output", true);
                    SetVisibility("belridor_output_QS", false);
                    SetVisibility("belridor_shadegroup", false);
                    SetVisibility("belridor_use_group", false);
                }
                propEditorRefresh();
            }
        }

        /// <summary>
        /// Belridor output
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.Belridor)]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorClasses.BelridorOutput belridor_output
        {
            get
            {
                return _belridor_output;
            }
            set
            {
                // A cleared output writes "-1" to the node but sets the in-memory address to null.
                _belridor_output = value;
                if (_belridor_output == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("belridor_output_addr", "-1");
                    _belridor_output_address = null;
                    return;
                }
                _belridor_output_address = belridor_output.address;
                ((XmlElement)this.my_node).SetAttribute("belridor_output_addr", this._belridor_output_address);
            }
        }

        /// <summary>
        /// Use the new belridor qs api
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(52)]
        [BusType(UIRollerBusType.Belridor)]
        [Browsable(true)]
        public bool belridor_use_group
        {
            get
            {
                return _belridor_use_group;
            }
            // The plain output is always hidden here, as this switch only applies to
            // non-Integration gateways.
            set
            {
                // The QS output and shade group selections are both kept when the flag changes;
                // generateCommunicationObj reads only the one the flag selects.
                _belridor_use_group = value;
                ((XmlElement)my_node).SetAttribute("belridor_use_group", value ? "1" : "0");

                SetVisibility("belridor_output", false);
                if (_belridor_use_group)
                {
                    SetVisibility("belridor_output_QS", false);
                    SetVisibility("belridor_shadegroup", true);
                }
                else
                {
                    SetVisibility("belridor_output_QS", true);
                    SetVisibility("belridor_shadegroup", false);
                }
                propEditorRefresh();
            }
        }

        /// <summary>
        /// Belridor output QS
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(53)]
        [BusType(UIRollerBusType.Belridor)]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorQSClasses.BelridorOutput belridor_output_QS
        {
            get
            {
                return _belridor_output_QS;
            }
            set
            {
                _belridor_output_QS = value;
                if (_belridor_output_QS == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("belridor_output_QS_addr", "-1");
                    _belridor_output_QS_address = null;
                    return;
                }
                // QS outputs are saved by _id, shade groups by id and plain outputs by address.
                _belridor_output_QS_address = belridor_output_QS._id;
                ((XmlElement)this.my_node).SetAttribute("belridor_output_QS_addr", this._belridor_output_QS_address);
            }
        }

        /// <summary>
        /// Belridor shadegroup
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(54)]
        [BusType(UIRollerBusType.Belridor)]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorShadeGroup belridor_shadegroup
        {
            get
            {
                return _belridor_shadegroup;
            }
            set
            {
                _belridor_shadegroup = value;
                if (_belridor_shadegroup == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("belridor_shadegroup_addr", "-1");
                    _belridor_shadegroup_address = null;
                    return;
                }
                _belridor_shadegroup_address = belridor_shadegroup.id;
                ((XmlElement)this.my_node).SetAttribute("belridor_shadegroup_addr", this._belridor_shadegroup_address);
            }
        }

        /// <summary>
        /// Only exterior and interior shade outputs are offered for QS.
        /// </summary>
        public BelridorQSClasses.BelridorOutput.BelridorOutputType[] getSupportedBelridorQSOutputType()
        {
            BelridorQSClasses.BelridorOutput.BelridorOutputType[] retval = {
                BelridorQSClasses.BelridorOutput.BelridorOutputType.eBelridor310kOutput_ShadeExterior,
                BelridorQSClasses.BelridorOutput.BelridorOutputType.eBelridor310KOutput_ShadeInterior,
            };
            return retval;
        }

        /// <summary>
        /// dorvador device.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.Dorvador)]
        [TypeConverter(typeof(UIDorvadorDeviceConverter))]
        public SysDorvadorDevice gatewayDorvador
        {
            get
            {
                return _gatewayDorvador;
            }
            set
            {
                // A device change clears the scene and its index.
                _gatewayDorvador = value;
                _dorvador_scene = null;
                _dorvador_scene_index = -1;
                ((XmlElement)this.my_node).SetAttribute("dorvador_index", this._gatewayDorvador.index.ToString());
            }
        }

        /// <summary>
        /// dorvador scene
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.Dorvador)]
        [MultiSelect(SupportMultiSelect = false)]
        [TypeConverter(typeof(DorvadorSceneEditor))]
        public SysDorvadorDevice.SysDorvadorScene dorvador_scene
        {
            get
            {
                return _dorvador_scene;
            }
            set
            {
                // A null scene writes "-1", the no-selection value for init.
                _dorvador_scene = value;
                if (_dorvador_scene == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("dorvador_scene_index", "-1");
                    _dorvador_scene_index = -1;
                    return;
                }
                _dorvador_scene_index = _dorvador_scene.index;
                ((XmlElement)this.my_node).SetAttribute("dorvador_scene_index", this._dorvador_scene_index.ToString());
            }
        }

        /// <summary>
        /// velux gateway
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.Velux)]
        [TypeConverter(typeof(UIGatewayVeluxConverter))]
        public SysGatewayVelux gatewayVelux
        {
            get
            {
                return _gatewayVelux;
            }
            set
            {
                // A gateway change clears the element and its index.
                _gatewayVelux = value;
                _velux_element = null;
                _velux_element_index = -1;
                ((XmlElement)this.my_node).SetAttribute("velux_index", this._gatewayVelux.index.ToString());
            }
        }

        /// <summary>
        /// velux element
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.Velux)]
        [MultiSelect(SupportMultiSelect = false)]
        [TypeConverter(typeof(VeluxElementEditor))]
        public SysGatewayVeluxElement velux_element
        {
            get
            {
                return _velux_element;
            }
            set
            {
                _velux_element = value;
                if (_velux_element == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("velux_element_index", "-1");
                    _velux_element_index = -1;
                    return;
                }
                _velux_element_index = _velux_element.index;
                ((XmlElement)this.my_node).SetAttribute("velux_element_index", this._velux_element_index.ToString());
            }
        }

        /// <summary>
        /// BACNet gateway
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.Bacnet)]
        [TypeConverter(typeof(UIGatewayBACnetConverter))]
        public SysGatewayBACNet bacnetGW
        {
            get
            {
                return this._bacnetGW;
            }
            set
            {
                // A gateway change clears the shutter and its index.
                this._bacnetGW = value;
                this._bacnet_shutter = null;
                this._bacnet_shutter_index = -1;
                ((XmlElement)my_node).SetAttribute("bacnetGW_index", _bacnetGW.index.ToString());
            }
        }

        /// <summary>
        /// BACNet shutter
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.Bacnet)]
        [TypeConverter(typeof(BACnetAutomationEditor))]
        public SysGatewayBACNetElementShutter bacnet_shutter
        {
            get
            {
                return _bacnet_shutter;
            }
            set
            {
                _bacnet_shutter = value;
                if (_bacnet_shutter == null)
                {
                    ((XmlElement)my_node).SetAttribute("bacnet_shutter_index", "-1");
                    _bacnet_shutter_index = -1;
                    return;
                }
                _bacnet_shutter_index = _bacnet_shutter.index;
                ((XmlElement)my_node).SetAttribute("bacnet_shutter_index", _bacnet_shutter_index.ToString());
            }
        }

        /// <summary>
        /// Gw SmartHome hub
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.ZenbetoSH)]
        [TypeConverter(typeof(UIGWSmartHomeHubConverter))]
        public SysGWSmartHomeHub GWSmartHomeHub
        {
            get { return _GWSmartHomeHub; }
            // Unlike the other gateway setters, a null hub is allowed: the index becomes -1 and
            // the attribute is removed.
            set
            {
                _GWSmartHomeHub = value;
                _GWSmartHomeHub_index = value?.index ?? -1;
                _GWSmartHome_shutter = null;
                _GWSmartHome_shutter_index = -1;
                if (value != null)
                    ((XmlElement)my_node).SetAttribute("GWSmartHome_index", _GWSmartHomeHub_index.ToString());
                else
                    ((XmlElement)my_node).RemoveAttribute("GWSmartHome_index");
            }
        }

        /// <summary>
        /// GW SmartHome Automation
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.ZenbetoSH)]
        [TypeConverter(typeof(UIGWSmartHomeObjectConvert))]
        public SysGWSmartHomeShutter GWSmartHome_Automation
        {
            get
            {
                return _GWSmartHome_shutter;
            }
            set
            {
                // A null shutter writes "-1", which init reads back as no selection.
                _GWSmartHome_shutter = value;
                if (_GWSmartHome_shutter == null)
                {
                    ((XmlElement)my_node).SetAttribute("GWSmartHome_automation_index", "-1");
                    _GWSmartHome_shutter_index = -1;
                    return;
                }
                _GWSmartHome_shutter_index = _GWSmartHome_shutter.index;
                ((XmlElement)my_node).SetAttribute("GWSmartHome_automation_index", _GWSmartHome_shutter_index.ToString());
            }
        }

        /// <summary>
        /// subproject/site
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [BusType(UIRollerBusType.SUBPROJECT)]
        [TypeConverter(typeof(ElrivexMultiSiteConverter))]
        public ElrivexMultiSite site
        {
            get
            {
                return _site;
            }
            set
            {
                // The site index is saved only for a non-null site. A null site removes the
                // attribute, which init loads as -1.
                _site = value;
                if (value != null)
                {
                    _site_index = value.index;
                    ((XmlElement)my_node).SetAttribute("site", value.index.ToString());
                }
                else
                {
                    ((XmlElement)my_node).RemoveAttribute("site");
                }
            }
        }

        /// <summary>
        /// roller
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [BusType(UIRollerBusType.SUBPROJECT)]
        [TypeConverter(typeof(ElrivexMultiSiteObjectConverter))]
        [Editor(typeof(ElrivexMultiSiteObjectSelection), typeof(UITypeEditor))]
        public UIRollerMultiSite site_roller
        {
            get
            {
                return _site_roller;
            }
            // The subproject roller's settings are copied through the properties, so the node and
            // preview follow it; AbsolutePositioning comes before abs_pos_show_button because that
            // setter depends on it.
            set
            {
                _site_roller = value;
                if (_site_roller != null)
                {
                    _site_roller_guid = _site_roller.guid;
                    this.movement_type = (UIRollerMovementType)_site_roller.movement_type;
                    this.AbsolutePositioning = _site_roller.absolutePositioning;
                    this.abs_pos_show_button = _site_roller.abs_pos_show_button;
                    
                    this.show_stop = _site_roller.show_stop;
                }
                ((XmlElement)this.my_node).SetAttribute("site_roller", _site_roller?.guid);
            }
        }

        #endregion

        /// <summary>
        /// Returns the multisite object found through searchObjByType, the same lookup that init
        /// and generateCommunicationObj use for sites.
        /// </summary>
        public SysElrivexMultiSite GetMultiSite()
        {
            return ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
        }
    }

}
