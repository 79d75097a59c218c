/*
 * Comparator node view model with two trigger-capable analog inputs and logic outputs.
 * generateDefaultObject builds the Comparator core object that t_on and t_off read and write. That
 * object must exist before either property is used, since both cast refCoreNode to Comparator.
 */
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator.Nodes.Analog;
using LogicModuleUtils;
using NetworkModel.Connectors.Logic;
using System;
using System.ComponentModel;
using Connectors = NetworkModel.Connectors;

namespace NetworkModel.Nodes.Analog
{
    class ComparatorViewModel : AnalogViewModel
    {
        public ComparatorViewModel()
        {
            _default_input_number = 2;
            _default_output_number = 1;
        }

        public override bool generateDefaultObject()
        {
            var n = new Comparator();
            n.num_of_inputs = _default_input_number;
            n.num_of_outputs = _default_output_number;
            refCoreNode = n;
            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            // Two entries no matter what input_number is, matching the default count of 2 set in
            // the constructor.
            return new Type[] {   typeof(Connectors.AnalogWithTriggerInputViewModel), 
                                typeof(Connectors.AnalogWithTriggerInputViewModel),
            };
        }

        override protected Type[] predefinedOutputTypes()
        {
            // Sized from output_number, so with the default of 1 output this returns one logic
            // output type.
            var vret = new Type[output_number];
            for (int i = 0; i < output_number; ++i)
            {
                vret[i] = typeof(LogicOutputViewModel);
            }
            return vret;
        }

        [PropertyOrderAttribute(83)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double t_on
        {
            get { return ((Comparator)refCoreNode).t_on; }
            set
            {
                // node_edited fires only when the value really changes; setting t_on to its
                // current value stores it again without marking an edit.
                if (((Comparator)refCoreNode).t_on != value)
                    node_edited();
                ((Comparator)refCoreNode).t_on = value;
            }
        }

        [PropertyOrderAttribute(85)]
        [IsCustomProperty(true)]
        [Browsable(true)]
        public double t_off
        {
            get { return ((Comparator)refCoreNode).t_off; }
            set
            {
                if (((Comparator)refCoreNode).t_off != value)
                    node_edited();
                ((Comparator)refCoreNode).t_off = value;
            }
        }
    }
}
