/*
 * Implements a BACnet gateway component for the configuration tool. It loads the BACnet
 * transports, devices, routers and exposed objects from the component's project XML, along with
 * lists of lamps, shutters, thermostats, generic values and virtual-device objects. Each
 * collection property setter writes its dictionary back into a child section of my_node, and three
 * of the five setters also remove and re-register the command descriptions that
 * generateCommandDescs builds per element. At project generation, generateCommunicationObj appends
 * communication objects to a shared list and merges each element's KNX group addresses into them.
 * generateCommunicationObjPost then writes the server form of every element using those objects,
 * so it has to run after generateCommunicationObj.
 */
using System.Collections.Generic;
using System.Collections;
using MelleLin;

using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Timers;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing.Design;
using Utils;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.BACNet;
using System.IO.BACnet;
using System.Runtime;

namespace sysComponents {
    /// <summary>
    /// The group value carried by this attribute is read back by reflection in _componentGroup, so
    /// changing its arguments can move every command this component registers into another group
    /// and change the group description text looked up for them.
    /// </summary>
    [UIComponentPriority(10, 13, 1, true, true)]
    public class SysGatewayBACNet : SysGenericObj {

        // The group its commands are listed under: the one its UIComponentPriority gives.
        int _componentGroup => ((UIComponentPriority)System.Attribute.GetCustomAttribute(GetType(), typeof(UIComponentPriority))).group;

        /// <summary>
        /// Tree node that collects one child per exposed object in obj_dict. It stays null until
        /// init runs and is replaced by a new node on every init call, so callers holding the old
        /// node do not see later loads.
        /// </summary>
        public TreeNode elrivexObjsNode;

        /// <summary>
        /// Keyed by the raw hash attribute string of each exposed object, with the parsed
        /// descriptor as the value. It stays null until init, which replaces it with a new
        /// dictionary each time.
        /// </summary>
        public Dictionary<string, SysGatewayBACNetObjectDescriptor> obj_dict;

        /// <summary>
        /// Maps each transport descriptor to its device line. Only transports that had a BACDevices
        /// element are entered, and init swaps in a new dictionary instead of clearing this one.
        /// </summary>
        private Dictionary<BACNetElrivexTransportDescriptor,BACNetElrivexDeviceLine> m_devices = new Dictionary<BACNetElrivexTransportDescriptor, BACNetElrivexDeviceLine>();
        /// <summary>
        /// Hidden from the property grid. The getter hands out the live dictionary, not a copy, so
        /// a caller's changes are visible here until the next init replaces the field.
        /// </summary>
        [BrowsableAttribute(false)]
        public Dictionary<BACNetElrivexTransportDescriptor, BACNetElrivexDeviceLine> cfg_devices {
            get {
                return m_devices;
            }
        }

