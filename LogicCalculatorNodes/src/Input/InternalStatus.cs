/*
 * Input node with one output, configured by a status id string and a numeric status type id, which
 * are read from and written to the status_id and status_type_id XML attributes.
 */
using System;
using System.Xml;

namespace LogicCalculator.Nodes.Input
{
    public class InternalStatus : GenericInputNode
    {
        public string status_from_sys_id;
        public int status_from_sys_type_id;

        public InternalStatus() : base()
        {
            num_of_outputs = 1;
            status_from_sys_id = "";
            status_from_sys_type_id = -1;
        }

        #region XML-CONFIGURATION
        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);

            XmlAttribute att;

            att = XmlCfg.Attributes["status_id"];
            if (att != null)
            {
                // A missing status_id resets to an empty string rather than keeping an earlier
                // value.
                status_from_sys_id = att.Value;
            }
            else
            {
                status_from_sys_id = "";
            }

            att = XmlCfg.Attributes["status_type_id"];
            if (att != null)
            {
                // Int32.Parse throws on a non-numeric value; a missing attribute restores the -1
                // default instead.
                status_from_sys_type_id = Int32.Parse(att.Value);
            }
            else
            {
                status_from_sys_type_id = -1;
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("status_id", status_from_sys_id);
            XmlCfg.SetAttribute("status_type_id", status_from_sys_type_id.ToString());
        }
        #endregion
    }
}
