/*
 * Connects the core Stopwatch timer node to the editor. It fixes two inputs (input and reset) and
 * two generic outputs (lap and total), creates the core node, and exposes its trigger policy and
 * time unit in the property grid. Both properties read and write straight through refCoreNode, so
 * generateDefaultObject must have stored a Stopwatch there first.
 */
using LogicCalculator;
using LogicCalculator.Nodes.Timer;
using System;
using System.ComponentModel;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;
using NetworkModel.Connectors;

namespace NetworkModel.Nodes.Timer
{
    class StopwatchViewModel : TimerViewModel
    {
        public StopwatchViewModel() : base()
        {
            // Two inputs match the two labels from predefinedInputLabels. Their connector types
            // come from TimerViewModel.predefinedInputTypes, which gives one LogicInputViewModel
            // per input.
            _default_input_number = 2;
            _default_output_number = 2;

            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            // Replaces the base GenericTimerNode. The properties below cast refCoreNode to
            // Stopwatch, and the as-cast yields null for any other node type.
            this.refCoreNode = new LogicCalculator.Nodes.Timer.Stopwatch();
            this.refCoreNode.num_of_inputs = _default_input_number;
            this.refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        protected override string[] predefinedInputLabels()
        {
            return new string[] { NetworkModel.Resources.NodesInfo.input_label, NetworkModel.Resources.NodesInfo.reset_label};
        }

        protected override string[] predefinedOutputLabels()
        {
            // Order matters: index 0 is the lap output and index 1 the total output, pairing with
            // the two entries of predefinedOutputTypes.
            return new string[] { Resources.StopwatchViewModel.output_lap_label, Resources.StopwatchViewModel.output_total_label };
        }

        protected override Type[] predefinedOutputTypes()
        {
            return new Type[] { typeof(GenericOutputViewModel) , typeof(GenericOutputViewModel) };
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(60)]
        public StopwatchTriggerPolicy trigger_policy 
        {
            get { return (refCoreNode as Stopwatch).trigger_policy; }
            set 
            { 
                var new_value = value;
                // node_edited is raised only when the policy actually changes, and it runs before
                // the new value is stored.
                if ((refCoreNode as Stopwatch).trigger_policy != new_value)
                {
                    node_edited();
                }
                (refCoreNode as Stopwatch).trigger_policy = new_value;
            }
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(62)]
        public TimeUomType time_uom
        {
            get { return (refCoreNode as Stopwatch).time_uom; }
            set
            {
                // undefined is rejected silently, so the node keeps its previous unit and never holds
                // undefined.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                var new_value = value;
                if ((refCoreNode as Stopwatch).time_uom != new_value)
                {
                    node_edited();
                }
                (refCoreNode as Stopwatch).time_uom = new_value;
            }
        }
    }
}
