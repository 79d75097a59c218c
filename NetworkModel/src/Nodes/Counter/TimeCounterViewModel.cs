/*
 * Describes the time counter node: a TimeCounter core object with three logic inputs (input,
 * reset, output update) and two outputs (output and start date). Each property reads and writes
 * the core object directly and calls node_edited() only when a stored value changes. Setting
 * auto_update re-runs updatePropertyEditorWhenSelected, which shows auto_update_uom and
 * auto_update_factor only while auto_update is true.
 */
using System;
using NetworkModel.Resources;
using LogicModuleUtils;
using System.ComponentModel;
using System.Drawing.Design;
using commComponents;
using LogicCalculator;
using commComponents.GlobalizedPropertyGrid;

namespace NetworkModel.Nodes.Counter
{
    class TimeCounterViewModel : CounterViewModel
    {
        public TimeCounterViewModel() : base()
        {
            _default_input_number = 3;

            // The two outputs take their types from CounterViewModel.predefinedOutputTypes: index
            // 0 is analog and index 1, the start date, is generic.
            _default_output_number = 2;
            _ShowRecalculateNode = false;
        }

        protected override Type[] predefinedInputTypes()
        {
            // All three inputs are logic inputs, and this array has a fixed length rather than
            // being built from input_number.
            return new Type[] { typeof(Connectors.Logic.LogicInputViewModel),
                                            typeof(Connectors.Logic.LogicInputViewModel),
                                            typeof(Connectors.Logic.LogicInputViewModel) };
        }

        public override bool generateDefaultObject()
        {
            // Counts come from the constructor's defaults, so a new core node starts with three
            // inputs and two outputs.
            refCoreNode = new LogicCalculator.Nodes.Counter.TimeCounter();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        protected override string[] predefinedInputLabels()
        {
            return new string[] { NodesInfo.input_label,
                                  NodesInfo.reset_label,
                                  Resources.TimeCounterViewModel.output_update
            };
        }

        protected override string[] predefinedOutputLabels()
        {
            // Order matters: output 0 is the analog output, and output 1, which gets the generic
            // connector type, is the start date.
            return new string[] { NodesInfo.output_label,
                                  Counter.Resources.UpDownCounterViewModel.startdate_label};
        }

        #region Properties
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(62)]
        public LogicCalculator.TimeUomType time_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).time_uom;
            }
            set
            {
                // undefined is never stored, and choosing it leaves the current unit unchanged.
                if (LogicCalculator.TimeUomType.undefined == value)
                    return;
                LogicCalculator.TimeUomType newUom = value;
                // Setting the current unit again returns early, so node_edited() fires only on a
                // real change, and only after the new unit is stored.
                if (((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).time_uom == newUom)
                    return;

                ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).time_uom = newUom;
                node_edited();

            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(70)]
        public bool reboot_survive
        {
            get
            {
                // reboot_survive is a plain pass-through to the core node, and the view model
                // keeps no copy of its own.
                return ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).reboot_survive;
            }
            set
            {
                // Here node_edited() is called before the new value is stored, unlike in the enum
                // setters.
                if (((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).reboot_survive != value)
                    node_edited();

                ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).reboot_survive = value;
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(80)]
        public bool auto_update
        {
            get
            {
                return ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update;
            }
            set
            {
                if (((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update != value)
                    node_edited();

                ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update = value;
                // This re-evaluates which auto-update settings the grid shows whenever auto_update
                // is set, even when the value is unchanged.
                updatePropertyEditorWhenSelected();
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(81)]
        public LogicCalculator.TimeUomType auto_update_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update_uom;
            }
            set
            {
                // As with time_uom, undefined is ignored and the stored unit is kept.
                if (LogicCalculator.TimeUomType.undefined == value)
                    return;
                LogicCalculator.TimeUomType newUom = value;
                // This is the same early return as in time_uom: a repeated unit leaves the node
                // unedited.
                if (((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update_uom == newUom)
                    return;

                ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update_uom = newUom;
                node_edited();

            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [PropertyOrder(82)]
        public int auto_update_factor
        {
            get
            {
                return ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update_factor;
            }
            set
            {
                // Any int is accepted, including zero and negatives, and only an unchanged value
                // is skipped.
                if (((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update_factor == value)
                    return;

                ((LogicCalculator.Nodes.Counter.TimeCounter)refCoreNode).auto_update_factor = value;
                node_edited();

            }
        }
        #endregion

        //Auto update uom and factor are shown only if auto update is checked
        public override void updatePropertyEditorWhenSelected()
        {
            // The base call first hides input_number and output_number. This override then sets
            // the private Browsable field of both auto-update properties to auto_update, followed
            // by a single grid refresh.
            base.updatePropertyEditorWhenSelected();

            BrowsableAttribute browseAttr;

            browseAttr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["auto_update_uom"].Attributes[typeof(BrowsableAttribute)];
            // When auto_update is false, both properties disappear from the grid, but their stored
            // values in the core node are kept.
            browseAttr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browseAttr, auto_update);

            browseAttr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["auto_update_factor"].Attributes[typeof(BrowsableAttribute)];
            browseAttr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browseAttr, auto_update);

            property_grid_refresh();
        }
    }
}
