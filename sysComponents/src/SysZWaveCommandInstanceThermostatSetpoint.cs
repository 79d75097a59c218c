using System.Collections;
using System.ComponentModel;
using System.Xml;
using commComponents;
using Utils;
using static sysComponents.SysZWaveController;

namespace sysComponents
{
    /// <summary>
    /// Z-Wave thermostat setpoint command that can be mirrored on KNX: the comfort and eco groups
    /// receive the two setpoints, their _fb groups carry the feedback, all only while use_gateway is set.
    /// </summary>
    public class SysZWaveCommandInstanceThermostatSetpoint : SysZWaveCommandInstance
    {
        bool _use_gateway;
        KnxReadGroup _knx_setpoint_comfort_group = new KnxReadGroup(true);
        KnxWriteGroup _knx_setpoint_comfort_group_fb = new KnxWriteGroup(true);
        KnxReadGroup _knx_setpoint_eco_group = new KnxReadGroup(true);
        KnxWriteGroup _knx_setpoint_eco_group_fb = new KnxWriteGroup(true);

        public CommunicationObject _comfort_comm_obj;
        public CommunicationObject _eco_comm_obj;

        public SysZWaveCommandInstanceThermostatSetpoint(byte _cmdId, byte _endPointID)
            : base(_cmdId, _endPointID)
        {
        }

