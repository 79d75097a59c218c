/*
 * Holds one gateway event of a Belridor component and its editor. Each event has one active side,
 * an output group or a button with an action, and three condition blocks. Each block has an enable
 * flag, a comparison, a comparison parameter, and a command stored only as an id plus a numeric
 * code. init loads the event from XML attributes and resolves the output group or button through
 * the parent's project, so the parent must be assigned first. updateNode writes everything back,
 * and updateNodeForServer writes only the conditions whose command resolves. The collection editor
 * edits clones and keeps the result only when the dialog ends with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;

using Newtonsoft.Json;

using commComponents;
using commComponents.GlobalizedPropertyGrid;
using commComponents.Resources;



namespace sysComponents
{
    #region BELRIDOR EVENT CLASS
    
    #region SYSTEM BELRIDOR EVENTS ITEM
    
    /// <summary>
    /// One gateway event. _gateway_type decides whether the output side (_output_group) or the
    /// button side (_input_button, _button_action) is loaded, saved and shown in the property grid.
    /// </summary>
    public class SysBelridorCompGwEvent : CollectibleObject
    {
        #region private

        // parent of current element
        [JsonIgnore]
        public SysBelridorComp _parent;

        /// <summary>
        /// Not serialized to JSON; Clone hands the same delegate on to the copy.
        /// </summary>
        [JsonIgnore]
        public d_Refresh propEditorRefresh = null;

        /// <summary>
        /// Read from and written to the "label" attribute; the collection editor also shows it as
        /// the item text.
        /// </summary>
        private string _name;
        /// <summary>
        /// Read from and written to the "index" attribute; init requires that attribute to be
        /// numeric.
        /// </summary>
        private int _index;
        /// <summary>
        /// Starts as output, and init resets it to output before reading the attribute, so a
        /// missing or non-numeric "gateway_type" gives an output event.
        /// </summary>
        private SysBelridorComp.SysBelridorCompGwType _gateway_type = SysBelridorComp.SysBelridorCompGwType.output;
        /// <summary>
        /// Resolved in init from the "button_group" string through the parent's project; saved
        /// again as its ToString() text.
        /// </summary>
        private BelridorClasses.BelridorButton _input_button;
        private SysBelridorComp.SysBelridorButtonAction _button_action;

        /// <summary>
        /// Resolved in init from the "output_group" address through the parent's project; excluded
        /// from JSON and copied by reference in Clone.
        /// </summary>
        [JsonIgnore]
        private BelridorOutputParent _output_group;

        // Condition 1
        private bool _cond_1_enable;
        /// <summary>
        /// Comparison of condition 1, stored in XML as the integer value of the enum.
        /// </summary>
        private SysGenericGwKnxComparisonCondition _cond_1_comp;
        /// <summary>
        /// Free-text operand of the comparison; an empty string when the attribute is missing.
        /// </summary>
        private string _cond_1_comp_param;
        /// <summary>
        /// Together with _cond_1_command_code, this is the key that cond_1_command resolves into a
        /// GenericCommandDesc.
        /// </summary>
        private string _cond_1_command_id; // stored command identifier
        /// <summary>
        /// A value of -1 means no command, as set by init when the attribute is missing and by the
        /// cond_1_command setter on null.
        /// </summary>
        public int _cond_1_command_code;
        /// <summary>
        /// Saved under the attribute name "cond_1_cmd_parameters", not "cond_1_parameters".
        /// </summary>
        public string _cond_1_parameters;
        /// <summary>
        /// Not read by init. updateNodeForServer writes only its _index, as "cond_1_comm_obj", and
        /// only when it is not null.
        /// </summary>
        public CommunicationObject _cond_1_comm_obj;

        // Condition 2
        private bool _cond_2_enable;
        /// <summary>
        /// Condition 2 follows the same rules as condition 1, with the "cond_2_" attributes.
        /// </summary>
        private SysGenericGwKnxComparisonCondition _cond_2_comp;
        private string _cond_2_comp_param;
        private string _cond_2_command_id; // stored command identifier
        public int _cond_2_command_code;
        public string _cond_2_parameters;
        public CommunicationObject _cond_2_comm_obj;

        // Condition 3
        private bool _cond_3_enable;
        /// <summary>
        /// Condition 3 follows the same rules as condition 1, with the "cond_3_" attributes.
        /// </summary>
        private SysGenericGwKnxComparisonCondition _cond_3_comp;
        private string _cond_3_comp_param;
        private string _cond_3_command_id; // stored command identifier
        public int _cond_3_command_code;
        public string _cond_3_parameters;
        public CommunicationObject _cond_3_comm_obj;

        #endregion
        #region member functions
        /// <summary>
        /// Name used for a new event, taken from the localized resources.
        /// </summary>
        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysBelridorCompGwEvent.default_name;
        }
        
        /// <summary>
        /// The element last passed to init, kept after loading.
        /// </summary>
        public XmlElement XmlElement;
        
        /// <summary>
        /// Loads the event from a node that must be an XmlElement. GetAttribute returns an empty
        /// string for a missing attribute, so a missing or non-numeric "index" makes Int32.Parse
        /// throw FormatException.
        /// </summary>
        public void init(XmlNode node)
        {
            this.XmlElement = (XmlElement)node;
            _name = XmlElement.GetAttribute("label");
            _index = Int32.Parse(XmlElement.GetAttribute("index"));

            // The reset makes a repeated init fall back to output when the new node has no valid
            // gateway_type.
            _gateway_type = SysBelridorComp.SysBelridorCompGwType.output;
            if (XmlElement.Attributes["gateway_type"] != null)
            {
                int ii = 0;
                if (Int32.TryParse(XmlElement.GetAttribute("gateway_type").ToString(), out ii))
                {
                    // The cast does not check the value against the enum's members. For example,
                    // "1" is stored as whatever member has value 1.
                    _gateway_type = (SysBelridorComp.SysBelridorCompGwType)ii;
                }
            }
            
            // Only the side that matches the type is read. A type that is neither output nor
            // buttons loads neither side.
            if (_gateway_type == SysBelridorComp.SysBelridorCompGwType.output) {

                if (XmlElement.Attributes["output_group"] != null)
                {
                    string tempObj = XmlElement.GetAttribute("output_group").ToString();
                    // With no parent assigned, the lookup is skipped and the group keeps its
                    // previous value, null on a fresh object.
                    if (_parent != null)
                    {
                        // Looks the group up by the same address string that updateNode writes
                        // from BelridorOutput._address.
                        _output_group = _parent.getBelridorPrj().GetOutputForAddress(tempObj);
                    }
                }
            }
            else if (_gateway_type == SysBelridorComp.SysBelridorCompGwType.buttons)
            {
                if (XmlElement.Attributes["button_group"] != null)
                {
                    string tempObj = XmlElement.GetAttribute("button_group").ToString();
                    if (_parent != null)
                    {
                        // Looks the button up by the string that updateNode writes from
                        // _input_button.ToString().
                        _input_button = _parent.getBelridorPrj().GetButtonForAddress(tempObj);
                    }
                }

                // A missing or non-numeric "button_action" leaves the previous action unchanged.
                if (XmlElement.Attributes["button_action"] != null)
                {
                    int ii = 0;
                    if (Int32.TryParse(XmlElement.GetAttribute("button_action").ToString(), out ii))
                    {
                        _button_action = (SysBelridorComp.SysBelridorButtonAction)ii;
                    }
                }
            }

            #region Condition 1
            // Boolean.Parse accepts "True" or "False" in any case, which is what bool.ToString
            // writes in updateNode. Any other text throws. A missing attribute leaves the flag
            // unchanged.
            if (XmlElement.Attributes["cond_1_enable"] != null) { _cond_1_enable = Boolean.Parse(XmlElement.GetAttribute("cond_1_enable")); }

            // Unlike gateway_type, this uses Int32.Parse, so a non-numeric value throws instead of
            // being ignored.
            if (XmlElement.Attributes["cond_1_comp"] != null) { _cond_1_comp = (SysGenericGwKnxComparisonCondition)Int32.Parse(XmlElement.GetAttribute("cond_1_comp")); }
            if (XmlElement.Attributes["cond_1_comp_param"] != null) { _cond_1_comp_param = XmlElement.Attributes["cond_1_comp_param"].Value; } else { _cond_1_comp_param = ""; }

            // A missing id and code give "" and -1, the same state the cond_1_command setter
            // produces for null.
            if (XmlElement.Attributes["cond_1_command_id"] != null) { this._cond_1_command_id = XmlElement.Attributes["cond_1_command_id"].Value; } else { this._cond_1_command_id = ""; }
            if (XmlElement.Attributes["cond_1_command_code"] != null) { this._cond_1_command_code = Int32.Parse(XmlElement.Attributes["cond_1_command_code"].Value); } else { this._cond_1_command_code = -1; }
            if (XmlElement.Attributes["cond_1_cmd_parameters"] != null) { this._cond_1_parameters = XmlElement.Attributes["cond_1_cmd_parameters"].Value; } else { this._cond_1_parameters = ""; }
            #endregion
            #region Condition 2
            // Same parsing as condition 1: Boolean.Parse and Int32.Parse throw on bad text, and
            // missing strings default to "" and the code to -1.
            if (XmlElement.Attributes["cond_2_enable"] != null) { _cond_2_enable = Boolean.Parse(XmlElement.GetAttribute("cond_2_enable")); }

            if (XmlElement.Attributes["cond_2_comp"] != null) { _cond_2_comp = (SysGenericGwKnxComparisonCondition)Int32.Parse(XmlElement.GetAttribute("cond_2_comp")); }
            if (XmlElement.Attributes["cond_2_comp_param"] != null) { _cond_2_comp_param = XmlElement.Attributes["cond_2_comp_param"].Value; } else { _cond_2_comp_param = ""; }

            if (XmlElement.Attributes["cond_2_command_id"] != null) { this._cond_2_command_id = XmlElement.Attributes["cond_2_command_id"].Value; } else { this._cond_2_command_id = ""; }
            if (XmlElement.Attributes["cond_2_command_code"] != null) { this._cond_2_command_code = Int32.Parse(XmlElement.Attributes["cond_2_command_code"].Value); } else { this._cond_2_command_code = -1; }
            if (XmlElement.Attributes["cond_2_cmd_parameters"] != null) { this._cond_2_parameters = XmlElement.Attributes["cond_2_cmd_parameters"].Value; } else { this._cond_2_parameters = ""; }
            #endregion
            #region Condition 3
            // Same parsing as condition 1, for the "cond_3_" attributes.
            if (XmlElement.Attributes["cond_3_enable"] != null) { _cond_3_enable = Boolean.Parse(XmlElement.GetAttribute("cond_3_enable")); }

            if (XmlElement.Attributes["cond_3_comp"] != null) { _cond_3_comp = (SysGenericGwKnxComparisonCondition)Int32.Parse(XmlElement.GetAttribute("cond_3_comp")); }
            if (XmlElement.Attributes["cond_3_comp_param"] != null) { _cond_3_comp_param = XmlElement.Attributes["cond_3_comp_param"].Value; } else { _cond_3_comp_param = ""; }

            if (XmlElement.Attributes["cond_3_command_id"] != null) { this._cond_3_command_id = XmlElement.Attributes["cond_3_command_id"].Value; } else { this._cond_3_command_id = ""; }
            if (XmlElement.Attributes["cond_3_command_code"] != null) { this._cond_3_command_code = Int32.Parse(XmlElement.Attributes["cond_3_command_code"].Value); } else { this._cond_3_command_code = -1; }
            if (XmlElement.Attributes["cond_3_cmd_parameters"] != null) { this._cond_3_parameters = XmlElement.Attributes["cond_3_cmd_parameters"].Value; } else { this._cond_3_parameters = ""; }
            #endregion
        }

        /// <summary>
        /// Public entry point for refreshing grid visibility. init sets _gateway_type directly,
        /// without the property setter, so callers need this after loading.
        /// </summary>
        public void updateProperties()
        {
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// Funzione che si occupa di aggiornare la lista degli elementi visibili nella property grid.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            // These descriptors give access to the BrowsableAttribute objects that the grid
            // consults for each property.
            PropertyDescriptorCollection currentProps = TypeDescriptor.GetProperties(this);

            // Reflection writes the private field named by commonDefs.BrowsableField inside the
            // attribute. output_group stays visible only for output events. For example, with
            // buttons, output_group is hidden and input_button and button_action are shown.
            System.ComponentModel.BrowsableAttribute browseAttributes = (System.ComponentModel.BrowsableAttribute)currentProps["output_group"].Attributes[typeof(BrowsableAttribute)];
            browseAttributes.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browseAttributes, _gateway_type == SysBelridorComp.SysBelridorCompGwType.output);

            browseAttributes = (System.ComponentModel.BrowsableAttribute)currentProps["input_button"].Attributes[typeof(BrowsableAttribute)];
            browseAttributes.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browseAttributes, _gateway_type == SysBelridorComp.SysBelridorCompGwType.buttons);

            browseAttributes = (System.ComponentModel.BrowsableAttribute)currentProps["button_action"].Attributes[typeof(BrowsableAttribute)];
            browseAttributes.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browseAttributes, _gateway_type == SysBelridorComp.SysBelridorCompGwType.buttons);
        }

        /// <summary>
        /// Empty hook; nothing here runs after the system finishes loading.
        /// </summary>
        public void updateAfterSystemLoadFinished()
        {
        }
        
        /// <summary>
        /// Rewrites attributes on an existing node but never removes any, so attributes of a side
        /// that is no longer written keep their earlier values in the node.
        /// </summary>
        public void updateNode(ref XmlElement node) //write the XML property 
        {
            node.SetAttribute("label", this._name);
            node.SetAttribute("index", this._index.ToString());

            // The type is saved as its integer, which init reads back with TryParse.
            node.SetAttribute("gateway_type", ((int)this._gateway_type).ToString());
            // Any non-output type takes the else branch and writes button attributes, although
            // init reads them back only for the buttons type.
            if (this.gateway_type == SysBelridorComp.SysBelridorCompGwType.output)
            {
                // The group must actually be a BelridorOutput, or the cast throws
                // InvalidCastException. A null group writes no attribute, so any old value stays
                // in the node.
                if (this.output_group != null) { node.SetAttribute("output_group", ((BelridorClasses.BelridorOutput)this.output_group)._address); }
            }
            else
            {
                // The ToString() text written here is the key that init passes to
                // GetButtonForAddress.
                if (this._input_button != null) { node.SetAttribute("button_group", this._input_button.ToString()); }
                // The action is written even when no button is set.
                node.SetAttribute("button_action", ((int)this._button_action).ToString());
            }

            // Condition 1
            {
                // All three blocks are written whatever the enable flag says, so a disabled
                // condition keeps its settings across a save and reload.
                node.SetAttribute("cond_1_enable", this._cond_1_enable.ToString());
                node.SetAttribute("cond_1_comp", ((int)this._cond_1_comp).ToString());
                node.SetAttribute("cond_1_comp_param", this._cond_1_comp_param);
                node.SetAttribute("cond_1_command_id", this._cond_1_command_id);
                // -1 is written for no command, which init maps back to the same state.
                node.SetAttribute("cond_1_command_code", this._cond_1_command_code.ToString());
                node.SetAttribute("cond_1_cmd_parameters", this._cond_1_parameters);
            }
            // Condition 2
            {
                node.SetAttribute("cond_2_enable", this._cond_2_enable.ToString());
                node.SetAttribute("cond_2_comp", ((int)this._cond_2_comp).ToString());
                node.SetAttribute("cond_2_comp_param", this._cond_2_comp_param);
                node.SetAttribute("cond_2_command_id", this._cond_2_command_id);
                node.SetAttribute("cond_2_command_code", this._cond_2_command_code.ToString());
                node.SetAttribute("cond_2_cmd_parameters", this._cond_2_parameters);
            }
            // Condition 3
            {
                node.SetAttribute("cond_3_enable", this._cond_3_enable.ToString());
                node.SetAttribute("cond_3_comp", ((int)this._cond_3_comp).ToString());
                node.SetAttribute("cond_3_comp_param", this._cond_3_comp_param);
                node.SetAttribute("cond_3_command_id", this._cond_3_command_id);
                node.SetAttribute("cond_3_command_code", this._cond_3_command_code.ToString());
                node.SetAttribute("cond_3_cmd_parameters", this._cond_3_parameters);
            }
        }
        
        /// <summary>
        /// Same layout as updateNode, but each condition block is written only when its command
        /// resolves, and a resolved block also carries the index of its communication object.
        /// </summary>
        public void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());

            node.SetAttribute("gateway_type", ((int)_gateway_type).ToString());
            if (gateway_type == SysBelridorComp.SysBelridorCompGwType.output)
            {
                if (output_group != null) { node.SetAttribute("output_group", ((BelridorClasses.BelridorOutput)output_group)._address); }
            }
            else
            {
                if (_input_button != null) { node.SetAttribute("button_group", _input_button.ToString()); }
                node.SetAttribute("button_action", ((int)_button_action).ToString());
            }

            // Condition 1
            if (cond_1_command != null)
            {
                // Reached only when cond_1_command resolved through
                // GenericCommandDesc.getCommandFromSystem. An enabled condition whose command
                // cannot be resolved is left out entirely.
                node.SetAttribute("cond_1_enable", _cond_1_enable.ToString());
                node.SetAttribute("cond_1_comp", ((int)_cond_1_comp).ToString());
                node.SetAttribute("cond_1_comp_param", _cond_1_comp_param);
                node.SetAttribute("cond_1_command_id", _cond_1_command_id);
                node.SetAttribute("cond_1_command_code", _cond_1_command_code.ToString());
                node.SetAttribute("cond_1_cmd_parameters", _cond_1_parameters);
                // The communication object is identified by its _index. This attribute is written
                // only here, never by updateNode.
                if (_cond_1_comm_obj != null) { node.SetAttribute("cond_1_comm_obj", _cond_1_comm_obj._index.ToString()); }
            }
            // Condition 2
            if (cond_2_command != null)
            {
                // Written only when cond_2_command resolves, with the same layout as condition 1.
                node.SetAttribute("cond_2_enable", _cond_2_enable.ToString());
                node.SetAttribute("cond_2_comp", ((int)_cond_2_comp).ToString());
                node.SetAttribute("cond_2_comp_param", _cond_2_comp_param);
                node.SetAttribute("cond_2_command_id", _cond_2_command_id);
                node.SetAttribute("cond_2_command_code", _cond_2_command_code.ToString());
                node.SetAttribute("cond_2_cmd_parameters", _cond_2_parameters);
                if (_cond_2_comm_obj != null) { node.SetAttribute("cond_2_comm_obj", _cond_2_comm_obj._index.ToString()); }
            }
            // Condition 3
            if (cond_3_command != null)
            {
                // Written only when cond_3_command resolves, with the same layout as condition 1.
                node.SetAttribute("cond_3_enable", _cond_3_enable.ToString());
                node.SetAttribute("cond_3_comp", ((int)_cond_3_comp).ToString());
                node.SetAttribute("cond_3_comp_param", _cond_3_comp_param);
                node.SetAttribute("cond_3_command_id", _cond_3_command_id);
                node.SetAttribute("cond_3_command_code", _cond_3_command_code.ToString());
                node.SetAttribute("cond_3_cmd_parameters", _cond_3_parameters);
                if (_cond_3_comm_obj != null) { node.SetAttribute("cond_3_comm_obj", _cond_3_comm_obj._index.ToString()); }
            }
        }

        #endregion
        #region properties

        /// <summary>
        /// Hidden alias that returns the same parent as the parent property.
        /// </summary>
        [JsonIgnore]
        [Browsable(false)]
        public SysBelridorComp gatewayBelridor { get { return _parent; } }

        /// <summary>
        /// The parent of the current element.
        /// </summary>
        [JsonIgnore]
        [Browsable(false), IgnoreGridView]        
        public SysBelridorComp parent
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
        
        /// <summary>
        /// The identifying name of the current element.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(28)]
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

        [Browsable(false), IgnoreGridView]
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

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true), PropertyOrderAttribute(29)]
        public SysBelridorComp.SysBelridorCompGwType gateway_type
        {
            // Returns the stored type. init assigns the field directly, so reading this does not
            // refresh the grid.
            get
            {
                return _gateway_type;
            }
            set
            {
                // Storing first matters: UpdatePropertyGridVisibleItems reads _gateway_type to
                // decide which side is shown.
                _gateway_type = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// The output of the current element.
        /// </summary>
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        [Browsable(true), PropertyOrderAttribute(30)]
        [JsonIgnore]
        public BelridorOutputParent output_group
        {
            // Editable through MyBelridorEditor. The setter only stores the value; it is saved to
            // XML only while the type is output.
            get
            {
                return _output_group;
            }
            set
            {
                _output_group = value;
            }
        }

        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        [Browsable(true), PropertyOrderAttribute(31)]
        public BelridorClasses.BelridorButton input_button
        {
            // Unlike output_group, this property has no JsonIgnore.
            get
            {
                return _input_button;
            }
            set
            {
                _input_button = value;
            }
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true), PropertyOrderAttribute(32)]
        public SysBelridorComp.SysBelridorButtonAction button_action
        {
            get
            {
                return _button_action;
            }
            // Saved to XML only for non-output events; init reads it back only for the buttons
            // type.
            set
            {
                _button_action = value;
            }
        }

        
        // Condition 1
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true), PropertyOrderAttribute(40)]
        public bool cond_1_enable
        {
            // The flag is only stored and saved here; nothing in this class checks it before
            // writing a condition.
            get
            {
                return _cond_1_enable;
            }
            set
            {
                _cond_1_enable = value;
            }
        }

        /// <summary>
        /// The command of condition 1.
        /// </summary>
        [JsonIgnore]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true), PropertyOrderAttribute(41)]
        public GenericCommandDesc cond_1_command
        {
            // Nothing is cached: each read looks the command up again from the stored id and code.
            // Saving calls this getter too.
            get
            {
                return GenericCommandDesc.getCommandFromSystem(this._cond_1_command_id, this._cond_1_command_code);
            }
            set
            {
                // Only the id and the code are kept. Null clears them to "" and -1, the defaults
                // init uses.
                if (value != null)
                {
                    this._cond_1_command_id = value.id;
                    this._cond_1_command_code = value.command_code;
                }
                else
                {
                    this._cond_1_command_id = "";
                    this._cond_1_command_code = -1;
                }
            }
        }

        [Browsable(true), PropertyOrderAttribute(43)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenericGwKnxComparisonCondition cond_1_comp
        {
            // Comparison used with cond_1_comp_param, saved as its integer value.
            get
            {
                return _cond_1_comp;
            }
            set
            {
                _cond_1_comp = value;
            }
        }

        [Browsable(true), PropertyOrderAttribute(44)]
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
        /// Hidden from the grid, but saved and loaded as "cond_1_cmd_parameters".
        /// </summary>
        [Browsable(false), IgnoreGridView, PropertyOrderAttribute(42)]
        public string cond_1_parameters
        {
            get { return _cond_1_parameters; }
            set { _cond_1_parameters = value; }
        }


        // Condition 2
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true), PropertyOrderAttribute(50)]
        public bool cond_2_enable
        {
            get
            {
                return _cond_2_enable;
            }
            set
            {
                _cond_2_enable = value;
            }
        }

        [JsonIgnore]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true), PropertyOrderAttribute(51)]
        public GenericCommandDesc cond_2_command {
            get
            {
                // Resolved on each read from _cond_2_command_id and _cond_2_command_code.
                return GenericCommandDesc.getCommandFromSystem(this._cond_2_command_id, this._cond_2_command_code);
            }
            set
            {
                // Null clears the pair to "" and -1, as for condition 1.
                if (value != null)
                {
                    this._cond_2_command_id = value.id;
                    this._cond_2_command_code = value.command_code;
                }
                else
                {
                    this._cond_2_command_id = "";
                    this._cond_2_command_code = -1;
                }
            }
        }

        [Browsable(true), PropertyOrderAttribute(53)]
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
            }
        }

        [Browsable(true), PropertyOrderAttribute(54)]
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
        /// Hidden from the grid; stored as "cond_2_cmd_parameters".
        /// </summary>
        [Browsable(false), IgnoreGridView, PropertyOrderAttribute(52)]
        public string cond_2_parameters
        {
            get { return _cond_2_parameters; }
            set { _cond_2_parameters = value; }
        }


        // Condition 3
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true), PropertyOrderAttribute(60)]
        public bool cond_3_enable
        {
            get
            {
                return _cond_3_enable;
            }
            set
            {
                _cond_3_enable = value;
            }
        }

        [JsonIgnore]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true), PropertyOrderAttribute(61)]
        public GenericCommandDesc cond_3_command {
            get
            {
                // Resolved on each read from _cond_3_command_id and _cond_3_command_code.
                return GenericCommandDesc.getCommandFromSystem(this._cond_3_command_id, this._cond_3_command_code);
            }
            set
            {
                // Null clears the pair to "" and -1, as for condition 1.
                if (value != null)
                {
                    this._cond_3_command_id = value.id;
                    this._cond_3_command_code = value.command_code;
                }
                else
                {
                    this._cond_3_command_id = "";
                    this._cond_3_command_code = -1;
                }
            }
        }

        [Browsable(true), PropertyOrderAttribute(63)]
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
            }
        }

        [Browsable(true), PropertyOrderAttribute(64)]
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
        /// Hidden from the grid; stored as "cond_3_cmd_parameters".
        /// </summary>
        [Browsable(false), IgnoreGridView, PropertyOrderAttribute(62)]
        public string cond_3_parameters
        {
            get { return _cond_3_parameters; }
            set { _cond_3_parameters = value; }
        }

        /// <summary>
        /// Clone the current element, along with all its properties.
        /// </summary>
        /// <returns>The new element created.</returns>
        public SysBelridorCompGwEvent Clone()
        {
            // After the base copy, parent, propEditorRefresh and output_group are assigned on the
            // new event, so it refers to the same objects as the source.
            SysBelridorCompGwEvent newEvent = (SysBelridorCompGwEvent)base.Clone();
            newEvent.parent = this.parent;
            newEvent.propEditorRefresh = this.propEditorRefresh;
            newEvent.output_group = this.output_group;
            return newEvent;
        }       

        #endregion
        #endregion
    }

    #region Editor

    /// <summary>
    /// Editor for custom collection
    /// </summary>
    public class SysBelridorCompGwEventCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Modal style makes the grid call EditValue, which opens a dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The value must be a List&lt;SysBelridorCompGwEvent&gt;, or the cast throws. The list
        /// returned is the edited list on OK and the original on any other result.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider,
                                            object value)
        {
            // The editor only works when the edited property belongs to a SysBelridorComp; any other
            // instance throws InvalidCastException.
            SysBelridorComp logParent = (SysBelridorComp)context.Instance;            
            // The editor is told the item type and the owning component, presumably so that new
            // items can be created for it.
            CollectionEditorPlus collEd = new CollectionEditorPlus();
            collEd.SetObjType(typeof(SysBelridorCompGwEvent));
            collEd.SetObjParent(logParent);
            List<SysBelridorCompGwEvent> my_list = (List<SysBelridorCompGwEvent>)value;
                
            // Item text in the editor comes from getTextForObject.
            collEd.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            // The editor limits the collection to 64 events.
            collEd.max_elements = 64;
            collEd.my_list = my_list;
            // Cloning runs between saveStackCondition and restoreStackCondition, and the dialog
            // runs inside a second such pair.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            // The dialog works on clones, so edits do not touch the original events unless the
            // dialog returns OK.
            collEd.my_list = new List<SysBelridorCompGwEvent>();
            foreach (SysBelridorCompGwEvent elem in my_list)
            {
                SysBelridorCompGwEvent clone = elem.Clone();
                collEd.my_list.Add(clone);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            collEd.Populate();
            collEd.Text = "Editor Gateway";// editor name
            // Only OK replaces the value; cancelling returns the original list unchanged.
            if (collEd.ShowDialog() == DialogResult.OK)
            {
                value = collEd.my_list;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Returns the event's name, or the fixed text "fromBelridorItem" when the name is null or
        /// empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysBelridorCompGwEvent var = (SysBelridorCompGwEvent)obj;
            if (var.name != null && var.name != String.Empty) 
            { return var.name; }

            return "fromBelridorItem";
        }
    }

    #endregion

    #endregion
}
