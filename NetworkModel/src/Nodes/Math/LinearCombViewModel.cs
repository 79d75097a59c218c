/*
 * Presents the linear-combination core node as a math node whose inputs all use the linear-input
 * connector. It does not override the property editor, so unlike the fixed two-input math nodes it
 * leaves input_number unhidden here.
 */
using System;
using NetworkModel.Connectors;
using LogicCalculator.Nodes.Math;

namespace NetworkModel.Nodes.Math
{
    class LinearCombViewModel : MathViewModel
    {
        public override bool generateDefaultObject()
        {
            refCoreNode = new  LinearCombNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
            {
                inputTypes[i] = typeof(Connectors.Math.LinearInputViewModel);
            }
            return inputTypes;
        }
    }
}
