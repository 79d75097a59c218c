/*
 * Base view model for math nodes. It maps nodeRefKey to one of six core math nodes and gives each
 * node the default counts: two inputs unless a subclass constructor changes it. It builds
 * trigger-capable analog inputs and generic outputs sized to the current counts. Subclasses
 * replace node creation and input types for their own core node; the output count is hidden in the
 * grid.
 */
using System;
using System.ComponentModel;
using NetworkModel.Connectors;
using LogicCalculator.Nodes.Math;

namespace NetworkModel.Nodes.Math
{
    class MathViewModel : NodeViewModel
    {
        public MathViewModel() { _default_input_number = 2; }

        /// <summary>
        /// An unknown key creates nothing, so the result is false only if refCoreNode is still
        /// null. Any non-null core node gets the default counts applied.
        /// </summary>
        public override bool generateDefaultObject()
        {
            switch (nodeRefKey)
            {
                case "Math_AddNode":
                    refCoreNode = new AddNode();
                    break;
                case "Math_AvgNode":
                    refCoreNode = new AvgNode();
                    break;
                case "Math_MaxNode":
                    refCoreNode = new MaxNode();
                    break;
                case "Math_MinNode":
                    refCoreNode = new MinNode();
                    break;
                case "Math_MultiNode":
                    refCoreNode = new MultiNode();
                    break;
                case "Math_SubtractNode":
                    refCoreNode = new SubtractNode();
                    break;
            }
            if (refCoreNode != null)
            {
                refCoreNode.num_of_inputs = _default_input_number;
                refCoreNode.num_of_outputs = _default_output_number;
                return true;
            }
            return false;

        }

        protected override Type[] predefinedInputTypes()
        {
            // One entry per current input, each a trigger-capable analog input.
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
            {
                inputTypes[i] = typeof(AnalogWithTriggerInputViewModel);
            }
            return inputTypes;
        }

        protected override Type[] predefinedOutputTypes()
        {
            // One generic output view model per entry in output_number.
            Type[] outputTypes = new Type[output_number];
            for (int i = 0; i < output_number; i++)
            {
                outputTypes[i] = typeof(GenericOutputViewModel);
            }
            return outputTypes;
        }

        #region override Properties
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Hides output_number via the attribute's private browsable field.
            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

            property_grid_refresh();
        }
        #endregion

    }
}
