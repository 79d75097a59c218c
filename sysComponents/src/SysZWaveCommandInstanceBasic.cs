/*
 * Links a Z-Wave basic command instance to optional KNX group addresses. init reads the gateway
 * flag and two group addresses from an XML node, and updateNode writes them back.
 * updateNodeForServer also adds the index of the communication object that
 * generateCommunicationObj builds from the read group. The use_gateway flag decides which groups
 * are saved and mapped, and its setter shows or hides the group properties in the property grid.
 * Clone and CopyProperties carry the name, the flag and the group objects over to a new instance.
 */
using System.Collections;
using System.Xml;
using Newtonsoft.Json;
using System.Drawing.Design;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using Utils;
using System.ComponentModel;

namespace sysComponents
{
    //*****************************************************************************
    // Command Basic Instance
    //*****************************************************************************
    public class SysZWaveCommandInstanceBasic : SysZWaveController.SysZWaveCommandInstance
    {
        /// <summary>
        /// Gates saving and mapping of the groups: only when true are they written to XML or turned
        /// into a communication object. HasKNXGroup ignores it.
        /// </summary>
        private bool _use_gateway;
        /// <summary>
        /// Group read from KNX. Its first address becomes the value communication object. It starts
        /// empty, so the null checks below pass before init runs.
        /// </summary>
        private KnxReadGroup _knx_value_group;
        /// <summary>
        /// Feedback group. It is saved and searched by HasKNXGroup, but generateCommunicationObj
        /// never maps it.
        /// </summary>
        private KnxWriteGroup _knx_value_fb_group;

        /// <summary>
        /// Set by generateCommunicationObj, and null until it runs or when no value group is
        /// mapped. Its _index is written for the server.
        /// </summary>
        public CommunicationObject _value_comm_obj;
        

        public SysZWaveCommandInstanceBasic(byte _cmdId, byte _endPointID) : base(_cmdId, _endPointID)
        {
            _knx_value_group = new KnxReadGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
        }

        public override void init(System.Xml.XmlNode node)
        {
            base.init(node);

            // A missing attribute keeps the current flag. Only "1" or the exact text "True" turn
            // it on, so "true" in lower case reads as false.
            XmlAttribute att = node.Attributes["use_gateway"];
            if (att != null)
            {
                _use_gateway = att.Value == "1" || att.Value == bool.TrueString;
            }            
            att = node.Attributes["knx_value_group"];
            if (att != null)
            {
                // An empty attribute resets to an empty group, replacing whatever the constructor
                // or an earlier init set.
                string att_val = att.Value;
                if (!string.IsNullOrEmpty(att_val))
                {
                    _knx_value_group = new KnxReadGroup(true, att_val);
                }
                else { _knx_value_group = new KnxReadGroup(true); }                
            }
            att = node.Attributes["knx_value_fb_group"];
            if (att != null)
            {
                string att_val = att.Value;
                if (!string.IsNullOrEmpty(att_val))
                {
                    _knx_value_fb_group = new KnxWriteGroup(true, att_val);
                }
                else { _knx_value_fb_group = new KnxWriteGroup(true); }
            }                   
        }

        public override void updateNode(ref System.Xml.XmlElement node)
        
        {
            base.updateNode(ref node);

            // With the gateway off, only the flag is written and the group attributes are left
            // out. A node that already carried them keeps its old values, since nothing removes
            // them.
            if (_use_gateway)
            {
                node.SetAttribute("use_gateway", "1");
                if (this._knx_value_group != null)
                {
                    node.SetAttribute("knx_value_group", this._knx_value_group.ToString());
                }
                if (this._knx_value_fb_group != null)
                {
                    node.SetAttribute("knx_value_fb_group", this._knx_value_fb_group.ToString());
                }
            }
            else
            {
                node.SetAttribute("use_gateway", "0");
            }            
        }

        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            // Order matters: the plain attributes come first, then the base adds its server data,
            // then the communication object index. That index exists only after a successful
            // generateCommunicationObj.
            updateNode(ref node);
            base.updateNodeForServer(ref node);
            if (_value_comm_obj != null)
            {
                node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
            }            
        }

