/*
 * Input node with one output whose connector type follows the configured value type: logic for bit
 * values, generic for date, time and setpoint, analog for all others. Changing val_type swaps
 * output 0 for a connector of the new type and moves its connections across. InitWithXml must read
 * val_type before it rebuilds the Outputs section, because typeOfOutputs depends on it. At
 * execution start the output can be preset to 0 or 1, or left for a read.
 */
using System;
using System.Xml;

namespace LogicCalculator.Nodes.Input
{
    public class KNXinput : GenericInputNode
    {

        private LogicKNXValueType _val_type;

        public LogicStartValue value_at_startup;
        
        public KNXinput() : base()
        {
            //inputConnectors[0]
            num_of_outputs = 1;
            _val_type = LogicKNXValueType.bit;
            value_at_startup = LogicStartValue.Read;
        }

        internal override Type typeOfOutputs()
        {
            return getTypeForValType(_val_type);
        }
        
        /// <summary>
        /// The default branch catches every value type not listed, so its position inside the
        /// switch does not matter.
        /// </summary>
        private Type getTypeForValType(LogicKNXValueType m_val_type)
        { 
            switch (m_val_type)
            {
                case LogicKNXValueType.bit:
                    return typeof(LogicOutputConnector);
                default:
                    return typeof(AnalogOutputConnector);
                case LogicKNXValueType.date:
                    return typeof(GenericOutputConnector);
                case LogicKNXValueType.time:
                    return typeof(GenericOutputConnector);
                case LogicKNXValueType.setpoint_dpt275_100: 
                    return typeof(GenericOutputConnector);   
            }
        }

        #region XML-CONFIGURATION

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlAttribute att;

            att = XmlCfg.Attributes["val_type"];
            if (att != null)
            {
                LogicKNXValueType val;

                // The attribute holds the enum's integer value; Int32.Parse throws on a
                // non-number, and the cast accepts any integer.
                int intval = Int32.Parse(att.Value);
                val = (LogicKNXValueType)intval;
                // Set through the property so output 0 is swapped to the matching connector type
                // before the Outputs section below is read.
                val_type = val;
            }
            else
            {
                val_type = LogicKNXValueType.bit;
            }

            att = XmlCfg.Attributes["startup_val"];
            if (att != null)
            {
                LogicStartValue val;

                int intval = Int32.Parse(att.Value);
                val = (LogicStartValue)intval;
                value_at_startup = val;
            }
            else
            {
                value_at_startup = LogicStartValue.Read;
            }

            att = XmlCfg.Attributes["comm_obj_id"];
            if (att != null)
            {
                // Left unchanged when absent; saveXmlNode writes it only when it is not -1.
                comm_obj_id = Int32.Parse(att.Value);
            }

            //Overriding IO Connector type defined in GenericInput:
            XmlNode nodesection;
            nodesection = XmlCfg["Outputs"];
            if (nodesection != null)
            {
                // Each child replaces the connector in the slot named by its own index, with the
                // type the current val_type requires.
                foreach (XmlNode node in nodesection)
                {
                    var cTemp = (OutputConnector)Activator.CreateInstance(typeOfOutputs());
                    cTemp.parentNode = this;
                    cTemp.InitWithXml(node);
                    _outputConnectors[cTemp.index] = cTemp;
                }
            }
        }

        public LogicKNXValueType val_type
        {
            get {
                return _val_type;
            }
            set {

                //update output type if neccessary
                Type outtype;
                outtype = getTypeForValType(value);
                // Nothing is replaced when the type already matches; otherwise connections, label
                // and view model reference carry over to the new connector.
                if (outtype != _outputConnectors[0].GetType())
                {
                    OutputConnector n = (OutputConnector)Activator.CreateInstance(outtype);
                    OutputConnector prev;
                    prev = _outputConnectors[0];
                    foreach (InputConnector t in prev.connectedPorts)
                    {
                        n.connectedPorts.Add(t);
                    }
                    n.label = prev.label;
                    n.viewModelRef = prev.viewModelRef;
                    n.parentNode = this;
                    _outputConnectors[0] = n;
                }
                _val_type = value;
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("val_type", ((int)(val_type)).ToString());
            XmlCfg.SetAttribute("startup_val", ((int)value_at_startup).ToString());

            if (comm_obj_id != -1) XmlCfg.SetAttribute("comm_obj_id", comm_obj_id.ToString());
        }


        public override void saveXmlNodeForServer(ref XmlElement XmlCfg)
        {
            // The server form gets the base attributes and comm_obj_id only, without val_type and
            // startup_val.
            base.saveXmlNode(ref XmlCfg);
            if (comm_obj_id != -1)
                XmlCfg.SetAttribute("comm_obj_id", comm_obj_id.ToString());
        }

        #endregion

        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            switch (value_at_startup)
            {
                case LogicStartValue.Val0:
                    // Only an AnalogOutputConnector gets a numeric start value here. For date, time and
                    // setpoint the output is a GenericOutputConnector.
                    if (val_type == LogicKNXValueType.bit)
                    {
                        ((LogicOutputConnector)_outputConnectors[0]).data = false;
                    }
                    else if (_outputConnectors[0] is AnalogOutputConnector)
                    {
                        ((AnalogOutputConnector)_outputConnectors[0]).data = (double)0;
                    }
                    break;
                case LogicStartValue.Val1:
                    if (val_type == LogicKNXValueType.bit)
                    {
                        ((LogicOutputConnector)_outputConnectors[0]).data = true;
                    }
                    else if (_outputConnectors[0] is AnalogOutputConnector)
                    {
                        ((AnalogOutputConnector)_outputConnectors[0]).data = (double)1;
                    }
                    break;

                // Read leaves the output as it is.
                case LogicStartValue.Read:
                    break;
           }
        }
    }
}
