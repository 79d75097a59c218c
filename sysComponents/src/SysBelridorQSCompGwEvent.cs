/*
 * Holds one gateway event of a Belridor component: a name, an index, a gateway type that picks
 * either an output group or an input button with a button action, and up to three conditions, each
 * pairing a comparison with a command id, code and parameters. init reads these values from an XML
 * node and resolves the stored group ids through the parent component's Belridor project, so
 * parent has to be set before init runs. updateNode writes the event back for the project.
 * updateNodeForServer writes a variant that leaves out each condition whose command does not
 * resolve. Attributes on the properties drive editing in the property grid, and the collection
 * editor below edits clones of the whole event list.
 */
using commComponents;
using static commComponents.GenericCommandDesc;
using commComponents.GlobalizedPropertyGrid;
using BelridorQSClasses;
using Newtonsoft.Json;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

namespace sysComponents
{
    //// Gateway Event for Belridor 
    public class SysBelridorQSCompGwEvent : CollectibleObject
    {
        /// <summary>
        /// Back-reference to the owning component. init uses it to resolve output and button ids,
        /// and Clone copies it by reference. JsonIgnore keeps it out of JSON, and the parent
        /// property below exposes the same field.
        /// </summary>
        [JsonIgnore]
        public SysBelridorComp _parent;

        //General parameters 
        private string _name;
        /// <summary>
        /// Position of the event, read from and written to the XML as text. It is hidden from the
        /// grid and not otherwise used here.
        /// </summary>
        private int _index;
        /// <summary>
        /// Chooses which target is live: output uses _output_group, and buttons uses _input_button
        /// and _button_action. init falls back to output when the attribute is missing or is not an
        /// integer.
        /// </summary>
        private SysBelridorComp.SysBelridorCompGwType _gateway_type; // 0:output - 1:inputbuttons
        private BelridorComponent _input_button;  // Input buttons
        /// <summary>
        /// Read in init only when the gateway type is buttons. Otherwise it keeps its current or
        /// default enum value.
        /// </summary>
        private SysBelridorComp.SysBelridorButtonAction _button_action;
        /// <summary>
        /// Stays null when the id is missing, when the type is not output, or when parent was not
        /// set before init.
        /// </summary>
        private BelridorOutput _output_group;

        //Condition 1: Input Gateway
        private bool _cond_1_enable;
        /// <summary>
        /// Stored in the XML as the enum's integer and cast back without a range check, so an
        /// unknown number survives as an unnamed enum value.
        /// </summary>
        private SysGenericGwKnxComparisonCondition _cond_1_comp;
        /// <summary>
        /// Text operand for the comparison. It is an empty string when the XML lacks it.
        /// </summary>
        private string _cond_1_comp_param;
        public string _cond_1_command_id;       // Command id 
        /// <summary>
        /// Together with the command id, this is passed to getCommandFromSystem. It is -1 when the
        /// XML has no code.
        /// </summary>
        public int _cond_1_command_code;
        /// <summary>
        /// Stored under the XML attribute cond_1_cmd_parameters, not cond_1_parameters.
        /// </summary>
        public string _cond_1_parameters;       // Command parameters 
        /// <summary>
        /// Only updateNodeForServer reads it, and only when it is not null, writing the object's
        /// _index. init does not load it.
        /// </summary>
        public CommunicationObject _cond_1_comm_obj;             //  corresponding comm object

        //Condition 2: Input Gateway
        private bool _cond_2_enable;
        /// <summary>
        /// Conditions 2 and 3 follow the same rules as condition 1: empty strings for missing text,
        /// -1 for a missing code, and the cmd_parameters attribute name for the parameters.
        /// </summary>
        private SysGenericGwKnxComparisonCondition _cond_2_comp;
        public string _cond_2_comp_param;
        public string _cond_2_command_id;       // Command id 
        public int _cond_2_command_code;
        public string _cond_2_parameters;       // Command parameters 
        public CommunicationObject _cond_2_comm_obj;             //  corresponding comm object

