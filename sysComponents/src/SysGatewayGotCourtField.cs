/*
 * Holds one court field of a gateway, which is loaded from an XML element and written back to one,
 * and provides the property-grid dialog that edits a gateway's fields as a dictionary keyed by
 * each field's index. The same file holds the log manager. It loads four logging flags, its
 * categories and its event sources from its configuration node, and rewrites those XML children
 * whenever the grid replaces a collection. It also registers open-log commands and builds KNX
 * communication objects for event sources. Categories and sources get their parent set before init
 * runs. Field init also needs its parent in place, because it looks up the access control area
 * through that parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using commComponents;
using System.ComponentModel;
using UndoMethods;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Ionic.Zip;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Drawing.Design;
using System.Linq;
using Utils;
using Newtonsoft.Json.Linq;
using Svg;

namespace sysComponents
{
    public class SysGatewayGotCourtField
        : CollectibleObject
    {
        [JsonIgnore]
        public SysGatewayGotCourt _parent;
        string _name;
        int _index;
        SysAccessControlArea _access_control_area;
        string _id;

        public XmlElement XmlElement;

        public override string GetDefaultName() { return Resources.SysGatewayGotCourtField.default_name; }

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysGatewayGotCourt parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
            }
        }
        [Browsable(true)]
        [PropertyOrderAttribute(0)]
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }
        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set
            {
                _index = value;
            }
        }

        [Browsable(true)]
        [PropertyOrderAttribute(1)]
        public string id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        [Browsable(true)]
        [PropertyOrderAttribute(2)]
        [TypeConverter(typeof(UIAccessControlAreaConverter))]
        public SysAccessControlArea access_control_area
        {
            get { return _access_control_area; }
            set
            {
                _access_control_area = value;
            }
        }

        public SysGatewayGotCourtField()
        {
        }

        public void init(XmlNode node)
        {
            // The cast throws InvalidCastException if the node is not an element; the element is
            // kept so it stays reachable after loading.
            XmlElement = (XmlElement)node;

            _name = XmlElement.GetAttribute("label");
            // GetAttribute returns an empty string for a missing attribute, so a missing or
            // non-numeric index makes Int32.Parse throw FormatException and stops the load.
            _index = Int32.Parse(XmlElement.GetAttribute("index"));
            _id = XmlElement.GetAttribute("id");

            // The area is resolved only when area_index parses and parent is already set. It is
            // matched against the index of each area in the parent's gateway, and the first match
            // wins: area_index "3" picks the area whose index is 3. If nothing matches, the
            // property keeps its previous value.
            int area_index = -1;
            if (Int32.TryParse(XmlElement.GetAttribute("area_index"), out area_index))
            {
                if (parent != null)
                {
                    foreach (SysAccessControlArea acc_area in parent.access_control_gateway.areas.Values)
                    {
                        if (acc_area.index == area_index)
                        {
                            access_control_area = acc_area;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same attribute names init reads, so a node written here loads again through
        /// init; area_index is written only when an area is assigned.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("id", _id);
            if(access_control_area != null)
            {
                node.SetAttribute("area_index", access_control_area.index.ToString());
            }
        }

        /// <summary>
        /// Writes exactly the same attributes as updateNode.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("id", _id);
            if(access_control_area != null)
            {
                node.SetAttribute("area_index", access_control_area.index.ToString());
            }
        }
        private void UpdatePropertyGridVisibleItems()
        {
            
        }

        public SysGatewayGotCourtField Clone()
        {
            // The copy is made by base.Clone, and parent is then assigned to it, so the clone
            // still reaches the same gateway and its areas.
            SysGatewayGotCourtField obj = (SysGatewayGotCourtField)base.Clone();

            obj.parent = this.parent;

            return obj;
        }
    }

    /// <summary>
    /// Modal editor behind the gateway's field collection, which returns either the untouched
    /// dictionary or a new one rebuilt from the dialog's list.
    /// </summary>
    public class SysGatewayGotCourtCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be the gateway and value its field dictionary; either cast
            // throws otherwise.
            SysGatewayGotCourt gotCourt  = (SysGatewayGotCourt)context.Instance;

            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.SetObjType(typeof(SysGatewayGotCourtField));
            editor.SetObjParent(gotCourt);

            Dictionary<int, SysGatewayGotCourtField> values = (Dictionary<int, SysGatewayGotCourtField>)value;

            editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            editor.max_elements = 10;


            // Copying happens between a save and a restore of the undo manager's stack condition,
            // and a second pair brackets populating and showing the dialog; each save must keep
            // its matching restore.
            UndoRedoManager.Instance().saveStackCondition();

            editor.my_list = new System.Collections.Generic.List<SysGatewayGotCourtField>();

            // The dialog works on clones, so cancelling leaves the stored fields and their objects
            // as they were.
            foreach (SysGatewayGotCourtField tempField in values.Values)
            {
                SysGatewayGotCourtField rp = tempField.Clone();
                editor.my_list.Add(rp);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            editor.Populate();

            editor.Text = Resources.SysGatewayGotCourtField.editor_title;

            // Without an access control gateway the dialog is never shown; a message is displayed
            // and the original value is returned.
            if(gotCourt.access_control_gateway != null)
            {
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    // On OK a fresh dictionary is keyed by each edited field's index, for example
                    // fields with indexes 0 and 1 give keys 0 and 1; two fields sharing an index
                    // make Add throw ArgumentException.
                    values = new Dictionary<int, SysGatewayGotCourtField>();
                    foreach (SysGatewayGotCourtField new_obj in editor.my_list)
                    {
                        values.Add(new_obj.index, new_obj);
                    }
                    value = values;
                }
            }
            else
            {
                MessageBox.Show(commonDefs.main_form, "Select access control gateway");
            }
            UndoRedoManager.Instance().restoreStackCondition();
            // Returns the original reference unless the dialog closed with OK.
            return value;
        }

        /// <summary>
        /// Supplies the dialog's label for each entry: the field's name when it is neither null nor
        /// empty, otherwise the resource fallback text.
        /// </summary>
        public string getTextForObject(System.Object obj)
        {
            SysGatewayGotCourtField gotField = (SysGatewayGotCourtField)obj;
            {
                if (gotField.name != null && gotField.name != String.Empty)
                    return gotField.name;
            }
            return Resources.SysGatewayGotCourtField.name_field;
        }
    }

    /// <summary>
    /// Log manager component. Event sources are keyed by db_id and categories by index.
    /// </summary>
    [UIComponentPriority(2, 100)]
    public class SysLogManager : SysGenericObj
    {
        public CommunicationObject _main_comm_object;
        public Dictionary<string, SysLogEventSource> _sources;
        public Dictionary<int, SysLogCategory> _categories;
        /// <summary>
        /// Thirty seconds by default.
        /// </summary>
        public TimeSpan read_gap_limit = new TimeSpan(0, 0, 30);
        /// <summary>
        /// Each flag has a matching property whose setter also stores it on my_node as "1" or "0".
        /// </summary>
        bool _log_connection_events = true;
        bool _log_cloud_events = true;
        bool _log_access_control_events = true;
        bool _log_security_events = true;

        public SysLogManager()
        {
            _sources = new Dictionary<string, SysLogEventSource>();
            _categories = new Dictionary<int, SysLogCategory>();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            XmlElement my_el = (XmlElement)XmlCfg;

            // These attribute names are the same ones the flag properties write, so saved flags
            // load back here.
            _log_connection_events = my_el.GetAttributeAsBoolean("conn_ev", true/*this last parameter is the default if there's no attribute*/);
            _log_cloud_events = my_el.GetAttributeAsBoolean("cloud_ev", true /*this last parameter is the default if there's no attribute*/);
            _log_access_control_events = my_el.GetAttributeAsBoolean("access_ev", true /*this last parameter is the default if there's no attribute*/);
            _log_security_events = my_el.GetAttributeAsBoolean("sec_ev", true /*this last parameter is the default if there's no attribute*/);

            // Categories are added with Add, so two category elements with the same index throw
            // ArgumentException. Sources use the indexer instead, so a later source with a
            // repeated db_id replaces the earlier one.
            XmlNode categoriesNode = XmlCfg["categories"];
            if(categoriesNode != null)
            {
                XmlNodeList categoriesXml = categoriesNode.ChildNodes;
                foreach (XmlNode cNode in categoriesXml)
                {
                    if(cNode.Name == "category")
                    {
                        SysLogCategory newCategory = new SysLogCategory();
                        newCategory.parent = this;
                        newCategory.init(cNode);
                        _categories.Add(newCategory.index, newCategory);
                    }
                }
            }
            XmlNode sourcesNode = XmlCfg["eventsources"];
            if(sourcesNode != null)
            {
                XmlNodeList sourcesXml = sourcesNode.ChildNodes;
                foreach (XmlNode sNode in sourcesXml)
                {
                    if (sNode.Name == "source")
                    {
                        SysLogEventSource newSource = new SysLogEventSource();
                        newSource.parent = this;
                        newSource.init(sNode);
                        _sources[newSource.db_id] = newSource;
                    }
                }
            }
            // Outside the main project only the saved index of the main communication object is
            // restored, held in a new CommunicationObject with just _index set.
            if (!is_main_project)
            {
                int main_obj = -1;
                if (my_el.GetAttributeAsInt("main_comm_object", out main_obj, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_obj;
                }
            }

            // Runs last, once the flags, categories and sources are in place.
            base.generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Forwards the post-load step to every event source.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {
            foreach (SysLogEventSource source in _sources.Values)
            {
                source.updateAfterSystemLoadFinished();
            }
        }

        /// <summary>
        /// Stores the pointer from IndexOfKNXGroup in CollObjPtr and reports true when its
        /// collection is non-empty. IndexOfKNXGroup returns CollObjPtr as it stands, so the group
        /// string plays no part in the result.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            CollObjPtr = IndexOfKNXGroup(knxGroup);
            return (CollObjPtr.PointersCollection.Count > 0);
        }

        public override CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup)
        {
            return CollObjPtr;
        }

        /// <summary>
        /// Brings this object's tree node into view by switching to the tab that holds its tree and
        /// selecting the node. If a key pointer is set and found in the pointer collection, it then
        /// opens the editor of the grid's "variables" entry.
        /// </summary>
        public override void SelectObject()
        {
            if (tr_node != null)
            {
                (tr_node.TreeView.Parent.Parent as TabControl).SelectedTab = tr_node.TreeView.Parent as TabPage;
                tr_node.TreeView.Select();
                tr_node.TreeView.SelectedNode = tr_node;

                if (CollObjPtr.KeyObj != null)
                {
                    foreach (PointerItem iter in CollObjPtr.PointersCollection)
                    {
                        if (iter == CollObjPtr.KeyObj)
                        {
                            // The property grid is reached by climbing seven parent levels from
                            // the tree view, so the lookup depends on the form keeping that exact
                            // nesting.
                            PropertyGrid grid = tr_node.TreeView.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls.Find("propertyGrid1", true)[0] as PropertyGrid;
                            grid.Focus();
                            // Reads the grid's private gridView field and calls its non-public
                            // GetAllGridEntries through reflection, which relies on WinForms
                            // internals.
                            Object view = grid.GetType().GetField("gridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                            System.Windows.Forms.GridItemCollection gridItemcollection = (GridItemCollection)view.GetType().InvokeMember("GetAllGridEntries", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, view, null);
                            foreach (GridItem gridItem in gridItemcollection)
                            {
                                if (gridItem.PropertyDescriptor?.Name.ToString().ToUpper() == "variables".ToUpper())
                                {
                                    gridItem.Select();
                                    // Selecting the entry and sending F4 opens that grid item's
                                    // editor; the method returns at the first match.
                                    System.Windows.Forms.SendKeys.SendWait("{F4}");
                                    return;
                                }
                            }
                            // Reached only when no entry named "variables" exists; the key pointer
                            // is cleared.
                            CollObjPtr.KeyObj = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every command description whose key contains this object's HTML name.
        /// </summary>
        public override void removeCommandDescs()
        {
            string strHtmlName = getHtmlName();

            // The matching keys are copied to a list first, because removing entries while
            // enumerating the dictionary itself would throw.
            List<string> keys = commonDefs.commandDescs.Where(kv => kv.Key.Contains(strHtmlName)).Select(kv => kv.Key).ToList();
            foreach (string key in keys)
            {
                commonDefs.commandDescs.Remove(key);
            }

            return;
        }

        public override void generateCommandDescs()
        {
            // Existing descriptions are removed first, so regenerating does not register the same
            // commands twice.
            removeCommandDescs();

            string area_name_html = getHtmlName();
            new GenericCommandDesc("openLog", name + "-" + Resources.SysLogManager.openLogCommandDesc, 0, null, null, area_name_html, index, this, 8535, 10, 35, 0, null, null, null, null).addCommandToSystem();
            new GenericCommandDesc("openLogClientSpecific", name + "-" + Resources.SysLogManager.openLogCommandClientSpecificDesc, 0, null, null, area_name_html, index, this, 8537, 10, 35, 1, null, null, null, null).addCommandToSystem();
            // The two category variants declare one parameter, described as the category index.
            new GenericCommandDesc("openLogAtCategory", name + "-" + Resources.SysLogManager.openLogAtCategoryCommandDesc, 1, new string[]{Resources.SysLogManager.openLogAtCategoryParam1Desc}, new string[]{"category index"}, area_name_html, index, this, 8536, 10, 35, 2, null, null, null, null).addCommandToSystem();
            new GenericCommandDesc("openLogAtCategoryClientSpecific", name + "-" + Resources.SysLogManager.openLogAtCategoryCommandClientSpecificDesc, 1, new string[] { Resources.SysLogManager.openLogAtCategoryParam1Desc }, new string[] { "category index" }, area_name_html, index, this, 8538, 10, 35, 3, null, null, null, null).addCommandToSystem();
            return;
        }

        /// <summary>
        /// Creates this manager's main output communication object, then creates one communication
        /// object per KNX-sourced event source. It returns false at the first group that cannot be
        /// mapped.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement master_el = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.Output;
            // ArrayList.Add returns the new item's position, which becomes the object's index.
            // That index is stored in main_comm_object so that init can restore it.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            master_el.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            foreach (SysLogEventSource source in _sources.Values)
            {
                CommunicationObject obj = null;
                // Only sources that take their value from KNX and have at least one group get an
                // object; any other source is skipped.
                if (source.val_source == SysLogEventValueSource.KNX && source.KNX_group != null && source.KNX_group.groups.Count > 0)
                {
                    // Value types not listed in the switch keep userStart.
                    CommunicationObject.ObjFunctionType obj_function = CommunicationObject.ObjFunctionType.userStart;
                    switch (source.val_type)
                    {
                        case SysLogValueType.bit: obj_function = CommunicationObject.ObjFunctionType.trigger; break;
                        case SysLogValueType.float_4byte: obj_function = CommunicationObject.ObjFunctionType.temp_value; break;
                        case SysLogValueType.HumidityPercentU8: obj_function = CommunicationObject.ObjFunctionType.humidity_value; break;
                        case SysLogValueType.ShutterU8: obj_function = CommunicationObject.ObjFunctionType.shutter_4_bits_value; break;
                        case SysLogValueType.BlindU8: obj_function = CommunicationObject.ObjFunctionType.blind_4_bits_value; break;
                        case SysLogValueType.WindspeedKmhPercentU8: obj_function = CommunicationObject.ObjFunctionType.wind_speed_value; break;
                        case SysLogValueType.SunPowerWM2PercentU8: obj_function = CommunicationObject.ObjFunctionType.sun_power_value; break;
                        case SysLogValueType.RainU8: obj_function = CommunicationObject.ObjFunctionType.rain; break;
                        case SysLogValueType.TimePeriodSec: obj_function = CommunicationObject.ObjFunctionType.int_16_bit; break;
                        case SysLogValueType.PowerActiveKW: obj_function = CommunicationObject.ObjFunctionType.electric_power; break;
                        case SysLogValueType.Count: obj_function = CommunicationObject.ObjFunctionType.consumption; break;
                        case SysLogValueType.DayTimeArray: obj_function = CommunicationObject.ObjFunctionType.day_time; break;
                    }
                    // The first group creates the object. The last argument is true when more
                    // groups follow, for example when a source has three groups.
                    obj = GenericComponent.KnxGroupIntoCommObjExt(this, source.KNX_group.groups[0].RawAddress, source.KNX_group.groups[0].ToString(), true, obj_function, comm_objects, ets_coll, null, (source.KNX_group.groups.Count > 1));
                    if (obj != null)
                    {
                        source._main_comm_obj = obj;
                    }
                    else
                    {
                        // Returns at once; objects already added to comm_objects stay there.
                        return false;
                    }
                    // Each remaining group is passed the first group's object and must come back
                    // as that same object, otherwise the whole call fails.
                    for (int i = 1; i < source.KNX_group.groups.Count; ++i)
                    {
                        if (GenericComponent.KnxGroupIntoCommObjExt(this, source.KNX_group.groups[i].RawAddress, source.KNX_group.groups[i].ToString(), true, obj_function, comm_objects, ets_coll, obj, true) != obj)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Rebuilds the eventsources child of the node from scratch, filling it with the server
        /// form of every source.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement master_el = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            XmlNode sources = oggetto["eventsources"];
            if (sources == null)
            {
                sources = doc.CreateElement("eventsources");
                oggetto.AppendChild(sources);
            }
            // XmlNode.RemoveAll drops all existing child nodes and attributes of the element
            // before the sources are written again.
            sources.RemoveAll();

            foreach (SysLogEventSource source in _sources.Values)
            {
                XmlElement el = doc.CreateElement("source");
                source.updateNodeForServer(ref el);
                sources.AppendChild(el);
            }

            return true;
        }

        //properties
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(31)]
        public bool log_connection_events
        {
            get { return _log_connection_events; }
            // Keeps the stored node in step with the field; it casts my_node and writes "1" or "0"
            // under the attribute init reads.
            set { _log_connection_events = value; ((XmlElement)my_node).SetAttribute("conn_ev", value ? "1" : "0"); }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(32)]
        public bool log_cloud_events
        {
            get { return _log_cloud_events; }
            set { _log_cloud_events = value; ((XmlElement)my_node).SetAttribute("cloud_ev", value ? "1" : "0"); }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(33)]
        public bool log_access_control_events
        {
            get { return _log_access_control_events; }
            set { _log_access_control_events = value; ((XmlElement)my_node).SetAttribute("access_ev", value ? "1" : "0"); }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(34)]
        public bool log_security_events
        {
            get { return _log_security_events; }
            set { _log_security_events = value; ((XmlElement)my_node).SetAttribute("sec_ev", value ? "1" : "0"); }
        }

        [Browsable(true)]
        [Editor(typeof(SysLogCategoryCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrderAttribute(50)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysLogCategory> categories
        {
            get { return _categories; }
            // Replaces the dictionary and, when a node exists, rebuilds the categories element
            // from the new values using the element names init reads, so the node loads back the
            // same set.
            set
            {
                _categories = value;
                if (this.my_node != null)
                {
                    XmlDocument doc = this.my_node.OwnerDocument;
                    XmlNode categories_node = this.my_node["categories"];
                    if (categories_node == null)
                    {
                        categories_node = doc.CreateElement("categories");
                        this.my_node.AppendChild(categories_node);
                    }
                    categories_node.RemoveAll();
                    foreach (SysLogCategory category in value.Values)
                    {
                        XmlElement el = doc.CreateElement("category");
                        category.updateNode(ref el);
                        categories_node.AppendChild(el);
                    }
                }
            }
        }

        [Browsable(true)]
        [Editor(typeof(SysLogEventSourceCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrderAttribute(51)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<string, SysLogEventSource> sources
        {
            get { return _sources; }
            // Same pattern as categories: rebuilds eventsources with each source's updateNode
            // output, keyed nowhere in XML, since init rekeys sources by db_id.
            set
            {
                _sources = value;
                if (this.my_node != null)
                {
                    XmlDocument doc = this.my_node.OwnerDocument;
                    XmlNode sources_node = my_node["eventsources"];
                    if (sources_node == null)
                    {
                        sources_node = doc.CreateElement("eventsources");
                        this.my_node.AppendChild(sources_node);
                    }
                    sources_node.RemoveAll();
                    foreach (SysLogEventSource source in value.Values)
                    {
                        XmlElement el = doc.CreateElement("source");
                        source.updateNode(ref el);
                        sources_node.AppendChild(el);
                    }
                }
            }
        }
    }
}
