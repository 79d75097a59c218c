/*
 * Exposes the settings of temperature probes T4 to T6 and humidity probes H1 and H2 as
 * property-grid entries, each backed by one field of an element of _temperature_Probes or
 * _humidity_Probes. Every setter except the gateway ones also writes the new value into my_node as
 * a string attribute, which keeps the probe objects and that node in step. Settings that change
 * how a probe is read over Modbus unregister it with removeProbeFromModbus before the field
 * changes and register it again with recreateProbeIntoModbus afterwards, so the registration is
 * rebuilt from the new values. Bus and enable setters also call updateProperties, and an actual
 * change of enable state calls updateCommandsAndStatus.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using QRCoder;
using sysComponents.Properties;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using Utils;

namespace sysComponents
{
	public partial class SysIrisBox : SysGenericObj
	{
		/// <summary>
		/// Probe Tn is stored at _temperature_Probes[n-1] and Hn at _humidity_Probes[n-1], so T4
		/// here is index 3. PropertyOrder gives each probe a block of twenty slots, with the same
		/// offsets in every block: enable at +0, name +1, correction +2, bus +3, group +4, gateway
		/// +5, slave +6, address +7, datatype +8, factor +9. For T4 the group is 324 and the factor
		/// 329.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[PropertyOrder(324)]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup T4_probe_group
		{
			get
			{
				return _temperature_Probes[3]._probe_group;
			}
			set
			{
				_temperature_Probes[3]._probe_group = value;
				// The group is saved through its own ToString, so whatever reads the
				// T4_probe_group attribute back must parse that same text form.
				my_node.SetAttribute("T4_probe_group", _temperature_Probes[3]._probe_group.ToString());
			}
		}

		/// <summary>
		/// Nothing is written to my_node for the gateway in this setter, and JsonIgnore keeps the
		/// property out of Json.NET serialization, unlike the neighbouring probe settings.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(325)]
		[TypeConverter(typeof(UIGatewayModbusConverter))]
		[JsonIgnore]
		public SysGatewayModbus T4_probe_modbus_gateway
		{
			get
			{
				return _temperature_Probes[3]._probe_modbus_gateway;
			}
			set
			{
				// A reference change to a different gateway, or to or from null, triggers a full
				// unregister and register cycle. That cycle runs whatever the probe's bus or
				// enable state is.
				if (value != _temperature_Probes[3]._probe_modbus_gateway)
				{
					// Removal has to run while the old gateway is still in the field, because the
					// probe object is the only thing passed in. Changing the field first would
					// leave the old registration in place.
					removeProbeFromModbus(_temperature_Probes[3]);
					_temperature_Probes[3]._probe_modbus_gateway = value;
					recreateProbeIntoModbus(_temperature_Probes[3]);
				}
				else
				{
					// Assigning the same reference again leaves the Modbus registration untouched.
					_temperature_Probes[3]._probe_modbus_gateway = value;
				}
			}
		}

		/// <summary>
		/// A byte holds slave ids 0 to 255. When a gateway is set, the probe is re-registered so
		/// the new slave id takes effect; with no gateway only the field changes.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(326)]
		public byte T4_probe_modbus_slave
		{
			get
			{
				return _temperature_Probes[3]._probe_modbus_slave;
			}
			set
			{
				// The test looks only at whether a gateway is set, not at the bus or enable flag.
				// A probe on another bus that still holds a gateway is therefore removed and
				// recreated on each change.
				if (_temperature_Probes[3]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[3]);
					_temperature_Probes[3]._probe_modbus_slave = value;
					recreateProbeIntoModbus(_temperature_Probes[3]);
				}
				else
				{
					_temperature_Probes[3]._probe_modbus_slave = value;
				}
				// The attribute is written on both branches, so the stored value follows the field
				// whether or not a re-registration happened.
				my_node.SetAttribute("T4_probe_modbus_slave", _temperature_Probes[3]._probe_modbus_slave.ToString());
			}
		}

		/// <summary>
		/// A ushort limits the register address to 0 to 65535. It follows the same remove, change,
		/// recreate order as the slave setter.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(327)]
		public ushort T4_probe_modbus_address
		{
			get
			{
				return _temperature_Probes[3]._probe_modbus_address;
			}
			set
			{
				if (_temperature_Probes[3]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[3]);
					_temperature_Probes[3]._probe_modbus_address = value;
					recreateProbeIntoModbus(_temperature_Probes[3]);
				}
				else
				{
					_temperature_Probes[3]._probe_modbus_address = value;
				}
				my_node.SetAttribute("T4_probe_modbus_address", _temperature_Probes[3]._probe_modbus_address.ToString());
			}
		}

		/// <summary>
		/// The data type is re-registered in the same way as the slave and address settings,
		/// because it is passed to the gateway along with them.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(328)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysGatewayModbusDataType T4_probe_modbus_datatype
		{
			get
			{
				return _temperature_Probes[3]._probe_modbus_datatype;
			}
			set
			{
				if (_temperature_Probes[3]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[3]);
					_temperature_Probes[3]._probe_modbus_datatype = value;
					recreateProbeIntoModbus(_temperature_Probes[3]);
				}
				else
				{
					_temperature_Probes[3]._probe_modbus_datatype = value;
				}
				// The enum is stored as its integer value rather than its name. Renaming a member
				// keeps saved attributes valid, but reordering or renumbering members changes
				// their meaning.
				my_node.SetAttribute("T4_probe_modbus_datatype", ((int)_temperature_Probes[3]._probe_modbus_datatype).ToString());
			}
		}

		/// <summary>
		/// The factor changes only the field and the attribute. No remove or recreate call is made,
		/// so the registration with the gateway is not rebuilt.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(329)]
		public double T4_probe_modbus_factor
		{
			get
			{
				return _temperature_Probes[3]._probe_modbus_factor;
			}
			set
			{
				_temperature_Probes[3]._probe_modbus_factor = value;
				// InvariantCulture always writes a dot as the decimal separator, for example 0.5
				// becomes "0.5" and never "0,5", so the saved text does not depend on the
				// machine's regional settings.
				my_node.SetAttribute("T4_probe_modbus_factor", _temperature_Probes[3]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Modbus registration follows the enable flag. Turning a Modbus probe off removes it, and
		/// turning it on recreates it, while probes on other buses keep no registration to update.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(340)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool T5_probe_enable
		{
			get
			{
				return _temperature_Probes[4]._probe_enable;
			}
			set
			{
				// Registration work and updateCommandsAndStatus run only when the flag really
				// changes. Setting the current value again does neither, but it still rewrites the
				// attribute and calls updateProperties below.
				if (_temperature_Probes[4]._probe_enable != value)
				{
					_temperature_Probes[4]._probe_enable = value;
					if (!_temperature_Probes[4]._probe_enable)
					{
						// The bus is checked after the flag has been stored, so the branch follows
						// the new enable state and the probe's current bus.
						if (_temperature_Probes[4]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
						{
							removeProbeFromModbus(_temperature_Probes[4]);
						}
					}
					else if (_temperature_Probes[4]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
					{
						recreateProbeIntoModbus(_temperature_Probes[4]);
					}
					// This runs after any Modbus change, so it sees the probe's new enabled state
					// and its updated registration.
					updateCommandsAndStatus();
				}
				// Booleans are stored as "1" and "0" rather than as true and false text.
				my_node.SetAttribute("T5_probe_enable", _temperature_Probes[4]._probe_enable ? "1" : "0");
				// Runs on every assignment, including one that leaves the flag unchanged.
				updateProperties();
			}
		}

		/// <summary>
		/// Only the field and the attribute change; the name has no effect on the Modbus
		/// registration.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(341)]
		public string T5_probe_name
		{
			get
			{
				return _temperature_Probes[4]._probe_name;
			}
			set
			{
				_temperature_Probes[4]._probe_name = value;
				my_node.SetAttribute("T5_probe_name", _temperature_Probes[4]._probe_name);
			}
		}

		/// <summary>
		/// Saved under T5_probe_correction, without the _factor suffix used by the property name,
		/// so code that reads the attribute back must use that shorter key.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(342)]
		public double T5_probe_correction_factor
		{
			get
			{
				return _temperature_Probes[4]._probe_correction_factor;
			}
			set
			{
				_temperature_Probes[4]._probe_correction_factor = value;
				my_node.SetAttribute("T5_probe_correction", _temperature_Probes[4]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// When the bus leaves Modbus, the probe is removed first, while the field still says
		/// Modbus. After the field is stored, recreate runs whenever the new bus is Modbus. For
		/// example, Modbus to another bus removes only, another bus to Modbus recreates only, and
		/// Modbus to Modbus recreates without a prior remove.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(343)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysIrisBox.SysIrisAvailableBuses T5_probe_bus
		{
			get
			{
				return _temperature_Probes[4]._probe_bus;
			}
			set
			{
				// Both conditions are needed: a move between two non-Modbus buses must not call
				// removal, and staying on Modbus does not reach it.
				if (value != SysIrisBox.SysIrisAvailableBuses.Modbus && _temperature_Probes[4]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
				{
					removeProbeFromModbus(_temperature_Probes[4]);
				}
				_temperature_Probes[4]._probe_bus = value;
				if (_temperature_Probes[4]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
				{
					recreateProbeIntoModbus(_temperature_Probes[4]);
				}
				// The bus is stored as its enum integer, like the data type, and updateProperties
				// runs on every assignment.
				my_node.SetAttribute("T5_probe_bus", ((int)_temperature_Probes[4]._probe_bus).ToString());
				updateProperties();
			}
		}

		/// <summary>
		/// Same pattern as T4_probe_group: field plus attribute, with no Modbus side effects.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[ReadOnly(false)]
		[PropertyOrder(344)]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup T5_probe_group
		{
			get
			{
				return _temperature_Probes[4]._probe_group;
			}
			set
			{
				_temperature_Probes[4]._probe_group = value;
				my_node.SetAttribute("T5_probe_group", _temperature_Probes[4]._probe_group.ToString());
			}
		}

		/// <summary>
		/// T5 copy of the gateway logic: a different reference triggers a full unregister and
		/// register, the same reference changes nothing, and no attribute is written.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(345)]
		[TypeConverter(typeof(UIGatewayModbusConverter))]
		[JsonIgnore]
		public SysGatewayModbus T5_probe_modbus_gateway
		{
			get
			{
				return _temperature_Probes[4]._probe_modbus_gateway;
			}
			set
			{
				if (value != _temperature_Probes[4]._probe_modbus_gateway)
				{
					removeProbeFromModbus(_temperature_Probes[4]);
					_temperature_Probes[4]._probe_modbus_gateway = value;
					recreateProbeIntoModbus(_temperature_Probes[4]);
				}
				else
				{
					_temperature_Probes[4]._probe_modbus_gateway = value;
				}
			}
		}

		/// <summary>
		/// Slave id for T5. Re-registration happens only when a gateway is set.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(346)]
		public byte T5_probe_modbus_slave
		{
			get
			{
				return _temperature_Probes[4]._probe_modbus_slave;
			}
			set
			{
				if (_temperature_Probes[4]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[4]);
					_temperature_Probes[4]._probe_modbus_slave = value;
					recreateProbeIntoModbus(_temperature_Probes[4]);
				}
				else
				{
					_temperature_Probes[4]._probe_modbus_slave = value;
				}
				my_node.SetAttribute("T5_probe_modbus_slave", _temperature_Probes[4]._probe_modbus_slave.ToString());
			}
		}

		/// <summary>
		/// Register address for T5, rebuilt through remove and recreate when a gateway is present.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(347)]
		public ushort T5_probe_modbus_address
		{
			get
			{
				return _temperature_Probes[4]._probe_modbus_address;
			}
			set
			{
				if (_temperature_Probes[4]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[4]);
					_temperature_Probes[4]._probe_modbus_address = value;
					recreateProbeIntoModbus(_temperature_Probes[4]);
				}
				else
				{
					_temperature_Probes[4]._probe_modbus_address = value;
				}
				my_node.SetAttribute("T5_probe_modbus_address", _temperature_Probes[4]._probe_modbus_address.ToString());
			}
		}

		/// <summary>
		/// Data type for T5, stored as its integer value.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(348)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysGatewayModbusDataType T5_probe_modbus_datatype
		{
			get
			{
				return _temperature_Probes[4]._probe_modbus_datatype;
			}
			set
			{
				if (_temperature_Probes[4]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[4]);
					_temperature_Probes[4]._probe_modbus_datatype = value;
					recreateProbeIntoModbus(_temperature_Probes[4]);
				}
				else
				{
					_temperature_Probes[4]._probe_modbus_datatype = value;
				}
				my_node.SetAttribute("T5_probe_modbus_datatype", ((int)_temperature_Probes[4]._probe_modbus_datatype).ToString());
			}
		}

		/// <summary>
		/// The T5 factor is stored with invariant formatting and does not re-register the probe.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(349)]
		public double T5_probe_modbus_factor
		{
			get
			{
				return _temperature_Probes[4]._probe_modbus_factor;
			}
			set
			{
				_temperature_Probes[4]._probe_modbus_factor = value;
				my_node.SetAttribute("T5_probe_modbus_factor", _temperature_Probes[4]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// T6 enable follows the T5 rules: registration changes and updateCommandsAndStatus only on
		/// a real change, with attribute and updateProperties on every set.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(360)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool T6_probe_enable
		{
			get
			{
				return _temperature_Probes[5]._probe_enable;
			}
			set
			{
				// Without this guard, enabling an already enabled Modbus probe would call
				// recreateProbeIntoModbus a second time.
				if (_temperature_Probes[5]._probe_enable != value)
				{
					_temperature_Probes[5]._probe_enable = value;
					if (!_temperature_Probes[5]._probe_enable)
					{
						if (_temperature_Probes[5]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
						{
							removeProbeFromModbus(_temperature_Probes[5]);
						}
					}
					else if (_temperature_Probes[5]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
					{
						recreateProbeIntoModbus(_temperature_Probes[5]);
					}
					updateCommandsAndStatus();
				}
				my_node.SetAttribute("T6_probe_enable", _temperature_Probes[5]._probe_enable ? "1" : "0");
				updateProperties();
			}
		}

		/// <summary>
		/// T6 name, with no effect on the Modbus registration.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(361)]
		public string T6_probe_name
		{
			get
			{
				return _temperature_Probes[5]._probe_name;
			}
			set
			{
				_temperature_Probes[5]._probe_name = value;
				my_node.SetAttribute("T6_probe_name", _temperature_Probes[5]._probe_name);
			}
		}

		/// <summary>
		/// Saved under T6_probe_correction, the shorter key used by every correction setter in this
		/// class part.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(362)]
		public double T6_probe_correction_factor
		{
			get
			{
				return _temperature_Probes[5]._probe_correction_factor;
			}
			set
			{
				_temperature_Probes[5]._probe_correction_factor = value;
				my_node.SetAttribute("T6_probe_correction", _temperature_Probes[5]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// T6 bus: remove when leaving Modbus, recreate whenever the resulting bus is Modbus.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(363)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysIrisBox.SysIrisAvailableBuses T6_probe_bus
		{
			get
			{
				return _temperature_Probes[5]._probe_bus;
			}
			set
			{
				if (value != SysIrisBox.SysIrisAvailableBuses.Modbus && _temperature_Probes[5]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
				{
					removeProbeFromModbus(_temperature_Probes[5]);
				}
				_temperature_Probes[5]._probe_bus = value;
				// Tests the stored field, which at this point equals the value just assigned.
				if (_temperature_Probes[5]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
				{
					recreateProbeIntoModbus(_temperature_Probes[5]);
				}
				my_node.SetAttribute("T6_probe_bus", ((int)_temperature_Probes[5]._probe_bus).ToString());
				updateProperties();
			}
		}

		/// <summary>
		/// T6 group address, saved through its ToString form.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[ReadOnly(false)]
		[PropertyOrder(364)]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup T6_probe_group
		{
			get
			{
				return _temperature_Probes[5]._probe_group;
			}
			set
			{
				_temperature_Probes[5]._probe_group = value;
				my_node.SetAttribute("T6_probe_group", _temperature_Probes[5]._probe_group.ToString());
			}
		}

		/// <summary>
		/// The T6 gateway setter does not touch my_node; only the in-memory field and the Modbus
		/// registration change.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(365)]
		[TypeConverter(typeof(UIGatewayModbusConverter))]
		[JsonIgnore]
		public SysGatewayModbus T6_probe_modbus_gateway
		{
			get
			{
				return _temperature_Probes[5]._probe_modbus_gateway;
			}
			set
			{
				if (value != _temperature_Probes[5]._probe_modbus_gateway)
				{
					removeProbeFromModbus(_temperature_Probes[5]);
					_temperature_Probes[5]._probe_modbus_gateway = value;
					recreateProbeIntoModbus(_temperature_Probes[5]);
				}
				else
				{
					_temperature_Probes[5]._probe_modbus_gateway = value;
				}
			}
		}

		/// <summary>
		/// T6 slave id, re-registered only when a gateway is assigned.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(366)]
		public byte T6_probe_modbus_slave
		{
			get
			{
				return _temperature_Probes[5]._probe_modbus_slave;
			}
			set
			{
				if (_temperature_Probes[5]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[5]);
					_temperature_Probes[5]._probe_modbus_slave = value;
					recreateProbeIntoModbus(_temperature_Probes[5]);
				}
				else
				{
					_temperature_Probes[5]._probe_modbus_slave = value;
				}
				my_node.SetAttribute("T6_probe_modbus_slave", _temperature_Probes[5]._probe_modbus_slave.ToString());
			}
		}

		/// <summary>
		/// T6 register address, with the same guard on the gateway.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(367)]
		public ushort T6_probe_modbus_address
		{
			get
			{
				return _temperature_Probes[5]._probe_modbus_address;
			}
			set
			{
				if (_temperature_Probes[5]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[5]);
					_temperature_Probes[5]._probe_modbus_address = value;
					recreateProbeIntoModbus(_temperature_Probes[5]);
				}
				else
				{
					_temperature_Probes[5]._probe_modbus_address = value;
				}
				my_node.SetAttribute("T6_probe_modbus_address", _temperature_Probes[5]._probe_modbus_address.ToString());
			}
		}

		/// <summary>
		/// T6 data type, stored as the integer of the enum.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(368)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysGatewayModbusDataType T6_probe_modbus_datatype
		{
			get
			{
				return _temperature_Probes[5]._probe_modbus_datatype;
			}
			set
			{
				if (_temperature_Probes[5]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[5]);
					_temperature_Probes[5]._probe_modbus_datatype = value;
					recreateProbeIntoModbus(_temperature_Probes[5]);
				}
				else
				{
					_temperature_Probes[5]._probe_modbus_datatype = value;
				}
				my_node.SetAttribute("T6_probe_modbus_datatype", ((int)_temperature_Probes[5]._probe_modbus_datatype).ToString());
			}
		}

		/// <summary>
		/// The T6 factor does not re-register the probe, and it is written in invariant culture.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(369)]
		public double T6_probe_modbus_factor
		{
			get
			{
				return _temperature_Probes[5]._probe_modbus_factor;
			}
			set
			{
				_temperature_Probes[5]._probe_modbus_factor = value;
				my_node.SetAttribute("T6_probe_modbus_factor", _temperature_Probes[5]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// H1 uses the humidity array at index 0, and its PropertyOrder block starts at 400, so H2
		/// starts at 420. The enable logic is the same as for the temperature probes.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(400)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool H1_probe_enable
		{
			get
			{
				return _humidity_Probes[0]._probe_enable;
			}
			set
			{
				if (_humidity_Probes[0]._probe_enable != value)
				{
					_humidity_Probes[0]._probe_enable = value;
					if (!_humidity_Probes[0]._probe_enable)
					{
						if (_humidity_Probes[0]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
						{
							removeProbeFromModbus(_humidity_Probes[0]);
						}
					}
					else if (_humidity_Probes[0]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
					{
						recreateProbeIntoModbus(_humidity_Probes[0]);
					}
					updateCommandsAndStatus();
				}
				my_node.SetAttribute("H1_probe_enable", _humidity_Probes[0]._probe_enable ? "1" : "0");
				updateProperties();
			}
		}

		/// <summary>
		/// H1 name, stored as given.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(401)]
		public string H1_probe_name
		{
			get
			{
				return _humidity_Probes[0]._probe_name;
			}
			set
			{
				_humidity_Probes[0]._probe_name = value;
				my_node.SetAttribute("H1_probe_name", _humidity_Probes[0]._probe_name);
			}
		}

		/// <summary>
		/// Saved under H1_probe_correction with invariant formatting.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(402)]
		public double H1_probe_correction_factor
		{
			get
			{
				return _humidity_Probes[0]._probe_correction_factor;
			}
			set
			{
				_humidity_Probes[0]._probe_correction_factor = value;
				my_node.SetAttribute("H1_probe_correction", _humidity_Probes[0]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// H1 bus. Humidity probes pass through the same removeProbeFromModbus and
		/// recreateProbeIntoModbus calls as temperature probes.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(403)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysIrisBox.SysIrisAvailableBuses H1_probe_bus
		{
			get
			{
				return _humidity_Probes[0]._probe_bus;
			}
			set
			{
				if (value != SysIrisBox.SysIrisAvailableBuses.Modbus && _humidity_Probes[0]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
				{
					removeProbeFromModbus(_humidity_Probes[0]);
				}
				_humidity_Probes[0]._probe_bus = value;
				if (_humidity_Probes[0]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
				{
					recreateProbeIntoModbus(_humidity_Probes[0]);
				}
				my_node.SetAttribute("H1_probe_bus", ((int)_humidity_Probes[0]._probe_bus).ToString());
				updateProperties();
			}
		}

		/// <summary>
		/// H1 group address, with no Modbus side effect.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[ReadOnly(false)]
		[PropertyOrder(404)]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup H1_probe_group
		{
			get
			{
				return _humidity_Probes[0]._probe_group;
			}
			set
			{
				_humidity_Probes[0]._probe_group = value;
				my_node.SetAttribute("H1_probe_group", _humidity_Probes[0]._probe_group.ToString());
			}
		}

		/// <summary>
		/// H1 gateway: reference comparison decides whether the registration is rebuilt, and
		/// nothing is persisted here.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(405)]
		[TypeConverter(typeof(UIGatewayModbusConverter))]
		[JsonIgnore]
		public SysGatewayModbus H1_probe_modbus_gateway
		{
			get
			{
				return _humidity_Probes[0]._probe_modbus_gateway;
			}
			set
			{
				if (value != _humidity_Probes[0]._probe_modbus_gateway)
				{
					removeProbeFromModbus(_humidity_Probes[0]);
					_humidity_Probes[0]._probe_modbus_gateway = value;
					recreateProbeIntoModbus(_humidity_Probes[0]);
				}
				else
				{
					_humidity_Probes[0]._probe_modbus_gateway = value;
				}
			}
		}

		/// <summary>
		/// H1 slave id, re-registered only when a gateway is set.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(406)]
		public byte H1_probe_modbus_slave
		{
			get
			{
				return _humidity_Probes[0]._probe_modbus_slave;
			}
			set
			{
				if (_humidity_Probes[0]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_humidity_Probes[0]);
					_humidity_Probes[0]._probe_modbus_slave = value;
					recreateProbeIntoModbus(_humidity_Probes[0]);
				}
				else
				{
					_humidity_Probes[0]._probe_modbus_slave = value;
				}
				my_node.SetAttribute("H1_probe_modbus_slave", _humidity_Probes[0]._probe_modbus_slave.ToString());
			}
		}

		/// <summary>
		/// H1 register address, rebuilt through remove and recreate when a gateway is present.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(407)]
		public ushort H1_probe_modbus_address
		{
			get
			{
				return _humidity_Probes[0]._probe_modbus_address;
			}
			set
			{
				if (_humidity_Probes[0]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_humidity_Probes[0]);
					_humidity_Probes[0]._probe_modbus_address = value;
					recreateProbeIntoModbus(_humidity_Probes[0]);
				}
				else
				{
					_humidity_Probes[0]._probe_modbus_address = value;
				}
				my_node.SetAttribute("H1_probe_modbus_address", _humidity_Probes[0]._probe_modbus_address.ToString());
			}
		}

		/// <summary>
		/// H1 data type, stored as its integer value.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(408)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysGatewayModbusDataType H1_probe_modbus_datatype
		{
			get
			{
				return _humidity_Probes[0]._probe_modbus_datatype;
			}
			set
			{
				if (_humidity_Probes[0]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_humidity_Probes[0]);
					_humidity_Probes[0]._probe_modbus_datatype = value;
					recreateProbeIntoModbus(_humidity_Probes[0]);
				}
				else
				{
					_humidity_Probes[0]._probe_modbus_datatype = value;
				}
				my_node.SetAttribute("H1_probe_modbus_datatype", ((int)_humidity_Probes[0]._probe_modbus_datatype).ToString());
			}
		}

		/// <summary>
		/// The H1 factor is stored in invariant culture without touching the registration.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(409)]
		public double H1_probe_modbus_factor
		{
			get
			{
				return _humidity_Probes[0]._probe_modbus_factor;
			}
			set
			{
				_humidity_Probes[0]._probe_modbus_factor = value;
				my_node.SetAttribute("H1_probe_modbus_factor", _humidity_Probes[0]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// H2 enable at humidity index 1, with the same change guard as the other enable setters.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(420)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool H2_probe_enable
		{
			get
			{
				return _humidity_Probes[1]._probe_enable;
			}
			set
			{
				// The field is assigned before it is tested, so the branch below uses the new
				// value.
				if (_humidity_Probes[1]._probe_enable != value)
				{
					_humidity_Probes[1]._probe_enable = value;
					if (!_humidity_Probes[1]._probe_enable)
					{
						if (_humidity_Probes[1]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
						{
							removeProbeFromModbus(_humidity_Probes[1]);
						}
					}
					else if (_humidity_Probes[1]._probe_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
					{
						recreateProbeIntoModbus(_humidity_Probes[1]);
					}
					updateCommandsAndStatus();
				}
				my_node.SetAttribute("H2_probe_enable", _humidity_Probes[1]._probe_enable ? "1" : "0");
				updateProperties();
			}
		}

		/// <summary>
		/// H2 name, stored as given.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(421)]
		public string H2_probe_name
		{
			get
			{
				return _humidity_Probes[1]._probe_name;
			}
			set
			{
				_humidity_Probes[1]._probe_name = value;
				my_node.SetAttribute("H2_probe_name", _humidity_Probes[1]._probe_name);
			}
		}

		/// <summary>
		/// Only the H2 enable, name and correction settings appear here; the rest of H2's block
		/// from 423 up is not defined in this part of the class.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(422)]
		public double H2_probe_correction_factor
		{
			get
			{
				return _humidity_Probes[1]._probe_correction_factor;
			}
			set
			{
				_humidity_Probes[1]._probe_correction_factor = value;
				// The key is H2_probe_correction, and the value is written with invariant
				// formatting like every other double setting.
				my_node.SetAttribute("H2_probe_correction", _humidity_Probes[1]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
			}
		}
	}
}
