/*
 * Models one channel of a smart-home gateway hub as an object that is edited in a property grid
 * and stored as XML. The element holds the gateway channel id it is bound to (selected_device),
 * the use_gateway flag, and the communication objects that link it to the server. Setting
 * use_gateway or selected_device, and loading through init, all end in the virtual
 * updateProperties, which subclasses override to show or hide grid properties. updateNode writes
 * the configuration attributes, and updateNodeForServer writes the same attributes plus
 * communication object indices. generateCommunicationObjForStatus finds a communication object
 * field by its name through reflection, and creates and registers the object when the field is
 * empty.
 */
using commComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Xml;
using Utils;

namespace sysComponents {
    public class SysGWSmartHomeElement : GlobalizedPropertyGrid.CollectibleObject {
        /// <summary>
        /// Backing field for index; init reads it straight from the XML and updateNode writes it
        /// back.
        /// </summary>
        private int _index;
        /// <summary>
        /// Written as ui_comm_obj by updateNodeForServer, and only when assigned; kept out of JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _ui_comm_obj = null;
        public bool used_in_ui = false;
        /// <summary>
        /// Written as main_comm_obj for the server; readMainCommObjFromXml recreates it with only
        /// its index filled in.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _main_comm_object = null;
        /// <summary>
        /// Single backing field behind both parent and GatewayGWSmartHomeHub.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public SysGWSmartHomeHub _parent = null;
        /// <summary>
        /// The constructor sets this to an empty list and subclass constructors may replace it;
        /// Clone gives the copy this same list instance.
        /// </summary>
        public List<Zenbeto.HappyHome20.ObjModel.Functions> _enabled_functions = null;
        // <summary>
        //      This is the default name that is shown during insertion
        // </summary>
        public override string GetDefaultName() {
            // Null means the base element offers no default name at insertion; SysGWSmartHomeLight
            // overrides this.
            return null;
        }
        /// <summary>
        ///     Index of element
        /// </summary>
        [IgnoreGridView]
        [System.ComponentModel.Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(0)]
        public int index {
            get { return _index; }
            set { this._index = value; }
        }

        private string _selected_device;
        /// <summary>
        ///     Element name, displayed in the configurator main list
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [GlobalizedPropertyGrid.PropertyOrder(1)]
        public string name {
            get {
                // Falls back to the resource description when no device is selected or when the
                // formatter returns null.
                if (this._selected_device != null) {
                    string analogName = null;
                    // For an analog element with a reported property, that property's name is also
                    // passed to the formatter.
                    SysGWSmartHomeAnalog analogMe = this as SysGWSmartHomeAnalog;
                    if (analogMe != null && analogMe.reported_property != null)
                        analogName = analogMe.reported_property.Name;
                    string dispName = SysGWSmartHomeUtility.FormatChannelDisplayName(
                        this._selected_device, this.GatewayGWSmartHomeHub?.GatewayHub, analogName);
                    if (dispName != null)
                        return dispName;
                }
                return Resources.SysGWSmartHomeElement.object_description;
            }
        }

        /// <summary>
        ///     Enabled SWL HH Functions based on selected device type
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.ComponentModel.Browsable(false)]
        [IgnoreGridView]
        public List<Zenbeto.HappyHome20.ObjModel.Functions> enabled_functions {
            get { return this._enabled_functions; }
            set { this._enabled_functions = value; }
        }

