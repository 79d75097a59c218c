/*
 * Describes a memory node with an analog value input and a logic save-trigger input feeding one
 * analog output. Unlike the gate nodes, it derives directly from NodeViewModel, so core node
 * creation, XML loading and input generation all come from the base class unchanged. When the node
 * is selected, the property grid hides the input count and shows gate_enabled.
 */
using System;
using System.ComponentModel;
using LogicModuleUtils;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using LogicCalculator.Nodes.Logic;

namespace NetworkModel.Nodes.Logic
{
    class MemoryViewModel : NodeViewModel
    {
        public MemoryViewModel() : base()
        {
            // Two inputs and one output, matching the two labels and the single output type below.
            _default_input_number = 2; _default_output_number = 1;
        }

        #region IXmlExchanger Members

        public override bool initWithXml(System.Xml.XmlNode xmlNode)
        {
            return base.initWithXml( xmlNode);

        }
        #endregion IXmlExchanger Members

        #region overriden methods
        public override bool generateDefaultObject()
        {
            return base.generateDefaultObject(); ;
        }

        protected override void generateInputs()
        {
            base.generateInputs();
        }

        #endregion overriden methods

        #region Pre Defined Values


        protected override string[] predefinedInputLabels()
        {
            // Index 0 is the value to store and index 1 is the save trigger, paired by position
            // with predefinedInputTypes.
            string[] labels = { NetworkModel.Nodes.Logic.Resources.MemoryViewModel.input_label, NetworkModel.Nodes.Logic.Resources.MemoryViewModel.save_trigger };
            return labels;
        }

        protected override Type[] predefinedInputTypes()
        {
            // The value input is analog and the trigger input is logic.
            Type[] inputTypes = { typeof(Connectors.AnalogInputViewModel), typeof(Connectors.Logic.LogicInputViewModel) };
            return inputTypes;
        }

        protected override Type[] predefinedOutputTypes()
        {
            Type[] outputTypes = { typeof(Connectors.AnalogOutputViewModel) };
            return outputTypes;
        }
        #endregion Pre Defined Values


        //-------------------------------------------------------------------------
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

            // gate_enabled is set visible on every selection, whatever the flag held before.
            var attrib_gateEnable = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["gate_enabled"].Attributes[typeof(
            BrowsableAttribute)];
            attrib_gateEnable.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_gateEnable, true);



            property_grid_refresh();

        }

              
    }
}
