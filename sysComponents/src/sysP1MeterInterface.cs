/*
 * Loads a meter interface's settings from the attributes of one project XML node. It keeps a bus
 * group for each reading, plus reset, data-request and period-total groups when reporting is on at
 * load, and each property setter writes its change back onto that node. init parses the node, then
 * registers statuses and sets which properties the grid shows. Three methods share the
 * output-object fields: generateCommunicationObj clears them and builds the reset and request
 * inputs, generateCommunicationObjForStatus creates an output the first time its name is asked
 * for, and generateCommunicationObjPost saves each existing output's index. Outputs requested
 * after the post step get no index attribute.
 */
using System;
using System.Collections;
using System.Reflection;
using commComponents;
using commComponents.CustomAttributes;
using System.ComponentModel;
using Utils;
using System.Xml;

namespace sysComponents
{
    /// <summary>
    /// Configuration object for a smart-meter reader. Each reading is bound to a bus group address,
    /// the settings are kept as attributes on the project XML node, and the readings are published
    /// as statuses. The counter and reset/request groups exist only when the object runs as a bus
    /// gateway, and the period totals only when reporting is also on.
    /// </summary>
    [UIComponentPriority(10, 140, true, true)]
    public class SysP1MeterInterface : SysGenericObj
    {
		/// <summary>
		/// Public and set during init; it stays the same across loads once written to the node.
		/// </summary>
		public string _storage_id;
		/// <summary>
		/// Read from the node in init and written back by the knx_gateway setter. In this class it
		/// only decides which group properties the grid displays. init does not branch on it, and
		/// HasKNXGroup and both comm-object passes never test it, so groups still load and match
		/// addresses while it is false.
		/// </summary>
		private bool _knx_gateway;
		/// <summary>
		/// Parsed with Int32.Parse in init, which accepts any integer text, negative numbers
		/// included, with no range check here. Apart from init, the serial_port_num setter is the
		/// only code in this class that writes it.
		/// </summary>
		private int _serial_port_num;
		/// <summary>
		/// The fourteen reading groups from here down to _KNX_water_cons are all assigned by init,
		/// from the node's address text or as a group with only the flag. After init they stay
		/// non-null until a setter assigns something else, and HasKNXGroup searches every one of
		/// them.
		/// </summary>
		private KnxWriteGroup _KNX_energy_del_normalt;
		private KnxWriteGroup _KNX_energy_del_lowt;
		private KnxWriteGroup _KNX_energy_del_total;
		private KnxWriteGroup _KNX_energy_cons_normalt;
		private KnxWriteGroup _KNX_energy_cons_lowt;
		private KnxWriteGroup _KNX_energy_cons_total;
		private KnxWriteGroup _KNX_energy_tariff;
		private KnxWriteGroup _KNX_current_power;
		private KnxWriteGroup _KNX_power_threshold;
		private KnxWriteGroup _KNX_gas_last24h;
		private KnxWriteGroup _KNX_gas_last24h_norm;
		private KnxWriteGroup _KNX_calorie_heat;
		private KnxWriteGroup _KNX_calorie_cool;
		private KnxWriteGroup _KNX_water_cons;
		/// <summary>
		/// Output objects paired with twelve of the reading groups. Each stays null until
		/// generateCommunicationObjForStatus is asked for it by name. generateCommunicationObj sets
		/// all of them back to null so that every generation run starts with none and builds fresh
		/// indexes into its own list.
		/// </summary>
		private CommunicationObject _energy_cons_normalt_comm_obj;
		private CommunicationObject _energy_cons_lowt_comm_obj;
		private CommunicationObject _energy_del_normalt_comm_obj;
		private CommunicationObject _energy_del_lowt_comm_obj;
		private CommunicationObject _energy_tariff_comm_obj;
		private CommunicationObject _current_power_comm_obj;
		private CommunicationObject _power_threshold_comm_obj;
		private CommunicationObject _gas_last24h_comm_obj;
		private CommunicationObject _gas_last24h_norm_comm_obj;
		private CommunicationObject _calorie_heat_comm_obj;
		private CommunicationObject _calorie_cool_comm_obj;
		private CommunicationObject _water_cons_comm_obj;
		/// <summary>
		/// Decides in init whether the reset, request and eight period-total groups are built at
		/// all. Changing it later through the setter only changes property visibility and the node
		/// attribute; the groups themselves are created only by a later init that reads true.
		/// </summary>
		private bool _use_reporting;
		/// <summary>
		/// Read groups, the only inputs this object takes from the bus; generateCommunicationObj
		/// turns each of them into a ReceiveOnOff object. They are constructed with a false flag,
		/// whereas every write group in this class gets true.
		/// </summary>
		private KnxReadGroup _KNX_reset;
		private KnxReadGroup _KNX_data_request;
		/// <summary>
		/// Like the reset and request groups, these eight totals stay null when use_reporting was
		/// false at load. generateStatusDescs still registers their statuses unconditionally, so a
		/// status can exist while its group is null.
		/// </summary>
		private KnxWriteGroup _KNX_energy_total_cons_day;
		private KnxWriteGroup _KNX_energy_total_cons_week;
		private KnxWriteGroup _KNX_energy_total_cons_month;
		private KnxWriteGroup _KNX_energy_total_cons_year;
		private KnxWriteGroup _KNX_energy_total_del_day;
		private KnxWriteGroup _KNX_energy_total_del_week;
		private KnxWriteGroup _KNX_energy_total_del_month;
		private KnxWriteGroup _KNX_energy_total_del_year;
		/// <summary>
		/// Assigned in init like the readings and searched by HasKNXGroup, and its visibility
		/// follows the gateway flag. generateStatusDescs registers no status for it, and no
		/// output-object field pairs with it in this class.
		/// </summary>
		private KnxWriteGroup _KNX_P1_working;
		/// <summary>
		/// Assigned in generateCommunicationObj only when the helper returns an object. Null until
		/// then.
		/// </summary>
		public CommunicationObject _reset_commobj;
		/// <summary>
		/// Set the same way as _reset_commobj, but from the data-request group. Its index is saved
		/// on the node as the data_req_comm_obj attribute.
		/// </summary>
		public CommunicationObject _data_req_commobj;
		/// <summary>
		/// The eight period-total outputs. generateCommunicationObjForStatus creates them on
		/// request whether or not the matching groups exist, because it looks at neither
		/// use_reporting nor the group fields.
		/// </summary>
		private CommunicationObject _energy_cons_total_day_comm_obj;
		private CommunicationObject _energy_cons_total_week_comm_obj;
		private CommunicationObject _energy_cons_total_month_comm_obj;
		private CommunicationObject _energy_cons_total_year_comm_obj;
		private CommunicationObject _energy_del_total_day_comm_obj;
		private CommunicationObject _energy_del_total_week_comm_obj;
		private CommunicationObject _energy_del_total_month_comm_obj;
		private CommunicationObject _energy_del_total_year_comm_obj;

