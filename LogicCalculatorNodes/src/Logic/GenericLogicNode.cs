/*
 * Base for nodes whose connectors are all logic ones. InitWithXml runs the base load, then builds
 * one connector per child of the Inputs and Outputs elements, using the types from typeOfInputs
 * and typeOfOutputs, and stores each under the index read from its own XML.
 */
using System;
using System.Xml;

namespace LogicCalculator.Nodes.Logic
{
    public class GenericLogicNode : GenericNode
    {

        public GenericLogicNode()
            : base()
        {

        }


        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlNode ins = XmlCfg["Inputs"];
            if (ins != null)
            {
                foreach (XmlNode inp in ins)
                {
                    // Created through typeOfInputs, so a subclass that overrides it gets its own
                    // connector type, which must derive from LogicInputConnector for the cast to
                    // succeed.
                    LogicInputConnector inpConn = (LogicInputConnector)Activator.CreateInstance(typeOfInputs());
                    inpConn.parentNode = this;
                    inpConn.InitWithXml(inp);
                    // A connector whose index is already present replaces the existing entry.
                    this._inputConnectors[inpConn.index] = inpConn;
                }
            }
            XmlNode outs = XmlCfg["Outputs"];
            if (outs != null)
            {
                foreach (XmlNode outp in outs)
                {
                    LogicOutputConnector outpConn = (LogicOutputConnector)Activator.CreateInstance(typeOfOutputs());
                    outpConn.parentNode = this;
                    outpConn.InitWithXml(outp);
                    this._outputConnectors[outpConn.index] = outpConn;
                }
            }
        }
        internal override Type typeOfInputs()
        {
            return typeof(LogicInputConnector);
        }
        internal override Type typeOfOutputs()
        {
            return typeof(LogicOutputConnector);
        }
    }
}
