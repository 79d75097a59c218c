/*
 * Shows a logic input in the property grid; its trigger flag has a setter that passes through to
 * the base. Trigger type and inversion are read from and written to refCoreConnector as a
 * LogicInputConnector, and the parent node is marked edited only on a real change. Whether
 * triggerType is shown follows trigger, but only when updatePropertyEditorWhenSelected runs, as it
 * does after each trigger type write.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator;
using LogicModuleUtils;
using System.ComponentModel;
using System.Reflection;

namespace NetworkModel.Connectors.Logic
{
    class LogicWithTriggerInputViewModel : InputViewModel
    {
        public LogicWithTriggerInputViewModel(string name) : base(name)
        {
        }

        /// <summary>
        /// Forwards both reads and writes to the base, so the value the base stores decides whether
        /// triggerType is shown.
        /// </summary>
        public override bool trigger 
        {
            get
            {
                return base.trigger;
            }
            set
            {
                base.trigger = value;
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
                if (refCoreConnector != null)
                    return (SysLogInputTriggerType)((LogicInputConnector)refCoreConnector).triggerType;
                else
                    return SysLogInputTriggerType.none;
            }
            set
            {
                // Edits are dropped when no connector is attached; the getter then reports none.
                if (refCoreConnector != null)
                {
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
            // Sets the private browsable field of triggerType's BrowsableAttribute to trigger, so
            // when trigger is false the trigger type row is hidden after the refresh below.
            var attrib = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["triggerType"].Attributes[typeof(BrowsableAttribute)];
            var isBrows = attrib.GetType().GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic);
            isBrows.SetValue(attrib, trigger);

            ParentNode.property_grid_refresh();
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(70)]
        public bool inverted
        {
            get
            {
                return ((LogicInputConnector)refCoreConnector).inverted;
            }
            set
            {
                // Requires an attached connector; node_edited fires before the store and only when
                // the flag differs.
                if (((LogicInputConnector)refCoreConnector).inverted != value)
                    ParentNode.node_edited();

                ((LogicInputConnector)refCoreConnector).inverted = value;

                OnPropertyChanged("inverted");
            }
        }
    }
}
