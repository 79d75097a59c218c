/*
 * Provides the editor node for the on/off delay timer, which wraps a LogicCalculator OnOffDelay
 * core node. It shows the two delays, each with its own time unit, as property grid entries. Each
 * property casts refCoreNode to OnOffDelay, so these properties work only after
 * generateDefaultObject has created that node. Setters call node_edited only when the stored value
 * differs.
 */
using commComponents;
using LogicCalculator;
using LogicModuleUtils;
using System.ComponentModel;
using System.Windows;
using Globalization = commComponents.GlobalizedPropertyGrid;

namespace NetworkModel.Nodes.Timer
{
    [Name(nameof(NetworkModel.Resources.NodesInfo.Timer_OnOffDelay))]
    [Category(nameof(NetworkModel.Resources.NodesInfo.group_timer))]
    [ImageURI("pack://application:,,,/Resources/on_off_delay_64x48.png")]
    [Description(nameof(NetworkModel.Resources.NodesInfo.Timer_OnOffDelay_Help))]
    class OnOffDelayViewModel : TimerViewModel
    {
        #region Public funcions
        /// <summary>
        /// Two inputs match the input and reset labels below. The output count keeps the value the
        /// base class gives it, and the recalculate option is switched off.
        /// </summary>
        public OnOffDelayViewModel()
        {
            _default_input_number = 2;
            _ShowRecalculateNode = false;
        }

        /// <summary>
        /// Copies the constructor defaults into a new OnOffDelay. Calling it again drops the
        /// previous core node and its delay settings.
        /// </summary>
        public override bool generateDefaultObject()
        {

            refCoreNode = new LogicCalculator.Nodes.Timer.OnOffDelay();

            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;

            return true;
        }

        #endregion

        #region Properties

        //Define predefined input connectors
        protected override string[] predefinedInputLabels()
        {
            return new string[]
            {
                NetworkModel.Resources.NodesInfo.input_label,
                NetworkModel.Resources.NodesInfo.reset_label
            };
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Globalization.PropertyOrder(60)]
        public TimeUomType on_delay_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).on_delay_uom;
            }
            set
            {
                // An undefined unit is ignored and the old unit stays in place. Otherwise
                // node_edited runs before the new unit is written, and the write also happens when
                // the value is unchanged.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).on_delay_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).on_delay_uom = value;
            }

        }


        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(61)]
        public int on_delay
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).on_delay;
            }
            set
            {
                // The delay is stored as given with no range check, so zero and negative numbers
                // pass through. Setting 5 over a stored 5 does nothing, while setting 5 over 3
                // stores 5 and then calls node_edited.
                if (((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).on_delay != value)
                {
                    ((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).on_delay = value;
                    node_edited();
                }
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Globalization.PropertyOrder(62)]
        public TimeUomType off_delay_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).off_delay_uom;
            }
            set
            {
                // Follows the same rules as on_delay_uom. An undefined unit is dropped, and a
                // different unit triggers node_edited before it is stored.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).off_delay_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).off_delay_uom = value;
            }

        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(63)]
        public int off_delay
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).off_delay;
            }
            set
            {
                // The value is written first, and node_edited follows only when the value actually
                // changes.
                if (((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).off_delay != value)
                {
                    ((LogicCalculator.Nodes.Timer.OnOffDelay)refCoreNode).off_delay = value;
                    node_edited();
                }
            }
        }

        #endregion
    }
}
