/*
 * Relay with a set, a reset and a pulse input: a rising edge on the pulse input toggles the
 * output, set drives it true and reset drives it false. When set and reset are both true, behavior
 * decides which one wins. conn_dataChanged keeps the pulse input's previous value in
 * prev_trigger_val to spot edges. When a gate is enabled, it decides whether a change is acted on.
 */
using System;
using System.Xml;

namespace LogicCalculator.Nodes.Logic
{
    public class PulseRelayNode : GenericLogicNode
    {
        /// <summary>
        /// Which value wins when set and reset are both true.
        /// </summary>
        public enum RelayBehavior
        {
            set_dom = 0,
            clear_dom = 1
        }
        public RelayBehavior behavior;

        /// <summary>
        /// Pulse input value from its previous change; kept even for events that are later ignored,
        /// so each edge is measured against the last value seen.
        /// </summary>
        private bool prev_trigger_val;

        public PulseRelayNode() : base()
        {
            //inputConnectors[0] set, dominant
            //inputConnectors[1] reset
            //inputConnectors[2] trigger

            //outputConnectors[0] Data out
        }

        #region XML-CONFIGURATION

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlAttribute att;

            att = XmlCfg.Attributes["behavior"];
            if (att != null)
            {
                RelayBehavior val;

                // Stored as the enum's integer; Int32.Parse throws on a non-number.
                int intval = Int32.Parse(att.Value);
                val = (RelayBehavior)intval;
                behavior = val;
            }
            else
            {
                behavior = RelayBehavior.set_dom;
            }

        }
        
        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("behavior", ((int)(behavior)).ToString());
        }
        #endregion

        
        public override bool EvaluateIfInputsArePopulated()
        {
            //conn_dataChanged will handle the relay logic
            return true;
        }
        

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated()) return;

            // A rising edge counts only on an event from the pulse input itself, when its value
            // differs from the last one and is now true.
            bool current_trigger_val = ((LogicInputConnector)_inputConnectors[2]).convertedValue;
            bool trigger_pos = false;
            if (trigger == _inputConnectors[2])
            {
                if (!(current_trigger_val == prev_trigger_val))
                {
                    trigger_pos = current_trigger_val;
                }
            }

            if (trigger == _inputConnectors[2])
            {
                prev_trigger_val = current_trigger_val;
            }

            if (!trigger.trigger_input) return;

            bool recalculate = false;
            bool force_out = false;

            // With a gate enabled, nothing happens while it is false; a change of the gate itself
            // recalculates only if it asks for that, and may also ask to force the output.
            if (gateEnabled)
            {
                if (gateConnector.convertedValue)
                {
                    if (trigger == gateConnector)
                    {
                        if (gateConnector.recalculate_node)
                        {
                            recalculate = true;
                            if (gateConnector.force_out) force_out = true;
                        }
                    } else {
                        recalculate = true;
                    }
                }
            } else {
                recalculate = true;
            }
            // Every trigger is cast to a logic input here, the gate included.
            if (!((LogicInputConnector)trigger).triggerConditionSatisfied) return;
            
            
            if (recalculate)
            {
                bool setval = ((LogicInputConnector)_inputConnectors[0]).convertedValue;
                bool resetval = ((LogicInputConnector)_inputConnectors[1]).convertedValue;

                // A pulse edge takes priority over set and reset: the output is inverted, null
                // counts as false, and non-bool data leaves it unchanged.
                if (trigger_pos)
                {
                    object outval = _outputConnectors[0].data;
                    if (outval == null) outval = false;
                    bool prev_out;
                    if (outval is bool)
                    {
                        prev_out = (bool)outval;
                    }
                    else
                    {
                        return;
                    }
                    bool newOut = !prev_out;
                    if (force_out) _outputConnectors[0]._data = null; //clearing out connector (forcing)
                    _outputConnectors[0].data = newOut;
                }
                else if ( setval || resetval )
                {
                    // With both inputs true, behavior picks the result, whichever input fired.
                    if (setval && resetval)
                    {
                        if (force_out) _outputConnectors[0]._data = null; //clearing out connector (forcing)

                        if (behavior == RelayBehavior.set_dom)
                        {
                            _outputConnectors[0].data = true;
                        } else {
                            _outputConnectors[0].data = false;
                        }
                        return;
                    }
                                        

                    // Otherwise only the input that fired acts, so a falling pulse edge while set
                    // is true does nothing.
                    if (trigger.index == 0)
                    {
                        if (setval == true)
                        {
                            
                            if (force_out) _outputConnectors[0]._data = null; //clearing out connector (forcing)
                            _outputConnectors[0].data = true;
                        }
                    }
                    else if (trigger.index == 1)
                    {
                        if (resetval == true)
                        {
                            if (force_out) _outputConnectors[0]._data = null; //clearing out connector (forcing)
                            _outputConnectors[0].data = false;
                        }
                    }
                    else
                    {
                        //trigger not expected.... skipping
                    }
                }
            }
        }
    }
}
