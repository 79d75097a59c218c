/*
 * Applies an XML configuration node to this box in one pass. The base class reads the node first.
 * Optional attributes then fill the bundle consumption defaults, the P1 serial settings, and the
 * settings of six temperature, six CO2 and three humidity probe slots. Next, one SysIrisCounter is
 * built per <meter> child and, outside the main project, a main communication object is created. A
 * missing or empty attribute leaves the current value alone, except that every probe's Modbus
 * gateway index is reset to -1 first. generateStatusAndCommandsAfterInit runs last, once every
 * setting is in place.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Globalization;
using commComponents;
using commComponents.CustomAttributes;
using Svg;
using Ionic.Zip;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;
using System.Windows.Forms;
using Utils;
using static sysComponents.SysIrisBox;
using System.Design;

namespace sysComponents
{
	public partial class SysIrisBox : SysGenericObj
	{
		#region initialization
		/// <summary>
		/// Probe slots are addressed by fixed index, so before this runs the temperature and CO2
		/// arrays must hold at least six usable slots and the humidity array at least three. Enable
		/// flags are only ever switched on here, never off.
		/// </summary>
		public override void init(XmlNode XmlCfg, string dir)
		{
			// Base-class configuration is applied before any attribute of this class is read; the
			// rest of the method only reads the attributes and child nodes named below.
			base.init(XmlCfg, dir);

			// Attributes[name] yields null for a missing attribute, which is why every lookup in
			// this method checks for null before reading Value.
			XmlAttribute attr = XmlCfg.Attributes["default_bundle_personal"];
			if (attr != null)
			{
				string att_default_bundle_personal_consumption = attr.Value;
				// Skipping an empty value keeps the field's earlier value; without this check
				// TryParse would fail on "" and write 0 into the field.
				if (!string.IsNullOrEmpty(att_default_bundle_personal_consumption))
				{
					// NumberStyles.Number with the invariant culture accepts surrounding spaces, a
					// sign, '.' as the decimal point and ',' as a thousands separator, so
					// "1,250.5" gives 1250.5, while exponent forms such as "1e3" fail. A failed
					// TryParse still writes 0 through the out argument, so malformed text replaces
					// the default with 0. The empty braces discard the success flag.
					if (double.TryParse(att_default_bundle_personal_consumption, NumberStyles.Number, CultureInfo.InvariantCulture, out _default_bundle_personal_consumption)) { }
				}
			}

			// The three bundle defaults are read independently, so any subset may appear in the
			// XML and the others keep their current values.
			attr = XmlCfg.Attributes["default_bundle_building"];
			if (attr != null)
			{
				string att_default_bundle_building_consumption = attr.Value;
				if (!string.IsNullOrEmpty(att_default_bundle_building_consumption))
				{
					// The invariant culture keeps parsing the same on every machine: "12.5" gives
					// 12.5 even where the system decimal separator is a comma.
					if (double.TryParse(att_default_bundle_building_consumption, NumberStyles.Number, CultureInfo.InvariantCulture, out _default_bundle_building_consumption)) { }
				}
			}
			// Water follows the same null, empty and parse rules as the personal and building
			// defaults.
			attr = XmlCfg.Attributes["default_bundle_water"];
			if (attr != null)
			{
				string att_default_bundle_water_consumption = attr.Value;
				if (!string.IsNullOrEmpty(att_default_bundle_water_consumption))
				{
					// Text such as "abc" leaves _default_bundle_water_consumption at 0, not at the
					// value it had before this call.
					if (double.TryParse(att_default_bundle_water_consumption, NumberStyles.Number, CultureInfo.InvariantCulture, out _default_bundle_water_consumption)) { }
				}
			}

			// Only the exact text "1" turns P1 on; "true", " 1" or "0" leave _P1_enable unchanged,
			// and nothing in this method sets it back to false.
			attr = XmlCfg.Attributes["P1_enable"];
			if (attr != null && attr.Value == "1")
				_P1_enable = true;
			// The serial port number is the only integer in the P1 group that is parsed straight
			// into its field rather than into a local first.
			attr = XmlCfg.Attributes["P1_serial_port_num"];
			if (attr != null)
			{
				string att_P1_serial_num = attr.Value;
				if (!string.IsNullOrEmpty(att_P1_serial_num))
				{
					// Int32.TryParse with no culture argument uses integer style and the current
					// culture, allowing surrounding spaces and a leading sign, so " 3 " gives 3
					// and "-1" gives -1; text such as "COM3" fails and writes 0 into
					// _P1_serial_port_num.
					if (Int32.TryParse(att_P1_serial_num, out _P1_serial_port_num)) { }
				}
			}
			// Unlike the serial port, the version is parsed into a local, so a value that cannot
			// be parsed keeps the previous _P1_dsrm_version instead of turning it into 0.
			attr = XmlCfg.Attributes["P1_dsrm_version"];
			if (attr != null)
			{
				string att_P1_dsrm_version = attr.Value;
				if (!string.IsNullOrEmpty(att_P1_dsrm_version))
				{
					int iP1_dsrm_version;
					if (Int32.TryParse(att_P1_dsrm_version, out iP1_dsrm_version))
					{
						// The enum cast accepts any integer, so "99" is stored even if
						// SysDsrm_versions_enum has no member with that value; no range check is
						// made in this method.
						_P1_dsrm_version = (SysDsrm_versions_enum)iP1_dsrm_version;
					}
				}
			}
			// As with P1_enable, only "1" switches the fault alert on, and an absent attribute
			// never switches it off.
			attr = XmlCfg.Attributes["P1_enable_fault_alert"];
			if (attr != null && attr.Value == "1")
				_P1_enable_fault_alert = true;
			attr = XmlCfg.Attributes["P1_alert_message"];
			if (attr != null)
			{
				string p1_alert_message = attr.Value;
				// An empty P1_alert_message attribute keeps the existing message rather than
				// clearing it to an empty string.
				if (!string.IsNullOrEmpty(p1_alert_message))
				{
					_P1_alert_message = p1_alert_message;
				}
			}

			// init probes

			// temperature probe 1
			attr = XmlCfg.Attributes["T1_probe_enable"];
			// The T1_ attributes fill temperature slot 0; each attribute prefix number is one
			// higher than the array index it fills.
			if (attr != null && attr.Value == "1")
				_temperature_Probes[0]._probe_enable = true;
			attr = XmlCfg.Attributes["T1_probe_name"];
			if (attr != null)
			{
				string att_T1_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_name))
				{
					// A non-empty name replaces the slot's name as given, without trimming; an
					// empty attribute keeps the earlier name.
					_temperature_Probes[0]._probe_name = att_T1_probe_name;
				}
			}
			attr = XmlCfg.Attributes["T1_probe_correction"];
			if (attr != null)
			{
				string att_T1_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_correction))
				{
					// The correction is stored exactly as parsed: "-0.5" stores -0.5, but "0,5"
					// stores 5 because ',' is read as a thousands separator in the invariant
					// culture. A failed parse stores 0.
					if (double.TryParse(att_T1_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[0]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["T1_probe_bus"];
			if (attr != null)
			{
				string att_T1_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_bus))
				{
					int i_att_T1_probe_bus;
					// The bus number goes into a local first, so unparseable text keeps the slot's
					// previous bus rather than forcing it to 0.
					if (Int32.TryParse(att_T1_probe_bus, out i_att_T1_probe_bus))
					{
						// Any integer passes the cast, including values that match no named
						// SysIrisAvailableBuses member.
						_temperature_Probes[0]._probe_bus = (SysIrisAvailableBuses)i_att_T1_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["T1_probe_group"];
			if (attr != null)
			{
				string att_T1_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_group))
				{
					// A new KnxReadGroup is built from the attribute text on every init; an empty
					// or missing attribute leaves any earlier group object in place.
					_temperature_Probes[0]._probe_group = new KnxReadGroup(true, att_T1_probe_group);
				}
			}
			// The gateway index is set to -1 before its attribute is read, so a probe without a
			// gateway attribute ends at -1 on every init instead of keeping a value from an
			// earlier configuration.
			_temperature_Probes[0]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["T1_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_T1_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_modbus_gateway))
				{
					// TryParse writes 0 on failure, so the explicit reset is what keeps -1 for
					// malformed text: "2" gives 2, "x" gives -1 rather than 0. A negative number
					// such as "-3" still parses and is kept as -3.
					if (!Int32.TryParse(att_T1_probe_modbus_gateway, out _temperature_Probes[0]._probe_modbus_gateway_index)) { _temperature_Probes[0]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["T1_probe_modbus_slave"];
			if (attr != null)
			{
				string att_T1_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_modbus_slave))
				{
					// A byte limits the slave number to 0 through 255; "300" or "-1" fails and
					// stores 0.
					if (byte.TryParse(att_T1_probe_modbus_slave, out _temperature_Probes[0]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["T1_probe_modbus_address"];
			if (attr != null)
			{
				string att_T1_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_modbus_address))
				{
					// A ushort covers 0 through 65535: "40001" is kept as 40001, while "70000"
					// fails and stores 0.
					if (ushort.TryParse(att_T1_probe_modbus_address, out _temperature_Probes[0]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["T1_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_T1_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_modbus_datatype))
				{
					int i_att_T1_probe_modbus_datatype;
					// Like the bus, the data type is parsed into a local, so a bad value keeps the
					// previous type and any integer is accepted by the cast.
					if (Int32.TryParse(att_T1_probe_modbus_datatype, out i_att_T1_probe_modbus_datatype))
					{
						_temperature_Probes[0]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_T1_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["T1_probe_modbus_factor"];
			if (attr != null)
			{
				string att_T1_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_T1_probe_modbus_factor))
				{
					// The factor uses the same invariant-culture rules as the correction: "0.1"
					// stores 0.1, and a failed parse stores 0.
					if (double.TryParse(att_T1_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[0]._probe_modbus_factor)) { }
				}
			}

			// temperature probe 2
			attr = XmlCfg.Attributes["T2_probe_enable"];
			// The T2_ attributes fill slot 1 under exactly the rules used for slot 0. A probe
			// absent from the XML keeps its earlier settings, apart from its gateway index.
			if (attr != null && attr.Value == "1")
				_temperature_Probes[1]._probe_enable = true;
			attr = XmlCfg.Attributes["T2_probe_name"];
			if (attr != null)
			{
				string att_T2_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_name))
				{
					// Names are copied per slot, so two probes may share the same name; nothing
					// here checks for duplicates.
					_temperature_Probes[1]._probe_name = att_T2_probe_name;
				}
			}
			attr = XmlCfg.Attributes["T2_probe_correction"];
			if (attr != null)
			{
				string att_T2_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_correction))
				{
					// A correction of "+1.25" is accepted because NumberStyles.Number allows a
					// leading sign, and it stores 1.25.
					if (double.TryParse(att_T2_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[1]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["T2_probe_bus"];
			if (attr != null)
			{
				string att_T2_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_bus))
				{
					int i_att_T2_probe_bus;
					if (Int32.TryParse(att_T2_probe_bus, out i_att_T2_probe_bus))
					{
						// With "2" the bus becomes (SysIrisAvailableBuses)2; with "two" the
						// previous bus stays.
						_temperature_Probes[1]._probe_bus = (SysIrisAvailableBuses)i_att_T2_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["T2_probe_group"];
			if (attr != null)
			{
				string att_T2_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_group))
				{
					_temperature_Probes[1]._probe_group = new KnxReadGroup(true, att_T2_probe_group);
				}
			}
			// Each slot gets its own -1 reset, so a gateway set on slot 0 never carries over to
			// slot 1.
			_temperature_Probes[1]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["T2_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_T2_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_modbus_gateway))
				{
					if (!Int32.TryParse(att_T2_probe_modbus_gateway, out _temperature_Probes[1]._probe_modbus_gateway_index)) { _temperature_Probes[1]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["T2_probe_modbus_slave"];
			if (attr != null)
			{
				string att_T2_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_modbus_slave))
				{
					// The default integer style lets byte.TryParse skip leading and trailing
					// spaces, so " 17 " stores 17.
					if (byte.TryParse(att_T2_probe_modbus_slave, out _temperature_Probes[1]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["T2_probe_modbus_address"];
			if (attr != null)
			{
				string att_T2_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_modbus_address))
				{
					// Hexadecimal text such as "0x10" fails the default integer style and stores 0
					// in the address.
					if (ushort.TryParse(att_T2_probe_modbus_address, out _temperature_Probes[1]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["T2_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_T2_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_modbus_datatype))
				{
					int i_att_T2_probe_modbus_datatype;
					if (Int32.TryParse(att_T2_probe_modbus_datatype, out i_att_T2_probe_modbus_datatype))
					{
						_temperature_Probes[1]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_T2_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["T2_probe_modbus_factor"];
			if (attr != null)
			{
				string att_T2_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_T2_probe_modbus_factor))
				{
					// An empty T2_probe_modbus_factor keeps the factor as it was, whereas "abc"
					// sets it to 0.
					if (double.TryParse(att_T2_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[1]._probe_modbus_factor)) { }
				}
			}

			// temperature probe 3
			attr = XmlCfg.Attributes["T3_probe_enable"];
			// Writing "1" for T3_probe_enable enables slot 2; running init again without that
			// attribute does not disable it.
			if (attr != null && attr.Value == "1")
				_temperature_Probes[2]._probe_enable = true;
			attr = XmlCfg.Attributes["T3_probe_name"];
			if (attr != null)
			{
				string att_T3_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_name))
				{
					// The name is the only probe setting taken as free text without any parsing.
					_temperature_Probes[2]._probe_name = att_T3_probe_name;
				}
			}
			attr = XmlCfg.Attributes["T3_probe_correction"];
			if (attr != null)
			{
				string att_T3_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_correction))
				{
					// NumberStyles.Number also allows a trailing sign, so "2-" stores -2 as the
					// correction.
					if (double.TryParse(att_T3_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[2]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["T3_probe_bus"];
			if (attr != null)
			{
				string att_T3_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_bus))
				{
					int i_att_T3_probe_bus;
					if (Int32.TryParse(att_T3_probe_bus, out i_att_T3_probe_bus))
					{
						// Slot 2's bus is chosen separately from its gateway and group settings;
						// all of them are stored whatever the bus is.
						_temperature_Probes[2]._probe_bus = (SysIrisAvailableBuses)i_att_T3_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["T3_probe_group"];
			if (attr != null)
			{
				string att_T3_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_group))
				{
					// The group text goes to KnxReadGroup unchanged, with no trimming or checking
					// in this method.
					_temperature_Probes[2]._probe_group = new KnxReadGroup(true, att_T3_probe_group);
				}
			}
			_temperature_Probes[2]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["T3_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_T3_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_modbus_gateway))
				{
					// An index such as "0" is a valid parsed value and stays 0; only a failed
					// parse is mapped to -1.
					if (!Int32.TryParse(att_T3_probe_modbus_gateway, out _temperature_Probes[2]._probe_modbus_gateway_index)) { _temperature_Probes[2]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["T3_probe_modbus_slave"];
			if (attr != null)
			{
				string att_T3_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_modbus_slave))
				{
					// A failed parse and a literal "0" both leave the slave at 0, so the stored
					// value cannot tell them apart.
					if (byte.TryParse(att_T3_probe_modbus_slave, out _temperature_Probes[2]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["T3_probe_modbus_address"];
			if (attr != null)
			{
				string att_T3_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_modbus_address))
				{
					// Leading zeros are accepted, so "00100" stores 100.
					if (ushort.TryParse(att_T3_probe_modbus_address, out _temperature_Probes[2]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["T3_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_T3_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_modbus_datatype))
				{
					int i_att_T3_probe_modbus_datatype;
					if (Int32.TryParse(att_T3_probe_modbus_datatype, out i_att_T3_probe_modbus_datatype))
					{
						// Data type, slave, address and factor are each read on their own; a probe
						// may end up with some of them set and the rest at earlier values.
						_temperature_Probes[2]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_T3_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["T3_probe_modbus_factor"];
			if (attr != null)
			{
				string att_T3_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_T3_probe_modbus_factor))
				{
					// The factor is parsed even when no gateway is given, so it can be set while
					// the gateway index stays -1.
					if (double.TryParse(att_T3_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[2]._probe_modbus_factor)) { }
				}
			}

			// temperature probe 4
			attr = XmlCfg.Attributes["T4_probe_enable"];
			// Slot 3 is filled from the T4_ attributes; the repeated null and empty checks mean
			// each attribute may be left out on its own.
			if (attr != null && attr.Value == "1")
				_temperature_Probes[3]._probe_enable = true;
			attr = XmlCfg.Attributes["T4_probe_name"];
			if (attr != null)
			{
				string att_T4_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_name))
				{
					// Setting a name does not enable the probe; the enable flag is only read from
					// T4_probe_enable.
					_temperature_Probes[3]._probe_name = att_T4_probe_name;
				}
			}
			attr = XmlCfg.Attributes["T4_probe_correction"];
			if (attr != null)
			{
				string att_T4_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_correction))
				{
					// Thousands separators are accepted anywhere in the number, so "1,000" stores
					// 1000 as the correction.
					if (double.TryParse(att_T4_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[3]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["T4_probe_bus"];
			if (attr != null)
			{
				string att_T4_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_bus))
				{
					int i_att_T4_probe_bus;
					if (Int32.TryParse(att_T4_probe_bus, out i_att_T4_probe_bus))
					{
						// A bus value with surrounding spaces such as " 1 " still parses, since
						// the integer style allows white space.
						_temperature_Probes[3]._probe_bus = (SysIrisAvailableBuses)i_att_T4_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["T4_probe_group"];
			if (attr != null)
			{
				string att_T4_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_group))
				{
					// Replacing the group creates a new object; a reference to the old group held
					// elsewhere is not updated by this assignment.
					_temperature_Probes[3]._probe_group = new KnxReadGroup(true, att_T4_probe_group);
				}
			}
			_temperature_Probes[3]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["T4_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_T4_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_modbus_gateway))
				{
					// A number beyond the Int32 range, such as "9999999999", overflows, TryParse
					// fails, and the index is forced back to -1.
					if (!Int32.TryParse(att_T4_probe_modbus_gateway, out _temperature_Probes[3]._probe_modbus_gateway_index)) { _temperature_Probes[3]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["T4_probe_modbus_slave"];
			if (attr != null)
			{
				string att_T4_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_modbus_slave))
				{
					// Because the out argument is the slot's own field, a failed parse overwrites
					// an earlier slave number with 0 rather than keeping it.
					if (byte.TryParse(att_T4_probe_modbus_slave, out _temperature_Probes[3]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["T4_probe_modbus_address"];
			if (attr != null)
			{
				string att_T4_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_modbus_address))
				{
					// A decimal such as "12.0" fails ushort parsing, since the default integer
					// style has no decimal point, and stores 0.
					if (ushort.TryParse(att_T4_probe_modbus_address, out _temperature_Probes[3]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["T4_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_T4_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_modbus_datatype))
				{
					int i_att_T4_probe_modbus_datatype;
					if (Int32.TryParse(att_T4_probe_modbus_datatype, out i_att_T4_probe_modbus_datatype))
					{
						_temperature_Probes[3]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_T4_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["T4_probe_modbus_factor"];
			if (attr != null)
			{
				string att_T4_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_T4_probe_modbus_factor))
				{
					// "1e-1" fails because NumberStyles.Number has no exponent flag, so the factor
					// becomes 0 rather than 0.1.
					if (double.TryParse(att_T4_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[3]._probe_modbus_factor)) { }
				}
			}

			// temperature probe 5
			attr = XmlCfg.Attributes["T5_probe_enable"];
			// Slot 4 takes the T5_ attributes with the same rules as the earlier temperature
			// slots.
			if (attr != null && attr.Value == "1")
				_temperature_Probes[4]._probe_enable = true;
			attr = XmlCfg.Attributes["T5_probe_name"];
			if (attr != null)
			{
				string att_T5_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_name))
				{
					// Whitespace-only names are not empty, so "  " replaces the name with spaces.
					_temperature_Probes[4]._probe_name = att_T5_probe_name;
				}
			}
			attr = XmlCfg.Attributes["T5_probe_correction"];
			if (attr != null)
			{
				string att_T5_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_correction))
				{
					// Parentheses for negatives are not part of NumberStyles.Number, so "(1.5)"
					// fails and stores 0.
					if (double.TryParse(att_T5_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[4]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["T5_probe_bus"];
			if (attr != null)
			{
				string att_T5_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_bus))
				{
					int i_att_T5_probe_bus;
					if (Int32.TryParse(att_T5_probe_bus, out i_att_T5_probe_bus))
					{
						// The cast keeps negative results too: "-1" is stored as
						// (SysIrisAvailableBuses)(-1).
						_temperature_Probes[4]._probe_bus = (SysIrisAvailableBuses)i_att_T5_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["T5_probe_group"];
			if (attr != null)
			{
				string att_T5_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_group))
				{
					// Only a non-empty group attribute creates a group; a probe on another bus may
					// still carry a group from this attribute.
					_temperature_Probes[4]._probe_group = new KnxReadGroup(true, att_T5_probe_group);
				}
			}
			_temperature_Probes[4]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["T5_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_T5_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_modbus_gateway))
				{
					// Spaces around the number are allowed, so " 4 " gives a gateway index of 4.
					if (!Int32.TryParse(att_T5_probe_modbus_gateway, out _temperature_Probes[4]._probe_modbus_gateway_index)) { _temperature_Probes[4]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["T5_probe_modbus_slave"];
			if (attr != null)
			{
				string att_T5_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_modbus_slave))
				{
					// A plus sign is accepted by the integer style, so "+5" stores slave 5.
					if (byte.TryParse(att_T5_probe_modbus_slave, out _temperature_Probes[4]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["T5_probe_modbus_address"];
			if (attr != null)
			{
				string att_T5_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_modbus_address))
				{
					// The address is held as an unsigned 16-bit value; a negative such as "-1"
					// fails and stores 0.
					if (ushort.TryParse(att_T5_probe_modbus_address, out _temperature_Probes[4]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["T5_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_T5_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_modbus_datatype))
				{
					int i_att_T5_probe_modbus_datatype;
					if (Int32.TryParse(att_T5_probe_modbus_datatype, out i_att_T5_probe_modbus_datatype))
					{
						// A data type that cannot be parsed leaves slot 4 with the type it had
						// before this call.
						_temperature_Probes[4]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_T5_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["T5_probe_modbus_factor"];
			if (attr != null)
			{
				string att_T5_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_T5_probe_modbus_factor))
				{
					// An explicit "0" and a failed parse both give a factor of 0.
					if (double.TryParse(att_T5_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[4]._probe_modbus_factor)) { }
				}
			}

			// temperature probe 6
			attr = XmlCfg.Attributes["T6_probe_enable"];
			// Slot 5 is the last temperature slot written; T7_ or higher attributes are not read
			// by this method.
			if (attr != null && attr.Value == "1")
				_temperature_Probes[5]._probe_enable = true;
			attr = XmlCfg.Attributes["T6_probe_name"];
			if (attr != null)
			{
				string att_T6_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_name))
				{
					// As for the other slots, the name is taken only when the attribute has text.
					_temperature_Probes[5]._probe_name = att_T6_probe_name;
				}
			}
			attr = XmlCfg.Attributes["T6_probe_correction"];
			if (attr != null)
			{
				string att_T6_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_correction))
				{
					// Several decimal points make the text invalid, so "1.2.3" stores 0 as the
					// correction.
					if (double.TryParse(att_T6_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[5]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["T6_probe_bus"];
			if (attr != null)
			{
				string att_T6_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_bus))
				{
					int i_att_T6_probe_bus;
					if (Int32.TryParse(att_T6_probe_bus, out i_att_T6_probe_bus))
					{
						// The bus is the only setting that picks between the group and the Modbus
						// fields; both sets are still read for every slot.
						_temperature_Probes[5]._probe_bus = (SysIrisAvailableBuses)i_att_T6_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["T6_probe_group"];
			if (attr != null)
			{
				string att_T6_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_group))
				{
					// The same group text on two slots creates two separate KnxReadGroup objects.
					_temperature_Probes[5]._probe_group = new KnxReadGroup(true, att_T6_probe_group);
				}
			}
			_temperature_Probes[5]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["T6_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_T6_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_modbus_gateway))
				{
					// Without the reset, text such as "none" would leave index 0 in the slot and
					// point it at a gateway.
					if (!Int32.TryParse(att_T6_probe_modbus_gateway, out _temperature_Probes[5]._probe_modbus_gateway_index)) { _temperature_Probes[5]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["T6_probe_modbus_slave"];
			if (attr != null)
			{
				string att_T6_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_modbus_slave))
				{
					// "255" is the largest slave number that parses; "256" fails and stores 0.
					if (byte.TryParse(att_T6_probe_modbus_slave, out _temperature_Probes[5]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["T6_probe_modbus_address"];
			if (attr != null)
			{
				string att_T6_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_modbus_address))
				{
					// "65535" is the largest address that parses; one more fails and stores 0.
					if (ushort.TryParse(att_T6_probe_modbus_address, out _temperature_Probes[5]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["T6_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_T6_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_modbus_datatype))
				{
					int i_att_T6_probe_modbus_datatype;
					if (Int32.TryParse(att_T6_probe_modbus_datatype, out i_att_T6_probe_modbus_datatype))
					{
						// Parsing happens before the cast, so only integer text such as "3" can
						// change the data type.
						_temperature_Probes[5]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_T6_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["T6_probe_modbus_factor"];
			if (attr != null)
			{
				string att_T6_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_T6_probe_modbus_factor))
				{
					// A value with spaces around it, such as " 2.5 ", is accepted and stores 2.5.
					if (double.TryParse(att_T6_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _temperature_Probes[5]._probe_modbus_factor)) { }
				}
			}

			// CO2 probe 1
			attr = XmlCfg.Attributes["CO2_1_probe_enable"];
			// CO2 slots use the same probe fields and parse rules as the temperature slots, under
			// the CO2_n_ prefix with n one above the array index.
			if (attr != null && attr.Value == "1")
				_CO2_Probes[0]._probe_enable = true;
			attr = XmlCfg.Attributes["CO2_1_probe_name"];
			if (attr != null)
			{
				string att_CO2_1_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_name))
				{
					// The CO2 name comes only from CO2_1_probe_name; temperature names never spill
					// into CO2 slots.
					_CO2_Probes[0]._probe_name = att_CO2_1_probe_name;
				}
			}
			attr = XmlCfg.Attributes["CO2_1_probe_correction"];
			if (attr != null)
			{
				string att_CO2_1_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_correction))
				{
					// CO2 corrections go through the same double parsing, so "-25" stores -25 and
					// "25ppm" fails and stores 0.
					if (double.TryParse(att_CO2_1_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[0]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_1_probe_bus"];
			if (attr != null)
			{
				string att_CO2_1_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_bus))
				{
					int i_att_CO2_1_probe_bus;
					if (Int32.TryParse(att_CO2_1_probe_bus, out i_att_CO2_1_probe_bus))
					{
						// A bus in the CO2 array is stored exactly as a temperature bus would be;
						// the enum type is shared.
						_CO2_Probes[0]._probe_bus = (SysIrisAvailableBuses)i_att_CO2_1_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_1_probe_group"];
			if (attr != null)
			{
				string att_CO2_1_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_group))
				{
					// The group text is read per CO2 slot, just as for temperature slots.
					_CO2_Probes[0]._probe_group = new KnxReadGroup(true, att_CO2_1_probe_group);
				}
			}
			// Resetting to -1 here is independent of the temperature slots, so CO2 slot 0 starts
			// without a gateway even if temperature slot 0 has one.
			_CO2_Probes[0]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["CO2_1_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_CO2_1_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_modbus_gateway))
				{
					// With "1" the index is 1; with "1.0" parsing fails and the index stays -1.
					if (!Int32.TryParse(att_CO2_1_probe_modbus_gateway, out _CO2_Probes[0]._probe_modbus_gateway_index)) { _CO2_Probes[0]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["CO2_1_probe_modbus_slave"];
			if (attr != null)
			{
				string att_CO2_1_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_modbus_slave))
				{
					// A slave number such as "10" stores 10.
					if (byte.TryParse(att_CO2_1_probe_modbus_slave, out _CO2_Probes[0]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_1_probe_modbus_address"];
			if (attr != null)
			{
				string att_CO2_1_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_modbus_address))
				{
					// The address parse writes straight into the slot, so "abc" overwrites an
					// earlier address with 0.
					if (ushort.TryParse(att_CO2_1_probe_modbus_address, out _CO2_Probes[0]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_1_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_CO2_1_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_modbus_datatype))
				{
					int i_att_CO2_1_probe_modbus_datatype;
					if (Int32.TryParse(att_CO2_1_probe_modbus_datatype, out i_att_CO2_1_probe_modbus_datatype))
					{
						// The same SysGatewayModbusDataType cast as for temperature probes, with
						// no range check.
						_CO2_Probes[0]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_CO2_1_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_1_probe_modbus_factor"];
			if (attr != null)
			{
				string att_CO2_1_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_1_probe_modbus_factor))
				{
					// A factor of "0.01" stores 0.01.
					if (double.TryParse(att_CO2_1_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[0]._probe_modbus_factor)) { }
				}
			}

			// CO2 probe 2
			attr = XmlCfg.Attributes["CO2_2_probe_enable"];
			// CO2 slot 1 is enabled only by the exact text "1".
			if (attr != null && attr.Value == "1")
				_CO2_Probes[1]._probe_enable = true;
			attr = XmlCfg.Attributes["CO2_2_probe_name"];
			if (attr != null)
			{
				string att_CO2_2_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_name))
				{
					// Names may be reused across CO2 and temperature slots without conflict here.
					_CO2_Probes[1]._probe_name = att_CO2_2_probe_name;
				}
			}
			attr = XmlCfg.Attributes["CO2_2_probe_correction"];
			if (attr != null)
			{
				string att_CO2_2_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_correction))
				{
					// A correction of "0" is accepted and stored as 0, the same value a failed
					// parse would leave.
					if (double.TryParse(att_CO2_2_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[1]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_2_probe_bus"];
			if (attr != null)
			{
				string att_CO2_2_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_bus))
				{
					int i_att_CO2_2_probe_bus;
					if (Int32.TryParse(att_CO2_2_probe_bus, out i_att_CO2_2_probe_bus))
					{
						// Unparseable bus text keeps CO2 slot 1's earlier bus.
						_CO2_Probes[1]._probe_bus = (SysIrisAvailableBuses)i_att_CO2_2_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_2_probe_group"];
			if (attr != null)
			{
				string att_CO2_2_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_group))
				{
					// A group attribute replaces the slot's previous group with a new object built
					// from this text.
					_CO2_Probes[1]._probe_group = new KnxReadGroup(true, att_CO2_2_probe_group);
				}
			}
			_CO2_Probes[1]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["CO2_2_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_CO2_2_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_modbus_gateway))
				{
					// Slot 1 gets -1 unless the attribute holds a parseable integer.
					if (!Int32.TryParse(att_CO2_2_probe_modbus_gateway, out _CO2_Probes[1]._probe_modbus_gateway_index)) { _CO2_Probes[1]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["CO2_2_probe_modbus_slave"];
			if (attr != null)
			{
				string att_CO2_2_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_modbus_slave))
				{
					// Values above 255 fail and store 0 in the slave.
					if (byte.TryParse(att_CO2_2_probe_modbus_slave, out _CO2_Probes[1]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_2_probe_modbus_address"];
			if (attr != null)
			{
				string att_CO2_2_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_modbus_address))
				{
					// The address parse allows surrounding spaces, so " 30 " stores 30.
					if (ushort.TryParse(att_CO2_2_probe_modbus_address, out _CO2_Probes[1]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_2_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_CO2_2_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_modbus_datatype))
				{
					int i_att_CO2_2_probe_modbus_datatype;
					if (Int32.TryParse(att_CO2_2_probe_modbus_datatype, out i_att_CO2_2_probe_modbus_datatype))
					{
						// A data type of "1" is stored as (SysGatewayModbusDataType)1.
						_CO2_Probes[1]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_CO2_2_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_2_probe_modbus_factor"];
			if (attr != null)
			{
				string att_CO2_2_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_2_probe_modbus_factor))
				{
					// A thousands separator in the factor, as in "1,000.5", gives 1000.5.
					if (double.TryParse(att_CO2_2_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[1]._probe_modbus_factor)) { }
				}
			}

			// CO2 probe 3
			attr = XmlCfg.Attributes["CO2_3_probe_enable"];
			// The CO2_3_ attributes fill CO2 slot 2.
			if (attr != null && attr.Value == "1")
				_CO2_Probes[2]._probe_enable = true;
			attr = XmlCfg.Attributes["CO2_3_probe_name"];
			if (attr != null)
			{
				string att_CO2_3_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_name))
				{
					// An empty name attribute keeps the slot's current name.
					_CO2_Probes[2]._probe_name = att_CO2_3_probe_name;
				}
			}
			attr = XmlCfg.Attributes["CO2_3_probe_correction"];
			if (attr != null)
			{
				string att_CO2_3_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_correction))
				{
					// A trailing sign works here as well: "5-" stores -5.
					if (double.TryParse(att_CO2_3_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[2]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_3_probe_bus"];
			if (attr != null)
			{
				string att_CO2_3_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_bus))
				{
					int i_att_CO2_3_probe_bus;
					if (Int32.TryParse(att_CO2_3_probe_bus, out i_att_CO2_3_probe_bus))
					{
						// The bus is parsed through a local, so a bad value does not reset it.
						_CO2_Probes[2]._probe_bus = (SysIrisAvailableBuses)i_att_CO2_3_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_3_probe_group"];
			if (attr != null)
			{
				string att_CO2_3_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_group))
				{
					// The group is created only when text is present.
					_CO2_Probes[2]._probe_group = new KnxReadGroup(true, att_CO2_3_probe_group);
				}
			}
			_CO2_Probes[2]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["CO2_3_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_CO2_3_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_modbus_gateway))
				{
					// Failed gateway parses map to -1 rather than 0.
					if (!Int32.TryParse(att_CO2_3_probe_modbus_gateway, out _CO2_Probes[2]._probe_modbus_gateway_index)) { _CO2_Probes[2]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["CO2_3_probe_modbus_slave"];
			if (attr != null)
			{
				string att_CO2_3_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_modbus_slave))
				{
					// A failed slave parse overwrites the field with 0.
					if (byte.TryParse(att_CO2_3_probe_modbus_slave, out _CO2_Probes[2]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_3_probe_modbus_address"];
			if (attr != null)
			{
				string att_CO2_3_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_modbus_address))
				{
					// A failed address parse overwrites the field with 0.
					if (ushort.TryParse(att_CO2_3_probe_modbus_address, out _CO2_Probes[2]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_3_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_CO2_3_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_modbus_datatype))
				{
					int i_att_CO2_3_probe_modbus_datatype;
					if (Int32.TryParse(att_CO2_3_probe_modbus_datatype, out i_att_CO2_3_probe_modbus_datatype))
					{
						// The data type changes only when the text parses as an integer.
						_CO2_Probes[2]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_CO2_3_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_3_probe_modbus_factor"];
			if (attr != null)
			{
				string att_CO2_3_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_3_probe_modbus_factor))
				{
					// A failed factor parse overwrites the field with 0.
					if (double.TryParse(att_CO2_3_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[2]._probe_modbus_factor)) { }
				}
			}

			// CO2 probe 4
			attr = XmlCfg.Attributes["CO2_4_probe_enable"];
			// CO2 slot 3 follows the same enable rule; it is never switched off here.
			if (attr != null && attr.Value == "1")
				_CO2_Probes[3]._probe_enable = true;
			attr = XmlCfg.Attributes["CO2_4_probe_name"];
			if (attr != null)
			{
				string att_CO2_4_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_name))
				{
					// The name text is stored unchanged.
					_CO2_Probes[3]._probe_name = att_CO2_4_probe_name;
				}
			}
			attr = XmlCfg.Attributes["CO2_4_probe_correction"];
			if (attr != null)
			{
				string att_CO2_4_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_correction))
				{
					// "1,5" is read as 15, not 1.5, because the comma is a group separator in the
					// invariant culture.
					if (double.TryParse(att_CO2_4_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[3]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_4_probe_bus"];
			if (attr != null)
			{
				string att_CO2_4_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_bus))
				{
					int i_att_CO2_4_probe_bus;
					if (Int32.TryParse(att_CO2_4_probe_bus, out i_att_CO2_4_probe_bus))
					{
						// The enum cast does not check that the bus value is defined.
						_CO2_Probes[3]._probe_bus = (SysIrisAvailableBuses)i_att_CO2_4_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_4_probe_group"];
			if (attr != null)
			{
				string att_CO2_4_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_group))
				{
					// Each init builds a fresh group for this slot when the attribute has text.
					_CO2_Probes[3]._probe_group = new KnxReadGroup(true, att_CO2_4_probe_group);
				}
			}
			_CO2_Probes[3]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["CO2_4_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_CO2_4_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_modbus_gateway))
				{
					// Absent, empty or malformed gateway text all give -1.
					if (!Int32.TryParse(att_CO2_4_probe_modbus_gateway, out _CO2_Probes[3]._probe_modbus_gateway_index)) { _CO2_Probes[3]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["CO2_4_probe_modbus_slave"];
			if (attr != null)
			{
				string att_CO2_4_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_modbus_slave))
				{
					// Slave text with a leading "+" still parses.
					if (byte.TryParse(att_CO2_4_probe_modbus_slave, out _CO2_Probes[3]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_4_probe_modbus_address"];
			if (attr != null)
			{
				string att_CO2_4_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_modbus_address))
				{
					// Address text with a decimal point fails and stores 0.
					if (ushort.TryParse(att_CO2_4_probe_modbus_address, out _CO2_Probes[3]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_4_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_CO2_4_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_modbus_datatype))
				{
					int i_att_CO2_4_probe_modbus_datatype;
					if (Int32.TryParse(att_CO2_4_probe_modbus_datatype, out i_att_CO2_4_probe_modbus_datatype))
					{
						// Data type text that is not an integer keeps the earlier type.
						_CO2_Probes[3]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_CO2_4_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_4_probe_modbus_factor"];
			if (attr != null)
			{
				string att_CO2_4_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_4_probe_modbus_factor))
				{
					// Factor text with an exponent fails and stores 0.
					if (double.TryParse(att_CO2_4_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[3]._probe_modbus_factor)) { }
				}
			}

			// CO2 probe 5
			attr = XmlCfg.Attributes["CO2_5_probe_enable"];
			// CO2 slot 4 is filled from the CO2_5_ attributes.
			if (attr != null && attr.Value == "1")
				_CO2_Probes[4]._probe_enable = true;
			attr = XmlCfg.Attributes["CO2_5_probe_name"];
			if (attr != null)
			{
				string att_CO2_5_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_name))
				{
					// A name of spaces is kept as is, because only null or empty text is skipped.
					_CO2_Probes[4]._probe_name = att_CO2_5_probe_name;
				}
			}
			attr = XmlCfg.Attributes["CO2_5_probe_correction"];
			if (attr != null)
			{
				string att_CO2_5_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_correction))
				{
					// The correction parse is independent of culture settings on the host.
					if (double.TryParse(att_CO2_5_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[4]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_5_probe_bus"];
			if (attr != null)
			{
				string att_CO2_5_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_bus))
				{
					int i_att_CO2_5_probe_bus;
					if (Int32.TryParse(att_CO2_5_probe_bus, out i_att_CO2_5_probe_bus))
					{
						// Negative bus numbers pass both the parse and the cast.
						_CO2_Probes[4]._probe_bus = (SysIrisAvailableBuses)i_att_CO2_5_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_5_probe_group"];
			if (attr != null)
			{
				string att_CO2_5_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_group))
				{
					// The group text is not compared with the other slots' groups.
					_CO2_Probes[4]._probe_group = new KnxReadGroup(true, att_CO2_5_probe_group);
				}
			}
			_CO2_Probes[4]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["CO2_5_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_CO2_5_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_modbus_gateway))
				{
					// An index larger than the number of gateways is kept as given; no bound is
					// checked in this method.
					if (!Int32.TryParse(att_CO2_5_probe_modbus_gateway, out _CO2_Probes[4]._probe_modbus_gateway_index)) { _CO2_Probes[4]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["CO2_5_probe_modbus_slave"];
			if (attr != null)
			{
				string att_CO2_5_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_modbus_slave))
				{
					// A slave of "0" is stored as 0.
					if (byte.TryParse(att_CO2_5_probe_modbus_slave, out _CO2_Probes[4]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_5_probe_modbus_address"];
			if (attr != null)
			{
				string att_CO2_5_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_modbus_address))
				{
					// An address of "0" is stored as 0.
					if (ushort.TryParse(att_CO2_5_probe_modbus_address, out _CO2_Probes[4]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_5_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_CO2_5_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_modbus_datatype))
				{
					int i_att_CO2_5_probe_modbus_datatype;
					if (Int32.TryParse(att_CO2_5_probe_modbus_datatype, out i_att_CO2_5_probe_modbus_datatype))
					{
						// A data type outside the enum's named values is still stored.
						_CO2_Probes[4]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_CO2_5_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_5_probe_modbus_factor"];
			if (attr != null)
			{
				string att_CO2_5_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_5_probe_modbus_factor))
				{
					// A factor of "-1" is accepted and stored as -1.
					if (double.TryParse(att_CO2_5_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[4]._probe_modbus_factor)) { }
				}
			}

			// CO2 probe 6
			attr = XmlCfg.Attributes["CO2_6_probe_enable"];
			// CO2 slot 5 is the last CO2 slot read; CO2_7_ or later attributes are ignored.
			if (attr != null && attr.Value == "1")
				_CO2_Probes[5]._probe_enable = true;
			attr = XmlCfg.Attributes["CO2_6_probe_name"];
			if (attr != null)
			{
				string att_CO2_6_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_name))
				{
					// The name is set only from non-empty text.
					_CO2_Probes[5]._probe_name = att_CO2_6_probe_name;
				}
			}
			attr = XmlCfg.Attributes["CO2_6_probe_correction"];
			if (attr != null)
			{
				string att_CO2_6_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_correction))
				{
					// A correction of "2.50" stores 2.5.
					if (double.TryParse(att_CO2_6_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[5]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_6_probe_bus"];
			if (attr != null)
			{
				string att_CO2_6_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_bus))
				{
					int i_att_CO2_6_probe_bus;
					if (Int32.TryParse(att_CO2_6_probe_bus, out i_att_CO2_6_probe_bus))
					{
						// The last CO2 bus is parsed the same way as the others.
						_CO2_Probes[5]._probe_bus = (SysIrisAvailableBuses)i_att_CO2_6_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_6_probe_group"];
			if (attr != null)
			{
				string att_CO2_6_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_group))
				{
					// The group object is replaced only when text is present.
					_CO2_Probes[5]._probe_group = new KnxReadGroup(true, att_CO2_6_probe_group);
				}
			}
			_CO2_Probes[5]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["CO2_6_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_CO2_6_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_modbus_gateway))
				{
					// -1 stays unless a valid integer is found.
					if (!Int32.TryParse(att_CO2_6_probe_modbus_gateway, out _CO2_Probes[5]._probe_modbus_gateway_index)) { _CO2_Probes[5]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["CO2_6_probe_modbus_slave"];
			if (attr != null)
			{
				string att_CO2_6_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_modbus_slave))
				{
					// The slave must fit in a byte to be kept.
					if (byte.TryParse(att_CO2_6_probe_modbus_slave, out _CO2_Probes[5]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_6_probe_modbus_address"];
			if (attr != null)
			{
				string att_CO2_6_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_modbus_address))
				{
					// The address must fit in an unsigned 16-bit value to be kept.
					if (ushort.TryParse(att_CO2_6_probe_modbus_address, out _CO2_Probes[5]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["CO2_6_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_CO2_6_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_modbus_datatype))
				{
					int i_att_CO2_6_probe_modbus_datatype;
					if (Int32.TryParse(att_CO2_6_probe_modbus_datatype, out i_att_CO2_6_probe_modbus_datatype))
					{
						// The data type is cast from any parsed integer.
						_CO2_Probes[5]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_CO2_6_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["CO2_6_probe_modbus_factor"];
			if (attr != null)
			{
				string att_CO2_6_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_CO2_6_probe_modbus_factor))
				{
					// A malformed factor sets 0.
					if (double.TryParse(att_CO2_6_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _CO2_Probes[5]._probe_modbus_factor)) { }
				}
			}

			// humidity probe 1
			attr = XmlCfg.Attributes["H1_probe_enable"];
			// Only three humidity slots are configured, indices 0 to 2, so H4_ or later attributes
			// are not read by this method.
			if (attr != null && attr.Value == "1")
				_humidity_Probes[0]._probe_enable = true;
			attr = XmlCfg.Attributes["H1_probe_name"];
			if (attr != null)
			{
				string att_H1_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_name))
				{
					// Humidity names follow the same empty-text rule as the other probe kinds.
					_humidity_Probes[0]._probe_name = att_H1_probe_name;
				}
			}
			attr = XmlCfg.Attributes["H1_probe_correction"];
			if (attr != null)
			{
				string att_H1_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_correction))
				{
					// A humidity correction of "-3.5" stores -3.5.
					if (double.TryParse(att_H1_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _humidity_Probes[0]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["H1_probe_bus"];
			if (attr != null)
			{
				string att_H1_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_bus))
				{
					int i_att_H1_probe_bus;
					if (Int32.TryParse(att_H1_probe_bus, out i_att_H1_probe_bus))
					{
						// The humidity bus uses the same enum cast as the other probe kinds.
						_humidity_Probes[0]._probe_bus = (SysIrisAvailableBuses)i_att_H1_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["H1_probe_group"];
			if (attr != null)
			{
				string att_H1_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_group))
				{
					// A humidity group is built from the text exactly like the temperature and CO2
					// groups.
					_humidity_Probes[0]._probe_group = new KnxReadGroup(true, att_H1_probe_group);
				}
			}
			_humidity_Probes[0]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["H1_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_H1_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_modbus_gateway))
				{
					// The reset before parsing gives humidity slot 0 an index of -1 unless a valid
					// integer is set.
					if (!Int32.TryParse(att_H1_probe_modbus_gateway, out _humidity_Probes[0]._probe_modbus_gateway_index)) { _humidity_Probes[0]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["H1_probe_modbus_slave"];
			if (attr != null)
			{
				string att_H1_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_modbus_slave))
				{
					// The slave parse writes straight into the slot.
					if (byte.TryParse(att_H1_probe_modbus_slave, out _humidity_Probes[0]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["H1_probe_modbus_address"];
			if (attr != null)
			{
				string att_H1_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_modbus_address))
				{
					// The address parse writes straight into the slot.
					if (ushort.TryParse(att_H1_probe_modbus_address, out _humidity_Probes[0]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["H1_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_H1_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_modbus_datatype))
				{
					int i_att_H1_probe_modbus_datatype;
					if (Int32.TryParse(att_H1_probe_modbus_datatype, out i_att_H1_probe_modbus_datatype))
					{
						// The data type is kept if its text fails to parse.
						_humidity_Probes[0]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_H1_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["H1_probe_modbus_factor"];
			if (attr != null)
			{
				string att_H1_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_H1_probe_modbus_factor))
				{
					// The factor parse writes straight into the slot.
					if (double.TryParse(att_H1_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _humidity_Probes[0]._probe_modbus_factor)) { }
				}
			}

			// humidity probe 2
			attr = XmlCfg.Attributes["H2_probe_enable"];
			// Humidity slot 1 is enabled by "1" only.
			if (attr != null && attr.Value == "1")
				_humidity_Probes[1]._probe_enable = true;
			attr = XmlCfg.Attributes["H2_probe_name"];
			if (attr != null)
			{
				string att_H2_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_name))
				{
					_humidity_Probes[1]._probe_name = att_H2_probe_name;
				}
			}
			attr = XmlCfg.Attributes["H2_probe_correction"];
			if (attr != null)
			{
				string att_H2_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_correction))
				{
					// The correction accepts signs and the invariant decimal point.
					if (double.TryParse(att_H2_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _humidity_Probes[1]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["H2_probe_bus"];
			if (attr != null)
			{
				string att_H2_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_bus))
				{
					int i_att_H2_probe_bus;
					if (Int32.TryParse(att_H2_probe_bus, out i_att_H2_probe_bus))
					{
						// The bus changes only on a successful integer parse.
						_humidity_Probes[1]._probe_bus = (SysIrisAvailableBuses)i_att_H2_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["H2_probe_group"];
			if (attr != null)
			{
				string att_H2_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_group))
				{
					_humidity_Probes[1]._probe_group = new KnxReadGroup(true, att_H2_probe_group);
				}
			}
			_humidity_Probes[1]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["H2_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_H2_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_modbus_gateway))
				{
					// -1 is kept for humidity slot 1 unless the text parses.
					if (!Int32.TryParse(att_H2_probe_modbus_gateway, out _humidity_Probes[1]._probe_modbus_gateway_index)) { _humidity_Probes[1]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["H2_probe_modbus_slave"];
			if (attr != null)
			{
				string att_H2_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_modbus_slave))
				{
					if (byte.TryParse(att_H2_probe_modbus_slave, out _humidity_Probes[1]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["H2_probe_modbus_address"];
			if (attr != null)
			{
				string att_H2_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_modbus_address))
				{
					// "65536" overflows the ushort and stores 0.
					if (ushort.TryParse(att_H2_probe_modbus_address, out _humidity_Probes[1]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["H2_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_H2_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_modbus_datatype))
				{
					int i_att_H2_probe_modbus_datatype;
					if (Int32.TryParse(att_H2_probe_modbus_datatype, out i_att_H2_probe_modbus_datatype))
					{
						_humidity_Probes[1]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_H2_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["H2_probe_modbus_factor"];
			if (attr != null)
			{
				string att_H2_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_H2_probe_modbus_factor))
				{
					// A factor of "10" stores 10.
					if (double.TryParse(att_H2_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _humidity_Probes[1]._probe_modbus_factor)) { }
				}
			}

			// humidity probe 3
			attr = XmlCfg.Attributes["H3_probe_enable"];
			// Humidity slot 2 is the last probe slot this method reads.
			if (attr != null && attr.Value == "1")
				_humidity_Probes[2]._probe_enable = true;
			attr = XmlCfg.Attributes["H3_probe_name"];
			if (attr != null)
			{
				string att_H3_probe_name = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_name))
				{
					_humidity_Probes[2]._probe_name = att_H3_probe_name;
				}
			}
			attr = XmlCfg.Attributes["H3_probe_correction"];
			if (attr != null)
			{
				string att_H3_probe_correction = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_correction))
				{
					// The correction is stored with no range check.
					if (double.TryParse(att_H3_probe_correction, NumberStyles.Number, CultureInfo.InvariantCulture, out _humidity_Probes[2]._probe_correction_factor)) { }
				}
			}
			attr = XmlCfg.Attributes["H3_probe_bus"];
			if (attr != null)
			{
				string att_H3_probe_bus = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_bus))
				{
					int i_att_H3_probe_bus;
					if (Int32.TryParse(att_H3_probe_bus, out i_att_H3_probe_bus))
					{
						// The bus is stored with no range check.
						_humidity_Probes[2]._probe_bus = (SysIrisAvailableBuses)i_att_H3_probe_bus;
					}
				}
			}
			attr = XmlCfg.Attributes["H3_probe_group"];
			if (attr != null)
			{
				string att_H3_probe_group = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_group))
				{
					_humidity_Probes[2]._probe_group = new KnxReadGroup(true, att_H3_probe_group);
				}
			}
			_humidity_Probes[2]._probe_modbus_gateway_index = -1;
			attr = XmlCfg.Attributes["H3_probe_modbus_gateway"];
			if (attr != null)
			{
				string att_H3_probe_modbus_gateway = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_modbus_gateway))
				{
					// Malformed gateway text gives -1 here as well.
					if (!Int32.TryParse(att_H3_probe_modbus_gateway, out _humidity_Probes[2]._probe_modbus_gateway_index)) { _humidity_Probes[2]._probe_modbus_gateway_index = -1; }
				}
			}
			attr = XmlCfg.Attributes["H3_probe_modbus_slave"];
			if (attr != null)
			{
				string att_H3_probe_modbus_slave = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_modbus_slave))
				{
					// Out-of-range slave text stores 0.
					if (byte.TryParse(att_H3_probe_modbus_slave, out _humidity_Probes[2]._probe_modbus_slave)) { }
				}
			}
			attr = XmlCfg.Attributes["H3_probe_modbus_address"];
			if (attr != null)
			{
				string att_H3_probe_modbus_address = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_modbus_address))
				{
					if (ushort.TryParse(att_H3_probe_modbus_address, out _humidity_Probes[2]._probe_modbus_address)) { }
				}
			}
			attr = XmlCfg.Attributes["H3_probe_modbus_datatype"];
			if (attr != null)
			{
				string att_H3_probe_modbus_datatype = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_modbus_datatype))
				{
					int i_att_H3_probe_modbus_datatype;
					if (Int32.TryParse(att_H3_probe_modbus_datatype, out i_att_H3_probe_modbus_datatype))
					{
						// Data type text that does not parse keeps the earlier type.
						_humidity_Probes[2]._probe_modbus_datatype = (SysGatewayModbusDataType)i_att_H3_probe_modbus_datatype;
					}
				}
			}
			attr = XmlCfg.Attributes["H3_probe_modbus_factor"];
			if (attr != null)
			{
				string att_H3_probe_modbus_factor = attr.Value;
				if (!string.IsNullOrEmpty(att_H3_probe_modbus_factor))
				{
					// This is the final probe attribute read before the meters.
					if (double.TryParse(att_H3_probe_modbus_factor, NumberStyles.Number, CultureInfo.InvariantCulture, out _humidity_Probes[2]._probe_modbus_factor)) { }
				}
			}

			// electric meters
			XmlNode countersNode = XmlCfg["meters"];
            // XmlCfg["meters"] returns the first child element named meters, or null when there is
            // none; without one no counters are created here.
            if (countersNode != null)
            {
                // ChildNodes also holds comments and text nodes; the name test keeps only <meter>
                // elements and skips the rest.
                foreach (XmlNode counterNode in countersNode.ChildNodes)
                {
                    if (counterNode.Name == "meter")
                    {
                        // A fresh counter is built for each <meter>, even if one already sits at
                        // the same index.
                        SysIrisCounter counter = new SysIrisCounter();

                        // parent is set before counter.init runs, so it is already available
                        // during the counter's own initialization.
                        counter.parent = this;
                        counter.init(counterNode);

                        // The slot comes from counter._index as it stands after counter.init; two
                        // meters with the same index leave only the later one in _counters.
                        _counters[counter._index] = counter;
                    }
                }
            }

            // Only a non-main project reads main_comm_obj; in the main project _main_comm_object
            // is left as it was.
            if (!is_main_project)
            {
                // -1 is both the initial value and the default passed to the helper.
                int main_comm = -1;
       
               // The cast requires XmlCfg to be an XmlElement; any other node type throws
               // InvalidCastException here.
               if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_obj",out main_comm,-1))
                {
                    // Only the index is recorded on the new CommunicationObject; no other member
                    // of it is set in this method.
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_comm;
                }
            }

			// Called last so it runs with the final probe, meter and communication settings;
			// calling it earlier would expose a partly applied configuration.
			generateStatusAndCommandsAfterInit();
		}
		#endregion
	}
}
