using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using sysComponents.ZWave;
using sysComponents.ZWaveController;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// The gateway's Z-Wave controller: its nodes, their command instances, parameters and
    /// associations. Node management runs on the gateway through its action API
    /// ("action.cgi?cmd=zwave-..."), which answers "1|payload" on success, "2|text" on an error and
    /// "0|" when a login is needed.
    /// </summary>
    [UIComponentPriority(10, 20, 10, true, true)]
    public class SysZWaveController : SysGenericObj
    {
        #region nested types

        /// <summary>
        /// The gateway sends the type as a number that is cast straight to this enum (0 constant, 1
        /// numeric, 2 selector), so the order must stay. A missing type reads as _numeric.
        /// </summary>
        public enum SysZWaveParamType { _constant, _numeric, _selector }

        public class SysZWaveParamOption
        {
            public int oValue;
            public string oDescription;

            public override string ToString() { return oDescription; }
        }

        /// <summary>A configuration parameter of a node; selectedValue is valid once valid_data is set.</summary>
        public class SysZWaveParamDescription
        {
            public int pNumber;
            public string pName;
            public string pDescription;
            public SysZWaveParamType pType;
            /// <summary>
            /// Also the size used when the gateway reports none.
            /// </summary>
            public int pSize = 1;
            public List<SysZWaveParamOption> pOptions = new List<SysZWaveParamOption>();
            public bool write_only;
            public int selectedValue;
            public bool valid_data;
        }

        /// <summary>
        /// An association group. Groups of an endpoint carry the endpoint in the thousands of _Id
        /// (group 3 of endpoint 2 is 2003). Node 1 is the controller.
        /// </summary>
        public class SysZWaveAssociation
        {
            public int _Id;
            public int _Endpoint;
            public string _Description;
            public List<int> _AssociatedNodes = new List<int>();
            public List<int> _AssociatedNodesMulti = new List<int>();

            public override string ToString() { return _Id + " - " + _Description; }
        }

        /// <summary>
        /// One command class of a node endpoint. The subclasses are named after
        /// SupportedCommandClass, which is how a node builds them from the class ids it reports.
        /// </summary>
        public class SysZWaveCommandInstance : GlobalizedObject
        {
            public byte _CommandInstanceId;
            public byte _EndPointId;
            public string _Name;
            [JsonIgnore]
            public SysZWaveController _parent;
            public CommunicationObject _main_comm_object;
            /// <summary>Set when a widget or lamp drives this instance.</summary>
            public bool used_in_ui;

            public SysZWaveCommandInstance(byte _cmdId, byte _endPointID)
            {
                _CommandInstanceId = _cmdId;
                _EndPointId = _endPointID;
            }

            [Browsable(false)]
            public int CommandInstanceId { get { return _CommandInstanceId; } }

            [Browsable(true)]
            [PropertyOrder(10)]
            public string name { get { return _Name; } set { _Name = value; } }

            /// <summary>The class name without its prefix, then the endpoint: "SwitchBinary (1)".</summary>
            public override string ToString()
            {
                // Enum.IsDefined needs a value of the enum's underlying type, so
                // SupportedCommandClass must stay byte-based or this throws. An id not in the enum
                // shows in hex, so 200 would read "0xC8".
                string cls = Enum.IsDefined(typeof(SupportedCommandClass), _CommandInstanceId)
                    ? ((SupportedCommandClass)_CommandInstanceId).ToString().Replace("SysZWaveCommandInstance", "")
                    : "0x" + _CommandInstanceId.ToString("X2");
                string text = cls + " (" + _EndPointId + ")";
                // A named instance reads "Hall - SwitchBinary (1)".
                return string.IsNullOrEmpty(_Name) ? text : _Name + " - " + text;
            }

            /// <summary>
            /// Only name and used_in_ui are read here; the class id and endpoint come in through
            /// the constructor.
            /// </summary>
            public virtual void init(XmlNode node)
            {
                XmlAttribute att = node.Attributes["name"];
                if (att != null) _Name = att.Value;
                att = node.Attributes["used_in_ui"];
                if (att != null) used_in_ui = att.Value == "1";
            }

            /// <summary>
            /// used_in_ui is not written here; only updateNodeForServer carries it.
            /// </summary>
            public virtual void updateNode(ref XmlElement node)
            {
                node.SetAttribute("cmd_id", _CommandInstanceId.ToString());
                node.SetAttribute("endpoint", _EndPointId.ToString());
                // Leaving out a null name keeps it null on reload instead of turning it empty.
                if (_Name != null) node.SetAttribute("name", _Name);
            }

            public virtual void updateNodeForServer(ref XmlElement node)
            {
                node.SetAttribute("cmd_id", _CommandInstanceId.ToString());
                node.SetAttribute("endpoint", _EndPointId.ToString());
                node.SetAttribute("used_in_ui", used_in_ui ? "1" : "0");
                if (_main_comm_object != null)
                    node.SetAttribute("main_comm_obj", _main_comm_object._index.ToString());
            }

            /// <summary>Every instance gets the object through which the gateway reports its value.</summary>
            public virtual bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
            {
                // ArrayList.Add returns the position, so _index is the object's place in
                // comm_objects.
                _main_comm_object = new CommunicationObject();
                _main_comm_object._type = CommunicationObject.ObjType.ZWAVE;
                _main_comm_object._index = comm_objects.Add(_main_comm_object);
                return true;
            }

            public virtual bool HasKNXGroup(string knxGroup) { return false; }

            /// <summary>
            /// Declared new, so a call through a GlobalizedObject reference does not reach it;
            /// subclasses override this method.
            /// </summary>
            public new virtual object Clone()
            {
                SysZWaveCommandInstance c = new SysZWaveCommandInstance(_CommandInstanceId, _EndPointId);
                CopyProperties(c);
                return c;
            }

            /// <summary>
            /// The base copies only the name.
            /// </summary>
            public virtual void CopyProperties(object to_copy_to)
            {
                ((SysZWaveCommandInstance)to_copy_to)._Name = _Name;
            }
        }

        /// <summary>A node of the Z-Wave network as the gateway reports it.</summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class SysZWaveNode : GlobalizedObject
        {
            public int _NodeId;
            public string _name;
            [JsonIgnore]
            public SysZWaveController _parent;
            public List<SysZWaveCommandInstance> _CommandInstances = new List<SysZWaveCommandInstance>();
            public Dictionary<int, SysZWaveParamDescription> _Parameters = new Dictionary<int, SysZWaveParamDescription>();
            public Dictionary<int, SysZWaveAssociation> _Associations = new Dictionary<int, SysZWaveAssociation>();
            /// <summary>Set for a node read from the gateway in this session, cleared once saved.</summary>
            public bool is_active;
            public bool is_connected;

            [Browsable(true), ReadOnly(true), PropertyOrder(1)]
            public int NodeID { get { return _NodeId; } }

            [Browsable(true), PropertyOrder(2)]
            public string name { get { return _name; } set { _name = value; } }

            [Browsable(true), ReadOnly(true), PropertyOrder(3)]
            public string ManufacturerName { get; set; }

            [Browsable(true), ReadOnly(true), PropertyOrder(4)]
            public string ProductName { get; set; }

            [Browsable(true), ReadOnly(true), PropertyOrder(5)]
            public string ProductCode { get; set; }

            [Browsable(false)]
            public byte GenericType { get; set; }

            [Browsable(false)]
            public byte SpecificType { get; set; }

            /// <summary>Generic class in the high byte, specific class in the low one, as DeviceSpecificType packs them.</summary>
            [Browsable(false)]
            public ushort SpecificType2Byte { get { return (ushort)((GenericType << 8) | SpecificType); } }

            [Browsable(true), PropertyOrder(6)]
            [Editor(typeof(SysZWaveParametersEditor), typeof(UITypeEditor))]
            public Dictionary<int, SysZWaveParamDescription> Parameters { get { return _Parameters; } set { _Parameters = value; } }

            [Browsable(true), PropertyOrder(7)]
            [Editor(typeof(SysZWaveAssociationsEditor), typeof(UITypeEditor))]
            public Dictionary<int, SysZWaveAssociation> Associations { get { return _Associations; } set { _Associations = value; } }

            /// <summary>
            /// Null when the node has no instance of that class on that endpoint.
            /// </summary>
            public SysZWaveCommandInstance getCommandInstance(byte cmd_id, byte endpoint)
            {
                return _CommandInstances.FirstOrDefault(i => i._CommandInstanceId == cmd_id && i._EndPointId == endpoint);
            }

            public override string ToString()
            {
                // Falls back to the product name when the node has no name of its own.
                return _NodeId + " - " + (string.IsNullOrEmpty(_name) ? ProductName : _name);
            }

            public void init(XmlNode node)
            {
                XmlElement el = (XmlElement)node;
                // An unparsable id leaves 0.
                int.TryParse(el.GetAttribute("id"), out _NodeId);
                // Keeps the difference between no name (null) and an empty one.
                _name = el.HasAttribute("name") ? el.GetAttribute("name") : null;
                ManufacturerName = el.GetAttribute("manufacturer");
                ProductName = el.GetAttribute("product");
                ProductCode = el.GetAttribute("product_code");
                byte b;
                // A missing or non-numeric value leaves the type as it was.
                if (byte.TryParse(el.GetAttribute("generic"), out b)) GenericType = b;
                if (byte.TryParse(el.GetAttribute("specific"), out b)) SpecificType = b;
                // Parameters and associations are neither read here nor written by updateNode;
                // only the instances come from the file.
                _CommandInstances.Clear();
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name != "Instance") continue;
                    byte cc, ep;
                    // An instance without a valid cmd_id is skipped; an invalid endpoint reads as
                    // 0.
                    if (!byte.TryParse(((XmlElement)child).GetAttribute("cmd_id"), out cc)) continue;
                    byte.TryParse(((XmlElement)child).GetAttribute("endpoint"), out ep);
                    SysZWaveCommandInstance instance = CreateCommandInstance(cc, ep);
                    // Classes without an instance type are dropped here, so the next save leaves
                    // them out.
                    if (instance == null) continue;
                    // Set before init, so an override of init can already reach the controller.
                    instance._parent = _parent;
                    instance.init(child);
                    _CommandInstances.Add(instance);
                }
            }

            public void updateNode(ref XmlElement node, bool for_server)
            {
                node.SetAttribute("id", _NodeId.ToString());
                if (_name != null) node.SetAttribute("name", _name);
                node.SetAttribute("manufacturer", ManufacturerName ?? "");
                node.SetAttribute("product", ProductName ?? "");
                node.SetAttribute("product_code", ProductCode ?? "");
                node.SetAttribute("generic", GenericType.ToString());
                node.SetAttribute("specific", SpecificType.ToString());
                foreach (SysZWaveCommandInstance instance in _CommandInstances)
                {
                    XmlElement el = node.OwnerDocument.CreateElement("Instance");
                    if (for_server) instance.updateNodeForServer(ref el);
                    else instance.updateNode(ref el);
                    node.AppendChild(el);
                }
            }
        }

        /// <summary>
        /// The device database the gateway uses to describe nodes (zwavedb.db in the configurator's
        /// data folder). Its version is the date it was written.
        /// </summary>
        public static class SysZWaveDatabase
        {
            public static string DBFile
            {
                get
                {
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Elrivex", "GarvaVioConfigurator", "zwavedb.db");
                }
            }

            /// <summary>Date and version of the installed database; a null version when none is installed.</summary>
            public static void GetDBInfo2(out DateTime date, out string version)
            {
                // MinValue and a null version stand for no database.
                date = DateTime.MinValue;
                version = null;
                if (!File.Exists(DBFile)) return;
                date = File.GetLastWriteTime(DBFile);
                // No zero padding: month 3 and day 5 give a version ending in ".3.5".
                version = date.Year + "." + date.Month + "." + date.Day;
            }

            public static string GetDBInfo()
            {
                DateTime date;
                string version;
                GetDBInfo2(out date, out version);
                return version == null ? "not installed" : "v" + version;
            }

            public static void replaceDBFile(string new_file)
            {
                // File.Copy fails when the folder is missing, so the folder is created first; an
                // existing database is overwritten.
                Directory.CreateDirectory(Path.GetDirectoryName(DBFile));
                File.Copy(new_file, DBFile, true);
            }
        }

        #endregion

        public const string CALL_GetNodes = "zwave-getNodes";
        public const string CALL_StartAddNode = "zwave-startAddNode";
        public const string CALL_StopAddNode = "zwave-stopAddNode";
        public const string CALL_QueryAddNode = "zwave-queryAddNode";
        public const string CALL_StartRemoveNode = "zwave-startRemoveNode";
        public const string CALL_StopRemoveNode = "zwave-stopRemoveNode";
        public const string CALL_QueryRemoveNode = "zwave-queryRemoveNode";
        public const string CALL_SendCommandClassSet = "zwave-sendCommandClassSet";
        public const string CALL_ReadNetwork = "zwave-readNetwork";
        public const string CALL_Heal = "zwave-heal";
        public const string CALL_FactoryReset = "zwave-factoryReset";
        public const string CALL_SoftReset = "zwave-softReset";
        public const string CALL_RediscoverNode = "zwave-rediscoverNode";
        public const string CALL_PingNode = "zwave-pingNode";
        public const string CALL_NeighborsUpdate = "zwave-neighborsUpdate";
        public const string CALL_RemoveFailedNode = "zwave-removeFailedNode";
        public const string CALL_GetRoutingTable = "zwave-getRoutingTable";
        public const string CALL_GetParameter = "zwave-getParameter";
        public const string CALL_SetParameter = "zwave-setParameter";
        public const string CALL_GetAssociations = "zwave-getAssociations";
        public const string CALL_SetAssociations = "zwave-setAssociations";
        public const string CALL_ClearAssociations = "zwave-clearAssociations";

        /// <summary>The saved nodes, by node id.</summary>
        public Dictionary<int, SysZWaveNode> _nodes = new Dictionary<int, SysZWaveNode>();
        /// <summary>The nodes being edited in the nodes dialog until it saves them.</summary>
        public Dictionary<int, SysZWaveNode> _temp_nodes = new Dictionary<int, SysZWaveNode>();
        public CommunicationObject _main_comm_object;

        private string _ip_address;
        private string _password;
        /// <summary>
        /// Defaults to the gateway's own server, as init does when the attribute is missing.
        /// </summary>
        private bool _internal_server_ctrl = true;
        private bool _ping_nodes;
        private bool _enable_healing;
        private string _last_error = "";
        private CookieContainer _cookies = new CookieContainer();

        public Type LocalResource = typeof(sysComponents.Resources.SysZWaveController);

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            XmlElement el = (XmlElement)XmlCfg;
            // A missing attribute gives null, not an empty string.
            _ip_address = el.HasAttribute("ip_address") ? el.GetAttribute("ip_address") : null;
            _password = el.HasAttribute("password") ? el.GetAttribute("password") : null;
            // A missing attribute counts as on; when present, only "1" is on.
            _internal_server_ctrl = !el.HasAttribute("internal_server_ctrl") || el.GetAttribute("internal_server_ctrl") == "1";
            _ping_nodes = el.GetAttribute("ping_nodes") == "1";
            _enable_healing = el.GetAttribute("enable_healing") == "1";
            // A new dictionary, so nodes missing from the file do not survive a reload.
            _nodes = new Dictionary<int, SysZWaveNode>();
            XmlNode nodes = XmlCfg["Nodes"];
            if (nodes != null)
            {
                foreach (XmlNode child in nodes.ChildNodes)
                {
                    if (child.Name != "Node") continue;
                    // _parent is set before node.init, which hands it on to every instance.
                    SysZWaveNode node = new SysZWaveNode { _parent = this };
                    node.init(child);
                    // A repeated id keeps the last node read.
                    _nodes[node._NodeId] = node;
                }
            }
            // The object index is read only in a project that is not the main one.
            if (!is_main_project)
            {
                int value;
                if (el.GetAttributeAsInt("main_comm_object", out value, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = value;
                }
            }
            generateStatusAndCommandsAfterInit();
        }

        /// <summary>Writes the saved nodes into the component's element.</summary>
        public void saveNodesToXml()
        {
            // Nothing is written before the component has its element.
            if (my_node == null) return;
            writeNodes(my_node, false);
        }

        void writeNodes(XmlNode parent, bool for_server)
        {
            // An existing Nodes element is reused; RemoveAll clears its attributes as well as its
            // children.
            XmlNode nodes = parent["Nodes"];
            if (nodes == null)
            {
                nodes = parent.OwnerDocument.CreateElement("Nodes");
                parent.AppendChild(nodes);
            }
            nodes.RemoveAll();
            foreach (SysZWaveNode node in _nodes.Values)
            {
                XmlElement el = parent.OwnerDocument.CreateElement("Node");
                node.updateNode(ref el, for_server);
                nodes.AppendChild(el);
            }
        }

        public override bool HasKNXGroup(string knxGroup)
        {
            // An instance holding the group answers before the base check runs.
            foreach (SysZWaveNode node in _nodes.Values)
                foreach (SysZWaveCommandInstance instance in node._CommandInstances)
                    if (instance.HasKNXGroup(knxGroup))
                        return true;
            return base.HasKNXGroup(knxGroup);
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The controller's object is added before any instance's object, and its index is
            // written into oggetto.
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.ZWAVE;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            ((XmlElement)oggetto).SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            foreach (SysZWaveNode node in _nodes.Values)
                foreach (SysZWaveCommandInstance instance in node._CommandInstances)
                    if (!instance.generateCommunicationObj(comm_objects, ets_coll))
                        return false;
            return true;
        }

        /// <summary>Runs after the widgets marked the instances they use, so used_in_ui reaches the gateway.</summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Uses each instance's server form, so used_in_ui and the comm object indexes are
            // included.
            writeNodes(oggetto, true);
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        #region server calls

        string ServerAddress()
        {
            // With internal control, the first SysComp found supplies the address; when there is
            // none, the configured ip_address is used.
            if (_internal_server_ctrl && searchObjByType != null)
            {
                SysComp sys = searchObjByType(typeof(SysComp), true)?.OfType<SysComp>().FirstOrDefault();
                if (sys != null) return sys.local_IP_addr;
            }
            return _ip_address;
        }

        string ServerPassword()
        {
            if (_internal_server_ctrl && searchObjByType != null)
            {
                SysComp sys = searchObjByType(typeof(SysComp), true)?.OfType<SysComp>().FirstOrDefault();
                // A null service password is sent as an empty string.
                if (sys != null) return sys.service_pass ?? "";
            }
            return _password ?? "";
        }

        string BaseUri()
        {
            string ip = ServerAddress();
            return string.IsNullOrEmpty(ip) ? null : (ip.Contains("://") ? ip.TrimEnd('/') + "/" : "http://" + ip + "/");
        }

        bool Login()
        {
            // The user "service" and the password are sent only as MD5c values.
            string post = "login=login&hash=" + Utils.Utilities.MD5c("service") + "&hash2=" + Utils.Utilities.MD5c(ServerPassword()) + "&no_redirect=1";
            // A fresh cookie jar drops the old session before the new one is set up.
            _cookies = new CookieContainer();
            string headers;
            // Only called from ServerCall, after BaseUri was found non-null.
            string answer = Utils.Utilities.HttpPost(BaseUri() + "login.html", null, null, 10000, false, post, null, _cookies, out headers);
            if (answer == null) { _last_error = "No answer from " + ServerAddress(); return false; }
            // Any other answer counts as logged in.
            if (answer.StartsWith("0|")) { _last_error = "Login refused"; return false; }
            return true;
        }

        /// <summary>
        /// One call of the gateway's action API; the payload after "1|" comes back in response. A
        /// "0|" answer logs in once and repeats the call.
        /// </summary>
        bool ServerCall(string cmd, IDictionary<string, string> param, out string response)
        {
            response = "";
            string baseUri = BaseUri();
            if (baseUri == null) { _last_error = "No gateway address"; return false; }
            // cmd and the parameter keys go into the URI as given, so they must be URI-safe; only
            // the values are escaped.
            string uri = baseUri + "action.cgi?cmd=" + cmd + "&no_redirect=1";
            if (param != null)
                foreach (KeyValuePair<string, string> p in param)
                    uri += "&" + p.Key + "=" + Uri.EscapeDataString(p.Value ?? "");
            // At most two requests; the second goes out only after a "0|" answer and a successful
            // login.
            for (int attempt = 0; attempt < 2; attempt++)
            {
                string result = Utils.Utilities.HttpGet(uri, null, null, 30000, _cookies);
                if (result == null) { _last_error = "No answer from " + ServerAddress(); return false; }
                if (result.StartsWith("1|")) { response = result.Substring(2); _last_error = ""; return true; }
                if (result.StartsWith("2|")) { _last_error = result.Substring(2); return false; }
                // An answer with no known prefix, or a failed login, ends the loop; Login leaves
                // its own error text.
                if (!result.StartsWith("0|") || !Login()) break;
            }
            // A more specific message that was already set is kept.
            if (_last_error == "") _last_error = "Unexpected answer to " + cmd;
            return false;
        }

        bool ServerCall(string cmd, IDictionary<string, string> param = null)
        {
            string response;
            return ServerCall(cmd, param, out response);
        }

        /// <summary>
        /// Takes key, value pairs; an odd trailing item is ignored and a repeated key keeps its
        /// last value. Values are formatted with the invariant culture, so Args("node", 5, "value",
        /// 1.5) gives "5" and "1.5" whatever the machine's culture.
        /// </summary>
        static Dictionary<string, string> Args(params object[] keyValues)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
                d[keyValues[i].ToString()] = Convert.ToString(keyValues[i + 1], System.Globalization.CultureInfo.InvariantCulture);
            return d;
        }

        public string GetLastErrorText() { return _last_error; }

        /// <summary>
        /// Reads the network from the gateway into _temp_nodes. A node already saved keeps the
        /// settings of its command instances; the others get fresh instances.
        /// </summary>
        public bool ControllerRetrieveNodes()
        {
            string response;
            if (!ServerCall(CALL_GetNodes, null, out response)) return false;
            JArray list;
            try { list = JArray.Parse(response); }
            catch (JsonException) { _last_error = "Invalid node list"; return false; }
            // Cleared only after a successful parse, so a failed read keeps the previous list.
            _temp_nodes.Clear();
            foreach (JObject j in list.OfType<JObject>())
            {
                // A node without an id is keyed 0, and a repeated id keeps the last node.
                int id = (int?)j["id"] ?? 0;
                SysZWaveNode saved;
                // saved is null for a node not yet in the project.
                _nodes.TryGetValue(id, out saved);
                SysZWaveNode node = new SysZWaveNode
                {
                    _NodeId = id,
                    _parent = this,
                    _name = saved?._name,
                    ManufacturerName = (string)j["manufacturer"],
                    ProductName = (string)j["product"],
                    ProductCode = (string)j["product_code"],
                    GenericType = (byte?)j["generic"] ?? 0,
                    SpecificType = (byte?)j["specific"] ?? 0,
                    is_active = true,
                    is_connected = (bool?)j["connected"] ?? false
                };
                foreach (JObject ji in (j["instances"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    byte cc = (byte?)ji["cc"] ?? 0, ep = (byte?)ji["ep"] ?? 0;
                    // A saved instance is reused as the same object, so _temp_nodes and _nodes
                    // share it and edits to it show in both.
                    SysZWaveCommandInstance instance = saved?.getCommandInstance(cc, ep) ?? CreateCommandInstance(cc, ep);
                    if (instance == null) continue;
                    instance._parent = this;
                    node._CommandInstances.Add(instance);
                }
                // Parameters and associations always come fresh from the gateway; nothing saved is
                // kept for them.
                foreach (JObject jp in (j["parameters"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    SysZWaveParamDescription p = new SysZWaveParamDescription
                    {
                        pNumber = (int?)jp["number"] ?? 0,
                        pName = (string)jp["name"],
                        pDescription = (string)jp["description"],
                        pType = (SysZWaveParamType)((int?)jp["type"] ?? (int)SysZWaveParamType._numeric),
                        pSize = (int?)jp["size"] ?? 1,
                        write_only = (bool?)jp["write_only"] ?? false
                    };
                    foreach (JObject jo in (jp["options"] as JArray ?? new JArray()).OfType<JObject>())
                        p.pOptions.Add(new SysZWaveParamOption { oValue = (int?)jo["value"] ?? 0, oDescription = (string)jo["description"] });
                    // A repeated parameter number keeps the last one.
                    node._Parameters[p.pNumber] = p;
                }
                foreach (JObject ja in (j["associations"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    // The associated node lists start empty here.
                    SysZWaveAssociation a = new SysZWaveAssociation
                    {
                        _Id = (int?)ja["id"] ?? 0,
                        _Endpoint = (int?)ja["endpoint"] ?? 0,
                        _Description = (string)ja["description"]
                    };
                    node._Associations[a._Id] = a;
                }
                _temp_nodes[id] = node;
            }
            return true;
        }

        /// <summary>The instance class named after the command class id, or null for a class the configurator does not handle.</summary>
        public static SysZWaveCommandInstance CreateCommandInstance(byte cmd_id, byte endpoint)
        {
            // The same byte-based rule for SupportedCommandClass applies as in ToString.
            if (!Enum.IsDefined(typeof(SupportedCommandClass), cmd_id)) return null;
            // The class must be a top-level type in namespace sysComponents, in this assembly,
            // named after the enum member. A nested type would need "+" in the name and is not
            // found.
            Type t = typeof(SysZWaveController).Assembly.GetType("sysComponents." + ((SupportedCommandClass)cmd_id).ToString());
            if (t == null || !typeof(SysZWaveCommandInstance).IsAssignableFrom(t)) return null;
            // Each such class needs a public (byte, byte) constructor, or Activator throws.
            return (SysZWaveCommandInstance)Activator.CreateInstance(t, cmd_id, endpoint);
        }

        public bool ControllerStartAddNode(out string response) { return ServerCall(CALL_StartAddNode, null, out response); }
        public bool ControllerStopAddNode() { return ServerCall(CALL_StopAddNode); }
        /// <summary>"1" while waiting, "3|node|state" while a node is handled, anything else when done.</summary>
        public bool ControllerQueryAddNode(out string response) { return ServerCall(CALL_QueryAddNode, null, out response) && response.Length > 0; }
        public bool ControllerStartRemoveNode(out string response) { return ServerCall(CALL_StartRemoveNode, null, out response); }
        public bool ControllerStopRemoveNode() { return ServerCall(CALL_StopRemoveNode); }
        /// <summary>
        /// An empty payload counts as failure, as for adding.
        /// </summary>
        public bool ControllerQueryRemoveNode(out string response) { return ServerCall(CALL_QueryRemoveNode, null, out response) && response.Length > 0; }

        public bool ControllerSendCommandClassSet(int node_id, byte cmd_id, byte endpoint, string value)
        {
            return ServerCall(CALL_SendCommandClassSet, Args("node", node_id, "cc", cmd_id, "ep", endpoint, "value", value));
        }

        public bool ControllerReadNetworkAgain() { return ServerCall(CALL_ReadNetwork); }
        public bool startHealing() { return ServerCall(CALL_Heal); }
        public bool ControllerFactoryReset() { return ServerCall(CALL_FactoryReset); }

        bool NodeCall(string cmd, int node_id, ref string text_to_show)
        {
            string response;
            // A node_id of 0 or below sends no node argument.
            bool ok = ServerCall(cmd, node_id > 0 ? Args("node", node_id) : null, out response);
            // An empty success answer shows "Done"; a failure shows the last error.
            text_to_show = ok ? (string.IsNullOrEmpty(response) ? "Done" : response) : "Error: " + _last_error;
            return ok;
        }

        /// <summary>
        /// node_id is not used; the call always goes out without a node.
        /// </summary>
        public bool ControllerSoftReset(int node_id, ref string text_to_show) { return NodeCall(CALL_SoftReset, 0, ref text_to_show); }
        public bool RediscoverNode(int node_id, ref string text_to_show) { return NodeCall(CALL_RediscoverNode, node_id, ref text_to_show); }
        public bool PingNode(int node_id, ref string text_to_show) { return NodeCall(CALL_PingNode, node_id, ref text_to_show); }
        public bool ControllerNodeNeighborsUpdate(int node_id, ref string text_to_show) { return NodeCall(CALL_NeighborsUpdate, node_id, ref text_to_show); }
        public bool ControllerRemoveFailedNode(int node_id, ref string text_to_show) { return NodeCall(CALL_RemoveFailedNode, node_id, ref text_to_show); }

        /// <summary>Entries "node*n1,n2" joined by "&amp;"; node_id 0 asks for the whole network.</summary>
        public bool ControllerRetrieveRoutingTable(int node_id, ref string routing)
        {
            string response;
            // The node argument is sent even for 0, which asks for the whole network.
            if (!ServerCall(CALL_GetRoutingTable, Args("node", node_id), out response)) return false;
            routing = response;
            return true;
        }

        /// <summary>The answer is the value; valid is false when the node did not report one.</summary>
        public bool ControllerRetrieveParameterValue(int node_id, int number, out int value, out bool valid)
        {
            string response;
            value = 0;
            // The value is parsed only after a successful call; an unparsable answer also gives
            // valid false and value 0.
            valid = ServerCall(CALL_GetParameter, Args("node", node_id, "param", number), out response)
                && int.TryParse(response, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value);
            return valid;
        }

        public bool ControllerStoreParameterValue(int node_id, int number, int size, int value)
        {
            return ServerCall(CALL_SetParameter, Args("node", node_id, "param", number, "size", size, "value", value));
        }

        /// <summary>The answer is "n1,n2|m1,m2": the nodes of the group, then its multi-channel nodes.</summary>
        public bool ControllerRetrieveAssociationsValue(int node_id, int association_id, ref List<int> nodes, ref List<int> nodes_multi)
        {
            string response;
            if (!ServerCall(CALL_GetAssociations, Args("node", node_id, "group", association_id), out response)) return false;
            // "2,3|5" gives nodes 2 and 3 and multi node 5; an answer without "|" leaves the multi
            // list empty.
            string[] parts = response.Split('|');
            nodes = ParseIds(parts[0]);
            nodes_multi = parts.Length > 1 ? ParseIds(parts[1]) : new List<int>();
            return true;
        }

        public bool ControllerStoreAssociationsValue(int node_id, int association_id, ref List<int> nodes, ref List<int> nodes_multi)
        {
            // A null list is sent as an empty one; nodes 2 and 3 go out as "2,3".
            return ServerCall(CALL_SetAssociations, Args("node", node_id, "group", association_id,
                "nodes", string.Join(",", nodes ?? new List<int>()), "nodes_multi", string.Join(",", nodes_multi ?? new List<int>())));
        }

        public bool ControllerClearAssociationsValue(int node_id, int association_id)
        {
            return ServerCall(CALL_ClearAssociations, Args("node", node_id, "group", association_id));
        }

        static List<int> ParseIds(string text)
        {
            List<int> ids = new List<int>();
            foreach (string s in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                // Blank and non-numeric entries are skipped, so " 4, x,5" gives 4 and 5.
                if (int.TryParse(s.Trim(), out id)) ids.Add(id);
            }
            return ids;
        }

        #endregion

        #region properties

        [Browsable(true)]
        [PropertyOrder(30)]
        public bool internal_server_ctrl
        {
            get { return _internal_server_ctrl; }
            // Each setter also writes its attribute into my_node at once, so my_node must be set
            // before any of these setters runs.
            set { _internal_server_ctrl = value; ((XmlElement)my_node).SetAttribute("internal_server_ctrl", value ? "1" : "0"); }
        }

        [Browsable(true)]
        [PropertyOrder(35)]
        public string ip_address
        {
            get { return _ip_address; }
            set { _ip_address = value; ((XmlElement)my_node).SetAttribute("ip_address", value); }
        }

        [Browsable(true)]
        [PropertyOrder(36)]
        [PasswordPropertyText(true)]
        public string password
        {
            get { return _password; }
            set { _password = value; ((XmlElement)my_node).SetAttribute("password", value); }
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        public bool ping_nodes
        {
            get { return _ping_nodes; }
            set { _ping_nodes = value; ((XmlElement)my_node).SetAttribute("ping_nodes", value ? "1" : "0"); }
        }

        [Browsable(true)]
        [PropertyOrder(41)]
        public bool enable_healing
        {
            get { return _enable_healing; }
            set { _enable_healing = value; ((XmlElement)my_node).SetAttribute("enable_healing", value ? "1" : "0"); }
        }

        [Browsable(true)]
        [PropertyOrder(60)]
        [IgnoreSetUndo]
        [Editor(typeof(SysZWaveNodesEditor), typeof(UITypeEditor))]
        public Dictionary<int, SysZWaveNode> nodes
        {
            get { return _nodes; }
            // Replacing the nodes also rewrites the Nodes element.
            set { _nodes = value; saveNodesToXml(); }
        }

        #endregion
    }

    /// <summary>Opens the nodes dialog on a working copy of the controller's nodes; saving there replaces them.</summary>
    public class SysZWaveNodesEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysZWaveController ctrl = (SysZWaveController)context.Instance;
            // A shallow copy: the dialog can add and drop entries without touching _nodes, but the
            // node objects stay shared.
            ctrl._temp_nodes = new Dictionary<int, SysZWaveController.SysZWaveNode>(ctrl._nodes);
            using (ZWaveNodesMgmt form = new ZWaveNodesMgmt())
            {
                form.controller = ctrl;
                form.ShowDialog(commonDefs.main_form);
            }
            // Returns _nodes, which holds whatever the dialog saved.
            return ctrl._nodes;
        }
    }

    public class SysZWaveParametersEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysZWaveController.SysZWaveNode node = (SysZWaveController.SysZWaveNode)context.Instance;
            using (ZWaveParametersEditor form = new ZWaveParametersEditor())
            {
                // The dialog edits the node's dictionary in place, so the value passed in comes
                // back as it was.
                form.parameters = node._Parameters;
                form.parent_node = node;
                form.controller = node._parent;
                form.SetItemsInList();
                form.ShowDialog(commonDefs.main_form);
            }
            return value;
        }
    }

    public class SysZWaveAssociationsEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysZWaveController.SysZWaveNode node = (SysZWaveController.SysZWaveNode)context.Instance;
            using (ZWaveAssociationsEditor form = new ZWaveAssociationsEditor())
            {
                // Edited in place, as with the parameters.
                form.associations = node._Associations;
                form.parent_node = node;
                form.controller = node._parent;
                form.SetItemsInList();
                form.ShowDialog(commonDefs.main_form);
            }
            return value;
        }
    }
}

