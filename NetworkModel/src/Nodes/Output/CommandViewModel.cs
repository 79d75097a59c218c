/*
 * View model for a command output node: it reads a command id, a code and connectors from XML,
 * resolves the command description, and exposes each parameter in the property grid as a value row
 * plus a "use as input" checkbox. CommandParamContainer objects in _commandParameters tie each
 * grid row to a core connector, and the two property descriptor classes read and write through
 * them. Parameters marked as inputs, and the trigger, are mirrored into InputConnectors and into
 * an "inputs" group under refTreeNode. Loading XML or choosing a command runs prepareForCommand,
 * which in order rebuilds the rows, configures the core Command, syncs the parameter inputs and
 * then shows or hides the trigger.
 */
using commComponents;
using LogicCalculator;
using LogicCalculator.Nodes;
using LogicCalculator.Nodes.Output;
using LogicModuleUtils;
using NetworkModel.Connectors;
using NetworkModel.Connectors.Logic;
using NetworkModel.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using GlobalizedPropertyGrid = commComponents.GlobalizedPropertyGrid;
namespace NetworkModel.Nodes.Output
{
    public class CommandViewModel : OutputViewModel
    {
        private String _command_id;
        private Int32 _command_code;
        /// <summary>
        /// One container per parameter of the current command, in description order. Index j
        /// matches grid row cmd_j and position j in cmd_params.
        /// </summary>
        public List<CommandParamContainer> _commandParameters;
        public GenericCommandDesc _command;
        private CommunicationObject _cmd_comm_obj;
        /// <summary>
        /// View model for the core connector stored at slot 1000. Once created it is kept while
        /// hidden, so it can be shown again.
        /// </summary>
        private LogicInputViewModel triggerConnector;

        #region ---CONSTRUCTOR---

        public CommandViewModel() : base() { }
        #endregion ---CONSTRUCTOR---

        /// <summary>
        /// Creates the core Command with zero inputs and outputs. Parameter inputs and the trigger
        /// are added later, as the command and the send type are set.
        /// </summary>
        public override bool generateDefaultObject()
        {
            _default_output_number = 0;
            _default_input_number = 0;

            refCoreNode = new Command();
            if (refCoreNode != null)
            {
                refCoreNode.num_of_inputs = _default_input_number;
                refCoreNode.num_of_outputs = _default_output_number;
            }

            return refCoreNode != null;
        }

        #region --METHODS--
        public override bool initWithXml(XmlNode xmlNode)
        {
            // The steps below cast refCoreNode to Command and add children to refTreeNode, so both
            // must be ready once base loading returns.
            base.initWithXml(xmlNode);

            XmlAttribute attribute;
            attribute = xmlNode.Attributes["command_id"];
            if (attribute != null)
            {
                _command_id = attribute.Value;
            }
            else
            {
                _command_id = null;
            }

            attribute = xmlNode.Attributes["command_code"];
            if (attribute != null)
            {
                // A non-numeric command_code makes Int32.Parse throw. A missing one gives -1, the
                // same value used when the command is cleared.
                _command_code = Int32.Parse(attribute.Value);
            }
            else
            {
                _command_code = -1;
            }
            // This may be null. In that case no parameter rows are built and the core command is
            // cleared.
            _command = GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);

            Command tCmd = (Command)refCoreNode;

