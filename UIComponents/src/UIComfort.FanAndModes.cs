/*
 * Extends UIComfort with fan, site and smart-home settings, and adds the fan-level item, a
 * mode-list converter and a checklist editor used by the property grid. Most UIComfort setters
 * store the value in a field and mirror it as an attribute on the XmlElement my_node, and some
 * also refresh which grid rows are visible. Fan levels are written as FanLevel children under a
 * FanLevels element and read back by init. Each level shows or hides its own fields according to
 * the parent's fan_data_type. Modes travel as a bool array that appears in the grid as
 * comma-joined localized names.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using commComponents;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Globalization;
using System.ComponentModel.Design;
using sysComponents;
using System.Reflection;
using commComponents.GlobalizedPropertyGrid;
using UIComponents.Resources;
using Newtonsoft.Json;

namespace UIComponents
{
    public partial class UIComfort : UIflashObj
    {
        /// <summary>
        /// Heating thermostat reference whose setter records the thermostat's index in both the
        /// field and the GWSmartHome_heating_index attribute.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(198), BusType(UIComfortSource.ZenbetoSH), TypeConverter(typeof(UIGWSmartHomeObjectConvert))]
        public SysGWSmartHomeThermostat GWSmartHome_Heating
        {
            get
            {
                return this._GWSmartHome_thermostat;
            }
            set
            {
                this._GWSmartHome_thermostat = value;
                // A cleared thermostat is persisted as -1, so the attribute is kept rather than
                // removed, unlike site below.
                if(this._GWSmartHome_thermostat == null)
                {
                    ((XmlElement)this.my_node).SetAttribute("GWSmartHome_heating_index", "-1");
                    this._GWSmartHome_thermostat_index = -1;
                }
                else
                {
                    this._GWSmartHome_thermostat_index = this._GWSmartHome_thermostat.index;
                    ((XmlElement)this.my_node).SetAttribute("GWSmartHome_heating_index", this._GWSmartHome_thermostat_index.ToString());
                }
            }
        }

        /// <summary>
        /// Subproject site; only its index is persisted.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(199), BusType(UIComfortSource.SUBPROJECT), TypeConverter(typeof(ElrivexMultiSiteConverter))]
        public ElrivexMultiSite site
        {
            get
            {
                return this._site;
            }
            set
            {
                this._site = value;
                // Clearing removes the site attribute entirely, and _site_index is written only
                // for a non-null value.
                if (value == null)
                {
                    ((XmlElement)(this.my_node)).RemoveAttribute("site");
                }
                else
                {
                    this._site_index = value.index;
                    ((XmlElement)(this.my_node)).SetAttribute("site", value.index.ToString());
                }
            }
        }

        [Browsable(true), PropertyOrderAttribute(200), BusType(UIComfortSource.SUBPROJECT), TypeConverter(typeof(ElrivexMultiSiteObjectConverter)), Editor(typeof(ElrivexMultiSiteObjectSelection), typeof(UITypeEditor))]
        public sysComponents.UIComfortMultiSite site_thermo
        {
            get
            {
                return this._site_thermo;
            }
            set
            {
                this._site_thermo = value;
                // A non-null selection caches its guid and pulls the multisite's settings in
                // through copyPropertiesFromMultisite before the attribute is written.
                if(this._site_thermo != null)
                {
                    this._site_thermo_guid = this._site_thermo.guid;
                    copyPropertiesFromMultisite();
                }
                ((XmlElement)(this.my_node)).SetAttribute("site_thermo", ((UIMultiSite)(this._site_thermo))?.guid);
            }
        }


        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(180), BusType(UIComfortSource.KNX, UIComfortSource.Dorvador), TypeConverter(typeof(MyBoolConverter))]
        public bool fan_enabled
        {
            get { return _fan_enabled; }
            set
            {
                _fan_enabled = value;
                // Stored as "1" or "0". fan_mode_inverted and fan_mode_feedback_inverted use the
                // same encoding, while fan_off_enabled writes bool text.
                if(_fan_enabled)
                {
                    ((XmlElement)this.my_node).SetAttribute("fan_enabled", "1");
                }
                else
                {
                    ((XmlElement)this.my_node).SetAttribute("fan_enabled", "0");
                }
                UpdatePropertyGridVisibleItems();
                // Sends the new state as hasFanControl for the object identified by _guid, after
                // the grid refresh, with bool.ToString giving "True" or "False".
                this.set_qt_obj_property(_guid, "hasFanControl", fan_enabled.ToString());
            }
        }

        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(181), BusType(UIComfortSource.KNX), TypeConverter(typeof(MyEnumExpandableConverter))]
        public UIComfortFanDataType fan_data_type
        {
            get { return _fan_data_type; }
            set
            {
                // Persisted as the enum's integer value, not its name.
                _fan_data_type = value;
                ((XmlElement)this.my_node).SetAttribute("fan_data_type", ((int)_fan_data_type).ToString());
                // Fan levels read fan_data_type in updateProperties to decide which of their
                // fields are browsable, and this call refreshes the editor for the new type.
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// The group setters write the value's ToString under an ETS_ prefixed attribute, so the
        /// value must be non-null.
        /// </summary>
        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(183), BusType(UIComfortSource.KNX), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxWriteGroup fan_mode_group
        {
            get { return _fan_mode_group; }
            set
            {
                _fan_mode_group = value;
                ((XmlElement)this.my_node).SetAttribute("ETS_fan_mode_group", _fan_mode_group.ToString());
            }
        }

        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(184), BusType(UIComfortSource.KNX), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup fan_mode_fb_group
        {
            get { return _fan_mode_fb_group; }
            set
            {
                _fan_mode_fb_group = value;
                ((XmlElement)this.my_node).SetAttribute("ETS_fan_mode_fb_group", _fan_mode_fb_group.ToString());
            }
        }

        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(185), BusType(UIComfortSource.KNX), TypeConverter(typeof(MyBoolConverter))]
        public bool fan_mode_inverted
        {
            get { return _fan_mode_inverted; }
            set
            {
                _fan_mode_inverted = value;
                // Same 1/0 encoding as fan_enabled, followed by a refresh of the visible grid
                // rows.
                if (_fan_mode_inverted)
                {
                    ((XmlElement)this.my_node).SetAttribute("fan_mode_inverted", "1");
                }
                else
                {
                    ((XmlElement)this.my_node).SetAttribute("fan_mode_inverted", "0");
                }
                UpdatePropertyGridVisibleItems();
            }
        }

        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(187), BusType(UIComfortSource.KNX), TypeConverter(typeof(MyBoolConverter))]
        public bool fan_mode_feedback_inverted
        {
            get { return _fan_mode_feedback_inverted; }
            set
            {
                _fan_mode_feedback_inverted = value;
                if (_fan_mode_feedback_inverted)
                {
                    ((XmlElement)this.my_node).SetAttribute("fan_mode_feedback_inverted", "1");
                }
                else
                {
                    ((XmlElement)this.my_node).SetAttribute("fan_mode_feedback_inverted", "0");
                }
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Group for the whole thermostat, separate from the fan_command_group that each
        /// UIComfortFanLevel holds.
        /// </summary>
        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(188), BusType(UIComfortSource.KNX), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxWriteGroup fan_command_group
        {
            get { return _fan_command_group; }
            set
            {
                _fan_command_group = value;
                ((XmlElement)this.my_node).SetAttribute("ETS_fan_command_group", _fan_command_group.ToString());
            }
        }

        /// <summary>
        /// In the code shown, this is the only property marked MultiSelect, with SupportMultiSelect
        /// false.
        /// </summary>
        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(189), BusType(UIComfortSource.KNX), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), MultiSelect(SupportMultiSelect = false)]
        public KnxReadGroup fan_fb_group
        {
            get { return _fan_fb_group; }
            set
            {
                _fan_fb_group = value;
                ((XmlElement)this.my_node).SetAttribute("ETS_fan_fb_group", _fan_fb_group.ToString());
            }
        }

        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(190), BusType(UIComfortSource.KNX), TypeConverter(typeof(MyBoolConverter))]
        public bool fan_off_enabled
        {
            get { return _fan_off_enabled; }
            set
            {
                // Written as bool.ToString text ("True" or "False") rather than "1" or "0", and no
                // grid refresh follows.
                _fan_off_enabled = value;
                ((XmlElement)this.my_node).SetAttribute("fanOffEnabled", _fan_off_enabled.ToString());
            }
        }

        /// <summary>
        /// The XML copy is rebuilt only when this setter runs, so adding to or editing the list in
        /// place leaves the FanLevels element unchanged until the list is reassigned.
        /// </summary>
        [Browsable(true), ReadOnly(false), PropertyOrderAttribute(191), Editor(typeof(UIComfortFanLevelCollectionEditor), typeof(UITypeEditor)), IgnoreSetUndo, BusType(UIComfortSource.KNX, UIComfortSource.Dorvador), EvokeCollectionEditor]
        public List<UIComfortFanLevel> fan_levels
        {
            get { return _fan_levels; }
            set
            {
                _fan_levels = value;
                // Without a node only the field changes and nothing is written.
                if (my_node != null)
                {
                    XmlDocument xmlDoc = my_node.OwnerDocument;
                    XmlNode fanLevelsNode = my_node["FanLevels"];
                    // The FanLevels child is created on first use and reused afterwards.
                    if (fanLevelsNode == null)
                    {
                        fanLevelsNode = xmlDoc.CreateElement("FanLevels");
                        my_node.AppendChild(fanLevelsNode);
                    }
                    // RemoveAll drops the old children and attributes, so the new list fully
                    // replaces the previous one. The value must be non-null for the loop below.
                    fanLevelsNode.RemoveAll();
                    // Elements are appended in list order, and updateNode fills each one. For
                    // example, two levels yield two FanLevel children in that order.
                    foreach (UIComfortFanLevel flv in value)
                    {
                        XmlElement flvNode;
                        flvNode = xmlDoc.CreateElement("FanLevel");
                        flv.updateNode(ref flvNode);
                        fanLevelsNode.AppendChild(flvNode);
                    }
                }
            }
        }

        /// <summary>
        /// The explicit numbers fix each member's integer value regardless of declaration order.
        /// </summary>
        public enum UIComfortStatusFBType
        {
            Standard=0,
            Eberle=1,
            Custom=2,
            Sytemex=3,
        }

        /// <summary>
        /// Runs each of the thirteen KNX groups through the base AlignParameters and assigns the
        /// result back through its property, so the fan group setters here also rewrite their ETS_
        /// attributes. Each result must cast back to the same read or write group type.
        /// </summary>
        public override void AlignParameters()
        {
            actual_temp_group = (KnxReadGroup)AlignParameters(actual_temp_group);
            setpoint_temp_group = (KnxWriteGroup)AlignParameters(setpoint_temp_group);
            setpoint_temp_fb_group = (KnxReadGroup)AlignParameters(setpoint_temp_fb_group);
            mode_group = (KnxWriteGroup)AlignParameters(mode_group);
            status_group = (KnxReadGroup)AlignParameters(status_group);
            out_for_cool_group = (KnxReadGroup)AlignParameters(out_for_cool_group);
            out_for_heat_group = (KnxReadGroup)AlignParameters(out_for_heat_group);
            out_for_valve_group = (KnxReadGroup)AlignParameters(out_for_valve_group);
            heating_cooling_group = (KnxReadGroup)AlignParameters(heating_cooling_group);
            fan_command_group = (KnxWriteGroup)AlignParameters(fan_command_group);
            fan_fb_group = (KnxReadGroup)AlignParameters(fan_fb_group);
            fan_mode_group = (KnxWriteGroup)AlignParameters(fan_mode_group);
            fan_mode_fb_group = (KnxReadGroup)AlignParameters(fan_mode_fb_group);
        }

        /// <summary>
        /// Passes ownGroupInstance first to the base class, then to each non-null group among the
        /// same thirteen listed in AlignParameters. Groups held by individual fan levels are not
        /// visited.
        /// </summary>
        public override void SetGroup(ref Object ownGroupInstance)
        {
            base.SetGroup(ref ownGroupInstance);
            if (_actual_temp_group != null)
            {
                _actual_temp_group.SetGroup(ref ownGroupInstance);
            }
            if (_setpoint_temp_group != null)
            {
                _setpoint_temp_group.SetGroup(ref ownGroupInstance);
            }
            if (_setpoint_temp_fb_group != null)
            {
                _setpoint_temp_fb_group.SetGroup(ref ownGroupInstance);
            }
            if (_mode_group != null)
            {
                _mode_group.SetGroup(ref ownGroupInstance);
            }
            if (_status_group != null)
            {
                _status_group.SetGroup(ref ownGroupInstance);
            }
            if (_out_for_cool_group != null)
            {
                _out_for_cool_group.SetGroup(ref ownGroupInstance);
            }
            if (_out_for_heat_group != null)
            {
                _out_for_heat_group.SetGroup(ref ownGroupInstance);
            }
            if (_out_for_valve_group != null)
            {
                _out_for_valve_group.SetGroup(ref ownGroupInstance);
            }
            if (_heating_cooling_group != null)
            {
                _heating_cooling_group.SetGroup(ref ownGroupInstance);
            }
            if (_fan_command_group != null)
            {
                _fan_command_group.SetGroup(ref ownGroupInstance);
            }
            if (_fan_fb_group != null)
            {
                _fan_fb_group.SetGroup(ref ownGroupInstance);
            }
            if (_fan_mode_group != null)
            {
                _fan_mode_group.SetGroup(ref ownGroupInstance);
            }
            if (_fan_mode_fb_group != null)
            {
                _fan_mode_fb_group.SetGroup(ref ownGroupInstance);
            }
         }

        /// <summary>
        /// Re-aligns the group parameters only after the base class has ungrouped the object.
        /// </summary>
        public override void Ungroup()
        {
            base.Ungroup();
            AlignParameters();
        }

        /// <summary>
        /// Looks up the multisite through ElrivexMultisiteUtility, handing it this object's
        /// searchObjByType.
        /// </summary>
        public SysElrivexMultiSite GetMultiSite() {
            return ElrivexMultisiteUtility.GetElrivexMultisite(this.searchObjByType);
        }
    }

    /// <summary>
    /// One fan level with a name, display name, index, byte value and a command/feedback group
    /// pair. updateNode writes it and init reads it back using the same attribute names.
    /// </summary>
    public class UIComfortFanLevel : CollectibleObject
    {
        private int _index;
        private string _name;
        private KnxWriteGroup _fan_command_group;
        private KnxReadGroup _fan_fb_group;
        private int _byte_value;
        /// <summary>
        /// Public and kept out of JSON; updateProperties reads fan_data_type through it.
        /// </summary>
        [JsonIgnore]
        public UIComfort _parent;
        private string _name_to_show;

        public override string GetDefaultName()
        {
            return UIComponents.Resources.UIComfortFanLevel.default_name;
        }

        [Browsable(false), JsonIgnore]
        public int fan_comm_obj { get; set; }
        [Browsable(false), JsonIgnore]
        public int fan_fb_comm_obj { get; set; }

        /// <summary>
        /// With no parent yet, updateProperties returns at once, and visibility is applied later
        /// when parent is assigned.
        /// </summary>
        public UIComfortFanLevel()
        {
            _fan_command_group = new KnxWriteGroup(true);
            _fan_fb_group = new KnxReadGroup(false);
            updateProperties();
        }
        /// <summary>
        /// With a parent, visibility is applied immediately from its fan_data_type.
        /// </summary>
        public UIComfortFanLevel(UIComfort p)
        {
            _parent = p;
            _fan_command_group = new KnxWriteGroup(true);
            _fan_fb_group = new KnxReadGroup(false);
            updateProperties();
        }
        /// <summary>
        /// Sets the name and byte value directly but skips updateProperties, so visibility is not
        /// changed until parent is assigned.
        /// </summary>
        public UIComfortFanLevel(UIComfort p, string n, int v)
        {
            _parent = p;
            _name = n;
            _byte_value = v;
            _fan_command_group = new KnxWriteGroup(true);
            _fan_fb_group = new KnxReadGroup(false);
        }

        /// <summary>
        /// Rebuilds the level from a FanLevel element. label and index must be present and index
        /// must parse as an integer, while byte_value, both groups and nameToShow are optional. It
        /// sets neither the parent nor visibility.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement inode = (XmlElement)(node);
            _name = node.Attributes["label"].Value;
            _index = int.Parse(node.Attributes["index"].Value);
            if (node.Attributes["byte_value"] != null)
            {
                _byte_value = int.Parse(node.Attributes["byte_value"].Value);
            }
            else
            {
                _byte_value = 0;//ha nem volt ilyen akkor default 0 legyen
            }
            // A missing group attribute yields a fresh group instead of null, so after init
            // updateNode writes both group attributes.
            if (node.Attributes["fan_command_group"] != null)
            {
                _fan_command_group = new KnxWriteGroup(true, node.Attributes["fan_command_group"].Value, null);
            }
            else
            {
                _fan_command_group = new KnxWriteGroup(true);
            }
            if (node.Attributes["fan_fb_group"] != null)
            {
                _fan_fb_group = new KnxReadGroup(false, node.Attributes["fan_fb_group"].Value, (string)null, (object)null);
            }
            else
            {
                _fan_fb_group = new KnxReadGroup(false);
            }
            // When nameToShow is absent, the previous _name_to_show is kept.
            if(node.Attributes["nameToShow"] != null)
            {
                _name_to_show = node.Attributes["nameToShow"].Value;
            }
        }

        /// <summary>
        /// Changes what the property grid shows by setting the private field named by
        /// commonDefs.BrowsableField on the Browsable attributes that TypeDescriptor returns for
        /// this object.
        /// </summary>
        public void updateProperties()
        {
            if (_parent == null)
            {
                return; // no update if parent not loaded yet,e.g. on delete
            }
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
            // beállítja, hogy a data_type függvényében melyik változók látszódjanak
            BrowsableAttribute att = (BrowsableAttribute)(properties["byte_value"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)]);
            // Example: UInt_1byte shows byte_value and hides both groups, bit does the reverse,
            // and any other fan data type hides all three.
            att.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(att, (_parent.fan_data_type == UIComfortFanDataType.UInt_1byte));

            att = (BrowsableAttribute)(properties["fan_command_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)]);
            att.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(att, (_parent.fan_data_type == UIComfortFanDataType.bit));

            att = (BrowsableAttribute)(properties["fan_fb_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)]);
            att.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(att, (_parent.fan_data_type == UIComfortFanDataType.bit));
        }

        /// <summary>
        /// Always writes label, index and byte_value. The two groups and nameToShow are written
        /// only when non-null, matching init's treatment of a missing attribute as absent.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("byte_value", _byte_value.ToString());
            if (_fan_command_group != null)
            {
                node.SetAttribute("fan_command_group", _fan_command_group.ToString());
            }
            if (_fan_fb_group != null)
            {
                node.SetAttribute("fan_fb_group", _fan_fb_group.ToString());
            }
            if(_name_to_show != null)
            {
                node.SetAttribute("nameToShow",_name_to_show.ToString());
            }
        }

        
        /// <summary>
        /// Setting the index also names a level that has no name. With an empty name and index 3,
        /// the name becomes Default_name followed by " 3", and an existing name is kept.
        /// </summary>
        [PropertyOrderAttribute(1), Browsable(false), IgnoreGridView]
        public int index
        {
            get { return _index; }
            set
            {
                _index = value;
                if (String.IsNullOrEmpty(_name))
                {
                    _name = UIComponents.Resources.UIComfortFanLevel.Default_name + " " + _index.ToString();
                }
            }
        }

        [PropertyOrderAttribute(2), Browsable(true)]
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }		

        [Browsable(true), PropertyOrderAttribute(10)]
        public string name_to_show
        {
            get { return _name_to_show; }
            set
            {
                _name_to_show = value;
            }
        }

        /// <summary>
        /// Assigning the parent reapplies visibility from its fan_data_type.
        /// </summary>
        [PropertyOrderAttribute(28), Browsable(false), JsonIgnore, IgnoreGridView]
        public UIComfort parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
                updateProperties();
            }
        }

        /// <summary>
        /// Shown only for UInt_1byte fan data, and no range is checked here.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(30)]
        public int byte_value
        {
            get { return _byte_value; }
            set
            {
                _byte_value = value;
            }
        }

        /// <summary>
        /// Shown only for bit fan data, as updateProperties decides; the same applies to
        /// fan_fb_group below.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(32), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), IgnoreGridView]
        public KnxWriteGroup fan_command_group
        {
            get { return _fan_command_group; }
            set
            {
                _fan_command_group = value;
            }
        }

        [Browsable(true), PropertyOrderAttribute(33), TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), IgnoreGridView]
        public KnxReadGroup fan_fb_group
        {
            get { return _fan_fb_group; }
            set
            {
                _fan_fb_group = value;
            }
        }
    }

    /// <summary>
    /// Converts the Modes bool array to a comma-separated list of localized mode names and back.
    /// Indices 0, 1 and 2 map to mode_c, mode_s and mode_n.
    /// </summary>
    public class ThermoModesConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Offers false and true as the standard values.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new bool[] { false, true });
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String)) return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// For a bool array, collects the name of each true entry at index 0 to 2 and joins them
        /// with ", ". For example, {true,false,true,false} gives the mode_c and mode_n texts, and
        /// entries past index 2 are dropped. Null gives an empty string, and other values or
        /// failures fall back to the base converter.
        /// </summary>
        public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
        {
            if (value != null)
            {
                if (destinationType == typeof(String))
                {
                    try
                    {
                        List<string> toStr = new List<string>();
                        if (value is bool[])
                        {
                            bool[] cbList = (bool[])value;
                            for (int i = 0; i < cbList.Length; i++)
                            {
                                if (cbList[i] == true)
                                {
                                    switch (i)
                                    {
                                        case 0:
                                            toStr.Add(UIComponents.Resources.UIComfort.mode_c);
                                            break;
                                        case 1:
                                            toStr.Add(UIComponents.Resources.UIComfort.mode_s);
                                            break;
                                        case 2:
                                            toStr.Add(UIComponents.Resources.UIComfort.mode_n);
                                            break;

                                   }
                                }
                            }
                            return String.Join(", ", toStr);
                        }
                        else
                        {
                            return base.ConvertTo(context, culture, value, destinationType);
                        }
                    }
                    catch
                    {
                        return base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                else  //no string
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            else  //null
            {
                return String.Empty;
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String)) return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Parses the list into a four-entry array, matching each token to the three mode names
        /// without regard to case. Unknown tokens are ignored and index 3 stays false, so the
        /// mode_s and mode_c names in either order give {true,true,false,false}.
        /// </summary>
        public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
        {
            if (value != null)
            {
                if (value is String)
                {
                    try
                    {
                        UIComfort _Comfort = (UIComfort)(context.Instance);
                        bool[] boolmodes = new bool[4] { false, false, false, false };
                        // An empty string keeps the object's current Modes instead of clearing
                        // them.
                        if (value.ToString().Length > 0)
                        {
                            // Splitting drops empty pieces, so "a,,b" yields two tokens, and each
                            // token is trimmed before matching.
                            string[] cbarr = System.Array.ConvertAll(value.ToString().Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries), delegate (string p) { return p.Trim(); });
                            // These flags record which names were already seen, so a repeated name
                            // can be detected.
                            bool cComplete = false;
                            bool sComplete = false;
                            bool nComplete = false;
                            for (int i = 0; i <= cbarr.Length - 1; i++)
                            {
                                bool changeModes = true;
                                if (String.Equals(cbarr[i], UIComponents.Resources.UIComfort.mode_c, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!cComplete)
                                    {
                                        boolmodes[0] = true;
                                        cComplete = true;
                                    }
                                    else
                                    {
                                        changeModes = false;
                                    }
                                }
                                else if (String.Equals(cbarr[i], UIComponents.Resources.UIComfort.mode_s, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!sComplete)
                                    {
                                        boolmodes[1] = true;
                                        sComplete = true;
                                    }
                                    else
                                    {
                                        changeModes = false;
                                    }
                                }
                                else if (String.Equals(cbarr[i], UIComponents.Resources.UIComfort.mode_n, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!nComplete)
                                    {
                                        boolmodes[2] = true;
                                        nComplete = true;
                                    }
                                    else
                                    {
                                        changeModes = false;
                                    }
                                }
                                // A repeated name replaces the result with the object's current
                                // Modes array, and later tokens are then set on that array. For
                                // example, mode_c given twice returns the current Modes.
                                if (!changeModes)
                                {
                                    boolmodes = _Comfort.Modes;
                                }
                            }
                            return boolmodes;
                        }
                        else
                        {
                            //empty
                            return _Comfort.Modes;
                        }
                    }
                    catch
                    {
                        // Any failure, including context.Instance not being a UIComfort, surfaces
                        // as an ArgumentException.
                        throw new System.ArgumentException("Can not convert '" + value + "' to type Boolean");
                    }
                }
                else  //no string
                {
                    return base.ConvertFrom(context, culture, value);
                }
            }
            else  //null
            {
                // A null value converts to an empty array, not to the current Modes.
                return new bool[0];
            }
        }
    }

    /// <summary>
    /// Drop-down checklist editor for the modes. The chosen state reaches the UIComfort's Modes
    /// when the list loses focus, not through EditValue's return value.
    /// </summary>
    public class ThermoModesCheckedListBoxUITypeEditor : UITypeEditor
    {
        IWindowsFormsEditorService es;
        UIComfort my_Comfort;
        /// <summary>
        /// One list per editor instance, reused across edits; loadListBoxItems clears it each time.
        /// </summary>
        public CheckedListBox cbx = new CheckedListBox();
        
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        public  override bool IsDropDownResizable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Captures the edited UIComfort for cbx_leave, fills the list from the current array and
        /// opens it as a drop-down. The unchanged value is returned, so the edit arrives only
        /// through cbx_leave.
        /// </summary>
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            my_Comfort = (UIComfort)(context.Instance);
            es = null;
            //Look for the service for custom edit ui
            es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            cbx.CheckOnClick = true;
            cbx.Leave += new EventHandler(cbx_leave);
            if (es != null)  //es is the IWindowsFormsEditorService  // because on IWindowsFormsEditorService we show our custom UI
            {
                loadListBoxItems((bool[])value);
            }

            es.DropDownControl(cbx);
            return value;
        }

        /// <summary>
        /// Copies the check states into a four-entry array that starts all true, so entries without
        /// a list item stay true. With the three items built from a four-entry array, index 3 ends
        /// up true.
        /// </summary>
        private void cbx_leave(object sender, EventArgs e)
        {
            bool[] _modes = new bool[] { true, true, true, true };
            for (int i=0; i<=cbx.Items.Count-1; i++)
            {
                _modes[i] = cbx.GetItemChecked(i);
            }
            my_Comfort.Modes = _modes;            
            // After Modes is assigned, raises a left-button-up mouse event through
            // MouseOperations.
            MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftUp);
        }

        /// <summary>
        /// Adds one item, checked or unchecked, for each array entry at index 0 to 2. Later entries
        /// get no item, so a four-entry array gives three items.
        /// </summary>
        public void loadListBoxItems(bool[] objAdd)
        {
            cbx.Items.Clear();            
            for (int i = 0; i <= objAdd.Length - 1; i++)
            {
                switch(i)
                {
                    case 0:
                        cbx.Items.Add(UIComponents.Resources.UIComfort.mode_c, objAdd[i]);
                        break;
                    case 1:
                        cbx.Items.Add(UIComponents.Resources.UIComfort.mode_s, objAdd[i]);
                        break;
                    case 2:
                        cbx.Items.Add(UIComponents.Resources.UIComfort.mode_n, objAdd[i]);
                        break;
                }
            }
        }
    }
}
