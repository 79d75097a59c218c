/*
 * Ramp node view model with one analog input; generateDefaultObject creates the Ramp core object
 * that step_value and time_step read and write. The input and output counts come from the base
 * class defaults.
 */
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator.Nodes.Analog;
using LogicModuleUtils;
using NetworkModel.Nodes.Analog.Resources;
using NetworkModel.Resources;
using System;
using System.ComponentModel;

namespace NetworkModel.Nodes.Analog
{
    class RampViewModel : AnalogViewModel
    {
        public RampViewModel()
        {
            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            Ramp r = new Ramp();
            r.num_of_inputs = _default_input_number;
            r.num_of_outputs = _default_output_number;
            refCoreNode = r;
            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            // A single fixed entry, whatever input_number is.
            return new Type[] { typeof(Connectors.AnalogInputViewModel) };
        }

        [PropertyOrderAttribute(62)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double step_value
        {
            get { return ((LogicCalculator.Nodes.Analog.Ramp)refCoreNode).step_value; }
            set
            {
                // step_value calls node_edited before storing, so at that moment the core object
                // still holds the old value.
                if (((LogicCalculator.Nodes.Analog.Ramp)refCoreNode).step_value != value)
                    node_edited();
                ((LogicCalculator.Nodes.Analog.Ramp)refCoreNode).step_value = value;
            }
        }

        [PropertyOrderAttribute(63)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public int time_step
        {
            get { return ((LogicCalculator.Nodes.Analog.Ramp)refCoreNode).time_step; }
            set
            {
                // Unlike the other setters in these view models, time_step is stored first and
                // node_edited runs afterwards, so anything node_edited reads already sees the new
                // value; an unchanged value does neither.
                if (((LogicCalculator.Nodes.Analog.Ramp)refCoreNode).time_step != value)
                {
                    ((LogicCalculator.Nodes.Analog.Ramp)refCoreNode).time_step = value;
                    node_edited();
                }
            }
        }
    }
}
