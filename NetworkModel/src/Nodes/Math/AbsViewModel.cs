/*
 * Presents the absolute-value core node in the editor as a math node with one analog input. It
 * creates that core node with the default counts and hides the input count from the property grid,
 * since the single input is fixed.
 */
using System;
using System.ComponentModel;
using NetworkModel.Connectors;
using LogicCalculator.Nodes.Math;

namespace NetworkModel.Nodes.Math
{
    class AbsViewModel : MathViewModel
    {
        /// <summary>
        /// Runs after the MathViewModel constructor has set two inputs, so the default becomes one.
        /// </summary>
        public AbsViewModel() { _default_input_number = 1; }

        protected override Type[] predefinedInputTypes()
        {
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
            {
                inputTypes[i] = typeof(AnalogInputViewModel);
            }
            return inputTypes;
        }


        public override bool generateDefaultObject()
        {
            refCoreNode = new  AbsNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        #region override Properties

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            // Clears the attribute's private browsable field so the grid hides input_number once
            // property_grid_refresh runs.
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

            property_grid_refresh();
        }

        #endregion

    }
}
