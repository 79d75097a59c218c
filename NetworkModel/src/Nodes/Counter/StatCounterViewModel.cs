/*
 * Describes the statistical counter node: it creates a StatCounter core object with three inputs
 * and nine outputs, labels them and fixes their connector types. auto_refresh and refresh_rate
 * read and write the core object directly. Changing auto_refresh re-runs
 * updatePropertyEditorWhenSelected, so refresh_rate is shown only while auto_refresh is true.
 */
using System;
using NetworkModel.Resources;
using LogicModuleUtils;
using System.ComponentModel;
using System.Drawing.Design;
using commComponents;
using commComponents.GlobalizedPropertyGrid;

namespace NetworkModel.Nodes.Counter
{
    class StatCounterViewModel : CounterViewModel
    {
        public StatCounterViewModel() : base()
        {
            _default_input_number = 3;

            _default_output_number = 9;
            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            // The core node's counts are copied from the constructor's defaults, so it starts with
            // three inputs and nine outputs, matching the label arrays below.
            refCoreNode = new LogicCalculator.Nodes.Counter.StatCounter();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        protected override string[] predefinedInputLabels()
        {
            return new string[] { NodesInfo.input_label,
                                  NodesInfo.reset_label,
                                  Resources.StatCounterViewModel.datareq_label
            };
        }

        protected override string[] predefinedOutputLabels()
        {
            return new string[] { Resources.StatCounterViewModel.day_label,
                                  Resources.StatCounterViewModel.week_label,
                                  Resources.StatCounterViewModel.month_label,
                                  Resources.StatCounterViewModel.year_label,
                                  Resources.StatCounterViewModel.dayprev_label,
                                  Resources.StatCounterViewModel.weekprev_label,
                                  Resources.StatCounterViewModel.monthprev_label,
                                  Resources.StatCounterViewModel.yearprev_label,
                                  Resources.UpDownCounterViewModel.startdate_label,
            };
        }

        protected override Type[] predefinedOutputTypes()
        {
            // The array is fixed at nine while the loop runs to output_number. With the default of
            // 9, indices 0 to 7 (day through previous year) are analog and index 8, the start
            // date, is generic.
            Type[] outputTypes = new Type[9];
            for (int t = 0; t < output_number - 1; t++)
            {
                outputTypes[t] = typeof(Connectors.AnalogOutputViewModel);
            }
            outputTypes[output_number - 1] = typeof(Connectors.GenericOutputViewModel);
            return outputTypes;
        }

        protected override Type[] predefinedInputTypes()
        {
            // Only the first input carries an analog value. Reset and data request are logic
            // inputs, in the same order as predefinedInputLabels.
            return new Type[] { typeof(Connectors.AnalogInputViewModel),
                                            typeof(Connectors.Logic.LogicInputViewModel),
                                            typeof(Connectors.Logic.LogicInputViewModel) };
        }

        #region Properties
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [PropertyOrder(1)]
        public bool auto_refresh
        {
            get
            {
                return ((LogicCalculator.Nodes.Counter.StatCounter)refCoreNode).auto_refresh;
            }
            set
            {
                // node_edited() runs only when the value actually changes, and before the new
                // value is stored. updatePropertyEditorWhenSelected follows every set, so
                // refresh_rate visibility tracks the new flag.
                if (((LogicCalculator.Nodes.Counter.StatCounter)refCoreNode).auto_refresh != value)
                    node_edited();

                ((LogicCalculator.Nodes.Counter.StatCounter)refCoreNode).auto_refresh = value;
                updatePropertyEditorWhenSelected();
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [PropertyOrder(2)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan refresh_rate
        {
            get
            {
                return ((LogicCalculator.Nodes.Counter.StatCounter)refCoreNode).refresh_rate;
            }
            set
            {
                // An edit is flagged only on change, and the TimeSpan is stored as given, with no
                // range check here.
                if (((LogicCalculator.Nodes.Counter.StatCounter)refCoreNode).refresh_rate != value)
                    node_edited();

                ((LogicCalculator.Nodes.Counter.StatCounter)refCoreNode).refresh_rate = value;
            }
        }
        #endregion

        public override void updatePropertyEditorWhenSelected()
        {
            BrowsableAttribute browseAttr;
            // Unlike the base override, this one does not call base, so it only sets
            // refresh_rate's Browsable flag, through its private field, to the current
            // auto_refresh value.
            browseAttr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["refresh_rate"].Attributes[typeof(BrowsableAttribute)];
            browseAttr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browseAttr, auto_refresh);
            property_grid_refresh();
        }

    }
}
