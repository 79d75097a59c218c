/*
 * Models a controller component that owns a set of CDZ devices keyed by index and keeps them in
 * sync with an XML configuration node. init reads the controller attributes, filling in defaults
 * and writing ctrl_type back when it is absent, builds the devices from the cdz_devices children,
 * and then refreshes the property editor. Each property setter updates both its field and the
 * matching attribute on my_node, and the type and gate setters also re-run the visibility logic
 * for the editor. generateCommunicationObj maps the gate KNX groups onto one communication object,
 * lets each device add its own objects, and rebuilds the device list for the server. The license
 * checks depend on the controller type, and HasKNXGroup searches the gate group first and then
 * every device group.
 */
using System.Xml;
using System.ComponentModel;
using commComponents;
using commComponents.CustomAttributes;
using System.Collections;
using System.Collections.Generic;
using commComponents.GlobalizedPropertyGrid;
using GW_Models.Shared;

namespace sysComponents
{
    [UIComponentPriority(2, 1)]
    public class SysCDZController : SysGenericObj
    {
        /// <summary>
        /// Stays null unless the configuration supplies a non-empty ip_address attribute.
        /// </summary>
        private string _ip_address = null;
        private bool _enable_gate = false;
        private KnxReadGroup _knx_gate_command_group = null;
        /// <summary>
        /// Assigned only by generateCommunicationObj, which writes its _index out as the
        /// gate_comm_object attribute.
        /// </summary>
        private CommunicationObject _gate_comm_obj = null;

        /// <summary>
        /// Also the value init falls back to, and writes back, when the ctrl_type attribute is
        /// missing.
        /// </summary>
        private SysCDZControllerType _ctrl_type = SysCDZControllerType.KNX_interfaceSimple;
        /// <summary>
        /// Kept when the ip_port attribute is absent or empty.
        /// </summary>
        private uint _ip_port = 10102;

        // configuration: this tells whether or not disabling this controller
        // turns off all other components within its control
        private bool _off_before_disable = true;

        /// <summary>
        /// Keyed by each device's index, so two configured devices with the same index leave only
        /// the later one.
        /// </summary>
        private Dictionary<int, SysCDZDevice> _devices;

        /// <summary>
        /// Starting with an empty dictionary and an empty gate group lets the properties and
        /// HasKNXGroup work before init has run.
        /// </summary>
        public SysCDZController()
        {
            _devices = new Dictionary<int, SysCDZDevice>();
            _knx_gate_command_group = new KnxReadGroup(true);
        }

        public override void init(System.Xml.XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            if (XmlCfg.Attributes["ctrl_type"] != null)
            {
                // int.Parse throws on non-numeric text, and the cast accepts any integer, even one
                // that matches no named enum value.
                _ctrl_type = (SysCDZControllerType)int.Parse(XmlCfg.Attributes["ctrl_type"].Value);
            }
            else
            {
                // Writing the default back means the node always carries ctrl_type once init has
                // run.
                _ctrl_type = SysCDZControllerType.KNX_interfaceSimple;
                ((XmlElement)XmlCfg).SetAttribute("ctrl_type", ((int)_ctrl_type).ToString());
            }

            XmlAttribute xml_atr = XmlCfg.Attributes["ip_address"];
            if (xml_atr != null && !string.IsNullOrEmpty(xml_atr.Value))
            {
                _ip_address = xml_atr.Value;
            }
            xml_atr = XmlCfg.Attributes["ip_port"];
            if (xml_atr != null && !string.IsNullOrEmpty(xml_atr.Value))
            {
                // uint.Parse throws on negative, non-numeric or too-large text such as "-1" or
                // "99999999999".
                _ip_port = uint.Parse(xml_atr.Value);
            }

            xml_atr = XmlCfg.Attributes["enable_gate"];
            if (xml_atr != null && !string.IsNullOrEmpty(xml_atr.Value))
            {
                // Accepts "1" or "True", the text that true.ToString() produces. The match is
                // case-sensitive, so "true" reads as false. The setter writes "1" or "0".
                _enable_gate = (xml_atr.Value == "1" || xml_atr.Value == true.ToString());
            }
            xml_atr = XmlCfg.Attributes["knx_gate_command_group"];
            // A missing or empty attribute gives an empty group, and only non-empty text is handed
            // to the parsing constructor.
            if (xml_atr == null)
            {
                _knx_gate_command_group = new KnxReadGroup(true);
            }
            else
            {
                string val = xml_atr.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    _knx_gate_command_group = new KnxReadGroup(true, val, null, null);
                }
                else
                {
                    _knx_gate_command_group = new KnxReadGroup(true);
                }
            }

