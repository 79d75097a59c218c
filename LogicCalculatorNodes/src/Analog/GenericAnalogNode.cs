/*
 * Builds a node's input and output connectors from the "Inputs" and "Outputs" children of its XML
 * config. Each connector is created from the type that a subclass returns through typeOfInputs and
 * typeOfOutputs, so subclasses choose their connector kinds and share this one loading loop.
 */
using System;
using System.Xml;

namespace LogicCalculator.Nodes.Analog
{
    public class GenericAnalogNode : GenericNode
    {
        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlNode inputsCfg = XmlCfg["Inputs"];
            if (inputsCfg != null)
            {
                foreach (XmlNode conn in inputsCfg)
                {
                    InputConnector con = (InputConnector)Activator.CreateInstance(typeOfInputs());
                    con.parentNode = this;
                    con.InitWithXml(conn);
                    // Each connector is stored at the index read from its own XML, so a later
                    // entry with the same index replaces an earlier one.
                    _inputConnectors[con.index] = con;
                }
            }

            XmlNode outputsCfg = XmlCfg["Outputs"];
            if (outputsCfg != null)
            {
                foreach (XmlNode conn in outputsCfg)
                {
                    OutputConnector con = (OutputConnector)Activator.CreateInstance(typeOfOutputs());
                    con.parentNode = this;
                    con.InitWithXml(conn);
                    _outputConnectors[con.index] = con;
                }
            }
        }

        internal override System.Type typeOfOutputs()
        {
            return typeof(GenericOutputConnector);
        }
    }
}
