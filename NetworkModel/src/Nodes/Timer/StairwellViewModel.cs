/*
 * Provides the editor node for the stairwell timer, which wraps a LogicCalculator Stairwell core
 * node with a logic input and an analog override input. It has two logic outputs, or three when
 * show_time_left is on, and the third is a generic output. The label and type lists choose their
 * shape from refCoreNode.num_of_outputs, and the show_time_left setter is where this class changes
 * that count and rebuilds the outputs. The other properties pass duration, warning and time-left
 * settings straight to the core node and call node_edited on a change.
 */
using LogicModuleUtils;

using commComponents;
using LogicCalculator;
using System;
using System.ComponentModel;
using NetworkModel.Nodes.Timer.Resources;
using Globalization = commComponents.GlobalizedPropertyGrid;

namespace NetworkModel.Nodes.Timer
{
    [Name(nameof(NetworkModel.Resources.NodesInfo.Timer_Stairwell))]
    [Category(nameof(NetworkModel.Resources.NodesInfo.group_timer))]
    [ImageURI("pack://application:,,,/Resources/stairwell_64x48.png")]
    [Description(nameof(NetworkModel.Resources.NodesInfo.Timer_Stairwell_Help))]
    class StairwellViewModel : TimerViewModel
    {
        #region Public funcions
        /// <summary>
        /// Two outputs match show_time_left being off. In this class, the three-output form is
        /// reached through the show_time_left setter.
        /// </summary>
        public StairwellViewModel()
        {
            _default_input_number = 2;
            _default_output_number = 2;

            _ShowRecalculateNode = false;
        }

        /// <summary>
        /// Copies the two-input, two-output defaults into a new Stairwell core node. Any earlier
        /// core node and its settings are dropped.
        /// </summary>
        public override bool generateDefaultObject()
        {

            refCoreNode = new LogicCalculator.Nodes.Timer.Stairwell();

            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;

            return true;
        }
        #endregion

        #region Properties

        //Define predefined input connectors
        protected override string[] predefinedInputLabels()
        {
            // The second label names the override input, which the type list below backs with an
            // analog connector. The first input is a logic connector.
            return new string[]
            {
                NetworkModel.Resources.NodesInfo.input_label,
                Resources.StairwellViewModel.timer_for_on_override
            };
        }

        //Define predefined input connectors
        protected override Type[] predefinedInputTypes()
        {
            return new Type[]
            {
                typeof(Connectors.Logic.LogicInputViewModel),
                typeof(Connectors.AnalogInputViewModel)
            };
        }

        //Define predefined output connectors
        protected override string[] predefinedOutputLabels()
        {
            // Any count other than 2 gets the three-label form, so the labels rely on
            // num_of_outputs being 2 or 3. For example, a count of 3 gives the output, warning and
            // time-left labels.
            if (refCoreNode.num_of_outputs == 2)
                return new string[]
                {
                NetworkModel.Resources.NodesInfo.output_label,
                Resources.StairwellViewModel.warning_label
                };
            else
                return new string[]
                {
                NetworkModel.Resources.NodesInfo.output_label,
                Resources.StairwellViewModel.warning_label,
                Resources.StairwellViewModel.time_left_label
                };
        }

        //Define predefined output connectors
        protected override Type[] predefinedOutputTypes()
        {
            // Must branch the same way as predefinedOutputLabels so that labels and types line up
            // by position. The time-left output uses the generic connector type instead of a logic
            // one.
            if (refCoreNode.num_of_outputs == 2)
                return new Type[]
                {
                    typeof(Connectors.Logic.LogicOutputViewModel),
                    typeof(Connectors.Logic.LogicOutputViewModel)
                };
            else
                return new Type[]
                {
                    typeof(Connectors.Logic.LogicOutputViewModel),
                    typeof(Connectors.Logic.LogicOutputViewModel),
                    typeof(Connectors.GenericOutputViewModel)
                };
        }


        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Globalization.PropertyOrder(60)]
        public TimeUomType duration_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).duration_uom;
            }
            set
            {
                // An undefined unit leaves the old one in place. A different unit calls
                // node_edited before it is written.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).duration_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).duration_uom = value;
            }

        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(61)]
        public int on_duration
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).on_duration;
            }
            set
            {
                // Any int is accepted, including zero and negatives. node_edited runs only after a
                // real change.
                if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).on_duration != value)
                {
                    ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).on_duration = value;
                    node_edited();
                }
            }
        }

        /// <summary>
        /// The grid entry can_be_turned_off reads and writes the core node's manualOFF flag.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [Globalization.PropertyOrder(62)]
        public bool can_be_turned_off
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).manualOFF;
            }
            set
            {
                // Unlike the int setters, the bool setters call node_edited before writing, and
                // they write even when the value is unchanged.
                if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).manualOFF != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).manualOFF = value;
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [Globalization.PropertyOrder(63)]
        public bool retrigger
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).retrigger;
            }
            set
            {
                if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).retrigger != value)
                    node_edited();
                
                ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).retrigger = value;
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Globalization.PropertyOrder(71)]
        public TimeUomType warn_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).warn_uom;
            }
            set
            {
                // Follows the same rules as duration_uom. It sits with time_for_warn at grid
                // orders 71 and 72.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).warn_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).warn_uom = value;
            }

        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(72)]
        public int time_for_warn
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).time_for_warn;
            }
            set
            {
                if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).time_for_warn != value)
                {
                    ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).time_for_warn = value;
                    node_edited();
                }
            }
        }
        
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [Globalization.PropertyOrder(73)]
        public bool show_time_left
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).show_time_left;
            }
            // The flag is stored first, and the output count is changed before generateOutputs is
            // called, because this class's label and type lists read num_of_outputs. The count is
            // moved by one from its current value rather than set to a fixed number.
            set
            {
                // This setter runs the output-count step only when the value changes.
                // For example, from 2 outputs, true gives 3; from 3 outputs, false gives 2.
                if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).show_time_left == value)
                    return;

                //Save property
                ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).show_time_left = value;
                
                //Manually change the number of outputs
                refCoreNode.num_of_outputs = value ? refCoreNode.num_of_outputs + 1 : refCoreNode.num_of_outputs - 1;

                //Refresh outputs
                this.generateOutputs();
                
                //Update node
                node_edited();
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Globalization.PropertyOrder(74)]
        public TimeUomType time_left_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).time_left_uom;
            }
            set
            {
                // The time-left unit is kept even while show_time_left is off. An undefined value
                // is ignored, and a change calls node_edited before the write.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).time_left_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).time_left_uom = value;

            }
        
        }

        /// <summary>
        /// Shares grid order 73 with show_time_left. The value is stored only when it differs and
        /// is then followed by node_edited; no range check applies, so 0 or a negative number is
        /// kept.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(73)]
        public int update_interval
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).update_interval;
            }
            set
            {
                
                if (((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).update_interval != value)
                {
                    ((LogicCalculator.Nodes.Timer.Stairwell)refCoreNode).update_interval = value;
                    node_edited();
                }
            }
        }


        #endregion

    }
}
