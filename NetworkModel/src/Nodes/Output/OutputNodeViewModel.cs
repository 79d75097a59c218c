/*
 * Wraps a sheet output core node in a view model and controls the label of its single input.
 * generateDefaultObject creates the core node with zero outputs. generateInputs clears the first
 * input's name, and initWithXml then restores a custom label read from XML. Both label steps run
 * only when the runtime type is exactly this class, so subclasses keep the base behaviour. When
 * the node is selected, three properties are hidden from the property grid and the grid is
 * refreshed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace NetworkModel.Nodes.Output
{
    /// <summary>
    /// Output node view model
    /// </summary>
    public class OutputNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Default output number
        /// </summary>
        public OutputNodeViewModel()
        {
            _default_output_number = 0;
        }

        /// <summary>
        /// Make the sheet output object for user
        /// </summary>
        /// <returns>Action complete flag</returns>
        public override bool generateDefaultObject()
        {
            refCoreNode = new LogicCalculator.Nodes.Output.SheetOutput();
            refCoreNode.num_of_outputs = 0;

            return true;
        }

        /// <summary>
        /// Empty default input name
        /// </summary>
        protected override void generateInputs()
        {
            base.generateInputs();

            // Comparing full type names rather than using an "is" test means derived types fail
            // this check and keep the names the base generated.
            if (GetType().FullName == typeof(OutputNodeViewModel).FullName)
            {
                var defaultConnector = InputConnectors.FirstOrDefault();
                if (defaultConnector != null)
                {
                    defaultConnector.Name = string.Empty;
                }
            }
        }

        /// <summary>
        /// Initialise node with message node format
        /// </summary>
        /// <param name="xmlNode">input message node</param>
        /// <returns>Action complete flag</returns>
        public override bool initWithXml(XmlNode xmlNode)
        {
            if (!base.initWithXml(xmlNode))
            {
                return false;
            }

            if (GetType().FullName == typeof(OutputNodeViewModel).FullName)
            {
                // Takes the first child element named "Inputs"; if there is none, the label stays
                // empty as generateInputs left it.
                var iNodes = xmlNode.ChildNodes.OfType<XmlNode>().FirstOrDefault(xn => xn.Name == "Inputs");
                if (iNodes != null)
                {
                    // The label comes from the first child's "label" attribute; the value "Input
                    // 1" is skipped, so in that case the connector keeps its empty name.
                    string lb = iNodes.FirstChild.Attributes["label"].Value;
                    if (lb != "Input 1")
                    {
                        InputConnectors.FirstOrDefault().Name = lb;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Set some input number variable when the node is selected
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            // Sets the private "browsable" field on the BrowsableAttribute that TypeDescriptor
            // returns, hiding gate_enabled from the grid; the next two blocks do the same for
            // input_number and output_number.
            var prop = TypeDescriptor.GetProperties(this)["gate_enabled"];
            var attrib = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
            attrib.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance)
                          .SetValue(attrib, false);

            prop = TypeDescriptor.GetProperties(this)["input_number"];
            attrib = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
            attrib.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance)
                          .SetValue(attrib, false);

            prop = TypeDescriptor.GetProperties(this)["output_number"];
            attrib = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
            attrib.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance)
                          .SetValue(attrib, false);

            // The grid is refreshed so it is rebuilt without the three hidden properties.
            property_grid_refresh();
        }
    }
}
