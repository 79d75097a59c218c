#region Using directives
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO.Ports;
using System.Collections;

using commComponents;
using System.ComponentModel;
using Utils;

using System.Drawing.Design;
using System.Windows.Forms;
using commComponents.CustomAttributes;

#endregion

namespace sysComponents
{
    /// <summary>
    /// Configuration object for a Modbus slave gateway. It keeps serial or TCP link settings plus a
    /// set of datapoints, and every editable property mirrors its value into the XML node (my_node)
    /// so the project file stays in step with the property grid. It also builds the communication
    /// objects that other parts of the system refer to by index.
    /// </summary>
    [UIComponentPriority(10, 11, 10, true, true)]
    public class SysGatewayModbusSlave : SysGenericObj
    {
        #region VARIABLES

        /// <summary>
        /// The value is stored as an integer in the "commType" attribute, so these numeric values
        /// must stay stable for saved projects to load. Only RS232 shows the serial settings in the
        /// editor; the other two modes show ip_port instead.
        /// </summary>
        public enum ModbusCommType
        {
            RS232 = 0,
            RS232_over_TCP = 1,
            Modbus_TCP = 2,
        }

        /// <summary>
        /// Stored as an integer in the "modbus_type" attribute, so the numeric values must not
        /// change.
        /// </summary>
        public enum ModbusType
        {
            RTU = 0,
            ASCII = 1
        };
        /// <summary>
        /// Read with byte.Parse in init, so a configured value outside 0 to 255, such as "300",
        /// throws instead of being clipped.
        /// </summary>
        private byte _device_id;
        /// <summary>
        /// Stays at -1 when the project has no "com_port_num" attribute, and init writes that -1
        /// back to the node.
        /// </summary>
        private int _com_port_num;
        private int _dataBits;
        private Parity _parity;
        private StopBits _stopBits;
        private int _baudRate;
        /// <summary>
        /// Keyed by each datapoint's own index. When init loads two DataPoint elements with the
        /// same index, the later one replaces the earlier.
        /// </summary>
        public Dictionary<int, SysGatewayModbusDataPointSlave> _data;

        /// <summary>
        /// Set in two ways. generateCommunicationObj creates it and gives it a real position in the
        /// communication object list. In a non-main project, init rebuilds a bare object that
        /// carries only the index read back from the "main_comm_object" attribute.
        /// </summary>
        public CommunicationObject _main_comm_object;
        private bool _customTiming = false;

        /// <summary>
        /// These three timings keep their defaults unless customTiming is on when init runs,
        /// because init reads their attributes only in that case.
        /// </summary>
        private int _wait_after_rts_enabled = 10;
        private int _wait_after_rts_disabled = 10;
        private int _wait_after_write = 5;

        private ModbusCommType _commType = ModbusCommType.RS232;
        /// <summary>
        /// Unlike most settings, init does not write this default back to the node, so the
        /// "ip_port" attribute appears only once the property is set.
        /// </summary>
        private int _ip_port = 502;

        private ModbusType _modbus_type = ModbusType.RTU;