		/// <summary>
		/// The numeric value of each member is what is saved in the "dsrm_version" attribute, so
		/// reordering or inserting members changes how existing project files load.
		/// </summary>
		public enum SysDsrm_versions_enum
		{
			/// <summary>
			/// With the implicit numbering that follows, _4plus is 1 and _5 is 2, so a saved
			/// dsrm_version of "2" loads as _5. This first member is also what init picks when the
			/// attribute is missing.
			/// </summary>
			_3minus = 0,
			_4plus,
            _5
		}
		/// <summary>
		/// Loaded in init and changed only through the dsrm_version property. Nothing else in this
		/// class reads it.
		/// </summary>
		private SysDsrm_versions_enum _dsrm_version;

		/// <summary>
		/// Reads every setting from the XmlCfg attributes in turn, then registers statuses and
		/// updates the property grid once all fields are set. An Int32.Parse failure escapes as an
		/// exception and leaves every field after it unassigned for this call.
		/// </summary>
		public override void init(XmlNode XmlCfg, string dir)
        {
            // The base class runs first. The setters further down write through my_node, which
            // this method never assigns itself.
            base.init(XmlCfg, dir);

			// A storage_id attribute that is present is used exactly as written, even when its
			// text is empty. Only a missing attribute makes a new id.
			if (XmlCfg.Attributes["storage_id"] != null)
			{
				// Taken once here. Nothing else in this class changes _storage_id afterwards,
				// although the field is public.
				_storage_id = XmlCfg.Attributes["storage_id"].Value;
			}
			else
			{
				// A new id is written back onto the node so that the same id is read on the next
				// load instead of a fresh one being made each time.
				_storage_id = Utilities.GenerateId();
				((XmlElement)XmlCfg).SetAttribute("storage_id", _storage_id);
			}
			if (XmlCfg.Attributes["dsrm_version"] != null)
			{
				// Stored as the enum's integer (see the dsrm_version setter). Int32.Parse throws
				// on non-numeric text. A number outside the enum is cast without a check and kept
				// as is.
				_dsrm_version = (SysDsrm_versions_enum)Int32.Parse(XmlCfg.Attributes["dsrm_version"].Value);
			}
			else
			{
				// Unlike serial_port_num, a missing attribute sets this field explicitly, so a
				// second init on the same object cannot keep a version from an earlier load.
				_dsrm_version = SysDsrm_versions_enum._3minus;
			}
			// With no attribute, the port number keeps its current value (0 for a new object).
			if (XmlCfg.Attributes["serial_port_num"] != null)
			{
				// No try/catch surrounds this. Text such as "COM3" or an empty attribute makes
				// Int32.Parse throw, and init stops before the gateway flag and the group
				// attributes are read.
				_serial_port_num = Int32.Parse(XmlCfg.Attributes["serial_port_num"].Value);
			}
			if (XmlCfg.Attributes["knx_gateway"] != null)
			{
				// Accepts "1" or "True", the form the knx_gateway setter writes. Any other value,
				// including "true" in lower case, is treated as false.
				_knx_gateway = XmlCfg.Attributes["knx_gateway"].Value == "1" || XmlCfg.Attributes["knx_gateway"].Value == "True";
			}
			else
			{
				// A missing attribute always clears the flag, so a node without it shows the
				// object with its reading groups hidden in the grid.
				_knx_gateway = false;
			}
			if (XmlCfg.Attributes["KNX_P1_working"] != null)
			{
				// Each missing address attribute still yields a group object, built with only the
				// flag, so the getters return a non-null group for these readings.
				_KNX_P1_working = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_P1_working"].Value, null);
			}
			else
			{
				_KNX_P1_working = new KnxWriteGroup(true);
			}
			// The same present-or-empty pattern repeats for each reading below, always with true
			// as the flag and null as the third argument. Only the attribute name and target field
			// change, so a mistyped attribute name silently gives a group with no address.
			if (XmlCfg.Attributes["KNX_energy_del_normalt"] != null)
			{
				_KNX_energy_del_normalt = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_energy_del_normalt"].Value, null);
			}
			else
			{
				_KNX_energy_del_normalt = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_energy_del_lowt"] != null)
			{
				_KNX_energy_del_lowt = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_energy_del_lowt"].Value, null);
			}
			else
			{
				_KNX_energy_del_lowt = new KnxWriteGroup(true);
			}
			// Like KNX_energy_cons_total below, this total is loaded and searched by HasKNXGroup.
			// generateStatusDescs registers no status for it, and no output field pairs with it
			// here.
			if (XmlCfg.Attributes["KNX_energy_del_total"] != null)
			{
				_KNX_energy_del_total = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_energy_del_total"].Value, null);
			}
			else
			{
				_KNX_energy_del_total = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_energy_cons_normalt"] != null)
			{
				_KNX_energy_cons_normalt = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_energy_cons_normalt"].Value, null);
			}
			else
			{
				_KNX_energy_cons_normalt = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_energy_cons_lowt"] != null)
			{
				_KNX_energy_cons_lowt = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_energy_cons_lowt"].Value, null);
			}
			else
			{
				_KNX_energy_cons_lowt = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_energy_cons_total"] != null)
			{
				_KNX_energy_cons_total = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_energy_cons_total"].Value, null);
			}
			else
			{
				_KNX_energy_cons_total = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_energy_tariff"] != null)
			{
				_KNX_energy_tariff = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_energy_tariff"].Value, null);
			}
			else
			{
				_KNX_energy_tariff = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_current_power"] != null)
			{
				_KNX_current_power = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_current_power"].Value, null);
			}
			else
			{
				_KNX_current_power = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_power_threshold"] != null)
			{
				_KNX_power_threshold = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_power_threshold"].Value, null);
			}
			else
			{
				_KNX_power_threshold = new KnxWriteGroup(true);
			}
			// Gas, calorie and water groups follow. They load exactly like the electricity groups,
			// and generateStatusDescs puts their statuses in categories 4, 5 and 6.
			if (XmlCfg.Attributes["KNX_gas_last24h"] != null)
			{
				_KNX_gas_last24h = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_gas_last24h"].Value, null);
			}
			else
			{
				_KNX_gas_last24h = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_gas_last24h_norm"] != null)
			{
				_KNX_gas_last24h_norm = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_gas_last24h_norm"].Value, null);
			}
			else
			{
				_KNX_gas_last24h_norm = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_calorie_heat"] != null)
			{
				_KNX_calorie_heat = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_calorie_heat"].Value, null);
			}
			else
			{
				_KNX_calorie_heat = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_calorie_cool"] != null)
			{
				_KNX_calorie_cool = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_calorie_cool"].Value, null);
			}
			else
			{
				_KNX_calorie_cool = new KnxWriteGroup(true);
			}
			if (XmlCfg.Attributes["KNX_water_cons"] != null)
			{
				_KNX_water_cons = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_water_cons"].Value, null);
			}
			else
			{
				_KNX_water_cons = new KnxWriteGroup(true);
			}

			// Set before the lookup so that a missing attribute, or a second init on the same
			// object, ends with false rather than an earlier value.
			_use_reporting = false;
			// attr_retr is reused for every lookup below, so each block must reload it from XmlCfg
			// before testing it for null.
			XmlAttribute attr_retr = XmlCfg.Attributes["use_reporting"];
			if (attr_retr != null)
			{
				// use_reporting is written by its setter with bool.ToString(), which gives "True".
				// "1" is accepted too, and any other text reads as false.
				_use_reporting = attr_retr.Value == "1" || attr_retr.Value == true.ToString();
			}

			// Reset, data-request and period-total groups are only built when reporting is
			// enabled. Otherwise these fields stay null, which is why HasKNXGroup null-checks them
			// and generateCommunicationObj tests _KNX_reset and _KNX_data_request for null.
			if (_use_reporting)
			{
				// Here the address constructor of the read group takes four arguments, the last
				// two null, and the flag is false. Every write group in this class uses three
				// arguments and true.
				attr_retr = XmlCfg.Attributes["KNX_reset"];
				if (attr_retr != null)
				{
					_KNX_reset = new KnxReadGroup(false, attr_retr.Value, null, null);
				}
				else
				{
					// Built with only the flag when the attribute is missing.
					// generateCommunicationObj still checks its groups list for entries before it
					// uses the group.
					_KNX_reset = new KnxReadGroup(false);
				}
				attr_retr = XmlCfg.Attributes["KNX_data_request"];
				if (attr_retr != null)
				{
					// Read the same way as reset, and independently of it, so either group may
					// carry addresses while the other has none.
					_KNX_data_request = new KnxReadGroup(false, attr_retr.Value, null, null);
				}
				else
				{
					_KNX_data_request = new KnxReadGroup(false);
				}

				// The four consumed totals and the four delivered totals below copy the
				// reading-group pattern: the address text if the attribute is present, otherwise a
				// group with only the true flag.
				attr_retr = XmlCfg.Attributes["KNX_energy_total_cons_day"];
				if (attr_retr != null)
				{
					_KNX_energy_total_cons_day = new KnxWriteGroup(true, attr_retr.Value, null);
				}
				else
				{
					_KNX_energy_total_cons_day = new KnxWriteGroup(true);
				}
				attr_retr = XmlCfg.Attributes["KNX_energy_total_cons_week"];
				if (attr_retr != null)
				{
					_KNX_energy_total_cons_week = new KnxWriteGroup(true, attr_retr.Value, null);
				}
				else
				{
					_KNX_energy_total_cons_week = new KnxWriteGroup(true);
				}
				attr_retr = XmlCfg.Attributes["KNX_energy_total_cons_month"];
				if (attr_retr != null)
				{
					_KNX_energy_total_cons_month = new KnxWriteGroup(true, attr_retr.Value, null);
				}
				else
				{
					_KNX_energy_total_cons_month = new KnxWriteGroup(true);
				}
				attr_retr = XmlCfg.Attributes["KNX_energy_total_cons_year"];
				if (attr_retr != null)
				{
					_KNX_energy_total_cons_year = new KnxWriteGroup(true, attr_retr.Value, null);
				}
				else
				{
					_KNX_energy_total_cons_year = new KnxWriteGroup(true);
				}

				attr_retr = XmlCfg.Attributes["KNX_energy_total_del_day"];
				if (attr_retr != null)
				{
					_KNX_energy_total_del_day = new KnxWriteGroup(true, attr_retr.Value, null);
				}
				else
				{
					_KNX_energy_total_del_day = new KnxWriteGroup(true);
				}
				attr_retr = XmlCfg.Attributes["KNX_energy_total_del_week"];
				if (attr_retr != null)
				{
					_KNX_energy_total_del_week = new KnxWriteGroup(true, attr_retr.Value, null);
				}
				else
				{
					_KNX_energy_total_del_week = new KnxWriteGroup(true);
				}
				attr_retr = XmlCfg.Attributes["KNX_energy_total_del_month"];
				if (attr_retr != null)
				{
					_KNX_energy_total_del_month = new KnxWriteGroup(true, attr_retr.Value, null);
				}
				else
				{
					_KNX_energy_total_del_month = new KnxWriteGroup(true);
				}
				attr_retr = XmlCfg.Attributes["KNX_energy_total_del_year"];
				if (attr_retr != null)
				{
					_KNX_energy_total_del_year = new KnxWriteGroup(true, attr_retr.Value, null);
				}
				else
				{
					_KNX_energy_total_del_year = new KnxWriteGroup(true);
				}
			}

            // Statuses and the property grid are refreshed only after every group field is
            // assigned, because both read those fields.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Reports whether the given group address is used by any of this object's reading, reset
        /// or request groups. A null group counts as not using it. The order of checks does not
        /// matter; the first match returns.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
			// Each test goes through a public property, which returns the field unchanged, so a
			// group replaced through a setter is searched in its new form at once.
			if (KNX_P1_working != null && KNX_P1_working.hasKNXGroup(knxGroup))
            {
                return true;
            }
			if (KNX_energy_del_normalt != null && KNX_energy_del_normalt.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_del_lowt != null && KNX_energy_del_lowt.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_cons_normalt != null && KNX_energy_cons_normalt.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_cons_lowt != null && KNX_energy_cons_lowt.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_del_total != null && KNX_energy_del_total.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_cons_total != null && KNX_energy_cons_total.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_tariff != null && KNX_energy_tariff.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_current_power != null && KNX_current_power.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_power_threshold != null && KNX_power_threshold.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_gas_last24h != null && KNX_gas_last24h.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_gas_last24h_norm != null && KNX_gas_last24h_norm.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_calorie_heat != null && KNX_calorie_heat.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_calorie_cool != null && KNX_calorie_cool.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_water_cons != null && KNX_water_cons.hasKNXGroup(knxGroup))
			{
				return true;
			}
			// Read groups are searched too, so an address used only for reset or data request
			// still counts as in use by this object.
			if (KNX_reset != null && KNX_reset.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_data_request != null && KNX_data_request.hasKNXGroup(knxGroup))
			{
				return true;
			}
			// The period totals come last. With reporting off at load all eight are null, and
			// these checks fall through to false.
			if (KNX_energy_total_cons_day != null && KNX_energy_total_cons_day.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_total_cons_week != null && KNX_energy_total_cons_week.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_total_cons_month != null && KNX_energy_total_cons_month.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_total_cons_year != null && KNX_energy_total_cons_year.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_total_del_day != null && KNX_energy_total_del_day.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_total_del_week != null && KNX_energy_total_del_week.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_total_del_month != null && KNX_energy_total_del_month.hasKNXGroup(knxGroup))
			{
				return true;
			}
			if (KNX_energy_total_del_year != null && KNX_energy_total_del_year.hasKNXGroup(knxGroup))
			{
				return true;
			}
			// Reached when no group holds the address. For an object loaded with reporting off,
			// this means none of the fifteen always-built groups matched.
			return false;
        }

		/// <summary>
		/// First pass of comm-object generation. It clears the per-reading output objects so the
		/// status pass creates fresh ones with indexes in this run's comm_objects list. It also
		/// builds input objects for the reset and data-request groups and writes their indexes onto
		/// the node.
		/// </summary>
		public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			// The explicit cast throws InvalidCastException if oggetto is not an element, and it
			// does so before any field below is cleared.
			XmlElement today = (XmlElement)oggetto;
			XmlDocument doc = oggetto.OwnerDocument;
			// Without this reset, objects from an earlier generation would be reused, and their
			// _index would point into an older list.
			_energy_cons_normalt_comm_obj = null;
			_energy_cons_lowt_comm_obj = null;
			_energy_del_normalt_comm_obj = null;
			_energy_del_lowt_comm_obj = null;
			_energy_tariff_comm_obj = null;
			_current_power_comm_obj = null;
			_power_threshold_comm_obj = null;
			_gas_last24h_comm_obj = null;
			_gas_last24h_norm_comm_obj = null;
			_calorie_heat_comm_obj = null;
			_calorie_cool_comm_obj = null;
			_water_cons_comm_obj = null;
			_energy_cons_total_day_comm_obj = null;
			_energy_cons_total_week_comm_obj = null;
			_energy_cons_total_month_comm_obj = null;
			_energy_cons_total_year_comm_obj = null;
			_energy_del_total_day_comm_obj = null;
			_energy_del_total_week_comm_obj = null;
			_energy_del_total_month_comm_obj = null;
			// The reset and request objects are not cleared here. _reset_commobj and
			// _data_req_commobj keep their values from an earlier run until a helper call below
			// returns a new object.
			_energy_del_total_year_comm_obj = null;

			// Both conditions are needed. The field is null when reporting was off at load, and
			// groups[0] may be read only when the list has an entry.
			if (_KNX_reset != null && _KNX_reset.groups.Count > 0)
			{
				// The first address makes the main object. The last argument tells the helper
				// whether more addresses follow.
				CommunicationObject co = GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_reset.groups[0].RawAddress, _KNX_reset.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ReceiveOnOff, comm_objects, ets_coll, null, _KNX_reset.groups.Count > 1);
				// The remaining addresses are passed with co as parent, so all of them feed the
				// single object created above. With one address this loop does not run.
				for (int i = 1; i < _KNX_reset.groups.Count; ++i)
				{
					// Example: with three reset addresses, the first call above passes true as its
					// last argument, then this loop runs for i = 1 and 2, each time with co as
					// parent and true. The return values of these calls are discarded.
					GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_reset.groups[i].RawAddress, _KNX_reset.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ReceiveOnOff, comm_objects, ets_coll, co, true);
				}
				// The helper can return null. In that case no attribute is written, and
				// _reset_commobj keeps its previous value.
				if (co != null)
				{
					_reset_commobj = co;
					// The attribute holds co._index as decimal text. It is written again on every
					// run that gets an object, so the node follows the latest generation.
					today.SetAttribute("reset_comm_obj", _reset_commobj._index.ToString());
				}
			}
			// The same steps as for reset, but the result goes to _data_req_commobj and the
			// data_req_comm_obj attribute. What happened in the reset block does not affect this
			// one.
			if (_KNX_data_request != null && _KNX_data_request.groups.Count > 0)
			{
				// The last argument is true only when the group has two or more addresses. With
				// one address it is false, and the loop below does not run.
				CommunicationObject co = GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_data_request.groups[0].RawAddress, _KNX_data_request.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ReceiveOnOff, comm_objects, ets_coll, null, _KNX_data_request.groups.Count > 1);
				for (int i = 1; i < _KNX_data_request.groups.Count; ++i)
				{
					GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_data_request.groups[i].RawAddress, _KNX_data_request.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ReceiveOnOff, comm_objects, ets_coll, co, true);
				}
				// If the helper returns null here, any data_req_comm_obj attribute from an earlier
				// run stays on the node, because nothing removes it.
				if (co != null)
				{
					_data_req_commobj = co;
					today.SetAttribute("data_req_comm_obj", _data_req_commobj._index.ToString());
				}
			}
		}

		/// <summary>
		/// Second pass: writes onto the node the index of every output object that the status pass
		/// created. Readings that no status requested stay null and get no attribute. Always
		/// returns true.
		/// </summary>
		public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			// The same cast as in generateCommunicationObj. It throws for a node that is not an
			// element, before any attribute is written.
			XmlElement today = (XmlElement)oggetto;
			XmlDocument doc = oggetto.OwnerDocument;

			// Each test below writes one attribute only if that output exists now. An attribute
			// written by an earlier run for an object not created this time is left on the node
			// unchanged.
			if (_energy_cons_normalt_comm_obj != null)
			{
				// Example: if the consumed normal-tariff object was the third item added to
				// comm_objects, its _index is 2 and the attribute reads "2".
				today.SetAttribute("energy_cons_normalt_comm_obj", _energy_cons_normalt_comm_obj._index.ToString());
			}
			if (_energy_cons_lowt_comm_obj != null)
			{
				today.SetAttribute("energy_cons_lowt_comm_obj", _energy_cons_lowt_comm_obj._index.ToString());
			}
			if (_energy_del_normalt_comm_obj != null)
			{
				today.SetAttribute("energy_del_normalt_comm_obj", _energy_del_normalt_comm_obj._index.ToString());
			}
			if (_energy_del_lowt_comm_obj != null)
			{
				today.SetAttribute("energy_del_lowt_comm_obj", _energy_del_lowt_comm_obj._index.ToString());
			}
			if (_energy_tariff_comm_obj != null)
			{
				today.SetAttribute("energy_tariff_comm_obj", _energy_tariff_comm_obj._index.ToString());
			}
			if (_current_power_comm_obj != null)
			{
				today.SetAttribute("current_power_comm_obj", _current_power_comm_obj._index.ToString());
			}
			if (_power_threshold_comm_obj != null)
			{
				today.SetAttribute("power_threshold_comm_obj", _power_threshold_comm_obj._index.ToString());
			}
			if (_gas_last24h_comm_obj != null)
			{
				today.SetAttribute("gas_last24h_comm_obj", _gas_last24h_comm_obj._index.ToString());
			}
			if (_gas_last24h_norm_comm_obj != null)
			{
				today.SetAttribute("gas_last24h_norm_comm_obj", _gas_last24h_norm_comm_obj._index.ToString());
			}
			if (_calorie_heat_comm_obj != null)
			{
				today.SetAttribute("calorie_heat_comm_obj", _calorie_heat_comm_obj._index.ToString());
			}
			if (_calorie_cool_comm_obj != null)
			{
				today.SetAttribute("calorie_cool_comm_obj", _calorie_cool_comm_obj._index.ToString());
			}
			if (_water_cons_comm_obj != null)
			{
				today.SetAttribute("water_cons_comm_obj", _water_cons_comm_obj._index.ToString());
			}

			// The period totals follow the same rule. They get attributes only when their status
			// was requested this run, whatever use_reporting says.
			if (_energy_cons_total_day_comm_obj != null)
			{
				today.SetAttribute("energy_cons_total_day_comm_obj", _energy_cons_total_day_comm_obj._index.ToString());
			}
			if (_energy_cons_total_week_comm_obj != null)
			{
				today.SetAttribute("energy_cons_total_week_comm_obj", _energy_cons_total_week_comm_obj._index.ToString());
			}
			if (_energy_cons_total_month_comm_obj != null)
			{
				today.SetAttribute("energy_cons_total_month_comm_obj", _energy_cons_total_month_comm_obj._index.ToString());
			}
			if (_energy_cons_total_year_comm_obj != null)
			{
				today.SetAttribute("energy_cons_total_year_comm_obj", _energy_cons_total_year_comm_obj._index.ToString());
			}

			if (_energy_del_total_day_comm_obj != null)
			{
				today.SetAttribute("energy_del_total_day_comm_obj", _energy_del_total_day_comm_obj._index.ToString());
			}
			if (_energy_del_total_week_comm_obj != null)
			{
				today.SetAttribute("energy_del_total_week_comm_obj", _energy_del_total_week_comm_obj._index.ToString());
			}
			if (_energy_del_total_month_comm_obj != null)
			{
				today.SetAttribute("energy_del_total_month_comm_obj", _energy_del_total_month_comm_obj._index.ToString());
			}
			if (_energy_del_total_year_comm_obj != null)
			{
				today.SetAttribute("energy_del_total_year_comm_obj", _energy_del_total_year_comm_obj._index.ToString());
			}

			return true;
		}
		/// <summary>
		/// Creates on first request the output object for one reading and returns the same object
		/// on later requests. Its index is its position in comm_objects; for example, if the list
		/// already holds 7 entries, the new object gets index 7. The name must match one of the
		/// strings passed in generateStatusDescs exactly. An unknown name returns null, and nothing
		/// is added to the list.
		/// </summary>
		public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
		{
			// The match is exact and case-sensitive, as C# string switches are. The names are the
			// field names with their leading underscore, the same strings generateStatusDescs
			// passes to GenericStatusDesc.
			switch (comm_obj_name)
			{
				case "_energy_cons_normalt_comm_obj":
					// Null means there is no object yet in this run, either because it was never
					// requested or because generateCommunicationObj cleared it.
					if (_energy_cons_normalt_comm_obj == null)
					{
						// The object is created with only its type and index set. Nothing else on
						// it is filled in here.
						_energy_cons_normalt_comm_obj = new CommunicationObject();
						_energy_cons_normalt_comm_obj._type = CommunicationObject.ObjType.Output;
						// ArrayList.Add returns the position of the new element. _index therefore
						// matches the object's place in comm_objects as long as nothing is removed
						// from the list or inserted before it.
						_energy_cons_normalt_comm_obj._index = comm_objects.Add(_energy_cons_normalt_comm_obj);
					}
					// The stored field is returned rather than a new object, so a second request
					// for the same name adds nothing to comm_objects.
					return _energy_cons_normalt_comm_obj;
				case "_energy_cons_lowt_comm_obj":
					if (_energy_cons_lowt_comm_obj == null)
					{
						_energy_cons_lowt_comm_obj = new CommunicationObject();
						_energy_cons_lowt_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_cons_lowt_comm_obj._index = comm_objects.Add(_energy_cons_lowt_comm_obj);
					}
					return _energy_cons_lowt_comm_obj;
				case "_energy_del_normalt_comm_obj":
					if (_energy_del_normalt_comm_obj == null)
					{
						_energy_del_normalt_comm_obj = new CommunicationObject();
						_energy_del_normalt_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_del_normalt_comm_obj._index = comm_objects.Add(_energy_del_normalt_comm_obj);
					}
					return _energy_del_normalt_comm_obj;
				case "_energy_del_lowt_comm_obj":
					if (_energy_del_lowt_comm_obj == null)
					{
						_energy_del_lowt_comm_obj = new CommunicationObject();
						_energy_del_lowt_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_del_lowt_comm_obj._index = comm_objects.Add(_energy_del_lowt_comm_obj);
					}
					return _energy_del_lowt_comm_obj;
				case "_energy_tariff_comm_obj":
					if (_energy_tariff_comm_obj == null)
					{
						_energy_tariff_comm_obj = new CommunicationObject();
						_energy_tariff_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_tariff_comm_obj._index = comm_objects.Add(_energy_tariff_comm_obj);
					}
					return _energy_tariff_comm_obj;
				case "_current_power_comm_obj":
					if (_current_power_comm_obj == null)
					{
						_current_power_comm_obj = new CommunicationObject();
						_current_power_comm_obj._type = CommunicationObject.ObjType.Output;
						_current_power_comm_obj._index = comm_objects.Add(_current_power_comm_obj);
					}
					return _current_power_comm_obj;
				case "_power_threshold_comm_obj":
					if (_power_threshold_comm_obj == null)
					{
						_power_threshold_comm_obj = new CommunicationObject();
						_power_threshold_comm_obj._type = CommunicationObject.ObjType.Output;
						_power_threshold_comm_obj._index = comm_objects.Add(_power_threshold_comm_obj);
					}
					return _power_threshold_comm_obj;
				case "_gas_last24h_comm_obj":
					if (_gas_last24h_comm_obj == null)
					{
						_gas_last24h_comm_obj = new CommunicationObject();
						_gas_last24h_comm_obj._type = CommunicationObject.ObjType.Output;
						_gas_last24h_comm_obj._index = comm_objects.Add(_gas_last24h_comm_obj);
					}
					return _gas_last24h_comm_obj;
				case "_gas_last24h_norm_comm_obj":
					if (_gas_last24h_norm_comm_obj == null)
					{
						_gas_last24h_norm_comm_obj = new CommunicationObject();
						_gas_last24h_norm_comm_obj._type = CommunicationObject.ObjType.Output;
						_gas_last24h_norm_comm_obj._index = comm_objects.Add(_gas_last24h_norm_comm_obj);
					}
					return _gas_last24h_norm_comm_obj;
				case "_calorie_heat_comm_obj":
					if (_calorie_heat_comm_obj == null)
					{
						_calorie_heat_comm_obj = new CommunicationObject();
						_calorie_heat_comm_obj._type = CommunicationObject.ObjType.Output;
						_calorie_heat_comm_obj._index = comm_objects.Add(_calorie_heat_comm_obj);
					}
					return _calorie_heat_comm_obj;
				case "_calorie_cool_comm_obj":
					if (_calorie_cool_comm_obj == null)
					{
						_calorie_cool_comm_obj = new CommunicationObject();
						_calorie_cool_comm_obj._type = CommunicationObject.ObjType.Output;
						_calorie_cool_comm_obj._index = comm_objects.Add(_calorie_cool_comm_obj);
					}
					return _calorie_cool_comm_obj;
				case "_water_cons_comm_obj":
					if (_water_cons_comm_obj == null)
					{
						_water_cons_comm_obj = new CommunicationObject();
						_water_cons_comm_obj._type = CommunicationObject.ObjType.Output;
						_water_cons_comm_obj._index = comm_objects.Add(_water_cons_comm_obj);
					}
					return _water_cons_comm_obj;

				case "_energy_cons_total_day_comm_obj":
					if (_energy_cons_total_day_comm_obj == null)
					{
						_energy_cons_total_day_comm_obj = new CommunicationObject();
						_energy_cons_total_day_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_cons_total_day_comm_obj._index = comm_objects.Add(_energy_cons_total_day_comm_obj);
					}
					return _energy_cons_total_day_comm_obj;
				case "_energy_cons_total_week_comm_obj":
					if (_energy_cons_total_week_comm_obj == null)
					{
						_energy_cons_total_week_comm_obj = new CommunicationObject();
						_energy_cons_total_week_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_cons_total_week_comm_obj._index = comm_objects.Add(_energy_cons_total_week_comm_obj);
					}
					return _energy_cons_total_week_comm_obj;
				case "_energy_cons_total_month_comm_obj":
					if (_energy_cons_total_month_comm_obj == null)
					{
						_energy_cons_total_month_comm_obj = new CommunicationObject();
						_energy_cons_total_month_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_cons_total_month_comm_obj._index = comm_objects.Add(_energy_cons_total_month_comm_obj);
					}
					return _energy_cons_total_month_comm_obj;
				case "_energy_cons_total_year_comm_obj":
					if (_energy_cons_total_year_comm_obj == null)
					{
						_energy_cons_total_year_comm_obj = new CommunicationObject();
						_energy_cons_total_year_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_cons_total_year_comm_obj._index = comm_objects.Add(_energy_cons_total_year_comm_obj);
					}
					return _energy_cons_total_year_comm_obj;

				case "_energy_del_total_day_comm_obj":
					if (_energy_del_total_day_comm_obj == null)
					{
						_energy_del_total_day_comm_obj = new CommunicationObject();
						_energy_del_total_day_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_del_total_day_comm_obj._index = comm_objects.Add(_energy_del_total_day_comm_obj);
					}
					return _energy_del_total_day_comm_obj;
				case "_energy_del_total_week_comm_obj":
					if (_energy_del_total_week_comm_obj == null)
					{
						_energy_del_total_week_comm_obj = new CommunicationObject();
						_energy_del_total_week_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_del_total_week_comm_obj._index = comm_objects.Add(_energy_del_total_week_comm_obj);
					}
					return _energy_del_total_week_comm_obj;
				case "_energy_del_total_month_comm_obj":
					if (_energy_del_total_month_comm_obj == null)
					{
						_energy_del_total_month_comm_obj = new CommunicationObject();
						_energy_del_total_month_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_del_total_month_comm_obj._index = comm_objects.Add(_energy_del_total_month_comm_obj);
					}
					return _energy_del_total_month_comm_obj;
				case "_energy_del_total_year_comm_obj":
					if (_energy_del_total_year_comm_obj == null)
					{
						_energy_del_total_year_comm_obj = new CommunicationObject();
						_energy_del_total_year_comm_obj._type = CommunicationObject.ObjType.Output;
						_energy_del_total_year_comm_obj._index = comm_objects.Add(_energy_del_total_year_comm_obj);
					}
					return _energy_del_total_year_comm_obj;

				// A null name also ends here, since a string switch sends null to default when no
				// case is null.
				default:
					return null;
			}
		}

		/// <summary>
		/// Removes this object's statuses first, so that calling it again does not add duplicates.
		/// Then it registers one status per reading. Each status carries a sequence number 0 to 19,
		/// and the name of the field that generateCommunicationObjForStatus resolves for it.
		/// </summary>
		public override void generateStatusDescs()
		{
			removeStatusDescs();

			// The HTML name and index passed to each status are the same pair that
			// removeStatusDescs uses to find them again, so both methods must keep using
			// getHtmlName and index.
			string objectName = getHtmlName();

			// Category numbers group the statuses: 1 consumed energy, 2 delivered energy, 4 gas, 5
			// calories, 6 water. Tariff, power and threshold get no category.
			GenericStatusDesc gsd = new GenericStatusDesc("getConsumedEnergyNT", name + "-" + Resources.SysP1MeterInterface.getConsumedEnergyNT, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 0, "_energy_cons_normalt_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(1, Resources.SysP1MeterInterface.Consumed_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getConsumedEnergyLT", name + "-" + Resources.SysP1MeterInterface.getConsumedEnergyLT, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 1, "_energy_cons_lowt_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(1, Resources.SysP1MeterInterface.Consumed_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getDeliveredEnergyNT", name + "-" + Resources.SysP1MeterInterface.getDeliveredEnergyNT, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 2, "_energy_del_normalt_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(2, Resources.SysP1MeterInterface.Delivered_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getDeliveredEnergyLT", name + "-" + Resources.SysP1MeterInterface.getDeliveredEnergyLT, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 3, "_energy_del_lowt_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(2, Resources.SysP1MeterInterface.Delivered_Energy);
			addStatusToSystem(gsd);
			// No SetCategory call here, so tariff, power and threshold are registered without a
			// category.
			gsd = new GenericStatusDesc("getCurrentTariff", name + "-" + Resources.SysP1MeterInterface.getCurrentTariff, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 4, "_energy_tariff_comm_obj", 10, 140, 0, this, name);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getCurrentPower", name + "-" + Resources.SysP1MeterInterface.getCurrentPower, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 5, "_current_power_comm_obj", 10, 140, 0, this, name);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getPowerThreshold", name + "-" + Resources.SysP1MeterInterface.getPowerThreshold, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 6, "_power_threshold_comm_obj", 10, 140, 0, this, name);
			addStatusToSystem(gsd);
			// Gas uses category 4. No status in this method uses category 3.
			gsd = new GenericStatusDesc("getConsumedGas", name + "-" + Resources.SysP1MeterInterface.getConsumedGas, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 7, "_gas_last24h_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(4, Resources.SysP1MeterInterface.Gas);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getConsumedGasNorm", name + "-" + Resources.SysP1MeterInterface.getConsumedGasNorm, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 8, "_gas_last24h_norm_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(4, Resources.SysP1MeterInterface.Gas);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getCalorieHeat", name + "-" + Resources.SysP1MeterInterface.getCalorieHeat, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 9, "_calorie_heat_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(5, Resources.SysP1MeterInterface.Calories);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getCalorieCool", name + "-" + Resources.SysP1MeterInterface.getCalorieCool, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 10, "_calorie_cool_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(5, Resources.SysP1MeterInterface.Calories);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getConsumedWater", name + "-" + Resources.SysP1MeterInterface.getConsumedWater, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 11, "_water_cons_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(6, Resources.SysP1MeterInterface.Water);
			addStatusToSystem(gsd);

			// The period totals continue the numbering at 12 (consumed day) through 19 (delivered
			// year). Their comm objects only get addresses written in the post pass if they were
			// requested.
			gsd = new GenericStatusDesc("getConsumedEnergyDay", name + "-" + Resources.SysP1MeterInterface.getConsumedEnergyDay, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 12, "_energy_cons_total_day_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(1, Resources.SysP1MeterInterface.Consumed_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getConsumedEnergyWeek", name + "-" + Resources.SysP1MeterInterface.getConsumedEnergyWeek, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 13, "_energy_cons_total_week_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(1, Resources.SysP1MeterInterface.Consumed_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getConsumedEnergyMonth", name + "-" + Resources.SysP1MeterInterface.getConsumedEnergyMonth, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 14, "_energy_cons_total_month_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(1, Resources.SysP1MeterInterface.Consumed_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getConsumedEnergyYear", name + "-" + Resources.SysP1MeterInterface.getConsumedEnergyYear, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 15, "_energy_cons_total_year_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(1, Resources.SysP1MeterInterface.Consumed_Energy);
			addStatusToSystem(gsd);

			gsd = new GenericStatusDesc("getDeliveredEnergyDay", name + "-" + Resources.SysP1MeterInterface.getDeliveredEnergyDay, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 16, "_energy_del_total_day_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(2, Resources.SysP1MeterInterface.Delivered_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getDeliveredEnergyWeek", name + "-" + Resources.SysP1MeterInterface.getDeliveredEnergyWeek, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 17, "_energy_del_total_week_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(2, Resources.SysP1MeterInterface.Delivered_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getDeliveredEnergyMonth", name + "-" + Resources.SysP1MeterInterface.getDeliveredEnergyMonth, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 18, "_energy_del_total_month_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(2, Resources.SysP1MeterInterface.Delivered_Energy);
			addStatusToSystem(gsd);
			gsd = new GenericStatusDesc("getDeliveredEnergyYear", name + "-" + Resources.SysP1MeterInterface.getDeliveredEnergyYear, GenericStatusDesc.GenericStatusDescType.Value, 0, null, objectName, index, this, 19, "_energy_del_total_year_comm_obj", 10, 140, 0, this, name);
			gsd.SetCategory(2, Resources.SysP1MeterInterface.Delivered_Energy);
			addStatusToSystem(gsd);
		}

		/// <summary>
		/// Statuses are found by HTML name plus index, so this object's statuses are removed and
		/// other objects' are not.
		/// </summary>
		public override void removeStatusDescs()
		{
			// Both values are read at call time, so after a rename or a new index this finds only
			// statuses registered under the current pair.
			string objectName = getHtmlName();
			removeStatusFromSystemByObjectHtmlNameAndIndex(objectName, index);
		}

		/// <summary>
		/// Shows or hides the bus-related properties to match the gateway and reporting flags, then
		/// refreshes the grid so the change shows at once. It throws if any named property below is
		/// missing, because the indexer then returns null.
		/// </summary>
		public override void updatePropertyEditorWhenSelected()
		{
			// The base refresh runs first, and the Browsable flags set below are applied after it.
			base.updatePropertyEditorWhenSelected();

			// Descriptors are looked up by the property name strings below, so renaming a property
			// in the Properties region needs the matching string here changed too.
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

			BrowsableAttribute attribute = (BrowsableAttribute)pdc["KNX_energy_del_normalt"].Attributes[typeof(BrowsableAttribute)];
			// BrowsableAttribute has no public setter, so its private "browsable" field is written
			// through reflection. The attribute instance comes from the type's TypeDescriptor
			// metadata, so the change also applies to other instances of this class shown later.
			// For that reason every toggled property is set explicitly, to true or false, on each
			// call.
			FieldInfo isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			// The group of every plain reading toggled in this block tracks _knx_gateway directly,
			// so with the gateway off these thirteen properties are hidden.
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_energy_del_lowt"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_energy_cons_normalt"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_energy_cons_lowt"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_energy_tariff"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_current_power"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_power_threshold"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_gas_last24h"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_gas_last24h_norm"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_calorie_heat"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_calorie_cool"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_water_cons"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			attribute = (BrowsableAttribute)pdc["KNX_P1_working"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);

			// Reporting properties are shown only when both the gateway and reporting are on. With
			// the gateway off, this stays false even if use_reporting is still stored as true.
			bool setRepSettingsVis = false;
			// use_reporting itself follows the gateway flag only.
			attribute = (BrowsableAttribute)pdc["use_reporting"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);
			if (_knx_gateway)
			{
				setRepSettingsVis = _use_reporting;
			}

			attribute = (BrowsableAttribute)pdc["use_reporting"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, _knx_gateway);

			// Reset and data request are shown or hidden together with the eight totals below, all
			// by the same setRepSettingsVis value.
			attribute = (BrowsableAttribute)pdc["KNX_reset"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);
			attribute = (BrowsableAttribute)pdc["KNX_data_request"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);

			attribute = (BrowsableAttribute)pdc["KNX_energy_total_cons_day"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);
			attribute = (BrowsableAttribute)pdc["KNX_energy_total_cons_week"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);
			attribute = (BrowsableAttribute)pdc["KNX_energy_total_cons_month"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);
			attribute = (BrowsableAttribute)pdc["KNX_energy_total_cons_year"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);

			attribute = (BrowsableAttribute)pdc["KNX_energy_total_del_day"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);
			attribute = (BrowsableAttribute)pdc["KNX_energy_total_del_week"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);
			attribute = (BrowsableAttribute)pdc["KNX_energy_total_del_month"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);
			attribute = (BrowsableAttribute)pdc["KNX_energy_total_del_year"].Attributes[typeof(BrowsableAttribute)];
			isBrowsable = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
			isBrowsable.SetValue(attribute, setRepSettingsVis);

			// Redraws the grid so it picks up the changed Browsable flags.
			propEditorRefresh();
        }

		#region Properties

		[Browsable(true)]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(45)]
		public int serial_port_num
		{
			get { return _serial_port_num; }
			// Writes through to the project node so the value survives a save and is read back by
			// init.
			set {
				// The field is set before the node attribute. The value is saved as plain decimal
				// text, for example 3 as "3", which init reads back with Int32.Parse.
				_serial_port_num = value;
				((XmlElement)my_node).SetAttribute("serial_port_num", value.ToString());
			}
		}

		/// <summary>
		/// MyEnumExpandableConverter is attached for the grid. Whatever it displays, the value
		/// saved by the setter is the enum's integer.
		/// </summary>
		[Browsable(true)]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(46)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysDsrm_versions_enum dsrm_version
		{
			get { return _dsrm_version; }
			// Stored as the integer value so that init can parse it with Int32.Parse.
			set
			{
				// Example: choosing _4plus stores "1" in the dsrm_version attribute.
				_dsrm_version = value;
				((XmlElement)my_node).SetAttribute("dsrm_version", ((int)value).ToString());
			}
		}

		/// <summary>
		/// MyBoolConverter is attached for editing. The stored text still comes from bool.ToString
		/// in the setter.
		/// </summary>
		[Browsable(true)]
		[TypeConverter(typeof(MyBoolConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(50)]
		public bool knx_gateway
		{
			get { return _knx_gateway; }
			// Stored as "True"/"False", which init accepts. The editor is refreshed because this
			// flag controls whether the group properties are shown.
			set
			{
				// The field is updated before the refresh call, so
				// updatePropertyEditorWhenSelected reads the new flag when it sets visibility.
				_knx_gateway = value;
				((XmlElement)my_node).SetAttribute("knx_gateway", value.ToString());
				updatePropertyEditorWhenSelected();
			}
		}

		/// <summary>
		/// KnxGroupEditor and KnxGroupAddressConverter are attached to every group property in this
		/// region, so they all edit and display the same way in the grid.
		/// </summary>
		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(59)]
		public KnxWriteGroup KNX_P1_working
		{
			get { return _KNX_P1_working; }
			// Stored with the group's ToString text, which init passes back to the group
			// constructor on the next load.
			set
			{
				// HasKNXGroup sees the new group at once, because it reads this field through the
				// getter.
				_KNX_P1_working = value;
				((XmlElement)my_node).SetAttribute("KNX_P1_working", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(60)]
		public KnxWriteGroup KNX_energy_del_normalt
		{
			get { return _KNX_energy_del_normalt; }
			set
			{
				_KNX_energy_del_normalt = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_del_normalt", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(61)]
		public KnxWriteGroup KNX_energy_del_lowt
		{
			get { return _KNX_energy_del_lowt; }
			set
			{
				_KNX_energy_del_lowt = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_del_lowt", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(62)]
		public KnxWriteGroup KNX_energy_del_total
		{
			get { return _KNX_energy_del_total; }
			set
			{
				_KNX_energy_del_total = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_del_total", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(63)]
		public KnxWriteGroup KNX_energy_cons_normalt
		{
			get { return _KNX_energy_cons_normalt; }
			set
			{
				_KNX_energy_cons_normalt = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_cons_normalt", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(64)]
		public KnxWriteGroup KNX_energy_cons_lowt
		{
			get { return _KNX_energy_cons_lowt; }
			set
			{
				_KNX_energy_cons_lowt = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_cons_lowt", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(65)]
		public KnxWriteGroup KNX_energy_cons_total
		{
			get { return _KNX_energy_cons_total; }
			set
			{
				_KNX_energy_cons_total = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_cons_total", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(66)]
		public KnxWriteGroup KNX_energy_tariff
		{
			get { return _KNX_energy_tariff; }
			set
			{
				_KNX_energy_tariff = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_tariff", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(67)]
		public KnxWriteGroup KNX_current_power
		{
			get { return _KNX_current_power; }
			set
			{
				_KNX_current_power = value;
				((XmlElement)my_node).SetAttribute("KNX_current_power", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(68)]
		public KnxWriteGroup KNX_power_threshold
		{
			get { return _KNX_power_threshold; }
			set
			{
				_KNX_power_threshold = value;
				((XmlElement)my_node).SetAttribute("KNX_power_threshold", value.ToString());
			}
		}

		/// <summary>
		/// The order numbers jump from 68 to 80 here and later to 90 and 100. This leaves gaps
		/// between the electricity, gas, calorie and water groups.
		/// </summary>
		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(80)]
		public KnxWriteGroup KNX_gas_last24h
		{
			get { return _KNX_gas_last24h; }
			set
			{
				_KNX_gas_last24h = value;
				((XmlElement)my_node).SetAttribute("KNX_gas_last24h", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(81)]
		public KnxWriteGroup KNX_gas_last24h_norm
		{
			get { return _KNX_gas_last24h_norm; }
			set
			{
				_KNX_gas_last24h_norm = value;
				((XmlElement)my_node).SetAttribute("KNX_gas_last24h_norm", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(90)]
		public KnxWriteGroup KNX_calorie_heat
		{
			get { return _KNX_calorie_heat; }
			set
			{
				_KNX_calorie_heat = value;
				((XmlElement)my_node).SetAttribute("KNX_calorie_heat", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(91)]
		public KnxWriteGroup KNX_calorie_cool
		{
			get { return _KNX_calorie_cool; }
			set
			{
				_KNX_calorie_cool = value;
				((XmlElement)my_node).SetAttribute("KNX_calorie_cool", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(100)]
		public KnxWriteGroup KNX_water_cons
		{
			get { return _KNX_water_cons; }
			set
			{
				_KNX_water_cons = value;
				((XmlElement)my_node).SetAttribute("KNX_water_cons", value.ToString());
			}
		}

		/// <summary>
		/// Order 150 places this switch just before the reporting groups, which use 151 to 160.
		/// </summary>
		[Browsable(true)]
		[TypeConverter(typeof(MyBoolConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(150)]
		public bool use_reporting
		{
			get { return _use_reporting; }
			// Changing this flag changes which reporting groups are shown, so the editor is
			// refreshed. The groups themselves are built from the node only in init.
			set
			{
				// As with knx_gateway, the field changes before the refresh, so the visibility of
				// the reset, request and total groups follows the new value at once.
				_use_reporting = value;
				((XmlElement)my_node).SetAttribute("use_reporting", value.ToString());
				updatePropertyEditorWhenSelected();
			}
		}
		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(151)]
		public KnxReadGroup KNX_reset
		{
			// Returns null when reporting was off at load, so grid code and HasKNXGroup can see
			// null here.
			get { return _KNX_reset; }
			// Same storage rule as the other group properties; read back in init only while
			// use_reporting is true.
			set
			{
				_KNX_reset = value;
				((XmlElement)my_node).SetAttribute("KNX_reset", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(152)]
		public KnxReadGroup KNX_data_request
		{
			get { return _KNX_data_request; }
			set
			{
				_KNX_data_request = value;
				((XmlElement)my_node).SetAttribute("KNX_data_request", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(153)]
		public KnxWriteGroup KNX_energy_total_cons_day
		{
			get { return _KNX_energy_total_cons_day; }
			// Read back in init only while use_reporting is true.
			set
			{
				_KNX_energy_total_cons_day = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_total_cons_day", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(154)]
		public KnxWriteGroup KNX_energy_total_cons_week
		{
			get { return _KNX_energy_total_cons_week; }
			set
			{
				_KNX_energy_total_cons_week = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_total_cons_week", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(155)]
		public KnxWriteGroup KNX_energy_total_cons_month
		{
			get { return _KNX_energy_total_cons_month; }
			set
			{
				_KNX_energy_total_cons_month = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_total_cons_month", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(156)]
		public KnxWriteGroup KNX_energy_total_cons_year
		{
			get { return _KNX_energy_total_cons_year; }
			set
			{
				_KNX_energy_total_cons_year = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_total_cons_year", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(157)]
		public KnxWriteGroup KNX_energy_total_del_day
		{
			get { return _KNX_energy_total_del_day; }
			set
			{
				_KNX_energy_total_del_day = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_total_del_day", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(158)]
		public KnxWriteGroup KNX_energy_total_del_week
		{
			get { return _KNX_energy_total_del_week; }
			set
			{
				_KNX_energy_total_del_week = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_total_del_week", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(159)]
		public KnxWriteGroup KNX_energy_total_del_month
		{
			get { return _KNX_energy_total_del_month; }
			set
			{
				_KNX_energy_total_del_month = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_total_del_month", value.ToString());
			}
		}

		[Browsable(true)]
		[System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(160)]
		public KnxWriteGroup KNX_energy_total_del_year
		{
			// Last of the eight totals, at order 160, the highest order number in this class.
			get { return _KNX_energy_total_del_year; }
			set
			{
				_KNX_energy_total_del_year = value;
				((XmlElement)my_node).SetAttribute("KNX_energy_total_del_year", value.ToString());
			}
		}
        #endregion
    }
}
