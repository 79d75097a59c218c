/*
 * Configures a Z-Wave multilevel switch command instance and can bridge it to KNX group addresses.
 * init loads is_dimmer, use_gateway and seven group addresses from XML, and updateNode writes them
 * back. generateCommunicationObj always adds a main status object. When the gateway is on, it also
 * turns the groups that match is_dimmer into communication objects. updateNodeForServer then
 * writes the indexes of those objects, so it only has them to write after generateCommunicationObj
 * has run. The use_gateway setter drives updateProperties, which shows or hides the group
 * properties in the property grid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using commComponents;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Extends the controller's nested command instance class. The base handles the shared XML and
    /// communication setup; this class adds the dimmer-or-shutter choice and the KNX group wiring.
    /// </summary>
    public class SysZWaveCommandInstanceSwitchMultilevel : SysZWaveController.SysZWaveCommandInstance
    {
        #region Private_Vars
        /// <summary>
        /// Gates all KNX work. When false, updateNode writes no group attributes,
        /// generateCommunicationObj creates only the main object, and updateProperties hides every
        /// group property.
        /// </summary>
        private Boolean _use_gateway;
        /// <summary>
        /// Read groups are turned into communication objects in generateCommunicationObj. The write
        /// groups (the fb fields) are only serialized, searched by HasKNXGroup and shown in the
        /// grid.
        /// </summary>
        private KnxReadGroup _knx_on_off_group;
        private KnxWriteGroup _knx_on_off_fb_group;
        private KnxReadGroup _knx_dimm_group;
        private KnxReadGroup _knx_value_group;
        private KnxWriteGroup _knx_value_fb_group;
        private KnxReadGroup _knx_move_group;
        private KnxReadGroup _knx_stop_group;
        #endregion

        /// <summary>
        /// Every group field starts as an empty group, so the fields are non-null even when the XML
        /// has no matching attributes. The property setters can still assign null, which is why
        /// later code checks for null.
        /// </summary>
        public SysZWaveCommandInstanceSwitchMultilevel(byte _cmdId, byte _endPointID) : base(_cmdId, _endPointID)
        {
            _knx_on_off_group = new KnxReadGroup(true);
            _knx_on_off_fb_group = new KnxWriteGroup(true);
            _knx_value_group = new KnxReadGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
            _knx_dimm_group = new KnxReadGroup(true);
            _knx_move_group = new KnxReadGroup(true);
            _knx_stop_group = new KnxReadGroup(true);
        }
        #region Communication_Obj
        /// <summary>
        /// These are public fields filled by generateCommunicationObj and read by
        /// updateNodeForServer. They stay null until that method runs, or when it skips a group.
        /// </summary>
        public CommunicationObject _on_off_comm_obj;
        public CommunicationObject _dimm_comm_obj;
        public CommunicationObject _value_comm_obj;
        public CommunicationObject _move_comm_obj;
        public CommunicationObject _stop_comm_obj;
        /// <summary>
        /// Created on every call to generateCommunicationObj, whatever use_gateway and is_dimmer
        /// are set to. Its index is always emitted as ui_value_comm_obj.
        /// </summary>
        public CommunicationObject _main_value_comm_obj;
        #endregion

        #region Update_Methods
        /// <summary>
        /// Picks the group set. When true, the on/off, value and dimm groups are used. When false,
        /// the value, stop and move groups are used. It is a plain field, so changing it does not
        /// call updateProperties.
        /// </summary>
        public bool is_dimmer = true;
        public override void init(XmlNode node)
        {
            // The base reads its own attributes first; everything below only adds attributes
            // specific to this class.
            base.init(node);

            XmlAttribute attr = node.Attributes["is_dimmer"];
            if (attr != null)
            {
                // Only "1" or the exact text "True" (what true.ToString() returns) give true. Any
                // other present value, including lowercase "true", sets false rather than keeping
                // the default.
                is_dimmer = attr.Value == "1" || attr.Value == true.ToString();
            }

            // Assigns the backing field directly, so loading does not call updateProperties. Grid
            // visibility is only refreshed when the use_gateway property is set later.
            attr = node.Attributes["use_gateway"];
            if (attr != null)
            {
                _use_gateway = (attr.Value == "1" || attr.Value == true.ToString());
            }

            // A missing attribute leaves the current group untouched, which is the constructor's
            // empty group on a fresh instance. An attribute that is present but empty resets the
            // field to an empty group.
            attr = node.Attributes["knx_on_off_group"];
            if (attr != null)
            {
                if (!String.IsNullOrEmpty(attr.Value))
                    _knx_on_off_group = new KnxReadGroup(true, attr.Value, null, null);
                else
                    _knx_on_off_group = new KnxReadGroup(true);
            }

            // Feedback groups are write groups, built with one fewer constructor argument than the
            // read groups.
            attr = node.Attributes["knx_on_off_fb_group"];
            if (attr != null)
            {
                if (!String.IsNullOrEmpty(attr.Value))
                    _knx_on_off_fb_group = new KnxWriteGroup(true, attr.Value, null);
                else
                    _knx_on_off_fb_group = new KnxWriteGroup(true);
            }

            attr = node.Attributes["knx_value_group"];
            if (attr != null)
            {
                if (!String.IsNullOrEmpty(attr.Value))
                    _knx_value_group = new KnxReadGroup(true, attr.Value, null, null);
                else
                    _knx_value_group = new KnxReadGroup(true);
            }

            attr = node.Attributes["knx_value_fb_group"];
            if (attr != null)
            {
                if (!String.IsNullOrEmpty(attr.Value))
                    _knx_value_fb_group = new KnxWriteGroup(true, attr.Value, null);
                else
                    _knx_value_fb_group = new KnxWriteGroup(true);
            }

            attr = node.Attributes["knx_dimm_group"];
            if (attr != null)
            {
                if (!String.IsNullOrEmpty(attr.Value))
                    _knx_dimm_group = new KnxReadGroup(true, attr.Value, null, null);
                else
                    _knx_dimm_group = new KnxReadGroup(true);
            }

            attr = node.Attributes["knx_move_group"];
            if (attr != null)
            {
                if (!String.IsNullOrEmpty(attr.Value))
                    _knx_move_group = new KnxReadGroup(true, attr.Value, null, null);
                else
                    _knx_move_group = new KnxReadGroup(true);
            }

            attr = node.Attributes["knx_stop_group"];
            if (attr != null)
            {
                if (!String.IsNullOrEmpty(attr.Value))
                    _knx_stop_group = new KnxReadGroup(true, attr.Value, null, null);
                else
                    _knx_stop_group = new KnxReadGroup(true);
            }
        }

        /// <summary>
        /// Writes is_dimmer as "1" or "0", which init parses back to the same value. Group
        /// attributes are written with ToString, and init feeds that attribute text back into the
        /// group constructors.
        /// </summary>
        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);
            node.SetAttribute("is_dimmer", is_dimmer ? "1" : "0");
            // With the gateway off, no group attribute is written. A later init on a fresh
            // instance therefore leaves every group empty, whatever addresses were set before.
            if (_use_gateway)
            {
                node.SetAttribute("use_gateway", "1");
                if (_knx_on_off_group != null)
                    node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());
                if (_knx_on_off_fb_group != null)
                    node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());
                if (_knx_value_group != null)
                    node.SetAttribute("knx_value_group", _knx_value_group.ToString());
                if (_knx_value_fb_group != null)
                    node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
                if (_knx_dimm_group != null)
                    node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());
                if (_knx_move_group != null)
                    node.SetAttribute("knx_move_group", _knx_move_group.ToString());
                if (_knx_stop_group != null)
                    node.SetAttribute("knx_stop_group", _knx_stop_group.ToString());
            }
            else
            {
                node.SetAttribute("use_gateway", "0");
            }
        }

        /// <summary>
        /// Writes this class's and the base's attributes, then the communication object indexes.
        /// Call it after generateCommunicationObj, or the index attributes are skipped because the
        /// objects are still null.
        /// </summary>
        public override void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            base.updateNodeForServer(ref node);

            if (_main_value_comm_obj != null)
                node.SetAttribute("ui_value_comm_obj", _main_value_comm_obj._index.ToString());

            // Only the object set that matches is_dimmer is written. After
            // generateCommunicationObj, the other set's fields are null anyway, because that
            // method clears all five before filling one set.
            if (is_dimmer)
            {
                if (_on_off_comm_obj != null)
                    node.SetAttribute("on_off_comm_obj", _on_off_comm_obj._index.ToString());

                if (_value_comm_obj != null)
                    node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());

                if (_dimm_comm_obj != null)
                    node.SetAttribute("dimm_comm_obj", _dimm_comm_obj._index.ToString());
            }
            else
            {
                if (_stop_comm_obj != null)
                    node.SetAttribute("stop_comm_obj", _stop_comm_obj._index.ToString());

                if (_value_comm_obj != null)
                    node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());

                if (_move_comm_obj != null)
                    node.SetAttribute("move_comm_obj", _move_comm_obj._index.ToString());
            }
        }

        /// <summary>
        /// The main object's index is the value ArrayList.Add returns, which is its position in the
        /// list. For example, if comm_objects already holds 5 entries, _index becomes 5. Clearing
        /// the five group objects afterwards means a repeated call never keeps objects from an
        /// earlier run.
        /// </summary>
        public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
        {
            this._main_value_comm_obj = new CommunicationObject();
            this._main_value_comm_obj._type = CommunicationObject.ObjType.BulbStatus;
            this._main_value_comm_obj._index = comm_objects.Add(this._main_value_comm_obj);

            this._on_off_comm_obj = null;
            this._dimm_comm_obj = null;
            this._value_comm_obj = null;
            this._move_comm_obj = null;
            this._stop_comm_obj = null;
            // Each group is handled the same way. The first address creates an object, with no
            // existing object passed and a flag saying whether more addresses follow. Every later
            // address must merge into that same object.
            if (_use_gateway)
            {
                if (is_dimmer)
                {
                    if (this._knx_on_off_group != null && this._knx_on_off_group.groups.Count > 0)
                    {
                        // For an on/off group with 3 addresses, this call receives null and true
                        // (3 > 1). The loop then passes _on_off_comm_obj for i = 1 and 2, and each
                        // call must return that object. A null result here returns false before
                        // any later group is processed.
                        CommunicationObject comm_obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_on_off_group.groups[0].RawAddress, this._knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.LightStatus, comm_objects, ets_coll, null, this._knx_on_off_group.groups.Count > 1);
                        if (comm_obj != null)
                            this._on_off_comm_obj = comm_obj;
                        else
                            return false;

                        // Any address that comes back as a different object aborts the method with
                        // false. Objects already added to comm_objects and fields already set stay
                        // in place, and base.generateCommunicationObj is skipped.
                        for (int i = 1; i < this._knx_on_off_group.groups.Count; ++i)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_on_off_group.groups[i].RawAddress, this._knx_on_off_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.LightStatus, comm_objects, ets_coll, this._on_off_comm_obj, true) != this._on_off_comm_obj)
                                return false;
                        }
                    }

                    // The value group uses the ValueStatus function type, in both the dimmer and
                    // non-dimmer branches.
                    if (this._knx_value_group != null && this._knx_value_group.groups.Count > 0)
                    {
                        CommunicationObject comm_obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_value_group.groups[0].RawAddress, this._knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ValueStatus, comm_objects, ets_coll, null, this._knx_value_group.groups.Count > 1);
                        if (comm_obj != null)
                            this._value_comm_obj = comm_obj;
                        else
                            return false;

                        for (int i = 1; i < this._knx_value_group.groups.Count; ++i)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_value_group.groups[i].RawAddress, this._knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ValueStatus, comm_objects, ets_coll, this._value_comm_obj, true) != this._value_comm_obj)
                                return false;
                        }
                    }

                    // The dimm group uses the DimmStatus function type and is only processed for
                    // dimmers.
                    if (this._knx_dimm_group != null && this._knx_dimm_group.groups.Count > 0)
                    {
                        CommunicationObject comm_obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_dimm_group.groups[0].RawAddress, this._knx_dimm_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.DimmStatus, comm_objects, ets_coll, null, this._knx_dimm_group.groups.Count > 1);
                        if (comm_obj != null)
                            this._dimm_comm_obj = comm_obj;
                        else
                            return false;

                        for (int i = 1; i < this._knx_dimm_group.groups.Count; ++i)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_dimm_group.groups[i].RawAddress, this._knx_dimm_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.DimmStatus, comm_objects, ets_coll, this._dimm_comm_obj, true) != this._dimm_comm_obj)
                                return false;
                        }
                    }
                }
                else
                {
                    if (this._knx_value_group != null && this._knx_value_group.groups.Count > 0)
                    {
                        CommunicationObject comm_obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_value_group.groups[0].RawAddress, this._knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ValueStatus, comm_objects, ets_coll, null, this._knx_value_group.groups.Count > 1);
                        if (comm_obj != null)
                            this._value_comm_obj = comm_obj;
                        else
                            return false;

                        for (int i = 1; i < this._knx_value_group.groups.Count; ++i)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_value_group.groups[i].RawAddress, this._knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ValueStatus, comm_objects, ets_coll, this._value_comm_obj, true) != this._value_comm_obj)
                                return false;
                        }
                    }

                    // The stop group, like the move group below, is registered with the
                    // LightStatus function type, the same one the on/off group uses.
                    if (this._knx_stop_group != null && this._knx_stop_group.groups.Count > 0)
                    {
                        CommunicationObject comm_obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_stop_group.groups[0].RawAddress, this._knx_stop_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.LightStatus, comm_objects, ets_coll, null, this._knx_stop_group.groups.Count > 1);
                        if (comm_obj != null)
                            this._stop_comm_obj = comm_obj;
                        else
                            return false;

                        for (int i = 1; i < this._knx_stop_group.groups.Count; ++i)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_stop_group.groups[i].RawAddress, this._knx_stop_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.LightStatus, comm_objects, ets_coll, this._stop_comm_obj, true) != this._stop_comm_obj)
                                return false;
                        }
                    }

                    // The move group follows the same rule: the first address creates the object
                    // and every later one must merge into it.
                    if (this._knx_move_group != null && this._knx_move_group.groups.Count > 0)
                    {
                        CommunicationObject comm_obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_move_group.groups[0].RawAddress, this._knx_move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.LightStatus, comm_objects, ets_coll, null, this._knx_move_group.groups.Count > 1);
                        if (comm_obj != null)
                            this._move_comm_obj = comm_obj;
                        else
                            return false;

                        for (int i = 1; i < this._knx_move_group.groups.Count; ++i)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(_parent, this._knx_move_group.groups[i].RawAddress, this._knx_move_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.LightStatus, comm_objects, ets_coll, this._move_comm_obj, true) != this._move_comm_obj)
                                return false;
                        }
                    }
                }
            }

            // Reached only when every group succeeded, so the base's own communication objects are
            // generated after this class's objects.
            base.generateCommunicationObj(comm_objects, ets_coll);

            return true;
        }

        /// <summary>
        /// Searches all seven groups, including the feedback groups, whatever is_dimmer and
        /// use_gateway are set to. It returns true on the first match, so a group configured while
        /// the gateway is off is still found.
        /// </summary>
        public override bool HasKNXGroup(String knxGroup)
        {
            if (this._knx_dimm_group != null && this._knx_dimm_group.hasKNXGroup(knxGroup)) return true;
            if (this._knx_move_group != null && this._knx_move_group.hasKNXGroup(knxGroup)) return true;
            if (this._knx_on_off_fb_group != null && this._knx_on_off_fb_group.hasKNXGroup(knxGroup)) return true;
            if (this._knx_on_off_group != null && this._knx_on_off_group.hasKNXGroup(knxGroup)) return true;
            if (this._knx_stop_group != null && this._knx_stop_group.hasKNXGroup(knxGroup)) return true;
            if (this._knx_value_fb_group != null && this._knx_value_fb_group.hasKNXGroup(knxGroup)) return true;
            if (this._knx_value_group != null && this._knx_value_group.hasKNXGroup(knxGroup)) return true;
            return false;
        }

        #endregion

        #region Clone_Methods
        /// <summary>
        /// The clone gets the same command and endpoint ids through the constructor, then this
        /// class's settings through CopyProperties. Its communication objects stay null until
        /// generateCommunicationObj runs on it.
        /// </summary>
        public override object Clone()
        {
            SysZWaveCommandInstanceSwitchMultilevel clone = new SysZWaveCommandInstanceSwitchMultilevel(this._CommandInstanceId, this._EndPointId);
            this.CopyProperties(clone);
            return clone;
        }

        /// <summary>
        /// Sets the private flag inside each property's BrowsableAttribute by reflection, using the
        /// field name in commonDefs.BrowsableField. With the gateway on, dimmers show the on/off,
        /// on/off feedback and dimm groups, non-dimmers show the move and stop groups, and both
        /// show the value and value feedback groups. With the gateway off, all seven are hidden.
        /// </summary>
        public void updateProperties()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
            BrowsableAttribute browsable;

            if (this._use_gateway)
            {
                // The string keys must match the public property names below. The collection
                // indexer returns null for an unknown name, so renaming a property without
                // updating its key throws here.
                browsable = (BrowsableAttribute)properties["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, this.is_dimmer);

                browsable = (BrowsableAttribute)properties["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, this.is_dimmer);

                browsable = (BrowsableAttribute)properties["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, this.is_dimmer);

                browsable = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                // The value and value feedback groups are used by both dimmers and non-dimmers, so
                // they are made visible unconditionally once the gateway is on.
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, true);

                browsable = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, true);

                browsable = (BrowsableAttribute)properties["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, !this.is_dimmer);

                browsable = (BrowsableAttribute)properties["knx_stop_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, !this.is_dimmer);
            }
            else
            {
                browsable = (BrowsableAttribute)properties["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, false);

                browsable = (BrowsableAttribute)properties["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, false);

                browsable = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, false);

                browsable = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, false);

                browsable = (BrowsableAttribute)properties["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, false);

                browsable = (BrowsableAttribute)properties["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, false);

                browsable = (BrowsableAttribute)properties["knx_stop_group"].Attributes[typeof(BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browsable, false);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting this property, unlike assigning the field in init or CopyProperties, calls
        /// updateProperties, so the group properties in the grid appear or disappear right away.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(MyBoolConverter)), GlobalizedPropertyGrid.PropertyOrder(80)]
        public bool use_gateway
        {
            get { return _use_gateway; }
            set
            {
                _use_gateway = value;
                updateProperties();
            }
        }

        /// <summary>
        /// The PropertyOrder values place the on/off and dimm groups (81 to 83) before move and
        /// stop (90, 91), and the value groups last (104, 105).
        /// </summary>
        [Browsable(true), ReadOnly(false),
        GlobalizedPropertyGrid.PropertyOrder(81),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_on_off_group
        {
            get { return _knx_on_off_group; }
            // The setters store whatever they are given, including null. That is why updateNode,
            // generateCommunicationObj and HasKNXGroup each check for null before use.
            set { _knx_on_off_group = value; }
        }

        [Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(82),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_on_off_fb_group
        {
            get { return _knx_on_off_fb_group; }
            set { _knx_on_off_fb_group = value; }
        }

        [Browsable(true), ReadOnly(false),
        GlobalizedPropertyGrid.PropertyOrder(83),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_dimm_group
        {
            get { return _knx_dimm_group; }
            set { _knx_dimm_group = value; }
        }

        [Browsable(true), ReadOnly(false),
        GlobalizedPropertyGrid.PropertyOrder(90),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_move_group
        {
            get { return _knx_move_group; }
            set { _knx_move_group = value; }
        }

        [Browsable(true), ReadOnly(false),
        GlobalizedPropertyGrid.PropertyOrder(91),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_stop_group
        {
            get { return _knx_stop_group; }
            set { _knx_stop_group = value; }
        }

        [Browsable(true), ReadOnly(false),
        GlobalizedPropertyGrid.PropertyOrder(104),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_value_group
        {
            get { return _knx_value_group; }
            set { _knx_value_group = value; }
        }

        /// <summary>
        /// The value feedback group is a write group, like the on/off feedback group, and never
        /// gets a communication object of its own.
        /// </summary>
        [Browsable(true),
        GlobalizedPropertyGrid.PropertyOrder(105),
        Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_value_fb_group
        {
            get { return _knx_value_fb_group; }
            set { _knx_value_fb_group = value; }
        }
        #endregion

        #region Generic_Methods
        /// <summary>
        /// The cast throws if the target is not this type. Group fields are copied by reference, so
        /// the source and destination share the same group objects until one side assigns a new
        /// group. Communication objects are not copied.
        /// </summary>
        public override void CopyProperties(Object to_copy_to)
        {
            SysZWaveCommandInstanceSwitchMultilevel destination = (SysZWaveCommandInstanceSwitchMultilevel)to_copy_to;
            destination._Name = this._Name;
            destination.is_dimmer = this.is_dimmer;
            // The backing field is assigned directly, so the destination's updateProperties is not
            // run by this copy.
            destination._use_gateway = this._use_gateway;
            destination._knx_on_off_group = this._knx_on_off_group;
            destination._knx_on_off_fb_group = this._knx_on_off_fb_group;
            destination._knx_value_group = this._knx_value_group;
            destination._knx_value_fb_group = this._knx_value_fb_group;
            destination._knx_dimm_group = this._knx_dimm_group;
            destination._knx_move_group = this._knx_move_group;
            destination._knx_stop_group = this._knx_stop_group;
        }
        #endregion
    }
}
