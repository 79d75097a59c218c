/*
 * Holds the settings of an SMS gateway component: credentials, sender name, daily limit and
 * low-credit alert. init loads them from XML attributes, and each property setter writes its value
 * back into the node. On non-main projects init only rebuilds the main communication object from
 * its stored index; otherwise generateCommunicationObj adds one gateway-type object to the shared
 * list and records its index. The component registers one command, which sends a text to phone
 * numbers, and no monitored status.
 */
using System;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using commComponents;
using commComponents.CustomAttributes;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using Utils;

namespace sysComponents
{
    [UIComponentPriority(10, 30, true, true)]
    public class SysGSMGw : SysGenericObj
    {

        /// <summary>
        /// Null when the attribute is absent, as are the password and both credit-alert strings.
        /// </summary>
        private string _username;
        private string _password;
        private int _max_sms_per_day; // numero masssimo di sms giornalieri
        private int _credit_alert; // numero di sms disponibili prima mandare un messaggio di avviso
        private string _msg_for_credit_alert; // messaggio con sendSMS
        private string _number_for_credit_alert; // numero a cui spedire il messaggio
        private string _sender_name;
        private List<GenericStatusDesc> _available_status;


        public CommunicationObject _main_comm_object;
        /// <summary>
        /// Points to the resource class that supplies this component's localized strings, the same
        /// class generateCommandDescs reads its labels from.
        /// </summary>
        public Type LocalResource = typeof(Resources.SysGSMGw);

        public SysGSMGw()
        {
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            if (XmlCfg.Attributes["username"] != null)
            {
                this._username = XmlCfg.Attributes["username"].Value;
            }
            else
            {
                this._username = null;
            }

            if (XmlCfg.Attributes["password"] != null)
            {
                this._password = XmlCfg.Attributes["password"].Value;
            }
            else
            {
                this._password = null;
            }

            // int.Parse throws on non-numeric text, so a malformed numeric attribute ends init
            // with an exception instead of falling back to the default.
            if (XmlCfg.Attributes["max_sms_per_day"] != null)
            {
                this._max_sms_per_day = int.Parse(XmlCfg.Attributes["max_sms_per_day"].Value);
            }
            else
            {
                // Daily limit used when no attribute is present.
                this._max_sms_per_day = 30;
            }
            if (XmlCfg.Attributes["credit_alert"] != null)
            {
                this._credit_alert = int.Parse(XmlCfg.Attributes["credit_alert"].Value);
            }
            else
            {
                // Alert threshold used when no attribute is present.
                this._credit_alert = 5;
            }
            if (XmlCfg.Attributes["msg_for_credit_alert"] != null)
            {
                this._msg_for_credit_alert = XmlCfg.Attributes["msg_for_credit_alert"].Value;
            }
            else
            {
                this._msg_for_credit_alert = null;
            }
            if (XmlCfg.Attributes["number_for_credit_alert"] != null)
            {
                this._number_for_credit_alert = XmlCfg.Attributes["number_for_credit_alert"].Value;
            }
            else
            {
                this._number_for_credit_alert = null;
            }
            if (XmlCfg.Attributes["sender_name"] != null)
            {
                this._sender_name = XmlCfg.Attributes["sender_name"].Value;
            }
            else
            {
                // A fixed default sender name is used when the attribute is missing.
                this._sender_name = "Elrivex";
            }
            // On non-main projects only a placeholder holding the stored index is rebuilt; -1 is
            // the helper's default when the attribute is absent.
            if (!is_main_project)
            {
                int refMainCommObj;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out refMainCommObj, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = refMainCommObj;
                }
            }
            // Registers the command descriptors once the settings are loaded.
            base.generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Adds one gateway-type object; ArrayList.Add returns its position, which is stored as the
        /// index and written to the node. Returns true on every path.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement oggett_node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            this._main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.GATEWAY;
            this._main_comm_object._index = comm_objects.Add(this._main_comm_object);
            oggett_node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            return true;
        }

        /// <summary>
        /// No extra XML is needed because each setter writes its own attribute.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        #region PROPERTIES

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                // Each setter stores the value and mirrors it into the node at once, so the XML
                // stays in step with the grid.
                _username = value;
                ((XmlElement)my_node).SetAttribute("username", _username.ToString());
            }
        }

        /// <summary>
        /// The two password attributes mask the value in the grid, and the setter writes it to the
        /// node as given.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(41)]
        [GlobalizedPropertyGrid.IsPassword]
        [PasswordPropertyText(true)]
        public string password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                ((XmlElement)my_node).SetAttribute("password", _password.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(42)]
        public string sender_name
        {
            get
            {
                return _sender_name;
            }
            set
            {
                _sender_name = value;
                ((XmlElement)my_node).SetAttribute("sender_name", _sender_name.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        public int max_sms_per_day
        {
            get
            {
                return _max_sms_per_day;
            }
            set
            {
                _max_sms_per_day = value;
                ((XmlElement)my_node).SetAttribute("max_sms_per_day", _max_sms_per_day.ToString());
            }
        }
        /// <summary>
        /// The setter writes the threshold to the node as text.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        public int credit_alert
        {
            get
            {
                return _credit_alert;
            }
            set
            {
                _credit_alert = value;
                ((XmlElement)my_node).SetAttribute("credit_alert", _credit_alert.ToString());
            }
        }
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(52)]
        public string msg_for_credit_alert
        {
            get
            {
                return _msg_for_credit_alert;
            }
            set
            {
                _msg_for_credit_alert = value;
                ((XmlElement)my_node).SetAttribute("msg_for_credit_alert", _msg_for_credit_alert.ToString());
            }
        }
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(53)]
        public string number_for_credit_alert
        {
            get
            {
                return _number_for_credit_alert;
            }
            set
            {
                _number_for_credit_alert = value;
                ((XmlElement)my_node).SetAttribute("number_for_credit_alert", _number_for_credit_alert.ToString());

            }
        }

        /// <summary>
        /// Hidden from the grid and read-only, because the class defines no setter.
        /// </summary>
        [Browsable(false)]
        public List<GenericStatusDesc> available_status
        {
            get
            {
                return _available_status;
            }
        }

        #endregion

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        private List<GenericStatusDesc> generateStatusForSMSGw()
        {
            List<GenericStatusDesc> gen_status_desc = new List<GenericStatusDesc>();

            // non è necessario che sia monitorato lo stato
            return gen_status_desc;
        }

        public override void generateCommandDescs()
        {
            removeCommandDescs();
            #region sendSMStoNumber
            // Registers a command with two text parameters, the message and the phone numbers,
            // under the keys "SMStext" and "phone_numbers".
            new GenericCommandDesc("sendSMStoNumber", name + "-" + Resources.SysGSMGw.sendSMStoNumber, 2,
                new GenericCommandParam[] { new GenericCommandParam(Resources.SysGSMGw.SMStext, "SMStext", GenericCommandParam.GenericCommandParamType.text), new GenericCommandParam(Resources.SysGSMGw.phone_numbers, "phone_numbers", GenericCommandParam.GenericCommandParamType.text) }
                , getHtmlName(), index, this, 540, 10, 30).addCommandToSystem();
            #endregion
        }

        public override void removeCommandDescs()
        {
            // Removes entries that match this object's HTML name and index; generateCommandDescs
            // relies on this to avoid duplicates. The local variable hides the inherited name
            // member.
            string name = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(name, this.index);
        }

    }
}
