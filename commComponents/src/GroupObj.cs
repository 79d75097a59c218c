/*
 * Keeps the settings of one user group, shows them as property grid entries, and writes them as
 * attributes onto an XML element. Users join through addUser, which also points each user back at
 * this group. The setters of use_inactivity_timer, scheduler_show and sch_pin_protected call
 * UpdatePropertyGridVisibleItems, so dependent entries appear or hide as those flags change. The
 * scheduler pin is kept both as a pin object and as an integer id, with -1 meaning none, and each
 * pin accessor can re-resolve the other from commonDefs.GetPins(). updateNode writes every flag as
 * "1" or "0" and the members as a pipe-joined id list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using commComponents.GlobalizedPropertyGrid;

namespace commComponents
{
    public class GroupObj : GlobalizedObject
    {
        /// <summary>
        /// Set only by the constructor, read through getId, and written as the "id" attribute.
        /// </summary>
        private int id;
        private string _name;
        /// <summary>
        /// Public, so users added here directly skip the memberOf back-reference that addUser sets.
        /// </summary>
        public List<UserObj> users_list;
        private bool _display_cursor;
        private bool _full_screen;
        private bool _sound_on_click;
        private bool _reduce_long_press;
        private bool _block_swipe;
        private bool _status_bar;
        private bool _use_inactivity_timer;
        /// <summary>
        /// Starts at 30, the lower bound that the inactivity_interval setter clamps to.
        /// </summary>
        private int _inactivity_interval = 30;
        /// <summary>
        /// Public field, so writing it directly skips the setter that clears _inactivity_page.
        /// </summary>
        public string _inactivity_function = string.Empty;
        private string _inactivity_page = string.Empty;
        private bool _scheduler_show = true;
        private bool _sch_pin_protected;
        private pin _sch_pin_code;
        private bool _use_navigation;
        private bool _header_visible = true;
        private bool _fav_enabled;
        private bool _rec_clie_spec_en;
        private bool _access_wallet;
        private bool _log_available;
        private bool _manage_access_control;
        private bool _resetPinEnabled;
        /// <summary>
        /// -1 means no pin is chosen; the sch_pin_code getter re-resolves the pin only when this is
        /// above -1.
        /// </summary>
        private int _sch_pin_id = -1;

        public GroupObj(int idN, string groupName)
        {
            id = idN;
            _name = groupName;
            _display_cursor = true;
            _full_screen = true;
            _scheduler_show = true;
            users_list = new List<UserObj>();
            _header_visible = true;

            // Runs after the defaults are set. The timer is off, so the inactivity entries start
            // hidden. sch_pin_protected shows because scheduler_show is true, and sch_pin_code
            // hides because protection is off.
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// There is no duplicate check, so a user added twice is listed twice in users_list and in
        /// the saved attribute.
        /// </summary>
        public void addUser(UserObj user)
        {
            users_list.Add(user);
            user.memberOf = this;
        }

        public int getId()
        {
            return id;
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("id", id.ToString());
            node.SetAttribute("name", _name);
            // Member ids are joined with "|". Users 3, 7 and 12 give "3|7|12"; an empty group
            // writes an empty string.
            string uStr = "";

            foreach (UserObj u in users_list)
            {
                if (uStr.Length > 0)
                {
                    uStr += "|";
                }

                uStr += u.getId().ToString();
            }

            node.SetAttribute("users_list", uStr);
            node.SetAttribute("display_cursor", _display_cursor ? "1" : "0");
            node.SetAttribute("full_screen", _full_screen ? "1" : "0");
            node.SetAttribute("sound_on_click", _sound_on_click ? "1" : "0");
            node.SetAttribute("long_press_reduced", _reduce_long_press ? "1" : "0");
            node.SetAttribute("block_swipe", _block_swipe ? "1" : "0");
            node.SetAttribute("status_bar", _status_bar ? "1" : "0");
            node.SetAttribute("inactivity_enabled", _use_inactivity_timer ? "1" : "0");
            // The three inactivity attributes are written only while the timer is on; otherwise
            // they are left off the element.
            if (_use_inactivity_timer)
            {
                node.SetAttribute("inactivity_interval", _inactivity_interval.ToString());
                
                // The part after the first run of three spaces is kept, trimmed. With "Lights off
                // 42" the run starts at index 10, Substring(11) gives "  42", and Trim leaves
                // "42". With no such run an empty string is written.
                int indexOfCode = _inactivity_function.IndexOf("   ");
                string actionFunction = string.Empty;

                if (indexOfCode > -1 && _inactivity_function.Length > indexOfCode)
                {
                    actionFunction = _inactivity_function.Substring(indexOfCode + 1).Trim();
                }

                node.SetAttribute("inactivity_function", actionFunction);

                // Same extraction as for the function. A page value without a three-space run
                // saves as an empty string.
                int indexOfNodeCode = _inactivity_page.IndexOf("   ");
                string nodePageIdString = string.Empty;

                if (indexOfNodeCode > -1 && _inactivity_page.Length > indexOfNodeCode)
                {
                    nodePageIdString = _inactivity_page.Substring(indexOfNodeCode + 1).Trim();
                }

                node.SetAttribute("inactivity_page", nodePageIdString);
            }

            node.SetAttribute("sched_show", _scheduler_show ? "1" : "0");
            node.SetAttribute("sch_pin_protected", _sch_pin_protected ? "1" : "0");
            // The numeric pin id is saved, not the pin object, so "-1" is written when no pin is
            // chosen.
            node.SetAttribute("sch_pin_code", _sch_pin_id.ToString());
            node.SetAttribute("use_navigation", _use_navigation ? "1" : "0");
            node.SetAttribute("headerVisible", _header_visible ? "1" : "0");
            node.SetAttribute("favEnable", _fav_enabled ? "1" : "0");
            node.SetAttribute("recClieSpecEn", _rec_clie_spec_en ? "1" : "0");
            node.SetAttribute("accessWallet", _access_wallet ? "1" : "0");
            node.SetAttribute("logAvailable", _log_available ? "1" : "0");
            node.SetAttribute("canManageAccessControl", _manage_access_control ? "1" : "0");
            node.SetAttribute("resetPinEnabled", _resetPinEnabled ? "1" : "0");
        }

        public void UpdatePropertyGridVisibleItems()
        {
            SetPropertyVisibility("inactivity_interval", _use_inactivity_timer);
            SetPropertyVisibility("inactivity_function", _use_inactivity_timer);
            SetPropertyVisibility("inactivity_page", _use_inactivity_timer);
            SetPropertyVisibility("sch_pin_protected", _scheduler_show);
            // Reads the public properties, so the code entry shows only when the scheduler is
            // shown and also pin protected.
            SetPropertyVisibility("sch_pin_code", (scheduler_show && sch_pin_protected));

            // Name stays editable. Navigation and header visibility are locked unless
            // PrivilegesObj.HeaderStatus is true.
            SetPropertyReadOnly("name", false);
            SetPropertyReadOnly("use_navigation", !PrivilegesObj.HeaderStatus);
            SetPropertyReadOnly("header_visible", !PrivilegesObj.HeaderStatus);
        }


        // UI properties
        [Browsable(true), PropertyOrder(0)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(true), PropertyOrder(1), TypeConverter(typeof(MyBoolConverter))]
        public bool display_cursor
        {
            get { return _display_cursor; }
            set { _display_cursor = value; }
        }

        [Browsable(true), PropertyOrder(2), TypeConverter(typeof(MyBoolConverter))]
        public bool full_screen
        {
            get { return _full_screen; }
            set { _full_screen = value; }
        }

        [Browsable(true), PropertyOrder(3), TypeConverter(typeof(MyBoolConverter))]
        public bool sound_on_click
        {
            get { return _sound_on_click; }
            set { _sound_on_click = value; }
        }

        [Browsable(true), PropertyOrder(4), TypeConverter(typeof(MyBoolConverter))]
        public bool block_swipe
        {
            get { return _block_swipe; }
            set { _block_swipe = value; }
        }

        [Browsable(true), PropertyOrder(5), TypeConverter(typeof(MyBoolConverter))]
        public bool status_bar
        {
            get { return _status_bar; }
            set { _status_bar = value; }
        }
        /// <summary>
        /// Saved under the attribute name "long_press_reduced", not the property name.
        /// </summary>
        [Browsable(true), PropertyOrder(6), TypeConverter(typeof(MyBoolConverter))]
        public bool reduce_long_press
        {
            get { return _reduce_long_press; }
            set { _reduce_long_press = value; }
        }

        #region Inactivity Timer

        [Browsable(true), PropertyOrder(30), TypeConverter(typeof(MyBoolConverter))]
        public bool use_inactivity_timer
        {
            get { return _use_inactivity_timer; }
            set
            {
                _use_inactivity_timer = value;
                // Refreshes the grid so the three inactivity entries appear or hide at once.
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Declared hidden; UpdatePropertyGridVisibleItems shows it only while use_inactivity_timer
        /// is true.
        /// </summary>
        [Browsable(false), PropertyOrder(31)]
        public int inactivity_interval
        {
            get
            {
                return _inactivity_interval;
            }

            set
            {
                // Clamps to 30..600: 10 becomes 30, 900 becomes 600, and 120 is kept.
                if (value < 30)
                    _inactivity_interval = 30;
                else if (value > 600)
                    _inactivity_interval = 600;
                else
                    _inactivity_interval = value;
            }
        }

        [Browsable(false), PropertyOrder(32), EditorAttribute(typeof(FunctionsTypeEditor), typeof(UITypeEditor))]
        public string inactivity_function
        {
            get { return _inactivity_function; }
            set
            {
                // Only a real change clears the chosen page; assigning the same function again
                // keeps it.
                if (_inactivity_function != value)
                {
                    _inactivity_function = value;
                    _inactivity_page = string.Empty;
                }
            }
        }

        [Browsable(false), PropertyOrder(33), TypeConverter(typeof(PagesConverter))]
        public string inactivity_page
        {
            get { return _inactivity_page; }
            set { _inactivity_page = value; }
        }

        #endregion

        #region Scheduler Attributes

        [Browsable(true), PropertyOrder(100), TypeConverter(typeof(MyBoolConverter))]
        public bool scheduler_show
        {
            get { return _scheduler_show; }
            set
            {
                _scheduler_show = value;
                // Hiding the scheduler also hides sch_pin_protected and sch_pin_code.
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(true), PropertyOrder(101), TypeConverter(typeof(MyBoolConverter))]
        public bool sch_pin_protected
        {
            get { return _sch_pin_protected; }
            set
            {
                _sch_pin_protected = value;
                // sch_pin_code is shown only while both this and scheduler_show are true.
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(true), PropertyOrder(102), TypeConverter(typeof(MyPinConverter)),
        EvokeCollectionEditor]
        public pin sch_pin_code
        {
            get
            {
                // When an id is set, the pin object is first reloaded through the sch_pin_id
                // setter, so the value returned comes from the current commonDefs.GetPins() list.
                if (_sch_pin_id > -1)
                {
                    sch_pin_id = _sch_pin_id;
                }
                return _sch_pin_code;
            }
            set
            {
                _sch_pin_code = value;
                // Assigning null resets the id to -1, which stops the getter from reloading a pin.
                _sch_pin_id = value != null ? value.Key : -1;
            }
        }

        [Browsable(false)]
        public int sch_pin_id
        {
            get
            {
                // Calling the sch_pin_code getter may itself refresh _sch_pin_code from the pin
                // list before its Key is read.
                if(sch_pin_code == null)
                {
                    return _sch_pin_id;
                }
                return sch_pin_code.Key;
            }

            set
            {
                _sch_pin_id = value;
                // The id is used directly as a position in the pin list. If the list is null or
                // empty, only the id is stored and the old pin object stays.
                List<pin> pinList = commonDefs.GetPins();
                if(pinList != null && pinList.Count > 0)
                {
                    _sch_pin_code = pinList[value];
                }
            }
        }

        /// <summary>
        /// ReadOnly(false) is only the declared default; UpdatePropertyGridVisibleItems sets the
        /// real read-only state from PrivilegesObj.HeaderStatus.
        /// </summary>
        [Browsable(true), ReadOnly(false), PropertyOrder(105), TypeConverter(typeof(MyBoolConverter))]
        public bool use_navigation
        {
            get { return _use_navigation; }
            set
            {
                _use_navigation = value;
            }
        }

        [Browsable(true), ReadOnly(false), PropertyOrder(106), TypeConverter(typeof(MyBoolConverter))]
        public bool header_visible
        {
            get { return _header_visible; }
            set
            {
                _header_visible = value;
            }
        }

        /// <summary>
        /// This flag and the next three are saved as favEnable, recClieSpecEn, accessWallet and
        /// logAvailable, not under their property names.
        /// </summary>
        [Browsable(true), PropertyOrder(110), TypeConverter(typeof(MyBoolConverter))]
        public bool FavouriteEnabled
        {
            get { return _fav_enabled; }
            set { _fav_enabled = value; }
        }

        [Browsable(true), PropertyOrder(111), TypeConverter(typeof(MyBoolConverter))]
        public bool RecordClientSpecificEnabled
        {
            get { return _rec_clie_spec_en; }
            set { _rec_clie_spec_en = value; }
        }

        [Browsable(true), PropertyOrder(112), TypeConverter(typeof(MyBoolConverter))]
        public bool AccessWallet
        {
            get { return _access_wallet; }
            set { _access_wallet = value; }
        }

        [Browsable(true), PropertyOrder(113), TypeConverter(typeof(MyBoolConverter))]
        public bool LogAvailable
        {
            get { return _log_available; }
            set { _log_available = value; }
        }

        /// <summary>
        /// Saved as the attribute "canManageAccessControl".
        /// </summary>
        [Browsable(true), PropertyOrder(114), TypeConverter(typeof(MyBoolConverter))]
        public bool manage_access_control
        {
            get { return _manage_access_control; }
            set { _manage_access_control = value; }
        }
        [Browsable(true), PropertyOrder(115), TypeConverter(typeof(MyBoolConverter))]
        public bool resetPinEnabled
        {
            get { return _resetPinEnabled; }
            set { _resetPinEnabled = value; }
        }
        #endregion
    }
}