        /// <summary>
        /// Fixed text shown in the grid row. It never changes, because the property setter below
        /// discards assignments.
        /// </summary>
        private string _bacnetConfig = "BACNet configuration";
        /// <summary>
        /// Shown at grid position 80, ahead of the element collections. Editing this row opens
        /// SysGatewayBACNetEditor instead of a text box.
        /// </summary>
        [BrowsableAttribute(true)]
        [PropertyOrderAttribute(80)]
        [EditorAttribute(typeof(SysGatewayBACNetEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string BACNetConfig {
            get {
                return _bacnetConfig;
            }
            // The setter ignores assignments; the text only serves as the entry point for the
            // configuration editor.
            set {
                //empty
            }
        }
        /// <summary>
        /// Listed at grid position 90 and edited through the lamp collection editor instead of the
        /// default dictionary editor.
        /// </summary>
        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(SysGatewayBACNetLampTypeCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrderAttribute(90)]
        [IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayBACNetElementLamp> lamp_values {
            // Each setter stores the new dictionary and rebuilds its XML section from scratch, so
            // the node always mirrors the collection; my_node must already be set before any
            // setter runs.
            get {
                // Returns the live dictionary. Adding or removing lamps through it directly does
                // not touch the XML or the commands; only assigning a dictionary through the
                // setter does.
                return _lamp_values;
            }
            // removeCommandDescs runs before _lamp_values is replaced because it walks the
            // dictionaries that are current at the time of the call. Running it after the
            // assignment would leave commands registered for lamps that exist only in the old
            // dictionary. generateCommandDescs clears again, but only for the new set.
            set {
                removeCommandDescs();
                _lamp_values = value;
                // New elements are created by the document that owns my_node, because
                // XmlNode.AppendChild throws for nodes created by a different document.
                XmlDocument ownerDocument = my_node.OwnerDocument;
                // The XmlNode indexer returns the first child element named Lamps, or null, so a
                // missing section is created once and then reused on later assignments.
                XmlNode newChild = my_node["Lamps"];
                if (newChild == null) {
                    newChild = ownerDocument.CreateElement("Lamps");
                    my_node.AppendChild(newChild);
                }
                // XmlNode.RemoveAll drops the section's attributes as well as its children, so
                // nothing from the previous collection remains before the lamps are written again.
                newChild.RemoveAll();
                // Iterates in dictionary order, which becomes the element order in the XML. A null
                // value throws here, after it has already been stored in _lamp_values and after
                // the Lamps section has been emptied.
                foreach (SysGatewayBACNetElementLamp item in value.Values) {
                    XmlElement element = ownerDocument.CreateElement("Lamp");
                    // The element is passed by ref, so whatever node updateNode leaves in the
                    // variable is the one appended.
                    item.updateNode(ref element);
                    newChild.AppendChild(element);
                }
                // Re-registers the commands of every collection, not only the lamps, because
                // removeCommandDescs also cleared the gateway restart command and the shutter and
                // value commands.
                generateCommandDescs();
            }
        }
        /// <summary>
        /// Listed at grid position 92 and edited through the shutter collection editor.
        /// </summary>
        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(SysGatewayBACNetShutterTypeCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrderAttribute(92)]
        [IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayBACNetElementShutter> shutter_values {
            // Returns the live dictionary; direct edits bypass the XML and command updates done by
            // the setter.
            get {
                return _shutter_values;
            }
            // Follows the same steps as the lamp setter. The old shutters' commands are removed
            // first, the Shutters section is rebuilt, and then commands are registered for the
            // whole new set.
            set {
                removeCommandDescs();
                _shutter_values = value;
                XmlDocument ownerDocument = my_node.OwnerDocument;
                // Reuses an existing Shutters section when present, so repeated assignments keep a
                // single section.
                XmlNode newChild = my_node["Shutters"];
                if (newChild == null) {
                    newChild = ownerDocument.CreateElement("Shutters");
                    my_node.AppendChild(newChild);
                }
                // Clears the previous shutter elements and attributes before the new ones are
                // appended.
                newChild.RemoveAll();
                foreach (SysGatewayBACNetElementShutter item in value.Values) {
                    XmlElement element = ownerDocument.CreateElement("Shutter");
                    // updateNode receives the element by ref and decides its content from the
                    // shutter.
                    item.updateNode(ref element);
                    newChild.AppendChild(element);
                }
                // Commands are rebuilt here, because shutters register commands and their set may
                // have changed.
                generateCommandDescs();
            }
        }
        /// <summary>
        /// Listed at grid position 93 and edited through the thermostat collection editor.
        /// </summary>
        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(SysGatewayBACNetThermostatTypeCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrderAttribute(93)]
        [IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayBACNetElementThermostat> thermostat_values {
            // Returns the live dictionary; thermostats added directly are only written to XML when
            // a dictionary is assigned through the setter.
            get {
                return _thermostat_values;
            }
            // Unlike the lamp, shutter and value setters, this one neither removes nor regenerates
            // command descriptions and only rewrites the Thermostats section.
            set {
                _thermostat_values = value;
                XmlDocument ownerDocument = my_node.OwnerDocument;
                // Finds or creates the Thermostats section, which init reads back on the next
                // load.
                XmlNode newChild = my_node["Thermostats"];
                if (newChild == null) {
                    newChild = ownerDocument.CreateElement("Thermostats");
                    my_node.AppendChild(newChild);
                }
                // Empties the section so that removed thermostats do not linger in the XML.
                newChild.RemoveAll();
                foreach (SysGatewayBACNetElementThermostat item in value.Values) {
                    XmlElement element = ownerDocument.CreateElement("Thermostat");
                    item.updateNode(ref element);
                    newChild.AppendChild(element);
                }
            }
        }
        /// <summary>
        /// Listed at grid position 95 and edited through the value collection editor.
        /// </summary>
        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(SysGatewayBACNetValueTypeCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrderAttribute(95)]
        [IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayBACNetElementValue> values {
            // Returns the live dictionary; direct edits skip the XML and command refresh.
            get {
                return _values;
            }
            // Same order as the lamp setter: commands for the outgoing values are removed while
            // _values still holds them, then the new dictionary is stored and serialised, and
            // finally commands are regenerated.
            set {
                removeCommandDescs();
                _values = value;
                XmlDocument ownerDocument = my_node.OwnerDocument;
                // Values is the same section name that init reads and that
                // generateCommunicationObjPost later rewrites in its server form.
                XmlNode newChild = my_node["Values"];
                if (newChild == null) {
                    newChild = ownerDocument.CreateElement("Values");
                    my_node.AppendChild(newChild);
                }
                // Clears the section so that it holds exactly the new dictionary's values.
                newChild.RemoveAll();
                foreach (SysGatewayBACNetElementValue item in value.Values) {
                    XmlElement element = ownerDocument.CreateElement("Value");
                    item.updateNode(ref element);
                    newChild.AppendChild(element);
                }
                generateCommandDescs();
            }
        }
        /// <summary>
        /// Shown at grid position 100 and displayed through MyBoolConverter instead of the default
        /// boolean editor.
        /// </summary>
        [BrowsableAttribute(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(100)]
        public bool enable_virtual_device {
            get {
                // Returns the backing field that init fills from the enable_virtual_device
                // attribute.
                return _enable_virtual_device;
            }
            // The field is stored before updateProperties runs, because updateProperties reads
            // _enable_virtual_device to decide visibility.
            set {
                _enable_virtual_device = value;
                // Property visibility is refreshed before the attribute is written, so the device
                // fields appear or disappear as soon as the flag changes.
                this.updateProperties();
                ((XmlElement)my_node).SetAttribute("enable_virtual_device", value ? "1" : "0");
            }
        }

        /// <summary>
        /// Hidden by default. updateProperties makes it visible only while the virtual device is
        /// enabled, and it defaults to 1 through the field initialiser.
        /// </summary>
        [BrowsableAttribute(false)]
        [PropertyOrderAttribute(110)]
        public int device_id {
            // Returns the id that init reads from the device_id attribute, using the current value
            // as the fallback.
            get {
                return _device_id;
            }
            set {
                // Written as a decimal string to the device_id attribute, the same attribute init
                // parses back.
                _device_id = value; ((XmlElement)my_node).SetAttribute("device_id", value.ToString());
            }
        }

        /// <summary>
        /// Hidden by default and shown together with device_id when the virtual device is enabled.
        /// </summary>
        [BrowsableAttribute(false)]
        [PropertyOrderAttribute(120)]
        public int device_udp_port {
            // Returns the port that init reads from the device_udp_port attribute.
            get {
                return _device_udp_port;
            }
            set {
                // Stored as a decimal string in device_udp_port, the attribute that init reads
                // back into this field.
                _device_udp_port = value; ((XmlElement)my_node).SetAttribute("device_udp_port", value.ToString());
            }
        }
        /// <summary>
        /// Hidden by default, shown at position 130 only while the virtual device is enabled, and
        /// edited through the virtual-object collection editor.
        /// </summary>
        [BrowsableAttribute(false)]
        [EditorAttribute(typeof(SysGatewayBACNetVirtObjTypeCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrderAttribute(130)]
        [IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayBACNetVirtualObject> device_virtual_objs {
            // Returns the live dictionary; direct edits do not reach the VirtObjs section.
            get {
                return this._device_virtual_objs;
            }
            // Only rewrites the VirtObjs section. Virtual objects register no commands, so nothing
            // is removed or regenerated here.
            set {
                this._device_virtual_objs = value;
                XmlDocument ownerDocument = my_node.OwnerDocument;
                // Finds or creates the VirtObjs section that init reads and that
                // generateCommunicationObjPost rewrites when the virtual device is enabled.
                XmlNode newChild = my_node["VirtObjs"];
                if (newChild == null) {
                    newChild = ownerDocument.CreateElement("VirtObjs");
                    my_node.AppendChild(newChild);
                }
                // Empties the section before the new virtual objects are appended.
                newChild.RemoveAll();
                foreach (SysGatewayBACNetVirtualObject item in value.Values) {
                    XmlElement element = ownerDocument.CreateElement("VirtObj");
                    item.updateNode(ref element);
                    newChild.AppendChild(element);
                }
            }
        }

        /// <summary>
        /// The backing fields are public, and each dictionary is keyed by the element's index as
        /// init adds it. Writing these fields directly skips the XML and command upkeep that the
        /// matching properties perform.
        /// </summary>
        public Dictionary<int, SysGatewayBACNetElementLamp> _lamp_values;
        public Dictionary<int, SysGatewayBACNetElementShutter> _shutter_values;
        public Dictionary<int, SysGatewayBACNetElementThermostat> _thermostat_values;
        public Dictionary<int, SysGatewayBACNetElementValue> _values;
        /// <summary>
        /// Starting value 1. It is also the fallback init uses when the device_id attribute is
        /// missing.
        /// </summary>
        public int _device_id = 1;
        public int _device_udp_port = 47808;
        /// <summary>
        /// Starts false. init sets it from the attribute with false as the fallback.
        /// </summary>
        public bool _enable_virtual_device;
        public Dictionary<int, SysGatewayBACNetVirtualObject> _device_virtual_objs;

        private bool _canExecuteRefresh = false;
        private Control _mainWindowPropertyGridControl;

        /// <summary>
        /// Not used by the code shown in this file.
        /// </summary>
        private System.Threading.Thread _connectionThreadInstanceToNotUse;
        /// <summary>
        /// Set by generateCommunicationObj, or rebuilt by init from the main_comm_object attribute
        /// outside the main project. Otherwise it stays null.
        /// </summary>
        public CommunicationObject _main_comm_object;

        /// <summary>
        /// Creates the element dictionaries empty. obj_dict, elrivexObjsNode and m_devices'
        /// contents are only filled later by init.
        /// </summary>
        public SysGatewayBACNet() {
            this._values = new Dictionary<int, SysGatewayBACNetElementValue>();
            this._shutter_values = new Dictionary<int, SysGatewayBACNetElementShutter>();
            this._lamp_values = new Dictionary<int, SysGatewayBACNetElementLamp>();
            this._thermostat_values = new Dictionary<int, SysGatewayBACNetElementThermostat>();
            // Records whether the main form's property grid was found; the grid control is kept
            // for later refreshes.
            this._canExecuteRefresh = commonDefs.TryFindMainFormControlByName("propertyGrid1", out _mainWindowPropertyGridControl);
            // Created after the property-grid lookup, but still before init adds the loaded
            // virtual objects into it.
            this._device_virtual_objs = new Dictionary<int, SysGatewayBACNetVirtualObject>();
        }

        /// <summary>
        /// The device id, UDP port and virtual objects are only visible in the property grid while
        /// the virtual device is enabled.
        /// </summary>
        public virtual void updateProperties() {
            // Passes the current flag to the base class for each of the three device properties,
            // so all three are always shown or hidden together.
            base.SetPropertyVisibility("device_id", _enable_virtual_device);
            base.SetPropertyVisibility("device_udp_port", _enable_virtual_device);
            base.SetPropertyVisibility("device_virtual_objs", _enable_virtual_device);
        }

        /// <summary>
        /// Only forwards to the base implementation, adding no gateway-specific behaviour.
        /// </summary>
        public override void updatePropertyEditorWhenSelected() {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// The component counts as licensed only when a Bacnet licence is stored in the given
        /// manager.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license) {
            bool result = license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Bacnet);
            return result;
        }

        /// <summary>
        /// Names the same licence type that IsLicenseValid checks.
        /// </summary>
        public override LicensesManager.CfgLicenseTypes getRequiredLicense() {
            return LicensesManager.CfgLicenseTypes.Bacnet;
        }

        /// <summary>
        /// Rebuilds the component from project XML. Element collections are filled with
        /// Dictionary.Add keyed by index, so a duplicate index in the XML throws; call this only on
        /// a freshly constructed instance, because the dictionaries created in the constructor are
        /// not cleared here.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir) {

            // The base state is loaded first, before any gateway-specific section is read.
            base.init(XmlCfg, dir);

            // XmlElement form of the configuration, used further down to read the root attributes.
            XmlElement xmlEl = XmlCfg as XmlElement;
            // Replaces any earlier device map, so transports are never merged across calls.
            m_devices = new Dictionary<BACNetElrivexTransportDescriptor,BACNetElrivexDeviceLine>();
            // Optional section. When it is missing or has no children, m_devices stays empty and
            // no transports or routers are read.
            XmlNode BACNetConfigElements = XmlCfg["BACNetConfigElements"];
            if (BACNetConfigElements != null && BACNetConfigElements.ChildNodes.Count > 0) {
                // Transports are read only from BACTransports; other children of
                // BACNetConfigElements are ignored.
                XmlNode bacTransports = BACNetConfigElements["BACTransports"];
                if (bacTransports != null) {
                    foreach (XmlNode trans in bacTransports.ChildNodes) {
                        if (trans.Name == "BACTransport") {
                            // A new descriptor is created for every BACTransport element. Routers
                            // found further down are attached to it, whether or not it ended up in
                            // m_devices.
                            BACNetElrivexTransportDescriptor description = new BACNetElrivexTransportDescriptor();
                            description.init(trans);
                            XmlNode bacDevices = trans["BACDevices"];
                            // A transport with no BACDevices element is not added to m_devices,
                            // even though its routers are still read below.
                            if (bacDevices != null) {
                                // Dictionary.Add throws when a key equal to this descriptor is
                                // already present, which stops the rest of init.
                                BACNetElrivexDeviceLine line = new BACNetElrivexDeviceLine(description);
                                m_devices.Add(description, line);
                                // Casting each child to XmlElement means a comment or text node
                                // inside BACDevices throws an InvalidCastException.
                                foreach (XmlElement dev in bacDevices.ChildNodes) {
                                    if (dev.Name == "BACDevice") {
                                        // A device whose dev_id attribute is missing keeps the
                                        // value a new BacnetDevice starts with.
                                        BacnetDevice device = new BacnetDevice();
                                        dev.GetAttributeAsUInt("dev_id", ref device.dev_id);
                                        string BACAddressStr;
                                        if (dev.GetAttributeAsString("dev_hash", out BACAddressStr)) {
                                            // A device is kept only when dev_hash is present and
                                            // parses to an address; a later device with the same
                                            // dev_id replaces the earlier one on the line.
                                            device.address = BacnetAddress.fromFullHashString(BACAddressStr);
                                            if (device.address != null) {
                                                // Entered into the line as soon as its address
                                                // parses, before its objects are read, so a device
                                                // with no BACObjects section is still kept.
                                                line.Devices[device.dev_id] = device;
                                                XmlNode objectsNodes = dev["BACObjects"];
                                                if (objectsNodes != null) {
                                                    // value_list is only created when a BACObjects
                                                    // section exists. A device without that section
                                                    // keeps whatever list a new BacnetDevice starts
                                                    // with.
                                                    device.value_list = new List<BacnetValue>();
                                                    foreach (XmlElement bacObjEl in objectsNodes.ChildNodes) {
                                                        if (bacObjEl.Name == "BACObject") {
                                                            //the dev_id was gotten from the parent, we also need the instance
                                                            int type, tag;
                                                            uint instance = 0;
                                                            // A BACObject is added only when tag, type and
                                                            // instance are all present; incomplete entries are
                                                            // skipped without an error.
                                                            if (bacObjEl.GetAttributeAsInt("tag", out tag, -1)) {
                                                                if (bacObjEl.GetAttributeAsInt("type", out type, -1)) {
                                                                    if (bacObjEl.GetAttributeAsUInt("instance", ref instance)) {
                                                                        BacnetObjectId valueId = new BacnetObjectId();
                                                                        BacnetValue value = new BacnetValue();
                                                                        // The integers are cast straight to the enum types,
                                                                        // so values with no named member are stored as they
                                                                        // are.
                                                                        value.Tag = (BacnetApplicationTags)tag;
                                                                        valueId.instance = instance;
                                                                        valueId.type = (BacnetObjectTypes)type;
                                                                        // The BacnetValue carries the object identifier as
                                                                        // its payload, so each list entry names an object on
                                                                        // the device rather than holding a reading.
                                                                        value.Value = valueId;
                                                                        device.value_list.Add(value);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            //now give a list for all available routers for this network (if any)
                            XmlNode bacRouters = trans["BACRouters"];
                            // Routers are optional. Without a BACRouters element the transport's
                            // router list keeps only what description.init put there.
                            if (bacRouters != null) {
                                // The XmlElement cast happens in the foreach itself, outside the
                                // try below, so a non-element child in BACRouters still throws.
                                foreach (XmlElement router in bacRouters.ChildNodes) {
                                    if (router.Name == "BACRouter") {
                                        // Any failure while parsing a router, such as an invalid
                                        // IP string, drops only that router.
                                        try {
                                            BACNetElrivexTransportDescriptor.BBMDRouterDescriptor descriptor = new BACNetElrivexTransportDescriptor.BBMDRouterDescriptor();
                                            string ipAddress;
                                            // A router with no ip attribute is skipped without an
                                            // error.
                                            if (router.GetAttributeAsString("ip", out ipAddress)) {
                                                descriptor.IP = IPAddress.Parse(ipAddress);
                                                // Missing port falls back to 47808, the standard
                                                // BACnet/IP UDP port.
                                                router.GetAttributeAsInt("port", out descriptor.port, 47808); //put the default value used by bacnet in case the info is not there
                                                description._routers.Add(descriptor);
                                            }
                                        } catch { }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Rebuilt on every init, so exposed objects from an earlier load do not remain.
            obj_dict = new Dictionary<string, SysGatewayBACNetObjectDescriptor>();
            XmlNode BACNetElrivexElements = XmlCfg["BACNetElrivexElements"];
            if (BACNetElrivexElements != null) {
                //read the exposed objects component from the network elrivex system
                foreach (XmlElement xmlElement in BACNetElrivexElements.ChildNodes) {
                    if (xmlElement.Name == "BACObject") {
                        // Objects with no hash or an empty hash are skipped; a repeated hash
                        // throws from Dictionary.Add.
                        string dictHash = xmlElement.GetAttributeAsString("hash");
                        // GetAttributeAsString without an out parameter returns the string itself;
                        // null and empty are both filtered out here.
                        if (!string.IsNullOrEmpty(dictHash)) {
                            // The descriptor is built entirely from the hash string, including the
                            // transport, device and object id that are used below to fill the
                            // tree.
                            SysGatewayBACNetObjectDescriptor bacNetObjDesc = SysGatewayBACNetObjectDescriptor.ParseHash(dictHash);
                            obj_dict.Add(dictHash, bacNetObjDesc);
                        }
                    }
                }
            }

            // A fresh node is made on each init, so a second call does not stack children onto the
            // first node.
            this.elrivexObjsNode = new TreeNode();
            // The node uses image slot 18 of the tree's image list in both the normal and the
            // selected state.
            this.elrivexObjsNode.ImageIndex = 18;
            this.elrivexObjsNode.Name = "inputs";
            this.elrivexObjsNode.SelectedImageIndex = 18;
            this.elrivexObjsNode.Text = "Available Elrivex Objects";
            this.elrivexObjsNode.ToolTipText = "Objects available for Elrivex system";

            // obj_dict was assigned just above, so this check always passes here.
            if (this.obj_dict != null) {
                foreach (SysGatewayBACNetObjectDescriptor obj in this.obj_dict.Values) {
                    // Each exposed object is added under the tree node through its own transport's
                    // client.
                    BACNet_Explorer.addNodeToElrivex(this.elrivexObjsNode, obj._transport.getBacnetClient(), obj._transport, obj._device, obj._objectId, null);
                }
            }

            // Each Value element becomes one SysGatewayBACNetElementValue, keyed by the index its
            // own init reads.
            XmlNode values = XmlCfg["Values"];
            if (values != null) {
                foreach (XmlElement xmlElement in values.ChildNodes) {
                    if (xmlElement.Name == "Value") {
                        // parent is assigned before init runs on the element.
                        SysGatewayBACNetElementValue value = new SysGatewayBACNetElementValue();
                        value.parent = this;
                        value.init(xmlElement);
                        // Outside the main project, each element also reads back the
                        // communication-object indexes stored when the project was generated.
                        if (!this.is_main_project) {
                            value.readMainCommObjFromXml(xmlElement);
                        }
                        // Dictionary.Add throws on a repeated index, so two Value elements with
                        // the same index abort the load.
                        this._values.Add(value.index, value);
                    }
                }
            }

            // Shutters follow the same pattern as values: parent set first, then init, then
            // readMainCommObjFromXml outside the main project.
            XmlNode shutters = XmlCfg["Shutters"];
            if (shutters != null) {
                foreach (XmlElement xmlElement in shutters.ChildNodes) {
                    if (xmlElement.Name == "Shutter") {
                        SysGatewayBACNetElementShutter shutter = new SysGatewayBACNetElementShutter();
                        shutter.parent = this;
                        shutter.init(xmlElement);
                        if (!this.is_main_project) {
                            shutter.readMainCommObjFromXml(xmlElement);
                        }
                        // A repeated shutter index throws from Dictionary.Add.
                        this._shutter_values.Add(shutter.index, shutter);
                    }
                }
            }

            // Lamps are loaded the same way and keyed by their own index.
            XmlNode lamps = XmlCfg["Lamps"];
            if (lamps != null) {
                foreach (XmlElement xmlElement in lamps.ChildNodes) {
                    if (xmlElement.Name == "Lamp") {
                        SysGatewayBACNetElementLamp lamp = new SysGatewayBACNetElementLamp();
                        lamp.parent = this;
                        lamp.init(xmlElement);
                        if (!this.is_main_project) {
                            lamp.readMainCommObjFromXml(xmlElement);
                        }
                        // A duplicate lamp index throws here.
                        this._lamp_values.Add(lamp.index, lamp);
                    }
                }
            }

            // Thermostats also read their communication-object indexes outside the main project,
            // although generateCommunicationObj creates none for them.
            XmlNode thermostats = XmlCfg["Thermostats"];
            if (thermostats != null) {
                foreach (XmlElement xmlElement in thermostats.ChildNodes) {
                    if (xmlElement.Name == "Thermostat") {
                        SysGatewayBACNetElementThermostat thermostat = new SysGatewayBACNetElementThermostat();
                        thermostat.parent = this;
                        thermostat.init(xmlElement);
                        if (!this.is_main_project) {
                            thermostat.readMainCommObjFromXml(xmlElement);
                        }
                        // A duplicate thermostat index throws from Dictionary.Add.
                        this._thermostat_values.Add(thermostat.index, thermostat);
                    }
                }
            }

            // Defaults stay at device_id 1 and UDP port 47808 when the attributes are missing,
            // because the current field values are passed as the fallbacks.
            _enable_virtual_device = xmlEl.GetAttributeAsBoolean("enable_virtual_device", false);
            // The attribute is parsed into the field directly, bypassing the property setter, so
            // no XML is written back while loading.
            xmlEl.GetAttributeAsInt("device_id", out _device_id, _device_id);
            // Read straight into the field as well, so the default port survives when the
            // attribute is missing.
            xmlEl.GetAttributeAsInt("device_udp_port", out _device_udp_port, _device_udp_port);

            // Virtual objects are loaded whatever the enable flag says; the flag only affects
            // visibility and generation.
            XmlNode virt_objs = XmlCfg["VirtObjs"];
            if (virt_objs != null) {
                foreach (XmlElement xmlElement in virt_objs.ChildNodes) {
                    if (xmlElement.Name == "VirtObj") {
                        SysGatewayBACNetVirtualObject virt_obj = new SysGatewayBACNetVirtualObject();
                        virt_obj.parent = this;
                        virt_obj.init(xmlElement);
                        // Keyed by the virtual object's index; a repeated index throws.
                        this._device_virtual_objs.Add(virt_obj.index, virt_obj);
                    }
                }
            }

            // Must run after the enable flag is read, so the device fields are shown or hidden to
            // match the loaded value.
            updateProperties();

            // Only a non-main project restores the main object, whose index was written by
            // generateCommunicationObj in an earlier run.
            if (!this.is_main_project) {
                int main_index = -1;
                // Only the index is restored; the CommunicationObject's other fields are left at
                // their defaults.
                if (xmlEl.GetAttributeAsInt("main_comm_object", out main_index, -1)) {
                    this._main_comm_object = new CommunicationObject();
                    this._main_comm_object._index = main_index;
                }
            }
            // Commands are registered last, after every element collection is loaded, because they
            // are built from those collections.
            this.generateCommandDescs();
        }

        /// <summary>
        /// Removes the gateway's own commands and then the per-element commands, which are
        /// registered under the name "htmlName@index" with the element's index. Thermostats have no
        /// commands, so none are removed for them.
        /// </summary>
        public override void removeCommandDescs() {

            // The gateway's own commands are registered under the plain html name with the
            // gateway's index, which matches the restart command made in generateCommandDescs.
            this.removeCommandsFromSystemByObjectHtmlNameAndIndex(this.getHtmlName(), this.index);

            // Example: if getHtmlName returned "bac" and the gateway's index were 2, the element
            // commands would be looked up under "bac@2", once for each element's index.
            string html_name = this.getHtmlName() + '@' + this.index.ToString();

            // The removal runs over the current dictionaries, so it only reaches elements that are
            // still present at the time of the call.
            foreach (SysGatewayBACNetElementShutter element in this._shutter_values.Values) {
                this.removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, element.index);
            }

            foreach (SysGatewayBACNetElementLamp element in this._lamp_values.Values) {
                this.removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, element.index);
            }

            foreach (SysGatewayBACNetElementValue element in this._values.Values) {
                this.removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, element.index);
            }
        }

        /// <summary>
        /// Builds every command description from the current collections: one restart command for
        /// the gateway, four per shutter, three per lamp and two per generic value. Example: 2
        /// shutters, 1 lamp and 3 values register 1 + 8 + 3 + 6 = 18 commands.
        /// </summary>
        public override void generateCommandDescs() {

            // Clears the old registrations first, so calling this again does not register the same
            // command twice.
            this.removeCommandDescs();

            string html_name = this.getHtmlName();
            // The group description key is built from the attribute's group number. A group of 10
            // would look up "group_10_description", and ResourceManager.GetString returns null
            // when no such key exists.
            string groupName = new System.Resources.ResourceManager("sysComponents.Resources.SysComp", this.GetType().Assembly).GetString("group_" + _componentGroup.ToString() + "_description");
            string componentName = this.getDescription();

            // The restart command takes no parameters, so both of its parameter arrays are empty
            // and its count argument is 0.
            GenericCommandDesc restartCmd = new GenericCommandDesc("restart_gw", name + "-" + Resources.SysGatewayBACNet.Restart_Bacnet_Engine, 0, new string[] { }, new string[] { }, html_name, index, this, 1100, this._componentGroup, 13, 0, null, null, groupName, componentName);
            restartCmd.SetCategory(0, Resources.SysGatewayBACNet.Bacnet_Commands);
            // Registered under the gateway's plain html name and index, the same pair the first
            // removal in removeCommandDescs targets.
            restartCmd.addCommandToSystem();

            // Element commands use "htmlName@index" to keep them apart from the gateway-level
            // restart command, and each one is keyed by the element's own index.
            html_name = this.getHtmlName() + '@' + this.index.ToString();

            foreach (SysGatewayBACNetElementShutter element in this._shutter_values.Values) {
                // Each command's parameter count matches the length of its two arrays: one display
                // label and one parameter key, here "direction".
                GenericCommandDesc startCmd = new GenericCommandDesc("start_movement", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Start_moving_the_element, 1, new string[] { Resources.SysGatewayVelux.direction }, new string[] { "direction" }, html_name, element.index, element, 1110, this._componentGroup, 13, 0, this, this.name, groupName, componentName);
                startCmd.SetCategory(0, Resources.SysGatewayBACNet.Bacnet_Shutters_Commands);
                startCmd.addCommandToSystem();

                // The stop command takes no parameters. Its numbers 1111 and 1 follow the start
                // command's 1110 and 0.
                GenericCommandDesc stopCmd = new GenericCommandDesc("stop_movement", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Stop_moving_the_element, 0, new string[] { }, new string[] { }, html_name, element.index, element, 1111, this._componentGroup, 13, 1, this, this.name, groupName, componentName);
                stopCmd.SetCategory(0, Resources.SysGatewayBACNet.Bacnet_Shutters_Commands);
                stopCmd.addCommandToSystem();

                // Takes a single parameter keyed "position", with a label taken from another
                // component's resources.
                GenericCommandDesc positionCmd = new GenericCommandDesc("set_position", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Set_position_for_the_current_element, 1, new string[] { Resources.SysGatewayVelux.position }, new string[] { "position" }, html_name, element.index, element, 1112, this._componentGroup, 13, 2, this, this.name, groupName, componentName);
                positionCmd.SetCategory(0, Resources.SysGatewayBACNet.Bacnet_Shutters_Commands);
                positionCmd.addCommandToSystem();

                // Completes the four shutter commands, numbered 1110 to 1113 with positions 0 to
                // 3.
                GenericCommandDesc clearCmd = new GenericCommandDesc("clear_values", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Clear_values_at_current_priority, 0, new string[] { }, new string[] { }, html_name, element.index, element, 1113, this._componentGroup, 13, 3, this, this.name, groupName, componentName);
                clearCmd.SetCategory(0, Resources.SysGatewayBACNet.Bacnet_Shutters_Commands);
                clearCmd.addCommandToSystem();
            }

            foreach (SysGatewayBACNetElementLamp element in this._lamp_values.Values) {
                // Lamp commands use category 1, where the shutter commands use 0, and carry the
                // numbers 1115 to 1117 with positions 5 to 7.
                GenericCommandDesc onOffCmd = new GenericCommandDesc("on_off", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Turn_On_Off_the_current_element, 1, new string[] { Resources.SysGatewayBACNet.Set_1_for_ON_or_0_for_OFF }, new string[] { "on_off_value" }, html_name, element.index, element, 1115, this._componentGroup, 13, 5, this, this.name, groupName, componentName);
                onOffCmd.SetCategory(1, Resources.SysGatewayBACNet.Bacnet_Lights_Commands);
                onOffCmd.addCommandToSystem();

                // The dimming command reuses the command name "set_value", the same name the
                // generic-value command uses further down, and only the owning element and numbers
                // tell them apart.
                GenericCommandDesc dimmCmd = new GenericCommandDesc("set_value", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Set_dimming_value_for_the_current_element, 1, new string[] { Resources.SysGatewayHue.value }, new string[] { "dimm_value" }, html_name, element.index, element, 1116, this._componentGroup, 13, 6, this, this.name, groupName, componentName);
                dimmCmd.SetCategory(1, Resources.SysGatewayBACNet.Bacnet_Lights_Commands);
                dimmCmd.addCommandToSystem();

                // Reuses "clear_values", the same name as the shutter clear command, under a
                // separate number.
                GenericCommandDesc clearCmd = new GenericCommandDesc("clear_values", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Clear_values_at_current_priority, 0, new string[] { }, new string[] { }, html_name, element.index, element, 1117, this._componentGroup, 13, 7, this, this.name, groupName, componentName);
                clearCmd.SetCategory(1, Resources.SysGatewayBACNet.Bacnet_Lights_Commands);
                clearCmd.addCommandToSystem();
            }

            foreach (SysGatewayBACNetElementValue element in this._values.Values) {
                // Generic values use category 2 and pass their single argument under the key
                // "analog_value".
                GenericCommandDesc valueCmd = new GenericCommandDesc("set_value", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Set_value_for_the_current_element, 1, new string[] { Resources.SysGatewayBACNet.Value_to_set_for_the_element }, new string[] { "analog_value" }, html_name, element.index, element, 1118, this._componentGroup, 13, 8, this, this.name, groupName, componentName);
                valueCmd.SetCategory(2, Resources.SysGatewayBACNet.Bacnet_Generic_Value);
                valueCmd.addCommandToSystem();

                // This clear command reuses order 8, the same value as the set command above it.
                GenericCommandDesc clearCmd = new GenericCommandDesc("clear_values", this.name + " - " + element.name + "-" + Resources.SysGatewayBACNet.Clear_values_at_current_priority, 0, new string[] { }, new string[] { }, html_name, element.index, element, 1119, this._componentGroup, 13, 8, this, this.name, groupName, componentName);
                clearCmd.SetCategory(2, Resources.SysGatewayBACNet.Bacnet_Generic_Value);
                clearCmd.addCommandToSystem();
            }
        }

        /// <summary>
        /// Creates the communication objects for one generation pass and appends them to
        /// comm_objects. The gateway gets one main object, and each value, lamp and shutter gets a
        /// main and a UI object. KNX group addresses are then merged into objects through
        /// KnxGroupIntoCommObjExt. It returns false at the first group that cannot be turned into
        /// an object or merged, and true when every group succeeds.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {

            XmlElement xmlEl = oggetto as XmlElement;
            XmlDocument ownerDocument = oggetto.OwnerDocument;

            //We create the main communication object used for all items
            this._main_comm_object = new CommunicationObject();
            // Each object made directly here uses CommObjDevWithKnxData as its type.
            this._main_comm_object._type = CommunicationObject.ObjType.CommObjDevWithKnxData;
            // ArrayList.Add returns the position the object was stored at, so _index is the
            // object's slot in comm_objects; this index is written as the main_comm_object
            // attribute and read back by init when the project is not the main one.
            this._main_comm_object._index = comm_objects.Add(this._main_comm_object);
            // The index is stored as an attribute on the generation node, so a later init can
            // rebuild _main_comm_object from it outside the main project.
            xmlEl.SetAttribute("main_comm_object", this._main_comm_object._index.ToString());

            CommunicationObject comm_obj;

            // Example: a gateway with 2 values, 1 lamp and 1 shutter makes nine objects through
            // its own Add calls (1 + 2×2 + 2 + 2). Their indexes need not be consecutive, because
            // KnxGroupIntoCommObjExt also receives comm_objects between these calls.
            foreach (SysGatewayBACNetElementValue value in this._values.Values) {

                //We create the main communication object used for all items
                value._main_comm_object = new CommunicationObject();
                value._main_comm_object._type = CommunicationObject.ObjType.CommObjDevWithKnxData;
                // The main object is appended first, so its index comes before the UI object's
                // index for the same value.
                value._main_comm_object._index = comm_objects.Add(value._main_comm_object);

                value._ui_comm_obj = new CommunicationObject();
                value._ui_comm_obj._type = CommunicationObject.ObjType.CommObjDevWithKnxData;
                value._ui_comm_obj._index = comm_objects.Add(value._ui_comm_obj);

                // Reset first so a previous generation's object does not survive when this value
                // has no usable group.
                value._value_comm_obj = null;

                // Items with use_gateway off, or with no value group, still get a main and a UI
                // object above, but _value_comm_obj stays null.
                if (value.use_gateway && value.knx_value_group != null) {
                    CommunicationObject.ObjFunctionType type;
                    // Maps the KNX data type to the object function; any type not listed falls
                    // back to ON_OFF. Example: Float_ValueType gives Value, Scene_ValueType gives
                    // Scene.
                    if (value.knx_data_type == SysLogValueType.bit) {
                        type = CommunicationObject.ObjFunctionType.on_off; //pwr control
                    } else if (value.knx_data_type == SysLogValueType.Dim_4_Bit_ValueType) {
                        type = CommunicationObject.ObjFunctionType.DimmUpDown;
                    } else if (value.knx_data_type == SysLogValueType.Float_ValueType) {
                        type = CommunicationObject.ObjFunctionType.Value;
                    } else if (value.knx_data_type == SysLogValueType.Int_1byte) {
                        type = CommunicationObject.ObjFunctionType.value1bytesigned;
                    } else if (value.knx_data_type == SysLogValueType.Int_2byte) {
                        type = CommunicationObject.ObjFunctionType.value2bytesigned;
                    } else if (value.knx_data_type == SysLogValueType.Int_4byte) {
                        type = CommunicationObject.ObjFunctionType.value4bytesigned;
                    } else if (value.knx_data_type == SysLogValueType.UInt_1byte) {
                        type = CommunicationObject.ObjFunctionType.value1byte;
                    } else if (value.knx_data_type == SysLogValueType.UInt_2byte) {
                        type = CommunicationObject.ObjFunctionType.value2byteunsigned;
                    } else if (value.knx_data_type == SysLogValueType.UInt_4byte) {
                        type = CommunicationObject.ObjFunctionType.value4byteunsigned;
                    } else if (value.knx_data_type == SysLogValueType.Color_hsv) {
                        type = CommunicationObject.ObjFunctionType.Color_hsv;
                    } else if (value.knx_data_type == SysLogValueType.Color_RGB) {
                        type = CommunicationObject.ObjFunctionType.ColorRGB;
                    } else if (value.knx_data_type == SysLogValueType.Float_ValueType2) {
                        type = CommunicationObject.ObjFunctionType.FloatValue2;
                    } else if (value.knx_data_type == SysLogValueType.Scene_ValueType) {
                        type = CommunicationObject.ObjFunctionType.Scene;
                    } else {
                        type = CommunicationObject.ObjFunctionType.on_off; //pwr control by default is an ON_OFF signal
                    }

                    // A group object with no addresses leaves _value_comm_obj null without failing
                    // the pass.
                    if (value.knx_value_group.groups.Count > 0) {
                        // The first group address creates the communication object; the last
                        // argument tells the helper whether more addresses will be merged into it
                        // (true only when the group holds two or more addresses).
                        comm_obj = KnxGroupIntoCommObjExt(this, value.knx_value_group.groups[0].RawAddress, value.knx_value_group.groups[0].ToString(), true, type, comm_objects, ets_coll, null, value.knx_value_group.groups.Count > 1);
                        if (comm_obj != null) {
                            value._value_comm_obj = comm_obj;
                        } else {
                            // A null result aborts the whole generation with false; objects
                            // already appended to comm_objects for earlier items stay in the list.
                            return false;
                        }
                        // Extra group addresses are attached to the object made from the first one
                        // by passing it as the existing object; a different object coming back
                        // means the merge failed, and generation stops.
                        for (int i = 1; i < value.knx_value_group.groups.Count; i++) {
                            CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, value.knx_value_group.groups[i].RawAddress, value.knx_value_group.groups[i].ToString(), true, type, comm_objects, ets_coll, comm_obj, true);
                            if (next_comm_obj != comm_obj)
                                return false;
                        }
                    }
                }
            }

            // Thermostats are not turned into communication objects here; only values, lamps,
            // shutters and virtual objects are.
            foreach (SysGatewayBACNetElementLamp lamp in this._lamp_values.Values) {

                //We create the main communication object used for all items
                lamp._main_comm_object = new CommunicationObject();
                // Lamps get the same main and UI pair as values, whether or not use_gateway is
                // set.
                lamp._main_comm_object._type = CommunicationObject.ObjType.CommObjDevWithKnxData;
                lamp._main_comm_object._index = comm_objects.Add(lamp._main_comm_object);

                lamp._ui_comm_obj = new CommunicationObject();
                lamp._ui_comm_obj._type = CommunicationObject.ObjType.CommObjDevWithKnxData;
                lamp._ui_comm_obj._index = comm_objects.Add(lamp._ui_comm_obj);

                // All three group objects are cleared before rebuilding, so an unused group leaves
                // its field null and not stale.
                lamp._on_off_comm_obj = null;
                lamp._value_comm_obj = null;
                lamp._dimm_comm_obj = null;

                // With use_gateway off, all three group objects stay null but the main and UI
                // objects still exist.
                if (lamp.use_gateway) {
                    // The on/off group is read for every lamp type and always uses the on_off
                    // function.
                    if (lamp.knx_on_off_group != null && lamp.knx_on_off_group.groups.Count > 0) {
                        comm_obj = KnxGroupIntoCommObjExt(this, lamp.knx_on_off_group.groups[0].RawAddress, lamp.knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, lamp.knx_on_off_group.groups.Count > 1);
                        if (comm_obj != null) {
                            lamp._on_off_comm_obj = comm_obj;
                        } else {
                            return false;
                        }
                        for (int i = 1; i < lamp.knx_on_off_group.groups.Count; i++) {
                            CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, lamp.knx_on_off_group.groups[i].RawAddress, lamp.knx_on_off_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, comm_obj, true);
                            if (next_comm_obj != comm_obj)
                                return false;
                        }
                    }

                    // The value and dimming groups are only turned into objects for dimmer lamps
                    // and SiemensProprietary lamps; other lamp types only use the on/off group.
                    if (lamp.value_type == SysGatewayBACNetElementLamp.SysGatewayBACNetElementLampType.DimmerLamp || lamp.value_type == SysGatewayBACNetElementLamp.SysGatewayBACNetElementLampType.SiemensProprietary) {
                        if (lamp.knx_value_group != null && lamp.knx_value_group.groups.Count > 0) {
                            // The value group uses the Value function whatever the lamp's address
                            // count.
                            comm_obj = KnxGroupIntoCommObjExt(this, lamp.knx_value_group.groups[0].RawAddress, lamp.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Value, comm_objects, ets_coll, null, lamp.knx_value_group.groups.Count > 1);
                            if (comm_obj != null) {
                                lamp._value_comm_obj = comm_obj;
                            } else {
                                return false;
                            }
                            for (int i = 1; i < lamp.knx_value_group.groups.Count; i++) {
                                CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, lamp.knx_value_group.groups[i].RawAddress, lamp.knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.Value, comm_objects, ets_coll, comm_obj, true);
                                if (next_comm_obj != comm_obj)
                                    return false;
                            }
                        }

                        if (lamp.knx_dimm_group != null && lamp.knx_dimm_group.groups.Count > 0) {
                            // The dimming group uses the dimm function, so a dimmer lamp can end
                            // up with up to three group objects.
                            comm_obj = KnxGroupIntoCommObjExt(this, lamp.knx_dimm_group.groups[0].RawAddress, lamp.knx_dimm_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.dimm, comm_objects, ets_coll, null, lamp.knx_dimm_group.groups.Count > 1);
                            if (comm_obj != null) {
                                lamp._dimm_comm_obj = comm_obj;
                            } else {
                                return false;
                            }
                            for (int i = 1; i < lamp.knx_dimm_group.groups.Count; i++) {
                                CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, lamp.knx_dimm_group.groups[i].RawAddress, lamp.knx_dimm_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.dimm, comm_objects, ets_coll, comm_obj, true);
                                if (next_comm_obj != comm_obj)
                                    return false;
                            }
                        }
                    }
                }
            }

            // Shutters get the main and UI pair first, like values and lamps.
            foreach (SysGatewayBACNetElementShutter shutter in this._shutter_values.Values) {

                //We create the main communication object used for all items
                shutter._main_comm_object = new CommunicationObject();
                shutter._main_comm_object._type = CommunicationObject.ObjType.CommObjDevWithKnxData;
                shutter._main_comm_object._index = comm_objects.Add(shutter._main_comm_object);

                shutter._ui_comm_obj = new CommunicationObject();
                shutter._ui_comm_obj._type = CommunicationObject.ObjType.CommObjDevWithKnxData;
                shutter._ui_comm_obj._index = comm_objects.Add(shutter._ui_comm_obj);

                // All four group objects are cleared, so only the groups that pass their checks
                // below end up set.
                shutter._stop_step_comm_obj = null;
                shutter._move_comm_obj = null;
                shutter._value_comm_obj = null;
                shutter._pos_lam_comm_obj = null;

                if (shutter.use_gateway) {
                    if (shutter.knx_move_group != null && shutter.knx_move_group.groups.Count > 0) {
                        // The move group is a 1-bit ON_OFF object unless use_4bit_move is set, in
                        // which case it becomes a 4-bit dimming-control object; the same function
                        // is applied to every address of the group.
                        CommunicationObject.ObjFunctionType objectFunction = CommunicationObject.ObjFunctionType.on_off;
                        if (shutter.use_4bit_move) {
                            objectFunction = CommunicationObject.ObjFunctionType.dimm; // control 4 bit
                        }
                        comm_obj = KnxGroupIntoCommObjExt(this, shutter.knx_move_group.groups[0].RawAddress, shutter.knx_move_group.groups[0].ToString(), true, objectFunction, comm_objects, ets_coll, null, shutter.knx_move_group.groups.Count > 1);
                        if (comm_obj != null) {
                            shutter._move_comm_obj = comm_obj;
                        } else {
                            return false;
                        }
                        for (int i = 1; i < shutter.knx_move_group.groups.Count; i++) {
                            CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, shutter.knx_move_group.groups[i].RawAddress, shutter.knx_move_group.groups[i].ToString(), true, objectFunction, comm_objects, ets_coll, comm_obj, true);
                            if (next_comm_obj != comm_obj)
                                return false;
                        }
                    }

                    // The stop/step group always uses the 1-bit on_off function, whatever
                    // use_4bit_move says.
                    if (shutter.knx_stop_step_group != null && shutter.knx_stop_step_group.groups.Count > 0) {
                        comm_obj = KnxGroupIntoCommObjExt(this, shutter.knx_stop_step_group.groups[0].RawAddress, shutter.knx_stop_step_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, shutter.knx_stop_step_group.groups.Count > 1);
                        if (comm_obj != null) {
                            shutter._stop_step_comm_obj = comm_obj;
                        } else {
                            return false;
                        }
                        for (int i = 1; i < shutter.knx_stop_step_group.groups.Count; i++) {
                            CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, shutter.knx_stop_step_group.groups[i].RawAddress, shutter.knx_stop_step_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, comm_obj, true);
                            if (next_comm_obj != comm_obj)
                                return false;
                        }
                    }

                    // The position value group uses the Value function for every shutter type.
                    if (shutter.knx_value_group != null && shutter.knx_value_group.groups.Count > 0) {
                        comm_obj = KnxGroupIntoCommObjExt(this, shutter.knx_value_group.groups[0].RawAddress, shutter.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Value, comm_objects, ets_coll, null, shutter.knx_value_group.groups.Count > 1);
                        if (comm_obj != null) {
                            shutter._value_comm_obj = comm_obj;
                        } else {
                            return false;
                        }
                        for (int i = 1; i < shutter.knx_value_group.groups.Count; i++) {
                            CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, shutter.knx_value_group.groups[i].RawAddress, shutter.knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.Value, comm_objects, ets_coll, comm_obj, true);
                            if (next_comm_obj != comm_obj)
                                return false;
                        }
                    }

                    // The lamella position group is only used by SiemensProprietary and
                    // StandardBlind shutters.
                    if (shutter.value_type == SysGatewayBACNetElementShutter.SysGatewayBACNetElementShutterType.SiemensProprietary ||
                        shutter.value_type == SysGatewayBACNetElementShutter.SysGatewayBACNetElementShutterType.StandardBlind) {
                        if (shutter.knx_pos_lam_group != null && shutter.knx_pos_lam_group.groups.Count > 0) {
                            comm_obj = KnxGroupIntoCommObjExt(this, shutter.knx_pos_lam_group.groups[0].RawAddress, shutter.knx_pos_lam_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Value, comm_objects, ets_coll, null, shutter.knx_pos_lam_group.groups.Count > 1);
                            if (comm_obj != null) {
                                shutter._pos_lam_comm_obj = comm_obj;
                            } else {
                                return false;
                            }
                            for (int i = 1; i < shutter.knx_pos_lam_group.groups.Count; i++) {
                                CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, shutter.knx_pos_lam_group.groups[i].RawAddress, shutter.knx_pos_lam_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.Value, comm_objects, ets_coll, comm_obj, true);
                                if (next_comm_obj != comm_obj)
                                    return false;
                            }
                        }
                    }
                }
            }

            // Virtual objects get KNX objects only while the virtual device is enabled; otherwise
            // their _knx_group_comm_obj keeps whatever value it had.
            if (this._enable_virtual_device) {
                // Each virtual object's group object is reset before its checks, so one with
                // use_gateway off or no group ends up null.
                foreach (SysGatewayBACNetVirtualObject vir_obj in this._device_virtual_objs.Values) {
                    vir_obj._knx_group_comm_obj = null;
                    if (vir_obj.use_gateway && vir_obj.KNX_group != null) {
                        CommunicationObject.ObjFunctionType type;
                        // Uses the same type-to-function mapping as the generic values, read here
                        // from teleType.
                        if (vir_obj.teleType == SysLogValueType.bit) {
                            type = CommunicationObject.ObjFunctionType.on_off; //pwr control
                        } else if (vir_obj.teleType == SysLogValueType.Dim_4_Bit_ValueType) {
                            type = CommunicationObject.ObjFunctionType.DimmUpDown;
                        } else if (vir_obj.teleType == SysLogValueType.Float_ValueType) {
                            type = CommunicationObject.ObjFunctionType.Value;
                        } else if (vir_obj.teleType == SysLogValueType.Int_1byte) {
                            type = CommunicationObject.ObjFunctionType.value1bytesigned;
                        } else if (vir_obj.teleType == SysLogValueType.Int_2byte) {
                            type = CommunicationObject.ObjFunctionType.value2bytesigned;
                        } else if (vir_obj.teleType == SysLogValueType.Int_4byte) {
                            type = CommunicationObject.ObjFunctionType.value4bytesigned;
                        } else if (vir_obj.teleType == SysLogValueType.UInt_1byte) {
                            type = CommunicationObject.ObjFunctionType.value1byte;
                        } else if (vir_obj.teleType == SysLogValueType.UInt_2byte) {
                            type = CommunicationObject.ObjFunctionType.value2byteunsigned;
                        } else if (vir_obj.teleType == SysLogValueType.UInt_4byte) {
                            type = CommunicationObject.ObjFunctionType.value4byteunsigned;
                        } else if (vir_obj.teleType == SysLogValueType.Color_hsv) {
                            type = CommunicationObject.ObjFunctionType.Color_hsv;
                        } else if (vir_obj.teleType == SysLogValueType.Color_RGB) {
                            type = CommunicationObject.ObjFunctionType.ColorRGB;
                        } else if (vir_obj.teleType == SysLogValueType.Float_ValueType2) {
                            type = CommunicationObject.ObjFunctionType.FloatValue2;
                        } else if (vir_obj.teleType == SysLogValueType.Scene_ValueType) {
                            type = CommunicationObject.ObjFunctionType.Scene;
                        } else {
                            type = CommunicationObject.ObjFunctionType.on_off; //pwr control by default is an ON_OFF signal
                        }
                        // A group with no addresses leaves _knx_group_comm_obj null and the pass
                        // continues.
                        if (vir_obj.KNX_group.groups.Count > 0) {
                            comm_obj = KnxGroupIntoCommObjExt(this, vir_obj.KNX_group.groups[0].RawAddress, vir_obj.KNX_group.groups[0].ToString(), true, type, comm_objects, ets_coll, null, vir_obj.KNX_group.groups.Count > 1);
                            if (comm_obj != null) {
                                vir_obj._knx_group_comm_obj = comm_obj;
                            } else {
                                return false;
                            }
                            for (int i = 1; i < vir_obj.KNX_group.groups.Count; i++) {
                                CommunicationObject next_comm_obj = KnxGroupIntoCommObjExt(this, vir_obj.KNX_group.groups[i].RawAddress, vir_obj.KNX_group.groups[i].ToString(), true, type, comm_objects, ets_coll, comm_obj, true);
                                if (next_comm_obj != comm_obj)
                                    return false;
                            }
                        }
                    }
                }
            }
            // Reached only when every group of every element produced or merged its object.
            return true;
        }

        /// <summary>
        /// Writes the server-side form of each collection after the communication objects exist, so
        /// updateNodeForServer can use their indexes. Each section is emptied first, so running
        /// this again replaces the contents rather than appending duplicates. Thermostats are not
        /// written here, and VirtObjs is only rewritten while the virtual device is enabled.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {

            // xmlEl is cast but not used further down in this method.
            XmlElement xmlEl = oggetto as XmlElement;
            XmlDocument ownerDocument = oggetto.OwnerDocument;

            // Uses the Values section of the node passed in, not my_node, so the server form is
            // written to the generation document.
            XmlNode Values = oggetto["Values"];
            if (Values == null) {
                Values = ownerDocument.CreateElement("Values");
                oggetto.AppendChild(Values);
            }
            // Emptying the section replaces the editor form of the values, written by the property
            // setters, with the server form.
            Values.RemoveAll();
            foreach (SysGatewayBACNetElementValue value in this._values.Values) {
                XmlElement val_element = ownerDocument.CreateElement("Value");
                // updateNodeForServer fills the element and can use the communication objects
                // assigned in generateCommunicationObj.
                value.updateNodeForServer(ref val_element);
                Values.AppendChild(val_element);
            }

            // Lamps are rewritten in server form in the same way, in dictionary order.
            XmlNode Lamps = oggetto["Lamps"];
            if (Lamps == null) {
                Lamps = ownerDocument.CreateElement("Lamps");
                oggetto.AppendChild(Lamps);
            }
            Lamps.RemoveAll();
            foreach (SysGatewayBACNetElementLamp lamp in this._lamp_values.Values) {
                XmlElement lamp_element = ownerDocument.CreateElement("Lamp");
                lamp.updateNodeForServer(ref lamp_element);
                Lamps.AppendChild(lamp_element);
            }

            // Shutters follow, using the move, stop/step, value and lamella objects made earlier.
            XmlNode Shutters = oggetto["Shutters"];
            if (Shutters == null) {
                Shutters = ownerDocument.CreateElement("Shutters");
                oggetto.AppendChild(Shutters);
            }
            Shutters.RemoveAll();
            foreach (SysGatewayBACNetElementShutter shutter in this._shutter_values.Values) {
                XmlElement shutter_element = ownerDocument.CreateElement("Shutter");
                shutter.updateNodeForServer(ref shutter_element);
                Shutters.AppendChild(shutter_element);
            }

            // With the virtual device off, an existing VirtObjs section is left exactly as it was.
            if (this._enable_virtual_device) {
                XmlNode VirtObjs = oggetto["VirtObjs"];
                if (VirtObjs == null) {
                    VirtObjs = ownerDocument.CreateElement("VirtObjs");
                    oggetto.AppendChild(VirtObjs);
                }
                // Clears the section before the server form of each virtual object is appended.
                VirtObjs.RemoveAll();
                foreach (SysGatewayBACNetVirtualObject vir_obj in this._device_virtual_objs.Values) {
                    XmlElement vir_obj_element = ownerDocument.CreateElement("VirtObj");
                    vir_obj.updateNodeForServer(ref vir_obj_element);
                    VirtObjs.AppendChild(vir_obj_element);
                }
            }
        }

        private void savenodesandgroups() {
        }
    }
}
