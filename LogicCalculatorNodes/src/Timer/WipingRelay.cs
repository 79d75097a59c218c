/*
 * Pulse generator. A rising edge on logic input 0, with the gate open, starts pulse_num cycles on
 * output 0, each ON for time_for_on in on_uom then OFF for time_for_off in off_uom. A rising edge
 * on input 1 stops the sequence and turns output 0 off. TimedAction, called with the current time,
 * moves between the ON and OFF phases by the due times from computeNextOff and computeNextOn, and
 * counts a pulse as each OFF phase ends. The private running property shows or hides the node
 * label when running changes.
 */
using System;
using System.Xml;

using LogicCalculator.Nodes;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Timer
{
    public class WipingRelay : GenericTimerNode
    {
        public int time_for_on;
        public int time_for_off;
        public int pulse_num;
        //---
        public TimeUomType on_uom;
        public TimeUomType off_uom;

        /// <summary>
        /// Backing field of the running property below; assign through the property so the label
        /// stays in step.
        /// </summary>
        bool _running;//private

        private bool is_now_on;
        private DateTime off_due_time;
        private DateTime on_due_time;
        private int pulses_done;

        /// <summary>
        /// Last seen values of the two inputs, used to act only on false-to-true edges.
        /// </summary>
        private bool prev_input_val;
        private bool prev_reset_val;

        public WipingRelay()
        {
            // Defaults: two inputs, 60 seconds ON, 60 seconds OFF, one pulse.
            num_of_inputs = 2;
            time_for_on = 60;
            time_for_off = 60;
            pulse_num = 1;
        }

        public override void InitWithXml(System.Xml.XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            // Saved as time_on and time_off; missing attributes fall back to 60 seconds and one
            // pulse.
            XmlAttribute attr = XmlCfg.Attributes["time_on"];
            if (attr != null) time_for_on = int.Parse(attr.Value);
            else time_for_on = 60;
            attr = XmlCfg.Attributes["on_uom"];
            if (attr != null) on_uom = (TimeUomType)int.Parse(XmlCfg.Attributes["on_uom"].Value);
            else on_uom = TimeUomType.seconds;

            attr = XmlCfg.Attributes["time_off"];
            if (attr != null) time_for_off = int.Parse(attr.Value);
            else time_for_off = 60;
            attr = XmlCfg.Attributes["off_uom"];
            if (attr != null) off_uom = (TimeUomType)int.Parse(XmlCfg.Attributes["off_uom"].Value);
            else off_uom = TimeUomType.seconds;

            attr = XmlCfg.Attributes["pulse_num"];
            if (attr != null) pulse_num = int.Parse(attr.Value);
            else pulse_num = 1;

        }

        public override void saveXmlNode(ref System.Xml.XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            XmlCfg.SetAttribute("time_on", this.time_for_on.ToString());
            XmlCfg.SetAttribute("time_off", this.time_for_off.ToString());
            XmlCfg.SetAttribute("on_uom", ((int)this.on_uom).ToString());
            XmlCfg.SetAttribute("off_uom", ((int)this.off_uom).ToString());
            XmlCfg.SetAttribute("pulse_num", this.pulse_num.ToString());

        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            bool should_exec = false;
            // With the gate OFF every change returns early, after stopping a running sequence if
            // the gate itself changed, so the edge memory below is not updated while the gate is
            // closed.
            if (gateEnabled)
            {
                if (this.gateConnector.convertedValue)//gate is ON
                {
                    // With the gate ON, only non-gate trigger inputs may start or reset.
                    if (trigger != this.gateConnector && trigger._trigger_input) should_exec = true;
                }
                else//gate is OFF
                {
                    if (trigger == this.gateConnector && this.running)
                    {
                        running = false;
                        outputConnectors[0].data = false;
                    }

                    return;
                }
            }
            else if (trigger._trigger_input)
                should_exec = true;

            if (trigger == this._inputConnectors[0])// wiping activator..
            {
                LogicInputConnector trigger_conn = (LogicInputConnector)trigger;
                // Acts only on a false-to-true change that also passes triggerConditionSatisfied;
                // repeated true values do not restart the sequence.
                if (trigger_conn.triggerConditionSatisfied && trigger_conn.convertedValue && this.prev_input_val == false)//go high
                {
                    if (should_exec)
                        this.startPulses(TimeConf.NowExt());
                }

                // Recorded even when nothing ran, so an edge seen without permission to run is not
                // replayed later.
                this.prev_input_val = trigger_conn.convertedValue;
            }
            else if (trigger == this._inputConnectors[1])// reset input
            {
                LogicInputConnector trigger_conn = (LogicInputConnector)trigger;
                // The reset edge does not check triggerConditionSatisfied.
                if (trigger_conn.convertedValue && this.prev_reset_val == false)// go high
                {
                    if (should_exec && this.running)
                    {
                        running = false;
                        outputConnectors[0].data = false;
                    }
                }

                this.prev_reset_val = trigger_conn.convertedValue;
            }
        }

        public override void TimedAction(int timestamp, DateTime now)
        {
            if (this.running)
            {
                if (this.is_now_on)
                {
                    if (now >= this.off_due_time)
                    {
                        // The OFF phase starts from this tick, so a late tick delays the rest of
                        // the sequence.
                        computeNextOn(now); this.is_now_on = false;
                        outputConnectors[0].data = is_now_on;

                        // A zero OFF time or a long tick can leave the OFF phase already over, so
                        // the pulse is counted in the same tick.
                        if (now >= this.on_due_time)//sec on_due
                        {
                            ++this.pulses_done;
                            ShowLabelForNode("Running - "+ pulses_done.ToString());
                            if (this.pulses_done < this.pulse_num)
                            {
                                computeNextOff(now);
                                this.is_now_on = true;
                                outputConnectors[0].data = is_now_on;
                            }
                            else
                                this.running = false;
                        }
                    }
                }
                else
                {
                    // The end of an OFF phase completes one pulse. For example, with 2 s ON, 3 s
                    // OFF and pulse_num 2, the output is ON 0-2 s and 5-7 s, and running ends at
                    // 10 s.
                    if (now >= this.on_due_time)
                    {
                        ++this.pulses_done;
                        ShowLabelForNode("Running - " + pulses_done.ToString());
                        if (this.pulses_done < this.pulse_num) // pulses still needed
                        {
                            computeNextOff(now);
                            this.is_now_on = true;
                            outputConnectors[0].data = is_now_on;

                            // Same-tick handling for an ON phase that is already over.
                            if (now >= this.off_due_time)//sec on_due
                            {
                                computeNextOn(now); this.is_now_on = false;
                                outputConnectors[0].data = is_now_on;
                            }
                        }
                        else//done
                            this.running = false;
                    }
                }
            }
        }

        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            // Starts at preparation only when a gate connector exists and is already ON.
            if (gateConnector != null && gateConnector.convertedValue)
                startPulses(now);
        }

        void startPulses(DateTime now)
        {
            // Each sequence begins with an ON phase and a pulse count of zero.
            this.running = true;
            this.pulses_done = 0;
            this.is_now_on = true; //begin with ON
            computeNextOff(now);

            outputConnectors[0].data = true;
        }

        /// <summary>
        /// Uses the OFF length and off_uom, because the next ON is due when the OFF phase ends.
        /// </summary>
        void computeNextOn(DateTime now)
        {
            switch (this.off_uom)
            {
                case TimeUomType.milliseconds:
                    this.on_due_time = now.AddMilliseconds(this.time_for_off);
                    break;
                case TimeUomType.seconds:
                    this.on_due_time = now.AddSeconds(this.time_for_off);
                    break;
                case TimeUomType.minutes:
                    this.on_due_time = now.AddMinutes(this.time_for_off);
                    break;
                case TimeUomType.hours:
                    this.on_due_time = now.AddHours(this.time_for_off);
                    break;
            }
        }

        /// <summary>
        /// Uses the ON length and on_uom to set when the current ON phase ends.
        /// </summary>
        void computeNextOff(DateTime now)
        {
            switch (this.on_uom)
            {
                case TimeUomType.milliseconds:
                    this.off_due_time = now.AddMilliseconds(this.time_for_on);
                    break;
                case TimeUomType.seconds:
                    this.off_due_time = now.AddSeconds(this.time_for_on);
                    break;
                case TimeUomType.minutes:
                    this.off_due_time = now.AddMinutes(this.time_for_on);
                    break;
                case TimeUomType.hours:
                    this.off_due_time = now.AddHours(this.time_for_on);
                    break;
            }
        }

        /// <summary>
        /// Shows the "Running" label only on a false-to-true change and hides it only on
        /// true-to-false, so repeated assignments leave the label alone.
        /// </summary>
        bool running 
        { 
            get { return this._running; }
            set { if (value)
                {if (!this._running) ShowLabelForNode("Running");}
                  else
                {if (this._running) HideLabelForNode();}
                this._running = value;}
        }
    }
}
