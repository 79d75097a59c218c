/*
 * Moves its output gradually toward the last triggering input value. current_val changes by
 * step_value per step until it reaches target, with steps spaced actual_time_step seconds apart.
 * conn_dataChanged sets a new target and calls computeRampParametersAndStart, which picks the
 * direction, marks the ramp running and takes the first step at once. TimedAction performs the
 * remaining steps and publishes each value. The running and stepping_up setters show or hide a
 * node label for the ramp direction, so both are assigned through the properties rather than the
 * backing fields.
 */
using System;
using System.Globalization;
using System.Xml;

using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Analog {
	public class Ramp : GenericAnalogNode {
		public double step_value;
		public int time_step;


		internal override Type typeOfInputs() {
			return typeof(AnalogInputConnector);
		}


		public override void InitWithXml(XmlNode XmlCfg) {
			base.InitWithXml(XmlCfg);


			this.step_value = 10;
			XmlAttribute xmla = XmlCfg.Attributes["step_value"];
			if(xmla != null) {
				string value = xmla.Value;
				if(!String.IsNullOrEmpty(value)) {
					value = value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
					if(!Double.TryParse(value, NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out this.step_value)) {
						this.step_value = 10;
					}
				}
			}

			xmla = XmlCfg.Attributes["time_step"];
			if(xmla != null) {
				this.time_step = Int32.Parse(xmla.Value);
			} else {
				this.time_step = 1;
			}

			// The step interval is half a second shorter than time_step; for example, time_step 1
			// gives 0.5 seconds between steps.
			this.actual_time_step = time_step - 0.5;

		}

		public override void saveXmlNode(ref XmlElement XmlCfg) {

			base.saveXmlNode(ref XmlCfg);


			XmlCfg.SetAttribute("step_value", this.step_value.ToString(System.Globalization.CultureInfo.InvariantCulture));

			XmlCfg.SetAttribute("time_step", this.time_step.ToString(System.Globalization.CultureInfo.InvariantCulture));

		}


		public override void conn_dataChanged(InputConnector trigger) {

			if(!trigger.trigger_input) {
				return;
			}

			//I evalaute the internal state only if conditioned or if one of the input with trigger_input == true has variated...
			bool needExecute = false;

			// With the gate open, the gate signal itself does not start a ramp. Closing it through
			// the gate trigger freezes the ramp at its current value and republishes that value.
			if(gateEnabled) {
				if(gateConnector.convertedValue) {
					if(trigger != this.gateConnector) {
						needExecute = true;
					}
				} else {
					if(trigger == this.gateConnector) {
						this.running = false;
						this._outputConnectors[0].data = this.current_val;
					}
				}
			} else {
				needExecute = true;
			}


			if(!needExecute) {
				return;
			}

			//first iteration
			AnalogInputConnector conn = (AnalogInputConnector)trigger;
			// An input equal to current_val starts no ramp and just republishes the value.
			// Otherwise a running ramp is retargeted from where it stands.
			if(conn.convertedValue != current_val) {
				this.target = conn.convertedValue;
				this.computeRampParametersAndStart();
			} else {
				this._outputConnectors[0].data = this.current_val;
			}
		}


		private double target;

		private double current_val;

		private DateTime due_time;

		private double actual_time_step;

		private bool _stepping_up;
		/// <summary>
		/// Changing direction while running refreshes the label at once.
		/// </summary>
		private bool stepping_up {
			get => _stepping_up;
			set {
				_stepping_up = value;
				if(this._running) {
					if(_stepping_up) {
						this.ShowLabelForNode("Ramping up...");
					} else {
						this.ShowLabelForNode("Ramping down...");
					}
				}
			}
		}

		private bool _running;
		/// <summary>
		/// The label is shown only on a false-to-true transition and hidden only on a true-to-false
		/// one, so repeated assignments do not redraw it.
		/// </summary>
		private bool running {
			get => _running;
			set {
				if(value) {
					if(!this._running) {
						if(stepping_up) {
							this.ShowLabelForNode("Ramping up...");
						} else {
							this.ShowLabelForNode("Ramping down...");
						}
					}
				} else {
					if(this._running) {
						this.HideLabelForNode();
					}
				}
				this._running = value;
			}
		}



		public override void TimedAction(int timestamp, DateTime now) {
			if(running) {
				if(now >= this.due_time) {
					rampStepOccurred(now);

					this._outputConnectors[0].data = this.current_val;
				}
			}

		}


		public override void prepareNodeForExecution(int timestamp, DateTime now) {
			// Resetting at start stops any ramp and hides its label, while current_val is kept.
			this.running = false;
		}


		/// <summary>
		/// Example: current_val 0, target 25 and step_value 10 give 10, then 20, then 25. At 25 the
		/// overshoot is clamped to target and the ramp stops.
		/// </summary>
		private void rampStepOccurred(DateTime now) {

			this.due_time = now.AddSeconds(this.actual_time_step);

			if(this.stepping_up) {
				this.current_val += step_value;
				if(this.current_val >= this.target) {
					this.current_val = this.target;
					this.running = false;
				}
			} else {
				this.current_val -= step_value;
				if(this.current_val <= this.target) {
					this.current_val = this.target;
					this.running = false;
				}
			}
		}

		private void computeRampParametersAndStart() {
			DateTime now = TimeConf.NowExt();

			// Setting the direction before running = true lets the running setter show the
			// matching label when a ramp starts from rest.
			if(this.target > this.current_val) {
				this.stepping_up = true;
			} else {
				this.stepping_up = false;
			}

			

			this.running = true;
			this.rampStepOccurred(now);

			this._outputConnectors[0].data = this.current_val;
		}

	}

}
