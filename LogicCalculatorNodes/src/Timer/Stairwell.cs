/*
 * Stairwell-light timer. An ON on logic input 0 switches output 0 on for on_duration in
 * duration_uom, and output 1 turns on time_for_warn (in warn_uom) before the off time as a
 * warning. conn_dataChanged handles the gate, the start input and analog input 1, which replaces
 * on_duration and recomputes the off time of a running period. TimedAction, called with the
 * current time, ends the period, raises the warning and, if enabled, writes the time left to
 * output 2 every update_interval seconds. Settings are read from XML attributes with defaults and
 * written back under the same names.
 */
using System;
using System.Xml;

using LogicCalculator.Nodes;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Timer
{
    /// <summary>
    /// running is true from startRunning until an OFF, the gate going OFF or the off time clears
    /// it; warn_running can only become true while running and is cleared whenever running ends.
    /// </summary>
    public class Stairwell : GenericTimerNode
    {
        /// <summary>
        /// Length of the ON period in duration_uom units; analog input 1 also overwrites it at run
        /// time.
        /// </summary>
        public int on_duration;
        /// <summary>
        /// Warning lead before the off time, in warn_uom units.
        /// </summary>
        public int time_for_warn;
        /// <summary>
        /// When true, an ON while already running restarts the whole period from now; when false it
        /// is ignored.
        /// </summary>
        public bool retrigger;
        /// <summary>
        /// When true, an OFF on input 0 ends a running period early; when false the period runs to
        /// its off time.
        /// </summary>
        public bool manualOFF;
        public TimeUomType duration_uom;
        public TimeUomType warn_uom;

        /// <summary>
        /// start_time is kept so a new on_duration can be measured from the original start;
        /// warn_time and off_time are absolute moments compared against the now passed to
        /// TimedAction.
        /// </summary>
        private DateTime start_time;
        private DateTime warn_time;
        private DateTime off_time;

        private bool running;
        private bool warn_running;

        public bool show_time_left;
        public TimeUomType time_left_uom;
        /// <summary>
        /// Seconds between time-left updates on output 2.
        /// </summary>
        public int update_interval;
        private DateTime update_time;

        public Stairwell()
        {
            // Input 0 is the logic start input and input 1 the analog duration input, matching the
            // types getInputTypeForIndex gives for positions 0 and 1.
            LogicInputConnector conn0 = new LogicInputConnector();
            conn0.index = getNextAvailableInputIndex();
            conn0.parentNode = this;
            _inputConnectors[conn0.index] = conn0;

            AnalogInputConnector conn1 = new AnalogInputConnector();
            conn1.index = getNextAvailableInputIndex();
            conn1.parentNode = this;
            _inputConnectors[conn1.index] = conn1;

            num_of_outputs = 2;
        }

        /// <summary>
        /// Connector type by position in the XML: position 1 is analog, every other position is
        /// logic.
        /// </summary>
        public System.Type getInputTypeForIndex(int index)
        {
            if (index == 1) return typeof(AnalogInputConnector);
                return typeof(LogicInputConnector);
        }

        /// <summary>
        /// Positions 0 and 1 are logic outputs (on and warning); any further output, such as the
        /// time-left value, is generic.
        /// </summary>
        public Type getOutputTypeForIndex(int index)
        {
            if (index <2) return typeof(LogicOutputConnector);
            else return typeof(GenericOutputConnector);
        }

        public override void InitWithXml(System.Xml.XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlNode input_nodes = XmlCfg["Inputs"];
            if (input_nodes != null)
            {
                int i = 0;// index
                foreach (XmlNode node in input_nodes)
                {
                    // The type is chosen by the child's position in the XML but stored under the
                    // index it reads, so saved inputs must be in index order for the types to line
                    // up.
                    InputConnector connector = (InputConnector)Activator.CreateInstance(getInputTypeForIndex(i));//创建连接器实例
                    connector.parentNode = this;
                    connector.InitWithXml(node);
                    _inputConnectors[connector.index] = connector;//根据index，装载的 connector
                    ++i;
                }
            }
            //===
            XmlNode output_nodes = XmlCfg["Outputs"];
            if (output_nodes != null)
            {
                int i = 0;//index
                foreach (XmlNode node in output_nodes)
                {
                    OutputConnector connector = (OutputConnector)Activator.CreateInstance(getOutputTypeForIndex(i));
                    connector.parentNode = this;
                    connector.InitWithXml(node);
                    _outputConnectors[connector.index] = connector;
                    ++i;
                }
            }
            //======
            XmlAttribute attr = XmlCfg.Attributes["duration_uom"];
            // Defaults: 5 minutes on, 30 seconds warning, retrigger and manual OFF on, time left
            // off, in seconds, every 5 seconds. Flags accept "1" or "true" in any case and treat
            // anything else as false; non-numeric numbers make int.Parse throw.
            if (attr != null) duration_uom = (TimeUomType)int.Parse(XmlCfg.Attributes["duration_uom"].Value);
            else duration_uom = TimeUomType.minutes;
            attr = XmlCfg.Attributes["on_duration"];
            if (attr != null) on_duration = int.Parse(attr.Value);
            else on_duration = 5;

            attr = XmlCfg.Attributes["warn_uom"];
            if (attr != null) warn_uom = (TimeUomType)int.Parse(attr.Value);
            else warn_uom = TimeUomType.seconds;
            attr = XmlCfg.Attributes["time_warn"];    
            if (attr != null) time_for_warn = int.Parse(attr.Value);
            else time_for_warn = 30;

            attr = XmlCfg.Attributes["retrigger"];
            if (attr != null) retrigger = (attr.Value == "1" || attr.Value.ToLower() == "true");
            else retrigger = true;

            attr = XmlCfg.Attributes["manualOFF"];
            if (attr != null) manualOFF = (attr.Value == "1" || attr.Value.ToLower() == "true");
            else manualOFF = true;

            attr = XmlCfg.Attributes["show_time_left"];
            if (attr != null) show_time_left = (attr.Value == "1" || attr.Value.ToLower() == "true");
            else show_time_left = false;

            attr = XmlCfg.Attributes["time_left_uom"];
            if (attr != null) time_left_uom = (TimeUomType)int.Parse(XmlCfg.Attributes["time_left_uom"].Value);
            else time_left_uom = TimeUomType.seconds;

            attr = XmlCfg.Attributes["update_interval"];
            if (attr != null) update_interval = int.Parse(attr.Value);
            else update_interval = 5;
        }

        public override void saveXmlNode(ref System.Xml.XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            // Enums are saved as integers and flags as "1" or "0", the forms InitWithXml reads
            // back.
            XmlCfg.SetAttribute("duration_uom", ((int)duration_uom).ToString());
            XmlCfg.SetAttribute("on_duration", on_duration.ToString());
            XmlCfg.SetAttribute("warn_uom", ((int)warn_uom).ToString());
            XmlCfg.SetAttribute("time_warn", time_for_warn.ToString());
            XmlCfg.SetAttribute("retrigger", retrigger ? "1" : "0");
            XmlCfg.SetAttribute("manualOFF", manualOFF ? "1" : "0");
            XmlCfg.SetAttribute("show_time_left", show_time_left ? "1" : "0");
            XmlCfg.SetAttribute("time_left_uom", ((int)time_left_uom).ToString());
            XmlCfg.SetAttribute("update_interval", update_interval.ToString());
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            // With the gate ON any non-gate input runs the logic. The gate turning OFF ends a
            // running period and clears both outputs, and other changes while it is OFF are
            // ignored. With the gate disabled every change runs.
            bool should_exec = false;
            if (gateEnabled)
            {
                if (this.gateConnector.convertedValue)//gate is ON
                {
                    if (trigger != this.gateConnector) 
                        should_exec = true;
                }
                else//gate is OFF
                {
                    if (trigger == this.gateConnector)
                    {
                        if (this.running)
                        {
                            this.running = false;
                            outputConnectors[0].data = false;

                            if (this.warn_running)
                            {
                                outputConnectors[1].data = false;
                                this.warn_running = false;
                            }
                        }
                    }
                }
            }
            else should_exec = true;
            
            if (!should_exec) return;

            if (trigger == this.inputConnectors[0])
            {
                LogicInputConnector trigger_conn = (LogicInputConnector)trigger;
                if (!trigger_conn.triggerConditionSatisfied) return; //sleep-window constrictions

                // An ON while idle always starts a period; while running it restarts only when
                // retrigger is set.
                if (trigger_conn.convertedValue)//ON
                {
                    if (this.running)
                    {
                        if (this.retrigger) this.startRunning();
                    }
                    else this.startRunning();
                }
                else//OFF
                {
                    // An OFF while idle still drives output 0 false.
                    if (this.running)
                    {
                        if (this.manualOFF)
                        {
                            this.running = false;
                            outputConnectors[0].data = false;

                            if (this.warn_running)
                            {
                                outputConnectors[1].data = false;
                                this.warn_running = false;
                            }
                        }
                        //else do not allow manual OFF
                    }
                    else outputConnectors[0].data = false;
                }
            }
            else if (trigger == this.inputConnectors[1])
            {
                // The analog value is truncated to an int, so 7.9 becomes 7.
                int val = (int)((AnalogInputConnector)trigger).convertedValue;

                // Only a changed value matters. A running period gets a new off time from its
                // original start, and the TimedAction call below applies it at once. For example,
                // after 4 minutes, a new value of 3 minutes ends the period immediately.
                if (this.on_duration != val)
                {
                    this.on_duration = val;

                    if (this.running)
                    {
                        switch (this.duration_uom)
                        {
                            case TimeUomType.milliseconds:
                                this.off_time = this.start_time.AddMilliseconds(this.on_duration);
                                break;
                            case TimeUomType.seconds:
                                this.off_time = this.start_time.AddSeconds(this.on_duration);
                                break;
                            case TimeUomType.minutes:
                                this.off_time = this.start_time.AddMinutes(this.on_duration);
                                break;
                            case TimeUomType.hours:
                                this.off_time = this.start_time.AddHours(this.on_duration);
                                break;
                        }
                        this.TimedAction(0, DateTime.Now);
                    }
                }
            }  
        }

        public override void TimedAction(int timestamp, DateTime now)
        {
            if (this.running)
            {
                // The comparison is strict, so at exactly off_time the output is still on.
                if (now > off_time)
                {
                    this.running = false;
                    outputConnectors[0].data = false;

                    if (this.warn_running)
                    {
                        outputConnectors[1].data = false;
                        this.warn_running = false;
                    }
                }
                else
                {
                    // The warning output is set only once per period; warn_running stops it being
                    // rewritten on every tick.
                    if (now > this.warn_time)
                    {
                        if (!this.warn_running)
                        {
                            outputConnectors[1].data = true;
                            this.warn_running = true;
                        }
                    }
                    // The next update is scheduled from the tick time, while the time left is
                    // measured from a fresh DateTime.Now.
                    if (show_time_left && now > this.update_time)
                    {
                        this.update_time = now.AddSeconds(update_interval);

                        DateTime now2 = System.DateTime.Now;
                        TimeSpan diff = this.off_time - now2;
                        //output time_left in needed format
                        switch (this.time_left_uom)
                        {
                            case TimeUomType.milliseconds:
                                // Milliseconds and seconds are rounded and minutes and hours are
                                // fractional: 90.4 seconds left gives 90 in seconds or about 1.507
                                // in minutes.
                                outputConnectors[2].data = System.Math.Round(diff.TotalMilliseconds);
                                break;
                            case TimeUomType.seconds:
                                outputConnectors[2].data = System.Math.Round(diff.TotalSeconds);
                                break;
                            case TimeUomType.minutes:
                                outputConnectors[2].data = diff.TotalMinutes;
                                break;
                            case TimeUomType.hours:
                                outputConnectors[2].data = diff.TotalHours;
                                break;
                        }
                    }
                }
            }
        }

        void startRunning()
        {
            // Restarts from scratch on every call, which is what a retrigger relies on. For
            // example, with 5 minutes on and 30 seconds warning, a start at t gives off at t+5 min
            // and warning at t+4 min 30 s.
            DateTime now = TimeConf.NowExt();
            this.start_time = now;
            outputConnectors[1].data = false;
            warn_running = false;

            switch (this.duration_uom)
            {
                case TimeUomType.milliseconds:
                    this.off_time = this.start_time.AddMilliseconds(this.on_duration);
                    break;
                case TimeUomType.seconds:
                    this.off_time = this.start_time.AddSeconds(this.on_duration);
                    break;
                case TimeUomType.minutes:
                    this.off_time = this.start_time.AddMinutes(this.on_duration);
                    break;
                case TimeUomType.hours:
                    this.off_time = this.start_time.AddHours(this.on_duration);
                    break;
            }
            switch (this.warn_uom)
            {
                case TimeUomType.milliseconds:
                    this.warn_time = this.off_time.AddMilliseconds(-this.time_for_warn);
                    break;
                case TimeUomType.seconds:
                    this.warn_time = this.off_time.AddSeconds(-this.time_for_warn);
                    break;
                case TimeUomType.minutes:
                    this.warn_time = this.off_time.AddMinutes(-this.time_for_warn);
                    break;
                case TimeUomType.hours:
                    this.warn_time = this.off_time.AddHours(-this.time_for_warn);
                    break;
            }

            // The first time-left update is due update_interval seconds after the start.
            if (show_time_left) this.update_time = this.start_time.AddSeconds(update_interval);

            outputConnectors[0].data = true;
            this.running = true;
        }

    }
}
