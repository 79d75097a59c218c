/*
 * Configures a Z-Wave thermostat-mode command instance that can also be linked to KNX group
 * addresses for HVAC mode and its feedback. init reads the gateway flag and both groups from an
 * XML node, and updateNode writes them back. generateCommunicationObj turns the mode groups into
 * one shared communication object, whose index updateNodeForServer then adds to the server node.
 * The gateway flag decides which attributes are saved and whether the two group properties are
 * shown in a property grid. Clone and CopyProperties carry the settings, but not the generated
 * object, into a new instance.
 */
using System.ComponentModel;
using commComponents;
using static sysComponents.SysZWaveController;
using Utils;
using System.Collections;
using System.Xml;

namespace sysComponents
{
    public class SysZWaveCommandInstanceThermostatMode : SysZWaveCommandInstance
    {
        bool _use_gateway;
        KnxReadGroup _knx_mode_group;
        KnxWriteGroup _knx_mode_group_fb;

        /// <summary>
        /// Set only by generateCommunicationObj; it stays null when the gateway is off, when there
        /// are no mode groups, or when the first group cannot be turned into an object.
        /// </summary>
        public CommunicationObject _mode_comm_obj;

        public SysZWaveCommandInstanceThermostatMode(byte _cmdId, byte _endPointID)
            : base(_cmdId, _endPointID)
        {
            
            // Empty groups by default, so the group fields are set even when init finds no group
            // attributes.
            _knx_mode_group = new KnxReadGroup(true);
            _knx_mode_group_fb = new KnxWriteGroup(true);
        }

        #region IConfigurazioneClone

        public override void init(XmlNode node)
        {
            base.init(node);
            
            XmlAttribute att = node.Attributes["use_gateway"];
            if (att != null)
            {
                // The comparison is case-sensitive: "1" or "True" (the text of true.ToString())
                // enable the gateway, while "true", "0" or "yes" all give false.
                _use_gateway = (att.Value == "1" || att.Value == true.ToString()) ? true : false;
            }

            // A missing attribute keeps the constructor's empty group, and an attribute with an
            // empty value resets it to an empty group.
            att = node.Attributes["knx_mode_group"];
            if (att != null)
            {
                if (!string.IsNullOrEmpty(att.Value))
                {
                    _knx_mode_group = new KnxReadGroup(true, att.Value);
                }
                else
                {
                    _knx_mode_group = new KnxReadGroup(true);
                }
            }

            att = node.Attributes["knx_mode_group_fb"];
            if (att != null)
            {
                if (!string.IsNullOrEmpty(att.Value))
                {
                    _knx_mode_group_fb = new KnxWriteGroup(true, att.Value);
                }
                else
                {
                    _knx_mode_group_fb = new KnxWriteGroup(true);
                }
            }
        }

        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);

