/*
 * Builds the KNX and Modbus communication objects for an Iris box and its counters, and registers
 * the box's commands and status links. After a system load, updateAfterSystemLoadFinished turns
 * each Modbus probe's stored gateway index into a gateway reference. generateCommunicationObj then
 * uses that reference, and generateCommunicationObjPost runs after it. The first pass creates the
 * main object and the KNX probe objects and makes sure each Modbus data point exists on its
 * gateway. The second pass writes every object index into the box's XML element, picks up the
 * Modbus probes' objects from their data points, and rebuilds the meters node.
 */
using commComponents;
using commComponents.CustomAttributes;
using sysComponents.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace sysComponents
{
    public partial class SysIrisBox : SysGenericObj
    {
        /// <summary>
        /// Rebuilds the command descriptions first and the status descriptions second.
        /// </summary>
        internal void updateCommandsAndStatus()
        {
            generateCommandDescs();
            generateStatusDescs();
        }

        /// <summary>
        /// Runs once loading is complete, so that every gateway object exists before a probe's
        /// saved gateway index is matched against it.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {
            // Collects every SysGatewayModbus object in the system; all three probe loops below
            // match against this one list.
            List<object> gateways = searchObjByType(typeof(SysGatewayModbus), true);

            foreach (SensorProbe probe in _temperature_Probes)
            {
                // Only enabled Modbus probes with a stored gateway index are resolved. An index of
                // -1 means no gateway was chosen.
                if (probe._probe_enable && probe._probe_bus == SysIrisAvailableBuses.Modbus && probe._probe_modbus_gateway_index != -1)
                {
                    foreach (SysGatewayModbus item in gateways)
                    {
                        // The first gateway whose index matches wins. If none matches, the probe
                        // keeps whatever gateway reference it already had, so later passes may
                        // still see an old or null gateway.
                        if (item.index == probe._probe_modbus_gateway_index)
                        {
                            probe._probe_modbus_gateway = item;
                            break;
                        }
                    }
                }
            }

            foreach (SensorProbe probe in _CO2_Probes)
            {
                if (probe._probe_enable && probe._probe_bus == SysIrisAvailableBuses.Modbus && probe._probe_modbus_gateway_index != -1)
                {
                    foreach (SysGatewayModbus item in gateways)
                    {
                        if (item.index == probe._probe_modbus_gateway_index)
                        {
                            probe._probe_modbus_gateway = item;
                            break;
                        }
                    }
                }
            }

            foreach (SensorProbe probe in _humidity_Probes)
            {
                if (probe._probe_enable && probe._probe_bus == SysIrisAvailableBuses.Modbus && probe._probe_modbus_gateway_index != -1)
                {
                    foreach (SysGatewayModbus item in gateways)
                    {
                        if (item.index == probe._probe_modbus_gateway_index)
                        {
                            probe._probe_modbus_gateway = item;
                            break;
                        }
                    }
                }
            }


            // Counters are updated after the probes, and updateProperties runs last, once all
            // references are in place.
            foreach (SysIrisCounter counter in counters.Values)
            {
                counter.updateAfterSystemLoadFinished();
            }

            updateProperties();
        }

        /// <summary>
        /// The box answers no to every group address, whatever is passed in.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            return false;
        }

        /// <summary>
        /// Clears, by reflection, every instance field whose name ends in "comm_obj".
        /// _main_comm_object ends in "comm_object", so it is not matched, and the probes'
        /// _actual_val_comm_obj fields live on the SensorProbe objects, so reflection on this type
        /// does not reach them either.
        /// </summary>
        private void resetCommunicationObjects()
        {
            foreach (System.Reflection.FieldInfo fieldInfo in this.GetType().GetFields(
                                         System.Reflection.BindingFlags.NonPublic |
                                         System.Reflection.BindingFlags.Public |
                                         System.Reflection.BindingFlags.Instance))
            {
                if (fieldInfo.Name.EndsWith("comm_obj"))
                {
                    fieldInfo.SetValue(this, null);
                }
            }
        }

        /// <summary>
        /// Appends the box's new communication objects to comm_objects and records their list
        /// positions as attributes on oggetto. It returns false as soon as a KNX probe's group
        /// cannot be mapped, which leaves the objects added so far in the list. Counters are
        /// generated last, and their results are not checked.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement obj_element = (XmlElement)oggetto;
            XmlDocument oggetto_root = oggetto.OwnerDocument;

            // Nulls the named comm_obj fields, so that generateCommunicationObjForStatus creates
            // fresh objects for this generation instead of reusing those from an earlier one.
            resetCommunicationObjects();

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType._INT;
            // ArrayList.Add returns the position of the new item, so _index is the object's slot
            // in comm_objects. If the list already holds 12 items, the index is 12.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            obj_element.SetAttribute("main_comm_obj", _main_comm_object._index.ToString());

            // The loop bound is fixed at six temperature probes, so _temperature_Probes must hold
            // at least six entries.
            for (int i = 0; i < 6; i++)
            {
                SensorProbe probe = _temperature_Probes[i];
                if (probe._probe_enable)
                {
                    CommunicationObject comm_temp = null;
                    if (probe._probe_bus == SysIrisAvailableBuses.KNX)
                    {
                        // A KNX probe with no group, or an empty group list, gets no communication
                        // object and is skipped without an error.
                        if ((probe._probe_group != null) && (probe._probe_group.groups.Count > 0))
                        {
                            // The first group creates the object, since no existing object is
                            // passed in. The last argument tells the call whether more groups will
                            // be attached to it.
                            comm_temp = GenericComponent.KnxGroupIntoCommObjExt(this, probe._probe_group.groups[0].RawAddress, probe._probe_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType._valore_or_stato_allarme, comm_objects, ets_coll, null, probe._probe_group.groups.Count > 1);
                            if (comm_temp != null)
                            {
                                probe._actual_val_comm_obj = comm_temp;
                                // The attribute name carries the probe's 1-based number, so probe
                                // index 0 is written as T1_actual_val_comm_obj.
                                obj_element.SetAttribute($"T{(i + 1)}_actual_val_comm_obj", probe._actual_val_comm_obj._index.ToString());
                            } else
                            {
                                return false;
                            }

                            //se più di un gruppo viene collegato al centralino dove agisce

                            for (int j = 1; j < probe._probe_group.groups.Count; j++)
                            {
                                // Every further group must resolve to the very object made for the
                                // first group. If any resolves to a different object or none,
                                // generation stops with false.
                                if (GenericComponent.KnxGroupIntoCommObjExt(this, probe._probe_group.groups[j].RawAddress, probe._probe_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType._valore_or_stato_allarme, comm_objects, ets_coll, comm_temp, true) != comm_temp)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every bus other than KNX takes this path. It needs the gateway resolved
                        // by updateAfterSystemLoadFinished and a nonzero slave address. This pass
                        // only makes sure the data point exists; the probe's object is taken from
                        // it in generateCommunicationObjPost.
                        if ((probe._probe_modbus_gateway != null) && (probe._probe_modbus_slave != 0))
                        {
                            // An existing data point with the same slave and address is reused, so
                            // two probes on one register share a single data point.
                            SysGatewayModbusDataPoint dp = probe._probe_modbus_gateway.getDataPointBySlaveAndAddress(probe._probe_modbus_slave, probe._probe_modbus_address);
                            if (dp == null)
                            {
                                // The new data point is named after the box, is read with function
                                // 03 and cannot be written.
                                dp = new SysGatewayModbusDataPoint();
                                dp.name = name;
                                dp.slave_address = probe._probe_modbus_slave;
                                dp.data_address = probe._probe_modbus_address;
                                dp.data_type = probe._probe_modbus_datatype;
                                dp.function_read = SysGatewayModbusFunctionType.Funct03;
                                dp.function_write = SysGatewayModbusFunctionType.Impossibile;
                                probe._probe_modbus_gateway.addNewDataPoint(dp);
                            }
                        }
                    }
                }
            }

            // Three humidity probes follow the same KNX and Modbus steps as the temperature
            // probes, with attributes named H1 to H3.
            for (int i = 0; i < 3; i++)
            {
                SensorProbe probe = _humidity_Probes[i];
                if (probe._probe_enable)
                {
                    CommunicationObject comm_temp = null;
                    if (probe._probe_bus == SysIrisAvailableBuses.KNX)
                    {
                        if ((probe._probe_group != null) && (probe._probe_group.groups.Count > 0))
                        {
                            comm_temp = GenericComponent.KnxGroupIntoCommObjExt(this, probe._probe_group.groups[0].RawAddress, probe._probe_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType._valore_or_stato_allarme, comm_objects, ets_coll, null, probe._probe_group.groups.Count > 1);
                            if (comm_temp != null)
                            {
                                probe._actual_val_comm_obj = comm_temp;
                                obj_element.SetAttribute($"H{(i + 1)}_actual_val_comm_obj", probe._actual_val_comm_obj._index.ToString());
                            } else
                            {
                                return false;
                            }

                            for (int j = 1; j < probe._probe_group.groups.Count; j++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(this, probe._probe_group.groups[j].RawAddress, probe._probe_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType._valore_or_stato_allarme, comm_objects, ets_coll, comm_temp, true) != comm_temp)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if ((probe._probe_modbus_gateway != null) && (probe._probe_modbus_slave != 0))
                        {
                            SysGatewayModbusDataPoint dp = probe._probe_modbus_gateway.getDataPointBySlaveAndAddress(probe._probe_modbus_slave, probe._probe_modbus_address);
                            if (dp == null)
                            {
                                dp = new SysGatewayModbusDataPoint();
                                dp.name = name;
                                dp.slave_address = probe._probe_modbus_slave;
                                dp.data_address = probe._probe_modbus_address;
                                dp.data_type = probe._probe_modbus_datatype;
                                dp.function_read = SysGatewayModbusFunctionType.Funct03;
                                dp.function_write = SysGatewayModbusFunctionType.Impossibile;
                                probe._probe_modbus_gateway.addNewDataPoint(dp);
                            }
                        }
                    }
                }
            }
            // Six CO2 probes follow the same steps, with attributes named CO2_1 to CO2_6.
            for (int i = 0; i < 6; i++)
            {
                SensorProbe probe = _CO2_Probes[i];
                if (probe._probe_enable)
                {
                    CommunicationObject comm_temp = null;
                    if (probe._probe_bus == SysIrisAvailableBuses.KNX)
                    {
                        if ((probe._probe_group != null) && (probe._probe_group.groups.Count > 0))
                        {
                            comm_temp = GenericComponent.KnxGroupIntoCommObjExt(this, probe._probe_group.groups[0].RawAddress, probe._probe_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType._valore_or_stato_allarme, comm_objects, ets_coll, null, probe._probe_group.groups.Count > 1);
                            if (comm_temp != null)
                            {
                                probe._actual_val_comm_obj = comm_temp;
                                obj_element.SetAttribute($"CO2_{(i + 1)}_actual_val_comm_obj", probe._actual_val_comm_obj._index.ToString());
                            } else
                            {
                                return false;
                            }

                            //se più di un gruppo viene collegato al centralino dove agisce

                            for (int j = 1; j < probe._probe_group.groups.Count; j++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(this, probe._probe_group.groups[j].RawAddress, probe._probe_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType._valore_or_stato_allarme, comm_objects, ets_coll, comm_temp, true) != comm_temp)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if ((probe._probe_modbus_gateway != null) && (probe._probe_modbus_slave != 0))
                        {
                            SysGatewayModbusDataPoint dp = probe._probe_modbus_gateway.getDataPointBySlaveAndAddress(probe._probe_modbus_slave, probe._probe_modbus_address);
                            if (dp == null)
                            {
                                dp = new SysGatewayModbusDataPoint();
                                dp.name = name;
                                dp.slave_address = probe._probe_modbus_slave;
                                dp.data_address = probe._probe_modbus_address;
                                dp.data_type = probe._probe_modbus_datatype;
                                dp.function_read = SysGatewayModbusFunctionType.Funct03;
                                dp.function_write = SysGatewayModbusFunctionType.Impossibile;
                                probe._probe_modbus_gateway.addNewDataPoint(dp);
                            }
                        }
                    }
                }
            }

            foreach (SysIrisCounter counter in counters.Values)
            {
                // Each counter generates its own objects into the same list and XML node. Its
                // return value is not checked, so this method returns true whenever every probe
                // succeeded.
                counter.generateCommunicationObj(oggetto, comm_objects, ets_coll);
            }
            
            return true;
        }

        /// <summary>
        /// The second pass, run after generateCommunicationObj. It writes the index of every
        /// CommunicationObject field, attaches the Modbus probes to their data points' objects, and
        /// rebuilds the meters node. It always returns true.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement obj_element = (XmlElement)oggetto;
            XmlDocument oggetto_root = oggetto.OwnerDocument;

            foreach (System.Reflection.FieldInfo fieldInfo in this.GetType().GetFields(
                                        System.Reflection.BindingFlags.NonPublic |
                                        System.Reflection.BindingFlags.Public |
                                        System.Reflection.BindingFlags.Instance))
            {
                // Covers every non-null field of type CommunicationObject, including those created
                // on demand by generateCommunicationObjForStatus.
                if (fieldInfo.FieldType == typeof(CommunicationObject))
                {
                    CommunicationObject comm = (CommunicationObject)fieldInfo.GetValue(this);
                    if (comm != null)
                    {
                        // The attribute name is the field name without its first character. So
                        // _main_comm_object is also written as main_comm_object, next to the
                        // main_comm_obj attribute set in the first pass.
                        obj_element.SetAttribute(fieldInfo.Name.Substring(1), comm._index.ToString());
                    }
                }
            }

            for (int i = 0; i < 6; i++)
            {
                SensorProbe probe = _temperature_Probes[i];
                if (probe._probe_enable)
                {
                    // Unlike the first pass, this pass checks for the Modbus bus explicitly. A
                    // probe is attached only if its data point already has a _ui_comm_obj;
                    // otherwise it keeps its previous object and no attribute is written.
                    if ((probe._probe_bus == SysIrisAvailableBuses.Modbus) && (probe._probe_modbus_gateway != null) && (probe._probe_modbus_slave != 0))
                    {
                        SysGatewayModbusDataPoint dp = probe._probe_modbus_gateway.getDataPointBySlaveAndAddress(probe._probe_modbus_slave, probe._probe_modbus_address);
                        if ((dp != null) && (dp._ui_comm_obj != null))
                        {
                            // Marks the shared data point as a status value before its object
                            // becomes the probe's actual value.
                            dp._function = CommunicationObject.ObjFunctionType._status;
                            probe._actual_val_comm_obj = dp._ui_comm_obj;
                            obj_element.SetAttribute($"T{(i + 1)}_actual_val_comm_obj", probe._actual_val_comm_obj._index.ToString());
                        }
                    }
                }
            }

            // The same attachment is done for the three humidity probes, with H attributes.
            for (int i = 0; i < 3; i++)
            {
                SensorProbe probe = _humidity_Probes[i];
                if (probe._probe_enable)
                {
                    if ((probe._probe_bus == SysIrisAvailableBuses.Modbus) && (probe._probe_modbus_gateway != null) && (probe._probe_modbus_slave != 0))
                    {
                        SysGatewayModbusDataPoint dp = probe._probe_modbus_gateway.getDataPointBySlaveAndAddress(probe._probe_modbus_slave, probe._probe_modbus_address);
                        if ((dp != null) && (dp._ui_comm_obj != null))
                        {
                            dp._function = CommunicationObject.ObjFunctionType._status;
                            probe._actual_val_comm_obj = dp._ui_comm_obj;
                            obj_element.SetAttribute($"H{(i + 1)}_actual_val_comm_obj", probe._actual_val_comm_obj._index.ToString());
                        }
                    }
                }
            }
            // The same attachment is done for the six CO2 probes, with CO2_ attributes.
            for (int i = 0; i < 6; i++)
            {
                SensorProbe probe = _CO2_Probes[i];
                if (probe._probe_enable)
                {
                    if ((probe._probe_bus == SysIrisAvailableBuses.Modbus) && (probe._probe_modbus_gateway != null) && (probe._probe_modbus_slave != 0))
                    {
                        SysGatewayModbusDataPoint dp = probe._probe_modbus_gateway.getDataPointBySlaveAndAddress(probe._probe_modbus_slave, probe._probe_modbus_address);
                        if ((dp != null) && (dp._ui_comm_obj != null))
                        {
                            dp._function = CommunicationObject.ObjFunctionType._status;
                            probe._actual_val_comm_obj = dp._ui_comm_obj;
                            obj_element.SetAttribute($"CO2_{(i + 1)}_actual_val_comm_obj", probe._actual_val_comm_obj._index.ToString());
                        }
                    }
                }
            }


            // Reuses an existing meters child or creates one. RemoveAll then clears its children
            // and attributes, so repeated runs do not pile up meter elements.
            XmlNode metersNode = oggetto["meters"];
            if (metersNode == null)
            {
                metersNode = oggetto_root.CreateElement("meters");
                oggetto.AppendChild(metersNode);
            }
            metersNode.RemoveAll();
            // Each counter first runs its own second pass and then fills a fresh meter element.
            // The elements are added in the order of counters.Values.
            foreach (SysIrisCounter counter in counters.Values)
            {
                counter.generateCommunicationObjPost(oggetto, comm_objects, ets_coll);

                XmlElement meterElement = oggetto_root.CreateElement("meter");
                counter.updateNodeForServer(ref meterElement);
                metersNode.AppendChild(meterElement);
            }

            return true;
        }

        /// <summary>
        /// Looks up the field whose name exactly matches comm_obj_name and returns its object,
        /// creating an INT object on first use. Returns null when no such field exists. The field
        /// must be of type CommunicationObject, or the cast or SetValue throws.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            System.Reflection.FieldInfo fieldInfo = this.GetType().GetField(
                                         comm_obj_name,
                                         System.Reflection.BindingFlags.NonPublic |
                                         System.Reflection.BindingFlags.Public |
                                         System.Reflection.BindingFlags.Instance);

            if (fieldInfo != null)
            {
                CommunicationObject comm_temp = (CommunicationObject)fieldInfo.GetValue(this);
                if (comm_temp == null)
                {
                    comm_temp = new CommunicationObject();
                    comm_temp._type = CommunicationObject.ObjType._INT;
                    // A new object is added to comm_objects and stored in the field, so later
                    // calls with the same name return it without adding it again, until
                    // resetCommunicationObjects clears the field.
                    comm_temp._index = comm_objects.Add(comm_temp);
                    fieldInfo.SetValue(this, comm_temp);
                }
                return comm_temp;
            }

            return null;
        }

        public override void generateCommandDescs()
        {
            // Removes the previous descriptions first, so that regenerating does not register
            // duplicates.
            this.removeCommandDescs();

            string html_name = this.getHtmlName();
            // Box-level commands 1701 and 1702 take the box's html name and index. The reset
            // command has no parameters, and the year bundle command has one.
            new GenericCommandDesc("resetAllCounters", Resources.SysIrisBox.IrisBox_Reset_all_counters, 0, null, html_name, index, this, 1701, 7, 10, 0x0, null).addCommandToSystem();
            new GenericCommandDesc("setPersonalCunsumptionYearBundle", Resources.SysIrisBox.IrisBox_Personal_consumption_set_year_bundle, 1, new string[] { Resources.SysIrisBox.year_bundle_kwh }, new string[] { "year_bundle_kwh" }, html_name, index, this, 1702, 7, 10, 0x0, null).addCommandToSystem();
            // Counter commands use the html name with "Meter" added, together with each counter's
            // own index and the counter as owner. recreateStatusDesc builds the same "Meter" name
            // for its status ids.
            html_name += "Meter";
            foreach (SysIrisCounter counter in _counters.Values)
            {
                GenericCommandDesc meterCommand = new GenericCommandDesc("setMeterYearBundle", Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name + "- " + Resources.SysIrisBox.Meter_set_year_bundle, 1, new string[] { Resources.SysIrisBox.year_bundle_kwh }, new string[] { "year_bundle_kwh" }, html_name, counter.index, counter, 1705, 7, 10, 0x0, null);
                meterCommand.SetCategory(0, Resources.SysIrisBox.counters);
                meterCommand.addCommandToSystem();
            }
            // Restores the box's plain html name before adding the probe commands.
            html_name = this.getHtmlName();
            for (int i = 0; i < 6; i++)
            {
                // Only enabled temperature probes get a setTOffset command (1706). Each one uses
                // the box's index and owner, so the probes are told apart only by the probe number
                // in the label.
                if (_temperature_Probes[i]._probe_enable)
                {
                    new GenericCommandDesc("setTOffset", Resources.SysIrisBox.IrisBox_Temperature_probe + " " + (i + 1).ToString() + ": " + Resources.SysIrisBox.set_temperature_offset, 1, new string[] { Resources.SysIrisBox.temperature_offset_k }, new string[] { "temperature_offset_k" }, html_name, index, this, 1706, 7, 10, 0x0, null).addCommandToSystem();
                }
            }
        }

        /// <summary>
        /// The status ids generateStatusDescs registers for a counter (0, 3 to 10; heat meters also
        /// 20 to 28) and for the box (500, the heat pump's COP), in the order recreateStatusDesc
        /// relinks them.
        /// </summary>
        public enum SysDeviceStatus
        {
            Instant_consumption = 0,
            Day_consumption = 3,
            Month_consumption,
            Year_consumption,
            Day_last_month,
            Month_last_year,
            Bundle_day_consumption_ref,
            Bundle_day_consumption,
            Bundle_month_consumption,
            /// <summary>
            /// The explicit value leaves a gap after Bundle_month_consumption, which is 10.
            /// </summary>
            Total_volume = 20,
            Total_energy,
            Own_instant_consumption,
            Actual_power,
            Actual_flow,
            Threshold_power,
            Threshold_flow,
            Actual_temperature_1,
            Actual_temperature_2,
            controller_mode = 500
        }

        /// <summary>
        /// Relinks the status entries of each counter and, when both a heat pump and a heat meter
        /// are present among the counters, the box's controller_mode entry. For example, counters
        /// HeatPump1 and HeatMeter403_1 give 9 links for the pump, 18 for the meter and 1 for the
        /// box.
        /// </summary>
        public void recreateStatusDesc()
        {
            string html_name = this.getHtmlName();
            bool heatpump_available = false;
            bool heat_meter_available = false;
            html_name += "Meter";
            foreach (SysIrisCounter counter in _counters.Values)
            {
                // Heat pump counters only set the flag here. They still get the nine basic links
                // in the else branch below.
                if (counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatPump1 || counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatPump2)
                {
                    heatpump_available = true;
                }
                // The four heat meter types get the nine basic links plus the nine heat values, 20
                // to 28.
                if ((counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatMeter403_1) ||
                   (counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatMeter403_2) ||
                   (counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatMeter603_1) ||
                   (counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatMeter603_2))
                {
                    heat_meter_available = true;

                    // Every status id for a counter is built from the "Meter" html name and the
                    // counter's index, matching the counter commands in generateCommandDescs.
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Instant_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Day_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Month_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Year_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Day_last_month, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Month_last_year, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Bundle_day_consumption_ref, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Bundle_day_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Bundle_month_consumption, counter);

                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Total_volume, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Total_energy, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Own_instant_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Actual_power, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Actual_flow, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Threshold_power, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Threshold_flow, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Actual_temperature_1, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Actual_temperature_2, counter);

                }
                else
                {
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Instant_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Day_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Month_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Year_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Day_last_month, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Month_last_year, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Bundle_day_consumption_ref, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Bundle_day_consumption, counter);
                    updateStatusLink(GenericCommandDesc.generateID(html_name, counter.index), (int)SysDeviceStatus.Bundle_month_consumption, counter);
                    
                }
            }
            // Switches back to the box's own html name for the box-level link.
            html_name = this.getHtmlName();
            // controller_mode is linked only when both kinds of counter were seen in the loop.
            // With either kind alone, no box-level link is made.
            if (heatpump_available && heat_meter_available)
            {
                updateStatusLink(GenericCommandDesc.generateID(html_name, index), (int)SysDeviceStatus.controller_mode, this);
            }
        }
    }
}
