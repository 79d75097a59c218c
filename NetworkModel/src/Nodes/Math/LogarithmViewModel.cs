/*
 * Presents the logarithm core node as a math node with two analog inputs labelled base and
 * exponent. It creates the core node with the inherited counts and hides input_number, so the
 * count stays matched to the two labels.
 */
using System;
using System.ComponentModel;
using NetworkModel.Connectors;
using LogicCalculator.Nodes.Math;

namespace NetworkModel.Nodes.Math
{
    class LogarithmViewModel : MathViewModel
    {
        public override bool generateDefaultObject()
        {
            // Two inputs by default, inherited from the MathViewModel constructor.
            refCoreNode = new  LogarithmNode();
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
            // Labels apply in connector order: the base first, then the exponent.
            return new string[] { Math.Resources.LogarithmViewModel.base_label, Math.Resources.LogarithmViewModel.exponent_label };
        }

        #region override Properties

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            // Hides input_number through the attribute's private browsable field before the grid
            // refresh.
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

            property_grid_refresh();
        }

        #endregion

    }
}
