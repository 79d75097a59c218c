/*
 * Describes how to reach BACnet devices: a serial MS/TP or UDP transport that can be edited in a
 * property grid, saved as XML attributes or a compact text hash, and turned into a live
 * BacnetClient. While connectionType is edited, the grid shows only the fields that apply to that
 * transport, using reflection. Devices are recorded per transport line and compared by address. An
 * object descriptor joins a transport hash, a device hash and an object id hash with "-". It
 * parses that string back by delegating each part to the matching ParseHash.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Xml;
using System.Collections.Concurrent;
using commComponents;
using System.IO.BACnet;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using Utils;
using sysComponents.BACNet.Resources;

namespace sysComponents.BACNet
{
    /* Class used to store existing constructors to try to reach a BACnet MSTP device,
     * Inside the PropertyEditor */
    public class BACNetElrivexTransportDescriptor
    {
        /* Current constructor associated with the Grid editor */
        public d_Refresh propEditorRefresh;
        /// <summary>
        /// Setting the value through the connectionType property also refreshes field visibility in
        /// the grid. init and the constructors that assign this field directly skip that refresh.
        /// </summary>
        BACNetElrivexTransportType _connectionType;
        /// <summary>
        /// Used as the MS/TP station address. For UDP, getBacnetClient copies it into the shared
        /// YabeDeviceId setting.
        /// </summary>
        short _sourceAddress;
        string _password;
        string _interface;
        string _bacnetUDPinterface;
        string _socket_options;
        /// <summary>
        /// Created empty by both constructors. It is not part of the hash, Equals or the XML
        /// attributes.
        /// </summary>
        public List<BBMDRouterDescriptor> _routers;

        public string FullHashString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Transporter part
            if (connectionType == BACNetElrivexTransportType.UDP)
            {
                sb.Append("UDP:");
                if (!String.IsNullOrEmpty(bacnetUDPinterface))
                    sb.Append(bacnetUDPinterface);
                sb.Append(":" + bacnetUDPPort.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reverses FullHashString. The first piece picks the type and the last piece is the port.
        /// Everything between is joined back with ":" so IPv6 interfaces survive:
        /// "UDP:fe80::1:47808" splits into UDP, fe80, an empty piece, 1 and 47808, giving interface
        /// "fe80::1" and port 47808.
        /// </summary>
        public static BACNetElrivexTransportDescriptor ParseHash(string v)
        {
            BACNetElrivexTransportDescriptor constructor = new BACNetElrivexTransportDescriptor();
            string[] splits = v.Split(new string[] { ":" }, StringSplitOptions.None);
            if (splits.Length >= 1)
            {
                if (splits[0] == "UDP")
                {
                    // Assigned through the property, so the grid visibility refresh runs here as
                    // well.
                    constructor.connectionType = BACNetElrivexTransportType.UDP;
                    // A hash with fewer than three pieces, such as "UDP", keeps port 47808 and a
                    // null interface.
                    if (splits.Length >= 3)
                    {
                        constructor.bacnetUDPinterface = String.Join(":", splits, 1, splits.Length - 2);
                        ushort p;
                        // A port piece that does not parse as a ushort leaves the default 47808.
                        if (ushort.TryParse(splits[splits.Length - 1], out p))
                            constructor.bacnetUDPPort = p;
                    }
                }
            }
            return constructor;
        }

        #region Serial properties
        /// <summary>
        /// Passed to every BacnetClient that getBacnetClient builds. Neither value is written to
        /// XML or to the hash.
        /// </summary>
        int _timeout = 2000;
        int _retries = 2;

        // These are used to test against a limited number of devices behind a router
        int _WhoLimitLow = -1;
        int _WhoLimitHigh = -1;

        /// <summary>
        /// getBacnetClient reads any digits after the first three characters as a number, so "COM"
        /// alone yields port 0.
        /// </summary>
        string _serialPort = "COM";
        BACNetElrivexSerialBaudrate _baudRate = BACNetElrivexSerialBaudrate._38400;
        byte _maxMaster = 0x7F;
        byte _maxFrames = 1;

        #endregion

        #region IP properties
        /// <summary>
        /// 47808 is kept whenever a hash or client gives no usable port.
        /// </summary>
        ushort _bacnetUDPPort = 47808;
        #endregion

        /// <summary>
        /// Used by ParseHash and by the JSON round trip in Clone. connectionType stays at the
        /// enum's zero value until set.
        /// </summary>
        public BACNetElrivexTransportDescriptor()
        {
            _routers = new List<BBMDRouterDescriptor>();
        }

        /// <summary>
        /// IP and IPv6 transports both map to UDP. A transport type outside the listed cases leaves
        /// connectionType unchanged, and a null client leaves every default.
        /// </summary>
        public BACNetElrivexTransportDescriptor(BacnetClient cl)
        {
            _routers = new List<BBMDRouterDescriptor>();
            if (cl != null)
            {
                switch (cl.Transport.Type)
                {
                    case BacnetAddressTypes.MSTP:
                        this.connectionType = BACNetElrivexTransportType.MSTP;
                        break;
                    case BacnetAddressTypes.IP:
                    case BacnetAddressTypes.IPV6:
                        this.connectionType = BACNetElrivexTransportType.UDP;
                        break;
                    case BacnetAddressTypes.PTP:
                        this.connectionType = BACNetElrivexTransportType.PTP;
                        break;
                    case BacnetAddressTypes.SC:
                        this.connectionType = BACNetElrivexTransportType.WEBSOCKET;
                        break;
                    case BacnetAddressTypes.Ethernet:
                        this.connectionType = BACNetElrivexTransportType.ETHERNET;
                        break;
                }

                // The port and local address are copied only when the transport is a
                // BacnetIpUdpProtocolTransport. Otherwise they stay 47808 and null.
                BacnetIpUdpProtocolTransport t = cl.Transport as BacnetIpUdpProtocolTransport;
                if (t != null)
                {
                    _bacnetUDPPort = Convert.ToUInt16(t.SharedPort);
                    _bacnetUDPinterface = t.LocalEndPoint.Address.ToString();
                }
            }
        }

        #region Equals methods
        /// <summary>
        /// The types must match first. MS/TP descriptors compare only the serial port, and UDP
        /// descriptors compare the port and then the interface. Every other transport type returns
        /// false, even against an identical descriptor.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BACNetElrivexTransportDescriptor)) return false;
            BACNetElrivexTransportDescriptor BACNetObj = (BACNetElrivexTransportDescriptor)obj;
            if (this.connectionType != BACNetObj.connectionType)
                return false;
            switch (this.connectionType)
            {
                case BACNetElrivexTransportType.MSTP:
                    if (this.serialPort != BACNetObj.serialPort) return false;
                    break;
                case BACNetElrivexTransportType.UDP:
                    if (this.bacnetUDPPort != BACNetObj.bacnetUDPPort)
                        return false;
                    if (!String.IsNullOrEmpty(this.bacnetUDPinterface))
                    {
                        if (String.IsNullOrEmpty(BACNetObj.bacnetUDPinterface))
                            return false;
                        else return this.bacnetUDPinterface.Equals(BACNetObj.bacnetUDPinterface);
                    }
                    else if (String.IsNullOrEmpty(this.bacnetUDPinterface) && !String.IsNullOrEmpty(BACNetObj.bacnetUDPinterface))
                        return false;
                    break;
                default:
                    return false;
            }
            return true;
        }
        #endregion

        #region serialize/deserialize methods
        /// <summary>
        /// Reads the attributes that updateNode writes, with MSTP passed as the fallback type.
        /// Fields are set directly, so the grid refresh does not run. Only MS/TP and UDP have
        /// attributes to read.
        /// </summary>
        public void init(XmlNode xmlNode)
        {
            XmlElement element = (XmlElement)xmlNode;
            _connectionType = element.GetAttributeAsEnum("tr_type", BACNetElrivexTransportType.MSTP);
            switch (_connectionType)
            {
                case BACNetElrivexTransportType.MSTP:
                    element.GetAttributeAsString("tr_sPort", out _serialPort);
                    _baudRate = element.GetAttributeAsEnum("tr_baudRate", BACNetElrivexSerialBaudrate._9600);
                    element.GetAttributeAsShort("tr_sourceAddress", ref _sourceAddress, -1);
                    element.GetAttributeAsByte("tr_maxMaster", ref _maxMaster, 0);
                    element.GetAttributeAsByte("tr_maxFrames", ref _maxFrames, 0);
                    break;
                case BACNetElrivexTransportType.UDP:
                    int bacnetUDPPortInt;
                    element.GetAttributeAsInt("tr_UDPPort", out bacnetUDPPortInt, -1);
                    // This is an unchecked narrowing, so values outside 0 to 65535 wrap; for
                    // example, -1 becomes 65535.
                    _bacnetUDPPort = (UInt16)bacnetUDPPortInt;
                    element.GetAttributeAsString("tr_UDPInt", out _bacnetUDPinterface);
                    break;
            }
        }

        /// <summary>
        /// The enums are stored as their integer values, and the attribute names match those init
        /// reads. Other transport types write only tr_type.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("tr_type", ((int)this._connectionType).ToString());
            switch (_connectionType)
            {
                case BACNetElrivexTransportType.MSTP:
                    node.SetAttribute("tr_sPort", this._serialPort);
                    node.SetAttribute("tr_baudRate", ((int)_baudRate).ToString());
                    node.SetAttribute("tr_sourceAddress", this._sourceAddress.ToString());
                    node.SetAttribute("tr_maxMaster", _maxMaster.ToString());
                    node.SetAttribute("tr_maxFrames", _maxFrames.ToString());
                    break;
                case BACNetElrivexTransportType.UDP:
                    node.SetAttribute("tr_UDPPort", ((int)_bacnetUDPPort).ToString());
                    node.SetAttribute("tr_UDPInt", _bacnetUDPinterface);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Lists the unicast addresses of adapters that are up, can send, support multicast and are
        /// not loopback.
        /// </summary>
        public static string[] GetAvailableIps()
        {
            List<string> ips = new List<string>();

            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in nics)
            {
                if (adapter.IsReceiveOnly) continue;
                if (adapter.OperationalStatus != OperationalStatus.Up) continue;
                if (!adapter.SupportsMulticast) continue;
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                System.Net.NetworkInformation.IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
                foreach (var address in adapterProperties.UnicastAddresses)
                {
                    // IPv4 addresses are always kept. An IPv6 address is kept only when the
                    // IPv6_Support setting is on, and every other family is skipped.
                    if (address.Address.AddressFamily != AddressFamily.InterNetwork)
                        if (address.Address.AddressFamily != AddressFamily.InterNetworkV6 || !Settings.Default.IPv6_Support)
                            continue;
                    ips.Add(address.Address.ToString());
                }
            }

            return ips.ToArray();
        }

        /// <summary>
        /// Returns null for any transport type other than MS/TP or UDP.
        /// </summary>
        public BacnetClient getBacnetClient()
        {

            BacnetClient client = null;
            switch (this.connectionType)
            {
                case BACNetElrivexTransportType.MSTP:
                    // -1 is kept when the name is shorter than three characters. int.TryParse
                    // writes 0 on failure, so a name like "COMx" also ends up on the serial
                    // branch.
                    int port = -1;
                    if (serialPort.Length >= 3)
                    {
                        int.TryParse(serialPort.Substring(3), out port);
                    }
                    BacnetMstpProtocolTransport connection;
                    // Numbers of 1000 or more select a named pipe. For example, "COM1000" uses the
                    // pipe transport, while "COM3" opens the serial port at baudRate.
                    if (port >= 1000)
                    {
                        var pt = new BacnetPipeTransport(serialPort, false);
                        connection = new BacnetMstpProtocolTransport(pt, sourceAddress, maxMaster, maxFrames);
                    }
                    else
                    {
                        connection = new BacnetMstpProtocolTransport(serialPort, (int)baudRate, sourceAddress, maxMaster, maxFrames);
                    }

                    client = new BacnetClient(connection, _timeout, _retries);
                    break;
                case BACNetElrivexTransportType.UDP:
                    // The interface from this descriptor overrides the application-wide default
                    // address when it is set.
                    string localIp = Settings.Default.DefaultUdpIp;
                    if (!String.IsNullOrEmpty(bacnetUDPinterface))
                        localIp = bacnetUDPinterface;

                    // This writes a shared application setting, so the value stays for every later
                    // client. The IPv6 transport below reads it back.
                    if (this.sourceAddress != Settings.Default.YabeDeviceId)
                        Settings.Default.YabeDeviceId = this.sourceAddress;

                    if (localIp.IndexOf(':') != -1)
                    {
                        client = new BacnetClient(new BacnetIpV6UdpProtocolTransport(
                                    bacnetUDPPort,
                                    Settings.Default.YabeDeviceId,
                                    Settings.Default.Udp_ExclusiveUseOfSocket,
                                    Settings.Default.Udp_DontFragment,
                                    Settings.Default.Udp_MaxPayload,
                                    localIp),
                                _timeout, _retries);
                    }
                    else
                    {
                        client = new BacnetClient(new BacnetIpUdpProtocolTransport(
                                    bacnetUDPPort,
                                    Settings.Default.Udp_ExclusiveUseOfSocket,
                                    Settings.Default.Udp_DontFragment,
                                    Settings.Default.Udp_MaxPayload,
                                    localIp),
                                _timeout, _retries);
                    }
                    break;
            }
            return client;
        }

        /// <summary>
        /// The setter runs the visibility refresh. HiddenEnum keeps PTP, ETHERNET and WEBSOCKET out
        /// of the grid's choices.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
        [HiddenEnum(BACNetElrivexTransportType.PTP, BACNetElrivexTransportType.ETHERNET, BACNetElrivexTransportType.WEBSOCKET)]
        public BACNetElrivexTransportType connectionType { get { return this._connectionType; } set { this._connectionType = value; updatePropertyEditorWhenSelected(); } }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(20)]
        public string serialPort { get { return this._serialPort; } set { this._serialPort = value; } }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(22)]
        public BACNetElrivexSerialBaudrate baudRate { get { return this._baudRate; } set { this._baudRate = value; } }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(23)]
        public short sourceAddress { get { return this._sourceAddress; } set { this._sourceAddress = value; } }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(23)]
        public byte maxMaster { get { return this._maxMaster; } set { this._maxMaster = value; } }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(24)]
        public byte maxFrames { get { return this._maxFrames; } set { this._maxFrames = value; } }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        public UInt16 bacnetUDPPort { get { return this._bacnetUDPPort; } set { this._bacnetUDPPort = value; } }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(31)]
        public string bacnetUDPinterface { get { return this._bacnetUDPinterface; } set { this._bacnetUDPinterface = value; } }

        /// <summary>
        /// Hidden from the grid, and only changed in code.
        /// </summary>
        [Browsable(false)]
        public int timeout { get { return this._timeout; } set { this._timeout = value; } }

        [Browsable(false)]
        public int retries { get { return this._retries; } set { this._retries = value; } }

        [Browsable(false)]
        public int WhoLimitLow { get { return this._WhoLimitLow; } set { this._WhoLimitLow = value; } }

        [Browsable(false)]
        public int WhoLimitHigh { get { return this._WhoLimitHigh; } set { this._WhoLimitHigh = value; } }

        /// <summary>
        /// Changes the private flag inside each property's BrowsableAttribute, using the field name
        /// from commonDefs. The attributes come from TypeDescriptor's per-type metadata, so the
        /// change affects every instance shown in a grid. All of these properties start as
        /// browsable, so both groups show until this method runs.
        /// </summary>
        void updatePropertyEditorWhenSelected()
        {
            // Hide and show attributes in real time when enum value change
            var propertyDescriptorCollection = TypeDescriptor.GetProperties(this);
            BrowsableAttribute browse = null;

            switch (this._connectionType)
            {
                // MS/TP shows the five serial fields and hides the UDP port and interface.
                case BACNetElrivexTransportType.MSTP:
                    browse = (BrowsableAttribute)propertyDescriptorCollection["serialPort"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, true); //modifies the named member to true                    
                    browse = (BrowsableAttribute)propertyDescriptorCollection["baudRate"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, true); //modifies the named member to true
                    browse = (BrowsableAttribute)propertyDescriptorCollection["sourceAddress"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, true); //modifies the named member to true
                    browse = (BrowsableAttribute)propertyDescriptorCollection["maxMaster"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, true); //modifies the named member to true
                    browse = (BrowsableAttribute)propertyDescriptorCollection["maxFrames"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, true); //modifies the named member to true

                    browse = (BrowsableAttribute)propertyDescriptorCollection["bacnetUDPPort"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, false);
                    browse = (BrowsableAttribute)propertyDescriptorCollection["bacnetUDPinterface"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, false);
                    break;
                // UDP is the mirror case: the serial fields are hidden and the two UDP fields are
                // shown.
                case BACNetElrivexTransportType.UDP:
                    browse = (BrowsableAttribute)propertyDescriptorCollection["serialPort"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, false);
                    browse = (BrowsableAttribute)propertyDescriptorCollection["baudRate"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, false);
                    browse = (BrowsableAttribute)propertyDescriptorCollection["sourceAddress"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, false);
                    browse = (BrowsableAttribute)propertyDescriptorCollection["maxMaster"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, false);
                    browse = (BrowsableAttribute)propertyDescriptorCollection["maxFrames"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, false);

                    browse = (BrowsableAttribute)propertyDescriptorCollection["bacnetUDPPort"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, true); //modifies the named member to true
                    browse = (BrowsableAttribute)propertyDescriptorCollection["bacnetUDPinterface"].Attributes[typeof(BrowsableAttribute)];
                    browse.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance |
                      BindingFlags.NonPublic).SetValue(browse, true); //modifies the named member to true
                    break;
                // ETHERNET, WEBSOCKET and unlisted types such as PTP leave the flags as they were.
                case BACNetElrivexTransportType.ETHERNET:
                    break;
                case BACNetElrivexTransportType.WEBSOCKET:
                    break;
            }

            // Refresh PropertyEditor real time value using client callback if exist
            if (this.propEditorRefresh != null)
                this.propEditorRefresh();
        }


        /// <summary>
        /// A host and port pair held in the transport's router list.
        /// </summary>
        public class BBMDRouterDescriptor
        {
            public IPAddress IP;
            public int port;
        }
    }

    /* Class used to store multiple device inside a transport line */
    public class BACNetElrivexDeviceLine
    {
        /// <summary>
        /// Groups the devices found on one transport; the dictionary is keyed by a uint.
        /// </summary>
        public BACNetElrivexTransportDescriptor Line;
        public Dictionary<uint, BacnetDevice> Devices = new Dictionary<uint, BacnetDevice>();
        public BACNetElrivexDeviceLine(BACNetElrivexTransportDescriptor _line)
        {
            Devices = new Dictionary<uint, BacnetDevice>();
            this.Line = _line;
        }
    }

    /// <summary>
    /// Holds one discovered device: its address, its id, and values and property lists read from
    /// it.
    /// </summary>
    public class BacnetDevice
    {
        public BacnetAddress address;
        public UInt32 dev_id;
        public IList<BacnetValue> value_list;
        public Dictionary<BacnetObjectId, List<BacnetPropertyValue>> prop_lists;
        /// <summary>
        /// Checks run in this order. Two null addresses, or two null address byte arrays, are equal
        /// without checking dev_id. Otherwise the bytes must match one for one. If neither side has
        /// a routed source, the result is equal without checking dev_id. dev_id decides only when
        /// both routed sources are present and equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BacnetDevice)) return false;
            BacnetDevice d = (BacnetDevice)obj;
            // Base values device
            if (address == null && d.address == null) return true;
            if (address == null || d.address == null) return false;
            if (address.adr == null && d.address.adr == null) return true;
            if (address.adr == null || d.address.adr == null) return false;
            if (address.adr.Length != d.address.adr.Length) return false;
            // Byte per byte array comparison
            for (int i = 0; i < address.adr.Length; i++)
                if (address.adr[i] != d.address.adr[i]) return false;
            // Routed address
            if (address.RoutedSource == null && d.address.RoutedSource != null)
                return false;
            else if (d.address.RoutedSource == null && address.RoutedSource == null)
                return true;
            else if (!address.RoutedSource.Equals(d.address.RoutedSource))
                return false;
            return dev_id == d.dev_id;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        // Serializers
        public void updateNodeValue(ref XmlElement node)
        {
            // address must be set, because its hash is written alongside the id.
            node.SetAttribute("d_id", dev_id.ToString());
            node.SetAttribute("d_hash", address.FullHashString());
        }
        /* Factory methods */
        public string FullHashString()
        {
            /* Dev_id@BacnetDevice */
            return dev_id.ToString() + "@" + address.FullHashString();
        }
        /// <summary>
        /// Expects "id@addresshash" and uses only the first two pieces after splitting on "@". An
        /// id that does not parse becomes 0. A null or empty string, or one with no "@", returns
        /// null.
        /// </summary>
        internal static BacnetDevice ParseHash(string v)
        {
            /* 123456@... */
            if (!String.IsNullOrEmpty(v))
            {
                string[] splits = v.Split(new string[] { "@" }, StringSplitOptions.None);
                if (splits.Length >= 2)
                {
                    BacnetDevice device = new BacnetDevice();
                    UInt32.TryParse(splits[0], out device.dev_id);
                    device.address = BacnetAddress.fromFullHashString(splits[1]);
                    return device;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Names one BACnet object through its transport, device and object id. It is persisted as
    /// "transport-device-object", for example "UDP::47808-1234@...-..." in that order.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SysGatewayBACNetObjectDescriptor : GlobalizedPropertyGrid.GlobalizedObject
    {
        // Reference to BACnet transport
        internal BACNetElrivexTransportDescriptor _transport;
        // This variable will previde the target address to talk directly with targeted device
        internal BacnetDevice _device;
        // This is the object Id defined by BACnet
        internal BacnetObjectId _objectId;

        /// <summary>
        /// MAX_BACNET_OBJECT_TYPE marks the object id as unset; FullHashString and ToString test
        /// for it.
        /// </summary>
        public SysGatewayBACNetObjectDescriptor()
        {
            this._objectId.type = BacnetObjectTypes.MAX_BACNET_OBJECT_TYPE;
        }

        public static SysGatewayBACNetObjectDescriptor ParseHash(string hash)
        {
            SysGatewayBACNetObjectDescriptor descriptor = new SysGatewayBACNetObjectDescriptor();
            descriptor.PopulateFromHash(hash);
            return descriptor;
        }

        /// <summary>
        /// Needs at least three "-" pieces, and anything shorter leaves every field as it was. The
        /// device piece can come back null when it lacks "@".
        /// </summary>
        public void PopulateFromHash(string hash)
        {
            if (!String.IsNullOrEmpty(hash))
            {
                string[] splits = hash.Split(new string[] { "-" }, StringSplitOptions.None);
                if (splits.Length >= 3)
                {
                    this._transport = BACNetElrivexTransportDescriptor.ParseHash(splits[0]);
                    this._device = BacnetDevice.ParseHash(splits[1]);
                    this._objectId = BacnetObjectId.ParseHash(splits[2]);
                }
            }
        }

        /// <summary>
        /// tr and dev must not be null; callers such as the instance method check this first.
        /// </summary>
        public static string FullHashString(BACNetElrivexTransportDescriptor tr, BacnetDevice dev, BacnetObjectId obj)
        {
            return tr.FullHashString() + "-" + dev.FullHashString() + "-" + obj.FullHashString();
        }

        /// <summary>
        /// Returns null until all three parts are set, so updateNode then writes a null hash.
        /// </summary>
        public string FullHashString()
        {
            if (this._transport == null || this._device == null || this._objectId.type == BacnetObjectTypes.MAX_BACNET_OBJECT_TYPE)
                return null;
            return FullHashString(this._transport, this._device, this._objectId);
        }

        public SysGatewayBACNetObjectDescriptor(BACNetElrivexTransportDescriptor cl, BacnetDevice dev, BacnetObjectId obj_id)
        {
            _transport = cl;
            _device = dev;
            _objectId = obj_id;
        }

        /// <summary>
        /// Also relies on _device.address being set once the descriptor counts as initialized.
        /// </summary>
        public override string ToString()
        {
            if (this._transport == null || this._device == null || this._objectId.type == BacnetObjectTypes.MAX_BACNET_OBJECT_TYPE)
                return "Not initialized";
            return this._device.address.ToString() + " obj:" + this._objectId.ToString();
        }

        /// <summary>
        /// Creates an object of the runtime type through its parameterless constructor. The three
        /// parts are copied by a JSON round trip, so the copy does not share them with the source.
        /// Newtonsoft carries public fields and properties only. Deserializing the transport sets
        /// connectionType through its setter, which runs the grid refresh.
        /// </summary>
        public virtual SysGatewayBACNetObjectDescriptor Clone()
        {
            Type t = this.GetType();
            object o = Activator.CreateInstance(t);
            var json1 = JsonConvert.SerializeObject(this._transport);
            var json2 = JsonConvert.SerializeObject(this._device);
            var json3 = JsonConvert.SerializeObject(this._objectId);
            SysGatewayBACNetObjectDescriptor descriptor = (SysGatewayBACNetObjectDescriptor)o;
            descriptor._transport = (BACNetElrivexTransportDescriptor)JsonConvert.DeserializeObject(json1, typeof(BACNetElrivexTransportDescriptor));
            descriptor._device = (BacnetDevice)JsonConvert.DeserializeObject(json2, typeof(BacnetDevice));
            descriptor._objectId = (BacnetObjectId)JsonConvert.DeserializeObject(json3, typeof(BacnetObjectId));
            return descriptor;
        }

        /// <summary>
        /// The attribute name is the prefix followed by "hash"; for example, "src_" gives
        /// "src_hash".
        /// </summary>
        public virtual void updateNode(ref XmlElement node, string prepend)
        {
            node.SetAttribute(prepend + "hash", this.FullHashString());
        }
    }
}
