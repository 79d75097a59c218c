/*
 * Holds one tester check's settings: the target, timing, KNX addresses and the commands run on
 * success and failure. init reads them from an XML element, using defaults for missing attributes,
 * and updateNode writes them back. updateNodeForServer writes the same attributes plus the indexes
 * of any attached communication objects. The test_type and use_knx_gateway setters recompute which
 * property-grid rows are visible. Clone copies the parent and command selections onto the base
 * copy.
 */
using System;
using System.Drawing.Design;
using System.Reflection;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Utils;
using System.Xml;
using System.ComponentModel;
using Newtonsoft.Json.Converters;

namespace sysComponents
{
    public class SysTesterTest : CollectibleObject
    {
        /// <summary>
        /// The numeric values are persisted through an int cast as the test_type attribute, so
        /// renumbering them changes how saved nodes load. The KNX-based types start at 100.
        /// </summary>
        public enum SysTesterTestType
        {
            testTCPport = 0,
            testUDPport = 1,
            pingDevice = 2,

            pingKNXdevice = 100,
            heartbeatKnx = 101
        }

        /// <summary>
        /// Kept out of JSON serialization; Clone carries it over to the copy.
        /// </summary>
        [JsonIgnore]
        public SysTesterChecker _parent;
        private String _name;
        private int _index;
        /// <summary>
        /// These defaults stay in place when init finds no matching attribute. Both are multiples
        /// of 5, matching the rounding the property setters apply.
        /// </summary>
        public int _execution_interval = 180;
        public int _fail_timeout = 60;
        
        /// <summary>
        /// Each command is stored as an id/code pair plus a parameter string; an id of "" with code
        /// -1 means no command.
        /// </summary>
        public String _success_command_id;
        public int _success_command_code;
        public String _success_command_parameters;
        public CommunicationObject _success_comm_obj;
        public String _fail_command_id;
        public int _fail_command_code;
        public String _fail_command_parameters;
        public CommunicationObject _fail_comm_obj;

        /// <summary>
        /// Only read when writing the server node, where its index is emitted as ui_com_obj.
        /// </summary>
        public CommunicationObject _ui_commobj = null;
        public String _target_ph_addr = null;
        public String _target_ip = null;
        public int _target_port;
        public SysTesterTestType _test_type;
        public int _fail_retry = 0;

        internal KnxReadGroup _KNX_group = null;
        internal SysLogValueType _knx_data_type;
        internal CommunicationObject _knx_comm_obj = null;

        /// <summary>
        /// The feedback group and the invert flag are written to XML only while this flag is true.
        /// </summary>
        private bool _use_knx_gateway = false;
        private KnxWriteGroup _knx_fb_group = null;
        private bool _knx_invert_result = false;

        /// <summary>
        /// The element most recently passed to init.
        /// </summary>
        public XmlElement XmlElement;


        public override string GetDefaultName() { return Resources.SysTesterTest.default_name; }

        /// <summary>
        /// Goes through the KNX_group property to create an empty read group; init later replaces
        /// it with one built from the XML.
        /// </summary>
        public SysTesterTest()
        {
            KNX_group = new KnxReadGroup();
            _name = Resources.SysTesterTest.default_name;

        }

        /// <summary>
        /// On malformed input, int.Parse on test_type or the command codes throws. The TryParse
        /// calls instead leave 0 in their field.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement = (XmlElement)node;

            // save properties to be later updated
            _name = XmlElement.GetAttribute("label");
            // -1 is passed as the fallback for the index.
            XmlElement.GetAttributeAsInt("index", out _index, -1);
            // A missing test_type defaults to pingDevice. Any integer is cast without a range
            // check, so an unknown number yields an enum value outside the declared names.
            if (XmlElement.Attributes["test_type"] != null)
                _test_type = (SysTesterTestType)int.Parse(XmlElement.GetAttribute("test_type"));
            else
                _test_type = SysTesterTestType.pingDevice;
            if (XmlElement.Attributes["target_ph_addr"] != null)
                _target_ph_addr = XmlElement.GetAttribute("target_ph_addr");
            if (XmlElement.Attributes["target_ip"] != null)
                _target_ip = XmlElement.GetAttribute("target_ip");
            // Without the attribute, target_port keeps its field default of 0.
            if (XmlElement.Attributes["target_port"] != null)
                int.TryParse(XmlElement.GetAttribute("target_port"), out _target_port);


