/*
 * Averages all analog inputs and publishes the mean on output 0. It uses the same sequence as the
 * sum: a populated-inputs check, a trigger_input check, then the gate rules. Those rules set
 * whether to recalculate and whether to force a repeat output.
 */
using System;
using System.Linq;

namespace LogicCalculator.Nodes.Math
{
    /// <summary>
    /// Outputs the mean of all its inputs.
    /// </summary>
    public class AvgNode : GenericMathNode
    {
        public AvgNode()
        {
            num_of_inputs = 2;
            // The mean is written only to connector 0.
            num_of_outputs = 1;
        }

        #region ABSTRACT METHODS IMPLEMENTATIONS 

        public override bool EvaluateIfInputsArePopulated()
        {
            if (this._awaitAllInputs)
            {
                foreach (InputConnector x in this._inputConnectors.Values)
                {
                    // Under awaitAllInputs, any null input makes the whole pass wait.
                    if (x.data == null) return false;
                }
            }
            return true;
        }
        
        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated()) return;

            // A change on a non-trigger connector leaves the average as it was.
            if (!trigger.trigger_input) return;

            bool _recalculate = false;
            bool _force = false;
            if (gateEnabled)
            {
                if (gateConnector.convertedValue == true)
                {
                    // A gate change recalculates only when recalculate_node is set, and it forces
                    // output when force_out is also set.
                    if (trigger == this.gateConnector)
                    {
                        if (gateConnector.recalculate_node)
                        {
                            _recalculate = true;
                            if (gateConnector.force_out) _force = true;
                        }
                    }
                    else
                    {
                        _recalculate = true;
                    }
                }
            }
            else
            {
                _recalculate = true;
            }

            if (_recalculate)
            {
                // The sum is built over every connector. When inputs are not all required, a null
                // input still adds its convertedValue and counts in the divisor.
                double output = 0;
                foreach (AnalogInputConnectorWithTrigger x in _inputConnectors.Values)
                {
                    output += x.convertedValue;
                }

                if (_force)
                {
                    // Clearing _data makes an unchanged mean register as a new value.
                    _outputConnectors[0]._data = null;
                }

                // Divides by the number of connectors, not by the number with data. With inputs 4
                // and 6, the output is 5.
                _outputConnectors[0].data = output / _inputConnectors.Count;
            }
        }

        #endregion

    }
}
