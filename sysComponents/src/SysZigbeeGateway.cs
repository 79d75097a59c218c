/*
 * Models a Zigbee gateway component stored in an XML node, keeping three things: known devices,
 * lights and analog values. It loads each of these from child elements, and it rewrites the
 * matching element whenever a collection is replaced or saved. During communication-object
 * generation, every light and analog gets a UI datapoint, and those routed through the gateway
 * also get KNX group objects. A second pass then writes the elements, with the indices of those
 * objects, into the given output node, so generateCommunicationObj must run before
 * generateCommunicationObjPost. JSON-bound classes describe devices, a helper flattens their
 * exposes into reported properties, and editor and converter classes connect all of this to the
 * property grid.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using sysComponents.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Xml;
using Utils;

namespace sysComponents
{
    [UIComponentPriority(10, 175, 1, true, true)]
    public class SysZigbeeGateway : SysGenericObj
    {
        /// <summary>
        /// Assigned only in init, and only when TryGetSysCompInstance succeeds; otherwise it stays
        /// null, and the editor hands it to the configuration form as it is.
        /// </summary>
        [Browsable(false)]
        public SysZigbeeGatewayServerCall ServerRequest { get; set; }

        /// <summary>
        /// Returns the live list rather than a copy; the device converter reads it for its choices,
        /// and edits reach the XML only after SaveDevicesToXml is called.
        /// </summary>
        [Browsable(false)]
        public List<ZigbeeDeviceInfo> devices { get { return _devices; } }

        /// <summary>
        /// Persisted as the storage_id attribute of the component node so the value survives
        /// reloads.
        /// </summary>
        private string _storage_id = "";
        private List<ZigbeeDeviceInfo> _devices = new List<ZigbeeDeviceInfo>();
        /// <summary>
        /// Keyed by each element's index, so two elements with the same index cannot both be kept.
        /// </summary>
        private Dictionary<int, ZigbeeLight> _lights = new Dictionary<int, ZigbeeLight>();
        private Dictionary<int, ZigbeeAnalog> _analogs = new Dictionary<int, ZigbeeAnalog>();
        public SysZigbeeGateway()
        {
        }
        /// <summary>
        /// Walks the exposes tree depth-first, recursing through every features array, and collects
        /// each distinct property name once in first-seen order, with Id and Name both set to it.
        /// For example,
        /// [{property:"state"},{features:[{property:"brightness"},{property:"state"}]}] yields
        /// state, then brightness. A null array yields an empty list.
        /// </summary>
        public static List<ZigbeeReportedProperty> ExtractReportedProperties(JArray exposes)
        {
            var list = new List<ZigbeeReportedProperty>();
            void AddProp(JToken expose)
            {
                // A container without a property of its own adds nothing, but its features are
                // still visited below.
                string prop = expose["property"]?.ToString();
                // Duplicates are detected by Id with ordinal string comparison, so "State" and
                // "state" are both kept.
                if (!string.IsNullOrEmpty(prop) && !list.Any(r => r.Id == prop))
                    list.Add(new ZigbeeReportedProperty { Id = prop, Name = prop });
                if (expose["features"] is JArray jarray)
                    foreach (var t in jarray) AddProp(t);
            }
            if (exposes == null) return list;
            foreach (var expose in exposes) { AddProp(expose); }
            return list;
        }
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            XmlElement node = (XmlElement)XmlCfg;
            // A missing attribute and an empty one both end with a generated id that is written
            // back to the node.
            if (node.Attributes["storage_id"] != null)
                _storage_id = node.Attributes["storage_id"].Value;
            else
            {
                _storage_id = Utils.Utilities.GenerateId();
                node.SetAttribute("storage_id", _storage_id);
            }
            // Needed because an attribute that is present but empty passes the first check
            // unchanged.
            if (_storage_id == "")
            {
                _storage_id = Utils.Utilities.GenerateId();
                node.SetAttribute("storage_id", _storage_id);
            }

            if (TryGetSysCompInstance(out var sysComp))
                ServerRequest = new SysZigbeeGatewayServerCall(sysComp);

            // Only direct children named exactly "Device" are read; comments, text and other
            // elements are skipped by the name test.
            XmlNode Devices = XmlCfg["Devices"];
            if (Devices != null)
                foreach (XmlNode node_device in Devices.ChildNodes)
                    if (node_device.Name == "Device")
                    {
                        var deviceInfo = new ZigbeeDeviceInfo();
                        deviceInfo.init(node_device);
                        _devices.Add(deviceInfo);
                    }

            var lightsNode = XmlCfg["Lights"];
            if (lightsNode != null)
                foreach (XmlNode lnode in lightsNode.ChildNodes)
                    if (lnode.Name == "Light")
                    {
                        var light = new ZigbeeLight();
                        // Parent is assigned before init, so it is already set while init and any
                        // updateProperties override run.
                        light.parent = this;
                        light.init(lnode);
                        // A later Light with the same index replaces the earlier one instead of
                        // raising an error.
                        _lights[light.index] = light;
                    }

            var analogsNode = XmlCfg["AnalogValues"];
            if (analogsNode != null)
                foreach (XmlNode anode in analogsNode.ChildNodes)
                    if (anode.Name == "AnalogValue")
                    {
                        var analog = new ZigbeeAnalog();
                        analog.parent = this;
                        analog.init(anode);
                        _analogs[analog.index] = analog;
                    }
        }
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }
        /// <summary>
        /// The getter always returns a fixed resource text and the setter ignores input; the
        /// property exists only to show the editor button that opens the configuration form.
        /// </summary>
        [Browsable(true), PropertyOrder(10), Editor(typeof(SysZigbeeGatewayEditor), typeof(UITypeEditor))]
        public string OpenConfigForm
        {
            get { return sysComponents.Resources.SysZigbeeGateway.OpenConfigFormText; }
            set { }
        }
        [Browsable(true), PropertyOrder(20), Editor(typeof(ZigbeeLightCollectionEditor), typeof(UITypeEditor))]
        public Dictionary<int, ZigbeeLight> lights { get { return _lights; } set { _lights = value; SaveLightsToXml(); } }
        [Browsable(true), PropertyOrder(21), Editor(typeof(ZigbeeAnalogCollectionEditor), typeof(UITypeEditor))]
        public Dictionary<int, ZigbeeAnalog> analogs { get { return _analogs; } set { _analogs = value; SaveAnalogsToXml(); } }
        /// <summary>
        /// Rebuilds the Devices element from scratch, with one Device child per list entry in list
        /// order, creating the element if it is missing; nothing happens while my_node is null.
        /// </summary>
        public void SaveDevicesToXml()
        {
            if (my_node == null) return;
            var node = (XmlElement)my_node;
            XmlDocument doc = node.OwnerDocument;
            XmlNode devices = node["Devices"];
            if (devices == null) { devices = doc.CreateElement("Devices"); node.AppendChild(devices); }
            // RemoveAll clears attributes as well as children, so nothing from the previous
            // content survives.
            devices.RemoveAll();
            foreach (var d in _devices)
            {
                XmlElement el = doc.CreateElement("Device");
                d.updateNode(ref el);
                devices.AppendChild(el);
            }
        }
        private void SaveLightsToXml()
        {
            if (my_node == null) return;
            var node = (XmlElement)my_node;
            XmlDocument doc = node.OwnerDocument;
            XmlNode lightsNode = node["Lights"];
            if (lightsNode == null) { lightsNode = doc.CreateElement("Lights"); node.AppendChild(lightsNode); }
            // Children are written in the dictionary's enumeration order, not sorted by index.
            lightsNode.RemoveAll();
            foreach (var l in _lights.Values)
            {
                XmlElement el = doc.CreateElement("Light");
                l.updateNode(ref el);
                lightsNode.AppendChild(el);
            }
        }
        private void SaveAnalogsToXml()
        {
            if (my_node == null) return;
            var node = (XmlElement)my_node;
            XmlDocument doc = node.OwnerDocument;
            XmlNode analogsNode = node["AnalogValues"];
            if (analogsNode == null) { analogsNode = doc.CreateElement("AnalogValues"); node.AppendChild(analogsNode); }
            analogsNode.RemoveAll();
            foreach (var a in _analogs.Values)
            {
                XmlElement el = doc.CreateElement("AnalogValue");
                a.updateNode(ref el);
                analogsNode.AppendChild(el);
            }
        }
        /// <summary>
        /// Processes all lights and then all analogs. For each one, it first nulls every field
        /// whose name ends in comm_obj, so no reference survives from an earlier run. It then
        /// appends a UI datapoint and, only when use_gateway is set, adds its KNX group objects. It
        /// returns false at the first group that fails, and objects already appended stay in
        /// comm_objects.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            foreach (var light in _lights.Values)
            {
                // Reflection covers public and non-public instance fields of the runtime type,
                // which includes the public _ui_comm_obj declared in ZigbeeElement.
                foreach (var field in light.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                {
                    if (field.Name.EndsWith("comm_obj"))
                        field.SetValue(light, null);
                }

                light._ui_comm_obj = new CommunicationObject();
                light._ui_comm_obj._type = CommunicationObject.ObjType.Datapoint;
                // ArrayList.Add returns the new position, so with five objects already present the
                // datapoint gets index 5.
                light._ui_comm_obj._index = comm_objects.Add(light._ui_comm_obj);

                if (!light.use_gateway)
                    continue;

                if (!AddKnxGroupCommObj(light.knx_on_off_group, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, (o) => { light._knx_on_off_comm_obj = o; }))
                    return false;

                // A dimmer needs two more group objects after on/off: one for the value group and
                // one for the dimm group.
                if (light.isDimmer())
                {
                    if (!AddKnxGroupCommObj(light.knx_value_group, CommunicationObject.ObjFunctionType.dimm, comm_objects, ets_coll, (o) => { light._knx_value_comm_obj = o; }))
                        return false;

                    if (!AddKnxGroupCommObj(light.knx_dimm_group, CommunicationObject.ObjFunctionType.Brightness, comm_objects, ets_coll, (o) => { light._knx_dimm_comm_obj = o; }))
                        return false;
                }
            }

            foreach (var analog in _analogs.Values)
            {
                foreach (var field in analog.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                {
                    if (field.Name.EndsWith("comm_obj"))
                        field.SetValue(analog, null);
                }

                analog._ui_comm_obj = new CommunicationObject();
                analog._ui_comm_obj._type = CommunicationObject.ObjType.Datapoint;
                analog._ui_comm_obj._index = comm_objects.Add(analog._ui_comm_obj);

                if (!analog.use_gateway)
                    continue;

                if (!AddKnxGroupCommObj(analog.knx_value_group, CommunicationObject.ObjFunctionType.Value, comm_objects, ets_coll, (o) => { analog._knx_value_comm_obj = o; }))
                    return false;
            }

            return true;
        }
        /// <summary>
        /// An absent group or one with no addresses counts as success and assigns nothing. The
        /// first address creates the main object and passes it to assign; each further address is
        /// given main as its target and must return that same object. For example, groups [A, B, C]
        /// produce main from A, then B and C must each return main, or the method returns false.
        /// </summary>
        private bool AddKnxGroupCommObj(KnxReadGroup group, CommunicationObject.ObjFunctionType funct_type, ArrayList comm_objects, Hashtable ets_coll, Action<CommunicationObject> assign)
        {
            if (group == null || group.groups.Count == 0)
                return true;
            // The last argument tells whether more addresses follow: one address passes false, two
            // or more pass true.
            var main = GenericComponent.KnxGroupIntoCommObjExt(this, group.groups[0].RawAddress, group.groups[0].ToString(), true, funct_type, comm_objects, ets_coll, null, group.groups.Count > 1);
            if (main == null)
                return false;
            assign(main);
            for (int i = 1; i < group.groups.Count; i++)
                if (GenericComponent.KnxGroupIntoCommObjExt(this, group.groups[i].RawAddress, group.groups[i].ToString(), true, funct_type, comm_objects, ets_coll, main, true) != main)
                    return false;
            return true;
        }
        /// <summary>
        /// Writes into the supplied oggetto node, not my_node, using updateNodeForServer so the
        /// comm-object indices assigned by generateCommunicationObj are included; devices are not
        /// written here.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            var node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            XmlNode lightsNode = oggetto["Lights"];
            if (lightsNode == null) { lightsNode = doc.CreateElement("Lights"); oggetto.AppendChild(lightsNode); }
            lightsNode.RemoveAll();
            foreach (var l in _lights.Values)
            {
                XmlElement elem = doc.CreateElement("Light");
                l.updateNodeForServer(ref elem);
                lightsNode.AppendChild(elem);
            }

            XmlNode analogsNode = oggetto["AnalogValues"];
            if (analogsNode == null) { analogsNode = doc.CreateElement("AnalogValues"); oggetto.AppendChild(analogsNode); }
            analogsNode.RemoveAll();
            foreach (var a in _analogs.Values)
            {
                XmlElement elem = doc.CreateElement("AnalogValue");
                a.updateNodeForServer(ref elem);
                analogsNode.AppendChild(elem);
            }
        }
    }
    /// <summary>
    /// A modal editor that opens the configuration form on the gateway. It returns the incoming
    /// value unchanged, so any changes come only from the form acting on the gateway object.
    /// </summary>
    public class SysZigbeeGatewayEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The cast relies on the editor being attached to a SysZigbeeGateway property, as the
            // OpenConfigForm attribute does.
            var gateway = (SysZigbeeGateway)context.Instance;
            using (var form = new ZigbeeConfiguration(gateway.ServerRequest, gateway))
            {
                form.ShowDialog();
            }
            return value;
        }
    }
    /// <summary>
    /// The JSON names differ from the property names in places: model_id maps to Model and
    /// manufacturer maps to Vendor.
    /// </summary>
    public class ZigbeeDevice
    {
        [JsonProperty("ieee_address")] public string IeeeAddress { get; set; }
        [JsonProperty("friendly_name")] public string FriendlyName { get; set; }
        [JsonProperty("type")] public string Type { get; set; }
        [JsonProperty("model_id")] public string Model { get; set; }
        [JsonProperty("manufacturer")] public string Vendor { get; set; }
        [JsonProperty("interview_completed")] public bool InterviewCompleted { get; set; }
        [JsonProperty("interviewing")] public bool Interviewing { get; set; }
        [JsonProperty("supported")] public bool Supported { get; set; }
        [JsonProperty("disabled")] public bool Disabled { get; set; }
        [JsonProperty("definition")] public ZigbeeDefinition Definition { get; set; }
    }
    public class ZigbeeDefinition
    {
        [JsonProperty("model")] public string Model { get; set; }
        [JsonProperty("vendor")] public string Vendor { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        /// <summary>
        /// Kept as raw JSON so ExtractReportedProperties can walk its nested features.
        /// </summary>
        [JsonProperty("exposes")] public JArray Exposes { get; set; }
        [JsonProperty("options")] public JArray Options { get; set; }
        [JsonProperty("supports_ota")] public bool SupportsOta { get; set; }
    }
    public class ZigbeeReportedProperty
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The "Id:Name" form is also the per-entry storage format that ZigbeeDeviceInfo writes and
        /// parses.
        /// </summary>
        public override string ToString() { return Id + ":" + Name; }
    }
    public class ZigbeeDeviceInfo
    {
        public string IeeeAddress { get; set; }
        public List<ZigbeeReportedProperty> ReportedProperties { get; set; } = new List<ZigbeeReportedProperty>();
        public string Name { get; set; }
        public void init(XmlNode node)
        {
            var el = (XmlElement)node;
            IeeeAddress = el.GetAttribute("ieee_address");
            Name = el.GetAttribute("name");
            ReportedProperties = new List<ZigbeeReportedProperty>();
            // Entries are separated by '|', and each entry is id:name. "state:State|brightness"
            // gives (state, State) and (brightness, brightness). An entry with more than one
            // colon, such as "x:a:b", becomes one property with Id and Name both "x:a:b".
            string rp = el.GetAttribute("reported_property");
            if (!string.IsNullOrEmpty(rp))
                foreach (string entry in rp.Split('|'))
                    if (!string.IsNullOrEmpty(entry))
                    {
                        var parts = entry.Split(':');
                        ReportedProperties.Add(parts.Length == 2
                            ? new ZigbeeReportedProperty { Id = parts[0], Name = parts[1] }
                            : new ZigbeeReportedProperty { Id = entry, Name = entry });
                    }
        }
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("ieee_address", IeeeAddress ?? "");
            node.SetAttribute("name", Name ?? "");
            // Joins ZigbeeReportedProperty.ToString results, the inverse of the parsing in init.
            node.SetAttribute("reported_property", ReportedProperties != null
                ? string.Join("|", ReportedProperties.Select(p => p.ToString()))
                : "");
        }
        /// <summary>
        /// Shows the name with the address in parentheses, for example "Lamp (A1)", or the bare
        /// address when the name is empty.
        /// </summary>
        public override string ToString() { return string.IsNullOrEmpty(Name) ? IeeeAddress : Name + " (" + IeeeAddress + ")"; }
    }
    /// <summary>
    /// The property-grid dropdown lists the parent gateway's device addresses; values outside the
    /// list are allowed because the list is not exclusive. Addresses are shown as device text and
    /// are turned back into addresses when parsed.
    /// </summary>
    public class ZigbeeDeviceConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return false; }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context?.Instance is ZigbeeElement el && el.parent != null)
                return new StandardValuesCollection(el.parent.devices.Select(d => d.IeeeAddress).ToList());
            return new StandardValuesCollection(new List<string>());
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // An address that matches no known device falls through to the base conversion, which
            // shows the raw string.
            if (destinationType == typeof(string) && value is string ieee)
            {
                if (context?.Instance is ZigbeeElement el && el.parent != null)
                {
                    var info = el.parent.devices.FirstOrDefault(d => d.IeeeAddress == ieee);
                    if (info != null) return info.ToString();
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string s)
            {
                if (context?.Instance is ZigbeeElement el && el.parent != null)
                {
                    // Accepts either the display text or a raw address. Unknown text is stored
                    // as typed.
                    var info = el.parent.devices.FirstOrDefault(d => d.ToString() == s || d.IeeeAddress == s);
                    if (info != null) return info.IeeeAddress;
                }
                return s;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
    public class ZigbeeElement : CollectibleObject
    {
        /// <summary>
        /// Key under which the gateway stores this element in its lights or analogs dictionary.
        /// </summary>
        protected int _index;
        protected bool _use_gateway = false;
        [JsonIgnore]
        public CommunicationObject _ui_comm_obj;
        /// <summary>
        /// Not assigned in this class; updateNodeForServer writes it only when something else has
        /// set it.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _main_comm_object;

        public bool used_in_ui = false;

        public override string GetDefaultName() { return null; }

        [Browsable(false), JsonIgnore]
        public SysZigbeeGateway parent { get; set; }
        [Browsable(false)]
        public int index { get { return _index; } set { _index = value; } }

        [Browsable(true), PropertyOrder(1)]
        public virtual string name { get { return _name; } set { _name = value; } }
        protected string _name = "";

        [Browsable(true), PropertyOrder(2), TypeConverter(typeof(ZigbeeDeviceConverter))]
        public string selected_device { get { return _selected_device; } set { _selected_device = value; } }
        protected string _selected_device = "";

        [Browsable(true), TypeConverter(typeof(MyBoolConverter)), PropertyOrder(90)]
        public bool use_gateway { get { return _use_gateway; } set { _use_gateway = value; updateProperties(); } }

        public ZigbeeElement()
        {
            _name = sysComponents.Resources.ZigbeeElement.DeviceLabel;
        }
        public virtual void updateProperties() { }
        public virtual void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            // A missing or non-numeric index leaves the current value, 0 for a new element, so two
            // such elements both land on key 0 and the later one replaces the earlier.
            if (int.TryParse(el.GetAttribute("index"), out int idx)) _index = idx;
            // GetAttribute returns an empty string for a missing attribute, so the default label
            // from the constructor is overwritten with "".
            _name = el.GetAttribute("name");
            _selected_device = el.GetAttribute("selected_device");
            string gw = el.GetAttribute("use_gateway");
            // Only "1" or "True" mean true and any other text means false; a missing attribute
            // keeps the current value.
            if (!string.IsNullOrEmpty(gw)) _use_gateway = gw == "1" || gw == bool.TrueString;
            // Runs after every attribute is loaded, so overrides see the final state.
            updateProperties();
        }
        public virtual void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("name", _name ?? "");
            node.SetAttribute("selected_device", _selected_device ?? "");
            // Written as "1" or "0", which init reads back.
            node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
        }
        /// <summary>
        /// Writes the normal attributes, then adds the list indices of the communication objects
        /// that exist.
        /// </summary>
        public virtual void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if (_main_comm_object != null) node.SetAttribute("main_comm_obj", _main_comm_object._index.ToString());
            if (_ui_comm_obj != null) node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
        }
        public ZigbeeElement Clone() { return (ZigbeeElement)base.Clone(); }
    }
}
