/*
 * Supplies the editor view models for timer nodes: a base class that builds a GenericTimerNode
 * with logic inputs and outputs, plus a time converter and a wiping relay that swap in their own
 * core nodes and connectors. Each subclass sets default connector counts in its constructor, and
 * generateDefaultObject copies those counts onto the new core node. The predefined label and type
 * methods describe the connectors by index. Properties read and write the core node directly and
 * call node_edited on a change, so refCoreNode must already hold the matching core type.
 */
using LogicCalculator;
using LogicCalculator.Nodes.Timer;
using NetworkModel.Connectors;
using NetworkModel.Connectors.Logic;
using System;
using System.ComponentModel;
using System.Reflection;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;

namespace NetworkModel.Nodes.Timer
{
    class TimerViewModel : NodeViewModel
    {
        public override bool generateDefaultObject()
        {
            // Copies the default counts chosen by the constructor onto the fresh core node. Each
            // subclass repeats this pattern with its own core type.
            this.refCoreNode = new GenericTimerNode();
            this.refCoreNode.num_of_inputs = _default_input_number;
            this.refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        protected override Type[] predefinedInputTypes()
        {
            // Builds one LogicInputViewModel per current input, so the array length always equals
            // input_number. For example, 3 inputs give three entries and 0 gives an empty array.
            Type[] type = new Type[input_number];
            
            for (int i = 0; i < input_number; i++)
            {
                type[i] = typeof(LogicInputViewModel);
            }
            return type;
        }

        protected override string[] predefinedOutputLabels()
        {
            return new string[] { NetworkModel.Resources.NodesInfo.output_label };
        }

        protected override Type[] predefinedOutputTypes()
        {
            // Builds one LogicOutputViewModel for each of output_number outputs, like the input
            // version.
            Type[] type = new Type[output_number];
            
            for (int i = 0; i < output_number; i++)
            {
                type[i] = typeof(LogicOutputViewModel);
            }
            return type;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Hides input_number from the property grid by using reflection to write false into
            // the private browsable field of the BrowsableAttribute that TypeDescriptor reports
            // for it. BrowsableAttribute.Browsable has no setter, so this is the only way to
            // change it. As a result, the grid stops offering the connector counts for editing.
            BrowsableAttribute attribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, false);

            // Applies the same hiding to output_number.
            attribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, false);

            // Refreshes the grid so it redraws without the two hidden rows.
            property_grid_refresh();
        }

    }


    //############################################################################################################

    #region KnxTimeConverter
    class KnxTimeConverterViewModel : TimerViewModel
    {
        public KnxTimeConverterViewModel()
        {
            // One analog input and four analog outputs, matching predefinedInputTypes and
            // predefinedOutputTypes below.
            _default_input_number = 1;
            _default_output_number = 4;
        }

        public override bool generateDefaultObject()
        {
            this.refCoreNode = new LogicCalculator.Nodes.Timer.TimeConverter();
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
            // Labels are positional: hour, minute, second and day of week go to outputs 0 to 3 in
            // that order.
            return new string[] { Resources.TimeConverterViewModel.output_hour_label,
                Resources.TimeConverterViewModel.output_minute_label, Resources.TimeConverterViewModel.output_second_label, Resources.TimeConverterViewModel.output_day_of_the_week_label };
        }

        protected override Type[] predefinedInputTypes()
        {
            return new Type[] { typeof(AnalogInputViewModel)};
        }

        protected override Type[] predefinedOutputTypes()
        {
            return new Type[] { typeof(AnalogOutputViewModel), typeof(AnalogOutputViewModel), typeof(AnalogOutputViewModel), typeof(AnalogOutputViewModel) };
        }
    }
    #endregion

    #region WipingRelay
    class WipingRelayViewModel : TimerViewModel
    {
        public WipingRelayViewModel()
        {
            // Two inputs (input and reset). The output count is not set here, so it keeps its
            // inherited default, and the inherited type methods build one logic connector per
            // input and output.
            _default_input_number = 2;
            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            this.refCoreNode = new LogicCalculator.Nodes.Timer.WipingRelay();
            this.refCoreNode.num_of_inputs = _default_input_number;
            this.refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        protected override string[] predefinedInputLabels()
        {
            return new string[] { NetworkModel.Resources.NodesInfo.input_label,  NetworkModel.Resources.NodesInfo.reset_label};
        }
        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(60)]
        public TimeUomType on_uom
        {
            get { return (refCoreNode as WipingRelay).on_uom; }
            set
            {
                // undefined is ignored, so the unit keeps its previous value.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                var new_value = value;
                if ((refCoreNode as WipingRelay).on_uom != new_value)
                {
                    node_edited();
                }
                (refCoreNode as WipingRelay).on_uom = new_value;
            }
        }


        [IsCustomProperty(true)]
        [Browsable(true)]
        [PropertyOrder(61)]
        public int time_for_on
        {
            get { return (refCoreNode as WipingRelay).time_for_on; }
            set
            {
                // Unlike the unit setters, each integer time is stored and node_edited raised only
                // when the value differs. There is no range check, so zero or negative times reach
                // the core node unchanged.
                if ((refCoreNode as WipingRelay).time_for_on != value)
                {
                    (refCoreNode as WipingRelay).time_for_on = value;
                    node_edited();
                }
            }
        }


        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(62)]
        public TimeUomType off_uom
        {
            get { return (refCoreNode as WipingRelay).off_uom; }
            set
            {
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                var new_value = value;
                if ((refCoreNode as WipingRelay).off_uom != new_value)
                {
                    node_edited();
                }
                (refCoreNode as WipingRelay).off_uom = new_value;
            }
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [PropertyOrder(63)]
        public int time_for_off
        {
            get { return (refCoreNode as WipingRelay).time_for_off; }
            set
            {
                if ((refCoreNode as WipingRelay).time_for_off != value)
                {
                    (refCoreNode as WipingRelay).time_for_off = value;
                    node_edited();
                }
            }
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [PropertyOrder(65)]
        public int pulse_num
        {
            get { return (refCoreNode as WipingRelay).pulse_num; }
            set
            {
                // The pulse count uses the same pattern: it is stored, then node_edited is raised,
                // only on a change, and the value is not validated here.
                if ((refCoreNode as WipingRelay).pulse_num != value)
                {
                    (refCoreNode as WipingRelay).pulse_num = value;
                    node_edited();
                }
            }
        }
    }
    #endregion
}
