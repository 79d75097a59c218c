/*
 * Configures one lamp control for a project designer. Its settings are read from and written to
 * attributes of an XML project node, and a property grid shows or hides them according to bus and
 * access type. init reads every attribute and turns each saved gateway and device index back into
 * an object found with searchObjByType. Each property setter keeps its field and its node
 * attribute in step, and some also refresh the grid. generateCommunicationObj later fetches the
 * devices of the chosen bus again, writes *_comm_obj attributes on the exported element, and hands
 * the same objects to any attached voice or group control elements. It then registers the lamp on
 * its chrono switch, which is shared, so lamps processed earlier in a run decide whether later
 * ones are accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using sysComponents;

namespace UIComponents
{
    /// <summary>
    /// A lamp control whose settings live as attributes on the project node. Each property setter
    /// rewrites its attribute right away. For each bus, a device is remembered both as an object
    /// and as an index, so it can be resolved again on load and when generating.
    /// </summary>
    [UIComponentPriority(0, 0)]
    public class UILampada : UIflashObj
    {
        /// <summary>
        /// Backs SkipDelay and the skip_delay attribute. init treats only the exact text "1" as
        /// true, and the setter writes "1" or "0". Any other stored text therefore loads as false.
        /// </summary>
        private bool _skikpDelay;

        /// <summary>
        /// Decides which KNX groups HasKNXGroup and generateCommunicationObj use, which properties
        /// the grid shows, and whether a chrono switch expects a dimmer value or an on/off value.
        /// In a lamp with a resolved site light, init and the SUBPROJECT case replace it with the
        /// site light's access type.
        /// </summary>
        private UILampadaAccType _acctype;

        /// <summary>
        /// Preview state for the panel view only. init resets it to st_off on every load, and
        /// nothing in this class writes it to the node.
        /// </summary>
        private UILampadaVisualState _vis_state;

        /// <summary>
        /// Picks the one case of the switch in generateCommunicationObj that runs, and which
        /// BusType-tagged properties the grid shows. References to devices on other buses stay in
        /// memory and in the node, but they are not used while another bus is selected.
        /// </summary>
        private UILampadaBusType _bus_type;

        /// <summary>
        /// Saved with bool.ToString, so the node holds "True" or "False", which bool.Parse in init
        /// reads back. The fixed-value access types force it to false.
        /// </summary>
        private bool _use_buttons;

        /// <summary>
        /// Set only while init converts a node that still carries use_modbus. That attribute is
        /// removed during the conversion, so a later load of the same node finds it absent and
        /// stores false.
        /// </summary>
        private bool _use_modbus;

        /// <summary>
        /// Read from is_interel only. It matters only in the Modbus case of
        /// generateCommunicationObj, where it makes the on/off and value data points record the
        /// comm object indexes of their sibling points.
        /// </summary>
        private bool _is_interel;

        /// <summary>
        /// Defaults to hide. The grid offers it only to dimm lamps whose type is not marked
        /// IsAWidget.
        /// </summary>
        private UILampadaSliderPosition _sliderPos;

        /// <summary>
        /// Gates the whole chrono switch block at the end of generateCommunicationObj, and whether
        /// the grid shows chrono_switch and chrono_type.
        /// </summary>
        private bool _has_time_schedule;

        /// <summary>
        /// Shared with every other lamp that picks the same switch. generateCommunicationObj writes
        /// _supportAutoOff, _time_out_comm_obj, _switch_fb_comm_obj, _value_type and
        /// _switch_comm_objects on it. Lamps processed earlier in a run therefore decide what later
        /// lamps are allowed to do.
        /// </summary>
        private SysChronoSwitch _chrono_switch;

        /// <summary>
        /// Used only in init, to find the switch by index. The chrono_switch setter writes
        /// chrono_index straight from the chosen switch, and this field is read again from that
        /// attribute on the next init.
        /// </summary>
        private int _chrono_switch_index;

        /// <summary>
        /// Chrono unless chrono_type parses. ChronoTimeout and Timeout make a KNX lamp add the
        /// shared timeout object, and possibly the switch status object, during generation.
        /// </summary>
        private UIChronoSwitchType _chrono_type;

        /// <summary>
        /// Command group for the on/off access types. It is the only group SetLabelFromETS reads,
        /// and the acc_type setter sets it to null for the three sendSpecificValue types.
        /// </summary>
        private KnxWriteGroup _on_off_group;

        /// <summary>
        /// Feedback group, built for every access type on KNX. Several groups are folded into one
        /// object. In timeout mode its first group also feeds the chrono switch status object.
        /// </summary>
        private KnxReadGroup _on_off_fb_group;

        /// <summary>
        /// Value command group, used for dimm and the three sendSpecificValue types. Although it is
        /// a KNX group, it also decides whether a Dorvador scene writes value attributes.
        /// </summary>
        private KnxWriteGroup _value_set_group;

        /// <summary>
        /// Value feedback group. It is built only for dimm, and the acc_type setter sets it to null
        /// for the six on/off types.
        /// </summary>
        private KnxReadGroup _value_fb_group;

        /// <summary>
        /// Shown in the grid only for sendSpecificValueP and sendSpecificValueP_R.
        /// </summary>
        private int _value_on_P;

        /// <summary>
        /// Shown in the grid only for sendSpecificValueR and sendSpecificValueP_R.
        /// </summary>
        private int _value_on_R;

        /// <summary>
        /// Index of the chosen SysGatewayModbus. It is compared with each gateway's index property,
        /// not used as a list position, and is -1 when the attribute is missing.
        /// </summary>
        private int _modbusGW_index;

        /// <summary>
        /// Key of the on/off command data point in _gateway.data, where -1 means none. on_off_DP
        /// saves it, and generateCommunicationObj uses it to fetch the point again.
        /// </summary>
        private int _on_off_index;

        /// <summary>
        /// Key of the on/off feedback data point. Picking another Modbus gateway resets it to -1
        /// through on_off_fb_DP.
        /// </summary>
        private int _on_off_fb_index;

        /// <summary>
        /// Key of the value command data point; -1 means none.
        /// </summary>
        private int _value_set_index;

        /// <summary>
        /// Key of the value feedback data point. Generation forces the function of the point it
        /// finds to a 1-byte read.
        /// </summary>
        private int _value_fb_index;

        /// <summary>
        /// The Modbus gateway whose data map the four keys above point into.
        /// </summary>
        private SysGatewayModbus _gateway;

        /// <summary>
        /// The four data points are cached at init and fetched again by key in
        /// generateCommunicationObj. The exception is the Interel links, which read a sibling point
        /// before that point has been fetched again.
        /// </summary>
        private SysGatewayModbusDataPoint _on_off_DP;

        private SysGatewayModbusDataPoint _on_off_fb_DP;

        private SysGatewayModbusDataPoint _value_set_DP;

        private SysGatewayModbusDataPoint _value_fb_DP;

        /// <summary>
        /// Index of the chosen SysBelridorComp; -1 when missing.
        /// </summary>
        private int _belridorGW_index;

        /// <summary>
        /// Its belridor_type decides which output is used. Belridor_Homeworks uses the
        /// address-based output, and every other type uses the QS output.
        /// </summary>
        private SysBelridorComp _gatewayBelridor;

        /// <summary>
        /// Resolved from _belridor_output_address, on a Belridor_Homeworks gateway only.
        /// </summary>
        private BelridorClasses.BelridorOutput _belridor_output;

        /// <summary>
        /// Text saved as belridor_output_addr. When present, init passes it to GetOutputForAddress.
        /// </summary>
        private string _belridor_output_address;

        /// <summary>
        /// Resolved from _belridor_output_QS_address, on gateways other than Belridor_Homeworks.
        /// </summary>
        private BelridorQSClasses.BelridorOutput _belridor_output_QS;

        /// <summary>
        /// The QS output's _id, saved as belridor_output_QS_addr and passed to GetOutputForID in
        /// init.
        /// </summary>
        private string _belridor_output_QS_address;

        /// <summary>
        /// Index of the chosen SysGatewayHue; -1 when missing.
        /// </summary>
        private int _hueGW_index;

        private SysGatewayHue _gatewayHue;

        /// <summary>
        /// Its _main_comm_object serves as command and feedback. It also serves as the value pair
        /// when the element's simulateType is T02 or T03.
        /// </summary>
        private SysGatewayHueElement _hue_element;

        /// <summary>
        /// Key into _gatewayHue.data, not a list position.
        /// </summary>
        private int _hue_element_index;

        /// <summary>
        /// Index of the chosen SysGatewayMyHome; -1 when missing.
        /// </summary>
        private int _myHomeGW_index;

        private SysGatewayMyHome _gatewayMyHome;

        /// <summary>
        /// One comm object on this light serves as command and feedback, and also as value and
        /// value feedback when the lamp is dimm.
        /// </summary>
        private SysGatewayMyHome.SysGatewayMyHomeLight _myHome_light;

        /// <summary>
        /// Key into _gatewayMyHome.lights.
        /// </summary>
        private int _myHome_light_index;

        /// <summary>
        /// Index of the chosen SysZWaveController, read from ZWaveGW_index.
        /// </summary>
        private int _zwaveGW_index;

        private SysZWaveController _zwaveCtrl;

        /// <summary>
        /// Saved by node id in zwave_node_id, not by an index field, and looked up in the
        /// controller's nodes map.
        /// </summary>
        private SysZWaveController.SysZWaveNode _zwave_node;

        /// <summary>
        /// Saved as the pair zwave_cmd_id and zwave_cmd_endpoint. Generation asks the node for it
        /// again with those two ids.
        /// </summary>
        private SysZWaveController.SysZWaveCommandInstance _zwave_instance;

        /// <summary>
        /// Index of the chosen SysDorvadorDevice, read from dorvador_index.
        /// </summary>
        private int _dorvadorGW_index;

        private SysDorvadorDevice _gatewayDorvador;

        /// <summary>
        /// Chooses whether the lamp drives a scene, a macro colors entry, a macro others entry or
        /// an HVAC entry. SCENA_ON_OFF is used when the attribute is missing.
        /// </summary>
        private SysDorvadorDevice.SysDorvadorLampFunct _dorvador_lamp_funct;

        /// <summary>
        /// Used by SCENA_ON_OFF and SCENA_DA_DIMMER_O_SELETTORE. The gateway setter tries to keep
        /// it by index when the device changes.
        /// </summary>
        private SysDorvadorDevice.SysDorvadorScene _dorvador_scene;

        private int _dorvador_scene_index;

        /// <summary>
        /// Used only by MACRO_COLORI. Generation sets the function of its comm object to
        /// OF_keyFunction.
        /// </summary>
        private SysDorvadorDevice.SysDorvadorMacroColors _dorvador_macro_colors;

        private int _dorvador_macro_colors_index;

        /// <summary>
        /// Used only by MACRO_ALTRE. Generation sets the function of its comm object to
        /// OF_scenario.
        /// </summary>
        private SysDorvadorDevice.SysDorvadorMacroOthers _dorvador_macro_others;

        private int _dorvador_macro_others_index;

        /// <summary>
        /// Used only by HVAC. Generation sets the function of its comm object to OF_signalPlant.
        /// </summary>
        private SysDorvadorDevice.SysDorvadorHVAC _dorvador_hvac;

        private int _dorvador_hvac_index;

        /// <summary>
        /// Index of the chosen SysGatewayDuoTecno; -1 when missing.
        /// </summary>
        private int _duoTecnoGW_index;

        private SysGatewayDuoTecno _gatewayDuoTecno;

        private SysGatewayDuoTecno.SysGatewayDuoTecnoLight _duoTecno_light;

        /// <summary>
        /// Key into _gatewayDuoTecno.lights.
        /// </summary>
        private int _duoTecno_light_index;

        /// <summary>
        /// Index of the chosen SysGatewayPhilio; -1 when missing.
        /// </summary>
        private int _philioGW_index;

        private SysGatewayPhilio _gatewayPhilio;

        private SysGatewayPhilio.SysGatewayPhilioLight _philio_light;

        /// <summary>
        /// Key into _gatewayPhilio.lights.
        /// </summary>
        private int _philio_light_index;

        /// <summary>
        /// Index of the chosen SysGatewayMQTTClient, read from MQTTGW_index.
        /// </summary>
        private int _MQTTGW_index;

        private SysGatewayMQTTClient _gatewayMQTT;

        /// <summary>
        /// The on/off input gives feedback and the output gives the command. Both indexes must be
        /// set for the MQTT case to link anything.
        /// </summary>
        private SysGatewayVirtualInput _mqttInput;

        private SysGatewayVirtualOutput _mqttOutput;

        private int _mqttInput_index;

        private int _mqttOutput_index;

        /// <summary>
        /// The value pair is used only for dimm lamps. Generation takes these two objects as init
        /// or the setters left them.
        /// </summary>
        private SysGatewayVirtualInput _mqttValInput;

        private SysGatewayVirtualOutput _mqttValOutput;

        private int _mqttValInput_index;

        private int _mqttValOutput_index;

        /// <summary>
        /// Index of the chosen SysEthernetGateway, read from ethGW_index.
        /// </summary>
        private int _ethGW_index;

        private SysEthernetGateway _gatewayeth;

        /// <summary>
        /// The Ethernet input and output follow the same split as on MQTT: the input carries
        /// feedback and the output carries the command.
        /// </summary>
        private SysGatewayVirtualInput _ethInput;

        private SysGatewayVirtualOutput _ethOutput;

        private int _ethInput_index;

        private int _ethOutput_index;

        /// <summary>
        /// The Ethernet value pair is linked only for dimm lamps. Generation fetches each one again
        /// when its index is not -1.
        /// </summary>
        private SysGatewayVirtualInput _ethValInput;

        private SysGatewayVirtualOutput _ethValOutput;

        private int _ethValInput_index;

        private int _ethValOutput_index;

        /// <summary>
        /// Index of the chosen SysGatewayBACNet; -1 when missing.
        /// </summary>
        private int _bacnetGW_index;

        private SysGatewayBACNet _bacnetGW;

        /// <summary>
        /// Found in the gateway's lamp_values map by _bacnet_light_index.
        /// </summary>
        private SysGatewayBACNetElementLamp _bacnet_light;

        private int _bacnet_light_index;

        /// <summary>
        /// Hubs are not top-level objects. Both init and generation search the hubs of every
        /// SysGWSmartHome for one with a matching index.
        /// </summary>
        private SysGWSmartHomeHub _GWSmartHomeHub;

        /// <summary>
        /// -1 when the attribute is missing or the hub has been cleared. The ZenbetoSH case links
        /// nothing while it is -1.
        /// </summary>
        private int _GWSmartHomeHub_index;

        private SysGWSmartHomeLight _GWSmartHome_light;

        /// <summary>
        /// Key into the hub's light map.
        /// </summary>
        private int _GWSmartHome_light_index;

        /// <summary>
        /// Found by matching Zigbee_index against each SysZigbeeGateway, and searched for again
        /// during generation.
        /// </summary>
        private SysZigbeeGateway _zigbeeGateway;

        private int _zigbeeGateway_index;

        private ZigbeeLight _zigbee_light;

        /// <summary>
        /// Key into the gateway's lights map. The Zigbee case links nothing while this index or the
        /// gateway index is -1.
        /// </summary>
        private int _zigbee_light_index;

        /// <summary>
        /// The site chosen for a SUBPROJECT lamp, found among the sites of the project's
        /// SysElrivexMultiSite by its index.
        /// </summary>
        private ElrivexMultiSite _site;

        private int _site_index;

        /// <summary>
        /// The light inside the site, found by guid in the site's multisiteObjByGuid map. Its
        /// acc_type and four comm object indexes drive the SUBPROJECT case.
        /// </summary>
        private UILampadaMultiSite _site_light;

        /// <summary>
        /// Read from site_light only when the site resolved at load. It stays in memory when the
        /// light is later set to null.
        /// </summary>
        private string _site_light_guid;

        /// <summary>
        /// Test whose _ui_commobj is the feedback of a TEST lamp. It is resolved only when the
        /// project holds exactly one SysTesterChecker.
        /// </summary>
        private SysTesterTest _test;

        /// <summary>
        /// The voice and group control elements are set from outside this class. When present, they
        /// receive the same command and feedback objects as the exported XML.
        /// </summary>
        private bool _has_long_press;
        /// <summary>
        /// Every dimming path in generateCommunicationObj sets acc_type 6 on it, while the acc_type
        /// setter copies (int)acc_type. Whichever runs last decides the value it keeps.
        /// </summary>
        public SysVoiceCLight _voiceControlElement;
        /// <summary>
        /// Receives the same objects and acc_type values as _voiceControlElement at every point in
        /// this class where either is set.
        /// </summary>
        public SysGroupLight _groupedControlElement;

        /// <summary>
        /// Runs before init, so subclasses start with UILampadaTrendLine as their trend-line type
        /// unless they assign their own after this constructor.
        /// </summary>
        public UILampada()
        {
            TypeForTrendLine = typeof(UILampadaTrendLine);
        }

        /// <summary>
        /// Loads every setting from the project node. A missing attribute falls back to its
        /// default, and for device references that default is -1, meaning none. For each bus, the
        /// gateway is resolved by its saved index and then the device inside it. A gateway or
        /// device that no longer exists leaves its reference null but keeps the saved index.
        /// </summary>
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            ((GlobalizedPropertyGrid.PropertyOrderAttribute)TypeDescriptor.GetProperties(this)["Graphic"].Attributes[typeof(GlobalizedPropertyGrid.PropertyOrderAttribute)]).Order = 29;
            // Only the exact lamp type resets its three graphic states. Subclasses keep their own.
            // The order OFF, ON, DIMMED matters because UpdateImagesInInterface reads entries 0, 1
            // and 2.
            if (GetType() == typeof(UILampada))
            {
                // Clearing first keeps the list at exactly three entries when init runs again on
                // the same object.
                _graphicStates.Clear();
                _graphicStates.Add(new UIGraphicState("OFF", false, "switch_0_0"));
                _graphicStates.Add(new UIGraphicState("ON", false, "switch_0_1"));
                _graphicStates.Add(new UIGraphicState("DIMMERED", false, "switch_0_1"));
            }
            // base.init runs after the states are replaced. The next call goes through base, which
            // C# binds to the base version and not to the override further down, so imgForOff,
            // imgForOn and imgForDimm are not pushed at this point.
            base.init(XmlCfg, page, funct);
            base.UpdateImagesInInterface();
            // Assigns the field, not vis_state, so no status or value is sent to the panel view
            // while loading.
            _vis_state = UILampadaVisualState.st_off;
            if (XmlCfg.Attributes["use_buttons"] != null)
            {
                // bool.Parse accepts "True" or "False" in any letter case, which covers what the
                // use_buttons setter writes, and it throws on any other text.
                _use_buttons = bool.Parse(XmlCfg.Attributes["use_buttons"].Value);
            }
            else
            {
                _use_buttons = false;
            }
            if (XmlCfg.Attributes["bus_type"] != null)
            {
                // int.Parse throws on text that is not a number. A number with no matching enum
                // name is still cast and kept, and generateCommunicationObj then runs none of its
                // bus cases for it.
                _bus_type = (UILampadaBusType)int.Parse(XmlCfg.Attributes["bus_type"].Value);
            }
            else
            {
                _bus_type = UILampadaBusType.KNX;
            }
            // This handles an older use_modbus flag. When present, it forces the Modbus bus,
            // removes the flag and writes bus_type back, so the node is converted the first time
            // it loads. It runs after bus_type is read so that it overrides it.
            if (XmlCfg.Attributes["use_modbus"] != null)
            {
                // The flag is kept in memory, but the bus becomes Modbus whatever its value, so a
                // stored "False" also converts the lamp.
                _use_modbus = bool.Parse(XmlCfg.Attributes["use_modbus"].Value);
                _bus_type = UILampadaBusType.Modbus;
                // Removing the attribute before bus_type is written means the conversion happens
                // only once. On the next load only bus_type is present.
                XmlCfg.Attributes.RemoveNamedItem("use_modbus");
                ((XmlElement)(object)XmlCfg).SetAttribute("bus_type", ((int)_bus_type).ToString());
            }
            else
            {
                _use_modbus = false;
            }
            if (XmlCfg.Attributes["is_interel"] != null)
            {
                // is_interel is only read here; nothing in this class writes it back to the node.
                _is_interel = bool.Parse(XmlCfg.Attributes["is_interel"].Value);
            }
            else
            {
                _is_interel = false;
            }
            if (XmlCfg.Attributes["acc_type"] != null)
            {
                // The saved number is cast to UILampadaAccType, and on_off_NA is used when the
                // attribute is missing. A site light's access type may still replace it further
                // down.
                _acctype = (UILampadaAccType)int.Parse(XmlCfg.Attributes["acc_type"].Value);
            }
            else
            {
                _acctype = UILampadaAccType.on_off_NA;
            }
            if (XmlCfg.Attributes["skip_delay"] == null)
            {
                ((XmlElement)(object)my_node).SetAttribute("skip_delay", "0");
            }
            else
            {
                // Only "1" loads as true, which matches the "1" or "0" that SkipDelay writes.
                _skikpDelay = XmlCfg.Attributes["skip_delay"].Value == "1";
            }
            if (XmlCfg.Attributes["slider_position"] != null)
            {
                // slider_position holds the enum number written by sliderPos.
                _sliderPos = (UILampadaSliderPosition)int.Parse(XmlCfg.Attributes["slider_position"].Value);
            }
            else
            {
                _sliderPos = UILampadaSliderPosition.hide;
            }
            // value_on_P defaults to 1 and value_on_R to 0.
            if (XmlCfg.Attributes["value_on_P"] != null)
            {
                _value_on_P = int.Parse(XmlCfg.Attributes["value_on_P"].Value);
            }
            else
            {
                _value_on_P = 1;
            }
            if (XmlCfg.Attributes["value_on_R"] != null)
            {
                _value_on_R = int.Parse(XmlCfg.Attributes["value_on_R"].Value);
            }
            else
            {
                _value_on_R = 0;
            }
            // The value feedback group is read with false where the other three pass true.
            XmlAttribute xmlAttribute = XmlCfg.Attributes["ETS_on_off_group"];
            // Each attribute name here matches the one its group setter writes: ETS_on_off_group,
            // ETS_on_off_fb_group, ETS_value_group and ETS_value_fb_group. A missing attribute is
            // passed on as a null XmlAttribute.
            _on_off_group = GetKnxWriteGroup(true, xmlAttribute);
            xmlAttribute = XmlCfg.Attributes["ETS_on_off_fb_group"];
            _on_off_fb_group = GetKnxReadGroup(true, xmlAttribute);
            xmlAttribute = XmlCfg.Attributes["ETS_value_group"];
            _value_set_group = GetKnxWriteGroup(true, xmlAttribute);
            xmlAttribute = XmlCfg.Attributes["ETS_value_fb_group"];
            _value_fb_group = GetKnxReadGroup(false, xmlAttribute);
            if (XmlCfg.Attributes["modbusGW_index"] != null)
            {
                // The gateway index is read with int.Parse, so unreadable text throws instead of
                // falling back to -1.
                _modbusGW_index = int.Parse(XmlCfg.Attributes["modbusGW_index"].Value);
            }
            else
            {
                _modbusGW_index = -1;
            }
            // The first gateway whose index equals the saved one is kept. If none matches,
            // _gateway keeps its current value, which is null on a new lamp.
            List<object> list = searchObjByType(typeof(SysGatewayModbus), true);
            if (list != null)
            {
                foreach (SysGatewayModbus item in list)
                {
                    if (item.index == _modbusGW_index)
                    {
                        _gateway = item;
                        break;
                    }
                }
            }
            // The four Modbus keys are read with int.Parse as well, unlike the TryParse used below
            // for device indexes on other buses.
            if (XmlCfg.Attributes["on_off_index"] != null)
            {
                _on_off_index = int.Parse(XmlCfg.Attributes["on_off_index"].Value);
            }
            else
            {
                _on_off_index = -1;
            }
            if (XmlCfg.Attributes["on_off_fb_index"] != null)
            {
                _on_off_fb_index = int.Parse(XmlCfg.Attributes["on_off_fb_index"].Value);
            }
            else
            {
                _on_off_fb_index = -1;
            }
            if (XmlCfg.Attributes["value_set_index"] != null)
            {
                _value_set_index = int.Parse(XmlCfg.Attributes["value_set_index"].Value);
            }
            else
            {
                _value_set_index = -1;
            }
            if (XmlCfg.Attributes["value_fb_index"] != null)
            {
                _value_fb_index = int.Parse(XmlCfg.Attributes["value_fb_index"].Value);
            }
            else
            {
                _value_fb_index = -1;
            }
            // Data points are resolved by key in the gateway's data map. A -1 index simply finds
            // nothing.
            if (_gateway != null)
            {
                _gateway.data.TryGetValue(_on_off_fb_index, out _on_off_fb_DP);
                _gateway.data.TryGetValue(_on_off_index, out _on_off_DP);
                _gateway.data.TryGetValue(_value_set_index, out _value_set_DP);
                _gateway.data.TryGetValue(_value_fb_index, out _value_fb_DP);
            }
            // Belridor follows the same two steps as Modbus: read the saved index, then search
            // every SysBelridorComp for a match.
            if (XmlCfg.Attributes["BelridorGW_index"] != null)
            {
                _belridorGW_index = int.Parse(XmlCfg.Attributes["BelridorGW_index"].Value);
            }
            else
            {
                _belridorGW_index = -1;
            }
            List<object> list2 = searchObjByType(typeof(SysBelridorComp), true);
            if (list2 != null)
            {
                foreach (SysBelridorComp item2 in list2)
                {
                    if (item2.index == _belridorGW_index)
                    {
                        _gatewayBelridor = item2;
                        break;
                    }
                }
            }
            // These addresses stay text. They are resolved by the gateway's project just below,
            // not by a numeric key.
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
            // LEAP gateways resolve the output by address, and all other Belridor types resolve it
            // by QS id. Only the reference matching the gateway type is filled.
            if (_gatewayBelridor != null)
            {
                if (_gatewayBelridor.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                {
                    if (_belridor_output_address != null)
                    {
                        _belridor_output = _gatewayBelridor.getBelridorPrj().GetOutputForAddress(_belridor_output_address);
                    }
                }
                else if (_belridor_output_QS_address != null)
                {
                    _belridor_output_QS = _gatewayBelridor.getBelridorQSPrj().GetOutputForID(_belridor_output_QS_address);
                }
            }
            if (XmlCfg.Attributes["HueGW_index"] != null)
            {
                _hueGW_index = int.Parse(XmlCfg.Attributes["HueGW_index"].Value);
            }
            else
            {
                _hueGW_index = -1;
            }
            List<object> list3 = searchObjByType(typeof(SysGatewayHue), true);
            if (list3 != null)
            {
                foreach (SysGatewayHue item3 in list3)
                {
                    if (item3.index == _hueGW_index)
                    {
                        _gatewayHue = item3;
                        break;
                    }
                }
            }
            // Child indexes use TryParse. Text that does not parse leaves the index at 0, not -1.
            _hue_element_index = -1;
            if (XmlCfg.Attributes["hue_element_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["hue_element_index"].Value, out _hue_element_index);
            }
            // Example: hue_element_index="x" leaves the index at 0, so this guard passes and, if
            // the gateway was found, the element with key 0 is looked up.
            if (_hue_element_index != -1 && _gatewayHue != null)
            {
                _gatewayHue.data.TryGetValue(_hue_element_index, out _hue_element);
            }
            if (XmlCfg.Attributes["myHomeGW_index"] != null)
            {
                _myHomeGW_index = int.Parse(XmlCfg.Attributes["myHomeGW_index"].Value);
            }
            else
            {
                _myHomeGW_index = -1;
            }
            List<object> list4 = searchObjByType(typeof(SysGatewayMyHome), true);
            if (list4 != null)
            {
                foreach (SysGatewayMyHome item4 in list4)
                {
                    if (item4.index == _myHomeGW_index)
                    {
                        _gatewayMyHome = item4;
                        break;
                    }
                }
            }
            // The MyHome light follows the Hue pattern: start at -1, use TryParse, then look up
            // only when a gateway was found and the index is not -1.
            _myHome_light_index = -1;
            if (XmlCfg.Attributes["myHome_light_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["myHome_light_index"].Value, out _myHome_light_index);
            }
            if (_myHome_light_index != -1 && _gatewayMyHome != null)
            {
                _gatewayMyHome.lights.TryGetValue(_myHome_light_index, out _myHome_light);
            }
            if (XmlCfg.Attributes["ZWaveGW_index"] != null)
            {
                _zwaveGW_index = int.Parse(XmlCfg.Attributes["ZWaveGW_index"].Value);
            }
            else
            {
                _zwaveGW_index = -1;
            }
            // Both are reset before the search. A repeated init that finds no controller, or no
            // node, then leaves them null instead of keeping objects from the earlier load.
            _zwaveCtrl = null;
            _zwave_node = null;
            List<object> list5 = searchObjByType(typeof(SysZWaveController), true);
            if (list5 != null)
            {
                foreach (SysZWaveController item5 in list5)
                {
                    if (item5.index == _zwaveGW_index)
                    {
                        _zwaveCtrl = item5;
                        break;
                    }
                }
            }
            // The node comes from zwave_node_id, then the command instance from the command id
            // plus endpoint. Each step runs only if the one before it succeeded.
            if (_zwaveCtrl != null)
            {
                // Locals that receive the out values. Their starting values are never read,
                // because each TryParse result is checked before use.
                int key = default(int);
                byte commandId = default(byte);
                byte endpointId = default(byte);
                XmlAttribute xmlAttribute2 = XmlCfg.Attributes["zwave_node_id"];
                if (xmlAttribute2 != null && int.TryParse(xmlAttribute2.Value, out key))
                {
                    // The id is a key into the controller's nodes map. A saved "-1" still parses
                    // and is looked up as key -1.
                    _zwaveCtrl.nodes.TryGetValue(key, out _zwave_node);
                }
                if (_zwave_node != null)
                {
                    xmlAttribute2 = XmlCfg.Attributes["zwave_cmd_id"];
                    // The command id and endpoint are parsed as bytes. "-1", which the
                    // zwave_instance setter writes for a cleared instance, fails byte.TryParse, so
                    // no instance is fetched.
                    if (xmlAttribute2 != null && byte.TryParse(xmlAttribute2.Value, out commandId))
                    {
                        xmlAttribute2 = XmlCfg.Attributes["zwave_cmd_endpoint"];
                        if (xmlAttribute2 != null && byte.TryParse(xmlAttribute2.Value, out endpointId))
                        {
                            // getCommandInstance takes the command id first and the endpoint
                            // second, the same pair that generateCommunicationObj passes when it
                            // fetches the instance again.
                            _zwave_instance = _zwave_node.getCommandInstance(commandId, endpointId);
                        }
                    }
                }
            }
            if (XmlCfg.Attributes["dorvador_index"] != null)
            {
                _dorvadorGW_index = int.Parse(XmlCfg.Attributes["dorvador_index"].Value);
            }
            else
            {
                _dorvadorGW_index = -1;
            }
            List<object> list6 = searchObjByType(typeof(SysDorvadorDevice), true);
            if (list6 != null)
            {
                foreach (SysDorvadorDevice item6 in list6)
                {
                    if (item6.index == _dorvadorGW_index)
                    {
                        _gatewayDorvador = item6;
                        break;
                    }
                }
            }
            if (XmlCfg.Attributes["dorvador_lamp_funct"] != null)
            {
                // dorvador_lamp_funct holds the enum number written by its setter, read here with
                // int.Parse.
                _dorvador_lamp_funct = (SysDorvadorDevice.SysDorvadorLampFunct)int.Parse(XmlCfg.Attributes["dorvador_lamp_funct"].Value);
            }
            else
            {
                _dorvador_lamp_funct = SysDorvadorDevice.SysDorvadorLampFunct.SCENA_ON_OFF;
            }
            // Each of the four Dorvador children has its own index and its own map: scenes,
            // macros_colors, macros_others and hvacs.
            _dorvador_scene_index = -1;
            if (XmlCfg.Attributes["dorvador_scene_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["dorvador_scene_index"].Value, out _dorvador_scene_index);
            }
            if (_dorvador_scene_index != -1 && _gatewayDorvador != null)
            {
                // The scene is looked up only when the index is not -1 and the device was found.
                _gatewayDorvador.scenes.TryGetValue(_dorvador_scene_index, out _dorvador_scene);
            }
            _dorvador_macro_colors_index = -1;
            if (XmlCfg.Attributes["dorvador_macro_colors_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["dorvador_macro_colors_index"].Value, out _dorvador_macro_colors_index);
            }
            if (_dorvador_macro_colors_index != -1 && _gatewayDorvador != null)
            {
                _gatewayDorvador.macros_colors.TryGetValue(_dorvador_macro_colors_index, out _dorvador_macro_colors);
            }
            _dorvador_macro_others_index = -1;
            // Unlike the other child indexes, text that does not parse here falls back to -1.
            if (XmlCfg.Attributes["dorvador_macro_others_index"] != null && !int.TryParse(XmlCfg.Attributes["dorvador_macro_others_index"].Value, out _dorvador_macro_others_index))
            {
                _dorvador_macro_others_index = -1;
            }
            if (_dorvador_macro_others_index != -1 && _gatewayDorvador != null)
            {
                _gatewayDorvador.macros_others.TryGetValue(_dorvador_macro_others_index, out _dorvador_macro_others);
            }
            _dorvador_hvac_index = -1;
            // HVAC uses the same -1 fallback as macro others, so unreadable text means no lookup.
            if (XmlCfg.Attributes["dorvador_hvac_index"] != null && !int.TryParse(XmlCfg.Attributes["dorvador_hvac_index"].Value, out _dorvador_hvac_index))
            {
                _dorvador_hvac_index = -1;
            }
            if (_dorvador_hvac_index != -1 && _gatewayDorvador != null)
            {
                _gatewayDorvador.hvacs.TryGetValue(_dorvador_hvac_index, out _dorvador_hvac);
            }
            if (XmlCfg.Attributes["duoTecnoGW_index"] != null)
            {
                _duoTecnoGW_index = int.Parse(XmlCfg.Attributes["duoTecnoGW_index"].Value);
            }
            else
            {
                _duoTecnoGW_index = -1;
            }
            // DuoTecno, Philio, MQTT, Ethernet, BACnet and Zigbee repeat the same two steps below:
            // match the gateway by its saved index, then fetch each child by its own key.
            List<object> list7 = searchObjByType(typeof(SysGatewayDuoTecno), true);
            if (list7 != null)
            {
                foreach (SysGatewayDuoTecno item7 in list7)
                {
                    if (item7.index == _duoTecnoGW_index)
                    {
                        _gatewayDuoTecno = item7;
                        break;
                    }
                }
            }
            _duoTecno_light_index = -1;
            if (XmlCfg.Attributes["duoTecno_light_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["duoTecno_light_index"].Value, out _duoTecno_light_index);
            }
            if (_duoTecno_light_index != -1 && _gatewayDuoTecno != null)
            {
                _gatewayDuoTecno.lights.TryGetValue(_duoTecno_light_index, out _duoTecno_light);
            }
            if (XmlCfg.Attributes["philioGW_index"] != null)
            {
                _philioGW_index = int.Parse(XmlCfg.Attributes["philioGW_index"].Value);
            }
            else
            {
                _philioGW_index = -1;
            }
            List<object> list8 = searchObjByType(typeof(SysGatewayPhilio), true);
            if (list8 != null)
            {
                foreach (SysGatewayPhilio item8 in list8)
                {
                    if (item8.index == _philioGW_index)
                    {
                        _gatewayPhilio = item8;
                        break;
                    }
                }
            }
            _philio_light_index = -1;
            if (XmlCfg.Attributes["philio_light_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["philio_light_index"].Value, out _philio_light_index);
            }
            if (_philio_light_index != -1 && _gatewayPhilio != null)
            {
                _gatewayPhilio.lights.TryGetValue(_philio_light_index, out _philio_light);
            }
            if (XmlCfg.Attributes["MQTTGW_index"] != null)
            {
                _MQTTGW_index = int.Parse(XmlCfg.Attributes["MQTTGW_index"].Value);
            }
            else
            {
                _MQTTGW_index = -1;
            }
            List<object> list9 = searchObjByType(typeof(sysComponents.SysGatewayMQTTClient), true);
            if (list9 != null)
            {
                foreach (SysGatewayMQTTClient item9 in list9)
                {
                    if (item9.index == _MQTTGW_index)
                    {
                        _gatewayMQTT = item9;
                        break;
                    }
                }
            }
            // All four MQTT references are read, each with its own attribute and index. The value
            // pair is loaded even when the lamp is not dimm.
            _mqttInput_index = -1;
            if (XmlCfg.Attributes["mqttInput_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["mqttInput_index"].Value, out _mqttInput_index);
            }
            if (_mqttInput_index != -1 && _gatewayMQTT != null)
            {
                _gatewayMQTT.VirtualInputs.TryGetValue(_mqttInput_index, out _mqttInput);
            }
            _mqttOutput_index = -1;
            if (XmlCfg.Attributes["mqttOutput_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["mqttOutput_index"].Value, out _mqttOutput_index);
            }
            if (_mqttOutput_index != -1 && _gatewayMQTT != null)
            {
                _gatewayMQTT.VirtualOutputs.TryGetValue(_mqttOutput_index, out _mqttOutput);
            }
            _mqttValInput_index = -1;
            if (XmlCfg.Attributes["mqttValInput_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["mqttValInput_index"].Value, out _mqttValInput_index);
            }
            if (_mqttValInput_index != -1 && _gatewayMQTT != null)
            {
                _gatewayMQTT.VirtualInputs.TryGetValue(_mqttValInput_index, out _mqttValInput);
            }
            _mqttValOutput_index = -1;
            if (XmlCfg.Attributes["mqttValOutput_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["mqttValOutput_index"].Value, out _mqttValOutput_index);
            }
            if (_mqttValOutput_index != -1 && _gatewayMQTT != null)
            {
                _gatewayMQTT.VirtualOutputs.TryGetValue(_mqttValOutput_index, out _mqttValOutput);
            }
            if (XmlCfg.Attributes["ethGW_index"] != null)
            {
                _ethGW_index = int.Parse(XmlCfg.Attributes["ethGW_index"].Value);
            }
            else
            {
                _ethGW_index = -1;
            }
            List<object> list10 = searchObjByType(typeof(SysEthernetGateway), true);
            if (list10 != null)
            {
                foreach (SysEthernetGateway item10 in list10)
                {
                    if (item10.index == _ethGW_index)
                    {
                        _gatewayeth = item10;
                        break;
                    }
                }
            }
            // The Ethernet input and output use the same TryParse and -1 guard as MQTT.
            _ethInput_index = -1;
            if (XmlCfg.Attributes["ethInput_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["ethInput_index"].Value, out _ethInput_index);
            }
            if (_ethInput_index != -1 && _gatewayeth != null)
            {
                _gatewayeth.VirtualInputs.TryGetValue(_ethInput_index, out _ethInput);
            }
            _ethOutput_index = -1;
            if (XmlCfg.Attributes["ethOutput_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["ethOutput_index"].Value, out _ethOutput_index);
            }
            if (_ethOutput_index != -1 && _gatewayeth != null)
            {
                _gatewayeth.VirtualOutputs.TryGetValue(_ethOutput_index, out _ethOutput);
            }
            if (XmlCfg.Attributes["bacnetGW_index"] != null)
            {
                _bacnetGW_index = int.Parse(XmlCfg.Attributes["bacnetGW_index"].Value);
            }
            else
            {
                _bacnetGW_index = -1;
            }
            List<object> list11 = searchObjByType(typeof(SysGatewayBACNet), true);
            if (list11 != null)
            {
                foreach (SysGatewayBACNet item11 in list11)
                {
                    if (item11.index == _bacnetGW_index)
                    {
                        _bacnetGW = item11;
                        break;
                    }
                }
            }
            _bacnet_light_index = -1;
            if (XmlCfg.Attributes["bacnet_light_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["bacnet_light_index"].Value, out _bacnet_light_index);
            }
            if (_bacnet_light_index != -1 && _bacnetGW != null)
            {
                _bacnetGW.lamp_values.TryGetValue(_bacnet_light_index, out _bacnet_light);
            }
            // The hub index is read like a gateway index, but the hub itself is found one level
            // down, inside the hubs of each SysGWSmartHome.
            if (XmlCfg.Attributes["GWSmartHome_index"] != null)
            {
                _GWSmartHomeHub_index = int.Parse(XmlCfg.Attributes["GWSmartHome_index"].Value);
            }
            else
            {
                _GWSmartHomeHub_index = -1;
            }
            // break leaves only the inner loop over hubs, and the outer loop keeps going. If two
            // SysGWSmartHome objects each held a hub with this index, the later one's hub is kept.
            foreach (object item12 in searchObjByType(typeof(SysGWSmartHome), true))
            {
                foreach (SysGWSmartHomeHub value in ((SysGWSmartHome)item12).hubs.Values)
                {
                    if (value.index == _GWSmartHomeHub_index)
                    {
                        _GWSmartHomeHub = value;
                        break;
                    }
                }
            }
            _GWSmartHome_light_index = -1;
            if (XmlCfg.Attributes["GWSmartHome_light_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["GWSmartHome_light_index"].Value, out _GWSmartHome_light_index);
            }
            if (_GWSmartHome_light_index != -1 && _GWSmartHomeHub != null)
            {
                _GWSmartHomeHub.light.TryGetValue(_GWSmartHome_light_index, out _GWSmartHome_light);
            }
            if (XmlCfg.Attributes["Zigbee_index"] != null)
            {
                _zigbeeGateway_index = int.Parse(XmlCfg.Attributes["Zigbee_index"].Value);
            }
            else
            {
                _zigbeeGateway_index = -1;
            }
            // Zigbee gateways are matched by index in the same way, and the first match ends the
            // search.
            foreach (SysZigbeeGateway item13 in searchObjByType(typeof(SysZigbeeGateway), true))
            {
                if (item13.index == _zigbeeGateway_index)
                {
                    _zigbeeGateway = item13;
                    break;
                }
            }
            _zigbee_light_index = -1;
            if (XmlCfg.Attributes["Zigbee_light_index"] != null)
            {
                int.TryParse(XmlCfg.Attributes["Zigbee_light_index"].Value, out _zigbee_light_index);
            }
            if (_zigbee_light_index != -1 && _zigbeeGateway != null)
            {
                _zigbeeGateway.lights.TryGetValue(_zigbee_light_index, out _zigbee_light);
            }
            if (XmlCfg.Attributes["site"] != null)
            {
                // site holds the index of the site, as written by the site setter.
                _site_index = int.Parse(XmlCfg.Attributes["site"].Value);
            }
            else
            {
                _site_index = -1;
            }
            // searchObjByType is passed as a method group, so the utility searches with this
            // lamp's own search method.
            SysElrivexMultiSite elrivexMultisite = ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
            if (elrivexMultisite != null)
            {
                foreach (ElrivexMultiSite site in elrivexMultisite.sites)
                {
                    if (site.index == _site_index)
                    {
                        _site = site;
                        break;
                    }
                }
            }
            // When the saved site light still exists, its access type replaces the lamp's own.
            // Going through the acc_type setter also clears the groups that do not apply and
            // rewrites the node.
            if (_site != null && XmlCfg.Attributes["site_light"] != null)
            {
                // The guid is read only when the site resolved. With no site at load,
                // _site_light_guid stays unset and the SUBPROJECT case links nothing until a site
                // light is chosen.
                _site_light_guid = XmlCfg.Attributes["site_light"].Value;
                if (_site.multisiteObjByGuid.ContainsKey(_site_light_guid))
                {
                    _site_light = (UILampadaMultiSite)_site.multisiteObjByGuid[_site_light_guid];
                    UILampadaAccType accType = (UILampadaAccType)_site_light.acc_type;
                    if (_acctype != accType)
                    {
                        acc_type = accType;
                    }
                }
            }
            int index;
            if (XmlCfg.Attributes["test_index"] != null)
            {
                // test_index is parsed with int.Parse and is -1 when missing.
                index = int.Parse(XmlCfg.Attributes["test_index"].Value);
            }
            else
            {
                index = -1;
            }
            List<object> list12 = searchObjByType(typeof(SysTesterChecker), true);
            // Tests are resolved only when exactly one tester checker exists in the project.
            if (list12.Count == 1 && list12[0] is SysTesterChecker sysTesterChecker)
            {
                // The first test whose index matches the saved one is kept.
                foreach (SysTesterTest test in sysTesterChecker.tests)
                {
                    if (test.index == index)
                    {
                        _test = test;
                        break;
                    }
                }
            }
            _has_time_schedule = false;
            if (XmlCfg.Attributes["has_time_schedule"] != null)
            {
                // has_time_schedule is written with bool.ToString. bool.TryParse leaves false for
                // unreadable text.
                bool.TryParse(XmlCfg.Attributes["has_time_schedule"].Value, out _has_time_schedule);
            }
            _chrono_type = UIChronoSwitchType.Chrono;
            if (XmlCfg.Attributes["chrono_type"] != null)
            {
                int result = 0;
                // A chrono_type that does not parse keeps Chrono. A number outside the enum is
                // still cast and used.
                if (int.TryParse(XmlCfg.Attributes["chrono_type"].Value, out result))
                {
                    _chrono_type = (UIChronoSwitchType)result;
                }
            }
            _chrono_switch_index = -1;
            if (XmlCfg.Attributes["chrono_index"] != null)
            {
                // Example: an unreadable chrono_index leaves 0, so a switch whose index is 0 would
                // be picked below.
                int.TryParse(XmlCfg.Attributes["chrono_index"].Value, out _chrono_switch_index);
            }
            _has_long_press = false;
            if (XmlCfg.Attributes["hasLongPress"] != null)
            {
                // Long press is stored as "1" or "0". Any other text reads as false.
                _has_long_press = (XmlCfg.Attributes["hasLongPress"].Value == "1");
            }
            List<object> list13 = searchObjByType(typeof(SysChronoSwitch), true);
            if (list13 != null)
            {
                // The first switch whose index matches is kept. When none matches, _chrono_switch
                // stays as it was, which is null on a new lamp.
                foreach (SysChronoSwitch item14 in list13)
                {
                    if (item14.index == _chrono_switch_index)
                    {
                        _chrono_switch = item14;
                        break;
                    }
                }
            }
            // Called last, after every field above has been loaded.
            CleanSavedProperties();
        }

        /// <summary>
        /// Lets the base class offer a label taken from ETS for this lamp. SetLabelFromETS below
        /// decides which group supplies it.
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
        /// The label always comes from the on/off command group, on every bus and access type. For
        /// the sendSpecificValue types that group may already be null, because the acc_type setter
        /// clears it.
        /// </summary>
        public override void SetLabelFromETS()
        {
            SetLabelFromETS(_on_off_group);
        }

        /// <summary>
        /// The base refresh runs first and this lamp's rules afterwards, so the lamp's show and
        /// hide choices are the ones left in the grid.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// The web export gets the same resource list that getUsedResources returns.
        /// </summary>
        public override ArrayList getImagesForWeb()
        {
            return getUsedResources();
        }

        /// <summary>
        /// Reports whether a KNX group is used by this lamp, following the same access-type rules
        /// that generateCommunicationObj uses to build objects. Always false for buses other than
        /// KNX.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Example: on a KNX dimm lamp with group G as on/off and H as value feedback, both G
            // and H return true. On a sendSpecificValueP lamp G returns false, because the on/off
            // group is skipped, and H also returns false, because value feedback counts only for
            // dimm.
            if (_bus_type == UILampadaBusType.KNX)
            {
                // Feedback is checked first and for every access type, which matches generation,
                // where feedback is built whatever the access type.
                if (on_off_fb_group != null && on_off_fb_group.hasKNXGroup(knxGroup))
                {
                    return true;
                }
                // The fixed-value types never use the on/off group. Value groups count for
                // fixed-value types and dimm, and value feedback counts for dimm only.
                if (_acctype != UILampadaAccType.sendSpecificValueP && _acctype != UILampadaAccType.sendSpecificValueP_R && _acctype != UILampadaAccType.sendSpecificValueR && on_off_group != null && on_off_group.hasKNXGroup(knxGroup))
                {
                    return true;
                }
                if (_acctype == UILampadaAccType.sendSpecificValueP || _acctype == UILampadaAccType.sendSpecificValueP_R || _acctype == UILampadaAccType.sendSpecificValueR || _acctype == UILampadaAccType.dimm)
                {
                    if (value_set_group != null && value_set_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                }
                if (_acctype == UILampadaAccType.dimm && value_fb_group != null && value_fb_group.hasKNXGroup(knxGroup))
                {
                    return true;
                }
            }
            // Non-KNX buses, and KNX lamps where no used group matches, both end here.
            return false;
        }

        /// <summary>
        /// Writes the communication object indexes for the bus selected in _bus_type into the
        /// exported XML element. It also mirrors them onto the voice and group control elements
        /// when those are attached. Returns false when a KNX group cannot be turned into a
        /// communication object, or when the chrono switch rules below are broken. Other buses just
        /// leave attributes out when their device is missing.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Every attribute goes onto this one element. comm_objects also grows in this method
            // when a chrono switch's shared timeout object is created.
            XmlElement xmlElement = (XmlElement)(object)oggetto;
            CommunicationObject communicationObject;
            // communicationObject2 is the primary command object offered to the chrono switch. For
            // KNX the value group overwrites the on/off group when both are built, so a dimmed KNX
            // lamp is scheduled through its value object. It stays null when the bus links
            // nothing, and the schedule link below is then skipped.
            CommunicationObject communicationObject2 = null;
            // Only the case for _bus_type runs. ETHERNET_GW, Belridor, ZWave, MQTT, TEST and the
            // Dorvador functions other than SCENA_ON_OFF never set communicationObject2, so lamps
            // on them are never added to a chrono switch's list.
            switch (_bus_type)
            {
                case UILampadaBusType.ETHERNET_GW:
                    {
                        // Without a gateway nothing is written for Ethernet, including the value
                        // pair of dimm lamps.
                        if (_gatewayeth != null)
                        {
                            // Each reference is fetched again by its saved key, so a generation
                            // run uses the gateway's current objects. An index of -1 skips the
                            // fetch and keeps what init or the setter left.
                            if (_ethInput_index != -1)
                            {
                                _gatewayeth.VirtualInputs.TryGetValue(_ethInput_index, out _ethInput);
                            }
                            if (_ethOutput_index != -1)
                            {
                                _gatewayeth.VirtualOutputs.TryGetValue(_ethOutput_index, out _ethOutput);
                            }
                            // The input carries feedback and the output carries the command. Each
                            // is written only when it has a comm object.
                            if (_ethInput != null && _ethInput._ui_comm_obj != null)
                            {
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _ethInput._ui_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_fb_obj = _ethInput._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_fb_obj = _ethInput._ui_comm_obj;
                                }
                            }
                            if (_ethOutput != null && _ethOutput._ui_comm_obj != null)
                            {
                                xmlElement.SetAttribute("on_off_comm_obj", _ethOutput._ui_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = _ethOutput._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = _ethOutput._ui_comm_obj;
                                }
                            }
                            // The value pair is handled only for dimm. Other access types write no
                            // value attributes on this bus.
                            if (_acctype == UILampadaAccType.dimm)
                            {
                                // These stay null when a value object is missing, and that null is
                                // then handed to the voice and group elements.
                                CommunicationObject communicationObject3 = null;
                                CommunicationObject communicationObject4 = null;
                                if (_ethValOutput_index != -1)
                                {
                                    _gatewayeth.VirtualOutputs.TryGetValue(_ethValOutput_index, out _ethValOutput);
                                }
                                if (_ethValInput_index != -1)
                                {
                                    _gatewayeth.VirtualInputs.TryGetValue(_ethValInput_index, out _ethValInput);
                                }
                                if (_ethValInput != null)
                                {
                                    xmlElement.SetAttribute("value_fb_comm_obj", _ethValInput._ui_comm_obj._index.ToString());
                                    communicationObject4 = _ethValInput._ui_comm_obj;
                                }
                                if (_ethValOutput != null)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _ethValOutput._ui_comm_obj._index.ToString());
                                    communicationObject3 = _ethValOutput._ui_comm_obj;
                                }
                                // In this file, 6 is the acc_type number that all dimming paths
                                // pass to voice and group control elements.
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.acc_type = 6;
                                    _voiceControlElement.value_fb_obj = communicationObject4;
                                    _voiceControlElement.value_obj = communicationObject3;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.acc_type = 6;
                                    _groupedControlElement.value_fb_obj = communicationObject4;
                                    _groupedControlElement.value_obj = communicationObject3;
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.KNX:
                    {
                        // The on/off group is skipped for the three sendSpecificValue access
                        // types, which command through the value group only. This matches the rule
                        // in HasKNXGroup and in the acc_type setter.
                        if (_on_off_group != null && _acctype != UILampadaAccType.sendSpecificValueP && _acctype != UILampadaAccType.sendSpecificValueP_R && _acctype != UILampadaAccType.sendSpecificValueR && _on_off_group.groups.Count > 0)
                        {
                            // An internal-use group becomes a plain group write. Otherwise it is
                            // registered as a switch object.
                            if (_on_off_group.internal_use)
                            {
                                communicationObject = GenericComponent.KnxGroupIntoCommObjExt(this, _on_off_group.groups[0].RawAddress, _on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OF_sendGroupValueWrite, comm_objects, ets_coll, null, false);
                            }
                            else
                            {
                                communicationObject = GenericComponent.KnxGroupIntoCommObjExt(this, _on_off_group.groups[0].RawAddress, _on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OF_switch, comm_objects, ets_coll, null, false);
                            }
                            // A failed conversion returns false at once. Attributes already set on
                            // the element stay in place, and later groups are not processed.
                            if (communicationObject != null)
                            {
                                xmlElement.SetAttribute("on_off_comm_obj", communicationObject._index.ToString());
                                communicationObject2 = communicationObject;
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = communicationObject;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = communicationObject;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        // Feedback is built for every access type, including the fixed-value ones.
                        if (_on_off_fb_group != null && _on_off_fb_group.groups.Count > 0)
                        {
                            // The last argument is true when more than one feedback group exists.
                            // This lets the groups after the first one attach to the same object
                            // in the loop below.
                            communicationObject = GenericComponent.KnxGroupIntoCommObjExt(this, _on_off_fb_group.groups[0].RawAddress, _on_off_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OF_readSwitch, comm_objects, ets_coll, null, _on_off_fb_group.groups.Count > 1);
                            if (communicationObject != null)
                            {
                                xmlElement.SetAttribute("on_off_fb_comm_obj", communicationObject._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_fb_obj = communicationObject;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_fb_obj = communicationObject;
                                }
                            }
                            else
                            {
                                return false;
                            }
                            // Extra feedback groups must fold into the object created for the
                            // first group, which is passed as the parent with the last flag set.
                            // Any other returned object means the groups could not be merged, and
                            // generation fails.
                            for (int i = 1; i < _on_off_fb_group.groups.Count; i++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(this, _on_off_fb_group.groups[i].RawAddress, _on_off_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OF_readSwitch, comm_objects, ets_coll, communicationObject, true) != communicationObject)
                                {
                                    return false;
                                }
                            }
                        }
                        // This uses the same four access types as HasKNXGroup. A value group held
                        // by an on/off lamp is not built.
                        if (_value_set_group != null && (_acctype == UILampadaAccType.sendSpecificValueP || _acctype == UILampadaAccType.sendSpecificValueP_R || _acctype == UILampadaAccType.sendSpecificValueR || _acctype == UILampadaAccType.dimm) && _value_set_group.groups.Count > 0)
                        {
                            // Internal-use value groups are written as 2-byte values. External
                            // ones are registered as general 1-byte objects.
                            if (_value_set_group.internal_use)
                            {
                                communicationObject = GenericComponent.KnxGroupIntoCommObjExt(this, _value_set_group.groups[0].RawAddress, _value_set_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OF_sendGroupValueWrite2byte, comm_objects, ets_coll, null, false);
                            }
                            else
                            {
                                communicationObject = GenericComponent.KnxGroupIntoCommObjExt(this, _value_set_group.groups[0].RawAddress, _value_set_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OF_general1byte, comm_objects, ets_coll, null, false);
                            }
                            if (communicationObject != null)
                            {
                                xmlElement.SetAttribute("value_comm_obj", communicationObject._index.ToString());
                                communicationObject2 = communicationObject;
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.value_obj = communicationObject;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.value_obj = communicationObject;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        // Value feedback is built only for dimm. The fixed-value access types send
                        // a value but read back only on/off.
                        if (_value_fb_group != null && _acctype == UILampadaAccType.dimm && _value_fb_group.groups.Count > 0)
                        {
                            // Value feedback is read as a general 1-byte object, whether the
                            // command side above was built as 1-byte or as 2-byte.
                            communicationObject = GenericComponent.KnxGroupIntoCommObjExt(this, _value_fb_group.groups[0].RawAddress, _value_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OF_readGeneral1byte, comm_objects, ets_coll, null, false);
                            if (communicationObject != null)
                            {
                                xmlElement.SetAttribute("value_fb_comm_obj", communicationObject._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.value_fb_obj = communicationObject;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.value_fb_obj = communicationObject;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        break;
                    }
                case UILampadaBusType.Modbus:
                    {
                        // Modbus handles feedback first, then command, then value, then value
                        // feedback. Each is fetched again by its saved key, and only when a
                        // gateway is set.
                        if (_on_off_fb_index != -1 && _gateway != null)
                        {
                            _gateway.data.TryGetValue(_on_off_fb_index, out _on_off_fb_DP);
                            if (_on_off_fb_DP != null && _on_off_fb_DP._ui_comm_obj != null)
                            {
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _on_off_fb_DP._ui_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_fb_obj = _on_off_fb_DP._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_fb_obj = _on_off_fb_DP._ui_comm_obj;
                                }
                            }
                        }
                        if (_on_off_index != -1 && _gateway != null)
                        {
                            _gateway.data.TryGetValue(_on_off_index, out _on_off_DP);
                            // The Interel links below run whenever the point is found, even if it
                            // has no comm object of its own.
                            if (_on_off_DP != null)
                            {
                                if (_on_off_DP._ui_comm_obj != null)
                                {
                                    xmlElement.SetAttribute("on_off_comm_obj", _on_off_DP._ui_comm_obj._index.ToString());
                                    communicationObject2 = _on_off_DP._ui_comm_obj;
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.switch_obj = _on_off_DP._ui_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.switch_obj = _on_off_DP._ui_comm_obj;
                                    }
                                }
                                // For Interel lamps each data point records the comm object
                                // indexes of its sibling points, so the gateway can relate set,
                                // feedback and value for one light. Each sibling link is written
                                // only when that data point was resolved.
                                if (_is_interel)
                                {
                                    // These links read _value_fb_DP and _value_set_DP before the
                                    // blocks further down fetch them again, so they use the points
                                    // held since init or the last setter.
                                    on_off_DP.is_interel = true;
                                    if (_on_off_fb_DP != null)
                                    {
                                        on_off_fb_DP.is_interel = true;
                                        on_off_DP.Interel_on_off_fb = _on_off_fb_DP._ui_comm_obj._index;
                                    }
                                    if (_value_fb_DP != null)
                                    {
                                        _on_off_DP.Interel_value_fb = _value_fb_DP._ui_comm_obj._index;
                                    }
                                    if (_value_set_DP != null)
                                    {
                                        on_off_DP.Interel_value = _value_set_DP._ui_comm_obj._index;
                                    }
                                }
                            }
                        }
                        if (_value_set_index != -1 && _gateway != null)
                        {
                            _gateway.data.TryGetValue(_value_set_index, out _value_set_DP);
                            if (_value_set_DP != null)
                            {
                                if (_value_set_DP._ui_comm_obj != null)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _value_set_DP._ui_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.acc_type = 6;
                                        _voiceControlElement.value_obj = _value_set_DP._ui_comm_obj;
                                        // The null-conditional leaves value_fb_obj null when no
                                        // value feedback point is held at this stage.
                                        _voiceControlElement.value_fb_obj = _value_fb_DP?._ui_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.acc_type = 6;
                                        _groupedControlElement.value_obj = _value_set_DP._ui_comm_obj;
                                        _groupedControlElement.value_fb_obj = _value_fb_DP?._ui_comm_obj;
                                    }
                                }
                                // The value point records the on/off, feedback and value feedback
                                // indexes, mirroring the links written on the on/off point above.
                                if (_is_interel)
                                {
                                    value_set_DP.is_interel = true;
                                    if (_on_off_DP != null)
                                    {
                                        _value_set_DP.Interel_on_off = _on_off_DP._ui_comm_obj._index;
                                    }
                                    if (_on_off_fb_DP != null)
                                    {
                                        _value_set_DP.Interel_on_off_fb = _on_off_fb_DP._ui_comm_obj._index;
                                    }
                                    if (_value_fb_DP != null)
                                    {
                                        _value_set_DP.Interel_value_fb = _value_fb_DP._ui_comm_obj._index;
                                    }
                                }
                            }
                        }
                        if (_value_fb_index != -1 && _gateway != null)
                        {
                            _gateway.data.TryGetValue(_value_fb_index, out _value_fb_DP);
                            if (_value_fb_DP != null && _value_fb_DP._ui_comm_obj != null)
                            {
                                // Value feedback data points are always forced to a 1-byte read,
                                // whatever function they were configured with on the gateway.
                                _value_fb_DP._function = CommunicationObject.ObjFunctionType.OF_readGeneral1byte;
                                xmlElement.SetAttribute("value_fb_comm_obj", _value_fb_DP._ui_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.acc_type = 6;
                                    _voiceControlElement.value_fb_obj = _value_fb_DP._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.acc_type = 6;
                                    _groupedControlElement.value_fb_obj = _value_fb_DP._ui_comm_obj;
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.Belridor:
                    {
                        // Nothing is written when no Belridor gateway is resolved. The outputs are
                        // not looked up again here; the ones from init or the setters are used.
                        if (_gatewayBelridor != null)
                        {
                            if (_gatewayBelridor.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                            {
                                // LEAP and QS outputs expose one comm object for everything. The
                                // same index is written for command and feedback, and for the
                                // value pair too when the output is dimmed.
                                if (_belridor_output != null && _belridor_output._ui_comm_obj != null)
                                {
                                    // used_in_ui is set only when a comm object exists, so an
                                    // output without one is not marked as used. The other device
                                    // cases below follow the same rule.
                                    _belridor_output.used_in_ui = true;
                                    xmlElement.SetAttribute("on_off_comm_obj", _belridor_output._ui_comm_obj._index.ToString());
                                    xmlElement.SetAttribute("on_off_fb_comm_obj", _belridor_output._ui_comm_obj._index.ToString());
                                    if (_belridor_output.type == BelridorClasses.BelridorOutputType.Dimmer)
                                    {
                                        xmlElement.SetAttribute("value_comm_obj", _belridor_output._ui_comm_obj._index.ToString());
                                        xmlElement.SetAttribute("value_fb_comm_obj", _belridor_output._ui_comm_obj._index.ToString());
                                    }
                                }
                            }
                            else if (_belridor_output_QS != null && _belridor_output_QS._ui_comm_obj != null)
                            {
                                _belridor_output_QS.used_in_ui = true;
                                xmlElement.SetAttribute("on_off_comm_obj", _belridor_output_QS._ui_comm_obj._index.ToString());
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _belridor_output_QS._ui_comm_obj._index.ToString());
                                if (_belridor_output_QS.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Dimmer)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _belridor_output_QS._ui_comm_obj._index.ToString());
                                    xmlElement.SetAttribute("value_fb_comm_obj", _belridor_output_QS._ui_comm_obj._index.ToString());
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.Hue:
                    {
                        // Hue needs both the element index and the gateway, and the element is
                        // fetched again by key.
                        if (_hue_element_index != -1 && _gatewayHue != null)
                        {
                            _gatewayHue.data.TryGetValue(_hue_element_index, out _hue_element);
                            if (_hue_element != null && _hue_element._main_comm_object != null)
                            {
                                _hue_element.used_in_ui = true;
                                xmlElement.SetAttribute("on_off_comm_obj", _hue_element._main_comm_object._index.ToString());
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _hue_element._main_comm_object._index.ToString());
                                communicationObject2 = _hue_element._main_comm_object;
                                // Only Hue elements simulated as T02 or T03 get value attributes.
                                // Their acc_type on this lamp does not matter here.
                                if (_hue_element.simulateType == SysGatewayHueElementSimulate.T03 || _hue_element.simulateType == SysGatewayHueElementSimulate.T02)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _hue_element._main_comm_object._index.ToString());
                                    xmlElement.SetAttribute("value_fb_comm_obj", _hue_element._main_comm_object._index.ToString());
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.MyHome:
                    {
                        if (_myHome_light_index != -1 && _gatewayMyHome != null)
                        {
                            _gatewayMyHome.lights.TryGetValue(_myHome_light_index, out _myHome_light);
                            if (_myHome_light != null && _myHome_light._ui_comm_obj != null)
                            {
                                _myHome_light.used_in_ui = true;
                                xmlElement.SetAttribute("on_off_comm_obj", _myHome_light._ui_comm_obj._index.ToString());
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _myHome_light._ui_comm_obj._index.ToString());
                                communicationObject2 = _myHome_light._ui_comm_obj;
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = _myHome_light._ui_comm_obj;
                                    _voiceControlElement.switch_fb_obj = _myHome_light._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = _myHome_light._ui_comm_obj;
                                    _groupedControlElement.switch_fb_obj = _myHome_light._ui_comm_obj;
                                }
                                // For dimm, MyHome reuses the light's single comm object as value
                                // and value feedback. DuoTecno, Philio, BACnet and ZenbetoSH do
                                // the same below.
                                if (_acctype == UILampadaAccType.dimm)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _myHome_light._ui_comm_obj._index.ToString());
                                    xmlElement.SetAttribute("value_fb_comm_obj", _myHome_light._ui_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.acc_type = 6;
                                        _voiceControlElement.value_obj = _myHome_light._ui_comm_obj;
                                        _voiceControlElement.value_fb_obj = _myHome_light._ui_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.acc_type = 6;
                                        _groupedControlElement.value_obj = _myHome_light._ui_comm_obj;
                                        _groupedControlElement.value_fb_obj = _myHome_light._ui_comm_obj;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.DuoTecno:
                    {
                        if (_duoTecno_light_index != -1 && _gatewayDuoTecno != null)
                        {
                            _gatewayDuoTecno.lights.TryGetValue(_duoTecno_light_index, out _duoTecno_light);
                            if (_duoTecno_light != null && _duoTecno_light._ui_comm_obj != null)
                            {
                                _duoTecno_light.used_in_ui = true;
                                xmlElement.SetAttribute("on_off_comm_obj", _duoTecno_light._ui_comm_obj._index.ToString());
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _duoTecno_light._ui_comm_obj._index.ToString());
                                communicationObject2 = _duoTecno_light._ui_comm_obj;
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = _duoTecno_light._ui_comm_obj;
                                    _voiceControlElement.switch_fb_obj = _duoTecno_light._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = _duoTecno_light._ui_comm_obj;
                                    _groupedControlElement.switch_fb_obj = _duoTecno_light._ui_comm_obj;
                                }
                                if (_acctype == UILampadaAccType.dimm)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _duoTecno_light._ui_comm_obj._index.ToString());
                                    xmlElement.SetAttribute("value_fb_comm_obj", _duoTecno_light._ui_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.acc_type = 6;
                                        _voiceControlElement.value_obj = _duoTecno_light._ui_comm_obj;
                                        _voiceControlElement.value_fb_obj = _duoTecno_light._ui_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.acc_type = 6;
                                        _groupedControlElement.value_obj = _duoTecno_light._ui_comm_obj;
                                        _groupedControlElement.value_fb_obj = _duoTecno_light._ui_comm_obj;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.ZWave:
                    {
                        // All three references must be set. The cached instance is used only for
                        // its two ids.
                        if (_zwave_instance != null && _zwave_node != null && _zwaveCtrl != null)
                        {
                            // The node and instance are looked up again from the controller by id.
                            // Generation then uses the objects currently held by the controller,
                            // not the ones cached at init.
                            _zwaveCtrl.nodes.TryGetValue(_zwave_node.NodeID, out _zwave_node);
                            if (_zwave_node != null)
                            {
                                // The instance is asked for again from the refreshed node with the
                                // cached command and endpoint ids. A null result links nothing.
                                _zwave_instance = _zwave_node.getCommandInstance(_zwave_instance._CommandInstanceId, _zwave_instance._EndPointId);
                                if (_zwave_instance != null && _zwave_instance._main_comm_object != null)
                                {
                                    _zwave_instance.used_in_ui = true;
                                    xmlElement.SetAttribute("on_off_comm_obj", _zwave_instance._main_comm_object._index.ToString());
                                    xmlElement.SetAttribute("on_off_fb_comm_obj", _zwave_instance._main_comm_object._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.switch_obj = _zwave_instance._main_comm_object;
                                        _voiceControlElement.switch_fb_obj = _zwave_instance._main_comm_object;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.switch_obj = _zwave_instance._main_comm_object;
                                        _groupedControlElement.switch_fb_obj = _zwave_instance._main_comm_object;
                                    }
                                    // Command class 38 (0x26) is the Z-Wave multilevel switch.
                                    // Only such instances carry a separate value object, which is
                                    // why the cast below is tied to this id.
                                    if (_zwave_instance._CommandInstanceId == 38)
                                    {
                                        SysZWaveCommandInstanceSwitchMultilevel sysZWaveCommandInstanceSwitchMultilevel = (SysZWaveCommandInstanceSwitchMultilevel)(object)_zwave_instance;
                                        xmlElement.SetAttribute("value_comm_obj", sysZWaveCommandInstanceSwitchMultilevel._main_value_comm_obj._index.ToString());
                                        xmlElement.SetAttribute("value_fb_comm_obj", sysZWaveCommandInstanceSwitchMultilevel._main_value_comm_obj._index.ToString());
                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.acc_type = 6;
                                            _voiceControlElement.value_obj = sysZWaveCommandInstanceSwitchMultilevel._main_value_comm_obj;
                                            _voiceControlElement.value_fb_obj = sysZWaveCommandInstanceSwitchMultilevel._main_value_comm_obj;
                                        }
                                        if (_groupedControlElement != null)
                                        {
                                            _groupedControlElement.acc_type = 6;
                                            _groupedControlElement.value_obj = sysZWaveCommandInstanceSwitchMultilevel._main_value_comm_obj;
                                            _groupedControlElement.value_fb_obj = sysZWaveCommandInstanceSwitchMultilevel._main_value_comm_obj;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.Dorvador:
                    {
                        if (_gatewayDorvador != null)
                        {
                            // Only the function chosen in dorvador_lamp_funct is used, and the
                            // other Dorvador references are ignored.
                            switch (_dorvador_lamp_funct)
                            {
                                case SysDorvadorDevice.SysDorvadorLampFunct.SCENA_ON_OFF:
                                case SysDorvadorDevice.SysDorvadorLampFunct.SCENA_DA_DIMMER_O_SELETTORE:
                                    if (_dorvador_scene_index != -1)
                                    {
                                        _gatewayDorvador._scenes.TryGetValue(_dorvador_scene_index, out _dorvador_scene);
                                        if (_dorvador_scene != null)
                                        {
                                            CommunicationObject communicationObject5 = null;
                                            // SCENA_ON_OFF uses the scene's on/off object.
                                            // SCENA_DA_DIMMER_O_SELETTORE uses its dimmer/selector
                                            // object. Only the on/off scene becomes the primary
                                            // object and is passed to voice and group control.
                                            communicationObject5 = ((_dorvador_lamp_funct != SysDorvadorDevice.SysDorvadorLampFunct.SCENA_ON_OFF) ? _dorvador_scene._ui_dimm_select_comm_obj : _dorvador_scene._ui_comm_obj);
                                            if (communicationObject5 != null)
                                            {
                                                _dorvador_scene.used_in_ui = true;
                                                xmlElement.SetAttribute("on_off_comm_obj", communicationObject5._index.ToString());
                                                xmlElement.SetAttribute("on_off_fb_comm_obj", communicationObject5._index.ToString());
                                                // Value attributes for a scene depend on a KNX value
                                                // group being set, even though the bus is Dorvador.
                                                if (_value_set_group != null && (_acctype == UILampadaAccType.sendSpecificValueP || _acctype == UILampadaAccType.sendSpecificValueP_R || _acctype == UILampadaAccType.sendSpecificValueR || _acctype == UILampadaAccType.dimm))
                                                {
                                                    xmlElement.SetAttribute("value_comm_obj", communicationObject5._index.ToString());
                                                    xmlElement.SetAttribute("value_fb_comm_obj", communicationObject5._index.ToString());
                                                }
                                                // Same value as _dorvador_lamp_funct, read through
                                                // the property getter.
                                                if (dorvador_lamp_funct == SysDorvadorDevice.SysDorvadorLampFunct.SCENA_ON_OFF)
                                                {
                                                    communicationObject2 = communicationObject5;
                                                    if (_voiceControlElement != null)
                                                    {
                                                        _voiceControlElement.switch_obj = communicationObject5;
                                                        _voiceControlElement.switch_fb_obj = communicationObject5;
                                                    }
                                                    if (_groupedControlElement != null)
                                                    {
                                                        _groupedControlElement.switch_obj = communicationObject5;
                                                        _groupedControlElement.switch_fb_obj = communicationObject5;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case SysDorvadorDevice.SysDorvadorLampFunct.MACRO_COLORI:
                                    {
                                        if (_dorvador_macro_colors_index != -1)
                                        {
                                            _gatewayDorvador._macros_colors.TryGetValue(_dorvador_macro_colors_index, out _dorvador_macro_colors);
                                            if (_dorvador_macro_colors != null)
                                            {
                                                CommunicationObject communicationObject6 = _dorvador_macro_colors._ui_comm_obj;
                                                if (communicationObject6 != null)
                                                {
                                                    // The function type is written onto the macro's own
                                                    // comm object, so the change is seen by anything
                                                    // else that holds that object.
                                                    communicationObject6._funct_type = CommunicationObject.ObjFunctionType.OF_keyFunction;
                                                    _dorvador_macro_colors.used_in_ui = true;
                                                    xmlElement.SetAttribute("on_off_comm_obj", communicationObject6._index.ToString());
                                                    xmlElement.SetAttribute("on_off_fb_comm_obj", communicationObject6._index.ToString());
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case SysDorvadorDevice.SysDorvadorLampFunct.MACRO_ALTRE:
                                    {
                                        if (_dorvador_macro_others_index != -1)
                                        {
                                            _gatewayDorvador._macros_others.TryGetValue(_dorvador_macro_others_index, out _dorvador_macro_others);
                                            if (_dorvador_macro_others != null)
                                            {
                                                CommunicationObject communicationObject7 = _dorvador_macro_others._ui_comm_obj;
                                                if (communicationObject7 != null)
                                                {
                                                    // Same steps as for macro colors, with OF_scenario.
                                                    communicationObject7._funct_type = CommunicationObject.ObjFunctionType.OF_scenario;
                                                    _dorvador_macro_others.used_in_ui = true;
                                                    xmlElement.SetAttribute("on_off_comm_obj", communicationObject7._index.ToString());
                                                    xmlElement.SetAttribute("on_off_fb_comm_obj", communicationObject7._index.ToString());
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case SysDorvadorDevice.SysDorvadorLampFunct.HVAC:
                                    {
                                        if (_dorvador_hvac_index != -1)
                                        {
                                            _gatewayDorvador._hvacs.TryGetValue(_dorvador_hvac_index, out _dorvador_hvac);
                                            if (_dorvador_hvac != null)
                                            {
                                                CommunicationObject communicationObject8 = _dorvador_hvac._ui_comm_obj;
                                                if (communicationObject8 != null)
                                                {
                                                    // Same steps again for HVAC, with OF_signalPlant.
                                                    communicationObject8._funct_type = CommunicationObject.ObjFunctionType.OF_signalPlant;
                                                    _dorvador_hvac.used_in_ui = true;
                                                    xmlElement.SetAttribute("on_off_comm_obj", communicationObject8._index.ToString());
                                                    xmlElement.SetAttribute("on_off_fb_comm_obj", communicationObject8._index.ToString());
                                                }
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.Philio:
                    {
                        if (_philio_light_index != -1 && _gatewayPhilio != null)
                        {
                            _gatewayPhilio.lights.TryGetValue(_philio_light_index, out _philio_light);
                            if (_philio_light != null && _philio_light._ui_comm_obj != null)
                            {
                                _philio_light.used_in_ui = true;
                                xmlElement.SetAttribute("on_off_comm_obj", _philio_light._ui_comm_obj._index.ToString());
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _philio_light._ui_comm_obj._index.ToString());
                                communicationObject2 = _philio_light._ui_comm_obj;
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = _philio_light._ui_comm_obj;
                                    _voiceControlElement.switch_fb_obj = _philio_light._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = _philio_light._ui_comm_obj;
                                    _groupedControlElement.switch_fb_obj = _philio_light._ui_comm_obj;
                                }
                                if (_acctype == UILampadaAccType.dimm)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _philio_light._ui_comm_obj._index.ToString());
                                    xmlElement.SetAttribute("value_fb_comm_obj", _philio_light._ui_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.acc_type = 6;
                                        _voiceControlElement.value_obj = _philio_light._ui_comm_obj;
                                        _voiceControlElement.value_fb_obj = _philio_light._ui_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.acc_type = 6;
                                        _groupedControlElement.value_obj = _philio_light._ui_comm_obj;
                                        _groupedControlElement.value_fb_obj = _philio_light._ui_comm_obj;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.MQTT:
                    {
                        // Nothing is linked unless both the on/off input and the output indexes
                        // are set. The value input and output are not looked up again here; they
                        // come from init.
                        if (_mqttInput_index != -1 && _mqttOutput_index != -1 && _gatewayMQTT != null)
                        {
                            _gatewayMQTT.VirtualInputs.TryGetValue(_mqttInput_index, out _mqttInput);
                            _gatewayMQTT.VirtualOutputs.TryGetValue(_mqttOutput_index, out _mqttOutput);
                            if (_mqttInput != null && _mqttInput._ui_comm_obj != null)
                            {
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _mqttInput._ui_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_fb_obj = _mqttInput._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_fb_obj = _mqttInput._ui_comm_obj;
                                }
                            }
                            // For dimm, feedback and value feedback come from two different
                            // inputs, unlike the buses that reuse one comm object for both.
                            if (_acctype == UILampadaAccType.dimm && _mqttValInput != null && _mqttValInput._ui_comm_obj != null)
                            {
                                xmlElement.SetAttribute("value_fb_comm_obj", _mqttValInput._ui_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.acc_type = 6;
                                    _voiceControlElement.value_fb_obj = _mqttValInput._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.acc_type = 6;
                                    _groupedControlElement.value_fb_obj = _mqttValInput._ui_comm_obj;
                                }
                            }
                            if (_mqttOutput != null && _mqttOutput._ui_comm_obj != null)
                            {
                                xmlElement.SetAttribute("on_off_comm_obj", _mqttOutput._ui_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = _mqttOutput._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = _mqttOutput._ui_comm_obj;
                                }
                            }
                            if (_acctype == UILampadaAccType.dimm && _mqttValOutput != null && _mqttValOutput._ui_comm_obj != null)
                            {
                                xmlElement.SetAttribute("value_comm_obj", _mqttValOutput._ui_comm_obj._index.ToString());
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.acc_type = 6;
                                    _voiceControlElement.value_obj = _mqttValOutput._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.acc_type = 6;
                                    _groupedControlElement.value_obj = _mqttValOutput._ui_comm_obj;
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.Bacnet:
                    {
                        if (_bacnet_light_index != -1 && _bacnetGW != null)
                        {
                            _bacnetGW.lamp_values.TryGetValue(_bacnet_light_index, out _bacnet_light);
                            if (_bacnet_light != null && _bacnet_light._ui_comm_obj != null)
                            {
                                _bacnet_light.used_in_ui = true;
                                xmlElement.SetAttribute("on_off_comm_obj", _bacnet_light._ui_comm_obj._index.ToString());
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _bacnet_light._ui_comm_obj._index.ToString());
                                communicationObject2 = _bacnet_light._ui_comm_obj;
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = _bacnet_light._ui_comm_obj;
                                    _voiceControlElement.switch_fb_obj = _bacnet_light._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = _bacnet_light._ui_comm_obj;
                                    _groupedControlElement.switch_fb_obj = _bacnet_light._ui_comm_obj;
                                }
                                if (_acctype == UILampadaAccType.dimm)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _bacnet_light._ui_comm_obj._index.ToString());
                                    xmlElement.SetAttribute("value_fb_comm_obj", _bacnet_light._ui_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.acc_type = 6;
                                        _voiceControlElement.value_obj = _bacnet_light._ui_comm_obj;
                                        _voiceControlElement.value_fb_obj = _bacnet_light._ui_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.acc_type = 6;
                                        _groupedControlElement.value_obj = _bacnet_light._ui_comm_obj;
                                        _groupedControlElement.value_fb_obj = _bacnet_light._ui_comm_obj;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.ZenbetoSH:
                    {
                        // Both indexes are required. A hub held in memory while its index is -1
                        // links nothing.
                        if (_GWSmartHome_light_index != -1 && _GWSmartHomeHub_index != -1)
                        {
                            // The hub is found again by index across every SysGWSmartHome, so a
                            // hub replaced since init is picked up. If no hub matches, the one
                            // found at init stays in use.
                            foreach (object item16 in searchObjByType(typeof(SysGWSmartHome), true))
                            {
                                foreach (SysGWSmartHomeHub value2 in ((SysGWSmartHome)item16).hubs.Values)
                                {
                                    if (value2.index == _GWSmartHomeHub_index)
                                    {
                                        _GWSmartHomeHub = value2;
                                        break;
                                    }
                                }
                            }
                            // With no hub, TryGetValue is not called, and _GWSmartHome_light keeps
                            // the light from init or the setter.
                            _GWSmartHomeHub?.light?.TryGetValue(_GWSmartHome_light_index, out _GWSmartHome_light);
                            if (_GWSmartHome_light != null && _GWSmartHome_light._ui_comm_obj != null)
                            {
                                _GWSmartHome_light.used_in_ui = true;
                                xmlElement.SetAttribute("on_off_comm_obj", _GWSmartHome_light._ui_comm_obj._index.ToString());
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _GWSmartHome_light._ui_comm_obj._index.ToString());
                                communicationObject2 = _GWSmartHome_light._ui_comm_obj;
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = _GWSmartHome_light._ui_comm_obj;
                                    _voiceControlElement.switch_fb_obj = _GWSmartHome_light._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = _GWSmartHome_light._ui_comm_obj;
                                    _groupedControlElement.switch_fb_obj = _GWSmartHome_light._ui_comm_obj;
                                }
                                if (_acctype == UILampadaAccType.dimm)
                                {
                                    xmlElement.SetAttribute("value_comm_obj", _GWSmartHome_light._ui_comm_obj._index.ToString());
                                    xmlElement.SetAttribute("value_fb_comm_obj", _GWSmartHome_light._ui_comm_obj._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.acc_type = 6;
                                        _voiceControlElement.value_obj = _GWSmartHome_light._ui_comm_obj;
                                        _voiceControlElement.value_fb_obj = _GWSmartHome_light._ui_comm_obj;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.acc_type = 6;
                                        _groupedControlElement.value_obj = _GWSmartHome_light._ui_comm_obj;
                                        _groupedControlElement.value_fb_obj = _GWSmartHome_light._ui_comm_obj;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.Zigbee:
                    {
                        // Zigbee writes command and feedback only. There is no value attribute for
                        // dimm lamps on this bus.
                        if (_zigbee_light_index != -1 && _zigbeeGateway_index != -1)
                        {
                            foreach (SysZigbeeGateway item17 in searchObjByType(typeof(SysZigbeeGateway), true))
                            {
                                if (item17.index == _zigbeeGateway_index)
                                {
                                    _zigbeeGateway = item17;
                                    break;
                                }
                            }
                            // As with the hub, a missing gateway skips the lookup, and the cached
                            // light stays in use.
                            _zigbeeGateway?.lights?.TryGetValue(_zigbee_light_index, out _zigbee_light);
                            if (_zigbee_light != null && _zigbee_light._ui_comm_obj != null)
                            {
                                _zigbee_light.used_in_ui = true;
                                xmlElement.SetAttribute("on_off_comm_obj", _zigbee_light._ui_comm_obj._index.ToString());
                                xmlElement.SetAttribute("on_off_fb_comm_obj", _zigbee_light._ui_comm_obj._index.ToString());
                                communicationObject2 = _zigbee_light._ui_comm_obj;
                                if (_voiceControlElement != null)
                                {
                                    _voiceControlElement.switch_obj = _zigbee_light._ui_comm_obj;
                                    _voiceControlElement.switch_fb_obj = _zigbee_light._ui_comm_obj;
                                }
                                if (_groupedControlElement != null)
                                {
                                    _groupedControlElement.switch_obj = _zigbee_light._ui_comm_obj;
                                    _groupedControlElement.switch_fb_obj = _zigbee_light._ui_comm_obj;
                                }
                            }
                        }
                        break;
                    }
                case UILampadaBusType.TEST:
                    {
                        if (_test != null)
                        {
                            // The test bus links feedback only; no command object is written.
                            xmlElement.SetAttribute("on_off_fb_comm_obj", _test._ui_commobj._index.ToString());
                        }
                        break;
                    }
                case UILampadaBusType.SUBPROJECT:
                    {
                        // In a subproject the site light's access type always wins and overwrites
                        // _acctype. Command objects are mapped from the main project to the
                        // subproject, and feedback objects from the subproject to the main
                        // project.
                        if (_site_index != -1)
                        {
                            // The site is searched for again by index, so a subproject replaced
                            // since init is picked up. With no match the earlier _site stays.
                            SysElrivexMultiSite elrivexMultisite = ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
                            if (elrivexMultisite != null)
                            {
                                foreach (ElrivexMultiSite site in elrivexMultisite.sites)
                                {
                                    if (site.index == _site_index)
                                    {
                                        _site = site;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(_site_light_guid) && _site != null)
                        {
                            _site.multisiteObjByGuid.TryGetValue(_site_light_guid, out var value3);
                            _site_light = (UILampadaMultiSite)value3;
                            if (_site_light != null)
                            {
                                // _acctype is assigned directly here, not through acc_type, so no
                                // node attribute is written, no group is cleared and the grid is
                                // not refreshed.
                                _acctype = (UILampadaAccType)_site_light.acc_type;
                                if (_acctype != UILampadaAccType.sendSpecificValueP && _acctype != UILampadaAccType.sendSpecificValueP_R && _acctype != UILampadaAccType.sendSpecificValueR)
                                {
                                    if (_site_light.commObj_onoff != -1)
                                    {
                                        // Example: a site light whose commObj_onoff is 5 has that
                                        // index mapped by getCommObjFromMainToSub. The mapped
                                        // object's _index, which need not be 5, is what goes into
                                        // on_off_comm_obj.
                                        communicationObject = _site.getCommObjFromMainToSub(_site_light.commObj_onoff, comm_objects);
                                        xmlElement.SetAttribute("on_off_comm_obj", communicationObject._index.ToString());
                                        communicationObject2 = communicationObject;
                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.switch_obj = communicationObject;
                                        }
                                        if (_groupedControlElement != null)
                                        {
                                            _groupedControlElement.switch_obj = communicationObject;
                                        }
                                    }
                                    if (_site_light.commObj_onoff_fb != -1)
                                    {
                                        communicationObject = _site.getCommObjFromSubToMain(_site_light.commObj_onoff_fb, comm_objects);
                                        xmlElement.SetAttribute("on_off_fb_comm_obj", communicationObject._index.ToString());
                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.switch_fb_obj = communicationObject;
                                        }
                                        if (_groupedControlElement != null)
                                        {
                                            _groupedControlElement.switch_fb_obj = communicationObject;
                                        }
                                    }
                                }
                                // The value command is mapped for dimm and the three fixed-value
                                // types. Value feedback is mapped for dimm only.
                                if (_acctype == UILampadaAccType.sendSpecificValueP || _acctype == UILampadaAccType.sendSpecificValueP_R || _acctype == UILampadaAccType.sendSpecificValueR || _acctype == UILampadaAccType.dimm)
                                {
                                    if (_site_light.commObj_value != -1)
                                    {
                                        communicationObject = _site.getCommObjFromMainToSub(_site_light.commObj_value, comm_objects);
                                        xmlElement.SetAttribute("value_comm_obj", communicationObject._index.ToString());
                                        // For the value-capable types the value command replaces
                                        // the on/off object as communicationObject2, as on KNX.
                                        communicationObject2 = communicationObject;
                                        if (_voiceControlElement != null)
                                        {
                                            _voiceControlElement.value_obj = communicationObject;
                                        }
                                        if (_groupedControlElement != null)
                                        {
                                            _groupedControlElement.value_obj = communicationObject;
                                        }
                                    }
                                }
                                if (_acctype == UILampadaAccType.dimm && _site_light.commObj_value_fb != -1)
                                {
                                    communicationObject = _site.getCommObjFromSubToMain(_site_light.commObj_value_fb, comm_objects);
                                    xmlElement.SetAttribute("value_fb_comm_obj", communicationObject._index.ToString());
                                    if (_voiceControlElement != null)
                                    {
                                        _voiceControlElement.value_fb_obj = communicationObject;
                                    }
                                    if (_groupedControlElement != null)
                                    {
                                        _groupedControlElement.value_fb_obj = communicationObject;
                                    }
                                }
                            }
                        }
                        break;
                    }
            }
            // The time schedule is linked only after the bus switch has chosen
            // communicationObject2, the lamp's primary command object. The chrono switch keys its
            // list of lamps by that object's index, so this block must stay after the switch.
            if (_has_time_schedule && _chrono_switch != null)
            {
                // chrono_main_comm_obj is written for any bus, even when communicationObject2 is
                // null.
                if (_chrono_switch._main_comm_object != null)
                {
                    xmlElement.SetAttribute("chrono_main_comm_obj", _chrono_switch._main_comm_object._index.ToString());
                }
                if (_chrono_type == UIChronoSwitchType.ChronoTimeout || _chrono_type == UIChronoSwitchType.Timeout)
                {
                    // Only KNX lamps get the timeout object and the status read-back. For other
                    // buses in timeout mode, the chrono switch keeps whatever _supportAutoOff
                    // value it already had.
                    if (_bus_type == UILampadaBusType.KNX)
                    {
                        _chrono_switch._supportAutoOff = true;
                        // The timeout object is created once per chrono switch and shared by every
                        // lamp that later reaches this point. Its index is its position in
                        // comm_objects, as returned by ArrayList.Add.
                        if (_chrono_switch._time_out_comm_obj == null)
                        {
                            _chrono_switch._time_out_comm_obj = new CommunicationObject();
                            _chrono_switch._time_out_comm_obj._type = CommunicationObject.ObjType.OT_read1byte;
                            _chrono_switch._time_out_comm_obj._index = comm_objects.Add(_chrono_switch._time_out_comm_obj);
                        }
                        // Every KNX lamp in timeout mode on this switch writes the same
                        // time_out_comm_obj index.
                        xmlElement.SetAttribute("time_out_comm_obj", _chrono_switch._time_out_comm_obj._index.ToString());
                        // The status object for the chrono switch is built from the first feedback
                        // group only, and only if no earlier lamp has already set one.
                        if (_chrono_switch._switch_fb_comm_obj == null && _on_off_fb_group != null && _on_off_fb_group.groups.Count > 0)
                        {
                            communicationObject = GenericComponent.KnxGroupIntoCommObjExt(this, _on_off_fb_group.groups[0].RawAddress, _on_off_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OF_switchStatus, comm_objects, ets_coll, null, _on_off_fb_group.groups.Count > 1);
                            if (communicationObject != null)
                            {
                                _chrono_switch._switch_fb_comm_obj = communicationObject;
                            }
                        }
                    }
                }
                // Auto OFF on a chrono switch serves one lamp only. The lamp is rejected if the
                // switch already holds more than one command object, or if the one it holds is not
                // this lamp's primary command object. Re-running generation for the same lamp
                // passes, because the stored key then equals communicationObject2._index.
                if (_chrono_switch._supportAutoOff && communicationObject2 != null && _chrono_switch._switch_comm_objects != null)
                {
                    // Example: lamp A registered command object 12. Lamp B, whose object is 15,
                    // finds one key, 12, which differs, so it is rejected. Running A again finds
                    // 12 and passes.
                    if (_chrono_switch._switch_comm_objects.Count > 1)
                    {
                        MessageBox.Show(commonDefs.main_form, "Error while processing lamp \"" + _name + "\" - The chronoswitch associated with this lamp support Auto OFF but in this modality only one lamp can be associated to the same Chrono Switch. Please use another Chrono Switch if you want to use Auto OFF with multiple lamps.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    if (_chrono_switch._switch_comm_objects.Count > 0)
                    {
                        IEnumerator enumerator = _chrono_switch._switch_comm_objects.Keys.GetEnumerator();
                        enumerator.MoveNext();
                        // Only the first key is read. The Count check above ensures there is at
                        // most one at this point.
                        if ((int)enumerator.Current != communicationObject2._index)
                        {
                            MessageBox.Show(commonDefs.main_form, "Error while processing lamp \"" + _name + "\" - The chronoswitch associated with this lamp support Auto OFF but in this modality only one lamp can be associated to the same Chrono Switch. Please use another Chrono Switch if you want to use Auto OFF with multiple lamps.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
                // All lamps on one chrono switch must share a value type. The first lamp fixes it:
                // DIMMER for a dimm lamp, ON_OFF for every other access type. A later lamp of the
                // other kind makes generation fail with a message, and the lamp is not added.
                if (communicationObject2 != null && _chrono_switch._switch_comm_objects != null)
                {
                    // Example: the first lamp is dimm, so _value_type becomes unsigned_byte. A
                    // later on_off_NA lamp then reaches the else branch with a non-dimm type and
                    // is rejected.
                    if (_chrono_switch._switch_comm_objects.Count > 0)
                    {
                        if (_chrono_switch._value_type == SysChronoSwitchValue.bit)
                        {
                            if (_acctype == UILampadaAccType.dimm)
                            {
                                MessageBox.Show(commonDefs.main_form, "Error while processing lamp \"" + _name + "\" - The chronoswitch associated with this lamp (dimmed) is already used for another lamp of different type (on/off)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        else if (_acctype != UILampadaAccType.dimm)
                        {
                            MessageBox.Show(commonDefs.main_form, "Error while processing lamp \"" + _name + "\" - The chronoswitch associated with this lamp (on/off) is already used for another lamp of different type (dimmer)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                    else if (_acctype != UILampadaAccType.dimm)
                    {
                        _chrono_switch._value_type = SysChronoSwitchValue.bit;
                    }
                    else
                    {
                        _chrono_switch._value_type = SysChronoSwitchValue.unsigned_byte;
                    }
                    // The Contains check keeps the add idempotent. A second generation pass for
                    // the same lamp, or two lamps sharing one command object, does not throw on a
                    // duplicate key.
                    if (!_chrono_switch._switch_comm_objects.Contains(communicationObject2._index))
                    {
                        // The list is keyed by the object's index, so two lamps that share one
                        // command object count once.
                        _chrono_switch._switch_comm_objects.Add(communicationObject2._index, communicationObject2);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// acc_type is shown before updatePropertyGridForState so that the SUBPROJECT rule there
        /// can hide it again. If the calls were swapped, acc_type would always stay visible.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            SetVisibility("acc_type", Value: true);
            updatePropertyGridForState();
            // has_time_schedule is always shown. chrono_switch and chrono_type follow its value,
            // so clearing it hides both.
            SetVisibility("has_time_schedule", Value: true);
            SetVisibility("chrono_switch", _has_time_schedule);
            SetVisibility("chrono_type", _has_time_schedule);
        }

        /// <summary>
        /// Shows or hides properties for the current bus and access type. First, every property
        /// tagged with a BusType attribute is made browsable only when the current bus is in its
        /// list. The access-type rules below then hide what does not apply.
        /// </summary>
        internal void updatePropertyGridForState()
        {
            // GetProperties returns the descriptors this lamp exposes, and the loop below changes
            // attributes held by those descriptors.
            PropertyDescriptorCollection properties = GetProperties();
            foreach (PropertyDescriptor item2 in properties)
            {
                System.Attribute attribute = item2.Attributes[typeof(BusTypeAttribute)];
                if (attribute != null)
                {
                    BrowsableAttribute obj = (BrowsableAttribute)(object)item2.Attributes[typeof(BrowsableAttribute)];
                    UILampadaBusType[] lampadaBusType = ((BusTypeAttribute)(object)attribute).LampadaBusType;
                    // BrowsableAttribute has no public setter. Its private field is set through
                    // reflection on the attribute instance held by the descriptor, which changes
                    // visibility in place.
                    obj.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(obj, lampadaBusType.Contains(bus_type));
                }
            }
            // In a subproject the access type comes from the site light, so it is hidden after
            // UpdatePropertyGridVisibleItems has shown it.
            if (_bus_type == UILampadaBusType.SUBPROJECT)
            {
                SetVisibility("acc_type", Value: false);
            }
            // Widgets never show the long-press option or the slider.
            bool flag = GetType().IsDefined(typeof(IsAWidget), inherit: true);
            // The access-type cases below run after the BusType pass, so in this refresh their
            // hiding overrides what that pass made browsable.
            switch (_acctype)
            {
                case UILampadaAccType.onP_offR:
                case UILampadaAccType.offP_onR:
                case UILampadaAccType.onP:
                case UILampadaAccType.offP:
                case UILampadaAccType.on_off_NC:
                case UILampadaAccType.on_off_NA:
                    // Long press is offered for the on/off and dimm types. The fixed-value branch
                    // does not touch it.
                    SetVisibility("HasLongPress", !flag);
                    SetVisibility("value_on_P", Value: false);
                    SetVisibility("value_on_R", Value: false);
                    SetVisibility("sliderPos", Value: false);
                    // SkipDelay is shown only for access types whose enum value is greater than
                    // on_off_NC.
                    SetVisibility("SkipDelay", _acctype > UILampadaAccType.on_off_NC);
                    // Example: a KNX on_off_NA lamp keeps on_off_group and on_off_fb_group from
                    // the BusType pass and hides the two value groups.
                    switch (_bus_type)
                    {
                        case UILampadaBusType.KNX:
                            SetVisibility("value_set_group", Value: false);
                            SetVisibility("value_fb_group", Value: false);
                            break;
                        case UILampadaBusType.Modbus:
                            SetVisibility("value_set_DP", Value: false);
                            SetVisibility("value_fb_DP", Value: false);
                            break;
                        // Without a gateway the QS selector is hidden and the address-based one
                        // stays visible.
                        case UILampadaBusType.Belridor:
                            if (_gatewayBelridor != null)
                            {
                                if (_gatewayBelridor.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                                {
                                    SetVisibility("belridor_output_QS", Value: false);
                                }
                                else
                                {
                                    SetVisibility("belridor_output", Value: false);
                                }
                            }
                            else
                            {
                                SetVisibility("belridor_output_QS", Value: false);
                            }
                            break;
                        // These buses have no access-type specific selectors to hide.
                        case UILampadaBusType.Hue:
                        case UILampadaBusType.DuoTecno:
                        case UILampadaBusType.Philio:
                        case UILampadaBusType.Bacnet:
                        case UILampadaBusType.ZenbetoSH:
                        case UILampadaBusType.Zigbee:
                            break;
                        // The MyHome and ZWave selectors are set visible again. They carry the
                        // BusType attribute too, so the pass above already showed them.
                        case UILampadaBusType.MyHome:
                            SetVisibility("myHome_light", Value: true);
                            SetVisibility("gatewayMyHome", Value: true);
                            break;
                        case UILampadaBusType.ZWave:
                            SetVisibility("zwaveCtrl", Value: true);
                            SetVisibility("zwave_instance", Value: true);
                            SetVisibility("zwave_node", Value: true);
                            break;
                        // Exactly one Dorvador selector is shown, the one for the current
                        // function. The scene selector serves both scene functions.
                        case UILampadaBusType.Dorvador:
                            SetVisibility("dorvador_scene", _dorvador_lamp_funct == SysDorvadorDevice.SysDorvadorLampFunct.SCENA_ON_OFF || _dorvador_lamp_funct == SysDorvadorDevice.SysDorvadorLampFunct.SCENA_DA_DIMMER_O_SELETTORE);
                            SetVisibility("dorvador_macro_colors", _dorvador_lamp_funct == SysDorvadorDevice.SysDorvadorLampFunct.MACRO_COLORI);
                            SetVisibility("dorvador_macro_others", _dorvador_lamp_funct == SysDorvadorDevice.SysDorvadorLampFunct.MACRO_ALTRE);
                            SetVisibility("dorvador_hvac", _dorvador_lamp_funct == SysDorvadorDevice.SysDorvadorLampFunct.HVAC);
                            break;
                        case UILampadaBusType.MQTT:
                            SetVisibility("mqttValOutput", Value: false);
                            SetVisibility("mqttValInput", Value: false);
                            break;
                        case UILampadaBusType.ETHERNET_GW:
                            SetVisibility("ethValOutput", Value: false);
                            SetVisibility("ethValInput", Value: false);
                            break;
                    }
                    break;
                case UILampadaAccType.sendSpecificValueP:
                case UILampadaAccType.sendSpecificValueR:
                case UILampadaAccType.sendSpecificValueP_R:
                    // Example: sendSpecificValueR shows only value_on_R, and sendSpecificValueP_R
                    // shows both fields.
                    SetVisibility("value_on_P", _acctype == UILampadaAccType.sendSpecificValueP || _acctype == UILampadaAccType.sendSpecificValueP_R);
                    SetVisibility("value_on_R", _acctype == UILampadaAccType.sendSpecificValueR || _acctype == UILampadaAccType.sendSpecificValueP_R);
                    SetVisibility("sliderPos", Value: false);
                    SetVisibility("SkipDelay", Value: true);
                    switch (_bus_type)
                    {
                        // A fixed-value KNX lamp commands through value_set_group, so the on/off
                        // command group and the value feedback group are hidden and the on/off
                        // feedback group stays.
                        case UILampadaBusType.KNX:
                            SetVisibility("on_off_group", Value: false);
                            SetVisibility("value_fb_group", Value: false);
                            SetVisibility("on_off_fb_group", Value: true);
                            break;
                        case UILampadaBusType.ETHERNET_GW:
                            SetVisibility("ethValInput", Value: false);
                            break;
                        // On MQTT the fixed-value types hide the on/off input and output and keep
                        // the value pair.
                        case UILampadaBusType.MQTT:
                            SetVisibility("mqttOutput", Value: false);
                            SetVisibility("mqttInput", Value: false);
                            break;
                        case UILampadaBusType.ZenbetoSH:
                        case UILampadaBusType.Zigbee:
                            break;
                    }
                    // Fixed-value lamps cannot use buttons, so this is forced off each time the
                    // grid is refreshed.
                    use_buttons = false;
                    break;
                case UILampadaAccType.dimm:
                    SetVisibility("HasLongPress", !flag);
                    SetVisibility("value_on_P", Value: false);
                    SetVisibility("value_on_R", Value: false);
                    SetVisibility("SkipDelay", Value: false);
                    // This is the same widget test as flag above.
                    SetVisibility("sliderPos", !GetType().IsDefined(typeof(IsAWidget), inherit: true));
                    switch (_bus_type)
                    {
                        case UILampadaBusType.KNX:
                        case UILampadaBusType.Modbus:
                        case UILampadaBusType.Hue:
                        case UILampadaBusType.MyHome:
                        case UILampadaBusType.ZWave:
                        case UILampadaBusType.DuoTecno:
                        case UILampadaBusType.Philio:
                        case UILampadaBusType.MQTT:
                        case UILampadaBusType.ETHERNET_GW:
                        case UILampadaBusType.Bacnet:
                        case UILampadaBusType.ZenbetoSH:
                        case UILampadaBusType.Zigbee:
                            break;
                        case UILampadaBusType.Belridor:
                            if (_gatewayBelridor != null)
                            {
                                if (_gatewayBelridor.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                                {
                                    SetVisibility("belridor_output_QS", Value: false);
                                }
                                else
                                {
                                    SetVisibility("belridor_output", Value: false);
                                }
                            }
                            else
                            {
                                SetVisibility("belridor_output_QS", Value: false);
                            }
                            break;
                        case UILampadaBusType.Dorvador:
                            // A dimm Dorvador lamp shows only the scene selector, and only when
                            // the function is SCENA_ON_OFF.
                            SetVisibility("dorvador_scene", _dorvador_lamp_funct == SysDorvadorDevice.SysDorvadorLampFunct.SCENA_ON_OFF);
                            SetVisibility("dorvador_macro_colors", Value: false);
                            SetVisibility("dorvador_macro_others", Value: false);
                            SetVisibility("dorvador_hvac", Value: false);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// The images are sent to the panel view in this order: off, on and dimmed.
        /// </summary>
        protected override void UpdateImagesInInterface()
        {
            // The base images are pushed first. The three reads below need at least three graphic
            // states, and init keeps exactly three for this class.
            base.UpdateImagesInInterface();
            set_qt_obj_property(_guid, "imgForOff", _graphicStates[0].imgRef);
            set_qt_obj_property(_guid, "imgForOn", _graphicStates[1].imgRef);
            set_qt_obj_property(_guid, "imgForDimm", _graphicStates[2].imgRef);
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(38)]
        [Browsable(true)]
        public UILampadaAccType acc_type
        {
            get
            {
                return _acctype;
            }
            set
            {
                // The field is set before anything else, because UpdatePropertyGridVisibleItems
                // and the voice and group copies below read it.
                _acctype = value;
                // The same number text goes to the node and to the panel view's accType property.
                string text = ((int)value).ToString();
                ((XmlElement)my_node).SetAttribute("acc_type", text);
                // Buttons are allowed only for on_off_NC, on_off_NA and dimm. Those same three
                // turn long press off without writing hasLongPress to the node.
                if (value != UILampadaAccType.on_off_NC && value != UILampadaAccType.on_off_NA && value != UILampadaAccType.dimm)
                {
                    // use_buttons is set through its property, so the node's use_buttons attribute
                    // is also rewritten to False.
                    use_buttons = false;
                }
                else
                {
                    _has_long_press = false;
                }
                // Changing the access type drops the KNX groups it does not use, in memory only.
                // The saved group attributes stay in the node until they are overwritten.
                switch (_acctype)
                {
                    case UILampadaAccType.on_off_NA:
                    case UILampadaAccType.on_off_NC:
                    case UILampadaAccType.onP:
                    case UILampadaAccType.offP:
                    case UILampadaAccType.onP_offR:
                    case UILampadaAccType.offP_onR:
                        _value_fb_group = null;
                        _value_set_group = null;
                        break;
                    case UILampadaAccType.sendSpecificValueP:
                    case UILampadaAccType.sendSpecificValueR:
                    case UILampadaAccType.sendSpecificValueP_R:
                        _on_off_group = null;
                        break;
                }
                // Refreshing here shows or hides value_on_P, value_on_R, sliderPos, SkipDelay and
                // the bus selectors for the new type.
                UpdatePropertyGridVisibleItems();
                set_qt_obj_property(_guid, "accType", text);
                // generateCommunicationObj may later set acc_type 6 on these elements, replacing
                // this copy.
                if (_voiceControlElement != null)
                {
                    _voiceControlElement.acc_type = (int)acc_type;
                }
                if (_groupedControlElement != null)
                {
                    _groupedControlElement.acc_type = (int)acc_type;
                }
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(41)]
        public bool HasLongPress
        {
            get
            {
                return _has_long_press;
            }
            set
            {
                // Stored as "1" or "0", the form init compares against "1".
                _has_long_press = value;
                ((XmlElement)my_node).SetAttribute("hasLongPress", value ? "1" : "0");
            }
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(39)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        public UILampadaVisualState vis_state
        {
            get
            {
                return _vis_state;
            }
            // Pushes the preview state to the panel view: off gives 0, on gives 100, and any other
            // state shows as dimmed at 50.
            set
            {
                // Example: st_on sends status "1" and value "100". The state itself is never saved
                // to the node.
                _vis_state = value;
                if (_vis_state == UILampadaVisualState.st_off)
                {
                    set_qt_obj_property(_guid, "status", "0");
                    set_qt_obj_property(_guid, "value", "0");
                    return;
                }
                if (_vis_state == UILampadaVisualState.st_on)
                {
                    set_qt_obj_property(_guid, "status", "1");
                    set_qt_obj_property(_guid, "value", "100");
                    return;
                }
                set_qt_obj_property(_guid, "status", "1");
                set_qt_obj_property(_guid, "value", "50");
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        public bool use_buttons
        {
            get
            {
                return _use_buttons;
            }
            set
            {
                // value.ToString writes "True" or "False", which init reads back with bool.Parse.
                _use_buttons = value;
                ((XmlElement)my_node).SetAttribute("use_buttons", value.ToString());
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
        public bool SkipDelay
        {
            get
            {
                return _skikpDelay;
            }
            set
            {
                // The node gets "1" or "0", which init compares against "1".
                _skikpDelay = value;
                ((XmlElement)my_node).SetAttribute("skip_delay", value ? "1" : "0");
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Category("Funzionamento")]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(42)]
        public bool has_time_schedule
        {
            get
            {
                return _has_time_schedule;
            }
            set
            {
                // Saved as "True" or "False" for bool.TryParse in init. The refresh shows or hides
                // chrono_switch and chrono_type right away.
                _has_time_schedule = value;
                ((XmlElement)my_node).SetAttribute("has_time_schedule", value.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Category("Funzionamento")]
        [GlobalizedPropertyGrid.PropertyOrder(43)]
        public UIChronoSwitchType chrono_type
        {
            get
            {
                return _chrono_type;
            }
            set
            {
                // Saved as the enum number, which init reads back with int.TryParse.
                _chrono_type = value;
                ((XmlElement)my_node).SetAttribute("chrono_type", ((int)value).ToString());
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(UIChronoSwitchConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(44)]
        public SysChronoSwitch chrono_switch
        {
            get
            {
                return _chrono_switch;
            }
            set
            {
                // The node gets the switch's own index, and generation works directly on this same
                // switch object.
                _chrono_switch = value;
                ((XmlElement)my_node).SetAttribute("chrono_index", _chrono_switch.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(57)]
        public int value_on_P
        {
            get
            {
                return _value_on_P;
            }
            set
            {
                // Any int is accepted and saved as given; this class applies no range.
                _value_on_P = value;
                ((XmlElement)my_node).SetAttribute("value_on_P", value.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(58)]
        public int value_on_R
        {
            get
            {
                return _value_on_R;
            }
            set
            {
                // Saved as given, like value_on_P.
                _value_on_R = value;
                ((XmlElement)my_node).SetAttribute("value_on_R", value.ToString());
            }
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(59)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        public UILampadaSliderPosition sliderPos
        {
            get
            {
                return _sliderPos;
            }
            set
            {
                // The number goes both to slider_position in the node and to the panel view's
                // sliderPos property.
                _sliderPos = value;
                string text = ((int)value).ToString();
                ((XmlElement)my_node).SetAttribute("slider_position", text);
                set_qt_obj_property(_guid, "sliderPos", text);
            }
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(60)]
        [Browsable(true)]
        public UILampadaBusType bus_type
        {
            get
            {
                return _bus_type;
            }
            set
            {
                // References for the old bus stay in memory and in the node. Generation ignores
                // them while the new bus is selected, and they are used again if the bus is
                // switched back.
                _bus_type = value;
                string text = ((int)value).ToString();
                ((XmlElement)my_node).SetAttribute("bus_type", text);
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.KNX })]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup on_off_group
        {
            get
            {
                return _on_off_group;
            }
            // A null group is ignored, so a group cannot be cleared through these setters;
            // acc_type clears them instead. The label is taken from the group only while no label
            // has been set.
            set
            {
                if (value != null)
                {
                    // Example: assigning a group writes its ToString form to ETS_on_off_group,
                    // which init reads back with GetKnxWriteGroup.
                    _on_off_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_on_off_group", value.ToString());
                    if (!_label_already_set)
                    {
                        SetLabelFromETS(value);
                    }
                }
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.KNX })]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup on_off_fb_group
        {
            get
            {
                return _on_off_fb_group;
            }
            set
            {
                // The feedback group text goes to ETS_on_off_fb_group. A null value leaves both
                // the field and the node unchanged.
                if (value != null)
                {
                    _on_off_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_on_off_fb_group", value.ToString());
                }
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.KNX })]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup value_set_group
        {
            get
            {
                return _value_set_group;
            }
            set
            {
                // Saved as ETS_value_group, the name init reads for the value command group.
                if (value != null)
                {
                    _value_set_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_group", value.ToString());
                }
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(64)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.KNX })]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup value_fb_group
        {
            get
            {
                return _value_fb_group;
            }
            set
            {
                // Saved as ETS_value_fb_group, which init reads with false as the first argument.
                if (value != null)
                {
                    _value_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_fb_group", value.ToString());
                }
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Modbus })]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        public SysGatewayModbus gateway
        {
            get
            {
                return _gateway;
            }
            // Picking another gateway clears only the on/off feedback point. The other data points
            // keep their indexes.
            set
            {
                _gateway = value;
                // Going through on_off_fb_DP also writes -1 to on_off_fb_index in the node.
                on_off_fb_DP = null;
                ((XmlElement)my_node).SetAttribute("modbusGW_index", _gateway.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Modbus })]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        public SysGatewayModbusDataPoint on_off_DP
        {
            get
            {
                return _on_off_DP;
            }
            set
            {
                // A null point saves -1. Otherwise the point's index is saved, and init and
                // generation use it as the key into _gateway.data.
                _on_off_DP = value;
                if (_on_off_DP == null)
                {
                    _on_off_index = -1;
                }
                else
                {
                    _on_off_index = _on_off_DP.index;
                }
                ((XmlElement)my_node).SetAttribute("on_off_index", _on_off_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Modbus })]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        public SysGatewayModbusDataPoint on_off_fb_DP
        {
            get
            {
                return _on_off_fb_DP;
            }
            set
            {
                // Same rule as on_off_DP, for on_off_fb_index.
                _on_off_fb_DP = value;
                if (_on_off_fb_DP == null)
                {
                    _on_off_fb_index = -1;
                }
                else
                {
                    _on_off_fb_index = _on_off_fb_DP.index;
                }
                ((XmlElement)my_node).SetAttribute("on_off_fb_index", _on_off_fb_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(64)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Modbus })]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        public SysGatewayModbusDataPoint value_set_DP
        {
            get
            {
                return _value_set_DP;
            }
            set
            {
                // Same rule, for value_set_index.
                _value_set_DP = value;
                if (_value_set_DP == null)
                {
                    _value_set_index = -1;
                }
                else
                {
                    _value_set_index = _value_set_DP.index;
                }
                ((XmlElement)my_node).SetAttribute("value_set_index", _value_set_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(65)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Modbus })]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        public SysGatewayModbusDataPoint value_fb_DP
        {
            get
            {
                return _value_fb_DP;
            }
            set
            {
                // Same rule, for value_fb_index.
                _value_fb_DP = value;
                if (_value_fb_DP == null)
                {
                    _value_fb_index = -1;
                }
                else
                {
                    _value_fb_index = _value_fb_DP.index;
                }
                ((XmlElement)my_node).SetAttribute("value_fb_index", _value_fb_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Belridor })]
        [TypeConverter(typeof(UIGatewayBelridorConverter))]
        public SysBelridorComp gatewayBelridor
        {
            get
            {
                return _gatewayBelridor;
            }
            // Picking a gateway forgets the LEAP output and shows the output field that matches
            // the gateway type. The QS output is kept.
            set
            {
                _gatewayBelridor = value;
                _belridor_output = null;
                _belridor_output_address = null;
                ((XmlElement)my_node).SetAttribute("BelridorGW_index", _gatewayBelridor.index.ToString());
                // A Belridor_Homeworks gateway shows both selectors, and any other type hides the
                // address-based one.
                if (_gatewayBelridor != null)
                {
                    if (_gatewayBelridor.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                    {
                        SetVisibility("belridor_output", Value: true);
                        SetVisibility("belridor_output_QS", Value: true);
                        return;
                    }
                    SetVisibility("belridor_output", Value: false);
                    SetVisibility("belridor_output_QS", Value: true);
                    return;
                }
                SetVisibility("belridor_output", Value: true);
                SetVisibility("belridor_output_QS", Value: false);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Belridor })]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorClasses.BelridorOutput belridor_output
        {
            get
            {
                return _belridor_output;
            }
            set
            {
                _belridor_output = value;
                // A null output saves "-1" in the node but keeps the address null in memory.
                if (_belridor_output == null)
                {
                    ((XmlElement)my_node).SetAttribute("belridor_output_addr", "-1");
                    _belridor_output_address = null;
                    return;
                }
                // The output's address is what init later passes to GetOutputForAddress.
                _belridor_output_address = belridor_output.address;
                ((XmlElement)my_node).SetAttribute("belridor_output_addr", _belridor_output_address);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Belridor })]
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
                // Null saves "-1". Otherwise the output's _id is saved, which init passes to
                // GetOutputForID.
                if (_belridor_output_QS == null)
                {
                    ((XmlElement)my_node).SetAttribute("belridor_output_QS_addr", "-1");
                    _belridor_output_QS_address = null;
                    return;
                }
                _belridor_output_QS_address = _belridor_output_QS._id;
                ((XmlElement)my_node).SetAttribute("belridor_output_QS_addr", _belridor_output_QS_address);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Hue })]
        [TypeConverter(typeof(UIGatewayHueConverter))]
        public SysGatewayHue gatewayHue
        {
            get
            {
                return _gatewayHue;
            }
            set
            {
                // A new gateway forgets the element in memory. The node's hue_element_index keeps
                // its old value until hue_element is set.
                _gatewayHue = value;
                _hue_element = null;
                _hue_element_index = -1;
                ((XmlElement)my_node).SetAttribute("HueGW_index", _gatewayHue.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Hue })]
        [TypeConverter(typeof(MyHueElementEditor))]
        public SysGatewayHueElement hue_element
        {
            get
            {
                return _hue_element;
            }
            set
            {
                _hue_element = value;
                // Null saves -1. Otherwise the element's index is saved, used as the key into
                // _gatewayHue.data.
                if (_hue_element == null)
                {
                    ((XmlElement)my_node).SetAttribute("hue_element_index", "-1");
                    _hue_element_index = -1;
                    return;
                }
                _hue_element_index = _hue_element.index;
                ((XmlElement)my_node).SetAttribute("hue_element_index", _hue_element_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.MyHome })]
        [TypeConverter(typeof(UIGatewayMyHomeConverter))]
        public SysGatewayMyHome gatewayMyHome
        {
            get
            {
                return _gatewayMyHome;
            }
            set
            {
                // As with Hue, only memory is cleared. myHome_light_index in the node changes when
                // myHome_light is set.
                _gatewayMyHome = value;
                _myHome_light = null;
                _myHome_light_index = -1;
                ((XmlElement)my_node).SetAttribute("myHomeGW_index", _gatewayMyHome.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.MyHome })]
        [TypeConverter(typeof(MyHomeLightEditor))]
        public SysGatewayMyHome.SysGatewayMyHomeLight myHome_light
        {
            get
            {
                return _myHome_light;
            }
            set
            {
                _myHome_light = value;
                // Null saves -1. Otherwise the light's index is saved, used as the key into
                // _gatewayMyHome.lights.
                if (_myHome_light == null)
                {
                    ((XmlElement)my_node).SetAttribute("myHome_light_index", "-1");
                    _myHome_light_index = -1;
                    return;
                }
                _myHome_light_index = _myHome_light.index;
                ((XmlElement)my_node).SetAttribute("myHome_light_index", _myHome_light_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ZWave })]
        [TypeConverter(typeof(UIZWaveCtrlConverter))]
        public SysZWaveController zwaveCtrl
        {
            get
            {
                return _zwaveCtrl;
            }
            set
            {
                // The node and instance are cleared in memory only. zwave_node_id, zwave_cmd_id
                // and zwave_cmd_endpoint keep their old values until those setters run.
                _zwaveCtrl = value;
                _zwave_node = null;
                _zwave_instance = null;
                ((XmlElement)my_node).SetAttribute("ZWaveGW_index", _zwaveCtrl.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ZWave })]
        [TypeConverter(typeof(UIZWaveNodeConverter))]
        public SysZWaveController.SysZWaveNode zwave_node
        {
            get
            {
                return _zwave_node;
            }
            // Choosing another node clears the command instance first, so the node never keeps a
            // command of a different node. A null node is saved as -1.
            set
            {
                if (value != _zwave_node)
                {
                    // This goes through the property, so zwave_cmd_id and zwave_cmd_endpoint
                    // become -1 in the node.
                    zwave_instance = null;
                }
                _zwave_node = value;
                if (_zwave_node == null)
                {
                    ((XmlElement)my_node).SetAttribute("zwave_node_id", "-1");
                    return;
                }
                ((XmlElement)my_node).SetAttribute("zwave_node_id", _zwave_node._NodeId.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ZWave })]
        [TypeConverter(typeof(UIZWaveCommandInstanceConverter))]
        public SysZWaveController.SysZWaveCommandInstance zwave_instance
        {
            get
            {
                return _zwave_instance;
            }
            set
            {
                _zwave_instance = value;
                // Both ids are written together. init fetches the instance only when both parse as
                // bytes and the node has resolved.
                if (_zwave_instance == null)
                {
                    ((XmlElement)my_node).SetAttribute("zwave_cmd_id", "-1");
                    ((XmlElement)my_node).SetAttribute("zwave_cmd_endpoint", "-1");
                    return;
                }
                ((XmlElement)my_node).SetAttribute("zwave_cmd_id", _zwave_instance.CommandInstanceId.ToString());
                ((XmlElement)my_node).SetAttribute("zwave_cmd_endpoint", _zwave_instance._EndPointId.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Dorvador })]
        [TypeConverter(typeof(UIDorvadorDeviceConverter))]
        public SysDorvadorDevice gatewayDorvador
        {
            get
            {
                return _gatewayDorvador;
            }
            // When the gateway changes, the current scene is looked up by index in the new
            // gateway. The scene is kept if found and dropped if not. A null gateway always drops
            // the scene and saves -1.
            set
            {
                _gatewayDorvador = value;
                // Only the scene is carried over. The macro and HVAC selections keep their objects
                // from the previous device.
                if (_dorvador_scene != null)
                {
                    int sceneIndex = _dorvador_scene.index;
                    if (_gatewayDorvador != null)
                    {
                        if (!_gatewayDorvador.scenes.TryGetValue(sceneIndex, out _dorvador_scene))
                        {
                            _dorvador_scene = null;
                            _dorvador_scene_index = -1;
                        }
                        else
                        {
                            _dorvador_scene_index = _dorvador_scene.index;
                        }
                    }
                }
                if (_gatewayDorvador == null)
                {
                    _dorvador_scene = null;
                    _dorvador_scene_index = -1;
                    ((XmlElement)my_node).SetAttribute("dorvador_index", "-1");
                    return;
                }
                ((XmlElement)my_node).SetAttribute("dorvador_index", _gatewayDorvador.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Dorvador })]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        public SysDorvadorDevice.SysDorvadorLampFunct dorvador_lamp_funct
        {
            get
            {
                return _dorvador_lamp_funct;
            }
            set
            {
                // Saved as the enum number, which init reads back with int.Parse.
                _dorvador_lamp_funct = value;
                ((XmlElement)my_node).SetAttribute("dorvador_lamp_funct", ((int)value).ToString());
                // This refreshes the whole grid, because the Dorvador function decides which selector
                // is visible.
                updatePropertyEditorWhenSelected();
            }
        }

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Dorvador })]
        [TypeConverter(typeof(DorvadorSceneEditor))]
        public SysDorvadorDevice.SysDorvadorScene dorvador_scene
        {
            get
            {
                return _dorvador_scene;
            }
            set
            {
                _dorvador_scene = value;
                // Null saves -1. Otherwise the scene's index is saved, the key init and generation
                // use.
                if (_dorvador_scene == null)
                {
                    ((XmlElement)my_node).SetAttribute("dorvador_scene_index", "-1");
                    _dorvador_scene_index = -1;
                    return;
                }
                _dorvador_scene_index = _dorvador_scene.index;
                ((XmlElement)my_node).SetAttribute("dorvador_scene_index", _dorvador_scene_index.ToString());
            }
        }

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(64)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Dorvador })]
        [TypeConverter(typeof(DorvadorMacroColorsEditor))]
        public SysDorvadorDevice.SysDorvadorMacroColors dorvador_macro_colors
        {
            get
            {
                return _dorvador_macro_colors;
            }
            set
            {
                _dorvador_macro_colors = value;
                // Same rule, for dorvador_macro_colors_index.
                if (_dorvador_macro_colors == null)
                {
                    ((XmlElement)my_node).SetAttribute("dorvador_macro_colors_index", "-1");
                    _dorvador_macro_colors_index = -1;
                    return;
                }
                _dorvador_macro_colors_index = _dorvador_macro_colors.index;
                ((XmlElement)my_node).SetAttribute("dorvador_macro_colors_index", _dorvador_macro_colors_index.ToString());
            }
        }

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(65)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Dorvador })]
        [TypeConverter(typeof(DorvadorMacroOthersEditor))]
        public SysDorvadorDevice.SysDorvadorMacroOthers dorvador_macro_others
        {
            get
            {
                return _dorvador_macro_others;
            }
            set
            {
                _dorvador_macro_others = value;
                // Same rule, for dorvador_macro_others_index.
                if (_dorvador_macro_others == null)
                {
                    ((XmlElement)my_node).SetAttribute("dorvador_macro_others_index", "-1");
                    _dorvador_macro_others_index = -1;
                    return;
                }
                _dorvador_macro_others_index = _dorvador_macro_others.index;
                ((XmlElement)my_node).SetAttribute("dorvador_macro_others_index", _dorvador_macro_others_index.ToString());
            }
        }

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(66)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Dorvador })]
        [TypeConverter(typeof(DorvadorHVACEditor))]
        public SysDorvadorDevice.SysDorvadorHVAC dorvador_hvac
        {
            get
            {
                return _dorvador_hvac;
            }
            set
            {
                _dorvador_hvac = value;
                // Same rule, for dorvador_hvac_index.
                if (_dorvador_hvac == null)
                {
                    ((XmlElement)my_node).SetAttribute("dorvador_hvac_index", "-1");
                    _dorvador_hvac_index = -1;
                    return;
                }
                _dorvador_hvac_index = _dorvador_hvac.index;
                ((XmlElement)my_node).SetAttribute("dorvador_hvac_index", _dorvador_hvac_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.DuoTecno })]
        [TypeConverter(typeof(UIGatewayDuoTecnoConverter))]
        public SysGatewayDuoTecno gatewayDuoTecno
        {
            get
            {
                return _gatewayDuoTecno;
            }
            set
            {
                // As with Hue, the light is forgotten in memory, and the node's light index keeps
                // its value until a light is set.
                _gatewayDuoTecno = value;
                _duoTecno_light = null;
                _duoTecno_light_index = -1;
                ((XmlElement)my_node).SetAttribute("duoTecnoGW_index", _gatewayDuoTecno.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.DuoTecno })]
        [TypeConverter(typeof(DuoTecnoLightEditor))]
        public SysGatewayDuoTecno.SysGatewayDuoTecnoLight duoTecno_light
        {
            get
            {
                return _duoTecno_light;
            }
            set
            {
                // Null saves -1. Otherwise the light's index is saved, used as the key into
                // _gatewayDuoTecno.lights.
                _duoTecno_light = value;
                if (_duoTecno_light == null)
                {
                    ((XmlElement)my_node).SetAttribute("duoTecno_light_index", "-1");
                    _duoTecno_light_index = -1;
                    return;
                }
                _duoTecno_light_index = _duoTecno_light.index;
                ((XmlElement)my_node).SetAttribute("duoTecno_light_index", _duoTecno_light_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Philio })]
        [TypeConverter(typeof(UIGatewayPhilioConverter))]
        public SysGatewayPhilio gatewayPhilio
        {
            get
            {
                return _gatewayPhilio;
            }
            set
            {
                // As with Hue, only the in-memory light and index are cleared.
                _gatewayPhilio = value;
                _philio_light = null;
                _philio_light_index = -1;
                ((XmlElement)my_node).SetAttribute("philioGW_index", _gatewayPhilio.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Philio })]
        [TypeConverter(typeof(PhilioLightEditor))]
        public SysGatewayPhilio.SysGatewayPhilioLight philio_light
        {
            get
            {
                return _philio_light;
            }
            set
            {
                // Null saves -1. Otherwise the light's index is saved, used as the key into
                // _gatewayPhilio.lights.
                _philio_light = value;
                if (_philio_light == null)
                {
                    ((XmlElement)my_node).SetAttribute("philio_light_index", "-1");
                    _philio_light_index = -1;
                    return;
                }
                _philio_light_index = _philio_light.index;
                ((XmlElement)my_node).SetAttribute("philio_light_index", _philio_light_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.MQTT })]
        [TypeConverter(typeof(UIGatewayMqttClientConverter))]
        public SysGatewayMQTTClient gatewayMQTT
        {
            get
            {
                return _gatewayMQTT;
            }
            set
            {
                // Only the on/off input and output are cleared. mqttValInput and mqttValOutput
                // keep their objects and indexes.
                _gatewayMQTT = value;
                _mqttInput = null;
                _mqttOutput = null;
                _mqttInput_index = -1;
                _mqttOutput_index = -1;
                ((XmlElement)my_node).SetAttribute("MQTTGW_index", _gatewayMQTT.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.MQTT })]
        [TypeConverter(typeof(UIVirtualInputEditor))]
        public SysGatewayVirtualInput mqttInput
        {
            get
            {
                return _mqttInput;
            }
            set
            {
                // Null saves -1. Otherwise the input's index is saved, used as the key into
                // VirtualInputs.
                _mqttInput = value;
                if (_mqttInput == null)
                {
                    ((XmlElement)my_node).SetAttribute("mqttInput_index", "-1");
                    _mqttInput_index = -1;
                    return;
                }
                _mqttInput_index = _mqttInput.index;
                ((XmlElement)my_node).SetAttribute("mqttInput_index", _mqttInput_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.MQTT })]
        [TypeConverter(typeof(UIVirtualOutputEditor))]
        public SysGatewayVirtualOutput mqttOutput
        {
            get
            {
                return _mqttOutput;
            }
            set
            {
                // Null saves -1. Otherwise the output's index is saved, used as the key into
                // VirtualOutputs.
                _mqttOutput = value;
                if (_mqttOutput == null)
                {
                    ((XmlElement)my_node).SetAttribute("mqttOutput_index", "-1");
                    _mqttOutput_index = -1;
                    return;
                }
                _mqttOutput_index = _mqttOutput.index;
                ((XmlElement)my_node).SetAttribute("mqttOutput_index", _mqttOutput_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(64)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.MQTT })]
        [TypeConverter(typeof(UIVirtualInputEditor))]
        public SysGatewayVirtualInput mqttValInput
        {
            get
            {
                return _mqttValInput;
            }
            set
            {
                // Same rule for the value input, which generation uses only for dimm.
                _mqttValInput = value;
                if (_mqttValInput == null)
                {
                    ((XmlElement)my_node).SetAttribute("mqttValInput_index", "-1");
                    _mqttValInput_index = -1;
                    return;
                }
                _mqttValInput_index = _mqttValInput.index;
                ((XmlElement)my_node).SetAttribute("mqttValInput_index", _mqttValInput_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(65)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.MQTT })]
        [TypeConverter(typeof(UIVirtualOutputEditor))]
        public SysGatewayVirtualOutput mqttValOutput
        {
            get
            {
                return _mqttValOutput;
            }
            set
            {
                // Same rule for the value output, which generation uses only for dimm.
                _mqttValOutput = value;
                if (_mqttValOutput == null)
                {
                    ((XmlElement)my_node).SetAttribute("mqttValOutput_index", "-1");
                    _mqttValOutput_index = -1;
                    return;
                }
                _mqttValOutput_index = _mqttValOutput.index;
                ((XmlElement)my_node).SetAttribute("mqttValOutput_index", _mqttValOutput_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ETHERNET_GW })]
        [TypeConverter(typeof(UIGatewayEthernetConverter))]
        public SysEthernetGateway gatewayeth
        {
            get
            {
                return _gatewayeth;
            }
            set
            {
                // As with MQTT, the value input and output are kept.
                _gatewayeth = value;
                _ethInput = null;
                _ethOutput = null;
                _ethInput_index = -1;
                _ethOutput_index = -1;
                ((XmlElement)my_node).SetAttribute("ethGW_index", _gatewayeth.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ETHERNET_GW })]
        [TypeConverter(typeof(UIVirtualInputEditor))]
        public SysGatewayVirtualInput ethInput
        {
            get
            {
                return _ethInput;
            }
            set
            {
                // Null saves -1. Otherwise the input's index is saved, and generation fetches it
                // again from VirtualInputs.
                _ethInput = value;
                if (_ethInput == null)
                {
                    ((XmlElement)my_node).SetAttribute("ethInput_index", "-1");
                    _ethInput_index = -1;
                    return;
                }
                _ethInput_index = _ethInput.index;
                ((XmlElement)my_node).SetAttribute("ethInput_index", _ethInput_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ETHERNET_GW })]
        [TypeConverter(typeof(UIVirtualOutputEditor))]
        public SysGatewayVirtualOutput ethOutput
        {
            get
            {
                return _ethOutput;
            }
            set
            {
                // Null saves -1. Otherwise the output's index is saved, and generation fetches it
                // again from VirtualOutputs.
                _ethOutput = value;
                if (_ethOutput == null)
                {
                    ((XmlElement)my_node).SetAttribute("ethOutput_index", "-1");
                    _ethOutput_index = -1;
                    return;
                }
                _ethOutput_index = _ethOutput.index;
                ((XmlElement)my_node).SetAttribute("ethOutput_index", _ethOutput_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(64)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ETHERNET_GW })]
        [TypeConverter(typeof(UIVirtualInputEditor))]
        public SysGatewayVirtualInput ethValInput
        {
            get
            {
                return _ethValInput;
            }
            set
            {
                // Same rule for the Ethernet value input.
                _ethValInput = value;
                if (_ethValInput == null)
                {
                    ((XmlElement)my_node).SetAttribute("ethValInput_index", "-1");
                    _ethValInput_index = -1;
                    return;
                }
                _ethValInput_index = _ethValInput.index;
                ((XmlElement)my_node).SetAttribute("ethValInput_index", _ethValInput_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(65)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ETHERNET_GW })]
        [TypeConverter(typeof(UIVirtualOutputEditor))]
        public SysGatewayVirtualOutput ethValOutput
        {
            get
            {
                return _ethValOutput;
            }
            set
            {
                // Same rule for the Ethernet value output.
                _ethValOutput = value;
                if (_ethValOutput == null)
                {
                    ((XmlElement)my_node).SetAttribute("ethValOutput_index", "-1");
                    _ethValOutput_index = -1;
                    return;
                }
                _ethValOutput_index = _ethValOutput.index;
                ((XmlElement)my_node).SetAttribute("ethValOutput_index", _ethValOutput_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Bacnet })]
        [TypeConverter(typeof(UIGatewayBACnetConverter))]
        public SysGatewayBACNet bacnetGW
        {
            get
            {
                return _bacnetGW;
            }
            set
            {
                // The light is cleared in memory only, and bacnet_light_index in the node changes
                // when bacnet_light is set.
                _bacnetGW = value;
                _bacnet_light = null;
                _bacnet_light_index = -1;
                ((XmlElement)my_node).SetAttribute("bacnetGW_index", _bacnetGW.index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Bacnet })]
        [TypeConverter(typeof(BACnetLightEditor))]
        public SysGatewayBACNetElementLamp bacnet_light
        {
            get
            {
                return _bacnet_light;
            }
            set
            {
                // Null saves -1. Otherwise the light's index is saved, used as the key into
                // lamp_values.
                _bacnet_light = value;
                if (_bacnet_light == null)
                {
                    ((XmlElement)my_node).SetAttribute("bacnet_light_index", "-1");
                    _bacnet_light_index = -1;
                    return;
                }
                _bacnet_light_index = _bacnet_light.index;
                ((XmlElement)my_node).SetAttribute("bacnet_light_index", _bacnet_light_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ZenbetoSH })]
        [TypeConverter(typeof(UIGWSmartHomeHubConverter))]
        public SysGWSmartHomeHub GWSmartHomeHub
        {
            get
            {
                return _GWSmartHomeHub;
            }
            // A null hub clears the light and removes the attribute instead of saving -1.
            set
            {
                // The index is kept in step with the object because the ZenbetoSH case checks
                // _GWSmartHomeHub_index, not the hub, before it searches.
                _GWSmartHomeHub = value;
                _GWSmartHomeHub_index = value != null ? value.index : -1;
                _GWSmartHome_light = null;
                _GWSmartHome_light_index = -1;
                if (value != null)
                {
                    ((XmlElement)my_node).SetAttribute("GWSmartHome_index", _GWSmartHomeHub_index.ToString());
                    return;
                }
                ((XmlElement)my_node).RemoveAttribute("GWSmartHome_index");
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.ZenbetoSH })]
        [TypeConverter(typeof(UIGWSmartHomeObjectConvert))]
        public SysGWSmartHomeLight GWSmartHome_Light
        {
            get
            {
                return _GWSmartHome_light;
            }
            set
            {
                // Null saves -1. Otherwise the light's index is saved, used as the key into the
                // hub's light map.
                _GWSmartHome_light = value;
                if (_GWSmartHome_light == null)
                {
                    ((XmlElement)my_node).SetAttribute("GWSmartHome_light_index", "-1");
                    _GWSmartHome_light_index = -1;
                    return;
                }
                _GWSmartHome_light_index = _GWSmartHome_light.index;
                ((XmlElement)my_node).SetAttribute("GWSmartHome_light_index", _GWSmartHome_light_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Zigbee })]
        [TypeConverter(typeof(UIZigbeeGatewayConverter))]
        public SysZigbeeGateway ZigbeeGateway
        {
            get
            {
                return _zigbeeGateway;
            }
            set
            {
                // Removing Zigbee_index means init reads -1, which the Zigbee case treats as no
                // gateway.
                _zigbeeGateway = value;
                _zigbeeGateway_index = value != null ? value.index : -1;
                _zigbee_light = null;
                _zigbee_light_index = -1;
                if (value != null)
                {
                    ((XmlElement)my_node).SetAttribute("Zigbee_index", _zigbeeGateway_index.ToString());
                    return;
                }
                ((XmlElement)my_node).RemoveAttribute("Zigbee_index");
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.Zigbee })]
        [TypeConverter(typeof(UIZigbeeObjectConvert))]
        public ZigbeeLight Zigbee_Light
        {
            get
            {
                return _zigbee_light;
            }
            set
            {
                // Null saves -1. Otherwise the light's index is saved, used as the key into the
                // gateway's lights map.
                _zigbee_light = value;
                if (_zigbee_light == null)
                {
                    ((XmlElement)my_node).SetAttribute("Zigbee_light_index", "-1");
                    _zigbee_light_index = -1;
                    return;
                }
                _zigbee_light_index = _zigbee_light.index;
                ((XmlElement)my_node).SetAttribute("Zigbee_light_index", _zigbee_light_index.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.SUBPROJECT })]
        [TypeConverter(typeof(ElrivexMultiSiteConverter))]
        public ElrivexMultiSite site
        {
            get
            {
                return _site;
            }
            set
            {
                // A removed site attribute loads as -1 on the next init.
                _site = value;
                if (value != null)
                {
                    _site_index = value.index;
                    ((XmlElement)my_node).SetAttribute("site", value.index.ToString());
                    return;
                }
                ((XmlElement)my_node).RemoveAttribute("site");
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.SUBPROJECT })]
        [Editor(typeof(ElrivexMultiSiteObjectSelection), typeof(UITypeEditor))]
        [TypeConverter(typeof(ElrivexMultiSiteObjectConverter))]
        public UILampadaMultiSite site_light
        {
            get
            {
                return _site_light;
            }
            // Selecting a site light copies its access type onto the lamp. A null light removes
            // the attribute, but the guid saved before is kept in memory.
            set
            {
                _site_light = value;
                if (_site_light != null)
                {
                    _site_light_guid = _site_light.guid;
                    // Going through acc_type also drops the unused groups, refreshes the grid and
                    // updates the voice and group elements.
                    acc_type = (UILampadaAccType)_site_light.acc_type;
                }
                ((XmlElement)my_node).SetAttribute("site_light", _site_light?.guid);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(65)]
        [BusType(new UILampadaBusType[] { UILampadaBusType.TEST })]
        [TypeConverter(typeof(UITestConverter))]
        public SysTesterTest test
        {
            get
            {
                return _test;
            }
            set
            {
                // The field keeps even a test whose index is negative; only the node attribute is
                // dropped.
                _test = value;
                // Only tests with a non-negative index are saved; anything else removes the
                // attribute.
                if (value != null && value.index >= 0)
                {
                    ((XmlElement)my_node).SetAttribute("test_index", _test.index.ToString());
                    return;
                }
                ((XmlElement)my_node).RemoveAttribute("test_index");
            }
        }

        /// <summary>
        /// Runs each KNX group through the base alignment and stores it back through its setter, so
        /// the node is rewritten too. A null result keeps the old group, because the setters ignore
        /// null.
        /// </summary>
        public override void AlignParameters()
        {
            // Each aligned group is stored through its setter, so on_off_group may also supply the
            // label if none has been set yet.
            on_off_group = (KnxWriteGroup)AlignParameters(on_off_group);
            on_off_fb_group = (KnxReadGroup)AlignParameters(on_off_fb_group);
            value_set_group = (KnxWriteGroup)AlignParameters(value_set_group);
            value_fb_group = (KnxReadGroup)AlignParameters(value_fb_group);
        }

        /// <summary>
        /// Passes the group instance on to each KNX group this lamp holds, after the base class.
        /// </summary>
        public override void SetGroup(ref object ownGroupInstance)
        {
            // The base class gets the instance first, and null groups are skipped.
            base.SetGroup(ref ownGroupInstance);
            if (_on_off_group != null)
            {
                _on_off_group.SetGroup(ref ownGroupInstance);
            }
            if (_on_off_fb_group != null)
            {
                _on_off_fb_group.SetGroup(ref ownGroupInstance);
            }
            if (_value_set_group != null)
            {
                _value_set_group.SetGroup(ref ownGroupInstance);
            }
            if (_value_fb_group != null)
            {
                _value_fb_group.SetGroup(ref ownGroupInstance);
            }
        }

        /// <summary>
        /// Aligns the groups again after ungrouping, so the node matches the groups now held.
        /// </summary>
        public override void Ungroup()
        {
            base.Ungroup();
            // Runs after base.Ungroup, so the groups are aligned against the state the base class
            // leaves.
            AlignParameters();
        }

        /// <summary>
        /// Returns the project-wide multisite object through the same lookup that init and the
        /// SUBPROJECT case use. Those callers check the result for null.
        /// </summary>
        public SysElrivexMultiSite GetMultiSite()
        {
            return ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);
        }
    }
}
