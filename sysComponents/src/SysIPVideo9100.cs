/*
 * Describes a configurable IP video component with a host, a port, a KNX switch, one BOOL
 * communication object and four channel and picture commands. init reads the settings from XML,
 * and outside the main project it restores the communication object from the index that
 * generateCommunicationObj saved as main_comm_object. It then calls
 * generateStatusAndCommandsAfterInit. Property setters write every edit straight back to the
 * component's XML node, and both license methods share one required flag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Resources;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using Utils;

using static commComponents.GenericCommandParam;
using static commComponents.GenericStatusDesc;
using static commComponents.LicensesManager;

namespace sysComponents
{
    /// <summary>
    /// Group 20 and priority 55 match the m_group and m_priority passed to each command that
    /// generateCommandDescs registers.
    /// </summary>
    [UIComponentPriority(20, 55, false)]
    public class SysIPVideo9100 : SysGenericObj
    {
        /// <summary>
        /// Both license methods cast this constant to CfgLicenseTypes, so the validity check and
        /// the reported requirement always use the same flag.
        /// </summary>
        private const long REQUIRED_LICENSE_FLAG = 1;

        // attributi specifici di questo componente
        private string _host;
        private int _port;
        private bool _use_KNX;
        private List<GenericStatusDesc> _available_status = null;
        /// <summary>
        /// In the main project generateCommunicationObj creates this object; otherwise init builds
        /// a bare object holding only the saved index.
        /// </summary>
        public CommunicationObject _main_comm_object;
        public System.Type LocalResource = typeof(Resources.SysIPVideo9100);

        #region constructors

        public SysIPVideo9100() : base()
        {

        }


        #endregion

        #region Metodi derivati
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            //non devo aggiornare niente in questo caso
        }



        /// <summary>
        /// base.init runs first. host, port and use_KNX then fall back to null, 80 and false when
        /// their attribute is missing; a present port must be numeric and use_KNX must read as True
        /// or False, or the parse throws. Status and command generation comes last, once all fields
        /// are set.
        /// </summary>
        public override void init(System.Xml.XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            if (XmlCfg.Attributes["host"] != null)
            {
                _host = XmlCfg.Attributes["host"].Value;
            }
            else
            {
                _host = null;
            }

            if (XmlCfg.Attributes["port"] != null)
            {
                _port = int.Parse(XmlCfg.Attributes["port"].Value);
            }
            else
            {
                _port = 80;
            }

            if (XmlCfg.Attributes["use_KNX"] != null)
            {
                _use_KNX = bool.Parse(XmlCfg.Attributes["use_KNX"].Value);
            }
            else
            {
                _use_KNX = false;
            }
            // Outside the main project the object is rebuilt from the saved main_comm_object
            // index; when GetAttributeAsInt reports failure the field is left unchanged.
            if (!is_main_project)
            {
                int oggetto_esterno = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out oggetto_esterno, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = oggetto_esterno;
                }
            }

            generateStatusAndCommandsAfterInit();
        }



        /// <summary>
        /// Appends one BOOL communication object to comm_objects. ArrayList.Add returns the new
        /// element's position, which becomes its index and is saved as main_comm_object so that
        /// init can restore it. Example: with 7 objects already in the list, the new one gets index
        /// 7.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.BOOL;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            elem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());


            return true;
        }
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        #region licenza

        /// <summary>
        /// Valid only when the license manager holds the same flag that getRequiredLicense reports.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            CfgLicenseTypes license_flags = (CfgLicenseTypes)REQUIRED_LICENSE_FLAG;
            return license.HasStoredLicense((CfgLicenseTypes)license_flags);
        }

        public override CfgLicenseTypes getRequiredLicense()
        {
            return (CfgLicenseTypes)REQUIRED_LICENSE_FLAG;
        }

        #endregion

        #endregion

        #region proprietà specifiche di questo componente
        //le proprietà devono essere scritte qui per essere visibili nella tabella nella GUI a destra


        [Browsable(true)]
        [PropertyOrder(40)]
        public string host
        {
            get { return _host; }
            // Each setter writes the new value straight to my_node, so the XML follows grid edits
            // without a separate save step.
            set
            {
                _host = value;
                ((XmlElement)my_node).SetAttribute("host", _host.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(41)]
        public int port
        {
            get { return _port; }
            set
            {
                // Written as a decimal string, the form init parses back with int.Parse.
                _port = value;
                ((XmlElement)my_node).SetAttribute("port", _port.ToString());
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(100)]
        public bool use_knx
        {
            get { return _use_KNX; }
            set
            {
                // Written as True or False, which bool.Parse in init accepts.
                _use_KNX = value;
                ((XmlElement)my_node).SetAttribute("use_KNX", value.ToString());
            }
        }

        [Browsable(false)]
        public List<GenericStatusDesc> available_status { get { return _available_status; } }

        private List<GenericStatusDesc> generateStatusForIP9100()
        {
            //nothing so far
            return new List<GenericStatusDesc>();
        }

        #endregion


        #region TCL - comandi 

        /// <summary>
        /// Removes this component's commands before adding, so regenerating does not leave
        /// duplicates. Each of the four commands takes one numeric parameter and has its own code
        /// from 850 to 853. Its display name is the component name, a hyphen and the localized
        /// label; for example, a component named Cam1 gives Cam1- followed by the setChannel text.
        /// </summary>
        public override void generateCommandDescs()
        {
            this.removeCommandDescs();


            new GenericCommandDesc("setChannel", name + "-" + Resources.SysIPVideo9100.setChannel, 1, new GenericCommandParam[] { new GenericCommandParam(Resources.SysIPVideo9100.channel, "channel", GenericCommandParamType.numeric) }, getHtmlName(), this.index, this, 850, m_group: 20, m_priority: 55).addCommandToSystem();
            new GenericCommandDesc("setChannelRB", name + "-" + Resources.SysIPVideo9100.setChannelRB, 1, new GenericCommandParam[] { new GenericCommandParam(Resources.SysIPVideo9100.channel, "channel", GenericCommandParamType.numeric) }, getHtmlName(), this.index, this, 851, m_group: 20, m_priority: 55).addCommandToSystem();
            new GenericCommandDesc("setQuality", name + "-" + Resources.SysIPVideo9100.setQuality, 1, new GenericCommandParam[] { new GenericCommandParam(Resources.SysIPVideo9100.quality, "quality", GenericCommandParamType.numeric) }, getHtmlName(), this.index, this, 852, m_group: 20, m_priority: 55).addCommandToSystem();
            new GenericCommandDesc("setResolution", name + "-" + Resources.SysIPVideo9100.setResolution, 1, new GenericCommandParam[] { new GenericCommandParam(Resources.SysIPVideo9100.resolution, "resolution", GenericCommandParamType.numeric) }, getHtmlName(), this.index, this, 853, m_group: 20, m_priority: 55).addCommandToSystem();


        }
        /// <summary>
        /// Removes by html name and index together, the same getHtmlName() and this.index values
        /// passed to each GenericCommandDesc in generateCommandDescs.
        /// </summary>
        public override void removeCommandDescs()
        {
            string htmlName = this.getHtmlName();
            this.removeCommandsFromSystemByObjectHtmlNameAndIndex(htmlName, index);
        }
        #endregion
    }
}
