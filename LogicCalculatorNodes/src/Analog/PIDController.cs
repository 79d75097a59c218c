/*
 * Implements a discrete PID controller node in incremental form. Input 0 carries the measured
 * value and input 1 the setpoint, and a change on either recomputes the error as setpoint minus
 * measured. The output is not computed when an input changes: conn_dataChanged only pulls due_time
 * to the present, so the next TimedAction call runs calculateOutput. calculateOutput then
 * reschedules itself every sampling_time seconds. calculateCoefficients turns kp, ki, kd and
 * sampling_time into the a, b, c weights and must run before calculateOutput, which InitWithXml
 * and prepareNodeForExecution both ensure. The error history and the last output carried between
 * runs make each new output an increment on the previous one.
 */
using System;
using System.Xml;

using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Analog {

	public class PIDController : GenericAnalogNode {

		/// <summary>
		/// Seconds between output recalculations; it is also the T used in the coefficient
		/// formulas.
		/// </summary>
		public int sampling_time;

		/// <summary>
		/// Errors whose magnitude is below this value are treated as zero before each calculation.
		/// </summary>
		public double threshold;

		public double kp;

		public double ki;

		public double kd;

		public double min;

		public double max;


		private double measured;
		private double setpoint;

		/// <summary>
		/// Error history e(TN), e(TN-1) and e(TN-2), shifted back by one place after each
		/// calculation.
		/// </summary>
		private double actual_error;
		private double prev_error;
		private double prev_prev_error;

		private double actual_out;
		private double prev_out;

		private double a;
		private double b;
		private double c;

		/// <summary>
		/// Earliest time calculateOutput may run next. It defaults to DateTime.MinValue, so the
		/// first eligible timed tick computes at once.
		/// </summary>
		private DateTime due_time;


		public PIDController() {
			// Input 0 is the measured value and input 1 the setpoint.
			num_of_inputs = 2;
		}


		override internal Type typeOfOutputs() {
			return typeof(AnalogOutputConnector);
		}

		override internal Type typeOfInputs() {
			return typeof(AnalogInputConnector);
		}


		/// <summary>
		/// Missing attributes fall back to sampling_time 10, threshold 1, kp/ki/kd 1, min 1 and max
		/// 10. Present ones go through Int32.Parse or invariant-culture Double.Parse, which throw
		/// on malformed text.
		/// </summary>
		public override void InitWithXml(XmlNode XmlCfg) {
			base.InitWithXml(XmlCfg);

			XmlAttribute xmla;

			xmla = XmlCfg.Attributes["sampling_time"];
			if(xmla != null) {
				this.sampling_time = Int32.Parse(xmla.Value);
			} else {
				this.sampling_time = 10;
			}

			xmla = XmlCfg.Attributes["threshold"];
			if(xmla != null) {
				this.threshold = Double.Parse(xmla.Value, System.Globalization.CultureInfo.InvariantCulture);
			} else {
				this.threshold = 1;
			}

			xmla = XmlCfg.Attributes["kp"];
			if(xmla != null) {
				this.kp = Double.Parse(xmla.Value, System.Globalization.CultureInfo.InvariantCulture);
			} else {
				this.kp = 1.00;
			}

			xmla = XmlCfg.Attributes["ki"];
			if(xmla != null) {
				this.ki = Double.Parse(xmla.Value, System.Globalization.CultureInfo.InvariantCulture);
			} else {
				this.ki = 1.00;
			}

			xmla = XmlCfg.Attributes["kd"];
			if(xmla != null) {
				this.kd = Double.Parse(xmla.Value, System.Globalization.CultureInfo.InvariantCulture);
			} else {
				this.kd = 1.00;
			}

			xmla = XmlCfg.Attributes["min"];
			if(xmla != null) {
				this.min = Double.Parse(xmla.Value, System.Globalization.CultureInfo.InvariantCulture);
			} else {
				this.min = 1;
			}

			xmla = XmlCfg.Attributes["max"];
			if(xmla != null) {
				this.max = Double.Parse(xmla.Value, System.Globalization.CultureInfo.InvariantCulture);
			} else {
				this.max = 10;
			}

			// The coefficients depend on the gains and sampling_time just read, so they are
			// recomputed here.
			calculateCoefficients();

		}


		public override void saveXmlNode(ref XmlElement XmlCfg) {

			base.saveXmlNode(ref XmlCfg);

			XmlCfg.SetAttribute("sampling_time", this.sampling_time.ToString());

			XmlCfg.SetAttribute("threshold", this.threshold.ToString(System.Globalization.CultureInfo.InvariantCulture));

			XmlCfg.SetAttribute("kp", this.kp.ToString(System.Globalization.CultureInfo.InvariantCulture));

			XmlCfg.SetAttribute("ki", this.ki.ToString(System.Globalization.CultureInfo.InvariantCulture));

			XmlCfg.SetAttribute("kd", this.kd.ToString(System.Globalization.CultureInfo.InvariantCulture));

			XmlCfg.SetAttribute("min", this.min.ToString(System.Globalization.CultureInfo.InvariantCulture));

			XmlCfg.SetAttribute("max", this.max.ToString(System.Globalization.CultureInfo.InvariantCulture));

		}



		/// <summary>
		/// With a gate enabled, calculations happen only while the gate is true. The schedule is
		/// advanced only when a calculation actually runs.
		/// </summary>
		public override void TimedAction(int timestamp, DateTime now) {

			if(gateEnabled) {
				if(gateConnector.convertedValue && now > due_time) {
					this.calculateOutput();
					due_time = now.AddSeconds(this.sampling_time);
				}
			} else {
				if(now > due_time) {
					this.calculateOutput();
					due_time = now.AddSeconds(this.sampling_time);
				}
			}
		}



		private void calculateCoefficients() {
			// Example with kp=1, ki=1, kd=1 and sampling_time=10: a = 1 + 10 + 0.1 = 11.1, b = -1
			// - 0.2 = -1.2, c = 0.1.
			a = this.kp + this.ki * this.sampling_time + this.kd / this.sampling_time;
			b = -this.kp - 2 * this.kd / this.sampling_time;
			c = this.kd / this.sampling_time;

			Console.WriteLine("PID: coefficient: a=" + a + " b=" + b + " c=" + c);
		}


		private void calculateOutput() {
			// The dead zone zeroes the stored error itself, so it also enters the history as zero.
			if(System.Math.Abs(actual_error) < this.threshold) {
				actual_error = 0;
			}

			//calculate the output according to u(TN)=u(TN-1)+a*e(TN)+b*e(TN-1)+c*e(TN-2)
			actual_out = this.prev_out + a * actual_error + b * prev_error + c * prev_prev_error;

			//block the output
			if(actual_out > max) {
				// Clamping before prev_out is saved means the next increment starts from the
				// limited value. For example, with max 10 a raw result of 14 becomes 10, and the
				// next step adds to 10.
				actual_out = max;
			} else if(actual_out < min) {
				actual_out = min;
			}

			//store and update the errors and out
			prev_prev_error = prev_error;
			prev_error = actual_error;
			prev_out = actual_out;

			_outputConnectors[0].data = this.actual_out;
		}


		public override void prepareNodeForExecution(int timestamp, DateTime now) {
			// Recomputing here picks up any changes made to the public gain fields since loading.
			calculateCoefficients();

			// Only a gated node computes here, and only if its gate is already true; an ungated
			// node waits for its first timed tick.
			if(gateEnabled && gateConnector.convertedValue) {
				this.calculateOutput();
			}
		}


		public override void conn_dataChanged(InputConnector trigger) {

			// The error is refreshed from whichever input changed, using the stored value of the
			// other one.
			if(trigger == this._inputConnectors[0]) {
				AnalogInputConnector inconn = (AnalogInputConnector)this._inputConnectors[0];
				this.measured = inconn.convertedValue;

				if(this._inputConnectors[1] != null) {
					this.actual_error = this.setpoint - this.measured;
				}
			} else if(trigger == this._inputConnectors[1]) {
				AnalogInputConnector inconn = (AnalogInputConnector)this._inputConnectors[1];

				this.setpoint = inconn.convertedValue;

				if(this._inputConnectors[0] != null) {
					this.actual_error = this.setpoint - this.measured;
				}
			}

			// A non-trigger input still updates the error silently, and the new error is used at
			// the next scheduled calculation.
			if(!trigger.trigger_input) {
				return;
			}

			//I evalaute the internal state only if conditioned or if one of the input with trigger_input == true has variated...
			bool needExecute = false;

			if(gateEnabled) {
				// The gate turning true reschedules only when it requests force_out. Any other
				// trigger reschedules whenever the gate is true.
				if(trigger == this.gateConnector) {

					if(gateConnector.convertedValue) {
						if(gateConnector.force_out) {
							needExecute = true;
						}
					}
				} else {
					if(gateConnector.convertedValue) {
						needExecute = true;
					}
				}
			} else {
				needExecute = true;
			}


			if(needExecute) {
				// Pulling due_time to the current time makes the next TimedAction run
				// calculateOutput without waiting out the sampling interval.
				this.due_time = DateTime.Now;
			}
		}


	}
}
