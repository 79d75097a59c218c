/*
 * Configures a scheduler-status switch from an XML node, keeps each edited property mirrored into
 * that node, and registers one command and one status with the rest of the system. init reads
 * attributes and fills in defaults. On non-main projects it only rebuilds the main communication
 * object from its stored index. generateCommunicationObj allocates the main and feedback
 * communication objects in the shared list and records their indexes.
 * generateCommunicationObjPost, which must run afterwards, writes those indexes and the settings
 * back as attributes, and status descriptors refer to communication objects by field name,
 * resolved through generateCommunicationObjForStatus.
 */
using commComponents;
using commComponents.CustomAttributes;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Declares the scheduler switch component; as a SysGenericObj it gets init, descriptor and
    /// property-editor hooks, and overrides them below.
    /// </summary>
    [UIComponentPriority(2, 2, true)]
    public class SysChronoSwitch : SysGenericObj
    {
        /// <summary>
        /// Its index comes from generateCommunicationObj, where it is added to the shared list, or
        /// from the "main_comm_object" attribute when init runs on a non-main project.
        /// </summary>
        public CommunicationObject _main_comm_object;
        public CommunicationObject _main_fb_comm_object;
        /// <summary>
        /// Its values are serialized as a comma-separated index list in
        /// generateCommunicationObjPost, and generateCommunicationObj clears it at the start of
        /// each generation.
        /// </summary>
        public Hashtable _switch_comm_objects;
        public CommunicationObject _switch_fb_comm_obj;
        /// <summary>
        /// Taken from the node, or generated once and written back so the same id is read on later
        /// loads.
        /// </summary>
        public string _storage_id;

        public bool _force_send;
        /// <summary>
        /// The timeout setter rounds it to a multiple of 15, and the grid shows it only while
        /// _force_send is true.
        /// </summary>
        public int _timeout;

        public bool _supportAutoOff;
        public CommunicationObject _time_out_comm_obj;

        public SysChronoSwitchValue _value_type;

        /// <summary>
        /// Decides whether the enable group properties are shown in the grid and whether
        /// generateCommunicationObj creates an enable-group communication object.
        /// </summary>
        private bool _use_gateway;
        private CommunicationObject _enable_group_commObj;

        public SysChronoSwitch()
        {
        }

        /// <summary>
        /// Fills every setting from attributes, using defaults where they are absent; storage_id is
        /// the only attribute this method itself may add to the node.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            //  ID necessario per il db dello storage, per questioni di persistenza
            if (XmlCfg.Attributes["storage_id"] != null)
            {
                this._storage_id = XmlCfg.Attributes["storage_id"].Value;
            }
            else
            {
                // No stored id: generate one and set it on the node, so it is saved with the
                // project instead of changing on every load.
                this._storage_id = Utils.Utilities.GenerateId();
                ((XmlElement)XmlCfg).SetAttribute("storage_id", this._storage_id);
            }

            // initialize switch comm_objects
            _switch_comm_objects = new Hashtable();

            _force_send = false;
            // bool.TryParse writes false to the out value when parsing fails, so malformed text
            // behaves the same as a missing attribute.
            if (XmlCfg.Attributes["force_send"] != null)
                bool.TryParse(XmlCfg.Attributes["force_send"].Value, out _force_send);

            _timeout = 30;
            // If the attribute exists but cannot be parsed, TryParse writes 0 and replaces the
            // default of 30; this read also bypasses the setter, so no rounding to 15 happens
            // here.
            if (XmlCfg.Attributes["timeout"] != null)
                int.TryParse(XmlCfg.Attributes["timeout"].Value, out _timeout);

            _use_gateway = ((XmlElement)XmlCfg).GetAttributeAsBoolean("use_gateway", false);

            string enable_group_str = ((XmlElement)XmlCfg).GetAttributeAsString("enable_group");
            if (!String.IsNullOrEmpty(enable_group_str))
            {
                // A configured address string builds the read group from it; otherwise a group
                // without an address is created, so _enable_group is not null after init.
                _enable_group = new KnxReadGroup(true, enable_group_str, null, null);
            }
            else
            {
                _enable_group = new KnxReadGroup(true);
            }

            enable_group_str = ((XmlElement)XmlCfg).GetAttributeAsString("enable_fb_group");
            if (!String.IsNullOrEmpty(enable_group_str))
            {
                // Same rule for the feedback write group: built from the configured string when
                // there is one, otherwise created without an address.
                _enable_fb_group = new KnxWriteGroup(true, enable_group_str, null);
            }
            else
            {
                _enable_fb_group = new KnxWriteGroup(true);
            }

            // On non-main projects the communication objects are not regenerated, so only a
            // placeholder holding the stored index of the main object is rebuilt; -1 is the
            // helper's default when the attribute is absent.
            if (!is_main_project)
            {
                int refMainCommObj;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out refMainCommObj, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = refMainCommObj;
                }
            }

            // Rebuilds the command and status descriptors, then reapplies grid visibility for the
            // timeout and enable group properties from the values just read.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// No extra XML is needed here because every setter writes its attribute straight into the
        /// node.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement oggett_node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            _switch_comm_objects.Clear();

            // Clears the results of any earlier generation so that generateCommunicationObjPost
            // does not serialize stale objects or a stale auto-off flag.
            _switch_fb_comm_obj = null;
            _time_out_comm_obj = null;
            _enable_group_commObj = null;
            _supportAutoOff = false;

            this._main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.GENERIC;
            // ArrayList.Add returns the position of the new element, and that position becomes the
            // object's index; with 12 objects already in the list, the index is 12 and "12" is
            // written to the node.
            this._main_comm_object._index = comm_objects.Add(this._main_comm_object);
            oggett_node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            _main_fb_comm_object = new CommunicationObject();
            _main_fb_comm_object._type = CommunicationObject.ObjType.GENERIC;
            this._main_fb_comm_object._index = comm_objects.Add(this._main_fb_comm_object);
            oggett_node.SetAttribute("main_fb_comm_object", _main_fb_comm_object._index.ToString());

            // The enable-group object is created only when the gateway is on and at least one
            // address is configured, and only the first address is used.
            if (_use_gateway && _enable_group != null && _enable_group.groups.Count > 0)
            {
                _enable_group_commObj = KnxGroupIntoCommObjExt(this, _enable_group.groups[0].RawAddress, _enable_group.groups[0].ToString(), false, CommunicationObject.ObjFunctionType.GENERIC20, comm_objects, ets_coll, null, false);
            }
        }

        /// <summary>
        /// Must follow generateCommunicationObj, because it serializes the indexes and flags that
        /// method and later steps of generation set.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement oggett_node = (XmlElement)oggetto;
            string _swobjdesc = "";
            // Hashtable enumeration order is unspecified, so the order of indexes in the list is
            // not guaranteed to match insertion order.
            foreach (CommunicationObject comm_object in _switch_comm_objects.Values)
            {
                _swobjdesc += comm_object._index.ToString() + ",";
            }
            // Drops the trailing comma: indexes 4 and 9 build "4,9," and are written as "4,9";
            // when there are no switch objects, the attribute is not written at all.
            if (_swobjdesc.Length > 0)
                oggett_node.SetAttribute("switch_comm_object", _swobjdesc.Remove(_swobjdesc.Length - 1));
            oggett_node.SetAttribute("supportAutoOff", _supportAutoOff ? "1" : "0");
            if (_switch_fb_comm_obj != null)
                oggett_node.SetAttribute("switch_fb_comm_obj", _switch_fb_comm_obj._index.ToString());
            // The timeout object index is written only when auto-off is supported and the object
            // exists.
            if (_supportAutoOff && _time_out_comm_obj != null)
                oggett_node.SetAttribute("time_out_comm_obj", _time_out_comm_obj._index.ToString());

            // Both groups are serialized through their ToString form, the same form that init
            // later parses back.
            if (enable_group != null)
                oggett_node.SetAttribute("enable_group", enable_group.ToString());
            if (enable_fb_group != null)
                oggett_node.SetAttribute("enable_fb_group", enable_fb_group.ToString());
            if (_enable_group_commObj != null)
                oggett_node.SetAttribute("enable_group_commObj", _enable_group_commObj._index.ToString());
            if (_main_fb_comm_object != null)
                oggett_node.SetAttribute("main_fb_comm_object", _main_fb_comm_object._index.ToString());
            if (_main_comm_object != null)
                oggett_node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            // The enum is stored as its integer value rather than its name.
            oggett_node.SetAttribute("value_type", ((int)_value_type).ToString());
        }

        public override void generateCommandDescs()
        {
            // Removing first keeps repeated calls from registering the command twice for the same
            // HTML name and index.
            removeCommandDescs();
            new GenericCommandDesc("changeStatus", _name + "-" + Resources.SysChronoSwitch.ChangeSchedulerStatus, 1,
                new GenericCommandParam[] { new GenericCommandParam(Resources.SysChronoSwitch.ChangeSchedulerStatusValue, "value") }
                , getHtmlName(), index, this, 135, 2, 7).addCommandToSystem();
        }

        public override void removeCommandDescs()
        {
            string ch_name = getHtmlName();
            // Removes every command registered under this object's HTML name and index.
            removeCommandsFromSystemByObjectHtmlNameAndIndex(ch_name, index);
        }

        public override void generateStatusDescs()
        {
            removeStatusDescs();
            // The "main_fb_comm_object" argument ties this status to the feedback object;
            // generateCommunicationObjForStatus maps that name to the _main_fb_comm_object field.
            GenericStatusDesc stato = new GenericStatusDesc("currentStatus", name + "-" + Resources.SysChronoSwitch.CurrentSchedulerStatus, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 1
                                        , "main_fb_comm_object", 2, 7, 1);


            addStatusToSystem(stato);
        }

        public override void removeStatusDescs()
        {
            removeStatusFromSystemByObjectHtmlNameAndIndex(getHtmlName(), index);
        }

        /// <summary>
        /// Maps a name to a CommunicationObject field by adding an underscore in front:
        /// "main_fb_comm_object" finds _main_fb_comm_object. Returns null when no such field exists
        /// or the field is still null.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            // With IgnoreCase, a name that differs from the field only in letter case still
            // matches in this first lookup.
            System.Reflection.FieldInfo switch_fi = typeof(SysChronoSwitch).GetField("_" + comm_obj_name, System.Reflection.BindingFlags.IgnoreCase |
                                                            System.Reflection.BindingFlags.Instance |
                                                            System.Reflection.BindingFlags.Public |
                                                            System.Reflection.BindingFlags.NonPublic);
            if (switch_fi != null && switch_fi.FieldType == typeof(CommunicationObject))
            {
                CommunicationObject comm_obj = (CommunicationObject)switch_fi.GetValue(this);
                if (comm_obj != null)
                    return comm_obj;
            }

            // This second pass scans all instance fields and compares the names exactly, including
            // case.
            foreach (System.Reflection.FieldInfo fi in typeof(SysChronoSwitch).GetFields(System.Reflection.BindingFlags.IgnoreCase |
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic))
            {
                if (fi.FieldType == typeof(CommunicationObject) && fi.Name == "_" + comm_obj_name)
                {
                    CommunicationObject comm_obj = (CommunicationObject)fi.GetValue(this);
                    if (comm_obj != null)
                        return comm_obj;
                }
            }
            return null;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Shows timeout only while force_send is on, and shows the enable groups only while
            // the gateway is in use.
            setUseTimeout(_force_send);
            setuse_gateway(_use_gateway);
        }

        #region GENERIC COMPONENT METHODS

        private void setUseTimeout(bool val)
        {
            if (val)
            {
                // BrowsableAttribute has no public setter, so the private field named by
                // commonDefs.BrowsableField is set by reflection on the attribute instance
                // returned by TypeDescriptor for the timeout property.
                BrowsableAttribute attrib = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["timeout"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrib, true);
            }
            else
            {
                BrowsableAttribute attrib = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["timeout"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrib, false);
            }
            // Redraws the grid so the row appears or disappears right away.
            this.propEditorRefresh();
        }

        /// <summary>
        /// Uses the same reflection technique as setUseTimeout, applied to both the enable_fb_group
        /// and the enable_group properties.
        /// </summary>
        private void setuse_gateway(bool val)
        {
            BrowsableAttribute attrib = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["enable_fb_group"].Attributes[typeof(BrowsableAttribute)];
            attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrib, val);
            attrib = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["enable_group"].Attributes[typeof(BrowsableAttribute)];
            attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrib, val);
            propEditorRefresh();
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(15)]
        public bool use_gateway
        {
            get
            {
                return _use_gateway;
            }
            set
            {
                // Stores the value, writes it to the node and reapplies property visibility before
                // the groups are reset.
                _use_gateway = value;
                ((XmlElement)my_node).SetAttribute("use_gateway", value.ToString());
                updatePropertyEditorWhenSelected();
                // Turning the gateway off replaces both enable groups in memory with groups that
                // have no address.
                if (value == false)
                {
                    _enable_fb_group = new KnxWriteGroup(true);
                    _enable_group = new KnxReadGroup(true);
                }
            }
        }

        private KnxReadGroup _enable_group;
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(16)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup enable_group
        {
            get
            {
                return _enable_group;
            }
            set
            {
                // Writes the group through ToString, the same form that init parses.
                _enable_group = value;
                ((XmlElement)my_node).SetAttribute("enable_group", _enable_group.ToString());
            }
        }

        private KnxWriteGroup _enable_fb_group;
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(17)]
        public KnxWriteGroup enable_fb_group
        {
            get
            {
                return _enable_fb_group;
            }
            set
            {
                _enable_fb_group = value;
                ((XmlElement)my_node).SetAttribute("enable_fb_group", _enable_fb_group.ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(100)]
        public bool force_send
        {
            get
            {
                return _force_send;
            }
            set
            {
                _force_send = value;
                ((XmlElement)my_node).SetAttribute("force_send", value.ToString());
                // Reapplies timeout visibility as soon as the flag changes.
                setUseTimeout(_force_send);
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(101)]
        public int timeout
        {
            get
            {
                return _timeout;
            }
            set
            { // il timeout sarà sempre un multiplo di 15 secondi
                _timeout = value;
                // Rounds to the nearest multiple of 15, with remainders of 8 or more rounding up:
                // 37 gives 30 + (7/8)*15 = 30, while 38 gives 30 + (8/8)*15 = 45.
                if (_timeout % 15 > 0)
                {
                    _timeout = (_timeout / 15) * 15 + ((_timeout % 15) / 8) * 15;
                }
                ((XmlElement)my_node).SetAttribute("timeout", _timeout.ToString());
            }
        }


        #endregion
    }
}
