/*
 * Describes a rounding node with one analog input, a RoundNode core created with the default
 * counts, and the input count hidden from the property grid. Other connector settings come from
 * MathViewModel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LogicModuleUtils;
using LogicCalculator.Nodes;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using LogicCalculator.Nodes.Math;

namespace NetworkModel.Nodes.Math
{
    class RoundViewModel : MathViewModel
    {
        public RoundViewModel() : base()
        {
            // One input, replacing whatever the base constructor set.
            _default_input_number = 1;
        }

        #region Pre Defined Values

        protected override Type[] predefinedInputTypes()
        {
            // Every input is analog; with the default of 1 this is a single-element array.
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
                inputTypes[i] = typeof(Connectors.AnalogInputViewModel);

            return inputTypes;
        }

        #endregion Pre Defined Values

        #region Overriden Methods
        public override bool generateDefaultObject()
        {
            // The counts are copied so the core node agrees with the connector arrays.
            refCoreNode = new RoundNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;

            return true;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            //Number of inputs
            var attrib_input_number = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(
            BrowsableAttribute)];
            // Hides input_number by writing the attribute's private flag; the grid refresh below
            // applies the change.
            attrib_input_number.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_input_number, false);


            property_grid_refresh();

        }

        #endregion  overriden methods
    }
}