namespace sysComponents
{
    /// <summary>
    /// Grid dropdown of the Z-Wave objects a component can point at, listed by Candidates and
    /// converted to and from their text.
    /// </summary>
    public abstract class SysZWaveListConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Each subclass supplies the objects offered; their ToString is both the text shown and
        /// the key for converting back.
        /// </summary>
        protected abstract IEnumerable<object> Candidates(ITypeDescriptorContext context);

        /// <summary>
        /// Keeps the grid from expanding the chosen object into sub-properties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return false; }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Candidates(context).ToList());
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
                return context == null ? null : Candidates(context).FirstOrDefault(c => c.ToString() == (string)value);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return value == null ? "" : value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Reads a public property of the grid's instance by name; null when the instance or the
        /// property is missing.
        /// </summary>
        protected static object Property(ITypeDescriptorContext context, string name)
        {
            PropertyInfo p = context?.Instance?.GetType().GetProperty(name);
            return p == null ? null : p.GetValue(context.Instance, null);
        }
    }

    public class SysZWaveCtrlConverter : SysZWaveListConverter
    {
        protected override IEnumerable<object> Candidates(ITypeDescriptorContext context)
        {
            GenericComponent owner = context?.Instance as GenericComponent;
            if (owner == null || owner.searchObjByType == null) return Enumerable.Empty<object>();
            // A null result from the search gives an empty list.
            return owner.searchObjByType(typeof(SysZWaveController), true) ?? new List<object>();
        }
    }

    public class SysZWaveNodeConverter : SysZWaveListConverter
    {
        protected override IEnumerable<object> Candidates(ITypeDescriptorContext context)
        {
            // The owning component must have a property named exactly "zwaveCtrl".
            SysZWaveController ctrl = Property(context, "zwaveCtrl") as SysZWaveController;
            return ctrl == null ? Enumerable.Empty<object>() : ctrl.nodes.Values.Cast<object>();
        }
    }

    public class SysZWaveCommandInstanceConverter : SysZWaveListConverter
    {
        protected override IEnumerable<object> Candidates(ITypeDescriptorContext context)
        {
            // The owning component must have a property named exactly "zwave_node".
            SysZWaveController.SysZWaveNode node = Property(context, "zwave_node") as SysZWaveController.SysZWaveNode;
            return node == null ? Enumerable.Empty<object>() : node._CommandInstances.Cast<object>();
        }
    }
}
