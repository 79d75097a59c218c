/*
 * Delays a boolean signal on both edges. When input 0 goes true, output 0 turns true after
 * on_delay; when it goes false, output 0 turns false after off_delay. Input 1, or closing the
 * gate, cancels both countdowns and forces the output false. conn_dataChanged arms a countdown by
 * storing a due time and a running flag, and TimedAction fires it on a later tick. The delays and
 * their units come from XML, and saveXmlNode writes them back under the same attribute names.
 */
using System;
using System.Xml;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Timer
{
	/// <summary>
	/// Delay on transitions
	/// </summary>
	[Serializable]
	public class OnOffDelay : GenericTimerNode
	{
		public OnOffDelay()
		{
			// Input 0 is the signal and input 1 the reset.
			num_of_inputs = 2;
			on_delay = 60;
			off_delay = 60;

		}

		// delays
		public TimeUomType on_delay_uom;
		public TimeUomType off_delay_uom;
		public int on_delay;
		public int off_delay;


		#region XML

		public override void InitWithXml(XmlNode XmlCfg)
		{
			// Base
			base.InitWithXml(XmlCfg);

			// set delays
			XmlAttribute xa = XmlCfg.Attributes["on_delay"];
			// Int32.Parse throws on a non-numeric value; a missing attribute restores the 60
			// default.
			if (xa != null)
				on_delay = Int32.Parse(xa.Value);
			else
				on_delay = 60;

			xa = XmlCfg.Attributes["on_delay_uom"];
			// The unit is stored as its integer enum value, matching what saveXmlNode writes.
			if (xa != null)
				on_delay_uom = (TimeUomType)Int32.Parse(XmlCfg.Attributes["on_delay_uom"].Value);
			else
				on_delay_uom = TimeUomType.seconds;

			xa = XmlCfg.Attributes["off_delay"];
			if (xa != null)
				off_delay = Int32.Parse(xa.Value);
			else
				off_delay = 60;

			xa = XmlCfg.Attributes["off_delay_uom"];

			if (xa != null)
				off_delay_uom = (TimeUomType)Int32.Parse(XmlCfg.Attributes["off_delay_uom"].Value);
			else
				off_delay_uom = TimeUomType.seconds;
		}
		public override void saveXmlNode(ref XmlElement XmlCfg)
		{
			// Base
			base.saveXmlNode(ref XmlCfg);
			// Delays
			XmlCfg.SetAttribute("on_delay", on_delay.ToString());
			XmlCfg.SetAttribute("off_delay", off_delay.ToString());
			XmlCfg.SetAttribute("on_delay_uom", ((int)on_delay_uom).ToString());
			XmlCfg.SetAttribute("off_delay_uom", ((int)off_delay_uom).ToString());
		}


		#endregion


		// next transition
		private DateTime due_time_for_on;
		private DateTime due_time_for_off;

		// analyze delay condition

		private bool running_for_on;
		private bool running_for_off;

		public override void conn_dataChanged(InputConnector trigger)
		{
			// set status on all inputs
			bool continue_process = false;
			if (this.gateEnabled)
			{
				if (this.gateConnector.convertedValue)
				{
					continue_process = true;
				}
				else
				{
					// With the gate closed only the gate's own event acts, resetting as input 1
					// does; any other event returns with continue_process false.
					if (trigger == gateConnector)
					{
						running_for_off = false;
						running_for_on = false;
						if (_outputConnectors[0].data != null &&
							(bool)_outputConnectors[0].data)
						{
							_outputConnectors[0].data = false;
						}
					}
				}
			}
			else
				continue_process = true;

			if (!continue_process) return;

			if (trigger == _inputConnectors[0])
			{
				// Each true event re-arms the countdown from the current time, so repeated trues
				// postpone the output. Example: on_delay 60 seconds, true at 10:00:00 and again at
				// 10:00:30, and the output turns true on the first tick after 10:01:30.
				if (((LogicInputConnector)trigger).convertedValue)
				{
					// abort off cycle
					if (running_for_off)
						running_for_off = false;
					// A zero delay switches at once, and the opposite countdown is already
					// cancelled, so no later tick can undo the switch.
					if (this.on_delay == 0)
					{
						// immediate
						running_for_on = false;
						_outputConnectors[0].data = true;
					}
					else
					{
						// recompute due time
						computeDueTimeOn();
						running_for_on = true;

					}
				}
				else
				{
					// abort on cycle
					if (running_for_on)
						running_for_on = false;
					if (this.off_delay == 0)
					{
						// immediate
						running_for_off = false;
						_outputConnectors[0].data = false;
					}
					else
					{
						// recompute due time
						computeDueTimeOff();
						running_for_off = true;

					}
				}
			}
			else if (trigger == _inputConnectors[1])
			{
				running_for_off = false;
				running_for_on = false;
				if (_outputConnectors[0].data != null &&
					(bool)_outputConnectors[0].data)
				{
					_outputConnectors[0].data = false;
				}
			}
		}

		public override void TimedAction(int timestamp, DateTime now)
		{

			if (running_for_on)
			{
				// The tick must be strictly later than the due time, so a tick landing exactly on
				// it waits one more tick.
				if (now > due_time_for_on)
				{
					running_for_on = false;
					_outputConnectors[0].data = true;
				}
			}
			if (running_for_off)
			{
				if (now > due_time_for_off)
				{
					running_for_off = false;
					_outputConnectors[0].data = false;
				}
			}
		}

		private void computeDueTimeOn()
		{
			// The due time is counted from TimeConf.NowExt(), not from the tick time that
			// TimedAction receives.
			DateTime now = TimeConf.NowExt();
			// A unit outside the four cases leaves due_time_for_on at its previous value.
			switch (this.on_delay_uom)
			{
				case TimeUomType.milliseconds:
					due_time_for_on = now.AddMilliseconds(on_delay);
					break;
				case TimeUomType.seconds:
					due_time_for_on = now.AddSeconds(on_delay);
					break;
				case TimeUomType.minutes:
					due_time_for_on = now.AddMinutes(on_delay);
					break;
				case TimeUomType.hours:
					due_time_for_on = now.AddHours(on_delay);
					break;

			}
		}
		private void computeDueTimeOff()
		{
			DateTime now = TimeConf.NowExt();
			switch (this.off_delay_uom)
			{
				case TimeUomType.milliseconds:
					due_time_for_off = now.AddMilliseconds(off_delay);
					break;
				case TimeUomType.seconds:
					due_time_for_off = now.AddSeconds(off_delay);
					break;
				case TimeUomType.minutes:
					due_time_for_off = now.AddMinutes(off_delay);
					break;
				case TimeUomType.hours:
					due_time_for_off = now.AddHours(off_delay);
					break;

			}
		}
	}
}
