/*
 * Configures a gateway reached over a serial port, with a set of devices keyed by index, each
 * bound to several KNX group lists. init reads the serial settings and a poll base time from XML
 * attributes, writing any missing value back into my_node as a default. It then builds the devices
 * from Devices/Device child nodes and, outside the main project, creates a communication object
 * holding only an index. generateCommunicationObj then appends UI and bus communication objects
 * for every device to a shared list, and generateCommunicationObjPost rewrites the Devices node
 * with each device's server form. The property setters, the data setter and saveData keep my_node
 * in step with the fields, so they expect my_node to be set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Xml;
using System.Windows.Forms;
using commComponents;
using UndoMethods;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO.Ports;
using static System.Windows.Forms.Design.AxImporter;
using commComponents.GlobalizedPropertyGrid;
using Ionic.Zip;
using Svg;
using Utils;
using static commComponents.CommunicationObject;
using System.ComponentModel.Design;

namespace sysComponents {
    /// <summary>
    /// Gateway object built on SysGenericObj; each configurable field is mirrored by an attribute
    /// of the same name on my_node, and the devices are mirrored by a Devices child element.
    /// </summary>
    [commComponents.CustomAttributes.UIComponentPriority(10, 110, 1)]
    public class SysGatewayTiemme : SysGenericObj {


        /// <summary>
        /// Serial port number; init sets -1 when the attribute is absent.
        /// </summary>
        private int _com_port_num;
        private int _dataBits;
        private Parity _parity;
        private StopBits _stopBits;
        /// <summary>
        /// Defaults to 115200 when init finds no baudRate attribute.
        /// </summary>
        private int _baudRate;

        /// <summary>
        /// Base time for polling, defaulting to 5000 when the attribute is absent; the unit is not
        /// fixed by this class.
        /// </summary>
        private int _poll_rate_base_time;
        /// <summary>
        /// Devices keyed by their own index; init fills it from XML, and generateCommunicationObj
        /// attaches communication objects to each entry.
        /// </summary>
        public Dictionary<int, SysGatewayTiemmeDevice> _data;
        
        /// <summary>
        /// Created by init only outside the main project and only when GetAttributeAsInt reports
        /// the main_comm_object attribute; only its _index is filled in, so it stays null
        /// otherwise.
        /// </summary>
        public commComponents.CommunicationObject _main_comm_object;

        /// <summary>
        /// Starting with an empty dictionary lets HasKNXGroup, saveData and the exports run over
        /// zero devices before any XML is loaded.
        /// </summary>
        public SysGatewayTiemme() {
            _data = new Dictionary<int, SysGatewayTiemmeDevice>();
        }

        public override void updatePropertyEditorWhenSelected() {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// The base init runs first and the six scalar attributes are read next; devices and the
        /// main comm object come after, and generateStatusAndCommandsAfterInit is called last, once
        /// every field and device is loaded.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir) {
            base.init(XmlCfg, dir);

            // int.Parse throws FormatException on a non-numeric value, so a malformed attribute
            // stops init here; a missing one gets -1, which is also written to my_node so the
            // saved XML carries the default.
            if (XmlCfg.Attributes["com_port_num"] != null) {
                this._com_port_num = int.Parse(XmlCfg.Attributes["com_port_num"].Value);
            } else {
                this._com_port_num = -1;
                this.my_node.SetAttribute("com_port_num", this._com_port_num.ToString());
            }

            if (XmlCfg.Attributes["baudRate"] != null) {
                this._baudRate = int.Parse(XmlCfg.Attributes["baudRate"].Value);
            } else {
                this._baudRate = 115200;
                this.my_node.SetAttribute("baudRate", this._baudRate.ToString());
            }
            // Same pattern as the port: the parsed value is kept when present, otherwise 8 is
            // stored and written back.
            if (XmlCfg.Attributes["dataBits"] != null) {
                this._dataBits = int.Parse(XmlCfg.Attributes["dataBits"].Value);
            } else {
                this._dataBits = 8;
                this.my_node.SetAttribute("dataBits", this._dataBits.ToString());
            }

            if (XmlCfg.Attributes["parity"] != null) {
                // Enum.Parse accepts a member name such as "Even" or a numeric string, and throws
                // ArgumentException for anything else; the default is written with ToString, which
                // gives the member name, so it parses back on the next load.
                this._parity = (Parity)Enum.Parse(typeof(Parity), XmlCfg.Attributes["parity"].Value);
            } else {
                this._parity = Parity.None;
                this.my_node.SetAttribute("parity", this._parity.ToString());
            }

            // The default StopBits.One is written as its name "One", matching what Enum.Parse
            // reads on reload.
            if (XmlCfg.Attributes["stopBits"] != null) {
                this._stopBits = (StopBits)Enum.Parse(typeof(StopBits), XmlCfg.Attributes["stopBits"].Value);
            } else {
                this._stopBits = StopBits.One;
                this.my_node.SetAttribute("stopBits", this._stopBits.ToString());
            }

            if (XmlCfg.Attributes["poll_rate_base_time"] != null) {
                this._poll_rate_base_time = int.Parse(XmlCfg.Attributes["poll_rate_base_time"].Value);
            } else {
                this._poll_rate_base_time = 5000;
                this.my_node.SetAttribute("poll_rate_base_time", this._poll_rate_base_time.ToString());
            }

            // The XmlNode indexer returns the first child element named Devices, so only that one
            // is read.
            XmlNode Devices = XmlCfg["Devices"];
            if (Devices != null) {
                foreach (XmlNode DeviceNode in Devices.ChildNodes) {
                    // Only elements named Device become devices; text, comments and other elements
                    // under Devices are skipped.
                    if (DeviceNode.Name == "Device") {
                        SysGatewayTiemmeDevice dev = new SysGatewayTiemmeDevice();
                        dev.init(DeviceNode);
                        // Using the indexer rather than Add means two Device nodes with the same
                        // index do not throw; the later one replaces the earlier. For example,
                        // indexes 3, 5, 3 leave two entries, with index 3 holding the third node.
                        _data[dev.index] = dev;
                    }
                }
            }

            //Main comm object
            if (!is_main_project) {
                int main_comm_object;
                // GetAttributeAsInt supplies -1 as the fallback value; the comm object is created
                // only when the call returns true.
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_object, -1)) {
                    this._main_comm_object = new commComponents.CommunicationObject();
                    this._main_comm_object._index = main_comm_object;
                }
            }

            base.generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Returns true as soon as any of the seven group lists of any device matches knxGroup,
        /// trying the lists in the order written; only when no device matches does it defer to the
        /// base check.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup) {
            // data returns _data, which is null only if the data setter was given null; the check
            // then skips straight to the base call.
            if (this.data != null)
                foreach (var item in this.data.Values) {
                    if (item.actual_CO2_group != null && item.actual_CO2_group.hasKNXGroup(knxGroup))
                        return true;
                    if (item.actual_rh_group != null && item.actual_rh_group.hasKNXGroup(knxGroup))
                        return true;
                    if (item.actual_temp_group != null && item.actual_temp_group.hasKNXGroup(knxGroup))
                        return true;
                    if (item.mode_on_off_group != null && item.mode_on_off_group.hasKNXGroup(knxGroup))
                        return true;
                    if (item.set_rh_group != null && item.set_rh_group.hasKNXGroup(knxGroup))
                        return true;
                    if (item.set_temp_group != null && item.set_temp_group.hasKNXGroup(knxGroup))
                        return true;
                    if (item.set_temp_group_fb != null && item.set_temp_group_fb.hasKNXGroup(knxGroup))
                        return true;
                }            
            
            return base.HasKNXGroup(knxGroup);
        }

        /// <summary>
        /// Adds nothing to elem and always reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem) {

            return true;
        }

        /// <summary>
        /// Makes sure oggetto has a Devices child, empties it, then appends one Device element per
        /// device filled by updateNodeForServer, so the exported node always lists exactly the
        /// current devices in dictionary enumeration order.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {
            XmlDocument doc = oggetto.OwnerDocument;

            XmlNode devices_node = oggetto["Devices"];
            if (devices_node == null) {
                devices_node = doc.CreateElement("Devices");
                oggetto.AppendChild(devices_node);
            }

            // XmlNode.RemoveAll drops the attributes of Devices as well as its children, so
            // nothing from an earlier export survives.
            devices_node.RemoveAll();
            foreach (SysGatewayTiemmeDevice device in this._data.Values) {
                XmlElement ExportedNode = doc.CreateElement("Device");
                device.updateNodeForServer(ref ExportedNode);
                devices_node.AppendChild(ExportedNode);
            }

        }

        /// <summary>
        /// For each device, seven UI communication objects are created first, then a bus
        /// communication object for each non-empty group list. It returns false at the first group
        /// that cannot be mapped, and the objects already appended to comm_objects stay in the
        /// list; true means every device and group was mapped.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {

            //Generazione CO e collegamento ai gruppi GA
            foreach (SysGatewayTiemmeDevice device in this._data.Values) {
                //Actual
                device._ui_comm_obj_actual_temp = new commComponents.CommunicationObject();
                device._ui_comm_obj_actual_temp._type = commComponents.CommunicationObject.ObjType.Type4Bytes;
                device._ui_comm_obj_actual_temp._funct_type = commComponents.CommunicationObject.ObjFunctionType.Not1_Temperature;
                // ArrayList.Add returns the position of the new item, which becomes the object's
                // index. With 10 entries already present, this object gets 10, set_temp 11,
                // actual_rh 12, set_rh 13, actual_CO2 14, heat 15, cool 16 and mode_on_off 17.
                device._ui_comm_obj_actual_temp._index = comm_objects.Add(device._ui_comm_obj_actual_temp);

                //Ctrl
                device._ui_comm_obj_set_temp = new commComponents.CommunicationObject();
                device._ui_comm_obj_set_temp._type = commComponents.CommunicationObject.ObjType.Type4Bytes;
                device._ui_comm_obj_set_temp._funct_type = commComponents.CommunicationObject.ObjFunctionType.Not2_Temperature;
                device._ui_comm_obj_set_temp._index = comm_objects.Add(device._ui_comm_obj_set_temp);

                //Actual
                device._ui_comm_obj_actual_rh = new commComponents.CommunicationObject();
                device._ui_comm_obj_actual_rh._type = commComponents.CommunicationObject.ObjType.Type4Bytes;
                device._ui_comm_obj_actual_rh._funct_type = commComponents.CommunicationObject.ObjFunctionType.Not1_Temperature;
                device._ui_comm_obj_actual_rh._index = comm_objects.Add(device._ui_comm_obj_actual_rh);

                //Ctrl
                device._ui_comm_obj_set_rh = new commComponents.CommunicationObject();
                device._ui_comm_obj_set_rh._type = commComponents.CommunicationObject.ObjType.Type4Bytes;
                device._ui_comm_obj_set_rh._funct_type = commComponents.CommunicationObject.ObjFunctionType.Not2_Temperature;
                device._ui_comm_obj_set_rh._index = comm_objects.Add(device._ui_comm_obj_set_rh);

                //actual_CO2
                device._ui_comm_obj_actual_CO2 = new commComponents.CommunicationObject();
                device._ui_comm_obj_actual_CO2._type = commComponents.CommunicationObject.ObjType.Type4Bytes;
                device._ui_comm_obj_actual_CO2._funct_type = commComponents.CommunicationObject.ObjFunctionType.Not1_Temperature;
                device._ui_comm_obj_actual_CO2._index = comm_objects.Add(device._ui_comm_obj_actual_CO2);

                //mode OnOff
                device._ui_comm_obj_mode_heat_on_off = new commComponents.CommunicationObject();
                // The heat, cool and general on/off UI objects share the same type and function
                // type and differ only by the field they are stored in and their index.
                device._ui_comm_obj_mode_heat_on_off._type = commComponents.CommunicationObject.ObjType.Type4Bytes;
                device._ui_comm_obj_mode_heat_on_off._funct_type = commComponents.CommunicationObject.ObjFunctionType.Not1_Generico_1;
                device._ui_comm_obj_mode_heat_on_off._index = comm_objects.Add(device._ui_comm_obj_mode_heat_on_off);

                //mode OnOff
                device._ui_comm_obj_mode_cool_on_off = new commComponents.CommunicationObject();
                device._ui_comm_obj_mode_cool_on_off._type = commComponents.CommunicationObject.ObjType.Type4Bytes;
                device._ui_comm_obj_mode_cool_on_off._funct_type = commComponents.CommunicationObject.ObjFunctionType.Not1_Generico_1;
                device._ui_comm_obj_mode_cool_on_off._index = comm_objects.Add(device._ui_comm_obj_mode_cool_on_off);

                //mode OnOff
                device._ui_comm_obj_mode_on_off = new commComponents.CommunicationObject();
                device._ui_comm_obj_mode_on_off._type = commComponents.CommunicationObject.ObjType.Type4Bytes;
                device._ui_comm_obj_mode_on_off._funct_type = commComponents.CommunicationObject.ObjFunctionType.Not1_Generico_1;
                device._ui_comm_obj_mode_on_off._index = comm_objects.Add(device._ui_comm_obj_mode_on_off);

                //actual_temp
                if (device.actual_temp_group != null && device.actual_temp_group.groups.Count > 0) {
                    // The first address of the list is mapped with no parent object, and the last
                    // argument tells the helper whether more addresses follow. The object it
                    // returns becomes the device's bus object for this list, and a null result
                    // aborts the whole generation.
                    commComponents.CommunicationObject main_group = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.actual_temp_group.groups[0].RawAddress, device.actual_temp_group.groups[0].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, null, device.actual_temp_group.groups.Count > 1);
                    if (main_group != null) {
                        device._bus_comm_obj_actual_temp = main_group;
                    } else {
                        return false;
                    }

                    // Each further address is mapped with main_group as parent and must come back
                    // as that same object. With addresses 1/1/1 and 1/1/2, the first call makes
                    // main_group and the second must return it; any other result aborts.
                    for (int i = 1; i < device.actual_temp_group.groups.Count; ++i) {
                        commComponents.CommunicationObject comm_obj = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.actual_temp_group.groups[i].RawAddress, device.actual_temp_group.groups[i].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, main_group, true);
                        if (comm_obj != main_group) {
                            return false;
                        }
                    }
                }

                //set_temp
                if (device.set_temp_group != null && device.set_temp_group.groups.Count > 0) {
                    // Same mapping as actual_temp, storing the result in _bus_comm_obj_set_temp.
                    commComponents.CommunicationObject main_group = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.set_temp_group.groups[0].RawAddress, device.set_temp_group.groups[0].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, null, device.set_temp_group.groups.Count > 1);
                    if (main_group != null) {
                        device._bus_comm_obj_set_temp = main_group;
                    } else {
                        return false;
                    }

                    for (int i = 1; i < device.set_temp_group.groups.Count; ++i) {
                        commComponents.CommunicationObject comm_obj = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.set_temp_group.groups[i].RawAddress, device.set_temp_group.groups[i].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, main_group, true);
                        if (comm_obj != main_group) {
                            return false;
                        }
                    }
                }

                //set_temp_FB
                if (device.set_temp_group_fb != null && device.set_temp_group_fb.groups.Count > 0) {
                    // The feedback list is mapped separately from set_temp_group, so each gets its
                    // own bus object.
                    commComponents.CommunicationObject main_group = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.set_temp_group_fb.groups[0].RawAddress, device.set_temp_group_fb.groups[0].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, null, device.set_temp_group_fb.groups.Count > 1);
                    if (main_group != null) {
                        device._bus_comm_obj_set_temp_fb = main_group;
                    } else {
                        return false;
                    }

                    for (int i = 1; i < device.set_temp_group_fb.groups.Count; ++i) {
                        commComponents.CommunicationObject comm_obj = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.set_temp_group_fb.groups[i].RawAddress, device.set_temp_group_fb.groups[i].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, main_group, true);
                        if (comm_obj != main_group) {
                            return false;
                        }
                    }
                }

                //actual_rh
                if (device.actual_rh_group != null && device.actual_rh_group.groups.Count > 0) {
                    // Same mapping, storing the result in _bus_comm_obj_actual_rh.
                    commComponents.CommunicationObject main_group = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.actual_rh_group.groups[0].RawAddress, device.actual_rh_group.groups[0].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, null, device.actual_rh_group.groups.Count > 1);
                    if (main_group != null) {
                        device._bus_comm_obj_actual_rh = main_group;
                    } else {
                        return false;
                    }

                    for (int i = 1; i < device.actual_rh_group.groups.Count; ++i) {
                        commComponents.CommunicationObject comm_obj = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.actual_rh_group.groups[i].RawAddress, device.actual_rh_group.groups[i].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, main_group, true);
                        if (comm_obj != main_group) {
                            return false;
                        }
                    }
                }

                //set_rh
                if (device.set_rh_group != null && device.set_rh_group.groups.Count > 0) {
                    // Same mapping, storing the result in _bus_comm_obj_set_rh.
                    commComponents.CommunicationObject main_group = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.set_rh_group.groups[0].RawAddress, device.set_rh_group.groups[0].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, null, device.set_rh_group.groups.Count > 1);
                    if (main_group != null) {
                        device._bus_comm_obj_set_rh = main_group;
                    } else {
                        return false;
                    }

                    for (int i = 1; i < device.set_rh_group.groups.Count; ++i) {
                        commComponents.CommunicationObject comm_obj = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.set_rh_group.groups[i].RawAddress, device.set_rh_group.groups[i].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, main_group, true);
                        if (comm_obj != main_group) {
                            return false;
                        }
                    }
                }

                //actual_CO2
                if (device.actual_CO2_group != null && device.actual_CO2_group.groups.Count > 0) {
                    // Same mapping, storing the result in _bus_comm_obj_actual_CO2.
                    commComponents.CommunicationObject main_group = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.actual_CO2_group.groups[0].RawAddress, device.actual_CO2_group.groups[0].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, null, device.actual_CO2_group.groups.Count > 1);
                    if (main_group != null) {
                        device._bus_comm_obj_actual_CO2 = main_group;
                    } else {
                        return false;
                    }

                    for (int i = 1; i < device.actual_CO2_group.groups.Count; ++i) {
                        commComponents.CommunicationObject comm_obj = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.actual_CO2_group.groups[i].RawAddress, device.actual_CO2_group.groups[i].ToString(), true, ObjFunctionType.Tast1_GenericNoWrite, comm_objects, ets_coll, main_group, true);
                        if (comm_obj != main_group) {
                            return false;
                        }
                    }
                }

                //mode OnOff
                if (device.mode_on_off_group != null && device.mode_on_off_group.groups.Count > 0) {
                    // The on/off group differs from the six lists above in the function type it
                    // passes, TastGen1_Write instead of Tast1_GenericNoWrite, for both the first
                    // and the following addresses.
                    commComponents.CommunicationObject main_group = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.mode_on_off_group.groups[0].RawAddress, device.mode_on_off_group.groups[0].ToString(), true, ObjFunctionType.TastGen1_Write, comm_objects, ets_coll, null, device.mode_on_off_group.groups.Count > 1);
                    if (main_group != null) {
                        device._bus_comm_obj_mode_on_off = main_group;
                    } else {
                        return false;
                    }

                    for (int i = 1; i < device.mode_on_off_group.groups.Count; ++i) {
                        commComponents.CommunicationObject comm_obj = commComponents.GenericComponent.KnxGroupIntoCommObjExt(this, device.mode_on_off_group.groups[i].RawAddress, device.mode_on_off_group.groups[i].ToString(), true, ObjFunctionType.TastGen1_Write, comm_objects, ets_coll, main_group, true);
                        if (comm_obj != main_group) {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks the same license type that getRequiredLicense reports, so the two must be changed
        /// together.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license) {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.L01_Dispositivi_GatewayViscoElastici);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense() {
            return LicensesManager.CfgLicenseTypes.L01_Dispositivi_GatewayViscoElastici;
        }


        /// <summary>
        /// Shown in the property grid at position 10; like the other serial settings, the setter
        /// updates the field and the matching my_node attribute together, and it reads my_node with
        /// no null check, so it must not run before init.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        public int com_port_num {
            set {
                this._com_port_num = value;
                this.my_node.SetAttribute("com_port_num", value.ToString());
            }
            get {
                return _com_port_num;
            }
        }

        [Browsable(true)]
        [PropertyOrder(11)]
        public int baudRate {
            // The value is stored without any range check, so whatever the grid accepts ends up in
            // the XML.
            set {
                this._baudRate = value;
                this.my_node.SetAttribute("baudRate", value.ToString());
            }
            get {
                return _baudRate;
            }
        }


        [Browsable(true)]
        [PropertyOrder(12)]
        public int dataBits {
            set {
                this._dataBits = value;
                this.my_node.SetAttribute("dataBits", value.ToString());
            }
            get {
                return this._dataBits;
            }
        }

        [Browsable(true)]
        [PropertyOrder(13)]
        public Parity parity {
            // Stored as the enum member name, the same form init parses back with Enum.Parse.
            set {
                this._parity = value;
                this.my_node.SetAttribute("parity", value.ToString());
            }
            get {
                return _parity;
            }
        }

        [Browsable(true)]
        [PropertyOrder(14)]
        public StopBits stopBits {
            set {
                this._stopBits = value;
                this.my_node.SetAttribute("stopBits", value.ToString());
            }
            get {
                return this._stopBits;
            }
        }

        /// <summary>
        /// Shown at position 20, after the five serial settings at 10 to 14.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(20)]
        public int poll_rate_base_time {
            set {
                this._poll_rate_base_time = value;
                this.my_node.SetAttribute("poll_rate_base_time", value.ToString());
            }
            get {
                return _poll_rate_base_time;
            }
        }

        /// <summary>
        /// Edited through the device collection editor; IgnoreSetUndo marks this property for the
        /// undo machinery, and assigning it rewrites the Devices XML right away.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysGatewayTiemmeDeviceTypeCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(50), IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayTiemmeDevice> data {
            // Replaces the dictionary and, when my_node exists, rebuilds the Devices child from
            // the new values with updateNode, the plain save form rather than updateNodeForServer
            // used for export.
            set {
                _data = value;
                // Lets the dictionary be assigned before init has set my_node; the XML is then
                // left for saveData to write later.
                if (my_node != null) {
                    XmlDocument doc = my_node.OwnerDocument;

                    XmlNode Devices = my_node["Devices"];
                    if (Devices == null) {
                        Devices = doc.CreateElement("Devices");
                        my_node.AppendChild(Devices);
                    }
                    
                    Devices.RemoveAll();
                    // value.Values is read here, so a null value throws once my_node is set, after
                    // _data has already been replaced.
                    foreach (SysGatewayTiemmeDevice device in value.Values) {
                        XmlElement ExportedNode = doc.CreateElement("Device");
                        device.updateNode(ref ExportedNode);
                        Devices.AppendChild(ExportedNode);
                    }                    
                }
            }
            get {
                return _data;
            }
        }

        /// <summary>
        /// Writes the current devices back into my_node the same way the data setter does, so
        /// changes made to device entries in place reach the XML; unlike the setter it does not
        /// check my_node for null.
        /// </summary>
        public void saveData() {
            XmlDocument doc = my_node.OwnerDocument;

            XmlNode Devices = my_node["Devices"];
            if (Devices == null) {
                Devices = doc.CreateElement("Devices");
                my_node.AppendChild(Devices);
            }

            // Clearing first keeps the XML matching the dictionary, so devices removed from data
            // also disappear from the Devices node.
            Devices.RemoveAll();
            foreach (SysGatewayTiemmeDevice device in data.Values) {
                XmlElement ExportedNode = doc.CreateElement("Device");
                device.updateNode(ref ExportedNode);
                Devices.AppendChild(ExportedNode);
            }
        }
    }
}
