/*
 * Defines an analog sensor element for a smart home gateway, together with the property-grid
 * editors and converters used for it and for related hub objects. SysGWSmartHomeAnalog loads its
 * reported property, KNX data type and KNX group addresses from XML in init and writes them back
 * in updateNode; updateNodeForServer adds communication-object indexes. Its reported_property is
 * chosen from a per-device list that propertyList reads from the parent hub, and
 * SysGWSmartHomeReportedPropertiesConverter turns that list into a dropdown and maps between the
 * stored AnalogValue and its Name. The other editors and converters reach the hub through
 * context.Instance, either by casting or by reflection, and either open a GWSmartHomeViewer dialog
 * or render hub fields. LoadcontrollerMonitoredChannelWrapper holds one monitored channel id with
 * a range-checked nominal consumption.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Zenbeto.HappyHome20.ObjModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Utils;
using sysComponents.Resources;
using UndoMethods;

namespace sysComponents
{
    /// <summary>
    /// Standalone definition for analog sensors
    /// </summary>
    public class SysGWSmartHomeAnalog : SysGWSmartHomeElement
    {
        /// <summary>
        /// The property the sensor reports, held as an Id/Name pair. It is cleared whenever the
        /// selected device changes, because the valid choices come from that device's list.
        /// </summary>
        private AnalogValue _reported_property;
        private String _channelReported;
        /// <summary>
        /// Value type used on the KNX side. updateNode stores it both as its own integer and as the
        /// telegram type derived from it.
        /// </summary>
        private SysLogValueType _knx_data_type;
        /// <summary>
        /// Group address the value is sent on. init and the constructor always create an instance,
        /// so it is non-null unless a caller assigns null through the property.
        /// </summary>
        private commComponents.KnxReadGroup _knx_value_group;
        /// <summary>
        /// Feedback group address, created the same way as _knx_value_group and written to XML only
        /// when non-null.
        /// </summary>
        private commComponents.KnxWriteGroup _knx_value_fb_group;
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _knx_value_comm_obj;
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _value_fb_comm_obj;
        public XmlElement XmlElement;
        public override string GetDefaultName()
        {
            return Resources.SysGWSmartHomeAnalog.default_name;
        }

        /// <summary>
        /// Starts with empty KNX groups and an empty AnalogValue, then fills the selectable
        /// function list. init later replaces all of these when the element is loaded from XML.
        /// </summary>
        public SysGWSmartHomeAnalog()
        {
            //knx
            _knx_value_group = new commComponents.KnxReadGroup(true);
            _knx_value_fb_group = new commComponents.KnxWriteGroup(true);
            //hh
            _channelReported = null;
            _reported_property = new AnalogValue();
            // Subscribing here means that any later device change clears reported_property, so a
            // property id from one device cannot stay attached to another device.
            SelectedDeviceChanged += SysGWSmartHomeAnalog_SelectedDeviceChanged;
            updateSelectable();
        }

        private void SysGWSmartHomeAnalog_SelectedDeviceChanged(object sender, EventArgs e)
        {
            // Goes through the property setter, which only stores the value, so after a device
            // switch the grid shows no reported property until the user picks one from the new
            // device's list.
            reported_property = null;
        }

        /// <summary>
        /// Reads the state that updateNode writes. base.init runs first so the inherited state,
        /// including use_gateway, is in place before updateProperties uses it at the end.
        /// </summary>
        public override void init(XmlNode node)
        {
            base.init(node);
            XmlElement xml = (XmlElement)node;
            String loader_reported_property = xml.GetAttributeAsString("reported_property");
            // The stored attribute is parsed as an Id:Name pair. For example "id7:Humidity" gives
            // Id "id7" and Name "Humidity".
            var reported_property_array = loader_reported_property.Split(':');
            _reported_property = new AnalogValue();
            // Any string without exactly one colon, such as "a:b:c" (three parts) or "temp" (one
            // part), is kept whole as both Id and Name.
            if (reported_property_array != null && reported_property_array.Length == 2)
            {
                _reported_property.Id = reported_property_array[0];
                _reported_property.Name = reported_property_array[1];
            }
            else
            {
                _reported_property.Id = loader_reported_property;
                _reported_property.Name = loader_reported_property;
            }

            // A missing or unreadable attribute falls back to SysLogValueType.NONE.
            _knx_data_type = xml.GetAttributeAsEnum("knx_data_type", SysLogValueType.NONE);

            // knx
            string groupAddress = xml.GetAttributeAsString("knx_value_group");
            // An empty or missing address gives an unassigned group rather than null, so
            // updateNode still writes the attribute.
            if (!String.IsNullOrEmpty(groupAddress))
            {
                _knx_value_group = new commComponents.KnxReadGroup(true, groupAddress);
            }
            else
            {
                _knx_value_group = new commComponents.KnxReadGroup(true);
            }
            groupAddress = xml.GetAttributeAsString("knx_value_fb_group");
            if (!String.IsNullOrEmpty(groupAddress))
            {
                _knx_value_fb_group = new commComponents.KnxWriteGroup(true, groupAddress);
            }
            else
            {
                _knx_value_fb_group = new commComponents.KnxWriteGroup(true);
            }

            // updateSelectable and then updateProperties run again so the function list and
            // property visibility match the loaded state.
            updateSelectable();
            updateProperties();
        }

        /// <summary>
        /// The KNX fields are shown only when use_gateway is set; reported_property is always
        /// shown.
        /// </summary>
        public override void updateProperties()
        {
            SetPropertyVisibility("knx_data_type", use_gateway);
            SetPropertyVisibility("knx_value_group", use_gateway);
            SetPropertyVisibility("knx_value_fb_group", use_gateway);
            SetPropertyVisibility("reported_property", true);
        }
        /// <summary>
        /// Enables every value of the Functions enum. GWSmartHomeObjectEditor reads the enabled
        /// functions through reflection and passes them to the channel viewer.
        /// </summary>
        private void updateSelectable()
        {
            _enabled_functions = Enum.GetValues(typeof(Functions)).Cast<Functions>().ToList();
        }

        /// <summary>
        /// Writes the counterpart of init. The reported property is written with
        /// AnalogValue.ToString, and init splits that value on ':' when it reads it back.
        /// </summary>
        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);

            if (_reported_property != null)
            {
                node.SetAttribute("reported_property", _reported_property.ToString());
            }
            node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());
            // Adds the telegram type derived from the data type, so both the logical type and the
            // KNX type are stored as integers.
            node.SetAttribute("knx_data_type_knx", ((int)SysReportValue.TelTypeFromLogValue(_knx_data_type)).ToString());
            // knx
            if (_knx_value_group != null)
            {
                node.SetAttribute("knx_value_group", _knx_value_group.ToString());
            }
            if (_knx_value_fb_group != null)
            {
                node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
            }

        }
        /// <summary>
        /// Adds server-only attributes on top of the base node: the numeric indexes of the linked
        /// communication objects, not the objects themselves.
        /// </summary>
        public override void updateNodeForServer(ref XmlElement node)
        {
            base.updateNodeForServer(ref node);

            if (_value_fb_comm_obj != null)
            {
                node.SetAttribute("value_fb_comm_obj", _value_fb_comm_obj._index.ToString());
            }
            if (use_gateway && _knx_value_comm_obj != null)
            {
                node.SetAttribute("value_comm_obj", _knx_value_comm_obj._index.ToString());
            }
        }
        public String getDescription()
        {
            return Resources.SysGWSmartHomeAnalog.object_description;
        }
        /// <summary>
        /// Changing the data type re-applies property visibility through updateProperties.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(101)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public commComponents.SysLogValueType knx_data_type
        {
            get { return _knx_data_type; }
            set
            {
                _knx_data_type = value;
                updateProperties();
            }
        }

        /// <summary>
        /// reported_property a ReportedProperty
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(31)]
        [TypeConverter(typeof(SysGWSmartHomeReportedPropertiesConverter))]
        public AnalogValue reported_property
        {
            get
            {
                return _reported_property;
            }
            set
            {
                _reported_property = value;
            }
        }

        /// <summary>
        /// Name of the current reported property, or null when none is set. It is hidden from the
        /// grid and from JSON.
        /// </summary>
        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        public String reported_property_value
        {
            get
            {
                return _reported_property?.Name;
            }
        }

        /// <summary>
        /// Choices for reported_property: the parent hub's list for selected_device. It returns
        /// null when no device is selected or the hub has no entry for that device, and the
        /// converter then shows no dropdown.
        /// </summary>
        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        public List<AnalogValue> propertyList
        {
            get
            {
                if (selected_device != null)
                {
                    return parent.reported_properties.ContainsKey(selected_device) ? parent.reported_properties[selected_device] : null;
                }
                else 
                {
                    return null;
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(102)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup knx_value_group
        {
            get { return _knx_value_group; }
            set { _knx_value_group = value; }
        }
        [Browsable(true)]
        [PropertyOrder(103)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup knx_value_fb_group
        {
            get { return _knx_value_fb_group; }
            set { _knx_value_fb_group = value; }
        }
        
        /// <summary>
        /// Copies this class's own KNX data type and group settings on top of base.Clone. The group
        /// objects are assigned by reference, so the clone and the original share the same group
        /// instances.
        /// </summary>
        public SysGWSmartHomeAnalog Clone()
        {
            SysGWSmartHomeAnalog myClone = (SysGWSmartHomeAnalog)base.Clone();
            // HappyHome
            myClone._channelReported = _channelReported;
            // knx
            myClone.knx_data_type = knx_data_type;
            myClone.knx_value_group = knx_value_group;
            myClone.knx_value_fb_group = knx_value_fb_group;
            return myClone;
        }
    }

    /// <summary>
    /// Convert ReportedProperties to a displayed string
    /// </summary>
    public class SysGWSmartHomeReportedPropertiesConverter : TypeConverter
    {
        /// <summary>
        /// Holds the list fetched by the most recent GetStandardValuesSupported or
        /// GetStandardValues call. ConvertTo fetches the list of its own context instead.
        /// </summary>
        private List<AnalogValue> m_list;

        /// <summary>
        /// Get the current analog sensor instance from the PropertyGrid context.
        /// </summary>
        /// <param name="context">The type descriptor context.</param>
        /// <returns>The current analog sensor instance, or null if not found.</returns>
        private static SysGWSmartHomeAnalog GetAnalog(ITypeDescriptorContext context)
        {
            // With several objects selected, the grid passes an object[] as Instance. Only the
            // first element is used, so the dropdown reflects the first selected sensor.
            object instance = context?.Instance;
            var instanceArray = instance as object[];
            if (instanceArray != null && instanceArray.Length > 0)
                instance = instanceArray[0];
            return instance as SysGWSmartHomeAnalog;
        }

        /// <summary>
        /// Resolve the reported properties list from a TypeConverter context.
        /// </summary>
        /// <param name="context">The type descriptor context.</param>
        /// <returns>The device-specific ReportedProperties list, or null if not found.</returns>
        private static List<AnalogValue> GetList(ITypeDescriptorContext context)
        {
            return GetAnalog(context)?.propertyList;
        }

        /// <summary>
        /// Return true if the values of ReportedProperties object must be displayed as a dropdown list
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Fetches the list again on each call, so the dropdown follows the current device. A
            // missing list turns the dropdown off.
            m_list = GetList(context);
            return m_list != null;
        }

        /// <summary>
        /// Return true for an exclusive list
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Restricts the value to the listed entries, so the user picks from the list instead
            // of typing free text.
            return true;
        }

        /// <summary>
        /// Return the Standard List
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            m_list = GetList(context);
            // A null or empty list still yields a valid, empty collection rather than null.
            if (m_list == null || m_list.Count == 0)
            {
                return new StandardValuesCollection(new object[0]);
            }
            return new StandardValuesCollection(m_list);
        }

        /// <summary>
        /// Manage the conversion from reported_property to a string as Name
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Builds the display text for an AnalogValue. With a device list available, the value's Id
        /// is looked up in that list and the list entry's current Name is shown.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                var list = GetList(context);
                if (list != null)
                {
                    if (value is AnalogValue val)
                    {
                        // Matching is by Id only. A stored value whose Id is not in the device's
                        // list, for example one kept from another device, is shown as an empty
                        // string.
                        var property = list.FirstOrDefault(f => f.Id == val.Id);
                        if (property != null)
                        {
                            return property.Name;
                        }
                        return string.Empty;
                    }
                }
                else
                {
                    // Without a list, the stored Name is shown as it is, so a value loaded from
                    // XML still displays before any device list exists.
                    if (value is AnalogValue property)
                    {
                        return property.Name;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }

            }
            // Reached for non-string targets, and also when a list exists but the value is not an
            // AnalogValue.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Manage the reverse conversion from string as Name to reported_property
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Convert from String to reported_property for display purpose
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Maps the chosen text back to the list entry by an exact, case-sensitive Name match.
            // It returns null when there is no list or no entry matches, and that null becomes the
            // new property value.
            if (value is string name)
            {
                var propertyList = GetList(context);
                if (propertyList == null)
                {
                    return null;
                }

                return propertyList.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Definition Field for Analog as Editor
    /// </summary>
    public class SysGWSmartHomeAnalogCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the hub's analog dictionary through a modal collection editor that works on
        /// clones. The dictionary is replaced only when the dialog returns OK; otherwise the
        /// original value is returned unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Assumes the edited property belongs to a SysGWSmartHomeHub; the cast throws for any
            // other instance.
            SysGWSmartHomeHub parent = (SysGWSmartHomeHub)context.Instance;

            // Create a CollectionEditorPlus. We will use this collection editor in a bunch of HappyHome's editors. We need this editor to undo/redo actions made inside
            CollectionEditorPlus myForm = new CollectionEditorPlus();
            myForm.SetObjType(typeof(SysGWSmartHomeAnalog));
            myForm.SetObjParent(parent);


            // Obviously, this is our Collection Dictionary
            var analogCollection = (Dictionary<int, SysGWSmartHomeAnalog>)value;

            myForm.getTextDel = getTextForObject;
            // Sets the editor's limit on the number of analog elements to 1000.
            myForm.max_elements = 1000;

            //create a copy of the collection
            UndoRedoManager.Instance().saveStackCondition();
            myForm.my_list = new List<SysGWSmartHomeAnalog>();
            foreach (var obj in analogCollection.Values)
            {
                // The dialog edits clones, so cancelling leaves the original elements untouched.
                // Each clone is re-parented to the hub so its propertyList can find the hub's
                // reported properties.
                var add = obj.Clone();
                add.parent = parent;
                myForm.my_list.Add(add);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            // Save a snapshot of current state
            UndoRedoManager.Instance().saveStackCondition();

            myForm.Populate();
            // Update the collection editor title
            myForm.Text = Resources.SysGWSmartHomeAnalog.editor_title;

            if (myForm.ShowDialog() == DialogResult.OK)
            {
                // Rebuilds the dictionary keyed by each element's index. Two elements with the
                // same index make Dictionary.Add throw an ArgumentException.
                analogCollection = new Dictionary<int, SysGWSmartHomeAnalog>();
                foreach (SysGWSmartHomeAnalog ld in myForm.my_list)
                {
                    analogCollection.Add(ld.index, ld);
                }
                value = analogCollection; //return the collection
            }

            // After editing the collection, we restore the previous actions snapshot
            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        /// <summary>
        /// Label for an element in the editor list: its name, or the generic analog label when the
        /// name is null or empty.
        /// </summary>
        public string getTextForObject(Object obj)
        {
            SysGWSmartHomeAnalog myObj = (SysGWSmartHomeAnalog)obj;
            if (myObj.name != null && myObj.name != String.Empty)
                return myObj.name;
            else
                return Resources.SysGWSmartHomeHub.analog;
        }
    }

    /*
     * converts the id of a Smart Home device channel to its display name (it works for every Element extending SysGWSmartHomeElement class)
     */
    public class GWSmartHomeFunctionChannelConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Turns a stored channel id into display text. A null value gives an empty string and
        /// non-string targets go to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (destinationType != typeof(string))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }

            // The hub is found by reflection through a GatewayGWSmartHomeHub property, so this
            // converter works for any instance type that exposes one.
            var instanceType = context.Instance.GetType();
            var hubProperty = instanceType.GetProperty("GatewayGWSmartHomeHub");
            var hub = hubProperty == null ? null : (SysGWSmartHomeHub)hubProperty.GetValue(context.Instance, null);

            // Without a loaded hub configuration, the raw id is shown unchanged.
            if (hub?.GatewayHub == null)
            {
                return value;
            }

            // For analog sensors the reported property name is passed to the formatter; for other
            // types it is null. When the formatter returns null, the missing-channel label is
            // shown.
            var reportedPropertyName = (context.Instance as SysGWSmartHomeAnalog)?.reported_property?.Name;
            return SysGWSmartHomeUtility.FormatChannelDisplayName(value.ToString(), hub.GatewayHub, reportedPropertyName) ?? Resources.SysGWSmartHomeCustomLanguages.channelMissing;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Accepts a string only if it is the Id of a FunctionChannel in the hub's configuration
        /// and returns that Id. The input is matched as an id, not as a display name, and anything
        /// else gives null.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var instanceType = context.Instance.GetType();
            var label = instanceType.GetProperty("GatewayGWSmartHomeHub");
            if (value == null || !(value is string) || label == null)
            {
                return null;
            }
            var controller = (SysGWSmartHomeHub)label.GetValue(context.Instance, null);
            if (controller == null || controller.GatewayHub == null)
            {
                return null;
            }

            var channel = controller.GatewayHub.Channels.OfType<FunctionChannel>().FirstOrDefault(c => c.Id == value.ToString());
            if (channel != null)
            {
                return channel.Id;
            }
            return null;
        }
    }

    /*
     * opens page selection for Smart Home devices channels (it works for every Element extending SysGWSmartHomeElement class)
     */
    public class GWSmartHomeObjectEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Opens the channel picker for the instance's hub. It returns the chosen channel's Id on
        /// selection and the old value on cancel, and returns null when the instance has no hub
        /// property or the hub is null.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var instanceType = context.Instance.GetType();
            var label = instanceType.GetProperty("GatewayGWSmartHomeHub");
            if (label != null)
            {
                var controller = (SysGWSmartHomeHub)label.GetValue(context.Instance, null);
                if (controller != null)
                {
                    // Without a loaded configuration, only a warning is shown and the value is
                    // kept.
                    if (controller.GatewayHub == null)
                    {
                        MessageBox.Show(Resources.SysGWSmartHomeCustomLanguages.configurationNotFound, Resources.SysGWSmartHomeCustomLanguages.configurationNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return value;
                    }

                    GWSmartHomeViewer win = new GWSmartHomeViewer(controller);

                    // Limits the picker to the instance's enabled_functions, read by reflection,
                    // when the type exposes that property.
                    var functionsProperty = instanceType.GetProperty("enabled_functions");
                    if (functionsProperty != null)
                    {
                        var enabledFunctions = (List<Functions>)functionsProperty.GetValue(context.Instance, null);
                        win.enabled_functions = enabledFunctions;
                    }

                    if (value != null)
                    {
                        // Preselects the current channel by Id; an id that is not found leaves no
                        // selection.
                        win.selected_channel = controller.GatewayHub?.Channels.OfType<FunctionChannel>().FirstOrDefault(c => c.Id == value.ToString());
                    }

                    // The batteryless option is turned on only for analog sensors.
                    if (context.Instance is SysGWSmartHomeAnalog)
                    {
                        win.showBatteryless = true;
                    }

                    win.showGWSmartHomeDialog(true, null, null);

                    if (win.ExitCommand == SysGWSmartHomeUtility.ExitStatus.Selected)
                    {
                        return win.selected_channel.Id;
                    }
                    return value;
                }
            }
            return null;
        }
    }

    /*
     * opens page selection for SysGWSmartHomeHub object
     */
    public class GWSmartHomeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Opens the hub viewer for the hub itself, with only TOGGLE enabled and false as the first
        /// argument, where the channel editors pass true. It returns the hub's name whatever the
        /// dialog outcome.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGWSmartHomeHub instance = (SysGWSmartHomeHub)context.Instance;
            GWSmartHomeViewer win = new GWSmartHomeViewer(instance);
            win.enabled_functions = new List<Functions>() { Functions.TOGGLE };
            win.showGWSmartHomeDialog(false, null, null);
            return instance.name;
        }
    }

    /*
     * Converts the name of a GWSmartHomeHub into device properties' Name field
     */
    public class GWSmartHomeNameConverter : TypeConverter
    {
        /// <summary>
        /// Reports no conversions, yet ConvertTo still supplies the display text, falling back to
        /// the generic hub label when the name is empty.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            SysGWSmartHomeHub instance = (SysGWSmartHomeHub)context.Instance;
            if (!String.IsNullOrEmpty(instance.name))
            {
                return instance.name;
            }
            else
            {
                return Resources.SysGWSmartHomeHub.label;
            }
        }

        /// <summary>
        /// Text editing of the name is offered only when the hub's load_type is LOCAL; ConvertFrom
        /// passes the string through unchanged.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            SysGWSmartHomeHub instance = (SysGWSmartHomeHub)context.Instance;
            return instance.load_type == SysGWSmartHomeLoadType.LOCAL;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value;
        }
    }

    /*
     * Converts the hubIdentifier of a GWSmartHomeHub into device properties' Mac Address field
     */
    public class GWSmartHomeEditorConverter : TypeConverter
    {
        /// <summary>
        /// Display-only converter: it shows the hub identifier, or a not-loaded label when the
        /// identifier is empty, and reports that it cannot convert from text, so the field is not
        /// text-editable.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            SysGWSmartHomeHub instance = (SysGWSmartHomeHub)context.Instance;
            if (!String.IsNullOrEmpty(instance.hubIdentifier))
            {
                return instance.hubIdentifier;
            }
            else
            {
                return Resources.SysGWSmartHomeCustomLanguages.configNotLoaded;
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value;
        }

    }

    /*
     * opens page selection for a FunctionChannel
     */
    public class GWSmartHomeMonitoredChannelsEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Picks an on/off channel for a monitored-channel wrapper, using the wrapper's parent as
        /// the hub; the cast throws if the parent is not a SysGWSmartHomeHub.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var instance = (LoadcontrollerMonitoredChannelWrapper)context.Instance;
            var gateway = (SysGWSmartHomeHub)instance.parent;

            var win = new GWSmartHomeViewer(gateway);
            // The viewer is given only the on/off channels as candidates.
            var candidateChannels = win.getOnOffChannels();

            if (value != null)
            {
                win.selected_channel = gateway.GatewayHub?.Channels.OfType<FunctionChannel>().FirstOrDefault(c => c.Id == value.ToString());
            }

            win.showGWSmartHomeDialog(true, candidateChannels, null);

            // The wrapper's name is set from whatever channel the viewer holds after it closes,
            // even if the exit status is not Selected, and becomes null when no channel is held.
            instance.name = win.selected_channel?.Description;

            if (win.ExitCommand == SysGWSmartHomeUtility.ExitStatus.Selected)
            {
                return win.selected_channel.Id;
            }
            return value;
        }
    }

    /// <summary>
    /// Definition Field for LinkedChannels structure
    /// </summary>
    public class LinkedChannels : GlobalizedObject
    {
        /// <summary>
        /// the parent Element who "owns" this object
        /// </summary>
        public object parent;

        /// <summary>
        /// list of candidate channels that can be selected as linked channels
        /// </summary>
        public List<FunctionChannel> candidateChannels;

        /// <summary>
        /// Selected channels to link
        /// </summary>
        public List<string> linkedChannels;

        /// <summary>
        /// Copies references only, so the clone shares its parent and both lists with the original;
        /// changing a list through one changes it for both.
        /// </summary>
        public LinkedChannels Clone()
        {
            LinkedChannels myClone = (LinkedChannels)base.Clone();
            myClone.parent = parent;
            myClone.candidateChannels = candidateChannels;
            myClone.linkedChannels = linkedChannels;

            return myClone;
        }

        /// <summary>
        /// Shows a fixed localized label instead of the list contents.
        /// </summary>
        public override string ToString()
        {
            return Resources.SysGWSmartHomeCustomLanguages.selectedLinkedChannels;
        }
    }

    /// <summary>
    /// Container for a monitored channel
    /// </summary>
    public class LoadcontrollerMonitoredChannelWrapper : CollectibleObject
    {
        private object _parent;

        private string _name;
        private int _index;
        private string _channel;
        private double _nominalConsumption;

        public override string GetDefaultName()
        {
            return Resources.LoadcontrollerMonitoredChannelWrapper.default_name;
        }


        /// <summary>
        /// Consumption starts at 1, the lower bound of the allowed 1 to 9999 range, so a new
        /// wrapper starts with a valid value.
        /// </summary>
        public LoadcontrollerMonitoredChannelWrapper()
        {
            _name = Resources.LoadcontrollerMonitoredChannelWrapper.default_name;
            _nominalConsumption = 1;
        }

        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        public object parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(false)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(1)]
        [Editor(typeof(GWSmartHomeMonitoredChannelsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GWSmartHomeFunctionChannelConverter))]
        public string ChannelId
        {
            get { return _channel; }
            set { _channel = value; }
        }

        [Browsable(true)]
        [PropertyOrder(4)]
        [RangeValidation(1d, 9999d)]
        public double LoadNominalConsumption
        {
            get { return _nominalConsumption; }
            set
            {
                // The value is checked against the RangeValidation attribute on this property
                // before it is stored.
                RangeValidate.doValidate(this, "LoadNominalConsumption", value);
                _nominalConsumption = value;
            }
        }

        public override String ToString()
        {
            // Invariant culture keeps the decimal point fixed, so 2.5 is always written as "2.5"
            // and never "2,5".
            return _nominalConsumption.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Copies the fields through the public properties, so the consumption passes through range
        /// validation again on the clone.
        /// </summary>
        public LoadcontrollerMonitoredChannelWrapper Clone()
        {
            LoadcontrollerMonitoredChannelWrapper myClone = (LoadcontrollerMonitoredChannelWrapper)base.Clone();
            // HappyHome
            myClone.parent = parent;
            myClone.name = name;
            myClone.ChannelId = ChannelId;
            myClone.LoadNominalConsumption = LoadNominalConsumption;
            return myClone;
        }
    }
}
