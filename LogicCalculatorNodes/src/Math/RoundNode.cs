/*
 * Rounds its single input to the nearest integer and writes the result to output 0 when the input
 * is ready, it is a trigger input, and the gate allows it.
 */
using System;


namespace LogicCalculator.Nodes.Math
{
    public class RoundNode: GenericMathNode
    {
        public RoundNode()
            : base()
        {
            num_of_inputs = 1;
        }

        /// <summary>
        /// Only input 0 is checked, since it is the only input this node reads.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            if (_awaitAllInputs)
            {
                if (_inputConnectors[0].data == null)
                {
                    return false;
                }
            }
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (EvaluateIfInputsArePopulated() == false)
            {
                return;
            }

            // A change on a non-trigger input does not recalculate; its value is read at the next
            // triggered evaluation.
            if (trigger.trigger_input == false)
            {
                return;
            }
            bool evaluate = false;
            bool force_out = false;
            // Gate decision: a disabled gate always evaluates, and an enabled gate whose value is
            // false blocks everything. When the gate value is true, data inputs evaluate, while
            // the gate itself needs recalculate_node, which also enables force_out.
            if (gateEnabled == true)
            {

                if (gateConnector.convertedValue == true)
                {

                    if (trigger == gateConnector)
                    {
                        if (gateConnector.recalculate_node == true)
                        {
                            evaluate = true;
                            if (gateConnector.force_out == true)
                            {
                                force_out = true;
                            }
                        }
                    }
                    else
                    {
                        evaluate = true;
                    }
                }
            }
            else
            {
                evaluate = true;
            }
            if (evaluate == true)
            {
                if (force_out == true)
                {
                    _outputConnectors[0]._data = null;
                }
                // Math.Round without a MidpointRounding argument rounds halves to even: 2.5 gives
                // 2, 3.5 gives 4, and 2.6 gives 3.
                _outputConnectors[0].data = System.Math.Round(((AnalogInputConnectorWithTrigger)_inputConnectors[0]).convertedValue);
            }
        }
    }
}
