/*
 * Shows a logic input connector in the property grid, reading and writing its trigger type and
 * inversion through refCoreConnector cast to LogicInputConnector. Each setter compares first,
 * calls ParentNode.node_edited only when the value really changes, and then stores it. Writing the
 * trigger type reruns updatePropertyEditorWhenSelected, which sets whether triggerType is shown
 * and refreshes the grid.
 */
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;
using System.ComponentModel;
using System.Reflection;
using commComponents;
using LogicCalculator;
using NetworkModel.Connectors.Logic.Resources;

namespace NetworkModel.Connectors.Logic
{
    class LogicInputViewModel : InputViewModel
    {
        public LogicInputViewModel(string name) : base(name)
        {
        }

        /// <summary>
        /// Hidden from the grid and fixed at true, so updatePropertyEditorWhenSelected always
        /// leaves triggerType visible for this input.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [Browsable(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(50)]
        public override bool trigger
        {
            get
            {
                return true;
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(55)]
        public SysLogInputTriggerType triggerType
        {
            get
            {
                // With no connector attached the grid shows none, and the setter ignores edits.
                if (refCoreConnector != null)
                    return (SysLogInputTriggerType)((LogicInputConnector)refCoreConnector).triggerType;
                else
                    return SysLogInputTriggerType.none;
            }
            set
            {
                if (refCoreConnector != null)
                {
                    // The enum cast goes by number, so SysLogInputTriggerType and
                    // LogicInputTriggerType must keep matching values.
                    LogicInputTriggerType newTriggerType = (LogicInputTriggerType)value;

                    if (((LogicInputConnector)refCoreConnector).triggerType != newTriggerType)
                        ParentNode.node_edited();

                    ((LogicInputConnector)refCoreConnector).triggerType = newTriggerType;

                    updatePropertyEditorWhenSelected();
                }
            }
        }

        public override void updatePropertyEditorWhenSelected()
        {
            // Overwrites the private browsable field of the BrowsableAttribute that the property
            // descriptor returns for triggerType, setting it to trigger; the grid refresh below
            // makes the change visible.
            var attrib = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["triggerType"].Attributes[typeof(BrowsableAttribute)];
            var isBrows = attrib.GetType().GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic);
            isBrows.SetValue(attrib, trigger);

            ParentNode.property_grid_refresh();
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(70)]
        public override bool inverted
        {
            get
            {
                return ((LogicInputConnector)refCoreConnector).inverted;
            }
            set
            {
                // Requires an attached connector.
                if (((LogicInputConnector)refCoreConnector).inverted != value)
                    ParentNode.node_edited();

                ((LogicInputConnector)refCoreConnector).inverted = value;

                OnPropertyChanged("inverted");
            }
        }
    }
}
