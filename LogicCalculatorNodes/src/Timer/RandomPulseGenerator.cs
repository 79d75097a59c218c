/*
 * Produces on/off pulses of random length while the gate is open. Each on phase lasts a random
 * whole number of on_uom units between time_for_on_min and time_for_on_max, and each off phase is
 * drawn the same way from the off limits. startPulses turns the output on at once and draws the
 * first off time. TimedAction flips the output when the pending due time is reached and draws the
 * length of the next phase. Closing the gate stops the cycle and forces the output false.
 */
using System;
using System.Xml;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Timer
{
    [Serializable]

    public class RandomPulseGenerator : GenericTimerNode
    {
        public RandomPulseGenerator()
        {
            // No data inputs; only the gate acts.
            num_of_inputs = 0;
            // The defaults give phases of 10 to 99 units, because the upper limit is exclusive in
            // Random.Next.
            time_for_on_min = 10;
            time_for_on_max = 100;
            time_for_off_min = 10;
            time_for_off_max = 100;
        }

        // periods
        public int time_for_on_min;
        public int time_for_on_max;
        public int time_for_off_min;
        public int time_for_off_max;

        public TimeUomType on_uom;
        public TimeUomType off_uom;


        #region XML

        public override void InitWithXml(XmlNode XmlCfg)
        {
            // Base
            base.InitWithXml(XmlCfg);

            // set period
            XmlAttribute xa = XmlCfg.Attributes["time_on_min"];
            if (xa != null)
                time_for_on_min = Int32.Parse(xa.Value);
            else
                time_for_on_min = 10;

            xa = XmlCfg.Attributes["time_on_max"];
            if (xa != null)
                time_for_on_max = Int32.Parse(xa.Value);
            else
                time_for_on_max = 100;

            xa = XmlCfg.Attributes["time_off_min"];
            if (xa != null)
                time_for_off_min = Int32.Parse(xa.Value);
            else
                time_for_off_min = 10;

            xa = XmlCfg.Attributes["time_off_max"];
            if (xa != null)
                time_for_off_max = Int32.Parse(xa.Value);
            else
                time_for_off_max = 100;

            xa = XmlCfg.Attributes["on_uom"];
            if (xa != null)
                on_uom = (TimeUomType)Int32.Parse(XmlCfg.Attributes["on_uom"].Value);
            else
                on_uom = TimeUomType.seconds;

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
            XmlCfg.SetAttribute("time_on_min", time_for_on_min.ToString());
            XmlCfg.SetAttribute("time_on_max", time_for_on_max.ToString());
            XmlCfg.SetAttribute("time_off_min", time_for_off_min.ToString());
            XmlCfg.SetAttribute("time_off_max", time_for_off_max.ToString());

            XmlCfg.SetAttribute("on_uom", ((int)on_uom).ToString());
            XmlCfg.SetAttribute("off_uom", ((int)off_uom).ToString());
        }


        #endregion


        // analyze pulse condition
        private bool running;
        private bool is_now_on;


        // next transition
        private DateTime off_due_time;
        private DateTime on_due_time;

        /// <summary>
        /// Created on the first start and reused afterwards, so later restarts continue the same
        /// random sequence.
        /// </summary>
        private Random rnd;


        public override void conn_dataChanged(InputConnector trigger)
        {
            // set status on all inputs
            if (this.gateConnector != null)
            {
                // Tests only that a gate connector exists. An open gate while already running
                // leaves the cycle alone; a closed gate stops it and forces the output false only
                // if a cycle was running.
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
                    // At most one transition happens per tick: after turning off, the on phase
                    // waits for a later tick even if its drawn time is already due.
                    if (now >= off_due_time)
                    {
                        computeNextOn(now);
                        this.is_now_on = false;
                        this._outputConnectors[0].data = this.is_now_on;

                        // don't turn on
                    }
                }
                else
                {
                    if (now >= on_due_time)
                    {
                        computeNextOff(now);
                        this.is_now_on = true;
                        this._outputConnectors[0].data = this.is_now_on;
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

            if (rnd == null)
            {
                rnd = new Random();
            }
            this.is_now_on = true;

            computeNextOff(now);
            _outputConnectors[0].data = true;
        }



        private void computeNextOn(DateTime now)
        {
            // Random.Next returns a value from min inclusive up to max exclusive, so limits of 10
            // and 100 give 10 to 99. Equal limits give exactly min, and a min greater than max
            // throws ArgumentOutOfRangeException.
            int diff = rnd.Next(time_for_off_min, time_for_off_max);
            // The drawn length is read in off_uom. Example: seconds and a draw of 42 turn the
            // output on again at the first tick at or after now plus 42 seconds.
            switch (this.off_uom)
            {
                case TimeUomType.milliseconds:
                    on_due_time = now.AddMilliseconds(diff);
                    break;
                case TimeUomType.seconds:
                    on_due_time = now.AddSeconds(diff);
                    break;
                case TimeUomType.minutes:
                    on_due_time = now.AddMinutes(diff);
                    break;
                case TimeUomType.hours:
                    on_due_time = now.AddHours(diff);
                    break;

            }
        }
        private void computeNextOff(DateTime now)
        {
            // On lengths use the on limits and on_uom; a unit outside the four cases leaves
            // off_due_time unchanged.
            int diff = rnd.Next(time_for_on_min, time_for_on_max);
            switch (this.on_uom)
            {
                case TimeUomType.milliseconds:
                    off_due_time = now.AddMilliseconds(diff);
                    break;
                case TimeUomType.seconds:
                    off_due_time = now.AddSeconds(diff);
                    break;
                case TimeUomType.minutes:
                    off_due_time = now.AddMinutes(diff);
                    break;
                case TimeUomType.hours:
                    off_due_time = now.AddHours(diff);
                    break;

            }
        }



    }
}
