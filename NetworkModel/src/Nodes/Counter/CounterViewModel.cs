/*
 * Supplies the shared connector layout for counter nodes and hides their connector-count
 * properties in the property grid. Subclasses set the default counts and labels, while the type
 * arrays here are sized from the current input_number and output_number.
 */
using System;
using LogicModuleUtils;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel;

namespace NetworkModel.Nodes.Counter
{
    class CounterViewModel : NodeViewModel
    {
        /// <summary>
        /// Every output except the last is analog and the last is generic: with output_number 3
        /// this yields analog, analog, generic. output_number must be at least 1, or the last index
        /// becomes -1.
        /// </summary>
        protected override Type[] predefinedOutputTypes()
        {
            Type[] outputTypes = new Type[output_number];
            for (int t = 0; t < output_number - 1; t++)
            {
                outputTypes[t] = typeof(Connectors.AnalogOutputViewModel);
            }
            outputTypes[output_number - 1] = typeof(Connectors.GenericOutputViewModel);
            return outputTypes;
        }

        protected override Type[] predefinedInputTypes()
        {
            Type[] inputTypes = new Type[input_number];
            for (int inp = 0; inp < input_number; inp++)
            {

                inputTypes[inp] = typeof(NetworkModel.Connectors.Logic.LogicInputViewModel);
            }

            return inputTypes;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            BrowsableAttribute browseAttr;


            // BrowsableAttribute has no setter, so its private browsable field is written by
            // reflection to hide input_number and then output_number. An unknown property name
            // makes the lookup null.
            browseAttr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            browseAttr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browseAttr, false);

            browseAttr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            browseAttr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browseAttr, false);

            property_grid_refresh();
        }

    }
}
