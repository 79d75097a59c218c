/*
 * Wraps a TimeFilterNode for the editor with one analog input and one analog output. It exposes
 * the computation, sample count, running-window switch and time settings in the property grid.
 * Which settings appear depends on enable_running_win: when it is on, time_uom and time_factor are
 * shown and read_number is hidden; when it is off, the reverse holds. Toggling the switch re-runs
 * updatePropertyEditorWhenSelected so the grid follows at once. Setters write straight to the core
 * node and flag an edit only on a real change.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using NetworkModel.Nodes.Analog.Resources;

using LogicModuleUtils;

using commComponents;
using commComponents.GlobalizedPropertyGrid;

using LogicCalculator;
using LogicCalculator.Nodes;
using LogicCalculator.Nodes.Analog;

using System.Reflection;

using NetworkModel.Connectors;
using NetworkModel.Nodes.Timer;
namespace NetworkModel.Nodes.Analog
{
    class TimeFilterViewModel : AnalogViewModel
    {
        public TimeFilterViewModel() : base()
        {
            _ShowRecalculateNode = false;
        }
        public override bool generateDefaultObject()
        {
            // Replaces any earlier core node, sized from the defaults; the method always reports
            // success.
            refCoreNode = new TimeFilterNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }
        protected override Type[] predefinedInputTypes()
        {
            // The connector list stays fixed at one analog input and one analog output, whatever
            // the filter settings.
            return new Type[1] { typeof(AnalogInputViewModel) };
        }
        protected override Type[] predefinedOutputTypes()
        {
            return new Type[1] { typeof(AnalogOutputViewModel) };
        }
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Read once so that all three flags below follow the same value.
            bool running_win_enabled = ((TimeFilterNode)refCoreNode).enable_running_win;
            BrowsableAttribute ao;
            // when a running window is used in the computation
            ao = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["time_uom"].Attributes[typeof(BrowsableAttribute)];
            // BrowsableAttribute offers no setter, so its private browsable field is set by
            // reflection to show the time unit only with a running window.
            typeof(BrowsableAttribute).GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ao, running_win_enabled);
            ao = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["time_factor"].Attributes[typeof(BrowsableAttribute)];
            // This overrides the [Browsable(false)] declared on time_factor, so it does appear
            // whenever the running window is on.
            typeof(BrowsableAttribute).GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ao, running_win_enabled);
            ao = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["read_number"].Attributes[typeof(BrowsableAttribute)];
            // read_number gets the opposite flag and is shown only when no running window is used.
            typeof(BrowsableAttribute).GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ao, !running_win_enabled);
            // One refresh after all three writes redraws the grid with the final layout.
            property_grid_refresh();
        }

        #region class properties
        ///<summary> Filter computation </summary>
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(80)]
        public AnalogFilterComputation computation
        {
            get
            {
                return ((TimeFilterNode)refCoreNode).computation;
            }
            set
            {
                AnalogFilterComputation o = value;
                // The comparison comes before the store, so node_edited fires only when the
                // computation really changes.
                if (((TimeFilterNode)refCoreNode).computation != o)
                    node_edited();
                ((TimeFilterNode)refCoreNode).computation = o;
            }
        }
        /// Read number
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(83)]
        public int read_number
        {
            get
            {
                return ((TimeFilterNode)refCoreNode).read_number;
            }
            set
            {
                int val = value;
                // Counts above 40 are dropped silently and the stored count is kept. For example,
                // 41 changes nothing while 40 is stored. No lower bound is checked, so zero or
                // negative counts are accepted.
                if (val > 40)
                    return;
                if (((TimeFilterNode)refCoreNode).read_number != val)
                    node_edited();
                ((TimeFilterNode)refCoreNode).read_number = val;
            }
        }
        /// Enable running window
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(85)]
        public bool enable_running_win
        {
            get
            {
                return ((TimeFilterNode)refCoreNode).enable_running_win;
            }
            set
            {
                bool o = Convert.ToBoolean(value);
                if (((TimeFilterNode)refCoreNode).enable_running_win != o)
                    node_edited();
                ((TimeFilterNode)refCoreNode).enable_running_win = o;
                // Swaps which of read_number and the time settings are shown right after the
                // switch changes.
                updatePropertyEditorWhenSelected();
            }
        }
        ///<summary> Time unit of measure </summary>
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(90)]
        public TimeUomType time_uom
        {
            get
            {
                return ((TimeFilterNode)refCoreNode).time_uom;
            }
            set
            {
                // undefined is rejected so that a running window always keeps a concrete time
                // unit; the previous unit is kept.
                if (value == TimeUomType.undefined)
                    return;
                TimeUomType o = value;
                if (((TimeFilterNode)refCoreNode).time_uom != o)
                    node_edited();
                ((TimeFilterNode)refCoreNode).time_uom = o;
            }
        }
        ///<summary> Time factor </summary>
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.Browsable(false)]
        [PropertyOrder(91)]
        public int time_factor
        {
            get
            {
                return ((TimeFilterNode)refCoreNode).time_factor;
            }
            set
            {
                // No range check is made here: any int is stored, and it flags an edit when it
                // differs from the current value.
                int o = value;
                if (((TimeFilterNode)refCoreNode).time_factor != o)
                    node_edited();
                ((TimeFilterNode)refCoreNode).time_factor = o;
            }
        }
        #endregion
    }
}
