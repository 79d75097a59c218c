/*
 * Configures a guest-room outside-door widget in the editor and prepares its runtime links. Each
 * property setter keeps three copies in step: the backing field, an attribute on the widget's XML
 * node (my_node) and a property on the Qt object addressed by _guid. init rebuilds the fields from
 * the saved XML and finds the access-control gateway and checker again from their stored indices.
 * generateCommunicationObj later turns the bell group and the checker's keypad into communication
 * objects and writes their indices back to the XML. updatePropertyEditorWhenSelected decides which
 * grid rows are shown, so setters whose value affects that choice call it after storing.
 */
using System.Collections;
using System.ComponentModel;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.ModColorDialog;

using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;
using Utils;
using sysComponents;

namespace UIComponents
{
    [IsAWidget]
    [UIComponentPriority(200, 20)]
    public class UIGuestroomOutsideTrendLine : UIflashObj
    {
        private string _roomName;
        private bool _isFullScreen;
        private bool _hasRingbell;
        /// <summary>
        /// Only the first address in this group's list is converted by generateCommunicationObj.
        /// </summary>
        private KnxWriteGroup _ringbell_group;
        private UIWidgetSizeTypeEnum _bellSize;
        private bool _hasMUR;
        private bool _hasDND;
        private bool _hasQrcode;
        private bool _hasKeypad;
        private SysAccessControl _access_control_gateway;
        /// <summary>
        /// Position of the selected checker in the gateway's checkers dictionary; -1 means none,
        /// and generateCommunicationObj skips the keypad while it is -1.
        /// </summary>
        private int _access_control_checker_index = -1;
        private SysAccessControlChecker _access_control_checker;

