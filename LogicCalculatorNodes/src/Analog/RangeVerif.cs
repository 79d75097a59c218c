using System;
using System.Xml;
using LogicCalculator;
using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Analog {

	/// <summary>
	/// Inputs: 0 is the value to check, 1 sets t_max and 2 sets t_min. Output is true when t_min
	/// &lt;= value &lt;= t_max, ends included.
	/// </summary>
	public class RangeVerif : GenericAnalogNode {

		public double t_max;
		public double t_min;

		public RangeVerif() {
			num_of_inputs = 3;
			num_of_outputs = 1;

		}

		override internal Type typeOfOutputs() {
			return typeof(LogicOutputConnector);
		}

		override internal Type typeOfInputs() {
			return typeof(AnalogInputConnector);
		}


		public override void InitWithXml(XmlNode XmlCfg) {
			base.InitWithXml(XmlCfg);


			this.t_max = 10;
			XmlAttribute xmla = XmlCfg.Attributes["t_max"];
			if(xmla != null) {
				string value = xmla.Value;
				if(!String.IsNullOrEmpty(value)) {
					value = value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
					if(!Double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out this.t_max)) {
						this.t_max = 10;
					}
				}
			}

			this.t_min = 0;
			xmla = XmlCfg.Attributes["t_min"];
			if(xmla != null) {
				string value = xmla.Value;
				if(!String.IsNullOrEmpty(value)) {
					value = value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
					if(!Double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out this.t_min)) {
						this.t_min = 0;
					}
				}
			}

		}

		public override void saveXmlNode(ref XmlElement XmlCfg) {

			base.saveXmlNode(ref XmlCfg);

			XmlCfg.SetAttribute("t_max", this.t_max.ToString(System.Globalization.CultureInfo.InvariantCulture));
			XmlCfg.SetAttribute("t_min", this.t_min.ToString(System.Globalization.CultureInfo.InvariantCulture));

		}



		public override void conn_dataChanged(InputConnector trigger) {
			if(!trigger.trigger_input) {
				return;
			}

			//I evalaute the internal state only if conditioned or if one of the input with trigger_input == true has variated...
			bool needExecute = false;

			// Only set when an opening gate asks for a recalculation; otherwise a gate change with
			// no other input does nothing.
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

				} else {
					if(trigger == this.gateConnector) {
						_outputConnectors[0].data = false;
					}
				}


			} else {
				needExecute = true;
			}


			if(!needExecute) {
				return;
			}

			if(trigger == inputConnectors[0] || (recalculate_node && inputConnectors[0].data != null)) {
				//condition
				AnalogInputConnector conn = (AnalogInputConnector)inputConnectors[0];

				// Clearing the stored output makes the next assignment a change even if the value
				// is the same, so it is sent again.
				if(force_out) {
					//reset output so it is forced
					_outputConnectors[0]._data = null;
				}

				//range out
				if(conn.convertedValue <= t_max && conn.convertedValue >= t_min) {
					//in range - true
					_outputConnectors[0].data = true;
				} else {
					//not in range
					_outputConnectors[0].data = false;
				}
			} else if(trigger == inputConnectors[1]) {
				//t_max
				AnalogInputConnector conn = (AnalogInputConnector)trigger;
				// Limits taken from inputs overwrite the XML values in memory and are saved with
				// them.
				this.t_max = conn.convertedValue;

				//make sure that other input values are connected.. to do so I test the .data property of input index 0
				if(inputConnectors[0].data == null) {
					return;
				}
				if(force_out) {
					//reset output so it is forced
					_outputConnectors[0]._data = null;
				}

				double val = ((AnalogInputConnector)inputConnectors[0]).convertedValue;
				//range out
				if(val <= t_max && val >= t_min) {
					//in range - true
					_outputConnectors[0].data = true;
				} else {
					//not in range
					_outputConnectors[0].data = false;
				}
			} else if(trigger == inputConnectors[2]) {
				//t_min
				AnalogInputConnector conn = (AnalogInputConnector)trigger;
				this.t_min = conn.convertedValue;


				//make sure that other input values are connected.. to do so I test the .data property of input index 0
				if(inputConnectors[0].data == null) {
					return;
				}
				if(force_out) {
					//reset output so it is forced
					_outputConnectors[0]._data = null;
				}

				double val = ((AnalogInputConnector)inputConnectors[0]).convertedValue;
				//range out
				if(val <= t_max && val >= t_min) {
					//in range - true
					_outputConnectors[0].data = true;
				} else {
					//not in range
					_outputConnectors[0].data = false;
				}
			}

		}


	}
}
