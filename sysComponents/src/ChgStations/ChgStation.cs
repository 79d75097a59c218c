/*
 * Holds one charging station's configuration: its name, index, communication type and the KNX
 * groups used to read energy, power, car-connected, place-occupied and EoC detection values and to
 * write unlock and EoC signal commands. init loads these fields from an XML element, and
 * updateNode writes them back under the same attribute names. updateNodeForServer adds the indexes
 * of communication objects. Those objects come from generateCommunicationObj, or from
 * readMainCommObjFromXml for the main object, and any that stay null are skipped. updateProperties
 * runs from the constructor, from init and from two setters, and shows or hides grid properties
 * according to commType and EoC_use_power.
 */
using System.Collections;
using System.ComponentModel;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Utils;
using System.Xml;
using System.Globalization;
using System.Drawing.Design;
using System.Windows.Forms;

namespace sysComponents.ChgStations
{ 
    /// <summary>
    /// Derives from CollectibleObject, which supplies the Clone, SetPropertyVisibility and virtual
    /// GetDefaultName members called or overridden here.
    /// </summary>
    public class ChgStation : CollectibleObject
    {
        private string _name;
        /// <summary>
        /// Written as the index attribute. ChgStationCollectionEditor uses it as the dictionary
        /// key, so two stations with the same index make Dictionary.Add throw when the dialog is
        /// accepted.
        /// </summary>
        private int _index;
        /// <summary>
        /// Owning gateway, passed as the first argument to KnxGroupIntoCommObjExt during comm
        /// object generation.
        /// </summary>
        private SysGatewayChgStations _parent;
        
        /// <summary>
        /// Together with _ui_comm_obj, these are the two state-backup objects that
        /// generateCommunicationObj creates for every station, whatever its commType.
        /// </summary>
        public CommunicationObject _main_comm_object;
        public CommunicationObject _ui_comm_obj;

        /// <summary>
        /// A station built with the constructor leaves these group fields null until they are
        /// assigned. After init they all hold an object, because init builds an empty group when an
        /// attribute is missing.
        /// </summary>
        private KnxReadGroup _knx_energy_group;
        private KnxReadGroup _knx_power_group;
        private KnxReadGroup _knx_car_connected_group;
        private KnxReadGroup _knx_place_occupied_group;
        private KnxReadGroup _knx_EoC_detection;
        private KnxWriteGroup _knx_unlock_group;
        /// <summary>
        /// The EoC command is kept as an id and code pair, and the EoC_command property rebuilds
        /// the descriptor from them on every get.
        /// </summary>
        public string _EoC_command_id;
        public int _EoC_command_code;
        public string _EoC_command_parameters;

        /// <summary>
        /// Comm objects resolved from the KNX read groups by generateCommunicationObj. Each
        /// generation resets them to null first, so a group that is now empty leaves no object from
        /// an earlier run.
        /// </summary>
        public CommunicationObject _knx_energy_comm_obj;
        public CommunicationObject _knx_power_comm_obj;
        public CommunicationObject _knx_car_connected_comm_obj;
        public CommunicationObject _knx_place_occupied_comm_obj;
        public CommunicationObject _knx_EoC_detection_comm_obj;
        /// <summary>
        /// Written to the server node only when EoC_command also resolves to a descriptor.
        /// </summary>
        public CommunicationObject _EoC_comm_obj;
        
        /// <summary>
        /// Localized default name from the resource table; the constructor and the editor's
        /// fallback text use the same string.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.ChgStation.default_name;
        }

        public ChgStation()
        {
            this._name = Resources.ChgStation.default_name;
            // Without this call, the grid would start with the visibility left by the base class.
            // Here _commType is still the enum's zero value and _EoC_use_power is false.
            this.updateProperties();
        }

        /// <summary>
        /// Copies through the base Clone and then sets parent again, so the copy refers to the same
        /// gateway. The collection editor gives these copies to its dialog and replaces the
        /// dictionary only when OK is pressed.
        /// </summary>
        public ChgStation Clone()
        {
            ChgStation clonedMyObj = (ChgStation)base.Clone();
            clonedMyObj.parent = parent;
            return clonedMyObj;
        }

        /// <summary>
        /// Hidden from both the property grid and the grid view, so the user cannot edit the index
        /// there.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }



