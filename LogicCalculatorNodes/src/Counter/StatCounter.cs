/*
 * Turns a cumulative meter reading into consumption figures for the current day, week, month and
 * year, and for the last completed one of each. Each period keeps a baseline, which is the reading
 * when that period began. conn_dataChanged records readings from input 0, TimedAction calls
 * checkTimeTable to move baselines at period boundaries, and updateOutputs publishes reading minus
 * baseline. State is kept as one pipe-separated string per node in LogicNetwork storage.
 * prepareNodeForExecution must run first so loadDataFromStorage can restore that state and catch
 * up on periods missed while stopped, or ResetCounter starts fresh.
 */
using System;
using System.Text;
using System.Xml;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Counter
{
    public class StatCounter : GenericCounterNode
    {
        public bool auto_refresh = true;
        /// <summary>
        /// Saved to XML as a tick count; the default is two minutes.
        /// </summary>
        public TimeSpan refresh_rate = new TimeSpan(0, 2, 0);
        
        /// <summary>
        /// Most recent meter reading from input 0; it only changes while running is true, and is
        /// also the value restored from storage.
        /// </summary>
        private double _last_value = 0;

        /// <summary>
        /// Baselines: the meter reading at the start of the current day, week, month and year.
        /// Current-period outputs are _last_value minus these, e.g. a reading of 1500 with a day
        /// baseline of 1420 gives 80 on output 0.
        /// </summary>
        private double _stat_day = 0;
        private double _stat_week = 0;
        private double _stat_month = 0;
        private double _stat_year = 0;

        /// <summary>
        /// Consumption of the last completed day, week, month and year, fixed when checkTimeTable
        /// or loadDataFromStorage rolls a period over and zeroed by ResetCounter.
        /// </summary>
        private double _stat_last_day = 0;
        private double _stat_last_week = 0;
        private double _stat_last_month = 0;
        private double _stat_last_year = 0;

        /// <summary>
        /// Time of the last reset, published on output 8; MinValue means never set.
        /// </summary>
        private DateTime _period_start_date = DateTime.MinValue;

        /// <summary>
        /// Counts TimedAction calls since the last timetable check; the check runs when it reaches
        /// timeout.
        /// </summary>
        private int _timedAction_counter = 0;

        /// <summary>
        /// Number of TimedAction calls between timetable checks; starts at 15 and is recomputed
        /// after each check.
        /// </summary>
        private int timeout = 15; //run timed action start after 15 seconds
        /// <summary>
        /// Time of the last hour change or two-minute save seen by checkTimeTable; starting at
        /// MinValue makes the first check both refresh and save, unless loadDataFromStorage has set
        /// it to the load time.
        /// </summary>
        private DateTime last_statistic_update = DateTime.MinValue;
        
        /// <summary>
        /// Reset input value from the previous event, used to act only on a false-to-true edge.
        /// </summary>
        private bool last_reset_val = false;

        /// <summary>
        /// While true, outputs 0 to 7 are left alone and period rollovers are skipped; a successful
        /// load or ResetCounter clears it.
        /// </summary>
        private bool initializing = false;
        /// <summary>
        /// Whether readings from input 0 are accepted; follows the gate when one is enabled,
        /// otherwise true after prepareNodeForExecution.
        /// </summary>
        private bool running = false;

        public StatCounter() : base()
        {
            //inputConnectors[0] Value

            //inputConnectors[1] Reset

            //inputConnectors[2] Update 
            
            //outputConnectors[0] Counter day
            //outputConnectors[1] Counter week
            //outputConnectors[2] Counter month
            //outputConnectors[3] Counter year

            //outputConnectors[4] Counter last day
            //outputConnectors[5] Counter last week
            //outputConnectors[6] Counter last month
            //outputConnectors[7] Counter last year

            //outputConnectors[8] Timestamp (period start)
                                                
            var analogInConnector = new AnalogInputConnector();
            // Indexes are handed out in creation order, so the value, reset and update inputs must
            // be created in this sequence to get indexes 0, 1 and 2, which conn_dataChanged
            // compares against.
            analogInConnector.index = getNextAvailableInputIndex();
            analogInConnector.parentNode = this;
            _inputConnectors[analogInConnector.index] = analogInConnector;

            var logicInConnReset = new LogicInputConnector();
            logicInConnReset.index = getNextAvailableInputIndex();
            logicInConnReset.parentNode = this;
            _inputConnectors[logicInConnReset.index] = logicInConnReset;
                        
            var logicInConnUpdate = new LogicInputConnector();
            logicInConnUpdate.index = getNextAvailableInputIndex();
            logicInConnUpdate.parentNode = this;
            _inputConnectors[logicInConnUpdate.index] = logicInConnUpdate;
            
            // The eight analog outputs take indexes 0 to 7 in order; updateOutputs and
            // getOutputTypeForIndex rely on that layout.
            var analogOutcon1 = new AnalogOutputConnector();
            analogOutcon1.index = getNextAvailableOutputIndex();
            analogOutcon1.parentNode = this;
            _outputConnectors[analogOutcon1.index] = analogOutcon1;

            var analogOutcon2 = new AnalogOutputConnector();
            analogOutcon2.index = getNextAvailableOutputIndex();
            analogOutcon2.parentNode = this;
            _outputConnectors[analogOutcon2.index] = analogOutcon2;

            var analogOutcon3 = new AnalogOutputConnector();
            analogOutcon3.index = getNextAvailableOutputIndex();
            analogOutcon3.parentNode = this;
            _outputConnectors[analogOutcon3.index] = analogOutcon3;
                        
            var analogOutcon4 = new AnalogOutputConnector();
            analogOutcon4.index = getNextAvailableOutputIndex();
            analogOutcon4.parentNode = this;
            _outputConnectors[analogOutcon4.index] = analogOutcon4;

            var analogOutcon5 = new AnalogOutputConnector();
            analogOutcon5.index = getNextAvailableOutputIndex();
            analogOutcon5.parentNode = this;
            _outputConnectors[analogOutcon5.index] = analogOutcon5;

            var analogOutcon6 = new AnalogOutputConnector();
            analogOutcon6.index = getNextAvailableOutputIndex();
            analogOutcon6.parentNode = this;
            _outputConnectors[analogOutcon6.index] = analogOutcon6;

            var analogOutcon7 = new AnalogOutputConnector();
            analogOutcon7.index = getNextAvailableOutputIndex();
            analogOutcon7.parentNode = this;
            _outputConnectors[analogOutcon7.index] = analogOutcon7;

            var analogOutcon8 = new AnalogOutputConnector();
            analogOutcon8.index = getNextAvailableOutputIndex();
            analogOutcon8.parentNode = this;
            _outputConnectors[analogOutcon8.index] = analogOutcon8;

            // The ninth output carries a DateTime, so it is a generic connector rather than an
            // analog one.
            GenericOutputConnector timestampOutcon = new GenericOutputConnector();
            timestampOutcon.index = getNextAvailableOutputIndex();
            timestampOutcon.parentNode = this;
            _outputConnectors[timestampOutcon.index] = timestampOutcon;
        }


        /// <summary>
        /// Gives the connector type for the position of a child in the XML Inputs list: position 0
        /// is the analog value, every later position is logic.
        /// </summary>
        public Type getInputTypeForIndex(int index)
        {
            if (index == 0)
                return typeof(AnalogInputConnector);
            else
                return typeof(LogicInputConnector);

        }
        /// <summary>
        /// Positions 0 to 7 are analog, position 8 and beyond generic, matching the constructor.
        /// </summary>
        public Type getOutputTypeForIndex(int index)
        {
            if (index < 8)
                return typeof(AnalogOutputConnector);
            else
                return typeof(GenericOutputConnector);
        }

        #region XML-CONFIGURATION

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlAttribute att;

            att = XmlCfg.Attributes["auto_refresh"];
            if (att != null)
            {
                // Any value other than "1" turns auto_refresh off.
                auto_refresh = att.Value == "1";
            }

            att = XmlCfg.Attributes["refresh_rate"];
            if (att != null)
            {
                long lval;
                // The value is a tick count as written by saveXmlNode; an unparsable value leaves
                // the current refresh_rate.
                if (Int64.TryParse(att.Value, out lval))
                {
                    refresh_rate = new TimeSpan(lval);
                }
            }

            //Overriding IO Connector type defined in GenericInput:
            XmlNode nodesection;
            nodesection = XmlCfg["Inputs"];
            if (nodesection != null)
            {
                int i = 0;
                // Each child replaces the connector the constructor built; the type comes from the
                // child's position, while the slot comes from the index the child's own XML
                // supplies.
                foreach (XmlNode node in nodesection)
                {
                    var cTemp = (InputConnector)Activator.CreateInstance(getInputTypeForIndex(i));
                    cTemp.parentNode = this;
                    cTemp.InitWithXml(node);
                    _inputConnectors[cTemp.index] = cTemp;
                    i++;
                }
            }

            //Overriding IO Connector type defined in GenericInput:
            nodesection = XmlCfg["Outputs"];
            if (nodesection != null)
            {
                int i = 0;
                foreach (XmlNode node in nodesection)
                {
                    var cTemp = (OutputConnector)Activator.CreateInstance(getOutputTypeForIndex(i));
                    cTemp.parentNode = this;
                    cTemp.InitWithXml(node);
                    _outputConnectors[cTemp.index] = cTemp;
                    i++;
                }
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            XmlCfg.SetAttribute("auto_refresh", auto_refresh ? "1" : "0");
            // Ticks keep the full TimeSpan precision and are what InitWithXml parses back.
            XmlCfg.SetAttribute("refresh_rate", refresh_rate.Ticks.ToString());
        }

        #endregion

        public override void conn_dataChanged(InputConnector trigger)
        {

            // Readings are taken before the trigger_input check, so the meter value stays current
            // even when input 0 is not a trigger input. While initializing, the reading goes
            // through ResetCounter and becomes every baseline.
            if (trigger == _inputConnectors[0])
            {
                var valCon = (AnalogInputConnector)trigger;
                if (running)
                {
                    _last_value = valCon.convertedValue;
                    if (initializing) ResetCounter();
                    initializing = false;
                }
            }

            if (!trigger.trigger_input) return;

            bool force_out = false;

            // With a gate, a gate change only starts or stops accepting readings. force_out is set
            // only when no gate is enabled, so the reset and update handling below runs in that
            // case alone.
            if (gateEnabled)
            {
                if (trigger == gateConnector)
                {
                    if (gateConnector.convertedValue)
                    {
                        running = true;
                    }
                    else
                    {
                        running = false;
                    }
                }
            }
            else
            {
                force_out = true;
            }

            if (!force_out) return;
            
            var generic = trigger;

            if (trigger == _inputConnectors[0])
            {
            }
            else if (trigger == _inputConnectors[1])
            {
                var logic = (LogicInputConnector)generic;
                if (logic.triggerConditionSatisfied)
                {
                    // Resets only on a rising edge: reset is true now and was false on the
                    // previous event.
                    if (logic.convertedValue && last_reset_val != logic.convertedValue)
                    {
                        ResetCounter();
                    }
                }

                // Stored even when the trigger condition is not met, so an edge is measured
                // against the last value seen.
                last_reset_val = logic.convertedValue;
            }
            else if (trigger == _inputConnectors[2])
            {
                var logic = (LogicInputConnector)generic;
                if (!logic.triggerConditionSatisfied)
                    return;

                // Update true pushes the current figures to the outputs without waiting for the
                // timed check.
                if (logic.convertedValue == true)
                {
                    updateOutputs();
                }
            }

        }



        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            // Starts as initializing; the stored state read by loadDataFromStorage clears it, or
            // the first meter value does when there is none.
            initializing = true;
            running = false;

            // With a gate, readings are accepted from the start only if the gate is already true.
            if (gateEnabled)
            {
                if (gateConnector != null)
                {
                    if (gateConnector.convertedValue)
                    {
                        running = true;
                    }
                }
            }
            else
            {
                running = true;
            }

            // A successful load replaces this with the stored start, and a failed one replaces it
            // with the time of its reset.
            if (_period_start_date == DateTime.MinValue) _period_start_date = TimeConf.NowExt();
            // Loading must come before updateOutputs so the outputs show restored state; if
            // nothing valid was stored, only output 8 is written because initializing is left
            // true.
            loadDataFromStorage();
            updateOutputs();
        }

        public override void TimedAction(int timestamp, DateTime now)
        {   
            _timedAction_counter++;
            if (_timedAction_counter >= timeout)
            {
                // Example: a check at second 50 waits 10 calls for the next one, a check at second
                // 20 waits 15.
                timeout = System.Math.Min(15, 60 - now.Second);
                _timedAction_counter = 0;
                
                // Outputs are pushed only when checkTimeTable reports a refresh.
                if (checkTimeTable(now))
                {
                    updateOutputs();
                }
            }
        }

        private void updateOutputs()
        {
            // The period start is published even while initializing; the other eight outputs wait
            // for a valid baseline.
            outputConnectors[8].data = _period_start_date;
            
            if (initializing == false)
            {
                _outputConnectors[0].data = _last_value - _stat_day;
                _outputConnectors[1].data = _last_value - _stat_week;
                _outputConnectors[2].data = _last_value - _stat_month;
                _outputConnectors[3].data = _last_value - _stat_year;

                _outputConnectors[4].data = _stat_last_day;
                _outputConnectors[5].data = _stat_last_week;
                _outputConnectors[6].data = _stat_last_month;
                _outputConnectors[7].data = _stat_last_year;
            }
        }

        private Boolean checkTimeTable(DateTime now)
        {
            bool save = false;
            bool refresh = false;
            try
            {
                // Measured before last_statistic_update is changed below, for the two-minute rule.
                TimeSpan mins_from_last_stat = now - last_statistic_update;

                // A day rollover is looked for only on the first check in a new hour, and is
                // detected by a change of weekday since the last update.
                if (now.Hour != last_statistic_update.Hour)
                {
                    if (now.DayOfWeek != last_statistic_update.DayOfWeek)
                    {
                        if (initializing == false)
                        {
                            // Example: a reading of 1500 with a day baseline of 1420 records 80 as
                            // the last day's total, and 1500 becomes the new day's baseline.
                            _stat_last_day = _last_value - _stat_day;
                            _stat_day = _last_value;
                        }

                        // The week rolls over on the first new-day check that falls on a Sunday.
                        if ((int)now.DayOfWeek == (int)DayOfWeek.Sunday && initializing == false)
                        {
                            _stat_last_week = _last_value - _stat_week;
                            _stat_week = _last_value;
                        }
                        // The month rolls on the 1st; the year check is nested inside it, so the
                        // year rolls only on 1 January.
                        if (now.Day == 1)
                        {
                            if (initializing == false)
                            {
                                _stat_last_month = _last_value - _stat_month;
                                _stat_month = _last_value;
                            }
                            if (now.Month == 1)
                            {
                                if (initializing == false)
                                {
                                    _stat_last_year = _last_value - _stat_year;
                                    _stat_year = _last_value;
                                }
                            }
                        }
                        // A new day refreshes the outputs even when the rollover itself was
                        // skipped while initializing.
                        refresh = true;
                    }
                    // Any hour change is persisted.
                    save = true;
                    last_statistic_update = now;
                }

                // calculating statistics per minutes as well ...
                if (mins_from_last_stat.TotalMinutes > 2)
                {
                    // More than two minutes since the last update also refreshes and saves, so
                    // outputs and storage follow the meter between boundaries.
                    refresh = true;
                    save = true;

                    last_statistic_update = now;
                }

                if (save == true)
                {
                    saveDataToStorage();
                }

            }
            catch
            {
                //leave
            }
            // An exception ends the method with whatever refresh was set before it; nothing is
            // rethrown.
            return refresh;
        }

        private void ResetCounter()
        {
            // All baselines become the current reading, so current-period outputs restart at 0 and
            // previous-period totals are cleared; the new state is saved at once.
            initializing = false;
            _period_start_date = TimeConf.NowExt();
            _stat_day = _last_value;
            _stat_week = _last_value;
            _stat_month = _last_value;
            _stat_year = _last_value;
            _stat_last_day = 0;
            _stat_last_week = 0;
            _stat_last_month = 0;
            _stat_last_year = 0;

            saveDataToStorage();
        }

        private void loadDataFromStorage()
        {
            if (LogicNetwork.getValueFromStorage != null)
            {
                // The key is "ln_" plus the node GUID, the same one saveDataToStorage writes.
                string val = LogicNetwork.getValueFromStorage("ln_" + GUID);

                if (val != null)
                {
                    try
                    {
                        string[] parts = val.Split(new string[] { "|" }, StringSplitOptions.None);
                        // Layout: reading, save time, period start (both Unix timestamps), four
                        // baselines, four previous totals, all invariant-formatted. Fewer than 11
                        // fields, or a bad value in the first three, ends in a reset below.
                        if (parts.Length >= 11)
                        {
                            double prev_val;
                            if (Double.TryParse(parts[0], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out prev_val))
                            {
                                long curr_ts;
                                if (Int64.TryParse(parts[1], out curr_ts))
                                {
                                    DateTime curr_time = TimeConf.UnixTimeStampToDateTime(curr_ts).ToLocalTime();

                                    long period_ts;
                                    if (Int64.TryParse(parts[2], out period_ts))
                                    {
                                        _period_start_date = TimeConf.UnixTimeStampToDateTime(period_ts).ToLocalTime();
                                        _last_value = prev_val;

                                        // A field that fails to parse is set to 0 by TryParse,
                                        // without abandoning the load.
                                        Double.TryParse(parts[3], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out _stat_day);
                                        Double.TryParse(parts[4], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out _stat_week);
                                        Double.TryParse(parts[5], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out _stat_month);
                                        Double.TryParse(parts[6], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out _stat_year);
                                        Double.TryParse(parts[7], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out _stat_last_day);
                                        Double.TryParse(parts[8], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out _stat_last_week);
                                        Double.TryParse(parts[9], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out _stat_last_month);
                                        Double.TryParse(parts[10], System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out _stat_last_year);


                                        DateTime now = TimeConf.NowExt();
                                        TimeSpan elapsedTime = now - curr_time;

                                        // Catch-up for time spent stopped: a period rolls over if
                                        // its boundary was crossed since the save. Rollovers use
                                        // the stored reading, as no new one has arrived yet.
                                        if (now.DayOfWeek != curr_time.DayOfWeek || elapsedTime.TotalDays >= 1)
                                        {
                                            // Within a day, the stored reading closes out the
                                            // previous day; after a longer gap the previous-day
                                            // total is set to 0, and the week, month and year
                                            // totals follow the same rule with their own limits.
                                            if (elapsedTime.TotalDays < 1)
                                            {
                                                _stat_last_day = _last_value - _stat_day;
                                            }
                                            else
                                            {
                                                _stat_last_day = 0;
                                            }
                                            _stat_day = _last_value;

                                            // DayOfWeek counts from Sunday as 0, so a weekday
                                            // number that did not increase means a Sunday was
                                            // passed: saved on Saturday (6) and now Monday (1)
                                            // rolls the week; saved on Monday and now Wednesday
                                            // (3) does not.
                                            if ((int)now.DayOfWeek <= (int)curr_time.DayOfWeek || elapsedTime.TotalDays >= 7)
                                            {
                                                if (elapsedTime.TotalDays < 7)
                                                {
                                                    _stat_last_week = _last_value - _stat_week;
                                                }
                                                else
                                                {
                                                    _stat_last_week = 0;
                                                }
                                                _stat_week = _last_value;

                                            }
                                            // The month check contains the year check, so a year
                                            // rollover also needs a month change or a gap of at
                                            // least 30 days.
                                            if (now.Month != curr_time.Month || elapsedTime.TotalDays >= 30)
                                            {
                                                if (elapsedTime.TotalDays < 30)
                                                {
                                                    _stat_last_month = _last_value - _stat_month;
                                                }
                                                else
                                                {
                                                    _stat_last_month = 0;
                                                }
                                                _stat_month = _last_value;

                                                if (now.Year != curr_time.Year || elapsedTime.TotalDays > 365)
                                                {
                                                    if (elapsedTime.TotalDays < 365)
                                                    {
                                                        _stat_last_year = _last_value - _stat_year;
                                                    }
                                                    else
                                                    {
                                                        _stat_last_year = 0;
                                                    }
                                                    _stat_year = _last_value;

                                                }
                                            }
                                        }
                                        // Set so the first checkTimeTable does not roll the day
                                        // again within the same hour.
                                        last_statistic_update = now;

                                        // Restored baselines already match the meter, so outputs
                                        // can be published right away.
                                        initializing = false;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch {
                        //leave anyway
                    }
                }
            }

            // Reached when storage is unavailable, empty or unreadable. ResetCounter saves a fresh
            // state, then initializing is set back to true so the first live reading replaces
            // these baselines.
            ResetCounter();
            initializing = true;
        }

        private void saveDataToStorage()
        {
            if (LogicNetwork.getValueFromStorage != null)
            {
                System.Text.StringBuilder b = new System.Text.StringBuilder();

                // Fields are written in the order loadDataFromStorage reads them, with invariant
                // formatting so the decimal separator matches the parsing there.
                b.Append(_last_value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                b.Append("|");

                // The next load compares this save time with the current time to decide which
                // periods to roll over; the cast drops fractional seconds.
                b.Append(((long)TimeConf.DateTimeToUnixTimestamp(TimeConf.NowExt())).ToString());
                b.Append("|");

                b.Append(((long)TimeConf.DateTimeToUnixTimestamp(_period_start_date)).ToString());
                b.Append("|");


                b.Append(_stat_day.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                b.Append("|");

                b.Append(_stat_week.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                b.Append("|");

                b.Append(_stat_month.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                b.Append("|");

                b.Append(_stat_year.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                b.Append("|");


                b.Append(_stat_last_day.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                b.Append("|");

                b.Append(_stat_last_week.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                b.Append("|");

                b.Append(_stat_last_month.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                b.Append("|");

                b.Append(_stat_last_year.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));

                LogicNetwork.setValueToStorage("ln_" + GUID, b.ToString());

            }
        }

    }
}
