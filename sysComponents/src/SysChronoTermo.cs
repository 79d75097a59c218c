/*
 * Holds the settings of a chrono-thermostat component and keeps them in step with its XML
 * configuration node. init reads the node into fields, filling in defaults and deriving each
 * season's maximum temperature. Every property setter writes its new value straight back to the
 * same node. When the project is built, generateCommunicationObj and then
 * generateCommunicationObjPost register communication objects and store their indexes as
 * comma-separated attributes; init must run first, because it creates the lists and hashtables
 * these two methods clear and read. The property grid shows or hides the heating/cooling interval
 * settings according to three flags, and the component registers one "setModeChrono" command with
 * the system.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Chrono-thermostat component; all its configuration lives in the XML node passed to init, and
    /// the properties below edit that node directly.
    /// </summary>
    [UIComponentPriority(2, 3)]
    public class SysChronoTermo : SysGenericObj
    {
        /// <summary>
        /// Picks which index lists generateCommunicationObjPost writes: setpoint and enable objects
        /// when true, mode objects with their mode values when false. It also gates the custom
        /// interval block. init only treats the XML value "1" as true.
        /// </summary>
        public bool _is_temperature = true;
        /// <summary>
        /// Starts as true and stays true unless a force_send attribute is present; that attribute
        /// is parsed leniently in init and written back as "1" or "0".
        /// </summary>
        public bool _force_send = true;
        /// <summary>
        /// Rebuilt in generateCommunicationObj with a fresh index. In init it is restored only
        /// outside the main project, and then only its _index is set from the saved attribute.
        /// </summary>
        public CommunicationObject _main_comm_object = null;
        /// <summary>
        /// Enable objects; their indexes are saved as "enable_comm_object" by
        /// generateCommunicationObjPost in both the temperature and the mode branch.
        /// </summary>
        public List<CommunicationObject> _enable_comm_objects = null;
                
        /// <summary>
        /// Read only when _is_temperature is true, and saved as "termo_setpoint_comm_object".
        /// </summary>
        public List<CommunicationObject> _termo_setpoint_comm_objects_list = null;
        /// <summary>
        /// Read only when _is_temperature is false; if it is empty, no mode attributes are written
        /// at all.
        /// </summary>
        public List<CommunicationObject> _termo_mode_comm_objects_list = null;
        /// <summary>
        /// May hold null entries. Each null is saved as -1 so that positions still match the mode
        /// list.
        /// </summary>
        public List<CommunicationObject> _termo_enable_bit_comm_objects_list = null;
                
        /// <summary>
        /// The four mode values default to -1, and -1 is what gets saved if they are never set.
        /// </summary>
        public int _mode_val_for_comfort = -1;
        public int _mode_val_for_standby = -1;
        public int _mode_val_for_night = -1;
        public int _mode_val_for_frost = -1;

        /// <summary>
        /// Created in init and cleared in generateCommunicationObj; not read anywhere else in this
        /// class.
        /// </summary>
        public Hashtable _termo_setpoint_comm_objects = null;
        public Hashtable _termo_mode_comm_objects = null;
                
        /// <summary>
        /// Taken from the "storage_id" attribute, or generated and written into the node when that
        /// attribute is missing, so it stays the same across loads.
        /// </summary>
        public string _storage_id = null;

        /// <summary>
        /// Resource type that holds this component's localized strings.
        /// </summary>
        public Type LocalResource = typeof(Resources.SysChronoTermo);

        #region Custom HeatCool KNX reading - STAGIONAL
        /// <summary>
        /// Gate for the interval settings; meaningful only when _is_temperature is true.
        /// </summary>
        public bool _use_custom_interval = false;
        /// <summary>
        /// Enables the per-season variant, including the heat/cool group; takes effect only
        /// together with _use_custom_interval.
        /// </summary>
        public bool _use_stagional_interval = false;
        /// <summary>
        /// Set only when generateCommunicationObj meets all of its heat/cool conditions; otherwise
        /// it keeps its earlier value.
        /// </summary>
        public CommunicationObject _heat_cool_comm_object = null;
        /// <summary>
        /// Never null after init, which builds either a group from the attribute or an empty one.
        /// </summary>
        public KnxReadGroup _heat_cool_group = null;
        
        /// <summary>
        /// Interval width in degrees. A season's maximum temperature is always its minimum plus
        /// this value.
        /// </summary>
        public int _winter_interval = 12;
        public int _summer_interval = 12;

        /// <summary>
        /// With the defaults, 14 + 12 gives the max of 26 shown for both seasons.
        /// </summary>
        public int _winter_min_temp = 14;
        public int _winter_max_temp = 26;
        public int _summer_min_temp = 14;
        public int _summer_max_temp = 26;
        #endregion        
        
        /// <summary>
        /// Never null after init, in the same way as _heat_cool_group.
        /// </summary>
        public KnxWriteGroup _status_fb_group = null;


        /// <summary>
        /// Does nothing; every field is set up in init, which the other methods need to have run
        /// first.
        /// </summary>
        public SysChronoTermo()
        {            
        }

        /// <summary>
        /// Loads the fields from the XML node in a fixed order. The base is initialized first,
        /// because the setters and generateStatusAndCommandsAfterInit depend on it. Intervals are
        /// read before temperatures, and status and command generation comes last, once every field
        /// is set.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // Must run before the attribute reads below, which build on the base component's
            // state.
            base.init(XmlCfg, dir);

            // A missing id is generated and stored in the node, so the same id comes back on every
            // later load of the saved node.
            if (XmlCfg.Attributes["storage_id"] != null)
                _storage_id = XmlCfg.Attributes["storage_id"].Value;
            else
            {
                // The generated id is written back into the node, so loading never leaves the node
                // without a storage_id.
                _storage_id = Utilities.GenerateId();
                ((XmlElement)XmlCfg).SetAttribute("storage_id", _storage_id);
            }

            // Creating the collections here is what lets generateCommunicationObj call Clear on
            // them without null checks.
            _termo_setpoint_comm_objects = new Hashtable();
            _termo_mode_comm_objects = new Hashtable();

            _termo_setpoint_comm_objects_list = new List<CommunicationObject>();
            _termo_mode_comm_objects_list = new List<CommunicationObject>();
            _termo_enable_bit_comm_objects_list = new List<CommunicationObject>();
            _enable_comm_objects = new List<CommunicationObject>();

            // Reset to the default, so an absent attribute means true even when init runs again on
            // the same instance.
            _force_send = true;

            // Accepts "true" in any letter case, or "1"; any other value gives false.
            if (XmlCfg.Attributes["force_send"] != null)
                _force_send = XmlCfg.Attributes["force_send"].Value.ToLower() == "true" || XmlCfg.Attributes["force_send"].Value == "1";
            
            #region Custom HeatCool KNX reading - STAGIONAL
            // Only the exact value "1" gives true. A present attribute with any other value,
            // "true" included, sets false, while an absent one keeps the current value.
            if (XmlCfg.Attributes["is_temperature"] != null)
                this._is_temperature = XmlCfg.Attributes["is_temperature"].Value == "1";            

            if (XmlCfg.Attributes["use_custom_interval"] != null)
                _use_custom_interval = XmlCfg.Attributes["use_custom_interval"].Value == "1";

            if (XmlCfg.Attributes["use_stagional_interval"] != null)
                _use_stagional_interval = XmlCfg.Attributes["use_stagional_interval"].Value == "1";

            // With no attribute the group is empty, so the groups.Count check in
            // generateCommunicationObj skips the heat/cool object.
            if (XmlCfg.Attributes["heat_cool_group"] != null)
                _heat_cool_group = new KnxReadGroup(true, XmlCfg.Attributes["heat_cool_group"].Value, null, null);
            else
                _heat_cool_group = new KnxReadGroup(true);

            // int.Parse throws on a non-numeric value, so a malformed attribute stops init here.
            if (XmlCfg.Attributes["winter_interval"] != null)
            {                
                int t = int.Parse(XmlCfg.Attributes["winter_interval"].Value);
                // Codes 0 and 1 map to 6 and 12 degrees, and anything else is used as it stands.
                // For example, "0" gives 6 and "18" gives 18.
                if (t == 0) 
                    _winter_interval = 6;
                else if (t == 1)
                    _winter_interval = 12;
                else 
                    _winter_interval = t;
            }
                
            if (XmlCfg.Attributes["summer_interval"] != null)
            {                
                // Uses the same mapping as the winter interval. The raw parse is stored for a
                // moment and then replaced by the mapped value, so "1" ends up as 12.
                int t = _summer_interval = int.Parse(XmlCfg.Attributes["summer_interval"].Value);
                if (t == 0)
                    _summer_interval = 6;
                else if (t == 1) 
                    _summer_interval = 12;
                else 
                    _summer_interval = t;
            }

            // The intervals are read before the minimum temperatures so the derived maximum uses
            // the loaded interval. With the defaults, 14 + 12 = 26. The maximum is never read from
            // XML; it is always recomputed here, also when only the interval was saved.
            if (XmlCfg.Attributes["winter_min_temp"] != null)
            {
                // For example, winter_min_temp "16" with an interval of 10 gives a maximum of 26
                // on the next line.
                _winter_min_temp = int.Parse(XmlCfg.Attributes["winter_min_temp"].Value);
            }
            _winter_max_temp = _winter_min_temp + _winter_interval;

            if (XmlCfg.Attributes["summer_min_temp"] != null)
            {
                _summer_min_temp = int.Parse(XmlCfg.Attributes["summer_min_temp"].Value);
            }
            _summer_max_temp = _summer_min_temp + _summer_interval;

            // Same pattern as heat_cool_group: the group from the attribute, or an empty group.
            if (XmlCfg.Attributes["status_fb_group"] != null)
                _status_fb_group = new KnxWriteGroup(true, XmlCfg.Attributes["status_fb_group"].Value, null);
            else
                _status_fb_group = new KnxWriteGroup(true);
            #endregion
            // Outside the main project the communication objects are not regenerated, so the index
            // saved by generateCommunicationObj is used instead. If the attribute is missing or
            // not an int, _main_comm_object keeps its earlier value.
            if (!is_main_project)
            {
                int t = -1;

                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out t))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = t;
                }                
            }

            // Runs last so that the status and command descriptions see the fully loaded fields.
            base.generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Adds force_send="1" in no namespace to the element and returns true.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            elem.SetAttribute("force_send", "", "1");
            return true;
        }

        /// <summary>
        /// True if the address belongs to the heat/cool read group or to the status feedback group.
        /// False if neither holds it or both are null.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (_heat_cool_group != null && _heat_cool_group.hasKNXGroup(knxGroup))
                return true;
            if (_status_fb_group != null && _status_fb_group.hasKNXGroup(knxGroup))
                return true;
            return false;
        }


        #region Funzioni di generazione oggetti di comunicazione

        /// <summary>
        /// First of the two generation passes. It empties every index list, registers a new main
        /// object of type setModeChrono, and adds the heat/cool object when its conditions hold.
        /// The lists are then read by generateCommunicationObjPost.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement elem = (XmlElement)oggetto;

            // The clearing throws if init has not run, because the collections would still be
            // null.
            _termo_setpoint_comm_objects.Clear();
            _termo_mode_comm_objects.Clear();

            _termo_setpoint_comm_objects_list.Clear();
            _termo_mode_comm_objects_list.Clear();
            _termo_enable_bit_comm_objects_list.Clear();
            _enable_comm_objects.Clear();
                        
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.setModeChrono;
            // ArrayList.Add returns the position of the new item, so the index equals its slot in
            // comm_objects. For example, a list of 7 items gives index 7.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // This saved index is what init reads back when the project is not the main one.
            elem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            #region Custom HeatCool KNX reading - STAGIONAL
            // All five conditions must hold. With an empty group, or with any flag off, no object
            // is created and no attribute is written.
            if (this._is_temperature &&
                this._use_custom_interval &&
                this._use_stagional_interval &&
                this._heat_cool_group != null &&
                this._heat_cool_group.groups.Count > 0)
            {
                // Only the first address of the group is used, whatever its length.
                this._heat_cool_comm_object = GenericComponent.KnxGroupIntoCommObjExt(this, _heat_cool_group.groups[0].RawAddress, _heat_cool_group.groups[0].ToString(), true,
                    CommunicationObject.ObjFunctionType.rcvModeChrono, comm_objects, ets_coll, null, false);
                // The index attribute is written only when the helper returns an object.
                if (_heat_cool_comm_object != null)
                    elem.SetAttribute("heat_cool_comm_object", _heat_cool_comm_object._index.ToString());
            }
            #endregion        
        }

        /// <summary>
        /// Second generation pass. It writes the indexes collected in the lists as comma-separated
        /// attributes on the node, choosing the setpoint set or the mode set by _is_temperature.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement elem = (XmlElement)oggetto;

            // Each list is joined as "index," and the trailing comma is removed: indexes 4 and 7
            // give "4,7," and then "4,7".
            string strIndexes = "";
            if (_is_temperature)
            {
                foreach (CommunicationObject comm in _termo_setpoint_comm_objects_list)
                    strIndexes += comm._index.ToString() + ",";
                // An empty list writes no attribute, so any value the node already has for that
                // name stays as it is.
                if (strIndexes.Length > 0)
                    elem.SetAttribute("termo_setpoint_comm_object", strIndexes.Remove(strIndexes.Length - 1));

                // The buffer is reset between lists, so each attribute holds only its own indexes.
                strIndexes = "";
                foreach (CommunicationObject comm in _enable_comm_objects)
                    strIndexes += comm._index.ToString() + ",";
                if (strIndexes.Length > 0)
                    elem.SetAttribute("enable_comm_object", strIndexes.Remove(strIndexes.Length - 1));
                
            }
            else
            {
                foreach (CommunicationObject comm in _termo_mode_comm_objects_list)
                    strIndexes += comm._index.ToString() + ",";
                // Mode values and enable bits are written only if at least one mode object exists.
                if (strIndexes.Length > 0)
                {
                    elem.SetAttribute("mode_setpoint_comm_object", strIndexes.Remove(strIndexes.Length - 1));
                    elem.SetAttribute("mode_val_for_comfort", _mode_val_for_comfort.ToString());
                    elem.SetAttribute("mode_val_for_standby", _mode_val_for_standby.ToString());
                    elem.SetAttribute("mode_val_for_night", _mode_val_for_night.ToString());
                    elem.SetAttribute("mode_val_for_frost", _mode_val_for_frost.ToString());

                    // The enable-bit attribute is written only if at least one entry is non-null;
                    // otherwise any old one is removed.
                    if (_termo_enable_bit_comm_objects_list.Exists(o => o != null))
                    {
                        strIndexes = "";
                        foreach (CommunicationObject comm in _termo_enable_bit_comm_objects_list)
                            strIndexes += (comm != null ? comm._index : -1).ToString() + ",";
                        elem.SetAttribute("mode_enable_bit_comm_object", strIndexes.Remove(strIndexes.Length - 1));
                    }
                    else
                        elem.RemoveAttribute("mode_enable_bit_comm_object");
                }

                // The enable objects are written in the mode branch too, just as in the
                // temperature branch.
                strIndexes = "";
                foreach (CommunicationObject comm in _enable_comm_objects)
                    strIndexes += comm._index.ToString() + ",";
                if (strIndexes.Length > 0)
                    elem.SetAttribute("enable_comm_object", strIndexes.Remove(strIndexes.Length - 1));
            }
            
        }
        #endregion




        #region Funzioni di gestione dei comandi della chronotermostazione

        /// <summary>
        /// Removes this object's commands first, so calling it again does not register duplicates.
        /// It then registers one "setModeChrono" command with one parameter, whose label combines
        /// localized text with the component name.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();

            GenericCommandDesc gcd;

            // The resource key "cmd_enable_par0" is passed next to its localized label; the
            // numeric arguments are passed through unchanged.
            gcd = new GenericCommandDesc("setModeChrono", Resources.SysChronoTermo.Chrono + " - " + name + "-" + Resources.SysChronoTermo.cmd_enable_desc, 1,
                new string[] { Resources.SysChronoTermo.cmd_enable_par0 }, new string[] { "cmd_enable_par0" }, 
                getHtmlName(), index, this, 63, 2, 3, 0, null, null, null, null);
            gcd.addCommandToSystem();
        }


        /// <summary>
        /// Commands are matched by this object's HTML name together with its index, so only this
        /// instance's commands are removed.
        /// </summary>
        public override void removeCommandDescs()
        {
            string htmlName = getHtmlName();

            removeCommandsFromSystemByObjectHtmlNameAndIndex(htmlName, index);
        }
        #endregion


        #region Custom HeatCool KNX reading - STAGIONAL
        /// <summary>
        /// Shows or hides the property grid rows by writing, through reflection, the non-public
        /// field named by commonDefs.BrowsableField on each property's BrowsableAttribute. A
        /// refresh then makes the grid pick up the change. The setters of the flags and of the
        /// temperature settings call this, so the layout follows each edit.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Each lookup by name returns null for an unknown property, so renaming a property
            // without changing these strings causes a NullReferenceException.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attrib = (BrowsableAttribute)props["status_fb_group"].Attributes[typeof(BrowsableAttribute)];
            // status_fb_group is made visible in every state.
            attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);

            // Visibility levels: with is_temperature off, all interval rows are hidden. With it
            // on, use_custom_interval is shown. Turning that on as well also shows
            // use_stagional_interval and the winter rows. Turning on use_stagional_interval too
            // shows the summer rows and the heat/cool group.
            if (_is_temperature)
            {
                attrib = (BrowsableAttribute)props["use_custom_interval"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                // With _use_custom_interval on, the seasonal switch is always shown; its own value
                // decides the rest.
                if (_use_custom_interval)
                {
                    attrib = (BrowsableAttribute)props["use_stagional_interval"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                    // Seasonal mode shows both seasons and the heat/cool group that supplies the
                    // season.
                    if (_use_stagional_interval)
                    {
                        attrib = (BrowsableAttribute)props["heat_cool_group"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);

                        attrib = (BrowsableAttribute)props["winter_interval"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);

                        attrib = (BrowsableAttribute)props["summer_interval"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);

                        attrib = (BrowsableAttribute)props["winter_min_temp"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                        attrib = (BrowsableAttribute)props["winter_max_temp"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                        attrib = (BrowsableAttribute)props["summer_min_temp"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                        attrib = (BrowsableAttribute)props["summer_max_temp"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                    }
                    else
                    {
                        // Non-seasonal mode: only the winter interval and winter temperatures are
                        // shown, and they serve as the single range.
                        attrib = (BrowsableAttribute)props["heat_cool_group"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                        attrib = (BrowsableAttribute)props["winter_interval"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                        attrib = (BrowsableAttribute)props["summer_interval"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                        attrib = (BrowsableAttribute)props["winter_min_temp"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                        attrib = (BrowsableAttribute)props["winter_max_temp"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, true);
                        attrib = (BrowsableAttribute)props["summer_min_temp"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                        attrib = (BrowsableAttribute)props["summer_max_temp"].Attributes[typeof(BrowsableAttribute)];
                        attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                    }
                }
                else
                {
                    // With custom intervals off, every row below the custom interval switch is
                    // hidden, whatever values they keep.
                    attrib = (BrowsableAttribute)props["use_stagional_interval"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                    attrib = (BrowsableAttribute)props["heat_cool_group"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                    attrib = (BrowsableAttribute)props["winter_interval"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                    attrib = (BrowsableAttribute)props["summer_interval"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                    attrib = (BrowsableAttribute)props["winter_min_temp"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                    attrib = (BrowsableAttribute)props["winter_max_temp"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                    attrib = (BrowsableAttribute)props["summer_min_temp"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                    attrib = (BrowsableAttribute)props["summer_max_temp"].Attributes[typeof(BrowsableAttribute)];
                    attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                }
            }
            else
            {
                // If this is not a temperature component, the whole interval block is hidden, the
                // two switches included.
                attrib = (BrowsableAttribute)props["use_custom_interval"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                attrib = (BrowsableAttribute)props["use_stagional_interval"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                attrib = (BrowsableAttribute)props["heat_cool_group"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                attrib = (BrowsableAttribute)props["winter_interval"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                attrib = (BrowsableAttribute)props["summer_interval"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);

                attrib = (BrowsableAttribute)props["winter_min_temp"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                attrib = (BrowsableAttribute)props["winter_max_temp"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                attrib = (BrowsableAttribute)props["summer_min_temp"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
                attrib = (BrowsableAttribute)props["summer_max_temp"].Attributes[typeof(BrowsableAttribute)];
                attrib.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic).SetValue(attrib, false);
            }

            // Without this refresh the grid keeps showing the old rows.
            propEditorRefresh();
        }
        #endregion
               


        #region Attributi di personalizzazione del comando

        /// <summary>
        /// Shown with a boolean converter; the setter stores "1"/"0", which init reads back through
        /// its "1" branch.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(90)]
        [TypeConverter(typeof(MyBoolConverter))]        
        public bool force_send
        {
            get { return _force_send; }
            // The new value goes straight into the node, so the next init reads the same setting.
            set { _force_send = value;
            ((XmlElement)my_node).SetAttribute("force_send", (value) ? "1" : "0");
            }
        }

        /// <summary>
        /// Changing this switch changes which attributes generateCommunicationObjPost writes and
        /// which rows the grid shows.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(100)]
        public bool is_temperature
        {
            get { return _is_temperature; }
            set
            {
                // The field is set before the refresh, because updatePropertyEditorWhenSelected
                // reads it.
                _is_temperature = value;
                ((XmlElement)my_node).SetAttribute("is_temperature", _is_temperature ? "1" : "0");
                // Refreshes visibility so the interval rows appear or disappear right away.
                updatePropertyEditorWhenSelected();
            }
        }


        #region Custom HeatCool KNX reading - STAGIONAL
        /// <summary>
        /// Second level of the visibility switches; it only matters when is_temperature is true.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(110)]
        public bool use_custom_interval
        {
            get { return _use_custom_interval; }
            set
            {
                // The field is assigned before the refresh, which branches on it.
                _use_custom_interval = value;
                ((XmlElement)my_node).SetAttribute("use_custom_interval", _use_custom_interval ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }
        
        /// <summary>
        /// Third level; it also decides whether generateCommunicationObj creates the heat/cool
        /// object.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(111)]
        public bool use_stagional_interval
        {
            get { return _use_stagional_interval; }
            set
            {
                // Stored as "1"/"0", the only form init treats as true.
                _use_stagional_interval = value;
                ((XmlElement)my_node).SetAttribute("use_stagional_interval", _use_stagional_interval ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Edited with the KNX group editor. Its text form goes into the same "heat_cool_group"
        /// attribute that init uses to rebuild the group.
        /// </summary>
        [Browsable(true), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(112)]
        public KnxReadGroup heat_cool_group
        {
            get { return _heat_cool_group; }
            // value must not be null, because its ToString result is written to the node.
            set { _heat_cool_group = value;
                ((XmlElement)my_node).SetAttribute("heat_cool_group", value.ToString());
            }
        }



        /// <summary>
        /// Changing the minimum shifts the maximum by the same amount, while the interval stays
        /// fixed.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(130)]
        public int winter_min_temp
        {
            get { return _winter_min_temp; }
            set
            {
                // For example, a minimum of 16 with interval 12 gives a maximum of 28.
                _winter_min_temp = value;                
                ((XmlElement)my_node).SetAttribute("winter_min_temp", _winter_min_temp.ToString());
                _winter_max_temp = _winter_min_temp + _winter_interval;
                // Refreshes the grid so the read-only maximum shows the new sum.
                updatePropertyEditorWhenSelected();
            }
        }        
        
        /// <summary>
        /// The declared range of 6 to 25 is checked by RangeValidate before anything is changed.
        /// </summary>
        [RangeValidation(6, 25)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(131)]
        public int winter_interval
        {
            get { return _winter_interval; }
            set
            {
                // Validated before the field, the node and the maximum are touched.
                RangeValidate.doValidate(this, "winter_interval", value);
                _winter_interval = value;
                ((XmlElement)my_node).SetAttribute("winter_interval", _winter_interval.ToString());
                // For example, an interval of 10 with a minimum of 14 gives a maximum of 24.
                _winter_max_temp = _winter_min_temp + _winter_interval;
                updatePropertyEditorWhenSelected();
            }
        }
        
        /// <summary>
        /// Read-only in the grid. It always holds winter_min_temp plus winter_interval.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(132)]
        public int winter_max_temp
        {
            get { return _winter_max_temp; }
            // Sets only the field. Nothing goes to the node, and init recomputes the maximum from
            // the minimum and interval anyway.
            set { _winter_max_temp = value; }
        }
        
        /// <summary>
        /// Mirrors winter_min_temp for summer; it is shown only in seasonal mode.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(140)]
        public int summer_min_temp
        {
            get { return _summer_min_temp; }
            set
            {
                // Written to the node and then used to recompute the summer maximum.
                _summer_min_temp = value;
                ((XmlElement)my_node).SetAttribute("summer_min_temp", _summer_min_temp.ToString());
                _summer_max_temp = _summer_min_temp + _summer_interval;
                updatePropertyEditorWhenSelected();
            }
        }
        
        /// <summary>
        /// The same declared range of 6 to 25 as the winter interval.
        /// </summary>
        [RangeValidation(6, 25)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(141)]
        public int summer_interval
        {
            get { return _summer_interval; }
            set
            {
                // Checked before the field, the node and the summer maximum change.
                RangeValidate.doValidate(this, "summer_interval", value);
                _summer_interval = value;
                ((XmlElement)my_node).SetAttribute("summer_interval", _summer_interval.ToString());
                // For example, an interval of 8 with a minimum of 20 gives a maximum of 28.
                _summer_max_temp = _summer_min_temp + _summer_interval;
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Derived like winter_max_temp: summer_min_temp plus summer_interval.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(142)]
        public int summer_max_temp
        {
            get { return _summer_max_temp; }
            // Sets only the field; init recomputes it on load.
            set { _summer_max_temp = value; }
        }
        #endregion        
        
        
        /// <summary>
        /// Write group for status feedback; it is always visible in the grid and is also checked by
        /// HasKNXGroup.
        /// </summary>
        [Browsable(true), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(150)]
        public KnxWriteGroup status_fb_group
        {
            get { return _status_fb_group; }
            set
            {
                // value must not be null, because its text form is written to the
                // "status_fb_group" attribute that init reads back.
                _status_fb_group = value;
                ((XmlElement)my_node).SetAttribute("status_fb_group", value.ToString());
            }
        }
        #endregion
    }
}
