/*
 * Turns an analog input into a pulse-width-modulated logic output. The input is mapped linearly
 * onto a duty fraction between t_min and t_max, and each period the output stays true for that
 * fraction of the period length. conn_dataChanged keeps current_perc up to date and starts the
 * cycle once. TimedAction then switches the output off at off_due_time and starts the next period
 * at on_due_time through computeNextImpulse. A changed duty fraction takes effect from the next
 * period start, not mid-pulse. The spread field must stay equal to t_max minus t_min, which
 * InitWithXml and both property setters maintain.
 */
using System;
using System.Xml;
using LogicCalculator.Utils;


namespace LogicCalculator.Nodes.Analog {

	public class PWM : GenericAnalogNode {

		public int period;

		public TimeUomType period_uom;

		/// <summary>
		/// Backing fields for t_max and t_min; assign through the properties so that spread is
		/// recomputed.
		/// </summary>
		private double _t_max;
		private double _t_min;

		/// <summary>
		/// running marks an active cycle, and is_now_on tells TimedAction whether it is waiting for
		/// off_due_time or for on_due_time.
		/// </summary>
		private bool running;
		private bool is_now_on;
		private DateTime off_due_time;
		private DateTime on_due_time;
		private double spread;
		private double current_perc;


		override internal Type typeOfOutputs() {
			return typeof(LogicOutputConnector);
		}

		override internal Type typeOfInputs() {
			return typeof(AnalogInputConnector);
		}


		public override void InitWithXml(XmlNode XmlCfg) {
			base.InitWithXml(XmlCfg);

			this._t_max = 10;
			XmlAttribute xmla = XmlCfg.Attributes["t_max"];
			if(xmla != null) {
				string value = xmla.Value;
				if(!String.IsNullOrEmpty(value)) {
					// A comma is accepted as the decimal separator, so "2,5" parses as 2.5. Text
					// that still fails to parse falls back to 10.
					value = value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
					if(!Double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out this._t_max)) {
						this._t_max = 10;
					}
				}
			}

			this._t_min = 0;
			xmla = XmlCfg.Attributes["t_min"];
			if(xmla != null) {
				string value = xmla.Value;
				if(!String.IsNullOrEmpty(value)) {
					value = value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
					if(!Double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out this._t_min)) {
						this._t_min = 0;
					}
				}
			}

			this.spread = _t_max - _t_min;


			xmla = XmlCfg.Attributes["period"];
			if(xmla != null) {
				// Defaults are a period of 10 in minutes. period_uom is stored as the integer
				// value of TimeUomType.
				this.period = Int32.Parse(xmla.Value);
			} else {
				this.period = 10;
			}

			xmla = XmlCfg.Attributes["period_uom"];
			if(xmla != null) {
				this.period_uom = (TimeUomType)Int32.Parse(xmla.Value);
			} else {
				this.period_uom = TimeUomType.minutes;
			}

		}

		public double t_max {
			get => _t_max;
			set {
				this._t_max = value;
				this.spread = _t_max - _t_min;
			}
		}

		public double t_min {
			get => _t_min;
			set {
				this._t_min = value;
				this.spread = _t_max - _t_min;
			}
		}


		public override void saveXmlNode(ref XmlElement XmlCfg) {

			base.saveXmlNode(ref XmlCfg);

			XmlCfg.SetAttribute("t_max", this.t_max.ToString(System.Globalization.CultureInfo.InvariantCulture));
			XmlCfg.SetAttribute("t_min", this.t_min.ToString(System.Globalization.CultureInfo.InvariantCulture));

			XmlCfg.SetAttribute("period", this.period.ToString());

			XmlCfg.SetAttribute("period_uom", ((int)this.period_uom).ToString());
		}




		public override void conn_dataChanged(InputConnector trigger) {

			// Example: with t_min 0 and t_max 10, an input of 2.5 gives 0.25. With a zero spread,
			// an input equal to t_min yields 0/0 = NaN, mapped to 0 below; any other input gives
			// an infinity that is clamped to 0 or 1.
			double dbl_val = (((AnalogInputConnector)this._inputConnectors[0]).convertedValue - this._t_min) / this.spread;

			if(dbl_val > 1) dbl_val = 1;
			if(dbl_val < 0) dbl_val = 0;
			if(Double.IsNaN(dbl_val)) dbl_val = 0;

			this.current_perc = dbl_val;


			// The duty fraction is updated for every input, but only trigger inputs can start the
			// cycle.
			if(!trigger.trigger_input) {
				return;
			}
			//I evalaute the internal state only if conditioned or if one of the input with trigger_input == true has variated...
			bool needExecute = false;
			
			if(gateEnabled) {
				if(gateConnector.convertedValue) {
					needExecute = true;
				} else if(trigger == this.gateConnector) {
					if(this.running) {
						_outputConnectors[0].data = false;
					}
					this.running = false;
				}
			} else {
				needExecute = true;
			}


			if(!needExecute) {
				return;
			}

			// Once running, further input changes do not restart the period; the new fraction is
			// picked up at the next on_due_time.
			if(!running) {
				//first iteration
				this.startPulses(TimeConf.NowExt());
			}

		}


		public override void TimedAction(int timestamp, DateTime now) {

			if(running) {
				//is running
				if(is_now_on) {
					//Must disable output if time elapsed
					if(now >= off_due_time) {
						is_now_on = false;
						this._outputConnectors[0].data = is_now_on;
					}
				} else {
					//Time elapsed for output off?
					if(now >= on_due_time) {
						// At 0 or 1 the output is held constant and on_due_time is not advanced.
						// Every later tick therefore re-checks current_perc, and a fraction
						// strictly between 0 and 1 starts a new period immediately.
						if(current_perc == 0) {
							this._outputConnectors[0].data = false;
						} else if(current_perc == 1) {
							this._outputConnectors[0].data = true;
						} else {
							computeNextImpulse(now);

							is_now_on = true;
							this._outputConnectors[0].data = is_now_on;
						}
					}
				}
			}
		}


		public override void prepareNodeForExecution(int timestamp, DateTime now) {

			// Unlike conn_dataChanged, this tests whether a gate connector exists rather than
			// gateEnabled.
			if(gateConnector != null) {
				if(gateConnector.convertedValue) {
					this.startPulses(now);
				}
			} else {
				this.startPulses(now);
			}

		}


		private void startPulses(DateTime now) {
			this.running = true;
			// With a zero fraction nothing is scheduled and the output is left as is. TimedAction
			// re-evaluates current_perc once the previous on_due_time, initially
			// DateTime.MinValue, has passed.
			if(current_perc != 0) {
				this.is_now_on = true;
				this.computeNextImpulse(now);
				this._outputConnectors[0].data = true;
			}
		}


		private void computeNextImpulse(DateTime now) {
			double period_total_seconds = 0;
			// A period_uom outside these three cases leaves the period at 0 seconds, so both due
			// times equal now.
			switch(this.period_uom) {
				case TimeUomType.seconds:
					period_total_seconds = this.period;
					break;
				case TimeUomType.minutes:
					period_total_seconds = this.period * 60;
					break;
				case TimeUomType.hours:
					period_total_seconds = this.period * 60 * 60;
					break;

			}

			// Example: a period of 10 minutes gives 600 seconds. At 0.25 the output turns off
			// after 150 s, and the next period starts after 600 s.
			off_due_time = now.AddSeconds(period_total_seconds * current_perc);
			on_due_time = now.AddSeconds(period_total_seconds);


		}
	}

}
