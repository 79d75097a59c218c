/*
 * Base view model for output nodes, which have analog inputs and no outputs, backed by a
 * sheet-output core node. Only for an instance exactly of this class, the first input's label is
 * cleared when inputs are generated. On load it is restored from the saved Inputs element unless
 * it is the default label. Selecting the node hides gate_enabled, input_number, output_number and
 * AwaitAllInputs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NetworkModel.Connectors;
using LogicCalculator;
using LogicCalculator.Nodes.Output;
using System.Xml;

namespace NetworkModel.Nodes.Output
{
    public class OutputViewModel : NodeViewModel
    {
        #region constructors

        /// <summary>
        /// Outputs default to zero for this class and its subclasses.
        /// </summary>
        public OutputViewModel() { _default_output_number = 0; }

        #endregion

        #region methods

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
            refCoreNode = new SheetOutput();
            // Only the output count is forced to zero; the input count is not set here.
            refCoreNode.num_of_outputs = 0;
            return true;

        }

        protected override void generateInputs()
        {
            base.generateInputs();
            // Comparing full type names limits this to plain outputs; subclasses such as the KNX
            // output keep their generated names.
            if (this.GetType().FullName == typeof(OutputViewModel).FullName) // only if it's a generic output
            {
                ConnectorViewModel first = InputConnectors.FirstOrDefault();
                if (first != null)
                    first.Name = String.Empty;
            }
        }

        public override Boolean initWithXml(XmlNode  xmlNode)
        {
            if (!base.initWithXml(xmlNode))
                return false;
            if (this.GetType().FullName == typeof(OutputViewModel).FullName) // only if it's a generic output
            {
                // Looks for the first direct child named Inputs; its first child's label attribute
                // holds the saved name of the first input.
                XmlNode inputs = xmlNode.ChildNodes.OfType<XmlNode>().FirstOrDefault(xn => xn.Name == "Inputs");

                if (inputs != null)
                {
                    String name = inputs.FirstChild.Attributes["label"].Value;
                    // A label equal to the default "Input 1" is not copied to the connector.
                    if (name != "Input 1") // if not default name
                        InputConnectors.FirstOrDefault().Name = name;
                }

               
            }
            return true;
        }
         

        #endregion

        #region override methods
        public override void updatePropertyEditorWhenSelected()
        {
            // Does not call the base version; it only hides these four properties through their
            // attributes' private browsable fields, then refreshes the grid.
            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["gate_enabled"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["AwaitAllInputs"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            property_grid_refresh();
        }
        #endregion
    }
}