        //Condition 3: Input Gateway
        private bool _cond_3_enable;
        private SysGenericGwKnxComparisonCondition _cond_3_comp;
        public string _cond_3_comp_param;
        public string _cond_3_command_id;       // Command id 
        public int _cond_3_command_code;
        public string _cond_3_parameters;       // Command parameters 
        public CommunicationObject _cond_3_comm_obj;             //  corresponding comm object

        /// <summary>
        /// Keeps the node passed to init. The field shares its name with the System.Xml type, but
        /// in type positions, such as the cast in init and the parameters of the update methods,
        /// the name still resolves to the type.
        /// </summary>
        public System.Xml.XmlElement XmlElement;

        /// <summary>
        /// Returns the default name from the resource strings. The base class decides when it is
        /// used.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysBelridorQSCompGwEvent.default_name;
        }

        /// <summary>
        /// Loads the event from node and keeps node in XmlElement. label and index are required,
        /// and every other attribute is optional with a fallback. The output and button ids are
        /// read here, but they are resolved only if parent is already set.
        /// </summary>
        public void init(System.Xml.XmlNode node) {

            // General parameters
            XmlElement = (XmlElement)node;
            // GetAttribute returns an empty string when the attribute is absent, so a missing
            // label gives "" rather than null.
            _name = XmlElement.GetAttribute("label");
            // A missing index yields an empty string, so int.Parse throws FormatException here.
            // For example, index="3" gives 3.
            _index = int.Parse(XmlElement.GetAttribute("index"));

            // GW type 
            _gateway_type = SysBelridorComp.SysBelridorCompGwType.output;
            // TryParse leaves the output default in place for text such as "abc". Any integer is
            // cast without a range check.
            if (XmlElement.Attributes["gateway_type"] != null)
            {
                int grp = 0;
                if (int.TryParse(XmlElement.GetAttribute("gateway_type").ToString(), out grp))
                {
                    _gateway_type = (SysBelridorComp.SysBelridorCompGwType)grp;
                }
            }

            // Input group
            if( _gateway_type == SysBelridorComp.SysBelridorCompGwType.output )
            {
                if (XmlElement.Attributes["output_group"] != null)
                {
                    string groupid = XmlElement.GetAttribute("output_group").ToString();
                    // With no parent, the lookup is skipped and _output_group stays null even
                    // though the attribute was present.
                    if (_parent != null)
                    {
                        // Resolves the stored id through the Belridor project. The cast assumes the
                        // returned object is a BelridorOutput.
                        _output_group = this._parent.getBelridorQSPrj().GetOutputForID(groupid);
                    }
                }
            }
            else if( _gateway_type == SysBelridorComp.SysBelridorCompGwType.buttons )
            {
                // The button id and action are read only for the buttons type. Any other
                // non-output value loads neither.
                if (XmlElement.Attributes["button_group"] != null)
                {
                    string groupid = XmlElement.GetAttribute("button_group").ToString();
                    if (_parent != null)
                    {
                        _input_button = this._parent.getBelridorQSPrj().GetComponentForID(groupid);
                    }
                }

                // Action Button 
                if (XmlElement.Attributes["button_action"] != null)
                {
                    int bact = 0;
                    // An action that fails to parse keeps the previous _button_action value.
                    if (int.TryParse(XmlElement.GetAttribute("button_action").ToString(), out bact))
                    {
                        _button_action = (SysBelridorComp.SysBelridorButtonAction)bact;
                    }
                }
            }

            //Condition1
            if (XmlElement.Attributes["cond_1_enable"] != null)
                _cond_1_enable = bool.Parse(XmlElement.GetAttribute("cond_1_enable"));

            // cond_1_enable and cond_1_comp keep their current values when absent. Their parsers
            // throw on bad text instead of falling back. bool.Parse accepts True or False in any
            // letter case, which matches what updateNode writes.
            if (XmlElement.Attributes["cond_1_comp"] != null)
                _cond_1_comp = (SysGenericGwKnxComparisonCondition) int.Parse(XmlElement.GetAttribute("cond_1_comp"));

            // Missing text attributes become empty strings rather than null. An id read here is
            // null only after the cond_1_command setter has cleared it.
            if (XmlElement.Attributes["cond_1_comp_param"] != null)
                _cond_1_comp_param = XmlElement.Attributes["cond_1_comp_param"].Value;
            else
                _cond_1_comp_param = "";

            if (XmlElement.Attributes["cond_1_command_id"] != null)
                _cond_1_command_id = XmlElement.Attributes["cond_1_command_id"].Value;
            else
                _cond_1_command_id = "";

            // For example, an absent attribute gives -1 and "12" gives 12. Non-numeric text
            // throws.
            if (XmlElement.Attributes["cond_1_command_code"] != null)
                _cond_1_command_code = int.Parse(XmlElement.Attributes["cond_1_command_code"].Value);
            else
                _cond_1_command_code = -1;

            if (XmlElement.Attributes["cond_1_cmd_parameters"] != null) 
                _cond_1_parameters = XmlElement.Attributes["cond_1_cmd_parameters"].Value;
            else
                _cond_1_parameters = "";

            //Condition2
            if (XmlElement.Attributes["cond_2_enable"] != null)
                _cond_2_enable = bool.Parse(XmlElement.GetAttribute("cond_2_enable"));

            // Condition 2 repeats condition 1's parsing, throwing and defaults.
            if (XmlElement.Attributes["cond_2_comp"] != null)
                _cond_2_comp = (SysGenericGwKnxComparisonCondition)int.Parse(XmlElement.GetAttribute("cond_2_comp"));

            if (XmlElement.Attributes["cond_2_comp_param"] != null)
                _cond_2_comp_param = XmlElement.Attributes["cond_2_comp_param"].Value;
            else
                _cond_2_comp_param = "";

            if (XmlElement.Attributes["cond_2_command_id"] != null)
                _cond_2_command_id = XmlElement.Attributes["cond_2_command_id"].Value;
            else
                _cond_2_command_id = "";

            if (XmlElement.Attributes["cond_2_command_code"] != null)
                _cond_2_command_code = int.Parse(XmlElement.Attributes["cond_2_command_code"].Value);
            else
                _cond_2_command_code = -1;

            if (XmlElement.Attributes["cond_2_cmd_parameters"] != null)
                _cond_2_parameters = XmlElement.Attributes["cond_2_cmd_parameters"].Value;
            else
                _cond_2_parameters = "";

            //Condition3
            if (XmlElement.Attributes["cond_3_enable"] != null)
                _cond_3_enable = bool.Parse(XmlElement.GetAttribute("cond_3_enable"));

            // Condition 3 repeats condition 1's parsing, throwing and defaults.
            if (XmlElement.Attributes["cond_3_comp"] != null)
                _cond_3_comp = (SysGenericGwKnxComparisonCondition)int.Parse(XmlElement.GetAttribute("cond_3_comp"));

            if (XmlElement.Attributes["cond_3_comp_param"] != null)
                _cond_3_comp_param = XmlElement.Attributes["cond_3_comp_param"].Value;
            else
                _cond_3_comp_param = "";

            if (XmlElement.Attributes["cond_3_command_id"] != null)
                _cond_3_command_id = XmlElement.Attributes["cond_3_command_id"].Value;
            else
                _cond_3_command_id = "";

            if (XmlElement.Attributes["cond_3_command_code"] != null)
                _cond_3_command_code = int.Parse(XmlElement.Attributes["cond_3_command_code"].Value);
            else
                _cond_3_command_code = -1;

            if (XmlElement.Attributes["cond_3_cmd_parameters"] != null)
                _cond_3_parameters = XmlElement.Attributes["cond_3_cmd_parameters"].Value;
            else
                _cond_3_parameters = "";

        }

