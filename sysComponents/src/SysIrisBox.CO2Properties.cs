/*
 * Exposes the settings of CO2 probes 3 to 6 as property-grid properties of SysIrisBox. Each
 * property reads and writes one slot of the shared _CO2_Probes array, where probe N uses index
 * N-1, and mirrors every change as an attribute on my_node. Plain values are simply stored and
 * written out. Modbus-related values are wrapped between removeProbeFromModbus, called while the
 * probe still holds its old value, and recreateProbeIntoModbus, called once the new value is
 * stored. Doubles are written with the invariant culture, enums as their integer value and
 * booleans as "1" or "0".
 */
using System;
using System.Globalization;
using System.ComponentModel;
using commComponents;
using Newtonsoft.Json;
using Utils;

namespace sysComponents
{
    public partial class SysIrisBox : SysGenericObj
    {

        #region MISURATORI CO2 

        #region PROBE 3

        /// <summary>
        /// PropertyOrder values give each probe its own block: probe 3 uses 502 to 509, probe 4 520
        /// to 529, probe 5 540 to 549 and probe 6 560 to 569. A new property for a probe can take
        /// an unused number inside its block without moving the others.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(502)]
        public double CO2_3_probe_correction_factor
        {
            get
            {
                // Probe 3 is index 2 of _CO2_Probes. The getter reads that slot directly, so the
                // slot must hold a probe object before the grid queries the property.
                return _CO2_Probes[2]._probe_correction_factor;
            }
            set
            {
                _CO2_Probes[2]._probe_correction_factor = value;
                // The attribute key is CO2_3_probe_correction, without the _factor suffix of the
                // property name. InvariantCulture fixes the decimal separator, so 1.05 is written
                // as "1.05" whatever the machine's culture is.
                this.my_node.SetAttribute("CO2_3_probe_correction", _CO2_Probes[2]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(503)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysIrisAvailableBuses CO2_3_probe_bus
        {
            get
            {
                return _CO2_Probes[2]._probe_bus;
            }
            set
            {
                // Removal happens only when leaving Modbus, and before the field changes, so it
                // runs while the probe still reports Modbus as its bus. Setting Modbus again while
                // already on Modbus skips this step but still reaches the recreate call below.
                if (value != SysIrisAvailableBuses.Modbus && _CO2_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus)
                {
                    this.removeProbeFromModbus(_CO2_Probes[2]);
                }
                _CO2_Probes[2]._probe_bus = value;
                // This test reads the stored value after assignment. For example, going from
                // another bus to Modbus skips removal and calls recreate once. Going from Modbus
                // to another bus calls remove once and never recreate. Staying on Modbus calls
                // recreate only.
                if (_CO2_Probes[2]._probe_bus == SysIrisAvailableBuses.Modbus)
                {
                    this.recreateProbeIntoModbus(_CO2_Probes[2]);
                }

                // The bus is stored as the enum's integer, not its name, so renumbering
                // SysIrisAvailableBuses would change what values already written here mean.
                this.my_node.SetAttribute("CO2_3_probe_bus", ((int)_CO2_Probes[2]._probe_bus).ToString());
                // Runs on every assignment, including one that leaves the bus unchanged.
                updateProperties();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(504)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup CO2_3_probe_group
        {
            get
            {
                return _CO2_Probes[2]._probe_group;
            }
            set
            {
                // No Modbus step here: the group is only stored and persisted.
                _CO2_Probes[2]._probe_group = value;
                // The value must not be null, because ToString is called on it after it has been
                // stored; the text format comes from KnxReadGroup.
                my_node.SetAttribute("CO2_3_probe_group", _CO2_Probes[2]._probe_group.ToString());
            }
        }

        /// <summary>
        /// JsonIgnore keeps Newtonsoft.Json from serialising the gateway object as part of this
        /// box, while UIGatewayModbusConverter supplies how it is shown in the grid.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(505)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus CO2_3_probe_modbus_gateway
        {
            get
            {
                return _CO2_Probes[2]._probe_modbus_gateway;
            }
            set
            {
                // Unless SysGatewayModbus overloads !=, this compares instances, so only a
                // different gateway object triggers the rebuild. Removal runs with the old gateway
                // still set and recreation runs with the new one, even when the new one is null.
                // Neither the probe's bus nor its enable flag is checked here.
                if (value != _CO2_Probes[2]._probe_modbus_gateway)
                {
                    this.removeProbeFromModbus(_CO2_Probes[2]);
                    _CO2_Probes[2]._probe_modbus_gateway = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[2]);
                }
                else
                {
                    // Assigning the same gateway again makes no remove or recreate call.
                    _CO2_Probes[2]._probe_modbus_gateway = value;
                }

            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(506)]
        public byte CO2_3_probe_modbus_slave
        {
            get
            {
                return _CO2_Probes[2]._probe_modbus_slave;
            }
            set
            {
                // The rebuild is gated only on a gateway being assigned. Without one, the new
                // slave id (0 to 255) is just stored. For example, with a gateway set and the
                // slave changed from 1 to 2, remove runs with 1, then 2 is stored, then recreate
                // runs with 2.
                if (_CO2_Probes[2]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[2]);
                    _CO2_Probes[2]._probe_modbus_slave = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[2]);
                }
                else
                {
                    _CO2_Probes[2]._probe_modbus_slave = value;
                }
                // Written after either branch, so the node always matches the stored slave.
                this.my_node.SetAttribute("CO2_3_probe_modbus_slave", _CO2_Probes[2]._probe_modbus_slave.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(507)]
        public UInt16 CO2_3_probe_modbus_address
        {
            get
            {
                return _CO2_Probes[2]._probe_modbus_address;
            }
            set
            {
                // The same remove, store and recreate sequence as the slave. The register address
                // is a UInt16, so it ranges from 0 to 65535.
                if (_CO2_Probes[2]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[2]);
                    _CO2_Probes[2]._probe_modbus_address = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[2]);
                }
                else
                {
                    _CO2_Probes[2]._probe_modbus_address = value;
                }
                // Integer ToString has no decimal separator, so no culture argument is passed
                // here.
                this.my_node.SetAttribute("CO2_3_probe_modbus_address", _CO2_Probes[2]._probe_modbus_address.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(508)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayModbusDataType CO2_3_probe_modbus_datatype
        {
            get
            {
                return _CO2_Probes[2]._probe_modbus_datatype;
            }
            set
            {
                // Changing how the register is decoded rebuilds the probe only when a gateway is
                // assigned.
                if (_CO2_Probes[2]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[2]);
                    _CO2_Probes[2]._probe_modbus_datatype = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[2]);
                }
                else
                {
                    _CO2_Probes[2]._probe_modbus_datatype = value;
                }
                // Persisted as the integer value of SysGatewayModbusDataType.
                this.my_node.SetAttribute("CO2_3_probe_modbus_datatype", ((int)_CO2_Probes[2]._probe_modbus_datatype).ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(509)]
        public Double CO2_3_probe_modbus_factor
        {
            get
            {
                return _CO2_Probes[2]._probe_modbus_factor;
            }
            set
            {
                // The Modbus factor causes no rebuild, only a store and an invariant-culture
                // write.
                _CO2_Probes[2]._probe_modbus_factor = value;
                this.my_node.SetAttribute("CO2_3_probe_modbus_factor", _CO2_Probes[2]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion


        #region PROBE 4

        /// <summary>
        /// MyBoolConverter controls how the flag is displayed and edited in the grid.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(520)]
        public bool CO2_4_probe_enable
        {
            get
            {
                // Probe 4 maps to index 3 of _CO2_Probes.
                return _CO2_Probes[3]._probe_enable;
            }
            set
            {
                // The Modbus calls and updateCommandsAndStatus run only on an actual change.
                // Setting true on an already enabled probe skips them but still rewrites the
                // attribute and calls updateProperties.
                if (_CO2_Probes[3]._probe_enable != value)
                {
                    _CO2_Probes[3]._probe_enable = value;
                    // Disabling calls remove and enabling calls recreate, each only when the
                    // probe's bus is Modbus; a probe on another bus just flips the flag.
                    if (!_CO2_Probes[3]._probe_enable)
                    {
                        if (_CO2_Probes[3]._probe_bus == SysIrisAvailableBuses.Modbus)
                        {
                            this.removeProbeFromModbus(_CO2_Probes[3]);
                        }

                    }
                    else
                    {
                        if (_CO2_Probes[3]._probe_bus == SysIrisAvailableBuses.Modbus)
                        {
                            this.recreateProbeIntoModbus(_CO2_Probes[3]);
                        }
                    }
                    // Called after the Modbus step, so it runs once the probe's Modbus state
                    // already matches the new flag.
                    updateCommandsAndStatus();
                }
                // Booleans are persisted as "1" or "0", not as "True" or "False".
                my_node.SetAttribute("CO2_4_probe_enable", _CO2_Probes[3]._probe_enable ? "1" : "0");
                updateProperties();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(521)]
        public string CO2_4_probe_name
        {
            get
            {
                return _CO2_Probes[3]._probe_name;
            }
            set
            {
                _CO2_Probes[3]._probe_name = value;
                // The name is written exactly as given, with no trimming or checking.
                my_node.SetAttribute("CO2_4_probe_name", _CO2_Probes[3]._probe_name);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(522)]
        public double CO2_4_probe_correction_factor
        {
            get
            {
                return _CO2_Probes[3]._probe_correction_factor;
            }
            set
            {
                _CO2_Probes[3]._probe_correction_factor = value;
                // The key drops _factor, as it does for every probe: CO2_4_probe_correction.
                this.my_node.SetAttribute("CO2_4_probe_correction", _CO2_Probes[3]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(523)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysIrisAvailableBuses CO2_4_probe_bus
        {
            get
            {
                return _CO2_Probes[3]._probe_bus;
            }
            set
            {
                // Probe 4 follows the same leave-then-enter order as probe 3. Note that this
                // setter does not look at the enable flag, so a disabled probe switched to Modbus
                // still gets a recreate call.
                if (value != SysIrisAvailableBuses.Modbus && _CO2_Probes[3]._probe_bus == SysIrisAvailableBuses.Modbus)
                {
                    this.removeProbeFromModbus(_CO2_Probes[3]);
                }
                _CO2_Probes[3]._probe_bus = value;
                if (_CO2_Probes[3]._probe_bus == SysIrisAvailableBuses.Modbus)
                {
                    this.recreateProbeIntoModbus(_CO2_Probes[3]);
                }
                // Cast to int before ToString so the attribute holds a number.
                this.my_node.SetAttribute("CO2_4_probe_bus", ((int)_CO2_Probes[3]._probe_bus).ToString());
                updateProperties();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(524)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup CO2_4_probe_group
        {
            get
            {
                return _CO2_Probes[3]._probe_group;
            }
            set
            {
                // The KNX group is the only address setting that skips the Modbus wrapper.
                _CO2_Probes[3]._probe_group = value;
                my_node.SetAttribute("CO2_4_probe_group", _CO2_Probes[3]._probe_group.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(525)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus CO2_4_probe_modbus_gateway
        {
            get
            {
                return _CO2_Probes[3]._probe_modbus_gateway;
            }
            set
            {
                // Swapping gateways on probe 4 removes the probe with its old gateway first;
                // setting the current gateway again makes no remove or recreate call.
                if (value != _CO2_Probes[3]._probe_modbus_gateway)
                {
                    this.removeProbeFromModbus(_CO2_Probes[3]);
                    _CO2_Probes[3]._probe_modbus_gateway = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[3]);
                }
                else
                {
                    _CO2_Probes[3]._probe_modbus_gateway = value;
                }

            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(526)]
        public byte CO2_4_probe_modbus_slave
        {
            get
            {
                return _CO2_Probes[3]._probe_modbus_slave;
            }
            set
            {
                // Without a gateway, the slave id is stored and persisted and nothing is rebuilt;
                // with one, it is rebuilt around the change.
                if (_CO2_Probes[3]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[3]);
                    _CO2_Probes[3]._probe_modbus_slave = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[3]);
                }
                else
                {
                    _CO2_Probes[3]._probe_modbus_slave = value;
                }
                this.my_node.SetAttribute("CO2_4_probe_modbus_slave", _CO2_Probes[3]._probe_modbus_slave.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(527)]
        public UInt16 CO2_4_probe_modbus_address
        {
            get
            {
                return _CO2_Probes[3]._probe_modbus_address;
            }
            set
            {
                // The address goes through the same gateway-gated rebuild. For example, moving
                // from address 100 to 101 removes with 100 and recreates with 101.
                if (_CO2_Probes[3]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[3]);
                    _CO2_Probes[3]._probe_modbus_address = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[3]);
                }
                else
                {
                    _CO2_Probes[3]._probe_modbus_address = value;
                }
                this.my_node.SetAttribute("CO2_4_probe_modbus_address", _CO2_Probes[3]._probe_modbus_address.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(528)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayModbusDataType CO2_4_probe_modbus_datatype
        {
            get
            {
                return _CO2_Probes[3]._probe_modbus_datatype;
            }
            set
            {
                // Changing the data type of probe 4 rebuilds it only when a gateway is present.
                if (_CO2_Probes[3]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[3]);
                    _CO2_Probes[3]._probe_modbus_datatype = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[3]);
                }
                else
                {
                    _CO2_Probes[3]._probe_modbus_datatype = value;
                }
                this.my_node.SetAttribute("CO2_4_probe_modbus_datatype", ((int)_CO2_Probes[3]._probe_modbus_datatype).ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(529)]
        public Double CO2_4_probe_modbus_factor
        {
            get
            {
                return _CO2_Probes[3]._probe_modbus_factor;
            }
            set
            {
                // The scaling factor is stored with no rebuild, and InvariantCulture writes 0.1 as
                // "0.1".
                _CO2_Probes[3]._probe_modbus_factor = value;
                this.my_node.SetAttribute("CO2_4_probe_modbus_factor", _CO2_Probes[3]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion



        #region PROBE 5

        /// <summary>
        /// Probe 5 uses PropertyOrder 540 to 549 and index 4 of _CO2_Probes.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(540)]
        public bool CO2_5_probe_enable
        {
            get
            {
                return _CO2_Probes[4]._probe_enable;
            }
            set
            {
                // The equality check makes a repeated assignment a no-op for Modbus and command
                // updates, but not for persistence or updateProperties.
                if (_CO2_Probes[4]._probe_enable != value)
                {
                    _CO2_Probes[4]._probe_enable = value;
                    if (!_CO2_Probes[4]._probe_enable)
                    {
                        // The bus is read after the flag is stored, and only Modbus triggers
                        // removal when disabling.
                        if (_CO2_Probes[4]._probe_bus == SysIrisAvailableBuses.Modbus)
                        {
                            this.removeProbeFromModbus(_CO2_Probes[4]);
                        }

                    }
                    else
                    {
                        if (_CO2_Probes[4]._probe_bus == SysIrisAvailableBuses.Modbus)
                        {
                            // Re-enabling a Modbus probe recreates it using whatever gateway,
                            // slave, address and data type it holds at that moment.
                            this.recreateProbeIntoModbus(_CO2_Probes[4]);
                        }
                    }
                    updateCommandsAndStatus();
                }
                // Persisted on every assignment, changed or not.
                my_node.SetAttribute("CO2_5_probe_enable", _CO2_Probes[4]._probe_enable ? "1" : "0");
                updateProperties();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(541)]
        public string CO2_5_probe_name
        {
            get
            {
                return _CO2_Probes[4]._probe_name;
            }
            set
            {
                _CO2_Probes[4]._probe_name = value;
                my_node.SetAttribute("CO2_5_probe_name", _CO2_Probes[4]._probe_name);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(542)]
        public double CO2_5_probe_correction_factor
        {
            get
            {
                return _CO2_Probes[4]._probe_correction_factor;
            }
            set
            {
                // Any double is accepted, including zero or negative values, and is stored
                // unchanged.
                _CO2_Probes[4]._probe_correction_factor = value;
                this.my_node.SetAttribute("CO2_5_probe_correction", _CO2_Probes[4]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(543)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysIrisAvailableBuses CO2_5_probe_bus
        {
            get
            {
                return _CO2_Probes[4]._probe_bus;
            }
            set
            {
                // When switching probe 5 off Modbus, removal must happen before the assignment,
                // because afterwards the stored bus no longer says Modbus.
                if (value != SysIrisAvailableBuses.Modbus && _CO2_Probes[4]._probe_bus == SysIrisAvailableBuses.Modbus)
                {
                    this.removeProbeFromModbus(_CO2_Probes[4]);
                }
                _CO2_Probes[4]._probe_bus = value;
                if (_CO2_Probes[4]._probe_bus == SysIrisAvailableBuses.Modbus)
                {
                    this.recreateProbeIntoModbus(_CO2_Probes[4]);
                }
                // Written after the Modbus calls, so the attribute records the bus that is finally
                // stored.
                this.my_node.SetAttribute("CO2_5_probe_bus", ((int)_CO2_Probes[4]._probe_bus).ToString());
                updateProperties();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(544)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup CO2_5_probe_group
        {
            get
            {
                return _CO2_Probes[4]._probe_group;
            }
            set
            {
                _CO2_Probes[4]._probe_group = value;
                // The group's ToString form is what gets persisted, so the value must not be null.
                my_node.SetAttribute("CO2_5_probe_group", _CO2_Probes[4]._probe_group.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(545)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus CO2_5_probe_modbus_gateway
        {
            get
            {
                return _CO2_Probes[4]._probe_modbus_gateway;
            }
            set
            {
                // A gateway change rebuilds probe 5 regardless of its bus or enable state.
                if (value != _CO2_Probes[4]._probe_modbus_gateway)
                {
                    this.removeProbeFromModbus(_CO2_Probes[4]);
                    _CO2_Probes[4]._probe_modbus_gateway = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[4]);
                }
                else
                {
                    _CO2_Probes[4]._probe_modbus_gateway = value;
                }

            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(546)]
        public byte CO2_5_probe_modbus_slave
        {
            get
            {
                return _CO2_Probes[4]._probe_modbus_slave;
            }
            set
            {
                // The gateway null check decides between a rebuild and a plain store for probe 5's
                // slave.
                if (_CO2_Probes[4]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[4]);
                    _CO2_Probes[4]._probe_modbus_slave = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[4]);
                }
                else
                {
                    _CO2_Probes[4]._probe_modbus_slave = value;
                }
                this.my_node.SetAttribute("CO2_5_probe_modbus_slave", _CO2_Probes[4]._probe_modbus_slave.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(547)]
        public UInt16 CO2_5_probe_modbus_address
        {
            get
            {
                return _CO2_Probes[4]._probe_modbus_address;
            }
            set
            {
                // Probe 5's address follows the same pattern: remove with the old address, store
                // the new one, then recreate.
                if (_CO2_Probes[4]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[4]);
                    _CO2_Probes[4]._probe_modbus_address = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[4]);
                }
                else
                {
                    _CO2_Probes[4]._probe_modbus_address = value;
                }
                this.my_node.SetAttribute("CO2_5_probe_modbus_address", _CO2_Probes[4]._probe_modbus_address.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(548)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayModbusDataType CO2_5_probe_modbus_datatype
        {
            get
            {
                return _CO2_Probes[4]._probe_modbus_datatype;
            }
            set
            {
                // The old data type is still in place when remove runs, and the new one is in
                // place when recreate runs.
                if (_CO2_Probes[4]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[4]);
                    _CO2_Probes[4]._probe_modbus_datatype = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[4]);
                }
                else
                {
                    _CO2_Probes[4]._probe_modbus_datatype = value;
                }
                this.my_node.SetAttribute("CO2_5_probe_modbus_datatype", ((int)_CO2_Probes[4]._probe_modbus_datatype).ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(549)]
        public Double CO2_5_probe_modbus_factor
        {
            get
            {
                return _CO2_Probes[4]._probe_modbus_factor;
            }
            set
            {
                // No rebuild is done for the factor, only a store and a write.
                _CO2_Probes[4]._probe_modbus_factor = value;
                this.my_node.SetAttribute("CO2_5_probe_modbus_factor", _CO2_Probes[4]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion

        #region PROBE 6

        /// <summary>
        /// Probe 6 occupies index 5 and PropertyOrder 560 to 569.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(560)]
        public bool CO2_6_probe_enable
        {
            get
            {
                return _CO2_Probes[5]._probe_enable;
            }
            set
            {
                // If the flag is unchanged, control jumps to the attribute write and
                // updateProperties.
                if (_CO2_Probes[5]._probe_enable != value)
                {
                    _CO2_Probes[5]._probe_enable = value;
                    if (!_CO2_Probes[5]._probe_enable)
                    {
                        // When probe 6 is disabled while on another bus, no Modbus call is made.
                        if (_CO2_Probes[5]._probe_bus == SysIrisAvailableBuses.Modbus)
                        {
                            this.removeProbeFromModbus(_CO2_Probes[5]);
                        }

                    }
                    else
                    {
                        if (_CO2_Probes[5]._probe_bus == SysIrisAvailableBuses.Modbus)
                        {
                            this.recreateProbeIntoModbus(_CO2_Probes[5]);
                        }
                    }
                    // Reached only when the enable state actually flipped.
                    updateCommandsAndStatus();
                }
                my_node.SetAttribute("CO2_6_probe_enable", _CO2_Probes[5]._probe_enable ? "1" : "0");
                updateProperties();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(561)]
        public string CO2_6_probe_name
        {
            get
            {
                return _CO2_Probes[5]._probe_name;
            }
            set
            {
                // The name is stored and written as an attribute without any further processing.
                _CO2_Probes[5]._probe_name = value;
                my_node.SetAttribute("CO2_6_probe_name", _CO2_Probes[5]._probe_name);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(562)]
        public double CO2_6_probe_correction_factor
        {
            get
            {
                return _CO2_Probes[5]._probe_correction_factor;
            }
            set
            {
                _CO2_Probes[5]._probe_correction_factor = value;
                // Written under the key CO2_6_probe_correction, which has no _factor suffix.
                this.my_node.SetAttribute("CO2_6_probe_correction", _CO2_Probes[5]._probe_correction_factor.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(563)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysIrisAvailableBuses CO2_6_probe_bus
        {
            get
            {
                return _CO2_Probes[5]._probe_bus;
            }
            set
            {
                // Leaving Modbus removes probe 6 first; entering or staying on Modbus recreates it
                // after the store.
                if (value != SysIrisAvailableBuses.Modbus && _CO2_Probes[5]._probe_bus == SysIrisAvailableBuses.Modbus)
                {
                    this.removeProbeFromModbus(_CO2_Probes[5]);
                }
                _CO2_Probes[5]._probe_bus = value;
                if (_CO2_Probes[5]._probe_bus == SysIrisAvailableBuses.Modbus)
                {
                    this.recreateProbeIntoModbus(_CO2_Probes[5]);
                }
                this.my_node.SetAttribute("CO2_6_probe_bus", ((int)_CO2_Probes[5]._probe_bus).ToString());
                // Refreshes after every bus assignment, even one that changes nothing.
                updateProperties();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(564)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup CO2_6_probe_group
        {
            get
            {
                return _CO2_Probes[5]._probe_group;
            }
            set
            {
                // The group is stored and persisted, with no Modbus calls.
                _CO2_Probes[5]._probe_group = value;
                my_node.SetAttribute("CO2_6_probe_group", _CO2_Probes[5]._probe_group.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(565)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus CO2_6_probe_modbus_gateway
        {
            get
            {
                return _CO2_Probes[5]._probe_modbus_gateway;
            }
            set
            {
                // Only a different gateway instance rebuilds probe 6, even if the new gateway is
                // null.
                if (value != _CO2_Probes[5]._probe_modbus_gateway)
                {
                    this.removeProbeFromModbus(_CO2_Probes[5]);
                    _CO2_Probes[5]._probe_modbus_gateway = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[5]);
                }
                else
                {
                    _CO2_Probes[5]._probe_modbus_gateway = value;
                }

            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(566)]
        public byte CO2_6_probe_modbus_slave
        {
            get
            {
                return _CO2_Probes[5]._probe_modbus_slave;
            }
            set
            {
                // The rebuild runs only when a gateway exists; the value is persisted in both
                // branches.
                if (_CO2_Probes[5]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[5]);
                    _CO2_Probes[5]._probe_modbus_slave = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[5]);
                }
                else
                {
                    _CO2_Probes[5]._probe_modbus_slave = value;
                }
                this.my_node.SetAttribute("CO2_6_probe_modbus_slave", _CO2_Probes[5]._probe_modbus_slave.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(567)]
        public UInt16 CO2_6_probe_modbus_address
        {
            get
            {
                return _CO2_Probes[5]._probe_modbus_address;
            }
            set
            {
                // The address is a UInt16; the rebuild runs only with a gateway assigned.
                if (_CO2_Probes[5]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[5]);
                    _CO2_Probes[5]._probe_modbus_address = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[5]);
                }
                else
                {
                    _CO2_Probes[5]._probe_modbus_address = value;
                }
                this.my_node.SetAttribute("CO2_6_probe_modbus_address", _CO2_Probes[5]._probe_modbus_address.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(568)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayModbusDataType CO2_6_probe_modbus_datatype
        {
            get
            {
                return _CO2_Probes[5]._probe_modbus_datatype;
            }
            set
            {
                // The data type change is wrapped in remove and recreate only when a gateway is
                // set.
                if (_CO2_Probes[5]._probe_modbus_gateway != null)
                {
                    this.removeProbeFromModbus(_CO2_Probes[5]);
                    _CO2_Probes[5]._probe_modbus_datatype = value;
                    this.recreateProbeIntoModbus(_CO2_Probes[5]);
                }
                else
                {
                    _CO2_Probes[5]._probe_modbus_datatype = value;
                }
                this.my_node.SetAttribute("CO2_6_probe_modbus_datatype", ((int)_CO2_Probes[5]._probe_modbus_datatype).ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(569)]
        public Double CO2_6_probe_modbus_factor
        {
            get
            {
                return _CO2_Probes[5]._probe_modbus_factor;
            }
            set
            {
                // The factor is stored and written with the invariant culture, with no Modbus
                // calls.
                _CO2_Probes[5]._probe_modbus_factor = value;
                this.my_node.SetAttribute("CO2_6_probe_modbus_factor", _CO2_Probes[5]._probe_modbus_factor.ToString(CultureInfo.InvariantCulture));
            }
        }



        #endregion
        #endregion

        /// <summary>
        /// PropertyOrder 800 places this flag after all probe blocks in the grid.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(800)]
        public bool test_signal_strength
        {
            get
            {
                return _test_signal_strength;
            }
            set
            {
                // Backed by its own field rather than a probe slot, and persisted as "1" or "0",
                // with no change check and no refresh calls.
                _test_signal_strength = value;
                my_node.SetAttribute("test_signal_strength", _test_signal_strength ? "1" : "0");
            }
        }



    }
}
