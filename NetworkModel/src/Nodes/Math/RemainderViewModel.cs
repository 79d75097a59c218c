/*
 * Presents the remainder core node as a math node with two analog inputs labelled like division,
 * dividend then divisor. It hides input_number so the count stays matched to those labels.
 */
using System;
using System.ComponentModel;
using NetworkModel.Connectors;
using LogicCalculator.Nodes.Math;

namespace NetworkModel.Nodes.Math
{
    class RemainderViewModel : MathViewModel
    {
        public override bool generateDefaultObject()
        {
            // The input count is the MathViewModel default of two.
            refCoreNode = new  RemainderNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
            {
                inputTypes[i] = typeof(AnalogInputViewModel);
            }
            return inputTypes;
        }

        protected override string[] predefinedInputLabels()
        {
            // Reuses the division resource strings for the dividend and divisor labels.
            return new string[] { Math.Resources.DivideViewModel.dividend_label, Math.Resources.DivideViewModel.divisor_label };
        }

        #region override Properties

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            // Clearing the private browsable field hides input_number once the grid is refreshed.
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

            property_grid_refresh();
        }

        #endregion

    }
}
