/*
 * Measures how long the start input (input 0) is held true, adding the time up across on/off
 * cycles in a chosen time unit. Output 0 carries the total and output 1 the date counting began;
 * input 1 resets, and input 2 asks for a reading that includes the interval still open.
 * conn_dataChanged drives start, lap and reset from input changes. TimedAction publishes on a
 * schedule and saves the state each minute. prepareNodeForExecution initialises the timers and,
 * when reboot_survive is set, restores the total and start date from storage.
 */
using System;
using System.Xml;
using LogicCalculator.Nodes;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Counter
{
    public class TimeCounter : GenericCounterNode
    {
        public TimeUomType time_uom;
        public bool reboot_survive;
        public bool auto_update;
        /// <summary>
        /// The field default is seconds, but InitWithXml sets minutes when the attribute is absent.
        /// </summary>
        public TimeUomType auto_update_uom = TimeUomType.seconds;
        public int auto_update_factor = 10; 

        /// <summary>
        /// running marks a counting session active since the last reset. It stays true after input
        /// 0 goes false, so input 0's own value decides whether time is currently being added.
        /// </summary>
        bool running;
        /// <summary>
        /// Sum of closed intervals in time_uom units; the open interval since start_time is added
        /// only when published.
        /// </summary>
        double total_time;
        DateTime start_time;
        /// <summary>
        /// DateTime.MinValue here, set by a reset, tells restartRunning to take a fresh date.
        /// </summary>
        DateTime counting_start_date;

        /// <summary>
        /// due_time is the next automatic publish and save_due_time the next periodic save.
        /// </summary>
        DateTime due_time;
        DateTime save_due_time;

        internal override System.Type typeOfInputs()
        {
            return typeof(LogicInputConnector);
        }

        /// <summary>
        /// Output 0 (analog, total) and output 1 (generic, start date) take the next free indices;
        /// InitWithXml replaces them when the XML gives the same indices.
        /// </summary>
        public TimeCounter()
        {
            num_of_inputs = 3; 

            AnalogOutputConnector aoc = (AnalogOutputConnector)Activator.CreateInstance(typeof(AnalogOutputConnector));
            aoc.index = this.getNextAvailableOutputIndex();
            aoc.parentNode = this;
            _outputConnectors[aoc.index] = aoc;

            OutputConnector go = (GenericOutputConnector)Activator.CreateInstance(typeof(GenericOutputConnector));
            go.index = this.getNextAvailableOutputIndex();
            go.parentNode = this;
            _outputConnectors[go.index] = go;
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
                // Output types follow XML order, not the index attribute: the first child becomes
                // analog, the second generic, and any further ones analog.
                int outIndex = 0;
                foreach (XmlNode conn in outputsCfg)
                {
                    Type tp = typeof(AnalogOutputConnector);
                    switch (outIndex)
                    {
                        case 0: tp = typeof(AnalogOutputConnector); break;
                        case 1: tp = typeof(GenericOutputConnector); break;
                    }
                    OutputConnector con = (OutputConnector)Activator.CreateInstance(tp);
                    con.parentNode = this;
                    con.InitWithXml(conn);
                    _outputConnectors[con.index] = con;
                    outIndex++;
                }
            }

            XmlAttribute tuat = XmlCfg.Attributes["time_uom"];
            if (tuat != null)
                time_uom = (TimeUomType)Int32.Parse(tuat.Value);
            else
                time_uom = TimeUomType.minutes;

            XmlAttribute xmlast = XmlCfg.Attributes["reboot_survive"];
            if (xmlast != null)
            {
                // Boolean attributes accept "1" or "true" in any letter case.
                reboot_survive = xmlast.Value == "1" || xmlast.Value.ToLower() == "true";
            }
            else
            {
                reboot_survive = false;
            }

            XmlAttribute xmlauu = XmlCfg.Attributes["auto_update"];
            if (xmlauu != null)
            {
                auto_update = xmlauu.Value == "1" || xmlauu.Value.ToLower() == "true";
            }
            else
            {
                auto_update = false;
            }

            XmlAttribute xmluomtu = XmlCfg.Attributes["auto_update_uom"];
            if (xmluomtu != null)
                auto_update_uom = (TimeUomType)Int32.Parse(xmluomtu.Value);
            else
                auto_update_uom = TimeUomType.minutes;

            XmlAttribute xmlupdf = XmlCfg.Attributes["auto_update_factor"];
            if (xmlupdf != null)
            {
                auto_update_factor = Int32.Parse(xmlupdf.Value);
            }
            else
            {
                auto_update_factor = 10;
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            XmlCfg.SetAttribute("time_uom", ((int)time_uom).ToString());

            XmlCfg.SetAttribute("reboot_survive", reboot_survive ? "1" : "0");

            XmlCfg.SetAttribute("auto_update", auto_update ? "1" : "0");            
            XmlCfg.SetAttribute("auto_update_factor", auto_update_factor.ToString());
            XmlCfg.SetAttribute("auto_update_uom", ((int)auto_update_uom).ToString());
        }

        public override void TimedAction(int timestamp, DateTime now)
        {
            // While running with auto_update on, each call after due_time publishes a partial
            // reading; with a gate, this happens only while the gate is true.
            if(auto_update && running)
            {
                if (gateEnabled)
                {
                    if (this.gateConnector.convertedValue)
                    {
                        if (now > due_time)
                        {
                            this.PartialLapAndPublish();
                            // due_time advances from its old value, not from now, so after a pause
                            // each later call publishes once and moves it one period on. Example:
                            // with a 10 s period, due_time at t+10 s and now at t+35 s, three
                            // successive calls each publish before due_time reaches t+40 s.
                            switch (auto_update_uom)
                            {
                                case TimeUomType.seconds: due_time = due_time.AddSeconds(auto_update_factor); break;
                                case TimeUomType.minutes: due_time = due_time.AddMinutes(auto_update_factor); break;
                                case TimeUomType.hours: due_time = due_time.AddHours(auto_update_factor); break;
                                case TimeUomType.milliseconds: due_time = due_time.AddMilliseconds(auto_update_factor); break;
                            }
                        }
                    }
                }
                else
                {
                    if (now > due_time)
                    {
                        this.PartialLapAndPublish();
                        switch (auto_update_uom)
                        {
                            case TimeUomType.seconds: due_time = due_time.AddSeconds(auto_update_factor); break;
                            case TimeUomType.minutes: due_time = due_time.AddMinutes(auto_update_factor); break;
                            case TimeUomType.hours: due_time = due_time.AddHours(auto_update_factor); break;
                            case TimeUomType.milliseconds: due_time = due_time.AddMilliseconds(auto_update_factor); break;
                        }
                    }
                }
            }

            // Saves the state once a minute while running, on the same catch-up schedule, whether
            // or not reboot_survive is set.
            if (running && now > save_due_time)
            {
                this.saveDataToStorage();
                save_due_time = save_due_time.AddMinutes(1);
            }
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            bool recalcNode = false;
            bool force_out = false;
            bool decisionMade = false;
            // With a gate, a gate turning true recalculates only when its recalculate_node flag is
            // set; it then carries its force_out flag and acts as a read request below. While the
            // gate is true, other inputs always recalculate. A gate turning false stops the
            // session without a lap, so the open interval is not added. Without a gate, every
            // change recalculates.
            if (gateEnabled)
            {
                if (this.gateConnector.convertedValue)
                {
                    if (trigger == this.gateConnector)
                    {
                        if (gateConnector.recalculate_node)
                        {
                            recalcNode = true;
                            decisionMade = true;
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
                        this.running = false;
                    }
                }
            }
            else
            {
                recalcNode = true;
            }
            // The reset input is checked on every change, whatever the gate decided. If a session
            // is running, it is ended, the outputs are cleared and handling continues. If none is
            // running, the call returns, so nothing can start while reset is held true.
            if (((LogicInputConnector)_inputConnectors[1]).convertedValue)
            {
                if (running)
                {
                    running = false;
                    this.total_time = 0;
                    _outputConnectors[0].data = 0.0;
                    _outputConnectors[1].data = null;
                    counting_start_date = DateTime.MinValue;
                }
                else
                {
                    return;
                }
            }
            if (!recalcNode)
                return;
            LogicInputConnector li = (LogicInputConnector)trigger;

            if (!li.triggerConditionSatisfied)
                return;

            if (trigger == _inputConnectors[0])
            {                
                // A true start input opens a new interval. A false one, when running, closes it
                // with a lap that adds the interval to total_time but leaves running set.
                if (li.convertedValue)
                {
                    restartRunning();
                }
                else if(running)
                {
                    if(force_out)
                    {
                        // When force_out is set, both outputs' backing fields are set to null
                        // before the lap publishes fresh values.
                        _outputConnectors[0]._data = null;
                        _outputConnectors[1]._data = null;
                    }
                    this.LapAndPublish();
                }                
            }
            else if (trigger == _inputConnectors[2])
            {
                // A read request while running publishes the total plus the open interval without
                // changing total_time; while not running, it publishes 0.0 and a null date.
                if (li.convertedValue)
                {
                    if(running)
                    {
                        if (force_out)
                        {
                            _outputConnectors[0]._data = null;
                            _outputConnectors[1]._data = null;
                        }

                        this.PartialLapAndPublish();
                    }
                    else
                    {
                        _outputConnectors[0].data = 0.0;
                        _outputConnectors[1].data = null;
                    }
                }
            } 
            else if(decisionMade && li.convertedValue)
            {
                // Reached when the gate turned true with recalculate_node set; the gate itself
                // then acts as a read request.
                if (running)
                {
                    if (force_out)
                    {
                        _outputConnectors[0]._data = null;
                        _outputConnectors[1]._data = null;
                    }

                    this.PartialLapAndPublish();
                }
            }
        }

        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            // Each execution starts with a fresh session dated now, after which storage may
            // replace the total and date and mark the session running.
            running = false;
            total_time = 0;
            counting_start_date = now;
            if (reboot_survive)
                this.loadDataFromStorage();
            
            // Both timers start at now: the save is due one minute later and the first automatic
            // publish one period later.
            due_time = now;
            save_due_time = now.AddMinutes(1);

            _outputConnectors[0].data = this.total_time;
            _outputConnectors[1].data = this.counting_start_date;

            if (auto_update)
            {
                switch (auto_update_uom)
                {
                    case TimeUomType.seconds: due_time = due_time.AddSeconds(auto_update_factor); break;
                    case TimeUomType.minutes: due_time = due_time.AddMinutes(auto_update_factor); break;
                    case TimeUomType.hours: due_time = due_time.AddHours(auto_update_factor); break;
                    case TimeUomType.milliseconds: due_time = due_time.AddMilliseconds(auto_update_factor); break;
                }
            }
        }

        private void restartRunning()
        {
            // Every start moves start_time, so the counted interval begins now;
            // counting_start_date is kept unless a reset cleared it to MinValue.
            start_time = TimeConf.NowExt();
            if(counting_start_date == DateTime.MinValue)
                counting_start_date = TimeConf.NowExt();
            
            // Only the first start of a session publishes 0.0 and the date and sets running; later
            // starts in the same session leave the outputs alone.
            if (!running)
            {
                _outputConnectors[0].data = 0.0;
                _outputConnectors[1].data = this.counting_start_date;
                running = true;
            }
        }

        private void LapAndPublish()
        {
            DateTime now = TimeConf.NowExt();
            // Example: with time_uom in minutes, 90 s since start_time adds 1.5 to total_time.
            // start_time then moves to now, so the next lap counts only newer time.
            TimeSpan ts = now - start_time;
            start_time = now;
            double v = 0;
            switch (time_uom)
            {
                case TimeUomType.milliseconds: v = ts.TotalMilliseconds; break;
                case TimeUomType.seconds: v = ts.TotalSeconds; break;
                case TimeUomType.minutes: v = ts.TotalMinutes; break;
                case TimeUomType.hours: v = ts.TotalHours; break;
            }
            total_time += v;
            _outputConnectors[0].data = total_time;
            _outputConnectors[1].data = this.counting_start_date;
            // Every lap saves the state and pushes the periodic save a minute ahead.
            this.saveDataToStorage();
            save_due_time = now.AddMinutes(1);
        }
        private void PartialLapAndPublish()
        {
            // Only reads: total_time and start_time are left as they are, and the open interval is
            // added only while input 0 is true.
            if (((LogicInputConnector)_inputConnectors[0]).convertedValue)
            {
                DateTime now = TimeConf.NowExt();
                TimeSpan ts = now - start_time;
                double v = 0;
                switch (time_uom)
                {
                    case TimeUomType.milliseconds: v = ts.TotalMilliseconds; break;
                    case TimeUomType.seconds: v = ts.TotalSeconds; break;
                    case TimeUomType.minutes: v = ts.TotalMinutes; break;
                    case TimeUomType.hours: v = ts.TotalHours; break;
                }
                double tt = total_time + v;
                _outputConnectors[0].data = tt;
                _outputConnectors[1].data = this.counting_start_date;
            }           
            else
            {
                _outputConnectors[0].data = total_time;
                _outputConnectors[1].data = this.counting_start_date;
            }           
        }

        private void loadDataFromStorage()
        {
            // Does nothing without a storage reader; a missing key leaves the fresh session from
            // prepareNodeForExecution.
            if (LogicNetwork.getValueFromStorage == null)
                return;

            string val = LogicNetwork.getValueFromStorage("ln_" + this.GUID);
            if (val != null)
            {
                try
                {
                    // Each field that fails to parse keeps its current value, yet any stored value
                    // with at least two fields marks the session running. Other exceptions are
                    // swallowed.
                    string[] vals = val.Split(new string[] { "|" }, StringSplitOptions.None);
                    if (vals.Length >= 2)
                    {
                        // 123.34|232812322
                        double tt;
                        if (Double.TryParse(vals[0], System.Globalization.NumberStyles.Any,
     System.Globalization.CultureInfo.InvariantCulture, out tt))
                        {
                            total_time = tt;
                        }
                        long l;
                        if (Int64.TryParse(vals[1], out l))
                        {
                            counting_start_date = TimeConf.UnixTimeStampToDateTime(l).ToLocalTime();
                        }
                        running = true;
                    }

                }
                catch { }
            }
        }

        private void saveDataToStorage()
        {
            if (LogicNetwork.getValueFromStorage == null)
                return;

            // Writes the layout loadDataFromStorage reads: the total in invariant culture, then
            // the start date as a whole-number Unix timestamp, with the cast dropping any
            // fraction.
            string val = this.total_time.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|" + ((long)TimeConf.DateTimeToUnixTimestamp(this.counting_start_date)).ToString();            
            LogicNetwork.setValueToStorage("ln_" + this.GUID, val);       
        }
    }
}
