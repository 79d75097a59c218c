/*
 * Models a presence-simulation component for the design tool and exports it for the server.
 * SysPresenceSimulator reads its settings and a list of actions from an XML node in init, and most
 * property setters write each change straight back to that node. Export runs in two passes:
 * generateCommunicationObj creates this component's own communication objects, and
 * generateCommunicationObjPost then links to other components' objects and writes the actions
 * element. Each SysPresenceSimulatorAction stores a start command and a final command as an id, a
 * code and a parameter string, and resolves them against the system command registry on every
 * read. SysPresenceSimulatorActionCollectionEditor edits the action list on clones and rewrites
 * the actions XML when the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using commComponents;
using System.Collections;
using System.Drawing.Design;
using Utils;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace sysComponents
{
    /// <summary>
    /// Holds a command group, a status group, a list of timed actions and an optional final
    /// command. State lives both in these fields and in the XML node my_node; the browsable setters
    /// except actions update that node at once.
    /// </summary>
    [CustomAttributes.UIComponentPriority(2, 200,1, true, true)]
    public class SysPresenceSimulator : SysGenericObj
    {
        /// <summary>
        /// Always non-null after init: when the command_group attribute is missing, it is built
        /// with the one-argument constructor.
        /// </summary>
        private KnxReadGroup _command_group = null;
        /// <summary>
        /// Set by generateCommunicationObj from the first command group; every later command group
        /// must map onto this same object.
        /// </summary>
        private CommunicationObject _command_comm_object = null;

        /// <summary>
        /// Like the command group, always built in init, using the one-argument constructor when
        /// status_group is missing.
        /// </summary>
        private KnxWriteGroup _status_group = null;
        private CommunicationObject _status_comm_object = null;

        /// <summary>
        /// Owned list of actions. The collection editor replaces it as a whole through the actions
        /// property; it is never edited in place there.
        /// </summary>
        private List<SysPresenceSimulatorAction> _actions;
        private bool _random_order;
        /// <summary>
        /// The default of 90 stays only when the max_duration attribute is missing; a non-numeric
        /// value makes int.Parse in init throw.
        /// </summary>
        private int _max_duration= 90;
        /// <summary>
        /// The id and code together identify the final command. An empty id with code -1 is the "no
        /// command" state that both init and the setter use.
        /// </summary>
        private string _final_command_id;
        private int _final_command_code;
        /// <summary>
        /// Raw parameter string kept apart from the command. The migration code splits it on "|",
        /// for example "4|7".
        /// </summary>
        private string _final_command_parameters;
        /// <summary>
        /// Filled by generateCommunicationObjPost from the final command owner's _main_comm_object.
        /// Its index is exported as final_comm_object.
        /// </summary>
        private CommunicationObject _final_comm_obj = null;

        /// <summary>
        /// Public and named exactly so, because generateCommunicationObjPost finds it on other
        /// components by reflection through this field name. Renaming it or making it non-public
        /// would make those lookups return null.
        /// </summary>
        public CommunicationObject _main_comm_object = null;



        /// <summary>
        /// The list is created here so that init and the editor can add to it even when the XML has
        /// no actions element.
        /// </summary>
        public SysPresenceSimulator()
        {
            _actions = new List<SysPresenceSimulatorAction>();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Reads every setting from XmlCfg. Each missing attribute falls back to a default, while a
        /// non-numeric max_duration or final_command_code throws. Actions are appended to the list
        /// created in the constructor, and the status and command descriptions are regenerated
        /// last.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            if (XmlCfg.Attributes["random_order"] != null)
            {
                // Only the exact text "1" turns random order on. "true", "yes" or any other text
                // leaves it false, which matches the "1"/"0" pair written by the random_order
                // setter.
                _random_order = XmlCfg.Attributes["random_order"].Value == "1";
            }

            if (XmlCfg.Attributes["max_duration"] != null)
            {
                _max_duration = int.Parse(XmlCfg.Attributes["max_duration"].Value);
            }

            if (XmlCfg.Attributes["command_group"] != null)
            {
                // The stored text is the group's ToString form as written by the command_group
                // setter, so the two must stay compatible.
                _command_group = new KnxReadGroup(true, XmlCfg.Attributes["command_group"].Value);
            }
            else
            {
                _command_group = new KnxReadGroup(true);
            }

            if (XmlCfg.Attributes["status_group"] != null)
            {
                _status_group = new KnxWriteGroup(true, XmlCfg.Attributes["status_group"].Value);
            }
            else
            {
                _status_group = new KnxWriteGroup(true);
            }

            if (XmlCfg.Attributes["final_command_id"] != null)
            {
                // Kept as raw text. The final_command getter resolves it together with the code on
                // each read.
                _final_command_id = XmlCfg.Attributes["final_command_id"].Value;
            }
            else
            {
                _final_command_id = "";
            }

            if (XmlCfg.Attributes["final_command_code"] != null)
            {
                _final_command_code = int.Parse(XmlCfg.Attributes["final_command_code"].Value);
            }
            else
            {
                // -1 marks that no final command is configured; the migration checks for 1011 and
                // 1013 never match it.
                _final_command_code = -1;
            }

            if (XmlCfg.Attributes["final_command_parameters"] != null)
            {
                _final_command_parameters = XmlCfg.Attributes["final_command_parameters"].Value;
            }
            else
            {
                _final_command_parameters = "";
            }

            // The indexer returns the first child element named actions. Without one, the action
            // list stays empty.
            XmlNode actions_xml = XmlCfg["actions"];
            if (actions_xml != null)
            {
                foreach (XmlNode action_xml in actions_xml.ChildNodes)
                {
                    // Whitespace, comments and elements with other names among the children are
                    // skipped.
                    if (action_xml.Name == "action")
                    {
                        SysPresenceSimulatorAction action = new SysPresenceSimulatorAction();
                        // The parent link is set before init so that clones and the editor can
                        // reach the owning simulator.
                        action.parent = this;
                        action.init(action_xml);
                        _actions.Add(action);
                    }
                }
            }

            // In a non-main project only the index is restored; the other communication object
            // fields stay at their defaults.
            if (!is_main_project)
            {
                // Stays -1 unless GetAttributeAsInt reports that the attribute was read.
                int main_comm_obj_index = -1;

                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_obj_index, -1))
                {
                    // A bare object that carries only the index, enough for the reflection lookups
                    // in generateCommunicationObjPost to export its index.
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_comm_obj_index;
                }
            }


            // Runs after all attributes and actions are read, since it depends on them.
            generateStatusAndCommandsAfterInit();

            // Refreshes the property grid once all fields reflect the loaded XML.
            updatePropertyEditorWhenSelected();
        }

        public override void updateAfterSystemLoadFinished()
        {
            // Forwards the notification to every action in list order.
            foreach (SysPresenceSimulatorAction action in _actions)
            {
                action.updateAfterSystemLoadFinished();
            }
        }

        /// <summary>
        /// Reports whether knxGroup is used by this component. The order of checks is the command
        /// group, then the status group, then the final command, then each action's start and final
        /// command. The first match returns true.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (_command_group != null && _command_group.hasKNXGroup(knxGroup))
            {
                return true;
            }

            if (_status_group != null && _status_group.hasKNXGroup(knxGroup))
            {
                return true;
            }

            // Only owners whose exact runtime type is SysComp are checked; subclasses of SysComp
            // do not match the GetType comparison.
            if(final_command != null)
            {
                // The exact-type check runs before the cast, so the cast never meets an owner of
                // another type.
                if (final_command.parent.GetType() == typeof(SysComp) &&
                    ((SysComp)final_command.parent).MatchKnxCommand(final_command.command_code, final_parameters, knxGroup)) return true;
            }

            if(actions != null)
            {
                // Each action's start command is checked before its final command, each with that
                // action's own parameter string.
                foreach(SysPresenceSimulatorAction action in actions)
                {
                    if (action.start_command != null)
                    {
                        if (action.start_command.parent.GetType() == typeof(SysComp) &&
                            ((SysComp)action.start_command.parent).MatchKnxCommand(action.start_command.command_code, action.start_parameters, knxGroup)) return true;
                    }

                    if(action.final_command != null)
                    {
                        if (action.final_command.parent.GetType() == typeof(SysComp) &&
                                ((SysComp)action.final_command.parent).MatchKnxCommand(action.final_command.command_code, action.final_parameters, knxGroup)) return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates this component's main object with type CO_NONE in the shared comm_objects list,
        /// then builds one command object for all command groups. It returns false if the command
        /// object cannot be created or a later group maps elsewhere. The main object and its
        /// attribute stay in place in that case. With no command groups it returns true.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xmlOggetto = oggetto as XmlElement;
            XmlDocument doc = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.CO_NONE;
            // The index returned by ArrayList.Add is the object's position in the shared list and
            // is stored on the node so the server and the non-main-project load path can find it.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);

            // Written back so init on a non-main project can rebuild the object from this index
            // alone.
            xmlOggetto.SetAttribute("main_comm_object", _main_comm_object._index.ToString());



            // With an empty group list, no command object is created and no command_comm_object
            // attribute is written.
            if (_command_group != null && _command_group.groups.Count > 0)
            {
                // Only the first group creates the command object; the last argument tells the
                // helper more groups will be merged into it.
                _command_comm_object = GenericComponent.KnxGroupIntoCommObjExt(this, _command_group.groups[0].RawAddress, _command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.END_TRIGGER_ACTION, comm_objects, ets_coll, null, _command_group.groups.Count > 1);

                if (_command_comm_object != null)
                {
                    // The exported index lets the server link incoming telegrams on the command
                    // groups to this component.
                    xmlOggetto.SetAttribute("command_comm_object", _command_comm_object._index.ToString());
                }
                else
                {
                    // Stops before the loop, so later groups are not processed when the first one
                    // fails.
                    return false;
                }

                // Every further group must resolve to the same object as the first; any other
                // result aborts generation.
                for (int i = 1; i < _command_group.groups.Count; i++)
                {
                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _command_group.groups[i].RawAddress, _command_group.groups[i].ToString(),
                        true, CommunicationObject.ObjFunctionType.END_TRIGGER_ACTION, comm_objects, ets_coll, _command_comm_object, true) != _command_comm_object)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        //Funzione specifica da chiamare dopo l'esecuzione di generateCommunicationObj per
        //tutte le componenti
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Must run only after every component has been through generateCommunicationObj,
            // because it reads other components' _main_comm_object, which that pass creates. When
            // a lookup finds nothing, the earlier value of the target field stays unchanged.
            XmlElement xmlOggetto = oggetto as XmlElement;
            XmlDocument doc = oggetto.OwnerDocument;

            // final_command resolves on each read, so a command removed from the system skips this
            // block and writes no final_comm_object attribute.
            if (final_command != null && final_command.parent != null)
            {
                // The command's owner is reached by reflection on a public field named
                // "_main_comm_object", so only owner types that declare that exact field
                // contribute a final communication object; other owners are skipped without error.
                var field = final_command.parent.GetType().GetField("_main_comm_object");
                if (field != null)
                {
                    // The as cast yields null when the field holds something other than a
                    // CommunicationObject; that case is skipped like a missing field.
                    CommunicationObject obj = field.GetValue(final_command.parent) as CommunicationObject;
                    if (obj != null)
                    {
                        _final_comm_obj = obj;

                        xmlOggetto.SetAttribute("final_comm_object", _final_comm_obj._index.ToString());
                    }
                }
                
            }

            // Reuses an existing actions element if there is one; otherwise it creates one under
            // the exported node.
            XmlNode actions_node = oggetto["actions"];
            if (actions_node == null)
            {
                actions_node = doc.CreateElement("actions");
                oggetto.AppendChild(actions_node);
            }
            // The exported actions element is rebuilt from scratch on every export, so actions
            // removed in the editor do not survive in the server node.
            actions_node.RemoveAll();
            // For each action, resolves its start and final communication objects the same way as
            // the final command, then writes a fresh action element in list order.
            foreach (SysPresenceSimulatorAction action in _actions)
            {

                if (action.start_command != null && action.start_command.parent != null)
                {
                    // When the start command's owner has no such field, _start_comm_obj keeps any
                    // object from an earlier export.
                    var field = action.start_command.parent.GetType().GetField("_main_comm_object");
                    if (field != null)
                    {
                        CommunicationObject obj = field.GetValue(action.start_command.parent) as CommunicationObject;
                        if (obj != null)
                        {
                            action._start_comm_obj = obj;
                        }
                    }

                }

                if (action.final_command != null && action.final_command.parent != null)
                {
                    var field = action.final_command.parent.GetType().GetField("_main_comm_object");
                    if (field != null)
                    {
                        CommunicationObject obj = field.GetValue(action.final_command.parent) as CommunicationObject;
                        if (obj != null)
                        {
                            action._final_comm_obj = obj;
                        }
                    }

                }

                // Each element is newly created, so attributes that updateNodeForServer skips for
                // missing commands cannot carry over from a previous export.
                XmlElement tmp = doc.CreateElement("action");
                action.updateNodeForServer(ref tmp);
                actions_node.AppendChild(tmp);
            }
            
        }

        /// <summary>
        /// removeCommandDescs runs first, so repeated calls replace this component's two commands
        /// rather than adding copies.
        /// </summary>
        public override void generateCommandDescs()
        {
            // Removal uses the html name and index, the same values passed as the getHtmlName()
            // and index arguments below.
            removeCommandDescs();
            // The start and stop commands use different last arguments, 0 and 1, which is how the
            // two entries are distinguished.
            new GenericCommandDesc("startPresenceSimulation", name + "-" + Resources.SysPresenceSimulator.cmd_start_simulator, 0,null, getHtmlName(), index, this, 92, 2, 200, 0).addCommandToSystem();
            new GenericCommandDesc("stopPresenceSimulation", name + "-" + Resources.SysPresenceSimulator.cmd_stop_simulator, 0, null, getHtmlName(), index, this, 93, 2,200, 1).addCommandToSystem();
        }

        /// <summary>
        /// The local name hides the name property. The value passed is the html name, not the
        /// display name.
        /// </summary>
        public override void removeCommandDescs()
        {
            string name = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(name, index);
        }

        /// <summary>
        /// Collects thermostat-style commands with codes 1011 and 1013, from the final command and
        /// from every action. The map's key is "code|parameters" and its value is the first two
        /// "|"-separated fields parsed as integers. The caller is expected to pass the converted
        /// parameters back to MigrateOldCommands under the same keys.
        /// </summary>
        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            Dictionary<string, Tuple<int, int>> toReplace = new Dictionary<string, Tuple<int, int>>();

            // Only the final command's parameters accept a pair where either value parsed; the
            // per-action check below requires the first value to have parsed. A value that fails
            // to parse stays at -1 because TryParse writes zero on failure only when the text is
            // not a number... TryParse sets the out value to 0 on failure, so an unparsable field
            // yields 0, not -1.
            if (_final_command_code == 1011 || _final_command_code == 1013)
            {
                if (!string.IsNullOrEmpty(_final_command_parameters))
                {
                    // StringSplitOptions.None keeps empty fields, so "4||" splits into three
                    // entries and passes the length check.
                    var args = _final_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);

                    // Parameter strings with fewer than two fields, such as "4", produce no entry.
                    if (args.Length >= 2)
                    {
                        int ThermostatObj = -1;
                        int OtherObj = -1;
                        int.TryParse(args[0], out ThermostatObj);
                        int.TryParse(args[1], out OtherObj);
                        if (ThermostatObj != -1 || OtherObj != -1)
                        {
                            Tuple<int, int> tt = Tuple.Create(ThermostatObj, OtherObj);

                            // The key joins code and raw parameters, e.g. code 1011 with "4|7"
                            // gives "1011|4|7"; MigrateOldCommands looks up exactly this form, so
                            // both must build it identically.
                            string key = _final_command_code.ToString() + "|" + _final_command_parameters;
                            // A key already present is not overwritten, so identical commands from
                            // several places yield one entry.
                            if (!toReplace.ContainsKey(key))
                            {
                                toReplace.Add(key, tt);
                            }
                        }
                    }
                }
            }

            // Per-action start and final commands are both collected here, matching what
            // MigrateOldCommands rewrites.
            if (actions != null)
            {
                foreach (var actu in actions)
                {
                    // Pairs each action's start and final code with its parameters, so both
                    // commands go through one copy of the check.
                    foreach (var cmd in new[] { Tuple.Create(actu._start_command_code, actu._start_command_parameters), Tuple.Create(actu._final_command_code, actu._final_command_parameters) })
                    {
                        if (cmd.Item1 == 1011 || cmd.Item1 == 1013)
                        {
                            if (!string.IsNullOrEmpty(cmd.Item2))
                            {
                                var args = cmd.Item2.Split(new string[] { "|" }, StringSplitOptions.None);

                                if (args.Length >= 2)
                                {
                                    int ThermostatObj = -1;
                                    int OtherObj = -1;
                                    int.TryParse(args[0], out ThermostatObj);
                                    int.TryParse(args[1], out OtherObj);
                                    if (ThermostatObj != -1)
                                    {
                                        Tuple<int, int> tt = Tuple.Create(ThermostatObj, OtherObj);

                                        // Built exactly like the final command's key, so the same
                                        // command used in several places maps to one entry.
                                        string key = cmd.Item1.ToString() + "|" + cmd.Item2;
                                        if (!toReplace.ContainsKey(key))
                                        {
                                            toReplace.Add(key, tt);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return toReplace;
        }

        /// <summary>
        /// Codes 1011 and 1013 are rewritten to 1016 and 1017 with the parameters from the map, and
        /// the command is then looked up again under the new code. Entries without a matching key
        /// are left untouched.
        /// </summary>
        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
        {

            // Each key is built from the old code before the code is changed; computing it
            // afterwards would look up "1016|…" and never match the map.
            if (_final_command_code == 1011)
            {
                string key = _final_command_code.ToString() + "|" + _final_command_parameters;
                if (new_parameters.ContainsKey(key))
                {
                    var xy = new_parameters[key];
                    // The parameters are set through final_parameters and the code through
                    // final_command, so both XML attributes of the node are updated.
                    _final_command_code = 1016;
                    // For example, a pair ("12", "3") becomes the parameter string "12|3".
                    final_parameters = xy.Item1 + "|" + xy.Item2;
                    // If no command exists under the new code, the lookup returns null and the
                    // setter resets the id to empty, the code to -1, and removes both attributes.
                    final_command = GenericCommandDesc.getCommandFromSystem(_final_command_id, _final_command_code);
                }
            }
            else if (_final_command_code == 1013)
            {
                string key = _final_command_code.ToString() + "|" + _final_command_parameters;
                if (new_parameters.ContainsKey(key))
                {
                    var xy = new_parameters[key];
                    _final_command_code = 1017;
                    final_parameters = xy.Item1 + "|" + xy.Item2;
                    final_command = GenericCommandDesc.getCommandFromSystem(_final_command_id, _final_command_code);
                }
            }



            if (actions != null)
            {
                foreach (var actu in actions)
                {

                    // Start and final commands of an action are migrated independently; only one
                    // of the two may match a key.
                    if (actu._start_command_code == 1011)
                    {
                        string key = actu._start_command_code.ToString() + "|" + actu._start_command_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            var xy = new_parameters[key];
                            // Action fields change only in memory here. The action XML changes
                            // when it is next rewritten through updateNode or updateNodeForServer.
                            actu._start_command_code = 1016;
                            actu._start_command_parameters = xy.Item1 + "|" + xy.Item2;
                            // Re-assigning start_command keeps the id and copies the new code
                            // back, keeping the pair consistent with the lookup.
                            actu.start_command = GenericCommandDesc.getCommandFromSystem(actu._start_command_id, actu._start_command_code);
                        }
                    }
                    else if (actu._start_command_code == 1013)
                    {
                        string key = actu._start_command_code.ToString() + "|" + actu._start_command_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            var xy = new_parameters[key];
                            actu._start_command_code = 1017;
                            actu._start_command_parameters = xy.Item1 + "|" + xy.Item2;
                            actu.start_command = GenericCommandDesc.getCommandFromSystem(actu._start_command_id, actu._start_command_code);
                        }
                    }


                    if (actu._final_command_code == 1011)
                    {
                        string key = actu._final_command_code.ToString() + "|" + actu._final_command_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            var xy = new_parameters[key];
                            actu._final_command_code = 1016;
                            actu._final_command_parameters = xy.Item1 + "|" + xy.Item2;
                            actu.final_command = GenericCommandDesc.getCommandFromSystem(actu._final_command_id, actu._final_command_code);
                        }
                    }
                    else if (actu._final_command_code == 1013)
                    {
                        string key = actu._final_command_code.ToString() + "|" + actu._final_command_parameters;
                        if (new_parameters.ContainsKey(key))
                        {
                            var xy = new_parameters[key];
                            actu._final_command_code = 1017;
                            actu._final_command_parameters = xy.Item1 + "|" + xy.Item2;
                            actu.final_command = GenericCommandDesc.getCommandFromSystem(actu._final_command_id, actu._final_command_code);
                        }
                    }


                }
            }
        }



        /// <summary>
        /// The setter swaps the list without touching XML.
        /// SysPresenceSimulatorActionCollectionEditor writes the actions element itself after OK.
        /// </summary>
        [Editor(typeof(SysPresenceSimulatorActionCollectionEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(80)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysPresenceSimulatorAction> actions
        {
            set { _actions = value; }
            get { return _actions; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(81)]
        public int max_duration
        {
            // Writes the attribute at once. my_node must already be an XmlElement, or the cast
            // throws.
            set
            {
                _max_duration = value;
                ((XmlElement)my_node).SetAttribute("max_duration", _max_duration.ToString());
            }
            get { return _max_duration; }
        }


        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(82)]
        public KnxReadGroup command_group
        {
            // Stores the group's ToString text, which init passes back to the KnxReadGroup string
            // constructor on the next load.
            set
            {
                _command_group = value;
                ((XmlElement)my_node).SetAttribute("command_group", value.ToString());
            }
            get { return _command_group; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(83)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup status_group
        {
            // Same round trip as command_group, but with the KnxWriteGroup string constructor.
            set
            {
                _status_group = value;
                ((XmlElement)my_node).SetAttribute("status_group", value.ToString());
            }
            get { return _status_group; }
        }

        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(90)]
        public GenericCommandDesc final_command
        {
            // Setting null clears id and code to the empty-id, -1 state that init also uses for a
            // missing command, and removes the attributes. Parameters are kept either way.
            set
            {
                // A non-null command copies its id and code and writes both attributes. The
                // parameter string is left as it is.
                if (value != null)
                {
                    _final_command_id = value.id;
                    _final_command_code = value.command_code;


                    ((XmlElement)my_node).SetAttribute("final_command_id", _final_command_id);
                    ((XmlElement)my_node).SetAttribute("final_command_code", _final_command_code.ToString());

                }
                else
                {

                    _final_command_id = "";
                    _final_command_code = -1;

                    ((XmlElement)my_node).RemoveAttribute("final_command_id");
                    ((XmlElement)my_node).RemoveAttribute("final_command_code");

                }
            }
            // Resolved on every read from id and code, so it yields null once the command is gone
            // from the system.
            get { return GenericCommandDesc.getCommandFromSystem(_final_command_id, _final_command_code); }
        }


        /// <summary>
        /// Hidden from the grid, yet written to XML at once, even when no final command is set.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(92)]
        public string final_parameters
        {
            get { return _final_command_parameters; }
            set
            {
                _final_command_parameters = value;
                ((XmlElement)my_node).SetAttribute("final_command_parameters", _final_command_parameters);
            }
        }



        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(93)]
        public bool random_order
        {
            // Writes "1" or "0", the only forms init maps back to true and false.
            set
            {
                _random_order = value;
                ((XmlElement)my_node).SetAttribute("random_order", _random_order ? "1" : "0");
            }
            get { return _random_order; }
        }


     }

    /// <summary>
    /// One step of the simulation: a name, a medium duration, an optional start command and an
    /// optional final command. Its fields are public so the simulator's migration and export code
    /// can read and rewrite them directly.
    /// </summary>
    public class SysPresenceSimulatorAction : GlobalizedPropertyGrid.CollectibleObject
    {
        [JsonIgnore]
        public SysPresenceSimulator _parent;
        private string _name;

        /// <summary>
        /// As on the simulator, an empty id with code -1 means no start command; init and the
        /// setter both use that state.
        /// </summary>
        public string _start_command_id;
        public int _start_command_code;
        public string _start_command_parameters;
        /// <summary>
        /// Assigned only by the simulator's generateCommunicationObjPost and exported as the
        /// start_comm_obj index.
        /// </summary>
        public CommunicationObject _start_comm_obj;

        public string _final_command_id;
        public int _final_command_code;
        public string _final_command_parameters;
        /// <summary>
        /// Written as final_comm_obj only when the final command still resolves at export time.
        /// </summary>
        public CommunicationObject _final_comm_obj;

        /// <summary>
        /// Gives the collection framework the same localized default name the constructor assigns.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysPresenceSimulatorAction.default_name;
        }

        /// <summary>
        /// A new action gets the default name, and a medium duration of 10 from the field
        /// initializer.
        /// </summary>
        public SysPresenceSimulatorAction() 
        {
            _name = Resources.SysPresenceSimulatorAction.default_name;
        }

        /// <summary>
        /// label and medium_duration are read without checks; a missing medium_duration attribute
        /// makes int.Parse throw.
        /// </summary>
        public void init(XmlNode node)
        {
            // The cast throws if the node is not an element; the simulator's init passes only
            // elements named action.
            XmlElement tmpNode = (XmlElement)node;
            // GetAttribute returns an empty string for a missing label, and getTextForObject then
            // shows the default name.
            _name = tmpNode.GetAttribute("label");
            _medium_duration = int.Parse(tmpNode.GetAttribute("medium_duration"));

            if (tmpNode.Attributes["start_command_id"] != null)
            {
                _start_command_id = tmpNode.Attributes["start_command_id"].Value;
            }
            else
            {
                _start_command_id = "";
            }

            if (tmpNode.Attributes["start_command_code"] != null)
            {
                // A non-numeric code throws here, the same as on the simulator.
                _start_command_code = int.Parse(tmpNode.Attributes["start_command_code"].Value);
            }
            else
            {
                _start_command_code = -1;
            }

            if (tmpNode.Attributes["start_command_parameters"] != null)
            {
                _start_command_parameters = tmpNode.Attributes["start_command_parameters"].Value;
            }
            else
            {
                _start_command_parameters = "";
            }

            if (tmpNode.Attributes["final_command_id"] != null)
            {
                _final_command_id = tmpNode.Attributes["final_command_id"].Value;
            }
            else
            {
                _final_command_id = "";
            }

            if (tmpNode.Attributes["final_command_code"] != null)
            {
                _final_command_code = int.Parse(tmpNode.Attributes["final_command_code"].Value);
            }
            else
            {
                _final_command_code = -1;
            }

            if (tmpNode.Attributes["final_command_parameters"] != null)
            {
                _final_command_parameters = tmpNode.Attributes["final_command_parameters"].Value;
            }
            else
            {
                _final_command_parameters = "";
            }
        }

        /// <summary>
        /// Command attributes are written only when the command still resolves, so an action whose
        /// command is gone from the system loses it on the next save.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            // Writes the design-time form. label and medium_duration are always written. Each
            // command's three attributes are written only when that command resolves at call time.
            node.SetAttribute("label", _name);
            node.SetAttribute("medium_duration", _medium_duration.ToString());

            // start_command resolves through the registry here, so a stale id and code pair skips
            // all three attributes, including the parameters.
            if (start_command != null)
            {
                node.SetAttribute("start_command_id", _start_command_id);
                node.SetAttribute("start_command_code", _start_command_code.ToString());
                node.SetAttribute("start_command_parameters", _start_command_parameters);
            }

            if (final_command != null)
            {
                node.SetAttribute("final_command_id", _final_command_id);
                node.SetAttribute("final_command_code", _final_command_code.ToString());
                node.SetAttribute("final_command_parameters", _final_command_parameters);
            }
        }

        /// <summary>
        /// Writes the export form, like updateNode plus the indexes of the resolved communication
        /// objects. It is called on fresh elements only, so skipped attributes are simply absent.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("medium_duration", _medium_duration.ToString());

            if (start_command != null)
            {
                node.SetAttribute("start_command_id", _start_command_id);
                node.SetAttribute("start_command_code", _start_command_code.ToString());
                // The parameters are first written re-encoded to code page 1252 and then
                // overwritten on the next line by the raw string, so only the raw value ends up in
                // the attribute.
                node.SetAttribute("start_command_parameters", System.Text.Encoding.GetEncoding(1252).GetString(System.Text.Encoding.Default.GetBytes(_start_command_parameters)));
                node.SetAttribute("start_command_parameters", _start_command_parameters);

                // Without a resolved object the command is still exported, but with no
                // start_comm_obj attribute.
                if (_start_comm_obj != null)
                {
                    node.SetAttribute("start_comm_obj", _start_comm_obj._index.ToString());
                }
            }

            if (final_command != null)
            {
                node.SetAttribute("final_command_id", _final_command_id);
                node.SetAttribute("final_command_code", _final_command_code.ToString());
                // Unlike the start parameters, these are written only once, as the raw string.
                node.SetAttribute("final_command_parameters", _final_command_parameters);

                if (_final_comm_obj != null)
                {
                    node.SetAttribute("final_comm_obj", _final_comm_obj._index.ToString());
                }
            }
        }

        public void updateAfterSystemLoadFinished()
        {

        }


        /// <summary>
        /// Hidden from the grid and from JSON. Clone copies it so edited copies keep their owner.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore] // for being inserted in project_model without loops
        [IgnoreGridView]
        public SysPresenceSimulator parent
        {
            set { _parent = value; }
            get { return _parent; }
        }

        /// <summary>
        /// Free text. An empty value is shown as the default name by the collection editor.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(30)]
        [JsonIgnore]
        public GenericCommandDesc start_command
        {
            // Unlike the simulator's own final_command, these setters touch only fields; the XML
            // is written when the editor commits via updateNode.
            set
            {
                if (value != null)
                {
                    _start_command_id = value.id;
                    _start_command_code = value.command_code;
                }
                else
                {
                    _start_command_id = "";
                    _start_command_code = -1;
                }
            }

            get { return GenericCommandDesc.getCommandFromSystem(_start_command_id, _start_command_code); }
        }


        /// <summary>
        /// Hidden from the grid and not tied to start_command. Clearing the command leaves this
        /// string in place.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(101)]
        [IgnoreGridView]
        public string start_parameters
        {
            get { return _start_command_parameters; }
            set
            {
                _start_command_parameters = value;
            }
        }

        /// <summary>
        /// Behaves like start_command, for the command run at the end of the action.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(31)]
        [JsonIgnore]
        public GenericCommandDesc final_command
        {
            set
            {
                if (value != null)
                {
                    _final_command_id = value.id;
                    _final_command_code = value.command_code;
                }
                else
                {
                    _final_command_id = "";
                    _final_command_code = -1;
                }
            }

            get { return GenericCommandDesc.getCommandFromSystem(_final_command_id, _final_command_code); }
        }

        /// <summary>
        /// Hidden like start_parameters and likewise kept when final_command is cleared.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(102)]
        [IgnoreGridView]
        public string final_parameters
        {
            get { return _final_command_parameters; }
            set
            {
                _final_command_parameters = value;
            }
        }



        /// <summary>
        /// Declared after the constructor, but field initializers still run before the constructor
        /// body, so new actions start at 10.
        /// </summary>
        private int _medium_duration = 10;

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(40)]
        public int medium_duration
        {
            // Stored without a range check; updateNode writes whatever value is held.
            set { _medium_duration = value; }
            get { return _medium_duration; }
        }

        /// <summary>
        /// The base clone is followed by re-assigning the command properties, which re-resolves
        /// them and copies id and code; parameters come only from the base clone.
        /// </summary>
        public SysPresenceSimulatorAction Clone()
        {
            SysPresenceSimulatorAction action = (SysPresenceSimulatorAction)base.Clone();
            action.parent = parent;
            // If the command no longer resolves, the clone gets an empty id and code -1 instead of
            // the stale pair.
            action.start_command = this.start_command;
            action.final_command = this.final_command;

            return action;
        }

    }

    /// <summary>
    /// Modal editor for the simulator's action list. It works on clones and commits to XML only on
    /// OK.
    /// </summary>
    public class SysPresenceSimulatorActionCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Builds the dialog from clones of the current list and shows it. On OK it returns the
        /// edited list and rewrites the component's actions element; on cancel it returns the
        /// original list.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The editor assumes it is opened only on a SysPresenceSimulator's property.
            SysPresenceSimulator parent_comp = (SysPresenceSimulator)context.Instance;

            CollectionEditorPlus form = new CollectionEditorPlus();
            // The object type tells the dialog which class to create when the user adds an
            // element; the parent is the simulator being edited.
            form.SetObjType(typeof(SysPresenceSimulatorAction));
            form.SetObjParent(parent_comp);

            List<SysPresenceSimulatorAction> coll = ((List<SysPresenceSimulatorAction>)value);
            // Supplies the text shown for each element in the dialog's list.
            form.getTextDel = this.getTextForObject;
            // The editor allows at most 64 actions.
            form.max_elements = 64;

            // Cloning is bracketed by save and restore of the undo stack so the copies do not
            // create undo entries.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            // The editor works on clones, so cancelling leaves the original list unchanged.
            form.my_list = new List<SysPresenceSimulatorAction>();
            foreach (SysPresenceSimulatorAction ele in coll)
            {
                // Each element is copied through the action's own Clone, which also re-resolves
                // its commands.
                SysPresenceSimulatorAction tmp = ele.Clone();
                form.my_list.Add(tmp);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            // This second save stays open while the dialog runs and is closed by the restore after
            // the commit.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            // Fills the dialog from my_list, so my_list has to be complete before this call.
            form.Populate();
            form.Text = Resources.SysPresenceSimulator.editor_title;

            DialogResult dr = form.ShowDialog();
            // On OK the returned list replaces the property value and the actions node is rebuilt
            // from it; on cancel the original value is returned unchanged.
            if (dr == DialogResult.OK)
            {
                // The property grid receives this list as the new value, replacing the original
                // list object.
                value = form.my_list;


                List<SysPresenceSimulatorAction> tmp_value = ((List<SysPresenceSimulatorAction>)value);
                //Adesso dobbiamo commitare queste modifiche
                XmlDocument doc = parent_comp.my_node.OwnerDocument;

                XmlNode actions = parent_comp.my_node["actions"];
                if (actions == null)
                {
                    actions = doc.CreateElement("actions");
                    parent_comp.my_node.AppendChild(actions);
                }
                // Every child is cleared and rebuilt, so actions removed in the dialog vanish from
                // the node and the order follows the edited list.
                actions.RemoveAll();
                foreach (SysPresenceSimulatorAction action in tmp_value)
                {
                    XmlElement tmp = doc.CreateElement("action");
                    // Uses the design-time writer, without communication object indexes, which
                    // only the export pass adds.
                    action.updateNode(ref tmp);
                    actions.AppendChild(tmp);
                }
            }



            // Pairs with the save made just before the dialog opened, on both the OK and cancel
            // paths.
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();


            return value;
        }

        /// <summary>
        /// Display text for one action in the dialog's list.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysPresenceSimulatorAction action = (SysPresenceSimulatorAction)obj;
            // An empty or null name shows the default name in the list.
            if (action.name != null && action.name != string.Empty)
            {
                return action.name;
            }
            else
            {
                return Resources.SysPresenceSimulatorAction.default_name;
            }
        }

    }
}
