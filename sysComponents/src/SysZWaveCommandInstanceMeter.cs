/*
 * Holds the configuration for a meter command: a use_gateway flag and one KNX write group for the
 * value. init and updateNode load and save both through XML attributes, and the group is saved
 * only while the flag is set. HasKNXGroup reports whether an address belongs to the group.
 * updateProperties shows or hides the group in the settings grid. No communication objects are
 * built here.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml;

using commComponents;
using sysComponents;


namespace sysComponents
{
    public class SysZWaveCommandInstanceMeter : SysZWaveController.SysZWaveCommandInstance
    {
        private bool _use_gateway;
        /// <summary>
        /// Starts as an empty group so that a node without the attribute still leaves a non-null
        /// group.
        /// </summary>
        private KnxWriteGroup _knx_value_group;


        public SysZWaveCommandInstanceMeter(byte _cmdId, byte _endPointID)
            : base(_cmdId, _endPointID)
        {
            _knx_value_group = new KnxWriteGroup(true);
        }


        public override void init(XmlNode node)
        {
            base.init(node);

            XmlAttribute attr = node.Attributes["use_gateway"];
            if (attr != null)
            {
                // The flag is true only for "1" or the case-sensitive text "True"; any other value
                // present gives false.
                _use_gateway = (attr.Value == "1" || attr.Value == true.ToString());
            }

            // A missing attribute keeps the current group, an empty one resets it to an empty
            // group, and any other text is parsed as the address string.
            attr = node.Attributes["knx_value_group"];
            if (attr != null)
            {
                if (!string.IsNullOrEmpty(attr.Value))
                {
                    _knx_value_group = new KnxWriteGroup(true, attr.Value, null);
                }
                else _knx_value_group = new KnxWriteGroup(true);
            }
        }



        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);

            // With the flag off only use_gateway="0" is written and the group address is not
            // stored.
            if (_use_gateway)
            {
                node.SetAttribute("use_gateway", "1");
                if (_knx_value_group != null) node.SetAttribute("knx_value_group", _knx_value_group.ToString());
            }
            else
            {
                node.SetAttribute("use_gateway", "0");
            }
        }


        public override void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            base.updateNodeForServer(ref node);
        }





        /// <summary>
        /// Adds no objects of its own and returns true whatever the base step does.
        /// </summary>
        public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
        {
            base.generateCommunicationObj(comm_objects, ets_coll);
            return true;
        }


        /// <summary>
        /// Matches the address against the group even while use_gateway is off.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if ((_knx_value_group != null) && (_knx_value_group.hasKNXGroup(knxGroup))) return true;
            return false;
        }


        public override Object Clone()
        {
            SysZWaveCommandInstanceMeter res = new SysZWaveCommandInstanceMeter(_CommandInstanceId, _EndPointId);
            CopyProperties(res);

            return res;
        }


        /// <summary>
        /// Writes the private field named by commonDefs.BrowsableField on the property's
        /// BrowsableAttribute through reflection; the string "knx_value_group" must match the
        /// property name or the lookup gives null and throws.
        /// </summary>
        public void updateProperties()
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

            if (_use_gateway)
            {
                BrowsableAttribute attr;
                attr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);
            }
            else
            {
                BrowsableAttribute attr;
                attr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            }
        }


        [Browsable(true), TypeConverter(typeof(MyBoolConverter)), GlobalizedPropertyGrid.PropertyOrder(80)]
        public bool use_gateway
        {
            get { return _use_gateway; }
            set { _use_gateway = value; updateProperties(); }
        }

        [Browsable(true), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(81)]
        public KnxWriteGroup knx_value_group
        {
            get { return _knx_value_group; }
            set { _knx_value_group = value; }
        }



        #region Copy Properties

        /// <summary>
        /// The group is assigned by reference, so a clone shares its group object with the source;
        /// of the base fields, only _Name is copied here.
        /// </summary>
        public override void CopyProperties(object to_copy_to)
        {
            SysZWaveCommandInstanceMeter _to_copy_to = (SysZWaveCommandInstanceMeter)to_copy_to;
            _to_copy_to._Name = this._Name;

            _to_copy_to._use_gateway = this._use_gateway;

            _to_copy_to._knx_value_group = this._knx_value_group;
        }

        #endregion
    }
}
