/*
 * Holds an analog value: whenever logic input 1 changes, the current data of analog input 0 is
 * copied to the analog output. A change on input 0 alone leaves the output as it is. The
 * constructor creates input 0, input 1 and output 0 in that order, and InitWithXml rebuilds them
 * from XML by element position.
 */
using System;
using System.Xml;

namespace LogicCalculator.Nodes.Logic
{
    public class MemoryNode : GenericNode
    {

        public MemoryNode()
            : base()
        {
            AnalogInputConnector _in1 = new AnalogInputConnector();
            _in1.index = getNextAvailableInputIndex();
            _in1.parentNode = this;
            _inputConnectors[_in1.index] = _in1;

            LogicInputConnector _in2 = new LogicInputConnector();
            _in2.index = getNextAvailableInputIndex();
            _in2.parentNode = this;
            _inputConnectors[_in2.index] = _in2;

            AnalogOutputConnector _out = new AnalogOutputConnector();
            _out.index = getNextAvailableOutputIndex();
            _out.parentNode = this;
            _outputConnectors[_out.index] = _out;
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlNode ins = XmlCfg["Inputs"];
            if (ins != null)
            {
                // Types follow element order, not the index attribute: the first Inputs child
                // becomes analog and every later one logic, while each key still comes from that
                // connector's own index.
                Int32 i = 0;
                foreach (XmlNode inp in ins)
                {
                    if (i == 0)
                    {
                        AnalogInputConnector inpConn = (AnalogInputConnector)Activator.CreateInstance(typeof(AnalogInputConnector));
                        inpConn.parentNode = this;
                        inpConn.InitWithXml(inp);
                        this._inputConnectors[inpConn.index] = inpConn;
                    }
                    else
                    {
                        LogicInputConnector inpConn = (LogicInputConnector)Activator.CreateInstance(typeof(LogicInputConnector));
                        inpConn.parentNode = this;
                        inpConn.InitWithXml(inp);
                        this._inputConnectors[inpConn.index] = inpConn;
                    }
                    i += 1;
                }
            }
            XmlNode outs = XmlCfg["Outputs"];
            if (outs != null)
            {
                foreach (XmlNode outp in outs)
                {
                    // All outputs are rebuilt as analog connectors.
                    AnalogOutputConnector outpConn = (AnalogOutputConnector)Activator.CreateInstance(typeof(AnalogOutputConnector));
                    outpConn.parentNode = this;
                    outpConn.InitWithXml(outp);
                    this._outputConnectors[outpConn.index] = outpConn;
                }
            }
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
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

            if (calculate_result )
            {
                // Only a change on input 1 stores a value, and its value is not tested, so both
                // true and false latch input 0. For example, with input 0 at 21.5, any change on
                // input 1 writes 21.5. No trigger condition is checked here.
                if (trigger == _inputConnectors[1])
                {
                    if (force)
                        _outputConnectors[0]._data = null;
                    // Passes input 0's data object as it is, without conversion.
                    _outputConnectors[0].data = _inputConnectors[0].data;
                }
            }
        }

    }
}
