/*
 * Holds the settings of one virtual output that links a Belridor channel to KNX group addresses,
 * and turns them into saved XML, visible property-grid rows and bus communication objects. The
 * owning SysBelridorComp in _parent decides through belridor_type whether a standard output, a QS
 * output or a QS shade group applies, so it should be set before init, updateProperties or
 * updateNode runs. init reads an XML element into the fields and updateNode writes the same
 * attribute names back. The grid setters for the output choice and the two booleans call
 * updateProperties to show or hide rows. generateCommunicationObj turns the eight read groups that
 * suit the chosen channel into communication objects and keeps them in eight fields, and
 * updateNodeForServer then writes their indices, so those two must be called in that order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml;
using commComponents;
using BelridorClasses;
using BelridorQSClasses;
using Newtonsoft.Json;

namespace sysComponents
{
    /// <summary>
    /// Derives from CollectibleObject, whose Clone this class calls. The rows the grid shows for an
    /// instance come from BrowsableAttribute values that UpdatePropertyGridVisibleItems changes at
    /// run time, not only from the attributes written on the properties below.
    /// </summary>
    public class SysBelridorVirtualOutput : GlobalizedPropertyGrid.CollectibleObject
    {
        /// <summary>
        /// Owning controller component. Its belridor_type picks the standard or QS branch in init,
        /// updateNode and UpdatePropertyGridVisibleItems. Its project objects resolve saved output
        /// and shade-group references, and it is passed to every KnxGroupIntoCommObjExt call.
        /// JsonIgnore keeps the link back to the owner out of JSON.
        /// </summary>
        [JsonIgnore]
        public SysBelridorComp _parent;

        /// <summary>
        /// Delegate held for the property editor. This class only stores it and copies it in Clone.
        /// It never invokes it, and it is left out of JSON.
        /// </summary>
        [JsonIgnore]
        public d_Refresh propEditorRefresh;

        /// <summary>
        /// Display label, read from and written to the "label" attribute. A missing attribute loads
        /// as an empty string, because XmlElement.GetAttribute returns empty rather than null when
        /// the attribute is absent.
        /// </summary>
        private string _name;

        /// <summary>
        /// Position of this output within its owner, kept as plain text in the "index" attribute.
        /// </summary>
        private int _index;

        /// <summary>
        /// Output chosen on a standard (Belridor_Homeworks) controller. It is loaded only on that
        /// branch of init and written only on that branch of updateNode, and
        /// generateCommunicationObj does not read it.
        /// </summary>
        private BelridorClasses.BelridorOutput _output;

        /// <summary>
        /// Single QS output, used when _use_shade_group is false. Its type_QS decides both which
        /// KNX rows the grid shows and which communication objects generateCommunicationObj builds.
        /// </summary>
        private BelridorQSClasses.BelridorOutput _output_qs;

        /// <summary>
        /// QS shade group, used when _use_shade_group is true. Only its id goes to XML.
        /// generateCommunicationObj only checks whether it is null and never reads the group's
        /// contents.
        /// </summary>
        private BelridorQSClasses.BelridorShadeGroup _shadegroup_qs;

        /// <summary>
        /// Chooses between _shadegroup_qs and _output_qs on QS controllers. init reads it only on
        /// the QS branch, but updateNode writes it for both controller types.
        /// </summary>
        private bool _use_shade_group;

        /// <summary>
        /// Turns on the second move, stop and value set for a single QS Shade or Blind output, in
        /// both the grid and generateCommunicationObj. It is loaded by the same rule as
        /// _use_shade_group, and only on the QS branch.
        /// </summary>
        private bool _enable_lamelle;

        /// <summary>
        /// The eight KnxReadGroup fields are the ones generateCommunicationObj turns into
        /// communication objects, each with its own comm-object field. The constructor and init
        /// assign a new group to each of them, but the property setters accept null.
        /// </summary>
        private KnxReadGroup _knx_switch_group;

        private KnxReadGroup _knx_dimm_group;

        private KnxReadGroup _knx_value_group;

        private KnxReadGroup _knx_move_group;

        private KnxReadGroup _knx_stop_group;

        /// <summary>
        /// The three _r read groups and _knx_value_fb_group_r form the second set. The grid shows
        /// them only when the channel counts as a shade and _enable_lamelle is on.
        /// </summary>
        private KnxReadGroup _knx_move_group_r;

        private KnxReadGroup _knx_stop_group_r;

        private KnxReadGroup _knx_value_group_r;

        /// <summary>
        /// The three KnxWriteGroup fields are loaded, shown and saved alongside their read groups.
        /// generateCommunicationObj does not take them, so they get no communication object or
        /// index attribute in this class.
        /// </summary>
        private KnxWriteGroup _knx_switch_fb_group;

        private KnxWriteGroup _knx_value_fb_group;

        private KnxWriteGroup _knx_value_fb_group_r;

        /// <summary>
        /// The eight comm-object fields hold the results of the last generateCommunicationObj call,
        /// one per read group. Null means the group was empty, did not apply to the channel, or was
        /// not reached before a failure. updateNodeForServer writes an index attribute for each one
        /// that is not null.
        /// </summary>
        private CommunicationObject _switch_comm_obj;

        private CommunicationObject _dimm_comm_obj;

        private CommunicationObject _value_comm_obj;

        private CommunicationObject _move_comm_obj;

        private CommunicationObject _stop_comm_obj;

        private CommunicationObject _move_r_comm_obj;

        private CommunicationObject _stop_r_comm_obj;

        private CommunicationObject _value_r_comm_obj;

        /// <summary>
        /// Supplies the default label text from the resource class.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysBelridorVirtualOutput.default_name;
        }

        /// <summary>
        /// Every group starts empty, never null, so the grid editors and updateNode have an object
        /// to work with before init runs.
        /// </summary>
        public SysBelridorVirtualOutput()
        {
            _knx_switch_group = new KnxReadGroup(true);
            _knx_dimm_group = new KnxReadGroup(true);
            _knx_value_group = new KnxReadGroup(true);
            _knx_move_group = new KnxReadGroup(true);
            _knx_stop_group = new KnxReadGroup(true);
            _knx_move_group_r = new KnxReadGroup(true);
            _knx_stop_group_r = new KnxReadGroup(true);
            _knx_value_group_r = new KnxReadGroup(true);
            // The three feedback groups are write groups and all the others are read groups, which
            // are the same types init builds for these attribute names.
            _knx_switch_fb_group = new KnxWriteGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
            _knx_value_fb_group_r = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Loads the settings from one saved XML element. Output references are resolved only when
        /// _parent is already set, so the parent must be assigned before init is called, or the
        /// output selection is lost. A missing or non-numeric "index" attribute makes int.Parse
        /// throw.
        /// </summary>
        public void init(XmlNode node)
        {
            // The cast throws InvalidCastException when the node is not an element, for example a
            // text or comment node.
            XmlElement xmlElement = (XmlElement)node;
            // A missing label attribute gives an empty string here, not null.
            _name = xmlElement.GetAttribute("label");
            _index = int.Parse(xmlElement.GetAttribute("index"));
            // Output references need the parent's project, so they are skipped without a parent.
            // The KNX groups further down are loaded either way.
            if (_parent != null)
            {
                // On a standard controller only output_group is read. use_shade_group,
                // enable_lamelle and shade_group are ignored here, so those fields keep their
                // current values, which are false, false and null on a newly constructed object.
                if (_parent.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                {
                    // Standard projects look up the output by address text. QS projects further
                    // down look it up by id, which matches what updateNode writes for each type.
                    if (xmlElement.Attributes["output_group"] != null)
                    {
                        string address = xmlElement.GetAttribute("output_group").ToString();
                        // The lookup result is stored without a null check, so whatever the
                        // project returns for an address it does not know becomes the selected
                        // output.
                        _output = _parent.getBelridorPrj().GetOutputForAddress(address);
                    }
                }
                else
                {
                    // The same local is reused for each attribute in turn. Every read is checked
                    // against null first, because the Attributes indexer returns null for a
                    // missing name.
                    XmlAttribute xmlAttribute = xmlElement.Attributes["use_shade_group"];
                    if (xmlAttribute != null)
                    {
                        string value = xmlAttribute.Value;
                        if (!string.IsNullOrEmpty(value))
                        {
                            // Accepts "1" or "true" in any letter case. Any other text gives
                            // false, and a missing or empty attribute leaves the field as it was.
                            _use_shade_group = ((value == "1" || value.ToLower() == "true") ? true : false);
                        }
                    }

                    xmlAttribute = xmlElement.Attributes["enable_lamelle"];
                    if (xmlAttribute != null)
                    {
                        string value = xmlAttribute.Value;
                        if (!string.IsNullOrEmpty(value))
                        {
                            // Same rule as use_shade_group. For example, "1" or "True" sets true,
                            // "0" or "on" sets false, and an empty value leaves _enable_lamelle as
                            // it was.
                            _enable_lamelle = ((value == "1" || value.ToLower() == "true") ? true : false);
                        }
                    }

                    // output_group and shade_group are both read when present, whatever
                    // use_shade_group says. So the file decides which references return, and
                    // updateNode writes only the one that use_shade_group selects.
                    xmlAttribute = xmlElement.Attributes["output_group"];
                    if (xmlAttribute != null)
                    {
                        string text = xmlAttribute.Value;
                        // On QS controllers output_group holds an id, not the address text used on
                        // standard controllers. An empty value is still passed to GetOutputForID.
                        _output_qs = _parent.getBelridorQSPrj().GetOutputForID(text);
                    }

                    xmlAttribute = xmlElement.Attributes["shade_group"];
                    if (xmlAttribute != null)
                    {
                        string text = xmlAttribute.Value;
                        // The shade group is resolved by id through the QS project, the same way
                        // as the QS output.
                        _shadegroup_qs = _parent.getBelridorQSPrj().GetShadeGroupForID(text);
                    }
                }
            }

            // Every group is rebuilt here, so values set by the constructor or by an earlier init
            // are replaced. A missing attribute gives an empty group rather than null.
            XmlAttribute xmlAttribute2 = xmlElement.Attributes["knx_switch_group"];
            if (xmlAttribute2 != null)
            {
                // The attribute text goes to the group constructor as it stands. It is the same
                // text that updateNode took from the group's ToString, so the two must keep one
                // format.
                _knx_switch_group = new KnxReadGroup(true, xmlAttribute2.Value, null, null);
            }
            else
            {
                _knx_switch_group = new KnxReadGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_dimm_group"];
            if (xmlAttribute2 != null)
            {
                _knx_dimm_group = new KnxReadGroup(true, xmlAttribute2.Value, null, null);
            }
            else
            {
                _knx_dimm_group = new KnxReadGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_value_group"];
            if (xmlAttribute2 != null)
            {
                _knx_value_group = new KnxReadGroup(true, xmlAttribute2.Value, null, null);
            }
            else
            {
                _knx_value_group = new KnxReadGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_move_group"];
            if (xmlAttribute2 != null)
            {
                _knx_move_group = new KnxReadGroup(true, xmlAttribute2.Value, null, null);
            }
            else
            {
                _knx_move_group = new KnxReadGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_stop_group"];
            if (xmlAttribute2 != null)
            {
                _knx_stop_group = new KnxReadGroup(true, xmlAttribute2.Value, null, null);
            }
            else
            {
                _knx_stop_group = new KnxReadGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_move_group_r"];
            if (xmlAttribute2 != null)
            {
                _knx_move_group_r = new KnxReadGroup(true, xmlAttribute2.Value, null, null);
            }
            else
            {
                _knx_move_group_r = new KnxReadGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_stop_group_r"];
            if (xmlAttribute2 != null)
            {
                _knx_stop_group_r = new KnxReadGroup(true, xmlAttribute2.Value, null, null);
            }
            else
            {
                _knx_stop_group_r = new KnxReadGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_value_group_r"];
            if (xmlAttribute2 != null)
            {
                _knx_value_group_r = new KnxReadGroup(true, xmlAttribute2.Value, null, null);
            }
            else
            {
                _knx_value_group_r = new KnxReadGroup(true);
            }

            // Feedback groups use KnxWriteGroup and its three-argument constructor. Apart from
            // that they load exactly like the read groups.
            xmlAttribute2 = xmlElement.Attributes["knx_switch_fb_group"];
            if (xmlAttribute2 != null)
            {
                _knx_switch_fb_group = new KnxWriteGroup(true, xmlAttribute2.Value, null);
            }
            else
            {
                _knx_switch_fb_group = new KnxWriteGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_value_fb_group"];
            if (xmlAttribute2 != null)
            {
                _knx_value_fb_group = new KnxWriteGroup(true, xmlAttribute2.Value, null);
            }
            else
            {
                _knx_value_fb_group = new KnxWriteGroup(true);
            }

            xmlAttribute2 = xmlElement.Attributes["knx_value_fb_group_r"];
            if (xmlAttribute2 != null)
            {
                _knx_value_fb_group_r = new KnxWriteGroup(true, xmlAttribute2.Value, null);
            }
            else
            {
                _knx_value_fb_group_r = new KnxWriteGroup(true);
            }
        }

        /// <summary>
        /// The parent and the refresh delegate are copied as references, so the clone shares them
        /// with this object.
        /// </summary>
        public SysBelridorVirtualOutput Clone()
        {
            SysBelridorVirtualOutput obj = (SysBelridorVirtualOutput)base.Clone();
            // The parent getter returns _parent, so the clone points to the same owner object.
            obj._parent = parent;
            obj.propEditorRefresh = propEditorRefresh;
            return obj;
        }

        /// <summary>
        /// Returns the same object as parent. It is kept out of the grid and JSON like parent.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        public SysBelridorComp gatewayBelridor => _parent;

        /// <summary>
        /// Setting the parent does not call updateProperties. After assigning it, a caller must
        /// call updateProperties for the grid rows to match the controller type, because before
        /// that the visibility method returned early.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysBelridorComp parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// PropertyOrder 28 is the lowest order in this class, so the label sits above every other
        /// row. UpdatePropertyGridVisibleItems never touches it, so it stays visible for both
        /// controller types.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(28)]
        [Browsable(true)]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// The position of this output is saved and loaded through init and updateNode, not through
        /// the grid.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Hidden on standard controllers. On QS controllers, turning it on replaces the output_qs
        /// row with shadegroup_qs and forces the shade rows. Turning it off brings back the rows
        /// that follow output_qs's type.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        public bool use_shade_group
        {
            get
            {
                return _use_shade_group;
            }
            set
            {
                _use_shade_group = value;
                // Changing this setting changes which rows apply, so the grid visibility is
                // recomputed right away.
                updateProperties();
            }
        }

        /// <summary>
        /// Shown only on standard controllers and hidden on QS ones. The value is saved with
        /// ToString and loaded with GetOutputForAddress, so those two must agree on the address
        /// text.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        [Browsable(true)]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorClasses.BelridorOutput output
        {
            get
            {
                return _output;
            }
            set
            {
                _output = value;
                // A new output can change the channel type, and so which KNX rows are shown.
                updateProperties();
            }
        }

        /// <summary>
        /// Example: changing a QS controller from a Dimmer to a Blind output hides the switch and
        /// dimm rows. After the setter's updateProperties call it shows move, stop, value and
        /// enable_lamelle instead.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        [Browsable(true)]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorQSClasses.BelridorOutput output_qs
        {
            get
            {
                return _output_qs;
            }
            set
            {
                _output_qs = value;
                updateProperties();
            }
        }

        /// <summary>
        /// Visible only when use_shade_group is on. Any non-null group sends
        /// generateCommunicationObj down the shade-group path, and setting null leaves the shade
        /// rows visible but builds nothing.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(52)]
        [Browsable(true)]
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor))]
        public BelridorQSClasses.BelridorShadeGroup shadegroup_qs
        {
            get
            {
                return _shadegroup_qs;
            }
            set
            {
                _shadegroup_qs = value;
                updateProperties();
            }
        }

        /// <summary>
        /// Shown on standard controllers, for QS Switch or Dimmer outputs, and while no QS output
        /// is picked yet. The setters of the group properties do not call updateProperties. A null
        /// they accept is skipped by generateCommunicationObj and updateNode.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(60)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(true)]
        public KnxReadGroup knx_switch_group
        {
            get
            {
                return _knx_switch_group;
            }
            set
            {
                _knx_switch_group = value;
            }
        }

        /// <summary>
        /// Always shown or hidden together with knx_switch_group, since both take the same flag in
        /// UpdatePropertyGridVisibleItems.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        public KnxWriteGroup knx_switch_fb_group
        {
            get
            {
                return _knx_switch_fb_group;
            }
            set
            {
                _knx_switch_fb_group = value;
            }
        }

        /// <summary>
        /// Shown on standard controllers, for a QS Dimmer, and while no QS output is picked. A QS
        /// Switch, Shade or Blind hides it.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(true)]
        public KnxReadGroup knx_dimm_group
        {
            get
            {
                return _knx_dimm_group;
            }
            set
            {
                _knx_dimm_group = value;
            }
        }

        /// <summary>
        /// Move and stop rows show only for QS Shade or Blind outputs or a shade group. Standard
        /// controllers always hide them.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(65)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(true)]
        public KnxReadGroup knx_move_group
        {
            get
            {
                return _knx_move_group;
            }
            set
            {
                _knx_move_group = value;
            }
        }

        /// <summary>
        /// Its communication object uses the same ACT_UPDWN function type as the move object, but
        /// it is requested as a separate object with its own stop_comm_obj index.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(66)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(true)]
        public KnxReadGroup knx_stop_group
        {
            get
            {
                return _knx_stop_group;
            }
            set
            {
                _knx_stop_group = value;
            }
        }

        /// <summary>
        /// Shared by dimmers and shades. generateCommunicationObj builds it with ACT_SETBLIND on
        /// the shade-group path, for Dimmer outputs, and for Shade or Blind outputs.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(70)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(true)]
        public KnxReadGroup knx_value_group
        {
            get
            {
                return _knx_value_group;
            }
            set
            {
                _knx_value_group = value;
            }
        }

        /// <summary>
        /// Visibility follows knx_value_group through the same flag2 || flag3 expression.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(71)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        public KnxWriteGroup knx_value_fb_group
        {
            get
            {
                return _knx_value_fb_group;
            }
            set
            {
                _knx_value_fb_group = value;
            }
        }

        /// <summary>
        /// Visible only when the channel counts as a shade (flag3). With a shade group it changes
        /// only which rows are shown, because generateCommunicationObj builds the second set there
        /// whatever its value.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(80)]
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        public bool enable_lamelle
        {
            get
            {
                return _enable_lamelle;
            }
            set
            {
                _enable_lamelle = value;
                // Turning lamelle on or off shows or hides the second set of move, stop and value
                // rows.
                updateProperties();
            }
        }

        /// <summary>
        /// PropertyOrders 81 to 84 place the second set directly after enable_lamelle at 80, so it
        /// appears just below the option that reveals it.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(81)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(true)]
        public KnxReadGroup knx_move_group_r
        {
            get
            {
                return _knx_move_group_r;
            }
            set
            {
                _knx_move_group_r = value;
            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(82)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(true)]
        public KnxReadGroup knx_stop_group_r
        {
            get
            {
                return _knx_stop_group_r;
            }
            set
            {
                _knx_stop_group_r = value;
            }
        }

        /// <summary>
        /// Built with ACT_SETBLIND like knx_value_group, but into _value_r_comm_obj and written as
        /// value_r_comm_obj.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(83)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(true)]
        public KnxReadGroup knx_value_group_r
        {
            get
            {
                return _knx_value_group_r;
            }
            set
            {
                _knx_value_group_r = value;
            }
        }

        /// <summary>
        /// Shown with the other _r rows when flag5 holds. Like the other write groups, it is saved
        /// and loaded but not turned into a communication object here.
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(84)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        public KnxWriteGroup knx_value_fb_group_r
        {
            get
            {
                return _knx_value_fb_group_r;
            }
            set
            {
                _knx_value_fb_group_r = value;
            }
        }

        /// <summary>
        /// Public entry for recomputing grid rows. The setters for use_shade_group, the three
        /// output selectors and enable_lamelle call it, and it does nothing until a parent is set.
        /// </summary>
        public void updateProperties()
        {
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// Shows or hides grid rows to suit the controller type and the selected channel. Every
        /// property that can be hidden is set on both branches, so the grid never keeps a row left
        /// over from an earlier selection. The string keys must match the property names exactly,
        /// or the indexer returns null and the cast throws.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            // Without a parent the controller type is unknown, so visibility is left unchanged.
            if (_parent == null)
            {
                return;
            }

            // The collection is fetched once, and every row below is reached through it by
            // property name.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
            // Standard controllers show only output plus the switch, dimm and value rows. All
            // QS-only and shade rows are hidden.
            if (_parent.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
            {
                BrowsableAttribute browsableAttribute = (BrowsableAttribute)properties["output"].Attributes[typeof(BrowsableAttribute)];
                // Flips the private "browsable" field of the BrowsableAttribute instance that
                // TypeDescriptor returns, because the attribute has no public setter.
                // TypeDescriptor caches attributes per type, so the change applies to every
                // instance shown in the grid until the next call sets it again.
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                // Visibility on this branch does not depend on which output is selected, so here
                // the output setter's updateProperties call leaves the rows as they were.
                browsableAttribute = (BrowsableAttribute)properties["output_qs"].Attributes[typeof(BrowsableAttribute)];
                // commonDefs.BrowsableField must name the private field inside BrowsableAttribute.
                // If GetField finds no such field, it returns null and the SetValue call throws
                // NullReferenceException.
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["shadegroup_qs"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["use_shade_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["enable_lamelle"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["knx_switch_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                browsableAttribute = (BrowsableAttribute)properties["knx_switch_fb_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                browsableAttribute = (BrowsableAttribute)properties["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                browsableAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                browsableAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                // Move and stop rows are hidden here even if addresses were saved for them, and
                // updateNode still writes those addresses.
                browsableAttribute = (BrowsableAttribute)properties["knx_stop_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["knx_stop_group_r"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["knx_move_group_r"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["knx_value_group_r"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["knx_value_fb_group_r"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
            }
            else
            {
                // QS controllers hide the standard output row and always show use_shade_group,
                // which decides the other rows.
                BrowsableAttribute browsableAttribute = (BrowsableAttribute)properties["output"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                browsableAttribute = (BrowsableAttribute)properties["use_shade_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                // These defaults make switch and dimm rows visible when no QS output is chosen
                // yet: flag is switch, flag2 is dimm, flag3 is shade. So a new entry shows the
                // lighting settings until an output is picked.
                bool flag = true;
                bool flag2 = true;
                bool flag3 = false;
                // Single-output mode shows output_qs. If an output is chosen, its type sets the
                // three flags; if not, the defaults above stay.
                if (!_use_shade_group)
                {
                    browsableAttribute = (BrowsableAttribute)properties["output_qs"].Attributes[typeof(BrowsableAttribute)];
                    browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                    browsableAttribute = (BrowsableAttribute)properties["shadegroup_qs"].Attributes[typeof(BrowsableAttribute)];
                    browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                    if (_output_qs != null)
                    {
                        // The switch rows are shown for every lamp type, but the dimm row only for
                        // the Dimmer type. This matches the types that
                        // generateCommunicationObj handles.
                        flag = (_output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Dimmer || _output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Switch);
                        // Example: a Switch output gives flag true, flag2 false and flag3 false.
                        // The switch rows show, while dimm, value, move, stop and enable_lamelle
                        // are hidden.
                        flag2 = (_output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Dimmer);
                        // A type that is none of Dimmer, Switch, Shade or Blind leaves all three
                        // flags false. Of the rows set here, only output_qs and use_shade_group
                        // then stay visible.
                        flag3 = (_output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Shade || _output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Blind);
                    }
                }
                else
                {
                    // Shade-group mode swaps the selectors. shadegroup_qs is shown and output_qs
                    // hidden, though _output_qs keeps its value.
                    browsableAttribute = (BrowsableAttribute)properties["output_qs"].Attributes[typeof(BrowsableAttribute)];
                    browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, false);
                    browsableAttribute = (BrowsableAttribute)properties["shadegroup_qs"].Attributes[typeof(BrowsableAttribute)];
                    browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, true);
                    // A shade group is always handled as a shade, whatever outputs it holds. So
                    // only the move, stop, value and lamelle rows stay visible.
                    flag = false;
                    flag2 = false;
                    flag3 = true;
                }

                // From here on, both QS modes set the rows from the flags in the same way.
                browsableAttribute = (BrowsableAttribute)properties["knx_switch_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag);
                browsableAttribute = (BrowsableAttribute)properties["knx_switch_fb_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag);
                browsableAttribute = (BrowsableAttribute)properties["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag2);
                browsableAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                // The value rows serve both dimmable lamps and shades. For example, a Shade
                // output gives flag2 = false and flag3 = true, so the value rows are shown and the
                // dimm row is hidden.
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag2 || flag3);
                browsableAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag2 || flag3);
                // Move, stop and enable_lamelle follow flag3 alone, with no input from flag or
                // flag2.
                browsableAttribute = (BrowsableAttribute)properties["knx_stop_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag3);
                browsableAttribute = (BrowsableAttribute)properties["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag3);
                browsableAttribute = (BrowsableAttribute)properties["enable_lamelle"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag3);
                // The second move, stop and value set appears only for a shade whose
                // enable_lamelle is on. A shade group always counts as a shade here, because flag3
                // is forced true.
                bool flag5 = flag3 && _enable_lamelle;
                // Example: a Blind with enable_lamelle off gives flag3 true and flag5 false. The
                // four _r rows are hidden, while move, stop and value stay visible.
                browsableAttribute = (BrowsableAttribute)properties["knx_stop_group_r"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag5);
                browsableAttribute = (BrowsableAttribute)properties["knx_move_group_r"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag5);
                browsableAttribute = (BrowsableAttribute)properties["knx_value_group_r"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag5);
                browsableAttribute = (BrowsableAttribute)properties["knx_value_fb_group_r"].Attributes[typeof(BrowsableAttribute)];
                browsableAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browsableAttribute, flag5);
            }
        }

        /// <summary>
        /// Builds the bus communication objects for the groups that apply to the current channel.
        /// It returns false as soon as any KnxGroupIntoCommObjExt call fails, and the objects
        /// created up to that point stay in comm_objects. The comm-object fields are reset first,
        /// so a later updateNodeForServer writes only indices from this run.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            _switch_comm_obj = null;
            _dimm_comm_obj = null;
            _value_comm_obj = null;
            _move_comm_obj = null;
            _stop_comm_obj = null;
            _move_r_comm_obj = null;
            _stop_r_comm_obj = null;
            _value_r_comm_obj = null;
            // A shade group takes precedence over output_qs. A shade group that is set but null
            // produces no objects and still returns true.
            if (use_shade_group)
            {
                // With use_shade_group on but no shade group chosen, every group is skipped.
                // output_qs is not used as a fallback in that case.
                if (_shadegroup_qs != null)
                {
                    // A null or empty group is skipped and leaves its field null. Only groups with
                    // at least one address produce an object.
                    if (_knx_move_group != null && _knx_move_group.groups.Count > 0)
                    {
                        // The first address of a group creates the object. The last argument tells
                        // the helper that more addresses will be linked to it.
                        CommunicationObject communicationObject = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_move_group.groups[0].RawAddress, _knx_move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_move_group.groups.Count > 1);
                        // A null result from the first call ends generation at once. Objects built
                        // for earlier groups stay in comm_objects and in their fields.
                        if (communicationObject != null)
                        {
                            _move_comm_obj = communicationObject;
                        }
                        else
                        {
                            return false;
                        }

                        // Each further address must resolve to that same object. A different or
                        // null result means the address could not be joined to it, and generation
                        // stops with false.
                        for (int i = 1; i < _knx_move_group.groups.Count; i++)
                        {
                            // Example: a group of three addresses calls the helper three times.
                            // Index 0 passes null and true and creates object A, then indices 1
                            // and 2 pass A and must get A back. A single address passes false and
                            // skips this loop.
                            if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_move_group.groups[i].RawAddress, _knx_move_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject, true) != communicationObject)
                            {
                                return false;
                            }
                        }
                    }

                    if (_knx_stop_group != null && _knx_stop_group.groups.Count > 0)
                    {
                        // Stop starts again from null, so it is requested as its own object and is
                        // not joined to the move object, even though both use ACT_UPDWN.
                        CommunicationObject communicationObject2 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_stop_group.groups[0].RawAddress, _knx_stop_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_stop_group.groups.Count > 1);
                        if (communicationObject2 != null)
                        {
                            _stop_comm_obj = communicationObject2;
                        }
                        else
                        {
                            return false;
                        }

                        for (int j = 1; j < _knx_stop_group.groups.Count; j++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_stop_group.groups[j].RawAddress, _knx_stop_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject2, true) != communicationObject2)
                            {
                                return false;
                            }
                        }
                    }

                    if (_knx_value_group != null && _knx_value_group.groups.Count > 0)
                    {
                        // Value objects use the ACT_SETBLIND function type, unlike move and stop.
                        CommunicationObject communicationObject3 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group.groups[0].RawAddress, _knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, null, _knx_value_group.groups.Count > 1);
                        if (communicationObject3 != null)
                        {
                            _value_comm_obj = communicationObject3;
                        }
                        else
                        {
                            return false;
                        }

                        for (int k = 1; k < _knx_value_group.groups.Count; k++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group.groups[k].RawAddress, _knx_value_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, communicationObject3, true) != communicationObject3)
                            {
                                return false;
                            }
                        }
                    }

                    // Inside a shade group, the second set is built regardless of enable_lamelle.
                    // This differs from the single-output path further down, which checks the
                    // flag.
                    if (use_shade_group)
                    {
                        if (_knx_move_group_r != null && _knx_move_group_r.groups.Count > 0)
                        {
                            // Same pattern as the first set, stored in the _r fields so that
                            // updateNodeForServer writes them under the _r attribute names.
                            CommunicationObject communicationObject4 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_move_group_r.groups[0].RawAddress, _knx_move_group_r.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_move_group_r.groups.Count > 1);
                            if (communicationObject4 != null)
                            {
                                _move_r_comm_obj = communicationObject4;
                            }
                            else
                            {
                                return false;
                            }

                            for (int l = 1; l < _knx_move_group_r.groups.Count; l++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_move_group_r.groups[l].RawAddress, _knx_move_group_r.groups[l].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject4, true) != communicationObject4)
                                {
                                    return false;
                                }
                            }
                        }

                        if (_knx_stop_group_r != null && _knx_stop_group_r.groups.Count > 0)
                        {
                            CommunicationObject communicationObject5 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_stop_group_r.groups[0].RawAddress, _knx_stop_group_r.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_stop_group_r.groups.Count > 1);
                            if (communicationObject5 != null)
                            {
                                _stop_r_comm_obj = communicationObject5;
                            }
                            else
                            {
                                return false;
                            }

                            for (int m = 1; m < _knx_stop_group_r.groups.Count; m++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_stop_group_r.groups[m].RawAddress, _knx_stop_group_r.groups[m].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject5, true) != communicationObject5)
                                {
                                    return false;
                                }
                            }
                        }

                        if (_knx_value_group_r != null && _knx_value_group_r.groups.Count > 0)
                        {
                            CommunicationObject communicationObject6 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group_r.groups[0].RawAddress, _knx_value_group_r.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, null, _knx_value_group_r.groups.Count > 1);
                            if (communicationObject6 != null)
                            {
                                _value_r_comm_obj = communicationObject6;
                            }
                            else
                            {
                                return false;
                            }

                            for (int n = 1; n < _knx_value_group_r.groups.Count; n++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group_r.groups[n].RawAddress, _knx_value_group_r.groups[n].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, communicationObject6, true) != communicationObject6)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            else if (output_qs != null)
            {
                // The lamp types here must stay in step with the flag logic in
                // UpdatePropertyGridVisibleItems. If one list changes without the other, rows are
                // shown for objects that are never built, or hidden for ones that are.
                if (_output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Dimmer || _output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Switch)
                {
                    // Both Switch and Dimmer build the switch object from knx_switch_group.
                    if (_knx_switch_group != null && _knx_switch_group.groups.Count > 0)
                    {
                        CommunicationObject communicationObject7 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_switch_group.groups[0].RawAddress, _knx_switch_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_switch_group.groups.Count > 1);
                        if (communicationObject7 != null)
                        {
                            _switch_comm_obj = communicationObject7;
                        }
                        else
                        {
                            return false;
                        }

                        for (int num = 1; num < _knx_switch_group.groups.Count; num++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_switch_group.groups[num].RawAddress, _knx_switch_group.groups[num].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject7, true) != communicationObject7)
                            {
                                return false;
                            }
                        }
                    }

                    // Only Dimmer gets dimm and value objects. Switch outputs get the switch
                    // object only.
                    if (_output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Dimmer)
                    {
                        if (_knx_dimm_group != null && _knx_dimm_group.groups.Count > 0)
                        {
                            // The dimm object uses ACT_DIMMING. The dimmer's value object below
                            // uses ACT_SETBLIND, the same type as for shades.
                            CommunicationObject communicationObject8 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_dimm_group.groups[0].RawAddress, _knx_dimm_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_DIMMING, comm_objects, ets_coll, null, _knx_dimm_group.groups.Count > 1);
                            if (communicationObject8 != null)
                            {
                                _dimm_comm_obj = communicationObject8;
                            }
                            else
                            {
                                return false;
                            }

                            for (int num2 = 1; num2 < _knx_dimm_group.groups.Count; num2++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_dimm_group.groups[num2].RawAddress, _knx_dimm_group.groups[num2].ToString(), true, CommunicationObject.ObjFunctionType.ACT_DIMMING, comm_objects, ets_coll, communicationObject8, true) != communicationObject8)
                                {
                                    return false;
                                }
                            }
                        }

                        if (_knx_value_group != null && _knx_value_group.groups.Count > 0)
                        {
                            CommunicationObject communicationObject9 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group.groups[0].RawAddress, _knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, null, _knx_value_group.groups.Count > 1);
                            if (communicationObject9 != null)
                            {
                                _value_comm_obj = communicationObject9;
                            }
                            else
                            {
                                return false;
                            }

                            for (int num3 = 1; num3 < _knx_value_group.groups.Count; num3++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group.groups[num3].RawAddress, _knx_value_group.groups[num3].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, communicationObject9, true) != communicationObject9)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                else if (_output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Shade || _output_qs.type_QS == BelridorQSClasses.BelridorOutput.BelridorOutputType.Blind)
                {
                    if (_knx_move_group != null && _knx_move_group.groups.Count > 0)
                    {
                        // This path repeats the shade-group path for move, stop and value, in the
                        // same order and with the same function types.
                        CommunicationObject communicationObject10 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_move_group.groups[0].RawAddress, _knx_move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_move_group.groups.Count > 1);
                        if (communicationObject10 != null)
                        {
                            _move_comm_obj = communicationObject10;
                        }
                        else
                        {
                            return false;
                        }

                        for (int num4 = 1; num4 < _knx_move_group.groups.Count; num4++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_move_group.groups[num4].RawAddress, _knx_move_group.groups[num4].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject10, true) != communicationObject10)
                            {
                                return false;
                            }
                        }
                    }

                    if (_knx_stop_group != null && _knx_stop_group.groups.Count > 0)
                    {
                        CommunicationObject communicationObject11 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_stop_group.groups[0].RawAddress, _knx_stop_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_stop_group.groups.Count > 1);
                        if (communicationObject11 != null)
                        {
                            _stop_comm_obj = communicationObject11;
                        }
                        else
                        {
                            return false;
                        }

                        for (int num5 = 1; num5 < _knx_stop_group.groups.Count; num5++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_stop_group.groups[num5].RawAddress, _knx_stop_group.groups[num5].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject11, true) != communicationObject11)
                            {
                                return false;
                            }
                        }
                    }

                    if (_knx_value_group != null && _knx_value_group.groups.Count > 0)
                    {
                        CommunicationObject communicationObject12 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group.groups[0].RawAddress, _knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, null, _knx_value_group.groups.Count > 1);
                        if (communicationObject12 != null)
                        {
                            _value_comm_obj = communicationObject12;
                        }
                        else
                        {
                            return false;
                        }

                        for (int num6 = 1; num6 < _knx_value_group.groups.Count; num6++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group.groups[num6].RawAddress, _knx_value_group.groups[num6].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, communicationObject12, true) != communicationObject12)
                            {
                                return false;
                            }
                        }
                    }

                    // The second move, stop and value set is built only when the lamelle option is
                    // on. Addresses kept from an earlier setting are then ignored, although
                    // updateNode still saves them.
                    if (_enable_lamelle)
                    {
                        // Each _r group follows the same first-address-then-join pattern as the
                        // groups above.
                        if (_knx_move_group_r != null && _knx_move_group_r.groups.Count > 0)
                        {
                            CommunicationObject communicationObject13 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_move_group_r.groups[0].RawAddress, _knx_move_group_r.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_move_group_r.groups.Count > 1);
                            if (communicationObject13 != null)
                            {
                                _move_r_comm_obj = communicationObject13;
                            }
                            else
                            {
                                return false;
                            }

                            for (int num7 = 1; num7 < _knx_move_group_r.groups.Count; num7++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_move_group_r.groups[num7].RawAddress, _knx_move_group_r.groups[num7].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject13, true) != communicationObject13)
                                {
                                    return false;
                                }
                            }
                        }

                        if (_knx_stop_group_r != null && _knx_stop_group_r.groups.Count > 0)
                        {
                            CommunicationObject communicationObject14 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_stop_group_r.groups[0].RawAddress, _knx_stop_group_r.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, null, _knx_stop_group_r.groups.Count > 1);
                            if (communicationObject14 != null)
                            {
                                _stop_r_comm_obj = communicationObject14;
                            }
                            else
                            {
                                return false;
                            }

                            for (int num8 = 1; num8 < _knx_stop_group_r.groups.Count; num8++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_stop_group_r.groups[num8].RawAddress, _knx_stop_group_r.groups[num8].ToString(), true, CommunicationObject.ObjFunctionType.ACT_UPDWN, comm_objects, ets_coll, communicationObject14, true) != communicationObject14)
                                {
                                    return false;
                                }
                            }
                        }

                        if (_knx_value_group_r != null && _knx_value_group_r.groups.Count > 0)
                        {
                            CommunicationObject communicationObject15 = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group_r.groups[0].RawAddress, _knx_value_group_r.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, null, _knx_value_group_r.groups.Count > 1);
                            if (communicationObject15 != null)
                            {
                                _value_r_comm_obj = communicationObject15;
                            }
                            else
                            {
                                return false;
                            }

                            for (int num9 = 1; num9 < _knx_value_group_r.groups.Count; num9++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_value_group_r.groups[num9].RawAddress, _knx_value_group_r.groups[num9].ToString(), true, CommunicationObject.ObjFunctionType.ACT_SETBLIND, comm_objects, ets_coll, communicationObject15, true) != communicationObject15)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // True also covers the cases where nothing was built, so a true result does not mean
            // any comm-object field is set.
            return true;
        }

        /// <summary>
        /// Writes the settings back in the attribute names that init reads. The two booleans are
        /// always written as "1" or "0". Only one of output_group and shade_group is written for
        /// QS, chosen by use_shade_group.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            // Label, index and both booleans are written on every call, whatever the controller
            // type, although init reads the booleans back only on QS controllers.
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("use_shade_group", _use_shade_group ? "1" : "0");
            node.SetAttribute("enable_lamelle", _enable_lamelle ? "1" : "0");
            // Without a parent the controller type is unknown, so no output reference is written.
            // Reading the element back would then leave the output unset.
            if (_parent != null)
            {
                if (_parent.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                {
                    if (_output != null)
                    {
                        // _output.ToString() must produce the address text that
                        // GetOutputForAddress accepts in init, or the selection is not restored on
                        // load.
                        node.SetAttribute("output_group", _output.ToString());
                    }
                }
                else if (_use_shade_group)
                {
                    if (_shadegroup_qs != null)
                    {
                        // QS references are saved by id, which matches GetShadeGroupForID and
                        // GetOutputForID in init.
                        node.SetAttribute("shade_group", _shadegroup_qs.id);
                    }
                }
                else if (_output_qs != null)
                {
                    // With use_shade_group off a chosen shade group is not written, and with it on
                    // output_qs is not written, so the unused selection is gone after the next
                    // load.
                    node.SetAttribute("output_group", _output_qs.id);
                }
            }

            // Empty groups are skipped, so init gets no attribute for them and creates an empty
            // group again. Rows hidden in the grid are still saved if they hold addresses.
            string value = null;
            if (_knx_switch_group != null)
            {
                // The group's ToString result is the text that init hands back to the group
                // constructor. A null or empty result counts as no addresses, and no attribute is
                // written.
                value = _knx_switch_group.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_switch_group", value);
                }
            }

            // Groups are written in grid order, not field order. init looks each attribute up by
            // name, so the order in the XML does not matter.
            if (_knx_switch_fb_group != null)
            {
                value = _knx_switch_fb_group.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_switch_fb_group", value);
                }
            }

            if (_knx_dimm_group != null)
            {
                value = _knx_dimm_group.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_dimm_group", value);
                }
            }

            if (_knx_value_group != null)
            {
                value = _knx_value_group.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_value_group", value);
                }
            }

            if (_knx_value_fb_group != null)
            {
                value = _knx_value_fb_group.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_value_fb_group", value);
                }
            }

            if (_knx_move_group != null)
            {
                value = _knx_move_group.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_move_group", value);
                }
            }

            if (_knx_stop_group != null)
            {
                value = _knx_stop_group.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_stop_group", value);
                }
            }

            // The _r groups are saved even when enable_lamelle is off, so turning it back on
            // brings back their addresses.
            if (_knx_move_group_r != null)
            {
                value = _knx_move_group_r.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_move_group_r", value);
                }
            }

            if (_knx_stop_group_r != null)
            {
                value = _knx_stop_group_r.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_stop_group_r", value);
                }
            }

            if (_knx_value_group_r != null)
            {
                value = _knx_value_group_r.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_value_group_r", value);
                }
            }

            if (_knx_value_fb_group_r != null)
            {
                value = _knx_value_fb_group_r.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttribute("knx_value_fb_group_r", value);
                }
            }
        }

        /// <summary>
        /// Adds to the saved settings the indices of the objects from the last
        /// generateCommunicationObj call. That call must run first, or no index attributes are
        /// written. A failed run can leave some indices written and others missing.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            // Writes the full settings first, so the element carries them plus the index
            // attributes below.
            updateNode(ref node);
            if (_switch_comm_obj != null)
            {
                // _index of each communication object is written as decimal text under an
                // attribute named after its group, for example switch_comm_obj for
                // knx_switch_group.
                node.SetAttribute("switch_comm_obj", _switch_comm_obj._index.ToString());
            }

            if (_dimm_comm_obj != null)
            {
                node.SetAttribute("dimm_comm_obj", _dimm_comm_obj._index.ToString());
            }

            if (_value_comm_obj != null)
            {
                node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
            }

            // Move and stop indices appear for a shade group and for Shade or Blind outputs, but
            // never for Switch or Dimmer outputs.
            if (_move_comm_obj != null)
            {
                node.SetAttribute("move_comm_obj", _move_comm_obj._index.ToString());
            }

            if (_stop_comm_obj != null)
            {
                node.SetAttribute("stop_comm_obj", _stop_comm_obj._index.ToString());
            }

            // The _r indices appear only when the second set was built, that is for a shade group,
            // or for a Shade or Blind output with enable_lamelle on.
            if (_move_r_comm_obj != null)
            {
                node.SetAttribute("move_r_comm_obj", _move_r_comm_obj._index.ToString());
            }

            if (_stop_r_comm_obj != null)
            {
                node.SetAttribute("stop_r_comm_obj", _stop_r_comm_obj._index.ToString());
            }

            if (_value_r_comm_obj != null)
            {
                node.SetAttribute("value_r_comm_obj", _value_r_comm_obj._index.ToString());
            }
        }
    }
}
