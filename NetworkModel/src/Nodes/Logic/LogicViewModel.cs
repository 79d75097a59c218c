/*
 * Base view model for multi-input boolean gates: nodeRefKey picks which core gate is created,
 * every input is a logic input with trigger and every output is a logic output. Other logic nodes
 * derive from it and override the connector types, the core node or the visible properties. Input
 * and output counts come from the defaults set in the constructors and are copied into the core
 * node when it is created. The output count is hidden from the property grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LogicModuleUtils;
using LogicCalculator;
using LogicCalculator.Nodes;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using LogicCalculator.Nodes.Logic;

namespace NetworkModel.Nodes.Logic
{
    class LogicViewModel : NodeViewModel
    {
        public LogicViewModel() : base()
        {
            // Two inputs unless a derived constructor, which runs after this one, sets a different
            // value, as the one-input nodes do.
            _default_input_number = 2;
        }

        #region overriden methods
        public override bool generateDefaultObject()
        {
            //-------------------------------------------------------
            // Create a object and save the values in the core Library
            //-------------------------------------------------------

            switch (nodeRefKey)
            {
                case "Logic_AndNode":
                    refCoreNode = new AndNode();
                    break;
                case "Logic_MemoryNode":
                    refCoreNode = new MemoryNode();
                    break;
                case "Logic_NandNode":
                    refCoreNode = new NandNode();
                    break;
                case "Logic_NorNode":
                    refCoreNode = new NorNode();
                    break;
                case "Logic_OrNode":
                    refCoreNode = new OrNode();
                    break;
                case "Logic_XandNode":
                    refCoreNode = new XandNode();
                    break;
                case "Logic_XorNode":
                    refCoreNode = new XorNode();
                    break;


                // An unmatched key assigns nothing, so refCoreNode keeps whatever it held before
                // and the result below depends on that.
                default:
                    break;
            }
            // Counts are copied only when a core node exists, so an unknown key does not lead to a
            // null dereference.
            if (refCoreNode != null)
            {
                refCoreNode.num_of_inputs = _default_input_number;
                refCoreNode.num_of_outputs = _default_output_number;
            }

            // True only when a core node is attached.
            return refCoreNode != null;
        }


        #endregion overriden methods

        #region Pre Defined Values


        protected override Type[] predefinedInputTypes()
        {
            // One logic-with-trigger input per input_number; a value of 2, for example, gives two
            // identical inputs.
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
                inputTypes[i] = typeof(Connectors.Logic.LogicWithTriggerInputViewModel);

            return inputTypes;
        }

        protected override Type[] predefinedOutputTypes()
        {
            Type[] outputTypes = new Type[output_number];

            for (int i = 0; i < output_number; i++)
                outputTypes[i] = typeof(Connectors.Logic.LogicOutputViewModel);

            return outputTypes;
        }
        #endregion Pre Defined Values

        /// <summary>
        /// hide the output_number in the properties window
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            //Number of outputs
            var attrib_input_number = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(
                BrowsableAttribute)];

            // Hides output_number by writing the attribute's private flag through reflection,
            // since BrowsableAttribute offers no setter.
            attrib_input_number.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_input_number, false);


            property_grid_refresh();

        }
    }
}
