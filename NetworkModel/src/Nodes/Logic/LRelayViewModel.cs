/*
 * Builds the editor view of a latching relay whose settings live in a LatchingRelayNode created by
 * generateDefaultObject and reached through refCoreNode. The label and type overrides supply two
 * fixed labels and one logic connector type per input. Selecting the node hides the input count in
 * the property grid, and setting behavior flags the edit before writing to the core node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LogicModuleUtils;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using LogicCalculator;
using LogicCalculator.Nodes.Logic;

namespace NetworkModel.Nodes.Logic
{
    /// <summary>
    /// Latching relay with set and reset logic inputs.
    /// </summary>
    class LRelayViewModel : LogicViewModel
    {
        public LRelayViewModel() : base()
        {
            // Two inputs matching the set and reset labels.
            _default_input_number = 2;
        }

        #region Pre Defined Values

        protected override Type[] predefinedInputTypes()
        {
            // One logic input type per current input_number, so types and the two fixed labels
            // line up only while input_number is 2.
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
            refCoreNode = new LatchingRelayNode(); 
            // The core node is sized from the defaults, two inputs here, so it agrees with the
            // label array.
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        #endregion overriden methods


        protected override string[] predefinedInputLabels()
        {
            // Index 0 is set and index 1 is reset; the order must match the connector types.
            string[] labels = { Resources.LRelayViewModel.set_label,
                              Resources.LRelayViewModel.reset_label};
            return labels;
        }

        /// <summary>
        /// hide the input_number in the properties window
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            //Number of inputs
            var attrib_input_number = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(
            BrowsableAttribute)];
            // Reflection writes the private browsable field of the attribute instance
            // TypeDescriptor returns, turning the input_number row off; property_grid_refresh then
            // shows the change.
            attrib_input_number.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_input_number, false);


            property_grid_refresh();

        }



        #region Properties Getter and Setter

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(61)]
        public RelayBehavior behavior
        {
            // The cast expects refCoreNode to be the LatchingRelayNode made by
            // generateDefaultObject; any other node type throws InvalidCastException.
            get { return ((LatchingRelayNode)refCoreNode).behavior; }
            set
            {
                LogicCalculator.RelayBehavior new_value = value;

                // node_edited runs only when the behavior really changes.
                if (((LatchingRelayNode)refCoreNode).behavior != new_value)
                    node_edited();

                ((LatchingRelayNode)refCoreNode).behavior = new_value;
            }
        }



        #endregion  Properties

    }
}
