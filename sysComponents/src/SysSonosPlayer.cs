/*
 * Models a networked audio player in a configuration project. It reads its settings from an XML
 * node, keeps them in fields that the property setters copy back to that node, and produces the
 * commands and communication objects the rest of the system uses. init parses the host, two flags
 * and four KNX groups, then calls generateStatusAndCommandsAfterInit. generateCommunicationObj
 * runs against a shared comm_objects list. It appends a main object plus one object for each
 * non-empty read group and stores their indices as attributes. init reads the main index back into
 * _main_comm_object when is_main_project is false.
 */
using System;
using commComponents;
using commComponents.CustomAttributes;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// The pair 20, 41 here is passed again to every GenericCommandDesc below, so keep them in step
    /// if either changes.
    /// </summary>
    [UIComponentPriority(20, 41, false)]
    public class SysSonosPlayer : SysGenericObj
    {
        /// <summary>
        /// Null when the "host" attribute is absent.
        /// </summary>
        private string _host;
        private bool _use_KNX;
        /// <summary>
        /// init always assigns a group instance, an empty one when its attribute is missing. These
        /// fields are therefore non-null unless a property setter is given null.
        /// </summary>
        private KnxReadGroup _start_stop_group;
        private KnxReadGroup _volume_group;
        private KnxReadGroup _tracks_group;
        /// <summary>
        /// HasKNXGroup checks this group, but generateCommunicationObj creates no communication
        /// object for it.
        /// </summary>
        private KnxWriteGroup _start_stop_fb_group;
        private bool _use_mute;
        private List<GenericStatusDesc> _available_status;


        /// <summary>
        /// Holds its slot in the shared comm_objects list. generateCommunicationObj creates it with
        /// type STATUS_INT16; init rebuilds it with only _index set.
        /// </summary>
        public CommunicationObject _main_comm_object; 

        /// <summary>
        /// Each of these is set to the object returned for the first address of its group and stays
        /// null while that group is empty.
        /// </summary>
        public CommunicationObject _start_stop_comm_object;
        public CommunicationObject _volume_comm_object;
        public CommunicationObject _tracks_comm_object;

        public Type LocalResource = typeof(sysComponents.Resources.SysSonosPlayer);

        public SysSonosPlayer()
        {
        }

        public override void updatePropertyEditorWhenSelected()
        {

            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Reads each setting from XmlCfg's attributes and falls back to a default when an
        /// attribute is missing; the generation step runs only after all fields are set.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);


            if (XmlCfg.Attributes["host"] != null)
                _host = XmlCfg.Attributes["host"].Value;
            else
                _host = null;

            // Boolean.Parse accepts only "True" or "False", ignoring case and surrounding
            // whitespace. Any other text throws FormatException and aborts init.
            if (XmlCfg.Attributes["use_KNX"] != null)
                _use_KNX = Boolean.Parse(XmlCfg.Attributes["use_KNX"].Value);
            else
                _use_KNX = false;

            if (XmlCfg.Attributes["use_mute"] != null)
                _use_mute = Boolean.Parse(XmlCfg.Attributes["use_mute"].Value);
            else
                _use_mute = false;



            // When the attribute is absent, the group is built without an address list, so later
            // code sees a Count of zero rather than null.
            if (XmlCfg.Attributes["start_stop_group"] != null)
                _start_stop_group = new KnxReadGroup(true, XmlCfg.Attributes["start_stop_group"].Value);
            else
                _start_stop_group = new KnxReadGroup(true);

            if (XmlCfg.Attributes["volume_group"] != null)
                _volume_group = new KnxReadGroup(true, XmlCfg.Attributes["volume_group"].Value);
            else
                _volume_group = new KnxReadGroup(true);

            if (XmlCfg.Attributes["tracks_group"] != null)
                _tracks_group = new KnxReadGroup(true, XmlCfg.Attributes["tracks_group"].Value);
            else
                _tracks_group = new KnxReadGroup(true);


            if (XmlCfg.Attributes["start_stop_fb_group"] != null)
                _start_stop_fb_group = new KnxWriteGroup(true, XmlCfg.Attributes["start_stop_fb_group"].Value);
            else
                _start_stop_fb_group = new KnxWriteGroup(true);


            // The stored main index is read back only outside the main project, and only _index is
            // restored; _type keeps its default.
            if (!is_main_project)
            {
                int i;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out i))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = i;
                }

            }

            // Called last so that generation sees every field parsed above.
            generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Appends the main object, then for each read group turns its addresses into one shared
        /// communication object and records each index on the element. Returns false as soon as any
        /// address cannot be registered.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement elemento = (XmlElement)oggetto;
            XmlDocument xmldoc = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.STATUS_INT16;

            // ArrayList.Add returns the slot the item landed in, so with five objects already
            // listed, _index becomes 5.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // Persists that slot so init can rebuild _main_comm_object from it.
            elemento.SetAttribute("main_comm_object", _main_comm_object._index.ToString());


            // This null check matters only when a setter stored null, because init itself never
            // leaves the group null.
            if (_start_stop_group != null && _start_stop_group.groups.Count > 0)
            {
                // For the first address, null is passed as the existing object. The last argument
                // is true only when more addresses follow: a Count of 3 gives true, a Count of 1
                // gives false.
                CommunicationObject comm_obj = KnxGroupIntoCommObjExt(this, _start_stop_group.groups[0].RawAddress, _start_stop_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.SONOS_START_STOP_STATUS, comm_objects, ets_coll, null, (_start_stop_group.groups.Count>1));
                // A null result ends the call with false. The main object already added to
                // comm_objects and the attributes already written stay in place.
                if (comm_obj != null)
                {
                    _start_stop_comm_object = comm_obj;
                    elemento.SetAttribute("start_stop_comm_object", _start_stop_comm_object._index.ToString());
                }
                else return false;

                // Each extra address is passed with comm_obj and must come back as that same
                // instance, or the whole call fails. With three addresses, results for indices 1
                // and 2 are both compared against the object made for index 0.
                for (int i = 1; i < _start_stop_group.groups.Count; i++)
                {
                    if (KnxGroupIntoCommObjExt(this, _start_stop_group.groups[i].RawAddress, _start_stop_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.SONOS_START_STOP_STATUS, comm_objects, ets_coll, comm_obj, true) != comm_obj) return false;
                }
            }

            // Same pattern for the volume group, recorded under "volume_comm_object".
            if (_volume_group != null && _volume_group.groups.Count > 0)
            {
                CommunicationObject comm_obj = KnxGroupIntoCommObjExt(this, _volume_group.groups[0].RawAddress, _volume_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.SONOS_START_STOP_STATUS, comm_objects, ets_coll, null, (_volume_group.groups.Count > 1));
                if (comm_obj != null)
                {
                    _volume_comm_object = comm_obj;
                    elemento.SetAttribute("volume_comm_object", _volume_comm_object._index.ToString());
                }
                else return false;

                for (int i = 1; i < _volume_group.groups.Count; i++)
                {
                    if (KnxGroupIntoCommObjExt(this, _volume_group.groups[i].RawAddress, _volume_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.SONOS_START_STOP_STATUS, comm_objects, ets_coll, comm_obj, true) != comm_obj) return false;
                }
            }

            // Same pattern for the tracks group, recorded under "tracks_comm_object".
            if (_tracks_group != null && _tracks_group.groups.Count > 0)
            {
                CommunicationObject comm_obj = KnxGroupIntoCommObjExt(this, _tracks_group.groups[0].RawAddress, _tracks_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.SONOS_START_STOP_STATUS, comm_objects, ets_coll, null, (_tracks_group.groups.Count > 1));
                if (comm_obj != null)
                {
                    _tracks_comm_object = comm_obj;
                    elemento.SetAttribute("tracks_comm_object", _tracks_comm_object._index.ToString());
                }
                else return false;

                for (int i = 1; i < _tracks_group.groups.Count; i++)
                {
                    if (KnxGroupIntoCommObjExt(this, _tracks_group.groups[i].RawAddress, _tracks_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.SONOS_START_STOP_STATUS, comm_objects, ets_coll, comm_obj, true) != comm_obj) return false;
                }
            }


            // Also reached when all three groups are empty, in which case only the main object was
            // added.
            return true;
        }

        /// <summary>
        /// Leaves elem untouched and reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Valid only when a stored license of the Sonos type exists, the same type
        /// getRequiredLicense reports.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Sonos);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.Sonos;
        }

        /// <summary>
        /// Reads through the properties, checking start/stop, feedback, volume and tracks in that
        /// order and stopping at the first match.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (start_stop_group.hasKNXGroup(knxGroup))
                return true;
            if (start_stop_fb_group.hasKNXGroup(knxGroup))
                return true;
            if (volume_group.hasKNXGroup(knxGroup))
                return true;
            if (tracks_group.hasKNXGroup(knxGroup))
                return true;
            return false;
        }





        #region Properties

        /// <summary>
        /// Like every setter in this region, this one writes the new value straight into my_node so
        /// the XML remains the saved form of the object.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(40)]
        public string host
        {
            get { return _host; }
            set
            {
                _host = value;
                ((XmlElement)my_node).SetAttribute("host", _host.ToString());
            }
        }

        /// <summary>
        /// Stored with bool.ToString, giving "True" or "False", which Boolean.Parse in init reads
        /// back.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(100)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        public bool use_knx
        {
            get { return _use_KNX; }
            set
            {
                _use_KNX = value;
                ((XmlElement)my_node).SetAttribute("use_KNX", value.ToString());
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(110)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup start_stop_group
        {
            get { return _start_stop_group; }
            set
            {
                _start_stop_group = value;
                // A null group is saved as an empty attribute. init then finds the attribute
                // present and builds the group from "" instead of using the no-address
                // constructor.
                if (value != null) ((XmlElement)my_node).SetAttribute("start_stop_group", value.ToString());
                else ((XmlElement)my_node).SetAttribute("start_stop_group", "");
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(111)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup start_stop_fb_group
        {
            get { return _start_stop_fb_group; }
            set
            {
                _start_stop_fb_group = value;
                // The feedback group is saved the same way as the read groups, under
                // "start_stop_fb_group".
                if (value != null) ((XmlElement)my_node).SetAttribute("start_stop_fb_group", value.ToString());
                else ((XmlElement)my_node).SetAttribute("start_stop_fb_group", "");
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(112)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup volume_group
        {
            get { return _volume_group; }
            set
            {
                _volume_group = value;
                if (value != null) ((XmlElement)my_node).SetAttribute("volume_group", value.ToString());
                else ((XmlElement)my_node).SetAttribute("volume_group", "");
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(113)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup tracks_group
        {
            get { return _tracks_group; }
            set
            {
                _tracks_group = value;
                if (value != null) ((XmlElement)my_node).SetAttribute("tracks_group", value.ToString());
                else ((XmlElement)my_node).SetAttribute("tracks_group", "");
            }
        }

        [Browsable(true)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(115)]
        public bool use_mute
        {
            get { return _use_mute; }
            set
            {
                _use_mute = value;
                ((XmlElement)my_node).SetAttribute("use_mute", value.ToString());
            }
        }


        /// <summary>
        /// Read-only for callers and hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public List<GenericStatusDesc> available_status
        {
            get { return _available_status; }
        }
        #endregion


        #region Generation
        private List<GenericStatusDesc> generateStatusForSonos()
        {
            return new List<GenericStatusDesc>();
        }

        /// <summary>
        /// Rebuilds the player's command list. It clears what is registered under this object's
        /// html name and index, then adds eleven commands, each labelled with the object name, a
        /// dash and a localized text, and all filed under the Player category.
        /// </summary>
        public override void generateCommandDescs()
        {
            this.removeCommandDescs();

            String html_name = getHtmlName();

            GenericCommandDesc cmd;

            // After the label come the parameter count (0), no parameter labels, the html name,
            // the index, the owner and a code. The code rises by one per command, from 0x1F4 here
            // to 0x1FE. Then come the shared 20/41 pair and a position running 0 to 10.
            cmd = new GenericCommandDesc("setPlay", name + "-" + sysComponents.Resources.SysSonosPlayer.Put_the_device_in_PLAY_state,
                                        0, null, html_name, index, this, 0x1F4, 20, 41, 0);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();

            cmd = new GenericCommandDesc("setStop", name + "-" + sysComponents.Resources.SysSonosPlayer.Put_the_device_in_STOP_state,
                                        0, null, html_name, index, this, 0x1F5, 20, 41, 1);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();

            // The volume-step commands take no parameter; only setVolumeValue below carries a
            // level.
            cmd = new GenericCommandDesc("setVolumeUp", name + "-" + sysComponents.Resources.SysSonosPlayer.Volume_up_the_device,
                                        0, null, html_name, index, this, 0x1F6, 20, 41, 2);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();

            cmd = new GenericCommandDesc("setVolumeDown", name + "-" + sysComponents.Resources.SysSonosPlayer.Volume_down_the_device,
                                        0, null, html_name, index, this, 0x1F7, 20, 41, 3);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();



            // Track skipping sits at positions 4 and 5, after the four play/volume commands.
            cmd = new GenericCommandDesc("setTrackForward", name + "-" + sysComponents.Resources.SysSonosPlayer.Skip_track_forward,
                                        0, null, html_name, index, this, 0x1F8, 20, 41, 4);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();

            cmd = new GenericCommandDesc("setTrackBackward", name + "-" + sysComponents.Resources.SysSonosPlayer.Skip_track_backward,
                                        0, null, html_name, index, this, 0x1F9, 20, 41, 5);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();


            // One-parameter form: a localized label array and a key array, "desidered_volume",
            // both of length 1 to match the count.
            cmd = new GenericCommandDesc("setVolumeValue", name + "-" + sysComponents.Resources.SysSonosPlayer.Set_value_for_volume,
                                        1, new string[] { sysComponents.Resources.SysSonosPlayer.desidered_volume }, new string[] { "desidered_volume" },
                                        html_name, index, this, 0x1FA, 20, 41, 6);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();

            // Mute state is passed as the "mute_value" parameter rather than split into separate
            // on and off commands.
            cmd = new GenericCommandDesc("setMute", name + "-" + sysComponents.Resources.SysSonosPlayer.Put_the_device_in_Mute_state,
                                        1, new string[] { sysComponents.Resources.SysSonosPlayer.mute_value }, new string[] { "mute_value" },
                                        html_name, index, this, 0x1FB, 20, 41, 7);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();


            // Takes no parameter and uses position 8.
            cmd = new GenericCommandDesc("setAudioIn", name + "-" + sysComponents.Resources.SysSonosPlayer.Play_the_Audio_from_Audio_IN_plug,
                                        0, null, html_name, index, this, 0x1FC, 20, 41, 8);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();

            // The source is given through the "source_file" parameter.
            cmd = new GenericCommandDesc("setPlayFile", name + "-" + sysComponents.Resources.SysSonosPlayer.Play_the_audio_from_a_network_file,
                                        1, new string[] { sysComponents.Resources.SysSonosPlayer.source_file }, new string[] { "source_file" }, 
                                        html_name, index, this, 0x1FD, 20, 41, 9);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();

            // The stream is given through the "stream_file" parameter, and this is the last
            // position, 10.
            cmd = new GenericCommandDesc("setPlayRadio", name + "-" + sysComponents.Resources.SysSonosPlayer.Play_the_audio_from_a_streaming,
                                        1, new string[] { sysComponents.Resources.SysSonosPlayer.stream_file }, new string[] { "stream_file" },
                                        html_name, index, this, 0x1FE, 20, 41, 10);
            cmd.SetCategory(0, sysComponents.Resources.SysSonosPlayer.Player);
            cmd.addCommandToSystem();

        }

        /// <summary>
        /// Removes every command registered under this object's html name and index, the same pair
        /// generateCommandDescs passes to each command it adds.
        /// </summary>
        public override void removeCommandDescs()
        {
            String html_name = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, index);
        }
        #endregion Generation
    }
}
