/*
 * Configures an audio matrix component. It loads and saves its transport settings (device model,
 * serial port, or host and TCP port) and a set of KNX mute groups on the object's XML node. It
 * also publishes command and status descriptions to the wider system. Each property setter writes
 * straight back to my_node, so the XML stays in step with the fields. Communication objects are
 * built in three ordered passes: generateCommunicationObj resets the per-output slot arrays and
 * creates the main object, generateCommunicationObjForStatus fills slots on demand from status
 * names, and generateCommunicationObjPost saves the resulting indexes to XML.
 */
using System;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using Utils;
using commComponents;
using commComponents.CustomAttributes;

namespace sysComponents
{
	#region attribute - struct - class - enum

	/// <summary>
	/// Audio matrix component derived from SysGenericObj. It relies on the base class for my_node,
	/// index, name, is_main_project and the helpers that register and remove descriptions. The
	/// selected device decides which commands and statuses exist and which connection properties
	/// the property grid shows.
	/// </summary>
	[UIComponentPriority(20, 20, true, true)]

	public class SysMatrixAudio : SysGenericObj
	{
		
		/// <summary>
		/// Selected matrix model. It is stored in XML as its integer enum value and read back by
		/// casting that integer. Through the device setter, some models also force transport
		/// defaults.
		/// </summary>
		private SysMatrixAudioDevice _device;

		/// <summary>
		/// Serial port number. It is -1 when the XML has no com_port_num attribute, and init writes
		/// that default back so the node carries it from then on.
		/// </summary>
		private int _com_port_num;

		/// <summary>
		/// Chooses serial transport (true) or network transport (false). It decides whether
		/// com_port_num or host and tcp_port are browsable. Defaults to true when the attribute is
		/// absent, and that default is not written to XML.
		/// </summary>
		private bool _use_comm_port;

		/// <summary>
		/// Network host. It is null when the XML has no host attribute.
		/// </summary>
		private string _host;

		/// <summary>
		/// TCP port. It is -1 when the XML has no tcp_port attribute. Choosing certain devices
		/// overwrites it with a model-specific value.
		/// </summary>
		private int _tcp_port;

		#endregion attribute - struct - class - enum

		#region public vars

		/// <summary>
		/// Resource type holding this component's localized strings. It is the same type whose
		/// static members supply every label in the status and command descriptions below.
		/// </summary>
		public System.Type LocalResource = typeof(sysComponents.Resources.SysMatrixAudio);

		/// <summary>
		/// Main communication object. generateCommunicationObj creates it with a fresh comm_objects
		/// index. In a non-main project, init instead rebuilds it from the saved main_comm_object
		/// index and sets only its _index.
		/// </summary>
		public CommunicationObject _main_comm_object;

		/// <summary>
		/// Per-output volume objects, filled lazily by generateCommunicationObjForStatus, where
		/// slot n-1 belongs to output n. The array is allocated with 18 slots, and
		/// generateCommunicationObjPost saves the first 16 of them.
		/// </summary>
		public CommunicationObject[] _volume_for_out_comm_obj;

		/// <summary>
		/// Per-output selected-input objects, laid out and filled the same way as the volume array.
		/// </summary>
		public CommunicationObject[] _input_for_out_comm_obj;

		/// <summary>
		/// Per-output mute objects, laid out and filled the same way as the volume array.
		/// </summary>
		public CommunicationObject[] _mute_for_out_comm_obj;

        /// <summary>
        /// KNX group addresses tied to muting. HasKNXGroup consults them, and they are persisted
        /// through the mute_knx_groups XML attribute.
        /// </summary>
        private KnxReadGroup _mute_knx_groups;

        #endregion public vars


        #region all init methods

        /// <summary>
        /// Sets no fields of its own; all configuration arrives through init.
        /// </summary>
        public SysMatrixAudio() : base()
		{

        }