        /// <summary>
        /// Refreshes which gateway-target properties the grid shows. init sets _gateway_type
        /// directly without the setter, so this call is what brings the grid in line after loading.
        /// </summary>
        public void updateProperties()
        {
            // Hidden or not fields
            UpdatePropertyGridVisibleItems(); 
        }

        /// <summary>
        /// Switches grid visibility by changing BrowsableAttribute objects in place. The result is
        /// not stored on the event, so it reflects whichever event last ran this method.
        /// </summary>
        private void UpdatePropertyGridVisibleItems() {
            // Descriptors are taken for this instance. Each lookup below relies on the named
            // property existing and carrying a BrowsableAttribute.
            PropertyDescriptorCollection ppc_gw = TypeDescriptor.GetProperties(this);

            BrowsableAttribute attrBrTermCFlow = (BrowsableAttribute)ppc_gw["output_group"].Attributes[typeof(BrowsableAttribute)];
            // Writes the attribute's private field named by commonDefs.BrowsableField.
            // output_group is shown only for the output type. If GetField finds no such field, it
            // returns null and SetValue throws NullReferenceException.
            attrBrTermCFlow.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrBrTermCFlow, this._gateway_type == SysBelridorComp.SysBelridorCompGwType.output);

            // input_button and button_action are shown only for the buttons type. Any type other
            // than output and buttons therefore hides all three.
            attrBrTermCFlow = (BrowsableAttribute)ppc_gw["input_button"].Attributes[typeof(BrowsableAttribute)];
            attrBrTermCFlow.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrBrTermCFlow, this._gateway_type == SysBelridorComp.SysBelridorCompGwType.buttons);

            attrBrTermCFlow = (BrowsableAttribute)ppc_gw["button_action"].Attributes[typeof(BrowsableAttribute)];
            attrBrTermCFlow.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrBrTermCFlow, this._gateway_type == SysBelridorComp.SysBelridorCompGwType.buttons);
        }

        /// <summary>
        /// Writes the project form of the event, every condition included. Stale attributes already
        /// on the node are not removed.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            // Types and comparisons are written as their integer values, which init casts back, so
            // they round-trip.
            node.SetAttribute("label",_name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("gateway_type", ((int)_gateway_type).ToString());

            // Any type other than output takes the button branch, although init reads button
            // attributes only for the buttons type.
            if(this.gateway_type == SysBelridorComp.SysBelridorCompGwType.output)
            {
                if (_output_group != null)
                {
                    // The id is written as text. init later passes that text to GetOutputForID.
                    node.SetAttribute("output_group", _output_group._id.ToString());
                }
            }
            else
            {
                if (_input_button != null)
                {
                    node.SetAttribute("button_group", _input_button.comp_id.ToString());
                }
                // The action is written even when no button is set.
                node.SetAttribute("button_action", ((int)_button_action).ToString());
            }

            // Condizione 1
            {
                // bool.ToString writes True or False, which bool.Parse in init reads back.
                node.SetAttribute("cond_1_enable", _cond_1_enable.ToString());
                // Every condition is written whether or not it is enabled or its command resolves.
                // A missing code is written as -1.
                node.SetAttribute("cond_1_comp", ((int)_cond_1_comp).ToString());

                node.SetAttribute("cond_1_comp_param", _cond_1_comp_param);
                node.SetAttribute("cond_1_command_id", _cond_1_command_id);
                node.SetAttribute("cond_1_command_code", _cond_1_command_code.ToString());
                node.SetAttribute("cond_1_cmd_parameters", _cond_1_parameters);
            }

            // Condizione 2
            {
                node.SetAttribute("cond_2_enable", _cond_2_enable.ToString());
                node.SetAttribute("cond_2_comp", ((int)_cond_2_comp).ToString());

                node.SetAttribute("cond_2_comp_param", _cond_2_comp_param);
                node.SetAttribute("cond_2_command_id", _cond_2_command_id);
                node.SetAttribute("cond_2_command_code", _cond_2_command_code.ToString());
                node.SetAttribute("cond_2_cmd_parameters", _cond_2_parameters);
            }

            // Condizione 3
            {
                node.SetAttribute("cond_3_enable", _cond_3_enable.ToString());
                node.SetAttribute("cond_3_comp", ((int)_cond_3_comp).ToString());

                node.SetAttribute("cond_3_comp_param", _cond_3_comp_param);
                node.SetAttribute("cond_3_command_id", _cond_3_command_id);
                node.SetAttribute("cond_3_command_code", _cond_3_command_code.ToString());
                node.SetAttribute("cond_3_cmd_parameters", _cond_3_parameters);
            }

        }

        /// <summary>
        /// Differs from updateNode in two ways. A condition is written only when its command getter
        /// resolves, and that getter calls getCommandFromSystem on each read. A condition's comm
        /// object, when set, is also written as its _index.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("gateway_type", ((int)_gateway_type).ToString());

            if (this.gateway_type == SysBelridorComp.SysBelridorCompGwType.output)
            {
                if (output_group != null)
                {
                    // Here _id is read through the output_group property and passed without
                    // ToString.
                    node.SetAttribute("output_group", output_group._id);
                }
            }
            else
            {
                if (_input_button != null)
                {
                    node.SetAttribute("button_group", this._input_button.comp_id.ToString());
                }
                node.SetAttribute("button_action", ((int)_button_action).ToString());
            }

            // Condizione 1
            if (this.cond_1_command != null)
            {
                // The gate is the command, not the enable flag: a condition with enable True but
                // no resolvable command writes none of its attributes.
                node.SetAttribute("cond_1_enable", _cond_1_enable.ToString());
                node.SetAttribute("cond_1_comp", ((int)_cond_1_comp).ToString());

                node.SetAttribute("cond_1_comp_param", _cond_1_comp_param);
                node.SetAttribute("cond_1_command_id", _cond_1_command_id);
                node.SetAttribute("cond_1_command_code", _cond_1_command_code.ToString());
                node.SetAttribute("cond_1_cmd_parameters", _cond_1_parameters);

                // The comm object is optional. Without it, the condition is written with no
                // cond_1_comm_obj attribute.
                if (_cond_1_comm_obj != null)
                {
                    node.SetAttribute("cond_1_comm_obj", _cond_1_comm_obj._index.ToString());
                }
            }

            // Condizione 2
            if (this.cond_2_command != null)
            {
                node.SetAttribute("cond_2_enable", _cond_2_enable.ToString());
                node.SetAttribute("cond_2_comp", ((int)_cond_2_comp).ToString());

                node.SetAttribute("cond_2_comp_param", _cond_2_comp_param);
                node.SetAttribute("cond_2_command_id", _cond_2_command_id);
                node.SetAttribute("cond_2_command_code", _cond_2_command_code.ToString());
                node.SetAttribute("cond_2_cmd_parameters", _cond_2_parameters);

                // Conditions 2 and 3 use the same command gate and optional comm object as
                // condition 1.
                if (_cond_2_comm_obj != null)
                {
                    node.SetAttribute("cond_2_comm_obj", _cond_2_comm_obj._index.ToString());
                }
            }

            // Condizione 3
            if (this.cond_3_command != null)
            {
                node.SetAttribute("cond_3_enable", _cond_3_enable.ToString());
                node.SetAttribute("cond_3_comp", ((int)_cond_3_comp).ToString());

                node.SetAttribute("cond_3_comp_param", _cond_3_comp_param);
                node.SetAttribute("cond_3_command_id", _cond_3_command_id);
                node.SetAttribute("cond_3_command_code", _cond_3_command_code.ToString());
                node.SetAttribute("cond_3_cmd_parameters", _cond_3_parameters);

                if (_cond_3_comm_obj != null)
                {
                    node.SetAttribute("cond_3_comm_obj", _cond_3_comm_obj._index.ToString());
                }
            }

        }

        public void updateAfterSystemLoadFinished()
        {
        }

        #region Gettr Property

        // GETTERS
        [Browsable(false), JsonIgnore]
        public SysBelridorComp gatewayBelridor
        {
            // A second read-only name for the parent, hidden from the grid and from JSON.
            get {
                return this._parent;
            }
        }

        // Parent Apparatus
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysBelridorComp parent
        {
            // Setting parent after init does not resolve the stored ids. Only init performs those
            // lookups.
            get { return _parent; }
            set { _parent = value; }
        }

        // Name
        [PropertyOrder(28)]
        [Browsable(true)]
        public string name
        {
            // Used as the list label in the collection editor. A null or empty name falls back to
            // a fixed text.
            get { return _name; }
            set { _name = value; }
        }

        // Index
        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            // Hidden from both the grid and the grid view. It is persisted only through XML.
            get { return _index; }
            set { _index = value; }
        }

        // Gateway Type  
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [PropertyOrder(29)]
        public SysBelridorComp.SysBelridorCompGwType gateway_type
        {
            get { return this._gateway_type; }
            // Changing the type refreshes the grid right away. The old target references are kept,
            // and both save methods simply skip the one that does not match the type.
            set {
                this._gateway_type = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Browsable(true) is only the starting state. UpdatePropertyGridVisibleItems shows this
        /// property for the output type only.
        /// </summary>
        [PropertyOrder(30)]
        [Browsable(true)]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorOutput output_group
        {
            get { return _output_group; }
            set { _output_group = value; }
        }

        /// <summary>
        /// Shown in the grid only for the buttons type, after UpdatePropertyGridVisibleItems runs.
        /// </summary>
        [PropertyOrder(31)]
        [Browsable(true)]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorComponent input_button
        {
            get { return _input_button; }
            set { _input_button = value; }
        }


        /// <summary>
        /// Shown together with input_button, only for the buttons type.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [PropertyOrder(32)]
        public SysBelridorComp.SysBelridorButtonAction button_action
        {
            get { return this._button_action; }
            set { this._button_action = value; }
        }

        #endregion

        #region Condizione 1 

        // To check the condition
        [PropertyOrder(40)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool cond_1_enable
        {
            // Saved by both write methods. updateNodeForServer's condition gate checks the
            // command, not this flag.
            get { return this._cond_1_enable; }
            set { this._cond_1_enable = value; }
        }


        // Command 
        [Editor(typeof(GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [PropertyOrder(41)]
        [JsonIgnore]
        public GenericCommandDesc cond_1_command
        {
            get
            {
                // Not cached: each read passes the stored id and code to getCommandFromSystem, so
                // the result follows the system's current commands.
                return GenericCommandDesc.getCommandFromSystem(_cond_1_command_id, _cond_1_command_code);
            }
            set
            {
                // A non-null command copies both its id and its code.
                if (value != null)
                {
                    _cond_1_command_id = value.id;
                    _cond_1_command_code = value.command_code;
                }
                else
                {
                    // Null clears the id but leaves the code, so a later read passes a null id
                    // together with the old code.
                    _cond_1_command_id = null;
                }
            }
        }

        /// <summary>
        /// Order 43 places the comparison after the command (41). The hidden parameters property
        /// takes 42.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(43)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenericGwKnxComparisonCondition cond_1_comp
        {
            get { return this._cond_1_comp; }
            set { this._cond_1_comp = value; }
        }

        [Browsable(true)]
        [PropertyOrder(44)]
        public string cond_1_comp_param
        {
            get { return _cond_1_comp_param; }
            set { _cond_1_comp_param = value; }
        }


        /// <summary>
        /// Hidden from the grid and the grid view. It holds the text saved as cond_1_cmd_parameters
        /// and is not changed when the command changes.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(42)]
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

        #endregion

        #region Condizione 2 

        // To check the condition
        [PropertyOrder(50)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool cond_2_enable
        {
            get { return this._cond_2_enable; }
            set { this._cond_2_enable = value; }
        }

        // Command 
        [Editor(typeof(GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [PropertyOrder(51)]
        [JsonIgnore]
        public GenericCommandDesc cond_2_command
        {
            get
            {
                // Like condition 1, this is looked up on each read and never cached.
                return GenericCommandDesc.getCommandFromSystem(_cond_2_command_id, _cond_2_command_code);
            }
            set
            {
                // Assigning null leaves both id and code unchanged, unlike condition 1's setter,
                // which clears the id.
                if (value != null)
                {
                    _cond_2_command_id = value.id;
                    _cond_2_command_code = value.command_code;
                }
            }
        }

        /// <summary>
        /// Order 53 follows the command at 51. The hidden parameters property takes 52.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(53)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenericGwKnxComparisonCondition cond_2_comp
        {
            get { return this._cond_2_comp; }
            set { this._cond_2_comp = value; }
        }


        /// <summary>
        /// Free text compared according to cond_2_comp. It is saved as cond_2_comp_param.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(54)]
        public string cond_2_comp_param
        {
            get { return _cond_2_comp_param; }
            set { _cond_2_comp_param = value; }
        }


        /// <summary>
        /// Hidden parameters saved as cond_2_cmd_parameters. They are not touched by the command
        /// setter.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(52)]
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

        #endregion

        #region Condizione 3 

        // To check the condition
        [PropertyOrder(60)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool cond_3_enable
        {
            get { return this._cond_3_enable; }
            set { this._cond_3_enable = value; }
        }

        // Command 
        [Editor(typeof(GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [PropertyOrder(61)]
        [JsonIgnore]
        public GenericCommandDesc cond_3_command
        {
            get
            {
                // Looked up from the stored id and code on each read.
                return GenericCommandDesc.getCommandFromSystem(_cond_3_command_id, _cond_3_command_code);
            }
            set
            {
                // As with condition 2, null leaves id and code unchanged.
                if (value != null)
                {
                    _cond_3_command_id = value.id;
                    _cond_3_command_code = value.command_code;
                }
            }
        }

        /// <summary>
        /// Order 63 follows the command at 61. The hidden parameters property takes 62.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(63)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenericGwKnxComparisonCondition cond_3_comp
        {
            get { return this._cond_3_comp; }
            set { this._cond_3_comp = value; }
        }

        /// <summary>
        /// Free text compared according to cond_3_comp. It is saved as cond_3_comp_param.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(64)]
        public string cond_3_comp_param
        {
            get { return _cond_3_comp_param; }
            set { _cond_3_comp_param = value; }
        }

        /// <summary>
        /// Hidden parameters saved as cond_3_cmd_parameters. They are not touched by the command
        /// setter.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(62)]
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

        public SysBelridorQSCompGwEvent Clone()
        {
            // base.Clone does the copy, and parent is then set again by hand so the clone resolves
            // lookups against the same SysBelridorComp. The clone shares the same parent object
            // rather than getting a copy of it.
            SysBelridorQSCompGwEvent new_val = (SysBelridorQSCompGwEvent)base.Clone();
            new_val.parent = this.parent;
            return new_val;
        }

    }

    /// <summary>
    /// Opens a SysBelridorComp's gateway-event list in a modal collection editor and returns either
    /// the edited list or the original one.
    /// </summary>
    public class SysBelridorQSCompGwEventCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Modal style makes the property grid show an ellipsis button that calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        // Displays the UI for value selection.
        public override object EditValue(ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            // context.Instance must be the owning SysBelridorComp. Any other owner makes this cast
            // throw.
            SysBelridorComp parent = (SysBelridorComp)context.Instance;
            // Before the list is populated, the editor is given the item type, the owning
            // component, a label callback and a 64-item cap.
            CollectionEditorPlus ceg;
            ceg = new CollectionEditorPlus();
            ceg.SetObjType(typeof(SysBelridorQSCompGwEvent));
            ceg.SetObjParent(parent);
            // value must be a List<SysBelridorQSCompGwEvent>. A null value makes the foreach below
            // throw.
            List<SysBelridorQSCompGwEvent> value_cast = (List<SysBelridorQSCompGwEvent>)value;
            ceg.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            ceg.max_elements = 64; // Component limit for GW events 

            ceg.Text = "Editor Gateway";
            // First check if Ctrl+Z
            // post state on empty stack.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            // The editor works on clones, so edits stay off the original events until OK. Clone
            // keeps each copy's parent, so lookups still go through the same component.
            ceg.my_list = new List<SysBelridorQSCompGwEvent>();
            foreach (SysBelridorQSCompGwEvent comp in value_cast)
            {
                SysBelridorQSCompGwEvent copy = comp.Clone();
                ceg.my_list.Add(copy);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            // Do not remove, nxt instruction causes start collection editing.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            ceg.Populate();
            // On OK, the edited list replaces the old one as the returned value. On any other
            // result, the original list is returned unchanged and the clones are dropped.
            if (ceg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // value is IList with a unique Type
                value = ceg.my_list;
            }
            return value;
        } 

        /// <summary>
        /// Label callback for list entries. obj must be a SysBelridorQSCompGwEvent, or the cast
        /// throws. An event named "Scene" is shown as Scene.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysBelridorQSCompGwEvent struct_item = (SysBelridorQSCompGwEvent)obj;
            if (struct_item.name != null && struct_item.name != String.Empty)
            {
                return struct_item.name;
            }
            else
            {
                // The fallback is a fixed literal. It is not taken from the resource strings that
                // GetDefaultName uses.
                return "fromBelridorQSItem";
            }
        }
    }

}
