/*
 * Analog trigger input view that adds an editable Load value stored on the LinearInputConnector.
 */
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;
using System.ComponentModel;

namespace NetworkModel.Connectors.Math
{
    class LinearInputViewModel : AnalogWithTriggerInputViewModel
    {
        public LinearInputViewModel(string name) : base(name)
        {
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [PropertyOrder(95)]
        public double Load
        {
            get
            {
                return ((LogicCalculator.LinearInputConnector)refCoreConnector).load;
            }
            set
            {
                // Marks the parent node edited only when the load differs, then stores it; unlike
                // the inverted setters, this setter raises no property-change event.
                if (((LogicCalculator.LinearInputConnector)refCoreConnector).load != value)
                    ParentNode.node_edited();
                ((LogicCalculator.LinearInputConnector)refCoreConnector).load = value;
            }
        }

    }
}
