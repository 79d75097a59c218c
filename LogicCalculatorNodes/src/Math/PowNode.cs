/*
 * Raises input 0 to the power of input 1 and writes the result to output 0 when a trigger input
 * changes and the gate allows it.
 */
using System;


namespace LogicCalculator.Nodes.Math
{
    public class PowNode: GenericMathNode
    {
        public PowNode()
            : base()
        {
            num_of_inputs = 2;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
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
                // Both inputs must hold data; this node checks them directly rather than through
                // EvaluateIfInputsArePopulated.
                if (_inputConnectors[0].data == null || _inputConnectors[1].data == null)
                {
                    return;
                }
                double second_term = ((AnalogInputConnectorWithTrigger)_inputConnectors[1]).convertedValue;
                // Input 0 is the base and input 1 the exponent: 2 and 10 give 1024.
                double result = System.Math.Pow(((AnalogInputConnectorWithTrigger)_inputConnectors[0]).convertedValue, second_term);

                // NaN results, such as a negative base with a fractional exponent (-8 to the power
                // 1/3), are dropped and the previous output stays.
                if (!double.IsNaN(result))
                {
                    if (force_out == true)
                    {
                        _outputConnectors[0]._data = null;
                    }
                    _outputConnectors[0].data = result;
                }
            }
        }
    }
}
