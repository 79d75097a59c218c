/*
 * Models one entry in a Velux gateway's element list. Each entry has a name, an index and a target
 * that is either a single node or a group, plus four KNX group addresses that apply when
 * use_gateway is set. An instance is filled either through property setters from the property grid
 * or by init from an XML element. updateNode writes it back, and updateNodeForServer also adds the
 * indices of linked communication objects. updateProperties switches the Browsable attributes of
 * the target and KNX properties so the grid shows only what fits the current type and gateway
 * setting. parent must be assigned before init, because init resolves node and group ids through
 * the parent's dictionaries.
 */
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Math;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using commComponents;
using Utils;
using Newtonsoft.Json;
using UndoMethods;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using CyvoDex;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    public class SysGatewayVeluxElement : CollectibleObject
    {
        #region private members

        private string _name;
        private int _index;
        private SysGatewayVeluxElementType _elementType;

        private int _NodeIndex;
        private UInt16 _Position;

        private bool _use_gateway;

        private KnxReadGroup _knx_move_group;
        private KnxReadGroup _knx_stop_step_group;
        private KnxReadGroup _knx_value_group;
        private KnxWriteGroup _knx_value_fb_group;
        
        #endregion

        /// <summary>
        /// Fallback label text that the collection editor uses for unnamed elements, so index 0
        /// shows as "Velux 1". GetDefaultName does not use this constant; it returns a resource
        /// string instead.
        /// </summary>
        public const String DEFAULT_NAME = "Velux";

        public override string GetDefaultName()
        {
            return Resources.SysGatewayVeluxElement.default_name;
        }

        #region Browsable & Little properties
        [Browsable(false)]
        [IgnoreGridView]
        public int index { get { return _index; } set { _index = value; } }

        /// <summary>
        /// Set from the node's NodeId when Node is assigned. init sets it from the NodeIndex
        /// attribute and uses 999 when the attribute is absent or not a number.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        [PropertyOrder(10)]
        public int NodeIndex { get { return _NodeIndex; } set { _NodeIndex = value; } }

        /// <summary>
        /// init sets this to the GroupID of the group that group_ID resolves to in parent.Groups,
        /// and to 999 otherwise.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        [PropertyOrder(10)]
        public UInt16 GroupIndex { get { return _GroupIndex; } set { _GroupIndex = value; } }

        [Browsable(false)]
        [IgnoreGridView]
        [PropertyOrder(30)]
        public UInt16 Position { get { return _Position; } set { _Position = value; } }

        [Browsable(true)]
        [PropertyOrder(40)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Changing the type reruns updateProperties, so the grid swaps between the Node and Group
        /// selectors.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        public SysGatewayVeluxElementType elementType
        {
            get { return _elementType; }
            set
            {
                _elementType = value;
                updateProperties();
            }
        }

        /// <summary>
        /// A non-null node fills name only when name is still empty, copies NodeId into NodeIndex
        /// and refreshes visibility. Assigning null clears the reference but leaves NodeIndex and
        /// the grid layout as they were. JsonIgnore keeps the node object out of JSON, so only
        /// NodeIndex is stored there.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(60)]
        [TypeConverter(typeof(SysGatewayVeluxNodeSelectionEditor))]
        [JsonIgnore]
        public SytemexNode Node
        {
            get { return _Node; }
            set {
                _Node = value;
                if (_Node != null)
                {
                    if(String.IsNullOrEmpty(name))
                    {
                        _name = _Node.name;
                    }
                    NodeIndex = _Node.NodeId;
                    updateProperties();
                }
            }
        }

        /// <summary>
        /// Unlike Node, no name or index is copied here. A non-null group only triggers
        /// updateProperties, and null just clears the reference.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(70)]
        [TypeConverter(typeof(SysGatewayVeluxGroupSelectionEditor))]
        [JsonIgnore]
        public SytemexGroup Group
        {
            get { return _Group; }
            set {
                _Group = value;
                if (_Group != null)
                {
                    updateProperties();
                }
            }
        }
        
        /// <summary>
        /// Toggling this reruns updateProperties, which shows or hides the four KNX group
        /// properties below.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(80)]
        public bool use_gateway
        {
            get { return _use_gateway; }
            set
            {
                _use_gateway = value;
                updateProperties();
            }
        }

        /// <summary>
        /// The constructor and init create empty groups when no address is known, so none of the
        /// four KNX groups is null after either. updateNode still checks each for null before
        /// writing it.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(81)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_move_group
        {
            get { return _knx_move_group; }
            set { _knx_move_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(82)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_stop_step_group
        {
            get { return _knx_stop_step_group; }
            set { _knx_stop_step_group = value; }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(83)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_value_group
        {
            get { return _knx_value_group; }
            set { _knx_value_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(84)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_value_fb_group
        {
            get { return _knx_value_fb_group; }
            set {  _knx_value_fb_group = value; }
        }
        #endregion
        #region TEST Items
        public bool used_in_ui = false;        

        /// <summary>
        /// These runtime links are not serialized to JSON. updateNodeForServer writes only each
        /// link's _index, and readMainCommObjFromXml restores _main_comm_object as a bare object
        /// that holds just that index.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _main_comm_object;

        [JsonIgnore]
        public CommunicationObject _ui_comm_obj;

        [JsonIgnore]
        public CommunicationObject _move_comm_obj;

        [JsonIgnore]
        public CommunicationObject _stop_step_comm_obj;

        [JsonIgnore]
        public CommunicationObject _value_comm_obj;

        #endregion

        #region object references
        [JsonIgnore]
        private SytemexGroup _Group;

        [JsonIgnore]
        private SytemexNode _Node;


        /// <summary>
        /// The owning gateway, which is not serialized to JSON. init reads parent.Nodes and
        /// parent.Groups, so this must be set before init runs.
        /// </summary>
        private SysGatewayVelux _parent;

        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(1000)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysGatewayVelux parent
        {
            get { return _parent; }
            set { 
                _parent = value;
            }
        }

        #endregion

        private UInt16 _GroupIndex;

        #region housekeeping

        /// <summary>
        /// base.Clone makes the copy, then parent, Node and Group are assigned through the property
        /// setters. For a non-null Node this resets the clone's NodeIndex to Node.NodeId and runs
        /// updateProperties on the clone. The node and group objects are shared with the original
        /// element, not duplicated.
        /// </summary>
        public SysGatewayVeluxElement Clone()
        {
            SysGatewayVeluxElement cloneObject = (SysGatewayVeluxElement)base.Clone();
            cloneObject.parent = parent;
            cloneObject.Node = Node;
            cloneObject.Group = Group;
            return cloneObject;
        }

        /// <summary>
        /// Changes grid visibility by writing, through reflection, the private field named by
        /// commonDefs.BrowsableField inside each property's BrowsableAttribute. The change is made
        /// on the attribute object that the type descriptor returns, not on a per-instance flag.
        /// Node is visible only for the Node type and Group only for the Group type; the four KNX
        /// properties follow the rules below.
        /// </summary>
        public void updateProperties()
        {
            // get the type descriptor and it's properties
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

            // get the node property descriptor
            BrowsableAttribute nodeBA = (BrowsableAttribute)pdc["Node"].Attributes[typeof(BrowsableAttribute)];
            Type nodeBAType = nodeBA.GetType();
            System.Reflection.FieldInfo nodeFldInfo =
              nodeBAType.GetField(commonDefs.BrowsableField,
              System.Reflection.BindingFlags.NonPublic |
              System.Reflection.BindingFlags.Instance);
            nodeFldInfo.SetValue(nodeBA, elementType == SysGatewayVeluxElementType.Node);

            // get the group property descriptor
            BrowsableAttribute groupBA = (BrowsableAttribute)pdc["Group"].Attributes[typeof(BrowsableAttribute)];
            Type groupBAType = groupBA.GetType();
            System.Reflection.FieldInfo groupFldInfo =
              groupBAType.GetField(commonDefs.BrowsableField,
              System.Reflection.BindingFlags.NonPublic |
              System.Reflection.BindingFlags.Instance);
            groupFldInfo.SetValue(groupBA, elementType == SysGatewayVeluxElementType.Group);

            // With the gateway on, the KNX properties are shown only once a usable target exists:
            // a node whose node_type is in MotorTypes, or any group. Otherwise they keep whatever
            // visibility they had before, so a non-motor node leaves them as last set.
            if (use_gateway)
            {
                if ((elementType == SysGatewayVeluxElementType.Node && Node != null && SytemexNodeBase.MotorTypes.Contains(Node.node_type)) ||
                     (elementType == SysGatewayVeluxElementType.Group && Group != null)
                    )
                {
                    // get the knx_move_group property descriptor
                    BrowsableAttribute knx_move_groupBA = (BrowsableAttribute)pdc["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                    Type knx_move_groupBAType = knx_move_groupBA.GetType();
                    System.Reflection.FieldInfo knx_move_groupFldInfo =
                    knx_move_groupBAType.GetField(commonDefs.BrowsableField,
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance);
                    // _use_gateway is true in this branch, so each of the four KNX properties is
                    // made visible.
                    knx_move_groupFldInfo.SetValue(knx_move_groupBA, _use_gateway);

                    // get the knx_stop_step_group property descriptor
                    BrowsableAttribute knx_stop_step_groupBA = (BrowsableAttribute)pdc["knx_stop_step_group"].Attributes[typeof(BrowsableAttribute)];
                    Type knx_stop_step_groupBAType = knx_stop_step_groupBA.GetType();
                    System.Reflection.FieldInfo knx_stop_step_groupFldInfo =
                    knx_stop_step_groupBAType.GetField(commonDefs.BrowsableField,
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance);
                    knx_stop_step_groupFldInfo.SetValue(knx_stop_step_groupBA, _use_gateway);

                    // get the knx_value_group property descriptor
                    BrowsableAttribute knx_value_groupBA = (BrowsableAttribute)pdc["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    Type knx_value_groupBAType = knx_value_groupBA.GetType();
                    System.Reflection.FieldInfo knx_value_groupFldInfo =
                    knx_value_groupBAType.GetField(commonDefs.BrowsableField,
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance);
                    knx_value_groupFldInfo.SetValue(knx_value_groupBA, _use_gateway);

                    // get the knx_value_fb_group property descriptor
                    BrowsableAttribute knx_value_fb_groupBA = (BrowsableAttribute)pdc["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    Type knx_value_fb_groupBAType = knx_value_fb_groupBA.GetType();
                    System.Reflection.FieldInfo knx_value_fb_groupFldInfo =
                    knx_value_fb_groupBAType.GetField(commonDefs.BrowsableField,
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance);
                    knx_value_fb_groupFldInfo.SetValue(knx_value_fb_groupBA, _use_gateway);
                }
            }
            else
            {
                // get the knx_move_group property descriptor
                BrowsableAttribute knx_move_groupBA = (BrowsableAttribute)pdc["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                Type knx_move_groupBAType = knx_move_groupBA.GetType();
                System.Reflection.FieldInfo knx_move_groupFldInfo =
                knx_move_groupBAType.GetField(commonDefs.BrowsableField,
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
                // _use_gateway is false here, so all four KNX properties are hidden whatever the
                // target is.
                knx_move_groupFldInfo.SetValue(knx_move_groupBA, _use_gateway);

                // get the knx_stop_step_group property descriptor
                BrowsableAttribute knx_stop_step_groupBA = (BrowsableAttribute)pdc["knx_stop_step_group"].Attributes[typeof(BrowsableAttribute)];
                Type knx_stop_step_groupBAType = knx_stop_step_groupBA.GetType();
                System.Reflection.FieldInfo knx_stop_step_groupFldInfo =
                knx_stop_step_groupBAType.GetField(commonDefs.BrowsableField,
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
                knx_stop_step_groupFldInfo.SetValue(knx_stop_step_groupBA, _use_gateway);

                // get the knx_value_group property descriptor
                BrowsableAttribute knx_value_groupBA = (BrowsableAttribute)pdc["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                Type knx_value_groupBAType = knx_value_groupBA.GetType();
                System.Reflection.FieldInfo knx_value_groupFldInfo =
                knx_value_groupBAType.GetField(commonDefs.BrowsableField,
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
                knx_value_groupFldInfo.SetValue(knx_value_groupBA, _use_gateway);

                // get the knx_value_fb_group property descriptor
                BrowsableAttribute knx_value_fb_groupBA = (BrowsableAttribute)pdc["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                Type knx_value_fb_groupBAType = knx_value_fb_groupBA.GetType();
                System.Reflection.FieldInfo knx_value_fb_groupFldInfo =
                knx_value_fb_groupBAType.GetField(commonDefs.BrowsableField,
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
                knx_value_fb_groupFldInfo.SetValue(knx_value_fb_groupBA, _use_gateway);
            }
        }

        /// <summary>
        /// Writes the element's state as attributes onto an element the caller created; the
        /// reference itself is never replaced. Only the attributes for the active type are written.
        /// For example, a Group element with GroupID 3 gets group_ID="3" and no NodeIndex, and an
        /// element whose node or group is null gets neither attribute.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("element_type", ((int)_elementType).ToString());
            if (_elementType == SysGatewayVeluxElementType.Node)
            {
                if (_Node != null)
                {
                    // NodeIndex is taken from the node's Index, and init later looks this number
                    // up as a key of parent.Nodes. NodeParameter is written as a 16-bit integer.
                    node.SetAttribute("NodeIndex", _Node.Index.ToString());
                    node.SetAttribute("NodeParameter", ((Int16)_Node.nodeParameter).ToString());
                }
            }
            else
            {
                if(_Group != null)
                {
                    node.SetAttribute("group_ID", _Group.GroupID.ToString());
                }
            }
            // Stored as "1" or "0". When reading, init also accepts "True".
            node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
            // Null groups are skipped here. When reading, a missing attribute yields an empty
            // group instead.
            if (_knx_move_group != null)
            {
                node.SetAttribute("knx_move_group", _knx_move_group.ToString());
            }
            if (_knx_stop_step_group != null)
            {
                node.SetAttribute("knx_stop_step_group", _knx_stop_step_group.ToString());
            }
            if (_knx_value_group != null)
            {
                node.SetAttribute("knx_value_group", _knx_value_group.ToString());
            }
            if (_knx_value_fb_group != null)
            {
                node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Writes the same attributes as updateNode plus the _index of each linked communication
        /// object that is present. For example, a _move_comm_obj with _index 7 adds
        /// move_comm_obj="7", while null objects add nothing.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            if (_main_comm_object != null)
            {
                node.SetAttribute("main_comm_obj", _main_comm_object._index.ToString());
            }
            if (_ui_comm_obj != null)
            {
                node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
            }
            if (_move_comm_obj != null)
            {
                node.SetAttribute("move_comm_obj", _move_comm_obj._index.ToString());
            }
            if (_stop_step_comm_obj != null)
            {
                node.SetAttribute("stop_step_comm_obj", _stop_step_comm_obj._index.ToString());
            }
            if (_value_comm_obj != null)
            {
                node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
            }
        }

        /// <summary>
        /// Loads state from an element written by updateNode. Most fields are assigned directly
        /// rather than through setters, so no name filling or NodeIndex copying happens, and
        /// updateProperties runs once at the end. The index attribute must be a valid integer,
        /// because Int32.Parse throws otherwise. An unreadable element_type falls back to 0 and is
        /// cast to the enum.
        /// </summary>
        internal void init(XmlNode node)
        {
            XmlElement elem = (XmlElement)node;

            _name = elem.GetAttribute("label");
            _index = Int32.Parse(elem.GetAttribute("index"));
            int eltype = 0;
            Int32.TryParse(elem.GetAttribute("element_type"), out eltype);
            _elementType = (SysGatewayVeluxElementType)eltype;
            if (_elementType == SysGatewayVeluxElementType.Node)
            {
                _name = elem.GetAttribute("label");
                _index = Int32.Parse(elem.GetAttribute("index"));
                // 999 remains when NodeIndex is missing or not numeric. A number that parses but
                // is not a key of parent.Nodes still becomes _NodeIndex while _Node stays null;
                // for example, "12" with no node 12 gives NodeIndex 12 and no Node.
                NodeIndex = 999;
                if (elem.Attributes["NodeIndex"] != null)
                {
                    string node_index = elem.Attributes["NodeIndex"].Value;
                    int _node_index = 0;
                    if (Int32.TryParse(node_index, out _node_index))
                    {
                        if (parent.Nodes.ContainsKey(_node_index))
                        {
                            _Node = parent.Nodes[_node_index];
                        }
                        _NodeIndex = _node_index;
                    }
                }
            }
            else
            {
                // 999 remains unless group_ID resolves to an existing group.
                _GroupIndex = 999;
                if (elem.Attributes["group_ID"] != null)
                {
                    string grp_index = elem.Attributes["group_ID"].Value;
                    byte _grp_index = 0;
                    if (byte.TryParse(grp_index, out _grp_index))
                    {
                        // The value must parse as a byte (0..255). An id not in parent.Groups
                        // leaves Group null. The setter is used here, unlike the node branch,
                        // so updateProperties runs now as well.
                        if (parent.Groups.ContainsKey(_grp_index))
                        {
                            Group = parent.Groups[_grp_index];
                            // GroupIndex mirrors the resolved group's GroupID.
                            _GroupIndex = Group.GroupID;
                        }
                    }
                }
            }
            string _value;

            _value = "";
            // A missing or empty attribute leaves _use_gateway at its current value. Otherwise
            // only "1" or "True" (the text of true.ToString()) give true, so "0" or a lowercase
            // "true" give false.
            _value = elem.GetAttribute("use_gateway");
            if (!string.IsNullOrEmpty(_value))
            {
                _use_gateway = (_value == "1" || _value == true.ToString());
            }

            // Each KNX group is parsed from its attribute text when present and otherwise replaced
            // by a new empty group. None of the four is null afterwards, and any earlier value is
            // always overwritten.
            _value = elem.GetAttribute("knx_move_group");
            if (!String.IsNullOrEmpty(_value))
            {
                _knx_move_group = new KnxReadGroup(true, _value);
            }
            else
            {
                _knx_move_group = new KnxReadGroup(true);
            }

            _value = elem.GetAttribute("knx_stop_step_group");
            if (!String.IsNullOrEmpty(_value))
            {
                _knx_stop_step_group = new KnxReadGroup(true, _value);
            }
            else
            {
                _knx_stop_step_group = new KnxReadGroup(true);
            }

            _value = elem.GetAttribute("knx_value_group");
            if (!String.IsNullOrEmpty(_value))
            {
                _knx_value_group = new KnxReadGroup(true, _value);
            }
            else
            {
                _knx_value_group = new KnxReadGroup(true);
            }

            _value = elem.GetAttribute("knx_value_fb_group");
            if (!String.IsNullOrEmpty(_value))
            {
                _knx_value_fb_group = new KnxWriteGroup(true, _value);
            }
            else
            {
                _knx_value_fb_group = new KnxWriteGroup(true);
            }

            // Needed because most fields above were set without their setters, so grid visibility
            // would otherwise still reflect the previous state.
            updateProperties();
        }

        /// <summary>
        /// Restores only the main communication object link, as a new CommunicationObject carrying
        /// just the stored index. When the helper reports no value, _main_comm_object keeps
        /// whatever it held before.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement elem = (XmlElement)node;
            int index = -1;
            if(elem.GetAttributeAsInt("main_comm_obj", out index, -1))
            {
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = index;
            }
        }

        /// <summary>
        /// Starts with four empty KNX groups and applies visibility for the defaults. use_gateway
        /// is false at this point, so the KNX properties start hidden.
        /// </summary>
        public SysGatewayVeluxElement()
        {
            _knx_move_group = new KnxReadGroup(true);
            _knx_stop_step_group = new KnxReadGroup(true);
            _knx_value_group = new KnxReadGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
            updateProperties();
        }

        #endregion

    }
}
