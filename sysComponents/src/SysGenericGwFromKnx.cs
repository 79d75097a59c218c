/*
 * Holds one mapping from a KNX read group to up to three conditional commands, each with an enable
 * flag, a comparison kind, one or two comparison parameters, a command reference kept as an id
 * plus a numeric code, and a parameter string. init fills the fields from an XML element;
 * updateNode writes them back with the same attribute names, and updateNodeForServer writes the
 * same data plus the indexes of linked communication objects. Commands are not held as objects:
 * the cond_N_command properties resolve them through GenericCommandDesc.getCommandFromSystem on
 * every read, and both writers emit a condition's attributes only when that lookup returns a
 * command. The enable and comparison setters rewrite BrowsableAttribute values by reflection, so
 * the property grid shows each condition's fields only while that condition is enabled.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Xml;

namespace sysComponents
{
    /// <summary>
    /// Classe che rappresenta i comandi generici impostabili su KNX
    /// </summary>
    public class SysGenericGwFromKnx : CollectibleObject
    {

        /// <summary>
        /// Owning gateway; kept out of JSON, and Clone copies it by reference.
        /// </summary>
        [JsonIgnore]
        public SysGenericGw _parent;

        private string _name;
        private int _index;
        /// <summary>
        /// Replaced by init in both branches, so the constructor's value only survives for objects
        /// never loaded from XML.
        /// </summary>
        private commComponents.KnxReadGroup _KNX_group = null;
        private SysGenericGwFromKnxType _teleType;
        /// <summary>
        /// Not reset by init when the attribute is absent, so a reused instance keeps its earlier
        /// flag; a new one stays false.
        /// </summary>
        private bool _cond_1_enable = false;
        /// <summary>
        /// Stored as the enum's integer value; init casts without range checking, so an unknown
        /// number survives as an unnamed enum value.
        /// </summary>
        private SysGenericGwKnxComparisonCondition _cond_1_comp;
        private string _cond_1_comp_param;
        /// <summary>
        /// Only shown in the grid when the comparison is sendIfBetween and the condition is
        /// enabled.
        /// </summary>
        private string _cond_1_comp_param_2;
        /// <summary>
        /// Together with the code below, identifies the command; "" with -1 is the empty pair the
        /// setter and init use for no command.
        /// </summary>
        private string _cond_1_command_id;
        public int _cond_1_command_code;
        /// <summary>
        /// Written and read under the attribute name cond_1_cmd_parameters, not the field name.
        /// </summary>
        public string _cond_1_parameters;
        /// <summary>
        /// Nothing in this class assigns it; updateNodeForServer writes only its _index, and only
        /// when the condition's command resolves.
        /// </summary>
        public CommunicationObject _cond_1_comm_obj = null;
        private bool _cond_2_enable = false;
        private SysGenericGwKnxComparisonCondition _cond_2_comp;
        private string _cond_2_comp_param;
        private string _cond_2_comp_param_2;
        private string _cond_2_command_id;
        public int _cond_2_command_code;
        public string _cond_2_parameters;
        public CommunicationObject _cond_2_comm_obj = null;
        private bool _cond_3_enable = false;
        private SysGenericGwKnxComparisonCondition _cond_3_comp;
        private string _cond_3_comp_param;
        private string _cond_3_comp_param_2;
        private string _cond_3_command_id;
        public int _cond_3_command_code;
        public string _cond_3_parameters;
        public CommunicationObject _cond_3_comm_obj = null;
        /// <summary>
        /// Written by updateNodeForServer as knx_group_comm_obj using its _index; no reader here.
        /// </summary>
        public CommunicationObject _knx_group_comm_obj = null;

        /// <summary>
        /// Element last passed to init; kept after loading.
        /// </summary>
        public XmlElement XmlElement;

        public override string GetDefaultName()
        {
            return Resources.SysGenericGwFromKnx.default_name;
        }

        /// <summary>
        /// Gives a default name and group so the object is usable in the grid before any XML is
        /// loaded.
        /// </summary>
        public SysGenericGwFromKnx()
        {
            _name = Resources.SysGenericGwFromKnx.default_name;
            _KNX_group = new KnxReadGroup(true);
        }

        /// <summary>
        /// The node must be an XmlElement or the cast throws; "index" must be present and an
        /// integer, since GetAttribute returns "" for a missing attribute and int.Parse then
        /// throws. A missing label becomes "". Missing string attributes become "" and missing
        /// codes -1, while missing enable and comparison attributes leave the current field value
        /// untouched.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement = (XmlElement)node;

            _name = XmlElement.GetAttribute("label");
            _index = int.Parse(XmlElement.GetAttribute("index"));

            if(XmlElement.Attributes["KNX_group"] != null)
            {
                // The group text is passed to KnxReadGroup as written by updateNode through
                // _KNX_group.ToString().
                _KNX_group = new KnxReadGroup(true, XmlElement.GetAttribute("KNX_group").ToString());
            }
            else
            {
                _KNX_group = new KnxReadGroup(true);
            }

            // Defaults to bit first so that a file without KNX_type still gets a defined telegram
            // type; when present it must be the integer form that updateNode writes.
            _teleType = SysGenericGwFromKnxType.bit;
            if (XmlElement.Attributes["KNX_type"] != null)
            {
                _teleType = (SysGenericGwFromKnxType)int.Parse(XmlElement.GetAttribute("KNX_type"));
            }

            // bool.Parse accepts "True"/"False" in any case, which matches the bool.ToString
            // output written by the serializers; any other text throws.
            if (XmlElement.Attributes["cond_1_enable"] != null)
            {
                _cond_1_enable = bool.Parse(XmlElement.GetAttribute("cond_1_enable"));
            }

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

            if (XmlElement.Attributes["cond_1_comp_param_2"] != null)
            {
                _cond_1_comp_param_2 = XmlElement.Attributes["cond_1_comp_param_2"].Value;
            }
            else
            {
                _cond_1_comp_param_2 = "";
            }

            if (XmlElement.Attributes["cond_1_command_id"] != null)
            {
                _cond_1_command_id = XmlElement.Attributes["cond_1_command_id"].Value;
            }
            else
            {
                _cond_1_command_id = "";
            }

            // -1 marks "no command"; with command_id "", the lookup in cond_1_command is given the
            // same empty pair the setter uses for null.
            if (XmlElement.Attributes["cond_1_command_code"] != null)
            {
                _cond_1_command_code = int.Parse(XmlElement.Attributes["cond_1_command_code"].Value);
            }
            else
            {
                _cond_1_command_code = -1;
            }

            if (XmlElement.Attributes["cond_1_cmd_parameters"] != null)
            {
                _cond_1_parameters = XmlElement.Attributes["cond_1_cmd_parameters"].Value;
            }
            else
            {
                _cond_1_parameters = "";
            }

            // Condition 2 follows exactly the same attribute scheme and defaults as condition 1.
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

            if (XmlElement.Attributes["cond_2_comp_param_2"] != null)
            {
                _cond_2_comp_param_2 = XmlElement.Attributes["cond_2_comp_param_2"].Value;
            }
            else
            {
                _cond_2_comp_param_2 = "";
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

            // Condition 3 follows exactly the same attribute scheme and defaults as condition 1.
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

            if (XmlElement.Attributes["cond_3_comp_param_2"] != null)
            {
                _cond_3_comp_param_2 = XmlElement.Attributes["cond_3_comp_param_2"].Value;
            }
            else
            {
                _cond_3_comp_param_2 = "";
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

        }

        /// <summary>
        /// Produces the attributes init reads back, so names and formats here must stay in step
        /// with init. Each condition's block is written only when its command resolves in the
        /// system; otherwise none of that condition's attributes are set, including its enable flag
        /// and comparison. The enable flag is written whether true or false, so a disabled
        /// condition with a valid command still keeps its settings.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            // _KNX_group is only null if the KNX_group property was set to null; the attribute is
            // then left unwritten.
            if (_KNX_group != null)
            {
                node.SetAttribute("KNX_group", _KNX_group.ToString());
            }
            // Written as the enum's integer value so init's int.Parse can read it back.
            node.SetAttribute("KNX_type", ((int)_teleType).ToString());

            if (this.cond_1_command != null)
            {
                node.SetAttribute("cond_1_enable", _cond_1_enable.ToString());
                node.SetAttribute("cond_1_comp", ((int)_cond_1_comp).ToString());
                node.SetAttribute("cond_1_comp_param", _cond_1_comp_param);
                node.SetAttribute("cond_1_comp_param_2", _cond_1_comp_param_2);
                node.SetAttribute("cond_1_command_id", _cond_1_command_id);
                node.SetAttribute("cond_1_command_code", _cond_1_command_code.ToString());
                node.SetAttribute("cond_1_cmd_parameters", _cond_1_parameters);
            }
            
            if (this.cond_2_command != null)
            {
                node.SetAttribute("cond_2_enable", _cond_2_enable.ToString());
                node.SetAttribute("cond_2_comp", ((int)_cond_2_comp).ToString());
                node.SetAttribute("cond_2_comp_param", _cond_2_comp_param);
                node.SetAttribute("cond_2_comp_param_2", _cond_2_comp_param_2);                
                node.SetAttribute("cond_2_command_id", _cond_2_command_id);
                node.SetAttribute("cond_2_command_code", _cond_2_command_code.ToString());
                node.SetAttribute("cond_2_cmd_parameters", _cond_2_parameters);
            }

            if (this.cond_3_command != null)
            {
                node.SetAttribute("cond_3_enable", _cond_3_enable.ToString());
                node.SetAttribute("cond_3_comp", ((int)_cond_3_comp).ToString());
                node.SetAttribute("cond_3_comp_param", _cond_3_comp_param);
                node.SetAttribute("cond_3_comp_param_2", _cond_3_comp_param_2);
                node.SetAttribute("cond_3_command_id", _cond_3_command_id);
                node.SetAttribute("cond_3_command_code", _cond_3_command_code.ToString());
                node.SetAttribute("cond_3_cmd_parameters", _cond_3_parameters);
            }

        }

        /// <summary>
        /// Same attributes as updateNode except KNX_type, which is not written here, plus the
        /// _index of the group's communication object and of each condition's communication object.
        /// A communication object index is only written inside its condition block, so it is
        /// skipped whenever that condition's command does not resolve.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());

            if (_KNX_group != null)
            {
                node.SetAttribute("KNX_group", _KNX_group.ToString());
            }
            
            // The group object is written independently of any condition.
            if(_knx_group_comm_obj != null)
            {
                node.SetAttribute("knx_group_comm_obj", _knx_group_comm_obj._index.ToString());
            }

            if (this.cond_1_command != null)
            {
                node.SetAttribute("cond_1_enable", _cond_1_enable.ToString());
                node.SetAttribute("cond_1_comp", ((int)_cond_1_comp).ToString());
                node.SetAttribute("cond_1_comp_param", _cond_1_comp_param);
                node.SetAttribute("cond_1_comp_param_2", _cond_1_comp_param_2);
                node.SetAttribute("cond_1_command_id", _cond_1_command_id);
                node.SetAttribute("cond_1_command_code", _cond_1_command_code.ToString());
                node.SetAttribute("cond_1_cmd_parameters", _cond_1_parameters);

                if (_cond_1_comm_obj != null)
                {
                    node.SetAttribute("cond_1_comm_obj", _cond_1_comm_obj._index.ToString());
                }
            }

            if (this.cond_2_command != null)
            {
                node.SetAttribute("cond_2_enable", _cond_2_enable.ToString());
                node.SetAttribute("cond_2_comp", ((int)_cond_2_comp).ToString());
                node.SetAttribute("cond_2_comp_param", _cond_2_comp_param);
                node.SetAttribute("cond_2_comp_param_2", _cond_2_comp_param_2);
                node.SetAttribute("cond_2_command_id", _cond_2_command_id);
                node.SetAttribute("cond_2_command_code", _cond_2_command_code.ToString());
                node.SetAttribute("cond_2_cmd_parameters", _cond_2_parameters);

                if (_cond_2_comm_obj != null)
                {
                    node.SetAttribute("cond_2_comm_obj", _cond_2_comm_obj._index.ToString());
                }
            }

            if (this.cond_3_command != null)
            {
                node.SetAttribute("cond_3_enable", _cond_3_enable.ToString());
                node.SetAttribute("cond_3_comp", ((int)_cond_3_comp).ToString());
                node.SetAttribute("cond_3_comp_param", _cond_3_comp_param);
                node.SetAttribute("cond_3_comp_param_2", _cond_3_comp_param_2);
                node.SetAttribute("cond_3_command_id", _cond_3_command_id);
                node.SetAttribute("cond_3_command_code", _cond_3_command_code.ToString());
                node.SetAttribute("cond_3_cmd_parameters", _cond_3_parameters);

                if(_cond_3_comm_obj != null)
                {
                    node.SetAttribute("cond_3_comm_obj", _cond_3_comm_obj._index.ToString());
                }
            }

        }

        /// <summary>
        /// Public entry point for refreshing grid visibility, e.g. after init has set the fields
        /// directly without going through the setters.
        /// </summary>
        public void updateProperties()
        {
            // aggiorno la visibilità delle proprietà
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// For each dependent property it fetches the BrowsableAttribute from the type descriptor
        /// and overwrites the private field named by commonDefs.BrowsableField with the computed
        /// visibility. Command, comparison and first parameter follow the enable flag; the second
        /// parameter needs the flag and sendIfBetween. Example: cond_2_enable true with a
        /// comparison other than sendIfBetween shows cond_2_command, cond_2_comp and
        /// cond_2_comp_param but hides cond_2_comp_param_2. The property names used as keys must
        /// exist, or the indexer returns null and the Attributes access throws.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {                                                
            System.ComponentModel.PropertyDescriptorCollection p = TypeDescriptor.GetProperties(this);

            // cond_1_command
            BrowsableAttribute a = (System.ComponentModel.BrowsableAttribute) p["cond_1_command"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];            
            // The same FieldInfo lookup is repeated for each attribute; all target the field named
            // in commonDefs.
            FieldInfo f = a.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f.SetValue(a, (cond_1_enable));
            // cond_1_comp
            a = (System.ComponentModel.BrowsableAttribute)p["cond_1_comp"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f = a.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f.SetValue(a, (cond_1_enable));
            // cond_1_comp_param
            a = (System.ComponentModel.BrowsableAttribute)p["cond_1_comp_param"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f = a.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f.SetValue(a, (cond_1_enable));
            // cond_1_comp_param_2
            a = (System.ComponentModel.BrowsableAttribute)p["cond_1_comp_param_2"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f = a.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Example: enabled with sendIfBetween gives true; disabled with sendIfBetween gives
            // false, so the second bound never shows for a disabled condition.
            f.SetValue(a, (cond_1_comp == SysGenericGwKnxComparisonCondition.sendIfBetween) && cond_1_enable);



            // cond_2_command
            BrowsableAttribute b = (System.ComponentModel.BrowsableAttribute)p["cond_2_command"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];            
            // Condition 2 uses its own variables but the same rules as condition 1.
            FieldInfo f_2 = b.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f_2.SetValue(b, (cond_2_enable));
            // cond_2_comp
            b = (System.ComponentModel.BrowsableAttribute)p["cond_2_comp"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f_2 = b.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f_2.SetValue(b, (cond_2_enable));
            // cond_2_comp_param
            b = (System.ComponentModel.BrowsableAttribute)p["cond_2_comp_param"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f_2 = b.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f_2.SetValue(b, (cond_2_enable));
            // cond_2_comp_param_2
            b = (System.ComponentModel.BrowsableAttribute)p["cond_2_comp_param_2"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f_2 = b.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Same between-and-enabled rule as condition 1.
            f_2.SetValue(b, (cond_2_comp == SysGenericGwKnxComparisonCondition.sendIfBetween) && cond_2_enable);



            // cond_3_command
            BrowsableAttribute c = (System.ComponentModel.BrowsableAttribute)p["cond_3_command"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            // Condition 3 uses its own variables but the same rules as condition 1.
            FieldInfo f_3 = c.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f_3.SetValue(c, (cond_3_enable));
            // cond_3_comp
            c = (System.ComponentModel.BrowsableAttribute)p["cond_3_comp"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f_3 = c.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f_3.SetValue(c, (cond_3_enable));
            // cond_3_comp_param
            c = (System.ComponentModel.BrowsableAttribute)p["cond_3_comp_param"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f_3 = c.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            f_3.SetValue(c, (cond_3_enable));
            // cond_3_comp_param_2
            c = (System.ComponentModel.BrowsableAttribute)p["cond_3_comp_param_2"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            f_3 = c.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Same between-and-enabled rule as condition 1.
            f_3.SetValue(c, (cond_3_comp == SysGenericGwKnxComparisonCondition.sendIfBetween) && cond_3_enable);

        }

        /// <summary>
        /// After base.Clone the parent is assigned and each command goes through the getter and
        /// setter pair. If a command does not resolve, the getter returns null and the setter gives
        /// the clone command_id "" and code -1, even when the source still holds a non-empty id.
        /// </summary>
        public SysGenericGwFromKnx Clone()
        {
            SysGenericGwFromKnx a = (SysGenericGwFromKnx)base.Clone();
            a.parent = this.parent;
            a.cond_1_command = this.cond_1_command;
            a.cond_2_command = this.cond_2_command;
            a.cond_3_command = this.cond_3_command;
            return a;
        }


        #region properties

        /// <summary>
        /// Hidden from grid, grid view and JSON; the same object as the public _parent field.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysGenericGw parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Hidden; its value comes from the "index" attribute and is written back by both
        /// serializers.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Edited with KnxGroupEditor and shown as text through KnxGroupAddressConverter.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(20)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_group
        {
            get
            {
                return _KNX_group;
            }
            set
            {
                _KNX_group = value;
            }
        }


        /// <summary>
        /// Loaded from KNX_type and written by updateNode as an integer.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(21)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenericGwFromKnxType teleType
        {
            get
            {
                return _teleType;
            }
            set
            {
                _teleType = value;
            }
        }


        /// <summary>
        /// Always visible; its setter drives the visibility of the condition's other fields.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(30)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool cond_1_enable
        {
            get
            {
                return _cond_1_enable;
            }
            set
            {
                _cond_1_enable = value;

                // Needed so the grid hides or shows the dependent fields as soon as the flag
                // changes.
                UpdatePropertyGridVisibleItems();   // aggiorno la visibilità delle proprietà correlate
            }
        }



        /// <summary>
        /// Starts hidden and is made visible by UpdatePropertyGridVisibleItems when the condition
        /// is enabled. It is excluded from JSON because only the id and code are stored; the getter
        /// looks the command up again on every read, so it can return null if the system no longer
        /// has a match.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(31)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [JsonIgnore]
        public GenericCommandDesc cond_1_command
        {
            get
            {
                return GenericCommandDesc.getCommandFromSystem(_cond_1_command_id, _cond_1_command_code);
            }
            set
            {
                // A null assignment resets to the empty pair, so the serializers then skip this
                // condition's block.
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

        /// <summary>
        /// Its setter also refreshes visibility because cond_1_comp_param_2 depends on whether the
        /// value is sendIfBetween.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(33)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenericGwKnxComparisonCondition cond_1_comp
        {
            get
            {
                return _cond_1_comp;
            }
            set
            {
                _cond_1_comp = value;
                UpdatePropertyGridVisibleItems();   // aggiorno la visibilità delle proprietà correlate
            }
        }

        /// <summary>
        /// Free text stored unchanged; parsing or comparing it is not done in this class.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(34)]
        public string cond_1_comp_param
        {
            get
            {
                return _cond_1_comp_param;
            }
            set
            {
                _cond_1_comp_param = value;
            }
        }

        /// <summary>
        /// Second comparison value, made visible only for sendIfBetween.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(35)]
        public string cond_1_comp_param_2
        {
            get
            {
                return _cond_1_comp_param_2;
            }
            set
            {
                _cond_1_comp_param_2 = value;
            }
        }

        /// <summary>
        /// Hidden and never made visible by UpdatePropertyGridVisibleItems; it is read from and
        /// written to XML as cond_1_cmd_parameters.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(32)]
        [IgnoreGridView]
        public string cond_1_parameters
        {
            get
            {
                return _cond_1_parameters;
            }
            set
            {
                _cond_1_parameters = value;
            }
        }


        /// <summary>
        /// Same role for condition 2 as cond_1_enable.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(40)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool cond_2_enable
        {
            get
            {
                return _cond_2_enable;
            }
            set
            {
                _cond_2_enable = value;

                UpdatePropertyGridVisibleItems();   // aggiorno la visibilità delle proprietà correlate
            }
        }




        /// <summary>
        /// Same lookup and storage scheme as cond_1_command, using condition 2's id and code.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(41)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [JsonIgnore]
        public GenericCommandDesc cond_2_command
        {
            get
            {
                return GenericCommandDesc.getCommandFromSystem(_cond_2_command_id, _cond_2_command_code);
            }
            set
            {
                // A null value stores "" and -1, so the serializers skip condition 2.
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

        /// <summary>
        /// Setter refreshes visibility because cond_2_comp_param_2 depends on it.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(43)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenericGwKnxComparisonCondition cond_2_comp
        {
            get
            {
                return _cond_2_comp;
            }
            set
            {
                _cond_2_comp = value;
                UpdatePropertyGridVisibleItems();   // aggiorno la visibilità delle proprietà correlate
            }
        }

        [Browsable(false)]
        [PropertyOrder(44)]
        public string cond_2_comp_param
        {
            get
            {
                return _cond_2_comp_param;
            }
            set
            {
                _cond_2_comp_param = value;
            }
        }

        /// <summary>
        /// Shown only when condition 2 is enabled and its comparison is sendIfBetween.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(45)]
        public string cond_2_comp_param_2
        {
            get
            {
                return _cond_2_comp_param_2;
            }
            set
            {
                _cond_2_comp_param_2 = value;
            }
        }

        /// <summary>
        /// Kept out of the grid; persisted as cond_2_cmd_parameters.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(42)]
        [IgnoreGridView]
        public string cond_2_parameters
        {
            get
            {
                return _cond_2_parameters;
            }
            set
            {
                _cond_2_parameters = value;
            }
        }


        /// <summary>
        /// Same role for condition 3 as cond_1_enable.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool cond_3_enable
        {
            get
            {
                return _cond_3_enable;
            }
            set
            {
                _cond_3_enable = value;

                UpdatePropertyGridVisibleItems();   // aggiorno la visibilità delle proprietà correlate
            }
        }




        /// <summary>
        /// Same lookup and storage scheme as cond_1_command, using condition 3's id and code.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(51)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [JsonIgnore]
        public GenericCommandDesc cond_3_command
        {
            get
            {
                return GenericCommandDesc.getCommandFromSystem(_cond_3_command_id, _cond_3_command_code);
            }
            set
            {
                // A null value stores "" and -1, so the serializers skip condition 3.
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

        /// <summary>
        /// Setter refreshes visibility because cond_3_comp_param_2 depends on it.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(53)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenericGwKnxComparisonCondition cond_3_comp
        {
            get
            {
                return _cond_3_comp;
            }
            set
            {
                _cond_3_comp = value;
                UpdatePropertyGridVisibleItems();   // aggiorno la visibilità delle proprietà correlate
            }
        }

        [Browsable(false)]
        [PropertyOrder(54)]
        public string cond_3_comp_param
        {
            get
            {
                return _cond_3_comp_param;
            }
            set
            {
                _cond_3_comp_param = value;
            }
        }

        /// <summary>
        /// Shown only when condition 3 is enabled and its comparison is sendIfBetween.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(55)]
        public string cond_3_comp_param_2
        {
            get
            {
                return _cond_3_comp_param_2;
            }
            set
            {
                _cond_3_comp_param_2 = value;
            }
        }

        /// <summary>
        /// Kept out of the grid; persisted as cond_3_cmd_parameters.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(52)]
        [IgnoreGridView]
        public string cond_3_parameters
        {
            get
            {
                return _cond_3_parameters;
            }
            set
            {
                _cond_3_parameters = value;
            }
        }


        #endregion

    }
}
