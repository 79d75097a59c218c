/*
 * Controls how a SysIrisBox is shown in the property editor and how its registrations are removed.
 * The removal overrides unregister the command and status descriptions filed under the box's HTML
 * name and index, plus those of each counter under that name with "Meter" appended. When the box
 * is selected, updateProperties shows or hides grid rows. It does this by writing the private
 * value field of each property's BrowsableAttribute through reflection, driven by the P1 flags and
 * by each probe's enable flag and bus, and then invokes propEditorRefresh so the grid picks up the
 * change. The Modbus helpers remove a probe's data point from its gateway, or rebuild it there.
 * The last property writes its value straight through to the object's XML node.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
	public partial class SysIrisBox : SysGenericObj
	{
        /// <summary>
        /// Unregisters command descriptions in two groups: the box's own, keyed by its HTML name
        /// and this.index, then one entry per counter, keyed by the "Meter" group and that
        /// counter's index. With no counters, only the box's own entry is removed.
        /// </summary>
        public override void removeCommandDescs ()
    	{
            String obj_html_name = getHtmlName();
            this.removeCommandsFromSystemByObjectHtmlNameAndIndex(obj_html_name, this.index);
            
            // Counters share one group name made from the box's name; for example, if getHtmlName
            // returned "box", every counter would be removed from "boxMeter" and told apart only
            // by its index.
            String next_html_group = obj_html_name + "Meter";

            // Iterates the counters dictionary's values, so keys play no part and each counter's
            // own index selects what is removed.
            foreach (SysIrisCounter c in _counters.Values)
            {
                {
                    this.removeCommandsFromSystemByObjectHtmlNameAndIndex(next_html_group, c.index);
                    
                }
            }
        }

        /// <summary>
        /// Mirrors removeCommandDescs for status descriptions, using the same two groups and
        /// indexes, so both should be changed together to keep commands and statuses in step.
        /// </summary>
        public override void removeStatusDescs ()
    	{
            String obj_html_name = getHtmlName();
            this.removeStatusFromSystemByObjectHtmlNameAndIndex(obj_html_name, this.index);
            String next_html_group = obj_html_name + "Meter";

            foreach (SysIrisCounter c in _counters.Values)
            {
                {
                    this.removeStatusFromSystemByObjectHtmlNameAndIndex(next_html_group, c.index);
                    
                }
            }
        }

        /// <summary>
        /// Runs the base selection handling first, then applies this box's row visibility, so the
        /// flags set here are the last ones written before the editor is refreshed.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
    	{
            base.updatePropertyEditorWhenSelected();
            this.updateProperties();
        }

        /// <summary>
        /// Deletes the probe's data point from its Modbus gateway, matched by slave and data
        /// address. A probe with no gateway or a zero address is left alone.
        /// </summary>
        private void removeProbeFromModbus (SensorProbe probe)
    	{
            // A zero address counts as "not configured", so nothing is removed for it; a null
            // gateway would also make the call impossible.
            if (probe._probe_modbus_gateway != null && probe._probe_modbus_address != 0 && probe._probe_modbus_address != 0)
            {
                probe._probe_modbus_gateway.removeDataPointBySlaveAndAddress(probe._probe_modbus_slave, probe._probe_modbus_address);
            }
        }
        /// <summary>
        /// Replaces the probe's data point on its gateway with one built from the probe's current
        /// settings, so edits to slave, address, data type or correction factor reach the gateway.
        /// It uses the same guard as removeProbeFromModbus, so a probe with address 0 or no gateway
        /// gets no data point at all.
        /// </summary>
        private void recreateProbeIntoModbus(SensorProbe probe)
    	{
            if (probe._probe_modbus_gateway != null && probe._probe_modbus_address != 0 && probe._probe_modbus_address != 0)
            {
                // The old point at the same slave and address is removed first, so repeated calls
                // leave one point for that location instead of adding another each time.
                probe._probe_modbus_gateway.removeDataPointBySlaveAndAddress(probe._probe_modbus_slave, probe._probe_modbus_address);
                // Every probe's point gets the same fixed name, so points are told apart by slave
                // and address, not by name.
                SysGatewayModbusDataPoint dp = new SysGatewayModbusDataPoint();
                dp.name = "IRIS T probe value";
                dp.slave_address = probe._probe_modbus_slave;
                dp.data_address = probe._probe_modbus_address;
                dp.data_type = probe._probe_modbus_datatype;
                // Modbus function 03 is the standard read of holding registers, so the probe value
                // is always polled from a holding register.
                dp.function_read = SysGatewayModbusFunctionType.Funct03;
                // The probe's correction factor becomes the point's conversion, so a change to
                // that factor only reaches the gateway once this method runs again.
                dp.conversion = probe._probe_correction_factor;
                probe._probe_modbus_gateway.addNewDataPoint(dp);
            }
        }

        /// <summary>
        /// Sets the Browsable flag of every P1, temperature, humidity and CO2 property from current
        /// field values, then refreshes the editor. Each lookup uses a property name built as text,
        /// so each name must match a property declared on this class exactly; a missing name makes
        /// the descriptor lookup return null and the next member access throws.
        /// </summary>
        public void updateProperties()
    	{
            // P1 rows are all-or-nothing on _P1_enable, except the alert message row, which also
            // depends on the fault-alert flag.
            if (_P1_enable)
            {
                // TypeDescriptor gives this property's descriptor, and its attribute collection
                // gives the BrowsableAttribute object that the grid consults.
                BrowsableAttribute browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["P1_serial_port_num"].Attributes[typeof(BrowsableAttribute)];
                // The attribute exposes no setter, so the non-public instance field named by
                // commonDefs.BrowsableField is fetched to change the flag in place.
                FieldInfo valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                // Writing the field changes what this attribute reports as Browsable; the grid
                // only shows it after propEditorRefresh runs at the end of the method.
                valuefield.SetValue(browsable, true);

                browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["P1_dsrm_version"].Attributes[typeof(BrowsableAttribute)];
                valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                valuefield.SetValue(browsable, true);

                browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["P1_enable_fault_alert"].Attributes[typeof(BrowsableAttribute)];
                valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                valuefield.SetValue(browsable, true);

                // The alert message row follows _P1_enable_fault_alert: with P1 enabled and alerts
                // on it shows, with alerts off it stays hidden even though the other three P1 rows
                // show.
                browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["P1_alert_message"].Attributes[typeof(BrowsableAttribute)];
                valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                valuefield.SetValue(browsable, _P1_enable_fault_alert);

                

            }
            else
            {
                // With P1 disabled all four P1 rows are hidden, whatever the fault-alert flag
                // holds, so a stale alert message cannot stay visible.
                BrowsableAttribute browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["P1_serial_port_num"].Attributes[typeof(BrowsableAttribute)];
                FieldInfo valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                valuefield.SetValue(browsable, false);

                browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["P1_dsrm_version"].Attributes[typeof(BrowsableAttribute)];
                valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                valuefield.SetValue(browsable, false);


                browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["P1_enable_fault_alert"].Attributes[typeof(BrowsableAttribute)];
                valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                valuefield.SetValue(browsable, false);

                browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["P1_alert_message"].Attributes[typeof(BrowsableAttribute)];
                valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                valuefield.SetValue(browsable, false);
            }

            // Temperature probes use indexes 0 to 5 of _temperature_Probes, named with a one-based
            // number, so i = 0 addresses "T1_…" and i = 5 addresses "T6_…"; the array must hold at
            // least six probes.
            for (int i = 0; i < 6; ++i)
            {
                // The probe instance is read only for its enable flag and bus, which decide the
                // visibility of the nine rows for that number.
                SensorProbe probe = _temperature_Probes[i];
                if (probe._probe_enable)
                {
                    // For an enabled probe the name, correction factor and bus rows are always
                    // shown; the other six depend on the selected bus.
                    BrowsableAttribute browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_name"].Attributes[typeof(BrowsableAttribute)];
                    FieldInfo valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_correction_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_bus"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    // The group row shows only when the bus is KNX; for example, a Modbus probe
                    // hides "T2_probe_group" and shows its five Modbus rows instead.
                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_group"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.KNX);

                    // The five Modbus rows (gateway, slave, address, data type, factor) all follow
                    // the same test, so they appear or disappear together.
                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_gateway"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_slave"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);
                    
                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_address"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_datatype"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);
                }
                else
                {
                    // A disabled probe hides all nine of its rows, including the bus-specific
                    // ones, whatever bus value it still holds.
                    BrowsableAttribute browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_name"].Attributes[typeof(BrowsableAttribute)];
                    FieldInfo valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_correction_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_bus"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_group"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_gateway"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_slave"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_address"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_datatype"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["T" + (i + 1).ToString() + "_probe_modbus_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);
                }
            }

            // Humidity probes follow the same rules over indexes 0 to 2 of _humidity_Probes,
            // giving names "H1_…" to "H3_…"; the array must hold at least three probes.
            for (int i = 0; i < 3; ++i)
            {
                SensorProbe probe = _humidity_Probes[i];
                if (probe._probe_enable)
                {
                    // Same nine rows and same visibility rules as the temperature block, with the
                    // "H" prefix.
                    BrowsableAttribute browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_name"].Attributes[typeof(BrowsableAttribute)];
                    FieldInfo valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_correction_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_bus"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_group"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    // As for temperature, the group row is tied to the KNX bus and the five Modbus
                    // rows to the Modbus bus, so a probe on a third bus value shows neither set.
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.KNX);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_gateway"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_slave"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_address"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_datatype"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);
                }
                else
                {
                    // A disabled humidity probe hides all nine rows, mirroring the temperature
                    // branch.
                    BrowsableAttribute browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_name"].Attributes[typeof(BrowsableAttribute)];
                    FieldInfo valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_correction_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_bus"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_group"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_gateway"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_slave"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_address"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_datatype"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["H" + (i + 1).ToString() + "_probe_modbus_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);
                }
            }


            // CO2 probes use indexes 0 to 5 of _CO2_Probes with a "CO2_" prefix and an extra
            // underscore, so i = 0 addresses "CO2_1_probe_name" rather than "CO21_…".
            for (int i = 0; i < 6; ++i)
            {
                SensorProbe probe = _CO2_Probes[i];
                if (probe._probe_enable)
                {
                    // Same nine-row rules as the other probe kinds; a name change on any CO2
                    // property must be matched in this string building.
                    BrowsableAttribute browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_name"].Attributes[typeof(BrowsableAttribute)];
                    FieldInfo valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_correction_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_bus"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, true);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_group"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    // The group row is shown only for a KNX bus; the five Modbus rows below are
                    // shown only for a Modbus bus.
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.KNX);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_gateway"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_slave"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_address"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_datatype"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, probe._probe_bus == SysIrisAvailableBuses.Modbus);
                }
                else
                {
                    // A disabled CO2 probe hides all nine rows, mirroring the other probe kinds.
                    BrowsableAttribute browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_name"].Attributes[typeof(BrowsableAttribute)];
                    FieldInfo valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_correction_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_bus"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_group"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_gateway"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_slave"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_address"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_datatype"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);

                    browsable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["CO2_" + (i + 1).ToString() + "_probe_modbus_factor"].Attributes[typeof(BrowsableAttribute)];
                    valuefield = browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                    valuefield.SetValue(browsable, false);
                }
            }

            // The flags only change attribute state; invoking propEditorRefresh makes the editor
            // rebuild its rows, so without it the grid would keep the old layout until something
            // else refreshed it.
            this.propEditorRefresh.Invoke();
        }

		/// <summary>
		/// This row is declared Browsable(true) and is not touched by updateProperties, so it stays
		/// visible regardless of P1 or probe settings.
		/// </summary>
		[Browsable(true)]
		[PropertyOrder(50)]
		public double default_bundle_personal_consumption
		{
			get { return _default_bundle_personal_consumption; }
			// The setter stores the value and writes it to the XML node under
			// "default_bundle_personal". Invariant culture keeps the decimal point fixed, so 1.5
			// is saved as "1.5" on any system locale. my_node must be an XmlElement or the cast
			// throws.
			set
			{_default_bundle_personal_consumption = value; ((XmlElement)my_node).SetAttribute("default_bundle_personal", _default_bundle_personal_consumption.ToString(CultureInfo.InvariantCulture)); }
		}

    }
}
