/*
 * Outputs the absolute value of one analog input on output 0. A data change recalculates only when
 * the connector that changed has trigger_input set. When a gate is enabled, it also recalculates
 * only while the gate reads true.
 */
using System;

namespace LogicCalculator.Nodes.Math
{
    public class AbsNode : GenericMathNode
    {


        public AbsNode()
        {
            num_of_inputs = 1;
        }


        #region ABSTRACT METHODS IMPLEMENTATIONS 
        
        public override bool EvaluateIfInputsArePopulated()
        {
            // When all inputs are awaited, a null input 0 blocks evaluation. Otherwise evaluation
            // goes ahead even if input 0 is null.
            if (this._awaitAllInputs && _inputConnectors[0].data == null) return false;
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated()) return;

            if (!trigger.trigger_input) return;


            bool _recalculate = false;
            bool _force = false;
            // When the gate itself changes, recalculation needs its recalculate_node flag, and
            // force_out also clears the output first. A change on the data input recalculates
            // whenever the gate is true.
            if (gateEnabled)
            {
                if (gateConnector.convertedValue == true)
                {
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
                if (_force)
                {
                    // Clears the stored output through the backing field, bypassing the data
                    // property, before the new result is assigned.
                    _outputConnectors[0]._data = null;
                }

                _outputConnectors[0].data = System.Math.Abs( ((AnalogInputConnectorWithTrigger)_inputConnectors[0]).convertedValue);
            }
        }
        #endregion

    }
}
