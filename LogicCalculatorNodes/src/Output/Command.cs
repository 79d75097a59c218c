/*
 * Builds an outgoing command as a string array and hands it to LogicNetwork.commandPerformer. The
 * array holds controller mode, command tag, command code and communication object, then one slot
 * per option. Options come from XML or setCommand, and their slots are refreshed as input
 * connectors change. send_type decides which change marks the command as pending. Under
 * Trigger_on_all_inputs, option changes only update their slots, and the trigger connector
 * rebuilds the whole array and flags it. Under the other policy, an option input with
 * trigger_input set updates its slot and flags it, and the trigger connector is ignored.
 * pending_val links conn_dataChanged to the two send methods, which clear it before sending.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace LogicCalculator.Nodes.Output
{
    public class Command : GenericOutputNode
    {

        private int _command_code;
        private CommandTriggerPolicy _send_type;
        public CommandTriggerConnector triggerConnector;
        /// <summary>
        /// While this stays -1, no option connectors are read from XML and getCommandString builds
        /// nothing. With no string built, the send methods have nothing to pass on.
        /// </summary>
        public int _cmd_comm_obj = -1;

        /// <summary>
        /// Slots 0 to 3 hold the header, and slot 4 plus a connector's index holds that option's
        /// value. Option indexes therefore have to run from 0 to option count minus 1.
        /// </summary>
        private string[] _last_command_string;
        private List<CommandInputConnector> _cmd_options;

        public Command()
        {

        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            // A missing command_code falls back to -1, the same value clearCommand uses.
            XmlAttribute _command_code_att = XmlCfg.Attributes["command_code"];
            if (_command_code_att != null)
            {
                _command_code = int.Parse(_command_code_att.Value);
            }
            else
            {
                _command_code = -1;
            }
            XmlAttribute _send_type_att = XmlCfg.Attributes["send_type"];
            if (_send_type_att != null)
            {
                // send_type is stored in XML as the integer value of the enum. When absent it
                // defaults to the bit-trigger policy.
                _send_type = (CommandTriggerPolicy)int.Parse(_send_type_att.Value);
            }
            else
            {
                _send_type = CommandTriggerPolicy.Trigger_bit;
            }

            XmlAttribute _cmd_comm_obj_att = XmlCfg.Attributes["cmd_comm_obj"];
            if (_cmd_comm_obj_att != null)
            {
                _cmd_comm_obj = int.Parse(_cmd_comm_obj_att.Value);
            }
            // Option connectors are only read when a communication object is configured.
            if (_cmd_comm_obj != -1)
            {
                _cmd_options = new List<CommandInputConnector>();
                XmlNode _inputsNode = XmlCfg["Inputs"];

                if (_inputsNode != null)
                {
                    foreach (XmlNode _commandNode in _inputsNode)
                    {
                        // An input with is_trigger_input="1" becomes the trigger connector under
                        // the fixed key 1000. An input whose attribute has any other value is
                        // skipped. An input without the attribute becomes an option connector
                        // keyed by the index read from its XML.
                        XmlAttribute _isTrigger = _commandNode.Attributes["is_trigger_input"];
                        if (_isTrigger != null)
                        {
                            if (_isTrigger.Value == "1")
                            {

                                CommandTriggerConnector _ctrgConnector = new CommandTriggerConnector();
                                _ctrgConnector.parentNode = this;
                                _ctrgConnector.index = 1000;
                                _ctrgConnector.InitWithXml(_commandNode);

                                triggerConnector = _ctrgConnector;
                                inputConnectors[1000] = triggerConnector;
                            }
                        }
                        else
                        {
                            CommandInputConnector _cmdNode = new CommandInputConnector();
                            _cmdNode.parentNode = this;
                            _cmdNode.InitWithXml(_commandNode);

                            inputConnectors[_cmdNode.index] = _cmdNode;
                            _cmd_options.Add(_cmdNode);
                        }

                    }

                }


            }


            // Builds the full string once, so a pending send before any input change still has a
            // command to pass on.
            getCommandString();
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("send_type", ((int)_send_type).ToString());
        }

        public override void saveXmlNodeForServer(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            // cmd_comm_obj is written only when set, so a reload keeps its -1 default otherwise.
            if (_cmd_comm_obj != -1)
                XmlCfg.SetAttribute("cmd_comm_obj", _cmd_comm_obj.ToString());
        }

        public CommandTriggerPolicy send_type
        {
            get
            {
                return _send_type;
            }
            set
            {
                if (value != _send_type)
                {
                    // Switching to Trigger_on_all_inputs creates a trigger connector labelled
                    // Trigger at key 1000 if none exists, because that policy needs it to flag
                    // sending. Switching away leaves any existing trigger connector in place.
                    if (value == CommandTriggerPolicy.Trigger_on_all_inputs)
                    {
                        if (triggerConnector == null)
                        {
                            CommandTriggerConnector _ctrgConnector = new CommandTriggerConnector();
                            _ctrgConnector.parentNode = this;
                            _ctrgConnector.index = 1000;
                            _ctrgConnector.label = "Trigger";

                            triggerConnector = _ctrgConnector;
                            inputConnectors[1000] = triggerConnector;
                        }
                    }
                }
                _send_type = value;
            }
        }

        public void updateInputsForParams()
        {
        }


        /// <summary>
        /// Replaces every input with the given options, giving each the next free index. It then
        /// re-adds the trigger connector under its own index and rebuilds the full string.
        /// </summary>
        public void setCommand(string p_command_id, int p_command_code, List<CommandInputConnector> options)
        {
            _command_code = p_command_code;
            _cmd_options = options;
            inputConnectors.Clear();
            foreach (CommandInputConnector inCh in options)
            {
                inCh.parentNode = this;
                inCh.index = getNextAvailableInputIndex();

                inputConnectors[inCh.index] = inCh;
            }

            if (triggerConnector != null)
            {
                _inputConnectors.Add(triggerConnector.index, triggerConnector);
            }
            getCommandString();
        }

        /// <summary>
        /// Resets the code and keeps only the trigger connector as input. _cmd_options and the last
        /// built string are left unchanged.
        /// </summary>
        public void clearCommand()
        {
            _command_code = -1;
            inputConnectors.Clear();
            if (triggerConnector != null)
            {
                _inputConnectors.Add(triggerConnector.index, triggerConnector);
            }
        }


        /// <summary>
        /// With no argument, rebuilds the whole array. With a connector, it rewrites only that
        /// connector's slot in the existing array, so a full build must have happened first.
        /// Example: code 5, object 12, option 0 with trigger_input and data 3, and option 1 with
        /// fixed value A give [1, UI_COMMAND, 5, 12, 3, A].
        /// </summary>
        private void getCommandString(CommandInputConnector input = null)
        {
            if (_cmd_comm_obj != -1)
            {
                if (_cmd_options != null && _cmd_options.Count > 0)
                {
                    if (input == null)
                    {
                        _last_command_string = new string[4 + _cmd_options.Count];
                        _last_command_string[0] = "1";//CONTROLLER MODE
                        _last_command_string[1] = "UI_COMMAND";
                        _last_command_string[2] = _command_code.ToString();
                        _last_command_string[3] = _cmd_comm_obj.ToString();
                        for (int i = 0; i < _cmd_options.Count; i++)
                        {

                            // Trigger options take their live data and the others take
                            // fixed_value. A null value in either case becomes an empty string.
                            if (_cmd_options[i]._trigger_input)
                            {
                                if (_cmd_options[i].data != null)
                                    _last_command_string[4 + _cmd_options[i].index] = _cmd_options[i].data.ToString();
                                else
                                    _last_command_string[4 + _cmd_options[i].index] = "";
                            }
                            else
                            {
                                if (_cmd_options[i].fixed_value != null)
                                {
                                    _last_command_string[4 + _cmd_options[i].index] = _cmd_options[i].fixed_value;
                                }
                                else
                                {
                                    _last_command_string[4 + _cmd_options[i].index] = "";
                                }
                            }

                        }
                    }
                    else
                    {
                        if (input.data != null)
                        {
                            _last_command_string[4 + input.index] = input.data.ToString();
                        }
                        else
                        {
                            _last_command_string[4 + input.index] = "";
                        }
                    }
                }
                else
                {
                    // With no options, only the four header slots are sent.
                    _last_command_string = new string[4];
                    _last_command_string[0] = "1";//CONTROLLER MODE
                    _last_command_string[1] = "UI_COMMAND";
                    _last_command_string[2] = _command_code.ToString();
                    _last_command_string[3] = _cmd_comm_obj.ToString();
                }
            }
        }



        #region ABSTRACT METHODS IMPLEMENTATIONS


        /// <summary>
        /// Ends the preparing phase and sends a command flagged before this call, if any.
        /// </summary>
        public override void sendAfterInitialization()
        {
            is_preparing = false;
            if (pending_val)
            {
                pending_val = false;
                if (_last_command_string != null)
                {
                    if (LogicNetwork.commandPerformer != null)
                    {
                        LogicNetwork.commandPerformer(_last_command_string);
                    }
                }
            }
        }

        public override void sendAfterNetworkComputation()
        {
            if (pending_val)
            {
                pending_val = false;
                if (_last_command_string != null)
                {
                    if (LogicNetwork.commandPerformer != null)
                    {
                        LogicNetwork.commandPerformer(_last_command_string);
                    }

                    // Also writes the command to the console joined with a leading bar per slot,
                    // for example |1|UI_COMMAND|5|12|3|A.
                    string x = "";
                    foreach(string y in _last_command_string)
                    {
                        x += "|" + y;
                    }
                    System.Console.WriteLine("Command String : " + x);
                }

            }
        }


        /// <summary>
        /// Always true, so every connector change reaches the policy logic below.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            return true;
        }
        

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated()) return;
            System.Console.WriteLine("COMMAND INVOKED BY: " + trigger.label);

            if (_send_type == CommandTriggerPolicy.Trigger_on_all_inputs)
            {
                if (trigger != triggerConnector)
                {
                    getCommandString((CommandInputConnector)trigger);
                }
                else
                {
                    getCommandString();
                    pending_val = true;
                }

            }
            else // Trigger on bit input
            {
                // Under the bit policy the trigger connector has no effect.
                if (trigger == triggerConnector)
                {
                    return;
                }

                // Changes on inputs without trigger_input neither update the string nor flag a
                // send under this policy.
                if (trigger.trigger_input)
                {
                    getCommandString((CommandInputConnector)trigger);
                    pending_val = true;
                }

            }

        }

        #endregion

    }
}
