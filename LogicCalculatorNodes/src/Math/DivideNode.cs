/*
 * Divides input 0 by input 1 and publishes the quotient on output 0. It applies the same
 * trigger_input and gate checks as the other math nodes. It does not call
 * EvaluateIfInputsArePopulated. Instead, both operands are checked for null only after the
 * decision to recalculate.
 */
using System;

namespace LogicCalculator.Nodes.Math
{
    /// <summary>
    /// Divides input 0 by input 1. A gate is optional.
    /// </summary>
    public class DivideNode : GenericMathNode
    {

        public DivideNode()
        {
            num_of_inputs = 2;
        }


        #region ABSTRACT METHODS IMPLEMENTATIONS 

        public override void conn_dataChanged(InputConnector trigger)
        {
            // A change on a connector not marked trigger_input never recomputes.
            if (!trigger.trigger_input) return;


            bool _recalculate = false;
            bool _force = false;
            if (gateEnabled)
            {
                if (gateConnector.convertedValue == true)
                {
                    if (trigger == this.gateConnector)
                    {
                        // A gate change recalculates only when recalculate_node is set, and it
                        // forces output when force_out is also set.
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

            if(_recalculate)
            {
                // Both operands are needed, whatever awaitAllInputs says.
                if (_inputConnectors[0].data == null || _inputConnectors[1].data == null) return;

                

                double _input2 = ((AnalogInputConnectorWithTrigger)_inputConnectors[1]).convertedValue;

                // Input 0 is the dividend. With 7 and 2, the result is 3.5, and swapping the
                // inputs gives 0.2857.
                double _res = ((AnalogInputConnectorWithTrigger)_inputConnectors[0]).convertedValue / _input2;

                // A NaN result, as from 0/0, is not published. Dividing a nonzero value by 0 gives
                // infinity, which is published.
                if (!double.IsNaN(_res))
                {
                    // The force clear happens only when a result is published. A NaN pass with
                    // force set leaves the previous output untouched.
                    if (_force)
                    {
                        _outputConnectors[0]._data = null;
                    }

                    _outputConnectors[0].data = _res;
                }
            }
        }

        #endregion 

    }
}
