/*
 * A four-button widget keeps, for each button, a command id, a command code, a parameter text and
 * a colour, and mirrors each of them in its XML configuration node. init has to run first. It
 * defines eight graphic states (a normal and a pressed one per button), passes the node to the
 * base class, and then parses the per-button attributes. Every property setter writes its value
 * back to the same node. The colour and size setters also push the value to the displayed object
 * through set_qt_obj_property. generateCommunicationObj later reads the four commands back and
 * stamps the index of each one's main communication object onto an export element.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using sysComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Xml;
using Utils;

namespace UIComponents
{
    [IsAWidget]
    [UIComponentPriority(200, 10)]
    public class UIMultibuttonTrendLine : UIflashObj
    {
        /// <summary>
        /// The id, code and parameter fields for button 1 follow the same pattern as buttons 2–4.
        /// An empty id paired with code -1 means no command, both when init finds no attribute and
        /// when the property setter receives null.
        /// </summary>
        private string _command_id1;
        private int _command_code1;
        private string _cmd_params1;
        public string _successEnter_command_id;
        public int _successEnter_command_code;
        public string _successEnter_command_parameters;
        private string _command_id2;
        private int _command_code2;
        private string _cmd_params2;
        private string _command_id3;
        private int _command_code3;
        private string _cmd_params3;
        private string _command_id4;
        private int _command_code4;
        private string _cmd_params4;
        /// <summary>
        /// Each colour stays null until init finds a non-empty btnNColor attribute or the property
        /// setter assigns a value. The grid's DefaultValue of 0,0,0 does not initialise the field.
        /// </summary>
        private MyColor _btn1Color;
        private MyColor _btn2Color;
        private MyColor _btn3Color;
        private MyColor _btn4Color;
        /// <summary>
        /// Loaded from size_type in init. The SizeType setter lets it hold only big.
        /// </summary>
        private UIWidgetSizeTypeEnum _SizeType;

        public override void init(XmlNode _XmlCfg, int page, int funct)
        {
            ((PropertyOrderAttribute)TypeDescriptor.GetProperties(this)["Graphic"].Attributes[typeof(PropertyOrderAttribute)]).Order = 29;
            // The list is cleared first so that calling init again does not append a second set of
            // eight states. Each pair shares one default image name: the normal states use
            // switch_0_0 and the pressed states use switch_0_1.
            _graphicStates.Clear();
            _graphicStates.Add(new UIGraphicState("Button1", custom: false, "switch_0_0"));
            _graphicStates.Add(new UIGraphicState("Button1_Pressed", custom: false, "switch_0_1"));
            _graphicStates.Add(new UIGraphicState("Button2", custom: false, "switch_0_0"));
            _graphicStates.Add(new UIGraphicState("Button2_Pressed", custom: false, "switch_0_1"));
            _graphicStates.Add(new UIGraphicState("Button3", custom: false, "switch_0_0"));
            _graphicStates.Add(new UIGraphicState("Button3_Pressed", custom: false, "switch_0_1"));
            _graphicStates.Add(new UIGraphicState("Button4", custom: false, "switch_0_0"));
            _graphicStates.Add(new UIGraphicState("Button4_Pressed", custom: false, "switch_0_1"));
            // The images are updated from the new states before base.init receives the node.
            UpdateImagesInInterface();
            base.init(_XmlCfg, page, funct);
            // A missing id attribute becomes an empty string, so later comparisons never see null.
            if (_XmlCfg.Attributes["command_id1"] != null)
            {
                _command_id1 = _XmlCfg.Attributes["command_id1"].Value;
            }
            else
            {
                _command_id1 = "";
            }
            if (_XmlCfg.Attributes["command_code1"] != null)
            {
                // int.Parse throws FormatException on non-numeric text, so a malformed
                // command_code1 stops init before the remaining attributes are read.
                _command_code1 = int.Parse(_XmlCfg.Attributes["command_code1"].Value);
            }
            else
            {
                _command_code1 = -1;
            }
            // When the attribute exists it takes priority, and every CDATA child of the node is
            // removed, not just one. From then on the attribute is the only stored copy, and the
            // later button blocks see the node without any CDATA.
            if (_XmlCfg.Attributes["cmd_params1"] != null)
            {
                _cmd_params1 = _XmlCfg.Attributes["cmd_params1"].Value;
                IEnumerable<XmlNode> enumerable = from xn in _XmlCfg.ChildNodes.OfType<XmlNode>()
                    where xn.NodeType == XmlNodeType.CDATA
                    select xn;
                // Count() runs the query once here, and the foreach runs it again while removing
                // the matching children.
                if (enumerable.Count() > 0)
                {
                    foreach (XmlNode item in enumerable)
                    {
                        _XmlCfg.RemoveChild(item);
                    }
                }
            }
            else
            {
                // The fallback takes the text of the first CDATA child. With no cmd_paramsN
                // attributes at all and a single CDATA child, each of the four else branches reads
                // that same child, so all four buttons get identical parameter text.
                IEnumerable<XmlNode> enumerable2 = from xn in _XmlCfg.ChildNodes.OfType<XmlNode>()
                    where xn.NodeType == XmlNodeType.CDATA
                    select xn;
                if (enumerable2.Count() > 0)
                {
                    // If there is no CDATA child either, the field keeps its previous value, which
                    // is null on the first init.
                    _cmd_params1 = enumerable2.First().Value;
                }
            }
            // Button 2 is parsed exactly like button 1: empty id and code -1 by default, and the
            // attribute wins over CDATA.
            if (_XmlCfg.Attributes["command_id2"] != null)
            {
                _command_id2 = _XmlCfg.Attributes["command_id2"].Value;
            }
            else
            {
                _command_id2 = "";
            }
            if (_XmlCfg.Attributes["command_code2"] != null)
            {
                _command_code2 = int.Parse(_XmlCfg.Attributes["command_code2"].Value);
            }
            else
            {
                _command_code2 = -1;
            }
            // At this point a cmd_params1 attribute may already have removed the CDATA, in which
            // case the else branch finds nothing and _cmd_params2 is left unchanged.
            if (_XmlCfg.Attributes["cmd_params2"] != null)
            {
                _cmd_params2 = _XmlCfg.Attributes["cmd_params2"].Value;
                IEnumerable<XmlNode> enumerable3 = from xn in _XmlCfg.ChildNodes.OfType<XmlNode>()
                    where xn.NodeType == XmlNodeType.CDATA
                    select xn;
                if (enumerable3.Count() > 0)
                {
                    foreach (XmlNode item2 in enumerable3)
                    {
                        _XmlCfg.RemoveChild(item2);
                    }
                }
            }
            else
            {
                IEnumerable<XmlNode> enumerable4 = from xn in _XmlCfg.ChildNodes.OfType<XmlNode>()
                    where xn.NodeType == XmlNodeType.CDATA
                    select xn;
                if (enumerable4.Count() > 0)
                {
                    _cmd_params2 = enumerable4.First().Value;
                }
            }
            // Button 3 follows the same rules as buttons 1 and 2.
            if (_XmlCfg.Attributes["command_id3"] != null)
            {
                _command_id3 = _XmlCfg.Attributes["command_id3"].Value;
            }
            else
            {
                _command_id3 = "";
            }
            if (_XmlCfg.Attributes["command_code3"] != null)
            {
                _command_code3 = int.Parse(_XmlCfg.Attributes["command_code3"].Value);
            }
            else
            {
                _command_code3 = -1;
            }
            if (_XmlCfg.Attributes["cmd_params3"] != null)
            {
                _cmd_params3 = _XmlCfg.Attributes["cmd_params3"].Value;
                IEnumerable<XmlNode> enumerable5 = from xn in _XmlCfg.ChildNodes.OfType<XmlNode>()
                    where xn.NodeType == XmlNodeType.CDATA
                    select xn;
                if (enumerable5.Count() > 0)
                {
                    foreach (XmlNode item3 in enumerable5)
                    {
                        _XmlCfg.RemoveChild(item3);
                    }
                }
            }
            else
            {
                IEnumerable<XmlNode> enumerable6 = from xn in _XmlCfg.ChildNodes.OfType<XmlNode>()
                    where xn.NodeType == XmlNodeType.CDATA
                    select xn;
                if (enumerable6.Count() > 0)
                {
                    _cmd_params3 = enumerable6.First().Value;
                }
            }
            // Button 4 follows the same rules as buttons 1 and 2.
            if (_XmlCfg.Attributes["command_id4"] != null)
            {
                _command_id4 = _XmlCfg.Attributes["command_id4"].Value;
            }
            else
            {
                _command_id4 = "";
            }
            if (_XmlCfg.Attributes["command_code4"] != null)
            {
                _command_code4 = int.Parse(_XmlCfg.Attributes["command_code4"].Value);
            }
            else
            {
                _command_code4 = -1;
            }
            if (_XmlCfg.Attributes["cmd_params4"] != null)
            {
                _cmd_params4 = _XmlCfg.Attributes["cmd_params4"].Value;
                IEnumerable<XmlNode> enumerable7 = from xn in _XmlCfg.ChildNodes.OfType<XmlNode>()
                    where xn.NodeType == XmlNodeType.CDATA
                    select xn;
                if (enumerable7.Count() > 0)
                {
                    foreach (XmlNode item4 in enumerable7)
                    {
                        _XmlCfg.RemoveChild(item4);
                    }
                }
            }
            else
            {
                IEnumerable<XmlNode> enumerable8 = from xn in _XmlCfg.ChildNodes.OfType<XmlNode>()
                    where xn.NodeType == XmlNodeType.CDATA
                    select xn;
                if (enumerable8.Count() > 0)
                {
                    _cmd_params4 = enumerable8.First().Value;
                }
            }
            // Colours are assigned only when the attribute is present and non-empty. An empty
            // btn1Color="" leaves the field at its earlier value instead of clearing it. One local
            // variable is reused for all four lookups.
            XmlAttribute xmlAttribute = _XmlCfg.Attributes["btn1Color"];
            if (xmlAttribute != null && !string.IsNullOrEmpty(xmlAttribute.Value))
            {
                _btn1Color = new MyColor(xmlAttribute.Value);
            }
            xmlAttribute = _XmlCfg.Attributes["btn2Color"];
            if (xmlAttribute != null && !string.IsNullOrEmpty(xmlAttribute.Value))
            {
                _btn2Color = new MyColor(xmlAttribute.Value);
            }
            xmlAttribute = _XmlCfg.Attributes["btn3Color"];
            if (xmlAttribute != null && !string.IsNullOrEmpty(xmlAttribute.Value))
            {
                _btn3Color = new MyColor(xmlAttribute.Value);
            }
            xmlAttribute = _XmlCfg.Attributes["btn4Color"];
            if (xmlAttribute != null && !string.IsNullOrEmpty(xmlAttribute.Value))
            {
                _btn4Color = new MyColor(xmlAttribute.Value);
            }
            // The cast throws InvalidCastException if the configuration node is not an element,
            // for example a document or text node.
            XmlElement xe = (XmlElement)_XmlCfg;
            // big is passed as the fallback, so a node without size_type is treated as big.
            _SizeType = xe.GetAttributeAsEnum("size_type", UIWidgetSizeTypeEnum.big);
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(20)]
        [Browsable(true)]
        public UIWidgetSizeTypeEnum SizeType
        {
            get
            {
                return _SizeType;
            }
            set
            {
                // Every value other than big is replaced with big before it is stored. Setting
                // small therefore writes size_type="big" and sends "big" to the displayed object.
                if (value !=  UIWidgetSizeTypeEnum.big)
                {
                    value = UIWidgetSizeTypeEnum.big;
                }

                _SizeType = value;
                ((XmlElement)my_node).SetAttribute("size_type", _SizeType.ToString());
                // The XML attribute is updated before the displayed object receives the new size
                // under the property name sizeType.
                set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
            }
        }

        /// <summary>
        /// This override adds nothing to the base behaviour.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        [Browsable(true)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [PropertyOrder(100)]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        public GenericCommandDesc btn1_command
        {
            get
            {
                // The descriptor is rebuilt on every read from the stored id and code, so the grid
                // and generateCommunicationObj always see the pair that was saved last.
                return GenericCommandDesc.getCommandFromSystem(_command_id1, _command_code1);
            }
            set
            {
                // Clearing the command stores the same empty id and -1 code that init uses for a
                // missing attribute.
                if (value == null)
                {
                    _command_id1 = string.Empty;
                    _command_code1 = -1;
                }
                else
                {
                    _command_id1 = value.id;
                    _command_code1 = value.command_code;
                }
                ((XmlElement)my_node).SetAttribute("command_id1", _command_id1);
                ((XmlElement)my_node).SetAttribute("command_code1", _command_code1.ToString());
            }
        }

        /// <summary>
        /// The property is hidden from the grid, so parameter text can only be set through code or
        /// loaded in init. All four parameter properties share PropertyOrder 11.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(11)]
        public string btn1_parameters
        {
            get
            {
                return _cmd_params1;
            }
            set
            {
                // A null value is stored as an empty string, so the attribute is always written
                // and a later init takes the attribute path instead of the CDATA fallback.
                _cmd_params1 = value ?? string.Empty;
                ((XmlElement)my_node).SetAttribute("cmd_params1", _cmd_params1);
            }
        }

        [Browsable(true)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [PropertyOrder(110)]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        public GenericCommandDesc btn2_command
        {
            get
            {
                // Reads button 2's command the same way btn1_command does, from _command_id2 and
                // _command_code2.
                return GenericCommandDesc.getCommandFromSystem(_command_id2, _command_code2);
            }
            set
            {
                // Null clears button 2 to an empty id and -1. Both attributes are written either
                // way, so the node holds command_code2="-1" after a clear.
                if (value == null)
                {
                    _command_id2 = string.Empty;
                    _command_code2 = -1;
                }
                else
                {
                    _command_id2 = value.id;
                    _command_code2 = value.command_code;
                }
                ((XmlElement)my_node).SetAttribute("command_id2", _command_id2);
                ((XmlElement)my_node).SetAttribute("command_code2", _command_code2.ToString());
            }
        }

        [Browsable(false)]
        [PropertyOrder(11)]
        public string btn2_parameters
        {
            get
            {
                return _cmd_params2;
            }
            set
            {
                // Null becomes an empty string, as for button 1.
                _cmd_params2 = value ?? string.Empty;
                ((XmlElement)my_node).SetAttribute("cmd_params2", _cmd_params2);
            }
        }

        [Browsable(true)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [PropertyOrder(120)]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        public GenericCommandDesc btn3_command
        {
            get
            {
                // Reads button 3's command from _command_id3 and _command_code3.
                return GenericCommandDesc.getCommandFromSystem(_command_id3, _command_code3);
            }
            set
            {
                // Clearing and writing work as for button 1, using the command_id3 and
                // command_code3 attributes.
                if (value == null)
                {
                    _command_id3 = string.Empty;
                    _command_code3 = -1;
                }
                else
                {
                    _command_id3 = value.id;
                    _command_code3 = value.command_code;
                }
                ((XmlElement)my_node).SetAttribute("command_id3", _command_id3);
                ((XmlElement)my_node).SetAttribute("command_code3", _command_code3.ToString());
            }
        }

        [Browsable(false)]
        [PropertyOrder(11)]
        public string btn3_parameters
        {
            get
            {
                return _cmd_params3;
            }
            set
            {
                // Null becomes an empty string, as for button 1.
                _cmd_params3 = value ?? string.Empty;
                ((XmlElement)my_node).SetAttribute("cmd_params3", _cmd_params3);
            }
        }

        [Browsable(true)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [PropertyOrder(130)]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        public GenericCommandDesc btn4_command
        {
            get
            {
                // Reads button 4's command from _command_id4 and _command_code4.
                return GenericCommandDesc.getCommandFromSystem(_command_id4, _command_code4);
            }
            set
            {
                // Clearing and writing work as for button 1, using the command_id4 and
                // command_code4 attributes.
                if (value == null)
                {
                    _command_id4 = string.Empty;
                    _command_code4 = -1;
                }
                else
                {
                    _command_id4 = value.id;
                    _command_code4 = value.command_code;
                }
                ((XmlElement)my_node).SetAttribute("command_id4", _command_id4);
                ((XmlElement)my_node).SetAttribute("command_code4", _command_code4.ToString());
            }
        }

        [Browsable(false)]
        [PropertyOrder(11)]
        public string btn4_parameters
        {
            get
            {
                return _cmd_params4;
            }
            set
            {
                // Null becomes an empty string, as for button 1.
                _cmd_params4 = value ?? string.Empty;
                ((XmlElement)my_node).SetAttribute("cmd_params4", _cmd_params4);
            }
        }

        /// <summary>
        /// The same colour pattern is repeated for btn2Color to btn4Color. Multi-selection is
        /// disabled, so the editor changes the colour of one widget at a time.
        /// </summary>
        [MultiSelect(SupportMultiSelect = false)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        [Browsable(true)]
        [PropertyOrder(200)]
        public virtual MyColor btn1Color
        {
            get
            {
                return _btn1Color;
            }
            set
            {
                // The setter calls value.ToString() and GetHexString(), so a null value throws
                // NullReferenceException after the field has already been set.
                _btn1Color = value;
                ((XmlElement)my_node).SetAttribute("btn1Color", value.ToString());
                // Two text forms are used: the XML node stores MyColor.ToString(), which init
                // reads back through the MyColor(string) constructor, while the displayed object
                // receives the hex form.
                set_qt_obj_property(_guid, "btn1Color", value.GetHexString());
            }
        }

        [MultiSelect(SupportMultiSelect = false)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        [Browsable(true)]
        [PropertyOrder(201)]
        public virtual MyColor btn2Color
        {
            get
            {
                return _btn2Color;
            }
            set
            {
                // Button 2's colour is stored and pushed in the same two formats as button 1.
                _btn2Color = value;
                ((XmlElement)my_node).SetAttribute("btn2Color", value.ToString());
                set_qt_obj_property(_guid, "btn2Color", value.GetHexString());
            }
        }

        [MultiSelect(SupportMultiSelect = false)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        [Browsable(true)]
        [PropertyOrder(202)]
        public virtual MyColor btn3Color
        {
            get
            {
                return _btn3Color;
            }
            set
            {
                // Button 3's colour is stored and pushed in the same two formats as button 1.
                _btn3Color = value;
                ((XmlElement)my_node).SetAttribute("btn3Color", value.ToString());
                set_qt_obj_property(_guid, "btn3Color", value.GetHexString());
            }
        }

        [MultiSelect(SupportMultiSelect = false)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        [Browsable(true)]
        [PropertyOrder(203)]
        public virtual MyColor btn4Color
        {
            get
            {
                return _btn4Color;
            }
            set
            {
                // Button 4's colour is stored and pushed in the same two formats as button 1.
                _btn4Color = value;
                ((XmlElement)my_node).SetAttribute("btn4Color", value.ToString());
                set_qt_obj_property(_guid, "btn4Color", value.GetHexString());
            }
        }

        /// <summary>
        /// Buttons 1 to 4 map to the attributes comm_objA to comm_objD on the export element. The
        /// method returns true in every case that does not throw.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement obj_elem = (XmlElement)oggetto;
            // The local variable named btn1_command is reused in turn for buttons 2, 3 and 4.
            GenericCommandDesc btn1_command = this.btn1_command;
            if (btn1_command != null && btn1_command.parent != null)
            {
                // The parent is looked up by reflection through a field named _main_comm_object,
                // which GetField(string) finds only if it is public. When the parent has no such
                // field, the button is skipped.
                FieldInfo field = btn1_command.parent.GetType().GetField("_main_comm_object");
                if (field != (FieldInfo)null)
                {
                    // The cast throws InvalidCastException if the field holds something other than
                    // a CommunicationObject.
                    CommunicationObject communicationObject = (CommunicationObject)field.GetValue(btn1_command.parent);
                    if (communicationObject != null)
                    {
                        // A button with no command, parent or communication object leaves its
                        // comm_objX attribute as it was on the element; it is neither set nor
                        // removed.
                        obj_elem.SetAttribute("comm_objA", communicationObject._index.ToString());
                    }
                }
            }
            btn1_command = this.btn2_command;
            if (btn1_command != null && btn1_command.parent != null)
            {
                FieldInfo field2 = btn1_command.parent.GetType().GetField("_main_comm_object");
                if (field2 != (FieldInfo)null)
                {
                    CommunicationObject communicationObject2 = (CommunicationObject)field2.GetValue(btn1_command.parent);
                    if (communicationObject2 != null)
                    {
                        // Button 2's index goes into comm_objB.
                        obj_elem.SetAttribute("comm_objB", communicationObject2._index.ToString());
                    }
                }
            }
            btn1_command = this.btn3_command;
            if (btn1_command != null && btn1_command.parent != null)
            {
                FieldInfo field3 = btn1_command.parent.GetType().GetField("_main_comm_object");
                if (field3 != (FieldInfo)null)
                {
                    CommunicationObject communicationObject3 = (CommunicationObject)field3.GetValue(btn1_command.parent);
                    if (communicationObject3 != null)
                    {
                        // Button 3's index goes into comm_objC.
                        obj_elem.SetAttribute("comm_objC", communicationObject3._index.ToString());
                    }
                }
            }
            btn1_command = this.btn4_command;
            if (btn1_command != null && btn1_command.parent != null)
            {
                FieldInfo field4 = btn1_command.parent.GetType().GetField("_main_comm_object");
                if (field4 != (FieldInfo)null)
                {
                    CommunicationObject communicationObject4 = (CommunicationObject)field4.GetValue(btn1_command.parent);
                    if (communicationObject4 != null)
                    {
                        // Button 4's index goes into comm_objD.
                        obj_elem.SetAttribute("comm_objD", communicationObject4._index.ToString());
                    }
                }
            }
            return true;
        }
    }
}
