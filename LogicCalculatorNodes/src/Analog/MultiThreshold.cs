/*
 * Turns one analog value into a set of logic outputs, one per threshold input, with hysteresis
 * around each threshold. Input 0 carries the value, inputs 1 to num_of_inputs - 2 carry the
 * thresholds for outputs 0 onward, and the last input replaces the hysteresis at run time.
 * InitWithXml reads the mode, direction and hysteresis settings. conn_dataChanged does all the
 * work: it applies the gate, skips small value changes, then updates the outputs either
 * independently or, in single mode, so that one output is selected.
 */
using System;
using System.Xml;
using System.Globalization;
using LogicCalculator.Nodes;

namespace LogicCalculator.Nodes.Analog
{
    public class MultiThreshold : GenericAnalogNode
    {
        /// <summary>
        /// When false, an off output switches on as soon as the value crosses the threshold itself
        /// instead of threshold plus or minus the hysteresis; switching off keeps the full margin
        /// either way.
        /// </summary>
        public bool sym_hysteresis = true;
        public MultiThresholdOutputMode outputTriggerMode;
        public MultiThresholdDirection direction;
        /// <summary>
        /// hysteresis is the configured value that saveXmlNode writes back. hysteresis_in is the
        /// value the comparisons use: it is copied from hysteresis at load and replaced whenever
        /// the last input changes.
        /// </summary>
        public double hysteresis;
        public double hysteresis_in;

        /// <summary>
        /// conn_dataChanged casts every output to LogicOutputConnector, so the output type must
        /// stay compatible with that cast.
        /// </summary>
        internal override System.Type typeOfOutputs()
        {
            return typeof(LogicOutputConnector);
        }

        /// <summary>
        /// The value, threshold and hysteresis inputs are all read through
        /// AnalogInputConnector.convertedValue, which depends on this type.
        /// </summary>
        internal override System.Type typeOfInputs()
        {
            return typeof(AnalogInputConnector); 
        }

        /// <summary>
        /// Holds the value that last passed the 5% change filter. NaN means no value yet, so the
        /// next change is evaluated.
        /// </summary>
        private double last_value_for_cal = double.NaN;

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);            

            XmlAttribute xmlouttrigmode = XmlCfg.Attributes["output_trigger_mode"];
            if (xmlouttrigmode != null)
            {
                // Enums are stored as their integer value. A missing attribute means single mode,
                // and Int32.Parse throws on a non-numeric value.
                outputTriggerMode = (MultiThresholdOutputMode)Int32.Parse(xmlouttrigmode.Value);
            }
            else
            {
                outputTriggerMode = MultiThresholdOutputMode.single;
            }

            xmlouttrigmode = XmlCfg.Attributes["direction"];
            if (xmlouttrigmode != null)
            {
                direction = (MultiThresholdDirection)Int32.Parse(xmlouttrigmode.Value);
            }
            else
            {
                direction = MultiThresholdDirection.ascending;
            }

            xmlouttrigmode = XmlCfg.Attributes["hysteresis"];
            if (xmlouttrigmode != null)
            {
                // Parsed with the invariant culture, as saving below also uses it. A decimal comma
                // from files written with a comma locale is read as a decimal point.
                hysteresis = Double.Parse(xmlouttrigmode.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            else
            {
                hysteresis = 0.5;
            }

            // The comparisons start from the configured hysteresis until the hysteresis input
            // delivers a value.
            hysteresis_in = hysteresis;

            sym_hysteresis = true;
            xmlouttrigmode = XmlCfg.Attributes["sym_hysteresis"];
            if (xmlouttrigmode != null)
            {
                // Accepts "1" or "true" in any letter case; any other value that is present turns
                // the option off.
                sym_hysteresis = xmlouttrigmode.Value == "1" || xmlouttrigmode.Value.ToLower() == "true";
            }
        }
        
        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            XmlCfg.SetAttribute("output_trigger_mode", ((int)this.outputTriggerMode).ToString());
            XmlCfg.SetAttribute("direction", ((int)this.direction).ToString());
            // Saves the configured hysteresis, not the runtime hysteresis_in.
            XmlCfg.SetAttribute("hysteresis", this.hysteresis.ToString(CultureInfo.InvariantCulture));
            XmlCfg.SetAttribute("sym_hysteresis", this.sym_hysteresis? "1" : "0");
        }

