/*
 * Outputs the smallest convertedValue among its inputs, recomputed when a trigger input changes
 * and the gate allows it.
 */
using System;


namespace LogicCalculator.Nodes.Math
{
    public class MinNode: GenericMathNode
    {
        public MinNode()
            : base()
        {
            num_of_inputs = 2;
        }

        /// <summary>
        /// With _awaitAllInputs set, any input still lacking data blocks evaluation; otherwise it
        /// returns true.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            if (_awaitAllInputs)
            {
                foreach (InputConnector ic in _inputConnectors.Values)
                {
                    if (ic.data == null)
                    {
                        return false;
                    }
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
                // Starts from Double.MaxValue, the largest finite double, so any finite input
                // replaces it; e.g. 3 and -7 give -7. NaN inputs never compare smaller and are
                // ignored. If every input is positive infinity, or there are no inputs,
                // Double.MaxValue is output.
                double min_value = Double.MaxValue;
                foreach (AnalogInputConnectorWithTrigger conn in _inputConnectors.Values)
                {
                    if (conn.convertedValue < min_value)
                    {
                        min_value = conn.convertedValue;
                    }
                }


                if (force_out == true)
                {
                    // With force_out, the previous output value is cleared before the new one is
                    // assigned.
                    _outputConnectors[0]._data = null;
                }
                _outputConnectors[0].data = min_value;
            }
        }
    }
}
