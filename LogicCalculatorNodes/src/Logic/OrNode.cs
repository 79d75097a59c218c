namespace LogicCalculator.Nodes.Logic
{
    /// <summary>
    /// OR over all logic inputs; with no inputs the result stays false.
    /// </summary>
    public class OrNode : GenericLogicNode
    {
        public OrNode()
            : base()
        { }

        /// <summary>
        /// With _awaitAllInputs, every input must have received data before the node evaluates.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            if (_awaitAllInputs)
                foreach (LogicInputConnector item in _inputConnectors.Values)
                    if (item.data == null)
                        return false;
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated())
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

            // The trigger condition is checked before calculate_result, so a failed condition
            // stops even gate-allowed updates.
            if (!((LogicInputConnector)trigger).triggerConditionSatisfied)
                return;

            if (calculate_result )
            {
                bool res = false;
                foreach (LogicInputConnector inp in _inputConnectors.Values)
                {
                    res = res || inp.convertedValue;
                }
                if (_outputConnectors.Count > 0)
                {
                    // Clearing _data forces the next assignment to be sent even if the value is
                    // unchanged.
                    if (force)
                        _outputConnectors[0]._data = null;
                    _outputConnectors[0].data = res;
                }
            }
        }
    }
}
