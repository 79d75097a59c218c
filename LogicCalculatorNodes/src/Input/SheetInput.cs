using System;

namespace LogicCalculator.Nodes.Input
{
    /// <summary>
    /// Sheet input with one output, made a generic connector so it can carry values of any type.
    /// </summary>
    public class SheetInput : GenericInputNode
    {
        public SheetInput()
            : base()
        {
            //inputConnectors[0]
            num_of_outputs = 1;
        }

        //Overriding IO Connector type defined in GenericInput:
        internal override Type typeOfOutputs()
        {
            return typeof(GenericOutputConnector);
        }

    }
}
