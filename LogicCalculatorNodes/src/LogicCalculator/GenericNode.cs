using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace LogicCalculator
{
    /// <summary>
    /// Base of every block: its ports keyed by index, an optional gate, the XML it loads and saves
    /// and the hooks the engine calls. Blocks override the hooks; here they do nothing.
    /// </summary>
    public class GenericNode
    {
        public string label;
        public string GUID;
        public object viewModelRef;
        /// <summary>
        /// When set, blocks compute only once every input has received a value.
        /// </summary>
        public bool _awaitAllInputs;

        internal Dictionary<int, InputConnector> _inputConnectors = new Dictionary<int, InputConnector>();
        internal Dictionary<int, OutputConnector> _outputConnectors = new Dictionary<int, OutputConnector>();

        public GateConnector gateConnector;

        public Dictionary<int, InputConnector> inputConnectors { get { return _inputConnectors; } }
        public Dictionary<int, OutputConnector> outputConnectors { get { return _outputConnectors; } }

        /// <summary>
        /// Enabling creates the gate input, disabling drops it with its links.
        /// </summary>
        public bool gateEnabled
        {
            get { return gateConnector != null; }
            set
            {
                if (value && gateConnector == null)
                    gateConnector = new GateConnector { parentNode = this };
                else if (!value)
                    gateConnector = null;
            }
        }

        /// <summary>
        /// Adding creates ports of typeOfInputs at the next free indices; removing drops the
        /// highest indices.
        /// </summary>
        public virtual int num_of_inputs
        {
            get { return _inputConnectors.Count; }
            set
            {
                while (_inputConnectors.Count < value)
                    createAdditionalInput();
                while (_inputConnectors.Count > value && value >= 0)
                    _inputConnectors.Remove(_inputConnectors.Keys.Max());
            }
        }

        public virtual int num_of_outputs
        {
            get { return _outputConnectors.Count; }
            set
            {
                while (_outputConnectors.Count < value)
                {
                    OutputConnector conn = (OutputConnector)Activator.CreateInstance(typeOfOutputs());
                    conn.index = getNextAvailableOutputIndex();
                    conn.parentNode = this;
                    _outputConnectors[conn.index] = conn;
                }
                while (_outputConnectors.Count > value && value >= 0)
                    _outputConnectors.Remove(_outputConnectors.Keys.Max());
            }
        }

        internal virtual Type typeOfInputs()
        {
            return typeof(InputConnector);
        }

        internal virtual Type typeOfOutputs()
        {
            return typeof(OutputConnector);
        }

        public int getNextAvailableInputIndex()
        {
            int i = 0;
            while (_inputConnectors.ContainsKey(i))
                i++;
            return i;
        }

        public int getNextAvailableOutputIndex()
        {
            int i = 0;
            while (_outputConnectors.ContainsKey(i))
                i++;
            return i;
        }

        public InputConnector getInputAtIndex(int index)
        {
            InputConnector conn;
            return _inputConnectors.TryGetValue(index, out conn) ? conn : null;
        }

        public OutputConnector getOutputAtIndex(int index)
        {
            OutputConnector conn;
            return _outputConnectors.TryGetValue(index, out conn) ? conn : null;
        }

        public InputConnector createAdditionalInput()
        {
            InputConnector conn = (InputConnector)Activator.CreateInstance(typeOfInputs());
            conn.index = getNextAvailableInputIndex();
            conn.parentNode = this;
            _inputConnectors[conn.index] = conn;
            return conn;
        }

        /// <summary>
        /// Shows a text on the block in the editor, through the view model's method of the same
        /// name; without a view model nothing happens.
        /// </summary>
        public void ShowLabelForNode(string text)
        {
            invokeOnViewModel("ShowLabelForNode", new object[] { text });
        }

        public void HideLabelForNode()
        {
            invokeOnViewModel("HideLabelForNode", null);
        }

        private void invokeOnViewModel(string name, object[] args)
        {
            MethodInfo mi = viewModelRef?.GetType().GetMethod(name);
            if (mi != null)
                mi.Invoke(viewModelRef, args);
        }

        public virtual void conn_dataChanged(InputConnector trigger)
        { }

        public virtual bool EvaluateIfInputsArePopulated()
        {
            return !_awaitAllInputs || _inputConnectors.Values.All(c => c.data != null);
        }

        /// <summary>
        /// Reads label, GUID, await_all_inputs and the gate (gate_enabled, else enabled by a Gate
        /// element, else as the block was built); a block without a GUID gets a new one. Blocks
        /// read their own Inputs and Outputs.
        /// </summary>
        public virtual void InitWithXml(XmlNode XmlCfg)
        {
            XmlAttribute attr = XmlCfg.Attributes["label"];
            if (attr != null)
                label = attr.Value;
            attr = XmlCfg.Attributes["GUID"];
            GUID = attr != null && !string.IsNullOrEmpty(attr.Value) ? attr.Value : Guid.NewGuid().ToString();
            attr = XmlCfg.Attributes["await_all_inputs"];
            if (attr != null)
                _awaitAllInputs = attr.Value == "1";
            XmlNode gate = XmlCfg["Gate"];
            attr = XmlCfg.Attributes["gate_enabled"];
            if (attr != null || gate != null)
                gateEnabled = attr == null || attr.Value == "1";
            if (gate != null && gateConnector != null)
                gateConnector.InitWithXml(gate);
        }

        /// <summary>
        /// Writes the attributes and rewrites the Inputs, Outputs and Gate elements in index order.
        /// </summary>
        public virtual void saveXmlNode(ref XmlElement XmlCfg)
        {
            XmlCfg.SetAttribute("label", label);
            XmlCfg.SetAttribute("GUID", GUID);
            XmlCfg.SetAttribute("await_all_inputs", _awaitAllInputs ? "1" : "0");
            XmlCfg.SetAttribute("gate_enabled", gateEnabled ? "1" : "0");
            foreach (string name in new[] { "Inputs", "Outputs", "Gate" })
                while (XmlCfg[name] != null)
                    XmlCfg.RemoveChild(XmlCfg[name]);
            saveConnectors(XmlCfg, "Inputs", "Input", _inputConnectors.OrderBy(p => p.Key).Select(p => (Connector)p.Value));
            saveConnectors(XmlCfg, "Outputs", "Output", _outputConnectors.OrderBy(p => p.Key).Select(p => (Connector)p.Value));
            if (gateConnector != null)
            {
                XmlElement gate = XmlCfg.OwnerDocument.CreateElement("Gate");
                gateConnector.saveXmlNode(ref gate);
                XmlCfg.AppendChild(gate);
            }
        }

        private static void saveConnectors(XmlElement XmlCfg, string listName, string itemName, IEnumerable<Connector> connectors)
        {
            XmlElement list = XmlCfg.OwnerDocument.CreateElement(listName);
            foreach (Connector conn in connectors)
            {
                XmlElement item = XmlCfg.OwnerDocument.CreateElement(itemName);
                conn.saveXmlNode(ref item);
                list.AppendChild(item);
            }
            XmlCfg.AppendChild(list);
        }

        /// <summary>
        /// The form sent to the gateway; the same as saveXmlNode unless a block says otherwise.
        /// </summary>
        public virtual void saveXmlNodeForServer(ref XmlElement XmlCfg)
        {
            saveXmlNode(ref XmlCfg);
        }

        /// <summary>
        /// Called once when execution starts, before any tick.
        /// </summary>
        public virtual void prepareNodeForExecution(int timestamp, DateTime now)
        { }

        /// <summary>
        /// Called on every tick of the engine.
        /// </summary>
        public virtual void TimedAction(int timestamp, DateTime now)
        { }
    }
}

namespace LogicCalculator.Nodes
{
    /// <summary>
    /// Casts blocks and XML nodes in the editor; null when the object is not a T.
    /// </summary>
    public static class GenericNodeExtensions
    {
        public static T As<T>(this object obj) where T : class
        {
            return obj as T;
        }
    }
}
