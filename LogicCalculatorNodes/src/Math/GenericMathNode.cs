/*
 * Base class for the math nodes: it builds input and output connectors from the Inputs and Outputs
 * children of the node's XML, using whatever types the subclass's typeOfInputs and typeOfOutputs
 * return. Each connector gets this node as its parent and is stored under the index read from its
 * own XML, so a repeated index keeps only the last one.
 */
using System;

using System.Xml;

namespace LogicCalculator.Nodes.Math
{
    public class GenericMathNode: GenericNode
    {
        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlNode inputsElem = XmlCfg["Inputs"];
            if (inputsElem != null)
            {

                foreach (XmlNode inpElem in inputsElem)
                {
                    InputConnector tmp = (InputConnector)Activator.CreateInstance(this.typeOfInputs());
                    tmp.parentNode = this;
                    tmp.InitWithXml(inpElem);
                    _inputConnectors[tmp.index] = tmp;
                }
            }

            XmlNode outputsElem = XmlCfg["Outputs"];
            if (outputsElem != null)
            {
                foreach (XmlNode outpElem in outputsElem)
                {
                    OutputConnector tmp = (OutputConnector)Activator.CreateInstance(typeOfOutputs());
                    tmp.parentNode = this;
                    tmp.InitWithXml(outpElem);
                    _outputConnectors[tmp.index] = tmp;
                }
            }
        }

        /*
         * The inputs for this node are of the type AnalogInputConnectorWithTrigger
         */
        internal override Type typeOfOutputs()
        {
            return typeof(GenericOutputConnector);
        }

        internal override Type typeOfInputs()
        {
            // Subclasses that do not override this get AnalogInputConnectorWithTrigger inputs,
            // which their conn_dataChanged methods cast to.
            return typeof(AnalogInputConnectorWithTrigger);
        }
    }
}