        /// <summary>
        /// Controls the editor visibility of starting_addr and prefix_dash, which are shown only
        /// while this flag is true.
        /// </summary>
        private bool _manage_scheds = false;
        private int _starting_addr = 0;
        private bool _prefix_dash;


        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Creates only the empty datapoint map; all settings come from init.
        /// </summary>
        public SysGatewayModbusSlave()
        {
            _data = new Dictionary<int, SysGatewayModbusDataPointSlave>();            
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Loads every setting from XmlCfg. A missing attribute gets a default, and for most
        /// settings that default is written back into my_node, so the node is complete after the
        /// first load. base.init runs first, and the write-backs cast my_node, so it must already
        /// be set by then. Non-numeric values in the int.Parse fields throw FormatException.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            string tmp_str;
            XmlNode objs_node;
            base.init(XmlCfg, dir);


            if (XmlCfg.Attributes["commType"] != null)
            {
                // The parsed integer is cast without a range check, so a number such as 7 gives an
                // enum value that matches none of the named members.
                _commType = (ModbusCommType)int.Parse(XmlCfg.Attributes["commType"].Value);
            }
            else
            {
                _commType = ModbusCommType.RS232;
                ((XmlElement)my_node).SetAttribute("commType", ((int)_commType).ToString());
            }

            // When the attribute is missing, the field keeps its initializer value of 502 and
            // nothing is written back.
            if (XmlCfg.Attributes["ip_port"] != null)
            {
                _ip_port = int.Parse(XmlCfg.Attributes["ip_port"].Value);
            }


            if (XmlCfg.Attributes["com_port_num"] != null)
            {
                _com_port_num = int.Parse(XmlCfg.Attributes["com_port_num"].Value);
            }
            else
            {
                _com_port_num = -1;
                ((XmlElement)my_node).SetAttribute("com_port_num", _com_port_num.ToString());
            }

            if (XmlCfg.Attributes["modbus_type"] != null)
            {
                _modbus_type = (ModbusType)int.Parse(XmlCfg.Attributes["modbus_type"].Value);
            }
            else
            {
                _modbus_type = ModbusType.RTU;
                ((XmlElement)my_node).SetAttribute("modbus_type", ((int)_modbus_type).ToString());
            }


            if (XmlCfg.Attributes["manage_scheds"] != null)
            {
                tmp_str = XmlCfg.Attributes["manage_scheds"].Value;
                // A value of "1" or "true" (in any letter case) switches the flag on. Any other
                // value leaves the field as it was, which is false on a fresh object.
                if (tmp_str == "1" || tmp_str.ToLower() == "true") _manage_scheds = true;
            }

            if (XmlCfg.Attributes["starting_addr"] != null)
            {
                _starting_addr = int.Parse(XmlCfg.Attributes["starting_addr"].Value);
            }
            else
            {
                // This default is written to XmlCfg itself rather than through my_node.
                _starting_addr = 0;
                ((XmlElement)XmlCfg).SetAttribute("starting_addr", _starting_addr.ToString());
            }


            if (XmlCfg.Attributes["prefix_dash"] != null)
            {
                tmp_str = XmlCfg.Attributes["prefix_dash"].Value;
                if (tmp_str == "1" || tmp_str.ToLower() == "true") _prefix_dash = true;
            }


            if (XmlCfg.Attributes["baudRate"] != null)
            {
                _baudRate = int.Parse(XmlCfg.Attributes["baudRate"].Value);
            }
            else
            {
                // Default serial settings when absent: 57600 baud, 8 data bits, device id 1, no
                // parity and one stop bit.
                _baudRate = 57600;
                ((XmlElement)my_node).SetAttribute("baudRate", _baudRate.ToString());
            }

            if (XmlCfg.Attributes["dataBits"] != null)
            {
                _dataBits = int.Parse(XmlCfg.Attributes["dataBits"].Value);
            }
            else
            {
                _dataBits = 8;
                ((XmlElement)my_node).SetAttribute("dataBits", _dataBits.ToString());
            }

            if (XmlCfg.Attributes["device_id"] != null)
            {
                // byte.Parse rejects negative or too-large ids with an exception.
                _device_id = byte.Parse(XmlCfg.Attributes["device_id"].Value);
            }
            else
            {
                _device_id = 1;
                ((XmlElement)my_node).SetAttribute("device_id", _device_id.ToString());
            }

            if (XmlCfg.Attributes["parity"] != null)
            {
                // Enum.Parse accepts a member name such as "Even" or a numeric string. The default
                // written back uses ToString, which gives the name, for example "None", so it
                // parses again on the next load.
                _parity = (Parity)Enum.Parse(typeof(Parity), XmlCfg.Attributes["parity"].Value);
            }
            else
            {
                _parity = Parity.None;
                ((XmlElement)my_node).SetAttribute("parity", _parity.ToString());
            }

            if (XmlCfg.Attributes["stopBits"] != null)
            {
                _stopBits = (StopBits)Enum.Parse(typeof(StopBits), XmlCfg.Attributes["stopBits"].Value);
            }
            else
            {
                _stopBits = StopBits.One;
                ((XmlElement)my_node).SetAttribute("stopBits", _stopBits.ToString());
            }

            // This goes through the property, so it writes the attribute and refreshes the editor
            // only if _customTiming was already true. The read that follows sets the field
            // directly, which bypasses the setter's write-back and editor refresh.
            customTiming = false;
            if (XmlCfg.Attributes["customTiming"] != null)
            {
                tmp_str = XmlCfg.Attributes["customTiming"].Value;
                if (tmp_str == "1" || tmp_str.ToLower() == "true") _customTiming = true;
            }
            // Timing attributes are ignored while custom timing is off. For example,
            // "wait_after_write" set to 20 with customTiming "0" still leaves the value at 5.
            if (_customTiming)
            {
                if (XmlCfg.Attributes["wait_after_rts_enabled"] != null)
                    _wait_after_rts_enabled = int.Parse(XmlCfg.Attributes["wait_after_rts_enabled"].Value);

                if (XmlCfg.Attributes["wait_after_rts_disabled"] != null)
                    _wait_after_rts_disabled = int.Parse(XmlCfg.Attributes["wait_after_rts_disabled"].Value);

                if (XmlCfg.Attributes["wait_after_write"] != null)
                    _wait_after_write = int.Parse(XmlCfg.Attributes["wait_after_write"].Value);
            }



            // Only child elements named DataPoint are turned into datapoints; any other children
            // of "datapoints" are skipped.
            objs_node = XmlCfg["datapoints"];
            if (objs_node != null)
            {
                foreach (XmlNode oggetto in objs_node.ChildNodes)
                {
                    if (oggetto.Name == "DataPoint")
                    {
                        SysGatewayModbusDataPointSlave arg = new SysGatewayModbusDataPointSlave();
                        arg.init(oggetto);
                        // The datapoint reads its own index during init, and that index becomes
                        // the dictionary key.
                        _data[arg.index] = arg;
                    }
                }
            }


            // Restores a reference to the main communication object from the index that
            // generateCommunicationObj stored in the "main_comm_object" attribute. If the helper
            // does not report success, _main_comm_object is left untouched.
            if (!is_main_project)
            {
                int main_comm_obj_index = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_obj_index))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_comm_obj_index;
                }
            }


            // Runs only after all settings and datapoints are loaded, so it sees the final
            // configuration.
            generateStatusAndCommandsAfterInit();
        }
            
        /// <summary>
        /// Returns true as soon as any datapoint's KNX group matches. Datapoints without a group
        /// are skipped. If none match, the decision falls back to the base object's own groups.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (data != null)
            {
                foreach (SysGatewayModbusDataPointSlave dp in data.Values)
                {
                    if (dp.knx_group != null && dp.knx_group.hasKNXGroup(knxGroup)) return true;
                }
            }
            return base.HasKNXGroup(knxGroup);
        }

        public override void generateCommandDescs()
        {
        }
        /// <summary>
        /// Removes the commands that were registered under this object's HTML name and index.
        /// </summary>
        public override void removeCommandDescs()
        {
            string v_objHtmlName = this.getHtmlName();

            removeCommandsFromSystemByObjectHtmlNameAndIndex(v_objHtmlName, this.index);
        }

        /// <summary>
        /// Adds nothing to elem and always reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Rewrites the "datapoints" child of oggetto from the current _data, using the server form
        /// of each datapoint (updateNodeForServer) rather than the updateNode form used by saveData
        /// and the data setter.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xml_el = (XmlElement)oggetto;
            XmlDocument config = oggetto.OwnerDocument;

            XmlNode data_node = oggetto["datapoints"];
            if (data_node == null)
            {
                data_node = config.CreateElement("datapoints");
                oggetto.AppendChild(data_node);
            }
            // RemoveAll clears the old DataPoint children (and any attributes of the node), so
            // repeated calls replace the list instead of appending duplicates.
            data_node.RemoveAll();

            foreach (SysGatewayModbusDataPointSlave dp in this._data.Values)
            {
                XmlElement dp_el = config.CreateElement("DataPoint");
                dp.updateNodeForServer(ref dp_el);
                data_node.AppendChild(dp_el);
            }
        }

        /// <summary>
        /// Registers the main communication object first and records its list position in the
        /// "main_comm_object" attribute. It then walks every datapoint: one with KNX groups gets a
        /// bus object linked to its first group, and each datapoint processed gets a UI object. The
        /// method returns false as soon as one bus link fails.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xml_el = (XmlElement)oggetto;
            XmlDocument config = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.COMMUNICATION;
            // ArrayList.Add returns the position of the new item, and that position serves as the
            // object's index. On an empty list the main object gets index 0.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            xml_el.SetAttribute("main_comm_object", _main_comm_object._index.ToString());


            foreach (SysGatewayModbusDataPointSlave dp in this._data.Values)
            {
                // Only the first group of a datapoint is linked, even when it has several.
                if (dp.knx_group != null && dp.knx_group.groups.Count > 0)
                {
                    CommunicationObject.ObjFunctionType function;
                    // Maps the datapoint's KNX value type to a communication function, and any
                    // unlisted type falls back to on_off. For example, UInt_2byte maps to
                    // temp_value, while Int_2byte maps to TEMP_VALUE_SIGNED.
                    switch (dp.knx_data_type)
                    {
                        case SysLogValueType.bit:     function = CommunicationObject.ObjFunctionType.on_off; break;
                        case SysLogValueType.SCENE:    function = CommunicationObject.ObjFunctionType.SceneControl; break;
                        case SysLogValueType.UInt_1byte:    function = CommunicationObject.ObjFunctionType.value1byte; break;
                        case SysLogValueType.D8B:      function = CommunicationObject.ObjFunctionType.value14byte; break;
                        case SysLogValueType.Int_1byte:    function = CommunicationObject.ObjFunctionType.value1bytesigned; break;
                        case SysLogValueType.Float:    function = CommunicationObject.ObjFunctionType.FLOAT; break;
                        case SysLogValueType.time:     function = CommunicationObject.ObjFunctionType.value_time; break;
                        case SysLogValueType.date:     function = CommunicationObject.ObjFunctionType.value_date; break;
                        case SysLogValueType.UInt_2byte:   function = CommunicationObject.ObjFunctionType.temp_value; break;
						case SysLogValueType.Int_2byte: function = CommunicationObject.ObjFunctionType.TEMP_VALUE_SIGNED; break;
                        case SysLogValueType.DIMMING:  function = CommunicationObject.ObjFunctionType.dimm; break;
                        case SysLogValueType.BLIND:    function = CommunicationObject.ObjFunctionType.PERC_SETTING; break;
                        case SysLogValueType.LIGHT:    function = CommunicationObject.ObjFunctionType.LIGHT_VALUE; break;
                        default:                 function = CommunicationObject.ObjFunctionType.on_off; break;
                    }

                    
                    CommunicationObject tmp_in_comm_obj = KnxGroupIntoCommObjExt(this, dp.knx_group.groups[0].RawAddress, dp.knx_group.groups[0].ToString(), true, function, comm_objects, ets_coll);

                    if (tmp_in_comm_obj != null)
                    {
                        dp._bus_comm_obj = tmp_in_comm_obj;
                    }
                    else
                    {
                        // Returning here stops the loop. The current datapoint and every later one
                        // get no UI object, and the objects already added stay in comm_objects.
                        return false;
                    }
                }

                // Every datapoint reached gets a UI object, whether or not it has a KNX group.
                // With three datapoints and no failures, comm_objects gains the main object plus
                // three UI objects, in addition to whatever KnxGroupIntoCommObjExt adds.
                dp._ui_comm_obj = new CommunicationObject();
                dp._ui_comm_obj._type = CommunicationObject.ObjType.UI;
                dp._ui_comm_obj._funct_type = dp._function;
                dp._ui_comm_obj._index = comm_objects.Add(dp._ui_comm_obj);
            }


            return true;
        }

        /// <summary>
        /// The object is usable only when a Modbus protocol license is stored; getRequiredLicense
        /// below names the same license type.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.PROTOCOL_MODBUS);
        }
        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.PROTOCOL_MODBUS;
        }

        /// <summary>
        /// Serial mode shows port, baud rate, framing and the customTiming switch, and the three
        /// timing fields appear only while customTiming is on. The network modes hide all of these
        /// and show ip_port. The schedule fields follow manage_scheds in every mode, and the editor
        /// is refreshed at the end so the changes appear.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            if (_commType == ModbusCommType.RS232)
            {
                SetPropertyVisibility("com_port_num", true);
                SetPropertyVisibility("baudRate", true);
                SetPropertyVisibility("dataBits", true);
                SetPropertyVisibility("parity", true);
                SetPropertyVisibility("stopBits", true);
                SetPropertyVisibility("ip_port", false);

                SetPropertyVisibility("customTiming", true);
                SetPropertyVisibility("wait_after_rts_enabled", customTiming);
                SetPropertyVisibility("wait_after_rts_disabled", customTiming);
                SetPropertyVisibility("wait_after_write", customTiming);
            }
            else
            {
                SetPropertyVisibility("com_port_num", false);
                SetPropertyVisibility("baudRate", false);
                SetPropertyVisibility("dataBits", false);
                SetPropertyVisibility("parity", false);
                SetPropertyVisibility("stopBits", false);
                SetPropertyVisibility("ip_port", true);
                SetPropertyVisibility("wait_after_rts_enabled", false);
                SetPropertyVisibility("wait_after_rts_disabled", false);
                SetPropertyVisibility("wait_after_write", false);
                SetPropertyVisibility("customTiming", false);
            }

            
            SetPropertyVisibility("manage_scheds", true);
            SetPropertyVisibility("starting_addr", manage_scheds);
            SetPropertyVisibility("prefix_dash", manage_scheds);

            propEditorRefresh();
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// The setter writes the id as a decimal string, which byte.Parse in init reads back.
        /// </summary>
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(43)]
        public byte device_id
        {
            get
            {
                return _device_id;
            }

            set
            {                           
                _device_id = value;
                ((XmlElement)my_node).SetAttribute("device_id", value.ToString());
            }
        }


        /// <summary>
        /// The setter always writes the attribute and refreshes the editor, even when the value is
        /// unchanged, so switching between serial and network modes flips the visible fields at
        /// once.
        /// </summary>
        [TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(40)]
        public ModbusCommType commType
        {
            get
            {
                return _commType;
            }

            set
            {
                _commType = value;
                ((XmlElement)my_node).SetAttribute("commType", ((int)value).ToString());
                updatePropertyEditorWhenSelected();
            }
        }   
        
        /// <summary>
        /// Setting the port is what first creates the "ip_port" attribute, because init never
        /// writes a default for it.
        /// </summary>
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(42)]
        public int ip_port
        {
            get
            {
                return _ip_port;
            }

            set
            {
                _ip_port = value;
                ((XmlElement)my_node).SetAttribute("ip_port", value.ToString());
            }
        }

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(43)]
        public int com_port_num
        {
            get
            {
                return _com_port_num;
            }

            set
            {
                _com_port_num = value;
                ((XmlElement)my_node).SetAttribute("com_port_num", value.ToString());
            }
        }


        /// <summary>
        /// The attribute write and the editor refresh happen only when the value actually changes.
        /// </summary>
        [TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(45)]
        public ModbusType modbus_type
        {
            get
            {
                return _modbus_type;
            }

            set
            {
                if (value != _modbus_type)
                {
                    _modbus_type = value;
                    ((XmlElement)my_node).SetAttribute("modbus_type", ((int)value).ToString());
                    updatePropertyEditorWhenSelected();
                }
            }
        }


        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(51)]
        public int baudRate
        {
            get
            {
                return _baudRate;
            }

            set
            {
                _baudRate = value;
                ((XmlElement)my_node).SetAttribute("baudRate", value.ToString());
            }
        }

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(52)]
        public int dataBits
        {
            get
            {
                return _dataBits;
            }

            set
            {
                _dataBits = value;
                ((XmlElement)my_node).SetAttribute("dataBits", value.ToString());
            }
        }

        /// <summary>
        /// Stored by member name, which matches the Enum.Parse call in init.
        /// </summary>
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(53)]
        public Parity parity
        {
            get
            {
                return _parity;
            }

            set
            {
                _parity = value;
                ((XmlElement)my_node).SetAttribute("parity", value.ToString());
            }
        }



        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(54)]
        public StopBits stopBits
        {
            get
            {
                return _stopBits;
            }

            set
            {
                _stopBits = value;
                ((XmlElement)my_node).SetAttribute("stopBits", value.ToString());
            }
        }

        /// <summary>
        /// Stored as "1" or "0", both of which init understands. Because a change shows or hides
        /// the timing fields, the editor is refreshed only when the value differs.
        /// </summary>
        [TypeConverter(typeof(commComponents.MyBoolConverter))]
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(71)]
        public bool customTiming
        {
            get
            {
                return _customTiming;
            }

            set
            {
                if (value != _customTiming)
                {
                    _customTiming = value;
                    ((XmlElement)my_node).SetAttribute("customTiming", value ? "1" : "0");
                    updatePropertyEditorWhenSelected();
                }
            }
        }


        /// <summary>
        /// The setter saves the value even while customTiming is off, but init reads it back only
        /// when customTiming is on.
        /// </summary>
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(72)]
        public int wait_after_rts_enabled
        {
            get
            {
                return _wait_after_rts_enabled;
            }

            set
            {
                _wait_after_rts_enabled = value;
                ((XmlElement)my_node).SetAttribute("wait_after_rts_enabled", value.ToString());
            }
        }

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(73)]
        public int wait_after_rts_disabled
        {
            get
            {
                return _wait_after_rts_disabled;
            }

            set
            {
                _wait_after_rts_disabled = value;
                ((XmlElement)my_node).SetAttribute("wait_after_rts_disabled", value.ToString());
            }
        }
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(74)]
        public int wait_after_write
        {
            get
            {
                return _wait_after_write;
            }

            set
            {
                _wait_after_write = value;
                ((XmlElement)my_node).SetAttribute("wait_after_write", value.ToString());
            }
        }




        /// <summary>
        /// Edited through the collection editor. The setter replaces the whole map and then
        /// rebuilds the "datapoints" XML child with each datapoint's updateNode form. While my_node
        /// is null, only the field changes and nothing is written.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysGatewayModbusSlaveDataTypeCollectionEditor), typeof(UITypeEditor))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(50)]
        [commComponents.GlobalizedPropertyGrid.IgnoreSetUndo]
        [EvokeCollectionEditor()]
        public Dictionary<int, SysGatewayModbusDataPointSlave> data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
                if (my_node != null)
                {
                    XmlDocument config = my_node.OwnerDocument;

                    XmlNode data_node = my_node["datapoints"];
                    if (data_node == null)
                    {
                        data_node = config.CreateElement("datapoints");
                        my_node.AppendChild(data_node);
                    }
                    // Clearing first means the rebuilt node holds exactly the datapoints in the
                    // new map.
                    data_node.RemoveAll();

                    foreach (SysGatewayModbusDataPointSlave dp in value.Values)
                    {
			            XmlElement dp_el = config.CreateElement("DataPoint");
			            dp.updateNode(ref dp_el);
			            data_node.AppendChild(dp_el);
			        }
                }
            }
        }

        /// <summary>
        /// bool.ToString stores "True" or "False". init lowercases the value before comparing, so
        /// the value survives a save and reload. The editor refresh updates the visibility of
        /// starting_addr and prefix_dash.
        /// </summary>
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(75)]
        public bool manage_scheds
        {
            get
            {
                return _manage_scheds;
            }

            set
            {
                _manage_scheds = value;
                ((XmlElement)my_node).SetAttribute("manage_scheds", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }


        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(76)]
        public int starting_addr
        {
            get
            {
                return _starting_addr;
            }

            set
            {
                _starting_addr = value;
                ((XmlElement)my_node).SetAttribute("starting_addr", value.ToString());
            }
        }
        

        /// <summary>
        /// Also stored as "True" or "False", which init accepts through its lowercase comparison.
        /// </summary>
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(77)]
        public bool prefix_dash
        {
            get
            {
                return _prefix_dash;
            }

            set
            {
                _prefix_dash = value;
                ((XmlElement)my_node).SetAttribute("prefix_dash", value.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Serializes the current datapoints into my_node the same way the data setter does. This
        /// is useful after datapoints were changed in place, without assigning a new map, so that
        /// the XML matches them. my_node must be set before calling this.
        /// </summary>
        public void saveData()
        {
            XmlDocument config = my_node.OwnerDocument;
            XmlNode data_node = my_node["datapoints"];
            if (data_node == null)
            {
                data_node = config.CreateElement("datapoints");
                my_node.AppendChild(data_node);
            }
            data_node.RemoveAll();

            foreach (SysGatewayModbusDataPointSlave dp in data.Values)
            {
                XmlElement dp_el = config.CreateElement("DataPoint");
                dp.updateNode(ref dp_el);
                data_node.AppendChild(dp_el);
            }
        }
    }
}