        public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
        {
            // Reset first, so a failed or gateway-off run leaves no object from an earlier
            // generation.
            _value_comm_obj = null;
            // Create the KNX GROUPS
            if (_use_gateway)
            {
                if (this._knx_value_group != null && this._knx_value_group.groups.Count>0)
                {                    
                    // The first address creates or finds the object, and the last argument says
                    // whether more addresses will be merged into it. Example: with three groups
                    // this passes true, then the loop merges groups 1 and 2 into com.
                    CommunicationObject com = GenericComponent.KnxGroupIntoCommObjExt(this._parent, this._knx_value_group.groups[0].RawAddress, this._knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.SmartMessage, comm_objects, ets_coll, null, _knx_value_group.groups.Count > 1);
                    if (com != null)
                    {
                        _value_comm_obj = com;
                    }
                    else
                    {
                        return false;
                    }
                    // Each further address must resolve to the very same object. Any other result,
                    // including null, returns false before the base generation runs.
                    for (int i = 1; i < this._knx_value_group.groups.Count; i++)
                    {                        
                        if(com != GenericComponent.KnxGroupIntoCommObjExt(this._parent, this._knx_value_group.groups[i].RawAddress, this._knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.SmartMessage, comm_objects, ets_coll, com, true))
                        {
                            return false;
                        }
                    }
                }
            }
            // Reaching here means the group mapping succeeded or was skipped. The method returns
            // true whatever the base call returns.
            base.generateCommunicationObj(comm_objects, ets_coll);
            return true;
        }


        /// <summary>
        /// Both groups are searched whether or not the gateway is enabled.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (this._knx_value_group != null && this._knx_value_group.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (this._knx_value_fb_group != null && this._knx_value_fb_group.hasKNXGroup(knxGroup))
            {
                return true;
            }            
            return false;
        }

        public override object Clone()
        {
            SysZWaveCommandInstanceBasic sys_cmd = new SysZWaveCommandInstanceBasic(this._CommandInstanceId, this._EndPointId);
            // _parent is set here because CopyProperties does not copy it.
            sys_cmd._parent = this._parent;
            this.CopyProperties(sys_cmd);
            return sys_cmd;
        }
        public void updateProperties()
        {
            // Properties are looked up by their string names, so renaming knx_value_group or
            // knx_value_fb_group makes the indexer return null and the next line throw.
            // BrowsableAttribute exposes no setter, so visibility is changed by writing its
            // private field named by commonDefs.BrowsableField through reflection.
            PropertyDescriptorCollection attributes =  TypeDescriptor.GetProperties(this);            
            if (_use_gateway)
            {
                BrowsableAttribute browsable = (BrowsableAttribute)attributes["knx_value_group"].Attributes[typeof(BrowsableAttribute)];                
                System.Reflection.FieldInfo fi = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(browsable, true);

                browsable = (BrowsableAttribute)attributes["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];                
                fi = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(browsable, true);
            }
            else
            {
                BrowsableAttribute browsable = (BrowsableAttribute)attributes["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                System.Reflection.FieldInfo fi = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fi.SetValue(browsable, false);

                browsable = (BrowsableAttribute)attributes["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                fi = browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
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
            set {
                // init assigns the field directly, so loading from XML does not refresh property
                // visibility; only this setter does.
                _use_gateway = value;
                updateProperties();
            }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(104)]        
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        public KnxReadGroup knx_value_group
        {
            get
            {
                return _knx_value_group;
            }
            set { _knx_value_group = value; }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(105)]        
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Browsable(true)]
        public KnxWriteGroup knx_value_fb_group
        {
            get
            {
                return _knx_value_fb_group;
            }
            set { _knx_value_fb_group = value; }
        }

        #endregion PROPERTIES
        public override void CopyProperties(object to_copy_to)
        {
            SysZWaveCommandInstanceBasic to_copy_sys_cmd = ((SysZWaveCommandInstanceBasic)to_copy_to);
            to_copy_sys_cmd._Name = this._Name;            
            to_copy_sys_cmd._use_gateway = this._use_gateway;

            // The group objects are assigned, not rebuilt, so the source and the copy hold the
            // same group objects.
            to_copy_sys_cmd._knx_value_group = this._knx_value_group;
            to_copy_sys_cmd._knx_value_fb_group = this._knx_value_fb_group;
        }
    }
}