        private bool _use_gateway;
        /// <summary>
        ///     Use gateway enabled
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(90)]
        public bool use_gateway {
            get { return this._use_gateway; }
            set { 
                // The field is stored before updateProperties runs, so overrides see the new value
                // when they decide visibility.
                this._use_gateway = value;
                updateProperties();
            }
        }
        
        /// <summary>
        ///     Parent
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(1000)]
        [Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public SysGWSmartHomeHub parent {
            get { return this._parent; }
            set { this._parent = value; }
        }
        
        /// <summary>
        ///     GatewayHub, for common use of logic, eg. properties update
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.ComponentModel.Browsable(false)]
        [IgnoreGridView]
        public SysGWSmartHomeHub GatewayGWSmartHomeHub {
            // Alias of parent: both properties read and write _parent, so setting either one
            // changes both.
            get { return this._parent; }
            set { this._parent = value; }
        }

        /// <summary>
        ///     GwDevice selected Property
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        [System.ComponentModel.Editor(typeof(GWSmartHomeObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(GWSmartHomeFunctionChannelConverter))]
        public string selected_device {
            get { return this._selected_device; }
            set {
                // Order matters: the field is set first, so handlers of SelectedDeviceChanged and
                // then updateProperties both see the new id.
                this._selected_device = value;
                SelectedDeviceChanged?.Invoke(this, EventArgs.Empty);
                updateProperties();
            }
        }
        public event EventHandler SelectedDeviceChanged;

        /// <summary>
        /// Runs before any subclass constructor, so a subclass can replace this empty list with its
        /// own functions.
        /// </summary>
        public SysGWSmartHomeElement() {
            enabled_functions = new List<Zenbeto.HappyHome20.ObjModel.Functions>();
        }

        /// <summary>
        /// Empty hook, called from the use_gateway and selected_device setters and at the end of
        /// init.
        /// </summary>
        public virtual void updateProperties() {
        }

        /// <summary>
        /// use_gateway is written as "1" or "0"; selected_device is left out when null, so a reload
        /// keeps the field null.
        /// </summary>
        public virtual void updateNode(ref XmlElement node) {
            node.SetAttribute("index", this.index.ToString());
            node.SetAttribute("use_gateway", this.use_gateway ? "1" : "0");
            if (this._selected_device != null)
                node.SetAttribute("selected_device", this._selected_device.ToString());
        }

        /// <summary>
        /// Calls updateNode first, so the server node holds every configuration attribute plus the
        /// indices of any assigned communication objects.
        /// </summary>
        public virtual void updateNodeForServer(ref XmlElement node) {
            updateNode(ref node);
            if (this._main_comm_object != null)
                node.SetAttribute("main_comm_obj", this._main_comm_object._index.ToString());
            if (this._ui_comm_obj != null)
                node.SetAttribute("ui_comm_obj", this._ui_comm_obj._index.ToString());
        }

        public virtual void init(XmlNode node) {
            XmlElement elem = (XmlElement)node;
            // int.Parse throws when the index attribute is missing (GetAttribute returns an empty
            // string) or is not a number.
            this._index = int.Parse(elem.GetAttribute("index"));
            string _use_gateway = "";
            _use_gateway = elem.GetAttribute("use_gateway");
            // A missing use_gateway attribute leaves the current value; "1" or "True" (what
            // true.ToString() gives) means true, and any other text, including lowercase "true",
            // means false.
            if (!string.IsNullOrEmpty(_use_gateway))
                this._use_gateway = (_use_gateway == "1" || _use_gateway == true.ToString()) ? true : false;
            string selected_device;
            // The type-specific attributes below are checked after selected_device, so any that is
            // present overrides it, and the last one present wins. Each is removed from the
            // caller's node and written again as selected_device, so this changes the XML passed
            // in.
            if (elem.GetAttributeAsString("selected_device", out selected_device)) {
                this._selected_device = selected_device;
            }
            string selected_light;
            if (elem.GetAttributeAsString("selected_light", out selected_light)) {
                this._selected_device = selected_light;
                elem.RemoveAttribute("selected_light");
                elem.SetAttribute("selected_device", selected_light.ToString());
            }
            string selected_thermostat;
            if (elem.GetAttributeAsString("selected_thermostat", out selected_thermostat)) {
                this._selected_device = selected_thermostat;
                elem.RemoveAttribute("selected_thermostat");
                elem.SetAttribute("selected_device", selected_thermostat.ToString());
            }
            string selected_shutter;
            if (elem.GetAttributeAsString("selected_shutter", out selected_shutter)) {
                this._selected_device = selected_shutter;
                elem.RemoveAttribute("selected_shutter");
                elem.SetAttribute("selected_device", selected_shutter.ToString());
            }
            string selected_analog;
            if (elem.GetAttributeAsString("selected_analog", out selected_analog)) {
                this._selected_device = selected_analog;
                elem.RemoveAttribute("selected_analog");
                elem.SetAttribute("selected_device", selected_analog.ToString());
            }
            // Fields are set directly rather than through setters, so SelectedDeviceChanged is not
            // raised during loading; visibility is refreshed once here instead.
            updateProperties();
        }

        /// <summary>
        /// Read Main CommObj from Xml into object attribute(for server usage)
        /// </summary>
        /// <param name="node"></param>
        public void readMainCommObjFromXml(XmlNode node) {
            XmlElement elem = (XmlElement)node;
            int ind = -1;
            // Only when GetAttributeAsInt reports success is a bare CommunicationObject created,
            // holding only the index; otherwise the field keeps its value.
            if (elem.GetAttributeAsInt("main_comm_obj", out ind, -1)) {
                this._main_comm_object = new CommunicationObject();
                this._main_comm_object._index = ind;
            }
        }

        /// <summary>
        ///     Ask to object for its CommObj (if exist in Xml)
        /// </summary>
        /// <param name="comm_obj_name">
        ///     Attribute name in XML responsible for the CommObj
        /// </param>
        /// <param name="comm_objects">
        ///     List of all CommObjs from comm_objects node in XML
        /// </param>
        /// <param name="ets_coll">
        ///     all ets group addresses
        /// </param>
        /// <returns></returns>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll) {
            // comm_obj_name is the name of a field on the runtime type, for example
            // "_ui_comm_obj"; public and non-public instance fields are both searched.
            FieldInfo runtimeField = this.GetType().GetField(comm_obj_name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (runtimeField != null) {
                CommunicationObject comm_obj = (CommunicationObject)runtimeField.GetValue(this);
                // Created lazily: ArrayList.Add returns the new position, so with 3 entries
                // already in comm_objects the new object gets _index 3. Storing it back in the
                // field means later calls return the same instance and add no duplicate.
                if (comm_obj == null) {
                    comm_obj = new CommunicationObject();
                    comm_obj._type = CommunicationObject.ObjType.sysGWSmartHomeStatus;
                    comm_obj._index = comm_objects.Add(comm_obj);
                    runtimeField.SetValue(this, comm_obj);
                }
                return comm_obj;
            }
            else {
                // An unknown field name returns null and adds nothing to comm_objects.
                return null;
            }
        }

        public SysGWSmartHomeElement Clone() {
            // After base.Clone, these fields are copied explicitly; the parent and the
            // enabled-functions list are shared with the source, not duplicated.
            var clone = (SysGWSmartHomeElement)base.Clone();
            clone._parent = this._parent;
            clone._selected_device = this._selected_device;
            clone._use_gateway = this._use_gateway;
            clone._enabled_functions = this._enabled_functions;
            return clone;
        }
    }
}
