using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LogicCalculator.Nodes.Input;
using LogicCalculator.Nodes.Output;

namespace LogicCalculator.Nodes
{
	/// <summary>
	/// Node that embeds another saved logic network; each inner SheetInput becomes one input of
	/// this node and each inner SheetOutput one output.
	/// </summary>
	public class SheetNode : GenericNode
	{
		// Parametri di configurazione
		public int Key
		{
			get { return _key; }
			set { _key = value; }
		}

		private int _key = -1;
		private string _filePath;
		public string FilePath
		{
			get { return _filePath; }
			private set { _filePath = value; }
		}

		/// <param name="filePath"> Relative path to parse </param>
		public void SetFilePath(string filePath)
		{
			FilePath = filePath;
			// Parsing nuovo file
			CreateInnerNetwork(FilePath, true);
		}

		/// <summary>
		/// Used when load LogicCalculatorProgram from file
		/// </summary>
		/// <param name="fileContent"> XmlString </param>
		public void CoreSetFilePathAndContent(string filePath, string fileContent)
		{
			FilePath = filePath;
			CreateInnerNetwork(fileContent, false);
		}


		// Variabili 
		private LogicNetwork _innerNetwork;
		private Dictionary<int, DynamicInputConnector> _virtualInputs;
		private Dictionary<int, OutputConnector> _innerOutputs;
		private Dictionary<int, SheetOutput> _innerSheetOutputs;

		#region Inizializzazione di default e da xml
		/// <summary>
		/// Costruttore personalizzato
		/// </summary>
		public SheetNode()
		{
			_innerNetwork = new LogicNetwork();
			_virtualInputs = new Dictionary<int, DynamicInputConnector>();
			_innerOutputs = new Dictionary<int, OutputConnector>();
			_innerSheetOutputs = new Dictionary<int, SheetOutput>();
		}

		/// <summary>
		/// Reads only key and file_path; the inner network is not built here, so a caller must
		/// still load it through SetFilePath or CoreSetFilePathAndContent.
		/// </summary>
		public override void InitWithXml(XmlNode XmlCfg)
		{
			// Base
			base.InitWithXml(XmlCfg);

			XmlAttribute xa;
			xa = XmlCfg.Attributes["key"];
			if (xa != null)
			{
				int tmp;
				// A key that does not parse as an integer leaves the previous value, -1 by
				// default.
				if (int.TryParse(xa.Value, out tmp))
					Key = tmp;
			}
			xa = XmlCfg.Attributes["file_path"];
			if (xa != null)
			{
				FilePath = xa.Value;
			}
		}
		#endregion

		internal override Type typeOfInputs()
		{
			return typeof(DynamicInputConnector);
		}
		internal override Type typeOfOutputs()
		{
			return typeof(GenericOutputConnector);
		}

		/// <summary>
		/// Return the name of one of this sheet's inputs
		/// </summary>
		public string getNameOfInput(int index)
		{
			if (_innerOutputs.ContainsKey(index))
			{
				return _innerOutputs[index].parentNode.label;
			}
			return null;
		}
		/// <summary>
		/// Return the name of one of this sheet's outputs
		/// </summary>
		public string getNameOfOutput(int index)
		{
			if (_innerSheetOutputs.ContainsKey(index))
			{
				return _innerSheetOutputs[index].label;
			}
			return null;
		}
		public override bool EvaluateIfInputsArePopulated()
		{
			return true;
		}

		/// <summary>
		/// The blocks of the inner network are prepared and ticked with this node; after the tick its
		/// output blocks send, as the engine has the top-level ones do.
		/// </summary>
		public override void prepareNodeForExecution(int timestamp, DateTime now)
		{
			foreach (GenericNode x in _innerNetwork.NodeCollection.Values)
				x.prepareNodeForExecution(timestamp, now);
		}
		public override void TimedAction(int timestamp, DateTime now)
		{
			foreach (GenericNode x in _innerNetwork.NodeCollection.Values)
				x.TimedAction(timestamp, now);
			foreach (GenericOutputNode x in _innerNetwork.NodeCollection.Values.OfType<GenericOutputNode>())
				x.sendAfterNetworkComputation();
		}