            xml_atr = XmlCfg.Attributes["off_before_disable"];
            if (xml_atr != null && !string.IsNullOrEmpty(xml_atr.Value))
            {
                _off_before_disable = (xml_atr.Value == "1" || xml_atr.Value == true.ToString());
            }

            // init devices
            XmlNode objects = XmlCfg["cdz_devices"];
            // _devices is not cleared here, so devices from an earlier init stay unless a new
            // device with the same index replaces them.
            if (objects != null)
            {
                foreach (XmlNode object_node in objects.ChildNodes)
                {
                    // Children with any other name are skipped, including comment and whitespace
                    // nodes.
                    if (object_node.Name == "CDZDevice")
                    {
                        SysCDZDevice device = new SysCDZDevice();
                        device.init(object_node);
                        // parent is assigned only after device.init returns.
                        device.parent = this;
                        _devices[device.index] = device;
                    }
                }
            }

            // Runs only once every device has been loaded.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Shows or hides properties in the property grid by writing the private field named
        /// commonDefs.BrowsableField on each property's BrowsableAttribute through reflection. It
        /// is called again whenever ctrl_type or enable_gate changes.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

            BrowsableAttribute attributeIP, attributePort, attributeGate;

            // For example, KNX_interfaceSimple and CoolMasterNet make ip_address and ip_port
            // visible, and every other type hides both.
            switch (_ctrl_type)
            {
                case SysCDZControllerType.KNX_interfaceSimple:
                case SysCDZControllerType.CoolMasterNet:
                    attributeIP = (BrowsableAttribute)props["ip_address"].Attributes[typeof(BrowsableAttribute)];
                    attributeIP.GetType().GetField(commonDefs.BrowsableField,
                        System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attributeIP, true);
                    attributeIP = (BrowsableAttribute)props["ip_port"].Attributes[typeof(BrowsableAttribute)];
                    attributeIP.GetType().GetField(commonDefs.BrowsableField,
                        System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attributeIP, true);
                    break;
                default:
                    attributeIP = (BrowsableAttribute)props["ip_address"].Attributes[typeof(BrowsableAttribute)];
                    attributeIP.GetType().GetField(commonDefs.BrowsableField,
                        System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attributeIP, false);
                    attributePort = (BrowsableAttribute)props["ip_port"].Attributes[typeof(BrowsableAttribute)];
                    attributePort.GetType().GetField(commonDefs.BrowsableField,
                        System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attributePort, false);
                    break;
            }

            // The gate group and off_before_disable are both shown only while _enable_gate is
            // true.
            attributeGate = (BrowsableAttribute)props["knx_gate_command_group"].Attributes[typeof(BrowsableAttribute)];
            attributeGate.GetType().GetField(commonDefs.BrowsableField,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic).SetValue(attributeGate, _enable_gate);

            attributeGate = (BrowsableAttribute)props["off_before_disable"].Attributes[typeof(BrowsableAttribute)];
            attributeGate.GetType().GetField(commonDefs.BrowsableField,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic).SetValue(attributeGate, _enable_gate);

            // Without this refresh the grid would keep showing the old visibility.
            propEditorRefresh();
        }

