/*
 * Provides the editor node for the date converter timer. It builds a LogicCalculator DateConverter
 * core node with one input and four outputs, and describes the connectors for that node. The
 * constructor sets the default counts, and generateDefaultObject copies them into the new core
 * node. The predefined label and type lists then give each connector its caption and view-model
 * type by position.
 */
using System;
using System.ComponentModel;

using commComponents;

using LogicModuleUtils;

namespace NetworkModel.Nodes.Timer
{
    /// <summary>
    /// The nameof expressions pass resource member names as strings. Renaming a resource entry
    /// without updating these references therefore fails at compile time instead of at run time.
    /// </summary>
    [Name(nameof(NetworkModel.Resources.NodesInfo.Timer_DateConverter))]
    [Category(nameof(NetworkModel.Resources.NodesInfo.group_timer))]
    [ImageURI("pack://application:,,,/Resources/date_converter_64x48.png")]
    [Description(nameof(NetworkModel.Resources.NodesInfo.Timer_DateConverter_Help))]
    [DisplayWithoutTimePeriodFormatter(true)]

    class KnxDateConverterViewModel : TimerViewModel{

        #region Public funcions
        public KnxDateConverterViewModel()
        {
            _default_input_number = 1;
            _default_output_number = 4;
        }

        /// <summary>
        /// Replaces any existing core node with a new DateConverter and always returns true. The
        /// default counts set in the constructor must already be in place when this runs.
        /// </summary>
        public override bool generateDefaultObject()
        {

            refCoreNode = new LogicCalculator.Nodes.Timer.DateConverter();

            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;

            return true;
        }
        #endregion

        #region Properties

        //Define predefined input connectors
        protected override string[] predefinedInputLabels()
        {
            return new string[]
            {
                NetworkModel.Resources.NodesInfo.input_label,
                NetworkModel.Resources.NodesInfo.reset_label
            };
        }

        //Define predefined output connectors
        protected override string[] predefinedOutputLabels()
        {
            return new string[]
            {
                Resources.DateConverterViewModel.output_year_label,
                Resources.DateConverterViewModel.output_month_label,
                Resources.DateConverterViewModel.output_day_label,
                Resources.DateConverterViewModel.output_day_of_the_week_label
            };
        }

        //Define predefined input connectors
        protected override Type[] predefinedInputTypes()
        {
            return new Type[]
            {
                typeof(Connectors.AnalogInputViewModel)
            };
        }

        //Define predefined output connectors
        protected override Type[] predefinedOutputTypes()
        {
            // Position matters here: the four analog output types line up one to one with the
            // year, month, day and day-of-week labels. Their count of four matches
            // _default_output_number.
            return new Type[]
            {
                typeof(Connectors.AnalogOutputViewModel),
                typeof(Connectors.AnalogOutputViewModel),
                typeof(Connectors.AnalogOutputViewModel),
                typeof(Connectors.AnalogOutputViewModel)
            };
        }
        #endregion

    }
}
