/*
 * Two setpoint node view models that mirror each other. ThermostatSetpointReverseViewModel has one
 * trigger-capable analog input and four analog outputs labelled by comfort_label, standby_label,
 * economy_label and protection_label. ThermostatSetpointViewModel takes those four as inputs and
 * has one output. Both create their core object in generateDefaultObject and fix every connector
 * type and label in arrays sized to their default counts.
 */
using LogicModuleUtils;
using NetworkModel.Nodes.Analog.Resources;
using System;
using NetworkModel.Resources;
using commComponents.GlobalizedPropertyGrid;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using LogicCalculator.Nodes.Analog;

namespace NetworkModel.Nodes.Analog
{
    class ThermostatSetpointReverseViewModel : AnalogViewModel
    {
        public ThermostatSetpointReverseViewModel()
        {
            // One input and four outputs; the fixed type and label arrays below have exactly these
            // lengths.
            _default_input_number = 1;
            _default_output_number = 4;

            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            var n = new ThermostatSetpointReverse();
            n.num_of_inputs = _default_input_number;
            n.num_of_outputs = _default_output_number;
            refCoreNode = n;

            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            return new Type[] { typeof(Connectors.AnalogWithTriggerInputViewModel) };
        }

        protected override string[] predefinedInputLabels()
        {
            return new string[] { Resources.ThermostatSetpointViewModel.input_label };
        }

        override protected Type[] predefinedOutputTypes()
        {
            // Four entries in the same order as the labels in predefinedOutputLabels, so output 0
            // gets comfort_label and output 3 gets protection_label.
            return new Type[] 
            { 
                typeof(Connectors.AnalogOutputViewModel),
                typeof(Connectors.AnalogOutputViewModel),
                typeof(Connectors.AnalogOutputViewModel),
                typeof(Connectors.AnalogOutputViewModel),
            };
        }

        protected override string[] predefinedOutputLabels()
        {
            return new string[] 
            { 
                Resources.ThermostatSetpointViewModel.comfort_label,
                Resources.ThermostatSetpointViewModel.standby_label,
                Resources.ThermostatSetpointViewModel.economy_label,
                Resources.ThermostatSetpointViewModel.protection_label,
            };
        }

    }

    class ThermostatSetpointViewModel : AnalogViewModel
    {
        public ThermostatSetpointViewModel()
        {
            // Four inputs and one output, the reverse of the class above, matching the four fixed
            // input arrays below.
            _default_input_number = 4;
            _default_output_number = 1;

            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            var n = new ThermostatSetpoint();
            n.num_of_inputs = _default_input_number;
            n.num_of_outputs = _default_output_number;
            refCoreNode = n;

            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            // Every input takes the trigger-capable analog connector, and the order matches the
            // four labels in predefinedInputLabels.
            return new Type[] { 
                typeof(Connectors.AnalogWithTriggerInputViewModel),
                typeof(Connectors.AnalogWithTriggerInputViewModel),
                typeof(Connectors.AnalogWithTriggerInputViewModel),
                typeof(Connectors.AnalogWithTriggerInputViewModel),
            };
        }

        protected override string[] predefinedInputLabels()
        {
            // Same label order as the reverse node's outputs, so comfort through protection line
            // up one to one between the two nodes.
            return new string[] 
            { 
                Resources.ThermostatSetpointViewModel.comfort_label,
                Resources.ThermostatSetpointViewModel.standby_label,
                Resources.ThermostatSetpointViewModel.economy_label,
                Resources.ThermostatSetpointViewModel.protection_label,
            };
        }

        override protected Type[] predefinedOutputTypes()
        {
            // The single output uses the general OutputViewModel rather than the analog output
            // type used by the reverse class.
            return new Type[] { typeof(Connectors.OutputViewModel) };
        }

        protected override string[] predefinedOutputLabels()
        {
            return new string[] { Resources.ThermostatSetpointViewModel.output_label };
        }
    }
}
