/*
 * Exposes settings for humidity probes 2 and 3 and CO2 probes 1 to 3 as editable properties. Each
 * property reads and writes one probe record: H2 is `_humidity_Probes[1]`, H3 is
 * `_humidity_Probes[2]`, and CO2_1 to CO2_3 are `_CO2_Probes[0]` to `_CO2_Probes[2]`. Most setters
 * mirror the new value into an attribute on `my_node`, so the XML element stays in step with the
 * record. Setters that change how a probe is reached over Modbus call `removeProbeFromModbus`
 * first, change the field, then call `recreateProbeIntoModbus`. The enable and bus setters finish
 * with `updateProperties`, and the enable setter also calls `updateCommandsAndStatus` when the
 * flag actually changes.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
namespace sysComponents
{
    public partial class SysIrisBox : SysGenericObj
    {

        /// <summary>
        /// Bus selection for the probe at `_humidity_Probes[1]`. The setter keeps the probe's
        /// Modbus registration in line with whether the chosen bus is Modbus, then stores the enum
        /// in the XML as its integer value.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(423)]
        public SysIrisAvailableBuses H2_probe_bus
        {
            get
            {
                return _humidity_Probes[1]._probe_bus;
            }
            set
            {
                // The probe is unregistered only when it moves off Modbus. For example, going from
                // Modbus to another bus calls remove; going from another bus to another bus calls
                // nothing here.
                if (value != SysIrisAvailableBuses.Modbus && _humidity_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus)
                    removeProbeFromModbus(_humidity_Probes[1]);

                // The assignment sits between the two checks. The first check must see the old bus
                // and the second must see the new one.
                _humidity_Probes[1]._probe_bus = value;

                // This branch runs whenever the resulting bus is Modbus, including when it was
                // already Modbus. In that case recreate is called without a preceding remove.
                if (_humidity_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus)
                    recreateProbeIntoModbus(_humidity_Probes[1]);

                (my_node as XmlElement).SetAttribute("H2_probe_bus", ((int)_humidity_Probes[1]._probe_bus).ToString());
                // Runs last, after both the probe record and the XML attribute hold the new bus.
                updateProperties();
            }
        }

        /// <summary>
        /// KNX group for probe index 1. The value is stored as is and written to the XML through
        /// its `ToString`, so the setter needs a non-null group or that call throws.
        /// </summary>
        [Browsable(true), ReadOnly(false), commComponents.GlobalizedPropertyGrid.PropertyOrder(424)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverterAttribute(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup H2_probe_group
        {
            get
            {
                return _humidity_Probes[1]._probe_group;
            }
            // `my_node` must be an `XmlElement`. The `as` cast yields null otherwise, and the
            // `SetAttribute` call then throws a `NullReferenceException`. The same holds for every
            // setter in this file.
            set
            {
                _humidity_Probes[1]._probe_group = value;
                (my_node as XmlElement).SetAttribute("H2_probe_group", _humidity_Probes[1]._probe_group.ToString());
            }
        }

        /// <summary>
        /// Modbus gateway for probe index 1, marked `JsonIgnore` so it stays out of JSON output.
        /// Unlike the other setters, this one writes no XML attribute.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(425)]
        [TypeConverter(typeof(UIGatewayModbusConverter)), JsonIgnore]
        public SysGatewayModbus H2_probe_modbus_gateway
        {
            get
            {
                return _humidity_Probes[1]._probe_modbus_gateway;
            }
            set
            {
                // Only a different gateway triggers re-registration. Assigning the same gateway
                // falls to the else branch, which just stores the same value again.
                if (value != _humidity_Probes[1]._probe_modbus_gateway)
                {
                    // Remove runs while the record still points at the old gateway, and recreate
                    // runs after it points at the new one. The remove call is made whatever the
                    // probe's bus or enable state is.
                    removeProbeFromModbus(_humidity_Probes[1]);
                    _humidity_Probes[1]._probe_modbus_gateway = value;
                    recreateProbeIntoModbus(_humidity_Probes[1]);
                }
                else
                    _humidity_Probes[1]._probe_modbus_gateway = value;
            }
        }

        /// <summary>
        /// Modbus slave number for probe index 1, kept as a byte so values run from 0 to 255.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(426)]
        public byte H2_probe_modbus_slave
        {
            get
            {
                return _humidity_Probes[1]._probe_modbus_slave;
            }
            set
            {
                // Re-registration happens only when a gateway is set. Without one, the value is
                // just stored and written to the XML.
                if (_humidity_Probes[1]._probe_modbus_gateway != null)
                {
                    // For example, changing the slave from 1 to 2 hands remove the record with 1
                    // and recreate the record with 2. Swapping the order around the assignment
                    // would give both calls the new slave.
                    removeProbeFromModbus(_humidity_Probes[1]);
                    _humidity_Probes[1]._probe_modbus_slave = value;
                    recreateProbeIntoModbus(_humidity_Probes[1]);
                }
                else
                    _humidity_Probes[1]._probe_modbus_slave = value;

                (my_node as XmlElement).SetAttribute("H2_probe_modbus_slave", _humidity_Probes[1]._probe_modbus_slave.ToString());
            }
        }

        /// <summary>
        /// Modbus register address for probe index 1, a ushort from 0 to 65535, handled like the
        /// slave number. With a gateway set, the probe is unregistered under the old address and
        /// re-registered under the new one; either way the decimal value is written to the XML.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(427)]
        public ushort H2_probe_modbus_address
        {
            get
            {
                return _humidity_Probes[1]._probe_modbus_address;
            }
            set
            {
                if (_humidity_Probes[1]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_humidity_Probes[1]);
                    _humidity_Probes[1]._probe_modbus_address = value;
                    recreateProbeIntoModbus(_humidity_Probes[1]);
                }
                else
                    _humidity_Probes[1]._probe_modbus_address = value;

                (my_node as XmlElement).SetAttribute("H2_probe_modbus_address", _humidity_Probes[1]._probe_modbus_address.ToString());
            }
        }

        /// <summary>
        /// Modbus data type for probe index 1. It follows the same gateway-guarded remove, assign
        /// and recreate sequence as the slave and address, and is written to the XML as the integer
        /// value of the enum.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(428)]
        public SysGatewayModbusDataType H2_probe_modbus_datatype
        {
            get
            {
                return _humidity_Probes[1]._probe_modbus_datatype;
            }
            set
            {
                if (_humidity_Probes[1]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_humidity_Probes[1]);
                    _humidity_Probes[1]._probe_modbus_datatype = value;
                    recreateProbeIntoModbus(_humidity_Probes[1]);
                }
                else
                    _humidity_Probes[1]._probe_modbus_datatype = value;

                (my_node as XmlElement).SetAttribute("H2_probe_modbus_datatype", ((int)_humidity_Probes[1]._probe_modbus_datatype).ToString());
            }
        }

        /// <summary>
        /// Modbus factor for probe index 1. It is only stored, with no remove or recreate call, so
        /// changing it does not touch the probe's Modbus registration.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(429)]
        public double H2_probe_modbus_factor
        {
            get
            {
                return _humidity_Probes[1]._probe_modbus_factor;
            }
            // `InvariantCulture` fixes the decimal separator, so 1.5 is written as "1.5" and not
            // "1,5" under locales that use a comma.
            set
            {
                _humidity_Probes[1]._probe_modbus_factor = value;
                (my_node as XmlElement).SetAttribute("H2_probe_modbus_factor", _humidity_Probes[1]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Enable flag for the probe at `_humidity_Probes[2]`. Register and status updates happen
        /// only on a real change, while the XML attribute and `updateProperties` run on every
        /// assignment.
        /// </summary>
        [TypeConverter(typeof(commComponents.MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(440)]
        [Browsable(true)]
        public bool H3_probe_enable
        {
            get
            {
                return _humidity_Probes[2]._probe_enable;
            }
            set
            {
                // Setting the current value again skips this block. For example, assigning true to
                // an enabled probe only rewrites "1" and calls `updateProperties`.
                if (_humidity_Probes[2]._probe_enable != value)
                {
                    _humidity_Probes[2]._probe_enable = value;

                    // Disabling a probe on Modbus unregisters it, and enabling it again
                    // re-registers it. A probe on another bus gets no Modbus call either way.
                    if (!_humidity_Probes[2]._probe_enable)
                    {
                        if (_humidity_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus)
                            removeProbeFromModbus(_humidity_Probes[2]);
                    }
                    else
                    {
                        if (_humidity_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus)
                            recreateProbeIntoModbus(_humidity_Probes[2]);
                    }

                    // Called only when the flag flipped, after any Modbus change above.
                    updateCommandsAndStatus();
                }
                (my_node as XmlElement).SetAttribute("H3_probe_enable", _humidity_Probes[2]._probe_enable ? "1" : "0"); updateProperties();
            }
        }

        /// <summary>
        /// Display name of probe index 2, stored and written to the XML unchanged.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(441)]
        public string H3_probe_name
        {
            get
            {
                return _humidity_Probes[2]._probe_name;
            }
            set
            {
                _humidity_Probes[2]._probe_name = value;
                (my_node as XmlElement).SetAttribute("H3_probe_name", _humidity_Probes[2]._probe_name);
            }
        }

        /// <summary>
        /// Correction factor for probe index 2, written with `InvariantCulture` like the other
        /// doubles.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(442)]
        public double H3_probe_correction_factor
        {
            get
            {
                return _humidity_Probes[2]._probe_correction_factor;
            }
            set
            {
                // The XML attribute key here is "H3_probe_correction", which differs from the
                // property name; anything reading the attribute must use this key.
                _humidity_Probes[2]._probe_correction_factor = value;
                (my_node as XmlElement).SetAttribute("H3_probe_correction", _humidity_Probes[2]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Bus selection for probe index 2, with the same transitions as for probe index 1.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(443)]
        public SysIrisAvailableBuses H3_probe_bus
        {
            get
            {
                return _humidity_Probes[2]._probe_bus;
            }
            set
            {
                // From Modbus to another bus, the probe is unregistered before the field changes,
                // so remove still sees the Modbus bus on the record.
                if (value != SysIrisAvailableBuses.Modbus && _humidity_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus)
                    removeProbeFromModbus(_humidity_Probes[2]);

                _humidity_Probes[2]._probe_bus = value;

                // Reached for any assignment that leaves the bus at Modbus, whether it was Modbus
                // before or not.
                if (_humidity_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus)
                    recreateProbeIntoModbus(_humidity_Probes[2]);

                (my_node as XmlElement).SetAttribute("H3_probe_bus", ((int)_humidity_Probes[2]._probe_bus).ToString());
                // Called after the enum is saved as an integer attribute.
                updateProperties();
            }
        }

        /// <summary>
        /// KNX group for probe index 2. `ToString` on the group builds the attribute, so a null
        /// value throws there.
        /// </summary>
        [Browsable(true), ReadOnly(false), commComponents.GlobalizedPropertyGrid.PropertyOrder(444)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverterAttribute(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup H3_probe_group
        {
            get
            {
                return _humidity_Probes[2]._probe_group;
            }
            set
            {
                _humidity_Probes[2]._probe_group = value;
                (my_node as XmlElement).SetAttribute("H3_probe_group", _humidity_Probes[2]._probe_group.ToString());
            }
        }

        /// <summary>
        /// Gateway for probe index 2, excluded from JSON and not written to the XML by this setter.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(445)]
        [TypeConverter(typeof(UIGatewayModbusConverter)), JsonIgnore]
        public SysGatewayModbus H3_probe_modbus_gateway
        {
            get
            {
                return _humidity_Probes[2]._probe_modbus_gateway;
            }
            set
            {
                // A changed gateway moves the probe: it is removed under the old one, then
                // recreated under the new one, which may be null.
                if (value != _humidity_Probes[2]._probe_modbus_gateway)
                {
                    removeProbeFromModbus(_humidity_Probes[2]);
                    _humidity_Probes[2]._probe_modbus_gateway = value;
                    recreateProbeIntoModbus(_humidity_Probes[2]);
                }
                else
                    _humidity_Probes[2]._probe_modbus_gateway = value;
            }
        }

        /// <summary>
        /// Slave number for probe index 2. Re-registration is guarded only by the gateway being
        /// non-null; the bus and enable flag are not checked here.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(446)]
        public byte H3_probe_modbus_slave
        {
            get
            {
                return _humidity_Probes[2]._probe_modbus_slave;
            }
            set
            {
                if (_humidity_Probes[2]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_humidity_Probes[2]);
                    _humidity_Probes[2]._probe_modbus_slave = value;
                    recreateProbeIntoModbus(_humidity_Probes[2]);
                }
                else
                    _humidity_Probes[2]._probe_modbus_slave = value;

                (my_node as XmlElement).SetAttribute("H3_probe_modbus_slave", _humidity_Probes[2]._probe_modbus_slave.ToString());
            }
        }

        /// <summary>
        /// Register address for probe index 2. With a gateway set, the probe is unregistered with
        /// the old address before the new one is stored and re-registered; the decimal value is
        /// then written to the XML.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(447)]
        public ushort H3_probe_modbus_address
        {
            get
            {
                return _humidity_Probes[2]._probe_modbus_address;
            }
            set
            {
                if (_humidity_Probes[2]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_humidity_Probes[2]);
                    _humidity_Probes[2]._probe_modbus_address = value;
                    recreateProbeIntoModbus(_humidity_Probes[2]);
                }
                else
                    _humidity_Probes[2]._probe_modbus_address = value;

                (my_node as XmlElement).SetAttribute("H3_probe_modbus_address", _humidity_Probes[2]._probe_modbus_address.ToString());
            }
        }

        /// <summary>
        /// Data type for probe index 2. It is re-registered around the change when a gateway is
        /// set, and stored as the integer value of the enum.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(448)]
        public SysGatewayModbusDataType H3_probe_modbus_datatype
        {
            get
            {
                return _humidity_Probes[2]._probe_modbus_datatype;
            }
            set
            {
                if (_humidity_Probes[2]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_humidity_Probes[2]);
                    _humidity_Probes[2]._probe_modbus_datatype = value;
                    recreateProbeIntoModbus(_humidity_Probes[2]);
                }
                else
                    _humidity_Probes[2]._probe_modbus_datatype = value;

                (my_node as XmlElement).SetAttribute("H3_probe_modbus_datatype", ((int)_humidity_Probes[2]._probe_modbus_datatype).ToString());
            }
        }

        /// <summary>
        /// Modbus factor for probe index 2. It is stored and written to the XML only, with no
        /// re-registration.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(449)]
        public double H3_probe_modbus_factor
        {
            get
            {
                return _humidity_Probes[2]._probe_modbus_factor;
            }
            set
            {
                _humidity_Probes[2]._probe_modbus_factor = value;
                (my_node as XmlElement).SetAttribute("H3_probe_modbus_factor", _humidity_Probes[2]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Enable flag for the first CO2 probe, `_CO2_Probes[0]`. It uses the same flow as the
        /// humidity enable flags.
        /// </summary>
        [TypeConverter(typeof(commComponents.MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(460)]
        [Browsable(true)]
        public bool CO2_1_probe_enable
        {
            get
            {
                return _CO2_Probes[0]._probe_enable;
            }
            set
            {
                // Without this guard, reassigning the same value would repeat the Modbus calls and
                // the status update. With it, only the attribute and `updateProperties` run.
                if (_CO2_Probes[0]._probe_enable != value)
                {
                    _CO2_Probes[0]._probe_enable = value;

                    // For example, true to false on a Modbus bus calls remove, then
                    // `updateCommandsAndStatus`, writes "0", and calls `updateProperties`.
                    if (!_CO2_Probes[0]._probe_enable)
                    {
                        if (_CO2_Probes[0]._probe_bus == SysIrisAvailableBuses.Modbus)
                            removeProbeFromModbus(_CO2_Probes[0]);
                    }
                    else
                    {
                        if (_CO2_Probes[0]._probe_bus == SysIrisAvailableBuses.Modbus)
                            recreateProbeIntoModbus(_CO2_Probes[0]);
                    }

                    // Runs after the registration change so both reflect the new flag.
                    updateCommandsAndStatus();
                }
                (my_node as XmlElement).SetAttribute("CO2_1_probe_enable", _CO2_Probes[0]._probe_enable ? "1" : "0"); updateProperties();
            }
        }

        /// <summary>
        /// Name of CO2 probe index 0, written to the XML unchanged.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(461)]
        public string CO2_1_probe_name
        {
            get
            {
                return _CO2_Probes[0]._probe_name;
            }
            set
            {
                _CO2_Probes[0]._probe_name = value;
                (my_node as XmlElement).SetAttribute("CO2_1_probe_name", _CO2_Probes[0]._probe_name);
            }
        }

        /// <summary>
        /// Correction factor for CO2 probe index 0. Its attribute key is "CO2_1_probe_correction",
        /// not the property name.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(462)]
        public double CO2_1_probe_correction_factor
        {
            get
            {
                return _CO2_Probes[0]._probe_correction_factor;
            }
            set
            {
                _CO2_Probes[0]._probe_correction_factor = value;
                (my_node as XmlElement).SetAttribute("CO2_1_probe_correction", _CO2_Probes[0]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Bus for CO2 probe index 0. It unregisters when leaving Modbus and registers whenever the
        /// result is Modbus.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(463)]
        public SysIrisAvailableBuses CO2_1_probe_bus
        {
            get
            {
                return _CO2_Probes[0]._probe_bus;
            }
            set
            {
                // The old bus is checked before the assignment, which is why this test comes
                // first.
                if (value != SysIrisAvailableBuses.Modbus && _CO2_Probes[0]._probe_bus == SysIrisAvailableBuses.Modbus)
                    removeProbeFromModbus(_CO2_Probes[0]);

                _CO2_Probes[0]._probe_bus = value;

                if (_CO2_Probes[0]._probe_bus == SysIrisAvailableBuses.Modbus)
                    recreateProbeIntoModbus(_CO2_Probes[0]);

                (my_node as XmlElement).SetAttribute("CO2_1_probe_bus", ((int)_CO2_Probes[0]._probe_bus).ToString());
                // Called once both the record and the XML hold the new bus.
                updateProperties();
            }
        }

        /// <summary>
        /// KNX group for CO2 probe index 0. It is stored and written through `ToString`, so a
        /// non-null value is needed.
        /// </summary>
        [Browsable(true), ReadOnly(false), commComponents.GlobalizedPropertyGrid.PropertyOrder(464)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverterAttribute(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup CO2_1_probe_group
        {
            get
            {
                return _CO2_Probes[0]._probe_group;
            }
            set
            {
                _CO2_Probes[0]._probe_group = value;
                (my_node as XmlElement).SetAttribute("CO2_1_probe_group", _CO2_Probes[0]._probe_group.ToString());
            }
        }

        /// <summary>
        /// Gateway for CO2 probe index 0, not serialised to JSON or to the XML by this setter.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(465)]
        [TypeConverter(typeof(UIGatewayModbusConverter)), JsonIgnore]
        public SysGatewayModbus CO2_1_probe_modbus_gateway
        {
            get
            {
                return _CO2_Probes[0]._probe_modbus_gateway;
            }
            set
            {
                // Only a different gateway moves the registration; the same gateway is just stored
                // again.
                if (value != _CO2_Probes[0]._probe_modbus_gateway)
                {
                    removeProbeFromModbus(_CO2_Probes[0]);
                    _CO2_Probes[0]._probe_modbus_gateway = value;
                    recreateProbeIntoModbus(_CO2_Probes[0]);
                }
                else
                    _CO2_Probes[0]._probe_modbus_gateway = value;
            }
        }

        /// <summary>
        /// Slave number for CO2 probe index 0, from 0 to 255. The probe is re-registered around the
        /// change only when a gateway is set.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(466)]
        public byte CO2_1_probe_modbus_slave
        {
            get
            {
                return _CO2_Probes[0]._probe_modbus_slave;
            }
            set
            {
                if (_CO2_Probes[0]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_CO2_Probes[0]);
                    _CO2_Probes[0]._probe_modbus_slave = value;
                    recreateProbeIntoModbus(_CO2_Probes[0]);
                }
                else
                    _CO2_Probes[0]._probe_modbus_slave = value;

                (my_node as XmlElement).SetAttribute("CO2_1_probe_modbus_slave", _CO2_Probes[0]._probe_modbus_slave.ToString());
            }
        }

        /// <summary>
        /// Register address for CO2 probe index 0, from 0 to 65535. It follows the same remove,
        /// assign and recreate order when a gateway is set.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(467)]
        public ushort CO2_1_probe_modbus_address
        {
            get
            {
                return _CO2_Probes[0]._probe_modbus_address;
            }
            set
            {
                if (_CO2_Probes[0]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_CO2_Probes[0]);
                    _CO2_Probes[0]._probe_modbus_address = value;
                    recreateProbeIntoModbus(_CO2_Probes[0]);
                }
                else
                    _CO2_Probes[0]._probe_modbus_address = value;

                (my_node as XmlElement).SetAttribute("CO2_1_probe_modbus_address", _CO2_Probes[0]._probe_modbus_address.ToString());
            }
        }

        /// <summary>
        /// Data type for CO2 probe index 0. It is re-registered around the change when a gateway
        /// exists and stored in the XML as an integer.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(468)]
        public SysGatewayModbusDataType CO2_1_probe_modbus_datatype
        {
            get
            {
                return _CO2_Probes[0]._probe_modbus_datatype;
            }
            set
            {
                if (_CO2_Probes[0]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_CO2_Probes[0]);
                    _CO2_Probes[0]._probe_modbus_datatype = value;
                    recreateProbeIntoModbus(_CO2_Probes[0]);
                }
                else
                    _CO2_Probes[0]._probe_modbus_datatype = value;

                (my_node as XmlElement).SetAttribute("CO2_1_probe_modbus_datatype", ((int)_CO2_Probes[0]._probe_modbus_datatype).ToString());
            }
        }

        /// <summary>
        /// Factor for CO2 probe index 0. It is stored and written with `InvariantCulture`, with no
        /// Modbus calls.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(469)]
        public double CO2_1_probe_modbus_factor
        {
            get
            {
                return _CO2_Probes[0]._probe_modbus_factor;
            }
            set
            {
                _CO2_Probes[0]._probe_modbus_factor = value;
                (my_node as XmlElement).SetAttribute("CO2_1_probe_modbus_factor", _CO2_Probes[0]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Enable flag for CO2 probe index 1. It acts only on a real change, while the attribute is
        /// written as "1" or "0" every time.
        /// </summary>
        [TypeConverter(typeof(commComponents.MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(480)]
        [Browsable(true)]
        public bool CO2_2_probe_enable
        {
            get
            {
                return _CO2_Probes[1]._probe_enable;
            }
            set
            {
                if (_CO2_Probes[1]._probe_enable != value)
                {
                    _CO2_Probes[1]._probe_enable = value;

                    // The new flag picks the branch: false unregisters and true re-registers, in
                    // both cases only when the bus is Modbus.
                    if (!_CO2_Probes[1]._probe_enable)
                    {
                        if (_CO2_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus)
                            removeProbeFromModbus(_CO2_Probes[1]);
                    }
                    else
                    {
                        if (_CO2_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus)
                            recreateProbeIntoModbus(_CO2_Probes[1]);
                    }

                    // Skipped when the flag did not change.
                    updateCommandsAndStatus();
                }
                (my_node as XmlElement).SetAttribute("CO2_2_probe_enable", _CO2_Probes[1]._probe_enable ? "1" : "0"); updateProperties();
            }
        }

        /// <summary>
        /// Name of CO2 probe index 1, stored and mirrored to the XML.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(481)]
        public string CO2_2_probe_name
        {
            get
            {
                return _CO2_Probes[1]._probe_name;
            }
            set
            {
                _CO2_Probes[1]._probe_name = value;
                (my_node as XmlElement).SetAttribute("CO2_2_probe_name", _CO2_Probes[1]._probe_name);
            }
        }

        /// <summary>
        /// Correction factor for CO2 probe index 1. Its attribute key is "CO2_2_probe_correction".
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(482)]
        public double CO2_2_probe_correction_factor
        {
            get
            {
                return _CO2_Probes[1]._probe_correction_factor;
            }
            set
            {
                _CO2_Probes[1]._probe_correction_factor = value;
                (my_node as XmlElement).SetAttribute("CO2_2_probe_correction", _CO2_Probes[1]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Bus for CO2 probe index 1. Switching off Modbus unregisters the probe, and a resulting
        /// bus of Modbus re-registers it.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(483)]
        public SysIrisAvailableBuses CO2_2_probe_bus
        {
            get
            {
                return _CO2_Probes[1]._probe_bus;
            }
            set
            {
                if (value != SysIrisAvailableBuses.Modbus && _CO2_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus)
                    removeProbeFromModbus(_CO2_Probes[1]);

                _CO2_Probes[1]._probe_bus = value;

                if (_CO2_Probes[1]._probe_bus == SysIrisAvailableBuses.Modbus)
                    recreateProbeIntoModbus(_CO2_Probes[1]);

                (my_node as XmlElement).SetAttribute("CO2_2_probe_bus", ((int)_CO2_Probes[1]._probe_bus).ToString());
                // Runs after the new bus is stored in memory and as an integer attribute.
                updateProperties();
            }
        }

        /// <summary>
        /// KNX group for CO2 probe index 1. The attribute text comes from the group's `ToString`.
        /// </summary>
        [Browsable(true), ReadOnly(false), commComponents.GlobalizedPropertyGrid.PropertyOrder(484)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverterAttribute(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup CO2_2_probe_group
        {
            get
            {
                return _CO2_Probes[1]._probe_group;
            }
            set
            {
                _CO2_Probes[1]._probe_group = value;
                (my_node as XmlElement).SetAttribute("CO2_2_probe_group", _CO2_Probes[1]._probe_group.ToString());
            }
        }

        /// <summary>
        /// Gateway for CO2 probe index 1. A changed reference triggers remove under the old gateway
        /// and recreate under the new one.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(485)]
        [TypeConverter(typeof(UIGatewayModbusConverter)), JsonIgnore]
        public SysGatewayModbus CO2_2_probe_modbus_gateway
        {
            get
            {
                return _CO2_Probes[1]._probe_modbus_gateway;
            }
            set
            {
                if (value != _CO2_Probes[1]._probe_modbus_gateway)
                {
                    removeProbeFromModbus(_CO2_Probes[1]);
                    _CO2_Probes[1]._probe_modbus_gateway = value;
                    recreateProbeIntoModbus(_CO2_Probes[1]);
                }
                else
                    _CO2_Probes[1]._probe_modbus_gateway = value;
            }
        }

        /// <summary>
        /// Slave number for CO2 probe index 1. The gateway check decides whether the probe is
        /// re-registered; the attribute is written either way.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(486)]
        public byte CO2_2_probe_modbus_slave
        {
            get
            {
                return _CO2_Probes[1]._probe_modbus_slave;
            }
            set
            {
                if (_CO2_Probes[1]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_CO2_Probes[1]);
                    _CO2_Probes[1]._probe_modbus_slave = value;
                    recreateProbeIntoModbus(_CO2_Probes[1]);
                }
                else
                    _CO2_Probes[1]._probe_modbus_slave = value;

                (my_node as XmlElement).SetAttribute("CO2_2_probe_modbus_slave", _CO2_Probes[1]._probe_modbus_slave.ToString());
            }
        }

        /// <summary>
        /// Address for CO2 probe index 1. Remove sees the old address and recreate the new one,
        /// because the assignment sits between them.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(487)]
        public ushort CO2_2_probe_modbus_address
        {
            get
            {
                return _CO2_Probes[1]._probe_modbus_address;
            }
            set
            {
                if (_CO2_Probes[1]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_CO2_Probes[1]);
                    _CO2_Probes[1]._probe_modbus_address = value;
                    recreateProbeIntoModbus(_CO2_Probes[1]);
                }
                else
                    _CO2_Probes[1]._probe_modbus_address = value;

                (my_node as XmlElement).SetAttribute("CO2_2_probe_modbus_address", _CO2_Probes[1]._probe_modbus_address.ToString());
            }
        }

        /// <summary>
        /// Data type for CO2 probe index 1. It is re-registered around the change when a gateway is
        /// set and saved as the integer value of the enum.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(488)]
        public SysGatewayModbusDataType CO2_2_probe_modbus_datatype
        {
            get
            {
                return _CO2_Probes[1]._probe_modbus_datatype;
            }
            set
            {
                if (_CO2_Probes[1]._probe_modbus_gateway != null)
                {
                    removeProbeFromModbus(_CO2_Probes[1]);
                    _CO2_Probes[1]._probe_modbus_datatype = value;
                    recreateProbeIntoModbus(_CO2_Probes[1]);
                }
                else
                    _CO2_Probes[1]._probe_modbus_datatype = value;

                (my_node as XmlElement).SetAttribute("CO2_2_probe_modbus_datatype", ((int)_CO2_Probes[1]._probe_modbus_datatype).ToString());
            }
        }

        /// <summary>
        /// Factor for CO2 probe index 1. It is only stored and written to the XML, so the Modbus
        /// registration is left as it is.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(489)]
        public double CO2_2_probe_modbus_factor
        {
            get
            {
                return _CO2_Probes[1]._probe_modbus_factor;
            }
            set
            {
                _CO2_Probes[1]._probe_modbus_factor = value;
                (my_node as XmlElement).SetAttribute("CO2_2_probe_modbus_factor", _CO2_Probes[1]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Enable flag for CO2 probe index 2. It has the same change guard, the same Modbus branch
        /// on the bus, and `updateProperties` after every assignment.
        /// </summary>
        [TypeConverter(typeof(commComponents.MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(500)]
        [Browsable(true)]
        public bool CO2_3_probe_enable
        {
            get
            {
                return _CO2_Probes[2]._probe_enable;
            }
            set
            {
                // An unchanged value skips the Modbus calls and `updateCommandsAndStatus`.
                if (_CO2_Probes[2]._probe_enable != value)
                {
                    _CO2_Probes[2]._probe_enable = value;

                    if (!_CO2_Probes[2]._probe_enable)
                    {
                        if (_CO2_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus)
                            removeProbeFromModbus(_CO2_Probes[2]);
                    }
                    else
                    {
                        if (_CO2_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus)
                            recreateProbeIntoModbus(_CO2_Probes[2]);
                    }

                    // Follows any unregister or re-register done just above.
                    updateCommandsAndStatus();
                }
                (my_node as XmlElement).SetAttribute("CO2_3_probe_enable", _CO2_Probes[2]._probe_enable ? "1" : "0"); updateProperties();
            }
        }

        /// <summary>
        /// Name of CO2 probe index 2, stored and written to the "CO2_3_probe_name" attribute.
        /// </summary>
        [Browsable(true), commComponents.GlobalizedPropertyGrid.PropertyOrder(501)]
        public string CO2_3_probe_name
        {
            get
            {
                return _CO2_Probes[2]._probe_name;
            }
            set
            {
                _CO2_Probes[2]._probe_name = value;
                (my_node as XmlElement).SetAttribute("CO2_3_probe_name", _CO2_Probes[2]._probe_name);
            }
        }
    }
}
