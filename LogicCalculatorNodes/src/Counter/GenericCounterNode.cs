using System;

namespace LogicCalculator.Nodes.Counter
{
    /// <summary>
    /// Base for counter nodes; outputs default to analog connectors.
    /// </summary>
    public class GenericCounterNode : GenericNode
    {
        //Overriding IO Connector type defined in GenericNode:
        internal override Type typeOfOutputs()
        {
            return typeof(AnalogOutputConnector);
        }

        public GenericCounterNode(): base()
        {

        }
    }
}