		/// <summary>
		/// Loads every setting from XmlCfg and substitutes a default for each missing attribute.
		/// Only the device and com_port_num defaults are also written to my_node, while the
		/// use_comm_port, host and tcp_port defaults exist only in memory until a setter runs. A
		/// malformed number or boolean makes int.Parse or bool.Parse throw FormatException, which
		/// aborts the rest of the load.
		/// </summary>
		public override void init(XmlNode XmlCfg, string dir)
		{
			// Base initialisation comes first; the default writes below then go through my_node,
			// not through XmlCfg.
			base.init(XmlCfg, dir);
			if (XmlCfg.Attributes["device"] != null)
				_device = (SysMatrixAudioDevice) int.Parse(XmlCfg.Attributes["device"].Value);
			else
			{
				// With no device attribute, KramerProtocol2000 becomes the model and is saved as
				// its integer, so the next load takes the parse branch above.
				_device = SysMatrixAudioDevice.KramerProtocol2000;
				((XmlElement)my_node).SetAttribute("device", ((int)_device).ToString());
			}

			if (XmlCfg.Attributes["com_port_num"] != null)
				_com_port_num = int.Parse(XmlCfg.Attributes["com_port_num"].Value);
			else
			{
				// -1 is the default port number, and it is persisted immediately.
				_com_port_num = -1;
				((XmlElement)my_node).SetAttribute("com_port_num", _com_port_num.ToString());
			}

			if (XmlCfg.Attributes["use_comm_port"] != null)
				_use_comm_port = bool.Parse(XmlCfg.Attributes["use_comm_port"].Value);
			else
			{
                _use_comm_port = true;
            }

			if (XmlCfg.Attributes["host"] != null)
				_host = XmlCfg.Attributes["host"].Value;
			else
				_host = null;

			if (XmlCfg.Attributes["tcp_port"] != null)
				_tcp_port = int.Parse(XmlCfg.Attributes["tcp_port"].Value);
			else
				_tcp_port = -1;

			// Both branches pass true as the first KnxReadGroup argument. When the attribute
			// exists, its text is handed over as well; otherwise only the flag is given.
			if (XmlCfg.Attributes["mute_knx_groups"] != null)
				_mute_knx_groups = new KnxReadGroup(true, XmlCfg.Attributes["mute_knx_groups"].Value);
			else
				_mute_knx_groups = new KnxReadGroup(true);

			// Outside the main project, the main object is not regenerated, so it is restored from
			// the main_comm_object index that generateCommunicationObj saved. GetAttributeAsInt
			// falls back to -1, and the object is created only when that call returns true.
			if(!is_main_project)
			{
				int tmp_index = -1;
				if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out tmp_index, -1))
				{
					_main_comm_object = new CommunicationObject();
					_main_comm_object._index = tmp_index;
				}
			}

