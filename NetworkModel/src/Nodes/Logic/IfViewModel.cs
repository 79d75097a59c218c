/*
 * Describes a three-input if node whose IfNode core takes a logic condition and two analog values
 * and has one analog output. The label and type arrays line up by position. The input count is
 * hidden from the grid because the labels and types are fixed at three.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LogicModuleUtils;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using LogicCalculator.Nodes.Logic;

namespace NetworkModel.Nodes.Logic
{
    class IfViewModel : LogicViewModel
    {
        public IfViewModel() : base()
        {
            // Three inputs, to match the three fixed labels and connector types below.
            _default_input_number = 3;
        }

        #region overriden methods
        public override bool generateDefaultObject()
        {
            // num_of_inputs and num_of_outputs are not assigned here, so they stay as IfNode
            // itself sets them.
            refCoreNode = new IfNode(); 
            return true;
        }

        #endregion overriden methods

        #region Pre Defined Values


        protected override string[] predefinedInputLabels()
        {
            // Position matters: index 0 is the condition, index 1 the value used when true and
            // index 2 the value used when false, matching the types in predefinedInputTypes.
            string[] labels = { Resources.IfViewModel.condition_input,
                              Resources.IfViewModel.truevalue_input,
                              Resources.IfViewModel.falsevalue_input};
            return labels;
        }

        protected override Type[] predefinedInputTypes()
        {
            Type[] inputTypes = { typeof(Connectors.Logic.LogicInputViewModel),
                                  typeof(Connectors.AnalogInputViewModel),
                                  typeof(Connectors.AnalogInputViewModel)};
            return inputTypes;
        }

        protected override Type[] predefinedOutputTypes()
        {
            Type[] outputTypes = { typeof(Connectors.AnalogOutputViewModel)};
            return outputTypes;
        }
        #endregion Pre Defined Values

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

            // Redraws the grid so the hidden input count takes effect.
            property_grid_refresh();

        }
    }
}
