/*
 * Automatic thermostat node view model with three trigger-capable analog inputs and three analog
 * outputs, each labelled from the ThermostatAutoViewModel resources. generateDefaultObject creates
 * the ThermostatAuto core object. def_deadband and def_setpoint are the names shown in the grid
 * for its default_deadband and default_setpoint members, so the property names differ from the
 * stored ones.
 */
using LogicCalculator.Nodes.Analog;
using NetworkModel.Nodes.Analog.Resources;
using System;
using System.ComponentModel;
using System.Windows.Media.Animation;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;
using NetworkModel.Resources;

namespace NetworkModel.Nodes.Analog
{
    class ThermostatAutoViewModel : AnalogViewModel
    {
        public ThermostatAutoViewModel()
        {
            // Three inputs and three outputs by default; the fixed input type and label arrays and
            // the three output labels all assume these counts.
            _default_input_number = 3;
            _default_output_number = 3;

            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            var n = new ThermostatAuto();
            n.num_of_inputs = _default_input_number;
            n.num_of_outputs = _default_output_number;
            refCoreNode = n;

            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            return new Type[] { typeof(Connectors.AnalogWithTriggerInputViewModel), 
                                typeof(Connectors.AnalogWithTriggerInputViewModel),
                                typeof(Connectors.AnalogWithTriggerInputViewModel),
            };
        }

        protected override string[] predefinedInputLabels()
        {
            return new string[]  {  Resources.ThermostatAutoViewModel.input0_label, 
                                    Resources.ThermostatAutoViewModel.input1_label,
                                    Resources.ThermostatAutoViewModel.input2_label,
            };
        }

        override protected Type[] predefinedOutputTypes()
        {
            // Output types follow output_number while the output labels are a fixed three, so the
            // two match only at the default count.
            var vret = new Type[output_number];
            for (int i = 0; i < output_number; ++i)
            {
                vret[i] = typeof(Connectors.AnalogOutputViewModel);
            }
            return vret;

        }

        protected override string[] predefinedOutputLabels()
        {
            return new string[] { Resources.ThermostatAutoViewModel.output0_label, 
                                  Resources.ThermostatAutoViewModel.output1_label,
                                  Resources.ThermostatAutoViewModel.output2_label,
            };
        }

        [PropertyOrderAttribute(83)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double def_deadband {
            // Reads through a cast of refCoreNode, so the core object made by
            // generateDefaultObject has to be in place.
            get { return ((ThermostatAuto)refCoreNode).default_deadband; }
            set {
                // node_edited fires only when the deadband changes, and runs before the new value
                // is stored.
                if (((ThermostatAuto)refCoreNode).default_deadband != value)
                    node_edited();
                ((ThermostatAuto)refCoreNode).default_deadband = value;
            }
        }

        [PropertyOrderAttribute(85)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double def_setpoint
        {
            get { return ((ThermostatAuto)refCoreNode).default_setpoint; }
            set
            {
                if (((ThermostatAuto)refCoreNode).default_setpoint != value)
                    node_edited();
                ((ThermostatAuto)refCoreNode).default_setpoint = value;
            }
        }
    }
}
