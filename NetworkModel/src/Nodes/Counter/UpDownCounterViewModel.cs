/*
 * Describes the up/down counter node: an UpDownCounter core object with three logic inputs
 * (increment, decrement, reset) and three outputs (output, pulse rate, start date). Output types
 * come from CounterViewModel, so the first two outputs are analog and the start date is generic.
 */
using LogicCalculator;
using LogicModuleUtils;
using NetworkModel.Resources;
using System;

namespace NetworkModel.Nodes.Counter
{
    class UpDownCounterViewModel : CounterViewModel
    {
        public UpDownCounterViewModel() : base()
        {
            _default_input_number = 3;
            _default_output_number = 3;
            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            // Counts are copied from the constructor's defaults of three inputs and three outputs,
            // matching the label arrays below.
            refCoreNode = new LogicCalculator.Nodes.Counter.UpDownCounter();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        protected override string[] predefinedInputLabels()
        {
            return new string[] { Resources.UpDownCounterViewModel.increment_label,
                                  Resources.UpDownCounterViewModel.decrement_label,
                                  NodesInfo.reset_label
            };
        }

        protected override Type[] predefinedInputTypes()
        {
            // The array is sized from the current input_number, so the default of 3 yields three
            // logic inputs, one per label.
            Type[] inputTypes = new Type[input_number];
            for (int inp = 0; inp < input_number; inp++)
            {

                inputTypes[inp] = typeof(Connectors.Logic.LogicInputViewModel);
            }

            return inputTypes;
        }

        protected override string[] predefinedOutputLabels()
        {
            // Label order follows output indices 0 to 2, so the start date sits on the last
            // output, which is the generic one.
            return new string[] { NodesInfo.output_label,
                                  Resources.UpDownCounterViewModel.pulserate_label,
                                  Resources.UpDownCounterViewModel.startdate_label,
            };
        }

        #region Properties

        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(commComponents.MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(70)]
        public bool reboot_survive
        {
            get
            {
                return ((LogicCalculator.Nodes.Counter.UpDownCounter)refCoreNode).reboot_survive;
            }
            set
            {
                // node_edited() is called only when the flag changes, and before the new value is
                // written to the core node.
                if (((LogicCalculator.Nodes.Counter.UpDownCounter)refCoreNode).reboot_survive != value)
                    node_edited();

                ((LogicCalculator.Nodes.Counter.UpDownCounter)refCoreNode).reboot_survive = value;
            }
        }
        #endregion
    }
}
