/*
 * Clamps a single analog input against configured thresholds and writes the result to the single
 * output. InitWithXml reads the filter type and the t_min and t_max limits, which default to
 * min_max, 0 and 10, and saveXmlNode writes them back in invariant culture. conn_dataChanged uses
 * the gate connector to decide whether a change on the input or on the gate recomputes the output.
 * With min_max the input is bounded on both sides, with max only from above, and with min only
 * from below.
 */
using LogicCalculator.Utils;
using System;
using System.Globalization;
using System.Xml;

namespace LogicCalculator.Nodes.Analog
{
    public class ThresholdFilterNode : GenericAnalogNode
    {
        /// <summary>
        /// Chooses which bounds conn_dataChanged applies; an integer that matches none of the three
        /// handled cases falls into the default branch and leaves the output untouched.
        /// </summary>
        public ThresholdFilterType filter_type;
        public double t_max = 0;
        public double t_min = 0;

        public ThresholdFilterNode() : base()
        {
            base.num_of_inputs = 1;
            base.num_of_outputs = 1;
        }

        internal override Type typeOfInputs() => typeof(AnalogInputConnector);

        internal override Type typeOfOutputs() => typeof(AnalogOutputConnector);

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlAttribute attribute = XmlCfg.Attributes["filter_type"];
            if (attribute != null)
            {
                // The attribute holds the enum's integer value, the same form saveXmlNode writes;
                // a non-numeric value makes int.Parse throw out of InitWithXml.
                filter_type = (ThresholdFilterType)int.Parse(attribute.Value);
            }
            else
            {
                filter_type = ThresholdFilterType.min_max;
            }

            // Reset before parsing so that a missing, empty or unparseable attribute gives 10.0
            // rather than a value left over from an earlier call.
            t_max = 10.0;
            attribute = XmlCfg.Attributes["t_max"];
            if (attribute != null)
            {
                string val = attribute.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    // Commas become the invariant decimal point, so "2,5" parses as 2.5; without
                    // this, NumberStyles.Number would read the comma as a thousands separator and
                    // give 25.
                    val = val.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                    // TryParse writes 0 into t_max when it fails, so the default has to be
                    // restored explicitly.
                    if (!double.TryParse(val, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out t_max))
                    {
                        t_max = 10.0;
                    }
                }
            }
            // Same parsing as t_max, with 0.0 as the fallback for a missing, empty or invalid
            // value.
            t_min = 0.0;
            attribute = XmlCfg.Attributes["t_min"];
            if (attribute != null)
            {
                string val = attribute.Value;
                if (!string.IsNullOrEmpty(val))
                {
                    val = val.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                    if (!double.TryParse(val, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out t_min))
                    {
                        t_min = 0.0;
                    }
                }
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("filter_type", ((int)filter_type).ToString());
            // Invariant culture always writes a dot, which InitWithXml reads back unchanged.
            XmlCfg.SetAttribute("t_max", t_max.ToString(CultureInfo.InvariantCulture));
            XmlCfg.SetAttribute("t_min", t_min.ToString(CultureInfo.InvariantCulture));
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            // Connectors not flagged as trigger inputs never cause a recalculation.
            if (!trigger.trigger_input) return;
            bool do_recalc = false;
            bool do_force_out = false;
            // With a gate, nothing is recomputed while the gate's value is false. A change on the
            // gate itself also needs recalculate_node, and force_out on top of that clears the
            // output first. A change on any other trigger recalculates as soon as the gate is
            // true.
            if (gateEnabled)
            {
                if (gateConnector.convertedValue)
                {
                    if (trigger == gateConnector)
                    {
                        if (gateConnector.recalculate_node)
                        {
                            do_recalc = true;
                            if (gateConnector.force_out) do_force_out = true;
                        }
                    }
                    else do_recalc = true;
                }
            }
            else do_recalc = true;
            //si preocede solo se il gate è enabled
            if (!do_recalc) return;

            // Only the single input or the gate can reach the filter; other triggers return
            // without touching the output.
            if (trigger == _inputConnectors[0] || trigger == gateConnector)
            {
                // The raw output data is discarded before the new value is assigned, so the
                // assignment starts from an empty output rather than the previous value.
                if (do_force_out) this._outputConnectors[0]._data = null;

                AnalogInputConnector _input = (AnalogInputConnector)_inputConnectors[0];
                switch (this.filter_type)
                {
                    case ThresholdFilterType.min_max:
                        // Example with t_min 0 and t_max 10: input 12 gives 10, input -3 gives 0,
                        // and input 4.5 passes through as 4.5.
                        if (_input.convertedValue <= t_max)
                        {
                            if (_input.convertedValue >= t_min)
                            {
                                _outputConnectors[0].data = _input.convertedValue;
                            }
                            else
                            {
                                _outputConnectors[0].data = t_min;
                            }
                        }
                        else
                        {
                            _outputConnectors[0].data = t_max;
                        }
                        break;
                    // Only the upper limit applies; with t_max 10, input 12 gives 10 and input -3
                    // passes through.
                    case ThresholdFilterType.max:
                        if (_input.convertedValue <= t_max)
                        {
                            _outputConnectors[0].data = _input.convertedValue;
                        }
                        else
                        {
                            _outputConnectors[0].data = t_max;
                        }
                        break;
                    // Only the lower limit applies; with t_min 0, input -3 gives 0 and input 12
                    // passes through.
                    case ThresholdFilterType.min:
                        if (_input.convertedValue >= t_min)
                        {
                            _outputConnectors[0].data = _input.convertedValue;
                        }
                        else
                        {
                            _outputConnectors[0].data = t_min;
                        }
                        break;
                    default: break;
                }
            }
        }
    }
}