            Dictionary<String, CommandInputConnector> temp_conn = new Dictionary<String, CommandInputConnector>();
            XmlNode inputsNode = xmlNode["Inputs"];
            if (inputsNode != null)
            {
                foreach (XmlNode node in inputsNode)
                {
                    // Only an input with is_trigger_input="1" becomes the trigger. It is placed at
                    // the fixed slot 1000 of the core node's inputs.
                    attribute = node.Attributes["is_trigger_input"];
                    if (attribute != null && attribute.Value == "1")
                    {
                        triggerConnector = new LogicInputViewModel("Trigger");
                        triggerConnector.ParentNode = this;
                        CommandTriggerConnector tIn = new CommandTriggerConnector();
                        tIn.parentNode = tCmd;
                        tIn.index = 1000;
                        tIn.InitWithXml(node);
                        tCmd.triggerConnector = tIn;
                        tCmd.inputConnectors[1000] = tIn;

                        triggerConnector.refCoreConnector = tCmd.triggerConnector;
                        tCmd.triggerConnector.viewModelRef = triggerConnector;
                        // The "inputs" group is created on demand and inserted at index 0, so it
                        // comes first under the node.
                        if (refTreeNode.Nodes["inputs"] == null)
                        {
                            TreeNode tempTN = new TreeNode();
                            tempTN.Name = "inputs";
                            tempTN.Text = "Inputs";
                            tempTN.ImageKey = "Input";
                            tempTN.SelectedImageKey = "Input";
                            refTreeNode.Nodes.Insert(0, tempTN);
                        }
                        TreeNode inputTreeNode = new TreeNode();
                        inputTreeNode.Text = triggerConnector.Name;
                        inputTreeNode.Tag = triggerConnector;
                        inputTreeNode.ImageKey = "Input";
                        inputTreeNode.SelectedImageKey = "Input";
                        triggerConnector.refTreeNode = inputTreeNode;
                        this.refTreeNode.Nodes["inputs"].Nodes.Add(inputTreeNode);

                        // The trigger connector is shown on the node only when the send type is
                        // Trigger_on_all_inputs.
                        if (tCmd.send_type == CommandTriggerPolicy.Trigger_on_all_inputs)
                        {
                            this.InputConnectors.Add(triggerConnector);
                        }
                    }
                    else
                    {
                        // Every other input is loaded into a connector and held in temp_conn until
                        // generateParamProperties assigns it to its parameter.
                        CommandInputConnector temp = new CommandInputConnector();
                        temp.parentNode = refCoreNode;

                        temp.InitWithXml(node);


                        // The key is parameter_key, or the label when parameter_key is blank. Two
                        // inputs with the same key make Dictionary.Add throw.
                        if (String.IsNullOrWhiteSpace(temp.parameter_key))
                            temp_conn.Add(temp.label, temp);
                        else
                            temp_conn.Add(temp.parameter_key, temp);



                    }



                }
            }

            // Rebuilds parameters, the core command, inputs and the trigger from the loaded
            // connectors. The trigger shown above is removed again unless send_type is
            // Param_change.
            prepareForCommand(temp_conn);
            if (_command != null)
                NodeType = _command.ToString();
            return true;
        }