        /// <summary>
        /// Saved as the label attribute. The editor shows the default name when this is null or
        /// empty.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(40)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        
        /// <summary>
        /// JsonIgnore keeps the gateway back-reference out of the JSON serialization of a station.
        /// </summary>
        [Browsable(false), ReadOnly(false)]
        [PropertyOrder(1000)]
        [Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public SysGatewayChgStations parent
        {
            get { return _parent; }
            set { _parent = value; }
        }


        /// <summary>
        /// Public backing field. Writing it directly skips updateProperties, unlike the commType
        /// setter, so grid visibility would not follow.
        /// </summary>
        public ChgStationCommType _commType;
        [Browsable(true)]
        [PropertyOrder(40)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public ChgStationCommType commType
        {
            get { return _commType; }
            set
            {
                // The value is stored before updateProperties runs, because updateProperties reads
                // _commType.
                _commType = value;
                updateProperties();
            }
        }

        /// <summary>
        /// Read group for the energy value. generateCommunicationObj maps it with function type
        /// CURRENT.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_energy_group
        {
            get { return _knx_energy_group; }
            set { _knx_energy_group = value; }
        }

        /// <summary>
        /// Read group for power, mapped with function type ACTIVE_POWER.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(55)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_power_group
        {
            get { return _knx_power_group; }
            set { _knx_power_group = value; }
        }

        /// <summary>
        /// Read group mapped with function type on_off, as are place_occupied and EoC detection.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(60)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_car_connected_group
        {
            get { return _knx_car_connected_group; }
            set { _knx_car_connected_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(65)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_place_occupied_group
        {
            get { return _knx_place_occupied_group; }
            set { _knx_place_occupied_group = value; }
        }

        /// <summary>
        /// Write group that is saved and loaded like the others. updateProperties never toggles its
        /// visibility, so it stays in the grid for every commType.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(68)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_unlock_group
        {
            get { return _knx_unlock_group; }
            set { _knx_unlock_group = value; }
        }

        /// <summary>
        /// Chooses between two EoC modes for KNX stations. When true, detection time, power
        /// threshold and the EoC signal group are shown and knx_EoC_detection is hidden; when
        /// false, the reverse.
        /// </summary>
        public bool _EoC_use_power = false;
        [Browsable(true)]
        [PropertyOrder(70)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool EoC_use_power
        {
            get { return _EoC_use_power; }
            set
            {
                // Set before updateProperties runs, because the visibility branch reads
                // _EoC_use_power.
                _EoC_use_power = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(75)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_EoC_detection
        {
            get { return _knx_EoC_detection; }
            set { _knx_EoC_detection = value; }
        }

        /// <summary>
        /// Backed by _knx_EoC_signal, which is declared at the end of the class.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(80)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_EoC_signal
        {
            get { return _knx_EoC_signal; }
            set { _knx_EoC_signal = value; }
        }

        /// <summary>
        /// The initial value of 600 matches the fallback that init passes to GetAttributeAsInt, so
        /// a new station and a loaded node without the attribute agree.
        /// </summary>
        public int _EoC_detection_time = 600;
        [Browsable(false)]
        [PropertyOrder(85)]
        public int EoC_detection_time
        {
            get { return _EoC_detection_time; }
            set { _EoC_detection_time = value; }
        }

        /// <summary>
        /// The initial value of 100 matches init's fallback when the EoC_power_threshold attribute
        /// is absent.
        /// </summary>
        public double _EoC_power_threshold = 100;
        [Browsable(false)]
        [PropertyOrder(90)]
        public double EoC_power_threshold
        {
            get { return _EoC_power_threshold; }
            set { _EoC_power_threshold = value; }
        }

        /// <summary>
        /// Not stored. Each get looks the command up through getCommandFromSystem from the id and
        /// code, so it can return null when nothing matches. JsonIgnore keeps the lookup result out
        /// of JSON.
        /// </summary>
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [Newtonsoft.Json.JsonIgnore]
        [PropertyOrder(100)]
        public GenericCommandDesc EoC_command
        {
            get { return GenericCommandDesc.getCommandFromSystem(_EoC_command_id, _EoC_command_code); }
            set
            {
                // A null value becomes "" and -1, the same pair init uses when the attributes are
                // missing. The parameter string is left unchanged either way.
                if (value != null)
                {
                    _EoC_command_id = value.id;
                    _EoC_command_code = value.command_code;
                }
                else
                {
                    _EoC_command_id = "";
                    _EoC_command_code = -1;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(101)]
        [IgnoreGridView]
        public string EoC_parameters
        {
            get { return _EoC_command_parameters; }
            set { _EoC_command_parameters = value; }
        }

        /// <summary>
        /// Property names are passed as strings, so renaming a property requires changing the
        /// matching string here. Non-KNX stations hide all nine KNX and EoC entries. KNX stations
        /// show the four read groups and EoC_use_power, then show one EoC mode's fields.
        /// </summary>
        public virtual void updateProperties()
        {
            if (_commType == ChgStationCommType.KNX)
            {
                SetPropertyVisibility("knx_energy_group", true);
                SetPropertyVisibility("knx_power_group", true);
                SetPropertyVisibility("knx_car_connected_group", true);
                SetPropertyVisibility("knx_place_occupied_group", true);
                SetPropertyVisibility("EoC_use_power", true);
                // Power mode shows the threshold, time and signal fields. Otherwise only the
                // detection group is shown.
                if (this._EoC_use_power)
                {
                    SetPropertyVisibility("knx_EoC_detection", false);
                    SetPropertyVisibility("EoC_detection_time", true);
                    SetPropertyVisibility("EoC_power_threshold", true);
                    SetPropertyVisibility("knx_EoC_signal", true);
                }
                else
                {
                    SetPropertyVisibility("knx_EoC_detection", true);
                    SetPropertyVisibility("EoC_detection_time", false);
                    SetPropertyVisibility("EoC_power_threshold", false);
                    SetPropertyVisibility("knx_EoC_signal", false);
                }
            }
            else
            {
                SetPropertyVisibility("knx_energy_group", false);
                SetPropertyVisibility("knx_power_group", false);
                SetPropertyVisibility("knx_car_connected_group", false);
                SetPropertyVisibility("knx_place_occupied_group", false);
                SetPropertyVisibility("EoC_use_power", false);
                SetPropertyVisibility("knx_EoC_detection", false);
                SetPropertyVisibility("EoC_detection_time", false);
                SetPropertyVisibility("EoC_power_threshold", false);
                SetPropertyVisibility("knx_EoC_signal", false);
            }
        }

        /// <summary>
        /// Writes the attributes that init reads back. commType is written as its integer value.
        /// Null groups are skipped, and init turns a missing group attribute into an empty group.
        /// </summary>
        public virtual void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", this._name);
            node.SetAttribute("index", this._index.ToString());
            node.SetAttribute("commType", ((int)this._commType).ToString());

            if (this._knx_energy_group != null)
            {
                node.SetAttribute("knx_energy_group", this._knx_energy_group.ToString());
            }
            if (this._knx_power_group != null)
            {
                node.SetAttribute("knx_power_group", this._knx_power_group.ToString());
            }
            if (this._knx_car_connected_group != null)
            {
                node.SetAttribute("knx_car_connected_group", this._knx_car_connected_group.ToString());
            }
            if (this._knx_place_occupied_group != null)
            {
                node.SetAttribute("knx_place_occupied_group", this._knx_place_occupied_group.ToString());
            }
            if (this._knx_unlock_group != null)
            {
                node.SetAttribute("knx_unlock_group", this._knx_unlock_group.ToString());
            }
            // The boolean is stored as "1" or "0" and read back with GetAttributeAsBoolean.
            node.SetAttribute("EoC_use_power", _EoC_use_power ? "1" : "0");
            if (this._knx_EoC_detection != null)
            {
                node.SetAttribute("knx_EoC_detection", this._knx_EoC_detection.ToString());
            }
            // Invariant culture keeps the format independent of the UI locale; for example, a
            // threshold of 100.5 is written as "100.5", never "100,5".
            node.SetAttribute("EoC_detection_time", _EoC_detection_time.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("EoC_power_threshold", _EoC_power_threshold.ToString(CultureInfo.InvariantCulture));
            if (this._knx_EoC_signal != null)
            {
                node.SetAttribute("knx_EoC_signal", this._knx_EoC_signal.ToString());
            }
            // Goes through the EoC_command getter. The id, code and parameters are written only
            // when the pair resolves to a known command, so an unresolved pair is not saved.
            if (this.EoC_command != null)
            {
                node.SetAttribute("EoC_command_id", _EoC_command_id);
                node.SetAttribute("EoC_command_code", _EoC_command_code.ToString());
                // Saved under the short name EoC_cmd_parameters, which init checks first.
                node.SetAttribute("EoC_cmd_parameters", this._EoC_command_parameters);
            }
        }


        /// <summary>
        /// Writes everything updateNode writes, then adds the index of each generated comm object,
        /// which is its position in the comm_objects list filled by generateCommunicationObj.
        /// </summary>
        public virtual void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            // KNX comm indexes are written only for KNX stations, even if the fields hold objects.
            if (_commType == ChgStationCommType.KNX)
            {
                if (this._knx_energy_comm_obj != null)
                {
                    node.SetAttribute("knx_energy_comm_obj", this._knx_energy_comm_obj._index.ToString());
                }
                if (this._knx_power_comm_obj != null)
                {
                    node.SetAttribute("knx_power_comm_obj", this._knx_power_comm_obj._index.ToString());
                }
                if (this._knx_car_connected_comm_obj != null)
                {
                    node.SetAttribute("knx_car_connected_comm_obj", this._knx_car_connected_comm_obj._index.ToString());
                }
                if (this._knx_place_occupied_comm_obj != null)
                {
                    node.SetAttribute("knx_place_occupied_comm_obj", this._knx_place_occupied_comm_obj._index.ToString());
                }
                if (this._knx_EoC_detection_comm_obj != null)
                {
                    node.SetAttribute("knx_EoC_detection_comm_obj", this._knx_EoC_detection_comm_obj._index.ToString());
                }
            }
            if (this.EoC_command != null && this._EoC_comm_obj != null)
            {
                node.SetAttribute("EoC_comm_obj", this._EoC_comm_obj._index.ToString());
            }

            
            // The main and UI object indexes are written for every commType when they are set.
            if (this._main_comm_object != null)
            {
                node.SetAttribute("main_comm_object", this._main_comm_object._index.ToString());
            }
            if (this._ui_comm_obj != null)
            {
                node.SetAttribute("ui_comm_obj", this._ui_comm_obj._index.ToString());
            }
        }

        /// <summary>
        /// Reverse of updateNode. The cast throws if node is not an element. int.Parse throws when
        /// index is missing or not numeric, because GetAttribute then returns an empty string.
        /// </summary>
        internal virtual void init(XmlNode node)
        {
            XmlElement chgstat_node = (XmlElement)node;

            this._name = chgstat_node.GetAttribute("label");
            this._index = int.Parse(chgstat_node.GetAttribute("index"));

            // A node without commType loads as OCPP.
            if (chgstat_node.Attributes["commType"] != null)
            {
                this._commType = (ChgStationCommType)int.Parse(chgstat_node.GetAttribute("commType"));
            }
            else
            {
                this._commType = ChgStationCommType.OCPP;
            }

            // Each missing group attribute gives a group built with only the true flag instead of
            // null, so later null checks on these fields pass after init.
            if (chgstat_node.Attributes["knx_energy_group"] != null)
            {
                _knx_energy_group = new KnxReadGroup(true, chgstat_node.GetAttribute("knx_energy_group"));
            }
            else
            {
                _knx_energy_group = new KnxReadGroup(true);
            }
            if (chgstat_node.Attributes["knx_power_group"] != null)
            {
                _knx_power_group = new KnxReadGroup(true, chgstat_node.GetAttribute("knx_power_group"));
            }
            else
            {
                _knx_power_group = new KnxReadGroup(true);
            }
            if (chgstat_node.Attributes["knx_car_connected_group"] != null)
            {
                _knx_car_connected_group = new KnxReadGroup(true, chgstat_node.GetAttribute("knx_car_connected_group"));
            }
            else
            {
                _knx_car_connected_group = new KnxReadGroup(true);
            }
            if (chgstat_node.Attributes["knx_place_occupied_group"] != null)
            {
                _knx_place_occupied_group = new KnxReadGroup(true, chgstat_node.GetAttribute("knx_place_occupied_group"));
            }
            else
            {
                _knx_place_occupied_group = new KnxReadGroup(true);
            }
            if (chgstat_node.Attributes["knx_EoC_detection"] != null)
            {
                _knx_EoC_detection = new KnxReadGroup(true, chgstat_node.GetAttribute("knx_EoC_detection"));
            }
            else
            {
                _knx_EoC_detection = new KnxReadGroup(true);
            }
            if (chgstat_node.Attributes["knx_unlock_group"] != null)
            {
                _knx_unlock_group = new KnxWriteGroup(true, chgstat_node.GetAttribute("knx_unlock_group"));
            }
            else
            {
                _knx_unlock_group = new KnxWriteGroup(true);
            }

            // The helpers apply the fallbacks false, 600 and 100, which match the field
            // initializers.
            _EoC_use_power = chgstat_node.GetAttributeAsBoolean("EoC_use_power", false);
            chgstat_node.GetAttributeAsInt("EoC_detection_time", out _EoC_detection_time, 600);
            chgstat_node.GetAttributeAsDouble("EoC_power_threshold", out _EoC_power_threshold, 100);
            if (chgstat_node.Attributes["knx_EoC_signal"] != null)
            {
                _knx_EoC_signal = new KnxWriteGroup(true, chgstat_node.GetAttribute("knx_EoC_signal"));
            }
            else
            {
                _knx_EoC_signal = new KnxWriteGroup(true);
            }
            if (chgstat_node.Attributes["EoC_command_id"] != null)
            {
                this._EoC_command_id = chgstat_node.Attributes["EoC_command_id"].Value;
            }
            else
            {
                this._EoC_command_id = "";
            }
            if (chgstat_node.Attributes["EoC_command_code"] != null)
            {
                // int.Parse throws on a code attribute that is present but not numeric.
                this._EoC_command_code = int.Parse(chgstat_node.Attributes["EoC_command_code"].Value);
            }
            else
            {
                this._EoC_command_code = -1;
            }
            // Prefers EoC_cmd_parameters, the name updateNode writes, then EoC_command_parameters.
            // With neither present it uses the empty string.
            if (chgstat_node.Attributes["EoC_cmd_parameters"] != null)
            {
                this._EoC_command_parameters = chgstat_node.Attributes["EoC_cmd_parameters"].Value;
            }
            else if (chgstat_node.Attributes["EoC_command_parameters"] != null)
            {
                this._EoC_command_parameters = chgstat_node.Attributes["EoC_command_parameters"].Value;
            }
            else
            {
                this._EoC_command_parameters = "";
            }            
            // Runs last because visibility depends on the _commType and _EoC_use_power values
            // loaded above.
            this.updateProperties();
        }
        

        /// <summary>
        /// Restores only the main comm object's index from a node, as a new CommunicationObject
        /// whose type is not set. The other comm fields are left unchanged.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement obj = (XmlElement)node;
            int main_comm_object = -1;

            // When the helper returns false, _main_comm_object keeps its previous value.
            if (obj.GetAttributeAsInt("main_comm_object", out main_comm_object, -1))
            {
                //Esiste il comm object
                this._main_comm_object = new CommunicationObject();
                this._main_comm_object._index = main_comm_object;
            }
        }

        /// <summary>
        /// Appends objects to the shared comm_objects list. ArrayList.Add returns the new position,
        /// and that position becomes the object's index. The method returns false as soon as one
        /// group cannot be mapped, and objects already appended stay in the list.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            
            //Assegno il primo comm object utile che useremo per mostrare lo stato dello colonnina di ricarica dell'interfaccia utente
            this._main_comm_object = new CommunicationObject();
            this._main_comm_object._type = CommunicationObject.ObjType.BE_RECEIVED_STATE_BACKUP;
            // Example: with 10 objects already in the list, the main object gets index 10 and the
            // UI object gets 11.
            this._main_comm_object._index = comm_objects.Add(this._main_comm_object);

            //Assegno il secondo comm object utile che useremo per mostrare lo stato della colonnina di ricarica dell'interfaccia utente
            this._ui_comm_obj = new CommunicationObject();
            this._ui_comm_obj._type = CommunicationObject.ObjType.BE_RECEIVED_STATE_BACKUP;
            this._ui_comm_obj._index = comm_objects.Add(this._ui_comm_obj);

            this._knx_energy_comm_obj = null;
            this._knx_power_comm_obj = null;
            this._knx_car_connected_comm_obj = null;
            this._knx_place_occupied_comm_obj = null;
            this._knx_EoC_detection_comm_obj = null;


            // A non-KNX station gets only the two state objects, and the method returns true.
            if (_commType == ChgStationCommType.KNX)
            {
                // The first address produces the main object. The last argument tells the helper
                // whether more addresses follow. Example: for groups [a, b, c], a yields c_main,
                // and b and c are each passed c_main and must return that same object, or the
                // method returns false.
                if (_knx_energy_group != null && _knx_energy_group.groups.Count > 0)
                {
                    CommunicationObject c_main = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_energy_group.groups[0].RawAddress, _knx_energy_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.CURRENT, comm_objects, ets_coll, null, _knx_energy_group.groups.Count>1);
                    if (c_main != null)
                    {
                        _knx_energy_comm_obj = c_main;
                    }
                    else
                    {
                        return false;
                    }
                    for (int i = 1; i < _knx_energy_group.groups.Count; i++)
                    {
                        CommunicationObject c_gm = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_energy_group.groups[i].RawAddress, _knx_energy_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.CURRENT, comm_objects, ets_coll, c_main, true);
                        if (c_gm != c_main)
                        {
                            return false;
                        }
                    }
                }

                // Same pattern as energy, with function type ACTIVE_POWER.
                if (_knx_power_group != null && _knx_power_group.groups.Count > 0)
                {
                    CommunicationObject c_main = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_power_group.groups[0].RawAddress, _knx_power_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ACTIVE_POWER, comm_objects, ets_coll, null, _knx_power_group.groups.Count > 1);
                    if (c_main != null)
                    {
                        _knx_power_comm_obj = c_main;
                    }
                    else
                    {
                        return false;
                    }
                    for (int i = 1; i < _knx_power_group.groups.Count; i++)
                    {
                        CommunicationObject c_gm = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_power_group.groups[i].RawAddress, _knx_power_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ACTIVE_POWER, comm_objects, ets_coll, c_main, true);
                        if (c_gm != c_main)
                        {
                            return false;
                        }
                    }
                }

                // Same pattern, with function type on_off.
                if (_knx_car_connected_group != null && _knx_car_connected_group.groups.Count > 0)
                {
                    CommunicationObject c_main = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_car_connected_group.groups[0].RawAddress, _knx_car_connected_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, _knx_car_connected_group.groups.Count > 1);
                    if (c_main != null)
                    {
                        _knx_car_connected_comm_obj = c_main;
                    }
                    else
                    {
                        return false;
                    }
                    for (int i = 1; i < _knx_car_connected_group.groups.Count; i++)
                    {
                        CommunicationObject c_gm = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_car_connected_group.groups[i].RawAddress, _knx_car_connected_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, c_main, true);
                        if (c_gm != c_main)
                        {
                            return false;
                        }
                    }
                }

                if (_knx_place_occupied_group != null && _knx_place_occupied_group.groups.Count > 0)
                {
                    CommunicationObject c_main = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_place_occupied_group.groups[0].RawAddress, _knx_place_occupied_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, _knx_place_occupied_group.groups.Count > 1);
                    if (c_main != null)
                    {
                        _knx_place_occupied_comm_obj = c_main;
                    }
                    else
                    {
                        return false;
                    }
                    for (int i = 1; i < _knx_place_occupied_group.groups.Count; i++)
                    {
                        CommunicationObject c_gm = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_place_occupied_group.groups[i].RawAddress, _knx_place_occupied_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, c_main, true);
                        if (c_gm != c_main)
                        {
                            return false;
                        }
                    }
                }

                // Mapped whenever the group has addresses, whatever the value of EoC_use_power.
                if (_knx_EoC_detection != null && _knx_EoC_detection.groups.Count > 0)
                {
                    CommunicationObject c_main = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_EoC_detection.groups[0].RawAddress, _knx_EoC_detection.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, _knx_EoC_detection.groups.Count > 1);
                    if (c_main != null)
                    {
                        _knx_EoC_detection_comm_obj = c_main;
                    }
                    else
                    {
                        return false;
                    }
                    for (int i = 1; i < _knx_EoC_detection.groups.Count; i++)
                    {
                        CommunicationObject c_gm = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_EoC_detection.groups[i].RawAddress, _knx_EoC_detection.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, c_main, true);
                        if (c_gm != c_main)
                        {
                            return false;
                        }
                    }
                }
            }
            // Reached only when every non-empty group was mapped, or when the station is not KNX.
            return true;
        }
        /// <summary>
        /// Backing field for knx_EoC_signal; init always assigns it, and updateNode writes it when
        /// it is non-null.
        /// </summary>
        private KnxWriteGroup _knx_EoC_signal;
    }
}