            // A present but non-numeric value makes TryParse write 0, replacing the 180/60
            // defaults. Values read here bypass the setters and are not rounded to multiples of 5.
            if (XmlElement.Attributes["execution_interval"] != null)
                int.TryParse(XmlElement.GetAttribute("execution_interval"), out _execution_interval);
            if (XmlElement.Attributes["fail_retry"] != null)
                int.TryParse(XmlElement.GetAttribute("fail_retry"), out _fail_retry);
            if (XmlElement.Attributes["fail_timeout"] != null)
                int.TryParse(XmlElement.GetAttribute("fail_timeout"), out _fail_timeout);


            String knx_addr;
            // A missing or empty address gives a read group created without an address.
            knx_addr = XmlElement.GetAttributeAsString("KNX_group");
            if (!String.IsNullOrEmpty(knx_addr))
                _KNX_group = new KnxReadGroup(true, knx_addr);
            else
                _KNX_group = new KnxReadGroup(true);
            // bit is set first so that a missing attribute or an unparsable value, whose exception
            // the catch swallows, leaves bit in place.
            _knx_data_type = SysLogValueType.bit;
            try
            {
                if (XmlElement.Attributes["knx_data_type"] != null)
                    _knx_data_type = (SysLogValueType)int.Parse(XmlElement.GetAttribute("knx_data_type"));
            }
            catch { }

            // A missing id becomes "" and a missing code becomes -1. This is the same "no command"
            // pair the success_command setter stores for null.
            if (XmlElement.Attributes["success_command_id"] != null)
                _success_command_id = XmlElement.Attributes["success_command_id"].Value;
            else
                _success_command_id = "";
            if (XmlElement.Attributes["success_command_code"] != null)
                _success_command_code = int.Parse(XmlElement.Attributes["success_command_code"].Value);
            else
                _success_command_code = -1;

            if (XmlElement.Attributes["success_cmd_parameters"] != null)
                _success_command_parameters = XmlElement.Attributes["success_cmd_parameters"].Value;
            else
                _success_command_parameters = "";

            if (XmlElement.Attributes["fail_command_id"] != null)
                _fail_command_id = XmlElement.Attributes["fail_command_id"].Value;
            else
                _fail_command_id = "";
            if (XmlElement.Attributes["fail_command_code"] != null)
                _fail_command_code = int.Parse(XmlElement.Attributes["fail_command_code"].Value);
            else
                _fail_command_code = -1;

            if (XmlElement.Attributes["fail_cmd_parameters"] != null)
                _fail_command_parameters = XmlElement.Attributes["fail_cmd_parameters"].Value;
            else
                _fail_command_parameters = "";

            // The gateway and invert flags both default to false when absent.
            _use_knx_gateway = XmlElement.GetAttributeAsBoolean("use_knx_gateway", false);
            knx_addr = XmlElement.GetAttributeAsString("knx_fb_group");
            if (!String.IsNullOrEmpty(knx_addr))
                _knx_fb_group = new KnxWriteGroup(true, knx_addr);
            else
                _knx_fb_group = new KnxWriteGroup(true);
            _knx_invert_result = XmlElement.GetAttributeAsBoolean("knx_invert_result", false);
        }

        /// <summary>
        /// Mirrors init. target_port and the timing values are always written, even when the test
        /// type does not use them.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            // update node properties from variables
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("test_type", ((int)_test_type).ToString());
            if (_target_ph_addr != null)
                node.SetAttribute("target_ph_addr", _target_ph_addr);
            if (_target_ip != null)
                node.SetAttribute("target_ip", _target_ip);

