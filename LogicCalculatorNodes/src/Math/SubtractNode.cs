using System;

namespace LogicCalculator.Nodes.Math
{
    /// <summary>
    /// Subtracts every further input from input 0, in index order. With inputs 10, 3 and 2 the
    /// output is 10 - 3 - 2 = 5.
    /// </summary>
    public class SubtractNode : GenericMathNode
    {
        public SubtractNode()
            : base()
        {
            num_of_inputs = 2;
        }

        /// <summary>
        /// When _awaitAllInputs is set, nothing is computed until every input has received data;
        /// otherwise a missing input counts through its convertedValue.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            if (_awaitAllInputs)
                foreach (var item in _inputConnectors.Values)
                    if (item.data == null)
                        return false;
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated())
                return;

            // Only inputs flagged as trigger inputs start a recalculation; others just update the
            // stored value.
            if(!trigger.trigger_input)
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

            if (calculate_result )
            {
                Double res = ((AnalogInputConnectorWithTrigger)_inputConnectors[0]).convertedValue;
                for (int p = 1; p < _inputConnectors.Count; p++)
                {
                    AnalogInputConnectorWithTrigger inp = (AnalogInputConnectorWithTrigger)_inputConnectors[p];
                    res -= inp.convertedValue;
                }

                // Clearing _data first makes the assignment look like a change, so the output is
                // sent even if the difference equals the previous result.
                if(force)
                    _outputConnectors[0]._data = null;
                _outputConnectors[0].data =res;
            }
        }

    }
}
