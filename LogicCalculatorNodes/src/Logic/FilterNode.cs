/*
 * Filters and optionally delays one logic signal. Each accepted change on input 0 is mapped by
 * filter_type to a value to send, to nothing, or to the inverse of the current output.
 * conn_dataChanged either writes output 0 at once or stores the value in val_to_send, sets
 * due_time and marks running. TimedAction, polled from outside, then finishes the delayed send.
 * InitWithXml and saveXmlNode read and write the four settings as integer attributes with the same
 * names, so a saved node loads back with the same settings.
 */
using System;
using System.Xml;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Logic
{
    public class FilterNode : GenericLogicNode
    {
        /// <summary>
        /// Settings read by InitWithXml. delay_type and filter_type pick the branches in
        /// evaluateDelay and conn_dataChanged, while delay_timebase and delay_factor give the
        /// length of a delay.
        /// </summary>
        public LogicFilterDelayType delay_type;
        public TimeUomType delay_timebase;
        public int delay_factor;
        public LogicFilterType filter_type;

        /// <summary>
        /// Value chosen by the last accepted change; TimedAction sends it when a delay ends.
        /// </summary>
        public bool val_to_send;
        /// <summary>
        /// True from the moment a delay starts until TimedAction sends the pending value.
        /// </summary>
        private bool running = false;
        /// <summary>
        /// Moment a delayed send becomes due, set by computeDueTime.
        /// </summary>
        private DateTime due_time;

        public FilterNode()
            : base()
        {
            // One input and one output; conn_dataChanged reads key 0 of each.
            num_of_inputs = 1;
            num_of_outputs = 1;
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            // Each attribute is parsed as an integer and cast, and a missing one takes a default.
            // Text that is not an integer makes Int32.Parse throw FormatException. A number
            // matching no enum member is kept and later falls through the switches: an unmatched
            // filter_type computes nothing, and an unmatched delay_type sends without delay.
            XmlAttribute attr = XmlCfg.Attributes["filter_type"];
            if (attr != null)
            {
                filter_type = (LogicFilterType)Int32.Parse(attr.Value);
            }
            else
            {
                filter_type = LogicFilterType.pass_all;
            }

            attr = XmlCfg.Attributes["delay_type"];
            if (attr != null)
            {
                delay_type = (LogicFilterDelayType)Int32.Parse(attr.Value);
            }
            else
            {
                delay_type = LogicFilterDelayType.no_use;
            }

            attr = XmlCfg.Attributes["delay_uom"];
            if (attr != null)
            {
                delay_timebase = (TimeUomType)Int32.Parse(attr.Value);
            }
            else
            {
                delay_timebase = TimeUomType.seconds;
            }

            attr = XmlCfg.Attributes["delay"];
            if (attr != null)
            {
                delay_factor = Int32.Parse(attr.Value);
            }
            else
            {
                delay_factor = 0;
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            // Enums are written as their integer values, the form InitWithXml parses back.
            XmlCfg.SetAttribute("filter_type", ((int)filter_type).ToString());
            XmlCfg.SetAttribute("delay_type", ((int)delay_type).ToString());
            XmlCfg.SetAttribute("delay_uom", ((int)delay_timebase).ToString());
            XmlCfg.SetAttribute("delay", delay_factor.ToString());
        }

        /// <summary>
        /// Returns true when the pending value must wait. use_always delays every value, use_if0
        /// only false and use_if1 only true; no_use and any other setting send at once.
        /// </summary>
        public bool evaluateDelay(bool val)
        {
            bool ret = false;
            switch (delay_type)
            {
                case LogicFilterDelayType.use_always:
                    ret = true;
                    break;
                case LogicFilterDelayType.use_if0:
                    if (val_to_send == false)
                        ret = true;
                    break;
                case LogicFilterDelayType.use_if1:
                    if (val_to_send == true)
                        ret = true;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Polled externally; sends val_to_send once due_time is reached. A newer value to send
        /// while running overwrites val_to_send and due_time, so only the latest value goes out.
        /// </summary>
        public override void TimedAction(int timestamp, DateTime now)
        {
            if (running)
            {
                if (now >= due_time)
                {
                    // Cleared first so the pending value is sent once; later polls do nothing
                    // until a new delay starts.
                    running = false;
                    _outputConnectors[0].data = val_to_send;
                    // Removes the label shown when the delay began.
                    this.HideLabelForNode();
                }
            }
        }

        /// <summary>
        /// Due time is the current time from TimeConf.NowExt plus delay_factor units of
        /// delay_timebase. For example 5 with seconds gives now plus five seconds, and 5 with
        /// milliseconds gives now plus five milliseconds. A timebase outside the four cases leaves
        /// due_time at its previous value.
        /// </summary>
        private void computeDueTime()
        {
            DateTime now = TimeConf.NowExt();
            switch (delay_timebase)
            {
                case TimeUomType.milliseconds:
                    due_time = now.Add(new TimeSpan(0, 0, 0, 0, delay_factor));
                    break;
                case TimeUomType.seconds:
                    due_time = now.Add(new TimeSpan(0, 0, 0, delay_factor,0));
                    break;
                case TimeUomType.minutes:
                    due_time = now.Add(new TimeSpan(0, 0, delay_factor, 0));
                    break;
                case TimeUomType.hours:
                    due_time = now.Add(new TimeSpan(0, delay_factor, 0, 0));
                    break;
            }
        }



        /// <summary>
        /// With the gate enabled and false nothing is computed. With force_out on a recalculating
        /// gate, force is set and the immediate write below clears the stored output first.
        /// </summary>
        public override void conn_dataChanged(InputConnector trigger)
        {
            bool calculate_result = false;
            bool force = false;
            //i'll first check if the node is enabled to be calculated
            if (gateEnabled)
            {
                var gateConn = gateConnector;
                if (gateConn.convertedValue)
                {
                    //if i change a data that was already in the node (connected to the input before),
                    //i want to enable the recalculate of this node only if the gate is set to "recalculate on connect"
                    //if it was not in there before (it's the gate connector),  enable the recalculate
                    if (trigger == gateConn)
                    {
                        if (gateConn.recalculate_node)
                        {
                            calculate_result = true;
                            if (gateConn.force_out)
                                force = true;
                        }
                    }
                    else
                    {
                        calculate_result = true;
                    }
                }
            }
            else
            {
                calculate_result = true;
            }

            // Checked for every trigger, after the gate decision but before it is used, so a
            // change whose trigger condition fails never reaches the filter.
            if (!((LogicInputConnector)trigger).triggerConditionSatisfied)
                return;

            if (calculate_result)
            {
                bool to_send_raw = false;

                bool value_changed = false;

                // The filter works on input 0's value, whichever connector fired.
                bool val_demanded = ((LogicInputConnector)_inputConnectors[0]).convertedValue;
                bool calculated = false;

                LogicOutputConnector out_conn = (LogicOutputConnector)_outputConnectors[0];

                // An output never written yet counts as false, so a first toggle sends true.
                bool curr_out_val = false;
                if (out_conn.data != null)
                {
                    curr_out_val = (bool)out_conn.data;
                }



                // Each case sets calculated only when it produces a value, and cases that leave it
                // false drop the change. For example _1toggle0stop with input true and output true
                // sends false, and with input false sends nothing; _1send00send1 sends the inverse
                // of the input.
                switch (filter_type)
                {
                    case LogicFilterType._1pass0stop:
                        if (val_demanded)
                        {
                            calculated = true;
                            to_send_raw = true;
                        }
                            

                        break;
                    case LogicFilterType._1send00send1:
                        calculated = true;
                        if (val_demanded)
                        {
                            to_send_raw = false;
                        }
                        else
                        {
                            to_send_raw = true;
                        }


                        break;
                    case LogicFilterType._1send00stop:
                        if (val_demanded)
                        {
                            calculated = true;
                            to_send_raw = false;
                        }


                        break;
                    case LogicFilterType._1stop0pass:
                        if (val_demanded == false)
                        {
                            calculated = true;
                            to_send_raw = false;
                        }

                        break;
                    case LogicFilterType._1stop0send1:
                        if (val_demanded == false)
                        {
                            calculated = true;
                            to_send_raw = true;
                        }
                        break;
                    case LogicFilterType._1stop0toggle:
                        if (val_demanded == false)
                        {
                            calculated = true;
                            to_send_raw = !curr_out_val;
                        }

                        break;
                    case LogicFilterType._1toggle0stop:
                        if (val_demanded)
                        {
                            calculated = true;
                            to_send_raw = !curr_out_val;
                        }
                        break;
                    case LogicFilterType._1toggle0toggle:
                        calculated = true;
                        to_send_raw = !curr_out_val;
                        break;
                    case LogicFilterType.pass_all:
                        calculated = true;
                        to_send_raw = val_demanded;
                        break;
                }


                if (calculated)
                {
                    // on_out_change sends only a value that differs from the current output,
                    // on_input_telegram sends every computed value, and any other mode sends
                    // nothing.
                    switch (out_conn.out_send_mode)
                    {
                        case LogicOutputSendType.on_out_change:
                            if (to_send_raw != curr_out_val)
                            {
                                value_changed = true;
                            }
                            break;
                        case LogicOutputSendType.on_input_telegram:
                            value_changed = true;
                            break;
                    }
                }

                if (value_changed)
                {
                    // Set before evaluateDelay, which tests this field, and kept for TimedAction to
                    // send later; a stopped or unchanged value leaves a pending one as it is.
                    val_to_send = to_send_raw;

                    // A delayed value returns here without writing; TimedAction sends it once
                    // due_time has passed.
                    if (evaluateDelay(to_send_raw))
                    {
                        computeDueTime();
                        this.running = true;
                        this.ShowLabelForNode("Delaying output...");
                        return;
                    }

                    // With force, the stored _data is cleared before the data setter runs.
                    if (force)
                        _outputConnectors[0]._data = null;
                    _outputConnectors[0].data = val_to_send;
                }
            }
        }

    }
}