            node.SetAttribute("target_port", _target_port.ToString());
            node.SetAttribute("execution_interval", _execution_interval.ToString());
            node.SetAttribute("fail_retry", _fail_retry.ToString());
            node.SetAttribute("fail_timeout", _fail_timeout.ToString());

            if (_KNX_group != null)
                node.SetAttribute("KNX_group", _KNX_group.ToString());
            node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());

            // The getter resolves the stored id/code. When no command is found, these attributes
            // are not written, and the node keeps any values it already has.
            if (success_command != null)
            {
                node.SetAttribute("success_command_id", _success_command_id);
                node.SetAttribute("success_command_code", _success_command_code.ToString());
                node.SetAttribute("success_cmd_parameters", _success_command_parameters);
            }

            if (fail_command != null)
            {
                node.SetAttribute("fail_command_id", _fail_command_id);
                node.SetAttribute("fail_command_code", _fail_command_code.ToString());
                node.SetAttribute("fail_cmd_parameters", _fail_command_parameters);
            }

            // The flag is written as "1"/"0". The feedback group and invert flag are added only
            // while the gateway is on, and otherwise left as they are on the node.
            node.SetAttribute("use_knx_gateway", _use_knx_gateway ? "1" : "0");
            if (_use_knx_gateway)
            {
                if (knx_fb_group != null)
                    node.SetAttribute("knx_fb_group", _knx_fb_group.ToString());
                node.SetAttribute("knx_invert_result", _knx_invert_result ? "1" : "0");
            }
        }

        /// <summary>
        /// Same attributes as updateNode, plus references to linked communication objects written
        /// as their _index values. These are knx_comm_obj, success_comm_obj, fail_comm_obj and
        /// ui_com_obj, each added only when its object is set.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            // update node properties from variables
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("test_type", ((int)_test_type).ToString());
            if (_target_ph_addr != null)
                node.SetAttribute("target_ph_addr", _target_ph_addr);
            if (_target_ip != null)
                node.SetAttribute("target_ip", _target_ip);
            node.SetAttribute("target_port", _target_port.ToString());
            node.SetAttribute("execution_interval", _execution_interval.ToString());
            node.SetAttribute("fail_retry", _fail_retry.ToString());
            node.SetAttribute("fail_timeout", _fail_timeout.ToString());

            if (_KNX_group != null)
                node.SetAttribute("KNX_group", _KNX_group.ToString());
            if (_knx_comm_obj != null)
                node.SetAttribute("knx_comm_obj", _knx_comm_obj._index.ToString());
            node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());

            if (success_command != null)
            {
                node.SetAttribute("success_command_id", _success_command_id);
                node.SetAttribute("success_command_code", _success_command_code.ToString());
                node.SetAttribute("success_cmd_parameters", _success_command_parameters);
                // Nested inside the command check, so a communication object is referenced only
                // when its command resolves.
                if (_success_comm_obj != null)
                    node.SetAttribute("success_comm_obj", _success_comm_obj._index.ToString());
            }

            if (fail_command != null)
            {
                node.SetAttribute("fail_command_id", _fail_command_id);
                node.SetAttribute("fail_command_code", _fail_command_code.ToString());
                node.SetAttribute("fail_cmd_parameters", _fail_command_parameters);
                if (_fail_comm_obj != null)
                    node.SetAttribute("fail_comm_obj", _fail_comm_obj._index.ToString());
            }

            if (_ui_commobj != null)
                node.SetAttribute("ui_com_obj", _ui_commobj._index.ToString());

            node.SetAttribute("use_knx_gateway", _use_knx_gateway ? "1" : "0");
            if (_use_knx_gateway)
            {
                if (knx_fb_group != null)
                    node.SetAttribute("knx_fb_group", _knx_fb_group.ToString());
                node.SetAttribute("knx_invert_result", _knx_invert_result ? "1" : "0");
            }
        }

        public void updateAfterSystemLoadFinished()
        {
        }

        /// <summary>
        /// Called by the use_knx_gateway setter to refresh which grid rows are shown.
        /// </summary>
        public void updateProperties()
        {
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// Visibility is set by property name strings, so renaming a property without updating
        /// these names breaks the toggling. The gateway-dependent rows are handled first, then the
        /// rows that depend on the test type.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            TypeDescriptor.GetProperties(this);

            SetPropertyVisibility("knx_fb_group", _use_knx_gateway);
            SetPropertyVisibility("knx_invert_result", _use_knx_gateway);

            // Each case sets only the rows it lists. execution_interval and fail_retry are made
            // visible only for heartbeatKnx; in the other cases they keep whatever visibility they
            // already had. For example, switching from testTCPport to pingKNXdevice hides port, IP
            // and timeout and shows the physical address.
            switch (test_type)
            {
                case SysTesterTestType.testTCPport:
                case SysTesterTestType.testUDPport:
                    {
                        SetPropertyVisibility("target_port", true);
                        SetPropertyVisibility("target_ip", true);
                        SetPropertyVisibility("fail_timeout", true);
                        SetPropertyVisibility("target_ph_addr", false);

                        SetPropertyVisibility("KNX_group", false);
                        SetPropertyVisibility("knx_data_type", false);

                        break;
                    }
                case SysTesterTestType.pingDevice:
                    {
                        SetPropertyVisibility("target_port", false);
                        SetPropertyVisibility("target_ip", true);
                        SetPropertyVisibility("fail_timeout", true);
                        SetPropertyVisibility("target_ph_addr", false);

                        SetPropertyVisibility("KNX_group", false);
                        SetPropertyVisibility("knx_data_type", false);

                        break;
                    }
                case SysTesterTestType.pingKNXdevice:
                    {
                        SetPropertyVisibility("target_port", false);
                        SetPropertyVisibility("target_ip", false);
                        SetPropertyVisibility("fail_timeout", false);
                        SetPropertyVisibility("target_ph_addr", true);

                        SetPropertyVisibility("KNX_group", false);
                        SetPropertyVisibility("knx_data_type", false);

                        break;
                    }
                case SysTesterTestType.heartbeatKnx:
                    {
                        SetPropertyVisibility("target_port", false);
                        SetPropertyVisibility("target_ip", false);
                        SetPropertyVisibility("fail_timeout", false);
                        SetPropertyVisibility("target_ph_addr", false);

                        // KNX_group is declared Browsable(false), but this call shows it for
                        // heartbeat tests.
                        SetPropertyVisibility("KNX_group", true);
                        SetPropertyVisibility("knx_data_type", true);
                        SetPropertyVisibility("execution_interval", true);
                        SetPropertyVisibility("fail_retry", true);

                        break;
                    }
            }
        }

        /// <summary>
        /// After the base copy, the parent and both commands are reassigned. The command setters
        /// store the id/code of whatever the getter resolves, so a selection that no longer
        /// resolves becomes "" and -1 on the clone.
        /// </summary>
        public SysTesterTest Clone()
        {
            SysTesterTest cloned = (SysTesterTest)base.Clone();

            cloned._parent = this.parent;

            cloned.success_command = this.success_command;
            cloned.fail_command = this.fail_command;

            return cloned;
        }


        /// <summary>
        /// Hidden from the grid, JSON and grid views.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysTesterChecker parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
        public String name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        [Browsable(false)]
        public int index
        {
            get { return _index; }
            set
            {
                _index = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(30)]
        [TypeConverter(typeof (MyEnumExpandableConverter))]
        public SysTesterTestType test_type
        {
            get { return _test_type; }
            // Setting the type from the grid immediately re-runs the visibility rules for the new
            // type.
            set
            {
                _test_type = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(true)]
        [PropertyOrder(35)]
        [TypeConverter(typeof(KNXphAddrConverter))]
        [ReadOnly(false)]
        public String target_ph_addr
        {
            get { return _target_ph_addr; }
            set { _target_ph_addr = value; }
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        public String target_ip
        {
            get { return _target_ip; }
            set { _target_ip = value; }
        }

        [Browsable(true)]
        [PropertyOrder(41)]
        public int target_port
        {
            get { return _target_port; }
            set { _target_port = value; }
        }


        /// <summary>
        /// Shares order 41 with target_port. The visibility switch never shows both at once:
        /// TCP/UDP shows the port, heartbeatKnx shows the group.
        /// </summary>
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(41)]
        [Browsable(false)]
        public KnxReadGroup KNX_group
        {
            get { return _KNX_group; }
            set { _KNX_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(42)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType knx_data_type
        {
            get { return _knx_data_type; }
            set { _knx_data_type = value; }
        }

        [Browsable(true)]
        [PropertyOrder(50)]
        public int execution_interval
        {
            get { return _execution_interval; }
            // Rounds up to the next multiple of 5. For 182: 182/5 = 36, remainder 2 adds 1, and
            // 37*5 = 185. An input of 180 stays 180. For negative input, -7 gives -1 + 1 = 0, so
            // the result rounds toward zero.
            set { _execution_interval = (value / 5 + (value % 5 == 0 ? 0 : 1)) * 5; }
        }

        [Browsable(true)]
        [PropertyOrder(51)]
        public int fail_timeout
        {
            get { return _fail_timeout; }
            // Same rounding as execution_interval, so 61 becomes 65 and 60 stays 60.
            set { _fail_timeout = (value / 5 + (value % 5 == 0 ? 0 : 1)) * 5; }
        }

        [Browsable(true)]
        [PropertyOrder(52)]
        public int fail_retry
        {
            get { return _fail_retry; }
            set { _fail_retry = value; }
        }

        /// <summary>
        /// Not stored as an object: each read looks the command up from the saved id and code.
        /// Setting it stores only the id and code, leaving the parameter string untouched, and null
        /// resets the pair to "" and -1.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [PropertyOrder(60)]
        [JsonIgnore]
        public GenericCommandDesc success_command
        {
            get
            {
                return GenericCommandDesc.getCommandFromSystem(_success_command_id, _success_command_code);
            }
            set
            {
                if (value != null)
                {
                    _success_command_id = value.id;
                    _success_command_code = value.command_code;
                }
                else
                {
                    _success_command_id = "";
                    _success_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [IgnoreGridView]
        [PropertyOrder(101)]
        public String success_parameters
        {
            get { return _success_command_parameters; }
            set { _success_command_parameters = value; }
        }

        /// <summary>
        /// Same id/code lookup and null handling as success_command, using the fail fields.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [PropertyOrder(61)]
        [JsonIgnore]
        public GenericCommandDesc fail_command
        {
            get
            {
                return GenericCommandDesc.getCommandFromSystem(_fail_command_id, _fail_command_code);
            }
            set
            {
                if (value != null)
                {
                    _fail_command_id = value.id;
                    _fail_command_code = value.command_code;
                }
                else
                {
                    _fail_command_id = "";
                    _fail_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [IgnoreGridView]
        [PropertyOrder(102)]
        public String fail_parameters
        {
            get { return _fail_command_parameters; }
            set { _fail_command_parameters = value; }
        }

        /// <summary>
        /// Enabling or disabling the gateway re-runs updateProperties, which shows or hides
        /// knx_fb_group and knx_invert_result.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(110)]
        public bool use_knx_gateway
        {
            get { return _use_knx_gateway; }
            set
            {
                _use_knx_gateway = value;

                updateProperties();
            }
        }

        /// <summary>
        /// Declared Browsable(false) and shown at runtime only while use_knx_gateway is true.
        /// </summary>
        [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
        [TypeConverter(typeof (KnxGroupAddressConverter))]
        [PropertyOrder(120)]
        [Browsable(false)]
        public KnxWriteGroup knx_fb_group
        {
            get { return _knx_fb_group; }
            set { _knx_fb_group = value; }
        }

        /// <summary>
        /// Like knx_fb_group, shown only while the gateway is enabled, and persisted as "1"/"0".
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof (MyBoolConverter))]
        [PropertyOrder(125)]
        public bool knx_invert_result
        {
            get { return _knx_invert_result; }
            set { _knx_invert_result = value; }
        }
    }
}
