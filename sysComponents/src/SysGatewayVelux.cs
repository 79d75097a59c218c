/*
 * Keeps the configuration of a Velux gateway inside a project and links it to the command system
 * and to KNX. The connection settings live in fields that write through to the object's XML node.
 * init rebuilds the object from that node, including the saved gateway nodes and groups and the
 * configured elements. generateCommandDescs registers one restart command for the gateway and
 * three movement commands for each element. generateCommunicationObj and
 * generateCommunicationObjPost assign communication objects and write the element data for the
 * server. ExecuteConnection runs tryConnect on a background thread; tryConnect queries the
 * gateway, rebuilds Nodes, re-links the elements and saves everything back under GatewayElements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;
using CyvoDex;

using CyvoDex.Constants;

namespace sysComponents
{
    [UIComponentPriority(10, 25)]
    public class SysGatewayVelux : SysGenericObj
    {
        #region Variabili locali

        /// <summary>
        /// Set in two ways: generateCommunicationObj creates it in full, while init on a non-main
        /// project restores only its _index from the main_comm_object attribute.
        /// </summary>
        public CommunicationObject _main_comm_object;
        private string _ip_address;
        private ushort _ip_port;
        private string _password;
        /// <summary>
        /// Backing store of data, keyed by each element's index. removeCommandDescs and
        /// generateCommandDescs iterate it, so it must be non-null before either one runs.
        /// </summary>
        private Dictionary<int, SysGatewayVeluxElement> elements;
        private string _status;
        private string _lastConnection;
        /// <summary>
        /// Keyed by node Index. init may fill it from saved XML, and tryConnect rebuilds it with
        /// keys running 0..n-1.
        /// </summary>
        Dictionary<int, SytemexNode> _nodes;
        AllGroups _groups;
        /// <summary>
        /// Holds the thread of the most recent connection attempt. ExecuteConnection aborts it if
        /// it is still alive before it starts a new one.
        /// </summary>
        private Thread _connectionThreadInstanceToNotUse;
        /// <summary>
        /// Found by name in the constructor. _canExecuteRefresh is true only when the lookup
        /// succeeded, and Status refreshes this control only then.
        /// </summary>
        private Control _mainWindowPropertyGridControl;
        private bool _canExecuteRefresh;

        /// <summary>
        /// Controls whether the retries and knx_reset_group properties are shown; see
        /// updatePropertyEditorWhenSelected.
        /// </summary>
        private bool _enable_reset_from_knx;
        private int _retries;
        /// <summary>
        /// The constructor gives it a default group with no address, so it is non-null unless a
        /// caller assigns null.
        /// </summary>
        private KnxWriteGroup _knx_reset_group;

        #endregion

        #region Properties

        [Browsable(false)]
        public Dictionary<int, SytemexNode> Nodes
        {
            get { return _nodes; }
            set { _nodes = value; }
        }

        [Browsable(false)]
        public AllGroups Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        [Browsable(true)]
        [PropertyOrder(50)]
        public string ip_address
        {
            get { return _ip_address; }
            // Each persisted setter mirrors the value into the XML attribute of the same name, so
            // edits made in the grid reach the saved configuration. init writes the fields
            // directly, so loading does not rewrite the node.
            set
            {
                _ip_address = value;
                ((XmlElement)my_node).SetAttribute("ip_address", value);
            }
        }

        [Browsable(true)]
        [PropertyOrder(60)]
        public ushort ip_port
        {
            get { return _ip_port; }
            // Stored as decimal text; init reads it back with Convert.ToInt32 and casts it to
            // ushort.
            set
            {
                _ip_port = value;
                ((XmlElement)my_node).SetAttribute("ip_port", value.ToString());
            }
        }

        [Browsable(true)]
        [PasswordPropertyText(true)]
        [PropertyOrder(70)]
        [IsPassword]
        public string password
        {
            get { return _password; }
            set
            {
                _password = value;
                ((XmlElement)my_node).SetAttribute("password", value);
            }
        }

        [Browsable(true)]
        [PropertyOrder(80)]
        [Editor(typeof(SysGatewayVeluxDiagnosticEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Status
        {
            get { return _status; }
            // Status is not persisted. It is set from the connection thread, which is why the grid
            // refresh is marshalled with Invoke when the control requires it.
            set
            {
                _status = value;
                if (_canExecuteRefresh)
                {
                    if (_mainWindowPropertyGridControl.InvokeRequired)
                    {
                        _mainWindowPropertyGridControl.Invoke(new Action(() =>
                        {
                            _mainWindowPropertyGridControl.Refresh();
                        }));
                    }
                    else
                    {
                        _mainWindowPropertyGridControl.Refresh();
                    }
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(85)]
        [Editor(typeof(SysGatewayVeluxConnectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(SysGatewayVeluxConnectConverter))]
        public string LastConnection
        {
            // Shown through its converter here: the grid under mono shows a string value as it is.
            get { return new SysGatewayVeluxConnectConverter().ConvertToString(_lastConnection); }
            // Holds the raw stored text; tryConnect puts the current time here as a file-time
            // number string, and the getter formats it through the converter.
            set
            {
                _lastConnection = value;
                ((XmlElement)my_node).SetAttribute("lastConnection", value.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(90)]
        [Editor(typeof(SysGatewayVeluxNodesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [commComponents.GlobalizedPropertyGrid.IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayVeluxElement> data
        {
            get => elements; /* Valore Proprietà in Lettura */
            set
            {
                // The commands of the elements being replaced are removed first, then the command
                // list is regenerated; init assigns an empty one before loading.
                if (elements != null)
                    removeCommandDescs();
                elements = value;
                /* Evento generale richiesto in scrittura */
                generateCommandDescs();
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(100)]
        public bool enable_reset_from_knx
        {
            get { return _enable_reset_from_knx; }
            // Stored as "1" or "0", which init reads back as a boolean. The dependent properties
            // are re-evaluated right away so the grid shows or hides them.
            set
            {
                _enable_reset_from_knx = value;
                ((XmlElement)my_node).SetAttribute("enable_reset_from_knx", _enable_reset_from_knx ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(101)]
        public int retries
        {
            get { return _retries; }
            set
            {
                // When the attribute is absent, init falls back to 3.
                _retries = value;
                ((XmlElement)my_node).SetAttribute("retries", _retries.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(102)]
        [ReadOnly(false)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KnxWriteGroup knx_reset_group
        {
            get { return _knx_reset_group; }
            set
            {
                // A null group is stored as an empty attribute. init treats an empty value as
                // absent and keeps the constructor's default group.
                _knx_reset_group = value;
                ((XmlElement)my_node).SetAttribute("knx_reset_group", value?.ToString() ?? "");
            }
        }

        public System.Type LocalResource = typeof(Resources.SysGatewayVelux);

        #endregion
        /// <summary>
        /// Creates empty Nodes and Groups so that init's count comparisons and
        /// riassociateNodesAndGroups never meet null collections.
        /// </summary>
        public SysGatewayVelux()
        {
            _canExecuteRefresh = commonDefs.TryFindMainFormControlByName("propertyGrid1", out _mainWindowPropertyGridControl);
            _knx_reset_group = new KnxWriteGroup(true, null, null);
            Nodes = new Dictionary<int, SytemexNode>();
            Groups = new AllGroups();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            // Parent class inizialisation
            base.init(XmlCfg, dir);
            // Goes through the data setter. On the first init elements is still null, so no
            // removal runs, and only the gateway-level command gets registered; a repeated init
            // first removes the commands of the old elements. The full set is registered again at
            // the end of init.
            data = new Dictionary<int, SysGatewayVeluxElement>();
            // Each attribute read here is optional; a missing one leaves the field as it was.
            if (XmlCfg.Attributes["ip_address"] != null)
            {
                _ip_address = XmlCfg.Attributes["ip_address"].Value;
            }

            if (XmlCfg.Attributes["password"] != null)
            {
                _password = XmlCfg.Attributes["password"].Value;
            }

            if (XmlCfg.Attributes["lastConnection"] != null)
            {
                _lastConnection = XmlCfg.Attributes["lastConnection"].Value;
            }

            if (XmlCfg.Attributes["ip_port"] != null)
            {
                _ip_port = (ushort)Convert.ToInt32(XmlCfg.Attributes["ip_port"].Value);
            }
            else
            {
                // Port used when the attribute is absent.
                _ip_port = 51200;
            }

            XmlNode LocalNodes = XmlCfg["GatewayElements"];
            // Only VeluxNode and VeluxGroup children are read; other names are ignored. Two nodes
            // with the same Index, or two groups with the same GroupID, make Add throw.
            if ((LocalNodes != null) && (LocalNodes.ChildNodes.Count > 0))
            {
                Dictionary<int, SytemexNode> loadedNodes = new Dictionary<int, SytemexNode>();
                AllGroups loadedGroups = new AllGroups();
                foreach (XmlNode el in LocalNodes.ChildNodes)
                {
                    if (el.Name == "VeluxNode")
                    {
                        SytemexNode veluxNode = new SytemexNode();
                        veluxNode.init(el);
                        loadedNodes.Add(veluxNode.Index, veluxNode);
                    }

                    if (el.Name == "VeluxGroup")
                    {
                        SytemexGroup veluxGroup = new SytemexGroup();
                        veluxGroup.init(el);
                        loadedGroups.Add(veluxGroup.GroupID, veluxGroup);
                    }
                }

                if (loadedGroups != null)
                {
                    // A loaded collection replaces the current one only when it is larger. Because
                    // the constructor starts both empty, the first init with saved data always
                    // takes it. On a repeated init, for example with 4 current groups and 3 saved
                    // ones, the current 4 are kept.
                    if (Groups == null || (loadedGroups.Count > Groups.Count))
                    {
                        Groups = loadedGroups;
                    }
                }

                if (loadedNodes != null)
                {
                    if (Nodes == null || (loadedNodes.Count > Nodes.Count))
                    {
                        Nodes = loadedNodes;
                    }
                }
            }

            XmlNode veluxNodes = XmlCfg["VeluxElements"];
            if (veluxNodes != null)
            {
                // Each element gets its parent before its own init runs. Assigning through the
                // indexer means a later element with the same index replaces an earlier one
                // instead of throwing.
                foreach (XmlNode el in veluxNodes.ChildNodes)
                {
                    if (el.Name == "VeluxElement")
                    {
                        SysGatewayVeluxElement gatewayVeluxElement = new SysGatewayVeluxElement();
                        gatewayVeluxElement.parent = this;
                        gatewayVeluxElement.init(el);
                        // A non-main project reads the element's communication objects from the
                        // XML that generateCommunicationObjPost wrote on the main project.
                        if (!is_main_project)
                        {
                            gatewayVeluxElement.readMainCommObjFromXml(el);
                        }

                        elements[gatewayVeluxElement.index] = gatewayVeluxElement;
                    }
                }
            }

            XmlElement node = (XmlElement)XmlCfg;
            // Defaults when the attributes are missing: reset disabled, 3 retries.
            _enable_reset_from_knx = node.GetAttributeAsBoolean("enable_reset_from_knx", false);
            node.GetAttributeAsInt("retries", out _retries, 3);
            string stringBandwidthGroup = node.GetAttributeAsString("knx_reset_group");
            if (!string.IsNullOrEmpty(stringBandwidthGroup))
            {
                _knx_reset_group = new KnxWriteGroup(true, stringBandwidthGroup, null);
            }

            if (!is_main_project)
            {
                // The attribute is written by generateCommunicationObj. When the helper reports a
                // value, only the index is restored here, not the object type.
                if (node.GetAttributeAsInt("main_comm_object", out var _obi, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = _obi;
                }
            }
            // Registers the commands again now that the elements are loaded. It then applies the
            // visibility that the loaded enable_reset_from_knx calls for.
            generateCommandDescs();
            updatePropertyEditorWhenSelected();
        }


        /// <summary>
        /// Commands are removed by HTML name and index: the gateway's own index for the restart
        /// command, and each element's index for its movement commands.
        /// </summary>
        public override void removeCommandDescs()
        {
            string objHtmlName = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(objHtmlName, index);
            foreach (SysGatewayVeluxElement element in elements.Values)
            {
                removeCommandsFromSystemByObjectHtmlNameAndIndex(objHtmlName, element.index);
            }
        }

        /// <summary>
        /// Removing first means repeated calls do not register duplicates. The gateway gets one
        /// restart command with no parameters, owned by this object. Each element gets
        /// start_movement with a direction parameter, stop_movement with none, and set_position
        /// with a position parameter, all registered under the element's index with the element as
        /// owner. With 2 elements that makes 1 + 6 = 7 commands.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();
            string objHtmlName = getHtmlName();
            /* Imposto i comandi */
            GenericCommandDesc restart_gw_cmd =
                new GenericCommandDesc("restart_gw", name + "-" + Resources.SysGatewayVelux.Restart_Velux_Gateway, 0, new string[]{ }, new string[] { }, objHtmlName, index, this, 1100, 10, 25, 0, null, null, null, null);

            restart_gw_cmd.SetCategory(0, Resources.SysGatewayVelux.Velux_Commands);
            restart_gw_cmd.addCommandToSystem();
            foreach (SysGatewayVeluxElement element in elements.Values)
            {
                GenericCommandDesc start_movement_cmd =
                    new GenericCommandDesc("start_movement", name + " - " + element.name + "-" + Resources.SysGatewayVelux.Start_moving_the_element, 1, new string[] { Resources.SysGatewayVelux.direction }, new string[] { "direction" }, objHtmlName, element.index, element,
                        1110, 10, 25, 0, null, null, null, null);
                start_movement_cmd.SetCategory(0, Resources.SysGatewayVelux.Velux_Commands);
                start_movement_cmd.addCommandToSystem();

                GenericCommandDesc stop_movement_cmd =
                    new GenericCommandDesc("stop_movement", name + " - " + element.name + "-" + Resources.SysGatewayVelux.Stop_moving_the_element, 0, new string[] { }, new string[] { }, objHtmlName, element.index, element,
                        1111, 10, 25, 1, null, null, null, null);
                stop_movement_cmd.SetCategory(0, Resources.SysGatewayVelux.Velux_Commands);
                stop_movement_cmd.addCommandToSystem();

                GenericCommandDesc set_position_cmd =
                    new GenericCommandDesc("set_position", name + " - " + element.name + "-" + Resources.SysGatewayVelux.Set_position_for_the_current_element, 1, new string[] { Resources.SysGatewayVelux.position }, new string[] { "position" }, objHtmlName, element.index, element,
                        1112, 10, 25, 2, null, null, null, null);
                set_position_cmd.SetCategory(0, Resources.SysGatewayVelux.Velux_Commands);
                set_position_cmd.addCommandToSystem();
            }
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            //Creo Oggetto Comunicazione oggetto principale
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.obj_1bit;
            // ArrayList.Add returns the position of the new entry, so _index is the object's slot
            // in comm_objects. It is saved in main_comm_object for non-main projects to read back.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);

            node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());


            // Every element gets a main and a UI 1-bit object, so N elements add 2N + 1 entries in
            // all. For example, 3 elements on an empty list give the gateway slot 0 and the
            // elements slots 1 to 6.
            foreach (SysGatewayVeluxElement element in data.Values)
            {
                element._main_comm_object = new CommunicationObject();
                element._main_comm_object._type = CommunicationObject.ObjType.obj_1bit;
                element._main_comm_object._index = comm_objects.Add(element._main_comm_object);
                element._ui_comm_obj = new CommunicationObject();
                element._ui_comm_obj._type = CommunicationObject.ObjType.obj_1bit;
                element._ui_comm_obj._index = comm_objects.Add(element._ui_comm_obj);
                // The three group-bound objects are cleared first, so an element without
                // use_gateway, or without a given group, ends up with null for them.
                element._stop_step_comm_obj = null;
                element._move_comm_obj = null;
                element._value_comm_obj = null;
                if (element.use_gateway)
                {
                    if (element.knx_move_group != null && element.knx_move_group.groups.Count > 0)
                    {
                        // The first group creates the object; the last argument tells the helper
                        // whether more groups will share it. Move and stop/step are digital
                        // outputs, and the value group is an analog output.
                        CommunicationObject obj = KnxGroupIntoCommObjExt(this, element.knx_move_group.groups[0].RawAddress, element.knx_move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.digital_output, comm_objects, ets_coll, null, (element.knx_move_group.groups.Count > 1));
                        if (obj != null)
                        {
                            element._move_comm_obj = obj;
                        }
                        else
                        {
                            return false;
                        }

                        // Each further group is passed together with the object already created
                        // and must come back as that same object, or generation stops with false.
                        // Entries added before that point stay in comm_objects.
                        for (int i = 1; i < element.knx_move_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_move_group.groups[i].RawAddress, element.knx_move_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.digital_output, comm_objects, ets_coll, obj, true) != obj)
                            {
                                return false;
                            }
                        }
                    }

                    if (element.knx_stop_step_group != null && element.knx_stop_step_group.groups.Count > 0)
                    {
                        CommunicationObject obj = KnxGroupIntoCommObjExt(this, element.knx_stop_step_group.groups[0].RawAddress, element.knx_stop_step_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.digital_output, comm_objects, ets_coll, null, (element.knx_stop_step_group.groups.Count > 1));
                        if (obj != null)
                        {
                            element._stop_step_comm_obj = obj;
                        }
                        else
                        {
                            return false;
                        }

                        for (int i = 1; i < element.knx_stop_step_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_stop_step_group.groups[i].RawAddress, element.knx_stop_step_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.digital_output, comm_objects, ets_coll, obj, true) != obj)
                            {
                                return false;
                            }
                        }
                    }

                    if (element.knx_value_group != null && element.knx_value_group.groups.Count > 0)
                    {
                        CommunicationObject obj = KnxGroupIntoCommObjExt(this, element.knx_value_group.groups[0].RawAddress, element.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.analog_output, comm_objects, ets_coll, null, (element.knx_value_group.groups.Count > 1));
                        if (obj != null)
                        {
                            element._value_comm_obj = obj;
                        }
                        else
                        {
                            return false;
                        }

                        for (int i = 1; i < element.knx_value_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_value_group.groups[i].RawAddress, element.knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.analog_output, comm_objects, ets_coll, obj, true) != obj)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the VeluxElements child of the given node from data, creating the child if it
        /// is missing. XmlNode.RemoveAll clears both the old children and the old attributes, so no
        /// stale element remains. Each element writes its own content through updateNodeForServer.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            XmlNode LocalNodes = oggetto["VeluxElements"];
            if (LocalNodes == null)
            {
                LocalNodes = doc.CreateElement("VeluxElements");
                oggetto.AppendChild(LocalNodes);
            }

            LocalNodes.RemoveAll();
            foreach (SysGatewayVeluxElement el in data.Values)
            {
                XmlElement veluxElement = doc.CreateElement("VeluxElement");
                el.updateNodeForServer(ref veluxElement);
                LocalNodes.AppendChild(veluxElement);
            }
        }

        #region Metodi

        /// <summary>
        /// Shows or hides retries and knx_reset_group by setting, through reflection, the private
        /// flag that commonDefs.BrowsableField names on the BrowsableAttribute that GetProperties
        /// returns for each property. It then refreshes the editor so the change becomes visible.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            var inst = GetProperties();
            var prop = (BrowsableAttribute)inst["retries"].Attributes[typeof(BrowsableAttribute)];
            typeof(BrowsableAttribute).GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(prop,_enable_reset_from_knx);
            prop = (BrowsableAttribute)inst["knx_reset_group"].Attributes[typeof(BrowsableAttribute)];
            typeof(BrowsableAttribute).GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(prop, _enable_reset_from_knx);
            propEditorRefresh();
        }

        /// <summary>
        /// The bool result of tryConnect is discarded here. The outcome shows only through Status,
        /// Nodes, Groups and the XML node.
        /// </summary>
        internal void ExecuteConnection()
        {
            if (_connectionThreadInstanceToNotUse?.IsAlive ?? false)
            {
                _connectionThreadInstanceToNotUse.Abort();
            }
            _connectionThreadInstanceToNotUse = new Thread(() => { tryConnect(); });
            _connectionThreadInstanceToNotUse.Start();
        }

        private bool tryConnect()
        {
            // A connection is attempted only with a non-empty address that is a valid IPv4
            // address, a non-empty password and a non-zero port. Otherwise the method returns
            // false without touching Status.
            bool canBeConnected = !string.IsNullOrEmpty(ip_address) && !string.IsNullOrEmpty(password) &&
                                   ip_port > 0 &&
                                   Org.BouncyCastle.Utilities.Net.IPAddress.IsValidIPv4(ip_address);
            if (canBeConnected)
            {
                Status = "Trying to connect";
                SysCyvoDex cyvoDex = new SysCyvoDex(null, null, false);
                cyvoDex.Host = ip_address;
                cyvoDex.Port = ip_port;
                cyvoDex.Password = password;
                string responseMessage = "";
                AllNodes nodes = null;
                AllGroups groups = null;

                bool connectedStatus = false;
                try
                {
                    connectedStatus = cyvoDex.ConnectAndGetObjects(out nodes, out groups, out responseMessage);

                    if (connectedStatus)
                    {
                        // The groups are replaced only when the gateway returned at least one, so
                        // an empty reply keeps the previous groups.
                        if (groups != null && groups.Count > 0)
                        {
                            _groups = groups;
                        }

                        // Nodes is rebuilt from scratch. Each entry's key and Index equal the
                        // count at the moment it is added, so the keys run 0..n-1 in the order the
                        // gateway reported the nodes.
                        Nodes = new Dictionary<int, SytemexNode>();

                        Status = "Connected";
                        // ToFileTime gives the current local time as 100-nanosecond ticks since
                        // 1601, stored as decimal text.
                        LastConnection = DateTime.Now.ToFileTime().ToString();
                        ((XmlElement)my_node).SetAttribute("lastConnection", _lastConnection); 
                        // Each reported node becomes one or more entries, one for each parameter
                        // that can be positioned. For example, a TILT_SIDE_BY_SIDE node followed
                        // by a VENETIAN_BLIND_WITH_TILT node gives keys 0, 1 and 2 (MP, OP, ON)
                        // for the first and keys 3 and 4 (MP, FP5) for the second.
                        foreach (var veluxNode in nodes)
                        {
                            if (veluxNode.Value.node_type == NodeTypeWithSubtype.TILT_SIDE_BY_SIDE)
                            {
                                var tempNode = veluxNode.Value;
                                tempNode.nodeParameter = NodeParameter.MP;
                                tempNode.AdditionalInfo = "Position both curtains";
                                tempNode.Index = Nodes.Count;
                                Nodes.Add(Nodes.Count, tempNode);

                                SytemexNode extraNode = tempNode.Clone();
                                extraNode.nodeParameter = NodeParameter.OP;
                                extraNode.AdditionalInfo = "Position upper curtain";
                                extraNode.Index = Nodes.Count;
                                Nodes.Add(Nodes.Count, extraNode);

                                extraNode = tempNode.Clone();
                                extraNode.nodeParameter = NodeParameter.ON;
                                extraNode.AdditionalInfo = "Position lower curtain";
                                extraNode.Index = Nodes.Count;
                                Nodes.Add(Nodes.Count, extraNode);
                            }
                            else
                            {
                                var tempNode = veluxNode.Value;
                                tempNode.nodeParameter = NodeParameter.MP;
                                tempNode.AdditionalInfo = "Position";
                                tempNode.Index = Nodes.Count;
                                Nodes.Add(Nodes.Count, tempNode);

                                SytemexNode extraNode = tempNode.Clone();
                                // The clone is added only when its parameter differs from MP, so
                                // OPENING_NOTTILT and unlisted types produce just the single
                                // position entry.
                                switch (veluxNode.Value.node_type)
                                {
                                    case NodeTypeWithSubtype.DUALRELAY_WITH_TILT:
                                        extraNode.nodeParameter = NodeParameter.OP;
                                        extraNode.AdditionalInfo = "Slats orientation";
                                        break;
                                    case NodeTypeWithSubtype.OPENING_WINDOW_WITH_TILT:
                                        extraNode.nodeParameter = NodeParameter.FP5;
                                        extraNode.AdditionalInfo = "Slats orientation";
                                        break;
                                    case NodeTypeWithSubtype.VERTICAL_TILT:
                                        extraNode.nodeParameter = NodeParameter.FP5;
                                        extraNode.AdditionalInfo = "Slats orientation";
                                        break;
                                    case NodeTypeWithSubtype.VENETIAN_BLIND_WITH_TILT:
                                        extraNode.nodeParameter = NodeParameter.FP5;
                                        extraNode.AdditionalInfo = "Hangers orientation";
                                        break;
                                    case NodeTypeWithSubtype.OPENING_NOTTILT:
                                    default:
                                        extraNode.nodeParameter = NodeParameter.MP;
                                        extraNode.AdditionalInfo = "Position";
                                        break;
                                }

                                if (extraNode.nodeParameter != NodeParameter.MP)
                                {
                                    extraNode.Index = Nodes.Count;
                                    Nodes.Add(Nodes.Count, extraNode);
                                }
                            }
                        }
                        // Elements are re-linked after the renumbering, so an element's NodeIndex
                        // now picks whatever node holds that position in the new list. Nodes and
                        // groups are then written back to the XML.
                        riassociateNodesAndGroups();
                        savenodesandgroups();
                    }
                    else
                    {
                        // On a refused connection, Nodes and Groups keep their previous contents
                        // and the gateway's message is shown as Status.
                        Status = responseMessage;
                    }
                }
                finally
                {
                    // The connection is closed on success and on failure alike, and also when
                    // the attempt throws or is aborted by a newer one.
                    cyvoDex.stopCommunication();
                }
                // Reached only after the finally block has closed the connection.
                return connectedStatus;
            }

            return canBeConnected;
        }
       

        /// <summary>
        /// Lookups go through each element's parent, which init sets to this gateway. An element
        /// whose NodeIndex is not in Nodes keeps the Node it already had.
        /// </summary>
        void riassociateNodesAndGroups()
        {
            //elementi creati da xml, riassociazione con i gruppi ed i nodi
            foreach (var element in elements)
            {
                if (element.Value.parent.Nodes.ContainsKey(element.Value.NodeIndex))
                {
                    element.Value.Node = element.Value.parent.Nodes[element.Value.NodeIndex];
                }

                // A GroupIndex outside 0 to 255, such as the 999 that init leaves on an element
                // saved without a group, matches no group and keeps the element's Group.
                byte tmpId = (byte)element.Value.GroupIndex;
                if (element.Value.GroupIndex <= byte.MaxValue && element.Value.parent.Groups.ContainsKey(tmpId))
                {
                    element.Value.Group = element.Value.parent.Groups[tmpId];
                }
            }
        }

        /// <summary>
        /// Writes Nodes and then Groups as VeluxNode and VeluxGroup children of GatewayElements
        /// under my_node, which is the layout init reads back. The element is created when missing
        /// and emptied before it is refilled.
        /// </summary>
        void savenodesandgroups()
        {
            XmlDocument doc = my_node.OwnerDocument;

            XmlElement LocalVeluxElements = my_node["GatewayElements"];
            if (LocalVeluxElements == null)
            {//Creo il nodo
                LocalVeluxElements = doc.CreateElement("GatewayElements");
                my_node.AppendChild(LocalVeluxElements);
            }

            // Emptying first means that nodes dropped by the latest connection do not survive in
            // the saved XML.
            LocalVeluxElements.RemoveAll();
            if (Nodes != null)
            {
                foreach (var veluxNode in Nodes.Values)
                {
                    XmlElement anotherVeluxNode = doc.CreateElement("VeluxNode");
                    veluxNode.CreateXmlNodeForSytemexNode(ref anotherVeluxNode);
                    LocalVeluxElements.AppendChild(anotherVeluxNode);
                }
            }

            if (Groups != null)
            {
                foreach (var veluxGroup in Groups.Values)
                {
                    XmlElement anotherveluxGroup = doc.CreateElement("VeluxGroup");
                    veluxGroup.CreateXmlNodeForSytemexGroup(ref anotherveluxGroup);
                    LocalVeluxElements.AppendChild(anotherveluxGroup);
                }
            }
        }

        #endregion
    }
}