        /// <summary>
        /// Adds nothing and reports success, because the setters already write their values into
        /// my_node.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref System.Xml.XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Returns false if the first gate group yields no object, or if a later gate group maps to
        /// a different object. In either case the devices are not processed and cdz_devices is not
        /// rebuilt.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xel = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            if (_enable_gate)
            {
                // If the gate is enabled but has no groups, no object is created here, and the
                // attribute below is written only if _gate_comm_obj already holds one from an
                // earlier call.
                if (_knx_gate_command_group != null && _knx_gate_command_group.groups.Count > 0)
                {
                    // The first group creates the gate object. The last argument is true exactly
                    // when more groups follow.
                    CommunicationObject first_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(
                        this,
                        _knx_gate_command_group.groups[0].RawAddress,
                        _knx_gate_command_group.groups[0] + "",
                        true,
                        CommunicationObject.ObjFunctionType.gate_comm_obj,
                        comm_objects,
                        ets_coll,
                        null,
                        _knx_gate_command_group.groups.Count > 1);

                    if (first_comm_obj != null)
                    {
                        _gate_comm_obj = first_comm_obj;
                    }
                    else
                    {
                        return false;
                    }

                    // map the remaining groups onto the same comm obj
                    for (int i = 1; i < _knx_gate_command_group.groups.Count; i++)
                    {
                        // Each further group passes first_comm_obj so that it joins that object.
                        CommunicationObject dummy = GenericComponent.KnxGroupIntoCommObjExt(
                            this,
                            _knx_gate_command_group.groups[i].RawAddress,
                            _knx_gate_command_group.groups[i] + "",
                            true,
                            CommunicationObject.ObjFunctionType.gate_comm_obj,
                            comm_objects,
                            ets_coll,
                            first_comm_obj,
                            true);

                        // Example: with groups A, B and C, A creates object X. B and C must each
                        // return X, and any other result ends the whole method with false.
                        if (dummy != first_comm_obj)
                        {
                            return false;
                        }
                    }
                }

                if (_gate_comm_obj != null)
                {
                    // Stores the gate object's _index so the gate can be looked up by index.
                    xel.SetAttribute("gate_comm_object", _gate_comm_obj._index.ToString());
                }
            }

            // Every device adds its communication objects before the device list is rebuilt below.
            foreach (var dev in _devices.Values)
            {
                dev.generateCommunicationObj(oggetto, comm_objects, ets_coll);
            }

            XmlNode devices_node = oggetto["cdz_devices"];
            if (devices_node == null)
            {
                devices_node = doc.CreateElement("cdz_devices");
                oggetto.AppendChild(devices_node);
            }
            // XmlNode.RemoveAll drops every child and attribute, so the list is rebuilt from
            // _devices using the server form from updateNodeForServer, whereas the devices setter
            // uses updateNode.
            devices_node.RemoveAll();
            foreach (var dev in _devices.Values)
            {
                XmlElement dev_el = doc.CreateElement("CDZDevice");
                dev.updateNodeForServer(ref dev_el);
                devices_node.AppendChild(dev_el);
            }

