/*
 * Combines four analog inputs into one double[4] output, in input order, once all four inputs hold
 * data. A change on any input, or the gate turning true with recalculate_node set, rebuilds the
 * array. While the gate is enabled but false, nothing is published. Each publish creates a new
 * array rather than reusing the previous one.
 */
using System;
using System.Xml;


using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Analog {

	public class ThermostatSetpoint : GenericAnalogNode {

		public ThermostatSetpoint() {
			// Inputs 0 to 3 fill array positions 0 to 3 in the same order.
			num_of_inputs = 4;
			num_of_outputs = 1;
		}

		override internal Type typeOfInputs() {
			return typeof(AnalogInputConnector);
		}

		override internal Type typeOfOutputs() {
			return typeof(OutputConnector);
		}


		public override void InitWithXml(XmlNode XmlCfg) {
			base.InitWithXml(XmlCfg);
		}

		public override void saveXmlNode(ref XmlElement XmlCfg) {
			base.saveXmlNode(ref XmlCfg);

		}



		public override void conn_dataChanged(InputConnector trigger) {

			Console.WriteLine("Logic|Thermostat setpoint mux");
			if(!trigger.trigger_input) {
				return;
			}

			//I evalaute the internal state only if conditioned or if one of the input with trigger_input == true has variated...
			bool needExecute = false;
			// Set only when the gate turning true asks for a recalculation, so the array is
			// rebuilt even though no value input changed.
			bool recalculate_node = false;

			if(gateEnabled) {
				if(gateConnector.convertedValue) {
					if(trigger == this.gateConnector) {
						if(this.gateConnector.recalculate_node) {
							needExecute = true;
							recalculate_node = true;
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

			if(trigger == this._inputConnectors[0] || trigger == this._inputConnectors[1] || trigger == this._inputConnectors[2] || trigger == this._inputConnectors[3] || recalculate_node) {
				Console.WriteLine("Logic|Thermostat setpoint mux - 1");
				// Until every input has received a value, no array is published, so a partial set
				// is never sent downstream.
				if(this._inputConnectors[0]._data != null && this._inputConnectors[1]._data != null && this._inputConnectors[2]._data != null && this._inputConnectors[3]._data != null) {
					Console.WriteLine("Logic|Thermostat setpoint mux - 2");

					double[] vals = new double[4];
					vals[0] = ((AnalogInputConnector)_inputConnectors[0]).convertedValue;
					vals[1] = ((AnalogInputConnector)_inputConnectors[1]).convertedValue;
					vals[2] = ((AnalogInputConnector)_inputConnectors[2]).convertedValue;
					vals[3] = ((AnalogInputConnector)_inputConnectors[3]).convertedValue;
					Console.WriteLine("Logic|Thermostat setpoint mux - 3:" + vals[0] + "-" + vals[1] + "-" + vals[2] + "-" + vals[3]);
					this._outputConnectors[0].data = vals;
				}

			}
		}


	}


}
