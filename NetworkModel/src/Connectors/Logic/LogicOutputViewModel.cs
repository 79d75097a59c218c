/*
 * Shows the inverted flag of a logic output connector in the property grid. The setter marks the
 * parent node edited only when the value changes, stores it on the LogicOutputConnector and then
 * raises a property change; it requires refCoreConnector to be attached.
 */
using LogicCalculator;
using System.Windows;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel;
using NetworkModel.Connectors.Logic.Resources;
using LogicModuleUtils;
using commComponents;

namespace NetworkModel.Connectors.Logic
{
    class LogicOutputViewModel : GenericOutputViewModel
    {
        public LogicOutputViewModel(string name) : base(name)
        {
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(70)]
        public bool inverted
        {
            get
            {
                return ((LogicOutputConnector)refCoreConnector).inverted;
            }
            set
            {
                if (((LogicOutputConnector)refCoreConnector).inverted != value)
                    ParentNode.node_edited();

                ((LogicOutputConnector)refCoreConnector).inverted = value;

                OnPropertyChanged("inverted");
            }
        }
    }
}
