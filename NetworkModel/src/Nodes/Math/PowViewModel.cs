/*
 * Presents the power core node as a math node with two analog inputs labelled base and exponent.
 * It creates the core node with the inherited counts and hides input_number, so the count stays
 * matched to the two labels.
 */
using System;
using System.ComponentModel;
using NetworkModel.Connectors;
using LogicCalculator.Nodes.Math;

namespace NetworkModel.Nodes.Math
{
    class PowViewModel : MathViewModel
    {

        public override bool generateDefaultObject()
        {
            // The input count comes from the MathViewModel default of two.
            refCoreNode = new  PowNode();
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
            // Labels follow connector order: the base first, then the exponent.
            return new string[] { Math.Resources.PowViewModel.base_label, Math.Resources.PowViewModel.exponent_label };
        }

        #region override Properties

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            // Setting the private browsable field to false takes effect at property_grid_refresh.
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

            property_grid_refresh();
        }

        #endregion

    }
}