        public override void init(XmlNode node)
        {
            base.init(node);
            XmlElement el = (XmlElement)node;
            // Any value other than "1", a missing attribute included, turns the gateway off.
            _use_gateway = el.GetAttribute("use_gateway") == "1";
            // A missing attribute keeps the empty default group. updateNode writes none of these
            // groups while use_gateway is off, so such a file reloads with empty groups.
            if (el.HasAttribute("knx_setpoint_comfort_group")) _knx_setpoint_comfort_group = new KnxReadGroup(true, el.GetAttribute("knx_setpoint_comfort_group"));
            if (el.HasAttribute("knx_setpoint_comfort_group_fb")) _knx_setpoint_comfort_group_fb = new KnxWriteGroup(true, el.GetAttribute("knx_setpoint_comfort_group_fb"));
            if (el.HasAttribute("knx_setpoint_eco_group")) _knx_setpoint_eco_group = new KnxReadGroup(true, el.GetAttribute("knx_setpoint_eco_group"));
            if (el.HasAttribute("knx_setpoint_eco_group_fb")) _knx_setpoint_eco_group_fb = new KnxWriteGroup(true, el.GetAttribute("knx_setpoint_eco_group_fb"));
        }

        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);
            node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
            // With the gateway off, the four groups are left out of the XML.
            if (!_use_gateway) return;
            node.SetAttribute("knx_setpoint_comfort_group", _knx_setpoint_comfort_group.ToString());
            node.SetAttribute("knx_setpoint_comfort_group_fb", _knx_setpoint_comfort_group_fb.ToString());
            node.SetAttribute("knx_setpoint_eco_group", _knx_setpoint_eco_group.ToString());
            node.SetAttribute("knx_setpoint_eco_group_fb", _knx_setpoint_eco_group_fb.ToString());
        }

        public override void updateNodeForServer(ref XmlElement node)
        {
            // updateNode goes first. base.updateNodeForServer then writes cmd_id and endpoint
            // again with the same values and adds used_in_ui and main_comm_obj.
            updateNode(ref node);
            base.updateNodeForServer(ref node);
            if (_comfort_comm_obj != null) node.SetAttribute("comfort_comm_obj", _comfort_comm_obj._index.ToString());
            if (_eco_comm_obj != null) node.SetAttribute("eco_comm_obj", _eco_comm_obj._index.ToString());
        }

        /// <summary>All addresses of a group join one object; false when one of them cannot.</summary>
        bool GroupIntoCommObj(KnxReadGroup group, ArrayList comm_objects, Hashtable ets_coll, out CommunicationObject comm_obj)
        {
            // With the gateway off or no address in the group, there is no object, and that still
            // counts as success.
            comm_obj = null;
            if (!_use_gateway || group.groups.Count == 0) return true;
            // The first address is passed with no object and yields the group's object; the last
            // argument is true when more addresses follow.
            comm_obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, group.groups[0].RawAddress, group.groups[0].ToString(),
                true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_command, comm_objects, ets_coll, null, group.groups.Count > 1);
            if (comm_obj == null) return false;
            // Every further address must come back joined to that same object; any other result
            // fails the whole group.
            for (int i = 1; i < group.groups.Count; i++)
                if (GenericComponent.KnxGroupIntoCommObjExt(_parent, group.groups[i].RawAddress, group.groups[i].ToString(),
                    true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                    return false;
            return true;
        }

        public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
        {
            // Comfort comes before eco, and a failure stops here, so neither eco nor the base's
            // main object is generated. On success, comm_objects gets the KNX objects ahead of the
            // main one.
            if (!GroupIntoCommObj(_knx_setpoint_comfort_group, comm_objects, ets_coll, out _comfort_comm_obj)
                || !GroupIntoCommObj(_knx_setpoint_eco_group, comm_objects, ets_coll, out _eco_comm_obj))
                return false;
            return base.generateCommunicationObj(comm_objects, ets_coll);
        }

        public override bool HasKNXGroup(string knxGroup)
        {
            // Checks all four groups whether use_gateway is set or not.
            return _knx_setpoint_comfort_group.hasKNXGroup(knxGroup) || _knx_setpoint_comfort_group_fb.hasKNXGroup(knxGroup)
                || _knx_setpoint_eco_group.hasKNXGroup(knxGroup) || _knx_setpoint_eco_group_fb.hasKNXGroup(knxGroup);
        }

        public override object Clone()
        {
            SysZWaveCommandInstanceThermostatSetpoint component = new SysZWaveCommandInstanceThermostatSetpoint(_CommandInstanceId, _EndPointId);
            CopyProperties(component);
            return component;
        }

        public override void CopyProperties(object to_copy_to)
        {
            SysZWaveCommandInstanceThermostatSetpoint component = (SysZWaveCommandInstanceThermostatSetpoint)to_copy_to;
            component._Name = _Name;
            component._use_gateway = _use_gateway;
            component._knx_setpoint_comfort_group = _knx_setpoint_comfort_group;
            component._knx_setpoint_comfort_group_fb = _knx_setpoint_comfort_group_fb;
            component._knx_setpoint_eco_group = _knx_setpoint_eco_group;
            component._knx_setpoint_eco_group_fb = _knx_setpoint_eco_group_fb;
        }

        /// <summary>Shows the KNX groups in the grid only while use_gateway is set.</summary>
        public void updateProperties()
        {
            // The Browsable attributes come from TypeDescriptor's per-type description, so
            // flipping their private field applies to every instance of this class.
            PropertyDescriptorCollection attrs = TypeDescriptor.GetProperties(this);
            foreach (string name in new[] { "knx_setpoint_comfort_group", "knx_setpoint_comfort_group_fb", "knx_setpoint_eco_group", "knx_setpoint_eco_group_fb" })
            {
                // These strings must match the property names; after a rename, attrs[name] is null
                // and this line throws.
                BrowsableAttribute attr = (BrowsableAttribute)attrs[name].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, _use_gateway);
            }
        }

        [Browsable(true), TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(80)]
        public bool use_gateway
        {
            get { return _use_gateway; }
            // Refreshes which KNX groups the grid shows as soon as the flag changes.
            set { _use_gateway = value; updateProperties(); }
        }

        [Browsable(true), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(81)]
        public KnxReadGroup knx_setpoint_comfort_group
        {
            get { return _knx_setpoint_comfort_group; }
            set { _knx_setpoint_comfort_group = value; }
        }

        [Browsable(true), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(82)]
        public KnxWriteGroup knx_setpoint_comfort_group_fb
        {
            get { return _knx_setpoint_comfort_group_fb; }
            set { _knx_setpoint_comfort_group_fb = value; }
        }

        [Browsable(true), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(83)]
        public KnxReadGroup knx_setpoint_eco_group
        {
            get { return _knx_setpoint_eco_group; }
            set { _knx_setpoint_eco_group = value; }
        }

        [Browsable(true), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(84)]
        public KnxWriteGroup knx_setpoint_eco_group_fb
        {
            get { return _knx_setpoint_eco_group_fb; }
            set { _knx_setpoint_eco_group_fb = value; }
        }
    }
}
