/*
 * Binds a power-manager widget to one SysEnergyManager, chosen by index, and mirrors that
 * manager's solar and battery flags onto the live display object. init reads powermanagement_index
 * from the XML node, picks the first energy manager with that index, and subscribes to its two
 * enable-changed events. The sys_powerManager setter moves those subscriptions to a new manager
 * and writes the new index back into my_node. generateCommunicationObj writes the linked manager's
 * main comm object index, its flags and its loads into the export node.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using commComponents.CustomAttributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using UIComponents;
using Utils;
using sysComponents;

namespace UIComponents
{
    [UIComponentPriority(5, 60, true)]
    public class UIPowerManager : UIflashObj
    {
        private int _sys_powermanagement_index;
        private SysEnergyManager _sys_powerManager;

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);
            if (XmlCfg.Attributes["powermanagement_index"] != null)
            {
                // Int32.Parse throws if the attribute holds non-numeric text.
                _sys_powermanagement_index = Int32.Parse(XmlCfg.Attributes["powermanagement_index"].Value);
            }
            else
            {
                // -1 matches the value the setter writes when the link is cleared, so a missing
                // attribute normally leaves _sys_powerManager unset.
                _sys_powermanagement_index = -1;
            }

            // A null result skips the search; the break keeps only the first manager whose index
            // matches.
            List<object> energyManagers = searchObjByType(typeof(SysEnergyManager), true);
            if (energyManagers != null)
            {
                foreach (SysEnergyManager en in energyManagers)
                {
                    if (en.index == _sys_powermanagement_index)
                    {
                        // Assigns the field instead of the property, so subscribing here does not
                        // rewrite powermanagement_index in my_node.
                        _sys_powerManager = en;
                        _sys_powerManager.OnSelfProductionEnabledChanged += PowerManager_OnSelfProductionEnabledChanged;
                        _sys_powerManager.OnEnergyStorageEnabledChanged += PowerManager_OnEnergyStorageEnabledChanged;
                        break;
                    }
                }
            }

            CleanSavedProperties();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Scala and bg_visible are offered only in landscape layout; the other four properties
            // are always hidden.
            SetPropertyVisibility("Scala", isLandscape);
            SetPropertyVisibility("bg_visible", isLandscape);
            SetPropertyVisibility("obj_scale_policy", false);
            SetPropertyVisibility("obj_size", false);
            SetPropertyVisibility("Graphic", false);
            SetPropertyVisibility("Mirror", false);
        }

        public void updateNode(ref XmlElement node)
        {

        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);

            // Default placement and flags for a newly created element; updateNode then gets a
            // chance to extend it.
            elem.SetAttribute("posX", "30");
            elem.SetAttribute("is_new", "1");
            elem.SetAttribute("portrait_order", "0");
            elem.SetAttribute("posY", "30");
            updateNode(ref elem);
            return true;
        }

        public override bool SupportPinCode()
        {
            return true;
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xelem = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            // With no linked manager the node is left untouched, but the method still reports
            // true.
            if (_sys_powerManager != null)
            {
                if (_sys_powerManager._main_comm_object != null)
                {
                    xelem.SetAttribute("main_comm_object", _sys_powerManager._main_comm_object._index.ToString());
                }
                xelem.SetAttribute("solar", _sys_powerManager.SelfProduction_Enabled ? "1" : "0");
                xelem.SetAttribute("battery", _sys_powerManager.EnergyStorage_Enabled ? "1" : "0");

                XmlNode loadsNode = oggetto["Loads"];

                if (loadsNode == null)
                {
                    loadsNode = doc.CreateElement("Loads");
                    oggetto.AppendChild(loadsNode);
                }

                // XmlNode.RemoveAll drops both the children and the attributes of Loads.
                // Regenerating therefore replaces the previous Load entries instead of appending
                // duplicates.
                loadsNode.RemoveAll();

                // Emits one Load element per dictionary entry, in enumeration order; each load
                // fills in its own node.
                foreach (KeyValuePair<int, SysEnergyManagerLoad> load in _sys_powerManager.LoadControl_Loads)
                {
                    XmlElement loadNode = doc.CreateElement("Load");

                    load.Value.UpdateNodeForServer(ref loadNode);

                    loadsNode.AppendChild(loadNode);
                }
            }

            return true;
        }

        public override bool SupportIntegratedText()
        {
            return false;
        }

        [Browsable(true)]
        [TypeConverter(typeof(UIPowerManagerControllerConverter))]
        public SysEnergyManager sys_powerManager
        {
            get { return _sys_powerManager; }
            set
            {
                // Unhooks the old manager first, so it stops pushing flag changes to this widget
                // after being replaced.
                if (_sys_powerManager != null)
                {
                    _sys_powerManager.OnSelfProductionEnabledChanged -= PowerManager_OnSelfProductionEnabledChanged;
                    _sys_powerManager.OnEnergyStorageEnabledChanged -= PowerManager_OnEnergyStorageEnabledChanged;
                }

                _sys_powerManager = value;

                // A non-null manager stores its index in my_node; null stores -1, the same value
                // init treats as no link.
                if (_sys_powerManager != null)
                {
                    _sys_powerManager.OnSelfProductionEnabledChanged += PowerManager_OnSelfProductionEnabledChanged;
                    _sys_powerManager.OnEnergyStorageEnabledChanged += PowerManager_OnEnergyStorageEnabledChanged;

                    ((XmlElement)my_node).SetAttribute("powermanagement_index", _sys_powerManager.index.ToString());
                }
                else
                {
                    ((XmlElement)my_node).SetAttribute("powermanagement_index", "-1");
                }
            }
        }

        private void PowerManager_OnSelfProductionEnabledChanged(bool value)
        {
            // Sends "1" or "0" to the isSolarPanelPresent property of the display object
            // identified by guid; the battery handler does the same for isBatteryPresent.
            set_qt_obj_property(guid, "isSolarPanelPresent", value ? "1" : "0");
        }

        private void PowerManager_OnEnergyStorageEnabledChanged(bool value)
        {
            set_qt_obj_property(guid, "isBatteryPresent", value ? "1" : "0");
        }
    }
}
