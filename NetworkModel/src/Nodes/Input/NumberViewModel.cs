/*
 * Edits a Number core node holding one constant double and shows it as the node caption, formatted
 * by ToString in the current culture.
 */
using LogicCalculator;
using LogicCalculator.Nodes.Input;
using NetworkModel.Resources;
using System;
using System.ComponentModel;
using System.Xml;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;


namespace NetworkModel.Nodes.Input
{
    internal class NumberViewModel : InputViewModel
    {
        public override bool generateDefaultObject()
        {
            this.refCoreNode = new Number();
            this.refCoreNode.num_of_inputs = _default_input_number;
            this.refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        public override bool initWithXml(XmlNode xmlNode)
        {
            if (base.initWithXml(xmlNode))
            {
                // A double's ToString is never empty, so a loaded node always shows its value as
                // the caption.
                if (!string.IsNullOrEmpty((this.refCoreNode as Number).value.ToString()))
                {
                    this.NodeType = (this.refCoreNode as Number).value.ToString();
                }                
                return true;               
            }           
            return false;
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [PropertyOrder(40)]
        public Double value
        {
            get
            {
                return (this.refCoreNode as Number).value;
            }
            set
            {
                // Marks the node edited only on a change; NaN compares unequal to itself, so
                // assigning NaN always marks it. The value and caption are written either way.
                if ((this.refCoreNode as Number).value != value)
                    this.node_edited();
                (this.refCoreNode as Number).value = value;
                this.NodeType = value.ToString();
            }
        }
    }
}
