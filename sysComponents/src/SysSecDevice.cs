/*
 * Models one configurable security panel in a project. init reads the panel settings and its
 * sensor, partition, user and virtual-input children from an XML element, and the property setters
 * write each edit straight back into that element (my_node), so the element mirrors the edited
 * values. Setting dev_type drives the rest: it rebuilds the command and status descriptors, loads
 * per-model limits, ports and transport rules, reconciles saved attributes with them, and then
 * shows or hides grid properties. At export, generateCommunicationObj allocates communication
 * objects and binds KNX groups, rewriting the child lists for the server.
 * generateCommunicationObjPost then links each user to the _main_comm_object of its command's
 * target, so it finds links only where those objects already hold one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;
using sysComponents.Resources;

namespace sysComponents
{
    /// <summary>
    /// The panel keeps its whole configuration in the XML element held in my_node. Nearly every
    /// setter below updates that element in place instead of waiting for a separate save step.
    /// </summary>
    [UIComponentPriority(3, 0, true, true)]
	public class SysSecDevice : SysGenericObj
	{

		/// <summary>
		/// Written only through the dev_type setter, including from init, so the per-model fields
		/// below are always refreshed together with it.
		/// </summary>
		private SysSecDevType _dev_type;
		/// <summary>
		/// Kept consistent with _comm_allowed by both the dev_type setter and the comm setter. A
		/// saved value the model allows is copied back in from the XML.
		/// </summary>
		private SysSecCommType _comm;
		/// <summary>
		/// Both poll rates start at 0x0A and change only when the XML carries the attribute or the
		/// property is edited.
		/// </summary>
		private uint _partitions_poll_rate = 0x0A;
		private uint _sensors_poll_rate = 0x0A;
		/// <summary>
		/// 0 is the value init writes when the attribute is missing, and the value the com_port
		/// setter falls back to after rejecting a port.
		/// </summary>
		private uint _com_port = 0x0;
		private string _ip_address = "0.0.0.0";
		/// <summary>
		/// Starts at 0 until the XML or a model preset in the dev_type setter fills it. A saved 0
		/// is replaced by the preset there.
		/// </summary>
		private uint _ip_port;
		/// <summary>
		/// Filled by the dev_type switch. KNX and models the switch does not list leave it at its
		/// previous value, which is serial on a fresh object because that is the enum's first
		/// member.
		/// </summary>
		private SysSecDevice.comm_allowed _comm_allowed;
		/// <summary>
		/// Both maxima are set only by the dev_type switch and are exposed read-only. Unlisted
		/// models keep whatever the previous model set.
		/// </summary>
		private int _max_sensors;
		private int _max_partitions;
		private string _passPhrase;
		private string _defaultCode;
		/// <summary>
		/// Starts at 32, and init keeps that when the attribute is absent or empty. A non-empty
		/// value that does not parse leaves 0, because int.TryParse always assigns its out
		/// argument.
		/// </summary>
		private int _defaultCodeId = 32;
		private string _plantCode;
		private string _apikey;
		private bool _force_arm;

		private bool _use_KNX_gw;
		/// <summary>
		/// Each child collection is keyed by the child's own index, so two XML children with the
		/// same index leave only the later one.
		/// </summary>
		private Dictionary<int, SysSecUser> _users;
        private Dictionary<int, SysSecUserSiemens> _usersSiemens;
		private Dictionary<int, SysSecPartition> _partitions;
		private Dictionary<int, SysSecSensor> _sensors;
		private Dictionary<int, SysSecVirtualInput> _virtualinputs;

		private bool _use_special_funct;

		/// <summary>
		/// init always assigns these six groups a non-null instance, either parsed from an
		/// attribute or built by the one-argument constructor. Only the setters can make them null.
		/// </summary>
		private KnxWriteGroup _alarm_feedback_group;
		private KnxWriteGroup _no_power_feedback_group;
		private KnxWriteGroup _battery_ko_feedback_group;
		private KnxWriteGroup _wago_sensor_group;
		private KnxWriteGroup _wago_partition_group;
		private KnxWriteGroup _wago_init_group;

		/// <summary>
		/// These are filled during export. GetField without binding flags finds only public fields,
		/// so generateCommunicationObjPost can read _main_comm_object of another object by
		/// reflection only because it is public and has this exact name.
		/// </summary>
		public CommunicationObject _wago_sens_comm_object;
		public CommunicationObject _wago_part_comm_object;
		public CommunicationObject _main_comm_object;
		public CommunicationObject _part_status_comm_object;
		public CommunicationObject _sensor_status_comm_object;
		public CommunicationObject _fail_comm_object;

		public Type LocalResource = typeof(Resources.SysSecDevice);
		
		
		/// <summary>
		/// Lists which transports a model accepts. The comm setter and the "comm" reconciliation in
		/// the dev_type setter check choices against it.
		/// </summary>
		private enum comm_allowed : int
		{
			serial,
			tcpip,
			serialAndTcpip
		};

		/// <summary>
		/// The dictionaries are created empty here, so the collection properties and the loops in
		/// removeStatusDescs and HasKNXGroup have something to iterate before or without init.
		/// </summary>
		public SysSecDevice()
        {
            _partitions = new Dictionary<int, SysSecPartition>();
            _sensors = new Dictionary<int, SysSecSensor>();
            _users = new Dictionary<int, SysSecUser>();
			_usersSiemens = new Dictionary<int, SysSecUserSiemens>();
			_virtualinputs = new Dictionary<int, SysSecVirtualInput>();
		}

		/// <summary>
		/// The order matters here. The model is set first through the property, which also rewrites
		/// attributes. Plain fields are then read, overriding any model presets. The child
		/// collections come next, and the descriptors are rebuilt last, once sensors and partitions
		/// exist.
		/// </summary>
		public override void init(System.Xml.XmlNode XmlCfg, string dir)
		{
			base.init(XmlCfg, dir);
			// Assigning through dev_type rather than _dev_type runs the whole setter. It presets
			// ports and codes, may rewrite the "comm", "com_port" and "ip_port" attributes, and
			// regenerates commands while the collections are still empty. int.Parse throws on
			// non-numeric text.
			if (XmlCfg.Attributes["dev_type"] != null)
			{
				dev_type = (SysSecDevType)int.Parse(XmlCfg.Attributes["dev_type"].Value);
			}
			else//default
			{
				// The setter already stores "dev_type" in the element, so the SetAttribute that
				// follows repeats the same value.
				dev_type = SysSecDevType.BentelKyo8;
				((XmlElement)XmlCfg).SetAttribute("dev_type", ((int)dev_type).ToString());
			}
			// This runs after the dev_type setter has added or corrected the "comm" attribute, so
			// a value the model forbids has already been replaced here.
			if (XmlCfg.Attributes["comm"] != null)
			{
				_comm = (SysSecCommType)int.Parse(XmlCfg.Attributes["comm"].Value);
			}
			else
			{
				// Reached only if the attribute is still absent, which the dev_type setter
				// normally prevents, because it writes "comm" whenever it is missing.
				_comm = SysSecCommType.RS232;
			}
			if (XmlCfg.Attributes["partitions_poll_rate"] != null)
			{
				_partitions_poll_rate = uint.Parse(XmlCfg.Attributes["partitions_poll_rate"].Value);
			}
			if (XmlCfg.Attributes["sensors_poll_rate"] != null)
			{
				_sensors_poll_rate = uint.Parse(XmlCfg.Attributes["sensors_poll_rate"].Value);
			}
			// A present attribute overrides the field. A missing one is written back as 0, so the
			// next load finds it.
			if (XmlCfg.Attributes["com_port"] != null)
			{
				_com_port = uint.Parse(XmlCfg.Attributes["com_port"].Value);
			}
			else
			{
				_com_port = 0;
				((XmlElement)XmlCfg).SetAttribute("com_port", _com_port.ToString());
			}
			// Address, port and the code strings below are read after the model presets, so any
			// value saved in the project replaces the preset the dev_type setter chose.
			if (XmlCfg.Attributes["ip_address"] != null)
			{
				_ip_address = XmlCfg.Attributes["ip_address"].Value;
			}
			if (XmlCfg.Attributes["ip_port"] != null)
			{
				_ip_port = uint.Parse(XmlCfg.Attributes["ip_port"].Value);
			}
			if (XmlCfg.Attributes["defaultCode"] != null)
			{
				_defaultCode = XmlCfg.Attributes["defaultCode"].Value;
			}
			if (XmlCfg.Attributes["defaultCodeId"] != null)
			{
				var tmp_defaultCodeId = XmlCfg.Attributes["defaultCodeId"].Value;
				if (!string.IsNullOrEmpty(tmp_defaultCodeId))
				{
					// The result of TryParse is ignored. A failed parse stores 0 in _defaultCodeId
					// rather than keeping 32.
					int.TryParse(tmp_defaultCodeId, out _defaultCodeId);
				}
			}
			if (XmlCfg.Attributes["apikey"] != null)
			{
				_apikey = XmlCfg.Attributes["apikey"].Value;
			}
			if (XmlCfg.Attributes["plantCode"] != null)
			{
				_plantCode = XmlCfg.Attributes["plantCode"].Value;
			}
			if (XmlCfg.Attributes["passPhrase"] != null)
			{
				_passPhrase = XmlCfg.Attributes["passPhrase"].Value;
			}


			// An absent attribute yields a group from the one-argument constructor rather than
			// null. This lets export and HasKNXGroup read these groups without first loading an
			// address.
			if (XmlCfg.Attributes["alarm_feedback_group"] != null)
			{
				_alarm_feedback_group = new KnxWriteGroup(true, XmlCfg.Attributes["alarm_feedback_group"].Value, null);
			}
			else
			{
				_alarm_feedback_group = new KnxWriteGroup(true);
			}

			if (XmlCfg.Attributes["no_power_feedback_group"] != null)
			{
				_no_power_feedback_group = new KnxWriteGroup(true, XmlCfg.Attributes["no_power_feedback_group"].Value, null);

			}
			else
			{
				_no_power_feedback_group = new KnxWriteGroup(true);
			}

			if (XmlCfg.Attributes["battery_ko_feedback_group"] != null)
			{
				_battery_ko_feedback_group = new KnxWriteGroup(true, XmlCfg.Attributes["battery_ko_feedback_group"].Value, null);

			}
			else
			{
				_battery_ko_feedback_group = new KnxWriteGroup(true);
			}

			if (XmlCfg.Attributes["wago_init_group"] != null)
			{
				_wago_init_group = new KnxWriteGroup(true, XmlCfg.Attributes["wago_init_group"].Value, null);

			}
			else
			{
				_wago_init_group = new KnxWriteGroup(true);
			}

			if (XmlCfg.Attributes["wago_sensor_group"] != null)
			{
				_wago_sensor_group = new KnxWriteGroup(true, XmlCfg.Attributes["wago_sensor_group"].Value, null);

			}
			else
			{
				_wago_sensor_group = new KnxWriteGroup(true);
			}

			if (XmlCfg.Attributes["wago_partition_group"] != null)
			{
				_wago_partition_group = new KnxWriteGroup(true, XmlCfg.Attributes["wago_partition_group"].Value, null);

			}
			else
			{
				_wago_partition_group = new KnxWriteGroup(true);
			}


			// bool.Parse accepts only "True" or "False", in any case, and throws on anything else.
			// The setters write these attributes with bool.ToString, which produces exactly those
			// forms.
			if (XmlCfg.Attributes["use_KNX_gw"] != null)
			{
				_use_KNX_gw = bool.Parse(XmlCfg.Attributes["use_KNX_gw"].Value);
			}
			else
			{
				_use_KNX_gw = false;
			}

			if (XmlCfg.Attributes["forceArm"] != null)
			{
				_force_arm = bool.Parse(XmlCfg.Attributes["forceArm"].Value);
			}
			else
			{
				_force_arm = false;
			}

			if (XmlCfg.Attributes["use_special_funct"] != null)
			{
				_use_special_funct = bool.Parse(XmlCfg.Attributes["use_special_funct"].Value);
			}
			else
			{
				_use_special_funct = false;
			}

			// Only elements named "SecSensor" are loaded. Comments, whitespace nodes and other
			// names are skipped, and a repeated index overwrites the earlier entry.
			XmlNode sensors = XmlCfg["sensors"];
			if (sensors != null)
			{
				foreach (XmlNode sens in sensors.ChildNodes)
				{
					if (sens.Name == "SecSensor")
					{
						SysSecSensor tmp = new SysSecSensor();
						tmp.init(sens);
						_sensors[tmp.index] = tmp;
					}
				}
			}

			XmlNode partitions = XmlCfg["partitions"];
			if (partitions != null)
			{
				foreach (XmlNode part in partitions.ChildNodes)
				{
					if (part.Name == "SecPartition")
					{
						SysSecPartition tmp = new SysSecPartition();
						tmp.init(part);
						_partitions[tmp.index] = tmp;
					}
				}
			}

			// The users dictionary is replaced only when a "users" element exists. Otherwise the
			// one from the constructor stays, so an absent node leaves any earlier entries in
			// place.
			XmlNode users = XmlCfg["users"];
			if (users != null)
			{
				_users = new Dictionary<int, SysSecUser>();
				foreach (XmlNode user in users.ChildNodes)
				{
					if (user.Name == "SecUser")
					{
						SysSecUser tmp = new SysSecUser();
                        // parent is assigned before tmp.init runs, so the value is already in
                        // place during the user's own initialisation.
                        tmp.parent = this;
						tmp.init(user);
						_users[tmp.index] = tmp;
					}
				}
			}


			// Siemens users live under "usersSiemens" but reuse the "SecUser" element name. Each
			// list is therefore read only from its own parent node.
			XmlNode usersSiemens = XmlCfg["usersSiemens"];
			if (usersSiemens != null)
			{
				_usersSiemens = new Dictionary<int, SysSecUserSiemens>();
				foreach (XmlNode user in usersSiemens.ChildNodes)
				{
					if (user.Name == "SecUser")
					{
						SysSecUserSiemens tmp = new SysSecUserSiemens();
						tmp.parent = this;
						tmp.init(user);
						_usersSiemens[tmp.index] = tmp;
					}
				}
			}




			XmlNode virtual_inputs = XmlCfg["virtual_inputs"];
			if (virtual_inputs != null)
			{
				_virtualinputs = new Dictionary<int, SysSecVirtualInput>();
				foreach (XmlNode vInput in virtual_inputs.ChildNodes)
				{
					if (vInput.Name == "SecVirtualInput")
					{
						SysSecVirtualInput tmp = new SysSecVirtualInput();
						tmp.init(vInput);
						_virtualinputs[tmp.index] = tmp;
					}
				}
			}

			// Outside the main project only the saved index of the main communication object is
			// restored. The other communication objects are left unset until export creates them.
			if (!this.is_main_project)
			{
				int index = -1;
				if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out index, -1))
				{
					this._main_comm_object = new CommunicationObject();
					_main_comm_object._index = index;
				}
			}


			// This runs after all collections are filled, so status descriptors built here see
			// every partition and sensor. The earlier calls from the dev_type setter saw empty
			// dictionaries.
			generateStatusAndCommandsAfterInit();
			updatePropertyEditorWhenSelected();
		}

		#region Config & Save

		/// <summary>
		/// Returning true with no changes leaves the element exactly as init and the setters built
		/// it.
		/// </summary>
		public override bool AdditionalInitToXmlElem(ref XmlElement elem)
		{
			return true;
		}

		/// <summary>
		/// Returns false as soon as a KNX group cannot be bound. Objects already added to
		/// comm_objects stay there, and the child lists not yet reached keep their old XML.
		/// ArrayList.Add returns the new position, so with 5 objects already present the main,
		/// partition status, sensor status and fail objects get indexes 5, 6, 7 and 8, and those
		/// numbers are saved as attributes.
		/// </summary>
		public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlElement oggetto_element = (XmlElement)oggetto;
			XmlDocument mioXmlDoc = oggetto.OwnerDocument;

			this._main_comm_object = new CommunicationObject();
			this._main_comm_object._type = CommunicationObject.ObjType.COT_STRING;
			_main_comm_object._index = comm_objects.Add(_main_comm_object);
			oggetto_element.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

			this._part_status_comm_object = new CommunicationObject();
			this._part_status_comm_object._type = CommunicationObject.ObjType.COT_STRING;
			_part_status_comm_object._index = comm_objects.Add(_part_status_comm_object);
			oggetto_element.SetAttribute("part_status_comm_object", _part_status_comm_object._index.ToString());

			this._sensor_status_comm_object = new CommunicationObject();
			this._sensor_status_comm_object._type = CommunicationObject.ObjType.COT_STRING;
			_sensor_status_comm_object._index = comm_objects.Add(_sensor_status_comm_object);
			oggetto_element.SetAttribute("sensor_status_comm_object", _sensor_status_comm_object._index.ToString());

			this._fail_comm_object = new CommunicationObject();
			this._fail_comm_object._type = CommunicationObject.ObjType.COT_STRING;
			_fail_comm_object._index = comm_objects.Add(_fail_comm_object);
			oggetto_element.SetAttribute("fail_comm_object", _fail_comm_object._index.ToString());

			// Only KNX panels bind sensor groups to the bus here. The first address creates or
			// fetches the shared object, and its last argument says whether more addresses follow.
			foreach (SysSecSensor sensor in _sensors.Values)
			{
				if ((this._dev_type == SysSecDevType.KNX) && (sensor.KNX_group != null) && (sensor.KNX_group.groups.Count > 0))
				{
					CommunicationObject sensor_comm_object = GenericComponent.KnxGroupIntoCommObjExt(this, sensor.KNX_group.groups[0].RawAddress, sensor.KNX_group.groups[0].ToString(), true,
							CommunicationObject.ObjFunctionType.OFT_SENSOR, comm_objects, ets_coll, null, sensor.KNX_group.groups.Count > 1);

					if (sensor_comm_object != null)
					{
						sensor._bus_comm_obj = sensor_comm_object;
					}
					else
					{
						return false;
					}



					// Every later address must resolve to the same object as the first. For a
					// sensor with three addresses, indexes 1 and 2 are passed the first object and
					// must return it back, or export stops with false.
					for (int i = 1; i < sensor.KNX_group.groups.Count; ++i)
					{
						if (GenericComponent.KnxGroupIntoCommObjExt(this, sensor.KNX_group.groups[i].RawAddress, sensor.KNX_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_SENSOR, comm_objects, ets_coll, sensor_comm_object, true) != sensor_comm_object)
						{
							return false;
						}
					}
				}
				//Generate UI communication object
				sensor._ui_comm_obj = new CommunicationObject();
				sensor._ui_comm_obj._type = CommunicationObject.ObjType.COT_STRING;
				sensor._ui_comm_obj._index = comm_objects.Add(sensor._ui_comm_obj);
			}
			// The list is emptied and rebuilt from the dictionary on every export, so sensors
			// removed in the editor disappear from the XML. The server form comes from
			// updateNodeForServer.
			XmlNode sensors_list = oggetto["sensors"];
			if (sensors_list == null)
			{
				sensors_list = mioXmlDoc.CreateElement("sensors");
				oggetto.AppendChild(sensors_list);
			}
			sensors_list.RemoveAll();
			foreach (SysSecSensor sensor in _sensors.Values)
			{
				XmlElement sensor_node = mioXmlDoc.CreateElement("SecSensor");
				sensor.updateNodeForServer(ref sensor_node);
				sensors_list.AppendChild(sensor_node);
			}

			// Status groups are bound only for KNX panels, while the three command groups below
			// are bound for every model that has them. Each one uses the same
			// first-then-same-object pattern as the sensors.
			foreach (SysSecPartition partition in _partitions.Values)
			{
				if (this._dev_type == SysSecDevType.KNX)
				{
					if ((partition._KNX_group_status_1 != null) && (partition._KNX_group_status_1.groups.Count > 0))
					{
						CommunicationObject status_1_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, partition._KNX_group_status_1.groups[0].RawAddress, partition._KNX_group_status_1.groups[0].ToString(), true,
								CommunicationObject.ObjFunctionType.OFT_ZONE_EXCL_STAT, comm_objects, ets_coll, null, partition._KNX_group_status_1.groups.Count > 1);

						if (status_1_comm_obj != null)
						{
							partition._status_1_comm_obj = status_1_comm_obj;
						}
						else
						{
							return false;
						}


						for (int i = 1; i < partition._KNX_group_status_1.groups.Count; ++i)
						{
							if (GenericComponent.KnxGroupIntoCommObjExt(this, partition._KNX_group_status_1.groups[i].RawAddress, partition._KNX_group_status_1.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_ZONE_EXCL_STAT, comm_objects, ets_coll, status_1_comm_obj, true) != status_1_comm_obj)
							{
								return false;
							}
						}
					}
					if (((partition._KNX_group_status_2 != null) && (partition._KNX_group_status_2.groups.Count > 0)))
					{
						CommunicationObject status_2_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, partition._KNX_group_status_2.groups[0].RawAddress, partition._KNX_group_status_2.groups[0].ToString(), true,
								CommunicationObject.ObjFunctionType.OFT_ZONE_INCL_STAT, comm_objects, ets_coll, null, partition._KNX_group_status_2.groups.Count > 1);
						if (status_2_comm_obj != null)
						{
							partition._status_2_comm_obj = status_2_comm_obj;
						}
						else
						{
							return false;
						}

						for (int i = 1; i < partition._KNX_group_status_2.groups.Count; ++i)
						{
							if (GenericComponent.KnxGroupIntoCommObjExt(this, partition._KNX_group_status_2.groups[i].RawAddress, partition._KNX_group_status_2.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_ZONE_INCL_STAT, comm_objects, ets_coll, status_2_comm_obj, true) != status_2_comm_obj)
							{
								return false;
							}
						}
					}
				}



				// The first two command groups use the alarm-action function type, while the third
				// uses the zone-exclusion type, so the server sees them as different kinds.
				if ((partition._KNX_group_cmd_1 != null) && (partition._KNX_group_cmd_1.groups.Count > 0))
				{
					CommunicationObject cmd_1_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, partition._KNX_group_cmd_1.groups[0].RawAddress, partition._KNX_group_cmd_1.groups[0].ToString(), true,
							CommunicationObject.ObjFunctionType.OFT_ALARM_ACTION, comm_objects, ets_coll, null, partition._KNX_group_cmd_1.groups.Count > 1);

					if (cmd_1_comm_obj != null)
					{
						partition._cmd_1_comm_obj = cmd_1_comm_obj;
					}
					else
					{
						return false;
					}

					for (int i = 1; i < partition._KNX_group_cmd_1.groups.Count; ++i)
					{
						if (GenericComponent.KnxGroupIntoCommObjExt(this, partition._KNX_group_cmd_1.groups[i].RawAddress, partition._KNX_group_cmd_1.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_ALARM_ACTION, comm_objects, ets_coll, cmd_1_comm_obj, true) != cmd_1_comm_obj)
						{
							return false;
						}
					}
				}
				if ((partition.KNX_group_cmd_2 != null) && (partition.KNX_group_cmd_2.groups.Count > 0))
				{
					CommunicationObject cmd_2_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, partition.KNX_group_cmd_2.groups[0].RawAddress, partition.KNX_group_cmd_2.groups[0].ToString(), true,
							CommunicationObject.ObjFunctionType.OFT_ALARM_ACTION, comm_objects, ets_coll, null, partition.KNX_group_cmd_2.groups.Count > 1);

					if (cmd_2_comm_obj != null)
					{
						partition._cmd_2_comm_obj = cmd_2_comm_obj;
					}
					else
					{
						return false;
					}

					for (int i = 1; i < partition.KNX_group_cmd_2.groups.Count; ++i)
					{
						if (GenericComponent.KnxGroupIntoCommObjExt(this, partition.KNX_group_cmd_2.groups[i].RawAddress, partition.KNX_group_cmd_2.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_ALARM_ACTION, comm_objects, ets_coll, cmd_2_comm_obj, true) != cmd_2_comm_obj)
						{
							return false;
						}
					}
				}
				if ((partition.KNX_group_cmd_3 != null) && (partition._KNX_group_cmd_3.groups.Count > 0))
				{
					CommunicationObject cmd_3_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, partition.KNX_group_cmd_3.groups[0].RawAddress, partition.KNX_group_cmd_3.groups[0].ToString(), true,
						CommunicationObject.ObjFunctionType.OFT_ZONE_EXCL, comm_objects, ets_coll, null, partition.KNX_group_cmd_3.groups.Count > 1);
					if (cmd_3_comm_obj != null)
					{
						partition._cmd_3_comm_obj = cmd_3_comm_obj;
					}
					else
					{
						return false;
					}

					for (int i = 1; i < partition.KNX_group_cmd_3.groups.Count; ++i)
					{
						if (GenericComponent.KnxGroupIntoCommObjExt(this, partition.KNX_group_cmd_3.groups[i].RawAddress, partition.KNX_group_cmd_3.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_ZONE_EXCL, comm_objects, ets_coll, cmd_3_comm_obj, true) != cmd_3_comm_obj)
						{
							return false;
						}
					}
				}
			}


			// Wago panels bind one panel-wide sensor group and one partition group. Their object
			// indexes are stored as attributes, and the init group is not bound here.
			if (this._dev_type == SysSecDevType.Wago)
			{
				if ((this._wago_sensor_group != null) && (this._wago_sensor_group.groups.Count > 0))
				{
					CommunicationObject wago_senso_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, this._wago_sensor_group.groups[0].RawAddress, this._wago_sensor_group.groups[0].ToString(), true,
							CommunicationObject.ObjFunctionType.OFT_GENERIC_STATUS, comm_objects, ets_coll, null, this._wago_sensor_group.groups.Count > 1);

					if (wago_senso_comm_obj != null)
					{
						this._wago_sens_comm_object = wago_senso_comm_obj;
						((XmlElement)oggetto).SetAttribute("wago_sensor_comm_object", _wago_sens_comm_object._index.ToString());
					}
					else
					{
						return false;
					}

					for (int i = 1; i < _wago_sensor_group.groups.Count; ++i)
					{
						if (GenericComponent.KnxGroupIntoCommObjExt(this, _wago_sensor_group.groups[i].RawAddress, _wago_sensor_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_GENERIC_STATUS, comm_objects, ets_coll, wago_senso_comm_obj, true) != wago_senso_comm_obj)
						{
							return false;
						}
					}

				}

				if ((this._wago_partition_group != null) && (this._wago_partition_group.groups.Count > 0))
				{
					CommunicationObject wago_partition_comm_object_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, this._wago_partition_group.groups[0].RawAddress, this._wago_partition_group.groups[0].ToString(), true,
							CommunicationObject.ObjFunctionType.OFT_ALARM_GENERAL, comm_objects, ets_coll, null, this._wago_partition_group.groups.Count > 1);

					if (wago_partition_comm_object_comm_obj != null)
					{
						this._wago_part_comm_object = wago_partition_comm_object_comm_obj;
						((XmlElement)oggetto).SetAttribute("wago_partition_comm_object", this._wago_part_comm_object._index.ToString());
					}
					else
					{
						return false;
					}

					for (int i = 1; i < _wago_partition_group.groups.Count; ++i)
					{
						if (GenericComponent.KnxGroupIntoCommObjExt(this, _wago_partition_group.groups[i].RawAddress, _wago_partition_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_ALARM_GENERAL, comm_objects, ets_coll, wago_partition_comm_object_comm_obj, true) != wago_partition_comm_object_comm_obj)
						{
							return false;
						}
					}
				}
			}

			XmlNode partitions_list = oggetto["partitions"];
			if (partitions_list == null)
			{
				partitions_list = mioXmlDoc.CreateElement("partitions");
				oggetto.AppendChild(partitions_list);
			}
			partitions_list.RemoveAll();
			foreach (SysSecPartition part in this._partitions.Values)
			{
				XmlElement part_node = mioXmlDoc.CreateElement("SecPartition");
				part.updateNodeForServer(ref part_node);
				partitions_list.AppendChild(part_node);
			}

			// The virtual-input list is rebuilt too, but only inputs with at least one KNX group
			// are written, so inputs without a group are left out of the exported XML. Their
			// binding passes false where the other bindings pass true.
			XmlNode virtual_inputs_list = oggetto["virtual_inputs"];
			if (virtual_inputs_list == null)
			{
				virtual_inputs_list = mioXmlDoc.CreateElement("virtual_inputs");
				oggetto.AppendChild(virtual_inputs_list);
			}
			virtual_inputs_list.RemoveAll();
			foreach (SysSecVirtualInput vInput in _virtualinputs.Values)
			{
				if ((vInput.KNX_group != null) && (vInput.KNX_group.groups.Count > 0))
				{
					CommunicationObject vInput_comm_object = GenericComponent.KnxGroupIntoCommObjExt(this, vInput.KNX_group.groups[0].RawAddress, vInput.KNX_group.groups[0].ToString(), false,
							CommunicationObject.ObjFunctionType.OFT_UPDATE, comm_objects, ets_coll, null, vInput.KNX_group.groups.Count > 1);
					if (vInput_comm_object != null)
					{
						vInput._bus_comm_obj = vInput_comm_object;
					}
					else
					{
						return false;
					}

					for (int i = 1; i < vInput.KNX_group.groups.Count; ++i)
					{
						if (GenericComponent.KnxGroupIntoCommObjExt(this, vInput.KNX_group.groups[i].RawAddress, vInput.KNX_group.groups[i].ToString(), false, CommunicationObject.ObjFunctionType.OFT_UPDATE, comm_objects, ets_coll, vInput_comm_object, true) != vInput_comm_object)
						{
							return false;
						}
					}

					XmlElement vinput_node = mioXmlDoc.CreateElement("SecVirtualInput");
					vInput.updateNodeForServer(ref vinput_node);
					virtual_inputs_list.AppendChild(vinput_node);
				}
			}

			// Reaching this point means every group in every collection resolved to a consistent
			// communication object.
			return true;
		}

		/// <summary>
		/// Each user is linked through reflection to the main communication object of whichever
		/// object its command belongs to. It stays unlinked when that object has no public
		/// _main_comm_object field or the field is still null.
		/// </summary>
		public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlDocument mioXmlDoc = oggetto.OwnerDocument;

			foreach (SysSecUser user in this._users.Values)
			{
				if ((user.command != null) && (user.command.parent != null))
				{
					FieldInfo fi = user.command.parent.GetType().GetField("_main_comm_object");
					if (fi != null)
					{
						CommunicationObject main_comm_obj = (CommunicationObject)fi.GetValue(user.command.parent);
						if (main_comm_obj != null)
						{
							user.comm_obj = main_comm_obj;
						}
					}
				}
			}

			// Users with user_num -1 or with no command are left out of the rebuilt list, while
			// the others are written in their server form.
			XmlNode users_list = oggetto["users"];
			if (users_list == null)
			{
				users_list = mioXmlDoc.CreateElement("users");
				oggetto.AppendChild(users_list);
			}
			users_list.RemoveAll();
			foreach (SysSecUser user in this._users.Values)
			{
				if ((user.user_num != -1) && (user.command != null))
				{
					XmlElement user_node = mioXmlDoc.CreateElement("SecUser");
					user.updateNodeForServer(ref user_node);
					users_list.AppendChild(user_node);
				}
			}
		}
		#endregion

		/// <summary>
		/// Collects the distinct zone and user pairs from users whose commands use codes 1011 or
		/// 1013. The key is the code plus the raw parameters, so "3|7" under 1011 gives key
		/// "1011|3|7" and tuple (3, 7).
		/// </summary>
		public override Dictionary<string, System.Tuple<int, int>> ContainsOldCommand()
		{
			var toAdd = new Dictionary<string, System.Tuple<int, int>>();
			if (_users != null)
			{
				foreach (var user in _users)
				{
					if (user.Value._command_code == 1011 || user.Value._command_code == 1013)
					{
						if (!string.IsNullOrEmpty(user.Value._cmd_params))
						{
							var parameters = user.Value._cmd_params.Split(new string[] { "|" }, StringSplitOptions.None);
							// At least two pipe-separated parts are required, and any extra parts
							// end up only in the key. A non-numeric part parses to 0, which passes
							// the check below, so only a literal -1 zone is skipped.
							if (parameters.Length >= 2)
							{
								var zoneNumber = -1;
								var userCode = -1;
								int.TryParse(parameters[0], out zoneNumber);
								int.TryParse(parameters[1], out userCode);
								if (zoneNumber != -1)
								{
									System.Tuple<int, int> tuple = System.Tuple.Create<int, int>(zoneNumber, userCode);
									string key = user.Value._command_code.ToString() + "|" + user.Value._cmd_params;
									if (!toAdd.ContainsKey(key))
									{
										toAdd.Add(key, tuple);
									}
								}
							}
						}
					}
				}
			}
			return toAdd;
		}

		/// <summary>
		/// Uses the same code-plus-parameters key as ContainsOldCommand, so only users whose entry
		/// the caller kept are rewritten. A user with no matching key is left unchanged.
		/// </summary>
		public override void MigrateOldCommands(Dictionary<string, System.Tuple<string, string>> new_parameters)
		{
			if (_users != null)
			{
				foreach (var user in _users)
				{
					if (user.Value._command_code == 1011)
					{
						string key = user.Value._command_code.ToString() + "|" + user.Value._cmd_params;
						if (new_parameters.ContainsKey(key))
						{
							// For example, key "1011|3|7" mapped to ("A", "B") becomes code 1016
							// with parameters "A|B". updateNode then writes the change into the
							// user's own XML element.
							user.Value._command_code = 1016;
							user.Value._cmd_params = new_parameters[key].Item1 + "|" + new_parameters[key].Item2;
							user.Value.updateNode(ref user.Value.XmlElement);
						}
					}
					else if (user.Value._command_code == 1013)
					{
						string key = user.Value._command_code.ToString() + "|" + user.Value._cmd_params;
						if (new_parameters.ContainsKey(key))
						{
							user.Value._command_code = 1017;
							user.Value._cmd_params = new_parameters[key].Item1 + "|" + new_parameters[key].Item2;
							user.Value.updateNode(ref user.Value.XmlElement);
						}
					}
				}
			}
		}

		/// <summary>
		/// The old descriptors are removed first, so calling this repeatedly does not duplicate
		/// commands. Four arm and disarm commands are added for every model, each with a distinct
		/// last argument from 0 to 3. The switch adds at most one model-specific command, which
		/// uses 4.
		/// </summary>
		public override void generateCommandDescs()
		{
			this.removeCommandDescs();
			string htmlName = this.getHtmlName();
			GenericCommandDesc armPartition = new GenericCommandDesc("armPartitionWithCode", name + "-" + Resources.SysSecDevice.armPartitionWithCode, 2, new string[2]
			{
				Resources.SysSecDevice.partition_number,
				Resources.SysSecDevice.pin_code
			}, new string[2]
			{
				"partition_number",
				"pin_code"
			}, htmlName, index, this, 405, 3, 0, 0);
			armPartition.SetCategory(0, Resources.SysSecDevice.Security_Manager);
			armPartition.addCommandToSystem();
			GenericCommandDesc disarmPartition = new GenericCommandDesc("disarmPartitionWithCode", name + "-" + Resources.SysSecDevice.disarmPartitionWithCode, 2, new string[2]
            {
                Resources.SysSecDevice.partition_number,
                Resources.SysSecDevice.pin_code
            }, new string[2]
            {
                "partition_number",
                "pin_code"
            }, htmlName, index, this, 406, 3, 0, 1);
			disarmPartition.SetCategory(0, Resources.SysSecDevice.Security_Manager);
			disarmPartition.addCommandToSystem();
			GenericCommandDesc armAll = new GenericCommandDesc("armAllWithCode", name + "-" + Resources.SysSecDevice.armAllWithCode, 1, new string[1]
            {
                Resources.SysSecDevice.pin_code
            }, new string[1]
            {
                "pin_code"
            }, htmlName, index, this, 407, 3, 0, 2);
			armAll.SetCategory(0, Resources.SysSecDevice.Security_Manager);
			armAll.addCommandToSystem();
			GenericCommandDesc disarmAll = new GenericCommandDesc("disarmAllWithCode", name + "-" + Resources.SysSecDevice.disarmAllWithCode, 1, new string[1]
            {
                Resources.SysSecDevice.pin_code
            }, new string[1]
            {
                "pin_code"
            }, htmlName, index, this, 408, 3, 0, 3);
			disarmAll.SetCategory(0, Resources.SysSecDevice.Security_Manager);
			disarmAll.addCommandToSystem();
            // The listed models get an output-switch command and Wago gets a macro-recall command.
            // Every other model, KNX included, gets only the four common commands.
            switch (this._dev_type)
            {
                case SysSecDevType.BentelKyo8:
                case SysSecDevType.BentelKyo16:
                case SysSecDevType.BentelKyo32:
                case SysSecDevType.ATS:
                case SysSecDevType.Elmo:
                case SysSecDevType.Iess:
                case SysSecDevType.InimPrime:
                case SysSecDevType.Satel:
                    new GenericCommandDesc("switchOutputNum", name + "-" + Resources.SysSecDevice.switchOutputNum, 2, new string[2]
	                {
                        Resources.SysSecDevice.output_number,
                        Resources.SysSecDevice.new_state
	                }, new string[2]
	                {
		                "output_number",
                        "new_state"
	                }, htmlName, index, this, 412, 3, 0, 4).addCommandToSystem();
                    break;

                case SysSecDevType.Wago:
                    new GenericCommandDesc("recallMacro", name + "-" + Resources.SysSecDevice.recallMacro, 1, new string[1]
                    {
                        Resources.SysSecDevice.macroNumber
                    }, new string[1]
                    {
                        "macroNumber"
                    }, htmlName, index, this, 413, 3, 0, 4).addCommandToSystem();
                    break;
            }
        }

		/// <summary>
		/// Commands are found by this object's HTML name and index, the same pair that
		/// generateCommandDescs registers them under.
		/// </summary>
		public override void removeCommandDescs()
		{
			string objHtmlName = getHtmlName();
			removeCommandsFromSystemByObjectHtmlNameAndIndex(objHtmlName, index);
		}

		/// <summary>
		/// Only KNX panels publish per-partition and per-sensor status. Each entry is registered
		/// under a name built from this object plus the child's index, and reads the child's
		/// status_1_comm_obj or bus_comm_obj.
		/// </summary>
		public override void generateStatusDescs()
		{
			removeStatusDescs();

			if (_dev_type == SysSecDevType.KNX)
			{
				foreach (SysSecPartition part in _partitions.Values)
				{

					GenericStatusDesc alarmed = new GenericStatusDesc("partitionArmed", part.name + "-" + sysComponents.Resources.SysSecDevice.status_partition_armed, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, this.PartitionStatusName(), part.index, part, 1, "status_1_comm_obj", 3, 0, 0, this, this.name);
					alarmed.SetCategory(1, Resources.SysSecDevice.partitions);
					this.addStatusToSystem(alarmed);
				}

				foreach (SysSecSensor sens in _sensors.Values)
				{
					GenericStatusDesc detected = new GenericStatusDesc("sensorAlarm", sens.name + "-" + sysComponents.Resources.SysSecDevice.status_sensor_alarm, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, this.SensorStatusName(), sens.index, sens, 2, "bus_comm_obj", 3, 0, 1, this, this.name);
					detected.SetCategory(1, Resources.SysSecDevice.sensors);
					this.addStatusToSystem(detected);
				}
			}
		}

		private string PartitionStatusName()
		{
			return this.getHtmlName() + "@" + this.index.ToString() + "@part";
		}

		private string SensorStatusName()
		{
			return this.getHtmlName() + "@" + this.index.ToString() + "@sens";
		}

		/// <summary>
		/// Removal walks the current dictionaries, so only entries whose partition or sensor index
		/// is still present are looked up. It is therefore called at the start of
		/// generateStatusDescs, before any new entries are added.
		/// </summary>
		public override void removeStatusDescs()
		{
			foreach (SysSecPartition part in _partitions.Values)
			{
				removeStatusFromSystemByObjectHtmlNameAndIndex(PartitionStatusName(), part.index);
			}
			foreach (SysSecSensor sens in _sensors.Values)
			{
				removeStatusFromSystemByObjectHtmlNameAndIndex(SensorStatusName(), sens.index);
			}
		}

		/// <summary>
		/// Rewrites the private field behind each BrowsableAttribute instance through reflection,
		/// using the field name in commonDefs.BrowsableField. Each property it touches is set
		/// explicitly true or false in both branches, so the result depends only on the current
		/// model, transport and use_KNX_gw, not on earlier calls.
		/// </summary>
		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();

			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
			// Wago and KNX panels hide every transport field. For the other models, comm is shown,
			// and the serial or the IP fields are shown according to the current _comm.
			if ((_dev_type == SysSecDevType.Wago) || (_dev_type == SysSecDevType.KNX))
			{

				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["comm"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

				propAttrBrowsable = (BrowsableAttribute)props["com_port"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

				propAttrBrowsable = (BrowsableAttribute)props["ip_address"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

				propAttrBrowsable = (BrowsableAttribute)props["ip_port"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["comm"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);

				// For a Satel panel on RS232, this branch shows com_port and hides ip_address and
				// ip_port. The blocks below then show defaultCode, hide defaultCodeId and
				// passPhrase, and show the battery and no-power groups.
				if (comm == SysSecCommType.RS232)
				{
					propAttrBrowsable = (BrowsableAttribute)props["com_port"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);

					propAttrBrowsable = (BrowsableAttribute)props["ip_address"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

					propAttrBrowsable = (BrowsableAttribute)props["ip_port"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
				}

				else
				{
					propAttrBrowsable = (BrowsableAttribute)props["com_port"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

					propAttrBrowsable = (BrowsableAttribute)props["ip_address"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);

					propAttrBrowsable = (BrowsableAttribute)props["ip_port"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
				}
			}
			//Override the Browsable member in props["xxxx"]Browsable
			//for the defaultCode and the plantCode members
			if (_dev_type == SysSecDevType.TecnoalarmTP16256
				|| _dev_type == SysSecDevType.TecnoalarmTP864
				|| _dev_type == SysSecDevType.AVSXtream640
				|| _dev_type == SysSecDevType.ElkronMP508TG
				|| _dev_type == SysSecDevType.GalaxyDim
				|| _dev_type == SysSecDevType.Urmet1067
				|| _dev_type == SysSecDevType.TecnoalarmTP888
				|| _dev_type == SysSecDevType.BenAbsoluta
				|| _dev_type == SysSecDevType.TecnoalarmTP20440
				|| _dev_type == SysSecDevType.Elmo
				|| _dev_type == SysSecDevType.Iess
				|| _dev_type == SysSecDevType.Satel)
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["defaultCode"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);

				if (_dev_type == SysSecDevType.Elmo || _dev_type == SysSecDevType.Iess)
				{
					propAttrBrowsable = (BrowsableAttribute)props["defaultCodeId"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
				}
				else
				{
					propAttrBrowsable = (BrowsableAttribute)props["defaultCodeId"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
				}

				if (_dev_type == SysSecDevType.TecnoalarmTP888
					|| _dev_type == SysSecDevType.TecnoalarmTP16256
					|| _dev_type == SysSecDevType.TecnoalarmTP20440)
				{
					propAttrBrowsable = (BrowsableAttribute)props["passPhrase"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
				}
				else
				{
					propAttrBrowsable = (BrowsableAttribute)props["passPhrase"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
				}
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["passPhrase"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

				propAttrBrowsable = (BrowsableAttribute)props["defaultCodeId"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

				// For models outside the list above, defaultCode appears only when the KNX gateway
				// is in use. That is why the use_KNX_gw setter calls this method again.
				if (this._use_KNX_gw)
				{
					propAttrBrowsable = (BrowsableAttribute)props["defaultCode"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
				}
				else
				{
					propAttrBrowsable = (BrowsableAttribute)props["defaultCode"].Attributes[typeof(BrowsableAttribute)];
					propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
				}
			}
			if (_dev_type == SysSecDevType.InimPrime)
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["apikey"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["apikey"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}
			if (_dev_type == SysSecDevType.ElkronMP508TG || _dev_type == SysSecDevType.Urmet1067)
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["plantCode"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["plantCode"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}
			if ((_dev_type == SysSecDevType.GalaxyDim)
				|| (_dev_type == SysSecDevType.ATS_advanced)
				|| (_dev_type == SysSecDevType.ATS)
				|| (_dev_type == SysSecDevType.ParadoxEvo))
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["forceArm"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["forceArm"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}
			if (_dev_type == SysSecDevType.ATS || _dev_type == SysSecDevType.Iess)
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["users"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["users"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}

			if (_dev_type == SysSecDevType.ParadoxEvo)
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["virtualinputs"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["virtualinputs"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}

			if (_dev_type == SysSecDevType.SiemensSPC || _dev_type == SysSecDevType.Wago || _dev_type == SysSecDevType.InimPrime || _dev_type == SysSecDevType.KNX)
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["usersSiemens"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["usersSiemens"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}

			if (_dev_type == SysSecDevType.AVSXtream640)
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["use_special_funct"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["use_special_funct"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}

			if ((_dev_type == SysSecDevType.BentelKyo8) ||
				(_dev_type == SysSecDevType.BentelKyo16) ||
				(_dev_type == SysSecDevType.BentelKyo32) ||
				(_dev_type == SysSecDevType.Elmo) ||
				(_dev_type == SysSecDevType.Iess) ||
				(_dev_type == SysSecDevType.Satel))
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["battery_ko_feedback_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);

				propAttrBrowsable = (BrowsableAttribute)props["no_power_feedback_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["battery_ko_feedback_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

				propAttrBrowsable = (BrowsableAttribute)props["no_power_feedback_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}

			if (_dev_type == SysSecDevType.Wago)
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["wago_partition_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);

				propAttrBrowsable = (BrowsableAttribute)props["wago_sensor_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);

				propAttrBrowsable = (BrowsableAttribute)props["wago_init_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, true);
			}
			else
			{
				BrowsableAttribute propAttrBrowsable = (BrowsableAttribute)props["wago_partition_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

				propAttrBrowsable = (BrowsableAttribute)props["wago_sensor_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);

				propAttrBrowsable = (BrowsableAttribute)props["wago_init_group"].Attributes[typeof(BrowsableAttribute)];
				propAttrBrowsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propAttrBrowsable, false);
			}
			// The grid reads the changed attributes only when refreshed, so this must come after
			// all the flips.
			this.propEditorRefresh();
		}

		/// <summary>
		/// Runs once the whole system is loaded, so each user can resolve references that did not
		/// exist while init was running.
		/// </summary>
		public override void updateAfterSystemLoadFinished()
		{
			foreach (SysSecUser user in this._users.Values)
			{
				user.updateAfterSystemLoadFinished();
			}
		}

		#region License

		public override bool IsLicenseValid(LicensesManager license)
		{
			return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Security);
		}
		public override LicensesManager.CfgLicenseTypes getRequiredLicense()
		{
			return LicensesManager.CfgLicenseTypes.Security;
		}
		#endregion

		#region KNX_TEST

		/// <summary>
		/// Returns true at the first group that contains the address and false only after every
		/// listed group has been checked. The three feedback groups are null-checked, while the
		/// per-child and Wago groups are dereferenced directly.
		/// </summary>
		public override bool HasKNXGroup(string knxGroup)
		{
			if ((this._alarm_feedback_group != null) && this._alarm_feedback_group.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if ((this.no_power_feedback_group != null) && this.no_power_feedback_group.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if ((this.battery_ko_feedback_group != null) && this.battery_ko_feedback_group.hasKNXGroup(knxGroup))
			{
				return true;
			}
			foreach (KeyValuePair<int, SysSecPartition> entry in this.partitions)
			{
				if (entry.Value.KNX_group_cmd_3.hasKNXGroup(knxGroup))
				{
					return true;
				}
			}
			foreach (KeyValuePair<int, SysSecSensor> entry in this.sensors)
			{
				if (entry.Value.KNX_group.hasKNXGroup(knxGroup))
				{
					return true;
				}
			}
			if (this.dev_type == SysSecDevType.KNX)
			{
				foreach (SysSecSensor sensor in this._sensors.Values)
				{
					if (sensor.KNX_group.hasKNXGroup(knxGroup))
					{
						return true;
					}
				}
			}
			if (this.dev_type == SysSecDevType.Wago)
			{
				if (this._wago_partition_group.hasKNXGroup(knxGroup))
				{
					return true;
				}
				if (this._wago_sensor_group.hasKNXGroup(knxGroup))
				{
					return true;
				}
				foreach (SysSecSensor sens in this._sensors.Values)
				{
					if (sens.KNX_group.hasKNXGroup(knxGroup))
					{
						return true;
					}
				}
			}

			foreach (SysSecPartition part in this._partitions.Values)
			{
				if (part._KNX_group_cmd_1.hasKNXGroup(knxGroup))
				{
					return true;
				}
				if (part._KNX_group_cmd_2.hasKNXGroup(knxGroup))
				{
					return true;
				}
				if (part._KNX_group_status_1.hasKNXGroup(knxGroup))
				{
					return true;
				}
				if (part._KNX_group_status_2.hasKNXGroup(knxGroup))
				{
					return true;
				}
				if (part._KNX_group_status_3.hasKNXGroup(knxGroup))
				{
					return true;
				}

			}

			return false;
		}
		#endregion

		#region Properties

		/// <summary>
		/// The model is the key setting. Assigning it regenerates descriptors, applies per-model
		/// limits and presets, reconciles the saved transport and ports, and refreshes which grid
		/// properties are visible.
		/// </summary>
		[Browsable(true)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[PropertyOrder(10)]
		[SortedEnum()]
		public SysSecDevType dev_type
		{
			get
			{
				return _dev_type;
			}
			set
			{
				// The field must be set before the descriptors are regenerated, because
				// generateCommandDescs and generateStatusDescs switch on _dev_type.
				_dev_type = value;


				removeCommandDescs();
				generateCommandDescs();
				generateStatusDescs();

				string tmp = ((int)value).ToString();
				// The setter writes to my_node directly, so it can only run once the element is
				// attached, as in init after base.init.
				XmlElement app = (XmlElement)my_node;
				app.SetAttribute("dev_type", tmp);

				// Each case sets only the fields it names, and the rest keep their previous
				// values. Choosing BentelKyo8, for example, sets serial-only, 4 partitions, 8
				// sensors and RS232, but leaves _ip_port, _defaultCode and _plantCode as they
				// were.
				switch (value)
				{
					case SysSecDevType.BentelKyo320:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x20;
						_max_sensors = 320;
						_ip_port = 3062;
						break;
					case SysSecDevType.BrahmsB4CMP16:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x8;
						_max_sensors = 0x10;
						_ip_port = 0x2710;
						break;
					case SysSecDevType.BrahmsB4CMP32:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x8;
						_max_sensors = 0x20;
						_ip_port = 0x2710;
						break;
					case SysSecDevType.BrahmsB4CMP64:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x8;
						_max_sensors = 0x40;
						_ip_port = 0x2710;
						break;
					case SysSecDevType.BentelKyo8:
						_comm_allowed = comm_allowed.serial;
						_max_partitions = 0x4;
						_max_sensors = 0x8;
						// Serial-only models also force the transport to RS232, which the "comm"
						// attribute logic below saves when the stored value is not allowed.
						_comm = SysSecCommType.RS232;
						break;
					case SysSecDevType.BentelKyo16:
						_comm_allowed = comm_allowed.serial;
						_max_partitions = 0x8;
						_max_sensors = 0x10;
						_comm = SysSecCommType.RS232;
						break;
					case SysSecDevType.BentelKyo32:
						_comm_allowed = comm_allowed.serial;
						_max_partitions = 0x8;
						_max_sensors = 0x20;
						_comm = SysSecCommType.RS232;
						break;
					case SysSecDevType.TecnoalarmTP864:
						_comm_allowed = comm_allowed.serial;
						_max_partitions = 0x8;
						_max_sensors = 0x40;
						_comm = SysSecCommType.RS232;
						break;
					case SysSecDevType.TecnoalarmTP16256:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x10;
						_max_sensors = 0x100;
						_comm = SysSecCommType.RS232;
						_ip_port = 0x2710;
						break;
					case SysSecDevType.TecnoalarmTP888:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x8;
						_max_sensors = 0x58;
						_comm = SysSecCommType.RS232;
						_ip_port = 0x2710;
						break;
					case SysSecDevType.TecnoalarmTP20440:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x14;
						_max_sensors = 0x1B8;
						_comm = SysSecCommType.RS232;
						_ip_port = 0x2710;
						break;
					case SysSecDevType.ElkronMP508TG:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x8;
						_max_sensors = 0x40;
						_ip_port = 8030;
						_defaultCode = "111111";
						_plantCode = "55555555";
						_comm = SysSecCommType.RS232;
						break;
					// ATS and ATS_advanced share one preset and do not touch _comm, so the
					// transport already chosen is checked against serialAndTcpip below.
					case SysSecDevType.ATS:
					case SysSecDevType.ATS_advanced:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x10;
						_max_sensors = 0x100;
						_ip_port = 0xBB9; // 3001
						break;
					case SysSecDevType.AVSXtream640:
						_comm_allowed = comm_allowed.tcpip;
						_max_partitions = 0x40;
						_max_sensors = 640;
						_ip_port = 0x835;
						_comm = SysSecCommType.TCP_IP;
						break;
					case SysSecDevType.INIMSL515:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 5;
						_max_sensors = 30;
						_ip_port = 5004;
						break;
					case SysSecDevType.INIMSL1050:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 10;
						_max_sensors = 100;
						_ip_port = 5004;
						break;
					case SysSecDevType.INIMSL10100:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 15;
						_max_sensors = 200;
						_ip_port = 5004;
						break;
					case SysSecDevType.GalaxyDim:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x20;
						_max_sensors = 0x208; // Versione 1.2.5.3, aggiornamento. Nel manuale c'è scritto che può andare fino a 520 sensori
						_ip_port = 0x2712;
						_defaultCode = "543210";
						break;
					case SysSecDevType.RokonetRP_BTE:
					case SysSecDevType.RokonetRP:
						_comm_allowed = comm_allowed.serial;
						_max_partitions = 0x8;
						_max_sensors = 128;
						_comm = SysSecCommType.RS232;
						break;
					case SysSecDevType.Urmet1067:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 0x8;
						_max_sensors = 38;
						_comm = SysSecCommType.RS232;
						_ip_port = 8030;
						_defaultCode = "111111";
						_plantCode = "99999999";
						break;
					case SysSecDevType.BenAbsoluta:
						_comm_allowed = comm_allowed.tcpip;
						_max_partitions = 0x10;
						_max_sensors = 0x68;
						_ip_port = 3064;
						_comm = SysSecCommType.TCP_IP;
						break;
					case SysSecDevType.ParadoxEvo:
						_comm_allowed = comm_allowed.serial;
						_max_partitions = 8;
						_max_sensors = 192;
						_comm = SysSecCommType.RS232;
						break;
					case SysSecDevType.ArrowheadElite:
						_comm_allowed = comm_allowed.serial;
						_max_partitions = 32;
						_max_sensors = 64;
						_comm = SysSecCommType.RS232;
						break;
					case SysSecDevType.SiemensSPC:
						_comm_allowed = comm_allowed.tcpip;
						_max_partitions = 32;
						_max_sensors = 1000;
						_ip_port = 0xC350;
						_comm = SysSecCommType.TCP_IP;
						_defaultCode = "1111";
						break;
					case SysSecDevType.Elmo:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 32;
						_max_sensors = 256;
						_comm = SysSecCommType.TCP_IP;
						_ip_port = 10000; // 0x2710
						break;
					case SysSecDevType.Iess:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 32;
						_max_sensors = 256;
						_comm = SysSecCommType.TCP_IP;
						_ip_port = 10000;
						break;
					case SysSecDevType.Wago:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 256;
						_max_sensors = 1024;
						break;
					case SysSecDevType.InimPrime:
						_comm_allowed = comm_allowed.tcpip;
						_max_partitions = 30;
						_max_sensors = 500;
						_comm = SysSecCommType.TCP_IP;
						_ip_port = 0x50;
						break;
					case SysSecDevType.Satel:
						_comm_allowed = comm_allowed.serialAndTcpip;
						_max_partitions = 32;
						_max_sensors = 128;
						_comm = SysSecCommType.RS232;
						_ip_port = 10000;
						break;
					// KNX sets only the limits. _comm_allowed and _comm keep their earlier values,
					// and the transport fields are hidden for this model anyway.
					case SysSecDevType.KNX:
						_max_partitions = 256;
						_max_sensors = 1024;
						break;




					default:
						break;
				}
				// The attribute is written only when absent, so a code already saved in the
				// project stays in the XML. init reads it back into the field after this setter
				// has run.
				if ((_plantCode != null) && (app.Attributes["plantCode"] == null))
				{
					app.SetAttribute("plantCode", _plantCode);
				}
				if ((_defaultCode != null) && (app.Attributes["defaultCode"] == null))
				{
					app.SetAttribute("defaultCode", _defaultCode);
				}
				if (app.Attributes["comm"] == null)
				{
					app.SetAttribute("comm", ((int)_comm).ToString());
				}
				else
				{

					// An existing "comm" attribute is overwritten only when the model does not
					// allow it. An allowed choice already saved in the project survives a model
					// change and is copied into the field. A non-numeric value makes int.Parse throw.
					int attribute_value = int.Parse(app.GetAttribute("comm").ToString());
					// For example, a saved TCP/IP becomes RS232 for a serial-only model, while a
					// saved RS232 stays for a model that allows both.
					bool saved_allowed = ((attribute_value == (int)SysSecCommType.RS232) && (_comm_allowed != comm_allowed.tcpip))
						|| ((attribute_value == (int)SysSecCommType.TCP_IP) && (_comm_allowed != comm_allowed.serial));
					if (!saved_allowed)
					{
						app.SetAttribute("comm", ((int)_comm).ToString());
					}
					else
					{
						_comm = (SysSecCommType)attribute_value;
					}
				}
				if (app.Attributes["com_port"] == null)
				{
					app.SetAttribute("com_port", _com_port.ToString());
				}
				else
				{
					// A saved port of 0 takes the current field value; any other saved port is
					// kept.
					int attribute_value = int.Parse(app.GetAttribute("com_port").ToString());
					if ((attribute_value == 0) && (attribute_value != _com_port))
					{
						app.SetAttribute("com_port", _com_port.ToString());
					}
				}
				// A missing or zero saved port takes the preset. A panel switched to Satel with
				// "ip_port" saved as 0 gets 10000, while a saved non-zero port is kept.
				if (app.Attributes["ip_port"] == null)
				{
					app.SetAttribute("ip_port", _ip_port.ToString());
				}
				else if (int.Parse(app.GetAttribute("ip_port").ToString()) == 0)
				{
					app.SetAttribute("ip_port", _ip_port.ToString());
				}

				// Visibility depends on the model just assigned and on the _comm reconciled above,
				// so the refresh comes last.
				updatePropertyEditorWhenSelected();
			}
		}


		/// <summary>
		/// Rejects a transport the model does not allow, showing a message box and keeping the old
		/// value and attribute. RS232 over TCP/IP is refused for every model, and values not named
		/// in the switch are accepted unchecked.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(20)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysSecCommType comm
		{
			get
			{
				return _comm;
			}
			set
			{
				switch (value)
				{
					case SysSecCommType.RS232:
						{
							if (_comm_allowed == comm_allowed.tcpip)
							{
								MessageBox.Show(commonDefs.main_form, "Comunication not supported for this device!");
								return;
							}
							break;
						}
					case SysSecCommType.TCP_IP:
						{
							if (_comm_allowed == comm_allowed.serial)
							{
								MessageBox.Show(commonDefs.main_form, "Comunication not supported for this device!");
								return;
							}
							break;
						}
					case SysSecCommType.RS232overTCP_IP:
						{
							MessageBox.Show(commonDefs.main_form, "Comunication not supported for this device!");
							return;
						}
				}
				// Only a value that passed the checks reaches the field and the "comm" attribute.
				// The refresh then swaps the serial and IP fields in the grid.
				_comm = value;
				((XmlElement)my_node).SetAttribute("comm", ((int)_comm).ToString());
				updatePropertyEditorWhenSelected();
			}
		}

		/// <summary>
		/// Accepted ports are 0 to 4, 8 and 10. Any other value, such as 5, shows a warning and
		/// stores 0 instead. The attribute is written either way, so it always matches the field.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(30)]
		public uint com_port
		{
			get
			{
				return _com_port;
			}
			set
			{
				_com_port = value;
				if ((_com_port > 4) &&
					(_com_port != 8) &&
					(_com_port != 0xA))
				{
					MessageBox.Show(commonDefs.main_form, Resources.SysSecDevice.ComPortAlert,
						Resources.SysSecDevice.ComPortAlertCaption,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					_com_port = 0;
				}
				((XmlElement)my_node).SetAttribute("com_port", _com_port.ToString());
			}
		}
		[Browsable(true)]
		[PropertyOrder(40)]
		public string ip_address
		{
			get
			{
				return _ip_address;
			}
			set
			{
				_ip_address = value;
				((XmlElement)my_node).SetAttribute("ip_address", _ip_address.ToString());
			}
		}
		[Browsable(true)]
		[PropertyOrder(41)]
		public uint ip_port
		{
			get
			{
				return _ip_port;
			}
			set
			{
				_ip_port = value;
				((XmlElement)my_node).SetAttribute("ip_port", _ip_port.ToString());
			}
		}

		/// <summary>
		/// These group setters accept null but save an empty attribute. On the next load init finds
		/// the attribute and builds the group from an empty string, rather than leaving it null.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(44)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxWriteGroup wago_init_group
		{
			get
			{
				return _wago_init_group;
			}
			set
			{
				_wago_init_group = value;
				if (value != null)
				{
					((XmlElement)my_node).SetAttribute("wago_init_group", _wago_init_group.ToString());
				}
				else
				{
					((XmlElement)my_node).SetAttribute("wago_init_group", "");
				}
			}
		}

		[Browsable(true)]
		[PropertyOrder(45)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxWriteGroup wago_sensor_group
		{
			get
			{
				return _wago_sensor_group;
			}
			set
			{
				_wago_sensor_group = value;
				if (value != null)
				{
					((XmlElement)my_node).SetAttribute("wago_sensor_group", _wago_sensor_group.ToString());
				}
				else
				{
					((XmlElement)my_node).SetAttribute("wago_sensor_group", "");
				}
			}
		}

		[Browsable(true)]
		[PropertyOrder(46)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxWriteGroup wago_partition_group
		{
			get
			{
				return _wago_partition_group;
			}
			set
			{
				_wago_partition_group = value;
				if (value != null)
				{
					((XmlElement)my_node).SetAttribute("wago_partition_group", _wago_partition_group.ToString());
				}
				else
				{
					((XmlElement)my_node).SetAttribute("wago_partition_group", "");
				}
			}
		}
		[Browsable(true)]
		[PropertyOrder(48)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxWriteGroup alarm_feedback_group
		{
			get
			{
				return _alarm_feedback_group;
			}
			set
			{
				// Null is allowed here, and HasKNXGroup skips a null group.
				_alarm_feedback_group = value;
				if (value != null)
				{
					((XmlElement)my_node).SetAttribute("alarm_feedback_group", _alarm_feedback_group.ToString());
				}
				else
				{
					((XmlElement)my_node).SetAttribute("alarm_feedback_group", "");
				}
			}
		}
		[Browsable(true)]
		[PropertyOrder(49)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxWriteGroup no_power_feedback_group
		{
			get
			{
				return _no_power_feedback_group;
			}
			set
			{
				_no_power_feedback_group = value;
				if (value != null)
				{
					((XmlElement)my_node).SetAttribute("no_power_feedback_group", _no_power_feedback_group.ToString());
				}
				else
				{
					((XmlElement)my_node).SetAttribute("no_power_feedback_group", "");
				}
			}
		}
		[Browsable(true)]
		[PropertyOrder(50)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxWriteGroup battery_ko_feedback_group
		{
			get
			{
				return _battery_ko_feedback_group;
			}
			set
			{
				_battery_ko_feedback_group = value;
				if (value != null)
				{
					((XmlElement)my_node).SetAttribute("battery_ko_feedback_group", _battery_ko_feedback_group.ToString());
				}
				else
				{
					((XmlElement)my_node).SetAttribute("battery_ko_feedback_group", "");
				}
			}
		}
		/// <summary>
		/// Replacing the dictionary does not touch the XML. The "partitions" list is rewritten only
		/// during export in generateCommunicationObj.
		/// </summary>
		[Browsable(true)]
        [Editor(typeof(SysPartitionCollectionEditor), typeof(UITypeEditor))]
		[PropertyOrder(60)]
		[IgnoreSetUndo]
		[EvokeCollectionEditor()]
		public Dictionary<int, SysSecPartition> partitions
		{
			get
			{
				return _partitions;
			}
			set
			{
				_partitions = value;
			}
		}
		/// <summary>
		/// Read-only. Its value comes from the dev_type switch and is not saved in the element.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(61)]
		public int max_partitions
		{
			get
			{
				return _max_partitions;
			}
		}
		[Browsable(true)]
		[PropertyOrder(62)]
		public uint partitions_poll_rate
		{
			get
			{
				return _partitions_poll_rate;
			}
			set
			{
				_partitions_poll_rate = value;
				((XmlElement)my_node).SetAttribute("partitions_poll_rate", _partitions_poll_rate.ToString());
			}
		}
		[Browsable(true)]
        [Editor(typeof(SysSensorCollectionEditor), typeof(UITypeEditor))]
		[PropertyOrder(70)]
		[IgnoreSetUndo]
		[EvokeCollectionEditor()]
		public Dictionary<int, SysSecSensor> sensors
		{
			get
			{
				return _sensors;
			}
			// Replacing the collection rewrites the "sensors" list at once, using updateNode
			// rather than the server form written at export. The list is emptied first, so removed
			// sensors disappear.
			set
			{
				_sensors = value;
				if (this.my_node != null)
				{
					XmlDocument mioXmlDoc = this.my_node.OwnerDocument;
					XmlNode sensors_list = this.my_node["sensors"];
					if (sensors_list == null)
					{
						sensors_list = mioXmlDoc.CreateElement("sensors");
						this.my_node.AppendChild(sensors_list);
					}
					sensors_list.RemoveAll();
					foreach (SysSecSensor sensor in value.Values)
					{
						XmlElement sensor_node = mioXmlDoc.CreateElement("SecSensor");
						sensor.updateNode(ref sensor_node);
						sensors_list.AppendChild(sensor_node);
					}
				}
			}
		}

		[Browsable(true)]
		[PropertyOrder(71)]
		public int max_sensors
		{
			get
			{
				return _max_sensors;
			}
		}
		[Browsable(true)]
		[PropertyOrder(72)]
		public uint sensors_poll_rate
		{
			get
			{
				return _sensors_poll_rate;
			}
			set
			{
				_sensors_poll_rate = value;
				((XmlElement)my_node).SetAttribute("sensors_poll_rate", _sensors_poll_rate.ToString());
			}
		}
		/// <summary>
		/// The refresh is needed because, for models outside the code-bearing list, use_KNX_gw
		/// decides whether defaultCode is visible.
		/// </summary>
		[Browsable(true)]
		[TypeConverter(typeof(MyBoolConverter))]
		[PropertyOrder(90)]
		public bool use_KNX_gw
		{
			get
			{
				return _use_KNX_gw;
			}
			set
			{
				_use_KNX_gw = value;
				((XmlElement)my_node).SetAttribute("use_KNX_gw", _use_KNX_gw.ToString());
				updatePropertyEditorWhenSelected();
			}
		}
		[Browsable(true)]
		[PropertyOrder(100)]
		public string defaultCode
		{
			get
			{
				return _defaultCode;
			}
			// A null assignment is ignored, leaving both the field and the attribute unchanged.
			// plantCode, passPhrase and apikey follow the same rule.
			set
			{
				if (value != null)
				{
					_defaultCode = value;
					((XmlElement)my_node).SetAttribute("defaultCode", _defaultCode.ToString());
				}
			}
		}
		[Browsable(true)]
		[PropertyOrder(101)]
		public int defaultCodeId
		{
			get
			{
				return _defaultCodeId;
			}
			set
			{
				_defaultCodeId = value;
				((XmlElement)my_node).SetAttribute("defaultCodeId", _defaultCodeId.ToString());
			}
		}
		[Browsable(true)]
		[PropertyOrder(102)]
		public string plantCode
		{
			get
			{
				return _plantCode;
			}
			set
			{
				if (value != null)
				{
					_plantCode = value;
					((XmlElement)my_node).SetAttribute("plantCode", _plantCode.ToString());
				}
			}
		}
		/// <summary>
		/// Declared hidden, and updatePropertyEditorWhenSelected shows it only for GalaxyDim, ATS,
		/// ATS_advanced and ParadoxEvo.
		/// </summary>
		[Browsable(false)]
		[PropertyOrder(103)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool forceArm
		{
			get
			{
				return _force_arm;
			}
			set
			{
				_force_arm = value;
				((XmlElement)my_node).SetAttribute("forceArm", _force_arm.ToString());
			}
		}
		[Browsable(true)]
		[PropertyOrder(104)]
		public string passPhrase
		{
			get
			{
				return _passPhrase;
			}
			set
			{
				if (value != null)
				{
					_passPhrase = value;
					((XmlElement)my_node).SetAttribute("passPhrase", _passPhrase.ToString());
				}
			}
		}
		[Browsable(false)]
		[PropertyOrder(105)]
		public string apikey
		{
			get
			{
				return _apikey;
			}
			set
			{
				if (value != null)
				{
					_apikey = value;
					((XmlElement)my_node).SetAttribute("apikey", _apikey.ToString());
				}
			}
		}
		/// <summary>
		/// Replacing the users does not write XML. The "users" list is rebuilt only in
		/// generateCommunicationObjPost, and only with users that have a number and a command.
		/// </summary>
		[Editor(typeof(SysSecUserCollectionEditor), typeof(UITypeEditor))]
		[Browsable(false)]
		[PropertyOrder(110)]
		[IgnoreSetUndo]
		public Dictionary<int, SysSecUser> users
		{
			get
			{
				return _users;
			}
			set
			{
				_users = value;
			}
		}
		[Editor(typeof(SysSecUserSiemensCollectionEditor), typeof(UITypeEditor))]
		[Browsable(false)]
		[PropertyOrder(120)]
		[IgnoreSetUndo]
		[EvokeCollectionEditor()]
		public Dictionary<int, SysSecUserSiemens> usersSiemens
		{
			get
			{
				return _usersSiemens;
			}
			set
			{
				_usersSiemens = value;
			}
		}
		/// <summary>
		/// Shown in the grid only for AVSXtream640, although init reads and this setter saves the
		/// attribute for every model.
		/// </summary>
		[Browsable(false)]
		[TypeConverter(typeof(MyBoolConverter))]
		[PropertyOrder(120)]
		public bool use_special_funct
		{
			get
			{
				return _use_special_funct;
			}
			set
			{
				_use_special_funct = value;
				((XmlElement)my_node).SetAttribute("use_special_funct", _use_special_funct.ToString());
			}
		}
		[Browsable(false)]
		[Editor(typeof(SysSecVirtualInputsCollectionEditor), typeof(UITypeEditor))]
		[PropertyOrder(140)]
		[IgnoreSetUndo]
		[EvokeCollectionEditor()]
		public Dictionary<int, SysSecVirtualInput> virtualinputs
		{
			get
			{
				return _virtualinputs;
			}
			// Unlike export, which drops virtual inputs without a KNX group, this setter writes
			// every input in the new dictionary through updateNode.
			set
			{
				_virtualinputs = value;
				if (this.my_node != null)
				{
					XmlDocument mioXmlDoc = this.my_node.OwnerDocument;
					XmlNode vinputs_list = this.my_node["virtual_inputs"];
					if (vinputs_list == null)
					{
						vinputs_list = mioXmlDoc.CreateElement("virtual_inputs");
						this.my_node.AppendChild(vinputs_list);
					}
					vinputs_list.RemoveAll();
					foreach (SysSecVirtualInput vInput in value.Values)
					{
						XmlElement vInput_node = mioXmlDoc.CreateElement("SecVirtualInput");
						vInput.updateNode(ref vInput_node);
						vinputs_list.AppendChild(vInput_node);
					}
				}
			}
		}
		#endregion
	}
}
