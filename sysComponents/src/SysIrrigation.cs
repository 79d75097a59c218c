/*
 * Models an irrigation system and its zones: it loads settings from an XML configuration node,
 * shows them in a property grid, and maps their KNX group addresses onto communication objects.
 * init reads each attribute and falls back to a default when it is missing, rebuilds the zone list
 * from the Zones/Zone children, and then calls the base status and command generation. The
 * property setters write each change straight back to my_node, so the XML stays in step with the
 * grid. generateCommunicationObj creates the communication objects and stores each zone's feedback
 * object. generateCommunicationObjPost then rewrites the Zones children with those indexes, so it
 * has to run afterwards. Rain and pump fields are shown or hidden by changing their Browsable
 * attribute through reflection.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using commComponents;
using Utils;
using System.Drawing.Design;
using Newtonsoft.Json;

namespace sysComponents
{
    [commComponents.CustomAttributes.UIComponentPriority(2, 4)]
    public class SysIrrigation : SysGenericObj
    {
        #region Membri
        public System.Type LocalResource = typeof(sysComponents.Resources.SysIrrigation);

        /// <summary>
        /// The main, status and chart objects are created and indexed in generateCommunicationObj.
        /// When the project is not the main one, init rebuilds only the main object, from its
        /// stored index.
        /// </summary>
        public CommunicationObject _main_comm_object;
        public CommunicationObject _status_comm_object;
        public CommunicationObject _chart_comm_object;

        /// <summary>
        /// Set only when mapping the first rain group returns an object; otherwise it keeps its
        /// previous value.
        /// </summary>
        public CommunicationObject _rain_comm_object;

        public CommunicationObject _enable_comm_object;

        public CommunicationObject _pump_fb_comm_object;

        /// <summary>
        /// Read from the XML, or generated once in init and written back to the node, so later
        /// loads of the same node keep the same id.
        /// </summary>
        public string _storage_id;

        public bool _use_rain_sensor = false;
        public KnxReadGroup _rain_knx_group;
        /// <summary>
        /// Filled by init from the delay_after_rain attribute, which holds whole seconds. When the
        /// attribute is absent it defaults to one hour.
        /// </summary>
        public TimeSpan _delay_after_rain = new TimeSpan();

        public KnxReadGroup _enable_knx_group;

        private bool _pump_control = false;
        private commComponents.KnxWriteGroup _pump_onoff;
        private commComponents.KnxReadGroup _pump_fb;
        /// <summary>
        /// Measured in the same unit as the attribute. The pump_off_delay setter rounds it to a
        /// multiple of 15, but init stores the raw parsed value.
        /// </summary>
        private int _pump_off_delay;

        #endregion

        /// <summary>
        /// Replaced with a new list on every init, so calling init again does not add the zones a
        /// second time.
        /// </summary>
        private List<SysIrrigationZone> _available_zones;
        public SysIrrigation() : base() { }

        #region Init
        /// <summary>
        /// Reads every setting from XmlCfg. Group attributes that are missing become empty groups
        /// created with KnxReadGroup(true) or KnxWriteGroup(true) rather than null, so after init
        /// HasKNXGroup and generateCommunicationObj can call members on each group directly.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // Recupera id, se non esiste lo genera
            if (XmlCfg.Attributes["storage_id"] != null)
            {
                this._storage_id = XmlCfg.Attributes["storage_id"].Value;
            }
            else
            {
                // The generated id is also written into XmlCfg, so saving the configuration keeps
                // it.
                this._storage_id = Utils.Utilities.GenerateId();
                ((XmlElement)XmlCfg).SetAttribute("storage_id", this._storage_id);
            }

            if (XmlCfg.Attributes["enable_knx_group"] != null)
            {
                this._enable_knx_group = new KnxReadGroup(true, XmlCfg.Attributes["enable_knx_group"].Value);
            }
            else
            {
                this._enable_knx_group = new KnxReadGroup(true);
            }

            // Reset first so a missing attribute means false. Boolean.TryParse also writes false
            // to the out field when parsing fails, so an unreadable value disables the rain sensor
            // too.
            this._use_rain_sensor = false;
            if (XmlCfg.Attributes["use_rain_sensor"] != null)
            {
                Boolean.TryParse(XmlCfg.Attributes["use_rain_sensor"].Value, out _use_rain_sensor);
            }
            if (XmlCfg.Attributes["rain_knx_group"] != null)
            {
                this._rain_knx_group = new KnxReadGroup(true, XmlCfg.Attributes["rain_knx_group"].Value);
            }
            else
            {
                this._rain_knx_group = new KnxReadGroup(true);
            }
            // One hour by default. Int32.TryParse sets the out variable to 0 when the text is
            // present but unparsable, so such a value gives a zero delay instead of the default.
            int delay_after_rain_seconds = 60*60;
            if (XmlCfg.Attributes["delay_after_rain"] != null)
            {
                Int32.TryParse(XmlCfg.Attributes["delay_after_rain"].Value, out delay_after_rain_seconds);
            }
            // The seconds become a TimeSpan, for example "5400" gives 1 hour 30 minutes.
            this._delay_after_rain = new TimeSpan(0, 0, delay_after_rain_seconds);

            this._pump_control = false;
            if (XmlCfg.Attributes["pump_control"] != null)
            {
                Boolean.TryParse(XmlCfg.Attributes["pump_control"].Value, out _pump_control);
            }
            if (XmlCfg.Attributes["pump_onoff"] != null)
            {
                this._pump_onoff = new KnxWriteGroup(true, XmlCfg.Attributes["pump_onoff"].Value);
            }
            else
            {
                this._pump_onoff = new KnxWriteGroup(true);
            }

            if (XmlCfg.Attributes["pump_fb"] != null)
            {
                this._pump_fb = new KnxReadGroup(true, XmlCfg.Attributes["pump_fb"].Value);
            }
            else
            {
                this._pump_fb = new KnxReadGroup(true);
            }

            // Default of 15. As with the other TryParse calls, text that cannot be parsed leaves
            // 0. A value such as "20" is kept as it is here, unlike in the property setter.
            this._pump_off_delay = 15;
            if (XmlCfg.Attributes["pump_off_delay"] != null)
            {
                Int32.TryParse(XmlCfg.Attributes["pump_off_delay"].Value, out _pump_off_delay);
            }

            this._available_zones = new List<SysIrrigationZone>();

            XmlNode zones_node = XmlCfg["Zones"];
            if (zones_node != null)
            {
                foreach (XmlNode child_node in zones_node.ChildNodes)
                {
                    // Only elements named Zone become zones; any other child node under Zones is
                    // skipped.
                    if (child_node.Name == "Zone")
                    {
                        
                        SysIrrigationZone zone = new SysIrrigationZone();
                        // The parent is set before the zone reads its own node.
                        zone.parent = this;
                        zone.init(child_node);
                        this._available_zones.Add(zone);
                        
                    }
                }
            }

            // Outside the main project, only the main communication object is restored, with just
            // its index taken from the main_comm_object attribute. It stays null when the helper
            // reports no usable value.
            if (!is_main_project)
            {
                int id = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out id, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = id;
                }
            }

            // Called last, once all fields and zones are loaded, so the generated status and
            // commands see the final configuration.
            base.generateStatusAndCommandsAfterInit();
        }
        #endregion

        /// <summary>
        /// Nothing extra is written here, because every property setter already updates the XML
        /// node itself.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Reports whether knxGroup belongs to this system. It checks the enable, rain, pump on/off
        /// and pump feedback groups, then each zone's feedback and command groups, and returns true
        /// on the first match. It relies on these groups being non-null, as init leaves them.
        /// </summary>
        public override bool HasKNXGroup(String knxGroup)
        {
            if (_enable_knx_group.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_rain_knx_group.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_pump_onoff.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_pump_fb.hasKNXGroup(knxGroup))
            {
                return true;
            }
            foreach (var zone in _available_zones)
            {
                if (zone._fb_group.hasKNXGroup(knxGroup)) {
                    return true;
                }
                if (zone._command_group.hasKNXGroup(knxGroup))
                {
                    return true;
                }
            }
            return false;
        }

        #region CommunicationObj
        /// <summary>
        /// Appends new objects to comm_objects and records each index as an attribute on oggetto.
        /// The index is the position returned by ArrayList.Add, so with 10 objects already in the
        /// list, main, status and chart get 10, 11 and 12.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            {
                XmlElement elem = (XmlElement)oggetto;

                _main_comm_object = new CommunicationObject();
                _main_comm_object._type = CommunicationObject.ObjType.En66;
                _main_comm_object._index = comm_objects.Add(this._main_comm_object);
                elem.SetAttribute("main_comm_object", this._main_comm_object._index.ToString());


                _status_comm_object = new CommunicationObject();
                _status_comm_object._type = CommunicationObject.ObjType.En66;
                _status_comm_object._index = comm_objects.Add(this._status_comm_object);
                elem.SetAttribute("status_comm_object", this._status_comm_object._index.ToString());

                _chart_comm_object = new CommunicationObject();
                _chart_comm_object._type = CommunicationObject.ObjType.En66;
                _chart_comm_object._index = comm_objects.Add(this._chart_comm_object);
                elem.SetAttribute("chart_comm_object", this._chart_comm_object._index.ToString());


                // Enable
                if (this._enable_knx_group != null && this._enable_knx_group.groups.Count > 0)
                {
                    // For the first address, null is passed as the existing object, and the last
                    // argument says whether more addresses follow. Each further address is then
                    // passed with the first object, and the loop stops as soon as the helper
                    // returns a different object, leaving the remaining addresses unmapped.
                    this._enable_comm_object = KnxGroupIntoCommObjExt(this, _enable_knx_group.groups[0].RawAddress, _enable_knx_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OnOffCmdInOut, comm_objects, ets_coll, null, _enable_knx_group.groups.Count > 1);
                    if (this._enable_comm_object != null)
                    {
                        elem.SetAttribute("enable_comm_object", this._enable_comm_object._index.ToString());
                        for (int gr_count = 1; gr_count < this._enable_knx_group.groups.Count; gr_count++)
                        {
                            if (KnxGroupIntoCommObjExt(this, _enable_knx_group.groups[gr_count].RawAddress, _enable_knx_group.groups[gr_count].ToString(), true, CommunicationObject.ObjFunctionType.OnOffCmdInOut, comm_objects, ets_coll, this._enable_comm_object, true) != this._enable_comm_object)
                            {
                                break;
                            }
                        }
                    }
                }

                // Pump FB
                if (this._pump_fb != null && this._pump_fb.groups.Count > 0)
                {
                    // Uses the same first-then-rest pattern as the enable group, and the attribute
                    // is written only when an object is returned.
                    this._pump_fb_comm_object = KnxGroupIntoCommObjExt(this, _pump_fb.groups[0].RawAddress, _pump_fb.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OnOffCmdInOut, comm_objects, ets_coll, null, _pump_fb.groups.Count > 1);
                    if (this._pump_fb_comm_object != null)
                    {
                        elem.SetAttribute("pump_fb_comm_object", this._pump_fb_comm_object._index.ToString());
                        for (int gr_count = 1; gr_count < this._pump_fb.groups.Count; gr_count++)
                        {
                            if (KnxGroupIntoCommObjExt(this, _pump_fb.groups[gr_count].RawAddress, _pump_fb.groups[gr_count].ToString(), true, CommunicationObject.ObjFunctionType.OnOffCmdInOut, comm_objects, ets_coll, this._pump_fb_comm_object, true) != this._pump_fb_comm_object)
                            {
                                break;
                            }
                        }
                    }
                }

                // Rain
                if (this._rain_knx_group != null && this._rain_knx_group.groups.Count > 0)
                {
                    // Unlike enable and pump feedback, the extra rain addresses are mapped even
                    // when the first result is null, and whatever object is returned is ignored.
                    // The attribute and field are set only afterwards, when comm_obj is non-null.
                    CommunicationObject comm_obj = KnxGroupIntoCommObjExt(this, this._rain_knx_group.groups[0].RawAddress, this._rain_knx_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OnOffCmdInOut, comm_objects, ets_coll, null, _rain_knx_group.groups.Count > 1);

                    for (int gr_count = 1; gr_count < this._rain_knx_group.groups.Count; gr_count++)
                    {
                        KnxGroupIntoCommObjExt(this, _rain_knx_group.groups[gr_count].RawAddress, _rain_knx_group.groups[gr_count].ToString(), true, CommunicationObject.ObjFunctionType.OnOffCmdInOut, comm_objects, ets_coll, comm_obj, true);
                    }
                    
                    if (comm_obj != null)
                    {
                        this._rain_comm_object = comm_obj;
                        elem.SetAttribute("rain_comm_object", this._rain_comm_object._index.ToString());
                    }
                }

                // Zone functions

                foreach(var zone in this._available_zones)
                {
                    // Only the zone feedback groups are mapped here. The resulting object is kept
                    // on the zone so updateNodeForServer can write its index later.
                    if (zone._fb_group != null && zone._fb_group.groups.Count > 0)
                    {
                        CommunicationObject fb_comm_obj = KnxGroupIntoCommObjExt(this, zone._fb_group.groups[0].RawAddress, zone._fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OnOffCmdInOut, comm_objects, ets_coll, null, zone._fb_group.groups.Count > 1);
                        if (fb_comm_obj != null)
                        {
                            zone._fb_comm_obj = fb_comm_obj;
                        }
                        for (int gr_count = 1; gr_count < zone._fb_group.groups.Count; gr_count++)
                        {
                            KnxGroupIntoCommObjExt(this, zone._fb_group.groups[gr_count].RawAddress, zone._fb_group.groups[gr_count].ToString(), true, CommunicationObject.ObjFunctionType.OnOffCmdInOut, comm_objects, ets_coll, fb_comm_obj, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the Zones element with the server form of each zone, which includes
        /// fb_comm_obj. It must therefore run after generateCommunicationObj has set those objects.
        /// XmlNode.RemoveAll clears both the old Zone children and any attributes on Zones.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement elem = (XmlElement)oggetto;
            {
                XmlDocument owner = oggetto.OwnerDocument;

                XmlNode custom_icons = oggetto["Zones"];
                if (custom_icons == null)
                {
                    custom_icons = owner.CreateElement("Zones");
                    oggetto.AppendChild(custom_icons);
                }
                custom_icons.RemoveAll();

                foreach (var zone in this._available_zones)
                {
                    // Zones are written in list order, and each one carries its own index
                    // attribute.
                    XmlElement sub_elem = owner.CreateElement("Zone");
                    zone.updateNodeForServer(ref sub_elem);
                    custom_icons.AppendChild(sub_elem);
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes this object's descriptors first, so calling it again does not register
        /// duplicates. It then registers one setModeChrono command with a single parameter, keyed
        /// by html name and index.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();

            {
                GenericCommandDesc cmd_desc = new GenericCommandDesc("setModeChrono", sysComponents.Resources.SysIrrigation.Chrono+ " - "+name+"-"+ sysComponents.Resources.SysChronoTermo.cmd_enable_desc, 1, new string[] { sysComponents.Resources.SysIrrigation.cmd_enable_par0 }, new String[] { "cmd_enable_par0" }, this.getHtmlName(), this.index, this, 63, 2, 3);
                cmd_desc.addCommandToSystem();
            }
        }

        /// <summary>
        /// Removal uses the same html name and index that generateCommandDescs registers with.
        /// </summary>
        public override void removeCommandDescs()
        {
            string html_name = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, this.index);
        }

        /// <summary>
        /// Shows the rain fields only while use_rain_sensor is true and the pump fields only while
        /// pump_control is true, then refreshes the editor so the change appears.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

            SetBrowsable(props["rain_knx_group"], this._use_rain_sensor);
            SetBrowsable(props["delay_after_rain"], this._use_rain_sensor);

            SetBrowsable(props["pump_onoff"], this._pump_control);
            SetBrowsable(props["pump_fb"], this._pump_control);
            SetBrowsable(props["pump_off_delay"], this._pump_control);

            propEditorRefresh.Invoke();
        }

        /// <summary>
        /// BrowsableAttribute has no public setter, so the private field named by
        /// commonDefs.BrowsableField is set through reflection. prop must exist and carry a
        /// BrowsableAttribute; otherwise the null result causes a NullReferenceException.
        /// </summary>
        private static void SetBrowsable(PropertyDescriptor prop, bool browsable)
        {
            BrowsableAttribute attr = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(attr, browsable);
        }

        #region UI
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(100)]
        [Editor(typeof(SysIrrigationZoneCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor]
        public List<SysIrrigationZone> available_zones
        {
            get
            {
                return this._available_zones;
            }
            set
            {
                this._available_zones = value;

                if (this.my_node != null)
                {
                    XmlDocument owner = this.my_node.OwnerDocument;

                    XmlNode custom_icons = this.my_node["Zones"];
                    if (custom_icons == null)
                    {
                        custom_icons = owner.CreateElement("Zones");
                        this.my_node.AppendChild(custom_icons);
                    }
                    custom_icons.RemoveAll();

                    foreach (var zone in value)
                    {
                        XmlElement sub_elem = owner.CreateElement("Zone");
                        zone.updateNode(ref sub_elem);
                        custom_icons.AppendChild(sub_elem);
                    }
                }

            }
        }

        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(105)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup enable_knx_group
        {
            get { return _enable_knx_group; }
            set
            {
                _enable_knx_group = value;
                if (value != null)
                {
                    ((XmlElement)my_node).SetAttribute("enable_knx_group", value.ToString());
                }
                else
                {
                    ((XmlElement)my_node).SetAttribute("enable_knx_group", "");
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(110)]
        public bool use_rain_sensor
        {
            get
            {
                return _use_rain_sensor;
            }
            set
            {
                _use_rain_sensor = value;
                ((XmlElement)my_node).SetAttribute("use_rain_sensor", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(120)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup rain_knx_group
        {
            get { return _rain_knx_group; }
            set
            {
                _rain_knx_group = value;
                if (value != null)
                {
                    ((XmlElement)my_node).SetAttribute("rain_knx_group", value.ToString());
                }
                else
                {
                    ((XmlElement)my_node).SetAttribute("rain_knx_group", "");
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(121)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan delay_after_rain
        {
            get { return _delay_after_rain; }
            set
            {
                _delay_after_rain = value;
                ((XmlElement)my_node).SetAttribute("delay_after_rain", value.TotalSeconds.ToString());
            }
        }

        [System.ComponentModel.Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(130)]
        public bool pump_control
        {
            get
            {
                return _pump_control;
            }
            set
            {
                _pump_control = value;
                ((XmlElement)my_node).SetAttribute("pump_control", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [System.ComponentModel.Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(135)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup pump_onoff
        {
            get { return _pump_onoff; }
            set
            {
                _pump_onoff = value;
                if (value != null)
                {
                    ((XmlElement)my_node).SetAttribute("pump_onoff", value.ToString());
                }
                else
                {
                    ((XmlElement)my_node).SetAttribute("pump_onoff", "");
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(136)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup pump_fb
        {
            get { return _pump_fb; }
            set
            {
                _pump_fb = value;
                if (value != null)
                {
                    ((XmlElement)my_node).SetAttribute("pump_fb", value.ToString());
                }
                else
                {
                    ((XmlElement)my_node).SetAttribute("pump_fb", "");
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(137)]
        public int pump_off_delay
        {
            get
            {
                return _pump_off_delay;
            }
            set
            {
                _pump_off_delay = value;

                // Negative values become 0. Other values are rounded to the nearest multiple of
                // 15, with remainders 0 to 7 rounding down and 8 to 14 rounding up. For example,
                // 22 (remainder 7) becomes 15 and 23 (remainder 8) becomes 30.
                if (_pump_off_delay < 0)
                {
                    _pump_off_delay = 0;
                }
                else
                {
                    if (_pump_off_delay % 15 < 8)
                    {
                        _pump_off_delay = ((_pump_off_delay / 15) * 15);
                    }
                    else
                    {
                        _pump_off_delay = ((_pump_off_delay / 15) + 1) * 15;
                    }
                }

                ((XmlElement)my_node).SetAttribute("pump_off_delay", _pump_off_delay.ToString());
            }
        }

        #endregion
    }
    /// <summary>
    /// One irrigation zone, with its name, index, default duration, command and feedback groups,
    /// and an optional humidity sensor group. The parent SysIrrigation creates it from a Zone
    /// element and serializes it back with updateNode or updateNodeForServer.
    /// </summary>
    public class SysIrrigationZone : GlobalizedPropertyGrid.CollectibleObject
    {
        private string _name;

        public int _index = 0;

        /// <summary>
        /// The fields marked [JsonIgnore] are left out of Newtonsoft JSON serialization.
        /// </summary>
        [JsonIgnore]
        public KnxWriteGroup _command_group;
        [JsonIgnore]
        public KnxReadGroup _fb_group;
        [JsonIgnore]
        public CommunicationObject _fb_comm_obj = null;
        [JsonIgnore]
        public SysIrrigation _parent = null;


        private bool _useHumiditySensor;

        /// <summary>
        /// Cached on first use by UpdatePropertyEditorWhenSelected, so the property lookup happens
        /// once per zone.
        /// </summary>
        private PropertyDescriptor _humidityPropertyDescriptor;
        private commComponents.KnxWriteGroup _humiditySensorKnxWriteGroup;

        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysIrrigationZone.default_name;
        }

        public int _default_duration = 15;
        /// <summary>
        /// Creates empty groups so a zone made in the editor, without init, still has non-null
        /// groups for HasKNXGroup and the node writers.
        /// </summary>
        public SysIrrigationZone() : base()
        {
            _command_group = new KnxWriteGroup(true);
            _fb_group = new KnxReadGroup(true);
            _humiditySensorKnxWriteGroup = new KnxWriteGroup(true);
        }

        #region Init

        /// <summary>
        /// Reads one Zone element. The index attribute must be a valid integer: GetAttribute
        /// returns an empty string when it is missing, and int.Parse then throws.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement elem = (XmlElement)node;
            this._index = int.Parse(elem.GetAttribute("index"));
            this._name = elem.GetAttribute("name");

            if (!String.IsNullOrEmpty(elem.GetAttribute("command_group")))
            {
                // Read through node.Attributes, with null as the third constructor argument,
                // unlike fb_group.
                _command_group = new KnxWriteGroup(true, node.Attributes["command_group"].Value, null);
            }
            else
            {
                this._command_group = new KnxWriteGroup(true);
            }

            if (!String.IsNullOrEmpty(elem.GetAttribute("fb_group")))
            {
                _fb_group = new KnxReadGroup(true, elem.GetAttribute("fb_group"));
            }
            else
            {
                this._fb_group = new KnxReadGroup(true);
            }

            if (!String.IsNullOrEmpty(elem.GetAttribute("default_duration")))
            {
                // When the text does not parse, TryParse writes 0 into _default_duration,
                // replacing the default of 15.
                Int32.TryParse(elem.GetAttribute("default_duration"), out this._default_duration);
            }

            string useHumiditySensorStr = elem.GetAttribute("humidity_sensor");
            if (!string.IsNullOrEmpty(useHumiditySensorStr))
            {
                // Only the exact value "1" turns the sensor on. When the attribute is missing, the
                // current value is kept.
                _useHumiditySensor = useHumiditySensorStr == "1";
            }

            string humiditySensorKnxWriteGroup = elem.GetAttribute("knx_humidity_sensor");
            if (string.IsNullOrEmpty(useHumiditySensorStr))
            {
                _humiditySensorKnxWriteGroup = new KnxWriteGroup(true);
            }
            else
            {
                _humiditySensorKnxWriteGroup = new KnxWriteGroup(true, humiditySensorKnxWriteGroup);
            }

            // Brings the grid visibility of the humidity group in line with the flag just loaded.
            UpdatePropertyEditorWhenSelected();
        }

        public void updateAfterSystemLoadFinished()
        {
        }

        /// <summary>
        /// Editor form of the zone, written by the available_zones setter. The humidity flag is
        /// stored as "1" or "0", matching init, and a missing or empty humidity group is written as
        /// an empty attribute.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("name", this._name);
            node.SetAttribute("index", this._index.ToString());
            node.SetAttribute("default_duration", this._default_duration.ToString());
            if (this._command_group != null)
            {
                node.SetAttribute("command_group", this._command_group.ToString());
            }
            if (this._fb_group != null)
            {
                node.SetAttribute("fb_group", this._fb_group.ToString());
            }
            node.SetAttribute("humidity_sensor", UseHumiditySensor ? "1" : "0");
            var humiditySensor = this.HumiditySensorKnxWriteGroup?.ToString();
            if (string.IsNullOrEmpty(humiditySensor))
            {
                node.SetAttribute("knx_humidity_sensor", String.Empty);
            }
            else
            {
                node.SetAttribute("knx_humidity_sensor", humiditySensor.ToString());
            }
        }

        /// <summary>
        /// Writes only name and index.
        /// </summary>
        public void updateNodeUI(ref XmlElement node)
        {
            node.SetAttribute("name", this._name);
            node.SetAttribute("index", this._index.ToString());
        }

        /// <summary>
        /// Server form, written by generateCommunicationObjPost. It adds fb_comm_obj when a
        /// feedback object exists and leaves out the humidity attributes.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("name", this._name);
            node.SetAttribute("index", this._index.ToString());
            node.SetAttribute("default_duration", this._default_duration.ToString());
            if (this._command_group != null)
            {
                node.SetAttribute("command_group", this._command_group.ToString());
            }
            if (this._fb_group != null)
            {
                node.SetAttribute("fb_group", this._fb_group.ToString());
            }
            if (this._fb_comm_obj != null)
            {
                node.SetAttribute("fb_comm_obj", this._fb_comm_obj._index.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Shows HumiditySensorKnxWriteGroup only while UseHumiditySensor is true. It does this by
        /// setting the private Browsable field through reflection, the same way
        /// SysIrrigation.SetBrowsable does.
        /// </summary>
        private void UpdatePropertyEditorWhenSelected()
        {
            if (this._humidityPropertyDescriptor == null)
            {
                PropertyDescriptorCollection props = GetProperties();
                this._humidityPropertyDescriptor = props["HumiditySensorKnxWriteGroup"];
            }
            BrowsableAttribute attr = (BrowsableAttribute)this._humidityPropertyDescriptor.Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(attr, this.UseHumiditySensor);
        }


        /// <summary>
        /// Applies the same visibility rule through the base class's SetPropertyVisibility instead
        /// of reflection.
        /// </summary>
        public void updateProperties()
        {
            this.SetPropertyVisibility(nameof(this.HumiditySensorKnxWriteGroup), this.UseHumiditySensor);
        }

        #region Properties

        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(0)]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(20)]
        public int default_duration
        {
            get
            {
                return _default_duration;
            }
            set
            {
                this._default_duration = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        public KnxWriteGroup command_group
        {
            get { return _command_group; }
            set
            {
                this._command_group = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(31)]
        public KnxReadGroup fb_group
        {
            get { return _fb_group; }
            set
            {
                this._fb_group = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(32)]
        public bool UseHumiditySensor
        {
            get => this._useHumiditySensor;
            // Changing the flag updates the visibility of the humidity group straight away.
            set
            {
                this._useHumiditySensor = value;
                this.UpdatePropertyEditorWhenSelected();
            }
        }

        [System.ComponentModel.Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(33)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup HumiditySensorKnxWriteGroup
        {
            get { return this._humiditySensorKnxWriteGroup; }
            set
            {
                this._humiditySensorKnxWriteGroup = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                this._index = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public SysIrrigation parent
        {
            set
            {
                _parent = value;
            }
        }
        #endregion



        /// <summary>
        /// Copies the zone with the base Clone and then sets parent to the same SysIrrigation, so
        /// the copy belongs to the same system.
        /// </summary>
        public SysIrrigationZone Clone()
        {
            var clone = (SysIrrigationZone)base.Clone();
            clone.parent = this._parent;
            return clone;
        }
    }
}
