/*
 * Describes a Zigbee analog value that can be mapped to KNX group addresses, together with a
 * property-grid converter for choosing which reported property it reads. ZigbeeAnalog loads its
 * reported property, KNX data type and two group addresses from XML in init and writes them back
 * in updateNode. updateNodeForServer adds the communication object index only when use_gateway is
 * set, and updateProperties shows the KNX fields only in that case too. The converter offers the
 * reported properties of the device selected on the parent gateway and turns typed text back into
 * a property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Resources;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Utils;

namespace sysComponents
{
    public class ZigbeeAnalog : ZigbeeElement
    {
        #region Data

        /// <summary>
        /// Starts as an empty property so the grid has a value before init runs; init replaces it.
        /// </summary>
        private ZigbeeReportedProperty _reported_property = new ZigbeeReportedProperty();
        private SysLogValueType _knx_data_type;

        // Communication objects
        private KnxReadGroup _knx_value_group;
        private KnxWriteGroup _knx_value_fb_group;

        /// <summary>
        /// This field is set from outside, and only its _index is used here, written for the
        /// server; JsonIgnore keeps it out of JSON.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _knx_value_comm_obj;

        #endregion

        public override string GetDefaultName()
        {
            return Resources.ZigbeeAnalog.default_name;
        }

        #region Constructor and destructor

        public ZigbeeAnalog()
        {
            // These default groups are used until init reads addresses from XML, and init builds
            // the same defaults again whenever an attribute is empty.
            _knx_value_group = new KnxReadGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
        }

        #endregion

        #region XML

        /// <summary>
        /// Shown in the grid through ZigbeeReportedPropertiesConverter, which lists the selected
        /// device's properties but also accepts free text.
        /// </summary>
        [Browsable(true),
         TypeConverter(typeof(ZigbeeReportedPropertiesConverter)),
         PropertyOrder(3)]
        public ZigbeeReportedProperty reported_property
        {
            get { return _reported_property; }
            set { _reported_property = value; }
        }

        public override void init(XmlNode node)
        {
            base.init(node);

            var xmlElement = (XmlElement)node;

            // Reported property
            string attr3 = xmlElement.GetAttribute("reported_property");
            // The attribute is split on ':', and exactly two parts give Id and Name, so "12:temp"
            // yields Id "12" and Name "temp". One part, or three parts as in "a:b:c", puts the
            // whole text into both fields. A missing attribute comes back from GetAttribute as
            // empty, so both fields become empty.
            string[] parts = (attr3 ?? "").Split(':');
            _reported_property = parts.Length == 2
                ? new ZigbeeReportedProperty { Id = parts[0], Name = parts[1] }
                : new ZigbeeReportedProperty { Id = attr3, Name = attr3 };

            // KNX data type
            _knx_data_type = xmlElement.GetAttributeAsEnum<SysLogValueType>("knx_data_type", default(SysLogValueType));

            // Communication objects
            string attr = xmlElement.GetAttribute("knx_value_group");
            // An empty or missing address gives the default group; otherwise the group is built
            // from the attribute text.
            _knx_value_group = !string.IsNullOrEmpty(attr) ? new KnxReadGroup(true, attr) : new KnxReadGroup(true);

            attr = xmlElement.GetAttribute("knx_value_fb_group");
            _knx_value_fb_group = !string.IsNullOrEmpty(attr) ? new KnxWriteGroup(true, attr) : new KnxWriteGroup(true);

            // Runs last so that property visibility reflects the values just loaded.
            updateProperties();
        }

        public override void updateProperties()
        {
            base.updateProperties();

            // The three KNX fields are visible only when use_gateway is true.
            SetPropertyVisibility("knx_data_type", use_gateway);
            SetPropertyVisibility("knx_value_group", use_gateway);
            SetPropertyVisibility("knx_value_fb_group", use_gateway);
        }

        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);

            // A null reported property is written as an empty attribute.
            node.SetAttribute("reported_property", _reported_property?.ToString() ?? "");
            node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());
            // init never reads knx_data_type_knx back; it is derived on every save from the data
            // type through SysReportValue.TelTypeFromLogValue and written as an int.
            node.SetAttribute("knx_data_type_knx", ((int)SysReportValue.TelTypeFromLogValue(_knx_data_type)).ToString());

            // A group that has been set to null through its property is skipped instead of
            // written.
            if (_knx_value_group != null)
            {
                node.SetAttribute("knx_value_group", _knx_value_group.ToString());
            }
            if (_knx_value_fb_group != null)
            {
                node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
            }
        }

        public override void updateNodeForServer(ref XmlElement node)
        {
            base.updateNodeForServer(ref node);

            // Without use_gateway, nothing beyond the base attributes goes to the server.
            if (!use_gateway)
            {
                return;
            }

            if (_knx_value_comm_obj != null)
            {
                // The server gets the communication object's index under value_comm_obj, but only
                // once an object has been assigned.
                node.SetAttribute("value_comm_obj", _knx_value_comm_obj._index.ToString());
            }
        }

        #endregion

        #region Properties

        // KNX parameters

        [Browsable(true),
         PropertyOrder(101),
         TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType knx_data_type
        {
            get { return _knx_data_type; }
            // Every change to the data type refreshes property visibility.
            set
            {
                _knx_data_type = value;
                updateProperties();
            }
        }

        // KNX groups

        [Browsable(true),
         PropertyOrder(102),
         Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
         TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_value_group
        {
            get { return _knx_value_group; }
            set { _knx_value_group = value; }
        }

        [Browsable(true),
         PropertyOrder(103),
         Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
         TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_value_fb_group
        {
            get { return _knx_value_fb_group; }
            set { _knx_value_fb_group = value; }
        }

        #endregion

        #region Clone

        /// <summary>
        /// Takes the base clone and assigns the data type and both groups onto it; the
        /// communication object and the reported property are not assigned here.
        /// </summary>
        public ZigbeeAnalog Clone()
        {
            var new_device = (ZigbeeAnalog)base.Clone();

            new_device._knx_data_type = _knx_data_type;
            new_device.knx_value_group = knx_value_group;
            new_device.knx_value_fb_group = knx_value_fb_group;

            return new_device;
        }

        #endregion
    }

    /// <summary>
    /// Lets the grid offer a drop-down of reported properties while still accepting free text,
    /// because GetStandardValuesExclusive returns false.
    /// </summary>
    public class ZigbeeReportedPropertiesConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list comes from the parent gateway's device whose IeeeAddress equals
            // selected_device. No parent, no selection, no matching device or a null list all give
            // an empty list.
            object instance = context?.Instance;
            if (instance is ZigbeeAnalog analog && analog.parent != null && !string.IsNullOrEmpty(analog.selected_device))
            {
                var dev = analog.parent.devices.FirstOrDefault(d => d.IeeeAddress == analog.selected_device);
                if (dev?.ReportedProperties != null)
                {
                    return new StandardValuesCollection(dev.ReportedProperties);
                }
            }

            return new StandardValuesCollection(
                new List<ZigbeeReportedProperty>());
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ZigbeeReportedProperty p)
            {
                // A property is shown by its Name, and a null Name shows as empty text.
                return p.Name ?? "";
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Typed text is matched by Name against the selected device's properties, and the
            // first match is returned as it is. If nothing matches, a new property is made with
            // the text as both Id and Name, so "temp" gives Id "temp".
            if (value is string str && context?.Instance is ZigbeeAnalog analog && analog.parent != null && !string.IsNullOrEmpty(analog.selected_device))
            {
                // recupera proprietà esistente se c'è
                var dev = analog.parent.devices.FirstOrDefault(d => d.IeeeAddress == analog.selected_device);
                var prop = dev?.ReportedProperties?.FirstOrDefault(p => p.Name == str);
                if (prop != null) return prop;

                // fallback: crea "manuale"
                return new ZigbeeReportedProperty
                {
                    Id = str,
                    Name = str
                };
            }

            // Without a parent or a selected device, the string is handed to the base
            // TypeConverter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
