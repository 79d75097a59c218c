namespace LogicCalculator.Nodes.Logic
{
    /// <summary>
    /// AND over all logic inputs; with no inputs the result stays true.
    /// </summary>
    public class AndNode : GenericLogicNode
    {
        public AndNode()
            : base()
        { }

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
            if (calculate_result )
            {
                // The check sits inside the calculate branch, so a trigger whose condition fails
                // leaves the output untouched.
                if (!((LogicInputConnector)trigger).triggerConditionSatisfied)
                    return;

                bool res = true;
                foreach (LogicInputConnector inp in _inputConnectors.Values)
                {
                    res = res && inp.convertedValue;
                }
                // Nodes configured without outputs still evaluate but publish nothing.
                if (_outputConnectors.Count > 0)
                {
                    // Nulling the raw _data makes the next assignment differ from the stored
                    // value, which forces the output to be sent again.
                    if (force)
                        _outputConnectors[0]._data = null;
                    _outputConnectors[0].data = res;
                }
            }
        }
    }
}
