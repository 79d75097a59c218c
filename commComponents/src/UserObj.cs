/*
 * Holds one user's settings for display in a property grid and writes them as attributes onto an
 * XML element. Setters of flags that decide which other settings apply call
 * UpdatePropertyGridVisibleItems, so the grid shows only the entries relevant to the current
 * combination of SIP, registration, system PBX, inactivity and scheduler flags. When use_sys_pbx
 * is on and a matching SysIntercomAccount is found through commonDefs.privileges, the SIP getters
 * return that account's credentials instead of the stored fields, and updateNode serializes those
 * getter values. Scheduler pins are resolved by position from commonDefs.GetPins(), and ToQRCode
 * turns the name and cloud password into a base64 QR image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml;
using commComponents.GlobalizedPropertyGrid;
using Utils;

namespace commComponents
{

    #region UserObj
    /// <summary>
    /// A user entry edited in a grid; its state lives only in the private fields, and updateNode is
    /// the single place that turns it into XML attributes.
    /// </summary>
    public class UserObj : GlobalizedObject
    {
        /// <summary>
        /// Set once by the constructor, written as the "id" attribute and returned by getId.
        /// </summary>
        private int id;

        // name property
        private string _name;
        public GroupObj memberOf;
        // display_cursor property
        private bool _display_cursor = true;
        // full_screen property
        private bool _full_screen = true;
        // sound_on_click property
        private bool _sound_on_click = false;
        // reduce_long_press property
        private bool _reduce_long_press = false;
        // sip_client property
        private bool _sip_client = false;
        //sip_username property
        private string _sip_username;
        //sip_password property
        private string _sip_password;
        //sip_pbx_ip property
        private string _sip_pbx_ip;
        //sip_pbx_port property
        private int _sip_pbx_port = 5060;
        //block_swipe property
        private bool _block_swipe = false;
        //status_bar property
        private bool _status_bar = false;
        /// <summary>
        /// Selects whether the SIP getters read from a system intercom account (found by
        /// _sys_pbx_user_index) instead of the local _sip_* fields.
        /// </summary>
        private bool _use_sys_pbx = false; // property
        private bool _register = false;
        /// <summary>
        /// Index of the chosen SysIntercomAccount, or -1 for none; it starts at 0, so until
        /// assigned the sys_pbx_user getter looks up the account whose index is 0.
        /// </summary>
        private int _sys_pbx_user_index;
        private SipRingtone _sip_ringtone;
        private bool _sip_client_random_port = true;
        private CommSipProtocolType _sip_protocol;
        private bool _sip_publish_ip = false;
        private string _sip_ip_to_publish;
        private bool _restore_page_after_doorcom = true;

        /// <summary>
        /// When false, updateNode writes only "inactivity_enabled" and none of the three inactivity
        /// settings below.
        /// </summary>
        private bool _use_inactivity_timer = false;
        /// <summary>
        /// Seconds; the property setter clamps it to the range 30 to 600.
        /// </summary>
        private int _inactivity_interval = 30;
        /// <summary>
        /// Text chosen in the grid; updateNode keeps only the part after the last run of three
        /// spaces.
        /// </summary>
        public string _inactivity_function = string.Empty;
        private string _inactivity_page = string.Empty;

        private bool _scheduler_show = true;

        private bool _header_visible = true;

        /// <summary>
        /// Cached pin for the scheduler; reading sch_pin_code refreshes it from the global pin list
        /// whenever _sch_pin_id is non-negative.
        /// </summary>
        private pin _sch_pin_code = null; // property
        /// <summary>
        /// Position of the chosen pin in commonDefs.GetPins(), or -1 when no pin is chosen.
        /// </summary>
        private int _sch_pin_id = -1; // property        

        private bool _sch_pin_protected = false;

        /// <summary>
        /// Plain cloud password; when null, updateNode writes none of the cloud password
        /// attributes.
        /// </summary>
        private string _cloud_password;
        /// <summary>
        /// Kept in step with _cloud_password by the cloud_password setter, which recomputes it on
        /// every assignment.
        /// </summary>
        private string _cloud_password_hashed;

        private bool _use_navigation = false; // property

        private bool _fav_enabled = true; //property

        private bool _rec_clie_spec_en = true; //property


        private bool _access_wallet = false; //property
        private bool _log_available = false; //property
        private bool _manage_access_control = false; // property

        private bool _resetPinEnabled = false;

        /// <summary>
        /// Runs the visibility pass right away so the grid starts consistent with the default flags
        /// (SIP off, inactivity off, scheduler shown).
        /// </summary>
        public UserObj(int idN, string userName)
        {
            id = idN;
            _name = userName;
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// Writes every setting as an attribute of node, with booleans as "1" or "0". SIP details
        /// are written only when sip_client is on, and credentials only when register is also on.
        /// serverUpload chooses whether the cloud password goes out in plain form or wrapped by
        /// PasswordProperty.Encapsulate.
        /// </summary>
        public void updateNode(ref XmlElement node, bool serverUpload)
        {
            node.SetAttribute("id", id.ToString());
            // name property
            node.SetAttribute("name", _name);
            node.SetAttribute("display_cursor", _display_cursor == true ? "1" : "0");
            node.SetAttribute("full_screen", _full_screen == true ? "1" : "0");
            node.SetAttribute("sound_on_click", _sound_on_click == true ? "1" : "0");
            // block swipe
            node.SetAttribute("block_swipe", _block_swipe == true ? "1" : "0");
            // status bar
            node.SetAttribute("status_bar", _status_bar == true ? "1" : "0");
            // reduce_long_press
            node.SetAttribute("long_press_reduced", _reduce_long_press == true ? "1" : "0");
            node.SetAttribute("sip_client", _sip_client == true ? "1" : "0");
            // Without the SIP client, none of the SIP attributes below are written, so stale
            // values already on the node are left as they were.
            if (_sip_client)
            {
                node.SetAttribute("register", _register == true ? "1" : "0");
                node.SetAttribute("sip_ringtone", ((int)_sip_ringtone).ToString());
                node.SetAttribute("sip_client_random_port", this._sip_client_random_port == true ? "1" : "0");
                node.SetAttribute("sip_protocol", ((int)_sip_protocol).ToString());
                node.SetAttribute("sip_publish_ip", this._sip_publish_ip == true ? "1" : "0");
                // An empty or null address to publish is left off the node instead of being
                // written as an empty attribute.
                if (!string.IsNullOrEmpty(this._sip_ip_to_publish))
                {
                    node.SetAttribute("sip_ip_to_publish", this._sip_ip_to_publish);
                }
                node.SetAttribute("restore_page_after_doorcom", this._restore_page_after_doorcom == true ? "1" : "0");
                // Credentials and the system PBX choice are written only for a registering client.
                if (_register == true)
                {
                    node.SetAttribute("use_sys_pbx", _use_sys_pbx == true ? "1" : "0");
                    // The account is looked up only when the system PBX is selected; otherwise us
                    // stays null and the local credentials are used.
                    var us = this._use_sys_pbx ? this.sys_pbx_user : null;
                    if (us != null)
                    {
                        node.SetAttribute("sys_pbx_user", us.index.ToString());
                    }
                    // Read through the getter, so with a system PBX account this is already the
                    // account's username.
                    string user = sip_username;
                    // For a remote account the username gets the server serial as a prefix.
                    // Example: serial "AB-12:CD" becomes "ab12cd" after removing non-alphanumerics
                    // and lowercasing, so user "door" becomes "ab12cd_door"; a user already
                    // starting with "AB12CD_" (case ignored) is left unchanged.
                    if (us != null && us.is_remote == true)
                    {
                        node.SetAttribute("sip_remote", "1");
                        var auxSerial = commonDefs.privileges != null ? commonDefs.privileges.serverSerial : "";
                        // The ?? "" lets a null serial pass into Regex.Replace as empty, and an
                        // empty result skips the prefix.
                        var ownSerial = Regex.Replace(auxSerial ?? "", "[^a-zA-Z0-9]", "").ToLower();
                        if (!string.IsNullOrEmpty(ownSerial) && !user.StartsWith(ownSerial + "_", StringComparison.OrdinalIgnoreCase))
                        {
                            user = ownSerial + "_" + user;
                        }
                    }
                    node.SetAttribute("sip_username", user);
                    node.SetAttribute("sip_password", sip_password);
                    node.SetAttribute("sip_pbx_ip", sip_pbx_ip);
                    node.SetAttribute("sip_pbx_port", sip_pbx_port.ToString());
                    // Overwrites the sip_protocol attribute set above with the getter's value,
                    // which is TCP or TLS when a system PBX account is in use.
                    node.SetAttribute("sip_protocol", ((int)sip_protocol).ToString());
                }

            }
            node.SetAttribute("inactivity_enabled", _use_inactivity_timer == true ? "1" : "0");
            if (_use_inactivity_timer == true)
            {
                node.SetAttribute("inactivity_interval", _inactivity_interval.ToString());

                // Keeps only the text after the last three-space run. Example: "Lights   on" gives
                // pos 6, Substring(7) is "  on", and Trim yields "on". With no such run, pos is -1
                // and an empty string is written.
                int pos = this._inactivity_function.LastIndexOf("   ");
                string func = string.Empty;
                if (pos > -1 && this._inactivity_function.Length > pos)
                {
                    func = this._inactivity_function.Substring(pos + 1).Trim();
                }
                node.SetAttribute("inactivity_function", func);

                // Same extraction as for the function; the page is written as an empty string when
                // no three-space run is present.
                pos = this._inactivity_page.LastIndexOf("   ");
                string page = string.Empty;
                if (pos > -1 && this._inactivity_page.Length > pos)
                {
                    page = this._inactivity_page.Substring(pos + 1).Trim();
                }
                node.SetAttribute("inactivity_page", page);
            }
            if (_cloud_password != null)
            {
                // For a server upload the plain password is written and any encrypted attribute
                // left from an earlier save is removed; otherwise only the encapsulated form is
                // added.
                if (serverUpload)
                {
                    node.SetAttribute("cloud_password", _cloud_password);
                    node.RemoveAttribute("cloud_password_encrypted");
                }
                else
                {
                    node.SetAttribute("cloud_password_encrypted", PasswordProperty.Encapsulate(_cloud_password));
                }
                // The hash is written in both cases.
                node.SetAttribute("cloud_password_hashed", _cloud_password_hashed.ToString());
            }

            // sched_show property
            node.SetAttribute("sched_show", this._scheduler_show == true ? "1" : "0");

            // sch_pin_protected property            
            node.SetAttribute("sch_pin_protected", this._sch_pin_protected == true ? "1" : "0");

            // sch_pin_code property
            pin tmp = new pin(0, "0");
            // With no pin chosen, the placeholder pin(0, "0") makes the attribute "0".
            if (this._sch_pin_code != null)
            {
                tmp = this._sch_pin_code;
            }
            node.SetAttribute("sch_pin_code", tmp.Key.ToString());

            // use_navigation property
            node.SetAttribute("use_navigation", this._use_navigation == true ? "1" : "0");

            //headerVisible
            node.SetAttribute("headerVisible", this._header_visible == true ? "1" : "0");

            //FavEnabled
            node.SetAttribute("favEnable", this._fav_enabled == true ? "1" : "0");

            //RecClieSpecEnabled
            node.SetAttribute("recClieSpecEn", this._rec_clie_spec_en == true ? "1" : "0");

            //Access Wallet
            node.SetAttribute("accessWallet", this._access_wallet == true ? "1" : "0");
            
            //Log
            node.SetAttribute("logAvailable", this._log_available == true ? "1" : "0");
            
            // Written unconditionally, like every attribute from sched_show onward.
            node.SetAttribute("canManageAccessControl", this._manage_access_control == true ? "1" : "0");
            
            node.SetAttribute("resetPinEnabled", this._resetPinEnabled == true ? "1" : "0");
        }

        public int getId()
        {
            return id;
        }

        /// <summary>
        /// Recomputes which grid entries are visible from the current flags. Each setter of a flag
        /// read here calls this method, so the grid follows every change. Example: SIP on, register
        /// on and use_sys_pbx on shows sys_pbx_user and hides the manual username, password,
        /// address, port, random port and protocol entries.
        /// </summary>
        public void UpdatePropertyGridVisibleItems()
        {
            // These three depend on the SIP client alone.
            SetPropertyVisibility("register", _sip_client);
            SetPropertyVisibility("sip_ringtone", _sip_client);
            SetPropertyVisibility("restore_page_after_doorcom", _sip_client);
            // Random port and protocol are hidden with a system PBX because the use_sys_pbx setter
            // and the sip_protocol getter decide them.
            SetPropertyVisibility("sip_client_random_port", _sip_client && !_use_sys_pbx);
            SetPropertyVisibility("sip_protocol", _sip_client && !_use_sys_pbx);
            // Publishing an address is offered only to a client that does not register, and the
            // address field only once publishing is on.
            SetPropertyVisibility("sip_publish_ip", _sip_client && !_register);
            SetPropertyVisibility("sip_ip_to_publish", _sip_client && !_register && _sip_publish_ip);
            SetPropertyVisibility("use_sys_pbx", _sip_client && _register);
            SetPropertyVisibility("sys_pbx_user", (_sip_client && _register && _use_sys_pbx));
            // Manual credentials are shown only when registering without a system PBX.
            SetPropertyVisibility("sip_username", _sip_client && _register && !_use_sys_pbx);
            SetPropertyVisibility("sip_password", _sip_client && _register && !_use_sys_pbx);
            SetPropertyVisibility("sip_pbx_ip", _sip_client && _register && !_use_sys_pbx);
            SetPropertyVisibility("sip_pbx_port", _sip_client && _register && !_use_sys_pbx);
            SetPropertyVisibility("inactivity_interval", _use_inactivity_timer);
            SetPropertyVisibility("inactivity_function", _use_inactivity_timer);
            SetPropertyVisibility("inactivity_page", _use_inactivity_timer);
            SetPropertyVisibility("cloud_password", true);
            SetPropertyVisibility("sch_pin_protected", _scheduler_show);
            // The pin code is shown only when the scheduler is shown and pin protection is on.
            SetPropertyVisibility("sch_pin_code", scheduler_show == true && sch_pin_protected == true);

            // read only if header is in file (set from the server)
            SetPropertyReadOnly("use_navigation", !PrivilegesObj.HeaderStatus);
            // Both entries become read-only together, decided by the single
            // PrivilegesObj.HeaderStatus value.
            SetPropertyReadOnly("header_visible", !PrivilegesObj.HeaderStatus);
        }

        /// <summary>
        /// Copies the group's display and scheduler settings by assigning the backing fields
        /// directly, so no setter side effects such as the visibility refresh run here.
        /// </summary>
        public void copyPropertiesFromGroup(GroupObj group)
        {
            _display_cursor = group.display_cursor;
            _full_screen = group.full_screen;
            _sound_on_click = group.sound_on_click;
            _block_swipe = group.block_swipe;
            _status_bar = group.status_bar;
            _scheduler_show = group.scheduler_show;
        }

        // name property
        [Browsable(true)]
        [PropertyOrder(0)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        // cloud_password property

        [Browsable(true)]
        [PasswordPropertyText(true)]
        [PropertyOrder(1), IsPassword]
        public string cloud_password
        {
            get
            {
                return _cloud_password;
            }
            set
            {
                _cloud_password = value;
                // Every assignment, null included, recomputes the hash with Utilities.MD5c, so the
                // two fields never drift apart.
                _cloud_password_hashed = Utilities.MD5c(_cloud_password);
            }
        }

        // cloud_password_hashed property

        [Browsable(false)]
        [PropertyOrder(1000)]
        public string cloud_password_hashed
        {
            get
            {
                return _cloud_password_hashed;
            }
        }

        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        internal bool IsNew { get; set; }



        // display_cursor property

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(22)]
        public bool display_cursor
        {
            get { return _display_cursor; }
            set
            {
                _display_cursor = value;
            }
        }

        // full_screen property
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(23)]
        public bool full_screen
        {
            get { return _full_screen; }
            set
            {
                _full_screen = value;
            }
        }

        // sound_on_click property
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(24)]
        public bool sound_on_click
        {
            get { return _sound_on_click; }
            set
            {
                _sound_on_click = value;
            }
        }

        // block_swipe property
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(25)]
        public bool block_swipe
        {
            get { return _block_swipe; }
            set
            {
                _block_swipe = value;
            }
        }

        // status_bar property
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(26)]
        public bool status_bar
        {
            get { return _status_bar; }
            set
            {
                _status_bar = value;
            }
        }

        // reduce_long_press property
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(27)]
        public bool reduce_long_press
        {
            get { return _reduce_long_press; }
            set
            {
                _reduce_long_press = value;
            }
        }

        // sip_client property
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(28)]
        public bool sip_client
        {
            get { return _sip_client; }
            set
            {
                _sip_client = value;
                // Refreshes the grid so the SIP entries appear or disappear with this flag.
                UpdatePropertyGridVisibleItems();
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(29)]
        public bool restore_page_after_doorcom
        {
            get { return _restore_page_after_doorcom; }
            set
            {
                _restore_page_after_doorcom = value;
            }
        }

        /// <summary>
        /// Hidden from the grid here; updateNode writes it as its integer enum value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(30)]
        public SipRingtone sip_ringtone
        {
            get
            {
                return _sip_ringtone;
            }
            set
            {
                _sip_ringtone = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(31)]
        public bool sip_client_random_port
        {
            get { return _sip_client_random_port; }
            set
            {
                _sip_client_random_port = value;
            }
        }

        /// <summary>
        /// The getter ignores the stored value while a system PBX account is found: TCP for a local
        /// account and TLS for a remote one; otherwise it returns the stored protocol.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [PropertyOrder(32)]
        public CommSipProtocolType sip_protocol
        {
            get
            {
                if (this._use_sys_pbx)
                {
                    if (this.sys_pbx_user != null)
                    {
                        if (!this.sys_pbx_user.is_remote)
                        {
                            return CommSipProtocolType.TCP;
                        }
                        else
                        {
                            return CommSipProtocolType.TLS;
                        }
                    }
                }
                return _sip_protocol;
            }
            set
            {
                _sip_protocol = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(false)]
        [PropertyOrder(33)]
        public bool sip_publish_ip
        {
            get { return _sip_publish_ip; }
            set
            {
                _sip_publish_ip = value;
                // Shows or hides sip_ip_to_publish to match the new value.
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(false)]
        [PropertyOrder(34)]
        public string sip_ip_to_publish
        {
            get { return _sip_ip_to_publish; }
            set
            {
                _sip_ip_to_publish = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(false)]
        [PropertyOrder(40)]
        public bool register
        {
            get { return _register; }
            set
            {
                _register = value;
                // Toggles between the publish-address entries and the credential entries.
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Turning this on also forces TCP and a random client port into the stored fields, so
        /// those settings hold if the system account later cannot be found; turning it off leaves
        /// them as they are.
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(false)]
        [PropertyOrder(41)]
        public bool use_sys_pbx
        {
            get { return _use_sys_pbx; }
            set
            {
                _use_sys_pbx = value;
                UpdatePropertyGridVisibleItems();
                if (value)
                {
                    this._sip_protocol = CommSipProtocolType.TCP;
                    this._sip_client_random_port = true;
                }
            }
        }

        [Browsable(false)]
        public int sys_pbx_user_index
        {
            get { return this._sys_pbx_user_index; }
            set
            {
                this._sys_pbx_user_index = value;
            }
        }

        /// <summary>
        /// The getter searches the accounts returned by commonDefs.privileges.searchObjByType on
        /// every read and returns null when the index is -1, the privileges or search are
        /// unavailable, or no account has that index; the setter stores only the index, with null
        /// giving -1.
        /// </summary>
        [TypeConverter(typeof(SysIntercomAccountList))]
        [Browsable(false)]
        [PropertyOrder(42)]
        public SysIntercomAccount sys_pbx_user
        {
            get
            {
                if (this._sys_pbx_user_index != -1 && commonDefs.privileges != null &&
                    commonDefs.privileges.searchObjByType != null)
                {
                    List<object> objList = commonDefs.privileges.searchObjByType(typeof(SysIntercomAccount), true);
                    if (objList != null)
                    {
                        foreach (SysIntercomAccount intercomAccount in objList)
                        {
                            if (intercomAccount.index == this._sys_pbx_user_index)
                                return intercomAccount;
                        }
                    }
                }
                return null;
            }
            set
            {
                this._sys_pbx_user_index = (value != null ? value.index : -1);
            }
        }

        /// <summary>
        /// Returns the system account's username when use_sys_pbx is on and the account is found,
        /// and the stored value otherwise; the setter always writes the stored field.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(50)]
        public string sip_username
        {
            get
            {
                if (this._use_sys_pbx)
                {
                    if (this.sys_pbx_user != null)
                    {
                        return this.sys_pbx_user.sip_username;
                    }
                }
                return _sip_username;
            }
            set
            {
                _sip_username = value;
            }
        }

        /// <summary>
        /// Same fallback as sip_username: the account's password takes precedence while a system
        /// PBX account is found.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(51)]
        public string sip_password
        {
            get
            {
                if (this._use_sys_pbx)
                {
                    if (this.sys_pbx_user != null)
                    {
                        return this.sys_pbx_user.password;
                    }
                }
                return _sip_password;
            }
            set
            {
                _sip_password = value;
            }
        }

        /// <summary>
        /// Same fallback: the account's PBX address, else the stored one.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(52)]
        public string sip_pbx_ip
        {
            get
            {
                if (this._use_sys_pbx)
                {
                    if (this.sys_pbx_user != null)
                    {
                        return this.sys_pbx_user.pbx_ip;
                    }
                }
                return _sip_pbx_ip;
            }
            set
            {
                _sip_pbx_ip = value;
            }
        }

        /// <summary>
        /// Besides the account fallback, a stored port of 0 reads as 5060, so an unset port still
        /// serializes as 5060.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(53)]
        public int sip_pbx_port
        {
            get
            {
                if (this._use_sys_pbx)
                {
                    if (this.sys_pbx_user != null)
                    {
                        return this.sys_pbx_user.pbx_port;
                    }
                }
                return (_sip_pbx_port == 0 ? 5060 : _sip_pbx_port);
            }
            set
            {
                _sip_pbx_port = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(60)]
        public bool use_inactivity_timer
        {
            get { return _use_inactivity_timer; }
            set
            {
                _use_inactivity_timer = value;
                // Shows or hides the interval, function and page entries.
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(false)]
        [PropertyOrder(61)]
        public int inactivity_interval
        {
            get
            {
                return _inactivity_interval;
            }
            // Clamps to 30 to 600: 15 is stored as 30, 900 as 600, and 120 as given.
            set
            {
                if (value < 30)
                {
                    _inactivity_interval = 30;
                }
                else if (value > 600)
                {
                    _inactivity_interval = 600;
                }
                else
                {
                    _inactivity_interval = value;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(62)]
        [Editor(typeof(commComponents.FunctionsTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string inactivity_function
        {
            get { return _inactivity_function; }
            // Choosing a different function clears the page, because the page chosen before may
            // not apply to the new function; assigning the same text keeps the page.
            set
            {
                if (_inactivity_function != value)
                {
                    _inactivity_function = value;
                    _inactivity_page = string.Empty;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(63)]
        [TypeConverter(typeof(PagesConverter))]
        public string inactivity_page
        {
            get
            {
                return _inactivity_page;
            }
            set
            {
                _inactivity_page = value;
            }
        }

        // scheduler_show property

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(100)]
        public bool scheduler_show
        {
            get { return _scheduler_show; }
            // Also controls whether sch_pin_protected and sch_pin_code are visible.
            set
            {
                _scheduler_show = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        // sch_pin_protected property
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(101)]
        public bool sch_pin_protected
        {
            get { return _sch_pin_protected; }
            set
            {
                _sch_pin_protected = value;
                UpdatePropertyGridVisibleItems();
            }
        }

        // sch_pin_code property
        [TypeConverter(typeof(MyPinConverter))]
        [Browsable(true)]
        [PropertyOrder(102)]
        [EvokeCollectionEditor]
        public pin sch_pin_code
        {
            // When an id is set, reading this property reassigns sch_pin_id, which reloads the
            // cached pin from the current global pin list before it is returned.
            get
            {
                if (this._sch_pin_id > -1)
                {
                    this.sch_pin_id = this._sch_pin_id;
                }
                return _sch_pin_code;
            }
            // Stores the pin and records its Key as the id, with null giving -1.
            set
            {
                _sch_pin_code = value;
                _sch_pin_id = value != null ? value.Key : -1;
            }
        }

        /// <summary>
        /// The getter prefers the key of the pin returned by sch_pin_code and falls back to the
        /// stored id when no pin is resolved.
        /// </summary>
        [Browsable(false)]
        public int sch_pin_id
        {
            get
            {
                if (this.sch_pin_code == null)
                {
                    return _sch_pin_id;
                }
                else
                {
                    return this.sch_pin_code.Key;
                }
            }
            // The value is used as a position in the list returned by commonDefs.GetPins(); with a
            // null or empty list only the id is stored and the cached pin stays as it was.
            set
            {
                _sch_pin_id = value;
                List<pin> pinList = commonDefs.GetPins();
                if (pinList != null && pinList.Count > 0)
                {
                    _sch_pin_code = pinList[value];
                }
            }
        }

        /// <summary>
        /// May be made read-only at run time by the visibility pass, depending on
        /// PrivilegesObj.HeaderStatus.
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(104)]
        public bool use_navigation
        {
            get { return _use_navigation; }
            set
            {
                _use_navigation = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(105)]
        public bool header_visible
        {
            get { return _header_visible; }
            set
            {
                _header_visible = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(110)]
        //favourite button enabled
        public bool FavouriteEnabled
        {
            get { return _fav_enabled; }
            set
            {
                _fav_enabled = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(111)]
        //record client specific feature enabled
        public bool RecordClientSpecificEnabled
        {
            get { return _rec_clie_spec_en; }
            set
            {
                _rec_clie_spec_en = value;
            }
        }


        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(113)]
        public bool LogAvailable
        {
            get { return _log_available; }
            set
            {
                _log_available = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(114)]
        public bool manage_access_control
        {
            get { return _manage_access_control; }
            set
            {
                _manage_access_control = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(115)]
        // access wallet enabled
        public bool AccessWallet
        {
            get { return _access_wallet; }
            set
            {
                _access_wallet = value;
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(116)]
        // reset pin enabled
        public bool resetPinEnabled
        {
            get { return _resetPinEnabled; }
            set
            {
                _resetPinEnabled = value;
            }
        }

        /// <summary>
        /// Gets a connection URL for this user's name and cloud password from CloudProjectManager,
        /// encodes it as a QR code at error-correction level Q with 20 pixels per module, and
        /// returns the image bytes produced by ImageConverter as a base64 string.
        /// </summary>
        public string ToQRCode(string serverSerial)
        {
            CloudProjectManager cpm = new CloudProjectManager();
            string cvalue = cpm.GetConnectionUrl(serverSerial, this.name, this.cloud_password);
            QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
            QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(cvalue, QRCoder.QRCodeGenerator.ECCLevel.Q);
            QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
            System.Drawing.Bitmap bm = qrCode.GetGraphic(20);
            ImageConverter il = new ImageConverter();
            return Convert.ToBase64String((byte[])il.ConvertTo(bm, typeof(byte[])));
        }
    }
    #endregion UserObj
}
