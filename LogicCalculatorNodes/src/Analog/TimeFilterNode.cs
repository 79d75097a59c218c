/*
 * Aggregates a stream of analog samples into an average, maximum or minimum and writes it to the
 * single output. Each change on the input appends a timestamped sample to a linked list capped at
 * read_number entries, and when the gate allows, conn_dataChanged recomputes running_val over
 * every stored sample. prepareNodeForExecution must run first: it clears or creates the list,
 * turns time_factor and time_uom into the window length, and arms due_time. With a running window,
 * TimedAction shifts the window at most every 3 seconds, and applyWindowShift drops old samples
 * and updates the output when the aggregate may have moved.
 */
using LogicCalculator.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace LogicCalculator.Nodes.Analog
{
    public class TimeFilterNode : GenericAnalogNode
    {
        public AnalogFilterComputation computation;
        public bool enable_running_win;
        public int time_factor;
        public TimeUomType time_uom;
        /// <summary>
        /// Capacity of the sample list; once it is reached, each new sample evicts the oldest.
        /// </summary>
        public int read_number;
        /// <summary>
        /// Samples in arrival order, oldest first; applyWindowShift depends on this order to stop
        /// at the first sample still inside the window.
        /// </summary>
        private LinkedList<TimeFilterSample> data_value;
        private DateTime window_start_time;
        private TimeSpan time_to_add;
        /// <summary>
        /// Last aggregate written to the output; for min and max, applyWindowShift compares removed
        /// samples against it.
        /// </summary>
        private double running_val;
        /// <summary>
        /// Earliest moment at which TimedAction will shift the window again.
        /// </summary>
        private DateTime due_time;
        /// <summary>
        /// Used in place of the configured read_number whenever the running window is enabled.
        /// </summary>
        private const int max_samples = 100;

        private class TimeFilterSample
        {
            public double value;
            public DateTime timestamp;
        }
        
        public TimeFilterNode() 
        {
            base.num_of_inputs = 1;
            base.num_of_outputs = 1;
        }

        internal override Type typeOfInputs() => typeof(AnalogInputConnector);

        internal override Type typeOfOutputs() => typeof(AnalogOutputConnector);

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlAttribute attribute = XmlCfg.Attributes["computation"];
            if (attribute != null)
            {
                computation = (AnalogFilterComputation)int.Parse(attribute.Value);
            }
            else
            {
                computation = AnalogFilterComputation.avg;
            }

            attribute = XmlCfg.Attributes["read_number"];
            if (attribute != null)
            {
                read_number = int.Parse(attribute.Value);
            }
            else
            {
                read_number = 30;
            }

            attribute = XmlCfg.Attributes["enable_running_win"];
            if (attribute != null)
            {
                // Accepts "1" or "true" in any letter case; any other value disables the running
                // window.
                enable_running_win = attribute.Value == "1" || attribute.Value.ToLower() == "true";
            }
            else
            {
                enable_running_win = false;
            }

            // With a running window, the time span rather than a sample count limits the history,
            // so read_number is raised to the cap, and saveXmlNode then writes 100.
            if (enable_running_win) read_number = max_samples;

            attribute = XmlCfg.Attributes["time_factor"];
            if (attribute != null)
            {
                time_factor = int.Parse(attribute.Value);
            }
            else
            {
                // Together with the seconds default below, this gives a 500-second window.
                time_factor = 500;
            }

            attribute = XmlCfg.Attributes["time_uom"];
            if (attribute != null)
            {
                time_uom = (TimeUomType)int.Parse(XmlCfg.Attributes["time_uom"].Value);
            }
            else
            {
                time_uom = TimeUomType.seconds;
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("computation", ((int)computation).ToString());
            XmlCfg.SetAttribute("enable_running_win", enable_running_win ? "1" : "0");
            XmlCfg.SetAttribute("time_factor", time_factor.ToString());
            XmlCfg.SetAttribute("time_uom", ((int)time_uom).ToString());
            XmlCfg.SetAttribute("read_number", read_number.ToString());
        }

        /// <summary>
        /// Does nothing without a running window. Once due_time has passed, and with a gate only
        /// while the gate is true, the window start becomes now minus the window length and old
        /// samples are dropped. due_time then moves 3 seconds ahead, so shifts happen at most every
        /// 3 seconds however often this is called.
        /// </summary>
        public override void TimedAction(int timestamp, DateTime now)
        {
            if (enable_running_win)
            {
                if (gateEnabled)
                {
                    if (gateConnector.convertedValue && now > due_time)
                    {
                        this.window_start_time = now.Subtract(this.time_to_add);
                        this.applyWindowShift();
                        due_time = now.AddSeconds(3.0);
                    }
                }
                else
                {
                    if (now > due_time)
                    {
                        this.window_start_time = now.Subtract(this.time_to_add);
                        this.applyWindowShift();
                        due_time = now.AddSeconds(3.0);
                    }
                }
            }
        }

        /// <summary>
        /// Removes samples older than window_start_time from the front of the list and never
        /// removes the last remaining sample. It then refreshes the output only if the aggregate
        /// may have changed.
        /// </summary>
        private void applyWindowShift()
        {
            switch (computation)
            {
                case AnalogFilterComputation.avg:
                    // With one sample or none, nothing is removed and the output keeps its value.
                    if (this.data_value.Count <= 1) break;

                    int old_count = data_value.Count;
                    LinkedListNode<TimeFilterSample> curr = this.data_value.First;
                    while (curr != null)
                    {
                        if (curr.Value.timestamp < this.window_start_time)
                        {
                            // Advance before removing, because a removed node cannot be followed.
                            // The Count == 1 stop means the removed node always has a successor,
                            // so curr.Previous is the node just left.
                            curr = curr.Next;
                            this.data_value.Remove(curr.Previous);
                            if (this.data_value.Count == 1) break;
                        }
                        else break;
                    }

                    // The output is recomputed only when at least one sample was dropped.
                    int num_elem_to_remove = old_count - data_value.Count;
                    if (num_elem_to_remove <= 0) break;

                    // Recomputes the mean over the samples that remain, including any stored
                    // without a recalculation. For example, samples 2, 3, 4, 5, 6 after dropping
                    // 2 and 3 give (4 + 5 + 6) / 3 = 5.
                    running_val = this.data_value.Average(s => s.value);
                    ((AnalogOutputConnector)this.outputConnectors[0]).data = running_val;
                    break;

                case AnalogFilterComputation.max:
                case AnalogFilterComputation.min:
                    // Max and min share the removal pass and differ only in the rescan.
                    if (this.data_value.Count <= 1) break;

                    int old_count2 = data_value.Count;
                    bool changed_running_value = false;
                    LinkedListNode<TimeFilterSample> curr2 = this.data_value.First;
                    while (curr2 != null)
                    {
                        if (curr2.Value.timestamp < this.window_start_time)
                        {
                            // Only when a removed sample equals the current aggregate can the
                            // extreme have left the window; otherwise the output is left as is.
                            if (curr2.Value.value == running_val) changed_running_value = true;
                            curr2 = curr2.Next;
                            this.data_value.Remove(curr2.Previous);
                            if (this.data_value.Count == 1) break;
                        }
                        else break;
                    }
                    if (changed_running_value)
                    {
                        curr2 = this.data_value.First; 
                        // Starting from the opposite extreme makes the first sample always win the
                        // first comparison; for max, remaining values 3, 7 and 5 give 7.
                        double val_to_set = computation == AnalogFilterComputation.min ? double.MaxValue : double.MinValue;
                        if (computation == AnalogFilterComputation.min)
                        {
                            while (curr2 != null)
                            {
                                if (curr2.Value.value < val_to_set)
                                    val_to_set = curr2.Value.value;
                                curr2 = curr2.Next;
                            }
                        }
                        else
                        {
                            while (curr2 != null)
                            {
                                if (curr2.Value.value > val_to_set)
                                    val_to_set = curr2.Value.value;
                                curr2 = curr2.Next;
                            }
                        }
                        running_val = val_to_set;
                        ((AnalogOutputConnector)this.outputConnectors[0]).data = running_val;
                    }
                    break;
            }
        }

        /// <summary>
        /// Resets state before a run. The sample history is emptied, and the window length is built
        /// from time_factor in time_uom units, so 500 with seconds gives 8 minutes 20 seconds.
        /// due_time is set to now, so the first TimedAction after now can shift straight away.
        /// </summary>
        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            if(this.data_value != null)
            {
                this.data_value.Clear();
            }
            else
            {
                this.data_value = new LinkedList<TimeFilterSample>();
            }

            // Without a running window, time_to_add is not set here, and TimedAction never uses
            // it.
            if (this.enable_running_win)
            {
                switch (this.time_uom)
                {
                    case TimeUomType.milliseconds:
                        this.time_to_add = new TimeSpan(0, 0, 0, 0, this.time_factor);
                        break;
                    case TimeUomType.seconds:
                        this.time_to_add = new TimeSpan(0, 0, this.time_factor);
                        break;
                    case TimeUomType.minutes:
                        this.time_to_add = new TimeSpan(0, this.time_factor, 0);
                        break;
                    case TimeUomType.hours:
                        this.time_to_add = new TimeSpan(this.time_factor, 0, 0);
                        break;
                }
            }
            this.due_time = now;
        }

        /// <summary>
        /// Recording and recalculation are separate. Every change on the input is stored, even when
        /// it is not a trigger or the gate is closed, and the aggregate is recomputed afterwards
        /// only if the checks below allow it.
        /// </summary>
        public override void conn_dataChanged(InputConnector trigger)
        {
            if (trigger == _inputConnectors[0])
            {
                AnalogInputConnector _input = (AnalogInputConnector)_inputConnectors[0];
                TimeFilterSample val = new TimeFilterSample();
                // Samples are stamped with DateTime.Now, the same clock that TimedAction's window
                // start is compared against.
                val.timestamp = DateTime.Now;
                val.value = _input._convertedValue;
                if (this.data_value == null) this.data_value = new LinkedList<TimeFilterSample>();
                // Example with read_number 3 holding 1, 2 and 3: a new 4 evicts 1 and leaves 2, 3,
                // 4.
                if (this.data_value.Count < this.read_number)
                {
                    this.data_value.AddLast(val);
                }else
                {
                    this.data_value.RemoveFirst();
                    this.data_value.AddLast(val);
                }
            }

            if (!trigger.trigger_input) return;
            bool do_recalc = false;
            if (gateEnabled)
            {
                if (trigger == gateConnector)
                {
                    // A gate change only recalculates with force_out set.
                    if (gateConnector.convertedValue && gateConnector.force_out)
                        do_recalc = true;
                }else
                {
                    // Any trigger other than the gate recalculates while the gate's value is true.
                    if (gateConnector.convertedValue)
                        do_recalc = true;
                }
            }
            else do_recalc = true;

            //si preocede solo se il gate è enabled
            if (!do_recalc) return;

            if (trigger == _inputConnectors[0] || trigger == gateConnector)
            {
                AnalogInputConnector _input = (AnalogInputConnector)_inputConnectors[0];

                // With no samples the output is left untouched.
                if(this.data_value.Count > 0)
                {
                    switch (computation)
                    {
                        case AnalogFilterComputation.avg:
                            // Example: samples 2, 4 and 9 give 15 / 3 = 5.
                            double accumulator = 0;
                            foreach (TimeFilterSample v in this.data_value)
                                accumulator += v.value;
                            running_val = (accumulator / this.data_value.Count);
                            break;
                        case AnalogFilterComputation.max:
                            // Starting from double.MinValue makes the first sample always become
                            // the running maximum.
                            double max = double.MinValue;
                            foreach (TimeFilterSample v in this.data_value)
                            {
                                if (v.value > max)
                                    max = v.value;
                            }
                            running_val = max;
                            break;
                        case AnalogFilterComputation.min:
                            // Starting from double.MaxValue makes the first sample always become
                            // the running minimum.
                            double min = double.MaxValue;
                            foreach (TimeFilterSample v in this.data_value)
                            {
                                if (v.value < min)
                                    min = v.value;
                            }
                            running_val = min;
                            break;
                    }
                    ((AnalogOutputConnector)this.outputConnectors[0]).data = running_val;
                }
            }
        }
    }
}
