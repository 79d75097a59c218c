/*
 * Presents a single-input filter node in the editor and keeps its settings in a FilterNode core
 * object, which generateDefaultObject creates and every property reads and writes through
 * refCoreNode. Each setter marks the node as edited only when the stored value really changes, and
 * then writes it. Changing delay_type reruns the property-editor update, so delay_timebase and
 * delay_factor appear or disappear together. input_number stays hidden from the property grid.
 */
using System;
using System.ComponentModel;
using LogicModuleUtils;
using LogicCalculator;
using LogicCalculator.Nodes;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using LogicCalculator.Nodes.Logic;
using NetworkModel.Nodes.Timer;

namespace NetworkModel.Nodes.Logic
{
    class FilterViewModel : LogicViewModel
    {

        #region Constructors

        public FilterViewModel() : base()
        {
            // One input by default. generateDefaultObject copies this value into the core node,
            // and predefinedInputTypes sizes its array from input_number.
            _default_input_number = 1;
        }

        public FilterViewModel(FilterViewModel filterViewModel) : base()
        {
        }

        #endregion Constructors

        #region Pre Defined Values

        protected override Type[] predefinedInputTypes()
        {
            // Every input is a plain logic input, one per input_number; with the default of 1 this
            // gives a single-element array.
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
            {
                inputTypes[i] = typeof(Connectors.Logic.LogicInputViewModel);
            }
            return inputTypes;
        }

        #endregion Pre Defined Values

        #region Overriden Methods - Default Parameters
        public override bool generateDefaultObject()
        {
            // Replaces any existing core node. The counts are set right after so the core node
            // agrees with the connector arrays built from input_number and output_number.
            refCoreNode = new FilterNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            // Runs the base update first so its visibility settings are in place before this class
            // overrides them.
            base.updatePropertyEditorWhenSelected();

            //Number of inputs
            var attrib_input_number = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(
            BrowsableAttribute)];
            // BrowsableAttribute has no public setter, so its private browsable field is written
            // by reflection on the attribute instance TypeDescriptor returns for this property,
            // which hides the input count in the grid.
            attrib_input_number.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_input_number, false);


            // Timebase and factor are shown only when delay_type is not no_use; both toggle
            // together.
            var attrib_delay_timebase = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["delay_timebase"].Attributes[typeof(
            BrowsableAttribute)];
            attrib_delay_timebase.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_delay_timebase, delay_type != SysLogicFilterDelayType.no_use);

            var attrib_delay_factor = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["delay_factor"].Attributes[typeof(
            BrowsableAttribute)];
            attrib_delay_factor.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_delay_factor, delay_type != SysLogicFilterDelayType.no_use);


            // Redraws the grid so the changed browsable flags take effect.
            property_grid_refresh();

        }

        #endregion  overriden methods

        #region Properties Getter and Setter

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(50)]
        public SysLogicFilterType filter_type
        {
            // The core enum is cast straight to the editor enum, so the two enums are matched by
            // numeric value, not by name.
            get { return (SysLogicFilterType)((FilterNode)refCoreNode).filter_type; }
            set
            {
                LogicCalculator.LogicFilterType new_value = (LogicCalculator.LogicFilterType)value;

                // node_edited fires only on a real change and before the write; setting the same
                // value again leaves the node unmarked.
                if (((FilterNode)refCoreNode).filter_type != new_value)
                    node_edited();

                ((FilterNode)refCoreNode).filter_type = new_value;
            }
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(60)]
        public SysLogicFilterDelayType delay_type
        {
            get { return (SysLogicFilterDelayType)((FilterNode)refCoreNode).delay_type; }
            set
            {
                // Same numeric-value cast as filter_type, from the editor enum to the core enum.
                LogicCalculator.LogicFilterDelayType new_value = (LogicCalculator.LogicFilterDelayType)value;

                if (((FilterNode)refCoreNode).delay_type != new_value)
                    node_edited();

                ((FilterNode)refCoreNode).delay_type = new_value;

                // Reruns the visibility logic so the delay fields follow the new delay_type at
                // once; switching to no_use, for example, hides both timebase and factor.
                updatePropertyEditorWhenSelected();
            }
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(61)]
        public TimeUomType delay_timebase
        {
            get { return ((FilterNode)refCoreNode).delay_timebase; }
            set
            {

                // undefined is rejected silently, so the stored timebase keeps its previous value.
                if (value == TimeUomType.undefined)
                    return;


                LogicCalculator.TimeUomType new_value = value;

                // Compared before the write so only a real change marks the node edited.
                if (((FilterNode)refCoreNode).delay_timebase != new_value)
                    node_edited();

                ((FilterNode)refCoreNode).delay_timebase = new_value;
            }
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [PropertyOrder(62)]
        public int delay_factor
        {
            get { return ((FilterNode)refCoreNode).delay_factor; }
            set
            {

                // There is no range check, so any int, including zero or a negative value, is
                // stored in the core node.
                if (((FilterNode)refCoreNode).delay_factor != value)
                    node_edited();

                ((FilterNode)refCoreNode).delay_factor = value;
            }
        }

        #endregion  Properties

    }
}
