/*
 * Latches a logic output: input 0 sets it to true, input 1 resets it to false, and behavior
 * decides which wins when both are true. When both inputs are false the output is not written, so
 * it keeps its last value. behavior is loaded from and saved to the behavior attribute as an
 * integer, with set_dom as the default.
 */
using System;
using System.Xml;

namespace LogicCalculator.Nodes.Logic
{
    public class LatchingRelayNode : GenericLogicNode
    {
        /// <summary>
        /// set_dom lets set win; any other value lets reset win.
        /// </summary>
        public RelayBehavior behavior;
        public LatchingRelayNode()
            : base()
        { }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlAttribute attr = XmlCfg.Attributes["behavior"];
            if (attr != null)
            {
                // Text that is not an integer makes Int32.Parse throw FormatException.
                behavior = (RelayBehavior)Int32.Parse(attr.Value);
            }
            else
            {
                behavior = RelayBehavior.set_dom;
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("behavior", ((int)behavior).ToString());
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

            // A change whose trigger condition fails stops here, even when the gate allowed the
            // calculation.
            if (!((LogicInputConnector)trigger).triggerConditionSatisfied)
                return;

            if (calculate_result)
            {

                // The state comes from both inputs, not only from the one that fired.
                bool set_in = ((LogicInputConnector)_inputConnectors[0]).convertedValue;
                bool reset_in = ((LogicInputConnector)_inputConnectors[1]).convertedValue;

                // With both inputs true, set_dom writes true and the other behavior writes false.
                // With only one input true, both behaviors give the same result.
                if (behavior == RelayBehavior.set_dom)
                {
                    //respect set
                    if (set_in)
                    {
                        if (force)
                            _outputConnectors[0]._data = null;
                        _outputConnectors[0].data = true;
                    }
                    else if (reset_in)
                    {
                        if (force)
                            _outputConnectors[0]._data = null;
                        _outputConnectors[0].data = false;
                    }
                }
                else
                {
                    //respect reset
                    if (reset_in)
                    {
                        if (force)
                            _outputConnectors[0]._data = null;
                        _outputConnectors[0].data = false;
                    }
                    else if (set_in)
                    {
                        if (force)
                            _outputConnectors[0]._data = null;
                        _outputConnectors[0].data = true;
                    }
                }
            }
        }

    }
}
