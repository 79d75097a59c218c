/*
 * Provides a modal property-grid editor for the security passwords of the first SysComp found in
 * the project, a thermostat settings holder, and a container for Elrivex sensor devices. The
 * password editor finds a search delegate by reflection, either on the edited object's base type
 * or on its _parent. It edits clones of the passwords in a CollectionEditorPlus and writes the
 * list back to the SysComp only when the dialog is confirmed. SysElrivexSensors loads its sensors
 * from a "sensors" XML child and writes them back into it. It also allocates communication
 * objects, including KNX on/off mappings, and registers three status descriptions per sensor;
 * status entries are keyed by the container's html name and index, so they must be removed before
 * the device list changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml;
using Newtonsoft.Json;
using commComponents;
using UndoMethods;

using commComponents.GlobalizedPropertyGrid;
using Utils;
using System.Windows.Forms;
using QRCoder;

namespace sysComponents
{
    /// <summary>
    /// Returns the password chosen in the dialog, the original value on cancel, or null when no
    /// delegate or no SysComp can be found.
    /// </summary>
    public class SysSecurityPasswordCollectionEditorSelector : UITypeEditor
    {
        /// <summary>
        /// Replaced on each EditValue call by the SysComp's own list reference; the dialog edits
        /// clones, never this list's items.
        /// </summary>
        List<SysSecurityPassword> passwordsCollection = new List<SysSecurityPassword>();

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            commComponents.d_searchObjByType getList = null;

            // GetField(string) without binding flags finds only public fields, so the delegate
            // must be a public field declared on the direct base type.
            FieldInfo fi = context.Instance.GetType().BaseType.GetField("searchObjByType");
            if (fi != null)
            {
                getList = (commComponents.d_searchObjByType)fi.GetValue(context.Instance);
            }
            else
            {
                // Fallback for objects that lack the field themselves: the delegate is looked up
                // on the object held in a public or non-public _parent field.
                FieldInfo parentField = context.Instance.GetType().GetField("_parent", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (parentField != null)
                {
                    Object parentObj = parentField.GetValue(context.Instance);
                    if (parentObj != null)
                    {
                        fi = parentObj.GetType().BaseType.GetField("searchObjByType");
                        if (fi != null)
                        {
                            getList = (commComponents.d_searchObjByType)fi.GetValue(parentObj);
                        }
                    }
                }
            }

            if (getList != null)
            {
                // Only the first SysComp returned is used, even when several exist.
                List<object> devices = getList(typeof(SysComp), true);
                if (devices != null && devices.Count > 0)
                {
                    SysComp comp = (SysComp)devices[0];
                    passwordsCollection = comp._security_passwords;

                    CollectionEditorPlus editor = new CollectionEditorPlus(true);
                    editor.SetObjType(typeof(SysSecurityPassword));
                    editor.SetObjParent(context.Instance);
                    // Labels for the editor's nodes come from getTextForObject below.
                    editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                    editor.max_elements = -1;

                    editor.Text = Resources.SysSecurityPassword.editor_title;

                    int indexUserSel = -1;

                    // Cloning runs between a save and a restore of the undo stack condition; a
                    // fresh save follows so the dialog starts from the restored condition.
                    UndoRedoManager.Instance().saveStackCondition();

                    editor.my_list = new List<SysSecurityPassword>();
                    for (int i = 0; i < passwordsCollection.Count; i++)
                    {
                        SysSecurityPassword pwd = passwordsCollection[i];

                        SysSecurityPassword usr_clone = pwd.Clone();
                        // Compares the original object, not the clone, with the edited value by
                        // reference. If value is the third password, indexUserSel becomes 2 and
                        // that entry is preselected.
                        if(pwd == value)
                        {
                            indexUserSel = i;
                        }
                        editor.my_list.Add(usr_clone);
                    }

                    UndoRedoManager.Instance().restoreStackCondition();
                    UndoRedoManager.Instance().saveStackCondition();

                    editor.Populate();
                    if (indexUserSel != -1)
                    {
                        editor.SetCurrentSelectedValue(indexUserSel);
                    }

                    // On cancel only clones were touched, so the SysComp's passwords stay exactly
                    // as they were.
                    if (editor.ShowDialog() == DialogResult.Cancel)
                    {
                        return value;
                    }

                    // On OK the edited clones replace the component's list, are written out, and
                    // are passed to updatePasswordAfterModify_Del.
                    comp.security_passwords = editor.my_list as List<SysSecurityPassword>;
                    comp.WriteSecurityPasswords();

                    // The returned value is the selected node's object from the edited list;
                    // without a selection the original value is returned.
                    if (editor.TreeViewSelectedValue != null)
                    {
                        value = (editor.TreeViewSelectedValue as TreeNode).Tag as SysSecurityPassword;
                    }
                    comp.updatePasswordAfterModify_Del(comp.security_passwords);
                    return value;
                }
            }

            return null;
        }

        public string getTextForObject(object obj)
        {
            SysSecurityPassword item = (SysSecurityPassword)obj;

            // A null or empty name yields an empty label.
            if(String.IsNullOrEmpty(item.name))
            {
                return String.Empty;
            }
            else
            {
                return item.name;
            }
        }
    }

    /// <summary>
    /// Keeps thermostat regulator settings in private fields. Its KNX group fields are marked
    /// JsonIgnore so JSON serialization skips them, while _main_comm_object is not. Only name,
    /// index and serial are exposed as properties, its XML and init methods do nothing, and
    /// generateCommunicationObjForStatus always returns null.
    /// </summary>
    [CustomAttributes.UIComponentPriority(20, 41)]
    public class SysElrivexThermoDev : GlobalizedObject
    {
        public enum regulatorControlModes
        {
            two_point_with_hist,
            automatic
        }

        public void updateProperties()
        {

        }

        public enum regulatorModeSelectionObjects
        {
            uniquebyte,
            singlebit
        }

        public enum regulatorOperationTypes
        {
            heating,
            cooling,
            heating_cooling 
        }

        public enum valveTypes
        {
            on_off,
            proportional,
            pwm
        }

        int _index = 0;
        string _name;
        [JsonIgnore]
        public string _serial;
        [JsonIgnore]
        public string _ip_address;
        [JsonIgnore]
        public KnxWriteGroup _actual_temperature = null;
        [JsonIgnore]
        public KnxWriteGroup _actual_humidity = null;

        bool _enable_regulator = false;

        bool _use_additional_reference_1 = false;
        double _additional_reference_1_weight = 0.0;
        [JsonIgnore]
        public KnxReadGroup _additional_reference_1_group = null;

        bool _use_additional_reference_2 = false;
        double _additional_reference_2_weight = 0.0;
        [JsonIgnore]
        public KnxReadGroup _additional_reference_2_group = null;

        regulatorOperationTypes _operationMode = regulatorOperationTypes.heating;
        [JsonIgnore]
        public KnxReadGroup _heat_cool = null;
        [JsonIgnore]
        public KnxWriteGroup _heat_cool_fb = null;

        regulatorControlModes _controlMode = regulatorControlModes.two_point_with_hist;
        double _lower_hysteresis = 0.0;
        double _upper_hysteresis = 0.0;

        [JsonIgnore]
        public KnxReadGroup _setpoint = null;
        [JsonIgnore]
        public KnxWriteGroup _setpoint_fb = null;

        bool _store_setpoints = false;
        double _comfort_setpoint = 0.0;
        double _standby_setpoint = 0.0;
        double _economy_setpoint = 0.0;
        double _protection_setpoint = 0.0;
        double _setpoint_adjustment_range = 0.0;
        bool _enable_advanced_mode = false;

        regulatorModeSelectionObjects mode_selection = regulatorModeSelectionObjects.uniquebyte;

        [JsonIgnore]
        public KnxReadGroup _mode_selection_byte = null;
        [JsonIgnore]
        public KnxWriteGroup _mode_selection_byte_fb = null;
        [JsonIgnore]
        public KnxReadGroup _comfort_mode = null;
        [JsonIgnore]
        public KnxWriteGroup _comfort_mode_fb = null;
        [JsonIgnore]
        public KnxReadGroup _standby_mode = null;
        [JsonIgnore]
        public KnxWriteGroup _standby_mode_fb = null;
        [JsonIgnore]
        public KnxReadGroup _economy_mode = null;
        [JsonIgnore]
        public KnxWriteGroup _economy_mode_fb = null;
        [JsonIgnore]
        public KnxReadGroup _protection_mode = null;
        [JsonIgnore]
        public KnxWriteGroup _protection_mode_fb = null;

        valveTypes _valvetype = valveTypes.on_off;

        bool _enableFan = false;

        [JsonIgnore]
        public KnxReadGroup _window_status = null;

        public CommunicationObject _main_comm_object = null;

        [JsonIgnore]
        public SysSonosManager _parent = null;

        /// <summary>
        /// Write-only and hidden from the grid; it only stores the owner reference.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(1000)]
        public SysSonosManager parent { set { _parent = value; } }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(50)]
        public string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Hidden from the grid; only name and serial are browsable.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(2)]
        public int index { get { return _index; } set { _index = value; } }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(101)]
        public string serial { get { return _serial; } set { _serial = value; } }

        public SysElrivexThermoDev()
        {

        }

        public void updateNodeForServer(ref XmlElement node) 
        {
        }
        public void updateNode(ref XmlElement node)
        {
        }

        public CommunicationObject generateCommunicationObjForStatus(String comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            return null;
        }

        public void init(XmlNode node)
        {
        }
    }


    [CustomAttributes.UIComponentPriority(2, 100, 1,true,true)]
    public class SysElrivexSensors : SysGenericObj
    {
        /// <summary>
        /// Keeps the sensors in load order; status and XML output follow this order.
        /// </summary>
        List<SysElrivexSensDev> _devices = null;
        /// <summary>
        /// Keyed by each sensor's index as a string. Within this class it is filled only by init,
        /// and when indexes repeat it keeps the first sensor with that index.
        /// </summary>
        public Dictionary<String, SysElrivexSensDev> _devices_by_index = null;

        // custom state
        public CommunicationObject _main_comm_object = null;

        public SysElrivexSensors()
        {
            _devices = new List<SysElrivexSensDev>();
            _devices_by_index = new Dictionary<string, SysElrivexSensDev>();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// base.init runs first, then sensors are read from the "sensors" child; any exception
        /// while reading is swallowed, so sensors added before the failure stay loaded.
        /// </summary>
        public override void init(XmlNode XmlCfg, String dir)
        {
            base.init(XmlCfg, dir);

            try
            {
                XmlNode sensorsNode = XmlCfg["sensors"];
                if (sensorsNode != null)
                {
                    foreach (XmlNode n in sensorsNode.ChildNodes)
                    {
                        // Children with any other element name are skipped.
                        if (n.Name == "ElrivexSensorDev")
                        {
                            SysElrivexSensDev sensor = new SysElrivexSensDev();
                            sensor._parent = this;
                            sensor.init(n);
                            _devices.Add(sensor);
                            String indexString = sensor.index.ToString();
                            // With two sensors of index 3, both go into _devices but only the
                            // first is reachable through _devices_by_index under "3".
                            if (!_devices_by_index.ContainsKey(indexString))
                            {
                                _devices_by_index.Add(sensor.index.ToString(), sensor);
                            }

                        }
                    }
                }
            }
            catch
            {

            }

            // Outside the main project only the index of the main communication object is restored
            // from the attribute written by generateCommunicationObj; if the attribute cannot be
            // read, _main_comm_object stays null.
            if (!is_main_project)
            {
                int main_comm_object_id = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_object_id, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_comm_object_id;
                }
            }

            // Runs after the sensors are loaded because generateStatusDescs iterates _devices.
            generateStatusAndCommandsAfterInit();
        }

        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {

            XmlElement elem = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;


            // Reuses or creates the "sensors" child, then clears it, so each call replaces the
            // previous output instead of appending to it.
            XmlNode sensorsNode = oggetto["sensors"];
            if (sensorsNode == null)
            {
                sensorsNode = doc.CreateElement("sensors");
                oggetto.AppendChild(sensorsNode);
            }
            sensorsNode.RemoveAll();
            foreach (SysElrivexSensDev sens in _devices)
            {
                XmlElement xml_sensor = doc.CreateElement("ElrivexSensorDev");
                // Uses updateNodeForServer, unlike the devices setter, which uses updateNode.
                sens.updateNodeForServer(ref xml_sensor);
                sensorsNode.AppendChild(xml_sensor);
            }

            return true;
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;


            // Each call creates a new main object; its index is its position from ArrayList.Add
            // and is stored as an attribute so init can read it back later.
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.COMMAND;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            elem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());


            foreach (SysElrivexSensDev sens in _devices)
            {
                // Clears every per-sensor reference first, so objects from an earlier generation
                // never stay attached to a sensor.
                sens._temp_fb_comm_obj = null;
                sens._hum_fb_comm_obj = null;
                sens._lux_fb_comm_obj = null;
                sens._input_fb_comm_obj = null;
                sens._value_fb_comm_obj = null;
                sens._on_off_fb_comm_obj = null;
                sens._on_off_knx_comm_obj = null;

                if (sens.use_knx)
                {
                    // See if we have a knx_on_off_group to map
                    if (sens._knx_on_off_group != null && sens._knx_on_off_group.groups.Count > 0)
                    {
                        // The first group yields the sensor's main on/off object; the last
                        // argument is true only when further groups follow.
                        CommunicationObject on_off_knx_c = KnxGroupIntoCommObjExt(this, sens._knx_on_off_group.groups[0].RawAddress, sens._knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.DEV_SET_FBK, comm_objects, ets_coll, null, sens._knx_on_off_group.groups.Count > 1);
                        if (on_off_knx_c != null)
                        {
                            sens._on_off_knx_comm_obj = on_off_knx_c;
                        }
                        // With three groups, groups 1 and 2 are mapped with the first group's
                        // object passed in, and their returned objects are not kept.
                        for (Int32 i = 1; i < sens._knx_on_off_group.groups.Count; i++)
                        {
                            CommunicationObject c = KnxGroupIntoCommObjExt(this, sens._knx_on_off_group.groups[i].RawAddress, sens._knx_on_off_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.DEV_SET_FBK, comm_objects, ets_coll, on_off_knx_c, true);
                        }
                    }
                }
            }
            return true;
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            // Obj is valid
            return true;
        }

        public override bool IsLicenseValid(LicensesManager license)
        {
            return true;
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.ELRIVEX;
        }

        /// <summary>
        /// Only the temperature, humidity and light groups are checked; the KNX on/off group is
        /// not.
        /// </summary>
        public override bool HasKNXGroup(String knxGroup)
        {
            if (_devices != null)
            {
                foreach (SysElrivexSensDev obj in _devices)
                {
                    if (obj._temp_group != null && obj._temp_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (obj._humidity_group != null && obj._humidity_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                    if (obj._light_group != null && obj._light_group.hasKNXGroup(knxGroup))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        public override void updateAfterSystemLoadFinished()
        {
        }


        [Browsable(true)]
        [Editor(typeof(SysElrivexSensDevCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(50)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysElrivexSensDev> devices {
            get { return _devices; }
            set
            {
                // Must run before _devices is replaced, because removeStatusDescs walks the
                // current list to find the entries to remove.
                removeStatusDescs();
                _devices = value;
                // XML is rewritten only when the object is bound to a node; the in-memory list is
                // replaced either way.
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode sensorsNode = my_node["sensors"];
                    if (sensorsNode == null)
                    {
                        sensorsNode = doc.CreateElement("sensors");
                        my_node.AppendChild(sensorsNode);
                    }
                    sensorsNode.RemoveAll();
                    foreach (SysElrivexSensDev sens in value)
                    {
                        XmlElement xml_sensor = doc.CreateElement("ElrivexSensorDev");
                        sens.updateNode(ref xml_sensor);
                        sensorsNode.AppendChild(xml_sensor);
                    }
                }

                updateCommandsAndStatus();

            }
        }


        /// <summary>
        /// Removes existing entries first, so calling this again does not register duplicates.
        /// </summary>
        public override void generateStatusDescs()
        {
            removeStatusDescs();

            // For an html name "sens" and index 4 this gives "sens@4", the key used to remove
            // these entries later.
            string caller_name = getHtmlName() + "@" + index.ToString();

            foreach (SysElrivexSensDev s in _devices)
            {
                // Temperature
                GenericStatusDesc boolColorStatus = new GenericStatusDesc("getTemperature", s.name + "-" + Resources.SysElrivexSensors.Get_the_actual_temperature, GenericStatusDesc.GenericStatusDescType.Value, 0, null, caller_name, s.index, s, 0, "_temp_fb_comm_obj", 2, 100, 0, null, null, null, Resources.SysElrivexSensors.object_default_label);
                // Each sensor gets entries numbered 0, 1 and 2, bound to _temp_fb_comm_obj,
                // _hum_fb_comm_obj and _lux_fb_comm_obj.
                addStatusToSystem(boolColorStatus);
                // Humidity
                boolColorStatus = new GenericStatusDesc("getHumidity", s.name + "-Get the actual humidity", GenericStatusDesc.GenericStatusDescType.Value, 0, null, caller_name, s.index, s, 1, "_hum_fb_comm_obj", 2, 100, 1, null, null, null, Resources.SysElrivexSensors.object_default_label);
                addStatusToSystem(boolColorStatus);
                // Brightness
                boolColorStatus = new GenericStatusDesc("getLuminosity", s.name + "-Get the actual luminosity", GenericStatusDesc.GenericStatusDescType.Value, 0, null, caller_name, s.index, s, 2, "_lux_fb_comm_obj", 2, 100, 2, null, null, null, Resources.SysElrivexSensors.object_default_label);
                addStatusToSystem(boolColorStatus);

            }
        }

        public override void generateCommandDescs()
        {
        }
        public override void removeCommandDescs()
        {
        }

        /// <summary>
        /// Removes entries only for sensors currently in _devices, matched by caller name and
        /// sensor index.
        /// </summary>
        public override void removeStatusDescs()
        {

            string caller_name = getHtmlName() + "@" + index.ToString();

            foreach (SysElrivexSensDev s in _devices)
            {
                removeStatusFromSystemByObjectHtmlNameAndIndex(caller_name, s.index);
            }
        }
        
        /// <summary>
        /// Commands are generated before status; the command step does nothing in this class.
        /// </summary>
        internal void updateCommandsAndStatus()
        {
            generateCommandDescs();
            generateStatusDescs();
        }
    }
}
