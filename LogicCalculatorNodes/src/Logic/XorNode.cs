/*
 * Logic node whose output is the negation of the all-equal test, so it is true as soon as any two
 * inputs differ. With two inputs this is exclusive or; with three, true, true, false gives true
 * and all true gives false. Inputs are read by index from 0 to Count - 1. When a gate is enabled,
 * it decides whether an input change recalculates.
 */
namespace LogicCalculator.Nodes.Logic
{
    public class XorNode : GenericLogicNode
    {
        public XorNode() : base()
        {
            //inputConnectors[0] and
            //outputConnectors[0] Data out
        }
                
        public override bool EvaluateIfInputsArePopulated()
        {
            // With _awaitAllInputs set, any input still without data stops the evaluation.
            if (_awaitAllInputs)
            {
                foreach (var conn in _inputConnectors.Values)
                {
                    if (((LogicInputConnector)conn).data == null) return false;
                }
            }
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated()) return;
            
            bool recalculate = false;
            bool force_out = false;
            if (gateEnabled)
            {
                if (gateConnector.convertedValue)
                {
                    if (trigger == gateConnector)
                    {
                        if (gateConnector.recalculate_node)
                        {
                            recalculate = true;
                            if (gateConnector.force_out) force_out = true;
                        }
                    }
                    else
                    {
                        recalculate = true;
                    }
                }
            }
            else
            {
                recalculate = true;
            }
            if (!((LogicInputConnector)trigger).triggerConditionSatisfied) return;

            if (recalculate)
            {
                bool result = true;

                bool startVal = ((LogicInputConnector)_inputConnectors[0]).convertedValue;
                for (int i = 1; i < _inputConnectors.Count; i++)
                {
                    if (((LogicInputConnector)_inputConnectors[i]).convertedValue != startVal)
                    {
                        result = false;
                        break;
                    }
                }

                if (_outputConnectors.Count > 0)
                {
                    if (force_out) _outputConnectors[0]._data = null; //clearing out connector (forcing)
                    // result is true when all inputs match, so the output is its inverse.
                    _outputConnectors[0].data = !result;
                }
            }
        }
    }
}
