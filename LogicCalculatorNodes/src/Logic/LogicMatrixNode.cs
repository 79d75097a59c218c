/*
 * Routes the value of one data input to one or more outputs, picked by two selector inputs.
 * selectorInput gives the key of the source input; selectorOutput gives the key of the target
 * output or, with select_multiple_outs, a bit mask of outputs. Data inputs come first and the two
 * selectors sit at the keys after them. num_of_inputs hides the selectors and re-keys them
 * whenever the count changes. data_type decides whether data connectors are logic or analog, and
 * both InitWithXml and the data_type setter build connectors of the matching type.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace LogicCalculator.Nodes.Logic
{
    public class LogicMatrixNode : GenericNode
    {
        /// <summary>
        /// bit gives logic connectors and every other value gives analog ones, through
        /// getInTypeForValType and getOutTypeForValType.
        /// </summary>
        private LogicKNXValueType _data_type;
        /// <summary>
        /// When true, selectorOutput is read as a bit mask instead of a single output key.
        /// </summary>
        private Boolean _select_multiple_outs;
        public AnalogInputConnectorSelector selectorInput;
        public AnalogInputConnectorSelector selectorOutput;

        public LogicMatrixNode()
            : base()
        {


            // The output and the two data inputs are created before the selectors, so the
            // selectors take the keys after the data inputs.
            LogicOutputConnector _out = new LogicOutputConnector();
            _out.index = getNextAvailableOutputIndex();
            _out.parentNode = this;
            _outputConnectors[_out.index] = _out;

            LogicInputConnector _in = new LogicInputConnector();
            _in.index = getNextAvailableInputIndex();
            _in.parentNode = this;
            _inputConnectors[_in.index] = _in;

            LogicInputConnector _in2 = new LogicInputConnector();
            _in2.index = getNextAvailableInputIndex();
            _in2.parentNode = this;
            _inputConnectors[_in2.index] = _in2;

            this.selectorInput = new AnalogInputConnectorSelector();
            this.selectorInput.index = getNextAvailableInputIndex();
            this.selectorInput.parentNode = this;
            this._inputConnectors[this.selectorInput.index] = this.selectorInput;

            this.selectorOutput = new AnalogInputConnectorSelector();
            this.selectorOutput.index = getNextAvailableInputIndex();
            this.selectorOutput.parentNode = this;
            this._inputConnectors[this.selectorOutput.index] = this.selectorOutput;
        }

        internal override Type typeOfOutputs()
        {
            return typeof(LogicOutputConnector);
        }
        internal override Type typeOfInputs()
        {
            return getInTypeForValType(this._data_type);
        }

        /// <summary>
        /// Counts data inputs only: the base count minus the two selectors, so a base count of 4
        /// reports 2.
        /// </summary>
        public override int num_of_inputs
        {
            get
            {
                return base.num_of_inputs - 2;
            }
            set
            {
                // Setting the current count does nothing. On a change the selectors are taken out,
                // the base count is set, and the selectors are added back under keys from
                // getNextAvailableInputIndex.
                if (value != (base.num_of_inputs - 2))
                {
                    this._inputConnectors.Remove(this.selectorInput.index);
                    this._inputConnectors.Remove(this.selectorOutput.index);

                    base.num_of_inputs = value;
                    this.selectorInput.index = getNextAvailableInputIndex();
                    this._inputConnectors[this.selectorInput.index] = this.selectorInput;
                    this.selectorOutput.index = getNextAvailableInputIndex();
                    this._inputConnectors[this.selectorOutput.index] = this.selectorOutput;
                }
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("data_type", ((int)this._data_type).ToString());
            // Written as "1" or "0"; InitWithXml treats only "1" as true.
            XmlCfg.SetAttribute("sel_mul_out", (this._select_multiple_outs == true) ? "1" : "0");
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            //first, let's set the datatype so we can then proceed to set the right type for connectors
            XmlAttribute attr = XmlCfg.Attributes["data_type"];
            if (attr != null)
            {
                this._data_type = (LogicKNXValueType)Int32.Parse(attr.Value);
            }
            else
            {
                this._data_type = LogicKNXValueType.bit;
            }

            attr = XmlCfg.Attributes["sel_mul_out"];
            if (attr != null)
            {
                // A missing or empty attribute leaves the current setting; any text other than "1"
                // gives false.
                if (!String.IsNullOrEmpty(attr.Value))
                {
                    if (attr.Value == "1")
                        this._select_multiple_outs = true;
                    else
                        this._select_multiple_outs = false;
                }
            }

            base.InitWithXml(XmlCfg);
            Type inpType = getInTypeForValType(this._data_type);
            Type outpType = getOutTypeForValType(this._data_type);


            bool selectorFound = false;

            XmlNode ins = XmlCfg["Inputs"];
            if (ins != null)
            {
                foreach (XmlNode inp in ins)
                {
                    // Inputs without an is_selector attribute become data connectors of the type
                    // given by data_type. Selector elements are taken in XML order: the first
                    // becomes selectorInput and every later one selectorOutput, so their order in
                    // the file decides each role.
                    if (inp.Attributes["is_selector"] == null)
                    {
                        InputConnector inpConn = (InputConnector)Activator.CreateInstance(inpType);
                        inpConn.InitWithXml(inp);
                        inpConn.parentNode = this;
                        this._inputConnectors[inpConn.index] = inpConn;
                    }
                    else
                    {
                        if (!selectorFound)
                        {
                            selectorFound = true;

                            this.selectorInput = new AnalogInputConnectorSelector();
                            this.selectorInput.InitWithXml(inp);
                            this.selectorInput.parentNode = this;
                            this._inputConnectors[this.selectorInput.index] = this.selectorInput;
                        }
                        else
                        {
                            this.selectorOutput = new AnalogInputConnectorSelector();
                            this.selectorOutput.InitWithXml(inp);
                            this.selectorOutput.parentNode = this;
                            this._inputConnectors[this.selectorOutput.index] = this.selectorOutput;

                        }
                    }
                }
            }
            XmlNode outs = XmlCfg["Outputs"];
            if (outs != null)
            {
                foreach (XmlNode outp in outs)
                {
                    // Outputs are built with the type matching data_type.
                    OutputConnector outpConn = (OutputConnector)Activator.CreateInstance(outpType);
                    outpConn.parentNode = this;
                    outpConn.InitWithXml(outp);
                    this._outputConnectors[outpConn.index] = outpConn;
                }
            }
        }

        public bool select_multiple_outs
        {
            get
            {
                return this._select_multiple_outs;
            }
            set
            {
                this._select_multiple_outs = value;
            }
        }

        public LogicKNXValueType data_type
        {
            get
            {
                return this._data_type;
            }
            set
            {
                Type _i = getInTypeForValType(value);
                // The data inputs are rebuilt only when the input type changes. The loop covers
                // keys 0 to Count minus 3, which are the data inputs while they start at key 0
                // with the two selectors after them. Each new connector keeps the label,
                // viewModelRef and index of the old one.
                if (_i != this._inputConnectors[0].GetType())
                {
                    //if i passed an element that is already in the list, it gets casted to the new one
                    //probably i'll lost out indexes or that kind of stuff, so not so good
                    //best way is to copy the old one in the new one and preserve the old
                    // this way it works
                    for (int i = 0; i < _inputConnectors.Count - 2; i++)
                    {
                        InputConnector aux = (InputConnector)Activator.CreateInstance(_i);
                        InputConnector orig = _inputConnectors[i];
                        aux.label = orig.label;
                        aux.viewModelRef = orig.viewModelRef;
                        aux.parentNode = this;
                        aux.index = orig.index;
                        _inputConnectors[i] = aux;
                    }
                }
                Type _o = getOutTypeForValType(value);
                if (_o != this._inputConnectors[0].GetType())
                {
                    for (int i = 0; i < _outputConnectors.Count; i++)
                    {
                        OutputConnector aux = (OutputConnector)Activator.CreateInstance(_o);
                        OutputConnector orig = _outputConnectors[i];
                        // Existing links are copied into the new output, so connected inputs stay
                        // attached.
                        foreach (InputConnector old_conn in orig.connectedPorts)
                        {
                            aux.connectedPorts.Add(old_conn);
                        }

                        aux.label = orig.label;
                        aux.viewModelRef = orig.viewModelRef;
                        aux.parentNode = this;
                        aux.index = orig.index;
                        _outputConnectors[i] = aux;
                    }
                }
                // Stored only after the connectors are rebuilt.
                this._data_type = value;
            }
        }
        private Type getInTypeForValType(LogicKNXValueType m_val_type)
        {
            if (m_val_type == LogicKNXValueType.bit)
                return typeof(LogicInputConnector);
            else
                return typeof(AnalogInputConnector);
        }

        private Type getOutTypeForValType(LogicKNXValueType m_val_type)
        {
            if (m_val_type == LogicKNXValueType.bit)
                return typeof(LogicOutputConnector);
            else
                return typeof(AnalogOutputConnector);
        }

        /// <summary>
        /// The node never waits for missing inputs.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated())
                return;

            // An input whose trigger_input is off never causes routing.
            if (!trigger.trigger_input)
                return;

            bool calculate_result = false;
            bool force = false;
            //i'll first check if the node is enabled to be calculated
            if (gateEnabled)
            {
                var gateConn = gateConnector;
                if (gateConn.convertedValue)
                {
                    //if i change a data that was already in the node (connected to the input before),
                    //i want to enable the recalculate of this node only if the gate is set to "recalculate on connect"
                    //if it was not in there before (it's the gate connector),  enable the recalculate
                    if (trigger == gateConn)
                    {
                        if (gateConn.recalculate_node)
                        {
                            calculate_result = true;
                            if (gateConn.force_out)
                                force = true;
                        }
                    }
                    else
                    {
                        calculate_result = true;
                    }
                }
            }
            else
            {
                calculate_result = true;
            }

            if (calculate_result)
            {
                // A change on a selector routes only when that selector has send_always, and then
                // it sets force so the copy below runs even though the selected input did not
                // fire.
                if (trigger == this.selectorInput)
                {
                    if (!this.selectorInput.send_always)
                        return;
                    else
                        force = true;
                }

                else if (trigger == this.selectorOutput)
                {
                    if (!this.selectorOutput.send_always)
                        return;
                    else
                        force = true;
                }

                // The selector values are converted to Int32 keys.
                Int32 input_index = (Int32)(this.selectorInput.convertedValue);
                Int32 output_index = (Int32)(this.selectorOutput.convertedValue);

                InputConnector inp;
                // A key that names no input gives no output, and a key that names one of the
                // selectors is refused as well.
                if (_inputConnectors.TryGetValue(input_index, out inp))
                {
                    if (inp == this.selectorInput || inp == this.selectorOutput)
                        return;
                    // Without force, only a change on the selected input itself is copied; changes
                    // on other data inputs are ignored.
                    if (inp == trigger || force)
                    {
                        if (!this._select_multiple_outs)
                        {
                            OutputConnector outp;
                            // A key that names no output writes nothing.
                            if (_outputConnectors.TryGetValue(output_index, out outp))
                            {
                                if (force)
                                    outp._data = null;
                                outp.data = inp.data;
                            }
                        }
                        else
                        {
                            // Bit i of output_index selects output key i, for i below the number
                            // of outputs. For example, output_index 5 (binary 101) with three
                            // outputs writes outputs 0 and 2.
                            UInt32 mask = 1;
                            for (int i = 0; i < _outputConnectors.Count; i++)
                            {
                                OutputConnector outp;
                                if ((output_index & (int)mask) != 0)
                                {
                                    if (_outputConnectors.TryGetValue(i, out outp))
                                    {
                                        if (force)
                                            outp._data = null;
                                        outp.data = inp.data;
                                    }
                                }
                                mask <<= 1;
                            }
                        }
                    }
                }
            }
        }

    }
}
