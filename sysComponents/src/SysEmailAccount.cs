/*
 * Holds the settings of one mail account (server host, port, sender address, credentials, SSL
 * flag) as properties that write each change straight back as attributes on the object's XML node,
 * while init reads those same attributes back. During generation, generateCommunicationObj checks
 * the sender address, registers an email communication object and records its list index on the
 * node; init later rebuilds a placeholder from that index. generateCommandDescs publishes two send
 * commands tied to the account. SysEmailConverter lets a property grid pick an account by name
 * from the accounts found through the owning object's searchObjByType delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;

namespace sysComponents
{
    [UIComponentPriority(2, 30)] //Metto > 1 in modo da avere Priority su 1 e ObjClass maggiore di 0
    public class SysEmailAccount : SysGenericObj
    {
        private string _host;
        /// <summary>
        /// Default used only when the node has no port attribute.
        /// </summary>
        private int _port = 25;
        private string _username;
        private bool _use_authentication = true;
        private string _password;
        private string _from;
        /// <summary>
        /// Filled either by generateCommunicationObj or, outside the main project, by init with
        /// just the index read from the node.
        /// </summary>
        public CommunicationObject _main_comm_object = null;
        private bool _labelChanged;
        private bool _ssl;

        public System.Type LocalResource = typeof(Resources.SysEmailAccount);

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // bool.TryParse writes false when the value cannot be parsed, so a malformed attribute
            // clears the flag rather than keeping the previous value.
            if (XmlCfg.Attributes["labelChanged"] != null)
                bool.TryParse(XmlCfg.Attributes["labelChanged"].Value, out _labelChanged);

            if (XmlCfg.Attributes["host"] != null)
                _host = XmlCfg.Attributes["host"].Value;

            if (XmlCfg.Attributes["from"] != null)
                _from = XmlCfg.Attributes["from"].Value;

            if (XmlCfg.Attributes["username"] != null)
                _username = XmlCfg.Attributes["username"].Value;

            if (XmlCfg.Attributes["password"] != null)
                _password = XmlCfg.Attributes["password"].Value;

            if (XmlCfg.Attributes["use_ssl"] != null)
                bool.TryParse(XmlCfg.Attributes["use_ssl"].Value, out _ssl);

            // Only the exact text "1" means true, matching the "1"/"0" written by the
            // use_authentication setter; "true" or any other text yields false.
            if (XmlCfg.Attributes["use_authentication"] != null)
                _use_authentication = XmlCfg.Attributes["use_authentication"].Value == "1";

            // A non-numeric port makes int.TryParse store 0, not the default 25.
            if (XmlCfg.Attributes["port"]!= null)
                int.TryParse(XmlCfg.Attributes["port"].Value, out _port);

            // The placeholder carries only the index saved in the "main_comm_object" attribute;
            // its _type is left unset here.
            if (!is_main_project)
            {
                int tmp_index = -1;
                if ((XmlCfg as XmlElement).GetAttributeAsInt("main_comm_object", out tmp_index))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = tmp_index;
                }
            }
            // Runs after every attribute is loaded because the command descriptions are built from
            // name and index.
            generateStatusAndCommandsAfterInit();

        }
        /// <summary>
        /// Shows username and password in the grid only while use_authentication is on, by writing
        /// the private field of each property's BrowsableAttribute via reflection; the field name
        /// comes from commonDefs.BrowsableField.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            //Aggiornamento prop in caso di campi da enumerare                        
            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["username"].Attributes[typeof(BrowsableAttribute)];
            FieldInfo isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            isBrowsable.SetValue(attr, _use_authentication);

            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["password"].Attributes[typeof(BrowsableAttribute)];
            isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            isBrowsable.SetValue(attr, _use_authentication);
            
            // Forces the grid to re-read the changed Browsable flags.
            propEditorRefresh();
        }

        /// <summary>
        /// Validation happens before anything is added, so a missing or malformed sender throws and
        /// leaves comm_objects untouched. ArrayList.Add returns the zero-based position, so with
        /// four objects already present the new one gets index 4, which is then written to the node
        /// for init to read back.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            //Controllo valori input..
            if (string.IsNullOrEmpty(_from))
                throw new ArgumentException("Email account" + " - " + _name + ": Mail is missing");
            if (!Utils.EmailValidator.ValidateEmail(_from))
                throw new FormatException("Email account" + " - " + _name + ": Invalid email format");

            XmlElement xe = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.CO_EMAIL;

            _main_comm_object._index = comm_objects.Add(_main_comm_object);

            xe.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            return true;
        }

        /// <summary>
        /// Second generation pass; it does no work for this account and always reports success.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            return true;
        }

        /// <summary>
        /// Clearing first keeps repeated calls from registering the same commands twice. Both
        /// commands take subject, recipient and content; the group variant fills the recipient from
        /// the address book group list instead of free text. For an account named "Main" each label
        /// becomes "Main-" followed by the localized command text.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();

            GenericCommandDesc gcd = new GenericCommandDesc("sendEmailTo", name + "-" + Resources.SysEmailAccount.sendEmailTo, 3, new GenericCommandParam[]{
                new GenericCommandParam(Resources.SysEmailAccount.subject, "subject", GenericCommandParam.GenericCommandParamType.text),
                new GenericCommandParam(Resources.SysEmailAccount.recipient, "recipient", GenericCommandParam.GenericCommandParamType.text),
                new GenericCommandParam(Resources.SysEmailAccount.content, "content", GenericCommandParam.GenericCommandParamType.text)
            }, getHtmlName(), index, this, enm_objectFuncs.OF_SENDEMAIL, (int)enm_categorieCommand.CC_EMAIL);
            gcd.addCommandToSystem();

            gcd = new GenericCommandDesc("sendEmailToGroup", name + "-" + Resources.SysEmailAccount.sendEmailToGroup, 3, new GenericCommandParam[]{
                new GenericCommandParam(Resources.SysEmailAccount.subject, "subject", GenericCommandParam.GenericCommandParamType.text),
                new GenericCommandParam(Resources.SysEmailAccount.recipient, "recipient", commonDefs.GetAddressBookGroupsDelegate),
                new GenericCommandParam(Resources.SysEmailAccount.content, "content", GenericCommandParam.GenericCommandParamType.text)
            }, getHtmlName(), index, this, enm_objectFuncs.OF_SENDEMAILGROUP, (int)enm_categorieCommand.CC_EMAIL);
            gcd.addCommandToSystem();
        }
        /// <summary>
        /// Removal is keyed by the same html name and index passed when the commands were created,
        /// so both must be unchanged between creation and removal.
        /// </summary>
        public override void removeCommandDescs()
        {
            string object_Html_name = getHtmlName();            
            removeCommandsFromSystemByObjectHtmlNameAndIndex(object_Html_name, index);
        }

        /// <summary>
        /// Renaming sets labelChanged and persists it; nothing in this class sets it back to false.
        /// </summary>
        public override string name
        {
            get
            {
                return base.name;
            }
            set
            {
                base.name = value;
                _labelChanged = true;
                (my_node as XmlElement).SetAttribute("labelChanged", _labelChanged.ToString());
            }
        }

        /// <summary>
        /// Like every setter below, this writes to my_node at once and needs my_node to be an
        /// XmlElement.
        /// </summary>
        [Browsable(true), PropertyOrder(20)]
        public string host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
                (my_node as XmlElement).SetAttribute("host", _host);
            }
        }

        [Browsable(true), PropertyOrder(21)]
        public int port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
                (my_node as XmlElement).SetAttribute("port", _port.ToString());
            }
        }

        /// <summary>
        /// The address is validated before assignment, so a rejected value leaves both the field
        /// and the node unchanged.
        /// </summary>
        [Browsable(true), PropertyOrder(22)]
        public string from
        {
            get
            {
                return _from;
            }
            set
            {
                if (!Utils.EmailValidator.ValidateEmail(value))
                    throw new FormatException("Invalid email format.");
                _from = value;
                (my_node as XmlElement).SetAttribute("from", _from);
            }
        }   
        
        /// <summary>
        /// Writes "1"/"0", the form init expects, then refreshes which credential fields the grid
        /// shows.
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter)), Browsable(true), PropertyOrder(29)]        
        public bool use_authentication
        {
            get
            {
                return _use_authentication;
            }
            set
            {
                _use_authentication = value;
                (my_node as XmlElement).SetAttribute("use_authentication", _use_authentication ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }
        
        [Browsable(true), PropertyOrder(30)]        
        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
                (my_node as XmlElement).SetAttribute("username", _username);
            }
        }

        [Browsable(true), PropertyOrder(31), PasswordPropertyText(true), IsPasswordAttribute()]        
        public string password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                (my_node as XmlElement).SetAttribute("password", _password);
            }
        }

        /// <summary>
        /// Stored as bool.ToString text ("True"/"False"), which bool.TryParse in init reads back.
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter)), Browsable(true), PropertyOrder(32)]        
        public bool use_ssl
        {
            get
            {
                return _ssl;
            }
            set
            {
                _ssl = value;
                (my_node as XmlElement).SetAttribute("use_ssl", _ssl.ToString());
            }
        }
    }

    /// <summary>
    /// Property-grid converter that maps an account to its name and a name back to an account.
    /// m_list is filled only inside GetStandardValuesSupported and then read by GetStandardValues
    /// and ConvertFrom, so the grid must query support before listing or converting.
    /// </summary>
    public class SysEmailConverter : ExpandableObjectConverter
    {        
        private List<object> m_list;
        
        /// <summary>
        /// Returning false keeps the account from expanding into sub-properties in the grid.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return false; }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // For an object directly derived from SysGenericObj, its public searchObjByType
            // delegate field is read via reflection and asked for SysEmailAccount instances.
            if (context.Instance.GetType().BaseType == typeof(SysGenericObj))
            {
                object obj = context.Instance;
                
                FieldInfo fnt = obj.GetType().BaseType.GetField("searchObjByType");
                if (fnt != null)
                {
                    d_searchObjByType d = (d_searchObjByType)fnt.GetValue(obj);
                    if (d != null)
                        m_list = d(typeof(SysEmailAccount), true);
                }

            }
            else if (context.Instance.GetType().BaseType == typeof(GenericComponent) || context.Instance.GetType().BaseType == typeof(GlobalizedObject) || context.Instance.GetType().BaseType == typeof(CollectibleObject))
            {
                //Prendo il padre..
                object obj = context.Instance;

                // Walks up through "parent" properties until a SysGenericObj subclass is reached,
                // giving up after ten steps. When a parent is not such a subclass obj stays the
                // same, so the loop just counts toward that cap.
                int n_iter = 0;
                do
                {
                    //Salgo di uno..
                    if (n_iter >= 10)
                        return false;

                    PropertyInfo prp = obj.GetType().GetProperty("parent");
                    if (prp != null)
                    {
                        object o = prp.GetValue(obj, null);
                        if (o.GetType().IsSubclassOf(typeof(SysGenericObj)))
                            obj = o;
                    }
                    n_iter++;
                }
                while (!obj.GetType().IsSubclassOf(typeof(SysGenericObj)));

                // If the reached object has no delegate set, its own parent's field is tried once
                // instead.
                FieldInfo fnt = obj.GetType().BaseType.GetField("searchObjByType");
                if (fnt != null)
                {
                    d_searchObjByType d = (d_searchObjByType)fnt.GetValue(obj);
                    
                    if (d != null)
                        m_list = d(typeof(SysEmailAccount), true);
                    else
                    {
                        PropertyInfo prp = obj.GetType().GetProperty("parent");
                        if (prp != null)
                        {
                            object o = prp.GetValue(obj, null);
                            if (o != null)
                                d = (d_searchObjByType)fnt.GetValue(o);
                            if (d != null)
                                m_list = d(typeof(SysEmailAccount), true);
                        }
                    }
                }
            }
            // Reports support even when no list could be found, leaving m_list as it was.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Hands the grid whatever the last support check stored in m_list.
            return new StandardValuesCollection(m_list);
        }

        //Convert an instance of the SysEmail to  a string and back again
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            //We only know how to convert to a string, so check that first
            if (destinationType == typeof(string)) return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            //Check if they are trying to convert an email account to a string
            if (value != null && destinationType == typeof(string) && value.GetType() == typeof(SysEmailAccount))
                return ((SysEmailAccount)value).name;
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            //We only know how to convert from a string, so check that first
            if (sourceType == typeof(string)) return true;

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An empty string selects no account and returns null. Otherwise the first account whose
        /// name equals the text is returned; with no match the call falls through to the base
        /// conversion.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            //If they are trying to get an email account, look it up by name
            if (value is string)
            {
                try
                {
                    if (value.ToString().Length > 0)
                    {
                        foreach (object o in m_list)
                        {
                            if (((SysEmailAccount)o).name == value.ToString())
                                return o;
                        }
                    }
                    else
                        return null;
                }
                catch
                {
                    // Any exception during the lookup, such as m_list being null or holding a
                    // non-account, is reported as this ArgumentException.
                    throw new System.ArgumentException("Can not convert '" + (string)value);
                }
            }

            //Otherwise pass the conversion back to the base
            return base.ConvertFrom(context, culture, value);
        }
    }
}
