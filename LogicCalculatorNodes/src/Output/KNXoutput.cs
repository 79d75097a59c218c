/*
 * Forwards a single input value to a KNX group through LogicNetwork.sendKNXTelegram or
 * sendKNXTelegramEx. The value type decides which connector class input 0 is, and setting val_type
 * swaps that connector, keeping its label and view model reference. Input changes only set
 * pending_val. The send itself happens in sendAfterInitialization or sendAfterNetworkComputation,
 * which clear the flag first. Nothing is sent when no group is set or no send delegate is
 * registered.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LogicCalculator.Nodes.Output
{
    public class KNXoutput : GenericOutputNode
    {
        /// <summary>
        /// Left null or empty, every send is skipped.
        /// </summary>
        public string KNX_group;
        public LogicKNXValueType _val_type;

        public KNXoutput()
        {
            num_of_inputs = 1;
            _val_type = LogicKNXValueType.bit;
        } 

        internal override Type typeOfInputs()
        {
            return getTypeForValType(_val_type);
        }
        /// <summary>
        /// bit, date, time, string14 and setpoint_dpt275_100 each map to their own connector class.
        /// Every other value type uses an analog connector.
        /// </summary>
        private Type getTypeForValType(LogicKNXValueType m_val_type)
        {
            Type t;
            switch (m_val_type)
            {
                case LogicKNXValueType.bit:
                    t = typeof(LogicInputConnector);
                    break;
                case LogicKNXValueType.date:
                    t = typeof(DateInputConnector);
                    break;
                case LogicKNXValueType.time:
                    t = typeof(TimeInputConnector);
                    break;
                case LogicKNXValueType.string14:
                    t = typeof(ExpressionInputConnector);
                    break;
                case LogicKNXValueType.setpoint_dpt275_100:
                    t = typeof(ArrayDoubleInputConnector);
                    break;
                default:
                    t = typeof(AnalogInputConnector);
                    break;
            }
            return t;
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlAttribute _val_type_att = XmlCfg.Attributes["val_type"];
            if (_val_type_att != null)
            {
                // Goes through the property so input 0 already has the class for this type before
                // the XML inputs are created.
                this.val_type = (LogicKNXValueType)int.Parse(_val_type_att.Value);
            }
            else
            {
                this.val_type = LogicKNXValueType.bit;
            }

            XmlAttribute _KNX_group_att = XmlCfg.Attributes["KNX_group"];
            if (_KNX_group_att != null)
            {
                // An empty attribute leaves KNX_group as it was.
                if (!string.IsNullOrEmpty(_KNX_group_att.Value))
                {
                    KNX_group = _KNX_group_att.Value;
                }
            }

            XmlNode _inputs = XmlCfg["Inputs"];

            if (_inputs != null)
            {
                foreach (XmlNode _x in _inputs)
                {
                    // Each XML input uses the class for the already chosen type and is stored
                    // under its XML index. At index 0 it replaces the connector the property
                    // created.
                    InputConnector c = (InputConnector)Activator.CreateInstance(typeOfInputs());
                    c.parentNode = this;
                    c.InitWithXml(_x);
                    _inputConnectors[c.index] = c;
                }
            }

            XmlNode _outputs = XmlCfg["Outputs"];
            if (_outputs != null)
            {
                foreach (XmlNode _x in _outputs)
                {
                    LogicOutputConnector c = (LogicOutputConnector)Activator.CreateInstance(typeOfOutputs());
                    c.parentNode = this;
                    c.InitWithXml(_x);
                    _outputConnectors[c.index] = c;
                }
            }
        }

        public LogicKNXValueType val_type
        {
            get
            {
                return _val_type;
            }
            set
            {
                Type m_type = getTypeForValType(value);
                // A new connector is made only when the class changes, and it reads input 0, so
                // that connector must already exist. Switching between two analog types keeps the
                // current connector. Switching from bit to date creates a new one without carrying
                // over its data.
                if (m_type != this._inputConnectors[0].GetType())
                {
                    InputConnector c = (InputConnector)Activator.CreateInstance(m_type);
                    InputConnector old_c = this._inputConnectors[0];
                    c.label = old_c.label;
                    c.viewModelRef = old_c.viewModelRef;
                    c.parentNode = this;
                    this._inputConnectors[0] = c;
                }
                _val_type = value;
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            XmlCfg.SetAttribute("val_type", ((int)val_type).ToString());


            XmlCfg.SetAttribute("KNX_group", this.KNX_group);
        }

        #region ABSTRACT METHODS IMPLEMENTATIONS


        public override void sendAfterInitialization()
        {
            is_preparing = false;
            if (pending_val)
            {
                pending_val = false;
                this.send();
            }
        }

        public override bool EvaluateIfInputsArePopulated()
        {
            return true;
        }


        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!EvaluateIfInputsArePopulated()) return;

            // Only flags the change, so several input changes in one network pass lead to one
            // telegram carrying the latest value.
            this.pending_val = true;
        }

        public override void sendAfterNetworkComputation()
        {
            if (pending_val)
            {
                pending_val = false;
                this.send();
            }
        }


        private void send()
        {
            if (!string.IsNullOrEmpty(KNX_group))
            {
                if (LogicNetwork.sendKNXTelegram != null)
                {
                    if (val_type == LogicKNXValueType.bit)
                    {
                        // Bit values go out as "1" or "0", setpoints pass the raw data through
                        // sendKNXTelegramEx, and every other type is sent as its ToString text.
                        LogicNetwork.sendKNXTelegram(KNX_group, (bool)_inputConnectors[0].data ? "1" : "0", val_type, false);
                    }
                    else if (val_type == LogicKNXValueType.setpoint_dpt275_100)
                    {
                        LogicNetwork.sendKNXTelegramEx(KNX_group, _inputConnectors[0].data, val_type, false);
                    }
                    else
                    {
                        LogicNetwork.sendKNXTelegram(KNX_group, _inputConnectors[0].data.ToString(), val_type, false);
                    }
                }
            }
        }

        #endregion

    }
}
