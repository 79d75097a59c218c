/*
 * Keeps a window of timestamped samples from the single analog input and drives the single output
 * with their running average, minimum or maximum, as chosen by computation. conn_dataChanged
 * appends each new input value, updating running_val incrementally and dropping the oldest sample
 * once read_number samples are held. When enable_running_win is set, TimedAction also calls
 * applyWindowShift, at most every three seconds, to drop samples older than the configured time
 * span. prepareNodeForExecution must run before any input arrives, because it creates the sample
 * list and sets time_to_add and due_time.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace LogicCalculator.Nodes.Analog
{
	/// <summary>
	/// este nodo analogico tiene una entrada, valor, y una salida, valor filtrado
	/// </summary>
	public class TimeFilter : GenericAnalogNode
	{
		/// <summary>
		/// One stored reading: the converted input value and the wall-clock moment it arrived.
		/// </summary>
		private class TimeFilterSample
		{
			public double value;
			public DateTime timestamp;
		}

		/// <summary>
		/// Capacity forced onto read_number when the time-based running window is enabled.
		/// </summary>
		private const int max_samples = 100;

		public AnalogFilterComputation computation;
		public bool enable_running_win;
		public int time_factor;
		public TimeUomType time_uom;
		/// <summary>
		/// Sample count at which the window is full and each new sample pushes out the oldest.
		/// </summary>
		public int read_number;

		// private variables
		private LinkedList<TimeFilterSample> data_value;
		/// <summary>
		/// Samples stamped earlier than this are removed by applyWindowShift; it is set to now
		/// minus time_to_add.
		/// </summary>
		private DateTime window_start_time;
		private TimeSpan time_to_add;
		/// <summary>
		/// Current avg, min or max over the samples in data_value, the value written to the output.
		/// </summary>
		private double running_val;
		/// <summary>
		/// Earliest moment the next window shift may run, which limits shifts to one per three
		/// seconds.
		/// </summary>
		private DateTime due_time;

		public TimeFilter()
		{
			num_of_inputs = 1;
			num_of_outputs = 1;
		}

		internal override Type typeOfInputs()
		{
			return typeof(AnalogInputConnector);
		}

		internal override Type typeOfOutputs()
		{
			return typeof(AnalogOutputConnector);
		}

		/// <summary>
		/// Missing attributes fall back to avg, 30 samples, running window off, a time_factor of
		/// 500 and seconds as the unit.
		/// </summary>
		public override void InitWithXml(XmlNode XmlCfg)
		{
			base.InitWithXml(XmlCfg);

			XmlAttribute attr;
			attr = XmlCfg.Attributes["computation"];
			if (attr != null)
			{
				computation = (AnalogFilterComputation)(int.Parse(attr.Value));
			}
			else
				computation = AnalogFilterComputation.avg;

			attr = XmlCfg.Attributes["read_number"];
			if (attr != null)
			{
				read_number = int.Parse(attr.Value);
			}
			else
				read_number = 30;

			attr = XmlCfg.Attributes["enable_running_win"];
			if (attr != null)
			{
				// Accepts "1" or "true" in any letter case; any other value disables the running
				// window.
				enable_running_win = (attr.Value == "1" || attr.Value.ToLower() == "true");
			}
			else
				enable_running_win = false;

			// si enable_running_win esta activado entonces el valor de read number se inicializa a max_samples
			if (enable_running_win)
			{
				read_number = max_samples;
			}

			attr = XmlCfg.Attributes["time_factor"];
			if (attr != null)
			{
				time_factor = int.Parse(attr.Value);
			}
			else
				time_factor = 500;

			attr = XmlCfg.Attributes["time_uom"];
			if (attr != null)
			{
				time_uom = (TimeUomType)(int.Parse(XmlCfg.Attributes["time_uom"].Value));
			}
			else
				time_uom = TimeUomType.seconds;
		}

		/// <summary>
		/// Writes enable_running_win as "1" or "0", which InitWithXml reads back; read_number is
		/// saved after any forcing to max_samples.
		/// </summary>
		public override void saveXmlNode(ref XmlElement XmlCfg)
		{
			base.saveXmlNode(ref XmlCfg);

			XmlCfg.SetAttribute("computation", ((int)computation).ToString());
			XmlCfg.SetAttribute("enable_running_win", (enable_running_win) ? "1" : "0");
			XmlCfg.SetAttribute("time_factor", time_factor.ToString());
			XmlCfg.SetAttribute("time_uom", ((int)time_uom).ToString());
			XmlCfg.SetAttribute("read_number", read_number.ToString());
		}

		/// <summary>
		/// Acts only when the running window is enabled, and while a gate is enabled only when the
		/// gate input is true.
		/// </summary>
		public override void TimedAction(int timestamp, DateTime now)
		{
			if (enable_running_win)
			{
				if (gateEnabled)
				{
					if (gateConnector.convertedValue && now > due_time)
					{
						window_start_time = now.Subtract(time_to_add);
						applyWindowShift();
						// With the default seconds unit and a time_factor of 500, each shift drops
						// samples older than 500 seconds, and no further shift runs for three
						// seconds.
						due_time = now.AddSeconds(3);
					}
				}
				else if (now > due_time)
				{
					window_start_time = now.Subtract(time_to_add);
					applyWindowShift();
					due_time = now.AddSeconds(3);
				}
			}
		}

		/// <summary>
		/// Walks from the oldest sample and removes those stamped before window_start_time, always
		/// leaving at least one sample; the output is updated only when the window actually
		/// changed.
		/// </summary>
		private void applyWindowShift()
		{
			switch (computation)
			{
				case AnalogFilterComputation.avg:
					if (data_value.Count > 1)
					{
						double sub_Value = 0;
						int old_value = data_value.Count;
						LinkedListNode<TimeFilterSample> nodo = data_value.First;
						while (nodo != null)
						{
							if (nodo.Value.timestamp >= window_start_time)
							{
								break;
							}
							sub_Value += nodo.Value.value;
							nodo = nodo.Next;
							// Once nodo has moved on, Previous is the node just visited, so it is
							// removed.
							data_value.Remove(nodo.Previous);

							// Stopping at one remaining sample keeps the window from emptying, and
							// it means nodo is never null when Previous is read.
							if (data_value.Count == 1) { break; }
						}

						int new_value = old_value - data_value.Count;

						if (new_value > 0)
						{
							// Removes the dropped values from the old sum: with [1,2,3,6] at an
							// average of 3, dropping 1 and 2 gives (3*4 - 3)/2 = 4.5.
							running_val = (running_val * (old_value) - sub_Value) / data_value.Count;
							((AnalogOutputConnector)outputConnectors[0]).data = running_val;
						}
					}
					break;

				case AnalogFilterComputation.min:
				case AnalogFilterComputation.max:
					if (data_value.Count > 1)
					{
						bool calc_min = false;
						LinkedListNode<TimeFilterSample> nodo = data_value.First;
						while (nodo != null)
						{
							if (nodo.Value.timestamp >= window_start_time)
							{
								break;
							}
							if (nodo.Value.value == running_val)
							{
								// A full rescan is needed only if a removed sample held the
								// current extreme; otherwise running_val remains valid.
								calc_min = true;
							}

							nodo = nodo.Next;
							data_value.Remove(nodo.Previous);

							if (data_value.Count == 1) { break; }
						}

						if (calc_min)
						{
							nodo = data_value.First;
							double min_max = nodo.Value.value;
							if (this.computation == AnalogFilterComputation.min)
							{
								for (; nodo != null; nodo = nodo.Next)
								{
									if (nodo.Value.value < min_max)
									{
										min_max = nodo.Value.value;
									}
								}
							}
							else
							{
								for (; nodo != null; nodo = nodo.Next)
								{
									if (nodo.Value.value > min_max)
									{
										min_max = nodo.Value.value;
									}
								}
							}

							running_val = min_max;

							((AnalogOutputConnector)outputConnectors[0]).data = running_val;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Empties the window but leaves running_val as it is; with a count of zero, the next
		/// sample replaces it in every computation.
		/// </summary>
		public override void prepareNodeForExecution(int timestamp, DateTime now)
		{
			//init collection
			if (data_value != null)
			{
				data_value.Clear();
			}
			else
			{
				data_value = new LinkedList<TimeFilterSample>();
			}

			if (enable_running_win)
			{
				switch (time_uom)
				{
					case TimeUomType.milliseconds:
						time_to_add = new TimeSpan(0, 0, 0, 0, time_factor);
						break;
					case TimeUomType.seconds:
						time_to_add = new TimeSpan(0, 0, time_factor);
						break;
					case TimeUomType.minutes:
						time_to_add = new TimeSpan(0, time_factor, 0);
						break;
					case TimeUomType.hours:
						time_to_add = new TimeSpan(time_factor, 0, 0);
						break;
				}
			}
			// Setting due_time to now lets the first TimedAction after this point shift the window
			// straight away.
			due_time = now;
		}

		/// <summary>
		/// With a gate enabled, a change on the gate proceeds only if the gate is true and
		/// force_out is set, and any other change proceeds only while the gate is true.
		/// </summary>
		public override void conn_dataChanged(InputConnector trigger)
		{
			bool runcalc = false;
			if (gateEnabled)
			{
				if (trigger == gateConnector)
				{
					if (gateConnector.convertedValue && gateConnector.force_out)
						runcalc = true;
				}
				else
				{
					if (gateConnector.convertedValue)
						runcalc = true;
				}
			}
			else
			{
				runcalc = true;
			}

			if (!runcalc)
				return;

			// Only a change on the first input adds a sample.
			if (trigger == _inputConnectors[0])
			{
				var input = (AnalogInputConnector)_inputConnectors[0];

				TimeFilterSample new_sample = new TimeFilterSample();
				// Stamped with the system clock, which TimedAction compares against the now value
				// it receives.
				new_sample.timestamp = DateTime.Now;
				new_sample.value = input._convertedValue;

				if (data_value.Count < read_number)
				{
					/* hay espacio en la ventana,
					 * por lo tanto solo agregamos el valor a la lista existente
					 * y recalculamos el running_value
					 */

					AnalogFilterComputation op = this.computation;
					switch (op)
					{
						case AnalogFilterComputation.avg:
							// Incremental mean: with 2 samples averaging 3, a new 6 gives (3*2 +
							// 6)/3 = 5.
							running_val = (running_val * data_value.Count + input._convertedValue) / (data_value.Count + 1);
							((AnalogOutputConnector)outputConnectors[0]).data = running_val;
							break;
						case AnalogFilterComputation.max:
							// An empty window takes the first value directly, so no stale
							// running_val survives.
							if (data_value.Count == 0 || input._convertedValue > running_val)
							{
								running_val = input._convertedValue;
							}
							((AnalogOutputConnector)outputConnectors[0]).data = running_val;
							break;
						case AnalogFilterComputation.min:
							if (data_value.Count == 0 || input._convertedValue < running_val)
							{
								running_val = input._convertedValue;
							}
							((AnalogOutputConnector)outputConnectors[0]).data = running_val;
							break;
					}

					data_value.AddLast(new_sample);
				}
				else
				{
					/* no hay espacio en la ventana,
					 * por lo tanto reemplazamos el valor mas viejo por el nuevo
					 * y recalculamos el running_value
					 */
					var _item = data_value.First; //extraemos el nodo a eliminar
					
					// Window is full: the oldest node is captured before removal so its value can
					// be taken out of running_val.
					switch (computation)
					{
						case AnalogFilterComputation.avg:

							// With samples [2,4,6] averaging 4 and a new 9: (4*3 + 9 - 2)/3 = 19/3
							// ≈ 6.33.
							running_val = (running_val * data_value.Count + new_sample.value - _item.Value.value) / (data_value.Count);
							((AnalogOutputConnector)outputConnectors[0]).data = running_val;
							data_value.RemoveFirst();
							break;


						case AnalogFilterComputation.max:
							data_value.RemoveFirst();

							// If the outgoing sample was the maximum, the scan starts from the new
							// value, so [5,3,4] plus a new 2 yields 4.
							if (_item.Value.value == running_val)
							{
								running_val = new_sample.value;

								for (var item = data_value.First; item != null; item = item.Next)
								{ 
									if (item.Value.value > running_val)
									{
										running_val = item.Value.value;
									}
								}
							}
							else
							{
								if (new_sample.value > running_val)
								{
									running_val = new_sample.value;
								}
							}
							((AnalogOutputConnector)outputConnectors[0]).data = running_val;

							break;
						case AnalogFilterComputation.min:
							data_value.RemoveFirst();
							
							if (_item.Value.value == running_val)
							{
								running_val = new_sample.value;

								for (var item = data_value.First; item != null; item = item.Next)
								{ 
									if (item.Value.value < running_val)
									{
										running_val = item.Value.value;
									}
								}
							}
							else
							{
								if (new_sample.value < running_val)
								{
									running_val = new_sample.value;
								}
							}
						((AnalogOutputConnector)outputConnectors[0]).data = running_val;

							break;
					}
					// Appended after the recalculation, so the list again holds read_number
					// samples.
					data_value.AddLast(new_sample);
				}

			}
		}
	}
}
