/*
 * Counts rising edges, with input 0 adding one and input 1 subtracting one, and estimates net
 * impulses per second from Environment.TickCount intervals. When reboot_survive is set, the count
 * and start date are saved through the LogicNetwork storage delegates under "ln_" plus the GUID.
 * prepareNodeForExecution restores or clears the outputs before events arrive. conn_dataChanged
 * handles reset before the gate, then passes each valid edge to incDecCounter, which publishes the
 * count, saves it, and updates the rate.
 */
using System;
using System.Xml;
using LogicCalculator.Nodes;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Counter
{
    /// <summary>
    /// Counts rising edges: input 0 increments, input 1 decrements, input 2 resets. Output 0 is the
    /// count, output 1 the impulse rate per second, output 2 the start date.
    /// </summary>
    public class UpDownCounter : GenericCounterNode
    {        
        /// <summary>
        /// When true, every count change and every reset is written to storage, and
        /// prepareNodeForExecution restores the count and start date.
        /// </summary>
        public bool reboot_survive;

        /// <summary>
        /// Published on output 2 and stored as whole Unix seconds. It is set on construction, on
        /// reset, or from storage.
        /// </summary>
        private DateTime start_date;
        private long counter_value;
        /// <summary>
        /// Net up minus down impulses since the last rate computation, so up and down edges in the
        /// same interval cancel out.
        /// </summary>
        private int cumulated_impulses; 
        private int num_of_impulses_received;
        /// <summary>
        /// With a value of 1, the rate is recomputed on every impulse after the first one.
        /// </summary>
        private int num_of_impulses_for_rate = 1;
        /// <summary>
        /// Environment.TickCount in milliseconds at the last rate reference point.
        /// </summary>
        private int last_impulse_timestamp;
        private int max_time_for_rate = 10 * 1000;
        /// <summary>
        /// True after start and after each reset, so the next impulse only sets the time reference.
        /// </summary>
        private bool waiting_first_impulse;

        public UpDownCounter()
            : base()
        {
            // The three logic inputs are up, down and reset.
            num_of_inputs = 3;

            // The outputs are created in the order count, rate, start date, matching the
            // positional types that InitWithXml assigns.
            AnalogOutputConnector aoc = (AnalogOutputConnector)Activator.CreateInstance(typeof(AnalogOutputConnector));
            aoc.index = this.getNextAvailableOutputIndex();
            aoc.parentNode = this;
            _outputConnectors[aoc.index] = aoc;

            aoc = (AnalogOutputConnector)Activator.CreateInstance(typeof(AnalogOutputConnector));
            aoc.index = this.getNextAvailableOutputIndex();
            aoc.parentNode = this;
            _outputConnectors[aoc.index] = aoc;

            OutputConnector go = (GenericOutputConnector)Activator.CreateInstance(typeof(GenericOutputConnector));
            go.index = this.getNextAvailableOutputIndex();
            go.parentNode = this;
            _outputConnectors[go.index] = go;

            // This gives a real start date to a count saved before any reset has happened.
            start_date = TimeConf.NowExt();
        }

        internal override System.Type typeOfInputs()
        {
            return typeof(LogicInputConnector);
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlNode inputsCfg = XmlCfg["Inputs"];
            if (inputsCfg != null)
            {
                foreach (XmlNode conn in inputsCfg)
                {
                    InputConnector con = (InputConnector)Activator.CreateInstance(typeof(LogicInputConnector));
                    con.parentNode = this;
                    con.InitWithXml(conn);
                    _inputConnectors[con.index] = con;
                }
            }

            XmlNode outputsCfg = XmlCfg["Outputs"];
            if (outputsCfg != null)
            {
                int outIndex = 0;
                foreach (XmlNode conn in outputsCfg)
                {
                    // The type comes from the position in the XML, not the stored index: positions
                    // 0 and 1 are analog and 2 is generic. Positions past 2 keep the analog
                    // default.
                    Type tp = typeof(AnalogOutputConnector);
                    switch (outIndex)
                    {
                        case 0: tp = typeof(AnalogOutputConnector); break;
                        case 1: tp = typeof(AnalogOutputConnector); break;
                        case 2: tp = typeof(GenericOutputConnector); break;
                    }
                    OutputConnector con = (OutputConnector)Activator.CreateInstance(tp);
                    con.parentNode = this;
                    con.InitWithXml(conn);
                    _outputConnectors[con.index] = con;
                    outIndex++;
                }
            }

            XmlAttribute xmlast = XmlCfg.Attributes["reboot_survive"];
            if (xmlast != null)
            {
                reboot_survive = xmlast.Value == "1" || xmlast.Value.ToLower() == "true";
            }
            else
            {
                reboot_survive = false;
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("reboot_survive", reboot_survive ? "1" : "0");
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!trigger.trigger_input)
                return;

            bool recalcNode = false;
            // A closed gate blocks counting, but the reset check below runs before recalcNode is
            // tested, so reset works regardless of the gate.
            if (gateEnabled)
            {
                if (this.gateConnector.convertedValue)
                {
                    recalcNode = true;
                }
            }
            else
            {
                recalcNode = true;
            }

            LogicInputConnector lic_reset = (LogicInputConnector)_inputConnectors[2];
            // While reset is held high, all count inputs are ignored. Only the reset's own rising
            // trigger clears the state.
            if (lic_reset.convertedValue)
            {
                if (trigger == lic_reset)
                {
                    _outputConnectors[0].data = 0.0;
                    _outputConnectors[1].data = 0.0;
                    // The rate restarts too, so the first impulse after a reset yields 0 instead
                    // of a rate measured across the reset.
                    this.waiting_first_impulse = true;
                    counter_value = 0;
                    cumulated_impulses = 0;
                    num_of_impulses_received = 0;
                    start_date = TimeConf.NowExt();
                    _outputConnectors[2].data = start_date;
                    if (reboot_survive)
                    {
                        this.saveDataToStorage();
                    }
                }
                return;
            }

            if (!recalcNode)
                return;
            LogicInputConnector li = (LogicInputConnector)trigger;

            if (!li.triggerConditionSatisfied)
                return;

            // Only edges where the input is true count; a falling value on input 0 or 1 does
            // nothing.
            if (trigger == _inputConnectors[0])
            {
                if(li.convertedValue)
                {
                    this.incDecCounter(true);
                }
            }
            else if(trigger == _inputConnectors[1])
            {
                if(li.convertedValue)
                {
                    this.incDecCounter(false);
                }
            }           
        }

        private void incDecCounter(bool inc)
        {
            if (inc)
            {
                counter_value++;
                cumulated_impulses++;
            }
            else
            {
                counter_value--;
                cumulated_impulses--;
            }                

            // The count is published and persisted before the rate logic, so even the first
            // impulse after a reset is counted.
            _outputConnectors[0].data = (double)counter_value;

            if (this.reboot_survive)
            {
                this.saveDataToStorage();
            }
            
            // Milliseconds since system start, as a signed 32-bit value.
            int timestamp = Environment.TickCount;
            // The first impulse only sets the time reference; with no interval available yet, the
            // rate is reported as 0.
            if (waiting_first_impulse)
            {
                last_impulse_timestamp = timestamp;
                waiting_first_impulse = false;
                cumulated_impulses = 0;
                num_of_impulses_received = 0;
                _outputConnectors[1].data = 0.0;
                return;
            }
            num_of_impulses_received++;

            if (num_of_impulses_received >= this.num_of_impulses_for_rate)
            {
                // Environment.TickCount wraps to negative after about 24.9 days. The adjustment
                // maps a wrapped difference back to a positive interval.
                int ds = timestamp - last_impulse_timestamp;
                if(ds < 0)
                {
                    ds = Int32.MaxValue + ds;
                }
                // Two impulses in the same tick leave the reference time and accumulated impulses
                // untouched, so they are counted in the next interval rather than causing a
                // division by zero.
                if (ds == 0)
                {
                    return;
                }
                last_impulse_timestamp = timestamp;

                double time_sec = ((double)ds) / 1000;
                // Net impulses divided by elapsed seconds. For example, 1 impulse after 500 ms
                // gives 2.0/s; a down impulse gives -2.0/s.
                double rate = ((double)cumulated_impulses) / time_sec;
                // Counters are zeroed only after a rate is produced, so impulses skipped by the
                // equal-tick return are kept.
                cumulated_impulses = 0;
                num_of_impulses_received = 0;

                _outputConnectors[1].data = rate;
            }            
        }

        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            // After a restart the rate is restarted from scratch, even when the count is restored.
            this.waiting_first_impulse = true;
            if (reboot_survive)
            {
                this.loadDataFromStorage();
                // If storage holds no record, the count stays 0 and start_date keeps its
                // construction time.
                _outputConnectors[0].data = (double)counter_value;
                _outputConnectors[1].data = 0.0;
                _outputConnectors[2].data =  start_date;
            }
            else
            {
                _outputConnectors[0].data = 0.0;
                _outputConnectors[1].data = 0.0;
                // Without persistence, the start date stays null until the first reset sets it.
                _outputConnectors[2].data = null;
            }
        }

        private void loadDataFromStorage()
        {
            if (LogicNetwork.getValueFromStorage == null)
                return;

            string val = LogicNetwork.getValueFromStorage("ln_" + this.GUID);
            if (val != null)
            {
                try
                {
                    // Stored format is "<count>|<unix seconds of start date>".
                    string[] vals = val.Split(new string[] { "|" }, StringSplitOptions.None);
                    if (vals.Length >= 2)
                    {
                        // 123|232812322
                        long l;
                        if (Int64.TryParse(vals[0], out l))
                        {
                            counter_value= l;
                        }
                        l = 0;
                        if (Int64.TryParse(vals[1], out l))
                        {
                            // Unix seconds are converted to local time here, and saveDataToStorage
                            // converts them back, so sub-second precision is lost on each round
                            // trip.
                            start_date = TimeConf.UnixTimeStampToDateTime(l).ToLocalTime();
                        }                        
                    }

                }
                catch { }
            }
        }

        private void saveDataToStorage()
        {
            // Saving checks the getter delegate, not the setter, matching the check in
            // loadDataFromStorage.
            if (LogicNetwork.getValueFromStorage == null)
                return;

            string val = counter_value.ToString() + "|" + ((long)TimeConf.DateTimeToUnixTimestamp(this.start_date)).ToString();
            LogicNetwork.setValueToStorage("ln_" + this.GUID, val);
        }
    }
}
