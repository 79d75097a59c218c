/*
 * Splits a time span arriving on an input into its parts: when a triggering input carries a
 * TimeSpan, its hours, minutes, seconds and whole days go to outputs 0 to 3. The connector types
 * chosen here let GenericTimerNode build TimeInputConnector inputs and AnalogOutputConnector
 * outputs from XML. conn_dataChanged converts on each event that passes the optional gate.
 */
using System;
using System.Xml;


namespace LogicCalculator.Nodes.Timer
{
    [Serializable]
    public class TimeConverter : GenericTimerNode
    {
        #region Inizializzazione di default e da xml

        public override void InitWithXml(XmlNode XmlCfg)
        {
            // Base
            base.InitWithXml(XmlCfg);
            // Non ci sono parametri specifici da leggere o scrivere
        }
        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            // Base
            base.saveXmlNode(ref XmlCfg);
            // Non ci sono parametri da leggere o scrivere
        }
        #endregion

        internal override Type typeOfInputs()
        {
            return typeof(TimeInputConnector);
        }

        internal override Type typeOfOutputs()
        {
            return typeof(AnalogOutputConnector);
        }

        /// <summary>
        /// Return always true
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            bool continue_process = false;
            if (this.gateEnabled)
            {
                if (this.gateConnector.convertedValue)
                {
                    // With the gate enabled and open, the gate's own event republishes nothing,
                    // and other events must be trigger inputs to be converted.
                    if (trigger != gateConnector)
                    {
                        if (!trigger._trigger_input) return;
                        continue_process = true;
                    }
                    else
                        return;
                }
                else
                {
                    // With the gate closed only the gate's own event acts, writing false to output
                    // 0; other events return with continue_process false.
                    if (trigger == gateConnector)
                    {
                        this._outputConnectors[0].data = false;
                        return;
                    }
                }
            }
            else
            {
                if (!trigger._trigger_input) return;
                continue_process = true;

            }

            if (!continue_process) return;


            if (trigger.data != null)
            {
                // The cast throws if the data is not a boxed TimeSpan; null leaves the outputs
                // unchanged.
                TimeSpan tmp_date = (TimeSpan)trigger.data;
                // split into parts
                outputConnectors[0].data = tmp_date.Hours;
                outputConnectors[1].data = tmp_date.Minutes;
                outputConnectors[2].data = tmp_date.Seconds;
                outputConnectors[3].data = tmp_date.Days;
            }
        }

        /// <summary>
        /// No timed behaviour; outputs change only on input events.
        /// </summary>
        public override void TimedAction(int timestamp, DateTime now)
        {

        }
        /// <summary>
        /// Prepare a node for simulation.
        /// This operations are executed for FIRST
        /// </summary>
        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            // set status on all inputs
            if (gateConnector != null)
            {
                bool en = gateConnector.convertedValue;
            }
        }
    }
}
