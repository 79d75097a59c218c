/*
 * PWM node view model with analog inputs, logic outputs and a PWM core object whose period, period
 * unit, t_max and t_min are edited through the properties below. generateDefaultObject must run
 * first, since each property casts refCoreNode to PWM. Setters mark the node edited only when the
 * stored value would change.
 */
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator.Nodes.Analog;
using LogicModuleUtils;
using NetworkModel.Resources;
using System;
using System.ComponentModel;

namespace NetworkModel.Nodes.Analog
{
    class PWMViewModel : AnalogViewModel
    {
        public PWMViewModel()
        {
            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            PWM p = new PWM();
            // The default counts are not set in this class's constructor, so they come from the
            // base class.
            p.num_of_inputs = _default_input_number;
            p.num_of_outputs = _default_output_number;
            refCoreNode = p;
            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            // One plain analog input per current input_number, without the trigger-capable variant
            // used by the PID and thermostat nodes.
            Type[] vret = new Type[input_number];
            for (int i = 0; i < input_number; ++i)
            {
                vret[i] = typeof(Connectors.AnalogInputViewModel);
            }
            return vret;
        }

        override protected Type[] predefinedOutputTypes()
        {
            var vret = new Type[output_number];
            for (int i = 0; i < output_number; ++i)
            {
                vret[i] = typeof(Connectors.Logic.LogicOutputViewModel);
            }
            return vret;
        }

        [PropertyOrderAttribute(60)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public int period
        {
            // period is an int whose unit is held separately in period_uom, so the same number
            // means a different length when the unit changes.
            get { return ((PWM)refCoreNode).period; }
            set
            {
                if (((PWM)refCoreNode).period != value)
                    node_edited();
                ((PWM)refCoreNode).period = value;
            }
        }

        [PropertyOrderAttribute(62)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
        public LogicCalculator.TimeUomType period_uom
        {
            get { return ((PWM)refCoreNode).period_uom; }
            set
            {
                // undefined is never stored: it is replaced by seconds, so picking undefined on a
                // node already in seconds changes nothing and does not call node_edited.
                if (value == LogicCalculator.TimeUomType.undefined)
                    value = LogicCalculator.TimeUomType.seconds;

                var t = value;

                // The comparison uses the value after the substitution, so moving from any other
                // unit to undefined is recorded as an edit to seconds.
                if (((PWM)refCoreNode).period_uom != t)
                    node_edited();
                ((PWM)refCoreNode).period_uom = t;
            }
        }

        [PropertyOrderAttribute(70)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double t_max
        {
            get { return ((PWM)refCoreNode).t_max; }
            set
            {
                if (((PWM)refCoreNode).t_max != value)
                    node_edited();
                ((PWM)refCoreNode).t_max = value;
            }
        }

        [PropertyOrderAttribute(71)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double t_min
        {
            get { return ((PWM)refCoreNode).t_min; }
            set
            {
                if (((PWM)refCoreNode).t_min != value)
                    node_edited();
                ((PWM)refCoreNode).t_min = value;
            }
        }
    }
}
