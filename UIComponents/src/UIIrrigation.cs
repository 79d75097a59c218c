/*
 * Binds a flash UI object to one irrigation controller chosen by index and writes that
 * controller's data into the object's XML. init reads the irrigation_index attribute from the
 * configuration node and looks up the matching SysIrrigation among the objects found by type. The
 * sys_irrigation property writes the index back to the same node when another controller is
 * picked. generateCommunicationObj copies the bound controller's communication object indexes and
 * its zone list into an output node. While the object is selected, several inherited properties
 * are hidden from the property editor.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using sysComponents;
using Utils;

namespace UIComponents {
    [UIComponentPriority(5, 50)]
    public class UIIrrigation : UIflashObj {
        private int _sys_irrigation_index;
        private SysIrrigation _sys_irrigation;

        public override void init(XmlNode XmlCfg, int page, int funct) {
            base.init(XmlCfg, page, funct);

            // A missing attribute gives -1, so the lookup below then matches only a controller
            // whose index is -1; int.Parse throws on a non-numeric value.
            if (XmlCfg.Attributes["irrigation_index"] != null) {
                _sys_irrigation_index = int.Parse(XmlCfg.Attributes["irrigation_index"].Value);
            } else {
                _sys_irrigation_index = -1;
            }

            // The first controller whose index equals the stored one wins: with
            // irrigation_index="2" the loop stops at the first SysIrrigation with index 2. If none
            // matches, the field keeps its earlier value, which is null on a fresh object.
            var irrigations = searchObjByType(typeof(SysIrrigation),true);
            if(irrigations!=null)
                foreach (SysIrrigation irrigation in irrigations) {
                    if (irrigation.index == _sys_irrigation_index) {
                        _sys_irrigation = irrigation;
                        break;
                    }
                }

            CleanSavedProperties();
        }



        public override void updatePropertyEditorWhenSelected() {
            base.updatePropertyEditorWhenSelected();

            //*** workaround to remove properties shown into property editor ***
            var descriptor = TypeDescriptor.GetProperties(this);

            // Each pair of lines fetches the Browsable attribute of an inherited property and sets
            // its non-public field, named by commonDefs.BrowsableField, to false through
            // reflection, so the property grid stops listing that property.
            BrowsableAttribute att = (BrowsableAttribute)descriptor["Scala"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(att, false);

            att = (BrowsableAttribute)descriptor["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(att, false);

            SetPropertyVisibility("obj_size", false);

            att = (BrowsableAttribute)descriptor["Graphic"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(att, false);
            att = (BrowsableAttribute)descriptor["Mirror"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic).SetValue(att, false);
            att = (BrowsableAttribute)descriptor["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(att, false);
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem) {
            // A newly created element starts at position 30,30.
            elem.SetAttribute("posX", "30");
            elem.SetAttribute("posY", "30");

            return true;
        }

        public override bool SupportPinCode()
        {
            return true;
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {
            XmlElement element = (XmlElement)oggetto;
            XmlDocument parentDoc = oggetto.OwnerDocument;

            // Without a bound controller the node is left unchanged, and true is still returned.
            if (_sys_irrigation != null) {
                if (_sys_irrigation._main_comm_object != null) {
                    element.SetAttribute("main_comm_object", _sys_irrigation._main_comm_object._index.ToString());
                }
                if (_sys_irrigation._status_comm_object != null) {
                    element.SetAttribute("status_comm_object", _sys_irrigation._status_comm_object._index.ToString());
                }
                if (_sys_irrigation._chart_comm_object != null) {
                    element.SetAttribute("chart_comm_object", _sys_irrigation._chart_comm_object._index.ToString());
                }
                // An existing Zones child is reused rather than duplicated, and it is emptied
                // before refilling, so repeated calls do not pile up Zone entries; each zone fills
                // its own Zone element through updateNodeUI.
                XmlNode zones_get_node= oggetto["Zones"];
                if(zones_get_node == null) {
                    zones_get_node = parentDoc.CreateElement("Zones");
                    oggetto.AppendChild(zones_get_node);
                }
                // On an element, RemoveAll drops both the child nodes and any attributes.
                zones_get_node.RemoveAll();
                foreach(SysIrrigationZone zone_it in _sys_irrigation.available_zones) {
                    XmlElement zone_xmlnode = parentDoc.CreateElement("Zone");
                    zone_it.updateNodeUI(ref zone_xmlnode);
                    zones_get_node.AppendChild(zone_xmlnode);
                }
            }
            return true;
        }

        public override bool SupportIntegratedText() {
            return false;
        }


        [Browsable(true)]
        [TypeConverter(typeof(UIIrrigationControllerConverter))]
        public SysIrrigation sys_irrigation {
            get { return _sys_irrigation; }
            // The index stored on the node is the value init reads back, so the chosen controller
            // is restored when the object is loaded again.
            set {
                _sys_irrigation = value;
                ((XmlElement)my_node).SetAttribute("irrigation_index", _sys_irrigation.index.ToString());
            }
        }
    }
}
