/*
 * Models one thermostat element of a BACNet gateway: three BACNet input descriptors, two BACNet
 * output descriptors, three KNX read groups and two KNX write groups. init and updateNode load and
 * save all of these as XML attributes, using matching attribute names and descriptor prefixes, and
 * updateNodeForServer also writes the indexes of linked communication objects. Clone copies the
 * parts that a plain base clone leaves shared or cannot restore. updateProperties shows or hides
 * the five KNX group rows in the property grid according to use_gateway.
 */
using commComponents;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Xml;
using Utils;
using System.Windows.Forms;
using UndoMethods;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    /// <summary>
    /// Each override here calls the SysGatewayBACNetElement version first and then handles the
    /// thermostat's own fields.
    /// </summary>
    public class SysGatewayBACNetElementThermostat : SysGatewayBACNetElement
    {
        /// <summary>
        /// updateNode stores these numbers in the v_type attribute, so renumbering them changes how
        /// saved files load.
        /// </summary>
        public enum SysGatewayBACNetElementThermostatType
        {
            Simplified = 0,
            Advanced = 1,
        }

        /// <summary>
        /// None of the five descriptors is null after construction or init. Only
        /// _bacnet_actual_temp has a grid property, so the other four reach files and clones only
        /// through init, updateNode and Clone.
        /// </summary>
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorInput _bacnet_actual_temp;
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorInput _bacnet_setpoint_temp_fb;
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorInput _bacnet_modality_fb;
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorOutput _bacnet_setpoint_temp_shift;
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorOutput _bacnet_modality_cmd;

        /// <summary>
        /// Each group is saved as its ToString text and rebuilt from that text in init. An empty or
        /// missing attribute gives a group built from the enabled flag alone.
        /// </summary>
        private KnxReadGroup _knx_actual_group = null;
        private KnxReadGroup _knx_setpoint_group = null;
        private KnxReadGroup _knx_mode_group = null;
        private KnxWriteGroup _knx_setpoint_fb_group = null;
        private KnxWriteGroup _knx_mode_fb_group = null;

        /// <summary>
        /// This class does not assign them. updateNodeForServer writes only their _index and skips
        /// any that are null.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _actual_comm_obj;
        [JsonIgnore]
        public CommunicationObject _setpoint_comm_obj;
        [JsonIgnore]
        public CommunicationObject _mode_comm_obj;

        public override string GetDefaultName()
        {
            return Resources.SysGatewayBACNetElementThermostat.default_name;
        }

        /// <summary>
        /// A new element starts as Advanced, but init falls back to Simplified when v_type is
        /// absent, so a fresh element and a loaded one can differ.
        /// </summary>
        private SysGatewayBACNetElementThermostatType _value_type = SysGatewayBACNetElementThermostatType.Advanced;

        /// <summary>
        /// Every group and descriptor is created here, so a new element can be shown, cloned or
        /// saved with no null members.
        /// </summary>
        public SysGatewayBACNetElementThermostat()
        {
            name = Resources.SysGatewayBACNetElementThermostat.default_name;
            _knx_actual_group = new KnxReadGroup(true);
            _knx_setpoint_group = new KnxReadGroup(true);
            _knx_mode_group = new KnxReadGroup(true);
            _knx_setpoint_fb_group = new KnxWriteGroup(true);
            _knx_mode_fb_group = new KnxWriteGroup(true);
            _bacnet_actual_temp = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_setpoint_temp_fb = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_modality_fb = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_setpoint_temp_shift = new SysGatewayBACNetObjectDescriptorOutput();
            _bacnet_modality_cmd = new SysGatewayBACNetObjectDescriptorOutput();
        }
        /// <summary>
        /// Takes the shared fields from base.Clone, then replaces both write groups and each
        /// non-null descriptor with copies from the group constructor or the descriptor's own
        /// Clone.
        /// </summary>
        public SysGatewayBACNetElementThermostat Clone()
        {
            // The read groups and communication objects stay as base.Clone left them; the write
            // groups are rebuilt from their text, as JSON cannot read them back.
            SysGatewayBACNetElementThermostat clone = (SysGatewayBACNetElementThermostat)base.Clone();
            // Uses the same ToString text round trip that updateNode and init use for the XML
            // attribute.
            clone.knx_setpoint_fb_group = new KnxWriteGroup(_knx_setpoint_fb_group.internal_enabled, _knx_setpoint_fb_group.ToString(), null);
            clone.knx_mode_fb_group = new KnxWriteGroup(_knx_mode_fb_group.internal_enabled, _knx_mode_fb_group.ToString(), null);

            if (_bacnet_actual_temp != null)
            {
                clone._bacnet_actual_temp = this._bacnet_actual_temp.Clone();
            }
            if (_bacnet_setpoint_temp_fb != null)
            {
                clone._bacnet_setpoint_temp_fb = this._bacnet_setpoint_temp_fb.Clone();
            }
            if (_bacnet_modality_fb != null)
            {
                clone._bacnet_modality_fb = this._bacnet_modality_fb.Clone();
            }
            if (_bacnet_setpoint_temp_shift != null)
            {
                clone._bacnet_setpoint_temp_shift = this._bacnet_setpoint_temp_shift.Clone();
            }
            if (_bacnet_modality_cmd != null)
            {
                clone._bacnet_modality_cmd = this._bacnet_modality_cmd.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Reads back what updateNode wrote, in this order: the base part, the value type, the five
        /// descriptors under their prefixes, then the five groups.
        /// </summary>
        internal override void init(XmlNode node)
        {
            base.init(node);
            XmlElement element = (XmlElement)node;

            // If the attribute is missing, the value is Simplified, not the Advanced that a new
            // element starts with.
            _value_type = element.GetAttributeAsEnum("v_type", SysGatewayBACNetElementThermostatType.Simplified);

            // Each descriptor is rebuilt, not reused. Its prefix here must equal the one
            // updateNode uses for the same descriptor, or the saved values are not found on load.
            _bacnet_actual_temp = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_actual_temp.init(node, "atemp_");

            _bacnet_setpoint_temp_fb = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_setpoint_temp_fb.init(node, "stemp_");

            _bacnet_modality_fb = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_modality_fb.init(node, "mod_fb_");

            _bacnet_modality_cmd = new SysGatewayBACNetObjectDescriptorOutput();
            _bacnet_modality_cmd.init(node, "mod_");

            _bacnet_setpoint_temp_shift = new SysGatewayBACNetObjectDescriptorOutput();
            _bacnet_setpoint_temp_shift.init(node, "shift_");


            // All five groups follow this pattern. A non-empty attribute goes through the string
            // constructor, otherwise only the enabled flag is given, so no group is null after
            // init.
            string s = null;
            s = element.GetAttributeAsString("knx_actual_group");
            if (!string.IsNullOrEmpty(s))
            {
                _knx_actual_group = new KnxReadGroup(true, s);
            }
            else
            {
                _knx_actual_group = new KnxReadGroup(true);
            }

            s = element.GetAttributeAsString("knx_setpoint_group");
            if (!string.IsNullOrEmpty(s))
            {
                _knx_setpoint_group = new KnxReadGroup(true, s);
            }
            else
            {
                _knx_setpoint_group = new KnxReadGroup(true);
            }

            s = element.GetAttributeAsString("knx_mode_group");
            if (!string.IsNullOrEmpty(s))
            {
                _knx_mode_group = new KnxReadGroup(true, s);
            }
            else
            {
                _knx_mode_group = new KnxReadGroup(true);
            }

            s = element.GetAttributeAsString("knx_setpoint_fb_group");
            if (!string.IsNullOrEmpty(s))
            {
                _knx_setpoint_fb_group = new KnxWriteGroup(true, s);
            }
            else
            {
                _knx_setpoint_fb_group = new KnxWriteGroup(true);
            }

            s = element.GetAttributeAsString("knx_mode_fb_group");
            if (!string.IsNullOrEmpty(s))
            {
                _knx_mode_fb_group = new KnxWriteGroup(true, s);
            }
            else
            {
                _knx_mode_fb_group = new KnxWriteGroup(true);
            }

            // Runs last so the grid's row visibility matches the state just loaded.
            updateProperties();
        }

        /// <summary>
        /// Writes v_type as the enum's number and saves descriptors and groups under the names init
        /// reads. A null member is skipped, so nothing is written for it.
        /// </summary>
        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);
            node.SetAttribute("v_type", ((int)_value_type).ToString());

            if (_bacnet_actual_temp != null)
            {
                _bacnet_actual_temp.updateNode(ref node, "atemp_");
            }
            if (_bacnet_setpoint_temp_fb != null)
            {
                _bacnet_setpoint_temp_fb.updateNode(ref node, "stemp_");
            }
            if (_bacnet_modality_fb != null)
            {
                _bacnet_modality_fb.updateNode(ref node, "mod_fb_");
            }
            if (_bacnet_modality_cmd != null)
            {
                _bacnet_modality_cmd.updateNode(ref node, "mod_");
            }
            if (_bacnet_setpoint_temp_shift != null)
            {
                _bacnet_setpoint_temp_shift.updateNode(ref node, "shift_");
            }

            if (_knx_actual_group != null)
            {
                node.SetAttribute("knx_actual_group", _knx_actual_group.ToString());
            }
            if (_knx_setpoint_group != null)
            {
                node.SetAttribute("knx_setpoint_group", _knx_setpoint_group.ToString());
            }
            if (_knx_mode_group != null)
            {
                node.SetAttribute("knx_mode_group", _knx_mode_group.ToString());
            }
            if (_knx_setpoint_fb_group != null)
            {
                node.SetAttribute("knx_setpoint_fb_group", _knx_setpoint_fb_group.ToString());
            }
            if (_knx_mode_fb_group != null)
            {
                node.SetAttribute("knx_mode_fb_group", _knx_mode_fb_group.ToString());
            }
        }

        /// <summary>
        /// Adds to the base server output one attribute per linked communication object that is
        /// set, holding that object's _index.
        /// </summary>
        public override void updateNodeForServer(ref XmlElement node)
        {
            base.updateNodeForServer(ref node);
            if (_actual_comm_obj != null)
            {
                node.SetAttribute("actual_comm_obj", _actual_comm_obj._index.ToString());
            }

            if (_setpoint_comm_obj != null)
            {
                node.SetAttribute("setpoint_comm_obj", _setpoint_comm_obj._index.ToString());
            }
 
            if (_mode_comm_obj != null)
            {
                node.SetAttribute("mode_comm_obj", _mode_comm_obj._index.ToString());
            }
        }


        /// <summary>
        /// The names looked up below must match the public property names exactly.
        /// PropertyDescriptorCollection returns null for an unknown name, and reading Attributes
        /// would then throw.
        /// </summary>
        public override void updateProperties()
        {
            base.updateProperties();

            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
            BrowsableAttribute browsable = null;
            browsable = (BrowsableAttribute)pdc["knx_actual_group"].Attributes[typeof(BrowsableAttribute)];
            // BrowsableAttribute exposes no setter, so reflection writes its non-public field
            // named by commonDefs.BrowsableField. The row then shows only when use_gateway is
            // true.
            var field = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            field.SetValue(browsable, use_gateway);

            browsable = (BrowsableAttribute)pdc["knx_setpoint_group"].Attributes[typeof(BrowsableAttribute)];
            field = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            field.SetValue(browsable, use_gateway);

            browsable = (BrowsableAttribute)pdc["knx_mode_group"].Attributes[typeof(BrowsableAttribute)];
            field = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            field.SetValue(browsable, use_gateway);

            // The two write groups follow the same use_gateway switch as the three read groups.
            browsable = (BrowsableAttribute)pdc["knx_setpoint_fb_group"].Attributes[typeof(BrowsableAttribute)];
            field = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            field.SetValue(browsable, use_gateway);

            browsable = (BrowsableAttribute)pdc["knx_mode_fb_group"].Attributes[typeof(BrowsableAttribute)];
            field = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            field.SetValue(browsable, use_gateway); 

            // The shown input's pollPeriod row follows its own useCOV, not the last input loaded.
            _bacnet_actual_temp?.updateProperties();
        }

        /// <summary>
        /// The setter calls updateProperties, so row visibility is recomputed each time the type is
        /// changed in the grid.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(MyEnumExpandableConverter)), PropertyOrder(50)]
        public SysGatewayBACNetElementThermostatType value_type
        {
            get
            {
                return _value_type;
            }
            set
            {
                _value_type = value;
                updateProperties();
            }
        }

        /// <summary>
        /// JsonIgnore keeps this descriptor out of JSON, and Clone copies it explicitly instead.
        /// The editor builds an input descriptor because this property is declared as an input
        /// type.
        /// </summary>
        [JsonIgnore]
        [Browsable(true), PropertyOrder(51), ReadOnly(false)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorInput bacnet_actual_temp
        {
            get
            {
                return _bacnet_actual_temp;
            }
            set
            {
                _bacnet_actual_temp = value;
            }
        }

        /// <summary>
        /// Read groups carry no JsonIgnore, so unlike the write groups they take part in JSON
        /// serialization. updateProperties hides their rows when use_gateway is false.
        /// </summary>
        [Browsable(true), PropertyOrder(102), ReadOnly(false)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_actual_group
        {
            get
            {
                return _knx_actual_group;
            }
            set
            {
                _knx_actual_group = value;
            }
        }

        /// <summary>
        /// Saved under knx_setpoint_group and loaded by init through the same string constructor as
        /// the other read groups.
        /// </summary>
        [Browsable(true), PropertyOrder(103), ReadOnly(false)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_setpoint_group
        {
            get
            {
                return _knx_setpoint_group;
            }
            set
            {
                _knx_setpoint_group = value;
            }
        }

        /// <summary>
        /// Saved under knx_mode_group; a missing attribute on load gives a group built from the
        /// enabled flag alone.
        /// </summary>
        [Browsable(true), PropertyOrder(104), ReadOnly(false)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_mode_group
        {
            get
            {
                return _knx_mode_group;
            }
            set
            {
                _knx_mode_group = value;
            }
        }

        /// <summary>
        /// Because of JsonIgnore, Clone rebuilds this group from its text instead of relying on
        /// base.Clone.
        /// </summary>
        [JsonIgnore]
        [Browsable(true), PropertyOrder(103)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_setpoint_fb_group
        {
            get
            {
                return _knx_setpoint_fb_group;
            }
            set
            {
                _knx_setpoint_fb_group = value;
            }
        }

        /// <summary>
        /// Handled like knx_setpoint_fb_group: saved as text, rebuilt from text in Clone and init,
        /// and hidden when use_gateway is false.
        /// </summary>
        [JsonIgnore]
        [Browsable(true), PropertyOrder(103)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_mode_fb_group
        {
            get
            {
                return _knx_mode_fb_group;
            }
            set
            {
                _knx_mode_fb_group = value;
            }
        }

    }
}
