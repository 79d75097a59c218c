/*
 * Driver object for a networked display that reads its host, TCP port and device id from its XML
 * node, writes grid edits back to that node, and publishes four statuses and seven commands to the
 * system. During export, generateCommunicationObj clears the four status objects and adds the main
 * object to the shared comm_objects list. generateCommunicationObjForStatus then adds each status
 * object when it is first requested, and generateCommunicationObjPost writes the indexes of the
 * ones created as attributes. Order matters: Post called before the status requests writes no
 * status attributes. A status requested before generateCommunicationObj has its field cleared,
 * although its object stays in comm_objects.
 */
using System.ComponentModel;
using System.Reflection;
using Utils;
using commComponents;
using sysComponents.Resources;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using UndoMethods;
using System.Data.Common;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using System.Net.WebSockets;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
	[UIComponentPriority(20,40)]
	public class SysSamsungMonitor : SysGenericObj
	{
		/// <summary>
		/// Null when the XML has no host attribute.
		/// </summary>
		private string _host;
		/// <summary>
		/// Defaults used until init runs; init replaces both from the XML.
		/// </summary>
		private int _tcp_port = 1515;
		private byte _dev_id = 0xFE;
		/// <summary>
		/// Replaced on each export pass; outside the main project, init rebuilds it holding only
		/// the stored index.
		/// </summary>
		public CommunicationObject _main_comm_object;
		/// <summary>
		/// These four stay null until requested during an export pass, and each field name must
		/// match the string given to its status in generateStatusDescs.
		/// </summary>
		public CommunicationObject _power_status_object;
		public CommunicationObject _volume_status_object;
		public CommunicationObject _active_input_object;
		public CommunicationObject _mute_status_object;

		public SysSamsungMonitor() : base()
		{}

		public override void init(XmlNode XmlCfg, string dir)
		{
			base.init(XmlCfg, dir);

			if (XmlCfg.Attributes["host"] != null)
			{
				_host = XmlCfg.Attributes["host"].Value;
			}
			else
			{
				_host = null;
			}

			if (XmlCfg.Attributes["tcp_port"] != null)
			{
				// Non-numeric text throws FormatException, and a number outside the int range
				// throws OverflowException.
				_tcp_port = int.Parse(XmlCfg.Attributes["tcp_port"].Value);
			}
			else
			{
				// A missing tcp_port attribute gives -1, not the 1515 default.
				_tcp_port = -1;
			}

			if (XmlCfg.Attributes["dev_id"] != null)
			{
				// Stored as decimal text by the dev_id setter, so 0xFE round-trips as "254"; text
				// above 255 makes byte.Parse throw OverflowException.
				_dev_id = byte.Parse(XmlCfg.Attributes["dev_id"].Value);
			}
			else
			{
				_dev_id = 0xFE;
			}

			// Outside the main project only the stored index of the main object is restored; its
			// type is left unset.
			if (!is_main_project)
			{
				int my_obj_index = -1;

				// The main object is replaced only when this call returns true; otherwise it keeps
				// its previous value.
				if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out my_obj_index, -1))
				{
					_main_comm_object = new CommunicationObject();
					_main_comm_object._index = my_obj_index;
				}
			}

			// Runs after all attributes are read so status and command names use the loaded
			// configuration.
			generateStatusAndCommandsAfterInit();
			// Refreshes the property grid so it shows the values just loaded.
			updatePropertyEditorWhenSelected();
		}

		/// <summary>
		/// Adds no extra attributes here, because each property setter already writes its value
		/// into the node.
		/// </summary>
		public override bool AdditionalInitToXmlElem(ref XmlElement elem)
		{
			return true;
		}

		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();

			TypeDescriptor.GetProperties(this);
			propEditorRefresh();
		}

		public override bool IsLicenseValid(LicensesManager license)
		{
			// getRequiredLicense returns the same license type, so the two methods must be changed
			// together.
			return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.LT_HAS_3RDPARTY_DRIVERS);
		}

		public override LicensesManager.CfgLicenseTypes getRequiredLicense()
		{
			return LicensesManager.CfgLicenseTypes.LT_HAS_3RDPARTY_DRIVERS;
		}

		[Browsable(true)]
		[PropertyOrder(82)]
		public string host
		{
			get
			{
				return _host;
			}
			set
			{
				// The value is written to the node at once, under the same attribute name that
				// init reads, so my_node must be an XmlElement.
				_host = value;
				((XmlElement)my_node).SetAttribute("host", _host.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(83)]
		public int tcp_port
		{
			get
			{
				return _tcp_port;
			}
			set
			{
				// Stored as decimal text, for example 1515 becomes "1515", and -1 round-trips
				// through init unchanged.
				_tcp_port = value;
				((XmlElement)my_node).SetAttribute("tcp_port", value.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(84)]
		public byte dev_id
		{
			get
			{
				return _dev_id;
			}
			set
			{
				_dev_id = value;
				((XmlElement)my_node).SetAttribute("dev_id", _dev_id.ToString());
			}
		}

		public override void generateStatusDescs()
		{
			// Existing entries for this object are removed first so regenerating does not add
			// duplicates.
			removeStatusDescs();

			// The field-name string ties each status to a case in
			// generateCommunicationObjForStatus; the names must match exactly or no object is
			// created for that status.
			GenericStatusDesc status_power = new GenericStatusDesc("getPowerStatus", name + "-" + sysComponents.Resources.SysSamsungMonitor.getPowerStatus, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 0, "_power_status_object", 20, 40, 0);
			// Power and mute use ValueBin while volume and active input use Value; the argument
			// after this runs 0 to 3, one per status.
			addStatusToSystem(status_power);

			GenericStatusDesc status_volume = new GenericStatusDesc("getVolume", name + "-" + sysComponents.Resources.SysSamsungMonitor.getVolume, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 1, "_volume_status_object", 20, 40, 0);
			addStatusToSystem(status_volume);

			GenericStatusDesc status_active_input = new GenericStatusDesc("getActiveInput", name + "-" + sysComponents.Resources.SysSamsungMonitor.getActiveInput, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 2, "_active_input_object", 20, 40, 0);
			addStatusToSystem(status_active_input);

			GenericStatusDesc status_mute = new GenericStatusDesc("getMuteStatus", name + "-" + sysComponents.Resources.SysSamsungMonitor.getMuteStatus, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 3, "_mute_status_object", 20, 40, 0);
			addStatusToSystem(status_mute);
		}

		public override void generateCommandDescs()
		{
			removeCommandDescs();

			string html_name = getHtmlName();

			// desc is reused for every command, so each instance is registered with
			// addCommandToSystem before the variable is reassigned. The third argument is the
			// parameter count: 1 with one parameter here.
			GenericCommandDesc desc = new GenericCommandDesc("setPowerState", this.name + "-" + sysComponents.Resources.SysSamsungMonitor.setPowerState, 1,
				new GenericCommandParam[] {
					new GenericCommandParam(sysComponents.Resources.SysSamsungMonitor.power_value, "power_value", GenericCommandParam.GenericCommandParamType.GCPT_BOOLEAN)
				}, html_name, index, this, 500, 20, 40, 0);

			desc.addCommandToSystem();

			desc = new GenericCommandDesc("setMuteState", this.name + "-" + sysComponents.Resources.SysSamsungMonitor.setMuteState, 1,
				new GenericCommandParam[] {
					new GenericCommandParam(sysComponents.Resources.SysSamsungMonitor.mute_value, "mute_value", GenericCommandParam.GenericCommandParamType.GCPT_BOOLEAN)
				}, html_name, index, this, 501, 20, 40, 1);

			desc.addCommandToSystem();

			// Volume up and down take no parameter, so the count is 0 and the parameter array is
			// null.
			desc = new GenericCommandDesc("setVolumeUp", this.name + "-" + sysComponents.Resources.SysSamsungMonitor.setVolumeUp, 0,
				null, html_name, index, this, 504, 20, 40, 2);

			desc.addCommandToSystem();

			desc = new GenericCommandDesc("setVolumeDown", this.name + "-" + sysComponents.Resources.SysSamsungMonitor.setVolumeDown, 0,
				null, html_name, index, this, 505, 20, 40, 3);

			desc.addCommandToSystem();

			desc = new GenericCommandDesc("setVolume", this.name + "-" + sysComponents.Resources.SysSamsungMonitor.setVolume, 1,
				new GenericCommandParam[] {
					new GenericCommandParam(sysComponents.Resources.SysSamsungMonitor.volume_0_100, "volume_0_100", GenericCommandParam.GenericCommandParamType.numeric)
				}, html_name, index, this, 506, 20, 40, 4);

			desc.addCommandToSystem();

			// The parameter key is "main_source", even though its label comes from the input
			// resource.
			desc = new GenericCommandDesc("setInput", this.name + "-" + sysComponents.Resources.SysSamsungMonitor.setInput, 1,
				new GenericCommandParam[] {
					new GenericCommandParam(sysComponents.Resources.SysSamsungMonitor.input, "main_source", GenericCommandParam.GenericCommandParamType.text)
				}, html_name, index, this, 515, 20, 40, 10);

			desc.addCommandToSystem();

			// The custom command passes free text in the "custom_command" parameter.
			desc = new GenericCommandDesc("sendCustomCommand", this.name + "-" + sysComponents.Resources.SysSamsungMonitor.sendCustomCommand, 1,
				new GenericCommandParam[] {
					new GenericCommandParam(sysComponents.Resources.SysSamsungMonitor.custom_command, "custom_command", GenericCommandParam.GenericCommandParamType.text)
				}, html_name, index, this, 535, 20, 40, 32);

			desc.addCommandToSystem();
		}

		public override void removeCommandDescs()
		{
			string html_name = this.getHtmlName();
			// Commands and statuses are found by HTML name and index, so both must still equal the
			// values used when they were added.
			removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, index);
		}

		public override void removeStatusDescs()
		{
			string html_name = this.getHtmlName();
			removeStatusFromSystemByObjectHtmlNameAndIndex(html_name, index);
		}

		/// <summary>
		/// Starts a fresh export pass: the status objects are cleared so that
		/// generateCommunicationObjForStatus creates new ones for this comm_objects list.
		/// </summary>
		public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlElement el = oggetto as XmlElement;
			XmlDocument doc = oggetto.OwnerDocument;

			_power_status_object = null;
			_volume_status_object = null;
			_active_input_object = null;
			_mute_status_object = null;

			// The main object is added before any status object in the pass, so with an empty list
			// it gets index 0 and the first status requested gets 1.
			_main_comm_object = new CommunicationObject();
			_main_comm_object._type = CommunicationObject.ObjType.BUSINESS_OBJECT;
			// ArrayList.Add returns the new position, so the index is the object's place in
			// comm_objects.
			_main_comm_object._index = comm_objects.Add(_main_comm_object);
			// init reads this attribute back as main_comm_object when the project is not the main
			// one.
			el.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
		}

		public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			// Meant to run after the status requests of this pass, once every requested object
			// exists.
			XmlElement el = oggetto as XmlElement;
			XmlDocument doc = oggetto.OwnerDocument;

			// Only statuses requested during this pass get an attribute; unrequested ones are left
			// out of the XML.
			if (_power_status_object != null)
			{
				// Each attribute name drops the leading underscore of its field, for example
				// _power_status_object becomes power_status_object.
				el.SetAttribute("power_status_object", _power_status_object._index.ToString());
			}

			if (_volume_status_object != null)
			{
				el.SetAttribute("volume_status_object", _volume_status_object._index.ToString());
			}

			if (_active_input_object != null)
			{
				el.SetAttribute("active_input_object", _active_input_object._index.ToString());
			}

			if (_mute_status_object != null)
			{
				el.SetAttribute("mute_status_object", _mute_status_object._index.ToString());
			}

			return true;
		}

		public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
		{
			// Each object is created once per pass, on first request; later requests return the
			// same instance. Unknown names return null.
			switch (comm_obj_name)
			{
			case "_active_input_object":
			{
				if (_active_input_object == null)
				{
					_active_input_object = new CommunicationObject();
					_active_input_object._type = CommunicationObject.ObjType.BUSINESS_OBJECT;
					// If comm_objects already holds five entries, this object gets index 5.
					_active_input_object._index = comm_objects.Add(_active_input_object);
				}
				return _active_input_object;
			}

			case "_volume_status_object":
			{
				if (_volume_status_object == null)
				{
					_volume_status_object = new CommunicationObject();
					_volume_status_object._type = CommunicationObject.ObjType.BUSINESS_OBJECT;
					// The volume object follows the same create-once pattern, so two statuses that
					// name the same field share one object.
					_volume_status_object._index = comm_objects.Add(_volume_status_object);
				}

				return _volume_status_object;
			}

			case "_power_status_object":
			{
				if (_power_status_object == null)
				{
					_power_status_object = new CommunicationObject();
					_power_status_object._type = CommunicationObject.ObjType.BUSINESS_OBJECT;
					// The power object is typed BUSINESS_OBJECT, the same as the main object.
					_power_status_object._index = comm_objects.Add(_power_status_object);
				}

				return _power_status_object;
			}

			case "_mute_status_object":
			{
				if (_mute_status_object == null)
				{
					_mute_status_object = new CommunicationObject();
					_mute_status_object._type = CommunicationObject.ObjType.BUSINESS_OBJECT;
					_mute_status_object._index = comm_objects.Add(_mute_status_object);
				}

				return _mute_status_object;
			}

			default:
			{
				return null;
			}
			}
		}
	}
}
