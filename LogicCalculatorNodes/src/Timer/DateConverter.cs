/*
 * Splits a date arriving on an input into calendar numbers: when a triggering input carries a
 * DateTime, its year, month, day and day of week go to outputs 0 to 3. The connector types chosen
 * here let GenericTimerNode build DateInputConnector inputs and AnalogOutputConnector outputs from
 * XML. conn_dataChanged converts on each input event that passes the optional gate.
 */
using System;
using System.Xml;


namespace LogicCalculator.Nodes.Timer
{
	[Serializable]
	public class DateConverter : GenericTimerNode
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
			return typeof(DateInputConnector);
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

        /// <summary>
        /// With the gate enabled and open, the gate's own event produces nothing, so opening the
        /// gate does not republish the last date. With the gate closed, only the gate event acts,
        /// writing false to output 0; every other event falls through with continue_process false.
        /// </summary>
        public override void conn_dataChanged(InputConnector trigger)
        {
            bool continue_process = false;
            if (this.gateEnabled)
            {
                if (this.gateConnector.convertedValue)
                {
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
                // The cast throws if the data is not a boxed DateTime; null data leaves every
                // output unchanged.
                DateTime tmp_date = (DateTime)trigger.data;
                // split into parts
                outputConnectors[0].data = tmp_date.Year;
                outputConnectors[1].data = tmp_date.Month;
                outputConnectors[2].data = tmp_date.Day;
                // DayOfWeek counts from Sunday as 0 to Saturday as 6.
                outputConnectors[3].data = (int)tmp_date.DayOfWeek;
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
