/*
 * Defines a scene object and its actions, keeping an XML configuration node in step with every
 * edit and exposing both to a property grid. init reads the scene's attributes and its SceneAction
 * children into a list of SysSceneryAction objects. Property setters write each change straight
 * back to my_node. generateCommunicationObj adds communication objects and maps the KNX groups;
 * generateCommunicationObjPost then writes used_in_ui and the server form of the actions.
 * ContainsOldCommand and MigrateOldCommands form a pair that rewrites action command codes and
 * parameters. Three modal editors, for scene actions, partitions and sensors, work on cloned items
 * and commit only when the dialog returns OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Design;
using Newtonsoft.Json;

using Utils;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;


namespace sysComponents
{
    /// <summary>
    /// Holds one scene: its KNX read and status groups, the value type and value it sends, flags,
    /// and an ordered list of actions; most setters write their value into my_node immediately.
    /// </summary>
    [UIComponentPriority(2, 0)]
    public class SysScenery : SysGenericObj
    {
        /// <summary>
        /// Set only by generateCommunicationObj, and only when the read group has at least one
        /// address.
        /// </summary>
        public CommunicationObject _knx_comm_object;
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// Created only in generateCommunicationObj; init does not restore these two from the XML.
        /// </summary>
        public CommunicationObject _name_comm_object, _time_comm_object;
        /// <summary>
        /// Stays stable across loads because init writes a generated id back into the XML the first
        /// time.
        /// </summary>
        public string _storage_id;
        /// <summary>
        /// After init this is never null: a group built without an address text is used when the
        /// attribute is absent.
        /// </summary>
        private KnxReadGroup _knx_group = null;
        private KnxWriteGroup _knx_status_group;
        private SysSceneryValueType _data_type;
        /// <summary>
        /// Shown in the grid only when data_type is UInt_1byte; bit_value is shown in every other
        /// mode.
        /// </summary>
        private int _byte_value;
        private SysSceneryBitValue _bit_value;
        private bool _can_restart;
        private List<SysSceneryAction> _actions;
        /// <summary>
        /// Cleared by generateCommunicationObj and written out as "1" or "0" by
        /// generateCommunicationObjPost.
        /// </summary>
        public bool _used_in_ui;
        /// <summary>
        /// Default used when the XML has no inter_op_time attribute; init also falls back to 45 in
        /// that case.
        /// </summary>
        private int _inter_op_time = 45;
        private bool _hideCfgActions;
        /// <summary>
        /// Defaults to true; init also resets it to true when the attribute is missing.
        /// </summary>
        bool _recordable = true;

        public SysScenery()
        {
            // The list exists from construction, so init, HasKNXGroup and the editors can use it
            // before any XML is read.
            _actions = new List<SysSceneryAction>();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // Boolean.Parse accepts "True" or "true", which is what the recordable setter writes;
            // any other text throws a FormatException.
            if (XmlCfg.Attributes["recordable"] != null)
            {
                _recordable = Boolean.Parse(XmlCfg.Attributes["recordable"].Value);
            }
            else
            {
                _recordable = true;
            }
            if (XmlCfg.Attributes["can_restart"] != null)
            {
                _can_restart = Boolean.Parse(XmlCfg.Attributes["can_restart"].Value);
            }
            else
            {
                _can_restart = false;
            }
            // Only the text "1" counts as true. If the attribute is missing, the field keeps its
            // current value, which is false on a new object.
            if (XmlCfg.Attributes["hide_cfg_actions"] != null)
            {
                _hideCfgActions = XmlCfg.Attributes["hide_cfg_actions"].Value == "1";
            }
            // Both group objects are built with true as their first argument; with no attribute
            // they start empty.
            if (XmlCfg.Attributes["knx_group"] != null)
            {
                _knx_group = new KnxReadGroup(true, XmlCfg.Attributes["knx_group"].Value);
            }
            else
            {
                _knx_group = new KnxReadGroup(true);
            }
            if (XmlCfg.Attributes["knx_status_group"] != null)
            {
                _knx_status_group = new KnxWriteGroup(true, XmlCfg.Attributes["knx_status_group"].Value);
            }
            else
            {
                _knx_status_group = new KnxWriteGroup(true);
            }

            // Stored as the enum's integer. If the attribute is absent, the current value stays,
            // which is 0 on a new object; AdditionalInitToXmlElem also writes 0.
            if (XmlCfg.Attributes["data_type"] != null)
                _data_type = (SysSceneryValueType)Int32.Parse(XmlCfg.Attributes["data_type"].Value);


            // Reset to only_1 on every init before any override, so a missing attribute always
            // means only_1.
            _bit_value = SysSceneryBitValue.only_1;
            if (XmlCfg.Attributes["bit_value"] != null)
                _bit_value = (SysSceneryBitValue)Int32.Parse(XmlCfg.Attributes["bit_value"].Value);

            // Unlike bit_value, there is no reset here, so a missing attribute leaves whatever
            // value the field already held.
            if (XmlCfg.Attributes["byte_value"] != null)
                _byte_value = Int32.Parse(XmlCfg.Attributes["byte_value"].Value);


            // A missing id is generated and written back into XmlCfg, so the next init of the same
            // node reads the same id.
            if (XmlCfg.Attributes["storage_id"] != null)
            {
                _storage_id = XmlCfg.Attributes["storage_id"].Value;
            }
            else
            {
                _storage_id = Utilities.GenerateId();
                ((XmlElement)XmlCfg).SetAttribute("storage_id", _storage_id);
            }


            if (XmlCfg.Attributes["inter_op_time"] != null)
                _inter_op_time = Int32.Parse(XmlCfg.Attributes["inter_op_time"].Value);
            else
                _inter_op_time = 45;

            // Only the first SceneActions child element is read, and inside it only elements named
            // SceneAction become actions.
            XmlNode my_list = XmlCfg["SceneActions"];
            if (my_list != null)
            {
                foreach (XmlNode obj in my_list.ChildNodes)
                {
                    if (obj.Name == "SceneAction")
                    {
                        SysSceneryAction my_act = new SysSceneryAction();
                        // The owner is assigned before init, and actions are appended in document
                        // order, which keeps the scene's execution list in XML order.
                        my_act.parent = this;
                        my_act.init(obj);
                        _actions.Add(my_act);
                    }
                }
            }

            // Outside the main project the main communication object is rebuilt from its stored
            // index only. Inside it, generateCommunicationObj creates the object fresh.
            if (!is_main_project)
            {
                Int32 main_comm_object = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_object))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_comm_object;
                }
            }

            // Runs last so it sees every field loaded above.
            generateStatusAndCommandsAfterInit();

        }

        public override bool AdditionalInitToXmlElem(ref System.Xml.XmlElement elem)
        {
            // New scene elements start with data_type 0, matching the enum default that init
            // assumes when the attribute is absent.
            elem.SetAttribute("data_type", "0");
            return true;
        }

        public override void updateAfterSystemLoadFinished()
        {
            foreach (SysSceneryAction act in _actions)
            {
                act.updateAfterSystemLoadFinished();
            }
        }


        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
            // In Byte mode byte_value is shown and bit_value is hidden; in any other mode it is
            // the reverse. propEditorRefresh below must run after both flips so the grid rebuilds
            // with the new visibility.
            if (_data_type != SysSceneryValueType.UInt_1byte)
            {
                // Reflection sets the private field named by commonDefs.BrowsableField on the
                // BrowsableAttribute instance that the descriptor returns. Later grid builds that
                // read that same instance see the new visibility.
                BrowsableAttribute attribute = (BrowsableAttribute)pdc["byte_value"].Attributes[typeof(BrowsableAttribute)];
                FieldInfo fieldToChange = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                fieldToChange.SetValue(attribute, false);

                attribute = (BrowsableAttribute)pdc["bit_value"].Attributes[typeof(BrowsableAttribute)];
                fieldToChange = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                fieldToChange.SetValue(attribute, true);
            }
            else
            {
                BrowsableAttribute attribute = (BrowsableAttribute)pdc["byte_value"].Attributes[typeof(BrowsableAttribute)];
                FieldInfo fieldToChange = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                fieldToChange.SetValue(attribute, true);

                attribute = (BrowsableAttribute)pdc["bit_value"].Attributes[typeof(BrowsableAttribute)];
                fieldToChange = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                fieldToChange.SetValue(attribute, false);
            }
            propEditorRefresh();
        }

        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement my_node = (XmlElement)oggetto;
            XmlDocument my_xml = oggetto.OwnerDocument;

            // Cleared at the start of each generation pass; the Post step writes whatever value it
            // holds by then.
            _used_in_ui = false;

            // ArrayList.Add returns the new item's index. With 10 objects already in comm_objects,
            // the main, name and time objects get 10, 11 and 12. These indices are written as
            // attributes, and init reads main_comm_object back.
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.Type4Bytes;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);

            my_node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            _name_comm_object = new CommunicationObject();
            _name_comm_object._type = CommunicationObject.ObjType.Type4Bytes;
            _name_comm_object._index = comm_objects.Add(_name_comm_object);

            my_node.SetAttribute("name_comm_object", _name_comm_object._index.ToString());

            _time_comm_object = new CommunicationObject();
            _time_comm_object._type = CommunicationObject.ObjType.Type4Bytes;
            _time_comm_object._index = comm_objects.Add(_time_comm_object);

            my_node.SetAttribute("time_comm_object", _time_comm_object._index.ToString());


            // With no group address configured, no KNX communication object is made and
            // knx_comm_object is not written.
            if (_knx_group != null && _knx_group.groups.Count > 0)
            {
                CommunicationObject.ObjFunctionType func_type;
                // A one-byte value type selects buttonDimmerValueType; every other type uses dlAn.
                if (data_type == SysSceneryValueType.UInt_1byte)
                    func_type = CommunicationObject.ObjFunctionType.buttonDimmerValueType;
                else
                    func_type = CommunicationObject.ObjFunctionType.dlAn;

                // The first address creates the object. The last argument tells the call whether
                // more addresses will be merged into it.
                _knx_comm_object = KnxGroupIntoCommObjExt(this, _knx_group.groups[0].RawAddress, _knx_group.groups[0].ToString(), true, func_type, comm_objects, ets_coll, null, _knx_group.groups.Count > 1);

                if (_knx_comm_object != null)
                {
                    // Each further address is passed the first object as the one to reuse. If any
                    // call returns a different object, the method returns early and
                    // knx_comm_object is never written to the node.
                    for (int i = 1; i < _knx_group.groups.Count; ++i)
                    {
                        if (KnxGroupIntoCommObjExt(this, _knx_group.groups[i].RawAddress, _knx_group.groups[i].ToString(), true, func_type, comm_objects, ets_coll, _knx_comm_object, true) != _knx_comm_object)
                            return;
                    }

                    my_node.SetAttribute("knx_comm_object", _knx_comm_object._index.ToString());
                }
            }
        }
        public void generateCommunicationObjPost(System.Xml.XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlDocument my_xml = oggetto.OwnerDocument;
            ((XmlElement)oggetto).SetAttribute("used_in_ui", _used_in_ui ? "1" : "0");

            // With no actions, an existing SceneActions element is left untouched rather than
            // cleared.
            if (_actions.Count > 0)
            {
                XmlNode my_list = oggetto["SceneActions"];
                if (my_list == null)
                {
                    my_list = my_xml.CreateElement("SceneActions");
                    oggetto.AppendChild(my_list);
                }
                else my_list.RemoveAll();

                foreach (SysSceneryAction obj in _actions)
                {
                    XmlElement elem_obj = my_xml.CreateElement("SceneAction");

                    // The server form adds the comm_object index of the target's owner, which
                    // updateNode leaves out.
                    obj.updateNodeForServer(ref elem_obj);
                    my_list.AppendChild(elem_obj);
                }
            }
        }

        public override void generateCommandDescs()
        {
            // Earlier descriptors are removed first, so calling this again re-registers the
            // commands instead of duplicating them.
            removeCommandDescs();

            // Both commands are registered under this object's html name and index, which is the
            // same pair removeCommandDescs uses to find them.
            new GenericCommandDesc("recallScenery",
                _name + "-" + Resources.SysScenery.launchScenery, 0, null, getHtmlName(), index, this,
                (int)GenericCommandDesc.CommandCodes.RecallScenery,
                (int)GenericCommandDesc.CommandType.CommandGroup).addCommandToSystem();
            new GenericCommandDesc("interruptScenery",
                _name + "-" + Resources.SysScenery.stopScenery, 0, null, getHtmlName(), index, this,
                (int)GenericCommandDesc.CommandCodes.InterruptScenery,
                (int)GenericCommandDesc.CommandType.CommandGroup).addCommandToSystem();

        }

        public override void removeCommandDescs()
        {
            string objWithAutoHtmlName = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(objWithAutoHtmlName, index);
        }


        //*****************
        //* Knx Management
        //*****************

        public override bool HasKNXGroup(string knxGroup)
        {
            // Checks the scene's own read group, then its status group, then the targets of its
            // actions; the first match returns true.
            if (_knx_group != null && _knx_group.hasKNXGroup(knxGroup))
                return true;
            if (_knx_status_group != null && _knx_status_group.hasKNXGroup(knxGroup))
                return true;

            if (_actions != null)
            {
                foreach (var action in _actions)
                {
                    // An exact type comparison, so actions whose command belongs to a subclass of
                    // SysComp are not examined.
                    if (action.command != null && action.command.parent.GetType() == typeof(SysComp))
                    {
                        SysComp compObj = (SysComp)action.command.parent;
                        if (compObj.HasKNXGroup(knxGroup))
                            return true;

                        // Also matches when the group appears only in the command code and
                        // parameters, not in the component's own groups.
                        if (compObj.MatchKnxCommand(action.command.command_code, action.cmd_params, knxGroup))
                            return true;
                    }
                }
            }

            return false;
        }

        //*****************
        //* Properties
        //*****************
        [Browsable(true)]
        [PropertyOrder(110)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup knx_group
        {
            get { return _knx_group; }
            set
            {
                // The value is written to XML without a null check, so the setter expects a
                // non-null group.
                _knx_group = value;
                ((XmlElement)my_node).SetAttribute("knx_group", _knx_group.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(111)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxWriteGroup knx_status_group
        {
            get { return _knx_status_group; }
            set
            {
                // A null assignment is ignored; the previous group and its XML attribute both stay
                // as they were.
                if (value != null)
                {
                    _knx_status_group = value;
                    ((XmlElement)my_node).SetAttribute("knx_status_group", _knx_status_group.ToString());
                }
            }
        }


        [Browsable(true)]
        [PropertyOrder(112)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysSceneryValueType data_type
        {
            get { return _data_type; }
            set
            {
                _data_type = value;
                ((XmlElement)my_node).SetAttribute("data_type", ((int)_data_type).ToString());

                // Re-running the grid update flips which of byte_value and bit_value is visible to
                // match the new type.
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [PropertyOrder(113)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysSceneryBitValue bit_value
        {
            get { return _bit_value; }
            set
            {
                _bit_value = value;
                ((XmlElement)my_node).SetAttribute("bit_value", ((int)_bit_value).ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(114)]
        public int byte_value
        {
            get { return _byte_value; }
            set
            {
                _byte_value = value;
                ((XmlElement)my_node).SetAttribute("byte_value", _byte_value.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(120)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool recordable
        {
            get { return _recordable; }
            set
            {
                // bool.ToString writes "True" or "False", both of which Boolean.Parse in init
                // reads back.
                _recordable = value;
                ((XmlElement)my_node).SetAttribute("recordable", value.ToString());
            }
        }
        [Browsable(true)]
        [PropertyOrder(121)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool can_restart
        {
            get { return _can_restart; }
            set
            {
                _can_restart = value;
                ((XmlElement)my_node).SetAttribute("can_restart", value.ToString());
            }
        }
        [Browsable(true)]
        [PropertyOrder(122)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool HideCfgName
        {
            get { return _hideCfgActions; }
            set
            {
                // Written as "1" or "0", the only encoding init's comparison with "1" understands.
                _hideCfgActions = value;
                ((XmlElement)my_node).SetAttribute("hide_cfg_actions", value ? "1" : "0");
            }
        }
        [Browsable(true)]
        [Editor(typeof(SysSceneryActionsCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(130)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysSceneryAction> actions
        {
            get { return _actions; }
            // Assigning the list does not touch the XML; the SceneActions element is rewritten by
            // the collection editor and by generateCommunicationObjPost.
            set { _actions = value; }
        }

        [Browsable(true)]
        [PropertyOrder(140)]
        public int inter_op_time
        {
            get
            {
                return _inter_op_time;
            }
            set
            {
                _inter_op_time = value;
                ((XmlElement)my_node).SetAttribute("inter_op_time", _inter_op_time.ToString());
            }
        }

        //***************
        //* NewParameter
        //***************

        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            // Gathers actions with code PushScenery or 1013 whose parameters begin with two
            // "|"-separated fields. Each one maps the key "code|params" to the two integers. For
            // example, params "3|7" give the tuple (3,7) under the key "<code>|3|7".
            Dictionary<string, Tuple<int, int>> rVal = new Dictionary<string, Tuple<int, int>>();

            if (actions != null)
                foreach (SysSceneryAction action in actions)
                    if ((action._command_code == (int)GenericCommandDesc.CommandCodes.PushScenery) ||
                        (action._command_code == 1013))
                    {
                        if (!string.IsNullOrEmpty(action._cmd_params))
                        {
                            var paramStrSplit = action._cmd_params.Split(new string[] { "|" }, System.StringSplitOptions.None);
                            if (paramStrSplit.Length >= 2)
                            {
                                int scenery_idx, push_btn_idx;
                                // If parsing fails, TryParse sets the result to 0, so only a
                                // literal "-1" in the first field excludes an action.
                                int.TryParse(paramStrSplit[0], out scenery_idx);
                                int.TryParse(paramStrSplit[1], out push_btn_idx);
                                if (scenery_idx != -1)
                                {
                                    var newParam = Tuple.Create(scenery_idx, push_btn_idx);
                                    var knxOldCmd = action._command_code.ToString() + "|" + action._cmd_params;
                                    // When two actions share the same code and parameters, only
                                    // the first is recorded.
                                    if (!rVal.ContainsKey(knxOldCmd))
                                    {
                                        rVal.Add(knxOldCmd, newParam);
                                    }
                                }
                            }
                        }
                    }
            return rVal;
        }
        /// <summary>
        /// Looks up each action with the same "code|params" key that ContainsOldCommand builds.
        /// PushScenery becomes ParamPushScenery and 1013 becomes ParamInterruptScenery, with params
        /// set to "Item1|Item2". Actions whose key is not in the dictionary are left unchanged.
        /// </summary>
        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
        {
            if (actions != null)
                foreach (SysSceneryAction action in actions)
                {
                    if (action._command_code == (int)GenericCommandDesc.CommandCodes.PushScenery)
                    {
                        var cmdKey = action._command_code.ToString() + "|" + action._cmd_params;
                        if (new_parameters.ContainsKey(cmdKey))
                        {
                            var newPars = new_parameters[cmdKey];
                            action._command_code = (int)GenericCommandDesc.CommandCodes.ParamPushScenery;
                            action._cmd_params = newPars.Item1 + "|" + newPars.Item2;
                            // Goes through the command setter, which stores the resolved
                            // descriptor's id and code. If the lookup returns null, the setter
                            // resets them to "" and -1.
                            action.command = GenericCommandDesc.getCommandFromSystem(action._command_id, action._command_code);
                        }

                    }
                    else if (action._command_code == 1013)
                    {
                        var cmdKey = action._command_code.ToString() + "|" + action._cmd_params;
                        if (new_parameters.ContainsKey(cmdKey))
                        {
                            var newPars = new_parameters[cmdKey];
                            action._command_code = (int)GenericCommandDesc.CommandCodes.ParamInterruptScenery;
                            action._cmd_params = newPars.Item1 + "|" + newPars.Item2;
                            action.command = GenericCommandDesc.getCommandFromSystem(action._command_id, action._command_code);
                        }
                    }
                }
        }
    }

    /// <summary>
    /// One step of a scene: a label plus a command reference stored as an id and code pair, with an
    /// optional parameter string.
    /// </summary>
    public class SysSceneryAction : CollectibleObject
    {
        private string _name;
        /// <summary>
        /// Together with _command_code this identifies the target command; "" and -1 mean no
        /// command is set.
        /// </summary>
        public string _command_id;
        public int _command_code;
        public string _cmd_params;
        /// <summary>
        /// Keeps the back-reference to the owning scene out of JSON serialization.
        /// </summary>
        [JsonIgnore]
        public SysScenery _parent;

        public override string GetDefaultName()
        {
            return Resources.SysSceneryAction.default_name;
        }

        public SysSceneryAction()
        {
            _name = Resources.SysSceneryAction.default_label;
        }

        public void init(XmlNode node)
        {
            XmlElement my_el = (XmlElement)node;
            // GetAttribute returns an empty string when the label is missing, which replaces the
            // default label. getTextForObject shows the default in that case.
            _name = my_el.GetAttribute("label");

            if (my_el.Attributes["command_id"] != null)
                _command_id = my_el.Attributes["command_id"].Value;
            else _command_id = "";

            if (my_el.Attributes["command_code"] != null)
                _command_code = Int32.Parse(my_el.Attributes["command_code"].Value);
            else _command_code = -1;

            if (my_el.Attributes["cmd_params"] != null)
                _cmd_params = my_el.Attributes["cmd_params"].Value;
            else _cmd_params = "";
        }

        public void updateAfterSystemLoadFinished()
        {
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);

            // When the command does not resolve, command_id and command_code are not written, so a
            // later init reads them back as "" and -1.
            GenericCommandDesc my_command = command;
            if (my_command != null)
            {
                node.SetAttribute("command_id", my_command.id);
                node.SetAttribute("command_code", my_command.command_code.ToString());
            }
            if (_cmd_params != null)
                node.SetAttribute("cmd_params", _cmd_params);
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);

            GenericCommandDesc my_command = command;
            if (my_command != null)
            {
                node.SetAttribute("command_id", my_command.id);
                node.SetAttribute("command_code", my_command.command_code.ToString());

                if (my_command.parent != null)
                {
                    // Type.GetField with only a name finds public fields. Any command owner with a
                    // public _main_comm_object field, a SysScenery included, contributes its
                    // index.
                    var commObjField = my_command.parent.GetType().GetField("_main_comm_object");
                    if (commObjField != null)
                    {
                        var commObjVal = (CommunicationObject)commObjField.GetValue(my_command.parent);
                        if (commObjVal != null)
                        {
                            node.SetAttribute("comm_object", commObjVal._index.ToString());
                        }
                    }
                }
            }
            if (_cmd_params != null)
                node.SetAttribute("cmd_params", _cmd_params);


        }

        public SysSceneryAction Clone()
        {
            // The parent is copied, and the command is put back through its setter. An action
            // whose command no longer resolves comes out of the clone with id "" and code -1.
            SysSceneryAction newAct = (SysSceneryAction)base.Clone();
            newAct.parent = this.parent;
            newAct.command = this.command;

            return newAct;
        }

        #region Properties

        [Browsable(true)]
        [PropertyOrder(0)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false)]
        [IgnoreGridView]
        [JsonIgnore]
        public SysScenery parent
        {
            get { return _parent; }
            set { _parent = value; }
        }


        [Browsable(true)]
        [PropertyOrder(11)]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [JsonIgnore]
        public GenericCommandDesc command
        {
            // Resolved on every read from the stored pair, so this reflects the current system
            // command list and can be null.
            get { return GenericCommandDesc.getCommandFromSystem(_command_id, _command_code); }
            set
            {
                if (value != null)
                {
                    _command_id = value.id;
                    _command_code = value.command_code;
                }
                else
                {
                    _command_id = "";
                    _command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(12)]
        [IgnoreGridView]
        public string cmd_params
        {
            get { return _cmd_params; }
            set { _cmd_params = value; }
        }

        #endregion
    }


    /// <summary>
    /// Modal grid editor for a scene's action list: edits clones of the actions and writes the
    /// SceneActions XML only when the dialog returns OK.
    /// </summary>
    public class SysSceneryActionsCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            // context.Instance must be a SysScenery; it becomes the parent of new items and the
            // owner of the XML that is rewritten.
            SysScenery scenery = (SysScenery)context.Instance;
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.ShowImportExportBtn();

            editor.SetObjType(typeof(SysSceneryAction));
            editor.SetObjParent(scenery);

            List<SysSceneryAction> val = (List<SysSceneryAction>)value;

            editor.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            editor.getXmlForExport = new CollectionEditorPlus.getXmlForExportDelegate(this.exportXmlForObject);
            editor.max_elements = 500;

            // The cloning is wrapped in saveStackCondition and restoreStackCondition on the undo
            // manager, and a second pair wraps the dialog itself.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editor.my_list = new List<SysSceneryAction>();
            foreach (SysSceneryAction val_obj in val)
            {
                // The dialog edits these clones, so cancelling leaves the original actions
                // unchanged.
                SysSceneryAction my_item = val_obj.Clone();

                editor.my_list.Add(my_item);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editor.Populate();
            editor.Text = Resources.SysScenery.editor_title;

            if (editor.ShowDialog() == DialogResult.OK)
            {
                // On OK the list the dialog edited replaces the value, and SceneActions is rebuilt
                // from it in order.
                value = editor.my_list;
                List<SysSceneryAction> new_val = (List<SysSceneryAction>)value;

                XmlDocument my_xml = scenery.my_node.OwnerDocument;

                XmlNode my_list = scenery.my_node["SceneActions"];
                if (my_list == null)
                {
                    my_list = my_xml.CreateElement("SceneActions");
                    scenery.my_node.AppendChild(my_list);
                }
                else my_list.RemoveAll();

                foreach (SysSceneryAction obj in new_val)
                {
                    XmlElement elem_obj = my_xml.CreateElement("SceneAction");

                    // Uses updateNode, so the configuration XML carries no comm_object attribute;
                    // generateCommunicationObjPost adds that later.
                    obj.updateNode(ref elem_obj);
                    my_list.AppendChild(elem_obj);
                }
            }


            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            // On cancel this is the original list passed in.
            return value;
        }

        #region GetSeq and GetSeqXml

        public string getTextForObject(Object obj)
        {
            SysSceneryAction my_obj = (SysSceneryAction)obj;
            // Both null and empty names fall back to the default label.
            if (my_obj.name != null && my_obj.name != string.Empty)
                return my_obj.name;
            else
                return Resources.SysSceneryAction.default_label;
        }

        /// <summary>
        /// New SceneAction elements are appended after any that already exist, with no clearing
        /// first; the same node that was passed in is returned.
        /// </summary>
        public XmlNode exportXmlForObject(IList ls, XmlNode my_node)
        {
            XmlDocument my_xml = my_node.OwnerDocument;
            XmlNode my_list = my_node["SceneActions"];
            if (my_list == null)
            {
                my_list = my_xml.CreateElement("SceneActions");
                my_node.AppendChild(my_list);
            }

            foreach (SysSceneryAction obj in ls)
            {
                XmlElement elem_obj = my_xml.CreateElement("SceneAction");

                obj.updateNode(ref elem_obj);
                my_list.AppendChild(elem_obj);
            }
            return my_node;
        }


        #endregion
    }

    /// <summary>
    /// Modal editor for a security device's partitions, which are stored in a dictionary keyed by
    /// each partition's index.
    /// </summary>
    public class SysPartitionCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            SysSecDevice seq = (SysSecDevice)context.Instance;
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.SetObjType(typeof(SysSecPartition));

            Dictionary<int, SysSecPartition> val = (Dictionary<int, SysSecPartition>)value;

            editor.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            // The number of items the dialog allows comes from the device's max_partitions.
            editor.max_elements = seq.max_partitions;
            editor.SetObjParent(seq);

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editor.my_list = new List<SysSecPartition>();
            foreach (var val_obj in val.Values)
            {
                // The dialog edits clones, so cancelling leaves the dictionary and the XML
                // untouched.
                SysSecPartition my_item = val_obj.Clone();

                editor.my_list.Add(my_item);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editor.Populate();
            editor.Text = Resources.SysSecDevice.PartitionEditorTitle;


            if (editor.ShowDialog() == DialogResult.OK)
            {
                // On OK the partitions element is rebuilt with one SecPartition element per edited
                // item.
                XmlDocument my_xml = seq.my_node.OwnerDocument;

                XmlNode my_list = seq.my_node["partitions"];
                if (my_list == null)
                {
                    my_list = my_xml.CreateElement("partitions");
                    seq.my_node.AppendChild(my_list);
                }
                else my_list.RemoveAll();

                // The dictionary passed in is emptied and refilled in place, so the returned value
                // is the same instance. Partitions sharing an index overwrite each other, and the
                // later one wins.
                val.Clear();
                foreach (SysSecPartition obj in editor.my_list)
                {
                    val[obj.index] = obj;
                    XmlElement elem_obj = my_xml.CreateElement("SecPartition");

                    obj.updateNode(ref elem_obj);
                    my_list.AppendChild(elem_obj);

                    // Each committed partition is pointed back at the device being edited.
                    obj._parent = seq;
                }
            }


            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        #region GetSeq and GetSeqXml

        public string getTextForObject(Object obj)
        {
            var my_obj = (SysSecPartition)obj;
            if (my_obj.name != null && my_obj.name != string.Empty)
                return my_obj.name;
            else
                return Resources.SysSecDevice.PartitionName;
        }

        #endregion

    }

    /// <summary>
    /// Modal editor for a security device's sensors, keyed by each sensor's index and capped at the
    /// device's max_sensors.
    /// </summary>
    public class SysSensorCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            SysSecDevice seq = (SysSecDevice)context.Instance;
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.SetObjType(typeof(SysSecSensor));
            editor.SetObjParent(seq);


            Dictionary<int, SysSecSensor> val = (Dictionary<int, SysSecSensor>)value;

            editor.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            editor.max_elements = seq.max_sensors;

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editor.my_list = new List<SysSecSensor>();
            foreach (var val_obj in val.Values)
            {
                // The dialog edits clones, so cancelling returns the original dictionary
                // unchanged.
                var my_item = val_obj.Clone();

                editor.my_list.Add(my_item);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editor.Populate();
            editor.Text = Resources.SysSecDevice.SensorEditorTitle;

            if (editor.ShowDialog() == DialogResult.OK)
            {
                // On OK a new dictionary replaces the old one as the returned value.
                // Dictionary.Add throws an ArgumentException if two sensors share an index.
                val = new Dictionary<int, SysSecSensor>();
                foreach (SysSecSensor obj in editor.my_list)
                {
                    val.Add(obj.index, obj);
                }
                value = val;
            }


            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        #region GetSeq and GetSeqXml

        public string getTextForObject(Object obj)
        {
            var my_obj = (SysSecSensor)obj;
            // Null or empty sensor names are shown with the editor's fallback text.
            if (my_obj.name != null && my_obj.name != string.Empty)
                return my_obj.name;
            else
                return Resources.SysSecDevice.SensorEditor;
        }

        #endregion

    }
}
