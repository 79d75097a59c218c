/*
 * Presents the division core node as a math node with two analog inputs labelled dividend and
 * divisor. It keeps the inherited default of two inputs and hides input_number, so the count stays
 * matched to the two labels.
 */
using System;
using System.ComponentModel;
using NetworkModel.Connectors;
using LogicCalculator.Nodes.Math;

namespace NetworkModel.Nodes.Math
{
    class DivideViewModel : MathViewModel
    {
        public override bool generateDefaultObject()
        {
            // The input count is the default of two set by the MathViewModel constructor.
            refCoreNode = new  DivideNode();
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
            // A fixed two-entry array applied in connector order: the first input is the dividend,
            // the second the divisor.
            return new string[] { Math.Resources.DivideViewModel.dividend_label, Math.Resources.DivideViewModel.divisor_label };
        }

        #region override Properties

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            // Setting the private browsable field to false makes input_number disappear once the
            // grid is refreshed.
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

            property_grid_refresh();
        }

        #endregion

    }
}
