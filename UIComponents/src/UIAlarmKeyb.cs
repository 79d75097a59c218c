/*
 * A security panel keypad component that links itself to one SysSecDevice and exports that panel's
 * data into XML. init reads the panel index and the sensor-hiding flag from the component's XML
 * node and looks up the matching panel among the security devices. When the component is selected
 * in the editor, a fixed set of inherited properties is hidden from the property grid.
 * generateCommunicationObj writes the bound panel's communication object indexes and partition
 * lists onto an output element, so it only has panel data to export once init or the central
 * setter has set _central. The central and HideSensorStatus setters write each change back to
 * my_node, so a later init reads the same values again.
 */
using commComponents.CustomAttributes;
using sysComponents;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;

namespace UIComponents
{
    /// <summary>
    /// Alarm keypad bound to a security panel through the panel's index.
    /// </summary>
    [UIComponentPriority(20, 20)]
    public class UIAlarmKeyb : UIflashObj
    {
        /// <summary>
        /// Panel index taken from the "central_index" attribute; -1 when the attribute is absent.
        /// </summary>
        int _central_index;
        /// <summary>
        /// Bound panel: set by the lookup in init or by the central setter, and null while no panel
        /// matches.
        /// </summary>
        SysSecDevice _central;
        /// <summary>
        /// Filled from the "hide_sensor_status" attribute in init and updated through
        /// HideSensorStatus.
        /// </summary>
        bool _hide_sensor_status;

        /// <summary>
        /// Partition names, rebuilt from empty on each generateCommunicationObj call that has a
        /// bound panel.
        /// </summary>
        string _zone;
        /// <summary>
        /// Partition numbers in the same order as _zone, so item n of both lists describes the same
        /// partition.
        /// </summary>
        string _zone_n;
        
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            // The base class reads the shared configuration before this class reads its own
            // attributes.
            base.init(XmlCfg, page, funct);

            if (XmlCfg.Attributes["central_index"] != null)
            {
                // int.Parse throws when the attribute is not an integer. A missing attribute
                // leaves -1, which no panel is expected to match.
                _central_index = int.Parse(XmlCfg.Attributes["central_index"].Value);
            }
            else
            {
                _central_index = -1;
            }

            base.TryGetAttribute((XmlElement)XmlCfg, "hide_sensor_status", out _hide_sensor_status);

            // The panel is resolved by index among the security devices; with no match _central
            // stays null and the keypad exports no panel data.
            List<object> devices_alarm_central = searchObjByType(typeof(SysSecDevice), true);
            if(devices_alarm_central != null)
            { 
                // Each item is cast to SysSecDevice, so the search has to return only that type.
                foreach(SysSecDevice dev in devices_alarm_central)
                {
                    // The first device whose index matches wins; the break skips any later device
                    // with the same index.
                    if (dev.index == _central_index)
                    {
                        _central = dev;
                        break;
                    }
                }
            }

            CleanSavedProperties();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            // The base runs first, so the hiding below is applied after whatever the base sets up.
            base.updatePropertyEditorWhenSelected();

            // Browsable is switched off by writing the private field of each attribute instance
            // through reflection. The attribute instance can be shared, so other objects can be
            // affected as well. A missing property name throws.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

            // This lookup, unlike the later ones, leaves out IgnoreCase, so here the field name
            // must match in case exactly.
            BrowsableAttribute scaleAttr =
                (BrowsableAttribute)pdc["Scala"].Attributes[typeof(BrowsableAttribute)];
            scaleAttr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(scaleAttr, false);

            // The same pattern repeats for twelve more properties; a new one to hide needs its own
            // block with the exact property name.
            BrowsableAttribute img1Attr =
                (BrowsableAttribute)pdc["Graphic"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["Mirror"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["bg_color"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["bg_opacity"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["bg_radius"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["bg_border_color"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["bg_border_thickness"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["bg_size"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["internal_obj_scale"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);

            img1Attr =
                (BrowsableAttribute)pdc["obj_size"].Attributes[typeof(BrowsableAttribute)];
            img1Attr.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic)
                .SetValue(img1Attr, false);
        }

        #region pin code

        /// <summary>
        /// The keypad reports that it has no PIN code support.
        /// </summary>
        public override bool SupportPinCode()
        {
            return false;
        }

        #endregion

        /// <summary>
        /// The keypad reports that it offers no integrated text.
        /// </summary>
        public override bool SupportIntegratedText() { return false; }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The cast throws when the node passed in is not an element.
            XmlElement xmlEl = (XmlElement)oggetto;

            // Each communication attribute is written only when the panel has that object, and its
            // value is the object's index.
            if (_central != null)
            {
                if (_central._main_comm_object != null)
                {
                    xmlEl.SetAttribute("cmd_comm_obj", _central._main_comm_object._index.ToString());
                }
                if (_central._part_status_comm_object != null)
                {
                    xmlEl.SetAttribute("part_comm_obj", _central._part_status_comm_object._index.ToString());
                }
                if (_central._sensor_status_comm_object != null)
                {
                    xmlEl.SetAttribute("sens_comm_obj", _central._sensor_status_comm_object._index.ToString());
                }
                if (_central._fail_comm_object != null)
                {
                    xmlEl.SetAttribute("fail_comm_obj", _central._fail_comm_object._index.ToString());
                }

                // Partition names and numbers become parallel lists, each item followed by "|".
                // For example, partitions A(1) and B(2) give "A|B|" and "1|2|". Order follows the
                // partition dictionary.
                _zone = "";
                _zone_n = "";
                // Each partition adds its name and its central_index; a panel without partitions
                // leaves both strings empty.
                foreach (SysSecPartition partition in _central.partitions.Values)
                {
                    _zone += (partition.name + "|");
                    _zone_n += partition.central_index + "|";
                }
                // Both attributes are written even when empty, so the output always has them
                // whenever a panel is bound.
                xmlEl.SetAttribute("zone", (_zone));
                xmlEl.SetAttribute("zone_n", (_zone_n));
            }
            // Returns true even when no panel is bound.
            return true;
        }

        /// <summary>
        /// The property grid shows and edits the panel through UIAlarmCentralConverter.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(UIAlarmCentralConverter))]
        public SysSecDevice central
        {
            get
            {
                return (_central);
            }
            // Assigning null throws when the index is read for the XML attribute.
            set
            {
                // The field is updated first, and then the panel's index goes into "central_index"
                // so that the next init finds the same panel.
                _central = value;
                ((XmlElement)my_node).SetAttribute("central_index", _central.index.ToString());
            }
        }

        /// <summary>
        /// The property grid edits this flag through MyBoolConverter.
        /// </summary>
        [Browsable(true)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool HideSensorStatus
        {
            get { return _hide_sensor_status; }
            // Stored as "1" or "0", the same form that init reads back.
            set
            {
                _hide_sensor_status = value;
                ((XmlElement)my_node).SetAttribute("hide_sensor_status", _hide_sensor_status ? "1" : "0");
            }
        }
    }
}
