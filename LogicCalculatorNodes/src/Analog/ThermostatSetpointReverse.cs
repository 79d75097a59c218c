/*
 * Splits a double array arriving on its single input into four analog outputs, with element i
 * going to output i; it reverses the packing done in ThermostatSetpoint. The gate rules match that
 * node's: any input change republishes while the gate is open, and the gate turning true does so
 * only with recalculate_node.
 */
using System;
using System.Xml;

using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Analog {

	public class ThermostatSetpointReverse : GenericAnalogNode {

		public ThermostatSetpointReverse() {
			num_of_inputs = 1;
			num_of_outputs = 4;
		}

		override internal Type typeOfInputs() {
			return typeof(ArrayDoubleInputConnector);
		}

		override internal Type typeOfOutputs() {
			return typeof(AnalogOutputConnector);
		}


		public override void InitWithXml(XmlNode XmlCfg) {
			base.InitWithXml(XmlCfg);
		}

		public override void saveXmlNode(ref XmlElement XmlCfg) {
			base.saveXmlNode(ref XmlCfg);

		}



		public override void conn_dataChanged(InputConnector trigger) {

			if(!trigger.trigger_input) {
				return;
			}

			//I evalaute the internal state only if conditioned or if one of the input with trigger_input == true has variated...
			bool needExecute = false;
			bool recalculate_node = false;

			if(gateEnabled) {
				if(gateConnector.convertedValue) {
					// The gate turning true republishes only when it carries recalculate_node.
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

			if(trigger == this._inputConnectors[0] || recalculate_node) {
				// Only indexes 0 to 3 are read. A shorter array throws IndexOutOfRangeException,
				// and extra elements are ignored.
				double[] vals = ((ArrayDoubleInputConnector)_inputConnectors[0]).convertedValue;
				((AnalogOutputConnector)_outputConnectors[0]).data = vals[0];
				((AnalogOutputConnector)_outputConnectors[1]).data = vals[1];
				((AnalogOutputConnector)_outputConnectors[2]).data = vals[2];
				((AnalogOutputConnector)_outputConnectors[3]).data = vals[3];
			}
		}

	}
}
