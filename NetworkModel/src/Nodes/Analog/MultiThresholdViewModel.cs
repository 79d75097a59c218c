/*
 * Wraps a MultiThreshold calculator node for the editor. It creates the core node with 12 analog
 * inputs and 10 logic outputs, names each connector, and exposes the node's mode, direction,
 * hysteresis and symmetry settings as property-grid entries. Every property reads and writes
 * through refCoreNode cast to MultiThreshold, so that node must already be in place, as
 * generateDefaultObject sets it, or the cast throws. Setters mark the node edited only when the
 * value really changes, then store it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using NetworkModel.Nodes.Analog.Resources;

using LogicModuleUtils;

using commComponents;
using commComponents.GlobalizedPropertyGrid;

using LogicCalculator;
using LogicCalculator.Nodes;
using LogicCalculator.Nodes.Analog;

using NetworkModel.Connectors;
using NetworkModel.Connectors.Logic;
namespace NetworkModel.Nodes.Analog
{
    class MultiThresholdViewModel : AnalogViewModel
    {
        public MultiThresholdViewModel() : base()
        {
            // With 12 inputs, the labels below give one value input, ten threshold inputs and one
            // hysteresis input.
            _default_input_number = 12;
            _default_output_number = 10;

            _ShowRecalculateNode = false;
        }
        public override bool generateDefaultObject()
        {
            // Replaces any earlier core node and sizes it from the constructor defaults; the
            // method always reports success.
            refCoreNode = new MultiThreshold();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }
        protected override Type[] predefinedInputTypes()
        {
            Type[] types = new Type[input_number];

            for (int i = 0; i < input_number; i++)
                types[i] = typeof(AnalogInputViewModel);

            return types;
        }
        protected override Type[] predefinedOutputTypes()
        {
            Type[] types = new Type[output_number];

            for (int i = 0; i < output_number; i++)
                types[i] = typeof(LogicOutputViewModel);

            return types;
        }
        protected override string[] predefinedInputLabels()
        {
            // Needs at least one input, or labels[0] throws. With 12 inputs, indexes 1 to 11 first
            // get threshold labels 1 to 11. Index 11 is then overwritten by the hysteresis label,
            // which leaves thresholds 1 to 10.
            string[] labels = new string[input_number];
            labels[0] = NetworkModel.Nodes.Analog.Resources.MultiThresholdViewModel.input_value_label;

            for (int i = 1; i <= input_number - 1; i++)
                labels[i] = NetworkModel.Nodes.Analog.Resources.MultiThresholdViewModel.input_threshold_label + " " + i;

            labels[input_number - 1] = NetworkModel.Nodes.Analog.Resources.MultiThresholdViewModel.hysteresis_label;

            return labels;
        }
        protected override string[] predefinedOutputLabels()
        {
            string[] labels = new string[output_number];

            // Numbering starts at 1, so index 0 shows as level 1 and index 9 as level 10.
            for (int i = 0; i < output_number; i++)
                labels[i] = NetworkModel.Nodes.Analog.Resources.MultiThresholdViewModel.output_level_label + " " + (i + 1);

            return labels;
        }

        #region class properties

        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(60)]
        public MultiThresholdOutputMode output_mode
        {
            get
            {
                return ((MultiThreshold)refCoreNode).outputTriggerMode;
            }
            set
            {
                MultiThresholdOutputMode o = value;
                // node_edited is called before the store and only on a real change, so assigning
                // the same mode again leaves the node unmarked.
                if (((MultiThreshold)refCoreNode).outputTriggerMode != o)
                    node_edited();
                ((MultiThreshold)refCoreNode).outputTriggerMode = o;
            }
        }

        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(61)]
        public MultiThresholdDirection direction
        {
            get
            {
                return ((MultiThreshold)refCoreNode).direction;
            }
            set
            {
                MultiThresholdDirection o = value;
                if (((MultiThreshold)refCoreNode).direction != o)
                    node_edited();
                ((MultiThreshold)refCoreNode).direction = o;
            }
        }

        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(61)]
        public double hysteresis
        {
            get
            {
                return ((MultiThreshold)refCoreNode).hysteresis;
            }
            set
            {
                double o = value;
                // The doubles are compared exactly, so any difference in value counts as an edit.
                if (((MultiThreshold)refCoreNode).hysteresis != o)
                    node_edited();
                ((MultiThreshold)refCoreNode).hysteresis = o;
            }
        }
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(62)]
        public bool sym_hysteresis
        {
            get
            {
                return ((MultiThreshold)refCoreNode).sym_hysteresis;
            }
            set
            {
                bool o = value;
                if (((MultiThreshold)refCoreNode).sym_hysteresis != o)
                    node_edited();
                ((MultiThreshold)refCoreNode).sym_hysteresis = o;
                // Only this setter refreshes the property editor afterwards, so the grid redraws
                // with the new setting.
                updatePropertyEditorWhenSelected();
            }
        }
        #endregion
    }
}
