/*
 * Produces a repeating square wave while the gate is open: output 0 stays true for time_for_on and
 * false for time_for_off, each in its own unit. Opening the gate, in conn_dataChanged or at
 * prepareNodeForExecution, calls startPulses, which turns the output on and schedules the first
 * off. TimedAction then compares each tick's time with off_due_time or on_due_time, depending on
 * is_now_on, flips the output and schedules the opposite transition from that tick. Closing the
 * gate stops the cycle and forces the output false.
 */
using System;
using System.Xml;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Timer
{
    [Serializable]
    public class PulseGenerator : GenericTimerNode
    {
        public PulseGenerator()
        {
            // No data inputs; the gate alone starts and stops the pulses.
            num_of_inputs = 0;
            time_for_on = 60;
            time_for_off = 60;
        }

        // periods
        public int time_for_on;
        public int time_for_off;
        public TimeUomType on_uom;
        public TimeUomType off_uom;


        #region XML

        public override void InitWithXml(XmlNode XmlCfg)
        {
            // Base
            base.InitWithXml(XmlCfg);

            // set period
            XmlAttribute xa = XmlCfg.Attributes["time_on"];
            if (xa != null)
                time_for_on = Int32.Parse(xa.Value);
            else
                time_for_on = 60;

            xa = XmlCfg.Attributes["on_uom"];
            if (xa != null)
                on_uom = (TimeUomType)Int32.Parse(XmlCfg.Attributes["on_uom"].Value);
            else
                on_uom = TimeUomType.seconds;

            xa = XmlCfg.Attributes["time_off"];
            if (xa != null)
                time_for_off = Int32.Parse(xa.Value);
            else
                time_for_off = 60;

            xa = XmlCfg.Attributes["off_uom"];

            if (xa != null)
                off_uom = (TimeUomType)Int32.Parse(XmlCfg.Attributes["off_uom"].Value);
            else
                off_uom = TimeUomType.seconds;
        }
        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            // Base
            base.saveXmlNode(ref XmlCfg);
            // Periods
            XmlCfg.SetAttribute("time_on", time_for_on.ToString());
            XmlCfg.SetAttribute("time_off", time_for_off.ToString());
            XmlCfg.SetAttribute("on_uom", ((int)on_uom).ToString());
            XmlCfg.SetAttribute("off_uom", ((int)off_uom).ToString());
        }


        #endregion


        // analyze pulse condition
        private bool _running;
        /// <summary>
        /// Setting running also shows a "Running" label on the node when it starts and hides it
        /// when it stops; setting the same value again changes nothing visible.
        /// </summary>
        private bool running
        {
            get
            {
                return _running;
            }
            set
            {
                if (value)
                {
                    if (!_running)
                    {
                        this.ShowLabelForNode("Running");
                    }
                }
                else
                {
                    if (_running)
                    {
                        this.HideLabelForNode();
                    }
                }
                _running = value;
            }
        }
        private bool is_now_on;

        // next transition
        private DateTime off_due_time;
        private DateTime on_due_time;



        public override void conn_dataChanged(InputConnector trigger)
        {
            // set status on all inputs
            if (this.gateConnector != null)
            {
                if (this.gateConnector.convertedValue)
                {
                    if (!running)
                    {
                        this.startPulses(TimeConf.NowExt());
                    }
                }
                else
                {
                    if (this.running)
                    {
                        // The output is forced false only when a cycle was running, so a closed
                        // gate on an idle node sends nothing.
                        this._outputConnectors[0].data = false;
                    }
                    this.running = false;
                }
            }
        }


        public override void TimedAction(int timestamp, DateTime now)
        {
            if (running)
            {
                if (is_now_on)
                {
                    if (now >= off_due_time)
                    {
                        // Each next transition is counted from the tick's time, so tick lateness
                        // adds up instead of being caught up. Example: time_for_off 60 seconds and
                        // a tick at 10:01:00.4 schedule the next on for 10:02:00.4.
                        computeNextOn(now);
                        this.is_now_on = false;
                        this._outputConnectors[0].data = this.is_now_on;
                        // on_due_time was just set to now plus the off time, so this holds only
                        // when that time is zero or negative. The output then goes false and back
                        // to true within the same tick.
                        if (now >= on_due_time)
                        {
                            computeNextOff(now);
                            this.is_now_on = true;
                            this._outputConnectors[0].data = this.is_now_on;
                        }
                    }
                }
                else
                {
                    if (now >= on_due_time)
                    {
                        computeNextOff(now);
                        this.is_now_on = true;
                        this._outputConnectors[0].data = this.is_now_on;
                        if (now >= off_due_time)
                        {
                            computeNextOn(now);
                            this.is_now_on = false;
                            this._outputConnectors[0].data = this.is_now_on;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prepare a node for simulation.
        /// This operations are executed for FIRST
        /// </summary>
        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            // set status on all inputs
            if (gateConnector != null && gateConnector.convertedValue)
            {
                // An open gate at the start of execution restarts the cycle from now, even if it
                // was already running.
                startPulses(now);
            }
        }


        private void startPulses(DateTime now)
        {
            running = true;
            this.is_now_on = true;
            computeNextOff(now);
            // The wave starts in the on phase, so the first true is sent immediately.
            _outputConnectors[0].data = true;
        }



        private void computeNextOn(DateTime now)
        {
            // The wait until the next on is the off period, read in off_uom; a unit outside the
            // four cases leaves on_due_time at its previous value.
            switch (this.off_uom)
            {
                case TimeUomType.milliseconds:
                    on_due_time = now.AddMilliseconds(time_for_off);
                    break;
                case TimeUomType.seconds:
                    on_due_time = now.AddSeconds(time_for_off);
                    break;
                case TimeUomType.minutes:
                    on_due_time = now.AddMinutes(time_for_off);
                    break;
                case TimeUomType.hours:
                    on_due_time = now.AddHours(time_for_off);
                    break;

            }
        }
        private void computeNextOff(DateTime now)
        {
            // The wait until the next off is the on period, read in on_uom. Example: time_for_on
            // 60 seconds, started at 10:00:00, turns off at the first tick at or after 10:01:00.
            switch (this.on_uom)
            {
                case TimeUomType.milliseconds:
                    off_due_time = now.AddMilliseconds(time_for_on);
                    break;
                case TimeUomType.seconds:
                    off_due_time = now.AddSeconds(time_for_on);
                    break;
                case TimeUomType.minutes:
                    off_due_time = now.AddMinutes(time_for_on);
                    break;
                case TimeUomType.hours:
                    off_due_time = now.AddHours(time_for_on);
                    break;

            }
        }



    }
}