        #region Properties
        //pone la proprietà send_type
        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(35)]
        public SysLogicCommandTrigger send_type
        {
            // The core node stores a CommandTriggerPolicy that is cast to SysLogicCommandTrigger
            // for the grid, so the two enums are matched by numeric value.
            get { return (SysLogicCommandTrigger)((Command)this.refCoreNode).send_type; }
            set
            {
                Command command = (Command)this.refCoreNode;
                // Despite its name, old holds the incoming value and current holds the stored one.
                // The core node is written either way, but the edit is reported and the trigger
                // updated only when the two differ.
                CommandTriggerPolicy old = (CommandTriggerPolicy)value;
                CommandTriggerPolicy current = command.send_type;
                command.send_type = (CommandTriggerPolicy)value;
                if (old != current)
                {
                    node_edited();
                    this.updateTrigger(value, command);
                }
            }
        }

        [IsCustomProperty(true)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        public GenericCommandDesc command
        {
            get
            {
                // The description is looked up again on each read from the stored id and code,
                // rather than returned from _command.
                return GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
            }
            set
            {
                if (value != null)
                {
                    // Choosing the same id and code again does nothing, so existing connectors and
                    // wiring are kept.
                    if (value.id != _command_id || value.command_code != _command_code)
                    {
                        _command_id = value.id;
                        _command_code = value.command_code;
                        ((XmlElement)refXmlNode).SetAttribute("command_id", value.id);
                        ((XmlElement)refXmlNode).SetAttribute("command_code", value.command_code.ToString());
                        // _command must be set before prepareForCommand, which reads it to
                        // configure the core node.
                        _command = value;
                        // Old inputs are detached first because generateParamProperties clears
                        // _commandParameters, and with it the only references to those input view
                        // models.
                        removeInputsForParams();
                        // No temp_conn is passed, so each parameter of the new command gets a
                        // fresh connector from the parameter setter.
                        prepareForCommand();
                        NodeType = this._command.ToString();
                    }
                }
                else
                {
                    // Clearing also removes the XML attributes and all parameter rows and inputs.
                    _command = null;
                    _command_code = -1;
                    _command_id = null;
                    ((XmlElement)refXmlNode).RemoveAttribute("command_id");
                    ((XmlElement)refXmlNode).RemoveAttribute("command_code");
                    removeInputsForParams();
                    prepareForCommand();
                    NodeType = NodesInfo.Output_Command;
                }
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(41)]
        public String cmd_params
        {
            get
            {
                // Joins the non-null values with "|" and trims the last separator, e.g. values
                // "on" and 3 give "on|3". With no parameters the result is empty.
                String result = "";
                if (_commandParameters != null)
                {
                    foreach (CommandParamContainer cpc in _commandParameters)
                    {
                        if (cpc.value != null)
                            result = result + cpc.value.ToString() + "|";
                    }
                    if (result.Length > 0)
                        result = result.Substring(0, result.Length - 1);
                }
                return result;
            }
            set
            {
                if (!String.IsNullOrEmpty(value) && _commandParameters != null)
                {
                    // For sendCommandForRemote, the whole string, "|" characters included, becomes
                    // the first parameter's value.
                    if (command != null && command.name == "sendCommandForRemote")
                    {
                        _commandParameters[0].value = value;
                    }
                    else
                    {
                        // Empty parts are kept, so "a||c" gives three values.
                        String[] props = value.Split(new String[] { "|" }, StringSplitOptions.None);
                        // If there are more parts than parameters, no value changes. If there are
                        // fewer, the remaining parameters get empty strings, e.g. "a|b" over three
                        // parameters gives a, b and "".
                        if (props.Length <= _commandParameters.Count)
                        {
                            for (int j = 0; j < _commandParameters.Count; ++j)
                            {
                                // These values are strings, and the container's setter takes
                                // valType from the assigned object, so each assigned parameter's
                                // valType becomes string.
                                if (j < props.Length)
                                    _commandParameters[j].value = props[j];
                                else
                                    _commandParameters[j].value = String.Empty;
                            }
                        }
                    }


                }
            }
        }


        [Browsable(false)]
        public CommunicationObject cmd_comm_obj
        {
            get
            {
                return _cmd_comm_obj;
            }
            set
            {
                _cmd_comm_obj = value;
                // The core node keeps only the object's _index, or -1 when none is set.
                if (_cmd_comm_obj != null)
                    ((Command)refCoreNode)._cmd_comm_obj = _cmd_comm_obj._index;
                else
                    ((Command)refCoreNode)._cmd_comm_obj = -1;
            }
        }

        /// <summary>
        /// Rebuilds all parameter state in order: grid rows and containers, then the core command's
        /// connector list from those containers, then parameter inputs and the trigger. temp_conn
        /// carries connectors loaded from XML.
        /// </summary>
        private void prepareForCommand(Dictionary<String, CommandInputConnector> temp_conn = null)
        {
            Command cmdNode = (Command)refCoreNode;
            generateParamProperties(temp_conn);

            if (_command != null)
            {
                List<CommandInputConnector> cmdParameters = new List<CommandInputConnector>();
                // Connectors go to the core node in the same order as _commandParameters.
                foreach (CommandParamContainer cmdParam in _commandParameters)
                {
                    cmdParameters.Add(cmdParam.logicParamConnector);
                }
                cmdNode.setCommand(_command.id, _command.command_code, cmdParameters);
            }
            else
            {
                cmdNode.clearCommand();
            }

            updateInputsForParams();
            this.updateTrigger(send_type, cmdNode);
        }

        /// <summary>
        /// For parameter number n, adds a value row cmd_n and a checkbox row cmd_n_input to the
        /// descriptor collection, plus a container that links both rows to one connector.
        /// </summary>
        private void generateParamProperties(Dictionary<String, CommandInputConnector> temp_conn = null)
        {
            //remove old parameter properties
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
            for (int j = 0; j < props.Count; ++j)
            {
                PropertyDescriptor p = props[j];
                // Removing shifts later items down, so j steps back to test the item that moved
                // into slot j. The prefix also matches cmd_params and cmd_comm_obj.
                if (p != null && !String.IsNullOrEmpty(p.Name) && p.Name.StartsWith("cmd_"))
                {
                    props.Remove(p);
                    --j;
                }
            }

            if (_commandParameters == null)
                _commandParameters = new List<CommandParamContainer>();
            // The list is emptied on each call, so it always matches the current command's
            // parameter descriptions.
            _commandParameters.Clear();

            property_grid_refresh();
            if (command != null && command.param_description != null)
            {
                // order starts at 1000 and rises by two per parameter (value row, then its
                // checkbox). The third parameter, for example, uses 1004 and 1005, which places
                // these rows after the fixed properties (35 to 41).
                int order = 1000;
                int count = 0;
                foreach (GenericCommandParam param in command.param_description)
                {
                    CommandParamContainer cpc = new CommandParamContainer();
                    cpc.commandModel = this;
                    if (temp_conn != null)
                    {
                        // A loaded connector is matched first by parameter key, then by any of the
                        // parameter's description labels. A label match writes the key onto the
                        // connector, so the next load matches it by key.
                        if (temp_conn.ContainsKey(param.ParameterKey))
                            cpc.logicParamConnector = temp_conn[param.ParameterKey];
                        else
                            foreach (String labelKey in param.GetDescriptions(this.command))
                            {
                                if (temp_conn.ContainsKey(labelKey))
                                {
                                    cpc.logicParamConnector = temp_conn[labelKey];
                                    cpc.logicParamConnector.parameter_key = param.ParameterKey;
                                    break;
                                }
                            }
                    }
                    // This comes after matching because the parameter setter overwrites the
                    // connector's label and key, or creates a connector when nothing matched.
                    cpc.parameter = param;
                    this._commandParameters.Add(cpc);

                    String paramName = "cmd_" + count.ToString();
                    String cat = "Parameter " + count.ToString() + " - " + param.description;
                    String description = param.description;
                    switch (param.type)
                    {
                        //group
                        case GenericCommandParam.GenericCommandParamType.KNX:
                            // Each parameter type sets the type the grid edits: KNX as
                            // KnxWriteGroup, numeric as Double, and the others as String. A
                            // default is written only when value reads null.
                            cpc.valType = typeof(KnxWriteGroup);
                            if (cpc.value == null)
                                cpc.value = new KnxWriteGroup(true);
                            break;

                        case GenericCommandParam.GenericCommandParamType.text:
                        case GenericCommandParam.GenericCommandParamType.CustomSelector:
                            cpc.valType = typeof(String);
                            if (cpc.value == null)
                                cpc.value = "";
                            break;
                        //double
                        case GenericCommandParam.GenericCommandParamType.numeric:
                            cpc.valType = typeof(Double);
                            if (cpc.value == null)
                                cpc.value = 0d;
                            break;
                        //string
                        case GenericCommandParam.GenericCommandParamType.GCPT_BOOLEAN:
                        case GenericCommandParam.GenericCommandParamType.ConstrainedValues:
                            cpc.valType = typeof(String);
                            if (cpc.value == null)
                                cpc.value = "";
                            break;



                    }

                    // The value row is hidden while the parameter is marked as an input.
                    // ParamInputPropertyDescriptor flips this flag when the checkbox changes.
                    List<Attribute> attribs = new List<Attribute>()
                        {
                            new IsCustomPropertyAttribute(true),
                            new BrowsableAttribute(!cpc.is_input),
                            new GlobalizedPropertyGrid.PropertyOrderAttribute(order),
                            new CategoryAttribute(cat),
                        };
                    // KNX rows get the KNX editor and type converter instead of plain text
                    // editing.
                    if (param.type == GenericCommandParam.GenericCommandParamType.KNX)
                    {
                        attribs.Add(new EditorAttribute(typeof(KnxWriteGroupEditor), typeof(UITypeEditor)));
                        attribs.Add(new TypeConverterAttribute(typeof(KnxGroupAddressConverter)));

                    }
                    var pd = new ParamValuePropertyDescriptor("cmd_" + count.ToString(), attribs.ToArray())
                    {
                        paramContainer = cpc,
                    };
                    pd.SetDisplayName(description);

                    props.Add(pd);

                    // ConstrainedValues, GCPT_BOOLEAN and CustomSelector rows are shown read-only.
                    if (param.type == GenericCommandParam.GenericCommandParamType.ConstrainedValues)
                    {
                        pd.IsReadOnlyField = true;
                    }

                    if (param.type == GenericCommandParam.GenericCommandParamType.GCPT_BOOLEAN)
                    {
                        pd.IsReadOnlyField = true;
                    }

                    if (param.type == GenericCommandParam.GenericCommandParamType.CustomSelector)
                    {
                        pd.IsReadOnlyField = true;
                    }
                    ++order;

                    //input checkbox
                    attribs = new List<Attribute>()
                        {
                            new IsCustomPropertyAttribute(true),
                            new BrowsableAttribute(true),
                            new GlobalizedPropertyGrid.PropertyOrderAttribute(order),
                            new TypeConverterAttribute(typeof(MyBoolConverter)),
                            new CategoryAttribute(cat),
                        };
                    // The checkbox row's name is the value row's name plus "_input".
                    // ParamInputPropertyDescriptor strips that suffix to find the value row.
                    var pd2 = new ParamInputPropertyDescriptor(paramName + "_input", attribs.ToArray()) { paramContainer = cpc };
                    pd2.SetDisplayName(description + " - use as input");
                    props.Add(pd2);
                    ++order;

                    ++count;
                }

            }
            // The grid is refreshed both before and after the rebuild, so the old rows go away and
            // the new rows appear.
            property_grid_refresh();
        }

        /// <summary>
        /// Fully detaches every parameter input before the parameter list is replaced. Each view
        /// model loses its core link, tree node, wires and InputConnectors entry, and the container
        /// then drops it.
        /// </summary>
        private void removeInputsForParams()
        {
            foreach (CommandParamContainer cpc in _commandParameters)
            {
                if (cpc.inputViewModel != null)
                {
                    cpc.inputViewModel.IsSelected = false;
                    cpc.inputViewModel.refCoreConnector = null;
                    cpc.inputViewModel.refTreeNode.Tag = null;
                    if (cpc.inputViewModel.refTreeNode.Parent != null)
                    {
                        // When the input is the last child, the whole "inputs" group node is
                        // removed with it.
                        if (cpc.inputViewModel.refTreeNode.Parent.Nodes.Count == 1)
                            cpc.inputViewModel.refTreeNode.Parent.Remove();
                        else
                            cpc.inputViewModel.refTreeNode.Remove();
                    }
                    // Repeatedly cuts the first attached connection until none remain.
                    while (cpc.inputViewModel.AttachedConnections.Count > 0)
                        cpc.inputViewModel.AttachedConnections[0].NullConnection();
                    this.InputConnectors.Remove(cpc.inputViewModel);
                    cpc.inputViewModel = null;
                }
            }
        }

        /// <summary>
        /// Param_change shows a trigger input, creating the view model and core connector in slot 1000
        /// if needed; any other value hides it and cuts its wires.
        /// </summary>
        public void updateTrigger(SysLogicCommandTrigger value, Command cmdNode)
        {
            if (value == commComponents.SysLogicCommandTrigger.Param_change)
            {
                if (this.triggerConnector == null)
                {
                    this.triggerConnector = new LogicInputViewModel("Trigger");
                    triggerConnector.ParentNode = this;
                    // A core trigger loaded from XML is reused. A new one is created only when
                    // none exists.
                    if (cmdNode.triggerConnector == null)
                    {
                        CommandTriggerConnector tIn =
                            (CommandTriggerConnector)Activator.CreateInstance(typeof(CommandTriggerConnector));
                        tIn.parentNode = cmdNode;
                        tIn.index = 1000;
                        tIn.label = "Trigger";
                        tIn.trigger_input = true;
                        cmdNode.triggerConnector = tIn;
                        cmdNode.inputConnectors.Add(1000, tIn);
                    }
                    this.triggerConnector.refCoreConnector = cmdNode.triggerConnector;
                    cmdNode.triggerConnector.viewModelRef = this.triggerConnector;
                }
                // When the trigger is already shown this step is skipped, so repeated calls add no
                // second tree node or connector entry.
                if (!InputConnectors.Contains(this.triggerConnector))
                {

                    TreeNode temp = this.refTreeNode.Nodes["inputs"];
                    if (temp == null)
                    {
                        temp = new TreeNode();
                        temp.Name = "inputs";
                        temp.Text = "Inputs";
                        temp.ImageKey = "Input";
                        temp.SelectedImageKey = "Input";
                        refTreeNode.Nodes.Insert(0, temp);
                    }
                    TreeNode inputTreeNode = new TreeNode();
                    inputTreeNode.Text = triggerConnector.Name;
                    inputTreeNode.Tag = triggerConnector;
                    inputTreeNode.ImageKey = "Input";
                    inputTreeNode.SelectedImageKey = "Input";
                    temp.Nodes.Add(inputTreeNode);
                    this.triggerConnector.refTreeNode = inputTreeNode;
                    InputConnectors.Add(this.triggerConnector);
                }
            }
            else
            {
                if (this.triggerConnector != null)
                {
                    triggerConnector.IsSelected = false;
                    triggerConnector.refTreeNode.Tag = null;
                    if (triggerConnector.refTreeNode.Parent != null)
                    {
                        if (triggerConnector.refTreeNode.Parent.Nodes.Count == 1)
                            triggerConnector.refTreeNode.Parent.Remove();
                        else
                            triggerConnector.refTreeNode.Remove();
                    }
                    while (triggerConnector.AttachedConnections.Count > 0)
                        triggerConnector.AttachedConnections[0].NullConnection();
                    // The trigger view model is kept, so switching back to Param_change shows the same
                    // object again.
                    this.InputConnectors.Remove(triggerConnector);
                }
            }
        }

        /// <summary>
        /// Brings the visible inputs in line with each container's is_input flag, after the core
        /// node has updated its own inputs. It runs from prepareForCommand and whenever a checkbox
        /// changes.
        /// </summary>
        public void updateInputsForParams()
        {
            ((Command)this.refCoreNode).updateInputsForParams();
            foreach (CommandParamContainer cpc in _commandParameters)
            {
                if (cpc.is_input)
                {
                    // The input view model is created once and linked in both directions with the
                    // parameter's connector.
                    if (cpc.inputViewModel == null)
                    {
                        cpc.inputViewModel = new InputViewModel(cpc.logicParamConnector.label);
                        cpc.inputViewModel.ParentNode = this;
                        cpc.inputViewModel.refCoreConnector = cpc.logicParamConnector;
                        cpc.logicParamConnector.viewModelRef = cpc.inputViewModel;
                    }
                    if (!InputConnectors.Contains(cpc.inputViewModel))
                    {

                        TreeNode temp = this.refTreeNode.Nodes["inputs"];
                        if (temp == null)
                        {
                            temp = new TreeNode();
                            temp.Name = "inputs";
                            temp.Text = "Inputs";
                            temp.ImageKey = "Input";
                            temp.SelectedImageKey = "Input";
                            refTreeNode.Nodes.Insert(0, temp);
                        }
                        TreeNode inputTreeNode = new TreeNode();
                        inputTreeNode.Text = cpc.inputViewModel.Name;
                        inputTreeNode.Tag = cpc.inputViewModel;
                        inputTreeNode.ImageKey = "Input";
                        inputTreeNode.SelectedImageKey = "Input";
                        temp.Nodes.Add(inputTreeNode);
                        cpc.inputViewModel.refTreeNode = inputTreeNode;
                        InputConnectors.Add(cpc.inputViewModel);
                    }
                }
                else
                {
                    // Unlike removeInputsForParams, this keeps the view model and its core link,
                    // so checking the box again reuses the same object.
                    if (cpc.inputViewModel != null)
                    {
                        cpc.inputViewModel.IsSelected = false;
                        cpc.inputViewModel.refTreeNode.Tag = null;
                        if (cpc.inputViewModel.refTreeNode.Parent != null)
                        {
                            if (cpc.inputViewModel.refTreeNode.Parent.Nodes.Count == 1)
                                cpc.inputViewModel.refTreeNode.Parent.Remove();
                            else
                                cpc.inputViewModel.refTreeNode.Remove();
                        }
                        while (cpc.inputViewModel.AttachedConnections.Count > 0)
                            cpc.inputViewModel.AttachedConnections[0].NullConnection();
                        this.InputConnectors.Remove(cpc.inputViewModel);
                    }
                }
            }

        }





        #endregion Properties

        #endregion --METHODS--
    }


}
