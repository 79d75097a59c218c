/*
 * Describes a NOT node with a single plain logic input, a NotNode core created with the default
 * counts, and a property grid with the input count hidden. Output types come from LogicViewModel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LogicModuleUtils;
using LogicCalculator.Nodes;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using LogicCalculator.Nodes.Logic;

namespace NetworkModel.Nodes.Logic
{
    class NotViewModel : LogicViewModel
    {
        public NotViewModel() : base()
        {
            // Replaces the base default of two inputs; this constructor runs after
            // LogicViewModel's, so this value wins.
            _default_input_number = 1;
        }

        #region Pre Defined Values

        protected override Type[] predefinedInputTypes()
        {
            // Plain logic inputs, unlike the with-trigger inputs the base class uses.
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
            {
                inputTypes[i] = typeof(Connectors.Logic.LogicInputViewModel);
            }
            return inputTypes;
        }

        #endregion Pre Defined Values


        #region overriden methods
        public override bool generateDefaultObject()
        {
            // Skips the base class's nodeRefKey lookup and always builds a NotNode.
            refCoreNode = new NotNode(); 
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        #endregion overriden methods

        /// <summary>
        /// hide the input_number in the properties window
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            //Number of inputs
            var attrib_input_number = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(
            BrowsableAttribute)];
            attrib_input_number.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_input_number, false);

            property_grid_refresh();

        }
    }
}
