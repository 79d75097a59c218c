/*
 * Writes the floating-point remainder of input 0 divided by input 1 to output 0 when a trigger
 * input changes and the gate allows it.
 */
using System;


namespace LogicCalculator.Nodes.Math
{
    public class RemainderNode: GenericMathNode
    {
        public RemainderNode()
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
                // The C# % operator on doubles keeps the sign of the dividend: -7 % 3 gives -1,
                // and 7.5 % 2 gives 1.5.
                double result = ((AnalogInputConnectorWithTrigger)_inputConnectors[0]).convertedValue % second_term;

                // A zero divisor yields NaN, which is dropped so the output keeps its last value.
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