            return true;
        }

        /// <summary>
        /// Only KNX_interfaceSimple needs the CDZQuante_Core license, and any other type is always
        /// valid. This matches getRequiredLicense below.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            if (_ctrl_type != SysCDZControllerType.KNX_interfaceSimple)
            {
                return true;
            }
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.CDZQuante_Core);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            // Any other controller type reports NOLIC.
            if (_ctrl_type == SysCDZControllerType.KNX_interfaceSimple)
            {
                return LicensesManager.CfgLicenseTypes.CDZQuante_Core;
            }
            return LicensesManager.CfgLicenseTypes.NOLIC;
        }

        /// <summary>
        /// Goes through the public properties and returns true on the first match. The gate group
        /// is checked first, then each device in dictionary order.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (knx_gate_command_group != null && knx_gate_command_group.hasKNXGroup(knxGroup))
            {
                return true;
            }
            // Checked because the devices setter can store any value.
            if (devices !=null)
            {
                // Only the group properties listed here are searched, so a new device group
                // property is not found until it is added to this list.
                foreach (SysCDZDevice sysCDZDevice in devices.Values)
                {
                    if (sysCDZDevice.fan_command_group!=null && sysCDZDevice.fan_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.fan_fb_group != null && sysCDZDevice.fan_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_dry_command_group != null && sysCDZDevice.mode_dry_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_auto_command_group != null && sysCDZDevice.mode_auto_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_auto_fb_group != null && sysCDZDevice.mode_auto_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_command_group != null && sysCDZDevice.mode_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_cool_command_group != null && sysCDZDevice.mode_cool_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_cool_fb_group != null && sysCDZDevice.mode_cool_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_dry_fb_group != null && sysCDZDevice.mode_dry_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_fan_command_group != null && sysCDZDevice.mode_fan_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_fan_fb_group != null && sysCDZDevice.mode_fan_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_fb_group != null && sysCDZDevice.mode_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_heat_command_group != null && sysCDZDevice.mode_heat_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mode_heat_fb_group != null && sysCDZDevice.mode_heat_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.on_off_command_group != null && sysCDZDevice.on_off_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mit_on_off_command_group != null && sysCDZDevice.mit_on_off_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.on_off_fb_group != null && sysCDZDevice.on_off_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mit_on_off_fb_group != null && sysCDZDevice.mit_on_off_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.temp_command_group != null && sysCDZDevice.temp_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mit_temp_command_group != null && sysCDZDevice.mit_temp_command_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.temp_fb_group != null && sysCDZDevice.temp_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.mit_temp_fb_group != null && sysCDZDevice.mit_temp_fb_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (sysCDZDevice.temp_actual_knx_group != null && sysCDZDevice.temp_actual_knx_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region Proprietà
        [BrowsableAttribute(true),
        TypeConverter(typeof(MyEnumExpandableConverter)),
        PropertyOrderAttribute(31)]
        public SysCDZControllerType ctrl_type
        {
            get { return _ctrl_type; }
            set
            {
                // Like the other setters, this assumes my_node is set, as it is after init.
                // Casting a null node yields null, and SetAttribute then throws.
                _ctrl_type = value;
                // Stored as the integer value, which is the form init parses back.
                string cv = ((int)value).ToString();
                ((XmlElement)my_node).SetAttribute("ctrl_type", cv);
                // Each device gets this controller reassigned as its parent whenever the type
                // changes.
                foreach (var dev in _devices.Values)
                {
                    dev.parent = this;
                }
                // Re-applies the IP and port visibility for the new type.
                updatePropertyEditorWhenSelected();
            }
        }

        [BrowsableAttribute(true),
        PropertyOrderAttribute(40)]
        public string ip_address
        {
            get { return _ip_address; }
            set
            {
                // The value is written as given, with no format check.
                _ip_address = value;
                ((XmlElement)my_node).SetAttribute("ip_address", value);
            }
        }

        [BrowsableAttribute(true),
        PropertyOrderAttribute(41)]
        public uint ip_port
        {
            get { return _ip_port; }
            set
            {
                // Written as decimal text, which init reads back with uint.Parse.
                _ip_port = value;
                ((XmlElement)my_node).SetAttribute("ip_port", _ip_port.ToString());
            }
        }


        [BrowsableAttribute(true),
        TypeConverter(typeof(MyBoolConverter)),
        PropertyOrderAttribute(44)] // Gate
        public bool enable_gate
        {
            get { return _enable_gate; }
            set
            {
                // Written as "1" or "0", one of the forms init accepts.
                _enable_gate = value;
                ((XmlElement)my_node).SetAttribute("enable_gate", _enable_gate ? "1" : "0");
                // Shows or hides the gate group and off_before_disable.
                updatePropertyEditorWhenSelected();
            }
        }

        [BrowsableAttribute(true),
        ReadOnly(false),
        PropertyOrderAttribute(45),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_gate_command_group
        {
            get { return _knx_gate_command_group; }
            set
            {
                // Appending "" turns a null group into an empty string, which init later reads as
                // an empty group.
                _knx_gate_command_group = value;
                ((XmlElement)my_node).SetAttribute("knx_gate_command_group", _knx_gate_command_group + "");
            }
        }


        [BrowsableAttribute(true),
        TypeConverter(typeof(MyBoolConverter)),
        PropertyOrderAttribute(44)]
        public bool off_before_disable
        {
            get { return _off_before_disable; }
            set
            {
                // Has the same property order value as enable_gate, and its visibility is tied to
                // _enable_gate.
                _off_before_disable = value;
                ((XmlElement)my_node).SetAttribute("off_before_disable", _off_before_disable ? "1" : "0");
            }
        }


        [BrowsableAttribute(true),
        Editor(typeof(SysCDZDeviceCollectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
        PropertyOrderAttribute(50),
        IgnoreSetUndoAttribute,
        EvokeCollectionEditor]
        public Dictionary<int, SysCDZDevice> devices
        {
            get
            {
                return _devices;
            }
            set
            {
                // Unlike the other setters, this tolerates a null my_node, in which case only the
                // field changes. It does not assign dev.parent to the new devices.
                _devices = value;
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode obj_el = my_node["cdz_devices"];
                    if (obj_el == null)
                    {
                        obj_el = doc.CreateElement("cdz_devices");
                        my_node.AppendChild(obj_el);
                    }
                    // The XML list is cleared and rebuilt so it matches the new dictionary
                    // exactly, using the device's plain updateNode form.
                    obj_el.RemoveAll();
                    foreach (var dev in value.Values)
                    {
                        XmlElement dev_el = doc.CreateElement("CDZDevice");
                        dev.updateNode(ref dev_el);
                        obj_el.AppendChild(dev_el);
                    }
                }
            }
        }

        #endregion
    }
}
