/*
 * Loads the users and groups stored under a "Privileges" child of an XML configuration node into
 * UserObj and GroupObj lists, and supplies the property-grid editors and converters that work on
 * them. init reads every User element before any Group element, so a group's "users_list" ids can
 * point at UserObj instances that already exist. init only stores each user's system PBX account
 * index; initPbxUsers must run later, once searchObjByType is set, to turn that index into a
 * SysIntercomAccount. On OK, PrivilegesEditor rebuilds the Privileges element from the edited
 * lists. SysUsersPickerList and SysIntercomAccountList fill drop-downs from commonDefs.privileges
 * and convert entries to and from their names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using Utils;
using System.Drawing.Design;
using System.ComponentModel;
using commComponents.Resources;

namespace commComponents
{
    /// <summary>
    /// Holds the parsed users and groups together with the XML node they came from; ToString
    /// supplies the text shown for it in a property grid.
    /// </summary>
    public class PrivilegesObj
    {
        /// <summary>
        /// Node whose "Privileges" child is read by init and initPbxUsers and rewritten by
        /// PrivilegesEditor when the dialog closes with OK.
        /// </summary>
        public XmlNode my_node = null;
        public List<GroupObj> groups = null;
        public List<UserObj> users = null;
        public d_CheckRestrictedObjects checkRestrictedObjects_Del = null ;
        /// <summary>
        /// Called by initPbxUsers and SysIntercomAccountList with typeof(SysIntercomAccount) and
        /// true to get the account list; initPbxUsers calls it without a null check.
        /// </summary>
        public d_searchObjByType searchObjByType = null;

        public string location = null;
        public string serverSerial = null;
        public string plantName = null;
        /// <summary>
        /// Creating empty lists here lets init Add to them and lets ToString read Count without
        /// null checks.
        /// </summary>
        public PrivilegesObj()
        {
            groups = new List<GroupObj>();
            users = new List<UserObj>();
        }
        /// <summary>
        /// Chains to the default constructor so the lists exist before the strings are stored; null
        /// arguments stay null here, unlike in init.
        /// </summary>
        public PrivilegesObj(string location, string serverSerial, string plantName) : this()
        {
            this.location = location;
            this.serverSerial = serverSerial;
            this.plantName = plantName;
        }

        /// <summary>
        /// Replaces the lists made by the chained constructor with the caller's list references, so
        /// both sides share the same list objects.
        /// </summary>
        public PrivilegesObj(string location, string serverSerial, string plantName, List<GroupObj> groupsList, List<UserObj> usersList, XmlNode node, d_CheckRestrictedObjects check_del, d_searchObjByType search_del)
            : this(location, serverSerial, plantName)
        {
            groups = groupsList;
            users = usersList;
            my_node = node;
            this.checkRestrictedObjects_Del = check_del;
            this.searchObjByType = search_del;
        }

        /// <summary>
        /// Appends to the existing lists without clearing them, so the users and groups loaded by
        /// each call are added to whatever is already there. It reads users in one pass and groups
        /// in a second pass over the same children, and it writes back to the XML only to add a
        /// missing Privileges element and to re-encode a plain cloud password.
        /// </summary>
        public virtual void init(XmlNode XmlCfg, string location, string serverSerial, string plantName)
        {
            my_node = XmlCfg;

            // Adding an empty element when none exists lets both loops below, and initPbxUsers,
            // index my_node["Privileges"] without a null check; my_node itself must be non-null.
            if (my_node["Privileges"] == null)
                my_node.AppendChild(my_node.OwnerDocument.CreateElement("Privileges"));

            foreach (XmlNode node in my_node["Privileges"].ChildNodes)
            {
                int desc;
                // Only elements named "User" whose id parses as an int are loaded: id="12" loads,
                // while a missing id or id="abc" skips the element. The name test runs first, so
                // comment or text nodes are never cast to XmlElement.
                if (node.Name == "User" && int.TryParse(((XmlElement)node).GetAttribute("id"), out desc))
                {
                    UserObj u = new UserObj(int.Parse(((XmlElement)node).GetAttribute("id")), ((XmlElement)node).GetAttribute("name"));
                    XmlElement el = (XmlElement)node;

                    //
                    // Properties Management
                    string desc_str = el.GetAttribute("display_cursor");
                    // GetAttribute returns an empty string for a missing attribute, so this flag
                    // and the five after it default to false, and only the exact text "1" turns
                    // one on; "true" gives false.
                    u.display_cursor = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("full_screen");
                    u.full_screen = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("sound_on_click");
                    u.sound_on_click = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("block_swipe");
                    u.block_swipe = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("status_bar");
                    u.status_bar = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("long_press_reduced");
                    u.reduce_long_press = (desc_str == "1" ? true : false);

                    //
                    // Client SIP

                    desc_str = el.GetAttribute("sip_client");
                    u.sip_client = (desc_str == "1" ? true : false);

                    //
                    // Reg user

                    desc_str = el.GetAttribute("register");

                    // The empty-string branch gives the same false as the "1" test, so a missing
                    // "register" attribute means false.
                    if (String.IsNullOrEmpty(desc_str))               
                        u.register = false;              
                    else                    
                        u.register = (desc_str == "1" ? true : false);

                    //
                    // Restore page after doorcom

                    desc_str = el.GetAttribute("restore_page_after_doorcom");

                    // A missing attribute defaults to true, while any present value other than "1"
                    // gives false; the same rule applies to sip_client_random_port below.
                    if (String.IsNullOrEmpty(desc_str))
                        u.restore_page_after_doorcom = true;
                    else
                        u.restore_page_after_doorcom = (desc_str == "1" ? true : false);

                    //
                    // Diversos settings

                    desc_str = el.GetAttribute("sip_client_random_port");
                    if (String.IsNullOrEmpty(desc_str))
                        u.sip_client_random_port = true;
                    else
                        u.sip_client_random_port = (desc_str == "1" ? true : false);

                    // A missing attribute gives TCP; otherwise the number is cast to the enum
                    // without a range check, and a non-numeric value makes int.Parse throw, which
                    // stops init for all later elements.
                    desc_str = el.GetAttribute("sip_protocol");
                    if (String.IsNullOrEmpty(desc_str))
                        u.sip_protocol = CommSipProtocolType.TCP;
                    else
                        u.sip_protocol = (CommSipProtocolType)int.Parse(desc_str);


                    desc_str = el.GetAttribute("use_sys_pbx");
                    if (String.IsNullOrEmpty(desc_str))
                        u.use_sys_pbx = false;
                    else
                        u.use_sys_pbx = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("sip_publish_ip");
                    if (String.IsNullOrEmpty(desc_str))
                        u.sip_publish_ip = false;
                    else
                        u.sip_publish_ip = (desc_str == "1" ? true : false);

                    // Copied as-is, so a missing attribute leaves an empty string rather than
                    // null.
                    desc_str = el.GetAttribute("sip_ip_to_publish");
                    u.sip_ip_to_publish = desc_str;

                    // Assigned only when present, so otherwise the ringtone keeps the UserObj
                    // default; non-numeric text throws as with sip_protocol.
                    desc_str = el.GetAttribute("sip_ringtone");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.sip_ringtone = (SipRingtone)int.Parse(desc_str);


                    // SIP USER
                    if (u.use_sys_pbx)
                    {
                        // Only the numeric index is kept here; initPbxUsers later matches it
                        // against SysIntercomAccount.index. In this branch the direct SIP
                        // credentials are not read and keep their UserObj defaults.
                        XmlAttribute user_node = node.Attributes["sys_pbx_user"];

                        if (user_node != null && !String.IsNullOrEmpty(user_node.Value))
                        {
                            // An index that is not an integer leaves sys_pbx_user_index at its
                            // UserObj default.
                            int tmp = -1;
                            if (int.TryParse(user_node.Value, out tmp))
                                u.sys_pbx_user_index = tmp;
                        }
                        
                    }
                    else
                    {
                        // Direct SIP credentials are read only when the system PBX is not used.
                        u.sip_username = el.GetAttribute("sip_username");
                        u.sip_password = el.GetAttribute("sip_password");
                        u.sip_pbx_ip = el.GetAttribute("sip_pbx_ip");

                        // Reuses desc as scratch space; a port that is not an integer leaves
                        // sip_pbx_port unchanged.
                        if (int.TryParse(el.GetAttribute("sip_pbx_port"), out desc))                    
                            u.sip_pbx_port = desc;                      
                    }

                    //--inactivity timer
                    desc_str = el.GetAttribute("inactivity_enabled");
                    // Each inactivity setting overrides the UserObj default only when its
                    // attribute is present; a non-numeric interval makes int.Parse throw.
                    if (!String.IsNullOrEmpty(desc_str))
                        u.use_inactivity_timer = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("inactivity_interval");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.inactivity_interval = int.Parse(desc_str);

                    desc_str = el.GetAttribute("inactivity_function");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.inactivity_function = desc_str;

                    desc_str = el.GetAttribute("inactivity_page");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.inactivity_page = desc_str;

                    // A plain "cloud_password" attribute is read, then removed and replaced in the
                    // document by "cloud_password_encrypted" holding the
                    // PasswordProperty.Encapsulate form. Loading therefore changes the XML, and
                    // the next load takes the Unbox branch. With neither attribute present,
                    // cloud_password keeps its default.
                    if (el.Attributes["cloud_password"] == null)
                    {
                        if (el.Attributes["cloud_password_encrypted"] != null)
                            u.cloud_password = PasswordProperty.Unbox(el.Attributes["cloud_password_encrypted"].Value);
                    }
                    else
                    {
                        u.cloud_password = el.Attributes["cloud_password"].Value;
                        XmlAttribute encrypted = el.OwnerDocument.CreateAttribute("cloud_password_encrypted");
                        encrypted.Value = PasswordProperty.Encapsulate(u.cloud_password);
                        el.Attributes.Remove(el.Attributes["cloud_password"]);
                        // XmlAttributeCollection.Append removes any existing attribute with the
                        // same name first, so an older encrypted value is replaced rather than
                        // duplicated.
                        el.Attributes.Append(encrypted);
                    }

                    //SCHEDULER
                    desc_str = el.GetAttribute("sched_show");
                    // The scheduler is shown unless the attribute is present and not "1".
                    if (!String.IsNullOrEmpty(desc_str))     
                        u.scheduler_show = (desc_str == "1" ? true : false);               
                    else                    
                        u.scheduler_show = true;

                    u.sch_pin_protected = el.GetAttributeAsBoolean("sch_pin_protected");

                    int sch_pin_Index;
                    // sch_pin_id is set only when GetAttributeAsInt reports success; otherwise the
                    // UserObj value stays as it was.
                    if (el.GetAttributeAsInt("sch_pin_code", out sch_pin_Index))
                        u.sch_pin_id = sch_pin_Index;

                    //-- navigation en
                    desc_str = el.GetAttribute("use_navigation");
                    // No presence check, so a missing attribute turns navigation off.
                    u.use_navigation = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("headerVisible");
                    // The header, favourites, client-specific recording, wallet, log and
                    // access-control flags below change only when their attribute is present.
                    if (!String.IsNullOrEmpty(desc_str))
                        u.header_visible = (desc_str == "1" ? true : false);

                    //-- favourites and record client specific enabled
                    desc_str = el.GetAttribute("favEnable");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.FavouriteEnabled = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("recClieSpecEn");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.RecordClientSpecificEnabled = (desc_str == "1" ? true : false);

                    // Access wallet tab
                    desc_str = el.GetAttribute("accessWallet");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.AccessWallet = (desc_str == "1" ? true : false);

                    // Log tab
                    desc_str = el.GetAttribute("logAvailable");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.LogAvailable = (desc_str == "1" ? true : false);

                    //ACCESS CONTROL MANAGEMENT
                    desc_str = el.GetAttribute("canManageAccessControl");
                    if (!String.IsNullOrEmpty(desc_str))
                        u.manage_access_control = (desc_str == "1" ? true : false);

                    //RESET PIN
                    desc_str = el.GetAttribute("resetPinEnabled");
                    // Reset PIN is enabled by default; only a present value other than "1" turns
                    // it off.
                    if (!String.IsNullOrEmpty(desc_str))
                        u.resetPinEnabled = (desc_str == "1" ? true : false);              
                    else
                        u.resetPinEnabled = true;                  
                    
                    // Users keep the order of their elements in the XML.
                    users.Add(u);                   
                }
            }

            // Runs only after every user is loaded, so a Group element that comes before a User
            // element in the XML can still link that user.
            foreach (XmlNode node in my_node["Privileges"].ChildNodes) 
            {
                int desc;
                // Same filter as for users, but the parsed id is reused directly for the GroupObj.
                if (node.Name == "Group" && int.TryParse(((XmlElement)node).GetAttribute("id"), out desc)) 
                {
                    GroupObj g = new GroupObj(desc, ((XmlElement)node).GetAttribute("name"));
                    XmlElement el = (XmlElement)node;

                    string desc_str = el.GetAttribute("display_cursor");
                    // Group display flags follow the same rule as the user ones: a missing
                    // attribute gives false.
                    g.display_cursor = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("full_screen");
                    g.full_screen = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("sound_on_click");
                    g.sound_on_click = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("block_swipe");
                    g.block_swipe = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("status_bar");
                    g.status_bar = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("long_press_reduced");
                    g.reduce_long_press = (desc_str == "1" ? true : false);

                    // users_list holds pipe-separated user ids, e.g. "3|7|" splits into "3", "7"
                    // and "". The empty entry is skipped, each id links the first loaded user with
                    // that id, and ids with no matching user are dropped silently. A missing
                    // attribute splits into a single empty string, giving an empty group.
                    List<string> res = new List<string>(el.GetAttribute("users_list").Split('|'));

                    foreach (string desc_user in res)
                    {
                        if (desc_user != "")
                        {
                            foreach(UserObj u in users)
                            {
                                // A non-numeric entry never matches any user; the break stops at
                                // the first user with the id, so duplicate user ids link only the
                                // first.
                                if (int.TryParse(desc_user, out desc) && desc==u.getId())
                                {
                                    g.addUser(u);
                                    break;
                                }
                            }
                        }                     
                    }

                    //--Inactivity timer
                    desc_str = el.GetAttribute("inactivity_enabled");
                    // Group inactivity, scheduler, favourites, wallet, log, access-control and
                    // reset-PIN settings use the same defaults and parse rules as the matching
                    // user settings.
                    if (!String.IsNullOrEmpty(desc_str))
                        g.use_inactivity_timer = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("inactivity_interval");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.inactivity_interval = int.Parse(desc_str);

                    desc_str = el.GetAttribute("inactivity_function");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.inactivity_function = desc_str;

                    desc_str = el.GetAttribute("inactivity_page");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.inactivity_page = desc_str;

                    //--Scheduler
                    desc_str = el.GetAttribute("sched_show");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.scheduler_show = (desc_str == "1" ? true : false);
                    else
                        g.scheduler_show = true;

                    g.sch_pin_protected = el.GetAttributeAsBoolean("sch_pin_protected");

                    int sch_pin_Index;
                    if (el.GetAttributeAsInt("sch_pin_code", out sch_pin_Index))
                        g.sch_pin_id = sch_pin_Index;

                    //--Navigation
                    desc_str = el.GetAttribute("use_navigation");
                    // As for users, a missing attribute turns navigation off.
                    g.use_navigation = (desc_str == "1" ? true : false);

                    //-- favourites and record client specific enabled
                    desc_str = el.GetAttribute("favEnable");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.FavouriteEnabled = (desc_str == "1" ? true : false);

                    desc_str = el.GetAttribute("recClieSpecEn");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.RecordClientSpecificEnabled = (desc_str == "1" ? true : false);

                    // Access wallet tab
                    desc_str = el.GetAttribute("accessWallet");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.AccessWallet = (desc_str == "1" ? true : false);

                    // Log tab
                    desc_str = el.GetAttribute("logAvailable");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.LogAvailable = (desc_str == "1" ? true : false);

                    //--Access control management
                    desc_str = el.GetAttribute("canManageAccessControl");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.manage_access_control = (desc_str == "1" ? true : false);

                    //RESET PIN
                    desc_str = el.GetAttribute("resetPinEnabled");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.resetPinEnabled = (desc_str == "1" ? true : false);
                    else
                        g.resetPinEnabled = true;      

                    //-- header visible
                    desc_str = el.GetAttribute("headerVisible");
                    if (!String.IsNullOrEmpty(desc_str))
                        g.header_visible = (desc_str == "1" ? true : false);

                    // Groups are appended after all users, in XML order.
                    groups.Add(g);
                }
            }

            // Stored after parsing, with nulls replaced by empty strings.
            this.location = (location == null ? string.Empty : location);
            this.serverSerial = (serverSerial == null ? string.Empty : serverSerial);
            this.plantName = (plantName == null ? string.Empty : plantName);        
        }

        /// <summary>
        /// Links each system-PBX user to its SysIntercomAccount by matching the sys_pbx_user
        /// attribute to the account's index. It needs init to have run, so my_node and its
        /// Privileges child exist and the users are loaded, and searchObjByType must be assigned
        /// before the call. The account list is fetched again for each matching user. If no account
        /// has the index, sys_pbx_user is left unchanged.
        /// </summary>
        public void initPbxUsers()
        {
            foreach (XmlNode node in my_node["Privileges"].ChildNodes)
            {
                int desc;
                if (node.Name == "User" && int.TryParse(((XmlElement)node).GetAttribute("id"), out desc))
                {
                    foreach (UserObj u in users)
                    {
                        if (desc == u.getId())
                        {
                            // Users without the system PBX flag are skipped before the account
                            // list is requested.
                            if (!u.use_sys_pbx)
                                break;

                            List<object> accounts = searchObjByType(typeof(SysIntercomAccount), true);
                            XmlAttribute user_node = node.Attributes["sys_pbx_user"];

                            if (user_node == null || String.IsNullOrEmpty(user_node.Value))
                                break;

                            int user_index = -1;
                            // An index that is not an integer, or a null account list, ends the
                            // handling of this user.
                            if (!int.TryParse(user_node.Value, out user_index) || accounts == null)
                                break;
                            
                            // Every item returned must be a SysIntercomAccount, since foreach
                            // casts each element to that type.
                            foreach (SysIntercomAccount act in accounts)
                            {
                                if (act.index == user_index)
                                {
                                    u.sys_pbx_user = act;
                                    break;
                                }
                            }
                            // Leaves the user loop after the first UserObj with the element's id,
                            // so duplicate ids only link the first.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a property named "HeaderStatus" from commonDefs.main_form through reflection and
        /// casts it to bool. It throws if main_form is null, if no such public property exists, or
        /// if the property does not hold a bool.
        /// </summary>
        public static bool HeaderStatus
        {
            get
            {
                return (bool)commonDefs.main_form.GetType()
                    .GetProperty("HeaderStatus")
                    .GetValue(commonDefs.main_form);
            }
        }

        /// <summary>
        /// The property grid shows this text in place of the object: one resource string when both
        /// lists are empty and another once anything is configured.
        /// </summary>
        public override string ToString()
        {
            if (groups.Count == 0 && users.Count == 0)
                return Resources.strings.Priv_not_config;
            else
                return Resources.strings.Priv_edit;
        }
    }
    /// <summary>
    /// Modal property-grid editor that edits a PrivilegesObj in MyGroupUserEditor and writes the
    /// result back to the XML.
    /// </summary>
    public class PrivilegesEditor : UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// On OK, the returned PrivilegesObj may be a different instance from value; its Privileges
        /// element is emptied and rebuilt with one Group element per group, then one User element
        /// per user, each filled by updateNode. On cancel, the original value is returned
        /// unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {            
            MyGroupUserEditor editor = new MyGroupUserEditor((PrivilegesObj)value);
            editor.Populate();
            if (editor.ShowDialog() == DialogResult.OK)
            {
                PrivilegesObj priv = editor.getPrivileges();

                // The edited object's my_node must be non-null, because both the document and the
                // Privileges element are taken from it.
                XmlDocument doc = priv.my_node.OwnerDocument;
                XmlNode priv_node = priv.my_node["Privileges"];
                if (priv_node == null)
                {
                    priv_node = doc.CreateElement("Privileges");
                    priv.my_node.AppendChild(priv_node);
                }
                // RemoveAll drops every child and attribute of the Privileges element, so only
                // what updateNode writes survives.
                priv_node.RemoveAll();
                // Groups are written before users; init still links members because it reads users
                // in a separate first pass.
                foreach (GroupObj g in priv.groups)
                {
                    XmlElement newElem = doc.CreateElement("Group");
                    g.updateNode(ref newElem);
                    priv_node.AppendChild(newElem);
                }

                foreach (UserObj u in priv.users)
                {
                    XmlElement newElem = doc.CreateElement("User");
                    u.updateNode(ref newElem, false);
                    priv_node.AppendChild(newElem);
                }

                return priv;
            }

            return value;
        }

    }

    /// <summary>
    /// Modal property-grid editor that passes a PrivilegesObj to MyRestrictionsEditor, titled with
    /// the edited object's name.
    /// </summary>
    public class RestrictionsEditor : UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            MyRestrictionsEditor editor = new MyRestrictionsEditor((PrivilegesObj)value);
            // The title comes from a "_name" member on the base type of the edited instance, or
            // else from a "name" property. If neither exists, no title is set. GetMember without
            // binding flags finds public members only, and the cast below expects that member to
            // be a field.
            if (context.Instance.GetType().BaseType.GetMember("_name").Length != 0)
            {
                FieldInfo fi = (FieldInfo)context.Instance.GetType().BaseType.GetMember("_name").GetValue(0);
                editor.setTitle((string)fi.GetValue(context.Instance));
            }
            else if (context.Instance.GetType().GetProperty("name") != null)
            {
                PropertyInfo fi = context.Instance.GetType().GetProperty("name");
                editor.setTitle((string)fi.GetValue(context.Instance, null));
            }
            editor.Populate();
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // The value is replaced only when the dialog closes with OK.
                value = editor.getRestrictions();
            }
            return value;
        }
    }

    /// <summary>
    /// Converter that offers the users of commonDefs.privileges as a drop-down and maps each one to
    /// and from its name.
    /// </summary>
    public class SysUsersPickerList : ExpandableObjectConverter
    {
        /// <summary>
        /// Snapshot searched by ConvertFrom; it is refreshed whenever the grid asks for the
        /// standard values.
        /// </summary>
        private List<object> m_list = null;
        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // A new List copies the current users, so users added later appear only after the next
            // refresh.
            m_list = new List<object>(commonDefs.privileges.users);
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            m_list = new List<object>(commonDefs.privileges.users);
            return new StandardValuesCollection(m_list);
        }

        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Any non-null value is cast to UserObj and turned into its name whatever the destination
        /// type; filling m_list here lets ConvertFrom work even before the drop-down has been
        /// opened.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value != null)
            {
                if(m_list == null)
                    m_list = new List<object>(commonDefs.privileges.users);

                return ((UserObj)value).name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns the first user whose name equals the text, so duplicate names always resolve to
        /// the first. An empty or unmatched string goes to the base converter. Any exception raised
        /// in this block, including one from a null m_list, is rethrown as ArgumentException.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (value.ToString().Length > 0)
                    {
                        foreach (UserObj ent in m_list)
                        {
                            if (ent.name == value.ToString())
                            {
                                return ent;
                            }
                        }
                    }
                    return base.ConvertFrom(context, culture, value);
                }
                catch
                {
                    throw new ArgumentException( "Can not convert '" + (string)value);
                }
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
    }

    /// <summary>
    /// Converter that offers system intercom accounts from commonDefs.privileges.searchObjByType as
    /// a drop-down and maps each one to and from its name.
    /// </summary>
    public class SysIntercomAccountList : ExpandableObjectConverter
    {
        private List<object> m_list = null;
        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // The list is refreshed only when the edited instance is exactly a UserObj or
            // GroupObj, since GetType is compared for equality and subclasses do not match; true
            // is returned even when no list was obtained.
            if (context.Instance.GetType() == typeof(UserObj) || context.Instance.GetType() == typeof(GroupObj))
            {
                if (commonDefs.privileges.searchObjByType != null)
                    m_list = commonDefs.privileges.searchObjByType(typeof(SysIntercomAccount), true);
            }
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The account list is fetched only when none has been cached yet, so an earlier list
            // from GetStandardValuesSupported is reused.
            if (m_list == null)
            {
                if (context.Instance.GetType() == typeof(UserObj) || context.Instance.GetType() == typeof(GroupObj))
                {
                    if (commonDefs.privileges.searchObjByType != null)
                        m_list = commonDefs.privileges.searchObjByType(typeof(SysIntercomAccount), true);
                }
            }

            return new StandardValuesCollection(m_list);
        }

        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only exact SysIntercomAccount instances converting to string become their name;
            // anything else goes to the base converter.
            if (value != null && destinationType == typeof(string) && value.GetType() == typeof(SysIntercomAccount))
            {
                return ((SysIntercomAccount)value).name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Same lookup as the user converter: the first account with the matching name wins, and
        /// failures become ArgumentException.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (value.ToString().Length > 0)
                    {
                        foreach (SysIntercomAccount ent in m_list)
                        {
                            if (ent.name == value.ToString())
                            {
                                return ent;
                            }
                        }
                    }
                    return base.ConvertFrom(context, culture, value);
                }
                catch
                {
                    throw new ArgumentException("Can not convert '" + (string)value);
                }
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
    }

    /// <summary>
    /// Modal property-grid editor that edits a date in MyDateTimeEditor.
    /// </summary>
    public class DateTimeEditor : UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// Starts the dialog from the value's string form parsed with DateTime.TryParse; a null or
        /// unparsable value starts from the current time. On OK it returns the dialog's edited
        /// date, otherwise the original value unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            MyDateTimeEditor editor = new MyDateTimeEditor();
            DateTime loadedDate;

            if (value == null)
            {
                loadedDate = DateTime.Now;
            }
            else
            {
                if (!DateTime.TryParse(value.ToString(), out loadedDate))
                    loadedDate = DateTime.Now;
            }

            editor.setCurrenteDate(loadedDate);

            if (editor.ShowDialog() == DialogResult.OK)
            {
                return editor.getEditedDate();
            }
            return value;
        }
    }
}