			// Runs after every field has been loaded, so anything it builds sees the configured
			// device and transport.
			generateStatusAndCommandsAfterInit();
			// Brings property-grid visibility in line with the loaded use_comm_port value.
			updatePropertyEditorWhenSelected();
		}

		/// <summary>
		/// Returns the communication object named by a status description, creating and registering
		/// it on first request. The text after the last underscore is a 1-based output number. For
		/// example, "_mute_for_out_comm_obj_4" parses to 4, its prefix "_mute_for_out_comm_obj"
		/// selects the mute array, and slot 3 is used. A repeated name returns the same object, so
		/// each output gets at most one object per kind. An unrecognised prefix returns null. The
		/// arrays must already exist, which generateCommunicationObj ensures.
		/// </summary>
		public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
		{
			int index = comm_obj_name.LastIndexOf('_');
			int tmp_index = -1;
			// Without any underscore, the whole name goes to the switch unchanged and tmp_index
			// keeps -1.
			if (index != -1)
			{
				// Substring(index + 1, Length - index - 1) is everything after the underscore; for
				// "_volume_for_out_comm_obj_12" it yields "12". int.Parse throws if that text is
				// not a number.
				tmp_index = int.Parse(comm_obj_name.Substring(index + 1, comm_obj_name.Length - index - 1));
				comm_obj_name = comm_obj_name.Substring(0, index);
			}

			switch (comm_obj_name)
			{
				case "_volume_for_out_comm_obj":
				{
					if (_volume_for_out_comm_obj[tmp_index - 1] == null)
					{
						_volume_for_out_comm_obj[tmp_index - 1] = new CommunicationObject();
						_volume_for_out_comm_obj[tmp_index - 1]._type = CommunicationObject.ObjType.IntegerIn;
						// ArrayList.Add returns the position the new object took. That position
						// becomes the object's index and later appears in the lists written by
						// generateCommunicationObjPost.
						_volume_for_out_comm_obj[tmp_index - 1]._index = comm_objects.Add(_volume_for_out_comm_obj[tmp_index - 1]);
					}
					return _volume_for_out_comm_obj[tmp_index - 1];
				}
				case "_input_for_out_comm_obj":
				{
					if (_input_for_out_comm_obj[tmp_index - 1] == null)
					{
						_input_for_out_comm_obj[tmp_index - 1] = new CommunicationObject();
						_input_for_out_comm_obj[tmp_index - 1]._type = CommunicationObject.ObjType.IntegerIn;
						// Same on-demand creation as for volume, but stored in the input array.
						_input_for_out_comm_obj[tmp_index - 1]._index = comm_objects.Add(_input_for_out_comm_obj[tmp_index - 1]);
					}
					return _input_for_out_comm_obj[tmp_index - 1];
				}
				case "_mute_for_out_comm_obj":
				{
					if (_mute_for_out_comm_obj[tmp_index - 1] == null)
					{
						_mute_for_out_comm_obj[tmp_index - 1] = new CommunicationObject();
						_mute_for_out_comm_obj[tmp_index - 1]._type = CommunicationObject.ObjType.IntegerIn;
						// Same on-demand creation, stored in the mute array and also typed
						// IntegerIn.
						_mute_for_out_comm_obj[tmp_index - 1]._index = comm_objects.Add(_mute_for_out_comm_obj[tmp_index - 1]);
					}
					return _mute_for_out_comm_obj[tmp_index - 1];
				}
				default:
					break;
			}
			return null;
		}

		/// <summary>
		/// First generation pass. It allocates the three 18-slot arrays when missing and clears
		/// every slot, so no object from an earlier pass is reused. It then appends a new main
		/// object to comm_objects and saves its position as main_comm_object, which init reads back
		/// in non-main projects. It must run before generateCommunicationObjForStatus and
		/// generateCommunicationObjPost, both of which index these arrays.
		/// </summary>
		public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument my_doc = oggetto.OwnerDocument;


			// An existing array is kept but emptied by the loop that follows.
			if (_volume_for_out_comm_obj == null)
				_volume_for_out_comm_obj = new CommunicationObject[18];
			for (int i = 0; i < 18; i++)
				_volume_for_out_comm_obj[i] = null;

			if (_input_for_out_comm_obj == null)
				_input_for_out_comm_obj = new CommunicationObject[18];
			for (int i = 0; i < 18; i++)
				_input_for_out_comm_obj[i] = null;

			if (_mute_for_out_comm_obj == null)
				_mute_for_out_comm_obj = new CommunicationObject[18];
			for (int i = 0; i < 18; i++)
				_mute_for_out_comm_obj[i] = null;

			// A new main object is made on every pass, so its index is the count of comm_objects
			// at this moment; for example, with 7 entries already present it gets 7.
			_main_comm_object = new CommunicationObject();
			_main_comm_object._type = CommunicationObject.ObjType.IntegerIn;
			_main_comm_object._index = comm_objects.Add(_main_comm_object);
			elem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

		}

		/// <summary>
		/// Final generation pass. For outputs 1-16, it writes each per-output array as a
		/// comma-separated list of comm_objects indexes, with -1 for outputs whose object was never
		/// requested. If only output 1's volume object exists at index 9, volume_for_out_comm_obj
		/// becomes "9,-1,...,-1,": 16 entries with a trailing comma. It returns true in every case
		/// that completes.
		/// </summary>
		public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument my_doc = oggetto.OwnerDocument;
			string tmp_str;

			// Each list starts from an empty string and grows by one "index," entry per output.
			tmp_str = "";
			for(int i=0; i< 16; i++)
			{
				if(_volume_for_out_comm_obj[i] != null)
					tmp_str = tmp_str + _volume_for_out_comm_obj[i]._index.ToString() + ",";
				else
				tmp_str = tmp_str + "-1,";
			}
			elem.SetAttribute("volume_for_out_comm_obj", tmp_str);

			tmp_str = "";
			for(int i=0; i< 16; i++)
			{
				if(_input_for_out_comm_obj[i] != null)
					tmp_str = tmp_str + _input_for_out_comm_obj[i]._index.ToString() + ",";
				else
					tmp_str = tmp_str + "-1,";
			}
			elem.SetAttribute("input_for_out_comm_obj", tmp_str);

			tmp_str = "";
			for (int i = 0; i < 16; i++)
			{
				if (_mute_for_out_comm_obj[i] != null)
					tmp_str = tmp_str + _mute_for_out_comm_obj[i]._index.ToString() + ",";
				else
					tmp_str = tmp_str + "-1,";
			}
			elem.SetAttribute("mute_for_out_comm_obj", tmp_str);

			return true;
		}

		/// <summary>
		/// Adds nothing to the element and reports true.
		/// </summary>
		public override bool AdditionalInitToXmlElem(ref XmlElement elem)
		{
			return true;
		}

		/// <summary>
		/// Shows com_port_num for serial transport, or host and tcp_port for network transport. It
		/// does this by flipping, through reflection, the private field named by
		/// commonDefs.BrowsableField inside each property's BrowsableAttribute, since that
		/// attribute exposes no public setter. The use_comm_port setter calls this method, so
		/// toggling the transport updates the grid immediately.
		/// </summary>
		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();

			// Descriptors are looked up by property name. Renaming com_port_num, host or tcp_port
			// would make these lookups return null and the following Attributes access throw.
			System.ComponentModel.PropertyDescriptorCollection pdcollection = TypeDescriptor.GetProperties(this);
			// Serial transport: expose the port number and hide the network fields.
			if (_use_comm_port)
			{
				BrowsableAttribute browsable = (BrowsableAttribute)pdcollection["com_port_num"].Attributes[typeof(BrowsableAttribute)];
				browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, true);

				browsable = (BrowsableAttribute)pdcollection["host"].Attributes[typeof(BrowsableAttribute)];
				browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, false);

				browsable = (BrowsableAttribute)pdcollection["tcp_port"].Attributes[typeof(BrowsableAttribute)];
				browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, false);
			}
			else
			{
				// Network transport: the mirror image, hiding the serial port and exposing host
				// and tcp_port.
				BrowsableAttribute browsable = (BrowsableAttribute)pdcollection["com_port_num"].Attributes[typeof(BrowsableAttribute)];
				browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, false);

				browsable = (BrowsableAttribute)pdcollection["host"].Attributes[typeof(BrowsableAttribute)];
				browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, true);

				browsable = (BrowsableAttribute)pdcollection["tcp_port"].Attributes[typeof(BrowsableAttribute)];
				browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, true);
			}

			// propEditorRefresh is invoked directly, so it must be non-null by the time this runs,
			// including the call made from init.
			propEditorRefresh.Invoke();
		}

		#endregion all init methods

		#region overrides

		/// <summary>
		/// Valid only when an AudioVideo license is stored. This is the same license type that
		/// getRequiredLicense reports.
		/// </summary>
		public override bool IsLicenseValid(LicensesManager license)
		{
			return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.AudioVideo);
		}

		public override LicensesManager.CfgLicenseTypes getRequiredLicense()
		{
			return LicensesManager.CfgLicenseTypes.AudioVideo;
		}

		/// <summary>
		/// Only the mute groups are checked, so a group counts as used by this component only when
		/// it appears there.
		/// </summary>
		public override bool HasKNXGroup(string knxGroup)
		{
			if (mute_knx_groups.hasKNXGroup(knxGroup)) return true;			

			return false;
		}

		#endregion overrides

		#region properties

		/// <summary>
		/// Changing the model writes it to XML and applies model-specific transport defaults
		/// through the public setters. Going through the setters means the defaults are saved too,
		/// and the grid refreshes whenever use_comm_port is touched. Finally, the command list is
		/// rebuilt for the new model. Models not handled below keep their current transport
		/// settings.
		/// </summary>
		[Browsable(true)]
		[GlobalizedPropertyGrid.PropertyOrder(50), TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysMatrixAudioDevice device
		{
			set
			{
				_device = value;
				((XmlElement)my_node).SetAttribute("device", ((int)value).ToString());
				// TutondoMTx816 switches to network transport.
				if (_device == SysMatrixAudioDevice.TutondoMTx816)
				{
					this.use_comm_port = false;
					// The TCP port is set through its property, so this default is also written
					// to the XML node.
					this.tcp_port = 53280;
				}
				else if (_device == SysMatrixAudioDevice.ExtronMAVPlus)
				{
					// ExtronMAVPlus changes only the port. use_comm_port is left as it was, so a
					// serial selection stays in place.
					this.tcp_port = 23;
				}
				else if ((_device == SysMatrixAudioDevice.AudacM2) || (_device == SysMatrixAudioDevice.AudacR2))
				{
					// Both Audac models share network transport on the same port.
					this.use_comm_port = false;
					this.tcp_port = 5001;
				}
				else if (_device == SysMatrixAudioDevice.EclerMIMO1616)
				{
					// EclerMIMO1616 also switches to network transport, with its own port.
					this.use_comm_port = false;
					this.tcp_port = 5800;
				}

				// generateCommandDescs also clears this object's commands first, so after the
				// model change the list holds exactly the new model's set.
				removeCommandDescs();
				generateCommandDescs();
			}

			get
			{
				return _device;
			}
		}

		/// <summary>
		/// The value is saved as bool.ToString text ("True" or "False"), which bool.Parse in init
		/// reads back. Every change re-runs updatePropertyEditorWhenSelected.
		/// </summary>
		[Browsable(true)]
		[GlobalizedPropertyGrid.PropertyOrder(80), TypeConverter(typeof(MyBoolConverter))]
		public bool use_comm_port
		{
			set
			{
				_use_comm_port = value;
				((XmlElement)my_node).SetAttribute("use_comm_port", _use_comm_port.ToString());
				updatePropertyEditorWhenSelected();
			}

			get
			{
				return _use_comm_port;
			}

		}

		/// <summary>
		/// Written to XML exactly as given. Init substitutes -1 only when the attribute is missing,
		/// not when it holds a value.
		/// </summary>
		[Browsable(true), GlobalizedPropertyGrid.PropertyOrder(81)]
		public int com_port_num
		{
			set
			{
				_com_port_num = value;
				((XmlElement)my_node).SetAttribute("com_port_num", value.ToString());
			}

			get
			{
				return _com_port_num;
			}
		}

		/// <summary>
		/// Browsable only under network transport. An absent attribute loads back as null.
		/// </summary>
		[Browsable(true), GlobalizedPropertyGrid.PropertyOrder(82)]
		public string host
        {
			set
			{
				_host = value;
				((XmlElement)my_node).SetAttribute("host", _host.ToString());
			}

			get
			{
				return _host;
			}
		}

		/// <summary>
		/// The device setter also assigns this for several models, replacing any value entered
		/// earlier.
		/// </summary>
		[Browsable(true), GlobalizedPropertyGrid.PropertyOrder(83)]
		public int tcp_port
		{
			set
			{
				_tcp_port = value;
				((XmlElement)my_node).SetAttribute("tcp_port", value.ToString());
			}

			get
			{
				return _tcp_port;
			}
		}

        /// <summary>
        /// Edited with KnxGroupEditor and converted with KnxGroupAddressConverter. A null value is
        /// saved as an empty attribute. On the next load, that empty text takes init's attribute
        /// branch, not the branch for a missing attribute.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(90)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup mute_knx_groups
		{
			get
			{
				return _mute_knx_groups;
			}
			set
			{
				_mute_knx_groups = value;
				if (value != null)
					((XmlElement)my_node).SetAttribute("mute_knx_groups", _mute_knx_groups.ToString());
				else
					((XmlElement)my_node).SetAttribute("mute_knx_groups", "");
			}
		}

        #endregion properties

        /// <summary>
        /// Clears this object's statuses, then registers 48 descriptions, but only for AMXPrecis,
        /// TutondoMTx816 and EclerMIMO1616. Volume and selected input for outputs 1-16 are integer
        /// statuses, and mute for outputs 1-16 is binary. Any other model ends with no status
        /// descriptions at all. Each description carries a running number from 1 to 48 and the name
        /// of its communication object. That name is the string generateCommunicationObjForStatus
        /// later splits to find the array and slot.
        /// </summary>
        public override void generateStatusDescs()
		{
			removeStatusDescs();
			// The HTML name and index together identify this object's entries when they are later
			// removed.
			string nome_oggetto = getHtmlName();

			switch (_device)
			{
				case SysMatrixAudioDevice.AMXPrecis:
				case SysMatrixAudioDevice.TutondoMTx816:
				case SysMatrixAudioDevice.EclerMIMO1616:
					{
						// Each label joins the localized matrix title, the object name, the
						// localized action and the output number.
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput1", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 1", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 1, "_volume_for_out_comm_obj_1", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput2", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 2", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 2, "_volume_for_out_comm_obj_2", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput3", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 3", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 3, "_volume_for_out_comm_obj_3", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput4", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 4", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 4, "_volume_for_out_comm_obj_4", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput5", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 5", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 5, "_volume_for_out_comm_obj_5", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput6", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 6", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 6, "_volume_for_out_comm_obj_6", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput7", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 7", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 7, "_volume_for_out_comm_obj_7", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput8", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 8", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 8, "_volume_for_out_comm_obj_8", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput9", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 9", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 9, "_volume_for_out_comm_obj_9", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput10", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 10", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 10, "_volume_for_out_comm_obj_10", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput11", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 11", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 11, "_volume_for_out_comm_obj_11", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput12", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 12", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 12, "_volume_for_out_comm_obj_12", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput13", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 13", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 13, "_volume_for_out_comm_obj_13", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput14", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 14", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 14, "_volume_for_out_comm_obj_14", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput15", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 15", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 15, "_volume_for_out_comm_obj_15", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getVolumeForOutput16", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_current_volume_for_output + " 16", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 16, "_volume_for_out_comm_obj_16", 0, 0, 0, null, null, null, null));
						// Input statuses continue the running number at 17. For example,
						// "_input_for_out_comm_obj_2" resolves to slot 1 of the input array.
						addStatusToSystem(new GenericStatusDesc("getInputForOutput1", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 1", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 17, "_input_for_out_comm_obj_1", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput2", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 2", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 18, "_input_for_out_comm_obj_2", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput3", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 3", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 19, "_input_for_out_comm_obj_3", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput4", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 4", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 20, "_input_for_out_comm_obj_4", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput5", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 5", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 21, "_input_for_out_comm_obj_5", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput6", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 6", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 22, "_input_for_out_comm_obj_6", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput7", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 7", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 23, "_input_for_out_comm_obj_7", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput8", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 8", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 24, "_input_for_out_comm_obj_8", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput9", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 9", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 25, "_input_for_out_comm_obj_9", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput10", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 10", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 26, "_input_for_out_comm_obj_10", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput11", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 11", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 27, "_input_for_out_comm_obj_11", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput12", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 12", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 28, "_input_for_out_comm_obj_12", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput13", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 13", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 29, "_input_for_out_comm_obj_13", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput14", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 14", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 30, "_input_for_out_comm_obj_14", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput15", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 15", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 31, "_input_for_out_comm_obj_15", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getInputForOutput16", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_selected_input_for_output + " 16", GenericStatusDesc.GenericStatusDescType.STATUS_INT_DESC, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 32, "_input_for_out_comm_obj_16", 0, 0, 0, null, null, null, null));
						// Mute statuses use ValueBin instead of STATUS_INT_DESC and continue the
						// running number at 33.
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput1", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 1", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 33, "_mute_for_out_comm_obj_1", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput2", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 2", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 34, "_mute_for_out_comm_obj_2", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput3", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 3", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 35, "_mute_for_out_comm_obj_3", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput4", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 4", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 36, "_mute_for_out_comm_obj_4", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput5", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 5", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 37, "_mute_for_out_comm_obj_5", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput6", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 6", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 38, "_mute_for_out_comm_obj_6", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput7", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 7", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 39, "_mute_for_out_comm_obj_7", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput8", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 8", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 40, "_mute_for_out_comm_obj_8", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput9", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 9", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 41, "_mute_for_out_comm_obj_9", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput10", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 10", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 42, "_mute_for_out_comm_obj_10", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput11", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 11", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 43, "_mute_for_out_comm_obj_11", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput12", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 12", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 44, "_mute_for_out_comm_obj_12", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput13", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 13", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 45, "_mute_for_out_comm_obj_13", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput14", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 14", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 46, "_mute_for_out_comm_obj_14", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput15", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 15", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 47, "_mute_for_out_comm_obj_15", 0, 0, 0, null, null, null, null));
						addStatusToSystem(new GenericStatusDesc("getMuteForOutput16", sysComponents.Resources.SysMatrixAudio.Audio_Matrix + " - " + name + "-" + sysComponents.Resources.SysMatrixAudio.Get_the_mute_state_for_output + " 16", GenericStatusDesc.GenericStatusDescType.ValueBin, 1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, nome_oggetto, index, this, 48, "_mute_for_out_comm_obj_16", 0, 0, 0, null, null, null, null));
					}
					break;
			}
		}

		/// <summary>
		/// Registers seven commands common to every model: input routing, output off, all off,
		/// mute, volume up, volume down and absolute volume. Model-specific extras follow. Each
		/// command pairs its localized parameter labels with fixed parameter keys such as
		/// "output_number", and the keys line up one-to-one with the labels.
		/// </summary>
		public override void generateCommandDescs()
		{
			// Clearing first means repeated calls, such as the one from the device setter, replace
			// the list instead of adding to it.
			removeCommandDescs();
			string nome_oggetto = getHtmlName();

			// setInputForOutput is the only command taking an input number. Its parameters come in
			// input-then-output order.
			new GenericCommandDesc("setInputForOutput", name + "-" + sysComponents.Resources.SysMatrixAudio.setInputForOutput,
				2, new string[2] { sysComponents.Resources.SysMatrixAudio.input_number, sysComponents.Resources.SysMatrixAudio.output_number }, new string[2] { "input_number", "output_number" }, nome_oggetto, index, this, 701, 20, 20).addCommandToSystem();

			new GenericCommandDesc("setOutputOff", name + "-" + sysComponents.Resources.SysMatrixAudio.setOutputOff,
				1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, new string[1] { "output_number" }, nome_oggetto, index, this, 702, 20, 20, 1).addCommandToSystem();

			// setAllOutputOff takes no parameters, so it passes 0 and null for the labels and uses
			// the constructor form without key names.
			new GenericCommandDesc("setAllOutputOff", name + "-" + sysComponents.Resources.SysMatrixAudio.setAllOutputOff,
				0, null, nome_oggetto, index, this, 703, 20, 20, 2).addCommandToSystem();

			// The mute command takes an output number and a mute value.
			new GenericCommandDesc("setOutputMute", name + "-" + sysComponents.Resources.SysMatrixAudio.setOutputMute, 
				2, new string[2] { sysComponents.Resources.SysMatrixAudio.output_number, sysComponents.Resources.SysMatrixAudio.mute_value }, new string[2] { "output_number", "mute_value" }, nome_oggetto, index, this, 704, 20, 20, 3).addCommandToSystem();
            
			new GenericCommandDesc("setOutputVolumeUp", name + "-" + sysComponents.Resources.SysMatrixAudio.setOutputVolumeUp,
				1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, new string[1] { "output_number" }, nome_oggetto, index, this, 705, 20, 20, 4).addCommandToSystem();

			new GenericCommandDesc("setOutputVolumeDown", name + "-" + sysComponents.Resources.SysMatrixAudio.setOutputVolumeDown,
				1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, new string[1] { "output_number" }, nome_oggetto, index, this, 706, 20, 20, 5).addCommandToSystem();

			// The absolute volume parameter is keyed volume_0_100.
			new GenericCommandDesc("setOutputVolume", name + "-" + sysComponents.Resources.SysMatrixAudio.setOutputVolume,
				2, new string[2] { sysComponents.Resources.SysMatrixAudio.output_number, sysComponents.Resources.SysMatrixAudio.volume_0_100 }, new string[2] { "output_number", "volume_0_100" }, nome_oggetto, index, this, 707, 20, 20, 6).addCommandToSystem();


			switch (_device)
			{
				// TutondoMTx816 adds two per-output commands: a STIF command and a loudness
				// setting.
				case SysMatrixAudioDevice.TutondoMTx816:
				{
					new GenericCommandDesc("sendSTIFCommand", name + "-" + sysComponents.Resources.SysMatrixAudio.sendStifCommand,
					2, new string[2] { sysComponents.Resources.SysMatrixAudio.output_number, sysComponents.Resources.SysMatrixAudio.STIFcommand }, new string[2] { "output_number", "STIFcommand" }, nome_oggetto, index, this, 711, 20, 20, 7).addCommandToSystem();

					new GenericCommandDesc("setOutputLoudness", name + "-" + sysComponents.Resources.SysMatrixAudio.setOutputLoudness,
					2, new string[2] { sysComponents.Resources.SysMatrixAudio.output_number, sysComponents.Resources.SysMatrixAudio.loudness_value }, new string[2] { "output_number", "loudness_value" }, nome_oggetto, index, this, 710, 20, 20, 8).addCommandToSystem();

                    break;
				}

				// These models get only the common commands.
				case SysMatrixAudioDevice.KramerProtocol2000:
				case SysMatrixAudioDevice.KramerVS:
				case SysMatrixAudioDevice.AMXPrecis:
				case SysMatrixAudioDevice.ExtronMAVPlus:
				case SysMatrixAudioDevice.AudacM2:
				case SysMatrixAudioDevice.AudacR2:
				{
					break;
				}

				// EclerMIMO1616 adds per-output scrolling through inputs in both directions.
				case SysMatrixAudioDevice.EclerMIMO1616:
				{
					new GenericCommandDesc("scrollInputUp", name + "-" + sysComponents.Resources.SysMatrixAudio.scrollInputUp,
					1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, new string[1] { "output_number" }, nome_oggetto, index, this, 710, 20, 20, 9).addCommandToSystem();

					new GenericCommandDesc("scrollInputDown", name + "-" + sysComponents.Resources.SysMatrixAudio.scrollInputDown,
					1, new string[1] { sysComponents.Resources.SysMatrixAudio.output_number }, new string[1] { "output_number" }, nome_oggetto, index, this, 711, 20, 20, 10).addCommandToSystem();
					break;
				}
			}
		}

		/// <summary>
		/// Removes only the commands registered under this object's HTML name and index, leaving
		/// other components' commands in place.
		/// </summary>
		public override void removeCommandDescs()
		{
			string nome_oggetto = getHtmlName();
			removeCommandsFromSystemByObjectHtmlNameAndIndex(nome_oggetto, index);
		}

		/// <summary>
		/// Removes only this object's status descriptions, matched by HTML name and index the same
		/// way as commands.
		/// </summary>
		public override void removeStatusDescs()
		{
			string nome_oggetto = getHtmlName();
			removeStatusFromSystemByObjectHtmlNameAndIndex(nome_oggetto, index);
		}
	}
}
