/*
 * Light channel of the gateway hub, adding five KNX group addresses (three read groups for
 * commands, two write groups for feedback) and matching communication objects. The constructor
 * sets default empty groups and the functions a light supports; init reads the groups from XML
 * after the base fields. updateProperties shows the on/off groups whenever use_gateway is on, and
 * the value, dimming and value-feedback groups only when isDimmer finds that the selected hub
 * channel implements a dimming function. updateNode and updateNodeForServer add the group
 * addresses and communication object indices to the base output.
 */
using commComponents;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Utils;

namespace sysComponents {
    public class SysGWSmartHomeLight : SysGWSmartHomeElement {
        /// <summary>
        /// Read groups hold on/off, value and dim commands; write groups hold on/off and value
        /// feedback.
        /// </summary>
        private KnxReadGroup _knx_on_off_group;
        private KnxReadGroup _knx_value_group;
        private KnxReadGroup _knx_dimm_group;
        private KnxWriteGroup _knx_on_off_fb_group;
        private KnxWriteGroup _knx_value_fb_group;
        
        // Internal CommObjects
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _knx_on_off_comm_obj = null;
        /// <summary>
        /// This and the dimming object are written to the server node only when use_gateway is
        /// true.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _knx_value_comm_obj = null;
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _knx_dimm_comm_obj = null;
        /// <summary>
        /// Feedback objects are written to the server node whether or not use_gateway is set.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _on_off_fb_comm_obj = null;
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _value_fb_comm_obj = null;
        
        public XmlElement XmlElement;

        // <summary>
        //      This is the default name that is shown during insertion
        // </summary>
        public override string GetDefaultName() {
            return Resources.SysGWSmartHomeLight.default_name;
        }

        /// <summary>
        /// Every group starts as a default instance, so the properties are not null after
        /// construction, and the base class's empty function list is replaced by the five light
        /// functions.
        /// </summary>
        public SysGWSmartHomeLight() {
            _knx_on_off_group = new KnxReadGroup(true);
            _knx_value_group = new KnxReadGroup(true);
            _knx_dimm_group = new KnxReadGroup(true);
            _knx_on_off_fb_group = new KnxWriteGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
            this._enabled_functions = new List<Zenbeto.HappyHome20.ObjModel.Functions>() {
                Zenbeto.HappyHome20.ObjModel.Functions.SwitchOnOff,
                Zenbeto.HappyHome20.ObjModel.Functions.SwitchStatus,
                Zenbeto.HappyHome20.ObjModel.Functions.DegConsolidatedStatus,
                Zenbeto.HappyHome20.ObjModel.Functions.DindDimmAbsoluteSetpoint,
                Zenbeto.HappyHome20.ObjModel.Functions.DindDimmStep
            };
        }

        public override void init(XmlNode node) {
            // base.init runs first and already calls updateProperties, before the groups below are
            // loaded; that is enough because visibility depends only on use_gateway and the
            // selected channel.
            base.init(node);
            XmlElement elem = (XmlElement)node;
            string knx_on_off_group;
            knx_on_off_group = elem.GetAttribute("knx_on_off_group");
            // A missing or empty attribute yields a fresh default group instead of keeping the
            // previous one, so calling init again resets the groups that are absent from the XML.
            if (!string.IsNullOrEmpty(knx_on_off_group))
                this._knx_on_off_group = new KnxReadGroup(true, knx_on_off_group);
            else
                this._knx_on_off_group = new KnxReadGroup(true);
            string knx_value_group;
            knx_value_group = elem.GetAttribute("knx_value_group");
            if (!string.IsNullOrEmpty(knx_value_group))
                this._knx_value_group = new KnxReadGroup(true, knx_value_group);
            else
                this._knx_value_group = new KnxReadGroup(true);
            string knx_dimm_group;
            knx_dimm_group = elem.GetAttribute("knx_dimm_group");
            if (!string.IsNullOrEmpty(knx_dimm_group))
                this._knx_dimm_group = new KnxReadGroup(true, knx_dimm_group);
            else
                this._knx_dimm_group = new KnxReadGroup(true);
            string knx_on_off_fb_group;
            knx_on_off_fb_group = elem.GetAttribute("knx_on_off_fb_group");
            if (!string.IsNullOrEmpty(knx_on_off_fb_group))
                this._knx_on_off_fb_group = new KnxWriteGroup(true, knx_on_off_fb_group);
            else
                this._knx_on_off_fb_group = new KnxWriteGroup(true);
            string knx_value_fb_group;
            knx_value_fb_group = elem.GetAttribute("knx_value_fb_group");
            if (!string.IsNullOrEmpty(knx_value_fb_group))
                this._knx_value_fb_group = new KnxWriteGroup(true, knx_value_fb_group);
            else
                this._knx_value_fb_group = new KnxWriteGroup(true);
            // Refreshes visibility again once all groups are loaded.
            updateProperties();
        }

