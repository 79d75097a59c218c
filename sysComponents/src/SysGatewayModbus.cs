/*
 * Configures a Modbus gateway component (serial RTU/ASCII, serial over TCP, or Modbus TCP) and
 * keeps every setting mirrored in its XML node. init reads each setting from XML and writes
 * missing ones back with defaults, then loads the DataPoint children into two dictionaries: _data,
 * keyed by index, and _data_by_key, keyed by "slave|address". The property setters write each
 * change straight back to my_node, and saveData or the data setter rebuild the datapoints element
 * from the dictionaries. generateCommunicationObj adds the gateway's communication objects to the
 * shared comm_objects list and records their list positions, so later lookups depend on that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using commComponents;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO.Ports;
using Utils;


namespace sysComponents
{
	/// <summary>
	/// Gateway component whose settings live both in private fields and as attributes on my_node;
	/// every setter updates both, so the XML stays the persistent copy.
	/// </summary>
	[CustomAttributes.UIComponentPriority(10, 10, 1000, true, true)]
	public class SysGatewayModbus : SysGenericObj
	{
		#region ENUM

		#region ModbusCommType
		/// <summary>
		/// Stored in XML as its integer value (see init and the commType setter), so reordering
		/// these members would change how saved configurations load.
		/// </summary>
		public enum ModbusCommType { RS232, RS232_over_TCP, Modbus_TCP }
		#endregion

		#region ModbusType
		/// <summary>
		/// Also stored as an integer, so member order is part of the saved format.
		/// </summary>
		public enum ModbusType { RTU, ASCII};
		#endregion

		#region SendDataProto
		/// <summary>
		/// Unlike the two enums above, this one is stored by member name, so renaming a member
		/// stops saved configurations from parsing in init.
		/// </summary>
		public enum SendDataProto { standard1IME, standard2FCC, standard3Interel, custom };
		#endregion
		#endregion

		#region RESOURCES FOR LOCALIZATION
		/// <summary>
		/// Resource class used to look up localized strings for this component.
		/// </summary>
		public Type LocalResource = typeof(sysComponents.Resources.SysGatewayModbus);
		#endregion

		#region ATTRUBUTES
		/// <summary>
		/// Used as the default when the wait_after_rts_enabled attribute is absent; init does not
		/// write this default back to XML.
		/// </summary>
		private int _wait_after_rts_enabled = 100;
		/// <summary>
		/// Same rule as _wait_after_rts_enabled: kept at 100 unless the attribute is present.
		/// </summary>
		private int _wait_after_rts_disabled = 100;
		private int _com_port_num;
		private int _dataBits;
		private Parity _parity;
		private StopBits _stopBits;
		private int _baudRate;
		private int _poll_rate_base_time;
		private int _poll_write_base_time;
		/// <summary>
		/// Primary datapoint store keyed by each datapoint's index; it holds every datapoint,
		/// including those marked reuse.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, SysGatewayModbusDataPoint> _data;
		/// <summary>
		/// Secondary lookup keyed by slave address and data address joined with "|", for example
		/// "3|40001"; init and the data setter leave out datapoints whose reuse flag is true.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, SysGatewayModbusDataPoint> _data_by_key;
		/// <summary>
		/// Set by generateCommunicationObj, or rebuilt from the stored main_comm_object index in
		/// init when this is not the main project.
		/// </summary>
		public CommunicationObject _main_comm_object;
		/// <summary>
		/// Has no initializer, so it stays 0 when the attribute is missing.
		/// </summary>
		private int _wait_after_write;
		private SendDataProto _sendProto;
		private ModbusCommType _commType;
		private string _ip_address;
		/// <summary>
		/// Defaults to 502, the standard Modbus TCP port, when ip_port is absent; this default is
		/// not written back to XML.
		/// </summary>
		private int _ip_port = 502;
		private ModbusType _modbus_type;
		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Both dictionaries are created here so data and the lookup methods work even before init
		/// loads any datapoints.
		/// </summary>
		public SysGatewayModbus()
		{
			// Start empty; init fills them from the datapoints element.
			_data = new System.Collections.Generic.Dictionary<int, SysGatewayModbusDataPoint>();
			_data_by_key = new System.Collections.Generic.Dictionary<string, SysGatewayModbusDataPoint>();
		}
		#endregion

		#region METHODS

		#region init
        /// <summary>
        /// Reads the configuration in a fixed order: base settings, connection settings, timings,
        /// datapoints, then the communication object. For most attributes a missing value gets a
        /// default that is also written to my_node, so the next save contains it. Integer
        /// attributes go through int.Parse and enum-name attributes through Enum.Parse, so a
        /// malformed value throws and stops init partway through.
        /// </summary>
        public override void init(XmlNode XmlCfg,string dir )
		{
			// Runs first; the default write-backs below target my_node rather than XmlCfg.
			base.init(XmlCfg,dir);

            if (XmlCfg.Attributes["commType"] != null)
            {
                // Parsed as an integer and cast, matching how the commType setter stores it.
                _commType = (ModbusCommType)int.Parse(XmlCfg.Attributes["commType"].Value);
            }
            else
            {
                // Serial RS232 is the default when no commType is stored.
                _commType = ModbusCommType.RS232;
				((XmlElement)my_node).SetAttribute("commType", ((int)_commType).ToString());
            }


            // No default and no write-back: _ip_address stays null when the attribute is missing.
            if (XmlCfg.Attributes["ip_address"] != null)
            {
                _ip_address = (XmlCfg.Attributes["ip_address"].Value);
            }

            if (XmlCfg.Attributes["ip_port"] != null)
            {
                // Overrides the 502 field default only when the attribute is present.
                _ip_port = int.Parse(XmlCfg.Attributes["ip_port"].Value);
            }



			if (XmlCfg.Attributes["com_port_num"] != null)
            {
                _com_port_num = int.Parse(XmlCfg.Attributes["com_port_num"].Value);
            }
            else
            {
                // -1 is stored and written back when no com_port_num attribute exists.
                _com_port_num = -1;
                ((XmlElement)my_node).SetAttribute("com_port_num", _com_port_num.ToString());
            }

            if (XmlCfg.Attributes["modbus_type"] != null)
            {
                // Stored as an integer like commType.
                _modbus_type = (ModbusType)int.Parse(XmlCfg.Attributes["modbus_type"].Value);
            }
            else
            {
                _modbus_type = ModbusType.RTU;
				((XmlElement)my_node).SetAttribute("modbus_type", ((int)_modbus_type).ToString());
            }


            if (XmlCfg.Attributes["baudRate"] != null)
            {
                _baudRate = int.Parse(XmlCfg.Attributes["baudRate"].Value);
            }
            else
            {
				// Serial defaults applied here and below give 57600 baud, 8 data bits, no parity
				// and one stop bit when the attributes are absent.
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

            if (XmlCfg.Attributes["parity"] != null)
            {
                // Parity and StopBits are stored by enum name (for example "None" or "One"),
                // matching what their setters write.
                _parity = (Parity)Enum.Parse(typeof(Parity),XmlCfg.Attributes["parity"].Value );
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

            if (XmlCfg.Attributes["poll_rate_base_time"] != null)
            {
                _poll_rate_base_time = int.Parse(XmlCfg.Attributes["poll_rate_base_time"].Value);
            }
            else
            {
                // Both poll base times default to 1000 when missing and are written back.
                _poll_rate_base_time = 1000;
                ((XmlElement)my_node).SetAttribute("poll_rate_base_time", _poll_rate_base_time.ToString());
            }

            if (XmlCfg.Attributes["poll_write_base_time"] != null)
            {
                _poll_write_base_time = int.Parse(XmlCfg.Attributes["poll_write_base_time"].Value);
            }
            else
            {
                _poll_write_base_time = 1000;
                ((XmlElement)my_node).SetAttribute("poll_write_base_time", _poll_write_base_time.ToString());
            }

			if (XmlCfg.Attributes["sendDataProto"] != null)
            {
                // Parsed by name, so the XML value must match a SendDataProto member such as
                // "custom".
                _sendProto = (SendDataProto)Enum.Parse(typeof(SendDataProto), XmlCfg.Attributes["sendDataProto"].Value);
            }
            else
            {
                _sendProto = SendDataProto.standard1IME ;
                ((XmlElement)my_node).SetAttribute("sendDataProto", _sendProto.ToString());
            }


            // The three wait settings differ from the settings above: when missing, the field
            // defaults stay in place and nothing is written back to XML.
            if (XmlCfg.Attributes["wait_after_rts_enabled"] != null)
            {
                _wait_after_rts_enabled = int.Parse(XmlCfg.Attributes["wait_after_rts_enabled"].Value);
            }

            if (XmlCfg.Attributes["wait_after_rts_disabled"] != null)
            {
                _wait_after_rts_disabled = int.Parse(XmlCfg.Attributes["wait_after_rts_disabled"].Value);
            }

            if (XmlCfg.Attributes["wait_after_write"] != null)
            {
                _wait_after_write = int.Parse(XmlCfg.Attributes["wait_after_write"].Value);
            }

			// XmlCfg["datapoints"] returns the first child element with that name, or null when
			// there is none, in which case no datapoints are loaded.
			XmlNode n = XmlCfg["datapoints"];
			if (n != null)
			{
				foreach (XmlNode x  in n.ChildNodes)
				{
					// Only DataPoint children are read; other node types such as comments or
					// whitespace are skipped.
					if (x.Name == "DataPoint")
					{
						SysGatewayModbusDataPoint dp = new SysGatewayModbusDataPoint();
						dp.init(x);
						// Indexed by the datapoint's own index, so two DataPoint entries with the
						// same index leave only the later one.
						_data[dp.index] = dp;
                        // Datapoints flagged reuse stay out of the slave|address map, so
                        // getDataPointBySlaveAndAddress and removeDataPointBySlaveAndAddress
                        // cannot find them. Two non-reuse points with the same slave and address
                        // leave only the later one in the map.
                        if ( dp.reuse == false )
                            _data_by_key[dp.slave_address.ToString() + "|" + dp.data_address.ToString()] = dp;					
                    }
				}
			}



            // Outside the main project, no new communication object is allocated. Instead, one is
            // rebuilt that carries only the index saved by generateCommunicationObj, so it points
            // at the same slot.
            if (!is_main_project)
            {
                int temp = -1;
                // _main_comm_object is set only when this call returns true; otherwise it keeps
                // its previous value.
                if (Extensions.GetAttributeAsInt((System.Xml.XmlElement)XmlCfg, "main_comm_object", out temp, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = temp;
                }
            }
			
			// Called last so the command and status generation sees the fully loaded settings and
			// datapoints.
			generateStatusAndCommandsAfterInit();
		}
		#endregion

		#region generateCommand
        /// <summary>
        /// Registers five Modbus write commands for this object. Their labels end in the Modbus
        /// function code: 5 (single coil), 6 (single register), 16 (multiple registers), 22 (mask
        /// write register) and 15 (multiple coils). Each command's parameter list matches what that
        /// function needs.
        /// </summary>
        public override void generateCommandDescs()
		{
			// Existing descriptors for this object are cleared first, so calling this method again
			// does not register duplicates.
			removeCommandDescs();

            // Used both to register and, in removeCommandDescs, to find these commands, so the two
            // must use the same name and index.
            string objName = getHtmlName();

            // Function 5 writes one coil and takes only slave address, coil address and value.
            new GenericCommandDesc("SendModbusValue",
                name +"-"+ sysComponents.Resources.SysGatewayModbus.Send_modbus_value_with_function +" 5", 
                    3, 
                    new GenericCommandParam[] { 
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.modbus_address, "modbus_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.coil_address, "coil_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.value, "value",GenericCommandParam.GenericCommandParamType.numeric)
                    },
                    objName,
                    index,
                    this,
                    1112, 
                    10, 
                    10,
                    0
                ).addCommandToSystem();

            // Function 6 adds an n_byte parameter to the single-coil set.
            new GenericCommandDesc("SendModbusValue",
                name + "-" + sysComponents.Resources.SysGatewayModbus.Send_modbus_value_with_function + " 6",
                    4,
                    new GenericCommandParam[] { 
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.modbus_address, "modbus_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.coil_address, "coil_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.value, "value",GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.n_byte, "n_byte",GenericCommandParam.GenericCommandParamType.numeric)
                    },
                    objName,
                    index,
                    this,
                    1110, 
                    10, 
                    10,
                    1
                ).addCommandToSystem();

            // Function 16 addresses a first register rather than a coil.
            new GenericCommandDesc("SendModbusValue",
                name + "-" + sysComponents.Resources.SysGatewayModbus.Send_modbus_value_with_function + " 16",
                    4,
                    new GenericCommandParam[] { 
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.modbus_address, "modbus_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.first_register_address, "first_register_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.value, "value",GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.n_byte, "n_byte",GenericCommandParam.GenericCommandParamType.numeric)
                    },
                    objName,
                    index,
                    this,
                    1111,
                    10,
                    10,
                    2
                ).addCommandToSystem();



            // Function 22 takes a bit mask that selects which bits of the register are changed.
            new GenericCommandDesc("SendModbusValue",
                name + "-" + sysComponents.Resources.SysGatewayModbus.Send_modbus_Word_with_function + " 22",
                    4,
                    new GenericCommandParam[] { 
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.modbus_address, "modbus_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.first_register_address, "first_register_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.value, "value",GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.selected_bits_mask, "selected_bits_mask",GenericCommandParam.GenericCommandParamType.numeric)
                    },
                    objName,
                    index,
                    this,
                    1113,
                    10,
                    10,
                    3
                ).addCommandToSystem();

            // Function 15 takes the number of coils to write, starting at the first address.
            new GenericCommandDesc("SendModbusValue",
                name + "-" + sysComponents.Resources.SysGatewayModbus.Send_modbus_Word_with_function + " 15",
                    4,
                    new GenericCommandParam[] { 
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.modbus_address, "modbus_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.first_register_address, "first_register_address", GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.value, "value",GenericCommandParam.GenericCommandParamType.numeric),
                                new GenericCommandParam(sysComponents.Resources.SysGatewayModbus.num_of_coils, "num_of_coils",GenericCommandParam.GenericCommandParamType.numeric)
                    },
                    objName,
                    index,
                    this,
                    1114,
                    10,
                    10,
                    3
                ).addCommandToSystem();
		}

		/// <summary>
		/// Removes every command registered under this object's HTML name and index, which covers
		/// all five added by generateCommandDescs.
		/// </summary>
		public override void removeCommandDescs()
        {
            string objName = getHtmlName();

            removeCommandsFromSystemByObjectHtmlNameAndIndex(objName, index);
		}
#endregion
		#region AdditionalInitToXmlElem
        /// <summary>
        /// Adds nothing to the element and always reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
			
            return true;
        }
		#endregion

        #region generateCommunicationObjPost
        /// <summary>
        /// Rebuilds the datapoints element of the given node in the server-side format from
        /// updateNodeForServer, as opposed to the updateNode format used by saveData and the data
        /// setter.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement nodoModificato = (XmlElement)oggetto;

            // creazione documento
            XmlDocument tempDoc = oggetto.OwnerDocument;

            
            // Creates the datapoints element if it is missing, so the loop below always has a
            // parent to append to.
            XmlNode datapoints = oggetto["datapoints"];
            if (datapoints == null)
            {
                datapoints = tempDoc.CreateElement("datapoints");
                oggetto.AppendChild(datapoints);
            }
            // Clears old children first; without this, each call would append another full copy of
            // the datapoints.
            datapoints.RemoveAll();
            // Output order follows _data's enumeration order, not sorted by index.
            foreach (SysGatewayModbusDataPoint dp in _data.Values)
			{
				XmlElement dpElement = tempDoc.CreateElement("DataPoint");
				dp.updateNodeForServer(ref dpElement);
				datapoints.AppendChild(dpElement);
			}
        }
        #endregion

		#region generateCommunicationObj
        /// <summary>
        /// Adds this gateway's communication objects to the shared comm_objects list. The first is
        /// the main bidirectional bus object. Then, for each datapoint, an optional KNX bus object
        /// is added, followed by a UI output object. An object's _index is its position in
        /// comm_objects, returned by ArrayList.Add. The method returns false as soon as a KNX group
        /// cannot be turned into a communication object; objects already added stay in the list.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects,System.Collections.Hashtable ets_coll)
        {
            XmlElement nodoModificato = (XmlElement)oggetto;

            // creazione documento
            XmlDocument tempDoc = oggetto.OwnerDocument;


			_main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.INPUT_FROM_BUS_AND_OUTPUT_TO_BUS;
            // ArrayList.Add returns the position of the new element, which becomes the object's
            // index; for example, if comm_objects already holds 7 items, the index is 7.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);

			// Saved on the node so init can rebuild _main_comm_object from this index when loading
			// outside the main project.
			nodoModificato.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            foreach (SysGatewayModbusDataPoint dataPoint in _data.Values)
            {

                // Only datapoints bridged to KNX get a bus object; every datapoint reached by the
                // loop still gets a UI object below.
                if (dataPoint.use_knx_gateway)
                {
                    CommunicationObject.ObjFunctionType comm_obj_function;
                    // Maps the datapoint's KNX value type to a communication-object function type;
                    // any type not listed falls back to fl07ValueDpt6001.
                    switch (dataPoint.knx_data_type)
                    {
                        case SysLogValueType.UInt_1byte: comm_obj_function = CommunicationObject.ObjFunctionType.fl07ValueDpt6001; break;
                        case SysLogValueType.Int_1byte: comm_obj_function = CommunicationObject.ObjFunctionType.fl08ValueDpt6001; break;
                        case SysLogValueType.UInt_2byte: comm_obj_function = CommunicationObject.ObjFunctionType.floating; break;
                        case SysLogValueType.Int_2byte: comm_obj_function = CommunicationObject.ObjFunctionType.value2bytesigned; break;
                        case SysLogValueType.UInt_4byte: comm_obj_function = CommunicationObject.ObjFunctionType.value4byteunsigned; break;
                        case SysLogValueType.Int_4byte: comm_obj_function = CommunicationObject.ObjFunctionType.value4bytesigned; break;
                        case SysLogValueType.Float: comm_obj_function = CommunicationObject.ObjFunctionType.value1byte; break;
                        case SysLogValueType.bit: comm_obj_function = CommunicationObject.ObjFunctionType.on_off; break;
                        case SysLogValueType.String: comm_obj_function = CommunicationObject.ObjFunctionType.value14byte; break;
                        case SysLogValueType.RGB: comm_obj_function = CommunicationObject.ObjFunctionType.RGB; break;
                        case SysLogValueType.HSV: comm_obj_function = CommunicationObject.ObjFunctionType.HSV; break;
                        case SysLogValueType.DATETIME: comm_obj_function = CommunicationObject.ObjFunctionType.datTwelve; break;
                        case SysLogValueType.ALARMCLASS: comm_obj_function = CommunicationObject.ObjFunctionType.alarmCla; break;
                        default: comm_obj_function = CommunicationObject.ObjFunctionType.fl07ValueDpt6001; break;
                    }

                    // A bus object is created only for datapoints that take values from KNX; a
                    // datapoint that only sends toward KNX gets none here.
                    if (dataPoint.from_knx)
                    {
                        // Without from_knx_diff the ordinary knx_group is used; with it, the
                        // separate knx_group_recv is used as the receiving group.
                        if (!dataPoint.from_knx_diff)
                        {
                            // Only the first group address is bound. An empty or null group skips
                            // the binding without failing, leaving _bus_comm_obj unchanged.
                            if (dataPoint.knx_group != null && dataPoint.knx_group.groups.Count > 0)
                            {
                                if ((dataPoint._bus_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, dataPoint.knx_group.groups[0].RawAddress, dataPoint.knx_group.groups[0].ToString(), true, comm_obj_function, comm_objects, ets_coll)) != null)
                                {

                                }
                                else
                                {
                                    // Returns at once, so later datapoints get neither bus nor UI
                                    // objects.
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            if (dataPoint.knx_group_recv != null && dataPoint.knx_group_recv.groups.Count > 0)
                            {
                                if ((dataPoint._bus_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, dataPoint.knx_group_recv.groups[0].RawAddress, dataPoint.knx_group_recv.groups[0].ToString(), true, comm_obj_function, comm_objects, ets_coll)) != null)
                                {

                                }
                                else
                                {
                                    // Same early exit as the non-diff branch, for the receive
                                    // group.
                                    return false;
                                }
                            }

                        }

                    }
                }

                // One UI output object per datapoint, with the datapoint's own function type.
                dataPoint._ui_comm_obj = new CommunicationObject();
                dataPoint._ui_comm_obj._type = CommunicationObject.ObjType.OUTPUT_TOWARDS_UI;
                dataPoint._ui_comm_obj._funct_type = dataPoint._function;
                // The datapoint keeps its list position so later code can address its UI object.
                dataPoint._ui_comm_obj._index = comm_objects.Add(dataPoint._ui_comm_obj);

            }

            // Reached only when every KNX binding attempted above succeeded.
            return true;
        }
        #endregion

        #region HasKNXGroup
        /// <summary>
        /// Reports true if any datapoint uses the given group; otherwise it defers to the base
        /// class check.
        /// </summary>
        public override bool HasKNXGroup(String knxGroup)
        {
            // Goes through the data property; the constructor creates _data, so the null check
            // matters only after data is set to null.
            if (data != null)
            {
                foreach (SysGatewayModbusDataPoint dataPt in data.Values)
                {
                    if (dataPt.hasKnxGroup(knxGroup))
                        return true;
                }
            }
            return base.HasKNXGroup(knxGroup);
        }
        #endregion

        #region IsLicenseValid
        public override bool IsLicenseValid(LicensesManager license)
        {
			// Valid only when a SERIAL_GATEWAY license is stored, which matches the type returned
			// by getRequiredLicense.
			return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.SERIAL_GATEWAY);
        }
        #endregion

        #region getRequiredLicense
        /// <summary>
        /// The same license type is required for every communication type, including Modbus TCP.
        /// </summary>
        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.SERIAL_GATEWAY;
        }
        #endregion
		#region updatePropertyEditorWhenSelected
		/// <summary>
		/// Shows or hides properties in the property grid to match the current connection type and
		/// protocol, then refreshes the editor. BrowsableAttribute has no public setter, so the
		/// private field named by commonDefs.BrowsableField is set through reflection on each
		/// property's attribute instance. Each lookup is by property name, so renaming any of these
		/// properties makes props[...] return null and throws here.
		/// </summary>
		public override void updatePropertyEditorWhenSelected()
		{
			// Base visibility changes are applied first, so the toggles below take precedence for
			// these properties.
			base.updatePropertyEditorWhenSelected();

			PropertyDescriptorCollection props;
			props = TypeDescriptor.GetProperties(this);
			// Only plain RS232 shows the serial-port settings. RS232_over_TCP and Modbus_TCP both
			// take the else branch, which shows IP address and port instead.
			if (_commType == SysGatewayModbus.ModbusCommType.RS232)
			{
				//Change the Attribute.
                System.ComponentModel.BrowsableAttribute attr = (System.ComponentModel.BrowsableAttribute)props["com_port_num"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (System.ComponentModel.BrowsableAttribute)props["baudRate"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);
		
				attr = (System.ComponentModel.BrowsableAttribute)props["dataBits"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);
		
				attr = (System.ComponentModel.BrowsableAttribute)props["parity"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);
		
				attr = (System.ComponentModel.BrowsableAttribute)props["stopBits"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (System.ComponentModel.BrowsableAttribute)props["ip_address"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (System.ComponentModel.BrowsableAttribute)props["ip_port"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
                
				// The send protocol choice is offered only for direct serial links.
				attr = (System.ComponentModel.BrowsableAttribute)props["sendProto"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);
				
				

				// The three wait timings are editable only with the custom protocol; the standard
				// protocols hide them.
				if(_sendProto == SendDataProto.custom)
				{
					attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_rts_enabled"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
					attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);
					attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_rts_disabled"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
					attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);
					attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_write"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
					attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);
				}
				else
				{
					attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_rts_enabled"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
					attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
					attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_rts_disabled"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
					attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
					attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_write"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
					attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
				}
			}
            else
            {
				//Change the Attribute.
                System.ComponentModel.BrowsableAttribute attr = (System.ComponentModel.BrowsableAttribute)props["com_port_num"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				// For both network types, the serial settings, send protocol and wait timings are
				// all hidden, whatever sendProto holds.
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (System.ComponentModel.BrowsableAttribute)props["baudRate"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
		
				attr = (System.ComponentModel.BrowsableAttribute)props["dataBits"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
		
				attr = (System.ComponentModel.BrowsableAttribute)props["parity"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
		
				attr = (System.ComponentModel.BrowsableAttribute)props["stopBits"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (System.ComponentModel.BrowsableAttribute)props["ip_address"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (System.ComponentModel.BrowsableAttribute)props["ip_port"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

				attr = (System.ComponentModel.BrowsableAttribute)props["sendProto"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

				attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_rts_enabled"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
				attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_rts_disabled"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
				attr = (System.ComponentModel.BrowsableAttribute)props["wait_after_write"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
				attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            }
			// Called after all toggles so the grid redraws once with the final visibility.
			propEditorRefresh();
		}
		#endregion

        /// <summary>
        /// Builds the same "slave|address" key as init; for example, slave 3 and address 100 give
        /// "3|100". Returns null when nothing matches, which includes datapoints flagged reuse
        /// because they are never in the key map.
        /// </summary>
        public SysGatewayModbusDataPoint getDataPointBySlaveAndAddress(byte slave_address, UInt16 address)
        {
            string key = slave_address.ToString() + "|" + address.ToString();
            if (_data_by_key.ContainsKey(key))
            {
                return _data_by_key[key];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Assigns the new datapoint the next free index: one more than the largest existing index,
        /// or 1 when _data is empty. For existing indices 1, 4 and 2, the new index is 5. Only the
        /// dictionaries change; the XML is rewritten by saveData or the data setter.
        /// </summary>
        public void addNewDataPoint(SysGatewayModbusDataPoint dp)
        {
            int mnew = 0 ;
           
            foreach (SysGatewayModbusDataPoint dataPoint in _data.Values)
            {
                // Uses the maximum rather than the count, so gaps left by removals are not reused
                // and no existing entry is overwritten.
                if (dataPoint.index > mnew)
                    mnew = dataPoint.index;
            }
            mnew++;
            dp.index = mnew;
            _data[mnew] = dp;
            string key = dp.slave_address.ToString() + "|" + dp.data_address.ToString();
            // Unlike init, this adds the datapoint to the key map even when reuse is true, and
            // replaces any datapoint already stored under the same slave and address.
            _data_by_key[key] = dp;
        }

        /// <summary>
        /// Looks the datapoint up through the key map and removes it from both dictionaries. It
        /// returns false when the key is absent, which is always the case for reuse datapoints
        /// loaded by init.
        /// </summary>
        public bool removeDataPointBySlaveAndAddress(byte slave_address, UInt16 address )
        {
            string key = slave_address.ToString() + "|" + address.ToString();
            if (_data_by_key.ContainsKey(key))
            {
                SysGatewayModbusDataPoint tmp = _data_by_key[key];
                // Removal from _data uses the datapoint's own index, so both maps stay consistent
                // only if that index matches its key in _data.
                _data.Remove(tmp.index);
                _data_by_key.Remove(key);
                return true;
            }
            else
            {
                return false;
            }
        }


		#endregion

		#region PROPERTIES

        
		[GlobalizedPropertyGrid.PropertyOrderAttribute(40)]
		[Browsable(true)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public ModbusCommType commType
        {
            // Getters return the cached field; setters below write the field first and then the
            // matching XML attribute.
            get
            {
                return _commType;
            }
            set
            {
                _commType = value;
				((XmlElement)(my_node)).SetAttribute("commType", ((int)value).ToString() );
				// Refreshed on every set, even when the value is unchanged, because the visible
				// properties depend on commType.
				updatePropertyEditorWhenSelected();
            }
        }

		[GlobalizedPropertyGrid.PropertyOrderAttribute(41)]
        [Browsable(true)]
		public string ip_address
        {
            get
            {
                return _ip_address;
            }
            set
            {
                _ip_address = value;
				((XmlElement)(my_node)).SetAttribute("ip_address", value  );
            }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(42)]
        [Browsable(true)]
        public int ip_port
        {
            get
            {
                return _ip_port;
            }
            set
            {
                _ip_port = value;
                ((XmlElement)(my_node)).SetAttribute("ip_port", value.ToString());
            }
        }

		[GlobalizedPropertyGrid.PropertyOrderAttribute(43)]
		[Browsable(true)]
        public int com_port_num
        {
            get
            {
                return _com_port_num;
            }
            set
            {
                _com_port_num = value;
                ((XmlElement)(my_node)).SetAttribute("com_port_num", value.ToString());
            }
        }

		[GlobalizedPropertyGrid.PropertyOrderAttribute(45)]
		[Browsable(true)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
        public ModbusType modbus_type
        {
            get
            {
                return _modbus_type;
            }
            set
            {
				// The change check avoids a redundant XML write and editor refresh when the grid
				// sets the same value again.
				if ( value != _modbus_type )
				{
					_modbus_type = value;
					((XmlElement)(my_node)).SetAttribute("modbus_type", ((int)value).ToString() );
					updatePropertyEditorWhenSelected();
				}
            }
        }


        [GlobalizedPropertyGrid.PropertyOrderAttribute(51)]
        [Browsable(true)]
        public int baudRate
        {
            get
            {
                return _baudRate;
            }
            set
            {
                _baudRate = value;
                ((XmlElement)(my_node)).SetAttribute("baudRate", value.ToString());
            }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(52)]
        [Browsable(true)]
        public int dataBits
        {
            get
            {
                return _dataBits;
            }
            set
            {
                _dataBits = value;
                ((XmlElement)(my_node)).SetAttribute("dataBits", value.ToString());
            }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(53)]
        [Browsable(true)]
        public Parity parity
        {
            get
            {
                return _parity;
            }
            set
            {
                _parity = value;
                ((XmlElement)(my_node)).SetAttribute("parity", value.ToString());
            }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(54)]
        [Browsable(true)]
        public StopBits stopBits
        {
            get
            {
                return _stopBits;
            }
            set
            {
                _stopBits = value;
                ((XmlElement)(my_node)).SetAttribute("stopBits", value.ToString());
            }
        }

		[GlobalizedPropertyGrid.PropertyOrderAttribute(69)]
        [Browsable(true)]
        public int poll_rate_base_time
        {
            get
            {
                return _poll_rate_base_time;
            }
            set
            {
                _poll_rate_base_time = value;
                ((XmlElement)(my_node)).SetAttribute("poll_rate_base_time", value.ToString());
            }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(70)]
        [Browsable(true)]
        public int poll_write_base_time
        {
            get
            {
                return _poll_write_base_time;
            }
            set
            {
                _poll_write_base_time = value;
                ((XmlElement)(my_node)).SetAttribute("poll_write_base_time", value.ToString());
            }
        }
		
		[GlobalizedPropertyGrid.PropertyOrderAttribute(71)]
		[Browsable(true)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
        public SendDataProto sendProto
        {
            get
            {
                return _sendProto;
            }
            set
            {
				// Only a real change triggers the refresh that shows or hides the wait timings.
				if ( value != _sendProto )
				{
					_sendProto = value;
					((XmlElement)(my_node)).SetAttribute("sendDataProto", value.ToString() );
					// Needed because the visibility of the three wait properties depends on
					// whether sendProto is custom.
					updatePropertyEditorWhenSelected();
				}
            }
        }

		[GlobalizedPropertyGrid.PropertyOrderAttribute(72)]
        [Browsable(true)]
        public int wait_after_rts_enabled
        {
            get
            {
                return _wait_after_rts_enabled;
            }
            set
            {
                _wait_after_rts_enabled = value;
                ((XmlElement)(my_node)).SetAttribute("wait_after_rts_enabled", value.ToString());
            }
        }

		[GlobalizedPropertyGrid.PropertyOrderAttribute(73)]
        [Browsable(true)]
        public int wait_after_rts_disabled
        {
            get
            {
                return _wait_after_rts_disabled;
            }
            set
            {
                _wait_after_rts_disabled = value;
                ((XmlElement)(my_node)).SetAttribute("wait_after_rts_disabled", value.ToString());
            }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(74)]
        [Browsable(true)]
        public int wait_after_write
        {
            get
            {
                return _wait_after_write;
            }
            set
            {
                _wait_after_write = value;
                ((XmlElement)(my_node)).SetAttribute("wait_after_write", value.ToString());
            }
        }
		
        /// <summary>
        /// Edited through SysGatewayModbusDataTypeCollectionEditor in the property grid. Assigning
        /// a dictionary replaces the datapoint set, rebuilds the key map and rewrites the XML.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrderAttribute(50)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        [global::commComponents.EvokeCollectionEditor]
        [Browsable(true)]
        [Editor(typeof(SysGatewayModbusDataTypeCollectionEditor), typeof(UITypeEditor))]
        public Dictionary<int, SysGatewayModbusDataPoint> data
        {
            get
            {
                return _data;
            }

            set
            {
                // The new dictionary is stored as is, so later changes to it by the caller also
                // change this component's data.
                _data = value;

                // The key map is rebuilt from scratch so no entry from the old set survives; reuse
                // datapoints are left out, as in init.
                _data_by_key.Clear();
	            foreach (SysGatewayModbusDataPoint dp in _data.Values)
	            {
                    if ( dp.reuse == false )
                        _data_by_key[dp.slave_address.ToString() + "|" + dp.data_address.ToString()] = dp;			
	            }

                // The XML is rewritten only when a node is attached; otherwise only the in-memory
                // maps change.
                if (my_node != null)
                {
                    XmlDocument tempDoc = my_node.OwnerDocument;
                    XmlNode datapoints = my_node["datapoints"];
                    if (datapoints == null)
                    {
                        datapoints = tempDoc.CreateElement("datapoints");
                        my_node.AppendChild(datapoints);
                    }
                    // Clears the old children before writing, so the element always holds exactly
                    // the current set.
                    datapoints.RemoveAll();
                    foreach (SysGatewayModbusDataPoint dp in value.Values)
                    {
                        XmlElement dpElement = tempDoc.CreateElement("DataPoint");
                        // Uses the design-time updateNode format, the same one saveData writes.
                        dp.updateNode(ref dpElement);
                        datapoints.AppendChild(dpElement);
                    }
                }
            }
        }



        #region saveData
        /// <summary>
        /// Writes the current datapoints into my_node's datapoints element, replacing its contents.
        /// Call it after changing datapoints through addNewDataPoint or
        /// removeDataPointBySlaveAndAddress, which update only the dictionaries. Unlike the data
        /// setter, it does not check my_node for null.
        /// </summary>
        public void saveData()
        {
            // creazione documento
            XmlDocument tempDoc = my_node.OwnerDocument;
            XmlNode datapoints = my_node["datapoints"];
            if (datapoints == null)
            {
                datapoints = tempDoc.CreateElement("datapoints");
                my_node.AppendChild(datapoints);
            }
            // Removing the old children first keeps deleted datapoints from staying in the XML.
            datapoints.RemoveAll();

			// Goes through the data property, which returns _data.
			foreach (SysGatewayModbusDataPoint dp in data.Values)
			{
				XmlElement dpElement = tempDoc.CreateElement("DataPoint");
				dp.updateNode(ref dpElement);
				datapoints.AppendChild(dpElement);
			}
        }
		#endregion

		#endregion
    }
}
