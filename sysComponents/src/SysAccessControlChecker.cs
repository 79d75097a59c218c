/*
 * Models an access-control checker prototype and the keys it holds, for editing in a property grid
 * and for storage as XML. A prototype's init reads its attributes and then builds one
 * SysAccessControlCheckerKey for each Key element under its Keys child, linking each key back to
 * the prototype through parent. updateNode and updateNodeForServer write the same data back; the
 * server variant also writes communication-object indexes. The technology and knx_data_type
 * setters call updatePropertyEditorWhenSelected, which decides which grid properties are visible
 * and then fires the propEditorRefresh delegate. Clone copies a prototype together with fresh
 * copies of its keys, re-parented to the copy.
 */
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using commComponents;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    /// <summary>
    /// One entry of a prototype's keys dictionary: a labelled, indexed key digit plus a KNX read
    /// group, stored as attributes of a Key element.
    /// </summary>
    [Browsable(true)]
    public class SysAccessControlCheckerKey : CollectibleObject
    {

        /// <summary>
        /// Copied by Clone but never invoked in this class; JsonIgnore keeps Newtonsoft from
        /// serializing the delegate.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public commComponents.d_Refresh propEditorRefresh;


        /// <summary>
        /// Used as the dictionary key in the prototype's keys, so it must be unique within one
        /// prototype or the prototype's init throws on Add.
        /// </summary>
        private int _index;
        private string _name;

        [Newtonsoft.Json.JsonIgnore]
        private object _parent;

        private SysAccessControlKeyDigit _key;
        private KnxReadGroup _group_for_key;
        /// <summary>
        /// Only read by updateNodeForServer, which writes its _index; when null, the key_comm_obj
        /// attribute is left out.
        /// </summary>
        public CommunicationObject _key_comm_obj;

        public override string GetDefaultName()
        {
            return Resources.SysAccessControlCheckerKey.default_name;
        }
        /// <summary>
        /// Defaults for a key created in the editor rather than loaded; init later replaces the
        /// name and the group.
        /// </summary>
        public SysAccessControlCheckerKey()
        {
            _name = Resources.SysAccessControlCheckerKey.default_name;
            _group_for_key = new KnxReadGroup(true);
        }
        /// <summary>
        /// index goes through int.Parse, so a missing or non-numeric index throws. key and
        /// group_for_key fall back to ZERO and an empty read group. The key digit is cast straight
        /// from the stored integer with no range check, so an integer outside the enum's defined
        /// values is kept as an unnamed value.
        /// </summary>
        public void init(XmlNode node)
        {
            var element = (XmlElement)node;


            _name = element.GetAttribute("label");
            _index = int.Parse(element.GetAttribute("index"));
            if (element.Attributes["key"] != null)
            {
                _key = (SysAccessControlKeyDigit)int.Parse(element.GetAttribute("key"));
            }
            else
            {
                _key = SysAccessControlKeyDigit.ZERO;
            }
            if (element.Attributes["group_for_key"] != null)
            {
                _group_for_key = new KnxReadGroup(true, element.GetAttribute("group_for_key"));
            }
            else
            {
                _group_for_key = new KnxReadGroup(true);
            }
        }
        /// <summary>
        /// Writes the attributes that init reads. The key digit is stored as its integer value, and
        /// group_for_key is written via ToString and read back in init through the
        /// KnxReadGroup(true, text) constructor.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("key", ((int)_key).ToString());
            if (_group_for_key != null)
            {
                node.SetAttribute("group_for_key", _group_for_key.ToString());
            }

        }
        /// <summary>
        /// Same as updateNode, plus key_comm_obj, the index of the attached communication object,
        /// when one is set.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("key", ((int)_key).ToString());
            if (_group_for_key != null)
            {
                node.SetAttribute("group_for_key", _group_for_key.ToString());
            }
            if (_key_comm_obj != null)
            {
                node.SetAttribute("key_comm_obj", _key_comm_obj._index.ToString());
            }
        }

        /// <summary>
        /// The setter only accepts an object whose exact runtime type is
        /// SysAccessControlCheckerPrototype. Any other type, including a subclass, is ignored and
        /// the old parent is kept. A null value throws from GetType.
        /// </summary>
        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public object parent
        {
            set
            {
                if (value.GetType() == typeof(SysAccessControlCheckerPrototype))
                {
                    _parent = value;
                }
            }
            get
            {
                return _parent;
            }
        }


        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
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
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(11)]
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

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        public SysAccessControlKeyDigit key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        /// <summary>
        /// Edited with the KNX group editor. Setting null makes updateNode skip the group_for_key
        /// attribute, after which init builds an empty read group.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(31)]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public KnxReadGroup group_for_key
        {
            get
            {
                return _group_for_key;
            }
            set
            {
                _group_for_key = value;
            }
        }
        /// <summary>
        /// Copies parent and the refresh callback onto the base clone; parent goes through the
        /// type-checked setter. Prototype.Clone then overrides parent with the new prototype.
        /// </summary>
        public SysAccessControlCheckerKey Clone()
        {
            var result = (SysAccessControlCheckerKey)base.Clone();

            result.parent = parent;
            result.propEditorRefresh = propEditorRefresh;
            return result;
        }
    }

    /// <summary>
    /// One checker definition inside a SysAccessControl, identified by index, with
    /// technology-specific settings and its own collection of keys.
    /// </summary>
    [Browsable(true)]
    public class SysAccessControlCheckerPrototype : CollectibleObject
    {
        /// <summary>
        /// Stored in XML as the integer value, so these numbers are part of the file format. bit
        /// selects the per-key list in the grid; the other sizes select group_for_keys instead.
        /// </summary>
        public enum SysAccessControlCheckerKnxDataTypeForKeys : int
        {
            bit = 0,
            unsignedbyte = 1,
            unsigned2bytes = 2,
            unsigned4bytes = 3
        }
        /// <summary>
        /// Persisted by numeric value. WIEGAND and WIEGAND_NETWORK have no case in
        /// updatePropertyEditorWhenSelected, so they reach its default branch and are switched back
        /// to GENERIC_KNX.
        /// </summary>
        public enum SysAccessControlCheckerTech : int
        {
            GENERIC_KNX = 0,
            BLUMOTIX = 10,
            WIEGAND = 20, WIEGAND_NETWORK = 21,
            VIRTUAL = 30,
            VIRTUAL_IP = 31,
            GENERIC_CAMERA = 32,
            EELECTRON_KP10C02KNX = 33,
            ZENNIO_IWAC = 41,
            QRCODE = 50
        }


        /// <summary>
        /// Invoked at the end of updatePropertyEditorWhenSelected when not null, after the
        /// visibility flags have been changed.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public commComponents.d_Refresh propEditorRefresh;


        private int _index;
        private string _name;

        [Newtonsoft.Json.JsonIgnore]
        private object _parent;
        private SysAccessControlCheckerTech _technology;

        private bool _delete_key;
        /// <summary>
        /// Defaults to true, unlike the other flags, so a prototype loaded without a confirm_tone
        /// attribute keeps true.
        /// </summary>
        private bool _confirm_tone = true;
        private SysAccessControlCheckerKnxDataTypeForKeys _knx_data_type;
        /// <summary>
        /// Maps each key's index to the key. init adds to it, and updateNode walks its Values.
        /// </summary>
        private Dictionary<int, SysAccessControlCheckerKey> _keys;
        private KnxReadGroup _group_for_keys;

        private bool _enable_save_local;

        /// <summary>
        /// Only used by updateNodeForServer, which writes its _index as keys_byte_comm_obj.
        /// </summary>
        public CommunicationObject _keys_byte_comm_obj;
        /// <summary>
        /// Kept for every technology but written to XML only for QRCODE.
        /// </summary>
        private string _api_key = "";

        public override string GetDefaultName()
        {
            return Resources.SysAccessControlCheckerPrototype.default_name;
        }

        /// <summary>
        /// init adds keys to this dictionary rather than replacing it.
        /// </summary>
        public SysAccessControlCheckerPrototype()
        {
            _name = Resources.SysAccessControlCheckerPrototype.default_name;
            _keys = new Dictionary<int, SysAccessControlCheckerKey>();
            _group_for_keys = new KnxReadGroup(true);

        }
        /// <summary>
        /// Assigns fields directly, so unlike the technology and knx_data_type setters it neither
        /// runs updatePropertyEditorWhenSelected nor shows the not-ready dialog for an unsupported
        /// technology. updateProperties applies the visibility separately.
        /// </summary>
        public void init(XmlNode node)
        {

            var element = (XmlElement)node;


            _name = element.GetAttribute("label");
            _index = int.Parse(element.GetAttribute("index"));

            // A missing attribute means GENERIC_KNX. The cast accepts any integer; for example,
            // technology="20" gives WIEGAND even though the grid logic has no case for it.
            if (element.Attributes["technology"] != null)
            {
                _technology = (SysAccessControlCheckerTech)int.Parse(element.GetAttribute("technology"));
            }
            else
            {
                _technology = SysAccessControlCheckerTech.GENERIC_KNX;
            }
            // Flags accept "1" or any text bool.TryParse understands. For example, "1" gives true,
            // "True" gives true, and "0" fails TryParse, which sets the out field to false. A
            // missing attribute keeps the field's current value.
            if (element.Attributes["delete_key"] != null)
            {
                if (element.GetAttribute("delete_key") == "1")
                {
                    _delete_key = true;
                }
                else
                {
                    bool.TryParse(element.GetAttribute("delete_key"), out _delete_key);
                }
            }
            // Because TryParse writes false on failure, an unreadable value such as "yes" turns
            // the default true off.
            if (element.Attributes["confirm_tone"] != null)
            {
                if (element.GetAttribute("confirm_tone") == "1")
                {
                    _confirm_tone = true;
                }
                else
                {
                    bool.TryParse(element.GetAttribute("confirm_tone"), out _confirm_tone);
                }
            }
            // updateNode writes this only for GENERIC_KNX, so for other technologies a file saved
            // by updateNode reloads as bit.
            if (element.Attributes["knx_data_type"] != null)
            {
                _knx_data_type = (SysAccessControlCheckerKnxDataTypeForKeys)int.Parse(element.GetAttribute("knx_data_type"));
            }
            else
            {
                _knx_data_type = SysAccessControlCheckerKnxDataTypeForKeys.bit;
            }
            if (element.Attributes["enable_save_local"] != null)
            {
                if (element.GetAttribute("enable_save_local") == "1")
                {
                    _enable_save_local = true;
                }
                else
                {
                    bool.TryParse(element.GetAttribute("enable_save_local"), out _enable_save_local);
                }
            }

            // Only children named Key inside a Keys element are read; other nodes are skipped.
            // Each new key gets this prototype as parent before its init. A repeated index makes
            // Dictionary.Add throw ArgumentException, which ends the load at that point.
            XmlNode keysInsideProtoNode = element["Keys"];
            if (keysInsideProtoNode != null)
            {
                foreach (XmlNode keyNode in keysInsideProtoNode.ChildNodes)
                {
                    if (keyNode.Name == "Key")
                    {
                        SysAccessControlCheckerKey newKey = new SysAccessControlCheckerKey();
                        newKey.parent = this;
                        newKey.init(keyNode);
                        _keys.Add(newKey.index, newKey);
                    }
                }
            }
            // A missing group_for_keys yields an empty read group, the same as the constructor's.
            if (element.Attributes["group_for_keys"] != null)
            {
                _group_for_keys = new KnxReadGroup(true, element.GetAttribute("group_for_keys"));
            }
            else
            {
                _group_for_keys = new KnxReadGroup(true);
            }
            // A missing api_key resets the field to its empty default, so init always overwrites
            // any earlier value.
            if (element.Attributes["api_key"] != null)
            {
                _api_key = element.GetAttribute("api_key");
            }
            else
            {
                _api_key = "";
            }
        }
        /// <summary>
        /// Reruns the visibility update; init does not do this itself.
        /// </summary>
        public void updateProperties()
        {
            updatePropertyEditorWhenSelected();
        }
        /// <summary>
        /// Sets which grid properties show for the current technology and data type, then calls
        /// propEditorRefresh. http_request_url and api_key are hidden first and shown again only by
        /// the matching cases. Property names are passed as strings, so renaming a property means
        /// changing these literals too.
        /// </summary>
        public void updatePropertyEditorWhenSelected()
        {
            var properties = TypeDescriptor.GetProperties(this);
            SetPropertyVisibility("http_request_url", false);
            SetPropertyVisibility("api_key", false);
            switch (_technology)
            {
                // Only VIRTUAL_IP and GENERIC_CAMERA reveal the URL property.
                case SysAccessControlCheckerTech.VIRTUAL_IP:
                case SysAccessControlCheckerTech.GENERIC_CAMERA:
                    SetPropertyVisibility("http_request_url", true);
                    break;
            }
            switch (_technology)
            {
                case SysAccessControlCheckerTech.GENERIC_KNX:
                    SetPropertyVisibility("delete_key", true);
                    SetPropertyVisibility("confirm_tone", true);
                    // With knx_data_type bit, keys is shown and group_for_keys hidden; with
                    // unsignedbyte, unsigned2bytes or unsigned4bytes the reverse.
                    SetPropertyVisibility("keys", (_knx_data_type == SysAccessControlCheckerKnxDataTypeForKeys.bit));
                    SetPropertyVisibility("group_for_keys", (_knx_data_type != SysAccessControlCheckerKnxDataTypeForKeys.bit));
                    SetPropertyVisibility("knx_data_type", true);
                    SetPropertyVisibility("enable_save_local", false);
                    break;
                case SysAccessControlCheckerTech.BLUMOTIX:
                case SysAccessControlCheckerTech.VIRTUAL:
                case SysAccessControlCheckerTech.VIRTUAL_IP:
                case SysAccessControlCheckerTech.GENERIC_CAMERA:
                case SysAccessControlCheckerTech.ZENNIO_IWAC:
                    SetPropertyVisibility("delete_key", false);
                    SetPropertyVisibility("confirm_tone", false);
                    SetPropertyVisibility("knx_data_type", false);
                    SetPropertyVisibility("keys", false);
                    SetPropertyVisibility("group_for_keys", false);
                    SetPropertyVisibility("enable_save_local", false);
                    break;
                // The only technology that shows enable_save_local.
                case SysAccessControlCheckerTech.EELECTRON_KP10C02KNX:
                    SetPropertyVisibility("delete_key", false);
                    SetPropertyVisibility("confirm_tone", false);
                    SetPropertyVisibility("knx_data_type", false);
                    SetPropertyVisibility("keys", false);
                    SetPropertyVisibility("group_for_keys", false);
                    SetPropertyVisibility("enable_save_local", true);
                    break;
                // The only technology that shows api_key.
                case SysAccessControlCheckerTech.QRCODE:
                    SetPropertyVisibility("delete_key", false);
                    SetPropertyVisibility("confirm_tone", false);
                    SetPropertyVisibility("knx_data_type", false);
                    SetPropertyVisibility("keys", false);
                    SetPropertyVisibility("group_for_keys", false);
                    SetPropertyVisibility("enable_save_local", false);
                    SetPropertyVisibility("api_key", true);
                    break;
                // Unhandled technologies (WIEGAND, WIEGAND_NETWORK or an unnamed cast value) show
                // a modal message and then go through the technology setter, which calls this
                // method again for GENERIC_KNX. That inner call fires propEditorRefresh, and the
                // outer call fires it a second time below.
                default:
                    System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "This prototype is not yet ready - Will be added soon!");
                    technology = SysAccessControlCheckerTech.GENERIC_KNX;
                    break;
            }

            if (propEditorRefresh != null)
            {
                propEditorRefresh();
            }
        }
        /// <summary>
        /// Writes the prototype as attributes plus a Keys child. delete_key, confirm_tone and
        /// enable_save_local are written as "1" or "0", which init reads back through its "1"
        /// check. knx_data_type is written only for GENERIC_KNX and api_key only for QRCODE.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {


            node.SetAttribute("label", _name);

            node.SetAttribute("index", _index.ToString());

            node.SetAttribute("technology", ((int)_technology).ToString());

            node.SetAttribute("delete_key", _delete_key ? "1" : "0");

            node.SetAttribute("confirm_tone", _confirm_tone ? "1" : "0");
            if (_technology == SysAccessControlCheckerTech.GENERIC_KNX)
            {
                node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());
            }
            if (_group_for_keys != null)
            {
                node.SetAttribute("group_for_keys", _group_for_keys.ToString());
            }

            node.SetAttribute("enable_save_local", _enable_save_local ? "1" : "0");

            if (_technology == SysAccessControlCheckerTech.QRCODE)
            {
                node.SetAttribute("api_key", _api_key);
            }

            // An existing Keys child is reused and emptied with RemoveAll, which on an element
            // drops its children and attributes, so repeated saves to the same node do not
            // duplicate Key entries.
            XmlDocument doc = node.OwnerDocument;

            XmlNode keysInsideProtoNode = node["Keys"];
            if (keysInsideProtoNode == null)
            {
                keysInsideProtoNode = doc.CreateElement("Keys");
                node.AppendChild(keysInsideProtoNode);
            }
            keysInsideProtoNode.RemoveAll();
            // Each key writes into a fresh Key element created from the owner document. The order
            // follows the dictionary's enumeration, not a sort by index.
            foreach (SysAccessControlCheckerKey key in keys.Values)
            {
                XmlElement keyNode = doc.CreateElement("Key");
                key.updateNode(ref keyNode);
                keysInsideProtoNode.AppendChild(keyNode);
            }
        }
        /// <summary>
        /// Differs from updateNode in three ways: it always writes knx_data_type, it uses each
        /// key's server variant (which adds key_comm_obj), and it adds keys_byte_comm_obj when a
        /// comm object is attached.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {

            node.SetAttribute("label", _name);

            node.SetAttribute("index", _index.ToString());

            node.SetAttribute("technology", ((int)_technology).ToString());

            node.SetAttribute("delete_key", _delete_key ? "1" : "0");

            node.SetAttribute("confirm_tone", _confirm_tone ? "1" : "0");

            node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());

            node.SetAttribute("enable_save_local", _enable_save_local ? "1" : "0");

            if (_technology == SysAccessControlCheckerTech.QRCODE)
            {
                node.SetAttribute("api_key", _api_key);
            }

            if (_group_for_keys != null)
            {
                node.SetAttribute("group_for_keys", _group_for_keys.ToString());
            }

            XmlDocument doc = node.OwnerDocument;

            XmlNode keysInsideProtoNode = node["Keys"];
            if (keysInsideProtoNode == null)
            {
                keysInsideProtoNode = doc.CreateElement("Keys");
                node.AppendChild(keysInsideProtoNode);
            }
            keysInsideProtoNode.RemoveAll();
            foreach (SysAccessControlCheckerKey key in keys.Values)
            {
                XmlElement keyNode = doc.CreateElement("Key");
                key.updateNodeForServer(ref keyNode);
                keysInsideProtoNode.AppendChild(keyNode);
            }
            if (_keys_byte_comm_obj != null)
            {
                node.SetAttribute("keys_byte_comm_obj", _keys_byte_comm_obj._index.ToString());
            }
        }
        /// <summary>
        /// The keys dictionary and its key objects are copied, so the clone owns its own keys.
        /// group_for_keys, enable_save_local and the comm object are left to
        /// base.Clone.
        /// </summary>
        public SysAccessControlCheckerPrototype Clone()
        {
            var result = (SysAccessControlCheckerPrototype)base.Clone();

            result.parent = parent;
            // technology and knx_data_type go through setters, so the copy reruns the visibility
            // update. For an unsupported technology, the copy shows the dialog and becomes
            // GENERIC_KNX.
            result.technology = technology;
            result.knx_data_type = knx_data_type;
            result.name = name;
            result.index = index;
            result.delete_key = delete_key;
            result.confirm_tone = confirm_tone;
            // A new dictionary is built, so adding or removing keys on the copy leaves the
            // original untouched. Each key copy is re-parented to result, replacing the parent
            // that Key.Clone copied.
            result.keys = new Dictionary<int, SysAccessControlCheckerKey>();
            foreach (KeyValuePair<int, SysAccessControlCheckerKey> pair in keys)
            {
                SysAccessControlCheckerKey keyCopy = pair.Value.Clone();
                keyCopy.parent = result;
                result.keys.Add(pair.Key, keyCopy);
            }
            result.api_key = api_key;
            result.propEditorRefresh = propEditorRefresh;
            return result;
        }
        /// <summary>
        /// Accepts only an object whose exact type is SysAccessControl; anything else is ignored,
        /// and null throws from GetType. http_request_url casts _parent back to SysAccessControl,
        /// so it needs this set.
        /// </summary>
        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public object parent
        {
            set
            {
                if (value.GetType() == typeof(SysAccessControl))
                {
                    _parent = value;
                }
            }
            get
            {
                return _parent;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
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
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(11)]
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
        /// Each assignment, including those from the grid or Clone, reruns
        /// updatePropertyEditorWhenSelected.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        public SysAccessControlCheckerTech technology
        {
            get
            {
                return _technology;
            }
            set
            {
                _technology = value;
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Computed on each get. It is empty unless the parent SysAccessControl yields a SysComp
        /// instance and the technology is VIRTUAL, VIRTUAL_IP or GENERIC_CAMERA. The parts in angle
        /// brackets are part of the returned text and are not substituted here.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [GlobalizedPropertyGrid.PropertyOrder(41)]
        public string http_request_url
        {
            get
            {
                string result = "";
                SysComp parentLogicalInstance;
                if (((SysAccessControl)this._parent).TryGetSysCompInstance(out parentLogicalInstance))
                {
                    switch (_technology)
                    {
                        case SysAccessControlCheckerTech.VIRTUAL:
                        case SysAccessControlCheckerTech.VIRTUAL_IP:
                            result = (Utils.EndpointResolver.GetBaseUriAsString(true) + @"action.cgi?cmd=accessControlCodeEntered&code=<code>");
                            break;
                        case SysAccessControlCheckerTech.GENERIC_CAMERA:
                            result = (Utils.EndpointResolver.GetBaseUriAsString(true) + @"action.cgi?cmd=accessControlPlateRecognized&ip_address=<ip_address>&device_id=<device_id>[&plate=<plate>]");
                            break;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// The setter reruns the visibility update, so switching between bit and a wider type swaps
        /// keys and group_for_keys in the grid.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        public SysAccessControlCheckerKnxDataTypeForKeys knx_data_type
        {
            get
            {
                return _knx_data_type;
            }
            set
            {
                _knx_data_type = value;
                updatePropertyEditorWhenSelected();
            }
        }
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        public bool delete_key
        {
            get
            {
                return _delete_key;
            }
            set
            {
                _delete_key = value;
            }
        }
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(52)]
        public bool confirm_tone
        {
            get
            {
                return _confirm_tone;
            }
            set
            {
                _confirm_tone = value;
            }
        }
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(60)]
        public bool enable_save_local
        {
            get
            {
                return _enable_save_local;
            }
            set
            {
                _enable_save_local = value;
            }
        }
        /// <summary>
        /// Edited through the key collection editor and marked IgnoreSetUndo. The setter stores the
        /// given dictionary as is, which Clone uses to install the copied keys.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysAccessControlCheckerKeyCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(90)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysAccessControlCheckerKey> keys
        {
            get
            {
                return _keys;
            }
            set
            {
                _keys = value;
            }
        }
        /// <summary>
        /// Shown only for GENERIC_KNX with a non-bit data type. A null value skips the attribute on
        /// save, and init then builds an empty group.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(95)]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public KnxReadGroup group_for_keys
        {
            get
            {
                return _group_for_keys;
            }
            set
            {
                _group_for_keys = value;
            }
        }

        /// <summary>
        /// Visible and saved only for QRCODE; for other technologies the value is kept in memory
        /// only.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(96)]
        public string api_key
        {
            get { return _api_key; }
            set { _api_key = value; }
        }
    }
}
