/*
 * Range check node view model with three analog inputs, the value followed by two inputs labelled
 * by the t_max_override and t_min_override resources, and logic outputs. generateDefaultObject
 * creates the RangeVerif core object that holds the t_max and t_min set below, and it must run
 * before either property is read.
 */
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator.Nodes.Analog;
using LogicModuleUtils;
using NetworkModel.Connectors.Logic;
using NetworkModel.Nodes.Analog.Resources;
using NetworkModel.Resources;
using System;
using System.ComponentModel;

namespace NetworkModel.Nodes.Analog
{
    class RangeVerifViewModel : AnalogViewModel
    {
        public RangeVerifViewModel()
        {
            _default_input_number = 3;
            _default_output_number = 1;
            _ShowRecalculateNode = false;
        }


        public override bool generateDefaultObject()
        {
            RangeVerif r = new RangeVerif();
            r.num_of_inputs = _default_input_number;
            r.num_of_outputs = _default_output_number;
            refCoreNode = r;
            return true;
        }

        protected override Type[] predefinedOutputTypes()
        {
            // Sized by output_number, so each output, one by default, is a logic output.
            Type[] pdefOutputTypes = new Type[output_number];
            for (int i = 0; i < output_number; ++i)
            {
                pdefOutputTypes[i] = typeof(LogicOutputViewModel);
            }

            return pdefOutputTypes;
        }

        protected override Type[] predefinedInputTypes()
        {
            // Three fixed entries, in the same order as the labels in predefinedInputLabels: the
            // value first, then the two override inputs.
            return new Type[] { typeof(Connectors.AnalogInputViewModel), 
                                typeof(Connectors.AnalogInputViewModel),
                                typeof(Connectors.AnalogInputViewModel)};
        }

        protected override string[] predefinedInputLabels()
        {
            return new string[] { NodesInfo.input_label,
                                  Resources.RangeVerifViewModel.t_max_override,
                                  Resources.RangeVerifViewModel.t_min_override
            };
        }

        /// <summary>
        /// The order values 83 and 85 place t_max before t_min in the editor.
        /// </summary>
        [PropertyOrderAttribute(83)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double t_max
        {
            get { return ((RangeVerif)refCoreNode).t_max; }
            set
            {
                // node_edited is called only on a real change, and before the new t_max is stored.
                if (((RangeVerif)refCoreNode).t_max != value)
                    node_edited();
                ((RangeVerif)refCoreNode).t_max = value;
            }
        }

        [PropertyOrderAttribute(85)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double t_min
        {
            get { return ((RangeVerif)refCoreNode).t_min; }
            set
            {
                if (((RangeVerif)refCoreNode).t_min != value)
                    node_edited();
                ((RangeVerif)refCoreNode).t_min = value;
            }
        }
    }
}