        /// <summary>
        /// Example: with use_gateway on and a channel implementing DindDimmStep, all five groups
        /// show; with a switching channel, only on/off and on/off feedback show; with use_gateway
        /// off, none show.
        /// </summary>
        public override void updateProperties() {
            base.updateProperties();
            SetPropertyVisibility("knx_on_off_group", this.use_gateway);
            SetPropertyVisibility("knx_on_off_fb_group", this.use_gateway);
            bool isdimm = isDimmer();
            SetPropertyVisibility("knx_value_group", this.use_gateway && isdimm);
            SetPropertyVisibility("knx_dimm_group", this.use_gateway && isdimm);
            SetPropertyVisibility("knx_value_fb_group", this.use_gateway && isdimm);
        }

        public bool isDimmer() {
            if (this.selected_device != null) {
                // Matches the selected id against the Id of the hub's FunctionChannel entries; a
                // missing parent, hub or channel list gives null here and therefore false.
                Zenbeto.HappyHome20.ObjModel.FunctionChannel light = this.GatewayGWSmartHomeHub?.GatewayHub?.
                    Channels?.OfType<Zenbeto.HappyHome20.ObjModel.FunctionChannel>().
                    FirstOrDefault(c => c.Id == this.selected_device?.ToString());
                if (light != null)
                    return light.ImplementedFunction == Zenbeto.HappyHome20.ObjModel.Functions.DindDimmAbsoluteSetpoint || light.ImplementedFunction == Zenbeto.HappyHome20.ObjModel.Functions.DindDimmStep;
            }
            return false;
        }

        /// <summary>
        /// Each group is written under the same attribute name that init reads, and a null group is
        /// skipped.
        /// </summary>
        public override void updateNode(ref XmlElement node) {
            base.updateNode(ref node);
            if (this._knx_on_off_group != null)
                node.SetAttribute("knx_on_off_group", this._knx_on_off_group.ToString());
            if (this._knx_on_off_fb_group != null)
                node.SetAttribute("knx_on_off_fb_group", this._knx_on_off_fb_group.ToString());
            if (this._knx_value_group != null)
                node.SetAttribute("knx_value_group", this._knx_value_group.ToString());
            if (this._knx_value_fb_group != null)
                node.SetAttribute("knx_value_fb_group", this._knx_value_fb_group.ToString());
            if (this._knx_dimm_group != null)
                node.SetAttribute("knx_dimm_group", this._knx_dimm_group.ToString());
        }

        public override void updateNodeForServer(ref XmlElement node) {
            base.updateNodeForServer(ref node);
            if (this._on_off_fb_comm_obj != null)
                node.SetAttribute("on_off_fb_comm_obj", this._on_off_fb_comm_obj._index.ToString());
            if (this._value_fb_comm_obj != null)
                node.SetAttribute("value_fb_comm_obj", this._value_fb_comm_obj._index.ToString());
            // The three command objects are written only in gateway mode, even when they are
            // assigned.
            if (this.use_gateway) {
                if (this._knx_on_off_comm_obj != null)
                    node.SetAttribute("knx_on_off_comm_obj", this._knx_on_off_comm_obj._index.ToString());
                if (this._knx_value_comm_obj != null)
                    node.SetAttribute("knx_value_comm_obj", this._knx_value_comm_obj._index.ToString());
                if (this._knx_dimm_comm_obj != null)
                    node.SetAttribute("knx_dimm_comm_obj", this._knx_dimm_comm_obj._index.ToString());
            }
        }

        public string getDescription() {
            return Resources.SysGWSmartHomeLight.object_description;
        }

        /// <summary>
        ///     KNX Development variable KNX Lighting on/off ReadGroup
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(100)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_on_off_group {
            get { return this._knx_on_off_group; }
            set { this._knx_on_off_group = value; }
        }

        /// <summary>
        ///     KNX Development variable KNX Lighting on/off WriteGroup
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(101)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_on_off_fb_group {
            get { return this._knx_on_off_fb_group; }
            set { this._knx_on_off_fb_group = value; }
        }

        /// <summary>
        ///     KNX Development variable KNX Dimmer Lighting value ReadGroup
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(102)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_value_group {
            get { return this._knx_value_group; }
            set { this._knx_value_group = value; }
        }

        /// <summary>
        ///     KNX Development variable KNX Dimmer Lighting value WriteGroup
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(103)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_value_fb_group {
            get { return this._knx_value_fb_group; }
            set { this._knx_value_fb_group = value; }
        }

        /// <summary>
        ///     KNX Development variable KNX Dimmer Lighting dim ReadGroup
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(104)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_dimm_group {
            get { return this._knx_dimm_group; }
            set { this._knx_dimm_group = value; }
        }

        /// <summary>
        /// Declared with new, so it hides the base Clone rather than overriding it: calling Clone
        /// through a SysGWSmartHomeElement reference does not copy the groups. The setters assign
        /// the same group instances, so the clone and the source share them.
        /// </summary>
        public new SysGWSmartHomeLight Clone() {
            var clone = (SysGWSmartHomeLight)base.Clone();
            clone.knx_dimm_group = this.knx_dimm_group;
            clone.knx_on_off_fb_group = this.knx_on_off_fb_group;
            clone.knx_on_off_group = this.knx_on_off_group;
            clone.knx_value_group = this.knx_value_group;
            clone.knx_value_fb_group = this.knx_value_fb_group;
            return clone;
        }
    }
}
