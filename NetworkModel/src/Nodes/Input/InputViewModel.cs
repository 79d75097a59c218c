/*
 * Presents a sheet input node in the editor. It creates a SheetInput core node and gives it one
 * generic output view model per output. When the object is exactly InputViewModel and not a
 * subclass, it blanks the first output's name on generation and restores a custom label from XML
 * on load. When selected, it hides the gate, count and await-inputs properties from the property
 * grid. Subclasses reuse initWithXml and override generateDefaultObject and their own properties.
 */
using System;
using System.ComponentModel;
using System.Xml;
using LogicCalculator;
using LogicCalculator.Nodes.Input;
using NetworkModel.Resources;
using NetworkModel.Connectors;
using System.Linq;

namespace NetworkModel.Nodes.Input
{
    public class InputViewModel : NodeViewModel
    {
        /// <summary>
        /// Input nodes default to zero inputs, and derived types inherit this through the implicit
        /// base constructor call.
        /// </summary>
        public InputViewModel() {
            _default_input_number = 0;
        }

        public override bool initWithXml(XmlNode xmlNode)
        {
            if (!base.initWithXml(xmlNode))
            {
                return false;
            }
            // Exact type comparison, so every subclass, SheetInputViewModel included, skips the
            // label restore.
            if (this.GetType().FullName == typeof(InputViewModel).FullName)
            {
                XmlNode outputs_node = xmlNode.ChildNodes.OfType<XmlNode>().FirstOrDefault(xn => xn.Name == "Outputs");
                if (outputs_node != null)
                {
                    // Reads the label attribute of the first child under Outputs; "Output 1" is
                    // treated as no custom name and leaves the connector name as it is.
                    string label = outputs_node.FirstChild.Attributes["label"].Value;
                    if (label != "Output 1")
                    {
                        this.OutputConnectors.FirstOrDefault().Name = label;
                    }
                }                
            }
            return true;
        }

        protected override Type[] predefinedOutputTypes()
        {
            // One GenericOutputViewModel per output, e.g. output_number 2 gives an array of two
            // such entries.
            Type[] types = new Type[output_number];
            for (int i = 0; i < output_number; i++)
            {
                types[i] = typeof(GenericOutputViewModel);
            }

            return types;
        }

        public override bool generateDefaultObject()
        {
            this.refCoreNode = new SheetInput();
            
            return true;
        }

        protected override void generateOutputs()
        {
            base.generateOutputs();

            if (this.GetType().FullName == typeof(InputViewModel).FullName)
            {
                ConnectorViewModel output = this.OutputConnectors.FirstOrDefault();
                if (output != null)
                {
                    output.Name = string.Empty; ;
                }
            }            
        }

        public override void updatePropertyEditorWhenSelected()
        {
            // Each pair reaches the attribute's private browsable field by reflection and sets it
            // to false, hiding that property from the grid; property_grid_refresh then redraws the
            // grid with the four properties gone.
            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["gate_enabled"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);

            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);

            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);

            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["AwaitAllInputs"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);

            property_grid_refresh();
        }
    }
}
