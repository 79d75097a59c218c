/*
 * Models a configurable video matrix switcher. init reads the device model, the serial or TCP
 * settings and the main communication object index from an XML node, fills in defaults, then
 * registers the model's commands and statuses and sets which connection fields the property editor
 * shows. Setting device rewrites the node attribute, may adjust the port settings, and rebuilds
 * both commands and statuses for the new model. The feedback links are communication objects
 * created on demand: generateCommunicationObj clears them and allocates the main one,
 * generateCommunicationObjForStatus creates a slot when a status asks for its link name, and
 * generateCommunicationObjPost writes the indexes of the created slots back to the node.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Ionic.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Utils;

namespace sysComponents
{
    [UIComponentPriority(20, 10, true, true)]
    public class SysMatrixVideo : SysGenericObj
    {
        /// <summary>
        /// Selected matrix model. It decides which commands and statuses are registered, and in the
        /// device setter it can also change the port settings.
        /// </summary>
        SysMatrixVideoDevice _device;
        /// <summary>
        /// Serial port number. When the node has no com_port_num attribute, init uses -1 and writes
        /// that value back.
        /// </summary>
        int _com_port_num;
        /// <summary>
        /// Picks which connection fields the property editor shows: com_port_num when true, host
        /// and tcp_port when false. Defaults to true when the attribute is missing.
        /// </summary>
        bool _use_comm_port;
        /// <summary>
        /// TCP host. It is null when the node has no host attribute.
        /// </summary>
        string _host;
        /// <summary>
        /// TCP port. It is 23 when absent, and the device setter can replace it with 8000 or 23 for
        /// some models.
        /// </summary>
        int _tcp_port;

        List<GenericStatusDesc> _available_status;
        /// <summary>
        /// Reference to this object's main communication object, carrying only its index.
        /// generateCommunicationObj builds it with INTERNAL type; outside the main project, init
        /// rebuilds it from the stored main_comm_object index.
        /// </summary>
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// There are eight feedback slots, one per matrix output. Each stays null until
        /// generateCommunicationObjForStatus is asked for its name, and only the non-null slots are
        /// written to the node by generateCommunicationObjPost.
        /// </summary>
        public CommunicationObject _link1_fb_comm_obj;
        public CommunicationObject _link2_fb_comm_obj;
        public CommunicationObject _link3_fb_comm_obj;
        public CommunicationObject _link4_fb_comm_obj;
        public CommunicationObject _link5_fb_comm_obj;
        public CommunicationObject _link6_fb_comm_obj;
        public CommunicationObject _link7_fb_comm_obj;
        public CommunicationObject _link8_fb_comm_obj;

        public Type LocalResource = typeof(sysComponents.Resources.SysMatrixVideo);

        /// <summary>
        /// All setup happens in init, once the XML node is available.
        /// </summary>
        public SysMatrixVideo()
        {
        }

        /// <summary>
        /// Loads settings from the node and persists defaults for device and com_port_num only. It
        /// then registers commands and statuses and applies field visibility. Both later steps
        /// depend on the values read here, so they must stay at the end.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // Device is stored as its integer enum value. Int32.Parse throws on a non-numeric
            // value, and the cast accepts any integer, even one with no named member. When the
            // attribute is missing, CAT5HDMI is chosen and written to my_node so the saved node
            // names a model.
            if (XmlCfg.Attributes["device"] != null)
                _device = (SysMatrixVideoDevice)Int32.Parse(XmlCfg.Attributes["device"].Value);
            else
            {
                _device = SysMatrixVideoDevice.CAT5HDMI;
                ((XmlElement)my_node).SetAttribute("device", ((int)(_device)).ToString());
            }

            // Same pattern as device: a missing port number becomes -1 and is recorded in the
            // node.
            if (XmlCfg.Attributes["com_port_num"] != null)
                _com_port_num = Int32.Parse(XmlCfg.Attributes["com_port_num"].Value);
            else
            {
                _com_port_num = -1;
                ((XmlElement)my_node).SetAttribute("com_port_num", _com_port_num.ToString());
            }

            // Unlike device and com_port_num, the defaults for use_comm_port, host and tcp_port
            // are not written to the node. They reach it only when the matching property is set.
            // Boolean.Parse accepts the True/False text that the use_comm_port setter writes.
            if (XmlCfg.Attributes["use_comm_port"] != null)
                _use_comm_port = Boolean.Parse(XmlCfg.Attributes["use_comm_port"].Value);
            else
                _use_comm_port = true;

            if (XmlCfg.Attributes["host"] != null)
                _host = XmlCfg.Attributes["host"].Value;
            else
                _host = null;

            if (XmlCfg.Attributes["tcp_port"] != null)
                _tcp_port = Int32.Parse(XmlCfg.Attributes["tcp_port"].Value);
            else
                _tcp_port = 23;

            // Outside the main project, the main object is rebuilt from the index that
            // generateCommunicationObj stored. A CommunicationObject is created only when
            // GetAttributeAsInt returns true, and it carries only that index; its type is not
            // restored here.
            if (!is_main_project)
            {
                int cv;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out cv, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = cv;
                }
            }

            // updatePropertyEditorWhenSelected reads _use_comm_port, so it must run after the
            // attribute above is parsed.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Starts a generation pass. It first clears all eight feedback slots so objects from a
        /// previous pass are not reused, then appends a fresh INTERNAL main object. ArrayList.Add
        /// returns the new element's position: with three objects already in comm_objects, the
        /// index becomes 3. That number is stored as main_comm_object, which init reads back
        /// outside the main project.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xml_ele = (XmlElement)oggetto;
            XmlDocument xml_dom = oggetto.OwnerDocument;

            _link1_fb_comm_obj = null;
            _link2_fb_comm_obj = null;
            _link3_fb_comm_obj = null;
            _link4_fb_comm_obj = null;
            _link5_fb_comm_obj = null;
            _link6_fb_comm_obj = null;
            _link7_fb_comm_obj = null;
            _link8_fb_comm_obj = null;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.INTERNAL;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            xml_ele.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
        }

        /// <summary>
        /// Runs after the statuses have requested their links. It writes a linkN_fb_comm_obj
        /// attribute only for slots that were created, so a pass on a Blustream4x4 that requests
        /// links 1 to 4 writes only those four. Any such attribute already on the node for a slot
        /// that is now null is left as it was. It always returns true.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xml_ele = (XmlElement)oggetto;
            XmlDocument xml_dom = oggetto.OwnerDocument;
            if (_link1_fb_comm_obj != null)
                xml_ele.SetAttribute("link1_fb_comm_obj", _link1_fb_comm_obj._index.ToString());
            if (_link2_fb_comm_obj != null)
                xml_ele.SetAttribute("link2_fb_comm_obj", _link2_fb_comm_obj._index.ToString());
            if (_link3_fb_comm_obj != null)
                xml_ele.SetAttribute("link3_fb_comm_obj", _link3_fb_comm_obj._index.ToString());
            if (_link4_fb_comm_obj != null)
                xml_ele.SetAttribute("link4_fb_comm_obj", _link4_fb_comm_obj._index.ToString());
            if (_link5_fb_comm_obj != null)
                xml_ele.SetAttribute("link5_fb_comm_obj", _link5_fb_comm_obj._index.ToString());
            if (_link6_fb_comm_obj != null)
                xml_ele.SetAttribute("link6_fb_comm_obj", _link6_fb_comm_obj._index.ToString());
            if (_link7_fb_comm_obj != null)
                xml_ele.SetAttribute("link7_fb_comm_obj", _link7_fb_comm_obj._index.ToString());
            if (_link8_fb_comm_obj != null)
                xml_ele.SetAttribute("link8_fb_comm_obj", _link8_fb_comm_obj._index.ToString());
            return true;
        }

        /// <summary>
        /// Resolves a link name, as passed to each GenericStatusDesc in generateStatusDescs, to its
        /// slot. The slot is created on first request and appended to comm_objects, with its list
        /// position as the index. Later requests for the same name in the same pass return the
        /// existing object without adding another. Names other than _link1_fb_comm_obj through
        /// _link8_fb_comm_obj return null.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            switch (comm_obj_name)
            {
                // Each case repeats the same lazy creation for one slot. Adding a ninth output
                // would need a field, a reset in generateCommunicationObj, a case here and a write
                // in generateCommunicationObjPost.
                case "_link1_fb_comm_obj":
                    if (_link1_fb_comm_obj == null)
                    {
                        _link1_fb_comm_obj = new CommunicationObject();
                        _link1_fb_comm_obj._type = CommunicationObject.ObjType.INTERNAL;
                        _link1_fb_comm_obj._index = comm_objects.Add(_link1_fb_comm_obj);
                    }
                    return _link1_fb_comm_obj;
                case "_link2_fb_comm_obj":
                    if (_link2_fb_comm_obj == null)
                    {
                        _link2_fb_comm_obj = new CommunicationObject();
                        _link2_fb_comm_obj._type = CommunicationObject.ObjType.INTERNAL;
                        _link2_fb_comm_obj._index = comm_objects.Add(_link2_fb_comm_obj);
                    }
                    return _link2_fb_comm_obj;
                case "_link3_fb_comm_obj":
                    if (_link3_fb_comm_obj == null)
                    {
                        _link3_fb_comm_obj = new CommunicationObject();
                        _link3_fb_comm_obj._type = CommunicationObject.ObjType.INTERNAL;
                        _link3_fb_comm_obj._index = comm_objects.Add(_link3_fb_comm_obj);
                    }
                    return _link3_fb_comm_obj;
                case "_link4_fb_comm_obj":
                    if (_link4_fb_comm_obj == null)
                    {
                        _link4_fb_comm_obj = new CommunicationObject();
                        _link4_fb_comm_obj._type = CommunicationObject.ObjType.INTERNAL;
                        _link4_fb_comm_obj._index = comm_objects.Add(_link4_fb_comm_obj);
                    }
                    return _link4_fb_comm_obj;
                case "_link5_fb_comm_obj":
                    if (_link5_fb_comm_obj == null)
                    {
                        _link5_fb_comm_obj = new CommunicationObject();
                        _link5_fb_comm_obj._type = CommunicationObject.ObjType.INTERNAL;
                        _link5_fb_comm_obj._index = comm_objects.Add(_link5_fb_comm_obj);
                    }
                    return _link5_fb_comm_obj;
                case "_link6_fb_comm_obj":
                    if (_link6_fb_comm_obj == null)
                    {
                        _link6_fb_comm_obj = new CommunicationObject();
                        _link6_fb_comm_obj._type = CommunicationObject.ObjType.INTERNAL;
                        _link6_fb_comm_obj._index = comm_objects.Add(_link6_fb_comm_obj);
                    }
                    return _link6_fb_comm_obj;
                case "_link7_fb_comm_obj":
                    if (_link7_fb_comm_obj == null)
                    {
                        _link7_fb_comm_obj = new CommunicationObject();
                        _link7_fb_comm_obj._type = CommunicationObject.ObjType.INTERNAL;
                        _link7_fb_comm_obj._index = comm_objects.Add(_link7_fb_comm_obj);
                    }
                    return _link7_fb_comm_obj;
                case "_link8_fb_comm_obj":
                    if (_link8_fb_comm_obj == null)
                    {
                        _link8_fb_comm_obj = new CommunicationObject();
                        _link8_fb_comm_obj._type = CommunicationObject.ObjType.INTERNAL;
                        _link8_fb_comm_obj._index = comm_objects.Add(_link8_fb_comm_obj);
                    }
                    return _link8_fb_comm_obj;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Adds nothing to the element and reports success. This object's attributes are written by
        /// init, the property setters and the generation methods instead.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Flips the Browsable flag on the three connection properties, so the grid shows either
        /// the serial port number or the host and TCP port pair. BrowsableAttribute has no setter,
        /// so the private field named by commonDefs.BrowsableField is written through reflection.
        /// The string keys must match the property names exactly; otherwise the descriptor lookup
        /// returns null and the next member access throws.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            System.ComponentModel.PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(this);
            // Serial mode: com_port_num is shown, host and tcp_port are hidden.
            if (_use_comm_port)
            {
                System.ComponentModel.BrowsableAttribute ba = (System.ComponentModel.BrowsableAttribute)pdc["com_port_num"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                System.Reflection.FieldInfo fi = ba.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(ba, true);

                ba = (System.ComponentModel.BrowsableAttribute)pdc["host"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                fi = ba.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(ba, false);

                ba = (System.ComponentModel.BrowsableAttribute)pdc["tcp_port"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                fi = ba.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(ba, false);
            }
            else
            {
                // TCP mode is the reverse: com_port_num is hidden, host and tcp_port are shown.
                System.ComponentModel.BrowsableAttribute ba = (System.ComponentModel.BrowsableAttribute)pdc["com_port_num"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                System.Reflection.FieldInfo fi = ba.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(ba, false);

                ba = (System.ComponentModel.BrowsableAttribute)pdc["host"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                fi = ba.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(ba, true);

                ba = (System.ComponentModel.BrowsableAttribute)pdc["tcp_port"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                fi = ba.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(ba, true);
            }
            // The grid is refreshed only after all three flags are set, so one refresh picks up
            // the whole change.
            propEditorRefresh();
        }

        /// <summary>
        /// The object counts as licensed only when the stored licenses include AudioVideo.
        /// getRequiredLicense reports the same type.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.AudioVideo);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.AudioVideo;
        }

        #region Properties

        /// <summary>
        /// Setting a model writes its integer value to the node, applies model-specific port
        /// settings, and then rebuilds every command and status for that model.
        /// </summary>
        [PropertyOrderAttribute(50)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysMatrixVideoDevice device
        {
            get
            {
                return _device;
            }
            set
            {
                _device = value;
                ((XmlElement)my_node).SetAttribute("device", ((int)_device).ToString());

                // HDAnywheremHub sets the TCP port to 8000. GefenHDMI, AtlonaUHDPRO3 and
                // KramerProtocol2000 set the port to 23 and switch to TCP through the
                // use_comm_port property, which also writes the node and re-applies field
                // visibility. Every other model keeps its current connection settings.
                switch (_device)
                {
                    default:
                        break;
                    case SysMatrixVideoDevice.HDAnywheremHub:
                        _tcp_port = 8000;
                        break;
                    case SysMatrixVideoDevice.GefenHDMI:
                    case SysMatrixVideoDevice.AtlonaUHDPRO3:
                    case SysMatrixVideoDevice.KramerProtocol2000:
                        use_comm_port = false;
                        _tcp_port = 23;
                        break;
                }

                // The old model's entries are removed before the new ones are generated; the
                // generate methods also remove first. KramerProtocol2000 matches no case in either
                // generator, so it ends up with no commands and no statuses.
                removeCommandDescs();
                generateCommandDescs();

                removeStatusDescs();
                generateStatusDescs();
            }
        }

        /// <summary>
        /// Persisted as the True/False text from bool.ToString, which Boolean.Parse in init reads
        /// back. Each change re-applies field visibility, so the grid follows the mode at once.
        /// </summary>
        [PropertyOrderAttribute(80)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool use_comm_port
        {
            get
            {
                return _use_comm_port;
            }
            set
            {
                _use_comm_port = value;
                ((XmlElement)my_node).SetAttribute("use_comm_port", _use_comm_port.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Written straight to the node without a range check, so -1 and any other integer pass
        /// through.
        /// </summary>
        [PropertyOrderAttribute(81)]
        [Browsable(true)]
        public int com_port_num
        {
            get
            {
                return _com_port_num;
            }
            set
            {
                _com_port_num = value;
                ((XmlElement)my_node).SetAttribute("com_port_num", _com_port_num.ToString());
            }
        }

        /// <summary>
        /// Kept in the host attribute, which init reads back. When the attribute is absent, init
        /// sets the host to null.
        /// </summary>
        [PropertyOrderAttribute(82)]
        [Browsable(true)]
        public string host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
                ((XmlElement)my_node).SetAttribute("host", _host.ToString());
            }
        }

        /// <summary>
        /// Written to the node on every set. The device setter changes the field directly instead
        /// of going through this property.
        /// </summary>
        [PropertyOrderAttribute(83)]
        [Browsable(true)]
        public int tcp_port
        {
            get
            {
                return _tcp_port;
            }
            set
            {
                _tcp_port = value;
                ((XmlElement)my_node).SetAttribute("tcp_port", _tcp_port.ToString());
            }
        }

        [Browsable(false)]
        public List<GenericStatusDesc> available_status
        {
            get
            {
                return _available_status;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Registers one status per matrix output, each describing the input tied to that output.
        /// FoxunSX_MX88 and Blustream8x8 get 8, Blustream4x4 gets 4 and Blustream6x6 gets 6; any
        /// other model gets none, since there is no default case. Each status is TWO_VALUE_INT and
        /// carries an integer one less than its output number (0 for output 1, 7 for output 8). It
        /// also carries the slot name that generateCommunicationObjForStatus resolves.
        /// </summary>
        public override void generateStatusDescs()
        {
            // Statuses from a previous model are dropped before new ones are added, so changing
            // device does not mix the two sets.
            removeStatusDescs();
            switch (_device)
            {
                case SysMatrixVideoDevice.FoxunSX_MX88:
                case SysMatrixVideoDevice.Blustream8x8:
                    {
                        // The last two arguments pair the output with its slot: here 0 and
                        // _link1_fb_comm_obj. A new output must keep these in step with the names
                        // handled in generateCommunicationObjForStatus, or that method returns
                        // null for it.
                        GenericStatusDesc cmd_desc = new GenericStatusDesc(
                        "getInputForOutput1",
                        name + "-" + "Get the input associated to the output 1",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        0,
                        "_link1_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput2",
                        name + "-" + "Get the input associated to the output 2",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        1,
                        "_link2_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput3",
                        name + "-" + "Get the input associated to the output 3",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        2,
                        "_link3_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput4",
                        name + "-" + "Get the input associated to the output 4",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        3,
                        "_link4_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput5",
                        name + "-" + "Get the input associated to the output 5",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        4,
                        "_link5_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput6",
                        name + "-" + "Get the input associated to the output 6",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        5,
                        "_link6_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput7",
                        name + "-" + "Get the input associated to the output 7",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        6,
                        "_link7_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput8",
                        name + "-" + "Get the input associated to the output 8",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        7,
                        "_link8_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        break;
                    }
                // The 4x4 model names only slots 1 to 4, so at most those four link objects can be
                // created and written for it.
                case SysMatrixVideoDevice.Blustream4x4:
                    {
                        GenericStatusDesc cmd_desc = new GenericStatusDesc(
                        "getInputForOutput1",
                        name + "-" + "Get the input associated to the output 1",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        0,
                        "_link1_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput2",
                        name + "-" + "Get the input associated to the output 2",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        1,
                        "_link2_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput3",
                        name + "-" + "Get the input associated to the output 3",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        2,
                        "_link3_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput4",
                        name + "-" + "Get the input associated to the output 4",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        3,
                        "_link4_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        break;
                    }
                // The 6x6 model uses slots 1 to 6 with integers 0 to 5, following the same pairing
                // as the 8-output case.
                case SysMatrixVideoDevice.Blustream6x6:
                    {
                        GenericStatusDesc cmd_desc = new GenericStatusDesc(
                        "getInputForOutput1",
                        name + "-" + "Get the input associated to the output 1",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        0,
                        "_link1_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput2",
                        name + "-" + "Get the input associated to the output 2",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        1,
                        "_link2_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput3",
                        name + "-" + "Get the input associated to the output 3",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        2,
                        "_link3_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput4",
                        name + "-" + "Get the input associated to the output 4",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        3,
                        "_link4_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput5",
                        name + "-" + "Get the input associated to the output 5",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        4,
                        "_link5_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        cmd_desc = new GenericStatusDesc(
                        "getInputForOutput6",
                        name + "-" + "Get the input associated to the output 6",
                        GenericStatusDesc.GenericStatusDescType.TWO_VALUE_INT,
                        0,
                        null,
                        this.getHtmlName(),
                        index,
                        this,
                        5,
                        "_link6_fb_comm_obj");
                        this.addStatusToSystem(cmd_desc);

                        break;
                    }
            }
        }

        /// <summary>
        /// Registers the commands each model supports. DBXZonePro, ExtronMVX, CAT5HDMI and
        /// AtlonaHDMI get setInputForOutput, setOutputOff and setAllOutputOff. The three Blustream
        /// models get the first two. GefenHDMI, HDAnywheremHub, AtlonaUHDPRO3 and FoxunSX_MX88 get
        /// setInputForOutput only. Any model not listed, KramerProtocol2000 among them, gets no
        /// commands.
        /// </summary>
        public override void generateCommandDescs()
        {
            // This object's existing commands are removed first, so switching models never keeps
            // commands the new model lacks.
            removeCommandDescs();
            string html_name = getHtmlName();
            switch (_device)
            {
                default:
                    break;
                case SysMatrixVideoDevice.DBXZonePro:
                case SysMatrixVideoDevice.ExtronMVX:
                case SysMatrixVideoDevice.CAT5HDMI:
                case SysMatrixVideoDevice.AtlonaHDMI:
                    {
                        // The count 2 matches the two entries in each array: localized display
                        // labels first, then the keys input_number and output_number. Each command
                        // name keeps the same trailing number in every model case: 750 for
                        // setInputForOutput, 751 for setOutputOff and 752 for setAllOutputOff.
                        GenericCommandDesc cmd_desc = new GenericCommandDesc(
                            "setInputForOutput",
                            name + "-" + sysComponents.Resources.SysMatrixVideo.setInputForOutput,
                            2,
                            new string[]
                            {
                                sysComponents.Resources.SysMatrixVideo.input_number,
                                sysComponents.Resources.SysMatrixVideo.output_number
                            },
                            new string[]
                            {
                                "input_number",
                                "output_number"
                            },
                            html_name,
                            index,
                            this,
                            750);
                        cmd_desc.addCommandToSystem();

                        cmd_desc = new GenericCommandDesc(
                           "setOutputOff",
                           name + "-" + sysComponents.Resources.SysMatrixVideo.setOutputOff,
                           1,
                           new string[]
                           {
                                sysComponents.Resources.SysMatrixVideo.output_number
                           },
                           new string[]
                           {
                                "output_number"
                           },
                           html_name,
                           index,
                           this,
                           751);
                        cmd_desc.addCommandToSystem();

                        // setAllOutputOff takes no parameters, so the count is 0 and a null array
                        // is passed. The cast to GenericCommandParam[] selects the constructor
                        // overload, since a bare null would match more than one.
                        cmd_desc = new GenericCommandDesc(
                           "setAllOutputOff",
                           name + "-" + sysComponents.Resources.SysMatrixVideo.setAllOutputOff,
                           0,
                           (GenericCommandParam[])null,
                           html_name,
                           index,
                           this,
                           752);
                        cmd_desc.addCommandToSystem();

                        break;

                    }
                case SysMatrixVideoDevice.Blustream4x4:
                case SysMatrixVideoDevice.Blustream6x6:
                case SysMatrixVideoDevice.Blustream8x8:
                    {
                        // The Blustream models register the same setInputForOutput and
                        // setOutputOff definitions as the case above, with the same numbers, but
                        // omit setAllOutputOff.
                        GenericCommandDesc cmd_desc = new GenericCommandDesc(
                           "setInputForOutput",
                           name + "-" + sysComponents.Resources.SysMatrixVideo.setInputForOutput,
                           2,
                           new string[]
                           {
                                sysComponents.Resources.SysMatrixVideo.input_number,
                                sysComponents.Resources.SysMatrixVideo.output_number
                           },
                           new string[]
                           {
                                "input_number",
                                "output_number"
                           },
                           html_name,
                           index,
                           this,
                           750);
                        cmd_desc.addCommandToSystem();

                        cmd_desc = new GenericCommandDesc(
                            "setOutputOff",
                            name + "-" + sysComponents.Resources.SysMatrixVideo.setOutputOff,
                            1,
                            new string[]
                            {
                                sysComponents.Resources.SysMatrixVideo.output_number
                            },
                            new string[]
                            {
                                "output_number"
                            },
                            html_name,
                            index,
                            this,
                            751);
                        cmd_desc.addCommandToSystem();
                        break;

                    }
                case SysMatrixVideoDevice.GefenHDMI:
                case SysMatrixVideoDevice.HDAnywheremHub:
                case SysMatrixVideoDevice.AtlonaUHDPRO3:
                case SysMatrixVideoDevice.FoxunSX_MX88:
                    // This section has no braces, so its local lives in the whole switch block. It
                    // therefore needs a name other than cmd_desc, which the braced sections
                    // already declare.
                    GenericCommandDesc cmd_desc_single = new GenericCommandDesc(
                        "setInputForOutput",
                        name + "-" + sysComponents.Resources.SysMatrixVideo.setInputForOutput,
                        2,
                        new string[]
                        {
                            sysComponents.Resources.SysMatrixVideo.input_number,
                            sysComponents.Resources.SysMatrixVideo.output_number
                        },
                        new string[]
                        {
                            "input_number",
                            "output_number"
                        },
                        this.getHtmlName(),
                        index,
                        this,
                        750);
                    cmd_desc_single.addCommandToSystem();

                    break;
            }
        }

        /// <summary>
        /// Removal is keyed by owner html name and index, so every command this object registered
        /// is dropped whatever the current model. generateCommandDescs and the device setter rely
        /// on this before re-adding.
        /// </summary>
        public override void removeCommandDescs()
        {
            string html_name = this.getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, index);
        }

        /// <summary>
        /// Same keying as removeCommandDescs, used by generateStatusDescs and the device setter to
        /// clear every status this object registered.
        /// </summary>
        public override void removeStatusDescs()
        {
            string html_name = this.getHtmlName();
            removeStatusFromSystemByObjectHtmlNameAndIndex(html_name, index);
        }

        #endregion
    }
}
