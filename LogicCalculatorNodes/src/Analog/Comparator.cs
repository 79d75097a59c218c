/*
 * Subtracts analog input 1 from analog input 0 and drives logic output 0 through a hysteresis
 * latch whose bounds, t_on and t_off, are read from and written back to XML attributes. All
 * evaluation happens in conn_dataChanged. It returns early unless both operands have data (when
 * all inputs are awaited) and the changed connector is a trigger input. It then lets the gate
 * decide whether to recompute, and sets the output from the sign and size of the difference.
 */
using System;
using System.Xml;
using LogicCalculator.Nodes;

namespace LogicCalculator.Nodes.Analog
{
    /// <summary>
    /// Logic output 0 goes true when input0 - input1 &gt;= t_on and false when the difference is
    /// &lt;= -t_off. Between those bounds it keeps its previous state, which gives hysteresis.
    /// </summary>
    public class Comparator : GenericAnalogNode
    {
        /// <summary>
        /// Difference at or above which output 0 becomes true; it is 10 when the attribute is
        /// missing, empty or unparsable.
        /// </summary>
        public double t_on;
        /// <summary>
        /// Bound for turning off, applied negated. With t_on = 10 and t_off = 0, a difference of 12
        /// sets true, 5 keeps the previous state, and 0 or -1 sets false.
        /// </summary>
        public double t_off;

        public Comparator()
            : base()
        {
            // Two analog operands are compared; only output 0 is written by the evaluation below.
            num_of_inputs = 2;
            num_of_outputs = 2;
        }

        internal override System.Type typeOfInputs()
        {
            return typeof(AnalogInputConnector);
        }

        internal override System.Type typeOfOutputs()
        {
            return typeof(LogicOutputConnector);
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            // The default is assigned first, so a missing attribute leaves 10 in place.
            t_on = 10;
            XmlAttribute xmla = XmlCfg.Attributes["t_on"];
            if(xmla != null)
            {
                string val = xmla.Value;
                if (!String.IsNullOrEmpty(val))
                {
                    // Accepts a comma as the decimal separator. A value with thousands commas
                    // would then parse as a different number or fail.
                    val = val.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                    // TryParse stores 0 in t_on when parsing fails, so the default has to be
                    // restored explicitly.
                    if (!Double.TryParse(val, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out t_on))
                        t_on = 10.0;
                }
            }

            t_off = 0;
            xmla = XmlCfg.Attributes["t_off"];
            if (xmla != null)
            {
                string val = xmla.Value;
                if (!String.IsNullOrEmpty(val))
                {
                    val = val.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                    if (!Double.TryParse(val, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out t_off))
                        t_off = 0.0;
                }
            }           
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            // Written with the invariant culture, so InitWithXml reads the value back with a
            // decimal point under any locale.
            XmlCfg.SetAttribute("t_on", t_on.ToString(System.Globalization.CultureInfo.InvariantCulture));
            XmlCfg.SetAttribute("t_off", t_off.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public override bool EvaluateIfInputsArePopulated()
        {
            if (_awaitAllInputs)
            {
                // When all inputs are required, nothing is evaluated until both operands have
                // data.
                if (_inputConnectors[0].data == null)
                    return false;

                if (_inputConnectors[1].data == null)
                    return false;
            }
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!this.EvaluateIfInputsArePopulated())
            {               
                return;
            }
            // Changes on connectors not flagged as trigger inputs update their data but never
            // re-evaluate the node.
            if (!trigger.trigger_input)
                return;

            bool recalcNode = false;
            bool force_out = false;
            // With the gate open, any data input recomputes, while the gate's own change
            // recomputes only when recalculate_node is set. With the gate closed, nothing is
            // recomputed.
            if (gateEnabled)
            {
                if (this.gateConnector.convertedValue)
                {
                    if(trigger == this.gateConnector)
                    {
                        if(gateConnector.recalculate_node)
                        {
                            recalcNode = true;
                            if (gateConnector.force_out) force_out = true;
                        }
                    }
                    else
                    {
                        recalcNode = true;
                    }
                }
                else
                {
                    if (trigger == this.gateConnector)
                    {
                        // Closing the gate forces the output false, which is set before recalcNode
                        // decides whether to continue.
                        _outputConnectors[0].data = false;
                    }
                }
            }
            else
            {
                recalcNode = true;
            }

            if (!recalcNode)
                return;

            {
                AnalogInputConnector ai = (AnalogInputConnector)_inputConnectors[0];
                AnalogInputConnector ai2 = (AnalogInputConnector)_inputConnectors[1];
                // For example, 25.0 on input 0 and 12.5 on input 1 give 12.5, which is at or above
                // the default t_on of 10, so the output becomes true.
                double value = ai.convertedValue - ai2.convertedValue;

                if(force_out)
                {
                    // This writes the backing field directly, bypassing the data setter, so the
                    // assignment below starts from null.
                    _outputConnectors[0]._data = null;
                }

                if (value >= t_on)
                {
                    _outputConnectors[0].data = true;
                }
                else if (value <= -t_off)
                {
                    _outputConnectors[0].data = false;
                }
                else
                {
                    // Re-assigning the same value keeps the latched state. Whether this notifies
                    // downstream depends on the connector's setter.
                    _outputConnectors[0].data = _outputConnectors[0].data;                   
                }
            }            
        }
    }
}
