using System;
using System.Globalization;
using System.Xml;
using LogicCalculator;
using LogicCalculator.Utils;


namespace LogicCalculator.Nodes.Analog {

	/// <summary>
	/// Inputs: 0 setpoint, 1 deadband, 2 mode. Outputs: 0 summer set, 1 winter set, 2 mode. The set
	/// points are setpoint ± deadband/2.
	/// </summary>
	public class ThermostatAuto : GenericAnalogNode {


		public double default_deadband;
		public double default_setpoint;

		public double deadband;
		public double current_setpoint;

		public double prev_setpoint;

		public double current_summer_set;
		public double current_winter_set;

		public byte last_active_modality;

		private bool need_to_cycle_mode = false;


		/// <summary>
		/// Mode output is sent again a few seconds after the set points change.
		/// </summary>
		DateTime cycle_mode_due_time = DateTime.MinValue;

		private const int seconds_before_mode_refresh = 3;
	


		public ThermostatAuto() {
			num_of_inputs = 3;
			num_of_outputs = 3;
		}


		override internal Type typeOfInputs() {
			return typeof(AnalogInputConnector);
		}

		override internal Type typeOfOutputs() {
			return typeof(AnalogOutputConnector);
		}

		public override void InitWithXml(XmlNode XmlCfg) {
			base.InitWithXml(XmlCfg);



			this.default_deadband = 1;
			XmlAttribute xmla = XmlCfg.Attributes["def_deadband"];
			if(xmla != null) {
				string value = xmla.Value;
				if(!String.IsNullOrEmpty(value)) {
					value = value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
					if(!Double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out this.default_deadband)) {
						this.default_deadband = 1;
					}
				}
			}
			// The runtime deadband and setpoint start from the defaults until the inputs provide
			// values.
			this.deadband = this.default_deadband;

