/*
 * Constant input node: a number kept in the value attribute is put on its single output when
 * execution starts.
 */
using System;
using System.Xml;
using System.Globalization;

namespace LogicCalculator.Nodes.Input
{
    public class Number : GenericInputNode
    {
        public double value;

        public Number()
            : base()
        {
            //inputConnectors[0]
            num_of_outputs = 1;
            value = 0;
        }

        #region XML-CONFIGURATION

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            value = 0;
            XmlAttribute att;
            att = XmlCfg.Attributes["value"];
            if (att != null)
            {
                string s = att.Value;
                if (String.IsNullOrEmpty(s) == false)
                {
                    // NumberStyles.Number with the invariant culture accepts a sign, a decimal
                    // point and thousands separators but no exponent: "1,234.5" gives 1234.5,
                    // while "1e3" falls back to 0.
                    if (!(Double.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out value)))
                    {
                        value = 0;
                    }
                }
            }

            //Overriding IO Connector type defined in GenericInput:
            XmlNode nodesection;
            nodesection = XmlCfg["Outputs"];
            if (nodesection != null)
            {
                foreach (XmlNode node in nodesection)
                {
                    var cTemp = (GenericOutputConnector)Activator.CreateInstance(typeOfOutputs());
                    cTemp.parentNode = this;
                    cTemp.InitWithXml(node);
                    _outputConnectors[cTemp.index] = cTemp;
                }
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("value", value.ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            // ToString without a culture formats with the current culture, unlike saveXmlNode, and
            // the output carries a string rather than a double.
            _outputConnectors[0].data = value.ToString();
        }

    }
}
