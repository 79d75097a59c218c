/*
 * Keeps one home-theater receiver's settings on its XML project node, registers a brand-specific
 * command set and, for DenonAVR only, six status values, and hands out communication objects while
 * the project is generated. init parses the node, writes defaults back for device and
 * com_port_num, rebuilds the command and status lists, and then switches which connection fields
 * the property grid shows. The property setters write each change to the node at once, and
 * changing device rebuilds both lists. A generation pass needs generateCommunicationObj to run
 * first, because it resets the six status objects and adds the main object to the shared
 * comm_objects list. generateCommunicationObjForStatus then creates each status object the first
 * time it is asked for. generateCommunicationObjPost runs last and saves the indexes of the
 * objects that were created back onto the node.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using Utils;
using Zenbeto.Model;
using System.Collections.Generic;
using sysComponents.Resources;

namespace sysComponents
{
    /// <summary>
    /// Class for one home-theater receiver in the project. Its device choice decides which commands
    /// and status values are offered. Its connection settings are kept as attributes on the project
    /// node.
    /// </summary>
    [UIComponentPriority(20, 40, true, true)]
    public class SysHomeTheater : SysGenericObj
    {
        /// <summary>
        /// Selected receiver brand. generateCommandDescs switches on it to choose one of two
        /// command lists, and generateStatusDescs adds its six entries only when it equals
        /// DenonAVR. init and the device setter store it on the node as its integer value, so the
        /// node and the field agree after either one runs.
        /// </summary>
        private SysHomeTheaterDevice _device;
        /// <summary>
        /// Serial port number. The grid shows it only while _use_comm_port is true. Its node
        /// attribute has the same name as the property, com_port_num, so init, the setter and the
        /// grid lookup all use one key.
        /// </summary>
        private int _com_port_num;
        /// <summary>
        /// Chooses between the serial field and the two network fields in the grid. The setter
        /// writes bool.ToString(), which is "True" or "False", and init reads that text back with
        /// Boolean.Parse, so a value saved here survives a reload.
        /// </summary>
        private bool _use_comm_port;
        /// <summary>
        /// Network host, shown in the grid only while _use_comm_port is false and paired there with
        /// _tcp_port. It keeps the attribute text exactly as read, with no parsing or checks.
        /// </summary>
        private string _host;
        /// <summary>
        /// TCP port paired with _host. The setter stores it on the node, but when the attribute is
        /// absent init does not write it back, unlike device and com_port_num.
        /// </summary>
        private int _tcp_port;
        /// <summary>
        /// Raw text of the volume_knx_groups attribute, with no parsing. No property of this class
        /// exposes it, so the grid never shows it and nothing in this class writes it to the node.
        /// </summary>
        private string _volume_knx_groups;

        /// <summary>
        /// Resource type that holds this component's localized strings.
        /// </summary>
        public Type LocalResource = typeof(Resources.SysHomeTheater);

        /// <summary>
        /// This field is returned by available_status, but nothing in this class fills it.
        /// </summary>
        private List<GenericStatusDesc> _available_status;

        /// <summary>
        /// _main_comm_object is created in generateCommunicationObj. In a non-main project, init
        /// instead restores it from the saved index. The other objects are created only when a
        /// status value asks for them.
        /// </summary>
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// The six status field names below are repeated as string literals in generateStatusDescs,
        /// as the last argument of each entry, and as the case labels of
        /// generateCommunicationObjForStatus. Those two sets of literals must stay equal, whatever
        /// the fields themselves are called. Each field is reset to null at the start of every
        /// generation pass.
        /// </summary>
        public CommunicationObject _power_status_object;
        /// <summary>
        /// Linked to the getVolume status entry. generateCommunicationObjPost saves it as
        /// volume_status_object.
        /// </summary>
        public CommunicationObject _volume_status_object;
        /// <summary>
        /// Linked to the getActiveInput status entry. generateCommunicationObjPost saves it as
        /// active_input_object.
        /// </summary>
        public CommunicationObject _active_input_object;
        /// <summary>
        /// Linked to the getDisplayText status entry, which is the String-typed one.
        /// generateCommunicationObjPost saves it as display_text_object.
        /// </summary>
        public CommunicationObject _display_text_object;
        /// <summary>
        /// Linked to the getAudioType status entry. generateCommunicationObjPost saves it as
        /// audio_type_object.
        /// </summary>
        public CommunicationObject _audio_type_object;
        /// <summary>
        /// Linked to the getVideoType status entry. generateCommunicationObjPost saves it as
        /// video_type_object.
        /// </summary>
        public CommunicationObject _video_type_object;

        /// <summary>
        /// Every field keeps its language default here, for example _device is the enum's zero
        /// value and _host is null. Real values come from init or from the property setters.
        /// </summary>
        public SysHomeTheater()
        {

        }

        /// <summary>
        /// Reads the settings from the project node and regenerates commands and status values. The
        /// base init must run first, because my_node is written to further down.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // A missing device attribute means CambridgeAzur, and that default is written back to
            // the node. Other code reading the node then sees the same choice. A value that is not
            // a number makes int.Parse throw.
            if (XmlCfg.Attributes["device"] != null)
            {
                // Whatever integer is stored is cast to the enum without a check. An unknown value
                // reaches the switch in generateCommandDescs, and there it produces no commands.
                _device = (SysHomeTheaterDevice)int.Parse(XmlCfg.Attributes["device"].Value);
            }
            else
            {
                // The write-back on the next line stores the enum's integer form. That is the same
                // text int.Parse expects on the next load, so a saved default reads back as
                // CambridgeAzur.
                _device = SysHomeTheaterDevice.CambridgeAzur;

                ((XmlElement)my_node).SetAttribute("device", ((int)_device).ToString());
            }

            // This follows the same pattern as device: parse the attribute when it is present,
            // otherwise use a default that is also saved on the node.
            if (XmlCfg.Attributes["com_port_num"] != null)
            {
                // Int32.Parse throws FormatException for text that is not a number and
                // OverflowException for numbers outside the int range. Nothing here catches either
                // one, so init stops before it reads the later settings and before it rebuilds the
                // commands.
                _com_port_num = Int32.Parse(XmlCfg.Attributes["com_port_num"].Value);
            }
            else
            {
                // -1 means no port has been chosen. It is written back, as the device default is.
                _com_port_num = -1;

                ((XmlElement)my_node).SetAttribute("com_port_num", _com_port_num.ToString());
            }

            if (XmlCfg.Attributes["use_comm_port"] != null)
            {
                // Boolean.Parse accepts "True" or "False" in any letter case, with surrounding
                // whitespace. For example, "false" gives false, while "1" or "yes" throws
                // FormatException and ends init at this point.
                _use_comm_port = Boolean.Parse(XmlCfg.Attributes["use_comm_port"].Value);
            }
            else
            {
                // When the attribute is missing, the serial port is used. Unlike device and
                // com_port_num, this default is not written back to the node.
                _use_comm_port = true;
            }

            if (XmlCfg.Attributes["host"] != null)
            {
                // The attribute text is taken as it stands. A host written by the setter reads
                // back exactly, because the setter stores the same string.
                _host = XmlCfg.Attributes["host"].Value;
            }
            else
            {
                // host stays null until it is set. Nothing is written to the node here.
                _host = null;
            }

            if (XmlCfg.Attributes["tcp_port"] != null)
            {
                // This parse fails the same way as com_port_num on bad text, so an unreadable
                // tcp_port stops init before volume_knx_groups and the command lists are handled.
                _tcp_port = Int32.Parse(XmlCfg.Attributes["tcp_port"].Value);
            }
            else
            {
                // -1 means no TCP port has been chosen.
                _tcp_port = -1;
            }

            if (XmlCfg.Attributes["volume_knx_groups"] != null)
            {
                // _volume_knx_groups is only read here. When the attribute is missing, it keeps
                // its earlier value, which is null on a new object.
                _volume_knx_groups = XmlCfg.Attributes["volume_knx_groups"].Value;
            }
            // Outside the main project, only the saved index of the main communication object is
            // restored. Its type is not set here, and the status objects are not restored.
            if (!is_main_project)
            {
                // index receives the parsed value, and the block below runs only when
                // GetAttributeAsInt returns true. Otherwise _main_comm_object keeps whatever it
                // held before, which is null on a new object.
                int index;
                // The index was written as "main_comm_object" by generateCommunicationObj.
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out index))
                {
                    _main_comm_object = new CommunicationObject();
                    // The index is a position in the comm_objects list of the pass that saved it.
                    // For example, a saved main_comm_object="5" restores _index 5, which only
                    // means something next to that list.
                    _main_comm_object._index = index;
                }
            }

            // This must run after _device is read, because the command and status lists depend on
            // it.
            generateStatusAndCommandsAfterInit();

            // This must run after _use_comm_port is read, so the grid shows either the serial or
            // the network fields.
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Nothing extra is written. All settings are already kept as attributes by the property
        /// setters and by init.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Shows either com_port_num, or host and tcp_port, depending on use_comm_port. It does
        /// this by setting the private "browsable" field of each property's BrowsableAttribute
        /// through reflection. That field has no public setter.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            // The base class does its own grid work first. After that, the three connection fields
            // are switched and the grid is refreshed once, at the end.
            base.updatePropertyEditorWhenSelected();

            // The names looked up below must match the property names. A renamed property gives a
            // null lookup here, and the code then fails.
            PropertyDescriptorCollection attributes = TypeDescriptor.GetProperties(this);

            // Serial mode: the port number is shown and the network fields are hidden.
            if (_use_comm_port)
            {
                // Each of com_port_num, host and tcp_port is declared with [Browsable(true)], so
                // this type lookup finds an attribute instance on each of them. The cast therefore
                // succeeds, as long as the name lookup itself finds the property.
                BrowsableAttribute attribute = (BrowsableAttribute)attributes["com_port_num"].Attributes[typeof(BrowsableAttribute)];
                // commonDefs.BrowsableField has to name the private instance field that lies
                // behind BrowsableAttribute.Browsable. If GetField finds no field by that name it
                // returns null, and the SetValue call then throws NullReferenceException.
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);

                // In serial mode, host and tcp_port are hidden, so the grid offers only the port
                // number.
                attribute = (BrowsableAttribute)attributes["host"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, false);

                attribute = (BrowsableAttribute)attributes["tcp_port"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, false);
            }
            else
            {
                // This branch mirrors the serial branch with each flag inverted, so exactly one of
                // the two field groups is visible at a time. For example, use_comm_port false
                // hides com_port_num and shows host and tcp_port.
                BrowsableAttribute attribute = (BrowsableAttribute)attributes["com_port_num"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, false);

                attribute = (BrowsableAttribute)attributes["host"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);

                attribute = (BrowsableAttribute)attributes["tcp_port"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);
            }

            // The grid only picks up the changed Browsable flags after this refresh.
            propEditorRefresh();
        }

        /// <summary>
        /// The component counts as licensed only when the home-theater licence is stored.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            // The result depends only on whether the AudioVideo licence is stored. No setting of
            // this object, including device, changes the answer.
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.AudioVideo);
        }

        /// <summary>
        /// This must name the same licence type that IsLicenseValid checks.
        /// </summary>
        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.AudioVideo;
        }

        /// <summary>
        /// The TypeConverter shapes how the enum value is shown and edited in the grid.
        /// PropertyOrder 50 places device ahead of the connection group, which is numbered 80 to
        /// 83.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(50)]
        public SysHomeTheaterDevice device
        {
            get
            {
                return _device;
            }
            // A device change replaces the whole command and status set. Each brand uses a
            // different command list, and only DenonAVR has status values.
            set
            {
                // The field is assigned before the lists are rebuilt, because generateCommandDescs
                // and generateStatusDescs both decide what to register by reading _device.
                _device = value;
                ((XmlElement)my_node).SetAttribute("device", ((int)value).ToString());

                // Each remove is followed by its generate, so the old brand's entries never stay
                // next to the new ones.
                removeCommandDescs();
                generateCommandDescs();

                removeStatusDescs();
                // For any device other than DenonAVR this leaves no status entries at all, since
                // generateStatusDescs removes the old ones and then adds nothing.
                generateStatusDescs();
            }
        }

        /// <summary>
        /// PropertyOrder 80 puts the mode switch directly before the three fields it controls,
        /// which are ordered 81, 82 and 83.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(80)]
        public bool use_comm_port
        {
            get
            {
                return _use_comm_port;
            }
            // The grid is updated straight away, so the connection fields switch as soon as the
            // mode is toggled.
            set
            {
                // The node stores "True" or "False". Boolean.Parse in init reads that text back to
                // the same value.
                _use_comm_port = value;
                ((XmlElement)my_node).SetAttribute("use_comm_port", _use_comm_port.ToString());
                // This call flips the Browsable flags and refreshes the grid. Without it, the old
                // connection fields would stay on screen until the next time the object is
                // selected.
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// The grid shows this only in serial mode. updatePropertyEditorWhenSelected looks it up by
        /// this exact property name.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(81)]
        public int com_port_num
        {
            get
            {
                return _com_port_num;
            }
            set
            {
                // The value is not checked. -1 is the value used when nothing has been chosen.
                _com_port_num = value;
                ((XmlElement)my_node).SetAttribute("com_port_num", _com_port_num.ToString());
            }
        }

        /// <summary>
        /// The grid shows this only in network mode, next to tcp_port. Its visibility is switched
        /// by the same name lookup as the other connection fields.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(82)]
        public string host
        {
            get
            {
                return _host;
            }
            set
            {
                // The value is stored as it comes in. _host.ToString() throws on null.
                _host = value;
                ((XmlElement)my_node).SetAttribute("host", _host.ToString());
            }
        }

        /// <summary>
        /// The grid shows this only in network mode. PropertyOrder 83 places it last in the
        /// connection group, after host.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(83)]
        public int tcp_port
        {
            get
            {
                return _tcp_port;
            }
            set
            {
                // The value is not checked. -1 is the value used when nothing has been chosen.
                _tcp_port = value;
                ((XmlElement)my_node).SetAttribute("tcp_port", _tcp_port.ToString());
            }
        }

        /// <summary>
        /// [Browsable(false)] keeps this list out of the grid. Unlike the connection fields, its
        /// flag is never switched while the program runs.
        /// </summary>
        [Browsable(false)]
        public List<GenericStatusDesc> available_status
        {
            get
            {
                return _available_status;
            }
        }

        /// <summary>
        /// Publishes the receiver's readable values as status entries. Only DenonAVR has any; every
        /// other device ends with an empty status set.
        /// </summary>
        public override void generateStatusDescs()
        {
            // Clears this object's earlier status entries, so running this again does not add
            // duplicates.
            removeStatusDescs();

            // Each entry gets the display name name + "-" + its localized text, so an object named
            // "Amp" with a getVolume text of "Volume" shows "Amp-Volume". All six entries carry
            // the same html name and index as the commands, and removeStatusDescs uses those two
            // values to find them again.
            if (_device == SysHomeTheaterDevice.DenonAVR)
            {
                // The last argument must be one of the field names handled in
                // generateCommunicationObjForStatus. Any other name gets null from there.
                GenericStatusDesc status_el = new GenericStatusDesc("getActiveInput",
                    name + "-" + Resources.SysHomeTheater.getActiveInput,
                    GenericStatusDesc.GenericStatusDescType.Value,
                    0,
                    null,
                    getHtmlName(),
                    index,
                    this,
                    (int)SysHomeTheaterCommandIds.GET_ACTIVE_INPUT,
                    "_active_input_object");

                // Registering comes before status_el is reassigned. The reassignment only changes
                // the local reference, so the entry that was already added is not affected.
                addStatusToSystem(status_el);

                // The volume entry uses Value, like active input. Its last argument links it to
                // _volume_status_object through the switch in generateCommunicationObjForStatus.
                status_el = new GenericStatusDesc("getVolume",
                    name + "-" + Resources.SysHomeTheater.getVolume,
                    GenericStatusDesc.GenericStatusDescType.Value,
                    0,
                    null,
                    getHtmlName(),
                    index,
                    this,
                    (int)SysHomeTheaterCommandIds.GET_VOLUME,
                    "_volume_status_object");

                // Two of the six entries are registered by now. They are added in the order active
                // input, volume, power, display text, audio type, video type.
                addStatusToSystem(status_el);

                // Power is the only status entry of type bool_.
                status_el = new GenericStatusDesc("getPowerStatus",
                    name + "-" + Resources.SysHomeTheater.getPowerStatus,
                    GenericStatusDesc.GenericStatusDescType.ValueBin,
                    0,
                    null,
                    getHtmlName(),
                    index,
                    this,
                    (int)SysHomeTheaterCommandIds.GET_POWER_STATUS,
                    "_power_status_object");

                // Power is registered as ValueBin. Every other entry here is Value except display
                // text, which is String.
                addStatusToSystem(status_el);

                // Display text is the only status entry of type string_. The others are uint8.
                status_el = new GenericStatusDesc("getDisplayText",
                    name + "-" + Resources.SysHomeTheater.getDisplayText,
                    GenericStatusDesc.GenericStatusDescType.String,
                    0,
                    null,
                    getHtmlName(),
                    index,
                    this,
                    (int)SysHomeTheaterCommandIds.GET_DISPLAY_TEXT,
                    "_display_text_object");

                addStatusToSystem(status_el);

                // The audio and video type entries are plain Value entries and follow the same
                // argument pattern as active input and volume.
                status_el = new GenericStatusDesc("getAudioType",
                    name + "-" + Resources.SysHomeTheater.getAudioType,
                    GenericStatusDesc.GenericStatusDescType.Value,
                    0,
                    null,
                    getHtmlName(),
                    index,
                    this,
                    (int)SysHomeTheaterCommandIds.GET_AUDIO_TYPE,
                    "_audio_type_object");

                addStatusToSystem(status_el);

                status_el = new GenericStatusDesc("getVideoType",
                    name + "-" + Resources.SysHomeTheater.getVideoType,
                    GenericStatusDesc.GenericStatusDescType.Value,
                    0,
                    null,
                    getHtmlName(),
                    index,
                    this,
                    (int)SysHomeTheaterCommandIds.GET_VIDEO_TYPE,
                    "_video_type_object");

                // This is the last of the six. After it, every case name in
                // generateCommunicationObjForStatus has exactly one matching status entry.
                addStatusToSystem(status_el);
            }
        }

        /// <summary>
        /// Registers the commands for the selected brand. The argument after the name is the
        /// parameter count, and it must match the length of the array that follows, or 0 when the
        /// array is null. The three numbers at the end are 20, 40 and a running position. 20 and 40
        /// are the same values as in the class's UIComponentPriority attribute.
        /// </summary>
        public override void generateCommandDescs()
        {
            // Clears this object's earlier commands, so a repeated call does not register them
            // twice.
            removeCommandDescs();

            // Computed once and passed to every command. removeCommandDescs later looks commands
            // up by this name and the index.
            string html_name = getHtmlName();

            // Each call builds a GenericCommandDesc and registers it through its own
            // addCommandToSystem, so commands are added in the written order. The last literal is
            // kept equal to that order, starting at 0 in each case.
            switch (_device)
            {
                // CambridgeAzur falls through to DenonAVR, so both brands get the same 33
                // commands, numbered 0 to 32. Most zone commands take a leading "subzone" byte.
                case SysHomeTheaterDevice.CambridgeAzur:
                // In this shared list, eight commands take subzone as their first parameter:
                // power, mute, volume up, volume down, volume, and the main, audio and video
                // source commands. subzone, power_value, mute_value, volume_0_100, sub_enable and
                // osd_enable are numeric. The sources, the digital and surround modes and
                // custom_command are text. Positions 5 to 8, 13 to 20 and 24 to 31 take no
                // parameters, so they pass a count of 0 and a null array.
                case SysHomeTheaterDevice.DenonAVR:
                    (new GenericCommandDesc("setPowerOnState",
                                            this.name + "-" + Resources.SysHomeTheater.setPowerOnState,
                                            2,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.subzone, "subzone", GenericCommandParam.GenericCommandParamType.numeric),
                                            new GenericCommandParam(Resources.SysHomeTheater.power_value, "power_value", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_POWER_STATE,
                                            20,
                                            40,
                                            0)).addCommandToSystem();

                    (new GenericCommandDesc("setMuteState",
                                            this.name + "-" + Resources.SysHomeTheater.setMuteState,
                                            2,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.subzone, "subzone", GenericCommandParam.GenericCommandParamType.numeric),
                                            new GenericCommandParam(Resources.SysHomeTheater.mute_value, "mute_value", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_MUTE_STATE,
                                            20,
                                            40,
                                            1)).addCommandToSystem();

                    (new GenericCommandDesc("setVolumeUp",
                                            this.name + "-" + Resources.SysHomeTheater.setVolumeUp,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.subzone, "subzone", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_VOLUME_UP,
                                            20,
                                            40,
                                            2)).addCommandToSystem();

                    (new GenericCommandDesc("setVolumeDown",
                                            this.name + "-" + Resources.SysHomeTheater.setVolumeDown,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.subzone, "subzone", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_VOLUME_DOWN,
                                            20,
                                            40,
                                            3)).addCommandToSystem();

                    (new GenericCommandDesc("setVolume",
                                            this.name + "-" + Resources.SysHomeTheater.setVolume,
                                            2,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.subzone, "subzone", GenericCommandParam.GenericCommandParamType.numeric),
                                            new GenericCommandParam(Resources.SysHomeTheater.volume_0_100, "volume_0_100", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_VOLUME,
                                            20,
                                            40,
                                            4)).addCommandToSystem();

                    (new GenericCommandDesc("setBassUp",
                                            this.name + "-" + Resources.SysHomeTheater.setBassUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_BASS_UP,
                                            20,
                                            40,
                                            5)).addCommandToSystem();

                    (new GenericCommandDesc("setBassDown",
                                            this.name + "-" + Resources.SysHomeTheater.setBassDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_BASS_DOWN,
                                            20,
                                            40,
                                            6)).addCommandToSystem();

                    (new GenericCommandDesc("setTrebleUp",
                                            this.name + "-" + Resources.SysHomeTheater.setTrebleUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_TREBLE_UP,
                                            20,
                                            40,
                                            7)).addCommandToSystem();

                    (new GenericCommandDesc("setTrebleDown",
                                            this.name + "-" + Resources.SysHomeTheater.setTrebleDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_TREBLE_DOWN,
                                            20,
                                            40,
                                            8)).addCommandToSystem();
                    (new GenericCommandDesc("setSubOnState",
                                            this.name + "-" + Resources.SysHomeTheater.setSubOnState,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.sub_enable, "sub_enable", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_SUB_ON,
                                            20,
                                            40,
                                            9)).addCommandToSystem();

                    (new GenericCommandDesc("setMainSource",
                                            this.name + "-" + Resources.SysHomeTheater.setMainSource,
                                            2,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.subzone, "subzone", GenericCommandParam.GenericCommandParamType.numeric),
                                            new GenericCommandParam(Resources.SysHomeTheater.main_source, "main_source", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_MAIN_SOURCE,
                                            20,
                                            40,
                                            10)).addCommandToSystem();

                    (new GenericCommandDesc("setAudioSource",
                                            this.name + "-" + Resources.SysHomeTheater.setAudioSource,
                                            2,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.subzone, "subzone", GenericCommandParam.GenericCommandParamType.numeric),
                                            new GenericCommandParam(Resources.SysHomeTheater.main_source_audio, "main_source_audio", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_AUDIO_SOURCE,
                                            20,
                                            40,
                                            11)).addCommandToSystem();

                    (new GenericCommandDesc("setVideoSource",
                                            this.name + "-" + Resources.SysHomeTheater.setVideoSource,
                                            2,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.subzone, "subzone", GenericCommandParam.GenericCommandParamType.numeric),
                                            new GenericCommandParam(Resources.SysHomeTheater.main_source_video, "main_source_video", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_VIDEO_SOURCE,
                                            20,
                                            40,
                                            12)).addCommandToSystem();

                    (new GenericCommandDesc("getTunerFreq",
                                            this.name + "-" + Resources.SysHomeTheater.getTunerFreq,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.GET_TUNER_FREQ,
                                            20,
                                            40,
                                            13)).addCommandToSystem();

                    (new GenericCommandDesc("getTunerStation",
                                            this.name + "-" + Resources.SysHomeTheater.getTunerStation,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.GET_TUNER_STATION,
                                            20,
                                            40,
                                            14)).addCommandToSystem();

                    (new GenericCommandDesc("setTunerFreqUp",
                                            this.name + "-" + Resources.SysHomeTheater.setTunerFreqUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_FREQ_FW,
                                            20,
                                            40,
                                            15)).addCommandToSystem();

                    (new GenericCommandDesc("setTunerFreqDown",
                                            this.name + "-" + Resources.SysHomeTheater.setTunerDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_FREQ_BW,
                                            20,
                                            40,
                                            16)).addCommandToSystem();

                    (new GenericCommandDesc("setTunerUp",
                                            this.name + "-" + Resources.SysHomeTheater.setTunerUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_TUNER_UP,
                                            20,
                                            40,
                                            17)).addCommandToSystem();

                    (new GenericCommandDesc("setTunerDown",
                                            this.name + "-" + Resources.SysHomeTheater.setTunerDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_TUNER_DOWN,
                                            20,
                                            40,
                                            18)).addCommandToSystem();

                    (new GenericCommandDesc("setTunerAutoSearch",
                                            this.name + "-" + Resources.SysHomeTheater.setTunerAutoSearch,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_FREQ_SEARCH,
                                            20,
                                            40,
                                            19)).addCommandToSystem();

                    (new GenericCommandDesc("setTunerStopSearch",
                                            this.name + "-" + Resources.SysHomeTheater.setTunerStopSearch,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_FREQ_STOP_SEARCH,
                                            20,
                                            40,
                                            20)).addCommandToSystem();

                    (new GenericCommandDesc("setDigitalMode",
                                            this.name + "-" + Resources.SysHomeTheater.setDigitalMode,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.digital_mode, "digital_mode", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_DIGITAL_MODE,
                                            20,
                                            40,
                                            21)).addCommandToSystem();

                    (new GenericCommandDesc("setSurroundMode",
                                            this.name + "-" + Resources.SysHomeTheater.setSurroundMode,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.digital_mode, "digital_mode", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_SURROUND_MODE,
                                            20,
                                            40,
                                            22)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDOnState",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDOnState,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.osd_enable, "osd_enable", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_ON,
                                            20,
                                            40,
                                            23)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDUp",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_UP,
                                            20,
                                            40,
                                            24)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDDown",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_DOWN,
                                            20,
                                            40,
                                            25)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDRight",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDRight,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_RIGHT,
                                            20,
                                            40,
                                            26)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDLeft",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDLeft,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_LEFT,
                                            20,
                                            40,
                                            27)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDEnter",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDEnter,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_ENTER,
                                            20,
                                            40,
                                            28)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDBack",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDBack,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_BACK,
                                            20,
                                            40,
                                            29)).addCommandToSystem();

                    (new GenericCommandDesc("setOptionMenu",
                                            this.name + "-" + Resources.SysHomeTheater.setOptionMenu,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OPTION_MENU,
                                            20,
                                            40,
                                            30)).addCommandToSystem();

                    (new GenericCommandDesc("setInfoMenu",
                                            this.name + "-" + Resources.SysHomeTheater.setInfoMenu,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_INFO_MENU,
                                            20,
                                            40,
                                            31)).addCommandToSystem();

                    (new GenericCommandDesc("sendCustomCommand",
                                            this.name + "-" + Resources.SysHomeTheater.sendCustomCommand,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.custom_command, "custom_command", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.CUSTOM_COMMAND,
                                            20,
                                            40,
                                            32)).addCommandToSystem();

                    // Without this break, the Cambridge and Denon list would run on into the Onkyo
                    // list and register the same commands a second time.
                    break;

                // The OnkyoISCP list takes no "subzone" parameter, so each shared command has one
                // parameter fewer. The list is shorter, with 20 commands numbered 0 to 19. Its
                // order is different, so a position here does not point to the same command as in
                // the other list.
                case SysHomeTheaterDevice.OnkyoISCP:
                    (new GenericCommandDesc("setPowerOnState",
                                            this.name + "-" + Resources.SysHomeTheater.setPowerOnState,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.power_value, "power_value", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_POWER_STATE,
                                            20,
                                            40,
                                            0)).addCommandToSystem();

                    (new GenericCommandDesc("setMuteState",
                                            this.name + "-" + Resources.SysHomeTheater.setMuteState,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.mute_value, "mute_value", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_MUTE_STATE,
                                            20,
                                            40,
                                            1)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDOnState",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDOnState,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.osd_enable, "osd_enable", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_ON,
                                            20,
                                            40,
                                            2)).addCommandToSystem();

                    (new GenericCommandDesc("setVolumeUp",
                                            this.name + "-" + Resources.SysHomeTheater.setVolumeUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_VOLUME_UP,
                                            20,
                                            40,
                                            3)).addCommandToSystem();

                    (new GenericCommandDesc("setVolumeDown",
                                            this.name + "-" + Resources.SysHomeTheater.setVolumeDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_VOLUME_DOWN,
                                            20,
                                            40,
                                            4)).addCommandToSystem();

                    (new GenericCommandDesc("setVolume",
                                            this.name + "-" + Resources.SysHomeTheater.setVolume,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.volume_0_100, "volume_0_100", GenericCommandParam.GenericCommandParamType.numeric)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_VOLUME,
                                            20,
                                            40,
                                            5)).addCommandToSystem();

                    (new GenericCommandDesc("setBassUp",
                                            this.name + "-" + Resources.SysHomeTheater.setBassUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_BASS_UP,
                                            20,
                                            40,
                                            6)).addCommandToSystem();

                    (new GenericCommandDesc("setBassDown",
                                            this.name + "-" + Resources.SysHomeTheater.setBassDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_BASS_DOWN,
                                            20,
                                            40,
                                            7)).addCommandToSystem();

                    (new GenericCommandDesc("setTrebleUp",
                                            this.name + "-" + Resources.SysHomeTheater.setTrebleUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_TREBLE_UP,
                                            20,
                                            40,
                                            8)).addCommandToSystem();

                    (new GenericCommandDesc("setTrebleDown",
                                            this.name + "-" + Resources.SysHomeTheater.setTrebleDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_TREBLE_DOWN,
                                            20,
                                            40,
                                            9)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDUp",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_UP,
                                            20,
                                            40,
                                            10)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDDown",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_DOWN,
                                            20,
                                            40,
                                            11)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDRight",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDRight,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_RIGHT,
                                            20,
                                            40,
                                            12)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDLeft",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDLeft,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_LEFT,
                                            20,
                                            40,
                                            13)).addCommandToSystem();

                    (new GenericCommandDesc("setMainSource",
                                            this.name + "-" + Resources.SysHomeTheater.setMainSource,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.main_source, "main_source", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_MAIN_SOURCE,
                                            20,
                                            40,
                                            14)).addCommandToSystem();

                    (new GenericCommandDesc("setAudioSource",
                                            this.name + "-" + Resources.SysHomeTheater.setAudioSource,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.main_source_audio, "main_source_audio", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_AUDIO_SOURCE,
                                            20,
                                            40,
                                            15)).addCommandToSystem();

                    (new GenericCommandDesc("setVideoSource",
                                            this.name + "-" + Resources.SysHomeTheater.setVideoSource,
                                            1,
                                            new GenericCommandParam[]
                                            {
                                            new GenericCommandParam(Resources.SysHomeTheater.main_source_video, "main_source_audio", GenericCommandParam.GenericCommandParamType.text)
                                            },
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_VIDEO_SOURCE,
                                            20,
                                            40,
                                            16)).addCommandToSystem();

                    (new GenericCommandDesc("setTunerUp",
                                            this.name + "-" + Resources.SysHomeTheater.setTunerUp,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_TUNER_UP,
                                            20,
                                            40,
                                            17)).addCommandToSystem();

                    (new GenericCommandDesc("setTunerDown",
                                            this.name + "-" + Resources.SysHomeTheater.setTunerDown,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_TUNER_DOWN,
                                            20,
                                            40,
                                            18)).addCommandToSystem();

                    (new GenericCommandDesc("setOSDEnter",
                                            this.name + "-" + Resources.SysHomeTheater.setOSDEnter,
                                            0,
                                            null,
                                            html_name,
                                            index,
                                            this,
                                            (int)SysHomeTheaterCommandIds.SET_OSD_ENTER,
                                            20,
                                            40,
                                            19)).addCommandToSystem();
                    // The OnkyoISCP list ends here. Each of its commands uses the same command id
                    // as its counterpart in the shared list, so only the parameters and the
                    // positions differ. Of the 33 shared commands, 13 have no Onkyo entry: sub on,
                    // tuner frequency and station, frequency up and down, auto search, stop
                    // search, digital mode, surround mode, OSD back, option menu, info menu and
                    // custom command.
                    break;
                // Any other device value registers no commands.
                default:
                    break;
            }
        }

        /// <summary>
        /// Removes every command registered under this object's html name and index. If either has
        /// changed since registration, the old commands are not found.
        /// </summary>
        public override void removeCommandDescs()
        {
            string html_name = getHtmlName();

            // The html name and index are read again at this moment, and they are the same pair
            // generateCommandDescs passed to each command. Commands registered under an earlier
            // pair stay in the system.
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, index);
        }

        /// <summary>
        /// Same lookup as removeCommandDescs, applied to the status entries.
        /// </summary>
        public override void removeStatusDescs()
        {
            string html_name = getHtmlName();

            // This uses the same pair as the status entries from generateStatusDescs, so only a
            // DenonAVR object has anything here to remove.
            removeStatusFromSystemByObjectHtmlNameAndIndex(html_name, index);
        }

        /// <summary>
        /// Starts a new generation pass. All six status objects are cleared here, so the following
        /// generateCommunicationObjForStatus calls create new ones and add them to this pass's
        /// comm_objects list.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The cast throws InvalidCastException if oggetto is not an element. The index
            // attributes are written onto this element, and init reads them back from it.
            XmlElement xmlel = (XmlElement)oggetto;
            XmlDocument xmldoc = oggetto.OwnerDocument;

            // Each pass starts with the six status objects cleared. Without this,
            // generateCommunicationObjForStatus would return objects from an earlier pass, whose
            // indexes point into the old list, and would never add them to this pass's
            // comm_objects.
            _power_status_object = null;
            _volume_status_object = null;
            _active_input_object = null;
            _display_text_object = null;
            _audio_type_object = null;
            _video_type_object = null;

            // The main object is always created and added before any status object. That gives it
            // the lowest index this component takes in the pass.
            _main_comm_object = new CommunicationObject();
            // SERIAL_OBJ is set whatever use_comm_port holds. The status objects created later in
            // the pass get the same type.
            _main_comm_object._type = CommunicationObject.ObjType.SERIAL_OBJ;
            // ArrayList.Add returns the position of the new entry. That position is the object's
            // index, and it is saved so that init can restore it in a non-main project.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // For example, with three entries already in comm_objects, Add returns 3 and the node
            // gets main_comm_object="3". In a non-main project, init reads that 3 back as the
            // index.
            xmlel.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
        }

        /// <summary>
        /// Runs after the status objects have been requested. It saves the index of each one that
        /// exists, and skips those that were never created. It always returns true.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The status indexes go onto the same element where generateCommunicationObj saved
            // main_comm_object.
            XmlElement xmlel = (XmlElement)oggetto;
            XmlDocument xmldoc = oggetto.OwnerDocument;

            // A status object is null when no status entry asked for it after
            // generateCommunicationObj reset it. It is also null for every device except DenonAVR.
            if (_power_status_object != null)
            {
                // Each saved attribute name is the field name without its leading underscore, so
                // _power_status_object is saved as power_status_object. init reads none of these
                // six back.
                xmlel.SetAttribute("power_status_object", _power_status_object._index.ToString());
            }
            if (_volume_status_object != null)
            {
                xmlel.SetAttribute("volume_status_object", _volume_status_object._index.ToString());
            }
            if (_active_input_object != null)
            {
                xmlel.SetAttribute("active_input_object", _active_input_object._index.ToString());
            }
            if (_display_text_object != null)
            {
                xmlel.SetAttribute("display_text_object", _display_text_object._index.ToString());
            }
            if (_audio_type_object != null)
            {
                xmlel.SetAttribute("audio_type_object", _audio_type_object._index.ToString());
            }
            if (_video_type_object != null)
            {
                xmlel.SetAttribute("video_type_object", _video_type_object._index.ToString());
            }

            return true;
        }

        /// <summary>
        /// Returns the object for one status field and creates it the first time it is asked for.
        /// Repeated requests in the same pass share one object and one comm_objects entry. An
        /// unknown name returns null, and nothing is added.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Matching is exact and case-sensitive. A name without the leading underscore, or with
            // different letter case, falls through to default.
            switch (comm_obj_name)
            {
                // Each case follows one pattern. On the first request it creates the object with
                // SERIAL_OBJ, appends it to comm_objects and keeps the position Add returns as its
                // index. Later requests in the same pass get the same object back.
                case "_active_input_object":
                    // The null check stops a second request from adding a duplicate entry and
                    // shifting the saved index.
                    if (_active_input_object == null)
                    {
                        _active_input_object = new CommunicationObject();
                        _active_input_object._type = CommunicationObject.ObjType.SERIAL_OBJ;
                        // For example, if the main object sits at position 5, the first status
                        // object requested gets 6 and the next one gets 7. Indexes follow the
                        // order of the requests, not the order of these cases.
                        _active_input_object._index = comm_objects.Add(_active_input_object);
                    }
                    return _active_input_object;
                case "_volume_status_object":
                    // A second request for volume returns the existing object, so comm_objects
                    // does not grow and its saved index stays the same.
                    if (_volume_status_object == null)
                    {
                        _volume_status_object = new CommunicationObject();
                        _volume_status_object._type = CommunicationObject.ObjType.SERIAL_OBJ;
                        _volume_status_object._index = comm_objects.Add(_volume_status_object);
                    }
                    return _volume_status_object;
                case "_power_status_object":
                    // The power object, created the same way. generateCommunicationObjPost saves
                    // it as power_status_object.
                    if (_power_status_object == null)
                    {
                        _power_status_object = new CommunicationObject();
                        _power_status_object._type = CommunicationObject.ObjType.SERIAL_OBJ;
                        _power_status_object._index = comm_objects.Add(_power_status_object);
                    }
                    return _power_status_object;
                case "_display_text_object":
                    // The display text object, linked to the String-typed status entry. It is
                    // created with the same serial type as the others.
                    if (_display_text_object == null)
                    {
                        _display_text_object = new CommunicationObject();
                        _display_text_object._type = CommunicationObject.ObjType.SERIAL_OBJ;
                        _display_text_object._index = comm_objects.Add(_display_text_object);
                    }
                    return _display_text_object;
                case "_audio_type_object":
                    // The audio type object, created only when the getAudioType entry asks for it.
                    if (_audio_type_object == null)
                    {
                        _audio_type_object = new CommunicationObject();
                        _audio_type_object._type = CommunicationObject.ObjType.SERIAL_OBJ;
                        _audio_type_object._index = comm_objects.Add(_audio_type_object);
                    }
                    return _audio_type_object;
                case "_video_type_object":
                    // The video type object, the last of the six names that the status entries can
                    // request.
                    if (_video_type_object == null)
                    {
                        _video_type_object = new CommunicationObject();
                        _video_type_object._type = CommunicationObject.ObjType.SERIAL_OBJ;
                        _video_type_object._index = comm_objects.Add(_video_type_object);
                    }
                    return _video_type_object;
                // An unknown name adds nothing to comm_objects, so the indexes handed out
                // afterwards are not shifted.
                default:
                    break;
            }

            // Callers receive null here, and none of the six status fields changes.
            return null;
        }
    }
}
