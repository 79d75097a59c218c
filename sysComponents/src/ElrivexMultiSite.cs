/*
 * Represents one remote site of a multi-site project, loaded from a password-protected ".site"
 * archive and persisted as XML attributes. `init` or the `project` setter calls `LoadCfg`, which
 * reads `cfg_server.xml`, extracts the archive into `MultiSite/<site_name>`, registers the
 * available object types and builds two TreeNode hierarchies from the site's Functions, Popups and
 * Devices. While the System section is parsed, site flags are published in `commonDefs` and reset
 * afterwards. Connection settings come from the site's System node and can be overridden per site.
 * `updateNode` and `updateNodeForServer` write the state back to XML, and two integer-keyed tables
 * map communication objects between the main project and this site.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Resources;
using Utils;
using commComponents;
using commComponents.CustomAttributes;
using System.Drawing;
using System.Collections.Generic;
using Ionic.Zip;

using Newtonsoft.Json;
using System.Linq;
using commComponents.GlobalizedPropertyGrid;
using System.Security.Cryptography;
using System.Text;
using System.Security.Policy;

namespace sysComponents
{
    /// <summary>
    /// Holds one site's identity, its loaded configuration document and the object trees built from
    /// it. `LoadCfg` rebuilds most of the derived state, so fields set before a reload can be
    /// replaced.
    /// </summary>
    public class ElrivexMultiSite : CollectibleObject
    {
        /// <summary>
        /// Delegate called by the `project` setter with the chosen path and a `ref` resource index.
        /// It must be assigned, for example through `initWithDelegates`, before `project` is set,
        /// because the setter invokes it without a null check.
        /// </summary>
        [JsonIgnore]
        public d_validateNewFile validateNewFile = null;
        private SysElrivexMultiSite _parent = null;
        private int _index;
        private string _project_path;
        /// <summary>
        /// Number of the copied resource file in the project folder; -1 means no
        /// `res&lt;N&gt;.site` file is associated.
        /// </summary>
        private int _res_index;
        /// <summary>
        /// In-memory copy of `cfg_server.xml` filled by `ExtractContent`; `LoadCfg` only proceeds
        /// when it is non-null.
        /// </summary>
        private Stream _project_content;
        /// <summary>
        /// Identifier generated once in the constructor and replaced in `init` only when the XML
        /// carries a non-empty `client_code`, so a saved code survives reloads.
        /// </summary>
        private string _client_code;

        /// <summary>
        /// Per-site override of the connection data; `CheckCloud` sets defaults for these from the
        /// System node's cloud flag.
        /// </summary>
        private bool _override_connection = false;
        private OverrideType _override_type;
        private SysCloudConnectionPolicy _override_policy;
        private string _override_ip;
        private int _override_port;

        private string _serial;
        private string _public_ip;
        private string _private_ip;
        private int _port;
        private bool _cloud_enabled;
        private string _cloud_password;
        private bool _cloud_automatic_connection;
        private SysCloudConnectionPolicy _connection_policy;

        /// <summary>
        /// Name shown for the site and used as the extraction subfolder name; `site_name` turns
        /// null into an empty string.
        /// </summary>
        private string _project_name = null;
        /// <summary>
        /// Root of the tree built from the Popups and Functions sections by `InitProline`.
        /// </summary>
        private TreeNode _proline_multisite = null;
        /// <summary>
        /// Root of the tree built from the Devices section by `InitTrendline`.
        /// </summary>
        private TreeNode _trendline_multisite = null;
        private XmlDocument _project_doc = null;

        /// <summary>
        /// Maps each multi-site type's `object_name_in_html` resource string to `{ Type,
        /// description }`; `AddSiteNodes` and `AddMultiSiteObjectFromXml` look up XML element names
        /// here.
        /// </summary>
        [JsonIgnore]
        public Hashtable availableMultiSiteTypes = null;
        /// <summary>
        /// Icons keyed by `"function_on"`, `"function_off"` and type full names; tree nodes take
        /// their `ImageIndex` from `IndexOfKey` on this list.
        /// </summary>
        [JsonIgnore]
        public ImageList multiSiteTreeView = null;
        /// <summary>
        /// Every object created by `AddMultiSiteObjectFromXml`, keyed by guid; a repeated guid
        /// replaces the earlier entry.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, UIMultiSite> multisiteObjByGuid = null;
        /// <summary>
        /// Shared with `commonDefs.commandDescsMultiSite` while the System section is parsed.
        /// </summary>
        [JsonIgnore]
        public OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> commandDescs = null;
        /// <summary>
        /// Maps a main-project index to the object created for this site; `getCommObjFromMainToSub`
        /// fills it and `updateNodeCommObjs` serialises it. Neither table is created in this class,
        /// so both must be assigned before those methods run.
        /// </summary>
        [JsonIgnore]
        public Dictionary<int, CommunicationObject> fromMainToSubConvTable;
        [JsonIgnore]
        public Dictionary<int, CommunicationObject> fromSubToMainConvTable;

        /// <summary>
        /// Placeholder created by `readMainCommObjFromXml` with only `_index` set;
        /// `updateNodeForServer` writes that index back.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _main_comm_object = null;

        public override string GetDefaultName()
        {
            return Resources.ElrivexMultiSite.default_name;
        }

        /// <summary>
        /// The client code is generated first so `init` can keep it unless the XML supplies one;
        /// `ClearMultiSite` then gives the collections and default override port their starting
        /// values.
        /// </summary>
        public ElrivexMultiSite()
        {
            _client_code = GenerateClientCode();
            ClearMultiSite();
        }

        /// <summary>
        /// Resets the trees, lookup tables, image list and command descriptions to fresh empty
        /// instances and the override port to 7550. `LoadCfg` calls it after parsing the document,
        /// so every reload starts with empty trees.
        /// </summary>
        private void ClearMultiSite()
        {
            _override_port = 7550;
            _proline_multisite = new TreeNode();
            _trendline_multisite = new TreeNode();
            multisiteObjByGuid = new Dictionary<string, UIMultiSite>();
            availableMultiSiteTypes = new Hashtable();
            multiSiteTreeView = new ImageList();
            commandDescs = new OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
        }

        /// <summary>
        /// Stores the file validator first, because `init` can end up in code that relies on it.
        /// </summary>
        public void initWithDelegates(XmlNode node, d_validateNewFile m_validate)
        {
            validateNewFile = m_validate;
            init(node);
        }

        /// <summary>
        /// Restores a site from its saved XML element. If a resource index is present and
        /// `res&lt;N&gt;.site` exists, the site is reloaded through `LoadCfg` before the override
        /// attributes are read. Those attributes then replace whatever `CheckCloud` chose during
        /// the load.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement node_el = (XmlElement)node;

            // A missing attribute leaves -1, which skips the file load below.
            node_el.GetAttributeAsInt("index", out _index, -1);
            node_el.GetAttributeAsInt("res_index", out _res_index, -1);
            _project_name = node_el.GetAttributeAsString("project_name");

            var myClCod = node_el.GetAttributeAsString("client_code");

            if (!string.IsNullOrEmpty(myClCod))
            {
                _client_code = myClCod;
            }

            // Example: `res_index` = 3 gives `<curr_project_dir>/res3.site`; if that file is
            // absent the path is still stored, but no configuration is loaded.
            if (_res_index != -1)
            {
                _project_path = Path.Combine(commonDefs.curr_project_dir, "res" + _res_index.ToString() + ".site");

                if (File.Exists(_project_path))
                {
                    LoadCfg(_project_path);
                }
            }

            // Older XML without both override attributes takes its override defaults from the
            // cloud flag just read from the site file.
            if (node.Attributes["override_connection"] == null ||
                node.Attributes["override_type"] == null)
            {
                CheckCloud();
            }
            else
            {
                _override_connection = node_el.GetAttributeAsBoolean("override_connection", false);
                _override_type = node_el.GetAttributeAsEnum<OverrideType>("override_type", OverrideType.Direct);
            }

            node_el.GetAttributeAsInt("res_index", out _res_index, -1);
            _override_ip = node_el.GetAttributeAsString("override_ip");
            // 7550 is used when the attribute is missing, matching the default in
            // `ClearMultiSite`.
            node_el.GetAttributeAsInt("override_port", out _override_port,7550);
            _override_policy = node_el.GetAttributeAsEnum<SysCloudConnectionPolicy>("override_policy", SysCloudConnectionPolicy.LocalAndCloud);

            // Refreshes grid visibility now that the project path and cloud flags are known.
            updateProperties();
        }
        /// <summary>
        /// Recreates the main communication object reference written by `updateNodeForServer`. Only
        /// the index is restored, and only when `GetAttributeAsInt` reports that the attribute was
        /// read; otherwise the field keeps its previous value.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement node_el = (XmlElement)node;
            int tmp = -1;

            if (node_el.GetAttributeAsInt("main_comm_object", out tmp, -1))
            {
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = tmp;
            }
        }
        /// <summary>
        /// Builds a 40-character uppercase hex string from 20 cryptographically random bytes, two
        /// characters per byte; for example byte 0x0A becomes "0A" and byte 255 becomes "FF".
        /// </summary>
        private static string GenerateClientCode()
        {
            byte[] randomBytes = new byte[20];
            new RNGCryptoServiceProvider().GetBytes(randomBytes);
            StringBuilder sb = new StringBuilder(40);
            foreach (byte b in randomBytes)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysElrivexMultiSite parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(false)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Never returns null; an unset project name yields an empty string, which also makes
        /// `ToString` and the extraction folder name empty.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        public string site_name
        {
            get
            {
                if (!string.IsNullOrEmpty(_project_name))
                    return _project_name;
                else
                    return string.Empty;
            }
        }

        public override string ToString()
        {
            return this.site_name;
        }

        /// <summary>
        /// Selecting a file in the grid editor sets this. The getter returns the path of the copied
        /// `res&lt;N&gt;.site` file, not the path that was chosen.
        /// </summary>
        [JsonIgnore]
        [Browsable(true)]
        [PropertyOrder(0)]
        [Editor(typeof(ElrivexMultiSiteSelection), typeof(UITypeEditor))]
        [TypeConverter(typeof(ElrivexMultiSitePathNameConverter))]
        public string project
        {
            get { return this._project_path; }
            set
            {
                // Reset before validation so a rejected file leaves -1 unless the validator wrote
                // a value.
                _res_index = -1;

                if (validateNewFile(value, ref _res_index))
                {
                    _project_name = Path.GetFileNameWithoutExtension(value);
                    // The stored path points to the project copy named from the index the
                    // validator returned, while the configuration is read from the chosen file in
                    // the next step.
                    _project_path = Path.Combine(commonDefs.curr_project_dir, "res" + _res_index.ToString() + ".site");

                    LoadCfg(value);
                    updateProperties();
                }
            }
        }

        [Browsable(false)]
        public int res_index
        {
            get { return _res_index; }
            set { _res_index = value; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(1)]
        public string project_path
        {
            get { return _project_path; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(2)]
        public string serial
        {
            get { return _serial; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(3)]
        public string public_ip
        {
            get { return _public_ip; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(4)]
        public string private_ip
        {
            get { return _private_ip; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(5)]
        public int port
        {
            get { return _port; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(6)]
        public bool cloud_enabled
        {
            get { return _cloud_enabled; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(7)]
        public bool cloud_automatic_connection
        {
            get { return _cloud_automatic_connection; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(8)]
        public SysCloudConnectionPolicy connection_policy
        {
            get { return _connection_policy; }
        }

        /// <summary>
        /// Shown read-only whenever a project is loaded.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(9)]
        public string client_code
        {
            get
            {
                return _client_code;
            }
        }





        /// <summary>
        /// Changing the override flag or type immediately recomputes which dependent override
        /// fields the grid shows.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(21)]
        public bool override_connection
        {
            get { return _override_connection; }
            set
            {
                _override_connection = value;
                updateProperties();
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(22)]
        public OverrideType override_type
        {
            get { return _override_type; }
            set
            {
                _override_type = value;
                updateProperties();
            }
        }

        [Browsable(false)]
        [PropertyOrder(23)]
        public SysCloudConnectionPolicy override_policy
        {
            get { return _override_policy; }
            set { _override_policy = value; }
        }

        [Browsable(false)]
        [PropertyOrder(23)]
        public string override_ip
        {
            get { return _override_ip; }
            set { _override_ip = value; }
        }

        [Browsable(false)]
        [PropertyOrder(24)]
        public int override_port
        {
            get { return _override_port; }
            set { _override_port = value; }
        }



        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public TreeNode proline_multisite
        {
            get { return _proline_multisite; }
            set { _proline_multisite = value; }
        }

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public TreeNode trendline_multisite
        {
            get { return _trendline_multisite; }
            set { _trendline_multisite = value; }
        }

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public XmlDocument project_doc
        {
            get { return _project_doc; }
            set { _project_doc = value; }
        }

        /// <summary>
        /// Loads a site archive. The steps run in a required order: read `cfg_server.xml`, parse
        /// it, clear derived state, extract files, register types, parse the System node, build the
        /// trees, then pick connection defaults. `InitAvailableObjects` must precede the tree
        /// builders because they look up types and icons it registers. `InitSysObject` must precede
        /// `CheckCloud` because it reads the cloud flag.
        /// </summary>
        public void LoadCfg(string filePath)
        {
            ExtractContent(filePath);

            // If the archive has no `cfg_server.xml` and no earlier content was loaded, nothing
            // else happens and the previous trees are kept.
            if (_project_content != null)
            {
                Stream stream = _project_content;
                _project_doc = new XmlDocument();

                _project_doc.Load(stream);
                // Cleared after the document is parsed so that a parse exception leaves the old
                // trees in place.
                ClearMultiSite();

                string multiSiteFolder = Path.Combine(commonDefs.curr_project_dir, "MultiSite");
                if (!Directory.Exists(multiSiteFolder))
                {
                    Directory.CreateDirectory(multiSiteFolder);
                }
                string site_dir = Path.Combine(multiSiteFolder, this.site_name);

                Directory.CreateDirectory(site_dir);

                // Files are extracted from the archive at `project_path`, the project's own copy,
                // using the same import password as `ExtractContent`.
                using (ZipFile zip = new ZipFile(this.project_path))
                {
                    zip.Password = StaticRes.ImportDefaultPassword;
                    // The trailing separator makes the prefix test exact: for folder
                    // `MultiSite/A`, an entry resolving into `MultiSite/A2` does not match
                    // `MultiSite/A/`.
                    string siteDirFull = Path.GetFullPath(site_dir);
                    if (!siteDirFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        siteDirFull += Path.DirectorySeparatorChar;
                    }
                    foreach (ZipEntry entry in zip)
                    {
                        if (!IsEntryInsideFolder(siteDirFull, entry.FileName))
                        {
                            continue;
                        }
                        // Existing files with the same name are replaced without prompting.
                        entry.ExtractWithPassword(site_dir, ExtractExistingFileAction.OverwriteSilently, StaticRes.ImportDefaultPassword);
                    }
                }

                InitAvailableObjects();
                InitSysObject();

                InitProline();
                InitTrendline();

                // Runs last because it depends on `_cloud_enabled`, which `InitSysObject` set from
                // the System node.
                CheckCloud();
            }
        }

        /// <summary>
        /// Returns true only when `entryName`, combined with the folder and normalised by
        /// `GetFullPath`, still starts with that folder, ignoring case. Example: `x/y.xml` resolves
        /// under the folder and is kept, while `../B/z` resolves to a sibling folder and is
        /// rejected. Empty names are rejected.
        /// </summary>
        private static bool IsEntryInsideFolder(string folderFull, string entryName)
        {
            if (string.IsNullOrEmpty(entryName))
                return false;
            string target = Path.GetFullPath(Path.Combine(folderFull, entryName));
            return target.StartsWith(folderFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Searches for an entry named exactly `cfg_server.xml` at the archive root. The comparison
        /// is case-sensitive. It reads the whole entry as text into a fresh memory stream and stops
        /// at the first match.
        /// </summary>
        private void ExtractContent(string filePath)
        {
            using (ZipFile zip = Ionic.Zip.ZipFile.Read(filePath))
            {
                foreach (ZipEntry e in zip)
                {
                    if (e.FileName == "cfg_server.xml")
                    {
                        // The import password is passed per entry so encrypted entries can be
                        // read.
                        StreamReader read = new StreamReader(e.OpenReader(StaticRes.ImportDefaultPassword));
                        string contents = read.ReadToEnd();
                        _project_content = Utilities.GenerateStreamFromString(contents);
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Sets override defaults from the site's cloud flag. A cloud-enabled site gets no override
        /// and type Cloud; otherwise the override is on, the type is Direct and the override IP
        /// starts as the site's public IP.
        /// </summary>
        private void CheckCloud()
        {
            _override_connection = !cloud_enabled;
            _override_ip = _public_ip;
            _override_type = cloud_enabled ? OverrideType.Cloud : OverrideType.Direct;
        }

        /// <summary>
        /// Parses the System section while global multi-site flags in `commonDefs` describe which
        /// site is loading. Those flags are cleared afterwards.
        /// </summary>
        private void InitSysObject()
        {
            Hashtable sysAvailableObjects = GetSystemAvailableObjectsType();
            // These globals stay set only for the duration of this method.
            commonDefs.multisiteEnabled = true;
            commonDefs.commandDescsMultiSite = this.commandDescs;
            commonDefs.currentLoadingMultisiteName = this._project_name;
            commonDefs.currentLoadingMultisiteIndex = this._index;
            // Any exception stops parsing and is discarded. The serial, IPs and cloud settings
            // read before the failure are kept, and the globals below are still reset.
            try
            {
                // Only the first System node is used. Its attributes are read first, then the node
                // itself and each child are turned into mibera.
                foreach (XmlNode sysNode in project_doc.DocumentElement.ChildNodes)
                {
                    if (sysNode.Name == "System")
                    {
                        XmlElement sysNode_el = (XmlElement)sysNode;

                        // Port defaults to 7550 and the cloud flags default to false when the
                        // attributes are absent.
                        sysNode_el.GetAttributeAsString("server_serial", out _serial);
                        sysNode_el.GetAttributeAsString("IP_addr", out _public_ip);
                        sysNode_el.GetAttributeAsString("local_IP_addr", out _private_ip);
                        sysNode_el.GetAttributeAsInt("ext_addr_port", out _port, 7550);
                        _cloud_enabled = sysNode_el.GetAttributeAsBoolean("use_cloud", false);
                        _cloud_automatic_connection = sysNode_el.GetAttributeAsBoolean("auto_auth", false);
                        _connection_policy = sysNode_el.GetAttributeAsEnum<SysCloudConnectionPolicy>("connection_policy", SysCloudConnectionPolicy.LocalAndCloud);
                        // A plain `cloud_pass` attribute takes precedence; `cloud_pass_encrypted`
                        // is read through `PasswordProperty.Unbox` only when the plain one is
                        // missing. With neither attribute, the previous password is kept.
                        if (sysNode.Attributes["cloud_pass"] == null)
                        {
                            if (sysNode.Attributes["cloud_pass_encrypted"] != null)
                            {
                                _cloud_password = PasswordProperty.Unbox(sysNode.Attributes["cloud_pass_encrypted"].Value);
                            }
                        }
                        else
                            _cloud_password = sysNode.Attributes["cloud_pass"].Value;

                        // The System node itself is passed first; its `Name` matches the `SysComp`
                        // entry only if that resource string equals "System".
                        ElaborateSysObject(sysNode, sysAvailableObjects);

                        foreach (XmlNode child_sysNode in sysNode.ChildNodes)
                        {
                            ElaborateSysObject(child_sysNode, sysAvailableObjects);
                        }
                        break;
                    }
                }
            }
            catch
            {
            }

            // Reset in reverse order of setting, so no later load sees this site's name or index.
            commonDefs.currentLoadingMultisiteIndex = -1;
            commonDefs.currentLoadingMultisiteName = null;
            commonDefs.multisiteEnabled = false;
        }

        /// <summary>
        /// Builds a table from resource display name to an object array whose first element is the
        /// `Type`. The `SysComp` entry also carries its description and three empty strings. Other
        /// entries carry only the type.
        /// </summary>
        private Hashtable GetSystemAvailableObjectsType()
        {
            Assembly ProjSysAssembly = Assembly.GetAssembly(typeof(SysGenericObj));

            ResourceManager sysRs = new ResourceManager("sysComponents.Resources.SysComp", ProjSysAssembly);
            ResourceSet set = sysRs.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true);
            IDictionaryEnumerator sysEnumerator = set.GetEnumerator();

            Hashtable sysAvailableObjects = new Hashtable();

            sysAvailableObjects.Add(
                        sysRs.GetString("object_name_in_html"),
                        new object[] { typeof(SysComp), sysRs.GetString(@"object_description"), "", "", "" });

            // Only types whose direct base type is `SysGenericObj` are considered. Deeper
            // subclasses are not.
            foreach (Type t in ProjSysAssembly.GetExportedTypes())
            {
                if (t.BaseType == typeof(SysGenericObj))
                {
                    // Each such type must carry a `UIComponentPriority` attribute, or indexing
                    // `[0]` throws. Types with `showInMenu` false are left out.
                    if (((UIComponentPriority)t.GetCustomAttributes(typeof(UIComponentPriority), false)[0]).showInMenu == false)
                        continue;

                    ResourceManager rm = new ResourceManager(t.Namespace + ".Resources." + t.Name, ProjSysAssembly);

                    // `Hashtable.Add` throws if two types share the same `object_name_in_html`
                    // string.
                    sysAvailableObjects.Add(
                        rm.GetString("object_name_in_html"),
                        new object[] { t });
                }
            }
            return sysAvailableObjects;

        }

        /// <summary>
        /// Creates and initialises one system object for an XML node whose element name is a key of
        /// `availableSysTypes`. Nodes with any other name are ignored.
        /// </summary>
        private void ElaborateSysObject(XmlNode systemNode, Hashtable availableSysTypes)
        {
            object[] sysObjAvailInfo = (object[])availableSysTypes[systemNode.Name];

            if (sysObjAvailInfo != null)
            {
                // Built through the parameterless constructor; `GetNewObject` yields null if that
                // fails.
                SysGenericObj sysObj = (SysGenericObj)GetNewObject((Type)sysObjAvailInfo[0]);
                // Mibera for this site read their files from MultiSite/<site_name> next to
                // the project file.
                string data_folder = Path.Combine(
                    Path.GetDirectoryName(project), 
                    "MultiSite", 
                    site_name);

                // The page-property and refresh callbacks are no-op lambdas and the other
                // dependencies are null, so only the data folder and the XML drive initialisation.
                sysObj.initWithDelegate(
                    new d_setPageProperty((x, y, z, w) => { return; }),
                    new d_setPagePropertyByGuid((x, y, z, w) => { return; }),
                    new d_Refresh(() => { return; }), null, null, null, null, null, null, null, null, data_folder, false);

                sysObj.init(systemNode, data_folder);
            }
        }

        /// <summary>
        /// Recreates the icon list and fills `availableMultiSiteTypes` from every exported subclass
        /// of `UIMultiSite` in that class's assembly. The three container types get icons under
        /// their full type names. `AddSiteNodes` and `AddMultiSiteObjectFromXml` depend on these
        /// keys.
        /// </summary>
        private void InitAvailableObjects()
        {
            multiSiteTreeView = new ImageList();
            Assembly ps = Assembly.GetAssembly(typeof(UIMultiSite));

            // The on and off icons are chosen per Function node from its `active` attribute.
            multiSiteTreeView.Images.Add("function_on", sysComponents.Properties.Resources.function_on);
            multiSiteTreeView.Images.Add("function_off", sysComponents.Properties.Resources.function_off);

            // FUNZIONE
            Type t = typeof(PaginaMultiSite);
            ResourceManager rm = new ResourceManager(t.Namespace + ".Resources." + t.Name, ps);
            multiSiteTreeView.Images.Add(t.FullName, (Image)rm.GetObject("default_img", System.Globalization.CultureInfo.InvariantCulture));


            // GRUPPO
            t = typeof(GroupMultiSite);
            rm = new ResourceManager(t.Namespace + ".Resources." + t.Name, ps);
            multiSiteTreeView.Images.Add(t.FullName, (Image)rm.GetObject("default_img", System.Globalization.CultureInfo.InvariantCulture));

            // POPUP
            t = typeof(PopupMultiSite);
            rm = new ResourceManager(t.Namespace + ".Resources." + t.Name, ps);
            multiSiteTreeView.Images.Add(t.FullName, (Image)rm.GetObject("default_img", System.Globalization.CultureInfo.InvariantCulture));


            // `IsSubclassOf` includes indirect subclasses, unlike the direct-base test in
            // `GetSystemAvailableObjectsType`.
            foreach (Type t1 in ps.GetExportedTypes())
            {
                if (t1.IsSubclassOf(typeof(UIMultiSite)))
                {
                    ResourceManager rm1 = new ResourceManager(t1.Namespace + ".Resources." + t1.Name, ps);
                    string object_name_in_html = rm1.GetString("object_name_in_html");
                    string object_description = rm1.GetString("object_description");
                    // `Hashtable.Add` throws on a duplicate display name; `ClearMultiSite` has
                    // already emptied the table on each load.
                    availableMultiSiteTypes.Add(object_name_in_html, new object[] { t1, object_description });

                    multiSiteTreeView.Images.Add(t1.FullName, (Image)rm1.GetObject("default_img", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Fills the Proline tree. Popups go under a "Popups" child added first, then the Functions
        /// section's children are added directly under the root.
        /// </summary>
        private void InitProline()
        {
            XmlNode fcNode = null, pcNode = null;

            // No `break`, so if a section name appears more than once, the last occurrence is
            // used.
            foreach (XmlNode a1 in _project_doc.DocumentElement.ChildNodes)
            {
                if (a1.Name == "Functions")
                {
                    fcNode = a1;
                }
                if (a1.Name == "Popups")
                {
                    pcNode = a1;
                }
            }

            if (pcNode != null)
            {
                TreeNode t1 = new TreeNode("Popups");
                t1.ImageIndex = multiSiteTreeView.Images.IndexOfKey(typeof(PopupMultiSite).FullName);
                t1.SelectedImageIndex = t1.ImageIndex;
                AddSiteNodes(pcNode, ref t1, false);
                _proline_multisite.Nodes.Add(t1);
            }

            if (fcNode != null)
            {
                AddSiteNodes(fcNode, ref _proline_multisite, false);
            }
        }

        /// <summary>
        /// Fills the Trendline tree from the first Devices section. The root node is first placed
        /// in a new TreeView that shares the image list of the main form's `trendLineTreeView`.
        /// That control must exist, or the cast result is null and reading `ImageList` throws.
        /// </summary>
        private void InitTrendline()
        {
            Control mainTrendLineTree;
            commonDefs.TryFindMainFormControlByName("trendLineTreeView", out mainTrendLineTree);
            TreeView mainTrendLineTreeView = (TreeView)mainTrendLineTree;
            TreeView trendLineTree = new TreeView();
            trendLineTree.ImageList = mainTrendLineTreeView.ImageList;
            trendLineTree.Nodes.Add(_trendline_multisite);

            XmlNode d1Node = null;

            // Unlike `InitProline`, the loop stops at the first matching section.
            foreach (XmlNode a1 in _project_doc.DocumentElement.ChildNodes)
            {
                if (a1.Name == "Devices")
                {
                    d1Node = a1;
                    break;
                }
            }

            if (d1Node != null)
            {
                AddSiteNodes(d1Node, ref _trendline_multisite, true);
            }
        }

        /// <summary>
        /// Shows the site fields only after a project is loaded and hides fields that depend on a
        /// disabled option. Example: with a project, cloud enabled and automatic connection off,
        /// `cloud_automatic_connection` is shown but `connection_policy` is hidden. The override
        /// flag and type are read-only unless the site has cloud enabled.
        /// </summary>
        public void updateProperties()
        {
            var project_not_empty = !string.IsNullOrEmpty(_project_path);
            SetPropertyVisibility("project_path", project_not_empty);
            SetPropertyVisibility("serial", project_not_empty);
            SetPropertyVisibility("public_ip", project_not_empty);
            SetPropertyVisibility("private_ip", project_not_empty);
            SetPropertyVisibility("port", project_not_empty);
            SetPropertyVisibility("cloud_enabled", project_not_empty);
            SetPropertyVisibility("cloud_automatic_connection", project_not_empty && cloud_enabled);
            SetPropertyVisibility("connection_policy", project_not_empty && cloud_enabled && cloud_automatic_connection);
            SetPropertyVisibility("client_code", project_not_empty);

            

            SetPropertyVisibility("override_connection", project_not_empty);
            // The policy applies only to Cloud overrides; IP and port apply only to Direct
            // overrides.
            SetPropertyVisibility("override_type", project_not_empty && _override_connection);
            SetPropertyVisibility("override_policy", project_not_empty && _override_connection && _override_type== OverrideType.Cloud);
            SetPropertyVisibility("override_ip", project_not_empty && _override_connection && _override_type==OverrideType.Direct);
            SetPropertyVisibility("override_port", project_not_empty && _override_connection && _override_type==OverrideType.Direct);

            SetPropertyReadOnly("override_connection", !cloud_enabled);
            SetPropertyReadOnly("override_type", !cloud_enabled);
        }

        /// <summary>
        /// Writes the editor-side attributes that `init` reads back.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("res_index", _res_index.ToString());
            // With a resource index, the path is recomputed from the current project directory
            // rather than stored verbatim.
            node.SetAttribute("project_path", _res_index != -1 ? Path.Combine(commonDefs.curr_project_dir, "res" + _res_index.ToString() + ".site") : _project_path);
            node.SetAttribute("project_name", _project_name);
            node.SetAttribute("client_code", _client_code);
            node.SetAttribute("override_connection", _override_connection ? "1" : "0");
            node.SetAttribute("override_type", ((int)_override_type).ToString());
            node.SetAttribute("override_ip", _override_ip);
            node.SetAttribute("override_port", _override_port.ToString());
            node.SetAttribute("override_policy", ((int)_override_policy).ToString());
        }
        /// <summary>
        /// Writes the full site description, including the values parsed from the System node and
        /// the communication-object tables.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("project_name", _project_name);
            node.SetAttribute("client_code", _client_code);
            node.SetAttribute("serial", _serial);
            node.SetAttribute("public_ip", _public_ip);
            node.SetAttribute("private_ip", _private_ip);
            node.SetAttribute("port", _port.ToString());
            node.SetAttribute("cloud_enabled", _cloud_enabled ? "1" : "0");
            node.SetAttribute("cloud_automatic_connection", _cloud_automatic_connection ? "1" : "0");
            node.SetAttribute("connection_policy", ((int)_connection_policy).ToString());
            // The password is written only as the result of `Utilities.MD5c`, and is omitted
            // entirely when empty.
            if (!string.IsNullOrEmpty(_cloud_password))
                node.SetAttribute("cloud_pass", Utils.Utilities.MD5c(_cloud_password));

            node.SetAttribute("override_connection", _override_connection ? "1" : "0");
            node.SetAttribute("override_type", ((int)_override_type).ToString());
            node.SetAttribute("override_ip", _override_ip);
            node.SetAttribute("override_port", _override_port.ToString());
            node.SetAttribute("override_policy", ((int)_override_policy).ToString());

            if (this._main_comm_object != null)
            {
                node.SetAttribute("main_comm_object", this._main_comm_object._index.ToString());
            }

            this.updateNodeCommObjs(ref node);
        }

        /// <summary>
        /// Serialises each conversion table as Base64 of consecutive 8-byte records: the 4-byte key
        /// followed by the 4-byte `_index` of the mapped object, in the machine's byte order.
        /// Example: 3 entries give 24 bytes, which is 32 Base64 characters; an empty table writes
        /// an empty string.
        /// </summary>
        private void updateNodeCommObjs(ref XmlElement node)
        {
            byte[] outdata = new byte[fromMainToSubConvTable.Count * 2 * 4];
            int ind = 0;

            foreach (KeyValuePair<int, CommunicationObject> kvp in fromMainToSubConvTable)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(kvp.Key), 0, outdata, ind, 4);
                Buffer.BlockCopy(BitConverter.GetBytes(kvp.Value._index), 0, outdata, ind + 4, 4);
                // `4 << 1` is 8, the size of one key/index record.
                ind += (4 << 1);
            }

            node.SetAttribute("main_to_sub", Convert.ToBase64String(outdata));

            outdata = new byte[fromSubToMainConvTable.Count * 2 * 4];
            ind = 0;

            foreach (KeyValuePair<int, CommunicationObject> kvp in fromSubToMainConvTable)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(kvp.Key), 0, outdata, ind, 4);
                Buffer.BlockCopy(BitConverter.GetBytes(kvp.Value._index), 0, outdata, ind + 4, 4);
                ind += (4 << 1);
            }

            node.SetAttribute("sub_to_main", Convert.ToBase64String(outdata));
        }

        /// <summary>
        /// Copies the identity, override and System values. The document, guid map and command
        /// descriptions are assigned by reference, so the clone and the source share them and a
        /// change through one is seen by the other.
        /// </summary>
        public ElrivexMultiSite Clone()
        {
            ElrivexMultiSite ret = (ElrivexMultiSite)base.Clone();

            ret._index = _index;
            ret._res_index = _res_index;
            ret._parent = _parent;

            ret._project_path = _project_path;
            ret._project_name = _project_name;
            ret._project_doc = _project_doc;

            ret._client_code = _client_code;
            ret._override_connection = _override_connection;
            ret._override_type = _override_type;
            ret._override_ip = _override_ip;
            ret._override_port = _override_port;

            ret._serial = _serial;
            ret._public_ip = _public_ip;
            ret._private_ip = _private_ip;
            ret._port = _port;
            ret._cloud_enabled = _cloud_enabled;
            ret._cloud_automatic_connection = _cloud_automatic_connection;
            ret._connection_policy = _connection_policy;
            ret._cloud_password = _cloud_password;

            ret.multisiteObjByGuid = multisiteObjByGuid;
            ret.commandDescs = commandDescs;
            return ret;
        }

        /// <summary>
        /// Recursively turns each child element of `inXmlNode` into a TreeNode under `refNode`.
        /// `trs` and `UIGroupParameters` elements are skipped, and unknown default-case elements
        /// are skipped before they are added. Attributes read with `.Value` must exist and `index`
        /// must parse as an integer, or the call throws.
        /// </summary>
        public void AddSiteNodes(XmlNode inXmlNode, ref TreeNode refNode, bool isTrendLine)
        {
            XmlNode subXmlNode;
            TreeNode cNode = new TreeNode();
            XmlNodeList subItems;
            int j = 0;
            if (inXmlNode.HasChildNodes)
            {
                subItems = inXmlNode.ChildNodes;
                j = 0;
                for (j = 0; j <= subItems.Count - 1; j++)
                {
                    if (subItems[j].Name == "trs" || subItems[j].Name == "UIGroupParameters")
                        continue;
                    subXmlNode = inXmlNode.ChildNodes[j];
                    cNode = new TreeNode(subXmlNode.Name);
                    // Function nodes become `DeviceMultiSite` objects in the Trendline tree and
                    // `FunctionMultiSite` objects in the Proline tree. Both share the
                    // `FunctionBaseMultiSite` init signature.
                    switch (subXmlNode.Name.ToString())
                    {
                        case "Function":
                            FunctionBaseMultiSite controlli;

                            if (isTrendLine)
                            {
                                controlli = new DeviceMultiSite();
                            }
                            else
                            {
                                controlli = new FunctionMultiSite();
                            }

                            String label5 = subXmlNode.Attributes["label"].Value;
                            String guid5 = subXmlNode.Attributes["guid"].Value;
                            // Only the exact value "1" counts as active; this picks the
                            // `function_on` or `function_off` icon.
                            bool activeValue = subXmlNode.Attributes["active"].Value == "1" ? true : false;
                            int index5 = int.Parse(subXmlNode.Attributes["index"].Value);

                            controlli.init(label5, index5, guid5);
                            
                            cNode.Text = label5;
                            cNode.Tag = controlli;

                            if (activeValue)
                                cNode.ImageIndex = multiSiteTreeView.Images.IndexOfKey("function_on");
                            else
                                cNode.ImageIndex = multiSiteTreeView.Images.IndexOfKey("function_off");
                            cNode.SelectedImageIndex = cNode.ImageIndex;

                            AddSiteNodes(subXmlNode, ref cNode, isTrendLine);
                            break;

                        case "Page":
                            PaginaMultiSite pagina = new PaginaMultiSite();
                            // A missing label gives the text "Page - ". The page's owner name
                            // comes from the enclosing element's `label`, which must exist.
                            cNode.Text = "Page - " + (subXmlNode.Attributes["label"]==null ? null : subXmlNode.Attributes["label"].Value);
                            String parentName = inXmlNode.Attributes["label"].Value;
                            String label = subXmlNode.Attributes["label"]?.Value;
                            String guid = subXmlNode.Attributes["guid"].Value;
                            int index = int.Parse(subXmlNode.Attributes["index"].Value);
                            pagina.init(label, index, guid, parentName);
                            cNode.Tag = pagina;
                            cNode.Name = pagina.guid;
                            cNode.ImageIndex = multiSiteTreeView.Images.IndexOfKey(typeof(PaginaMultiSite).FullName);
                            cNode.SelectedImageIndex = cNode.ImageIndex;
                            AddSiteNodes(subXmlNode, ref cNode, isTrendLine);
                            break;
                        case "UIGroup":
                            GroupMultiSite gruppo = new GroupMultiSite();
                            String parentName2 = inXmlNode.Attributes["label"].Value;
                            String name = subXmlNode.Attributes["name"].Value;
                            String guid2 = subXmlNode.Attributes["guid"].Value;                           

                            gruppo.init(name, guid2, parentName2);

                            cNode.Text = name;
                            cNode.Tag = gruppo;
                            cNode.ImageIndex = multiSiteTreeView.Images.IndexOfKey(typeof(GroupMultiSite).FullName);
                            cNode.SelectedImageIndex = cNode.ImageIndex;
                            AddSiteNodes(subXmlNode, ref cNode, isTrendLine);
                            break;
                        case "Popup":
                            PopupMultiSite popup = new PopupMultiSite();
                            String label3 = subXmlNode.Attributes["label"].Value;
                            String guid3 = subXmlNode.Attributes["guid"].Value;
                            int index3 = int.Parse(subXmlNode.Attributes["index"].Value);
                            popup.init(label3, index3, guid3);
                            cNode.Text = label3;
                            cNode.Tag = popup;
                            cNode.ImageIndex = multiSiteTreeView.Images.IndexOfKey(typeof(PopupMultiSite).FullName);
                            cNode.SelectedImageIndex = cNode.ImageIndex;
                            AddSiteNodes(subXmlNode, ref cNode, isTrendLine);
                            break;
                        default:

                            UIMultiSite uiContainer = null;

                            // `continue` here also skips the `Nodes.Add` below, so elements of
                            // unregistered types do not appear in the tree.
                            if (!availableMultiSiteTypes.ContainsKey(subXmlNode.Name))
                                continue;

                            cNode = new TreeNode(subXmlNode.Name);
                            cNode.Name = subXmlNode.Attributes["guid"].Value;
                            // `refNode` is passed as the container, so its `Tag` decides the
                            // context string built in `AddMultiSiteObjectFromXml`.
                            uiContainer = AddMultiSiteObjectFromXml(null, refNode, subXmlNode, cNode, null);

                            cNode.Tag = uiContainer;
                            AddSiteNodes(subXmlNode, ref cNode, isTrendLine);
                            break;
                    }
                    // The child is attached after its own subtree has been built.
                    refNode.Nodes.Add(cNode);
                }
            }
        }
        /// <summary>
        /// Invokes the public parameterless constructor and returns null if it is missing or
        /// throws.
        /// </summary>
        private static object GetNewObject(Type t)
        {
            try
            {
                return t.GetConstructor(new Type[] { }).Invoke(new object[] { });
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Creates the multi-site object registered under the XML element's name, labels and
        /// iconises its tree node, and registers the object by guid. It returns null for
        /// unregistered names or when the registered type is `FunctionBaseMultiSite`.
        /// `containerTreeNode.Tag` must be a `PaginaMultiSite`, a `PopupMultiSite` or a
        /// `GroupMultiSite`. Any other non-null tag fails the final cast.
        /// </summary>
        public UIMultiSite AddMultiSiteObjectFromXml(TreeNode groupTreeNode, TreeNode containerTreeNode, XmlNode xNode, TreeNode tNode, object uiGroupObject)
        {
            UIMultiSite ret =null ;
            object[] obj_infos = (object[])availableMultiSiteTypes[xNode.Name];

            if (obj_infos == null)
                return null;

            if((Type)obj_infos[0]==typeof(FunctionBaseMultiSite))
                return null;
            
            ret = (UIMultiSite)GetNewObject((Type)obj_infos[0]);
            // Node text is the type's description, " - ", and the label, for example "Lamp -
            // Kitchen" when those are the values.
            tNode.Text = (string)obj_infos[1] +" - " +xNode.Attributes["label"].Value;

            tNode.ImageIndex = multiSiteTreeView.Images.IndexOfKey(((Type)obj_infos[0]).FullName);
            tNode.SelectedImageIndex = tNode.ImageIndex;

            String label = xNode.Attributes["label"].Value;
            int index = int.Parse(xNode.Attributes["index"].Value);
            String guid = xNode.Attributes["guid"].Value;

            // The context string joins the container's parent name and its own name with " - ".
            if (containerTreeNode.Tag.GetType() == typeof(PaginaMultiSite))
            {
                PaginaMultiSite pagCont = (PaginaMultiSite)containerTreeNode.Tag;
                ret.init(label,index, guid, pagCont.parentName + " - " + pagCont.name, (XmlElement)xNode);
            }
            else if (containerTreeNode.Tag.GetType() == typeof(PopupMultiSite))
            {
                PopupMultiSite popCont = (PopupMultiSite)containerTreeNode.Tag;
                ret.init(label, index, guid, popCont.parentName + " - " + popCont.name, (XmlElement)xNode);
            }
            else
            {
                GroupMultiSite grpCont = (GroupMultiSite)containerTreeNode.Tag;
                ret.init(label, index, guid, grpCont.parentName + " - " + grpCont.name, (XmlElement)xNode);
            }

            tNode.Tag = ret;
            // Indexer assignment, so a duplicate guid overwrites the earlier object instead of
            // throwing.
            multisiteObjByGuid[ret.guid] = ret;

            return ret;
        }

        /// <summary>
        /// Returns the object already mapped to this key, or creates one of type `multiSiteIndex`
        /// and appends it to `comm_objects`. Its `_index` is the position `ArrayList.Add` returns.
        /// Example: a list of 5 items gives the new object index 5. Repeated calls with the same
        /// key return the same object.
        /// </summary>
        public CommunicationObject getCommObjFromSubToMain(int comm_obj_sub, ArrayList comm_objects)
        {
            if (fromSubToMainConvTable.ContainsKey(comm_obj_sub))
            {
                return fromSubToMainConvTable[comm_obj_sub];
            }
            else
            {
                CommunicationObject o = new CommunicationObject();
                o._type = CommunicationObject.ObjType.multiSiteIndex;
                o._index = comm_objects.Add(o);
                fromSubToMainConvTable[comm_obj_sub] = o;
                return o;
            }
        }

        /// <summary>
        /// Same lookup-or-create rule as `getCommObjFromSubToMain`, applied to the main-to-sub
        /// table.
        /// </summary>
        public CommunicationObject getCommObjFromMainToSub(int comm_obj_sub, ArrayList comm_objects)
        {
            if (fromMainToSubConvTable.ContainsKey(comm_obj_sub))
            {
                return fromMainToSubConvTable[comm_obj_sub];
            }
            else
            {
                CommunicationObject o = new CommunicationObject();
                o._type = CommunicationObject.ObjType.multiSiteIndex;
                o._index = comm_objects.Add(o);
                fromMainToSubConvTable[comm_obj_sub] = o;
                return o;
            }
        }
    }
}
