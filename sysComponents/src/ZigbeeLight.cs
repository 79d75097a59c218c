/*
 * Describes a Zigbee light that can be linked to KNX through three read groups and two write
 * groups, with a ZigbeeLightType such as on_off or dimmer. init loads the light type and the five
 * group addresses from XML, and updateNode writes them all back. updateNodeForServer adds the
 * indexes of up to three communication objects, only when use_gateway is set. updateProperties
 * hides every KNX field without use_gateway, and hides the value and dimm groups unless the light
 * is a dimmer. The light_type setter calls it, so the grid follows type changes.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Utils;

namespace sysComponents
{
    public class ZigbeeLight : ZigbeeElement
    {
        #region Data

        /// <summary>
        /// The light type decides isDimmer and so which groups the grid shows; init defaults it to
        /// on_off.
        /// </summary>
        private ZigbeeLightType _light_type;

        // Communication objects
        private KnxReadGroup _knx_on_off_group;
        private KnxReadGroup _knx_value_group;
        private KnxReadGroup _knx_dimm_group;
        private KnxWriteGroup _knx_on_off_fb_group;
        private KnxWriteGroup _knx_value_fb_group;

        /// <summary>
        /// These objects are set from outside and never read from XML. Only their _index values are
        /// written for the server, and JsonIgnore keeps them out of JSON.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _knx_on_off_comm_obj;
        [JsonIgnore]
        public CommunicationObject _knx_value_comm_obj;
        [JsonIgnore]
        public CommunicationObject _knx_dimm_comm_obj;

        #endregion

        public override string GetDefaultName()
        {
            return Resources.ZigbeeLight.default_name;
        }

        #region Constructor

        public ZigbeeLight()
        {
            // These default groups are used until init runs, and init rebuilds the same defaults
            // for every empty attribute.
            _knx_on_off_group = new KnxReadGroup(true);
            _knx_value_group = new KnxReadGroup(true);
            _knx_dimm_group = new KnxReadGroup(true);
            _knx_on_off_fb_group = new KnxWriteGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
        }

        #endregion

        #region Methods

        public bool isDimmer()
        {
            // Only the dimmer type counts, so any other ZigbeeLightType value is treated as not
            // dimmable.
            return _light_type == ZigbeeLightType.dimmer;
        }

        #endregion

        #region XML

        public override void init(XmlNode node)
        {
            base.init(node);

            var xmlElement = (XmlElement)node;

            // Light type
            _light_type = xmlElement.GetAttributeAsEnum<ZigbeeLightType>("light_type", ZigbeeLightType.on_off);

            // Communication objects
            string attr = xmlElement.GetAttribute("knx_on_off_group");
            // An empty or missing attribute gives the default group; otherwise the group is built
            // from the attribute text.
            _knx_on_off_group = !string.IsNullOrEmpty(attr) ? new KnxReadGroup(true, attr) : new KnxReadGroup(true);

            attr = xmlElement.GetAttribute("knx_value_group");
            _knx_value_group = !string.IsNullOrEmpty(attr) ? new KnxReadGroup(true, attr) : new KnxReadGroup(true);

            attr = xmlElement.GetAttribute("knx_dimm_group");
            _knx_dimm_group = !string.IsNullOrEmpty(attr) ? new KnxReadGroup(true, attr) : new KnxReadGroup(true);

            attr = xmlElement.GetAttribute("knx_on_off_fb_group");
            _knx_on_off_fb_group = !string.IsNullOrEmpty(attr) ? new KnxWriteGroup(true, attr) : new KnxWriteGroup(true);

            attr = xmlElement.GetAttribute("knx_value_fb_group");
            _knx_value_fb_group = !string.IsNullOrEmpty(attr) ? new KnxWriteGroup(true, attr) : new KnxWriteGroup(true);

            // Runs after every field has been loaded, so visibility matches the loaded light type.
            updateProperties();
        }

        public override void updateProperties()
        {
            base.updateProperties();

            SetPropertyVisibility("light_type", use_gateway);
            SetPropertyVisibility("knx_on_off_group", use_gateway);
            SetPropertyVisibility("knx_on_off_fb_group", use_gateway);

            // The dimmer groups need both conditions: with use_gateway true and type on_off, the
            // on/off groups show but the value, dimm and value feedback groups stay hidden. The &
            // on bools evaluates both sides, which here only costs the isDimmer call.
            bool is_dimmer = isDimmer();
            SetPropertyVisibility("knx_value_group", use_gateway & is_dimmer);
            SetPropertyVisibility("knx_dimm_group", use_gateway & is_dimmer);
            SetPropertyVisibility("knx_value_fb_group", use_gateway & is_dimmer);
        }

        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);

            // Every non-null group is written, including the dimmer groups hidden for an on_off
            // light, so they are still there if the type is switched later.
            node.SetAttribute("light_type", ((int)_light_type).ToString());
            if (_knx_on_off_group != null)
            {
                node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());
            }
            if (_knx_on_off_fb_group != null)
            {
                node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());
            }
            if (_knx_value_group != null)
            {
                node.SetAttribute("knx_value_group", _knx_value_group.ToString());
            }
            if (_knx_value_fb_group != null)
            {
                node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
            }
            if (_knx_dimm_group != null)
            {
                node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());
            }
        }

        public override void updateNodeForServer(ref XmlElement node)
        {
            base.updateNodeForServer(ref node);

            // Without use_gateway, no communication object index goes to the server.
            if (!use_gateway)
            {
                return;
            }

            // Each index is written only when its object has been assigned, under an attribute
            // named knx_*_comm_obj.
            if (_knx_on_off_comm_obj != null)
            {
                node.SetAttribute("knx_on_off_comm_obj", _knx_on_off_comm_obj._index.ToString());
            }

            if (_knx_value_comm_obj != null)
            {
                node.SetAttribute("knx_value_comm_obj", _knx_value_comm_obj._index.ToString());
            }

            if (_knx_dimm_comm_obj != null)
            {
                node.SetAttribute("knx_dimm_comm_obj", _knx_dimm_comm_obj._index.ToString());
            }
        }

        #endregion

        #region Properties

        [Browsable(true),
         PropertyOrder(91),
         TypeConverter(typeof(MyEnumExpandableConverter))]
        public ZigbeeLightType light_type
        {
            get { return _light_type; }
            // Changing the type runs updateProperties again, which shows or hides the dimmer
            // groups at once.
            set
            {
                _light_type = value;
                updateProperties();
            }
        }

        // KNX groups

        [Browsable(true),
         PropertyOrder(100),
         Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
         TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_on_off_group
        {
            get { return _knx_on_off_group; }
            set { _knx_on_off_group = value; }
        }

        [Browsable(true),
         PropertyOrder(101),
         Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
         TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_on_off_fb_group
        {
            get { return _knx_on_off_fb_group; }
            set { _knx_on_off_fb_group = value; }
        }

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

        [Browsable(true),
         PropertyOrder(104),
         Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
         TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_dimm_group
        {
            get { return _knx_dimm_group; }
            set { _knx_dimm_group = value; }
        }

        #endregion

        #region Clone

        /// <summary>
        /// Takes the base clone and assigns the light type and all five groups onto it; the three
        /// communication objects are not assigned here.
        /// </summary>
        public ZigbeeLight Clone()
        {
            var new_device = (ZigbeeLight)base.Clone();

            new_device._light_type = _light_type;
            new_device.knx_on_off_group = knx_on_off_group;
            new_device.knx_on_off_fb_group = knx_on_off_fb_group;
            new_device.knx_value_group = knx_value_group;
            new_device.knx_value_fb_group = knx_value_fb_group;
            new_device.knx_dimm_group = knx_dimm_group;

            return new_device;
        }

        #endregion
    }
}
