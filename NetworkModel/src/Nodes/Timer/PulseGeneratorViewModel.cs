/*
 * Provides the editor node for the pulse generator, which wraps a LogicCalculator PulseGenerator
 * core node with no inputs. The node has separate on and off times, each with its own time unit.
 * Selecting the node hides the gate_enabled entry in the property grid. Loading from XML sets the
 * use_gate attribute to "1" before the base class reads it. Getters and setters cast refCoreNode
 * to PulseGenerator, so that node must exist first.
 */
using commComponents;
using LogicCalculator;
using LogicModuleUtils;
using System.ComponentModel;
using System.Xml;
using Globalization = commComponents.GlobalizedPropertyGrid;

namespace NetworkModel.Nodes.Timer
{
    [Name(nameof(NetworkModel.Resources.NodesInfo.Timer_PulseGenerator))]
    [Category(nameof(NetworkModel.Resources.NodesInfo.group_timer))]
    [ImageURI("pack://application:,,,/Resources/pulse_generator_64x48.png")]
    [Description(nameof(NetworkModel.Resources.NodesInfo.Timer_PulseGenerator_Help))]
    class PulseGeneratorViewModel : TimerViewModel
    {
        #region Public funcions
        /// <summary>
        /// No inputs are created, and the output count keeps the base class value.
        /// </summary>
        public PulseGeneratorViewModel()
        {
            _default_input_number = 0;
            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {

            refCoreNode = new LogicCalculator.Nodes.Timer.PulseGenerator();

            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;

            return true;
        }

        /// <summary>
        /// Runs the base update first, then uses reflection to set the private browsable field of
        /// the gate_enabled attribute to false. The grid is then refreshed so the hidden state
        /// takes effect. If gate_enabled is renamed, the indexer returns null and the call throws.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            BrowsableAttribute a;

            //Hide use gate property
            a = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["gate_enabled"].Attributes[typeof(BrowsableAttribute)];
            a.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic |
                          System.Reflection.BindingFlags.Instance).SetValue(a, false);

            property_grid_refresh();
        }

        /// <summary>
        /// The element is changed in place before base.initWithXml sees it, so a loaded node always
        /// reads use_gate as "1". A non-element XmlNode fails the cast.
        /// </summary>
        public override bool initWithXml(XmlNode xmlNode)
        {
            ((XmlElement)xmlNode).SetAttribute("use_gate", "1");

            return base.initWithXml(xmlNode);
        }


        #endregion

        #region Properties

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Globalization.PropertyOrder(60)]
        public TimeUomType on_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).on_uom;
            }
            set
            {
                // An undefined unit returns early with nothing changed. A new unit calls
                // node_edited and is then stored.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).on_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).on_uom = value;
            }

        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(61)]
        public int time_for_on
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).time_for_on;
            }
            set
            {
                // There is no range check, so any int, including zero or a negative number, is
                // stored. node_edited follows only when the value differs from the one already
                // held.
                if (((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).time_for_on != value)
                {
                    ((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).time_for_on = value;
                    node_edited();
                }
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Globalization.PropertyOrder(62)]
        public TimeUomType off_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).off_uom;
            }
            set
            {
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).off_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).off_uom = value;
            }

        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(63)]
        public int time_for_off
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).time_for_off;
            }
            set
            {
                if (((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).time_for_off != value)
                {
                    ((LogicCalculator.Nodes.Timer.PulseGenerator)refCoreNode).time_for_off = value;
                    node_edited();
                }
            }
        }
        #endregion
    }
}
