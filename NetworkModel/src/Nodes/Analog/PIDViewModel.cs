/*
 * PID controller node view model: generateDefaultObject creates the PIDController core object, and
 * every tuning property below reads and writes that object straight through refCoreNode. Two
 * trigger-capable analog inputs are labelled by actual_label and setpoint_label, while the outputs
 * and their labels come from AnalogViewModel. Each setter calls node_edited only on a real change,
 * before it stores the new value.
 */
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator.Nodes.Analog;
using LogicModuleUtils;
using NetworkModel.Connectors.Logic;
using NetworkModel.Nodes.Analog.Resources;
using NetworkModel.Resources;
using System;
using System.ComponentModel;
using Connectors = NetworkModel.Connectors;

namespace NetworkModel.Nodes.Analog
{
    class PIDViewModel : AnalogViewModel
    {
        public PIDViewModel()
        {
            // Only the input count is set here; the output count stays at whatever default the
            // base class holds, and generateDefaultObject copies both counts into the core object.
            _default_input_number = 2;
            _ShowRecalculateNode = false;
        }

        protected override Type[] predefinedInputTypes()
        {
            // One trigger-capable analog input per current input_number; with the default of 2,
            // the array lines up with the two labels in predefinedInputLabels.
            Type[] vret = new Type[input_number];
            for (int i = 0; i < input_number; ++i)
            {
                vret[i] = typeof(Connectors.AnalogWithTriggerInputViewModel);
            }
            return vret;
        }

        public override bool generateDefaultObject()
        {
            // The core object gets the default counts, not the current input_number or
            // output_number, so a fresh node starts from the defaults.
            var n = new PIDController();
            n.num_of_inputs = _default_input_number;
            n.num_of_outputs = _default_output_number;
            refCoreNode = n;
            return true;
        }

        protected override string[] predefinedInputLabels()
        {
            // Fixed at two entries, one per default input; the order ties each label to the input
            // at the same index.
            return new string[] { Resources.PIDViewModel.actual_label, Resources.PIDViewModel.setpoint_label };
        }

        [PropertyOrderAttribute(60)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public int sampling_time
        {
            // Integer, unlike the other tuning values, which are double; the getter casts
            // refCoreNode, so it fails unless refCoreNode holds a PIDController.
            get { return ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).sampling_time; }
            set
            {
                // Compared before storing: writing the same sampling_time again stores it but does
                // not call node_edited.
                if (((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).sampling_time != value)
                    node_edited();
                ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).sampling_time = value;
            }
        }

        [PropertyOrderAttribute(65)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double threshold
        {
            get { return ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).threshold; }
            set
            {
                if (((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).threshold != value)
                    node_edited();
                ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).threshold = value;
            }
        }
        /// <summary>
        /// The order values 70, 71 and 72 keep ki, kp and kd next to one another, between threshold
        /// at 65 and max and min at 75 and 76.
        /// </summary>
        [PropertyOrderAttribute(70)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double ki
        {
            get { return ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).ki; }
            set
            {
                if (((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).ki != value)
                    node_edited();
                ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).ki = value;
            }
        }

        [PropertyOrderAttribute(71)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double kp
        {
            get { return ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).kp; }
            set
            {
                if (((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).kp != value)
                    node_edited();
                ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).kp = value;
            }
        }
        [PropertyOrderAttribute(72)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double kd
        {
            get { return ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).kd; }
            set
            {
                if (((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).kd != value)
                    node_edited();
                ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).kd = value;
            }
        }

        [PropertyOrderAttribute(75)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double max
        {
            get { return ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).max; }
            set
            {
                if (((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).max != value)
                    node_edited();
                ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).max = value;
            }
        }
        [PropertyOrderAttribute(76)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double min
        {
            get { return ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).min; }
            set
            {
                if (((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).min != value)
                    node_edited();
                ((LogicCalculator.Nodes.Analog.PIDController)refCoreNode).min = value;
            }
        }
    }
}
