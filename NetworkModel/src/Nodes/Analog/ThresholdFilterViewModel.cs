/*
 * Wraps a ThresholdFilterNode for the editor with one analog input and one analog output. It
 * exposes the filter type and two limits as property-grid entries that read and write the core
 * node directly. Choosing a filter type re-runs updatePropertyEditorWhenSelected, which switches
 * the visibility of t_max and t_min to suit that type and then refreshes the grid.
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

namespace NetworkModel.Nodes.Analog
{
    class ThresholdFilterViewModel : AnalogViewModel
    {
        /// <summary>
        /// No constructor is declared here, so the connector counts come from whatever the base
        /// class leaves in _default_input_number and _default_output_number.
        /// </summary>
        public override bool generateDefaultObject()
        {
            refCoreNode = new ThresholdFilterNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }
        protected override Type[] predefinedInputTypes()
        {
            return new Type[1] { typeof(AnalogInputViewModel) };
        }
        protected override Type[] predefinedOutputTypes()
        {
            return new Type[1] { typeof(AnalogOutputViewModel) };
        }
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            BrowsableAttribute ao;

            // BrowsableAttribute has no public setter, so its private browsable field is written
            // by reflection. The [Browsable(true)] on t_max and t_min is therefore only their
            // starting state.
            ao = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["t_max"].Attributes[typeof(BrowsableAttribute)];
            // t_max is hidden only for min, and t_min only for max; every other filter type shows
            // both.
            typeof(BrowsableAttribute).GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ao, (((ThresholdFilterNode)refCoreNode).filter_type != ThresholdFilterType.min));

            ao = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["t_min"].Attributes[typeof(BrowsableAttribute)];
            // Example: with filter type max this writes false and hides t_min, while t_max above
            // got true and stays visible.
            typeof(BrowsableAttribute).GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ao, (((ThresholdFilterNode)refCoreNode).filter_type != ThresholdFilterType.max));

            // The refresh comes last so the grid redraws with both flags already set.
            property_grid_refresh();
        }

        #region class properties

        ///<summary> Filter type </summary>
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(80)]
        public ThresholdFilterType filter_type 
        {
        	get { 
        		return ((ThresholdFilterNode)refCoreNode).filter_type; 
           	}
            set 
            {
                ThresholdFilterType o = value;
                if (((ThresholdFilterNode)refCoreNode).filter_type != o)
                    node_edited();
                ((ThresholdFilterNode)refCoreNode).filter_type = o;
                // Re-applies the limit visibility on every assignment, even when the type did not
                // change.
                updatePropertyEditorWhenSelected();
            }
        }
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(83)]
        public double t_max
        {
            get
            {
                return ((ThresholdFilterNode)refCoreNode).t_max;
            }
            set
            {
                double o = (double)value;
                // The doubles are compared exactly, so any change in the value marks the node
                // edited before it is stored.
                if (((ThresholdFilterNode)refCoreNode).t_max != o)
                    node_edited();
                ((ThresholdFilterNode)refCoreNode).t_max = o;
            }
        }
        [IsCustomPropertyAttribute(true)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(85)]
        public double t_min
        {
            get
            {
                return ((ThresholdFilterNode)refCoreNode).t_min;
            }
            set
            {
                double o = (double)value;
                if (((ThresholdFilterNode)refCoreNode).t_min != o)
                    node_edited();
                ((ThresholdFilterNode)refCoreNode).t_min = o;
            }
        }

        #endregion
    }
}
