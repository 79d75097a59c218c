/*
 * Chooses between two analog values with a logic condition: when logic input 0 is true, output 0
 * gets analog input 1, otherwise analog input 2. The constructor creates the output and then the
 * three inputs in that order. InitWithXml rebuilds the inputs by each element's index attribute,
 * and conn_dataChanged reads keys 0, 1 and 2 and casts them to these types. A change on any input
 * recomputes the output once the gate rule allows it.
 */
using System;
using System.Xml;

namespace LogicCalculator.Nodes.Logic
{
    public class IfNode : GenericNode
    {
        public IfNode()
            : base()
        {
            //out -> analog
            AnalogOutputConnector outp = (AnalogOutputConnector)Activator.CreateInstance(typeof(AnalogOutputConnector));
            // Keys come from getNextAvailableOutputIndex and getNextAvailableInputIndex; the
            // creation order makes the logic connector the first input and the two analog ones the
            // next.
            outp.index = getNextAvailableOutputIndex();
            outp.parentNode = this;
            _outputConnectors[outp.index] = outp;

            //in -> logic
            LogicInputConnector in1 = (LogicInputConnector)Activator.CreateInstance(typeof(LogicInputConnector));
            in1.index = getNextAvailableInputIndex();
            in1.parentNode = this;
            _inputConnectors[in1.index] = in1;

            //in -> analog
            AnalogInputConnectorWithTrigger in2 = (AnalogInputConnectorWithTrigger)Activator.CreateInstance(typeof(AnalogInputConnectorWithTrigger));
            in2.index = getNextAvailableInputIndex();
            in2.parentNode = this;
            _inputConnectors[in2.index] = in2;

            AnalogInputConnectorWithTrigger in3 = (AnalogInputConnectorWithTrigger)Activator.CreateInstance(typeof(AnalogInputConnectorWithTrigger));
            in3.index = getNextAvailableInputIndex();
            in3.parentNode = this;
            _inputConnectors[in3.index] = in3;

        }

        /// <summary>
        /// Used by InitWithXml for every Outputs child, so all outputs are analog.
        /// </summary>
        internal override Type typeOfOutputs()
        {
            return typeof(AnalogOutputConnector);
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlNode ins = XmlCfg["Inputs"];
            if (ins != null)
            {
                foreach (XmlNode inp in ins)
                {
                    // The connector type is chosen by the index attribute: 0 gives the logic
                    // connector, 1 and 2 give analog ones, and any other index is skipped. An
                    // input element without an index attribute throws NullReferenceException here.
                    if (inp.Attributes["index"].Value == "0")
                    {
                        LogicInputConnector inpConn = (LogicInputConnector)Activator.CreateInstance(typeof(LogicInputConnector));
                        inpConn.parentNode = this;
                        inpConn.InitWithXml(inp);
                        this._inputConnectors[inpConn.index] = inpConn;
                    }
                    else if (inp.Attributes["index"].Value == "1")
                    {
                        AnalogInputConnectorWithTrigger inpConn = (AnalogInputConnectorWithTrigger)Activator.CreateInstance(typeof(AnalogInputConnectorWithTrigger));
                        inpConn.parentNode = this;
                        inpConn.InitWithXml(inp);
                        this._inputConnectors[inpConn.index] = inpConn;
                    }
                    else if (inp.Attributes["index"].Value == "2")
                    {
                        AnalogInputConnectorWithTrigger inpConn = (AnalogInputConnectorWithTrigger)Activator.CreateInstance(typeof(AnalogInputConnectorWithTrigger));
                        inpConn.parentNode = this;
                        inpConn.InitWithXml(inp);
                        this._inputConnectors[inpConn.index] = inpConn;
                    }
                }
            }
            XmlNode outs = XmlCfg["Outputs"];
            if (outs != null)
            {
                foreach (XmlNode outp in outs)
                {
                    AnalogOutputConnector outpConn = (AnalogOutputConnector)Activator.CreateInstance(typeOfOutputs());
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


            // Only the logic input has a trigger condition to check; changes on analog inputs 1
            // and 2 go straight on to the calculation.
            if (trigger.index == 0)
            {
                if (!((LogicInputConnector)trigger).triggerConditionSatisfied)
                    return;
            }


            if (calculate_result )
            {
                // With force, the stored output is cleared before the chosen value is written.
                if (force)
                    _outputConnectors[0]._data = null;

                // For example, with the condition true, input 1 at 3.5 and input 2 at 7, the
                // output gets 3.5; with the condition false it gets 7.
                if(((LogicInputConnector)_inputConnectors[0]).convertedValue)
                    _outputConnectors[0].data = ((AnalogInputConnectorWithTrigger)_inputConnectors[1]).convertedValue;
                else
                    _outputConnectors[0].data = ((AnalogInputConnectorWithTrigger)_inputConnectors[2]).convertedValue;
            }
        }

    }
}