			this.default_setpoint = 21;
			xmla = XmlCfg.Attributes["def_setpoint"];
			if(xmla != null) {
				string value = xmla.Value;
				if(!String.IsNullOrEmpty(value)) {
					value = value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
					if(!Double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out this.default_setpoint)) {
						this.default_setpoint = 21;
					}
				}
			}
			this.current_setpoint = this.default_setpoint;


		}

		public override void saveXmlNode(ref XmlElement XmlCfg) {
			base.saveXmlNode(ref XmlCfg);

			XmlCfg.SetAttribute("def_deadband", this.default_deadband.ToString(System.Globalization.CultureInfo.InvariantCulture));

			XmlCfg.SetAttribute("def_setpoint", this.default_setpoint.ToString(System.Globalization.CultureInfo.InvariantCulture));


		}

		public override void conn_dataChanged(InputConnector trigger) {

			if(trigger == this._inputConnectors[0]) {
				AnalogInputConnector analogconn = (AnalogInputConnector)this._inputConnectors[0];
				// prev_setpoint is kept to tell whether the setpoint was raised or lowered, which
				// sets the order the outputs are written in.
				this.prev_setpoint = current_setpoint;
				this.current_setpoint = analogconn.convertedValue;
			} else if(trigger == this._inputConnectors[1]) {
				AnalogInputConnector analogconn = (AnalogInputConnector)this._inputConnectors[1];
				//I set an absolute deadband
				this.deadband = analogconn.convertedValue;
			} else if(trigger == this._inputConnectors[2]) {
				AnalogInputConnector analogconn = (AnalogInputConnector)this._inputConnectors[2];
				// The analog mode value is rounded to a byte; values outside 0–255 do not fit.
				this.last_active_modality = (byte)System.Math.Round(analogconn.convertedValue);
			}


			if(!trigger.trigger_input) {
				return;
			}

			//I evalaute the internal state only if conditioned or if one of the input with trigger_input == true has variated...
			bool needExecute = false;
			bool force_out = false;
			bool recalculate_node = false;

			if(gateEnabled) {
				if(gateConnector.convertedValue) {
					if(trigger == this.gateConnector) {
						if(this.gateConnector.recalculate_node) {
							needExecute = true;
							recalculate_node = true;
							if(gateConnector.force_out) {
								force_out = true;
							}
						}
					} else {
						needExecute = true;
					}
				}
			} else {
				needExecute = true;
			}


			if(!needExecute) {
				return;
			}



			/* ALL input!=null are set here, because if I'm here all inputs are not in a NULL state. The catch that lead to this is that 
             * when I enter the gate input I do not need to compare prev_setpoint and current_setpoint, so element 0 is left null, so I had to
             * bypass the first input element with (analogconn.data != null).
             */
			if(trigger == this._inputConnectors[0] || recalculate_node) {
				if(force_out) {
					//reset output connectors so that forced updates are given
					this._outputConnectors[0]._data = null;
					this._outputConnectors[1]._data = null;
				}

				// Example: setpoint 21, deadband 1: summer 21.5, winter 20.5.
				double half_deadband = this.deadband / 2;
				this.current_summer_set = current_setpoint + half_deadband;
				this.current_winter_set = current_setpoint - half_deadband;
				//preset the mode

				if(current_setpoint > prev_setpoint) {
					//summer temp[0], winter temp[1]
					((AnalogOutputConnector)_outputConnectors[0]).data = current_summer_set;
					((AnalogOutputConnector)_outputConnectors[1]).data = current_winter_set;

				} else {
					//winter temp[0], summer temp[1] (reverse range if setpoint is lowered)
					((AnalogOutputConnector)_outputConnectors[1]).data = current_winter_set;
					((AnalogOutputConnector)_outputConnectors[0]).data = current_summer_set;
				}

				// Moves the due time back on every change, so the mode is sent 3 s after the last
				// setpoint or deadband change.
				cycle_mode_due_time = DateTime.Now.AddSeconds(seconds_before_mode_refresh);
				need_to_cycle_mode = true;

				// With recalculate_node the later blocks run too, so a gate reopening refreshes
				// all three outputs.
				if(!recalculate_node) {
					return;
				}

			}


			if(trigger == this._inputConnectors[1] || recalculate_node) {
				if(force_out) {
					//reset output connectors so that forced updates are given
					this._outputConnectors[0]._data = null;
					this._outputConnectors[1]._data = null;
				}

				double half_deadband = this.deadband / 2;
				this.current_summer_set = current_setpoint + half_deadband;
				this.current_winter_set = current_setpoint - half_deadband;
				if(current_setpoint > prev_setpoint) {
					//summer temp[0], winter temp[1]
					((AnalogOutputConnector)_outputConnectors[0]).data = current_summer_set;
					((AnalogOutputConnector)_outputConnectors[1]).data = current_winter_set;
				} else {
					//winter temp[0], summer temp[1] (reverse range if setpoint is lowered)
					((AnalogOutputConnector)_outputConnectors[0]).data = current_summer_set;
					((AnalogOutputConnector)_outputConnectors[1]).data = current_winter_set;
				}

				//make mode execute in 3 seconds
				cycle_mode_due_time = DateTime.Now.AddSeconds(seconds_before_mode_refresh);
				need_to_cycle_mode = true;

				if(!recalculate_node) {
					return;
				}
			}


			if(trigger == this._inputConnectors[2] || recalculate_node) {
				if(force_out) {
					//reset output connectors so that forced updates are given
					this._outputConnectors[2]._data = null;
				}
				((AnalogOutputConnector)_outputConnectors[2]).data = last_active_modality;
			}

		}

		public override void TimedAction(int timestamp, DateTime now) {

			if(need_to_cycle_mode) {
				// Checked only on timer ticks, so the delay is at least 3 s and ends on the first
				// tick after it.
				if(now > this.cycle_mode_due_time) {
					this.cycleModality();
					need_to_cycle_mode = false;
				}
			}

		}

		private void cycleModality() {
			((AnalogOutputConnector)_outputConnectors[2]).data = last_active_modality;
		}


	}
}
