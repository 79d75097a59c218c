/*
 * Sets up a serial gateway component: the port number and line settings are read from the XML
 * node, and a default is written back for any missing attribute. Each property setter updates both
 * its field and the node. generateCommandDescs replaces the object's registered commands with four
 * send commands. generateCommunicationObj appends one main communication object to the shared list
 * and records its index on the node, where init reads it back outside the main project. Using the
 * component requires the serial gateway license type, which both license methods name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO.Ports;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;

namespace sysComponents
{
    [UIComponentPriority(10, 120, 10, true, true)]
    public class SysSerialGateway : SysGenericObj
    {
        private int _com_port_num;
        private int _dataBits;
        private Parity _parity;
        private StopBits _stopBits;
        private int _baudRate;

        public CommunicationObject _main_comm_object;

        /// <summary>
        /// Points at the same resource class that generateCommandDescs takes its command and
        /// parameter texts from.
        /// </summary>
        public Type LocalResource = typeof(Resources.SysSerialGateway);

        public SysSerialGateway() : base()
        {
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // Each present attribute is parsed strictly: int.Parse throws on non-numeric text and
            // Enum.Parse throws on an unknown name, so a malformed node stops init. A missing
            // attribute gets a default that is written to my_node, so the next load finds it.
            if (XmlCfg.Attributes["com_port_num"] != null) _com_port_num = int.Parse(XmlCfg.Attributes["com_port_num"].Value);
            else
            {
                // -1 is stored as given; nothing here checks it against the ports that exist.
                _com_port_num = -1;
                ((XmlElement)my_node).SetAttribute("com_port_num", _com_port_num.ToString());
            }

            if (XmlCfg.Attributes["baudRate"] != null) _baudRate = int.Parse(XmlCfg.Attributes["baudRate"].Value);
            else
            {
                _baudRate = 57600;
                ((XmlElement)my_node).SetAttribute("baudRate", _baudRate.ToString());
            }

            if (XmlCfg.Attributes["dataBits"] != null) _dataBits = int.Parse(XmlCfg.Attributes["dataBits"].Value);
            else
            {
                _dataBits = 8;
                ((XmlElement)my_node).SetAttribute("dataBits", _dataBits.ToString());
            }

            // Enum.Parse accepts the member names that the parity and stopBits setters write
            // through ToString, such as None or One, so values round-trip.
            if (XmlCfg.Attributes["parity"] != null) _parity = (Parity)Enum.Parse(typeof(Parity), XmlCfg.Attributes["parity"].Value);
            else
            {
                _parity = Parity.None;
                ((XmlElement)my_node).SetAttribute("parity", _parity.ToString());
            }

            if (XmlCfg.Attributes["stopBits"] != null) _stopBits = (StopBits)Enum.Parse(typeof(StopBits), XmlCfg.Attributes["stopBits"].Value);
            else
            {
                _stopBits = StopBits.One;
                ((XmlElement)my_node).SetAttribute("stopBits", _stopBits.ToString());
            }

            // Outside the main project only the saved index is restored, into a bare
            // CommunicationObject, from the attribute that generateCommunicationObj writes.
            if (!is_main_project)
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out int obj_global_index, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = obj_global_index;
                }


            generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Earlier commands for this object are removed before new ones are added, so repeated
        /// calls do not register duplicates. Each of the four commands takes one parameter,
        /// string_to_send, and its description joins the object's name with a localised text. The
        /// four differ in the command key, the number from 1150 to 1153 and the last argument from
        /// 0 to 3.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();
            String objectName = this.getHtmlName();

            new GenericCommandDesc("SendSerialStringNoTerm", name + "-" + Resources.SysSerialGateway.Send_string_with_no_termination, 4,
                new string[] { Resources.SysSerialGateway.string_to_send }, new string[] { "string_to_send" },
                objectName, this.index, this, 1150, 10, 120, 0).addCommandToSystem();
            new GenericCommandDesc("SendSerialStringCRTerm", name + "-" + Resources.SysSerialGateway.Send_string_with_CR_termination, 4,
                new string[] { Resources.SysSerialGateway.string_to_send }, new string[] { "string_to_send" },
                objectName, this.index, this, 1151, 10, 120, 1).addCommandToSystem();
            new GenericCommandDesc("SendSerialHexNoTerm", name + "-" + Resources.SysSerialGateway.Send_hexadecimal_string_with_no_termination, 4,
                new string[] { Resources.SysSerialGateway.string_to_send }, new string[] { "string_to_send" },
                objectName, this.index, this, 1152, 10, 120, 2).addCommandToSystem();
            new GenericCommandDesc("SendSerialHexCRTerm", name + "-" + Resources.SysSerialGateway.Send_hexadecimal_string_with_CR_termination, 4,
                new string[] { Resources.SysSerialGateway.string_to_send }, new string[] { "string_to_send" },
                objectName, this.index, this, 1153, 10, 120, 3).addCommandToSystem();
        }

        public override void removeCommandDescs()
        {
            String objectName = this.getHtmlName();
            // Commands are matched by HTML name and index, so everything generateCommandDescs
            // registered under the same pair is removed.
            removeCommandsFromSystemByObjectHtmlNameAndIndex(objectName, this.index);
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Generates the communication objects.
        /// </summary>
        /// <param name="oggetto">The oggetto.</param>
        /// <param name="comm_objects">The comm_objects.</param>
        /// <param name="ets_coll">The ETS_coll.</param>
        /// <returns></returns>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement rif = (XmlElement)oggetto;
            XmlDocument xmlDoc = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.CMD_TYPE;
            // ArrayList.Add returns the position of the new element, so the recorded index is its
            // slot in the shared list; with three entries present it becomes 3.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            rif.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            // The result is true on every path through this method.
            return true;
        }

        public override bool IsLicenseValid(LicensesManager license)
        {
            // Must name the same license type as getRequiredLicense, so that the check matches the
            // requirement reported.
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.E_CPL_SysSerialGateway);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.E_CPL_SysSerialGateway;
        }

        //Properties

        /// <summary>
        /// Gets or sets the number of com port.
        /// </summary>
        /// <value>The number of com port.</value>
        [Browsable(true), PropertyOrder(10)]
        public int com_port_num
        {
            get
            {
                return _com_port_num;
            }
            set
            {
                // Each setter writes the field and the node attribute together, keeping the XML
                // that init reads in step with the editor.
                _com_port_num = value;
                ((XmlElement)my_node).SetAttribute("com_port_num", value.ToString());
            }
        }
        /// <summary>
        /// Gets or sets the baud rate.
        /// </summary>
        /// <value>The baud rate.</value>
        [Browsable(true), PropertyOrder(11)]
        public int baudRate
        {
            get
            {
                return _baudRate;
            }
            set
            {
                // No validation is applied; any integer is stored and written as text.
                _baudRate = value;
                ((XmlElement)my_node).SetAttribute("baudRate", value.ToString());
            }
        }

        [Browsable(true), PropertyOrder(12)]
        public int dataBits
        {
            get
            {
                return _dataBits;
            }
            set
            {
                _dataBits = value;
                ((XmlElement)my_node).SetAttribute("dataBits", value.ToString());
            }
        }

        [Browsable(true), PropertyOrder(13)]
        public Parity parity
        {
            get
            {
                return _parity;
            }
            set
            {
                // ToString writes the enum member name, which is the form that Enum.Parse in init
                // reads back.
                _parity = value;
                ((XmlElement)my_node).SetAttribute("parity", value.ToString());
            }
        }

        [Browsable(true), PropertyOrder(14)]
        public StopBits stopBits
        {
            get
            {
                return _stopBits;
            }
            set
            {
                _stopBits = value;
                ((XmlElement)my_node).SetAttribute("stopBits", value.ToString());
            }
        }
    }
}
