/*
 * Stopwatch on logic input 0 that writes the last lap to output 0 and the running total to output
 * 1, both in time_uom units. In toggle policy the first ON starts timing and each later ON
 * publishes the time since the previous ON. In switch policy an ON marks the lap start and the
 * following OFF publishes the ON-to-OFF time. Totals add up until an ON on input 1 resets the
 * outputs or a new start clears them.
 */
using System;
using System.Xml;

using LogicCalculator.Nodes;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Timer
{
    public class Stopwatch : GenericTimerNode
    {
        public StopwatchTriggerPolicy trigger_policy;
        public TimeUomType time_uom;

        bool running;//private
        DateTime start_time;//private

        /// <summary>
        /// Sum of published laps since the last start; startRunning and preparation set it back to
        /// zero.
        /// </summary>
        double total_time;

        public Stopwatch()
        {
            // Input 0 is the timing input and input 1 the reset.
            num_of_inputs = 2;
            num_of_outputs = 2;
        }

        public override void InitWithXml(System.Xml.XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlAttribute attr = XmlCfg.Attributes["trigger_policy"];
            if (attr != null) trigger_policy = (StopwatchTriggerPolicy)int.Parse(attr.Value);
            else trigger_policy = StopwatchTriggerPolicy._switch;
            attr = XmlCfg.Attributes["time_uom"];
            if (attr != null) time_uom = (TimeUomType)int.Parse(attr.Value);
            else time_uom = TimeUomType.seconds;
        }

        public override void saveXmlNode(ref System.Xml.XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            XmlCfg.SetAttribute("trigger_policy", ((int)trigger_policy).ToString());
            XmlCfg.SetAttribute("time_uom", ((int)time_uom).ToString());
        }

        internal override Type typeOfOutputs()
        {
            return typeof(GenericOutputConnector);
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            // Only connectors flagged as trigger inputs are handled.
            if (!trigger.trigger_input) return;

            bool should_exec = false;
            if (gateEnabled)
            {
                if (this.gateConnector.convertedValue)//gate is ON
                    should_exec = true;
                else//gate is OFF
                {
                    // The gate turning OFF stops timing without publishing a lap.
                    if (trigger == this.gateConnector) this.running = false;
                }
            }
            else should_exec = true;

            if (!should_exec) return;

            // Both inputs are read as logic connectors, so only logic inputs fit here.
            LogicInputConnector _trigger = (LogicInputConnector)trigger;
            if (!_trigger.triggerConditionSatisfied) return; //sleep-window constrictions

            if (trigger == inputConnectors[0])
            {
                if (this.trigger_policy == StopwatchTriggerPolicy._toggle)//pulse version
                {
                    if (_trigger.convertedValue)
                    {
                        // Publishing leaves running true, so in toggle mode every later ON closes
                        // one lap and opens the next.
                        if (!running) this.startRunning();
                        else this.stopLapAndPublish();
                    }
                }
                else//switch version
                {
                    if (_trigger.convertedValue)//go high
                    {
                        // An ON while already running only moves the lap start; the total is kept.
                        if (!running) this.startRunning();
                        else this.restartLap();
                    }
                    else//go low
                    {
                        if (running) this.stopLapAndPublish();
                    }
                }
            }
            else if (trigger == inputConnectors[1])//RESET
            {
                // The outputs are zeroed, but total_time is only cleared by the next startRunning.
                if (_trigger.convertedValue)
                {
                    running = false;
                    outputConnectors[0].data = 0.0;
                    outputConnectors[1].data = 0.0;
                }
            }
        }

        public override void prepareNodeForExecution(int timestamp, System.DateTime now)
        {
            this.running = false;
            this.total_time = 0.0;
        }

        void startRunning()
        {
            this.start_time = TimeConf.NowExt();
            this.total_time = 0;
            this.running = true;
        }

        void restartLap()
        {
            // Discards the time of the current lap without adding it to the total.
            this.start_time = TimeConf.NowExt();//same total
        }

        void stopLapAndPublish()
        {
            DateTime now = TimeConf.NowExt();

            TimeSpan diff = now - this.start_time;
            // The lap start moves to now so the next lap counts from this stop.
            this.start_time = now;

            double lap_time = 0;
            // For example, a 90-second lap is published as 1.5 when time_uom is minutes.
            switch (this.time_uom)
            {
                case TimeUomType.milliseconds:
                    lap_time = diff.TotalMilliseconds;
                    break;
                case TimeUomType.seconds:
                    lap_time = diff.TotalSeconds;
                    break;
                case TimeUomType.minutes:
                    lap_time = diff.TotalMinutes;
                    break;
                case TimeUomType.hours:
                    lap_time = diff.TotalHours;
                    break;
            }
            //output total_time
            this.total_time += lap_time;

            outputConnectors[0].data = lap_time;
            outputConnectors[1].data = total_time;
        }
    }
}
