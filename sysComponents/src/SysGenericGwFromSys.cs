/*
 * Holds one gateway rule built from a status and up to three independent conditions. Each
 * condition pairs an enable flag and a comparison with its parameter, plus a command stored as an
 * id and a numeric code. init fills the fields from an XML element's attributes, the property-grid
 * properties edit them, and updateNode and updateNodeForServer write them back as attributes under
 * the same names init reads, so a saved node reloads through init. Commands are never held as
 * objects: every read of a condN_command property looks the stored id and code up again through
 * GenericCommandDesc.getCommandFromSystem.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using sysComponents.Resources;
using System.ComponentModel;
using System.Xml;
using Utils;

namespace sysComponents
{
    public class SysGenericGwFromSys : CollectibleObject
    {
        #region variabili locali
        /// <summary>
        /// Back-reference to the owning gateway, excluded from JSON output and exposed through the
        /// parent property.
        /// </summary>
        [JsonIgnore] public SysGenericGw _parent;
        private string _name;
        private int _index;

        /// <summary>
        /// Id of the selected status; init sets it to empty when the status_id attribute is absent.
        /// </summary>
        private string _status_id;
        /// <summary>
        /// Only read in this class, in updateNodeForServer, where its _index is written as
        /// status_comm_obj together with status_id.
        /// </summary>
        public CommunicationObject _status_comm_obj;        

        /// <summary>
        /// Defaults to 1 in init and is written by both update methods on every call.
        /// </summary>
        private int _param_index;

        /// <summary>
        /// Each of the three condition blocks holds the same values. The command is kept as id plus
        /// code; an empty id with code -1 is the no-command state that both init and the
        /// cond_N_command setter produce.
        /// </summary>
        private bool _cond_1_enable;
        private SysGenericGwKnxComparisonCondition _cond_1_comp;
        private string _cond_1_comp_param;
        private string _cond_1_command_id;
        /// <summary>
        /// Written as cond_N_command_code; -1 marks no command and pairs with an empty command id.
        /// </summary>
        public int _cond_1_command_code;
        public string _cond_1_parameters;
        /// <summary>
        /// Only read in updateNodeForServer, which writes its _index as cond_1_comm_obj when the
        /// command resolves and this object is set.
        /// </summary>
        public CommunicationObject _cond_1_comm_obj;

        private bool _cond_2_enable;
        private SysGenericGwKnxComparisonCondition _cond_2_comp;
        private string _cond_2_comp_param;
        private string _cond_2_command_id;
        public int _cond_2_command_code;
        public string _cond_2_parameters;
        public CommunicationObject _cond_2_comm_obj;

        private bool _cond_3_enable;
        private SysGenericGwKnxComparisonCondition _cond_3_comp;
        private string _cond_3_comp_param;
        private string _cond_3_command_id;
        public int _cond_3_command_code;
        public string _cond_3_parameters;
        public CommunicationObject _cond_3_comm_obj;

        /// <summary>
        /// The element passed to init, kept after loading; updateNode writes to whatever element
        /// its caller passes in.
        /// </summary>
        public XmlElement XmlElement;
        #endregion


        #region metodi base
        public override string GetDefaultName()
        {
            return Resources.SysGenericGwFromSys.default_name;
        }

        /// <summary>
        /// Reads every field from the node's attributes. The cast throws if the node is not an
        /// element, and index must be present and numeric, because GetAttribute yields an empty
        /// string for a missing attribute and int.Parse then throws. The optional attributes fall
        /// back to empty strings, -1 or the field's current value, as noted per block.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement = (XmlElement)node;
            _name = XmlElement.GetAttribute("label");
            _index = int.Parse(XmlElement.GetAttribute("index"));

            //status - description of components 

            if (XmlElement.Attributes["status_id"] != null)
            {
                _status_id = XmlElement.Attributes["status_id"].Value;
            }
            else
            {
                _status_id = "";
            }


            // The default is set before parsing because TryParse overwrites its out argument even
            // on failure: param_index="abc" leaves 0, not 1. Only a missing attribute keeps 1.
            _param_index = 1;
            if (XmlElement.Attributes["param_index"] != null)
            {
                int.TryParse(XmlElement.Attributes["param_index"].Value, out _param_index);
            }

            
            // A missing attribute leaves the field untouched (false on a fresh object); a present
            // one must read as True or False in any letter case, or bool.Parse throws.
            if (XmlElement.Attributes["cond_1_enable"] != null)
            {
                _cond_1_enable = bool.Parse(XmlElement.GetAttribute("cond_1_enable"));
            }


            // The stored integer is cast to the enum with no range check, so any number loads; a
            // missing attribute leaves the enum at its zero value.
            if (XmlElement.Attributes["cond_1_comp"] != null)
            {
                _cond_1_comp = (SysGenericGwKnxComparisonCondition)int.Parse(XmlElement.GetAttribute("cond_1_comp"));
            }

            if (XmlElement.Attributes["cond_1_comp_param"] != null)
            {
                _cond_1_comp_param = XmlElement.Attributes["cond_1_comp_param"].Value;
            }
            else
            {
                _cond_1_comp_param = "";
            }

            if (XmlElement.Attributes["cond_1_command_id"] != null)
            {
                _cond_1_command_id = XmlElement.Attributes["cond_1_command_id"].Value;
            }
            else
            {
                _cond_1_command_id = "";
            }

            // -1 is the no-command code, paired with the empty id set just above; a present but
            // non-numeric code makes int.Parse throw.
            if (XmlElement.Attributes["cond_1_command_code"] != null)
            {
                _cond_1_command_code = int.Parse(XmlElement.Attributes["cond_1_command_code"].Value);
            }
            else
            {
                _cond_1_command_code = -1;
            }



            // The attribute is named cond_1_cmd_parameters while the field drops the cmd part;
            // both update methods write the same attribute name back.
            if (XmlElement.Attributes["cond_1_cmd_parameters"] != null)
            {
                _cond_1_parameters = XmlElement.Attributes["cond_1_cmd_parameters"].Value;
            }
            else
            {
                _cond_1_parameters = "";
            }


            // Condition 2 is parsed with the same rules and defaults as condition 1, from its own
            // cond_2_ attributes.
            if (XmlElement.Attributes["cond_2_enable"] != null)
            {
                _cond_2_enable = bool.Parse(XmlElement.GetAttribute("cond_2_enable"));
            }


            if (XmlElement.Attributes["cond_2_comp"] != null)
            {
                _cond_2_comp = (SysGenericGwKnxComparisonCondition)int.Parse(XmlElement.GetAttribute("cond_2_comp"));
            }

            if (XmlElement.Attributes["cond_2_comp_param"] != null)
            {
                _cond_2_comp_param = XmlElement.Attributes["cond_2_comp_param"].Value;
            }
            else
            {
                _cond_2_comp_param = "";
            }

            if (XmlElement.Attributes["cond_2_command_id"] != null)
            {
                _cond_2_command_id = XmlElement.Attributes["cond_2_command_id"].Value;
            }
            else
            {
                _cond_2_command_id = "";
            }

            if (XmlElement.Attributes["cond_2_command_code"] != null)
            {
                _cond_2_command_code = int.Parse(XmlElement.Attributes["cond_2_command_code"].Value);
            }
            else
            {
                _cond_2_command_code = -1;
            }

            if (XmlElement.Attributes["cond_2_cmd_parameters"] != null)
            {
                _cond_2_parameters = XmlElement.Attributes["cond_2_cmd_parameters"].Value;
            }
            else
            {
                _cond_2_parameters = "";
            }


            // Condition 3 follows the same rules and defaults again, from cond_3_ attributes.
            if (XmlElement.Attributes["cond_3_enable"] != null)
            {
                _cond_3_enable = bool.Parse(XmlElement.GetAttribute("cond_3_enable"));
            }


            if (XmlElement.Attributes["cond_3_comp"] != null)
            {
                _cond_3_comp = (SysGenericGwKnxComparisonCondition)int.Parse(XmlElement.GetAttribute("cond_3_comp"));
            }

            if (XmlElement.Attributes["cond_3_comp_param"] != null)
            {
                _cond_3_comp_param = XmlElement.Attributes["cond_3_comp_param"].Value;
            }
            else
            {
                _cond_3_comp_param = "";
            }

            if (XmlElement.Attributes["cond_3_command_id"] != null)
            {
                _cond_3_command_id = XmlElement.Attributes["cond_3_command_id"].Value;
            }
            else
            {
                _cond_3_command_id = "";
            }

            if (XmlElement.Attributes["cond_3_command_code"] != null)
            {
                _cond_3_command_code = int.Parse(XmlElement.Attributes["cond_3_command_code"].Value);
            }
            else
            {
                _cond_3_command_code = -1;
            }

            if (XmlElement.Attributes["cond_3_cmd_parameters"] != null)
            {
                _cond_3_parameters = XmlElement.Attributes["cond_3_cmd_parameters"].Value;
            }
            else
            {
                _cond_3_parameters = "";
            }
        }

        public void updateAfterSystemLoadFinished()
        {                                 
            var null_parent = this._parent;
        }

        /// <summary>
        /// Writes the project-file form of the rule. A condition's attributes are written when its
        /// command still resolves through GenericCommandDesc.getCommandFromSystem or has been cleared. Attributes
        /// already on the node are not removed, so a condition whose command no longer resolves
        /// keeps its old values in the file.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            // label and index are written unconditionally, so a reload through init always finds a
            // parseable index.
            node.SetAttribute("label", this._name);
            node.SetAttribute("index", this._index.ToString());

            if (status_desc != null) node.SetAttribute("status_id", status_desc.id);

            // A value of 0 left by a failed TryParse in init is persisted here as 0.
            node.SetAttribute("param_index", this._param_index.ToString());

            // Example: after the command setter receives null the id is empty and the code -1, so
            // IsNullOrEmpty passes. All six attributes are then written with
            // cond_1_command_code="-1", which init reads back as no command.
            if (cond_1_command != null || string.IsNullOrEmpty(_cond_1_command_id))
            {
                // bool.ToString gives True or False and the comparison is written as its integer,
                // the forms init parses back with bool.Parse and int.Parse.
                node.SetAttribute("cond_1_enable", this._cond_1_enable.ToString());
                node.SetAttribute("cond_1_comp", ((int)_cond_1_comp).ToString());
                node.SetAttribute("cond_1_comp_param", this._cond_1_comp_param);
                node.SetAttribute("cond_1_command_id", this._cond_1_command_id);
                node.SetAttribute("cond_1_command_code", (this._cond_1_command_code).ToString());
                node.SetAttribute("cond_1_cmd_parameters", this._cond_1_parameters);
            }

            if (cond_2_command != null || string.IsNullOrEmpty(_cond_2_command_id))
            {
                node.SetAttribute("cond_2_enable", this._cond_2_enable.ToString());
                node.SetAttribute("cond_2_comp", ((int)_cond_2_comp).ToString());
                node.SetAttribute("cond_2_comp_param", this._cond_2_comp_param);
                node.SetAttribute("cond_2_command_id", this._cond_2_command_id);
                node.SetAttribute("cond_2_command_code", (this._cond_2_command_code).ToString());
                node.SetAttribute("cond_2_cmd_parameters", this._cond_2_parameters);

            }

            if (cond_3_command != null || string.IsNullOrEmpty(_cond_3_command_id))
            {
                node.SetAttribute("cond_3_enable", this._cond_3_enable.ToString());
                node.SetAttribute("cond_3_comp", ((int)_cond_3_comp).ToString());
                node.SetAttribute("cond_3_comp_param", this._cond_3_comp_param);
                node.SetAttribute("cond_3_command_id", this._cond_3_command_id);
                node.SetAttribute("cond_3_command_code", (this._cond_3_command_code).ToString());
                node.SetAttribute("cond_3_cmd_parameters", this._cond_3_parameters);

            }

        }


        /// <summary>
        /// Writes the form sent to the server. Unlike updateNode, a condition is written only when
        /// its command resolves, so a cleared condition is skipped. It also adds
        /// communication-object indices as status_comm_obj and cond_N_comm_obj, which init does not
        /// read.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", this._name);
            node.SetAttribute("index", this._index.ToString());


            if (status_desc != null)
            {
                // status_id and status_comm_obj are written together or not at all, so the server
                // never gets one without the other.
                if (_status_id != null &&
                    _status_comm_obj != null)
                {
                    node.SetAttribute("status_id", _status_id); //status_desc here won't be null
                    node.SetAttribute("status_comm_obj", _status_comm_obj._index.ToString());
                }

            }



            node.SetAttribute("param_index", this._param_index.ToString());

            // A condition with an empty id, or with an id no longer found in the system, is left
            // out entirely, including its enable flag.
            if (cond_1_command != null)
            {
                node.SetAttribute("cond_1_enable", this._cond_1_enable.ToString());
                node.SetAttribute("cond_1_comp", ((int)_cond_1_comp).ToString());
                node.SetAttribute("cond_1_comp_param", this._cond_1_comp_param);
                node.SetAttribute("cond_1_command_id", this._cond_1_command_id);
                node.SetAttribute("cond_1_command_code", (this._cond_1_command_code).ToString());
                node.SetAttribute("cond_1_cmd_parameters", this._cond_1_parameters);
                // The comm-object index is optional even when the command resolves; without it the
                // condition is written with its six plain attributes only.
                if (_cond_1_comm_obj != null) node.SetAttribute("cond_1_comm_obj", _cond_1_comm_obj._index.ToString());
            }

            if (cond_2_command != null)
            {
                node.SetAttribute("cond_2_enable", this._cond_2_enable.ToString());
                node.SetAttribute("cond_2_comp", ((int)_cond_2_comp).ToString());
                node.SetAttribute("cond_2_comp_param", this._cond_2_comp_param);
                node.SetAttribute("cond_2_command_id", this._cond_2_command_id);
                node.SetAttribute("cond_2_command_code", (this._cond_2_command_code).ToString());
                node.SetAttribute("cond_2_cmd_parameters", this._cond_2_parameters);
                if (_cond_2_comm_obj != null) node.SetAttribute("cond_2_comm_obj", _cond_2_comm_obj._index.ToString());

            }

            if (cond_3_command != null)
            {
                node.SetAttribute("cond_3_enable", this._cond_3_enable.ToString());
                node.SetAttribute("cond_3_comp", ((int)_cond_3_comp).ToString());
                node.SetAttribute("cond_3_comp_param", this._cond_3_comp_param);
                node.SetAttribute("cond_3_command_id", this._cond_3_command_id);
                node.SetAttribute("cond_3_command_code", (this._cond_3_command_code).ToString());
                node.SetAttribute("cond_3_cmd_parameters", this._cond_3_parameters);
                if (_cond_3_comm_obj != null) node.SetAttribute("cond_3_comm_obj", _cond_3_comm_obj._index.ToString());
            }

        }
        #endregion


        #region properties
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysGenericGw parent { get { return _parent; } set { _parent = value; } }

        /// <summary>
        /// PropertyOrder sorts the grid: name at 10, status at 25, param_index at 26, then each
        /// condition in its own decade (30s, 40s, 50s).
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        public string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Hidden from the grid and views, but still written as the index attribute by both update
        /// methods.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public int index { get { return _index; } set { _index = value; } }


        #region status

        [TypeConverter(typeof(SysGenericStatusConverterGw))]
        [PropertyOrder(25)]
        public GenericStatusDesc status_desc { get { return null; } set { _status_id = value.id; } }


        #endregion

        [Browsable(true)]
        [PropertyOrder(26)]
        public int param_index { get { return _param_index; } set { _param_index = value; } }


        #region condition 1 

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(30)]
        public bool cond_1_enable { get { return _cond_1_enable; } set { _cond_1_enable = value; } }

        /// <summary>
        /// Not backed by its own field: each get calls getCommandFromSystem with the stored id and
        /// code, so the result follows the system's current command list. The setter keeps only the
        /// id and code; null resets them to an empty id and -1, the same state init gives a
        /// condition with no command attributes.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [PropertyOrder(31)]
        [JsonIgnore]
        public GenericCommandDesc cond_1_command { get { return GenericCommandDesc.getCommandFromSystem(_cond_1_command_id, _cond_1_command_code); }
            set
            {
                if (value != null)
                {
                    _cond_1_command_id = value.id;
                    _cond_1_command_code = value.command_code;
                }
                else
                {
                    _cond_1_command_id = "";
                    _cond_1_command_code = -1;
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(33)]
        public SysGenericGwKnxComparisonCondition cond_1_comp { get { return _cond_1_comp; } set { _cond_1_comp = value; } }

        [Browsable(true)]
        [PropertyOrder(34)]
        public string cond_1_comp_param { get { return _cond_1_comp_param; } set { _cond_1_comp_param = value; } }

        /// <summary>
        /// Hidden from the grid and views but ordered at 32, between the command (31) and the
        /// comparison (33); it maps to the cond_1_cmd_parameters attribute.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(32)]
        [IgnoreGridView]
        public string cond_1_parameters { get { return _cond_1_parameters; } set { _cond_1_parameters = value; } }

        #endregion


        #region condition 2 

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(40)]
        public bool cond_2_enable { get { return _cond_2_enable; } set { _cond_2_enable = value; } }

        /// <summary>
        /// Same lookup on every get and same reset on null as cond_1_command, applied to condition
        /// 2's id and code.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [PropertyOrder(41)]
        [JsonIgnore]
        public GenericCommandDesc cond_2_command { get { return GenericCommandDesc.getCommandFromSystem(_cond_2_command_id, _cond_2_command_code); }
            set
            {
                if (value != null)
                {
                    _cond_2_command_id = value.id;
                    _cond_2_command_code = value.command_code;
                }
                else
                {
                    _cond_2_command_id = "";
                    _cond_2_command_code = -1;
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(43)]
        public SysGenericGwKnxComparisonCondition cond_2_comp { get { return _cond_2_comp; } set { _cond_2_comp = value; } }

        [Browsable(true)]
        [PropertyOrder(44)]
        public string cond_2_comp_param { get { return _cond_2_comp_param; } set { _cond_2_comp_param = value; } }

        /// <summary>
        /// Hidden like cond_1_parameters and ordered between condition 2's command (41) and
        /// comparison (43).
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(42)]
        [IgnoreGridView]
        public string cond_2_parameters { get { return _cond_2_parameters; } set { _cond_2_parameters = value; } }

        #endregion


        #region condition 3 

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(50)]
        public bool cond_3_enable { get { return _cond_3_enable; } set { _cond_3_enable = value; } }

        /// <summary>
        /// Same lookup and reset rules as the other two command properties, on condition 3's id and
        /// code.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [PropertyOrder(51)]
        [JsonIgnore]
        public GenericCommandDesc cond_3_command { get { return GenericCommandDesc.getCommandFromSystem(_cond_3_command_id, _cond_3_command_code); }
            set
            {
                if (value != null)
                {
                    _cond_3_command_id = value.id;
                    _cond_3_command_code = value.command_code;
                }
                else
                {
                    _cond_3_command_id = "";
                    _cond_3_command_code = -1;
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(53)]
        public SysGenericGwKnxComparisonCondition cond_3_comp { get { return _cond_3_comp; } set { _cond_3_comp = value; } }

        [Browsable(true)]
        [PropertyOrder(54)]
        public string cond_3_comp_param { get { return _cond_3_comp_param; } set { _cond_3_comp_param = value; } }

        [Browsable(false)]
        [PropertyOrder(52)]
        [IgnoreGridView]
        public string cond_3_parameters { get { return _cond_3_parameters; } set { _cond_3_parameters = value; } }

        #endregion

        #endregion

    }
}