        public override void TimedAction(int timestamp, DateTime now)
        {

        }

        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {

        }

        /// <summary>
        /// Reports the inputs as ready whatever data they hold; threshold inputs with null data are
        /// instead skipped one by one in conn_dataChanged.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            // Changes on connectors not marked as trigger inputs never cause a recalculation.
            if (!trigger.trigger_input)
                return;

            bool recalcNode = false;
            // With a gate, a gate turning true recalculates only when force_out is set, and then
            // clears the change filter so the current value is evaluated. A gate turning false
            // forces every output to false. Any other input recalculates only while the gate is
            // true. Without a gate, every change recalculates.
            if (gateEnabled)
            {
                if (trigger == this.gateConnector)
                {
                    if (this.gateConnector.convertedValue)
                    {
                        if (gateConnector.force_out)
                        {
                            last_value_for_cal = double.NaN;
                            recalcNode = true;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < this.outputConnectors.Count; j++)
                        {
                            LogicOutputConnector loc = (LogicOutputConnector)this.outputConnectors[j];
                            loc.data = false;
                        }
                    }
                }
                else if (this.gateConnector.convertedValue)
                {
                    recalcNode = true;
                }
            }
            else
            {
                recalcNode = true;
            }

            if (!recalcNode)
                return;

            // Only a trigger at index 0 evaluates the thresholds, and a trigger at the last index
            // replaces the hysteresis. Triggers at other indices change nothing.
            if(trigger.index == 0)
            {
                // gotoCase is the output to select in single mode. Ascending starts at -1, meaning
                // none. Descending starts at the output count, an index no output has, so the
                // final pass turns every output off when nothing matched.
                int gotoCase = -1;
                if (direction == MultiThresholdDirection.descending)
                {
                    gotoCase = this.outputConnectors.Count;
                }
                AnalogInputConnector ai = (AnalogInputConnector)trigger;
                double curr_value = ai.convertedValue;
               
                // The change is measured relative to the new value. With a last value of 100 and a
                // current value of 103, err is about -0.029, under 5%, so the event is dropped and
                // last_value_for_cal stays 100. A current value of 106 gives about -0.057 and is
                // evaluated. A current value of 0 makes err infinite or NaN; neither is below
                // 0.05, so it is evaluated.
                double err = (last_value_for_cal - curr_value) / curr_value;
                if (!double.IsNaN(last_value_for_cal) && System.Math.Abs(err) < 0.05) 
                    return;
                last_value_for_cal = curr_value;
                // Threshold j sits at input j + 1 and drives output j; a threshold with null data
                // leaves its output untouched.
                for (int j = 0; j < this.num_of_inputs - 2; j++)
                {
                    InputConnector thresholdInput = this.getInputAtIndex(j + 1);
                    if (thresholdInput.data != null)
                    {
                        double thr_value = ((AnalogInputConnector)thresholdInput).convertedValue;
                        bool curr_state = false ;
                        // The output's own current state is the hysteresis memory; an output that
                        // was never set counts as off.
                        if (this.outputConnectors[j].data != null)
                            curr_state = (bool)this.outputConnectors[j].data;

                        LogicOutputConnector loc = (LogicOutputConnector)this.outputConnectors[j];
                        // Ascending, with threshold 10 and hysteresis 0.5: an on output stays on
                        // down to 9.5 and turns off below it; an off output turns on above 10.5,
                        // or above 10 without sym_hysteresis.
                        if (direction == MultiThresholdDirection.ascending)
                        {
                            if (curr_state)
                            {
                                if (curr_value < (thr_value - hysteresis_in))
                                {
                                    loc.data = false;
                                }
                                else if(this.outputTriggerMode == MultiThresholdOutputMode.single)
                                {
                                    // In single mode, matches are not written here. Each later j
                                    // overwrites gotoCase, so when ascending the highest
                                    // qualifying index wins.
                                    gotoCase = j;
                                }
                                else
                                {
                                    loc.data = true;
                                }
                            }
                            else // curr_state == false
                            {
                                if (this.sym_hysteresis)
                                {
                                    if (curr_value > (thr_value + hysteresis_in))
                                    {
                                        if (this.outputTriggerMode == MultiThresholdOutputMode.single)
                                        {
                                            gotoCase = j;
                                        }
                                        else
                                        {
                                            loc.data = true;
                                        }
                                    }
                                    else
                                    {
                                        loc.data = false;
                                    }
                                }
                                else
                                {
                                    if (curr_value > thr_value)
                                    {
                                        if (this.outputTriggerMode == MultiThresholdOutputMode.single)
                                        {
                                            gotoCase = j;
                                        }
                                        else
                                        {
                                            loc.data = true;
                                        }
                                    }
                                    else
                                    {
                                        loc.data = false;
                                    }
                                }
                            }
                        }
                        else //descending
                        {
                            // Descending mirrors the ascending case. An on output stays on up to
                            // threshold plus hysteresis. An off one turns on below threshold minus
                            // hysteresis, or below the threshold without sym_hysteresis. In single
                            // mode the lowest qualifying index is kept.
                            if (curr_state)
                            {
                                if (curr_value > (thr_value + hysteresis_in))
                                {
                                    loc.data = false;
                                }
                                else if (this.outputTriggerMode == MultiThresholdOutputMode.single)
                                {
                                    if (j < gotoCase)
                                    {
                                        gotoCase = j;
                                    }
                                }
                                else
                                {
                                    loc.data = true;
                                }
                            }
                            else // curr_state == false
                            {
                                if (this.sym_hysteresis)
                                {
                                    if (curr_value < (thr_value - hysteresis_in))
                                    {
                                        if (this.outputTriggerMode == MultiThresholdOutputMode.single)
                                        {
                                            if (j < gotoCase)
                                            {
                                                gotoCase = j;
                                            }
                                        }
                                        else
                                        {
                                            loc.data = true;
                                        }
                                    }
                                    else
                                    {
                                        loc.data = false;
                                    }
                                }
                                else
                                {
                                    if (curr_value < thr_value)
                                    {
                                        if (this.outputTriggerMode == MultiThresholdOutputMode.single)
                                        {
                                            if (j < gotoCase)
                                            {
                                                gotoCase = j;
                                            }
                                        }
                                        else
                                        {
                                            loc.data = true;
                                        }
                                    }
                                    else
                                    {
                                        loc.data = false;
                                    }
                                }
                            }
                        }
                    }
                }

                // In the final single-mode pass, the chosen output becomes true and the others
                // that already hold a value become false; outputs never set stay null. Ascending
                // with no match skips this pass and keeps the false values written in the loop.
                if (this.outputTriggerMode == MultiThresholdOutputMode.single && gotoCase >= 0)
                {
                    for(int j = 0; j < outputConnectors.Count; j++)
                    {
                        LogicOutputConnector loc = (LogicOutputConnector)this.outputConnectors[j];
                        if (j != gotoCase)
                        {
                            if(loc.data != null)
                                loc.data = false;
                        }
                        else
                        {
                            loc.data = true;
                        }
                    }
                }
            }
            else if(trigger.index == inputConnectors.Count -1)
            {
                // The new hysteresis applies from the next value change, because the outputs are
                // not re-evaluated here.
                hysteresis_in = ((AnalogInputConnector)trigger).convertedValue;
            }          
            
        }
    }
}
