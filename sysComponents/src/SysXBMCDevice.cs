/*
 * Holds the connection settings of a networked media player (host, port, username, password and
 * MAC) and registers its remote-control commands and three status feedbacks with the system. init
 * reads the settings from the XML node, and each property setter writes its value back to that
 * node. Outside the main project, init rebuilds the communication objects from their saved indices
 * and then builds the status and command descriptors. When communication objects are generated,
 * generateCommunicationObj runs first and clears the feedback fields.
 * generateCommunicationObjForStatus then creates feedback objects on demand, looking them up by
 * field name. generateCommunicationObjPost runs last and saves the indices of the feedback objects
 * that were created.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using sysComponents.Resources;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using Utils;

namespace sysComponents
{
    /// <summary>
    /// The pair 20, 42 here is repeated in every command and status descriptor below, so a change
    /// to one should be made in all of them.
    /// </summary>
    [UIComponentPriority(20, 42)]
    public class SysXBMCDevice : SysGenericObj
    {
        public SysXBMCDevice() : base()
        {
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        private string _host;

        /// <summary>
        /// Falls back to 8080 in init when the XML node has no port attribute.
        /// </summary>
        private int _port;

        private string _username;

        private string _password;

        /// <summary>
        /// Persisted under the XML attribute "MAC", not under the property name.
        /// </summary>
        private string _MACAddress;

        /// <summary>
        /// A one-byte object created by generateCommunicationObj; its index in the shared list is
        /// saved as the "main_comm_object" attribute.
        /// </summary>
        public CommunicationObject _main_comm_object;

        /// <summary>
        /// The three feedback fields stay null until generateCommunicationObjForStatus creates them
        /// by reflection, so their names must match the strings passed in generateStatusDescs
        /// exactly.
        /// </summary>
        public CommunicationObject _start_stop_fb_comm_obj;

        public CommunicationObject _shuffle_fb_comm_obj;

        public CommunicationObject _repeat_fb_comm_obj;

        /// <summary>
        /// Points at the resource class that supplies this component's localized command and status
        /// labels.
        /// </summary>
        public System.Type LocalResource = typeof(Resources.SysXBMCDevice);

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            // Each string setting becomes null when its attribute is absent, so a value left over
            // from an earlier init never survives a reload.
            if (XmlCfg.Attributes["host"] != null)
            {
                _host = XmlCfg.Attributes["host"].Value;
            }
            else
                _host = null;
            if (XmlCfg.Attributes["port"] != null)
            {
                // int.Parse throws FormatException on text that is not a whole number, so "9090"
                // loads as 9090 but "80a" stops init here.
                _port = int.Parse(XmlCfg.Attributes["port"].Value);
            }
            else
                _port = 8080;
            if (XmlCfg.Attributes["username"] != null)
            {
                _username = XmlCfg.Attributes["username"].Value;
            }
            else
                _username = null;
            if (XmlCfg.Attributes["password"] != null)
            {
                _password = XmlCfg.Attributes["password"].Value;
            }
            else
                _password = null;
            if (XmlCfg.Attributes["MAC"] != null)
            {
                _MACAddress = XmlCfg.Attributes["MAC"].Value;
            }
            else
                _MACAddress = null;

            // Outside the main project only the saved indices are restored. The type is not
            // restored here.
            if (!is_main_project)
            {
                int iobj;

                // When GetAttributeAsInt reports success, a bare object carrying only the saved
                // index is created; when it does not, the field keeps whatever value it already
                // had.
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out iobj, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = iobj;
                }
                if (((XmlElement)XmlCfg).GetAttributeAsInt("start_stop_fb_comm_obj", out iobj, -1))
                {
                    _start_stop_fb_comm_obj = new CommunicationObject();
                    _start_stop_fb_comm_obj._index = iobj;
                }
                if (((XmlElement)XmlCfg).GetAttributeAsInt("shuffle_fb_comm_obj", out iobj, -1))
                {
                    _shuffle_fb_comm_obj = new CommunicationObject();
                    _shuffle_fb_comm_obj._index = iobj;
                }
                if (((XmlElement)XmlCfg).GetAttributeAsInt("repeat_fb_comm_obj", out iobj, -1))
                {
                    _repeat_fb_comm_obj = new CommunicationObject();
                    _repeat_fb_comm_obj._index = iobj;
                }
            }
            // Runs last so that the descriptors built from this object see every setting and index
            // loaded above.
            generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Clearing the three feedback fields means only the feedbacks requested again through
        /// generateCommunicationObjForStatus in this pass get created and saved. ArrayList.Add
        /// returns the position of the new item, so on a list that already holds 5 objects the main
        /// object gets index 5.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement element = (XmlElement)oggetto;
            XmlDocument odoc = oggetto.OwnerDocument;

            _start_stop_fb_comm_obj = null;
            _repeat_fb_comm_obj = null;
            _shuffle_fb_comm_obj = null;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType._1byte;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);

            element.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            return true;
        }

        /// <summary>
        /// Must run after every generateCommunicationObjForStatus call of the pass, because it
        /// writes an attribute only for feedback fields that are non-null at that moment.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement element = (XmlElement)oggetto;
            XmlDocument odoc = oggetto.OwnerDocument;

            if (_start_stop_fb_comm_obj != null)
            {
                element.SetAttribute("start_stop_fb_comm_obj", _start_stop_fb_comm_obj._index.ToString());
            }
            if (_repeat_fb_comm_obj != null)
            {
                element.SetAttribute("repeat_fb_comm_obj", _repeat_fb_comm_obj._index.ToString());
            }
            if (_shuffle_fb_comm_obj != null)
            {
                element.SetAttribute("shuffle_fb_comm_obj", _shuffle_fb_comm_obj._index.ToString());
            }
            return true;
        }

        /// <summary>
        /// Resolves the field named by comm_obj_name among public and non-public instance fields of
        /// the runtime type. An unknown name returns null, and a field that is not a
        /// CommunicationObject throws InvalidCastException. On the first request for a name, a
        /// one-byte object is appended to comm_objects and stored in the field. Later requests for
        /// the same name return that object without adding another.
        /// </summary>
        public commComponents.CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {

            FieldInfo field_info = this.GetType().GetField(comm_obj_name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (field_info != null)
            {
                CommunicationObject comm_object = (CommunicationObject)field_info.GetValue(this);
                if (comm_object == null)
                {
                    comm_object = new CommunicationObject();
                    comm_object._type = CommunicationObject.ObjType._1byte;
                    comm_object._index = comm_objects.Add(comm_object);
                    field_info.SetValue(this, comm_object);
                }
                return comm_object;
            }
            return null;
        }

        /// <summary>
        /// Adds nothing to the element and reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref System.Xml.XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Valid only when an AudioVideo license is stored, which matches the license type that
        /// getRequiredLicense reports.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.AudioVideo);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.AudioVideo;
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        public string host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
                // Assigning null throws NullReferenceException from ToString after _host has
                // already been set, so the field and the XML attribute no longer match. The same
                // applies to the other string setters.
                my_node.SetAttribute("host", _host.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(41)]
        public int port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
                // Written as a decimal string, for example 9090 becomes "9090", which is the form
                // int.Parse in init reads back.
                my_node.SetAttribute("port", _port.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(42)]
        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
                my_node.SetAttribute("username", _username.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(43)]
        public string password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                my_node.SetAttribute("password", _password.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(45)]
        public string MACAddress
        {
            get
            {
                return _MACAddress;
            }
            set
            {
                _MACAddress = value;
                // Saved under "MAC", the attribute name that init reads.
                my_node.SetAttribute("MAC", _MACAddress.ToString());
            }
        }

        /// <summary>
        /// Existing commands are removed first, so calling this again replaces the set instead of
        /// duplicating it. Each command pairs a handler name with a label built as the object name,
        /// a dash and the localized text. The numbers 500 to 520 and 0 to 20 both rise by one per
        /// command, so a new command should continue both runs.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();
            string html_name = getHtmlName();
            new GenericCommandDesc("callMoveUp", name + "-" + Resources.SysXBMCDevice.Navigate_up_in_the_user_interface, 0, null, html_name, index, this, 500, 20, 42, 0).addCommandToSystem();
            new GenericCommandDesc("callMoveDown", name + "-" + Resources.SysXBMCDevice.Navigate_down_in_the_user_interface, 0, null, html_name, index, this, 501, 20, 42, 1).addCommandToSystem();
            new GenericCommandDesc("callMoveRight", name + "-" + Resources.SysXBMCDevice.Navigate_right_in_the_user_interface, 0, null, html_name, index, this, 502, 20, 42, 2).addCommandToSystem();
            new GenericCommandDesc("callMoveLeft", name + "-" + Resources.SysXBMCDevice.Navigate_left_in_the_user_interface, 0, null, html_name, index, this, 503, 20, 42, 3).addCommandToSystem();
            new GenericCommandDesc("callSelect", name + "-" + Resources.SysXBMCDevice.Select_current_item_in_the_user_interface, 0, null, html_name, index, this, 504, 20, 42, 4).addCommandToSystem();
            new GenericCommandDesc("callBack", name + "-" + Resources.SysXBMCDevice.Goes_back_in_the_user_interface, 0, null, html_name, index, this, 505, 20, 42, 5).addCommandToSystem();
            new GenericCommandDesc("callContectMenu", name + "-" + Resources.SysXBMCDevice.Shows_the_context_menu_in_the_user_interface, 0, null, html_name, index, this, 506, 20, 42, 6).addCommandToSystem();
            new GenericCommandDesc("callInfo", name + "-" + Resources.SysXBMCDevice.Shows_the_information_dialog, 0, null, html_name, index, this, 507, 20, 42, 7).addCommandToSystem();
            new GenericCommandDesc("callHome", name + "-" + Resources.SysXBMCDevice.Goes_to_home_window_in_GUI, 0, null, html_name, index, this, 508, 20, 42, 8).addCommandToSystem();
            new GenericCommandDesc("callShowOSD", name + "-" + Resources.SysXBMCDevice.Show_the_on_screen_display_for_the_current_player, 0, null, html_name, index, this, 509, 20, 42, 9).addCommandToSystem();

            // Uses the overload that takes a display-label array and a key array, here the single
            // key "file_path".
            new GenericCommandDesc("callOpen", name + "-" + Resources.SysXBMCDevice.Start_playback_of_a_single_file_or_an_item_from_th, 1, new string[] { Resources.SysXBMCDevice.file_path }, new string[] { "file_path" }, html_name, index, this, 510, 20, 42, 10).addCommandToSystem();
            // A closing parenthesis is appended to the localized label; the third argument passes
            // false where the repeat command passes a parameter type.
            new GenericCommandDesc("callPlayPause", name + "-" + Resources.SysXBMCDevice.Play_Pause_the_player, 1, new GenericCommandParam[]{
                                    new GenericCommandParam(Resources.SysXBMCDevice.Play_value_1_Play_0_Pause_No_value_toggle+ ")", "play_val", false)
                                }, html_name, index, this, 511, 20, 42, 11).addCommandToSystem();
            new GenericCommandDesc("callStop", name + "-" + Resources.SysXBMCDevice.Stop_the_player, 0, null, html_name, index, this, 512, 20, 42, 12).addCommandToSystem();
            new GenericCommandDesc("callSkipNext", name + "-" + Resources.SysXBMCDevice.Skip_the_current_track_and_start_the_next_one, 0, null, html_name, index, this, 513, 20, 42, 13).addCommandToSystem();
            new GenericCommandDesc("callSkipPrevious", name + "-" + Resources.SysXBMCDevice.Skip_the_current_track_and_start_the_previous_one, 0, null, html_name, index, this, 514, 20, 42, 14).addCommandToSystem();
            new GenericCommandDesc("callStepForward", name + "-" + Resources.SysXBMCDevice.Make_a_step_forward_on_the_current_playing_element, 0, null, html_name, index, this, 515, 20, 42, 15).addCommandToSystem();
            new GenericCommandDesc("callStepBackward", name + "-" + Resources.SysXBMCDevice.Make_a_step_backward_on_the_current_playing_elemen, 0, null, html_name, index, this, 516, 20, 42, 16).addCommandToSystem();

            new GenericCommandDesc("callVolumeUp", name + "-" + Resources.SysXBMCDevice.Raise_the_volume_of_the_player, 0, null, html_name, index, this, 517, 20, 42, 17).addCommandToSystem();
            new GenericCommandDesc("callVolumeDown", name + "-" + Resources.SysXBMCDevice.Lower_the_volume_of_the_player, 0, null, html_name, index, this, 518, 20, 42, 18).addCommandToSystem();

            new GenericCommandDesc("callSetShuffle", name + "-" + Resources.SysXBMCDevice.Shuffle_1_Unshuffle_0_items_in_the_player + " ", 1, new GenericCommandParam[]{
                                    new GenericCommandParam(Resources.SysXBMCDevice.Shuffle_value_1_Shuffle_0_Unshuffle+ ")", "shuffle_val", false)
                                },
                                html_name, index, this, 519, 20, 42, 19).addCommandToSystem();

            // The repeat parameter is declared as a STRING_LIST, unlike the shuffle and play
            // parameters, which take a boolean flag.
            new GenericCommandDesc("callSetRepeat", name + "-" + Resources.SysXBMCDevice.Set_the_repeat_mode_of_the_player, 1, new GenericCommandParam[]{
                                    new GenericCommandParam(Resources.SysXBMCDevice.Repeat_value_to_set_all_Repeat_all_one_Repeat_one + ")","repeat_val", GenericCommandParam.GenericCommandParamType.STRING_LIST)
                                },
                                html_name, index, this, 520, 20, 42, 20).addCommandToSystem();
        }

        /// <summary>
        /// Removes every command registered under this object's HTML name and index, so it only
        /// works when both still equal the values used during registration.
        /// </summary>
        public override void removeCommandDescs()
        {
            string html_name = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, index);
        }

        /// <summary>
        /// Each status names its feedback field by string, and generateCommunicationObjForStatus
        /// resolves that string by reflection. Renaming one of those fields makes the lookup return
        /// null instead of failing at compile time. Only the repeat status is typed String; play
        /// and shuffle use null_type.
        /// </summary>
        public override void generateStatusDescs()
        {
            removeStatusDescs();
            string html_name = getHtmlName();
            GenericStatusDesc status_desc = new GenericStatusDesc("getPlayStatus", name + "-" + Resources.SysXBMCDevice.Get_the_play_status, GenericStatusDesc.GenericStatusDescType.null_type, 0, null, html_name, index, this, 0, "_start_stop_fb_comm_obj", 20, 42, 0);
            this.addStatusToSystem(status_desc);

            status_desc = new GenericStatusDesc("getShuffleStatus", name + "-" + Resources.SysXBMCDevice.Get_the_shuffle_status, GenericStatusDesc.GenericStatusDescType.null_type, 0, null, html_name, index, this, 1, "_shuffle_fb_comm_obj", 20, 42, 1);
            this.addStatusToSystem(status_desc);

            status_desc = new GenericStatusDesc("getRepeatStatus", name + "-" + Resources.SysXBMCDevice.Get_the_repeat_status, GenericStatusDesc.GenericStatusDescType.String, 0, null, html_name, index, this, 2, "_repeat_fb_comm_obj", 20, 42, 2);
            this.addStatusToSystem(status_desc);
        }

        /// <summary>
        /// Keyed by the same HTML name and index as the registration above, so it removes all three
        /// statuses at once.
        /// </summary>
        public override void removeStatusDescs()
        {
            string html_name = getHtmlName();
            removeStatusFromSystemByObjectHtmlNameAndIndex(html_name, index);
        }
    }
}
