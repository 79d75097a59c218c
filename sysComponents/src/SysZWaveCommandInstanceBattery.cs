/*
 * Keeps a Z-Wave battery command instance's optional link to one KNX write group. init reads the
 * gateway flag and the group from XML, and updateNode writes the group back only when the gateway
 * is on. The use_gateway setter shows or hides the group in the property grid.
 * generateCommunicationObj builds no communication object of its own and only defers to the base
 * class.
 */
using System.Collections;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using Newtonsoft.Json;

using sysComponents.Resources;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Utils;

namespace sysComponents
{
    //*****************************************************************************
    // Command Battery Instance
    //*****************************************************************************
    public class SysZWaveCommandInstanceBattery : SysZWaveController.SysZWaveCommandInstance
    {        

        /// <summary>
        /// Decides whether the group is saved. HasKNXGroup checks the group either way.
        /// </summary>
        private bool _use_gateway;
        private KnxWriteGroup _knx_value_group;

        public SysZWaveCommandInstanceBattery(byte _cmdId, byte _endPointID) : base(_cmdId, _endPointID)
        {
            // Starts with an empty group, so updateNode and HasKNXGroup see a non-null group
            // before init.
            _knx_value_group = new KnxWriteGroup(true);
        }

        public override void init(System.Xml.XmlNode node)
        {
            base.init(node);

            XmlAttribute att = node.Attributes["use_gateway"];
            if (att != null)
            {
                // Only "1" or the exact text "True" enable the gateway; a missing attribute keeps
                // the current value.
                _use_gateway = att.Value == "1" || att.Value == bool.TrueString;
            }
            att = node.Attributes["knx_value_group"];
            if (att != null)
            {
                string att_val = att.Value;
                // An empty attribute value resets to an empty group.
                if (!string.IsNullOrEmpty(att_val))
                {
                    _knx_value_group = new KnxWriteGroup(true, att_val);
                }
                else
                {
                    _knx_value_group = new KnxWriteGroup(true);
                }
            }                        
        }

        public override void updateNode(ref System.Xml.XmlElement node)
        {
            base.updateNode(ref node);
            if (_use_gateway)
            {
                node.SetAttribute("use_gateway", "1");
                if (this._knx_value_group != null)
                {
                    node.SetAttribute("knx_value_group", this._knx_value_group.ToString());
                }
            }
            else
            {
                // When off, only the flag is written and the group address is left out.
                node.SetAttribute("use_gateway", "0");
            }
        }

        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            updateNode(ref node);
            // This class adds no server attribute of its own. updateNode runs first, so the base
            // server data follows the plain attributes.
            base.updateNodeForServer(ref node);
        }

        public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
        {
            // The group is not turned into a communication object here; the base result is passed
            // straight through.
            return base.generateCommunicationObj(comm_objects, ets_coll);
        }


        public override bool HasKNXGroup(string knxGroup)
        {
            if (this._knx_value_group != null && this._knx_value_group.hasKNXGroup(knxGroup))
            {
                return true;
            }            
            return false;
        }
        public override object Clone()
        {            
            SysZWaveCommandInstanceBattery sys_cmd = new SysZWaveCommandInstanceBattery(this._CommandInstanceId, this._EndPointId);
            // _parent is not set on the clone; only the fields CopyProperties assigns are carried
            // over.
            this.CopyProperties(sys_cmd);
            return sys_cmd;
        }

        public void updateProperties()
        {
            // Looks up the property by its string name and flips the private field named by
            // commonDefs.BrowsableField on its BrowsableAttribute through reflection, since that
            // attribute has no public setter. Renaming knx_value_group breaks the lookup.
            PropertyDescriptorCollection attributes = TypeDescriptor.GetProperties(this);
            if (_use_gateway)
            {
                BrowsableAttribute browsable = (BrowsableAttribute)attributes["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                System.Reflection.FieldInfo fi = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(browsable, true);
            }
            else
            {
                BrowsableAttribute browsable = (BrowsableAttribute)attributes["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                System.Reflection.FieldInfo fi = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(browsable, false);
            }
        }

        #region PROPERTIES
        
        [GlobalizedPropertyGrid.PropertyOrderAttribute(80)]
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        public bool use_gateway
        {
            get { return _use_gateway; }
            set
            {
                _use_gateway = value;
                // Only this setter refreshes visibility; init sets the field directly.
                updateProperties();
            }
        }
        
        [GlobalizedPropertyGrid.PropertyOrderAttribute(81)]        
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Browsable(true)]
        public KnxWriteGroup knx_value_group
        {
            get
            {
                return _knx_value_group;
            }
            set { _knx_value_group = value; }
        }

        #endregion PROPERTIES
        public override void CopyProperties(object to_copy_to)
        {
            SysZWaveCommandInstanceBattery to_copy_sys_cmd = ((SysZWaveCommandInstanceBattery)to_copy_to);
            to_copy_sys_cmd._Name = this._Name;
            to_copy_sys_cmd._use_gateway = this._use_gateway;
            // The group object is assigned, not rebuilt, so both instances share it.
            to_copy_sys_cmd._knx_value_group = this._knx_value_group;
        }
    }
}