            // Group addresses are written only while the gateway is on, so saving with it off
            // leaves them out of the XML and a later init starts from empty groups.
            if (_use_gateway)
            {
                node.SetAttribute("use_gateway", "1");
                if (_knx_mode_group != null) node.SetAttribute("knx_mode_group", _knx_mode_group.ToString());
                if (_knx_mode_group_fb != null) node.SetAttribute("knx_mode_group_fb", _knx_mode_group_fb.ToString());
            }
            else
            {
                node.SetAttribute("use_gateway", "0");
            }
        }

        public override void updateNodeForServer(ref XmlElement node)
        {
            // The server node gets every attribute updateNode writes, then the base server
            // attributes, then the communication object index.
            updateNode(ref node);

            base.updateNodeForServer(ref node);

            if (_mode_comm_obj != null)
            {
                node.SetAttribute("mode_comm_obj", _mode_comm_obj._index.ToString());
            }
            
           
        }

        public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
        {
            // Cleared first so that an object from an earlier run is never reported when the
            // gateway is now off or has no groups.
            _mode_comm_obj = null;


            if (_use_gateway && _knx_mode_group != null && _knx_mode_group.groups.Count > 0)
            {
                // The first group creates the object; the last argument is true when more groups
                // follow, e.g. three mode groups give true here.
                CommunicationObject temp1 = GenericComponent.KnxGroupIntoCommObjExt(_parent, _knx_mode_group.groups[0].RawAddress, _knx_mode_group.groups[0].ToString(),
                true, CommunicationObject.ObjFunctionType.DPT_HVAC_MODE, comm_objects, ets_coll, 
                null, (_knx_mode_group.groups.Count>1));
                if (temp1 != null)
                {
                    _mode_comm_obj = temp1;
                }
                else
                {
                    return false;
                }
                // Each further group is passed the first object and must map onto that same
                // object; any other result stops generation with false, and the base generation is
                // skipped.
                for (int i = 1; i < _knx_mode_group.groups.Count; i++)
                {
                    if (GenericComponent.KnxGroupIntoCommObjExt(_parent, _knx_mode_group.groups[i].RawAddress, _knx_mode_group.groups[i].ToString(),
                        true, CommunicationObject.ObjFunctionType.DPT_HVAC_MODE, comm_objects, ets_coll,
                        temp1, true) != temp1)
                    {
                        return false;
                    }
                }
            }

            
           


            base.generateCommunicationObj(comm_objects, ets_coll);

            return true;
        }

        public override bool HasKNXGroup(string knxGroup)
        {
            // Matches either the mode group or the feedback group, whatever the use_gateway
            // setting is.
            if (_knx_mode_group != null && _knx_mode_group.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_knx_mode_group_fb != null && _knx_mode_group_fb.hasKNXGroup(knxGroup))
            {
                return true;
            }          
            return false;

        }

        public override object Clone()
        {
            // Built with the same command and endpoint ids; every other setting comes from
            // CopyProperties.
            SysZWaveCommandInstanceThermostatMode component = new SysZWaveCommandInstanceThermostatMode(this._CommandInstanceId, this._EndPointId);

            CopyProperties(component);

            return component;
        }

        #endregion

        #region Proprietà

        /// <summary>
        /// Flips the private Browsable field named by commonDefs.BrowsableField through reflection,
        /// so both group properties are shown together when the gateway is on and hidden together
        /// when it is off.
        /// </summary>
        public void updateProperties()
        {
            PropertyDescriptorCollection attrs = TypeDescriptor.GetProperties(this);

            BrowsableAttribute browsable;
            if (this._use_gateway)
            {
                browsable = (BrowsableAttribute)attrs["knx_mode_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(browsable, true);

                browsable = (BrowsableAttribute)attrs["knx_mode_group_fb"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(browsable, true);
            }
            else
            {
                browsable = (BrowsableAttribute)attrs["knx_mode_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(browsable, false);

                browsable = (BrowsableAttribute)attrs["knx_mode_group_fb"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(browsable, false);
            }
        }
        [Browsable(true), TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(80)]
        public bool use_gateway
        {
            get { return _use_gateway; }
            set
            {
                _use_gateway = value;
                // Refreshes the grid visibility on every assignment, including those made while
                // editing in the grid.
                updateProperties();
            }
        }

        [Browsable(true), ReadOnly(false), TypeConverter(typeof(KnxGroupAddressConverter)),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(81)]
        public KnxReadGroup knx_mode_group
        {
            get { return _knx_mode_group; }
            set { _knx_mode_group = value; }
        }

        [Browsable(true), TypeConverter(typeof(KnxGroupAddressConverter)),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(82)]
        public KnxWriteGroup knx_mode_group_fb
        {
            get { return _knx_mode_group_fb; }
            set { _knx_mode_group_fb = value; }
        }

        #endregion

        public override void CopyProperties(object to_copy_to)
        {
            // The cast throws InvalidCastException when the target is not this type.
            SysZWaveCommandInstanceThermostatMode component = (SysZWaveCommandInstanceThermostatMode)to_copy_to;

            component._Name = _Name;
            component._use_gateway = _use_gateway;
            component._knx_mode_group = _knx_mode_group;
            // The generated communication object is not copied, so a clone has none until
            // generateCommunicationObj runs on it.
            component._knx_mode_group_fb = _knx_mode_group_fb;
        }
    }
}