        private CommunicationObject kb_comm_obj;
        private CommunicationObject status_comm_obj;
        private CommunicationObject ring_comm_obj;

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(90)]
        public string roomName
        {
            get
            {
                return _roomName;
            }
            set
            {
                _roomName = value;
                // The string goes to the XML attribute and to the Qt property unchanged.
                XmlElement elem = (XmlElement)my_node;
                elem.SetAttribute("roomName", value);
                set_qt_obj_property(_guid, "roomName", value);
            }
        }


        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(91)]
        public bool isFullScreen
        {
            get { return _isFullScreen; }
            set
            {
                _isFullScreen = value;
                XmlElement elem = (XmlElement)my_node;
                // Booleans are saved to XML as "1"/"0" but sent to Qt as bool.ToString(), so true
                // becomes "True" there.
                elem.SetAttribute("isFullScreen", value ? "1" : "0");
                // The Qt property is named fullScreen while the XML attribute is isFullScreen.
                set_qt_obj_property(_guid, "fullScreen", value.ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(95)]
        public bool hasRingbell
        {
            get { return _hasRingbell; }
            set
            {
                _hasRingbell = value;
                XmlElement elem = (XmlElement)my_node;
                elem.SetAttribute("hasRingbell", value ? "1" : "0");
                set_qt_obj_property(_guid, "hasRingbell", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [BusType(UILampadaBusType.KNX)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(96)]
        public KnxWriteGroup ringbell_group
        {
            get { return _ringbell_group; }
            set
            {
                // A null value is ignored, so the previous group and its saved attribute stay in
                // place.
                if (value != null)
                {
                    _ringbell_group = value;
                    XmlElement elem = (XmlElement)my_node;
                    elem.SetAttribute("ringbell_group", value.ToString());
                }
            }
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(97)]
        public UIWidgetSizeTypeEnum bellSize
        {
            get { return _bellSize; }
            set
            {
                _bellSize = value;
                // The size is saved and sent as the enum's integer value rather than its name.
                string param = ((int)value).ToString();
                ((XmlElement)my_node).SetAttribute("bellSize", param);
                set_qt_obj_property(_guid, "bellSize", param);
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(101)]
        public bool hasMUR
        {
            get { return _hasMUR; }
            set
            {
                _hasMUR = value;
                XmlElement elem = (XmlElement)my_node;
                elem.SetAttribute("hasMUR", value ? "1" : "0");
                set_qt_obj_property(_guid, "hasMUR", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(102)]
        public bool hasDND
        {
            get { return _hasDND; }
            set
            {
                _hasDND = value;
                XmlElement elem = (XmlElement)my_node;
                elem.SetAttribute("hasDND", value ? "1" : "0");
                set_qt_obj_property(_guid, "hasDND", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(103)]
        public bool hasQrcode
        {
            get { return _hasQrcode; }
            set
            {
                _hasQrcode = value;
                XmlElement elem = (XmlElement)my_node;
                elem.SetAttribute("hasQrcode", value ? "1" : "0");
                set_qt_obj_property(_guid, "hasQrcode", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(150)]
        public bool hasKeypad
        {
            get { return _hasKeypad; }
            set
            {
                _hasKeypad = value;
                XmlElement elem = (XmlElement)my_node;
                elem.SetAttribute("hasKeypad", value ? "1" : "0");
                set_qt_obj_property(_guid, "hasKeypad", value.ToString());
                // This refresh is what shows or hides the gateway and checker rows, which depend
                // on _hasKeypad.
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(UIAccessControlGatewayConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(151)]
        public SysAccessControl access_control_gateway
        {
            get
            {
                return _access_control_gateway;
            }
            set
            {
                // Changing the gateway drops the checker, because checkers belong to a gateway.
                // The index in _access_control_checker_index is cleared as well.
                _access_control_checker = null;
                _access_control_checker_index = -1;
                ((XmlElement)my_node).RemoveAttribute("accControl_checker_index");
                
                _access_control_gateway = value;
                XmlElement elem = (XmlElement)my_node;
                // Only the gateway's index is persisted; init finds the object again by scanning
                // the project's SysAccessControl objects for that index.
                elem.SetAttribute("accControlGW_index", value.index.ToString());

                updatePropertyEditorWhenSelected();
            }
        }

        [TypeConverter(typeof(UIAccessControlCheckerConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(152)]
        public SysAccessControlChecker access_control_checker
        {
            get { return _access_control_checker; }
            set
            {
                _access_control_checker = value;
                // The index is kept apart from the object because generateCommunicationObj looks
                // the checker up again in the gateway's checkers by this index.
                _access_control_checker_index = value.index;
                XmlElement elem = (XmlElement)my_node;
                elem.SetAttribute("accControl_checker_index", value.index.ToString());

                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Hides the base transform and background rows, and shows the gateway and checker rows
        /// only while _hasKeypad is true.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            SetVisibility("Scala", false);
            SetVisibility("Mirror", false);
            SetVisibility("rotation", false);
            SetVisibility("Posizione", false);

            //BG
            SetVisibility("bg_visible", false);            
            SetVisibility("bg_color", false);
            SetVisibility("bg_opacity", false);
            SetVisibility("bg_radius", false);
            SetVisibility("bg_size", false);
            SetVisibility("bg_border_thickness", false);
            SetVisibility("bg_border_color", false);
            SetVisibility("internal_obj_scale", false);

            //UIGuestroomOutsideTrendLine properties
            SetVisibility("access_control_checker", _hasKeypad);
            SetVisibility("access_control_gateway", _hasKeypad);
        }

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            //remove default states of base class flashObj and add custom ones.
            _graphicStates.Clear();
            // The three states match the images that UpdateImagesInInterface sends by position: 0
            // room background, 1 bell, 2 ringing bell. They are added before base.init, so the
            // base sees them instead of the default states.
            _graphicStates.Add(new UIGraphicState("BACKGROUND", true, ""));
            _graphicStates.Add(new UIGraphicState("BELL", true, ""));
            _graphicStates.Add(new UIGraphicState("RINGING_BELL", true, ""));

            base.init(XmlCfg, page, funct);
            UpdateImagesInInterface();

            XmlElement elem = (XmlElement)XmlCfg;

            // Each feature flag defaults to true when its attribute is missing, so a node that
            // lacks these attributes shows every feature.
            _isFullScreen = elem.GetAttributeAsBoolean("isFullScreen", true);
            elem.GetAttributeAsString("roomName", ref _roomName, "");
            
            _hasRingbell = elem.GetAttributeAsBoolean("hasRingbell", true);
            // Bell group and size are read only when the bell is enabled; otherwise they keep
            // their current values.
            if (_hasRingbell)
            {
                XmlAttribute bell_attr = XmlCfg.Attributes["ringbell_group"];
                _ringbell_group = GetKnxWriteGroup(true, bell_attr);
                _bellSize = elem.GetAttributeAsEnum<UIWidgetSizeTypeEnum>("bellSize", UIWidgetSizeTypeEnum.small);
            }
            
            _hasMUR = elem.GetAttributeAsBoolean("hasMUR", true);
            _hasDND = elem.GetAttributeAsBoolean("hasDND", true);
            _hasQrcode = elem.GetAttributeAsBoolean("hasQrcode", true);

            _hasKeypad = elem.GetAttributeAsBoolean("hasKeypad", true);
            // Gateway and checker are restored only when the keypad is enabled and
            // accControlGW_index is present; if no project object has that index, both stay null.
            if (_hasKeypad)
            {
                int access_control_gateway_index = -1;
                if(elem.GetAttributeAsInt("accControlGW_index", out access_control_gateway_index, -1))
                {
                    // Linear scan that stops at the first object whose index matches the saved
                    // gateway index.
                    var acGwObjs = this.searchObjByType(typeof(SysAccessControl), true); //search in the project                    
                    if (acGwObjs != null)
                        foreach (SysGenericObj obj in acGwObjs)
                            if (obj.index == access_control_gateway_index)
                            {
                                _access_control_gateway = (SysAccessControl)obj;
                                break;
                            }

                    if (_access_control_gateway != null)
                    {
                        _access_control_checker_index = -1;
                        // If the saved checker index is not in the gateway's dictionary,
                        // TryGetValue leaves the checker null while the index is kept.
                        if (elem.GetAttributeAsInt("accControl_checker_index", out _access_control_checker_index, -1))
                            _access_control_gateway.checkers.TryGetValue(_access_control_checker_index, out _access_control_checker);
                    }
                }                
            }
        }

        protected override void UpdateImagesInInterface()
        {
            // The room image is always sent; the bell images are sent only when their state exists
            // and has an image reference.
            set_qt_obj_property(_guid, "imgRoom", _graphicStates[0].imgRef);
            if (_graphicStates.Count > 1 && _graphicStates[1].imgRef != null)
                set_qt_obj_property(_guid, "imgBell", _graphicStates[1].imgRef);
            if (_graphicStates.Count > 2 && _graphicStates[2].imgRef != null)
                set_qt_obj_property(_guid, "imgBellRinging", _graphicStates[2].imgRef);
        }

        // I add comm objects
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Returns false only when the bell group cannot be turned into a communication object;
            // otherwise it returns true, even when nothing was added.
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument configXml = oggetto.OwnerDocument;

            // Cleared on every call, so objects from an earlier generation are not kept once the
            // bell or keypad is off.
            status_comm_obj = null;
            kb_comm_obj = null;
            ring_comm_obj = null;

            //ACCESS CONTROL SYSTEM
            if (_hasKeypad && _access_control_gateway != null && _access_control_checker_index != -1)
            {
                // The checker is looked up again by the stored index rather than taken from the
                // cached field.
                _access_control_gateway.checkers.TryGetValue(_access_control_checker_index, out _access_control_checker);
                if (_access_control_checker != null)
                {
                    //keypad comm obj
                    if (access_control_checker.kb_comm_obj == null)
                    {
                        // The keypad object belongs to the checker, so it is created once and
                        // reused by every widget that points at the same checker. ArrayList.Add
                        // returns the new element's position, which becomes its _index.
                        access_control_checker.kb_comm_obj = new CommunicationObject();
                        access_control_checker.kb_comm_obj._type = CommunicationObject.ObjType.OBJTYPE_GENERIC;
                        access_control_checker.kb_comm_obj._index = comm_objects.Add(access_control_checker.kb_comm_obj);
                    }
                    // Written whether the keypad object was just created or reused.
                    elem.SetAttribute("kb_comm_obj", access_control_checker.kb_comm_obj._index.ToString());
                }
            }


            // Needs the bell enabled and at least one group address; only groups[0] is converted.
            if (_hasRingbell && _ringbell_group != null && _ringbell_group.groups.Count > 0)
            {
                // internal_use picks OBJFUNCTION_GENERIC_INTERNAL, otherwise
                // OBJFUNCTION_GENERIC_ONOFF; every other argument is the same in both calls.
                if (_ringbell_group.internal_use)
                    ring_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, _ringbell_group.groups[0].RawAddress, _ringbell_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OBJFUNCTION_GENERIC_INTERNAL, comm_objects, ets_coll, null, false);
                else
                    ring_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, _ringbell_group.groups[0].RawAddress, _ringbell_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OBJFUNCTION_GENERIC_ONOFF, comm_objects, ets_coll, null, false);

                // A null result makes the whole call return false.
                if (ring_comm_obj != null)
                    elem.SetAttribute("ring_comm_obj", ring_comm_obj._index.ToString());
                else
                    return false;
            }

            return true;
        }
    }
}
