/*
 * Provides the editor node for the random pulse timer, which wraps a LogicCalculator
 * RandomPulseGenerator core node with no inputs. The on and off phases each have a time unit plus
 * a minimum and maximum duration, listed in that order in the property grid. Selecting the node
 * hides the gate entry. Loading from XML sets the use_gate attribute to "1", so the value the base
 * class reads at load is always "1".
 */
using commComponents;
using LogicCalculator;
using LogicModuleUtils;
using System.ComponentModel;
using System.Xml;
using Globalization = commComponents.GlobalizedPropertyGrid;

namespace NetworkModel.Nodes.Timer
{
    [Name(nameof(NetworkModel.Resources.NodesInfo.Timer_Random))]
    [Category(nameof(NetworkModel.Resources.NodesInfo.group_timer))]
    [ImageURI("pack://application:,,,/Resources/random_pulse_64x48.png")]
    [Description(nameof(NetworkModel.Resources.NodesInfo.Timer_Random_Help))]
    class RandomPulseViewModel : TimerViewModel
    {
        #region Public funcions
        /// <summary>
        /// There are no inputs, and the outputs keep the base class default count. The recalculate
        /// option is switched off.
        /// </summary>
        public RandomPulseViewModel()
        {
            _default_input_number = 0;
            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {
            refCoreNode = new LogicCalculator.Nodes.Timer.RandomPulseGenerator();

            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;

            return true;
        }

        /// <summary>
        /// After the base update, reflection sets the private browsable field of the gate_enabled
        /// attribute to false, and the grid is refreshed. The string name must match an existing
        /// property, or the lookup returns null and the next call throws.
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
        /// Overwrites use_gate on the caller's element before the base parse, so a file holding "0"
        /// still loads with "1". The node must be an XmlElement.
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
                return ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).on_uom;
            }
            set
            {
                // An undefined unit is dropped. A different unit calls node_edited, and then the
                // unit is stored, even when it is unchanged.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).on_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).on_uom = value;
            }

        }

        /// <summary>
        /// Min and max are separate properties with no check that the minimum stays at or below the
        /// maximum. For example, setting time_for_on_min to 10 while time_for_on_max is 5 is stored
        /// as it is.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(61)]
        public int time_for_on_min
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_on_min;
            }
            set
            {
                if (((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_on_min != value)
                {
                    ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_on_min = value;
                    node_edited();
                }
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(62)]
        public int time_for_on_max
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_on_max;
            }
            set
            {
                // Stores the new maximum first and then calls node_edited, but only when the value
                // differs.
                if (((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_on_max != value)
                {
                    ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_on_max = value;
                    node_edited();
                }
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Globalization.PropertyOrder(63)]
        public TimeUomType off_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).off_uom;
            }
            set
            {
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).off_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).off_uom = value;
            }

        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(64)]
        public int time_for_off_min
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_off_min;
            }
            set
            {
                // The off bounds follow the same rules as the on bounds. Any int is stored,
                // node_edited runs only on a change, and there is no ordering check between min
                // and max.
                if (((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_off_min != value)
                {
                    ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_off_min = value;
                    node_edited();
                }
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(65)]
        public int time_for_off_max
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_off_max;
            }
            set
            {
                if (((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_off_max != value)
                {
                    ((LogicCalculator.Nodes.Timer.RandomPulseGenerator)refCoreNode).time_for_off_max = value;
                    node_edited();
                }
            }
        }

        #endregion
    }
}
