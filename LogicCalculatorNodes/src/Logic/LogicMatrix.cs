using System;
using System.Xml;

namespace LogicCalculator.Nodes.Logic {
    public class LogicMatrix : GenericNode {
        /// <summary>
        /// Selects which connector classes the node uses. The bit value maps to logic connectors
        /// and any other value maps to analog ones; the choice is stored in XML as an integer.
        /// </summary>
        private LogicKNXValueType _data_type;

        /// <summary>
        /// Its converted value is used as the key of the input connector whose data is routed.
        /// </summary>
        public AnalogInputConnectorSelector selectorInput;
        /// <summary>
        /// Its converted value is used as the key of the output connector that receives the routed
        /// data.
        /// </summary>
        public AnalogInputConnectorSelector selectorOutput;

        /// <summary>
        /// Builds a bit-typed node with one output, two data inputs and then the two selectors. The
        /// selectors are created last, and the data_type setter relies on them being the final two
        /// input entries.
        /// </summary>
        public LogicMatrix() {
            // outputs
            LogicOutputConnector o = new LogicOutputConnector();
            o.index = getNextAvailableOutputIndex();
            o.parentNode = this;
            _outputConnectors[o.index] = o;
            // inputs
            LogicInputConnector i = new LogicInputConnector();
            i.index = getNextAvailableInputIndex();
            i.parentNode = this;
            _inputConnectors[i.index] = i;
            LogicInputConnector in2 = new LogicInputConnector();
            in2.index = getNextAvailableInputIndex();
            in2.parentNode = this;
            _inputConnectors[in2.index] = in2;
            selectorInput = new AnalogInputConnectorSelector();
            selectorInput.index = getNextAvailableInputIndex();
            selectorInput.parentNode = this;
            _inputConnectors[selectorInput.index] = selectorInput;
            selectorOutput = new AnalogInputConnectorSelector();
            selectorOutput.index = getNextAvailableInputIndex();
            selectorOutput.parentNode = this;
            _inputConnectors[selectorOutput.index] = selectorOutput;
        }

        internal override System.Type typeOfOutputs() {
            return typeof(LogicOutputConnector);
        }

