using System;
using System.Xml.Serialization;

namespace LogicCalculator.Nodes.Output
{
    /// <summary>
    /// Single-input, single-output node: the value received is passed to the output, which the
    /// enclosing sheet block links to its own output.
    /// </summary>
    public class SheetOutput : GenericOutputNode
    {

        public SheetOutput()
        {
            num_of_inputs = 1;
            num_of_outputs = 1;
        }

        internal override Type typeOfInputs()
        {
            return typeof(DynamicInputConnector);
        }

        internal override Type typeOfOutputs()
        {
            return typeof(GenericOutputConnector);
        }

        #region ABSTRACT METHODS IMPLEMENTATIONS


        public override bool EvaluateIfInputsArePopulated()
        {
            return true;
        }


        public override void conn_dataChanged(InputConnector trigger)
        {
            Boolean _is_computable = this.EvaluateIfInputsArePopulated();
            _outputConnectors[0].data = trigger.data;
        }



        #endregion

    }
}
