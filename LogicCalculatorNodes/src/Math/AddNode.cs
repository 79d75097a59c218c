/*
 * Sums every analog input and publishes the result on output 0. EvaluateIfInputsArePopulated runs
 * first, so awaitAllInputs can block a pass. The trigger and gate checks then decide whether to
 * recalculate, and whether to force the output to fire.
 */
using System;

namespace LogicCalculator.Nodes.Math
{
    /// <summary>
    /// Outputs the sum of all analog inputs.
    /// </summary>
    public class AddNode : GenericMathNode
    {

        public AddNode()
        {
            num_of_inputs = 2;
        }


        #region ABSTRACT METHODS IMPLEMENTATIONS 

        public override bool EvaluateIfInputsArePopulated()
        {
            if (this._awaitAllInputs)
            {
                foreach (InputConnector x in this._inputConnectors.Values)
                {
                    // When all inputs are required, one connector with null data stops the whole
                    // calculation.
                    if (x.data == null) return false;
                }
            }
            return true;
        }
        
        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated()) return;

            // A change on a connector not marked trigger_input returns here without recomputing.
            if (!trigger.trigger_input) return;

            bool _recalculate = false;
            bool _force = false;
            if (gateEnabled)
            {
                if (gateConnector.convertedValue == true)
                {
                    // A change on the gate itself recalculates only when recalculate_node is set.
                    // force_out then makes the unchanged sum fire again.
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
                // With the gate disabled, every trigger-input change recalculates.
                _recalculate = true;
            }

            if (_recalculate)
            {
                // Starts at 0 and adds each input in turn, so inputs 2.5 and 4 give 6.5.
                double output = 0;
                // Each connector is cast to AnalogInputConnectorWithTrigger. When not all inputs
                // are required, a null input adds its convertedValue.
                foreach (AnalogInputConnectorWithTrigger x in _inputConnectors.Values)
                {
                    output += x.convertedValue;
                }

                // Clearing _data first forces the output to fire even when the sum hasn't changed.
                if (_force)
                {
                    _outputConnectors[0]._data = null;
                }

                _outputConnectors[0].data = output;
            }
        }
        #endregion

    }
}
