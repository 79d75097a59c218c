/*
 * Maps the red, green, blue and white channels of a color command onto KNX group addresses, with
 * one read group and one feedback group per channel. init loads the use_gateway and enable_white
 * flags and the eight groups from XML attributes, and updateNode writes the groups back only while
 * use_gateway is set. generateCommunicationObj turns the read groups into communication objects
 * and keeps them in the public comm object fields. updateNodeForServer writes those objects out as
 * indices, so generateCommunicationObj must run first for any index to appear. updateProperties
 * shows or hides the group properties in the settings grid according to use_gateway and
 * _enable_white.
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
    public class SysZWaveCommandInstanceColor : SysZWaveController.SysZWaveCommandInstance
    {
        /// <summary>
        /// Gates everything KNX-related in this class: saving the groups, building comm objects and
        /// showing the group properties. init and CopyProperties set it directly; only the
        /// use_gateway setter also refreshes property visibility.
        /// </summary>
        private bool _use_gateway;
        /// <summary>
        /// Read groups, one per channel; the constructor fills them with empty groups so the other
        /// methods normally find them non-null.
        /// </summary>
        private KnxReadGroup _value_R_group;
        private KnxReadGroup _value_G_group;
        private KnxReadGroup _value_B_group;
        private KnxReadGroup _value_W_group;
        /// <summary>
        /// Feedback groups, one per channel. They are loaded, saved and matched by HasKNXGroup, but
        /// generateCommunicationObj builds no comm objects from them.
        /// </summary>
        private KnxWriteGroup _value_R_fb_group;
        private KnxWriteGroup _value_G_fb_group;
        private KnxWriteGroup _value_B_fb_group;
        private KnxWriteGroup _value_W_fb_group;

        /// <summary>
        /// Set only by generateCommunicationObj, which first clears them to null, and read by
        /// updateNodeForServer; each stays null when its channel is skipped or a build fails before
        /// reaching it.
        /// </summary>
        public CommunicationObject _value_R_comm_obj;
        public CommunicationObject _value_G_comm_obj;
        public CommunicationObject _value_B_comm_obj;
        public CommunicationObject _value_W_comm_obj;

        /// <summary>
        /// Controls whether the white groups are turned into bus objects and shown in the settings
        /// grid. They are loaded and saved either way.
        /// </summary>
        public bool _enable_white;



        /// <summary>
        /// Starts every group empty, so an XML node that lacks a group attribute leaves that
        /// channel with an empty group rather than null.
        /// </summary>
        public SysZWaveCommandInstanceColor(byte _cmdId, byte _endPointID)
            : base(_cmdId, _endPointID)
        {
            _value_R_group = new KnxReadGroup(true);
            _value_G_group = new KnxReadGroup(true);
            _value_B_group = new KnxReadGroup(true);
            _value_W_group = new KnxReadGroup(true);

            _value_R_fb_group = new KnxWriteGroup(true);
            _value_G_fb_group = new KnxWriteGroup(true);
            _value_B_fb_group = new KnxWriteGroup(true);
            _value_W_fb_group = new KnxWriteGroup(true);
        }


        /// <summary>
        /// Each attribute is optional: a missing one keeps the current value, an empty one resets
        /// the group to empty, and any other text is parsed into a group with that address string.
        /// </summary>
        public override void init(XmlNode node)
        {
            base.init(node);

            XmlAttribute attr = node.Attributes["use_gateway"];
            if (attr != null)
            {
                // The flag is true only for "1" or "True", the text of true.ToString(); the
                // comparison is case-sensitive, so "true" or "yes" both give false.
                _use_gateway = (attr.Value == "1" || attr.Value == true.ToString());
            }

            attr = node.Attributes["enable_white"];
            if (attr != null)
            {
                _enable_white = (attr.Value == "1" || attr.Value == true.ToString());
            }

            // The nested if has no braces, so the else pairs with the inner test: an attribute
            // present but empty gives a fresh empty group, while a missing attribute changes
            // nothing.
            attr = node.Attributes["value_R_group"];
            if (attr != null) if (!string.IsNullOrEmpty(attr.Value)) _value_R_group = new KnxReadGroup(true, attr.Value, null, null); else _value_R_group = new KnxReadGroup(true);

            attr = node.Attributes["value_G_group"];
            if (attr != null) if (!string.IsNullOrEmpty(attr.Value)) _value_G_group = new KnxReadGroup(true, attr.Value, null, null); else _value_G_group = new KnxReadGroup(true);

            attr = node.Attributes["value_B_group"];
            if (attr != null) if (!string.IsNullOrEmpty(attr.Value)) _value_B_group = new KnxReadGroup(true, attr.Value, null, null); else _value_B_group = new KnxReadGroup(true);

            // The white groups are read even while white is disabled, so updateNode writes them
            // back unchanged.
            attr = node.Attributes["value_W_group"];
            if (attr != null) if (!string.IsNullOrEmpty(attr.Value)) _value_W_group = new KnxReadGroup(true, attr.Value, null, null); else _value_W_group = new KnxReadGroup(true);

            // Feedback groups are built as write groups with one fewer constructor argument than
            // the read groups; otherwise the same missing, empty and present rules apply.
            attr = node.Attributes["value_R_fb_group"];
            if (attr != null) if (!string.IsNullOrEmpty(attr.Value)) _value_R_fb_group = new KnxWriteGroup(true, attr.Value, null); else _value_R_fb_group = new KnxWriteGroup(true);

            attr = node.Attributes["value_G_fb_group"];
            if (attr != null) if (!string.IsNullOrEmpty(attr.Value)) _value_G_fb_group = new KnxWriteGroup(true, attr.Value, null); else _value_G_fb_group = new KnxWriteGroup(true);

            attr = node.Attributes["value_B_fb_group"];
            if (attr != null) if (!string.IsNullOrEmpty(attr.Value)) _value_B_fb_group = new KnxWriteGroup(true, attr.Value, null); else _value_B_fb_group = new KnxWriteGroup(true);

            attr = node.Attributes["value_W_fb_group"];
            if (attr != null) if (!string.IsNullOrEmpty(attr.Value)) _value_W_fb_group = new KnxWriteGroup(true, attr.Value, null); else _value_W_fb_group = new KnxWriteGroup(true);
        }



        /// <summary>
        /// The base node data is written first, then this class's attributes are added to the same
        /// element.
        /// </summary>
        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);

            // enable_white and all eight group attributes are written only inside this branch, so
            // a save with use_gateway off stores just use_gateway="0" and none of the group
            // addresses.
            if (_use_gateway)
            {
                node.SetAttribute("use_gateway", "1");
                node.SetAttribute("enable_white", _enable_white ? "1" : "0");

                // Each group is stored through its ToString text, which init later passes back to
                // the group constructor.
                if (_value_R_group != null) node.SetAttribute("value_R_group", _value_R_group.ToString());
                if (_value_G_group != null) node.SetAttribute("value_G_group", _value_G_group.ToString());
                if (_value_B_group != null) node.SetAttribute("value_B_group", _value_B_group.ToString());
                if (_value_W_group != null) node.SetAttribute("value_W_group", _value_W_group.ToString());
                if (_value_R_fb_group != null) node.SetAttribute("value_R_fb_group", _value_R_fb_group.ToString());
                if (_value_G_fb_group != null) node.SetAttribute("value_G_fb_group", _value_G_fb_group.ToString());
                if (_value_B_fb_group != null) node.SetAttribute("value_B_fb_group", _value_B_fb_group.ToString());
                if (_value_W_fb_group != null) node.SetAttribute("value_W_fb_group", _value_W_fb_group.ToString());
            }
            else
            {
                node.SetAttribute("use_gateway", "0");
            }
        }


        /// <summary>
        /// Calls updateNode before the base server step, so the server node carries the saved
        /// configuration plus the comm object indices. A null comm object field, for example before
        /// generateCommunicationObj has run, simply leaves its attribute out.
        /// </summary>
        public override void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            base.updateNodeForServer(ref node);

            if (_value_R_comm_obj != null) node.SetAttribute("value_R_comm_obj", _value_R_comm_obj._index.ToString());
            if (_value_G_comm_obj != null) node.SetAttribute("value_G_comm_obj", _value_G_comm_obj._index.ToString());
            if (_value_B_comm_obj != null) node.SetAttribute("value_B_comm_obj", _value_B_comm_obj._index.ToString());
            if (_value_W_comm_obj != null) node.SetAttribute("value_W_comm_obj", _value_W_comm_obj._index.ToString());
        }





        /// <summary>
        /// Turns each configured read group into one communication object and returns false as soon
        /// as a lookup fails. On an early false the base step is skipped, and every channel not yet
        /// reached keeps the null set just below.
        /// </summary>
        public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
        {
            // Clearing first keeps objects from an earlier run from surviving into
            // updateNodeForServer when a channel is now skipped or empty.
            _value_R_comm_obj = null;
            _value_G_comm_obj = null;
            _value_B_comm_obj = null;
            _value_W_comm_obj = null;

            if (_use_gateway)
            {
                // The green, blue and white blocks sit inside this red null check, so all channels
                // are processed only while the red read group object exists; an empty red group
                // still lets the others run.
                if (_value_R_group != null)
                {
                    if (_value_R_group.groups.Count > 0)
                    {
                        // The first address creates the channel's object with no existing object
                        // passed in. The last argument is true only when more addresses follow.
                        // Example: a red group with three addresses gives one object from
                        // groups[0], and groups[1] and groups[2] are then attached to it in the
                        // loop below.
                        CommunicationObject obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, _value_R_group.groups[0].RawAddress, _value_R_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.role_write_but, comm_objects, ets_coll, null, _value_R_group.groups.Count > 1);
                        if (obj != null)
                        {
                            _value_R_comm_obj = obj;
                        }
                        else
                        {
                            // A null object for the first address aborts the whole generation with
                            // false.
                            return false;
                        }

                        // Starts at index 1 because groups[0] already produced the object; each
                        // further address is passed the existing object.
                        for (int i = 1; i < _value_R_group.groups.Count; i++)
                        {
                            CommunicationObject obj2 = GenericComponent.KnxGroupIntoCommObjExt(_parent, _value_R_group.groups[i].RawAddress, _value_R_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.role_write_but, comm_objects, ets_coll, obj, true);
                            // Every extra address must come back as the very same object; any
                            // other result, including null, ends generation with false.
                            if (obj2 != obj)
                            {
                                return false;
                            }
                        }
                    }

                    // Same steps as red: first address creates the object, later addresses must
                    // resolve to it.
                    if (_value_G_group != null)
                    {
                        if (_value_G_group.groups.Count > 0)
                        {
                            CommunicationObject obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, _value_G_group.groups[0].RawAddress, _value_G_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.role_write_but, comm_objects, ets_coll, null, _value_G_group.groups.Count > 1);
                            if (obj != null)
                            {
                                _value_G_comm_obj = obj;
                            }
                            else
                            {
                                return false;
                            }

                            for (int i = 1; i < _value_G_group.groups.Count; i++)
                            {
                                CommunicationObject obj2 = GenericComponent.KnxGroupIntoCommObjExt(_parent, _value_G_group.groups[i].RawAddress, _value_G_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.role_write_but, comm_objects, ets_coll, obj, true);
                                if (obj2 != obj)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    if (_value_B_group != null)
                    {
                        if (_value_B_group.groups.Count > 0)
                        {
                            CommunicationObject obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, _value_B_group.groups[0].RawAddress, _value_B_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.role_write_but, comm_objects, ets_coll, null, _value_B_group.groups.Count > 1);
                            if (obj != null)
                            {
                                _value_B_comm_obj = obj;
                            }
                            else
                            {
                                return false;
                            }

                            for (int i = 1; i < _value_B_group.groups.Count; i++)
                            {
                                CommunicationObject obj2 = GenericComponent.KnxGroupIntoCommObjExt(_parent, _value_B_group.groups[i].RawAddress, _value_B_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.role_write_but, comm_objects, ets_coll, obj, true);
                                if (obj2 != obj)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // White is the only channel with a second condition; with _enable_white off,
                    // _value_W_comm_obj stays null even though the white groups are still loaded
                    // and saved.
                    if (_enable_white)
                    {
                        if (_value_W_group != null)
                        {
                            if (_value_W_group.groups.Count > 0)
                            {
                                CommunicationObject obj = GenericComponent.KnxGroupIntoCommObjExt(_parent, _value_W_group.groups[0].RawAddress, _value_W_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.role_write_but, comm_objects, ets_coll, null, _value_W_group.groups.Count > 1);
                                if (obj != null)
                                {
                                    _value_W_comm_obj = obj;
                                }
                                else
                                {
                                    return false;
                                }

                                for (int i = 1; i < _value_W_group.groups.Count; i++)
                                {
                                    CommunicationObject obj2 = GenericComponent.KnxGroupIntoCommObjExt(_parent, _value_W_group.groups[i].RawAddress, _value_W_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.role_write_but, comm_objects, ets_coll, obj, true);
                                    if (obj2 != obj)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The base result is not checked; reaching this point always returns true.
            base.generateCommunicationObj(comm_objects, ets_coll);
            return true;
        }


        /// <summary>
        /// Checks all eight groups regardless of use_gateway or _enable_white, so an address is
        /// reported as used even by a hidden or disabled channel. The order does not change the
        /// result.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if ((_value_B_fb_group != null) && (_value_B_fb_group.hasKNXGroup(knxGroup))) return true;
            if ((_value_B_group != null) && (_value_B_group.hasKNXGroup(knxGroup))) return true;
            if ((_value_G_group != null) && (_value_G_group.hasKNXGroup(knxGroup))) return true;
            if ((_value_G_fb_group != null) && (_value_G_fb_group.hasKNXGroup(knxGroup))) return true;
            if ((_value_R_group != null) && (_value_R_group.hasKNXGroup(knxGroup))) return true;
            if ((_value_R_fb_group != null) && (_value_R_fb_group.hasKNXGroup(knxGroup))) return true;
            if ((_value_W_group != null) && (_value_W_group.hasKNXGroup(knxGroup))) return true;
            if ((_value_W_fb_group != null) && (_value_W_fb_group.hasKNXGroup(knxGroup))) return true;
            return false;
        }



        /// <summary>
        /// Builds a new instance with the same command and endpoint ids, then lets CopyProperties
        /// fill in the configuration.
        /// </summary>
        public override Object Clone()
        {
            SysZWaveCommandInstanceColor res = new SysZWaveCommandInstanceColor(_CommandInstanceId, _EndPointId);
            CopyProperties(res);

            return res;
        }


        /// <summary>
        /// Toggles grid visibility by writing the private field named by commonDefs.BrowsableField
        /// on each property's BrowsableAttribute through reflection. The property names are looked
        /// up as strings, so renaming a property without updating its string here makes props[...]
        /// null and throws.
        /// </summary>
        public void updateProperties()
        {
            // Descriptors are fetched for this instance so that their attribute objects can be
            // edited in place below.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

            if (_use_gateway)
            {
                BrowsableAttribute attr;
                attr = (BrowsableAttribute)props["value_R_group"].Attributes[typeof(BrowsableAttribute)];
                // With the gateway on, the red, green and blue groups are always shown.
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (BrowsableAttribute)props["value_G_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (BrowsableAttribute)props["value_B_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (BrowsableAttribute)props["value_W_group"].Attributes[typeof(BrowsableAttribute)];
                // White read and feedback groups follow _enable_white; since only the use_gateway
                // setter calls this method, changing _enable_white alone does not refresh them.
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, _enable_white);

                attr = (BrowsableAttribute)props["value_R_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (BrowsableAttribute)props["value_G_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (BrowsableAttribute)props["value_B_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, true);

                attr = (BrowsableAttribute)props["value_W_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, _enable_white);
            }
            else
            {
                // With the gateway off, all eight group properties are hidden, white included.
                BrowsableAttribute attr;
                attr = (BrowsableAttribute)props["value_R_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (BrowsableAttribute)props["value_G_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (BrowsableAttribute)props["value_B_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (BrowsableAttribute)props["value_W_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (BrowsableAttribute)props["value_R_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (BrowsableAttribute)props["value_G_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (BrowsableAttribute)props["value_B_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

                attr = (BrowsableAttribute)props["value_W_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            }
        }


        /// <summary>
        /// Grid order 80 puts the flag ahead of the read groups (81 to 84) and the feedback groups
        /// (90 to 93).
        /// </summary>
        [Browsable(true), TypeConverter(typeof(MyBoolConverter)), GlobalizedPropertyGrid.PropertyOrder(80)]
        public bool use_gateway
        {
            get { return _use_gateway; }
            // Setting the flag through this property immediately re-evaluates which group
            // properties the grid shows.
            set { _use_gateway = value; updateProperties(); }
        }

        #region read groups

        [Browsable(true), ReadOnly(false), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(81)]
        public KnxReadGroup value_R_group
        {
            get { return _value_R_group; }
            set { _value_R_group = value; }
        }

        [Browsable(true), ReadOnly(false), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(82)]
        public KnxReadGroup value_G_group
        {
            get { return _value_G_group; }
            set { _value_G_group = value; }
        }

        [Browsable(true), ReadOnly(false), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(83)]
        public KnxReadGroup value_B_group
        {
            get { return _value_B_group; }
            set { _value_B_group = value; }
        }

        [Browsable(true), ReadOnly(false), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(84)]
        public KnxReadGroup value_W_group
        {
            get { return _value_W_group; }
            set { _value_W_group = value; }
        }

        #endregion

        #region feedback groups

        [Browsable(true), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(90)]
        public KnxWriteGroup value_R_fb_group
        {
            get { return _value_R_fb_group; }
            set { _value_R_fb_group = value; }
        }

        [Browsable(true), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(91)]
        public KnxWriteGroup value_G_fb_group
        {
            get { return _value_G_fb_group; }
            set { _value_G_fb_group = value; }
        }

        [Browsable(true), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(92)]
        public KnxWriteGroup value_B_fb_group
        {
            get { return _value_B_fb_group; }
            set { _value_B_fb_group = value; }
        }

        [Browsable(true), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter)), GlobalizedPropertyGrid.PropertyOrder(93)]
        public KnxWriteGroup value_W_fb_group
        {
            get { return _value_W_fb_group; }
            set { _value_W_fb_group = value; }
        }
        #endregion


        #region Copy Properties

        /// <summary>
        /// Only _Name is copied from the base fields here; the comm object fields are not copied,
        /// so a clone has none until generateCommunicationObj runs on it.
        /// </summary>
        public override void CopyProperties(object to_copy_to)
        {
            SysZWaveCommandInstanceColor _to_copy_to = (SysZWaveCommandInstanceColor)to_copy_to;
            _to_copy_to._Name = this._Name;

            _to_copy_to._use_gateway = this._use_gateway;

            _to_copy_to._enable_white = this._enable_white;

            // The group fields are assigned directly, so the copy and the source refer to the same
            // group objects, and a change made in place to one is seen by the other.
            _to_copy_to._value_R_group = this._value_R_group;
            _to_copy_to._value_G_group = this._value_G_group;
            _to_copy_to._value_B_group = this._value_B_group;
            _to_copy_to._value_W_group = this._value_W_group;

            _to_copy_to._value_R_fb_group = this._value_R_fb_group;
            _to_copy_to._value_G_fb_group = this._value_G_fb_group;
            _to_copy_to._value_B_fb_group = this._value_B_fb_group;
            _to_copy_to._value_W_fb_group = this._value_W_fb_group;
        }

        #endregion
    }
}
