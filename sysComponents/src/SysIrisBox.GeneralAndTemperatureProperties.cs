/*
 * Exposes the box's consumption defaults, its counters, the P1 port settings and four temperature
 * probes as property-grid entries. Most setters write the new value into the my_node attribute
 * store, so the node mirrors the in-memory value. The T1 to T4 properties are thin views over
 * entries 0 to 3 of _temperature_Probes. When a setter changes how a probe is addressed on Modbus,
 * it first unregisters the probe with removeProbeFromModbus and then registers it again with
 * recreateProbeIntoModbus. Several setters then call updateCommandsAndStatus or updateProperties
 * so that derived state is recomputed from the new value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using commComponents;
using commComponents.CustomAttributes;
using System.Net.NetworkInformation;
using System.Globalization;
using Utils;
using Newtonsoft.Json;

namespace sysComponents
{
	public partial class SysIrisBox : SysGenericObj
	{
		#region properties
		// default consumptions definition
		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(51)]
		public double default_bundle_building_consumption
		{
			get
			{
				return _default_bundle_building_consumption;
			}
			set
			{
				// The field is assigned before the attribute write, so the stored string comes
				// from the value now held. The attribute key drops the _consumption suffix of the
				// property name, so renaming the property does not rename the stored key.
				_default_bundle_building_consumption = value;
				// InvariantCulture keeps a dot as the decimal separator on every locale, so 1.5 is
				// stored as "1.5" and never as "1,5".
				my_node.SetAttribute("default_bundle_building", _default_bundle_building_consumption.ToString(CultureInfo.InvariantCulture));
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(52)]
		public double default_bundle_water_consumption
		{
			get
			{
				return _default_bundle_water_consumption;
			}
			set
			{
				_default_bundle_water_consumption = value;
				// Stored under default_bundle_water, also culture-invariant, so a value such as
				// 0.25 reads back the same on any locale.
				my_node.SetAttribute("default_bundle_water", _default_bundle_water_consumption.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// The int-keyed counters dictionary is edited through a collection editor and is marked to
		/// skip set-undo handling.
		/// </summary>
		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(70)]
		[GlobalizedPropertyGrid.IgnoreSetUndoAttribute]
		[Editor(typeof(SysOnomCountersCollectionEditor), typeof(UITypeEditor))]
		[EvokeCollectionEditor]
		public Dictionary<int, SysIrisCounter> counters
		{
			get
			{
				return _counters;
			}
			set
			{
				// Unlike the scalar properties, assigning the dictionary writes nothing to
				// my_node. Only the reference is swapped, and anyone editing the dictionary from
				// the getter changes this same instance.
				_counters = value;
			}
		}

		// P1
		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(90)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool P1_enable
		{
			get
			{
				return _P1_enable;
			}
			set
			{
				_P1_enable = value;
				// Booleans are persisted as "1" or "0", not True/False, and every enable flag in
				// this file uses the same encoding.
				my_node.SetAttribute("P1_enable", _P1_enable ? "1" : "0");
				// updateProperties runs only after both the field and the attribute are set, so
				// whatever it recomputes already sees the new flag.
				this.updateProperties();
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(95)]
		public int P1_serial_port_num
		{
			get
			{
				return _P1_serial_port_num;
			}
			set
			{
				_P1_serial_port_num = value;
				// Any int is accepted and stored as its decimal digits, so 3 becomes "3".
				my_node.SetAttribute("P1_serial_port_num", _P1_serial_port_num.ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(100)]
		[TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
		public SysDsrm_versions_enum P1_dsrm_version
		{
			get
			{
				return _P1_dsrm_version;
			}
			set
			{
				_P1_dsrm_version = value;
				// The enum is persisted by its underlying integer, not its name. Renumbering or
				// reordering SysDsrm_versions_enum members would therefore change what an already
				// stored number means.
				my_node.SetAttribute("P1_dsrm_version", ((int)_P1_dsrm_version).ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(105)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool P1_enable_fault_alert
		{
			get
			{
				return _P1_enable_fault_alert;
			}
			set
			{
				_P1_enable_fault_alert = value;
				my_node.SetAttribute("P1_enable_fault_alert", _P1_enable_fault_alert ? "1" : "0");
				// As with P1_enable, toggling the alert flag persists "1" or "0" and then calls
				// updateProperties.
				this.updateProperties();
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(110)]
		public string P1_alert_message
		{
			get
			{
				return _P1_alert_message;
			}
			set
			{
				_P1_alert_message = value;
				// The message is written exactly as given and, unlike the two P1 flags, does not
				// trigger updateProperties.
				my_node.SetAttribute("P1_alert_message", _P1_alert_message);
			}
		}

		// temperature probes
		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(200)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool T1_probe_enable
		{
			get
			{
				// T1 maps to index 0 of _temperature_Probes, and T2, T3 and T4 use 1, 2 and 3. The
				// collection must therefore hold at least four entries, or these accessors throw.
				return _temperature_Probes[0]._probe_enable;
			}
			set
			{
				// Modbus work happens only on an actual change. For example, enabling an already
				// enabled Modbus probe neither removes nor recreates it and goes straight to the
				// attribute write.
				if (_temperature_Probes[0]._probe_enable != value)
				{
					_temperature_Probes[0]._probe_enable = value;
					// Disabling a Modbus probe unregisters it, and enabling one registers it
					// again. Probes on other buses need no Modbus bookkeeping here.
					if (!_temperature_Probes[0]._probe_enable)
					{
						if (_temperature_Probes[0]._probe_bus == SysIrisAvailableBuses.Modbus) { removeProbeFromModbus(_temperature_Probes[0]); }
					}
					else
					{
						if (_temperature_Probes[0]._probe_bus == SysIrisAvailableBuses.Modbus) { recreateProbeIntoModbus(_temperature_Probes[0]); }
					}
					// updateCommandsAndStatus runs only when the flag really flipped, and only
					// after the Modbus side has been brought in line.
					this.updateCommandsAndStatus();
				}
				// The attribute write and updateProperties run even when the value was unchanged.
				my_node.SetAttribute("T1_probe_enable", _temperature_Probes[0]._probe_enable ? "1" : "0");
				this.updateProperties();
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(210)]
		public string T1_probe_name
		{
			get
			{
				return _temperature_Probes[0]._probe_name;
			}
			set
			{
				_temperature_Probes[0]._probe_name = value;
				// A new name is only persisted; the probe's Modbus registration is left untouched.
				my_node.SetAttribute("T1_probe_name", _temperature_Probes[0]._probe_name);
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(220)]
		public double T1_probe_correction_factor
		{
			get
			{
				return _temperature_Probes[0]._probe_correction_factor;
			}
			set
			{
				_temperature_Probes[0]._probe_correction_factor = value;
				// Stored under T1_probe_correction, without the _factor suffix of the property
				// name, in invariant culture.
				my_node.SetAttribute("T1_probe_correction", _temperature_Probes[0]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(230)]
		[TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
		public SysIrisAvailableBuses T1_probe_bus
		{
			get
			{
				return _temperature_Probes[0]._probe_bus;
			}
			set
			{
				// A bus change takes two steps: leaving Modbus unregisters the probe while it
				// still has its old settings, then the new bus is stored and, if it is Modbus, the
				// probe is registered. Traces: Modbus to another bus removes and does not
				// recreate; another bus to Modbus skips removal and recreates; Modbus to Modbus
				// skips removal and calls recreate.
				if (value != SysIrisAvailableBuses.Modbus)
				{
					if (_temperature_Probes[0]._probe_bus == SysIrisAvailableBuses.Modbus) { removeProbeFromModbus(_temperature_Probes[0]); }
				}
				_temperature_Probes[0]._probe_bus = value;
				// This test reads the field just assigned, so it checks the new bus, not the old
				// one.
				if (_temperature_Probes[0]._probe_bus == SysIrisAvailableBuses.Modbus) { recreateProbeIntoModbus(_temperature_Probes[0]); }
				// The bus is stored as the enum's integer, and updateProperties follows, as it
				// does for the enable flags.
				my_node.SetAttribute("T1_probe_bus", ((int)_temperature_Probes[0]._probe_bus).ToString());
				this.updateProperties();
			}
		}

		[Browsable(true), ReadOnly(false)]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(240)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup T1_probe_group
		{
			get
			{
				return _temperature_Probes[0]._probe_group;
			}
			set
			{
				_temperature_Probes[0]._probe_group = value;
				// The group is persisted through its ToString form, so the value must not be null
				// or the call throws before the attribute is written.
				my_node.SetAttribute("T1_probe_group", _temperature_Probes[0]._probe_group.ToString());
			}
		}

		/// <summary>
		/// The gateway reference is excluded from JSON and, unlike the other probe settings, this
		/// setter never writes it to my_node.
		/// </summary>
		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(245)]
		[TypeConverter(typeof(UIGatewayModbusConverter)), JsonIgnore]
		public SysGatewayModbus T1_probe_modbus_gateway
		{
			get
			{
				return _temperature_Probes[0]._probe_modbus_gateway;
			}
			set
			{
				// On a real change, the probe is removed while it still refers to the old gateway
				// and is then re-added under the new one. Reversing these steps would run removal
				// against the new gateway.
				if (value != _temperature_Probes[0]._probe_modbus_gateway)
				{
					removeProbeFromModbus(_temperature_Probes[0]);
					_temperature_Probes[0]._probe_modbus_gateway = value;
					recreateProbeIntoModbus(_temperature_Probes[0]);
				}
				else { _temperature_Probes[0]._probe_modbus_gateway = value; }
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(250)]
		public byte T1_probe_modbus_slave
		{
			get
			{
				return _temperature_Probes[0]._probe_modbus_slave;
			}
			set
			{
				// Slave, address and data type share one rule. With a gateway set, the probe is
				// unregistered, the field is changed and the probe is registered again, so the
				// registration carries the new value. With no gateway, only the field changes. The
				// byte type limits the slave id to 0 to 255.
				if (_temperature_Probes[0]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[0]);
					_temperature_Probes[0]._probe_modbus_slave = value;
					recreateProbeIntoModbus(_temperature_Probes[0]);
				}
				else { _temperature_Probes[0]._probe_modbus_slave = value; }
				my_node.SetAttribute("T1_probe_modbus_slave", _temperature_Probes[0]._probe_modbus_slave.ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(260)]
		public ushort T1_probe_modbus_address
		{
			get
			{
				return _temperature_Probes[0]._probe_modbus_address;
			}
			set
			{
				// The ushort type limits the register address to 0 to 65535, and the value is
				// stored as plain digits, so 40 becomes "40".
				if (_temperature_Probes[0]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[0]);
					_temperature_Probes[0]._probe_modbus_address = value;
					recreateProbeIntoModbus(_temperature_Probes[0]);
				}
				else { _temperature_Probes[0]._probe_modbus_address = value; }
				my_node.SetAttribute("T1_probe_modbus_address", _temperature_Probes[0]._probe_modbus_address.ToString());
			}
		}

		[Browsable(true)]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(270)]
		[TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
		public SysGatewayModbusDataType T1_probe_modbus_datatype
		{
			get
			{
				return _temperature_Probes[0]._probe_modbus_datatype;
			}
			set
			{
				// The data type is saved by its integer value, like the other enums in this file.
				if (_temperature_Probes[0]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[0]);
					_temperature_Probes[0]._probe_modbus_datatype = value;
					recreateProbeIntoModbus(_temperature_Probes[0]);
				}
				else { _temperature_Probes[0]._probe_modbus_datatype = value; }
				my_node.SetAttribute("T1_probe_modbus_datatype", ((int)_temperature_Probes[0]._probe_modbus_datatype).ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(271)]
		public double T1_probe_modbus_factor
		{
			get
			{
				return _temperature_Probes[0]._probe_modbus_factor;
			}
			set
			{
				// The Modbus scaling factor is persisted but, unlike slave, address and data type,
				// changing it does not re-register the probe.
				_temperature_Probes[0]._probe_modbus_factor = value;
				my_node.SetAttribute("T1_probe_modbus_factor", _temperature_Probes[0]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(280)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool T2_probe_enable
		{
			get
			{
				// Index 1 backs every T2 property. The setters repeat the T1 logic and write keys
				// prefixed T2_.
				return _temperature_Probes[1]._probe_enable;
			}
			set
			{
				// As for T1, no Modbus call and no updateCommandsAndStatus happen unless the flag
				// actually changes.
				if (_temperature_Probes[1]._probe_enable != value)
				{
					_temperature_Probes[1]._probe_enable = value;
					if (!_temperature_Probes[1]._probe_enable)
					{
						if (_temperature_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus) { removeProbeFromModbus(_temperature_Probes[1]); }
					}
					else
					{
						if (_temperature_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus) { recreateProbeIntoModbus(_temperature_Probes[1]); }
					}
					this.updateCommandsAndStatus();
				}
				my_node.SetAttribute("T2_probe_enable", _temperature_Probes[1]._probe_enable ? "1" : "0");
				this.updateProperties();
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(281)]
		public string T2_probe_name
		{
			get
			{
				return _temperature_Probes[1]._probe_name;
			}
			set
			{
				_temperature_Probes[1]._probe_name = value;
				my_node.SetAttribute("T2_probe_name", _temperature_Probes[1]._probe_name);
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(282)]
		public double T2_probe_correction_factor
		{
			get
			{
				return _temperature_Probes[1]._probe_correction_factor;
			}
			set
			{
				_temperature_Probes[1]._probe_correction_factor = value;
				// The key again omits the _factor suffix, so it is T2_probe_correction.
				my_node.SetAttribute("T2_probe_correction", _temperature_Probes[1]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(283)]
		[TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
		public SysIrisAvailableBuses T2_probe_bus
		{
			get
			{
				return _temperature_Probes[1]._probe_bus;
			}
			set
			{
				// This is the same two-step bus change as T1: removal only when leaving Modbus,
				// and recreate whenever the new bus is Modbus.
				if (value != SysIrisAvailableBuses.Modbus)
				{
					if (_temperature_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus) { removeProbeFromModbus(_temperature_Probes[1]); }
				}
				_temperature_Probes[1]._probe_bus = value;
				if (_temperature_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus) { recreateProbeIntoModbus(_temperature_Probes[1]); }
				my_node.SetAttribute("T2_probe_bus", ((int)_temperature_Probes[1]._probe_bus).ToString());
				this.updateProperties();
			}
		}

		[Browsable(true), ReadOnly(false)]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(284)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup T2_probe_group
		{
			get
			{
				return _temperature_Probes[1]._probe_group;
			}
			set
			{
				_temperature_Probes[1]._probe_group = value;
				// As for T1, the group must not be null, since its ToString result is what gets
				// stored.
				my_node.SetAttribute("T2_probe_group", _temperature_Probes[1]._probe_group.ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(285)]
		[TypeConverter(typeof(UIGatewayModbusConverter)), JsonIgnore]
		public SysGatewayModbus T2_probe_modbus_gateway
		{
			get
			{
				return _temperature_Probes[1]._probe_modbus_gateway;
			}
			set
			{
				// Removal runs while the old gateway is still held in the probe, and the new
				// gateway is in place before recreate runs.
				if (value != _temperature_Probes[1]._probe_modbus_gateway)
				{
					removeProbeFromModbus(_temperature_Probes[1]);
					_temperature_Probes[1]._probe_modbus_gateway = value;
					recreateProbeIntoModbus(_temperature_Probes[1]);
				}
				else { _temperature_Probes[1]._probe_modbus_gateway = value; }
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(286)]
		public byte T2_probe_modbus_slave
		{
			get
			{
				return _temperature_Probes[1]._probe_modbus_slave;
			}
			set
			{
				// With no gateway, the slave id is stored without touching any Modbus
				// registration.
				if (_temperature_Probes[1]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[1]);
					_temperature_Probes[1]._probe_modbus_slave = value;
					recreateProbeIntoModbus(_temperature_Probes[1]);
				}
				else { _temperature_Probes[1]._probe_modbus_slave = value; }
				my_node.SetAttribute("T2_probe_modbus_slave", _temperature_Probes[1]._probe_modbus_slave.ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(287)]
		public ushort T2_probe_modbus_address
		{
			get
			{
				return _temperature_Probes[1]._probe_modbus_address;
			}
			set
			{
				if (_temperature_Probes[1]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[1]);
					_temperature_Probes[1]._probe_modbus_address = value;
					recreateProbeIntoModbus(_temperature_Probes[1]);
				}
				else { _temperature_Probes[1]._probe_modbus_address = value; }
				my_node.SetAttribute("T2_probe_modbus_address", _temperature_Probes[1]._probe_modbus_address.ToString());
			}
		}

		[Browsable(true)]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(288)]
		[TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
		public SysGatewayModbusDataType T2_probe_modbus_datatype
		{
			get
			{
				return _temperature_Probes[1]._probe_modbus_datatype;
			}
			set
			{
				// With a gateway, a new data type is applied by removing and recreating the probe,
				// so the registration never keeps the old type.
				if (_temperature_Probes[1]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[1]);
					_temperature_Probes[1]._probe_modbus_datatype = value;
					recreateProbeIntoModbus(_temperature_Probes[1]);
				}
				else { _temperature_Probes[1]._probe_modbus_datatype = value; }
				my_node.SetAttribute("T2_probe_modbus_datatype", ((int)_temperature_Probes[1]._probe_modbus_datatype).ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(289)]
		public double T2_probe_modbus_factor
		{
			get
			{
				return _temperature_Probes[1]._probe_modbus_factor;
			}
			set
			{
				// Changing this factor persists it without re-registering the probe, the same as
				// for T1.
				_temperature_Probes[1]._probe_modbus_factor = value;
				my_node.SetAttribute("T2_probe_modbus_factor", _temperature_Probes[1]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(300)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool T3_probe_enable
		{
			get
			{
				// Index 2 backs the T3 properties.
				return _temperature_Probes[2]._probe_enable;
			}
			set
			{
				// Trace for switching off T3 while it is on Modbus: the flag becomes false, the
				// probe is removed, updateCommandsAndStatus runs, then "0" is stored and
				// updateProperties is called.
				if (_temperature_Probes[2]._probe_enable != value)
				{
					_temperature_Probes[2]._probe_enable = value;
					if (!_temperature_Probes[2]._probe_enable)
					{
						if (_temperature_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus) { removeProbeFromModbus(_temperature_Probes[2]); }
					}
					else
					{
						if (_temperature_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus) { recreateProbeIntoModbus(_temperature_Probes[2]); }
					}
					this.updateCommandsAndStatus();
				}
				my_node.SetAttribute("T3_probe_enable", _temperature_Probes[2]._probe_enable ? "1" : "0");
				this.updateProperties();
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(301)]
		public string T3_probe_name
		{
			get
			{
				return _temperature_Probes[2]._probe_name;
			}
			set
			{
				_temperature_Probes[2]._probe_name = value;
				my_node.SetAttribute("T3_probe_name", _temperature_Probes[2]._probe_name);
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(302)]
		public double T3_probe_correction_factor
		{
			get
			{
				return _temperature_Probes[2]._probe_correction_factor;
			}
			set
			{
				_temperature_Probes[2]._probe_correction_factor = value;
				// Stored as T3_probe_correction in invariant culture, so 0.5 is written as "0.5".
				my_node.SetAttribute("T3_probe_correction", _temperature_Probes[2]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(303)]
		[TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
		public SysIrisAvailableBuses T3_probe_bus
		{
			get
			{
				return _temperature_Probes[2]._probe_bus;
			}
			set
			{
				if (value != SysIrisAvailableBuses.Modbus)
				{
					// The probe is removed only if it was on Modbus before this assignment and is
					// leaving it.
					if (_temperature_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus) { removeProbeFromModbus(_temperature_Probes[2]); }
				}
				_temperature_Probes[2]._probe_bus = value;
				if (_temperature_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus) { recreateProbeIntoModbus(_temperature_Probes[2]); }
				my_node.SetAttribute("T3_probe_bus", ((int)_temperature_Probes[2]._probe_bus).ToString());
				this.updateProperties();
			}
		}

		[Browsable(true), ReadOnly(false)]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(304)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup T3_probe_group
		{
			get
			{
				return _temperature_Probes[2]._probe_group;
			}
			set
			{
				_temperature_Probes[2]._probe_group = value;
				my_node.SetAttribute("T3_probe_group", _temperature_Probes[2]._probe_group.ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(305)]
		[TypeConverter(typeof(UIGatewayModbusConverter)), JsonIgnore]
		public SysGatewayModbus T3_probe_modbus_gateway
		{
			get
			{
				return _temperature_Probes[2]._probe_modbus_gateway;
			}
			set
			{
				// Assigning the same gateway takes the else branch, which writes the identical
				// reference and does no Modbus work.
				if (value != _temperature_Probes[2]._probe_modbus_gateway)
				{
					removeProbeFromModbus(_temperature_Probes[2]);
					_temperature_Probes[2]._probe_modbus_gateway = value;
					recreateProbeIntoModbus(_temperature_Probes[2]);
				}
				else { _temperature_Probes[2]._probe_modbus_gateway = value; }
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(306)]
		public byte T3_probe_modbus_slave
		{
			get
			{
				return _temperature_Probes[2]._probe_modbus_slave;
			}
			set
			{
				if (_temperature_Probes[2]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[2]);
					_temperature_Probes[2]._probe_modbus_slave = value;
					recreateProbeIntoModbus(_temperature_Probes[2]);
				}
				else { _temperature_Probes[2]._probe_modbus_slave = value; }
				my_node.SetAttribute("T3_probe_modbus_slave", _temperature_Probes[2]._probe_modbus_slave.ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(307)]
		public ushort T3_probe_modbus_address
		{
			get
			{
				return _temperature_Probes[2]._probe_modbus_address;
			}
			set
			{
				// With a gateway set, changing the address follows the same remove, assign and
				// recreate order as the slave id.
				if (_temperature_Probes[2]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[2]);
					_temperature_Probes[2]._probe_modbus_address = value;
					recreateProbeIntoModbus(_temperature_Probes[2]);
				}
				else { _temperature_Probes[2]._probe_modbus_address = value; }
				my_node.SetAttribute("T3_probe_modbus_address", _temperature_Probes[2]._probe_modbus_address.ToString());
			}
		}

		[Browsable(true)]
		[GlobalizedPropertyGrid.PropertyOrderAttribute(308)]
		[TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
		public SysGatewayModbusDataType T3_probe_modbus_datatype
		{
			get
			{
				return _temperature_Probes[2]._probe_modbus_datatype;
			}
			set
			{
				if (_temperature_Probes[2]._probe_modbus_gateway != null)
				{
					removeProbeFromModbus(_temperature_Probes[2]);
					_temperature_Probes[2]._probe_modbus_datatype = value;
					recreateProbeIntoModbus(_temperature_Probes[2]);
				}
				else { _temperature_Probes[2]._probe_modbus_datatype = value; }
				my_node.SetAttribute("T3_probe_modbus_datatype", ((int)_temperature_Probes[2]._probe_modbus_datatype).ToString());
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(309)]
		public double T3_probe_modbus_factor
		{
			get
			{
				return _temperature_Probes[2]._probe_modbus_factor;
			}
			set
			{
				// Persisted in invariant culture, and no Modbus re-registration follows.
				_temperature_Probes[2]._probe_modbus_factor = value;
				my_node.SetAttribute("T3_probe_modbus_factor", _temperature_Probes[2]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(320)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool T4_probe_enable
		{
			get
			{
				// Index 3 backs T4, the highest index this file reads.
				return _temperature_Probes[3]._probe_enable;
			}
			set
			{
				// The same change guard as T1 to T3 applies: setting the current value again skips
				// Modbus and command updates but still rewrites the attribute.
				if (_temperature_Probes[3]._probe_enable != value)
				{
					_temperature_Probes[3]._probe_enable = value;
					if (!_temperature_Probes[3]._probe_enable)
					{
						if (_temperature_Probes[3]._probe_bus == SysIrisAvailableBuses.Modbus) { removeProbeFromModbus(_temperature_Probes[3]); }
					}
					else
					{
						if (_temperature_Probes[3]._probe_bus == SysIrisAvailableBuses.Modbus) { recreateProbeIntoModbus(_temperature_Probes[3]); }
					}
					this.updateCommandsAndStatus();
				}
				my_node.SetAttribute("T4_probe_enable", _temperature_Probes[3]._probe_enable ? "1" : "0");
				this.updateProperties();
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(321)]
		public string T4_probe_name
		{
			get
			{
				return _temperature_Probes[3]._probe_name;
			}
			set
			{
				_temperature_Probes[3]._probe_name = value;
				my_node.SetAttribute("T4_probe_name", _temperature_Probes[3]._probe_name);
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(322)]
		public double T4_probe_correction_factor
		{
			get
			{
				return _temperature_Probes[3]._probe_correction_factor;
			}
			set
			{
				_temperature_Probes[3]._probe_correction_factor = value;
				// The key omits the _factor suffix, as for the other probes.
				my_node.SetAttribute("T4_probe_correction", _temperature_Probes[3]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
			}
		}

		[Browsable(true), GlobalizedPropertyGrid.PropertyOrderAttribute(323)]
		[TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
		public SysIrisAvailableBuses T4_probe_bus
		{
			get
			{
				return _temperature_Probes[3]._probe_bus;
			}
			set
			{
				// T4 exposes enable, name, correction and bus here, and its bus setter keeps the
				// same remove-before-assign, recreate-after-assign order.
				if (value != SysIrisAvailableBuses.Modbus)
				{
					if (_temperature_Probes[3]._probe_bus == SysIrisAvailableBuses.Modbus) { removeProbeFromModbus(_temperature_Probes[3]); }
				}
				_temperature_Probes[3]._probe_bus = value;
				if (_temperature_Probes[3]._probe_bus == SysIrisAvailableBuses.Modbus) { recreateProbeIntoModbus(_temperature_Probes[3]); }
				my_node.SetAttribute("T4_probe_bus", ((int)_temperature_Probes[3]._probe_bus).ToString());
				// updateProperties runs after the integer bus value is stored, matching the other
				// bus setters.
				this.updateProperties();
			}
		}

		#endregion
	}
}