		/// <summary>
		/// Outer inputs are copied onto the matching inner SheetInput outputs; values reaching the
		/// virtual inputs from inner SheetOutputs are copied onto this node's outputs.
		/// </summary>
		public override void conn_dataChanged(InputConnector trigger)
		{
			if (!EvaluateIfInputsArePopulated()) return;
			if (!trigger.trigger_input) return;

			bool continue_process = false;
			if (this.gateEnabled)
			{
				if (this.gateConnector.convertedValue)
				{
					continue_process = true;
				}
			}
			else
				continue_process = true;

			if (!continue_process) return;

			// Index i of an outer input matches the order in which SheetInput nodes were found in
			// CreateInnerNetwork.
			for (int i = 0; i < num_of_inputs; i++)
			{
				if (trigger == _inputConnectors[i] && _innerOutputs.ContainsKey(i))
				{
					_innerOutputs[i].data = trigger.data;
				}
			}
			// A virtual input is itself a trigger: inner SheetOutput connectors push into it, and
			// it forwards to the outer output with the same key.
			foreach (KeyValuePair<int, DynamicInputConnector> pair in _virtualInputs)
			{
				if (trigger == pair.Value)
				{
					outputConnectors[pair.Key].data 
						= trigger.data;
				}
			}
		}

		/// <summary>
		/// Pulisce la rete dal contenuto di un altra
		/// </summary>
		public void Clear(int nextKey, string newFilePath)
		{
			// Only a key of -1 resets the node; any other key leaves the current network and file
			// path in place.
			if(nextKey == -1)
			{
				_filePath = newFilePath;

				_innerNetwork = new LogicNetwork();
				num_of_inputs = 0;
				num_of_outputs = 0;
				_virtualInputs.Clear();
				_innerOutputs.Clear();
				_innerSheetOutputs.Clear();
				
			}
		}


		/// <summary>
		/// Create network
		/// </summary>
		/// <param name="filePathOrXml"></param>
		/// <param name="isFile"></param>
		public void CreateInnerNetwork(string filePathOrXml, bool isFile)
		{
			// A fresh network replaces the old one, so connections made to the previous inner
			// outputs are dropped with it.
			_innerNetwork = new LogicNetwork();
			_innerNetwork.LoadSchemeXml(filePathOrXml, isFile);

			_virtualInputs.Clear();
			_innerOutputs.Clear();
			_innerSheetOutputs.Clear();
			int inputCount = 0, outputCount = 0;
			foreach (GenericNode x in _innerNetwork.NodeCollection.Values) 
			{
				// Types are matched by short name, so any class named SheetInput or SheetOutput in
				// another namespace also qualifies.
				if (x.GetType().Name == typeof(SheetInput).Name) 
				{
					// Inputs and outputs are numbered from 0 in the enumeration order of
					// NodeCollection; a file with two SheetInput nodes gives inputs 0 and 1.
					_innerOutputs.Add(inputCount, x.outputConnectors[0]);
					inputCount++;
				}
				else if (x.GetType().Name == typeof(SheetOutput).Name) 
				{
					_innerSheetOutputs.Add(
						outputCount,
						(SheetOutput)x);
					DynamicInputConnector newConn = new DynamicInputConnector();
					// The parent is set so the virtual input reports changes to this node's
					// conn_dataChanged.
					newConn.parentNode = this;
					_virtualInputs.Add(outputCount, newConn);
					outputCount++;
				}
			}
			this.num_of_inputs = inputCount;
			this.num_of_outputs = outputCount;

			// Collega le uscite interne all'esterno
			foreach (KeyValuePair<int, SheetOutput> pair in _innerSheetOutputs)
			{
				// Wiring each inner SheetOutput to its virtual input is what lets inner results
				// reach the outer outputs.
				pair.Value.outputConnectors[0].connectedPorts.Add(_virtualInputs[pair.Key]);
			}
		}

	}
}
