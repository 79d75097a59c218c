/*
 * Holds the settings of a box that reports consumption, production and bundle figures: P1
 * settings, an energy-supply counter, two temperature probes that read over KNX or Modbus, and a
 * set of SysOnomCounter meters keyed by index. init reads every setting and meter from the project
 * XML node, then has the base class generate the box's commands and statuses from those flags and
 * meters. updateAfterSystemLoadFinished runs later, once the whole system is loaded, and turns the
 * stored Modbus gateway indexes into gateway objects. Each property setter writes its value back
 * into my_node. The probe setters keep one datapoint on the chosen Modbus gateway by removing the
 * old datapoint before a field changes and recreating it afterwards. updateProperties shows or
 * hides property grid rows according to the enable and bus flags, and a change to a probe's enable
 * flag rebuilds the command and status lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using AlvoNo;
using System.Windows.Forms;
using commComponents.GlobalizedPropertyGrid;
using System.Drawing.Design;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml.XPath;
using UndoMethods;
using Newtonsoft.Json;

namespace sysComponents
{
    /// <summary>
    /// Each setting lives twice: in an underscore field and as an attribute on my_node that the
    /// matching property setter writes. Code that assigns a field directly, rather than through its
    /// property, changes the object but not the XML, so the two only stay in step when changes go
    /// through the properties.
    /// </summary>
    [UIComponentPriority(7, 30, 1)]
    public class SysOnomBox : SysGenericObj
    {

        #region "Variabili e proprietà"

        // P1
        public bool _P1_enable = false;
        
        /// <summary>
        /// Box-wide default bundle, read from the default_bundle_personal attribute. It is 0 until
        /// that attribute is set, and it is also 0 after stored text that does not parse.
        /// </summary>
        public double _default_bundle_personal_consumption;
        /// <summary>
        /// Meters keyed by each counter's _index. init fills it, and both generators walk its
        /// Values, so its contents decide how many per-meter commands and statuses exist.
        /// Dictionary enumeration order is not specified, so per-meter entries may be registered in
        /// any order.
        /// </summary>
        public Dictionary<int, SysOnomCounter> _counters;

        /// <summary>
        /// Plain integer read from P1_serial_port_num. Because 0 is both the default and the result
        /// of text that does not parse, a 0 cannot tell an unset port from a bad one.
        /// </summary>
        public int _P1_serial_port_num;

        /// <summary>
        /// Written to XML as its integer value, so the member order is part of the saved format.
        /// Inserting or reordering members would change which version an existing project reads
        /// back.
        /// </summary>
        public enum SysDsrm_versions_enum
        {
            /// <summary>
            /// Value 0, and therefore the value _P1_dsrm_version holds until init or the setter
            /// assigns another.
            /// </summary>
            _3minus,
            /// <summary>
            /// Value 1; a stored "1" selects it.
            /// </summary>
            _4plus,
            /// <summary>
            /// Value 2; a stored "2" selects it.
            /// </summary>
            _5
        }

        /// <summary>
        /// Private backing field of P1_dsrm_version. Unlike the other settings it can only be
        /// reached from outside through the property.
        /// </summary>
        SysDsrm_versions_enum _P1_dsrm_version;

        /// <summary>
        /// Besides its own XML attribute, this flag decides whether the alert message row is shown
        /// while P1 is enabled.
        /// </summary>
        public bool _P1_enable_fault_alert;
        /// <summary>
        /// Stays null until init finds a non-empty P1_alert_message attribute or the setter assigns
        /// a value.
        /// </summary>
        public string _P1_alert_message;

        #region EnergySupply counter

        /// <summary>
        /// In this class the flag only decides, through updateProperties, whether the
        /// EnergySupply_counter row is shown in the grid.
        /// </summary>
        public bool _EnergySupply_counter_enable = false;
        /// <summary>
        /// Held apart from _counters, so the per-meter command and status loops never include it.
        /// </summary>
        public SysOnomCounter _EnergySupply_counter;


        #endregion

        #region "T1 probe "

        /// <summary>
        /// Decides whether the T1 offset command, status 80, the Modbus datapoint and the T1 grid
        /// rows exist.
        /// </summary>
        public bool _T1_probe_enable = false;
        /// <summary>
        /// Free text. The command and status descriptions use fixed wording and do not include it.
        /// </summary>
        public string _T1_probe_name;
        /// <summary>
        /// Saved under the attribute name T1_probe_correction, not under the field or property
        /// name.
        /// </summary>
        public double _T1_probe_correction_factor;
        /// <summary>
        /// Defaults to KNX, the enum's 0 value, when the XML has no T1_probe_bus attribute.
        /// </summary>
        public OnomAvailableBuses _T1_probe_bus;
        /// <summary>
        /// Group address used when the bus is KNX. It is rebuilt in init from the same string the
        /// setter writes with ToString.
        /// </summary>
        public KnxReadGroup _T1_probe_group;

        // modbus, gateway ha il prio dello slave e address
        public SysGatewayModbus _T1_probe_modbus_gateway;
        /// <summary>
        /// Gateway index read by init, with -1 for none. Only updateAfterSystemLoadFinished reads
        /// it. The gateway setter writes the XML attribute directly and never updates this field.
        /// </summary>
        private int _T1_probe_modbus_gateway_index;
        /// <summary>
        /// Modbus slave, 0 to 255. remove and recreate do not test it, so slave 0 is still sent to
        /// the gateway.
        /// </summary>
        public byte _T1_probe_modbus_slave;
        /// <summary>
        /// A value of 0 makes both removeT1probeFromModbus and recreateT1probeIntoModbus do
        /// nothing.
        /// </summary>
        public ushort _T1_probe_modbus_address;
        /// <summary>
        /// Copied into the datapoint's data_type each time the datapoint is recreated.
        /// </summary>
        public SysGatewayModbusDataType _T1_probe_modbus_datatype;

        #endregion

        #region "T2 probe "

        /// <summary>
        /// Same role as _T1_probe_enable, for the second probe and status 85.
        /// </summary>
        public bool _T2_probe_enable = false;
        public string _T2_probe_name;
        /// <summary>
        /// Saved under the attribute name T2_probe_correction.
        /// </summary>
        public double _T2_probe_correction_factor;
        /// <summary>
        /// Defaults to KNX (0) when the attribute is missing.
        /// </summary>
        public OnomAvailableBuses _T2_probe_bus;
        public KnxReadGroup _T2_probe_group;

        // modbus, gateway ha il prio dello slave e address
        public SysGatewayModbus _T2_probe_modbus_gateway;
        /// <summary>
        /// T2 counterpart of _T1_probe_modbus_gateway_index: -1 for none, and resolved only after
        /// the whole system has loaded.
        /// </summary>
        private int _T2_probe_modbus_gateway_index;
        public byte _T2_probe_modbus_slave;
        /// <summary>
        /// As for T1, an address of 0 means no datapoint is added or removed.
        /// </summary>
        public ushort _T2_probe_modbus_address;
        public SysGatewayModbusDataType _T2_probe_modbus_datatype;

        #endregion

        /// <summary>
        /// Stored in XML as an integer: KNX is 0 and Modbus is 1. Both probe bus fields use it, and
        /// it decides which grid rows are shown for a probe.
        /// </summary>
        public enum OnomAvailableBuses
        {
            KNX,
            Modbus
        }

        /// <summary>
        /// A span of 30 seconds, built as 0 hours, 0 minutes and 30 seconds. It is public and is
        /// neither read from nor written to the XML in this class.
        /// </summary>
        public TimeSpan read_gap_limit = new TimeSpan(0, 0, 30);

        #endregion

        /// <summary>
        /// Only the dictionary is created here, so init and the counters property can add meters
        /// without a null check. Every other field keeps its language default or its initializer,
        /// for example false for the enable flags and KNX for the buses.
        /// </summary>
        public SysOnomBox()
        {
            // creo tutte le strutture
            _counters = new Dictionary<int, SysOnomCounter>();
        }

        #region "Init e update system"

		/// <summary>
		/// Reads the box settings from the project XML. A missing or empty attribute leaves the
		/// field at its current value, so the constructor's defaults apply. Counters are read last,
		/// and commands and statuses are generated after that so that the per-meter entries are
		/// included.
		/// </summary>
		public override void init(System.Xml.XmlNode XmlCfg,string dir)
		{
            // The base class handles its shared part of the node first. Everything below reads
            // attributes that belong to this box only.
            base.init(XmlCfg, dir);

            // The attribute indexer returns null for a missing attribute, which is why every read
            // below is guarded by a null check.
            XmlAttribute att = XmlCfg.Attributes["default_bundle_personal"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    // On a malformed value, TryParse writes 0 into the field rather than keeping
                    // the old value. InvariantCulture matches the setter, so "1234.5" is read back
                    // the same way on any locale.
                    double.TryParse(val,NumberStyles.Number,CultureInfo.InvariantCulture, out _default_bundle_personal_consumption);
                }
            }

            // Because only "1" assigns and nothing assigns false, running init again on an object
            // whose flag is already true keeps it true even when the XML says "0".
            att = XmlCfg.Attributes["P1_enable"];
            if (att != null)
            {
                // Only the exact string "1" turns the flag on. Any other value leaves it false,
                // which matches the "1"/"0" the setters write.
                if (att.Value == "1") _P1_enable = true;
            }

            // int.TryParse with the current culture. For example "3" gives port 3, an empty value
            // is skipped, and "COM3" gives 0.
            att = XmlCfg.Attributes["P1_serial_port_num"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    // A value that does not parse sets the port number to 0.
                    int.TryParse(val, out _P1_serial_port_num);
                }
            }

            // Unlike the direct TryParse calls, enum values go through a temporary, so text that
            // does not parse leaves the previous value in place instead of writing 0.
            att = XmlCfg.Attributes["P1_dsrm_version"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    int tmp;
                    // Example: "1" parses to 1 and selects _4plus, while "x" fails and the field
                    // keeps its current value.
                    if(int.TryParse(val, out tmp))
                    {
                        // The enum is stored as its integer value, for example _4plus is written
                        // as "1". The cast does not check the range.
                        _P1_dsrm_version = (SysDsrm_versions_enum)tmp;
                    }
                }
            }

            // Same "1"-only rule as P1_enable. Any other text, including "true", leaves the flag
            // unchanged.
            att = XmlCfg.Attributes["P1_enable_fault_alert"];
            if (att != null)
            {
                if (att.Value == "1") _P1_enable_fault_alert = true;
            }

            // An empty attribute is skipped. A message the setter saved as empty therefore does
            // not clear a value the field already holds.
            att = XmlCfg.Attributes["P1_alert_message"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    _P1_alert_message=val;
                }
            }

            // Read like the other flags, but in the shown code it only affects grid visibility.
            att = XmlCfg.Attributes["EnergySupply_counter_enable"];
            if (att != null)
            {
                if (att.Value == "1") _EnergySupply_counter_enable = true;
            }
            
            // Only the exact text "1" enables the probe. The gateway lookup later depends on this
            // flag.
            att = XmlCfg.Attributes["T1_probe_enable"];
            if (att != null)
            {
                if (att.Value == "1") _T1_probe_enable = true;
            }

            // Empty names are ignored, so the field stays null when the attribute holds nothing.
            att = XmlCfg.Attributes["T1_probe_name"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    _T1_probe_name = val;
                }
            }

            // NumberStyles.Number with InvariantCulture accepts a sign, a dot as decimal separator
            // and commas as thousands separators. For example "-0.5" gives -0.5 and "1,234.5"
            // gives 1234.5, while a comma decimal such as "0,5" reads as 5.
            att = XmlCfg.Attributes["T1_probe_correction"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    double.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out _T1_probe_correction_factor);
                }
            }

            // Read before the gateway index, but the order does not matter here, because the
            // gateway is only resolved in updateAfterSystemLoadFinished.
            att = XmlCfg.Attributes["T1_probe_bus"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    int tmp;
                    if (int.TryParse(val, out tmp))
                    {
                        // Example: "1" gives Modbus and "0" gives KNX. The cast does not check the
                        // range.
                        _T1_probe_bus = (OnomAvailableBuses)tmp;
                    }
                }
            }

            // The group is read whatever the bus is, so a Modbus probe can still carry a saved KNX
            // group.
            att = XmlCfg.Attributes["T1_probe_group"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                    _T1_probe_group = new KnxReadGroup(true, val);
            }

            // -1 means no gateway. The index can only be turned into a SysGatewayModbus object in
            // updateAfterSystemLoadFinished, once every gateway in the system has been loaded.
            int T1_probe_modbus_gateway_index = -1;
            // Read into a local first, so the sentinel can be reapplied before the private field
            // is set.
            att = XmlCfg.Attributes["T1_probe_modbus_gateway"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    // A value that does not parse falls back to the -1 sentinel rather than 0,
                    // because 0 could match a real gateway index.
                    if (!int.TryParse(val, out T1_probe_modbus_gateway_index))
                        T1_probe_modbus_gateway_index = -1;
                }
            }
            // Always assigned, even when the attribute is missing, so the field ends at -1 in that
            // case.
            _T1_probe_modbus_gateway_index = T1_probe_modbus_gateway_index;
            // Slave, address and datatype are read even when the bus is KNX. They simply stay
            // unused until the bus becomes Modbus.
            att = XmlCfg.Attributes["T1_probe_modbus_slave"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    // The slave is a byte, so values above 255 or below 0 fail to parse and set
                    // the slave to 0.
                    byte.TryParse(val, out this._T1_probe_modbus_slave);
                }
            }
            // Like the slave, a failed parse here overwrites the field with 0 instead of keeping
            // the old value.
            att = XmlCfg.Attributes["T1_probe_modbus_address"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    // Modbus register address. Values outside 0..65535 fail to parse and set it to
                    // 0, and 0 is treated elsewhere as "no datapoint".
                    ushort.TryParse(val, out this._T1_probe_modbus_address);
                }
            }
            // Goes through a temporary like the other enums, so bad text keeps the previous data
            // type.
            att = XmlCfg.Attributes["T1_probe_modbus_datatype"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    int tmp;
                    if (int.TryParse(val, out tmp))
                    {
                        _T1_probe_modbus_datatype = (SysGatewayModbusDataType)tmp;
                    }
                }
            }

            // T2 block: the same attribute pattern and parsing rules as T1, with T2 attribute
            // names.
            att = XmlCfg.Attributes["T2_probe_enable"];
            if (att != null)
            {
                if (att.Value == "1") _T2_probe_enable = true;
            }

            att = XmlCfg.Attributes["T2_probe_name"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    _T2_probe_name = val;
                }
            }

            // Same invariant-culture parse as T1, so "2.25" gives 2.25 on any machine.
            att = XmlCfg.Attributes["T2_probe_correction"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    double.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out _T2_probe_correction_factor);
                }
            }

            // "1" selects Modbus, "0" selects KNX, and text that does not parse keeps the current
            // bus.
            att = XmlCfg.Attributes["T2_probe_bus"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    int tmp;
                    if (int.TryParse(val, out tmp))
                    {
                        _T2_probe_bus = (OnomAvailableBuses)tmp;
                    }
                }
            }

            // The group is rebuilt from its stored string only when that string is non-empty.
            att = XmlCfg.Attributes["T2_probe_group"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                    _T2_probe_group = new KnxReadGroup(true, val);
            }

            // Same sentinel rule as for T1: -1 means no gateway, and a value that does not parse
            // falls back to -1.
            int T2_probe_modbus_gateway_index = -1;
            // "3" stores 3 and "abc" stores -1. The gateway object itself is found after the
            // system load finishes.
            att = XmlCfg.Attributes["T2_probe_modbus_gateway"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    if (!int.TryParse(val, out T2_probe_modbus_gateway_index))
                        T2_probe_modbus_gateway_index = -1;
                }
            }
            // As for T1, the field ends at -1 when the attribute is absent.
            _T2_probe_modbus_gateway_index = T2_probe_modbus_gateway_index;
            // byte.TryParse: "300" or "-1" fails and sets the slave to 0.
            att = XmlCfg.Attributes["T2_probe_modbus_slave"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    byte.TryParse(val, out this._T2_probe_modbus_slave);
                }
            }
            // ushort.TryParse: "70000" fails and sets the address to 0, which turns the Modbus
            // datapoint off.
            att = XmlCfg.Attributes["T2_probe_modbus_address"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    ushort.TryParse(val, out this._T2_probe_modbus_address);
                }
            }
            // Last scalar setting. The meters are read after it, and command generation comes
            // after the meters.
            att = XmlCfg.Attributes["T2_probe_modbus_datatype"];
            if (att != null)
            {
                string val = att.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    int tmp;
                    if (int.TryParse(val, out tmp))
                    {
                        _T2_probe_modbus_datatype = (SysGatewayModbusDataType)tmp;
                    }
                }
            }

            // XmlCfg["meters"] returns the first child element named meters, or null. Without that
            // element _counters stays as the constructor left it.
            XmlNode meters = XmlCfg["meters"];
            if (meters != null)
            {
                // Text, comments and elements with other names are skipped by the name test below.
                foreach (XmlNode child in meters.ChildNodes)
                {
                    // Example: a meters element with three meter children whose indexes are 0, 1
                    // and 1 leaves two entries in _counters.
                    if (child.Name == "meter")
                    {
                        // create and init meter from xml
                        SysOnomCounter current = new SysOnomCounter();
                        // The parent is set before the counter reads its node, so it is available
                        // from the start of the counter's init.
                        current.parent = this;
                        // The counter reads its own index from the node. That index then becomes
                        // the dictionary key.
                        current.init(child);
                        // Counters are keyed by their own _index. If two meter nodes share an
                        // index, the later one replaces the earlier one.
                        _counters[current._index] = current;
                    }
                }
            }

			// Runs only after every field and counter above is set, because command and status
			// generation reads the enable flags and _counters.
			base.generateStatusAndCommandsAfterInit();
		}
		/// <summary>
		/// Regenerates commands and statuses after a change that alters which entries exist, such
		/// as enabling or disabling a probe.
		/// </summary>
		internal void updateCommandsAndStatus()
		{
			// Commands are built before statuses. Each generator registers its entries again from
			// the current flags and _counters.
			generateCommandDescs();
			// On this path status generation also removes statuses 80 and 85 for any probe that is
			// disabled.
			generateStatusDescs();
		}
		/// <summary>
		/// Resolves the stored gateway indexes into gateway objects. Only probes that are enabled
		/// and set to Modbus are resolved. When no gateway has the stored index, the gateway
		/// reference stays null and the probe setters do not touch any gateway.
		/// </summary>
		public override void updateAfterSystemLoadFinished()
		{
            // se la sonda deve leggere da modbus, devo cercare il modbus gw per indice
            // qui abbiamo accesso a tutto il sistema
            if (_T1_probe_enable == true)
            {
                // A probe that is disabled or set to KNX at load time keeps a null gateway.
                // Enabling it later adds no datapoint until a gateway is assigned through the
                // property.
                if (_T1_probe_bus == OnomAvailableBuses.Modbus)
                {
                    // Skips the search entirely when the XML gave no gateway or a value that did
                    // not parse.
                    if (_T1_probe_modbus_gateway_index != -1)
                    {
                        // Searches the whole system for Modbus gateways and keeps the first one
                        // whose index matches.
                        List<object> all_modbus_gateways = searchObjByType(typeof(SysGatewayModbus), true);
                        // The foreach casts each returned object to SysGatewayModbus, so every
                        // object in the list must be of that type.
                        foreach (SysGatewayModbus gw in all_modbus_gateways)
                        {
                            if (gw.index == _T1_probe_modbus_gateway_index)
                            {
                                // Example: with stored index 2 and gateways indexed 0 and 2, the
                                // second one is kept and the loop stops. With no match the
                                // reference keeps its current value.
                                _T1_probe_modbus_gateway = gw;
                                // stop the search
                                break;
                            }
                        }
                    }
                }
            }
            // Runs its own search, independent of T1, so both probes may point to the same gateway
            // or to different ones.
            if (_T2_probe_enable == true)
            {
                // se la sonda deve leggere da modbus, devo cercare il modbus gw per indice
                if (_T2_probe_bus == OnomAvailableBuses.Modbus)
                {
                    // -1 is the no-gateway sentinel written by init and by the gateway setter.
                    if (_T2_probe_modbus_gateway_index != -1)
                    {
                        // A second full search. Each probe's lookup stands on its own even when
                        // both indexes are equal.
                        List<object> all_modbus_gateways = searchObjByType(typeof(SysGatewayModbus), true);
                        foreach (SysGatewayModbus gw in all_modbus_gateways)
                        {
                            if (gw.index == _T2_probe_modbus_gateway_index)
                            {
                                // The first gateway whose index matches wins. Later gateways with
                                // the same index are never seen.
                                _T2_probe_modbus_gateway = gw;
                                // stop the search
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This box exposes no KNX group of its own to this query, so it always answers false.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // The argument is ignored, so a group search never finds this box.
            return false;
        }

		#endregion

		#region "ETS functions"

        /// <summary>
        /// Adds no communication objects and always reports success.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            // Only the cast and the document lookup happen. Nothing is added to comm_objects or
            // ets_coll.
            XmlElement oggetto_el = (XmlElement)oggetto;
            XmlDocument doc1 = oggetto.OwnerDocument;

            // Always true, whatever the node and collections hold.
            return true;
        }

        /// <summary>
        /// Same shape as generateCommunicationObj, for the pass that follows it.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement oggetto_el = (XmlElement)oggetto;
            XmlDocument doc1 = oggetto.OwnerDocument;

            // Always true, leaving comm_objects and ets_coll as they were.
            return true;
        }
        #endregion

		#region "Funzioni per command e status"

		//nuove funzioni per generare comandi e stati automaticamente dalla classe
		public override void generateCommandDescs()
		{
			//ho bisogno dell'html name
			string html_name = this.getHtmlName();

            // Box-level commands use the box's html name and index. Counter commands further down
            // use the html name with "Meter" appended and the counter's own index.
            GenericCommandDesc toAdd = new GenericCommandDesc("resetAllCounters", "OnomBox - Reset all counters", 0,null,html_name, index, this, (int)CommandsList.resetAllCounters, (int)CommandCategory.OnomBox, 10, 0);
			// addCommandToSystem registers this description. Further commands follow with the same
			// box html name and index.
			toAdd.addCommandToSystem();

            // One parameter, described by a label array and a matching key array, here
            // "year_bundle_kwh". The target object is the box itself.
            toAdd = new GenericCommandDesc("setPersonalCunsumptionYearBundle", "OnomBox - Personal consumption set year bundle", 1, new string[]{"Year bundle in kWh"}, new string[] { "year_bundle_kwh" }, html_name, index, this, (int)CommandsList.setPersonalCunsumptionYearBundle, (int)CommandCategory.OnomBox, 10, 0);
			// Both box-level commands are registered on every run, whatever the flags are.
			toAdd.addCommandToSystem();

            // From here on html_name carries the "Meter" suffix. The probe commands below also
            // receive that suffixed name.
            html_name += "Meter";

            // Registers one year-bundle command per counter, so the command list depends on the
            // current contents of _counters.
            foreach (SysOnomCounter current in _counters.Values)
            {
                // Each meter command targets the counter and uses its index, so meters share the
                // command name and the suffixed html name and differ only by index. The
                // description includes the counter's name.
                toAdd = new GenericCommandDesc("setMeterYearBundle", "OnomBox - Meter:" + current.name + "- Meter set year bundle", 1, new string[] { "Year bundle in kWh" }, new string[] { "year_bundle_kwh" }, html_name, current.index, current, (int)CommandsList.setMeterYearBundle, (int)CommandCategory.OnomBox, 10, 0);
                // Example: two counters give two setMeterYearBundle commands, so with both probes
                // enabled the total is 2 + 2 + 2 = 6.
                toAdd.addCommandToSystem();
            }

            // A disabled probe gets no offset command. This method never removes a command.
            if (_T1_probe_enable == true)
            {
                // Uses the suffixed html name together with the box's own index and target. For an
                // html name of "onom1", the command is filed under "onom1Meter" with the box
                // index.
                toAdd = new GenericCommandDesc("setT1Offset", "OnomBox - Temperature probe 1: set temperature offset", 1, new string[] { "Temperature offset in K" }, new string[] { "temperature_offset_k" }, html_name, index, this, (int)CommandsList.setT1Offset, (int)CommandCategory.OnomBox, 10, 0);
                toAdd.addCommandToSystem();
            }
            // Same rule for the second probe. The two probe commands differ in name and in
            // CommandsList code.
            if (_T2_probe_enable == true)
            {
                // Code 4 in CommandsList, setT2Offset.
                toAdd = new GenericCommandDesc("setT2Offset", "OnomBox - Temperature probe 2: set temperature offset", 1, new string[] { "Temperature offset in K" }, new string[] { "temperature_offset_k" }, html_name, index, this, (int)CommandsList.setT2Offset, (int)CommandCategory.OnomBox, 10, 0);
                toAdd.addCommandToSystem();
            }
		}
		/// <summary>
		/// Status numbers are per object: 0-25 and 30 for P1, 40-45 for bundles, 50-53 and 60-63
		/// for percentages, 70-73 for values, 80/85 for the probes and 90 for the start date. The
		/// removal calls below look statuses up by these numbers, so the numbers must stay fixed.
		/// </summary>
		public override void generateStatusDescs()
		{
			//ho bisogno dell'html name, che composto con "Meter" identifica una struttura di tipo "Counter"
			string html_name = this.getHtmlName();

            // The P1 statuses are only added when P1 is enabled. Disabling P1 does not remove them
            // here.
            if (_P1_enable == true)
            {
                // Each P1 status pairs a status number with the name of the field that holds its
                // value, given as a string, for example number 0 with
                // _P1_cons_actual_val_comm_obj.
                GenericStatusDesc toAdd = new GenericStatusDesc("getP1ConsActualValue", "OnomBox - P1 consumption: Get actual value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 0, "_P1_cons_actual_val_comm_obj", (int)StatusCategory.OnomBox, 10, 0);
                addStatusToSystem(toAdd);

                // From here the P1 status numbers run one above their StatusesList position:
                // number 1 goes with P1_cons_current_day at position 0, and number 25 goes with
                // P1_prod_last_year at position 24.
                toAdd = new GenericStatusDesc("getP1ConsCurrentDayValue", "OnomBox - P1 consumption: Get current day value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 1, "_P1_cons_current_day_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_current_day);
                addStatusToSystem(toAdd);
                
                // Number 2 with StatusesList position 1 (P1_cons_current_week).
                toAdd = new GenericStatusDesc("getP1ConsCurrentWeekValue", "OnomBox - P1 consumption: Get current week value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 2, "_P1_cons_current_week_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_current_week);
                addStatusToSystem(toAdd);
                
                toAdd = new GenericStatusDesc("getP1ConsCurrentMonthValue", "OnomBox - P1 consumption: Get current month value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 3, "_P1_cons_current_month_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_current_month);
                addStatusToSystem(toAdd);
                
                toAdd = new GenericStatusDesc("getP1ConsCurrentYearValue", "OnomBox - P1 consumption: Get current year value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 4, "_P1_cons_current_year_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_current_year);
                addStatusToSystem(toAdd);
                
                toAdd = new GenericStatusDesc("getP1ConsLastDayValue", "OnomBox - P1 consumption: Get last day value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 5, "_P1_cons_last_day_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_last_day);
                addStatusToSystem(toAdd);
                
                toAdd = new GenericStatusDesc("getP1ConsLastWeekValue", "OnomBox - P1 consumption: Get last week value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 6, "_P1_cons_last_week_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_last_week);
                addStatusToSystem(toAdd);
                
                toAdd = new GenericStatusDesc("getP1ConsLastMonthValue", "OnomBox - P1 consumption: Get last month value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 7, "_P1_cons_last_month_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_last_month);
                addStatusToSystem(toAdd);
                
                toAdd = new GenericStatusDesc("getP1ConsLastYearValue", "OnomBox - P1 consumption: Get last year value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 8, "_P1_cons_last_year_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_last_year);
                addStatusToSystem(toAdd);
                
                // The eight bundle percentage statuses use numbers 9 to 16 and StatusesList
                // positions 8 to 15.
                toAdd = new GenericStatusDesc("getP1ConsCurrentDayBundlePercValue", "OnomBox - P1 consumption: Get current day bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 9, "_P1_cons_current_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_current_day_bundle_percentage);
                addStatusToSystem(toAdd);
                
                toAdd = new GenericStatusDesc("getP1ConsCurrentWeekBundlePercValue", "OnomBox - P1 consumption: Get current week bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 10, "_P1_cons_current_week_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_current_week_bundle_percentage);
                addStatusToSystem(toAdd);
                
                toAdd = new GenericStatusDesc("getP1ConsCurrentMonthBundlePercValue", "OnomBox - P1 consumption: Get current month bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 11, "_P1_cons_current_month_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_current_month_bundle_percentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ConsCurrentYearBundlePercValue", "OnomBox - P1 consumption: Get current year bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 12, "_P1_cons_current_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_current_year_bundle_percentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ConsLastDayBundlePercValue", "OnomBox - P1 consumption: Get last day bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 13, "_P1_cons_last_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_last_day_bundle_percentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ConsLastWeekBundlePercValue", "OnomBox - P1 consumption: Get last week bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 14, "_P1_cons_last_week_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_last_week_bundle_percentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ConsLastMonthBundlePercValue", "OnomBox - P1 consumption: Get last month bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 15, "_P1_cons_last_month_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_last_month_bundle_percentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ConsLastYearBundlePercValue", "OnomBox - P1 consumption: Get last year bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 16, "_P1_cons_last_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_cons_last_year_bundle_percentage);
                addStatusToSystem(toAdd);

                // Production statuses start here: number 17 with P1_prod_actual_value at position
                // 16, and they run through number 25.
                toAdd = new GenericStatusDesc("getP1ProdActualValue", "OnomBox - P1 production: Get actual value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 17, "_P1_prod_actual_val_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_actual_value);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ProdCurrentDayValue", "OnomBox - P1 production: Get current day value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 18, "_P1_prod_current_day_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_current_day);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ProdCurrentWeekValue", "OnomBox - P1 production: Get current week value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 19, "_P1_prod_current_week_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_current_week);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ProdCurrentMonthValue", "OnomBox - P1 production: Get current month value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 20, "_P1_prod_current_month_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_current_month);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ProdCurrentYearValue", "OnomBox - P1 production: Get current year value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 21, "_P1_prod_current_year_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_current_year);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ProdLastDayValue", "OnomBox - P1 production: Get last day value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 22, "_P1_prod_last_day_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_last_day);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ProdLastWeekValue", "OnomBox - P1 production: Get last week value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 23, "_P1_prod_last_week_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_last_week);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ProdLastMonthValue", "OnomBox - P1 production: Get last month value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 24, "_P1_prod_last_month_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_last_month);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getP1ProdLastYearValue", "OnomBox - P1 production: Get last year value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 25, "_P1_prod_last_year_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_prod_last_year);
                addStatusToSystem(toAdd);

                // This status is of Generic type, unlike the NoKNXgad type of the others. Its
                // value is 1 for a fault and 0 for good.
                toAdd = new GenericStatusDesc("getP1FailStatus", "OnomBox - P1 status: 1=fail/0=good", GenericStatusDesc.GenericStatusDescType.Generic, 0, null, html_name, index, this, 30, "_P1_fail_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.P1_fails);
                // Number 30 goes with P1_fails at position 25, which breaks the plus-one pattern
                // of the statuses before it.
                addStatusToSystem(toAdd);
            }

            // The bundle, percentage and value statuses below are registered whatever the P1 and
            // probe flags are.
            GenericStatusDesc toAdd2 = new GenericStatusDesc("getPersonalConsYearBundle", "OnomBox - Personal consumption: Bundle year", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 40, "_pers_cons_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_year_bundle);
            // Number 40 goes with pers_cons_year_bundle at position 26.
            addStatusToSystem(toAdd2);

            // Number 41 goes with position 27. These bundle statuses target the box, not a
            // counter.
            toAdd2 = new GenericStatusDesc("getPersonalConsDayBundle", "OnomBox - Personal consumption: Bundle day", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 41, "_pers_cons_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_day_bundle);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsRemainingBundle", "OnomBox - Personal consumption: Bundle remaining year", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 42, "_pers_cons_remaining_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_remaining_bundle);
            addStatusToSystem(toAdd2);

            // Building consumption bundles take numbers 43 to 45 and positions 29 to 31.
            toAdd2 = new GenericStatusDesc("getBuildingConsYearBundle", "OnomBox - Building consumption: Bundle year", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 43, "_build_cons_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.build_cons_year_bundle);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getBuildingConsDayBundle", "OnomBox - Building consumption: Bundle day", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 44, "_build_cons_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.build_cons_day_bundle);
            addStatusToSystem(toAdd2);

            // Number 45 ends the bundle block. The percentages start at 50.
            toAdd2 = new GenericStatusDesc("getBuildingConsRemainingBundle", "OnomBox - Building consumption: Bundle remaining year", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 45, "_build_cons_remaining_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.build_cons_remaining_bundle);
            addStatusToSystem(toAdd2);

            // Current-period percentages take numbers 50 to 53 and positions 32 to 35.
            toAdd2 = new GenericStatusDesc("getPersonalConsCurrentDayBundlePercValue", "OnomBox - Personal consumption: Get current day bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 50, "_pers_cons_current_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_current_day_bundle_percentage);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsCurrentWeekBundlePercValue", "OnomBox - Personal consumption: Get current week bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 51, "_pers_cons_current_week_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_current_week_bundle_percentage);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsCurrentMonthBundlePercValue", "OnomBox - Personal consumption: Get current month bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 52, "_pers_cons_current_month_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_current_month_bundle_percentage);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsCurrentYearBundlePercValue", "OnomBox - Personal consumption: Get current year bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 53, "_pers_cons_current_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_current_year_bundle_percentage);
            addStatusToSystem(toAdd2);

            // Last-period percentages take numbers 60 to 63 and positions 36 to 39, so numbers 54
            // to 59 are not used.
            toAdd2 = new GenericStatusDesc("getPersonalConsLastDayBundlePercValue", "OnomBox - Personal consumption: Get last day bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 60, "_pers_cons_last_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_last_day_bundle_percentage);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsLastWeekBundlePercValue", "OnomBox - Personal consumption: Get last week bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 61, "_pers_cons_last_week_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_last_week_bundle_percentage);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsLastMonthBundlePercValue", "OnomBox - Personal consumption: Get last month bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 62, "_pers_cons_last_month_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_last_month_bundle_percentage);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsLastYearBundlePercValue", "OnomBox - Personal consumption: Get last year bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 63, "_pers_cons_last_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_last_year_bundle_percentage);
            addStatusToSystem(toAdd2);

            // Numbers 70 to 73 read the _pers_cons_current_*_value fields and map to positions 40
            // to 43.
            toAdd2 = new GenericStatusDesc("getPersonalConsLastDayAbsValue", "OnomBox - Personal consumption: Get current day value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 70, "_pers_cons_current_day_value_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_current_day_value);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsLastWeekAbsValue", "OnomBox - Personal consumption: Get current week value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 71, "_pers_cons_current_week_value_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_current_week_value);
            addStatusToSystem(toAdd2);

            toAdd2 = new GenericStatusDesc("getPersonalConsLastMonthAbsValue", "OnomBox - Personal consumption: Get current month value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 72, "_pers_cons_current_month_value_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_current_month_value);
            addStatusToSystem(toAdd2);

            // Last of the value statuses: number 73, position 43.
            toAdd2 = new GenericStatusDesc("getPersonalConsLastYearAbsValue", "OnomBox - Personal consumption: Get current year value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 73, "_pers_cons_current_year_value_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.pers_cons_current_year_value);
            addStatusToSystem(toAdd2);

            // Probe statuses are added or removed according to the enable flag. Removal uses the
            // same html name, index and status number (80 for T1, 85 for T2) that was used to add
            // them.
            if (_T1_probe_enable == true)
            {
                // Number 80 goes with temp_probe1 at position 44 and reads
                // _T1_actual_val_comm_obj.
                GenericStatusDesc toAdd = new GenericStatusDesc("getT1Value", "OnomBox - Temperature probe 1: Get actual value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 80, "_T1_actual_val_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.temp_probe1);
                addStatusToSystem(toAdd);
            }
            else
            {
                // The name here still lacks the "Meter" suffix, which matches the name used when
                // status 80 was added.
                removeSingleStatusFromSystemByObjectHtmlNameAndIndex(html_name, index, 80);
            }
            if (_T2_probe_enable == true)
            {
                // Number 85 goes with temp_probe2 at position 45.
                GenericStatusDesc toAdd = new GenericStatusDesc("getT2Value", "OnomBox - Temperature probe 2: Get actual value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 85, "_T2_actual_val_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.temp_probe2);
                addStatusToSystem(toAdd);
            }
            else
            {
                // Removes status 85 by the same box html name and index used to add it.
                removeSingleStatusFromSystemByObjectHtmlNameAndIndex(html_name, index, 85);
            }

            // Number 90 goes with start_date at position 46. It is registered on every run.
            toAdd2 = new GenericStatusDesc("getStartDate", "OnomBox - Computation start date", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, index, this, 90, "_start_date_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.start_date);
            addStatusToSystem(toAdd2);

            // Counter statuses use the html name with "Meter" appended, together with the
            // counter's own index. Their status numbers therefore restart at 0 without clashing
            // with the box's own numbers.
            html_name += "Meter";

            // Each counter gets 20 statuses numbered 0 to 19. Three counters therefore add 60
            // statuses.
            foreach (SysOnomCounter current in _counters.Values)
            {
                // Number 0 goes with EnergyMeterActualValue at position 47, and the target is the
                // counter, not the box.
                GenericStatusDesc toAdd = new GenericStatusDesc("getActualValue", "OnomBox - Meter:" + current.name + "-Get actual value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 0, "_actual_val_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterActualValue);
                addStatusToSystem(toAdd);

                // Number 1 goes with EnergyMeterYearBundle at position 48.
                toAdd = new GenericStatusDesc("getYearBundle", "OnomBox - Meter:" + current.name + "-Get bundle year", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 1, "_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterYearBundle);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getDayBundle", "OnomBox - Meter:" + current.name + "-Get bundle day", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 2, "_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterDayBundle);
                addStatusToSystem(toAdd);

                // Registered fourth but numbered 19, while positions stay in order:
                // EnergyMeterRemainingBundle is 50. So numbers 3 to 18 follow below.
                toAdd = new GenericStatusDesc("getRemainingBundle", "OnomBox - Meter:" + current.name + "-Get bundle remaining year", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 19, "_remaining_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterRemainingBundle);
                addStatusToSystem(toAdd);

                // Numbers 3 to 6 cover the current day, week, month and year, at positions 51 to
                // 54.
                toAdd = new GenericStatusDesc("getCurrentDayValue", "OnomBox - Meter:" + current.name + "-Get current day value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 3, "_current_day_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterCurrentDay);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getCurrentWeekValue", "OnomBox - Meter:" + current.name + "-Get current week value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 4, "_current_week_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterCurrentWeek);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getCurrentMonthValue", "OnomBox - Meter:" + current.name + "-Get current month value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 5, "_current_month_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterCurrentMonth);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getCurrentYearValue", "OnomBox - Meter:" + current.name + "-Get current year value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 6, "_current_year_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterCurrentYear);
                addStatusToSystem(toAdd);

                // Numbers 7 to 10 cover the last day, week, month and year, at positions 55 to 58.
                toAdd = new GenericStatusDesc("getLastDayValue", "OnomBox - Meter:" + current.name + "-Get last day value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 7, "_last_day_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterLastDay);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getLastWeekValue", "OnomBox - Meter:" + current.name + "-Get last week value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 8, "_last_week_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterLastWeek);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getLastMonthValue", "OnomBox - Meter:" + current.name + "-Get last month value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 9, "_last_month_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterLastMonth);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getLastYearValue", "OnomBox - Meter:" + current.name + "-Get last year value", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 10, "_last_year_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterLastYear);
                addStatusToSystem(toAdd);

                // Numbers 11 to 14 are the current-period bundle percentages, at positions 59 to
                // 62.
                toAdd = new GenericStatusDesc("getCurrentDayBundlePercValue", "OnomBox - Meter:" + current.name + "-Get current day bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 11, "_current_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterCurrentDayBundlePercentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getCurrentWeekBundlePercValue", "OnomBox - Meter:" + current.name + "-Get current week bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 12, "_current_week_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterCurrentWeekBundlePercentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getCurrentMonthBundlePercValue", "OnomBox - Meter:" + current.name + "-Get current month bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 13, "_current_month_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterCurrentMonthBundlePercentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getCurrentYearBundlePercValue", "OnomBox - Meter:" + current.name + "-Get current year bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 14, "_current_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterCurrentYearBundlePercentage);
                addStatusToSystem(toAdd);

                // Numbers 15 to 18 are the last-period bundle percentages, at positions 63 to 66.
                toAdd = new GenericStatusDesc("getLastDayBundlePercValue", "OnomBox - Meter:" + current.name + "-Get last day bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 15, "_last_day_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterLastDayBundlePercentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getLastWeekBundlePercValue", "OnomBox - Meter:" + current.name + "-Get last week bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 16, "_last_week_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterLastWeekBundlePercentage);
                addStatusToSystem(toAdd);

                toAdd = new GenericStatusDesc("getLastMonthBundlePercValue", "OnomBox - Meter:" + current.name + "-Get last month bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 17, "_last_month_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterLastMonthBundlePercentage);
                addStatusToSystem(toAdd);

                // Number 18 goes with position 66, the last member of StatusesList.
                toAdd = new GenericStatusDesc("getLastYearBundlePercValue", "OnomBox - Meter:" + current.name + "-Get last year bundle percentage", GenericStatusDesc.GenericStatusDescType.NoKNXgad, 0, null, html_name, current.index, current, 18, "_last_year_bundle_comm_obj", (int)StatusCategory.OnomBox, 10, (int)StatusesList.EnergyMeterLastYearBundlePercentage);
                addStatusToSystem(toAdd);
            }

			
		}

        

		#endregion

        #region properties grid and updated events

        /// <summary>
        /// Browsable flags are changed on the attribute instances in place. They are recomputed
        /// every time the object is selected so that the grid matches this object's current
        /// settings.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            // Called on every selection, so one object's flags never decide what another box's
            // grid shows.
            updateProperties();
        }

        /// <summary>
        /// Removes this probe's datapoint from the gateway, matched by slave and address. This must
        /// run before the slave, address or gateway changes, otherwise the old datapoint can no
        /// longer be found. An address of 0 means no datapoint exists, so nothing is done.
        /// </summary>
        private void removeT1probeFromModbus()
        {
            // remove T1 probe
            if (_T1_probe_modbus_gateway != null)
            {
                // Nothing is removed when no gateway is set, so a probe whose gateway was never
                // resolved leaves every gateway untouched.
                if ((_T1_probe_modbus_address != 0) && (_T1_probe_modbus_address != 0))
                {
                    // The gateway finds the datapoint by slave and address, so both fields must
                    // still hold the values used when it was added.
                    _T1_probe_modbus_gateway.removeDataPointBySlaveAndAddress(_T1_probe_modbus_slave, _T1_probe_modbus_address);
                }
            }
        }
        /// <summary>
        /// Adds the probe datapoint to the gateway and reads it with Modbus function 03. Any
        /// datapoint with the same slave and address is removed first, so repeated calls leave a
        /// single entry.
        /// </summary>
        private void recreateT1probeIntoModbus()
        {
            // re add T1 probe
            if (_T1_probe_modbus_gateway != null)
            {
                // With address 0 nothing is added. Setting address 0 is therefore the way to leave
                // a probe without a datapoint.
                if ((_T1_probe_modbus_address != 0) && (_T1_probe_modbus_address != 0))
                {
                    // Removing first means calling this twice, or after a partial change, never
                    // leaves two datapoints with the same slave and address.
                    _T1_probe_modbus_gateway.removeDataPointBySlaveAndAddress(_T1_probe_modbus_slave, _T1_probe_modbus_address);
                    // The new datapoint is built from the current field values, so callers must
                    // update slave, address or datatype before calling this.
                    SysGatewayModbusDataPoint toAdd1 = new SysGatewayModbusDataPoint();
                    string dp_name = "Onom T1 probe value";
                    toAdd1.name = dp_name;
                    toAdd1.slave_address = _T1_probe_modbus_slave;
                    toAdd1.data_address = _T1_probe_modbus_address;
                    toAdd1.data_type = _T1_probe_modbus_datatype;
                    // Modbus function 3 reads holding registers.
                    toAdd1.function_read = SysGatewayModbusFunctionType.Funct03;
                    // The gateway holds the only copy of this datapoint. This class keeps no
                    // reference to it and finds it again by slave and address.
                    _T1_probe_modbus_gateway.addNewDataPoint(toAdd1);
                }
            }
        }
        /// <summary>
        /// Same as removeT1probeFromModbus, for the T2 settings.
        /// </summary>
        private void removeT2probeFromModbus()
        {
            // remove T2 probe
            if (_T2_probe_modbus_gateway != null)
            {
                // Like the T1 version, this only acts when a gateway is set and the address is
                // non-zero.
                if ((_T2_probe_modbus_address != 0) && (_T2_probe_modbus_address != 0))
                {
                    // Must run while the T2 slave and address fields still hold their old values.
                    _T2_probe_modbus_gateway.removeDataPointBySlaveAndAddress(_T2_probe_modbus_slave, _T2_probe_modbus_address);
                }
            }
        }
        /// <summary>
        /// Same as recreateT1probeIntoModbus, for the T2 settings. Any datapoint with the same
        /// slave and address is removed first.
        /// </summary>
        private void recreateT2probeIntoModbus()
        {
            // re add T2 probe
            if (_T2_probe_modbus_gateway != null)
            {
                // Builds nothing when the T2 gateway is null or the address is 0.
                if ((_T2_probe_modbus_address != 0) && (_T2_probe_modbus_address != 0))
                {
                    // Clears any datapoint at the same slave and address first, so repeated calls
                    // keep one entry.
                    _T2_probe_modbus_gateway.removeDataPointBySlaveAndAddress(_T2_probe_modbus_slave, _T2_probe_modbus_address);
                    SysGatewayModbusDataPoint toAdd1 = new SysGatewayModbusDataPoint();
                    string dp_name = "Onom T1 probe value";
                    toAdd1.name = dp_name;
                    toAdd1.slave_address = _T2_probe_modbus_slave;
                    toAdd1.data_address = _T2_probe_modbus_address;
                    toAdd1.data_type = _T2_probe_modbus_datatype;
                    toAdd1.function_read = SysGatewayModbusFunctionType.Funct03;
                    // The datapoint's slave, address and type come from the T2 fields.
                    _T2_probe_modbus_gateway.addNewDataPoint(toAdd1);
                }
            }
        }
        /// <summary>
        /// Shows or hides grid rows by writing the private "browsable" field of each
        /// BrowsableAttribute through reflection. Every property named here must exist and carry a
        /// Browsable attribute, otherwise the lookup returns null and the call throws.
        /// </summary>
        public void updateProperties()
        {
            //Browsable EnergySupply_counter attribute turn on/off
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(this)["EnergySupply_counter"];
            // Indexing Attributes by type returns the property's BrowsableAttribute instance. The
            // setter then writes into that instance.
            BrowsableAttribute browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
            // commonDefs.BrowsableField names the private field inside BrowsableAttribute. If that
            // name does not exist, GetField returns null and SetValue throws.
            FieldInfo browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            // The EnergySupply_counter row is shown only while its enable flag is on.
            browsableField.SetValue(browsableAttribute, _EnergySupply_counter_enable);

            // visibility per P1
            if (_P1_enable == true)
            {
                //Browsable P1_serial_port_num attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["P1_serial_port_num"];
                // Inside this branch _P1_enable is true, so each P1 row below is set to visible.
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                // Passing _P1_enable here is the same as passing true, because of the enclosing
                // test.
                browsableField.SetValue(browsableAttribute, _P1_enable);

                //Browsable P1_dsrm_version attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["P1_dsrm_version"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _P1_enable);

                //Browsable P1_enable_fault_alert attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["P1_enable_fault_alert"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _P1_enable);

                //Browsable P1_alert_message attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["P1_alert_message"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                // Within an enabled P1, the alert message row follows the fault-alert flag and not
                // the P1 flag itself.
                browsableField.SetValue(browsableAttribute, _P1_enable_fault_alert);
            }
            else
            {
                //Browsable P1_serial_port_num attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["P1_serial_port_num"];
                // With P1 off, all four P1 rows are hidden, whatever the fault-alert flag says.
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                // Hidden even when a port number is stored. The value stays in the field and in
                // the XML.
                browsableField.SetValue(browsableAttribute, false);

                //Browsable P1_dsrm_version attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["P1_dsrm_version"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                //Browsable P1_enable_fault_alert attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["P1_enable_fault_alert"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                //Browsable P1_alert_message attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["P1_alert_message"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);
            }

            // visibility per T1 probe
            if (_T1_probe_enable == true)
            {
                //Browsable T1_probe_name attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_name"];
                // The name, correction and bus rows are shown for any enabled probe. Only the
                // bus-specific rows depend on the bus.
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, true);

                // The row is looked up by property name, so renaming the property without changing
                // this string breaks the lookup.
                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_correction_factor"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, true);

                // The bus row stays visible, so the user can switch between KNX and Modbus.
                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_bus"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, true);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_group"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                // Only the fields of the selected bus are shown. KNX shows the group address, and
                // Modbus shows the gateway, slave, address and data type.
                browsableField.SetValue(browsableAttribute, _T1_probe_bus == OnomAvailableBuses.KNX);

                // The four Modbus rows use the same test, so they always appear or disappear
                // together.
                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_modbus_gateway"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                // Example: bus Modbus shows the gateway row and hides the group row, and bus KNX
                // does the opposite.
                browsableField.SetValue(browsableAttribute, _T1_probe_bus == OnomAvailableBuses.Modbus);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_modbus_slave"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _T1_probe_bus == OnomAvailableBuses.Modbus);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_modbus_address"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _T1_probe_bus == OnomAvailableBuses.Modbus);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_modbus_datatype"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _T1_probe_bus == OnomAvailableBuses.Modbus);
            }
            else
            {
                //Browsable T1_probe_name attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_name"];
                // A disabled probe hides all eight of its rows, whatever its bus is.
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_correction_factor"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_bus"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_group"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_modbus_gateway"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_modbus_slave"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_modbus_address"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T1_probe_modbus_datatype"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);
            }

            // visibility per T2 probe
            if (_T2_probe_enable == true)
            {
                //Browsable T2_probe_name attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_name"];
                // T2 follows the same visibility rules as T1, using the T2 fields.
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, true);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_correction_factor"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, true);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_bus"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, true);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_group"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                // The group row is shown only for KNX.
                browsableField.SetValue(browsableAttribute, _T2_probe_bus == OnomAvailableBuses.KNX);

                // The gateway row is shown only for Modbus. Slave, address and datatype below use
                // the same test.
                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_modbus_gateway"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _T2_probe_bus == OnomAvailableBuses.Modbus);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_modbus_slave"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _T2_probe_bus == OnomAvailableBuses.Modbus);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_modbus_address"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _T2_probe_bus == OnomAvailableBuses.Modbus);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_modbus_datatype"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, _T2_probe_bus == OnomAvailableBuses.Modbus);
            }
            else
            {
                //Browsable T2_probe_name attribute turn on/off
                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_name"];
                // With T2 disabled, its eight rows are hidden.
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_correction_factor"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_bus"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_group"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_modbus_gateway"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_modbus_slave"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_modbus_address"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                browsableField.SetValue(browsableAttribute, false);

                propertyDescriptor = TypeDescriptor.GetProperties(this)["T2_probe_modbus_datatype"];
                browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
                browsableField = browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                // Last row change. The refresh below runs once, after every flag has been set.
                browsableField.SetValue(browsableAttribute, false);
            }

            // Asks the grid to redraw so the changed Browsable flags take effect.
            if (propEditorRefresh != null) propEditorRefresh();
        }

        //Global
        [Browsable(true)]
        [PropertyOrder(50)]
        public double default_bundle_personal_consumption
        {
            // Yearly bundle written to XML with InvariantCulture, for example 1234.5 is stored as
            // "1234.5", so that init can parse it back.
            get { return _default_bundle_personal_consumption; }
            set 
            { 
                // Only the field and the attribute change here. No command or status is rebuilt.
                _default_bundle_personal_consumption = value;

                ((XmlElement)this.my_node).SetAttribute("default_bundle_personal",_default_bundle_personal_consumption.ToString(CultureInfo.InvariantCulture));
            }
        }


        /// <summary>
        /// Edited through the collection editor. IgnoreSetUndo keeps assignments to this property
        /// out of undo tracking.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(70)]
        [Editor(typeof(SysOnomCountersCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [IgnoreSetUndo]
        public Dictionary<int, SysOnomCounter> counters
        {
            // Returns the live dictionary, so the collection editor changes _counters directly.
            get { return _counters; }
            // Replacing the dictionary does not touch the XML and does not rebuild commands or
            // statuses.
            set { _counters = value;}
        }

        //P1
        [Browsable(true)]
        [PropertyOrder(90)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool P1_enable
        {
            // Each setter below writes its value straight into my_node, so the project XML always
            // matches the fields. Flags are written as "1"/"0" and enums as their integer values.
            get { return _P1_enable; }
            set 
            { 
                // No command or status rebuild happens here, so P1 statuses only appear on a later
                // generateStatusDescs run.
                _P1_enable = value;
                //modifico il nodo sul documento principale
                ((XmlElement)this.my_node).SetAttribute("P1_enable", (_P1_enable?"1":"0"));

                // Re-runs the grid visibility because the P1 rows depend on this flag.
                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(95)]
        public int P1_serial_port_num
        {
            get { return _P1_serial_port_num; }
            set
            {
                // Written as a plain integer, which init reads back with int.TryParse.
                _P1_serial_port_num = value;

                ((XmlElement)this.my_node).SetAttribute("P1_serial_port_num", _P1_serial_port_num.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(100)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysDsrm_versions_enum P1_dsrm_version
        {
            get { return _P1_dsrm_version; }
            set
            {
                // Example: _5 is written as "2" and _3minus as "0".
                _P1_dsrm_version = value;

                ((XmlElement)this.my_node).SetAttribute("P1_dsrm_version", ((int)_P1_dsrm_version).ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(105)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool P1_enable_fault_alert
        {
            get { return _P1_enable_fault_alert; }
            set
            {
                // Saved as "1" or "0", the only form init recognises.
                _P1_enable_fault_alert = value;
                ((XmlElement)this.my_node).SetAttribute("P1_enable_fault_alert", (_P1_enable_fault_alert ? "1" : "0"));

                // Re-runs the grid visibility because the alert message row depends on this flag.
                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(110)]
        public string P1_alert_message
        {
            get { return _P1_alert_message; }
            set
            {
                // Written as given. Note that init skips an empty value when reading it back.
                _P1_alert_message = value;
                ((XmlElement)this.my_node).SetAttribute("P1_alert_message", _P1_alert_message);
            }
        }

        [Browsable(true)]
        [PropertyOrder(150)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool EnergySupply_counter_enable
        {
            get { return _EnergySupply_counter_enable; }
            set
            {
                // Saved in the "1"/"0" form that init expects.
                _EnergySupply_counter_enable = value;
                ((XmlElement)this.my_node).SetAttribute("EnergySupply_counter_enable", (_EnergySupply_counter_enable ? "1" : "0"));

                // Recomputes the grid, so the EnergySupply_counter row appears or disappears at
                // once.
                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(155)]
        [Editor(typeof(SysOnomCountersCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public SysOnomCounter EnergySupply_counter
        {
            get { return _EnergySupply_counter; }
            set
            {
                // Only the field is assigned. Nothing is written to my_node and the grid is not
                // refreshed.
                _EnergySupply_counter = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(200)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool T1_probe_enable
        {
            get { return _T1_probe_enable; }
            // Modbus changes and command/status regeneration happen only when the value actually
            // changes. The XML and the grid are updated on every assignment.
            set
            {
                // Assigning the current value skips the datapoint and regeneration steps, but the
                // XML write and the grid refresh below still run.
                if (_T1_probe_enable != value)
                {
                    // The flag changes before the datapoint helpers run. Those helpers test only
                    // the gateway and address, not this flag.
                    _T1_probe_enable = value;

                    // se disabilitato
                    if (_T1_probe_enable == false)
                    {
                        // remove T1 probe
                        if (_T1_probe_bus == OnomAvailableBuses.Modbus)
                        {
                            // Only when the bus is Modbus. A KNX probe has no datapoint to remove.
                            removeT1probeFromModbus();
                        }
                    }
                    else
                    {
                        // re add T1 probe
                        if (_T1_probe_bus == OnomAvailableBuses.Modbus)
                        {
                            // Adds nothing if the gateway is still null, for example when the
                            // probe was disabled at load and no gateway was resolved.
                            recreateT1probeIntoModbus();
                        }
                    }

                    // Adds or removes the probe command and status 80 to match the new flag.
                    updateCommandsAndStatus();
                }

                ((XmlElement)this.my_node).SetAttribute("T1_probe_enable", (_T1_probe_enable ? "1" : "0"));

                // Shows or hides the eight T1 rows to match the new flag.
                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(210)]
        public string T1_probe_name
        {
            get { return _T1_probe_name; }
            set
            {
                // Only the field and the XML change. No description is rebuilt.
                _T1_probe_name = value;
                ((XmlElement)this.my_node).SetAttribute("T1_probe_name", _T1_probe_name);
            }
        }

        [Browsable(true)]
        [PropertyOrder(220)]
        public double T1_probe_correction_factor
        {
            get { return _T1_probe_correction_factor; }
            set
            {
                // Written with InvariantCulture under T1_probe_correction, the name init reads.
                _T1_probe_correction_factor = value;
                ((XmlElement)this.my_node).SetAttribute("T1_probe_correction", _T1_probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Browsable(true)]
        [PropertyOrder(230)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public OnomAvailableBuses T1_probe_bus
        {
            get { return _T1_probe_bus; }
            // Leaving Modbus removes the datapoint while _T1_probe_bus still says Modbus. Setting
            // Modbus, even when it was already Modbus, recreates the datapoint, which removes any
            // duplicate first.
            set
            {
                // se ero modbus, e non lo sono più
                if (value != OnomAvailableBuses.Modbus)
                {
                    // remove T1 probe
                    if (_T1_probe_bus == OnomAvailableBuses.Modbus)
                    {
                        // Runs before the bus field changes, while the stored bus still says
                        // Modbus.
                        removeT1probeFromModbus();
                    }
                }
                // Assigned between the removal and the re-creation, so a switch from KNX to Modbus
                // adds the datapoint.
                _T1_probe_bus = value;
                // se sono modbus adesso...(ho compreso i precedenti)
                if (_T1_probe_bus == OnomAvailableBuses.Modbus)
                {
                    // Also runs for a Modbus-to-Modbus assignment. The re-creation removes the old
                    // datapoint first, so the result is still one entry.
                    recreateT1probeIntoModbus();
                }
                ((XmlElement)this.my_node).SetAttribute("T1_probe_bus", ((int)_T1_probe_bus).ToString());

                // Switches the grid between the KNX group row and the four Modbus rows.
                updateProperties();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(240)]
        [Editor(typeof(KnxReadGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup T1_probe_group
        {
            get { return _T1_probe_group; }
            set
            {
                // The value must not be null, because ToString is called on it. init rebuilds the
                // group from this string.
                _T1_probe_group = value;

                ((XmlElement)this.my_node).SetAttribute("T1_probe_group", _T1_probe_group.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(245)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus T1_probe_modbus_gateway
        {
            get { return _T1_probe_modbus_gateway; }
            // The datapoint is removed from the old gateway before the reference is swapped, then
            // recreated on the new one. Setting null removes it without adding it anywhere. The
            // gateway is written to the XML by its index (-1 for none), not to JSON.
            set
            {
                // se non è lo stesso
                if (value != this._T1_probe_modbus_gateway)
                {
                    // The removal targets the old gateway, because the field has not been replaced
                    // yet.
                    removeT1probeFromModbus();
                    // Reference comparison decided that this is a different gateway. Setting null
                    // leaves the probe without a gateway.
                    _T1_probe_modbus_gateway = value;
                    // Runs whatever the enable flag and bus are, provided the new gateway is set
                    // and the address is non-zero.
                    recreateT1probeIntoModbus();
                }
                else
                {
                    // se è lo stesso non devo fare niente
                    _T1_probe_modbus_gateway = value;
                }
                ((XmlElement)this.my_node).SetAttribute("T1_probe_modbus_gateway", (value == null ? -1 : value.index).ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(250)]
        public byte T1_probe_modbus_slave
        {
            get { return _T1_probe_modbus_slave; }
            // The old datapoint is removed using the previous slave before the field changes, then
            // recreated with the new slave. With no gateway, only the field and the XML are
            // updated.
            set 
            {
                if (_T1_probe_modbus_gateway != null)
                {
                    // The removal uses the old slave. Changing the field first would leave the old
                    // datapoint on the gateway.
                    removeT1probeFromModbus();
                    _T1_probe_modbus_slave = value;
                    recreateT1probeIntoModbus();
                }
                else
                {
                    // With no gateway there is no datapoint to move, so only the field and the XML
                    // change.
                    _T1_probe_modbus_slave = value;
                }
                ((XmlElement)this.my_node).SetAttribute("T1_probe_modbus_slave", _T1_probe_modbus_slave.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(260)]
        public ushort T1_probe_modbus_address
        {
            get { return _T1_probe_modbus_address; }
            // Same remove-then-recreate order as the slave setter. Setting 0 removes the old
            // datapoint and adds no new one.
            set 
            {
                if (_T1_probe_modbus_gateway != null)
                {
                    // Example: changing the address from 100 to 0 removes the datapoint at 100,
                    // and the re-creation then adds nothing.
                    removeT1probeFromModbus();
                    _T1_probe_modbus_address = value;
                    recreateT1probeIntoModbus();
                }
                else
                {
                    _T1_probe_modbus_address = value;
                }
                ((XmlElement)this.my_node).SetAttribute("T1_probe_modbus_address", _T1_probe_modbus_address.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(270)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayModbusDataType T1_probe_modbus_datatype
        {
            get { return _T1_probe_modbus_datatype; }
            // The datatype is part of the datapoint, so the datapoint is removed and recreated to
            // apply the change.
            set 
            {
                if (_T1_probe_modbus_gateway != null)
                {
                    // The old datapoint goes first, because the new datapoint carries the data
                    // type and is built from the field.
                    removeT1probeFromModbus();
                    _T1_probe_modbus_datatype = value;
                    recreateT1probeIntoModbus();
                }
                else
                {
                    _T1_probe_modbus_datatype = value;
                }
                ((XmlElement)this.my_node).SetAttribute("T1_probe_modbus_datatype", ((int)_T1_probe_modbus_datatype).ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(300)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool T2_probe_enable
        {
            get { return _T2_probe_enable; }
            // Same rules as T1_probe_enable. Regeneration adds or removes status 85.
            set
            {
                if (_T2_probe_enable != value)
                {
                    // The flag changes first, then the T2 datapoint is added or removed when the
                    // bus is Modbus.
                    _T2_probe_enable = value;

                    // se disabilitato
                    if (_T2_probe_enable == false)
                    {
                        // remove T2 probe
                        if (_T2_probe_bus == OnomAvailableBuses.Modbus)
                        {
                            removeT2probeFromModbus();
                        }
                    }
                    else
                    {
                        // re add T2 probe
                        if (_T2_probe_bus == OnomAvailableBuses.Modbus)
                        {
                            recreateT2probeIntoModbus();
                        }
                    }

                    // Rebuilds commands and statuses, so setT2Offset and status 85 follow the new
                    // flag.
                    updateCommandsAndStatus();
                }

                ((XmlElement)this.my_node).SetAttribute("T2_probe_enable", (_T2_probe_enable ? "1" : "0"));

                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(310)]
        public string T2_probe_name
        {
            get { return _T2_probe_name; }
            set
            {
                // Changes only the field and the XML.
                _T2_probe_name = value;
                ((XmlElement)this.my_node).SetAttribute("T2_probe_name", _T2_probe_name);
            }
        }

        [Browsable(true)]
        [PropertyOrder(320)]
        public double T2_probe_correction_factor
        {
            get { return _T2_probe_correction_factor; }
            set
            {
                // Saved under T2_probe_correction with InvariantCulture, so "0.5" reads back the
                // same on any locale.
                _T2_probe_correction_factor = value;
                ((XmlElement)this.my_node).SetAttribute("T2_probe_correction", _T2_probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Browsable(true)]
        [PropertyOrder(330)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public OnomAvailableBuses T2_probe_bus
        {
            get { return _T2_probe_bus; }
            // Same ordering as T1_probe_bus: the datapoint is removed before the bus field
            // changes, and recreated whenever the bus is Modbus.
            set
            {
                // se ero modbus, e non lo sono più
                if (value != OnomAvailableBuses.Modbus)
                {
                    // remove T2 probe
                    if (_T2_probe_bus == OnomAvailableBuses.Modbus)
                    {
                        // Runs while _T2_probe_bus still holds Modbus, just before the field
                        // changes.
                        removeT2probeFromModbus();
                    }
                }
                _T2_probe_bus = value;
                // se sono modbus adesso...(ho compreso i precedenti)
                if (_T2_probe_bus == OnomAvailableBuses.Modbus)
                {
                    // Runs for every Modbus assignment. The duplicate removal inside keeps a
                    // single datapoint.
                    recreateT2probeIntoModbus();
                }
                ((XmlElement)this.my_node).SetAttribute("T2_probe_bus", ((int)_T2_probe_bus).ToString());

                updateProperties();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(340)]
        [Editor(typeof(KnxReadGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup T2_probe_group
        {
            get { return _T2_probe_group; }
            set
            {
                // Must not be null, for the same ToString reason as T1_probe_group.
                _T2_probe_group = value;

                ((XmlElement)this.my_node).SetAttribute("T2_probe_group", _T2_probe_group.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(345)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus T2_probe_modbus_gateway
        {
            get { return _T2_probe_modbus_gateway; }
            // Same as T1_probe_modbus_gateway: remove from the old gateway, swap the reference,
            // then recreate on the new one.
            set
            {
                // se non è lo stesso
                if (value != this._T2_probe_modbus_gateway)
                {
                    // Uses the old gateway reference, before the assignment below.
                    removeT2probeFromModbus();
                    _T2_probe_modbus_gateway = value;
                    recreateT2probeIntoModbus();
                }
                else
                {
                    // se è lo stesso non devo fare niente
                    _T2_probe_modbus_gateway = value;
                }
                ((XmlElement)this.my_node).SetAttribute("T2_probe_modbus_gateway", (value == null ? -1 : value.index).ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(350)]
        public byte T2_probe_modbus_slave
        {
            get { return _T2_probe_modbus_slave; }
            // The old slave is removed before the field changes, then the datapoint is recreated
            // with the new value.
            set 
            {
                if (_T2_probe_modbus_gateway != null)
                {
                    // The old slave is removed before the new value is stored.
                    removeT2probeFromModbus();
                    _T2_probe_modbus_slave = value;
                    recreateT2probeIntoModbus();
                }
                else
                {
                    _T2_probe_modbus_slave = value;
                }
                ((XmlElement)this.my_node).SetAttribute("T2_probe_modbus_slave", _T2_probe_modbus_slave.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(360)]
        public ushort T2_probe_modbus_address
        {
            get { return _T2_probe_modbus_address; }
            // The old address is removed before the field changes. A new address of 0 leaves no
            // datapoint behind.
            set 
            {
                if (_T2_probe_modbus_gateway != null)
                {
                    // A new address of 0 removes the old datapoint and adds nothing.
                    removeT2probeFromModbus();
                    _T2_probe_modbus_address = value;
                    recreateT2probeIntoModbus();
                }
                else
                {
                    _T2_probe_modbus_address = value;
                }
                ((XmlElement)this.my_node).SetAttribute("T2_probe_modbus_address", _T2_probe_modbus_address.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(370)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayModbusDataType T2_probe_modbus_datatype
        {
            get { return _T2_probe_modbus_datatype; }
            // The datapoint is removed and recreated so the gateway uses the new data type.
            set
            {
                if (_T2_probe_modbus_gateway != null)
                {
                    // The remove-then-recreate sequence makes the gateway use the new data type.
                    removeT2probeFromModbus();
                    _T2_probe_modbus_datatype = value;
                    recreateT2probeIntoModbus();
                }
                else
                {
                    _T2_probe_modbus_datatype = value;
                }
                ((XmlElement)this.my_node).SetAttribute("T2_probe_modbus_datatype", ((int)_T2_probe_modbus_datatype).ToString());
            }
        }

        #endregion

        /// <summary>
        /// Command and status groups of the box: the energy-meter group the Iris box uses too.
        /// </summary>
        public enum CommandCategory { OnomBox = 7 }
        /// <summary>
        /// Also 7. Both category enums are cast to int when each description is built.
        /// </summary>
        public enum StatusCategory { OnomBox = 7 }

        /// <summary>
        /// Command codes (the gateway's numbers are not known: in order from 0).
        /// </summary>
        public enum CommandsList { resetAllCounters, setPersonalCunsumptionYearBundle, setMeterYearBundle, setT1Offset, setT2Offset }

        /// <summary>
        /// Display order of the statuses, in the order generateStatusDescs publishes them.
        /// </summary>
        public enum StatusesList
        {
            /// <summary>
            /// Position 0. The generators pass these positions, cast to int, as the last argument
            /// of each description.
            /// </summary>
            P1_cons_current_day,
            P1_cons_current_week,
            P1_cons_current_month,
            P1_cons_current_year,
            P1_cons_last_day,
            P1_cons_last_week,
            P1_cons_last_month,
            P1_cons_last_year,
            P1_cons_current_day_bundle_percentage,
            P1_cons_current_week_bundle_percentage,
            P1_cons_current_month_bundle_percentage,
            P1_cons_current_year_bundle_percentage,
            P1_cons_last_day_bundle_percentage,
            P1_cons_last_week_bundle_percentage,
            P1_cons_last_month_bundle_percentage,
            P1_cons_last_year_bundle_percentage,
            /// <summary>
            /// Position 16, passed by status number 17 (getP1ProdActualValue).
            /// </summary>
            P1_prod_actual_value,
            P1_prod_current_day,
            P1_prod_current_week,
            P1_prod_current_month,
            P1_prod_current_year,
            P1_prod_last_day,
            P1_prod_last_week,
            P1_prod_last_month,
            P1_prod_last_year,
            /// <summary>
            /// Position 25, passed by status number 30.
            /// </summary>
            P1_fails,
            /// <summary>
            /// Position 26, the first box-level bundle, passed by status number 40.
            /// </summary>
            pers_cons_year_bundle,
            pers_cons_day_bundle,
            pers_cons_remaining_bundle,
            build_cons_year_bundle,
            build_cons_day_bundle,
            build_cons_remaining_bundle,
            pers_cons_current_day_bundle_percentage,
            pers_cons_current_week_bundle_percentage,
            pers_cons_current_month_bundle_percentage,
            pers_cons_current_year_bundle_percentage,
            pers_cons_last_day_bundle_percentage,
            pers_cons_last_week_bundle_percentage,
            pers_cons_last_month_bundle_percentage,
            pers_cons_last_year_bundle_percentage,
            pers_cons_current_day_value,
            pers_cons_current_week_value,
            pers_cons_current_month_value,
            pers_cons_current_year_value,
            /// <summary>
            /// Position 44, passed with status number 80 for the first probe.
            /// </summary>
            temp_probe1,
            temp_probe2,
            /// <summary>
            /// Position 46, passed with status number 90.
            /// </summary>
            start_date,
            /// <summary>
            /// Position 47, the first per-counter entry. Per-counter numbers restart at 0, while
            /// positions continue from here.
            /// </summary>
            EnergyMeterActualValue,
            EnergyMeterYearBundle,
            EnergyMeterDayBundle,
            /// <summary>
            /// Position 50, passed with per-counter status number 19.
            /// </summary>
            EnergyMeterRemainingBundle,
            EnergyMeterCurrentDay,
            EnergyMeterCurrentWeek,
            EnergyMeterCurrentMonth,
            EnergyMeterCurrentYear,
            EnergyMeterLastDay,
            EnergyMeterLastWeek,
            EnergyMeterLastMonth,
            EnergyMeterLastYear,
            EnergyMeterCurrentDayBundlePercentage,
            EnergyMeterCurrentWeekBundlePercentage,
            EnergyMeterCurrentMonthBundlePercentage,
            EnergyMeterCurrentYearBundlePercentage,
            EnergyMeterLastDayBundlePercentage,
            EnergyMeterLastWeekBundlePercentage,
            EnergyMeterLastMonthBundlePercentage,
            /// <summary>
            /// Position 66, used by per-counter status number 18.
            /// </summary>
            EnergyMeterLastYearBundlePercentage,
        }
    }
}
