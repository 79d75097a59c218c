/*
 * Voice-control elements link a UI object of the main form to spoken words, a room and Google and
 * Alexa device types, and write their settings to XML. Each element is first filled by init from a
 * stored XML node. Once the UI objects exist, updateAfterUILoadFinished resolves the linked object
 * by path through the main form's getUIObjectByPathIndex method and stores a back-link in that
 * object's _voiceControlElement field. Subclasses for lights, shutters, thermostats, scenes and
 * blinds add communication objects whose indices updateNodeForServer emits, while updateNode
 * writes only the shared attributes. A property-grid converter and a modal editor show and pick
 * the linked object, limited to the UI types each subclass accepts in TryGetTypeByName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Alexa.JsonObjects;
using Alexa;
using System.Windows.Forms;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using Newtonsoft.Json;

namespace sysComponents
{
    /// <summary>
    /// Plain holder for a minimum and maximum rotation, in degrees.
    /// </summary>
    internal class rotationrangeclass
    {
        public int rotationDegreesMin { get; set; }
        public int rotationDegreesMax { get; set; }
    }

    /// <summary>
    /// Pairs a numeric range value with the list of friendly names that describe that preset.
    /// </summary>
    public class preset
    {
        public double rangeValue { get; set; } 
        public List<FriendlyName> presetResources { get; set; }
    }    

    /// <summary>
    /// Base voice element. Subclasses override TryGetTypeByName to choose which UI types can be
    /// linked, afterParentChange to copy settings from the linked object, and updateNodeForServer
    /// to add their own attributes.
    /// </summary>
    public class SysVoiceCElement : CollectibleObject
    {
        private String _name;
        private int _index;
        private String _words;
        private bool _ask_confirmation;
        private bool _give_feedback;
        private String _room;
        /// <summary>
        /// Excluded from JSON. It is internal so subclasses and the editor read the linked UI
        /// object directly, bypassing the setter's back-link bookkeeping.
        /// </summary>
        [JsonIgnoreAttribute]
        internal Object _ref_object;
        /// <summary>
        /// Path or tree-node name of the linked UI object. It is persisted as the ref_id_object
        /// attribute and passed to getUIObjectByPathIndex to find the object again.
        /// </summary>
        private string _ref_obj_path;
        [JsonIgnoreAttribute]
        private SysVoiceControl _parent;
        /// <summary>
        /// Current attribute name for the linked object. Older files use ref_object, which
        /// updateAfterUILoadFinished migrates to this name.
        /// </summary>
        private const string SELECTED_OBJECT_NEW_XML_ATTRIBUTE = "ref_id_object";
        private const string SELECTED_OBJECT_OLD_XML_ATTRIBUTE = "ref_object";
        /// <summary>
        /// XML node given to init. updateAfterUILoadFinished reads it later, so init must run
        /// first.
        /// </summary>
        private System.Xml.XmlNode myNode;
        public string HostedTypeString;

        /// <summary>
        /// Base elements have no default name. Each subclass returns its own localized one.
        /// </summary>
        public override string GetDefaultName()
        {
            return null;
        }
        /// <summary>
        /// Builds the type filter for the object picker. It takes every UI type listed by
        /// commonDefs.GetUIObjectNamesFunc and keeps those whose full name this instance's
        /// TryGetTypeByName accepts. For SysVoiceCLight, for example, only UIComponents.UILampada
        /// and UIComponents.UILampadaTrendLine pass.
        /// </summary>
        public virtual Type[] GetSelectedTypeByGroup()
        {
            List<Tuple<string, Type>> reqObjs = commonDefs.GetUIObjectNamesFunc(null);
            List<Type> res = new List<Type>();
            foreach (Tuple<string, Type> uIObjHostedTypeString in reqObjs)
            {
                if (TryGetTypeByName(uIObjHostedTypeString.Item2.FullName))
                {
                    res.Add(uIObjHostedTypeString.Item2);
                }
            }
            return res.ToArray();
        }
        /// <summary>
        /// The base list holds only an empty string, so subclasses that do not override this
        /// method, such as SysVoiceCBlind, match no real type name.
        /// </summary>
        public virtual bool TryGetTypeByName(string typeName)
        {
            List<string> req_types = new List<string>();
            req_types.Add(string.Empty);
            return req_types.Contains(typeName);
        }
        /// <summary>
        /// Reads the shared attributes from a stored node. A missing label, words or room becomes
        /// an empty string, and a missing index keeps the current value. int.Parse throws on a
        /// non-numeric index.
        /// </summary>
        public void init(System.Xml.XmlNode node, string hostedTypeString)
        {
            HostedTypeString = hostedTypeString;
            myNode = node;
            if (node.Attributes["index"] != null) _index = int.Parse(node.Attributes["index"].Value);
            if (node.Attributes["label"] != null) _name = node.Attributes["label"].Value;
            else _name = "";
            if (node.Attributes["words"] != null) _words = node.Attributes["words"].Value;
            else _words = "";
            if (node.Attributes["room"] != null) _room = node.Attributes["room"].Value;
            else _room = "";
            _ask_confirmation = false;
            // The flag is true only for "1" or a case-insensitive "true". Any other value, or a
            // missing attribute, leaves it false.
            if (node.Attributes["ask_confirmation"] != null) _ask_confirmation = node.Attributes["ask_confirmation"].Value == "1" || node.Attributes["ask_confirmation"].Value.ToLower() == "true";
            _give_feedback = false;
            if (node.Attributes["give_feedback"] != null) _give_feedback = node.Attributes["give_feedback"].Value == "1" || node.Attributes["give_feedback"].Value.ToLower() == "true";
        }
        /// <summary>
        /// Resolves the linked UI object after the UI has loaded, because the lookup goes through
        /// the main form. If the old ref_object attribute is present, it is removed and replaced by
        /// a ref_id_object attribute. Otherwise the new attribute is read as is. When the reflected
        /// lookup method is absent or returns null, no link is made and afterParentChange is not
        /// called.
        /// </summary>
        public void updateAfterUILoadFinished()
        {
            System.Xml.XmlAttribute node = myNode.Attributes[SELECTED_OBJECT_OLD_XML_ATTRIBUTE];
            if(node == null)
            {
                node = myNode.Attributes[SELECTED_OBJECT_NEW_XML_ATTRIBUTE];
                if (node != null)
                {
                    this._ref_obj_path = node.Value;
                    // getUIObjectByPathIndex is found by public name through reflection and
                    // receives both the path and this element.
                    System.Reflection.MethodInfo mi = commonDefs.main_form.GetType().GetMethod("getUIObjectByPathIndex");
                    if (mi != null)
                    {
                        this._ref_object = mi.Invoke(commonDefs.main_form, new object[] { this._ref_obj_path, this });
                    }
                }
            } else
            {
                // Migration path. The old attribute value is used for the lookup, and the
                // attribute is then dropped in favour of a freshly created one.
                this._ref_obj_path = node.Value;
                myNode.Attributes.Remove(node);
                node = ((System.Xml.XmlElement)myNode).OwnerDocument.CreateAttribute(SELECTED_OBJECT_NEW_XML_ATTRIBUTE);
                System.Reflection.MethodInfo mi = commonDefs.main_form.GetType().GetMethod("getUIObjectByPathIndex");
                if (mi != null)
                {
                    this._ref_object = mi.Invoke(commonDefs.main_form, new object[] { this._ref_obj_path, this });
                    if(this._ref_object != null)
                    {
                        // The new attribute takes the Name of the object's tr_node TreeNode, so
                        // the stored path becomes the tree-node name. If the object or its tr_node
                        // field is not found, the appended attribute stays empty while
                        // _ref_obj_path keeps the old value.
                        System.Reflection.FieldInfo tr_node = _ref_object.GetType().GetField("tr_node");
                        if (tr_node != null)
                        {
                            object tre = tr_node.GetValue(this._ref_object);
                            node.Value = ((TreeNode)tre).Name;
                            this._ref_obj_path = node.Value;
                        }
                    }
                }
                // The replacement attribute is appended in every migration case, even when the
                // lookup failed.
                myNode.Attributes.Append(node);
            }            
            // The back-link and subclass settings are applied only when an object was found.
            if (this._ref_object != null)
            {
                updateVoiceControlElement(this._ref_object, this);
                afterParentChange();
            }
        }
        /// <summary>
        /// Writes new_value into the destination's _voiceControlElement field. Passing null clears
        /// the link. Type.GetField(string) finds only public fields, so objects without such a
        /// public field are skipped silently.
        /// </summary>
        public void updateVoiceControlElement(Object destination, SysVoiceCElement new_value)
        {
            System.Reflection.FieldInfo field = destination.GetType().GetField("_voiceControlElement");
            if (field != null)
            {
                field.SetValue(destination, new_value);
            }
        }
        /// <summary>
        /// Writes the shared attributes that the project keeps. Booleans are stored as "1" or "0",
        /// so init reads them back through its "1" check.
        /// </summary>
        public virtual void updateNode(ref System.Xml.XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("words", _words);
            node.SetAttribute("room", _room);
            node.SetAttribute("ask_confirmation", _ask_confirmation ? "1" : "0");
            node.SetAttribute("give_feedback", _give_feedback ? "1" : "0");
            node.SetAttribute(SELECTED_OBJECT_NEW_XML_ATTRIBUTE, this._ref_obj_path);
        }

        /// <summary>
        /// Server output starts from the same attributes. Subclasses then append
        /// communication-object indices and capability flags.
        /// </summary>
        public virtual void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            updateNode(ref node);
        }
        
        /// <summary>
        /// Hook that runs after a linked object is set. Light and thermostat copy acc_type from the
        /// linked object here.
        /// </summary>
        public virtual void afterParentChange()
        {
        }

        [Browsable(false)]
        [PropertyOrder(1000)]
        [JsonIgnoreAttribute]
        [IgnoreGridView]
        public SysVoiceControl parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
        public String name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true)]
        [Editor(typeof(SysVoiceCRefObjectEditor), typeof(UITypeEditor))]
        [IgnoreGridView]
        [JsonIgnoreAttribute]
        [PropertyOrder(25)]
        [TypeConverterAttribute(typeof(SysVoiceCRefObjTypeConverter))]
        public Object ref_object
        {
            get { return _ref_object; }
            // Setting a new object first clears the back-link on the old one, so a UI object never
            // keeps pointing at an element that has moved away. Setting null only detaches, so
            // afterParentChange is not called and subclass values such as acc_type keep their last
            // value.
            set
            {
                if(_ref_object != null)
                {
                    updateVoiceControlElement(_ref_object, null);
                }
                _ref_object = value;
                if (_ref_object != null)
                {
                    // Words are filled from the object's Etichetta property only when they are
                    // still empty, so words the user typed are kept. A null property value leaves
                    // _words null.
                    if(String.IsNullOrEmpty(this._words))
                    {
                        System.Reflection.PropertyInfo propertyInfo = _ref_object.GetType().GetProperty("Etichetta");
                        if (propertyInfo != null)
                        {
                            string et = propertyInfo.GetValue(_ref_object, null)?.ToString();
                            this._words = et;
                        }
                    }
                    updateVoiceControlElement(_ref_object, this);
                    this.afterParentChange();
                }
            }
        }

        [Browsable(false)]
        [IgnoreGridView]
        public string ref_obj_path
        {
            get { return _ref_obj_path; }
            set { _ref_obj_path = value; }
        }

        [Browsable(true)]
        [Editor(typeof(SysVoiceCWordCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(30)]
        public String words
        {
            get { return _words; }
            set { _words = value; }
        }

        [Browsable(true)]
        [PropertyOrder(31)]
        public String room
        {
            get { return _room; }
            set { _room = value; }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(80)]
        public bool ask_confirmation
        {
            get { return _ask_confirmation; }
            set { _ask_confirmation = value; }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(81)]
        public bool give_feedback
        {
            get { return _give_feedback; }
            set { _give_feedback = value; }
        }

    }

    //light
    public class SysVoiceCLight : SysVoiceCElement
    {
        /// <summary>
        /// Communication objects whose _index values updateNodeForServer writes. Each attribute is
        /// emitted only when its object is set.
        /// </summary>
        public CommunicationObject switch_obj;
        public CommunicationObject switch_fb_obj;
        public CommunicationObject value_obj;
        public CommunicationObject value_fb_obj;
        /// <summary>
        /// Copied from the linked object's acc_type property in afterParentChange. It is sent to
        /// the server only.
        /// </summary>
        public int acc_type = 0;
        private GoogleLightTypeEnum _GoogleDeviceType;
        private AlexaLightTypeEnum _AlexaDeviceType;
        public override string GetDefaultName()
        {
            return Resources.SysVoiceCLight.default_name;
        }
        /// <summary>
        /// Lamp UI types, plain or with trend line, are the only ones this element can link to.
        /// </summary>
        public override bool TryGetTypeByName(string typeName)
        {
            List<string> req_types = new List<string>();
            req_types.Add(string.Empty);
            req_types.Add("UIComponents.UILampada");
            req_types.Add("UIComponents.UILampadaTrendLine");
            return req_types.Contains(typeName);
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(3)]
        public GoogleLightTypeEnum GoogleDeviceType
        {
            get { return this._GoogleDeviceType; }
            set { this._GoogleDeviceType = value; }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(4)]
        public AlexaLightTypeEnum AlexaDeviceType
        {
            get { return this._AlexaDeviceType; }
            set { this._AlexaDeviceType = value; }
        }

        /// <summary>
        /// New lights default to the LIGHT type for both assistants.
        /// </summary>
        public SysVoiceCLight() : base()
        {
            this.GoogleDeviceType = GoogleLightTypeEnum.LIGHT;
            this.AlexaDeviceType = AlexaLightTypeEnum.LIGHT;
        }

        public override void afterParentChange()
        {
            base.afterParentChange();
            if (_ref_object != null)
            {
                // GetProperty(string) finds only public properties. The value is cast to int, so a
                // property of any other type throws here.
                System.Reflection.PropertyInfo propertyInfo_acc = _ref_object.GetType().GetProperty("acc_type");
                if (propertyInfo_acc != null)
                {
                    this.acc_type = (int) propertyInfo_acc.GetValue(this._ref_object, null);
                }
            }
        }


        /// <summary>
        /// The project node carries only the shared attributes. acc_type and the communication
        /// objects appear only in server output.
        /// </summary>
        public override void updateNode(ref System.Xml.XmlElement node)
        {
            base.updateNode(ref node);
        }

        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            base.updateNodeForServer(ref node);
            // Order matters only in that the base attributes are written first. Each comm-object
            // attribute holds that object's _index as a decimal string.
            node.SetAttribute("acc_type", acc_type.ToString());
            if(this.switch_obj != null)
            node.SetAttribute("on_off_comm_obj", this.switch_obj._index.ToString());
            if(this.switch_fb_obj != null)
            node.SetAttribute("on_off_fb_comm_obj", this.switch_fb_obj._index.ToString());
            if (this.value_obj != null)
            node.SetAttribute("value_comm_obj", this.value_obj._index.ToString());
            if (this.value_fb_obj != null)
            node.SetAttribute("value_fb_comm_obj", this.value_fb_obj._index.ToString());
        }
        /// <summary>
        /// Runs the inherited Clone and then reassigns ref_object through its setter, so the linked
        /// UI object's _voiceControlElement now points at the clone. The parent is also copied
        /// across.
        /// </summary>
        public SysVoiceCLight Clone()
        {
            SysVoiceCLight obj = (SysVoiceCLight) base.Clone();
            obj.ref_object = this.ref_object;
            obj.parent = this.parent;
            return obj;
        }
    }

    //shutter
    public class SysVoiceCShutter : SysVoiceCElement
    {
        /// <summary>
        /// Move, stop and position objects. The _r pair is written as value_comm_obj_r and
        /// value_fb_comm_obj_r.
        /// </summary>
        [Browsable(false)]
        public CommunicationObject move_obj;
        [Browsable(false)]
        public CommunicationObject stop_obj;
        [Browsable(false)]
        public CommunicationObject value_obj;
        [Browsable(false)]
        public CommunicationObject value_fb_obj;
        [Browsable(false)]
        public CommunicationObject value_obj_r;
        [Browsable(false)]
        public CommunicationObject value_fb_obj_r;
        private GoogleShutterTypeEnum _GoogleDeviceType;
        private AlexaShutterTypeEnum _AlexaDeviceType;
        public override string GetDefaultName()
        {
            return Resources.SysVoiceCShutter.default_name;
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public override bool TryGetTypeByName(string typeName)
        {
            // Roller UI types, plain or with trend line, are the only ones this element can link
            // to.
            List<string> req_types = new List<string>();
            req_types.Add(string.Empty);
            req_types.Add("UIComponents.UIRoller");
            req_types.Add("UIComponents.UIRollerTrendLine");
            return req_types.Contains(typeName);
        }

        [PropertyOrder(3)]
        public GoogleShutterTypeEnum GoogleDeviceType
        {
            get { return this._GoogleDeviceType; }
            set { this._GoogleDeviceType = value; }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(4)]
        public AlexaShutterTypeEnum AlexaDeviceType
        {
            get { return this._AlexaDeviceType; }
            set { this._AlexaDeviceType = value; }
        }
        /// <summary>
        /// New shutters default to SHUTTER for Google and INTERIOR_BLIND for Alexa.
        /// </summary>
        public SysVoiceCShutter() : base()
        {
            this.GoogleDeviceType = GoogleShutterTypeEnum.SHUTTER;
            this.AlexaDeviceType = AlexaShutterTypeEnum.INTERIOR_BLIND;
        }
        public override void updateNode(ref System.Xml.XmlElement node)
        {
            base.updateNode(ref node);
        }

        /// <summary>
        /// After the comm-object indices, the linked object's inverted_use and AbsolutePositioning
        /// are read by reflection and turned into "1" or "0" attributes. They default to false when
        /// no object is linked or the property is missing.
        /// </summary>
        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            base.updateNodeForServer(ref node);
            if(this.move_obj != null)
            node.SetAttribute("move_comm_obj", this.move_obj._index.ToString());
            if (this.stop_obj != null)
                node.SetAttribute("stop_comm_obj", this.stop_obj._index.ToString());
            if (this.value_obj != null)
                node.SetAttribute("value_comm_obj", this.value_obj._index.ToString());
            if (this.value_fb_obj != null)
                node.SetAttribute("value_fb_comm_obj", this.value_fb_obj._index.ToString());
            if (this.value_obj_r != null)
            node.SetAttribute("value_comm_obj_r", this.value_obj_r._index.ToString());
            if (this.value_fb_obj_r != null)
            node.SetAttribute("value_fb_comm_obj_r", this.value_fb_obj_r._index.ToString());
            bool inverted_use = false;
            if (_ref_object != null)
            {
                System.Reflection.PropertyInfo propertyInfo_inverted_use = _ref_object.GetType().GetProperty("inverted_use");
                if (propertyInfo_inverted_use != null)
                {
                    inverted_use = (bool) propertyInfo_inverted_use.GetValue(this._ref_object, null);
                }
            }
            node.SetAttribute("inverted_use", inverted_use ? "1" : "0");
            bool absolutePositioning = false;
            if (_ref_object != null)
            {
                System.Reflection.PropertyInfo propertyInfo_inverted_use = _ref_object.GetType().GetProperty("AbsolutePositioning");
                // The property type is checked before the cast here, so a non-boolean
                // AbsolutePositioning counts as false instead of throwing.
                if (propertyInfo_inverted_use != null && propertyInfo_inverted_use.PropertyType == typeof(Boolean))
                {
                    absolutePositioning = (bool)propertyInfo_inverted_use.GetValue(this._ref_object, null);
                }
            }
            // The lift capability needs both absolute positioning and a value object. For example,
            // AbsolutePositioning true with value_obj null gives "0". Slats mode is always
            // reported as "0".
            node.SetAttribute("alexa_lift_cap", absolutePositioning && this.value_obj != null ? "1" : "0");
            node.SetAttribute("alexa_slats_mode_cap", "0");
        }
        /// <summary>
        /// Reassigning ref_object moves the linked object's back-link to the clone, as in
        /// SysVoiceCLight.Clone.
        /// </summary>
        public SysVoiceCShutter Clone()
        {
            SysVoiceCShutter obj = (SysVoiceCShutter)base.Clone();
            obj.ref_object = this.ref_object;
            obj.parent = this.parent;
            return obj;
        }
    }

    //thermo
    public class SysVoiceCThermo : SysVoiceCElement
    {
        /// <summary>
        /// Thermostat communication objects. Each one is written only when set, as its _index,
        /// under the attribute names used in updateNodeForServer.
        /// </summary>
        [Browsable(false)]
        public CommunicationObject setpoint_obj;
        [Browsable(false)]
        public CommunicationObject setpoint_fb_obj;
        [Browsable(false)]
        public CommunicationObject actual_temp_obj;
        [Browsable(false)]
        public CommunicationObject out_cooling_obj;
        [Browsable(false)]
        public CommunicationObject out_heating_obj;
        [Browsable(false)]
        public CommunicationObject out_for_valve_comm_obj;
        [Browsable(false)]
        public CommunicationObject season_obj;
        /// <summary>
        /// Season group text. It is written as season_knx_group only when it is non-empty.
        /// </summary>
        [Browsable(false)]
        public String season_group;
        [Browsable(false)]
        public CommunicationObject mode_fb_obj;
        [Browsable(false)]
        public CommunicationObject mode_obj;
        [Browsable(false)]
        public bool has_chrono;
        [Browsable(false)]
        public CommunicationObject enable_chrono_obj;
        [Browsable(false)]
        public CommunicationObject enable_chrono_fbobj;
        [Browsable(false)]
        public CommunicationObject enable_dis_obj;
        [Browsable(false)]
        public CommunicationObject enable_dis_fb_obj;
        /// <summary>
        /// Copied from the linked object in afterParentChange and sent to the server only.
        /// </summary>
        [Browsable(false)]
        public int acc_type = 0;
        /// <summary>
        /// Preset values for eco, comfort, night and frost protection. Each is written as an
        /// integer attribute.
        /// </summary>
        [Browsable(false)]
        public int ecoval { get; set; } = 0;
        [Browsable(false)]
        public int comfortval { get; set; } = 0; 
        [Browsable(false)]
        public int nightval { get; set; } = 0;
        [Browsable(false)]
        public int frostprotval { get; set; } = 0;
        [Browsable(false)]
        public bool fanenabled = false;
        [Browsable(false)]
        public CommunicationObject fan_cmd_obj { get; set; }
        [Browsable(false)]
        public CommunicationObject fan_fb_obj { get; set; }
        /// <summary>
        /// List of fan level objects, read through IList and property descriptors in
        /// GetFanLevelsString. fanDataType must unbox to int: 1 selects byte-value levels, and any
        /// other value selects per-level communication objects.
        /// </summary>
        [Browsable(false)]
        public object fan_levels { get; set; }
        [Browsable(false)]
        public object fanDataType { get; set; }
        [Browsable(false)]
        public CommunicationObject fan_mode_fb_obj { get; set; }
        [Browsable(false)]
        public CommunicationObject fan_mode_obj { get; set; }
        /// <summary>
        /// Setpoint range. sp_min and sp_max are written with invariant culture. setpoint_step is
        /// not written by this class.
        /// </summary>
        [Browsable(false)]
        public double setpoint_min = 5.0;
        [Browsable(false)]
        public double setpoint_max = 40.0;
        [Browsable(false)]
        public double setpoint_step = 0.5;
        private GoogleThermostatTypeEnum _GoogleDeviceType;

        public override string GetDefaultName()
        {
            return Resources.SysVoiceCThermo.default_name;
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(3)]
        public GoogleThermostatTypeEnum GoogleDeviceType
        {
            get { return this._GoogleDeviceType; }
            set { this._GoogleDeviceType = value; }
        }

        /// <summary>
        /// New thermostats default to the THERMOSTAT type for Google. There is no Alexa type field.
        /// </summary>
        public SysVoiceCThermo() : base()
        {
            this.GoogleDeviceType = GoogleThermostatTypeEnum.THERMOSTAT;
        }
        /// <summary>
        /// Comfort UI types, plain or with trend line, are the only ones this element can link to.
        /// </summary>
        public override bool TryGetTypeByName(string typeName)
        {
            List<string> req_types = new List<string>();
            req_types.Add(string.Empty);
            req_types.Add("UIComponents.UIComfort");
            req_types.Add("UIComponents.UIComfortTrendLine");
            return req_types.Contains(typeName);
        }
        public override void afterParentChange()
        {
            base.afterParentChange();
            if (_ref_object != null)
            {
                System.Reflection.PropertyInfo propertyInfo_acc = _ref_object.GetType().GetProperty("acc_type");
                if (propertyInfo_acc != null)
                {
                    this.acc_type = (int) propertyInfo_acc.GetValue(this._ref_object, null);
                }
            }
        }

        public override void updateNode(ref System.Xml.XmlElement node)
        {
            base.updateNode(ref node);
        }
        /// <summary>
        /// Reads a boolean public property of the linked object. It returns false when no object is
        /// linked, the property is missing, or the property is not a Boolean, so callers treat all
        /// three the same.
        /// </summary>
        private Boolean GetRefBool(String propertyName)
        {
            if (_ref_object == null) return false;
            System.Reflection.PropertyInfo pInfo = _ref_object.GetType().GetProperty(propertyName);
            if (pInfo == null) return false;
            if (pInfo.PropertyType != typeof(Boolean)) return false;
            return (bool) pInfo.GetValue(this._ref_object, null);
        }

        /// <summary>
        /// Serializes fan levels as the data type followed by "|" and one entry per level. Property
        /// descriptors come from the first item and are reused for the rest, so all items must
        /// share a type. For example, type 0 with one level "Low" on objects 3 and 4 gives
        /// "0|Low&amp;&amp;3&amp;&amp;4|". A null fanDataType returns an empty string.
        /// </summary>
        public string GetFanLevelsString()
        {
            if (fanDataType == null) return "";
            bool isFirst = true;
            PropertyDescriptorCollection properties=null;
            int fanDataTypeValue = (int)fanDataType;
            string res = fanDataTypeValue.ToString()+"|";
            // fan_levels must be non-null and implement IList once fanDataType is set, or this
            // cast and loop fail.
            foreach (object item in (System.Collections.IList) fan_levels)
            {
                if (isFirst)
                {
                    properties = TypeDescriptor.GetProperties(item);
                    isFirst = false;
                }
                string level_name = (string)SysVoiceControl.GetValueFromObject("name", item, properties);
                if(fanDataTypeValue==1)
                {
                    int level_bytevalue = (int)SysVoiceControl.GetValueFromObject("byte_value", item, properties);
                    res += level_name + "&&" + level_bytevalue.ToString() + "|";
                } else
                {
                    int fan_comm_obj_index = (int)SysVoiceControl.GetValueFromObject("fan_comm_obj", item, properties);
                    int fan_fb_comm_obj_index = (int)SysVoiceControl.GetValueFromObject("fan_fb_comm_obj", item, properties);
                    res += level_name + "&&" + fan_comm_obj_index.ToString() + "&&" + fan_fb_comm_obj_index.ToString();
                }
                res += "|";
            }
            return res;
        }
        /// <summary>
        /// Adds presets, fan data, setpoint range, comm-object indices and Alexa capability flags
        /// to the base attributes. fanenabled is written with bool.ToString, giving "True" or
        /// "False" rather than "1" or "0".
        /// </summary>
        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            base.updateNodeForServer(ref node);
            node.SetAttribute("acc_type", acc_type.ToString());
            node.SetAttribute("ecoval", this.ecoval.ToString());
            node.SetAttribute("comfortval", this.comfortval.ToString());
            node.SetAttribute("nightval", this.nightval.ToString());
            node.SetAttribute("frostprotval", this.frostprotval.ToString());
            node.SetAttribute("fanenabled", this.fanenabled.ToString());
            if(this.fan_cmd_obj != null)
            node.SetAttribute("fan_cmd", this.fan_cmd_obj._index.ToString());
            if (this.fan_fb_obj != null)
                node.SetAttribute("fan_fb", this.fan_fb_obj._index.ToString());
            node.SetAttribute("fandata", GetFanLevelsString());
            if (this.setpoint_obj != null)
                node.SetAttribute("setpoint_temp_comm_obj", this.setpoint_obj._index.ToString());
            if (this.setpoint_fb_obj != null)
                node.SetAttribute("setpoint_temp_fb_comm_obj", this.setpoint_fb_obj._index.ToString());
            if (this.actual_temp_obj != null)
                node.SetAttribute("actual_temp_comm_obj", this.actual_temp_obj._index.ToString());
            if (this.mode_obj != null)
                node.SetAttribute("mode_comm_obj", this.mode_obj._index.ToString());
            if (this.mode_fb_obj != null)
                node.SetAttribute("mode_fb_comm_obj", this.mode_fb_obj._index.ToString());
            if (this.enable_dis_obj != null)
                node.SetAttribute("enable_dis_comm_obj", this.enable_dis_obj._index.ToString());
            if (this.enable_dis_fb_obj != null)
                node.SetAttribute("enable_dis_fb_comm_obj", this.enable_dis_fb_obj._index.ToString());
            // Invariant culture keeps the decimal point fixed, so 5.5 is written as "5.5" on any
            // locale.
            node.SetAttribute("sp_min", this.setpoint_min.ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("sp_max", this.setpoint_max.ToString(System.Globalization.CultureInfo.InvariantCulture));
            bool show_state = GetRefBool("use_chrono");
            bool show_mode = GetRefBool("use_extended_interface");
            bool showOnOffSwitch = GetRefBool("showPowerButton");
            // With the extended interface, the power switch depends on having an enable object.
            // Otherwise it follows showPowerButton. The extended power button counts only when
            // there is no enable object.
            bool show_on_off = show_mode ? this.enable_dis_obj != null : showOnOffSwitch;
            bool show_on_off_extended = show_mode && GetRefBool("showPowerButtonExtended") && this.enable_dis_obj == null;
            // For example, with the extended interface, no enable object, showPowerButtonExtended
            // true and a setpoint object: show_on_off is false, show_on_off_extended is true, so
            // thermostat_off is "1" and the state capability falls back to use_chrono alone.
            // Without the extended interface, with showPowerButton true and no setpoint object,
            // thermostat_off is "0" and the state capability becomes "1".
            bool alexa_thermostat_off = this.setpoint_obj != null && (show_on_off || show_on_off_extended);
            node.SetAttribute("alexa_thermostat_off", alexa_thermostat_off ? "1" : "0");
            node.SetAttribute("alexa_state_cap", show_state || (show_on_off && !alexa_thermostat_off) ? "1" : "0");
            node.SetAttribute("alexa_mode_cap", show_mode ? "1" : "0");
            node.SetAttribute("alexa_thermostat_cap", this.setpoint_obj != null ? "1" : "0");
            node.SetAttribute("alexa_range_cap", "0");
            node.SetAttribute("alexa_valve_cap", "0");
            // The valve-open capability is "1" when any heating, cooling or valve output is set.
            // Range and valve capabilities are always "0".
            node.SetAttribute("alexa_valve_open_cap", (this.out_heating_obj != null || this.out_cooling_obj != null || this.out_for_valve_comm_obj!=null) ? "1" : "0");
            if (this.fan_mode_obj != null)
                node.SetAttribute("fan_mode_comm_obj", this.fan_mode_obj._index.ToString());
            if (this.fan_mode_fb_obj != null)
                node.SetAttribute("fan_mode_fb_comm_obj", this.fan_mode_fb_obj._index.ToString());
            if (this.out_cooling_obj != null)
                node.SetAttribute("out_for_cool_comm_obj", this.out_cooling_obj._index.ToString());
            if (this.out_heating_obj != null)
                node.SetAttribute("out_for_heat_comm_obj", this.out_heating_obj._index.ToString());
            if (this.out_for_valve_comm_obj != null)
                node.SetAttribute("out_for_valve_comm_obj", this.out_for_valve_comm_obj._index.ToString());
            if (this.season_obj != null)
                node.SetAttribute("season_comm_obj", this.season_obj._index.ToString());
            if (!String.IsNullOrEmpty(this.season_group))
                node.SetAttribute("season_knx_group", this.season_group);
            node.SetAttribute("has_chrono", this.has_chrono ? "1" : "0");
            if (this.enable_chrono_obj != null)
                node.SetAttribute("enable_chrono_comm_obj", this.enable_chrono_obj._index.ToString());
            if (this.enable_chrono_fbobj != null)
                node.SetAttribute("enable_chrono_comm_fbobj", this.enable_chrono_fbobj._index.ToString());
        }
        /// <summary>
        /// Parent is set before ref_object here, unlike the other Clone methods. The setter still
        /// moves the linked object's back-link to the clone.
        /// </summary>
        public SysVoiceCThermo Clone()
        {
            SysVoiceCThermo obj = (SysVoiceCThermo)base.Clone();
            obj.parent = this.parent;
            obj.ref_object = this.ref_object;
            return obj;
        }
    }

    //scene
    public class SysVoiceCScene : SysVoiceCElement
    {
        /// <summary>
        /// Scene object and scene-name object, written as main_comm_obj and name_comm_obj when set.
        /// </summary>
        public CommunicationObject main_obj;
        public CommunicationObject name_obj;
        public override string GetDefaultName()
        {
            return Resources.SysVoiceCScene.default_name;
        }

        public SysVoiceCScene() : base()
        {
        }
        /// <summary>
        /// Scenery UI types, plain or with trend line, are the only ones this element can link to.
        /// </summary>
        public override bool TryGetTypeByName(string typeName)
        {
            List<string> req_types = new List<string>();
            req_types.Add(string.Empty);
            req_types.Add("UIComponents.UIScenery");
            req_types.Add("UIComponents.UISceneryTrendLine");
            return req_types.Contains(typeName);
        }

        public override void updateNode(ref System.Xml.XmlElement node)
        {
            base.updateNode(ref node);
        }

        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            base.updateNodeForServer(ref node);
            if(this.main_obj != null)
            node.SetAttribute("main_comm_obj", this.main_obj._index.ToString());
            if (this.name_obj != null)
                node.SetAttribute("name_comm_obj", this.name_obj._index.ToString());
        }
        public SysVoiceCScene Clone()
        {
            SysVoiceCScene obj = (SysVoiceCScene)base.Clone();
            obj.ref_object = this.ref_object;
            obj.parent = this.parent;
            return obj;
        }
    }

    //blind
    public class SysVoiceCBlind : SysVoiceCElement
    {
        /// <summary>
        /// Blind adds only a default name and Clone. The object picker therefore uses the base type
        /// list.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysVoiceCBlind.default_name;
        }

        /// <summary>
        /// Reassigning ref_object moves the linked object's back-link to the clone.
        /// </summary>
        public SysVoiceCBlind Clone()
        {
            SysVoiceCBlind obj = (SysVoiceCBlind)base.Clone();
            obj.ref_object = this.ref_object;
            obj.parent = this.parent;
            return obj;
        }

        public SysVoiceCBlind() : base()
        {
        }
    }

    /// <summary>
    /// Shows the linked object in the property grid by its public _name field. A null object shows
    /// "None", and an object without that field shows "Unknown". Other target types go to the base
    /// converter.
    /// </summary>
    public class SysVoiceCRefObjTypeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
        object value, Type destinationType)
        {
            // A null destination type is rejected before any comparison, as TypeConverter callers
            // expect.
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if (destinationType == typeof(string))
            {
                if(value != null)
                {
                    System.Reflection.FieldInfo _nameField = value.GetType().GetField("_name");
                    if(_nameField != null)
                    {
                        // A null _name value would throw on ToString, so linked objects are
                        // expected to have a name set.
                        return _nameField.GetValue(value).ToString();
                    } else
                    {
                        return "Unknown";
                    }
                } else
                {
                    return "None";
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Modal picker for ref_object. It opens an ObjectFinder tree filtered to the element's
    /// accepted UI types, excluding pages, popup items and groups.
    /// </summary>
    public class SysVoiceCRefObjectEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be a SysVoiceCElement. Grids showing other objects would fail
            // this cast.
            SysVoiceCElement oSource = (SysVoiceCElement)context.Instance;
            var reqObjs = commonDefs.GetUIObjectNamesFunc(null);
            Type[] selectedTypes = oSource.GetSelectedTypeByGroup();
            string[] types = selectedTypes.Select(selector => selector.FullName).ToArray();
            string[] excTypes = new string[] { "UIComponents.Pagina_class", "UIComponents.PopupItem", "UIComponents.UIGroups.UIGroup" };
            ObjectFinder oFind = new ObjectFinder(false, true, types.Except(excTypes).ToArray(), null);
            oFind.TurnStandardView(true, true, true);
            oFind.BuildFullTreeView(true, null);
            oFind.Text = "Select object";
            // Preselects the current link so the dialog opens on it.
            oFind.selectedObject = oSource.ref_object;

            // On OK, the path and, if blank, the name are set directly. The returned object is
            // then assigned by the grid through the ref_object setter, which handles the
            // back-links. On cancel, the original value is returned unchanged.
            if (oFind.ShowDialog() == DialogResult.OK)
            {
                value = oFind.selectedObject;
                oSource.ref_obj_path = oFind.selectedPath;
                if (String.IsNullOrWhiteSpace(oSource.name))
                {
                    oSource.name = oFind.selectedName;
                }
            }
            return value;
        }
    }

}