        #region Xml
        /// <summary>
        /// Writes the enum as its integer value, which InitWithXml parses back with int.Parse.
        /// </summary>
        public override void saveXmlNode(ref XmlElement XmlCfg) {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("data_type", ((int)_data_type).ToString());
        }
        /// <summary>
        /// Reads data_type before anything else because it decides which connector classes are
        /// instantiated. A missing attribute falls back to bit.
        /// </summary>
        public override void InitWithXml(XmlNode XmlCfg) {
            XmlAttribute attr = XmlCfg.Attributes["data_type"];
            if(attr != null) {
                this._data_type = (LogicKNXValueType)int.Parse(attr.Value);
            } else {
                this._data_type = LogicKNXValueType.bit;
            }
            // Base loading runs before the connectors are rebuilt. Each loaded connector is stored
            // under its own index, so it replaces any connector created by the constructor at that
            // key.
            base.InitWithXml(XmlCfg);
            System.Type in_type = getInTypeForValType(this._data_type);
            System.Type out_type = getOutTypeForValType(this._data_type);
            XmlNode ioc = XmlCfg["Inputs"];
            XmlAttribute in_is_selector;
            bool selectorInputRead = false;
            bool selectorOutputRead = false;
            if(ioc != null) {
                foreach(XmlNode ios in ioc) {
                    InputConnector io;
                    in_is_selector = ios.Attributes["is_selector"];
                    // A node without is_selector is a data input of the current type. The first
                    // marked node becomes selectorInput and the second becomes selectorOutput. Any
                    // further marked nodes are skipped.
                    if(in_is_selector == null) {
                        io = (InputConnector)Activator.CreateInstance(in_type);
                        io.InitWithXml(ios);
                        io.parentNode = this;
                        _inputConnectors[io.index] = io;
                    } else if(!selectorInputRead) {
                        selectorInputRead = true;
                        selectorInput = new AnalogInputConnectorSelector();
                        selectorInput.InitWithXml(ios);
                        selectorInput.parentNode = this;
                        _inputConnectors[selectorInput.index] = selectorInput;
                    } else if(!selectorOutputRead) {
                        selectorOutputRead = true;
                        selectorOutput = new AnalogInputConnectorSelector();
                        selectorOutput.InitWithXml(ios);
                        selectorOutput.parentNode = this;
                        _inputConnectors[selectorOutput.index] = selectorOutput;
                    }
                }
            }
            {
                XmlNode oc = XmlCfg["Outputs"];
                if(oc != null) {
                    foreach(XmlNode os in oc) {
                        // Output classes follow data_type as well; for example, an analog type
                        // loads AnalogOutputConnector instances.
                        OutputConnector o = (OutputConnector)Activator.CreateInstance(out_type);
                        o.parentNode = this;
                        o.InitWithXml(os);
                        _outputConnectors[o.index] = o;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// The setter swaps connectors for instances of the new type. It keeps each connector's
        /// label, view-model reference and index, and the node becomes their parent.
        /// </summary>
        public LogicKNXValueType data_type {
            get { return this._data_type; }
            set {
                System.Type in_value_type = getInTypeForValType(value);
                // Inputs are rebuilt only when the first input's class differs from the class the
                // new type needs.
                if(in_value_type != _inputConnectors[0].GetType()) {
                    // The last two entries, the selectors, are excluded so they stay analog
                    // selectors. Connectors are read by keys 0 to Count-3, so those keys must
                    // exist.
                    for(int i = 0; i < _inputConnectors.Count - 2; i++) {
                        InputConnector conn = (InputConnector)System.Activator.CreateInstance(in_value_type);
                        InputConnector oConn = _inputConnectors[i];
                        conn.label = oConn.label;
                        conn.viewModelRef = oConn.viewModelRef;
                        conn.parentNode = this;
                        conn.index = oConn.index;
                        _inputConnectors[i] = conn;
                    }
                }
                System.Type out_value_type = getOutTypeForValType(value);
                if(out_value_type != _inputConnectors[0].GetType()) {
                    for(int i = 0; i < _outputConnectors.Count; i++) {
                        OutputConnector conn = (OutputConnector)System.Activator.CreateInstance(out_value_type);
                        OutputConnector oConn = _outputConnectors[i];
                        // Links to downstream inputs are copied onto the new output so existing
                        // wiring carries over.
                        foreach(InputConnector c in oConn.connectedPorts) conn.connectedPorts.Add(c);
                        conn.label = oConn.label;
                        conn.viewModelRef = oConn.viewModelRef;
                        conn.parentNode = this;
                        conn.index = oConn.index;
                        _outputConnectors[i] = conn;
                    }
                }
                // The field is stored last, after any connector swap.
                this._data_type = value;
            }
        }
        private System.Type getInTypeForValType(LogicKNXValueType m_val_type) {
            switch(m_val_type) {
                case LogicKNXValueType.bit: return typeof(LogicInputConnector);
                default: return typeof(AnalogInputConnector);
            }
        }
        private System.Type getOutTypeForValType(LogicKNXValueType m_val_type) {
            switch(m_val_type) {
                case LogicKNXValueType.bit: return typeof(LogicOutputConnector);
                default: return typeof(AnalogOutputConnector);
            }
        }

        /// <summary>
        /// Routes the input chosen by selectorInput to the output chosen by selectorOutput.
        /// Triggers whose trigger_input flag is off are ignored.
        /// </summary>
        public override void conn_dataChanged(InputConnector trigger) {
            if(!trigger.trigger_input) return;
            bool m_trigger = false;
            bool m_force_out = false;
            // With the gate enabled, a change on the gate passes only when the gate is true and
            // has force_out set; that case also forces output. Any other change passes only while
            // the gate is true.
            if(gateEnabled) {
                if(trigger == gateConnector) {
                    if(gateConnector.convertedValue && gateConnector.force_out) {
                        m_trigger = true;
                        m_force_out = true;
                    }
                } else if(gateConnector.convertedValue) {
                    m_trigger = true;
                }
            } else {
                m_trigger = true;
            }
            if(m_trigger) {
                // A selector change causes output only if that selector has send_always. In that
                // case the currently chosen input is copied even though it did not change.
                if(trigger == selectorInput) {
                    if(!selectorInput.send_always) return;
                    m_force_out = true;
                } else if(trigger == selectorOutput) {
                    if(!selectorOutput.send_always) return;
                    m_force_out = true;
                }
                int sIn = (int)selectorInput.convertedValue;
                int sOut = (int)selectorOutput.convertedValue;
                InputConnector inConn;
                // Example: with selectorInput at 1 and selectorOutput at 0, input 1's data is
                // copied to output 0. This happens when input 1 itself fired or output is forced.
                // A change on input 2 does nothing.
                if(_inputConnectors.TryGetValue(sIn, out inConn)) {
                    // If a selector value points at a selector's own key, nothing is routed.
                    if(inConn == selectorInput || inConn == selectorOutput) return;
                    if(inConn == trigger || m_force_out) {
                        OutputConnector outConn;
                        // An output key with no connector is ignored silently.
                        if(_outputConnectors.TryGetValue(sOut, out outConn)) {
                            outConn.data = inConn.data;
                        }
                    }
                }
            }
        }
    }

}
