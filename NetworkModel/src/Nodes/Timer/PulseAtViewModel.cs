/*
 * Provides the editor node for the scheduled pulse timer, which wraps a LogicCalculator PulseAt
 * core node with no inputs. It shows the pulse length with its unit and a scheduled time of day.
 * When the node is selected, the property grid hides the gate option and shows the scheduled time.
 * Loading from XML forces the gate attribute on before the base class parses the element.
 */
using commComponents;
using LogicCalculator;
using LogicModuleUtils;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Xml;
using Globalization = commComponents.GlobalizedPropertyGrid;

namespace NetworkModel.Nodes.Timer
{
    [Name(nameof(NetworkModel.Resources.NodesInfo.Timer_PulseAt))]
    [Category(nameof(NetworkModel.Resources.NodesInfo.group_timer))]
    [ImageURI("pack://application:,,,/Resources/pulse_at_64x48.png")]
    [Description(nameof(NetworkModel.Resources.NodesInfo.Timer_PulseAt_Help))]
    class PulseAtViewModel : TimerViewModel
    {
        #region Public funcions
        public PulseAtViewModel()
        {
            _default_input_number = 0;
            _ShowRecalculateNode = false;
        }

        public override bool generateDefaultObject()
        {

            refCoreNode = new LogicCalculator.Nodes.Timer.PulseAt();

            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;

            return true;
        }

        /// <summary>
        /// The property names are looked up as strings, so each one must exist on this object; a
        /// missing name yields null and the next call throws. Visibility is changed by writing the
        /// private browsable field of the attribute object through reflection. The grid is then
        /// refreshed so it picks up the change.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            BrowsableAttribute a;

            //Hide use gate property
            a = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["gate_enabled"].Attributes[typeof(BrowsableAttribute)];
            a.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic |
                          System.Reflection.BindingFlags.Instance).SetValue(a, false);

            a = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["scheduled_time"].Attributes[typeof(BrowsableAttribute)];
            a.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic |
                          System.Reflection.BindingFlags.Instance).SetValue(a, true);
            
            property_grid_refresh();
        }

        /// <summary>
        /// Writes use_gate as "1" into the caller's element before the base parse, so any value the
        /// file held is overwritten. The node must be an XmlElement, or the cast throws
        /// InvalidCastException.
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
        public TimeUomType pulse_duration_uom
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).pulse_duration_uom ;
            }
            set
            {
                // An undefined unit is ignored. A different unit calls node_edited and is then
                // stored, and an equal unit is written again.
                if (value == LogicCalculator.TimeUomType.undefined)
                    return;
                else
                    if (((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).pulse_duration_uom != value)
                    node_edited();

                ((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).pulse_duration_uom = value;               
            }

        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Globalization.PropertyOrder(61)]
        public int pulse_duration
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).pulse_duration;
            }
            set
            {
                if (((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).pulse_duration != value)
                {
                    ((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).pulse_duration = value;
                    node_edited();
                }
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Globalization.PropertyOrder(65)]
        public string scheduled_time
        {
            get
            {
                return ((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).scheduled_time;
            }
            // Parsing serves only as a check: the stored text is the original string, not the
            // parsed DateTime. "07:30:00" passes, while "7:30", "24:00:00" or null throw inside
            // the try and leave the old value in place with no error shown.
            set
            {
                DateTime lTimeHHmmss;
                try
                {
                    lTimeHHmmss = DateTime.ParseExact(value, "HH:mm:ss", CultureInfo.InvariantCulture);
                    // The empty catch also swallows any exception thrown by node_edited, because
                    // that call sits inside the try.
                    if (((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).scheduled_time != value)
                    {
                        ((LogicCalculator.Nodes.Timer.PulseAt)refCoreNode).scheduled_time = value;
                        node_edited();
                    }
                }
                catch
                {
                }
                
            }
        }
        #endregion
    }
}
