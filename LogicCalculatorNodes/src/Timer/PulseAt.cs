/*
 * Emits one pulse per day at a fixed clock time while the gate is open. Output 0 goes true at
 * scheduled_time and false pulse_duration later, and then the next day's start is scheduled.
 * due_time holds the next start while waiting and the pulse end while the pulse is on;
 * pulse_started says which of the two it means, and running says whether any schedule exists. The
 * gate starts and stops the schedule through conn_dataChanged and prepareNodeForExecution, and
 * TimedAction moves between the states on each tick.
 */
using System;
using System.Xml;
using System.Globalization;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Timer
{
    [Serializable]
    public class PulseAt : GenericTimerNode
    {
        public PulseAt()
        {
            // No data inputs; only the gate drives this node.
            num_of_inputs = 0;
        }

        // pulse at
        public string scheduled_time;

        // pulse duration
        public int pulse_duration;
        public TimeUomType pulse_duration_uom;

        #region XML

        public override void InitWithXml(XmlNode XmlCfg)
        {
            // Base
            base.InitWithXml(XmlCfg);

            // set pulse
            XmlAttribute xa = XmlCfg.Attributes["scheduled_time"];
            if (xa != null)
                scheduled_time = xa.Value;
            else
                scheduled_time = "00:00:00";

            xa = XmlCfg.Attributes["pulse_duration_uom"];
            if (xa != null)
                pulse_duration_uom = (TimeUomType)Int32.Parse(XmlCfg.Attributes["pulse_duration_uom"].Value);
            else
                pulse_duration_uom = TimeUomType.seconds;

            xa = XmlCfg.Attributes["pulse_duration"];
            if (xa != null)
                pulse_duration = Int32.Parse(xa.Value);
            else
                pulse_duration = 5;
        }
        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            // Base
            base.saveXmlNode(ref XmlCfg);

            // pulses at
            XmlCfg.SetAttribute("scheduled_time", scheduled_time);
            // pulse duration
            XmlCfg.SetAttribute("pulse_duration", this.pulse_duration.ToString());
            XmlCfg.SetAttribute("pulse_duration_uom", ((int)pulse_duration_uom).ToString());
        }


        #endregion



        // analyze pulse condition
        private bool running;
        private bool pulse_started;


        // next pulse
        private DateTime due_time;



        public override void conn_dataChanged(InputConnector trigger)
        {
            // set status on all inputs
            if (this.gateEnabled)
            {
                // Acts only when the gate is enabled. Opening the gate schedules the next start
                // unless one is already pending; closing it drops the schedule and ends any pulse
                // in progress.
                if (this.gateConnector.convertedValue)
                {
                    if (!running)
                    {
                        computeNextOccurrence();
                    }
                }
                else
                {
                    this.running = false;
                    if (this.pulse_started)
                    {
                        this.pulse_started = false;
                        this._outputConnectors[0].data = false;
                    }
                }



            }
        }


        public override void TimedAction(int timestamp, DateTime now)
        {
            if (running)
            {
                if (pulse_started)
                {
                    // After the pulse ends, computeNextOccurrence finds that today's time has
                    // passed and schedules tomorrow.
                    if (now >= due_time)
                    {
                        pulse_started = false;
                        // go to wait for pulse initiation
                        computeNextOccurrence();
                        _outputConnectors[0].data = false;
                    }
                }
                else
                {
                    if (now >= due_time)
                    {
                        // The end time is counted from the scheduled start still held in due_time,
                        // not from the tick time, so a late tick does not lengthen the pulse.
                        // Example: a start at 08:00:00 with a 5 second pulse ends at 08:00:05.
                        computeDueTimePulseOff();
                        pulse_started = true;
                        _outputConnectors[0].data = true;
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
            if(gateEnabled && gateConnector.convertedValue)
            {
                // Runs at the start of execution and recomputes the schedule even if one already
                // exists.
                computeNextOccurrence();
            }
        }




        private void computeDueTimePulseOff()
        {
            switch (this.pulse_duration_uom)
            {
                case TimeUomType.milliseconds:
                    // A unit outside the four cases leaves due_time at the start time, so the
                    // pulse ends on the next tick.
                    due_time = due_time.Add(new TimeSpan(0,0,0,0,this.pulse_duration));
                    break;
                case TimeUomType.seconds:
                    due_time = due_time.Add(new TimeSpan(0,0,0,this.pulse_duration));
                    break;
                case TimeUomType.minutes:
                    due_time = due_time.Add(new TimeSpan(0,0,this.pulse_duration,0));
                    break;
                case TimeUomType.hours:
                    due_time = due_time.Add(new TimeSpan(0,this.pulse_duration,0,0));
                    break;

            }
        }

        private void computeNextOccurrence()
        {
            try
            {
                pulse_started = false;
                // ParseExact with no date part gives today's date with the parsed time, and only
                // its TimeOfDay is used below. A parse failure lands in the catch and leaves
                // running false, so no pulse fires.
                due_time = DateTime.ParseExact(scheduled_time, "HH:mm:ss", CultureInfo.InvariantCulture);

                DateTime now = TimeConf.NowExt();
                DateTime as_of_now = now.AddSeconds(30);

                // A start less than 30 seconds away is pushed to tomorrow. Example: scheduled
                // 08:00:00. At 07:59:00 the margin gives 07:59:30, before 08:00, so the pulse
                // fires today. At 07:59:40 the margin gives 08:00:10, so it fires tomorrow at
                // 08:00:00.
                if (as_of_now < now.Date.Add(due_time.TimeOfDay))
                {
                    due_time = now.Date.Add(due_time.TimeOfDay);
                }
                else
                {
                    due_time = now.Date.Add(due_time.TimeOfDay).AddDays(1);
                }

                running = true;
            }
            catch
            {
                running = false;
            }
        }



    }
}
