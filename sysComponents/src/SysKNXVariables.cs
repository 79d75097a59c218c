/*
 * Keeps a list of KNX variables plus the settings for a write trigger, and copies every edited
 * value into the object's XML config node so the saved project always matches the property grid.
 * The init method rebuilds all state from that XML and gives each variable a unique storage id. In
 * a derived project it also reads back communication-object indices. generateCommunicationObj maps
 * the trigger groups and each variable's first group to communication objects.
 * generateCommunicationObjPost then writes the variables with those indices, so it has to run
 * after the first pass. HasKNXGroup stores search hits in CollObjPtr, and SelectObject later uses
 * them to open the matching grid editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Component that owns the KNX variable collection and the shared write trigger; the settings
    /// live both in fields and as attributes on my_node.
    /// </summary>
    [UIComponentPriority(1, 10, true, true)]
    public class SysKNXVariables : SysGenericObj
    {
        /// <summary>
        /// The list is created in the constructor so init can append to it; the setter swaps the
        /// whole list and rewrites its XML.
        /// </summary>
        private List<SysKNXVariable> _variables;
        private bool _write_trigger_from_knx;
        /// <summary>
        /// Set by init: parsed from the write_trigger_knx_group attribute, or an empty KnxReadGroup
        /// when that attribute is absent.
        /// </summary>
        private KnxReadGroup _write_trigger_knx_group;
        private SysLogicValueType _write_trigger_knx_type;
        private bool _write_trigger_timebased;
        /// <summary>
        /// Stays 300 when the config has no write_trigger_interval attribute, because init only
        /// assigns it when the attribute exists.
        /// </summary>
        private int _write_trigger_interval = 300;

        /// <summary>
        /// Set by generateCommunicationObj from the first trigger group; in a derived project init
        /// instead creates one that holds only the _index read from XML.
        /// </summary>
        public CommunicationObject _write_trigger_comm_obj;


        public SysKNXVariables()
        {
            _variables = new List<SysKNXVariable>();
        }

        [Browsable(true)]
        [Editor(typeof(SysKNXVariablesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(51)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysKNXVariable> variables
        {
            get
            {
                return _variables;
            }
            set
            {
                _variables = value;

                // With no node yet, the new list is kept only in memory.
                if (my_node != null)
                {
                    XmlDocument d = my_node.OwnerDocument;
                    XmlNode n = my_node["variables"];
                    if (n == null)
                    {
                        n = d.CreateElement("variables");
                        my_node.AppendChild(n);
                    }
                    // The old KNXVariable children are removed before the new list is appended, so
                    // entries that left the list do not stay in the XML.
                    n.RemoveAll();
                    foreach (SysKNXVariable v in value)
                    {
                        XmlElement node = d.CreateElement("KNXVariable");
                        // updateNode also gives the variable a fresh storage id when its id is
                        // null or empty, so writing can change the object.
                        v.updateNode(ref node);
                        n.AppendChild(node);
                    }
                }
            }
        }
        
        [Browsable(true)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [PropertyOrder(70)]
        public bool write_trigger_from_knx
        {
            get
            {
                return _write_trigger_from_knx;
            }
            set
            {
                // The attribute is stored as the bool's ToString text ("True"/"False"), which
                // init's case-insensitive check reads back as true or false.
                _write_trigger_from_knx = value;
                ((XmlElement)my_node).SetAttribute("write_trigger_from_knx", value.ToString());
                // Shows or hides the trigger group and type entries in the grid to match the new
                // flag.
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(71)]
        public KnxReadGroup write_trigger_knx_group
        {
            get
            {
                return _write_trigger_knx_group;
            }
            set
            {
                // Stored as the group's text form; init parses it back through the KnxReadGroup
                // string constructor.
                _write_trigger_knx_group = value;
                ((XmlElement)my_node).SetAttribute("write_trigger_knx_group", value.ToString());
            }
        }


        [Browsable(true)]
        [TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(72)]
        public SysLogicValueType write_trigger_knx_type
        {
            get
            {
                return _write_trigger_knx_type;
            }
            set
            {
                // Stored as the enum's integer so that int.Parse in init can restore it.
                _write_trigger_knx_type = value;
                ((XmlElement)my_node).SetAttribute("write_trigger_knx_type", ((int)value).ToString());
            }
        }


        [Browsable(true)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [PropertyOrder(73)]
        public bool write_trigger_timebased
        {
            get
            {
                return _write_trigger_timebased;
            }
            set
            {
                _write_trigger_timebased = value;
                ((XmlElement)my_node).SetAttribute("write_trigger_timebased", value.ToString());
                // Shows the interval entry only while time-based triggering is on.
                updatePropertyEditorWhenSelected();
            }
        }


        [Browsable(true)]
        [PropertyOrder(74)]
        public int write_trigger_interval
        {
            get
            {
                return _write_trigger_interval;
            }
            set
            {
                // No range check is made; any int, zero or negative included, is saved unchanged.
                _write_trigger_interval = value;
                ((XmlElement)my_node).SetAttribute("write_trigger_interval", value.ToString());
            }
        }


        /// <summary>
        /// Reads the trigger attributes with their defaults, then loads the variables and removes
        /// duplicate ids. In derived projects it restores the stored comm-object indices. It ends
        /// by building status and commands and refreshing grid visibility, in that order.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            //READ WRITE TRIGGER DATA
            XmlAttribute attr = XmlCfg.Attributes["write_trigger_from_knx"];
            if (attr != null)
            {
                // "TRUE" or "true" gives true, as does "1"; "0", "yes" or an empty value give
                // false.
                _write_trigger_from_knx = (attr.Value.ToUpper() == bool.TrueString.ToUpper() || attr.Value == "1");
            }
            else
            {
                _write_trigger_from_knx = false;
            }
            if (XmlCfg.Attributes["write_trigger_knx_type"] != null)
            {
                // int.Parse throws on a non-numeric value, which aborts the rest of init.
                _write_trigger_knx_type = (SysLogicValueType)int.Parse(XmlCfg.Attributes["write_trigger_knx_type"].Value);
            }
            else
            {
                // With no attribute the type falls back to SysLogicValueType.all.
                _write_trigger_knx_type = SysLogicValueType.all;
            }
            if (XmlCfg.Attributes["write_trigger_knx_group"] != null)
            {
                _write_trigger_knx_group = new KnxReadGroup(true, XmlCfg.Attributes["write_trigger_knx_group"].Value, null, null);
            }
            else
            {
                _write_trigger_knx_group = new KnxReadGroup(true);
            }
            // Reuses the attr variable for the second flag, which is parsed by the same
            // true-or-"1" rule.
            attr = XmlCfg.Attributes["write_trigger_timebased"];
            if (attr != null)
            {
                _write_trigger_timebased = (attr.Value.ToUpper() == bool.TrueString.ToUpper() || attr.Value == "1");
            }
            else
            {
                _write_trigger_timebased = false;
            }
            if (XmlCfg.Attributes["write_trigger_interval"] != null)
            {
                // When this attribute is missing, the field keeps its previous value, which is 300
                // for a new object.
                _write_trigger_interval = int.Parse(XmlCfg.Attributes["write_trigger_interval"].Value);
            }

            XmlNode vars = XmlCfg["variables"];
            if (vars != null)
            {
                // Maps each storage id seen so far in this load to its variable, so a repeated id
                // can be spotted.
                Dictionary<string, SysKNXVariable> existing_ids = new Dictionary<string, SysKNXVariable>();
                bool update_node = false;
                foreach (XmlNode v in vars.ChildNodes)
                {
                    if (v.Name == "KNXVariable")
                    {
                        // Reset for each variable so that only a variable whose id was replaced
                        // rewrites its XML element.
                        update_node = false;
                        SysKNXVariable var = new SysKNXVariable();
                        var.init(v);
                        // Only derived projects keep the main_comm_obj index; the main project
                        // gets it from generateCommunicationObj.
                        if (!is_main_project)
                        {
                            //find main_comm_obj in node
                            var.readMainCommObjFromXml(v);
                        }
                        // A loop rather than a single check, because a freshly generated id could
                        // itself collide. Example: two elements both with storage_id "A" — the
                        // first keeps "A" and the second gets a new id.
                        while (existing_ids.ContainsKey(var._storage_id))
                        {
                            var._storage_id = Utilities.GenerateId();
                            update_node = true;
                        }

                        existing_ids.Add(var._storage_id, var);
                        _variables.Add(var);
                        // Writes the replaced id back into the source element, so the next load
                        // sees unique ids.
                        if (update_node)
                        {
                            XmlElement in_node = v as XmlElement;
                            var.updateNode(ref in_node);
                        }
                    }
                }
            }

            // Restores the trigger comm object from the write_trigger_comm_obj index that
            // generateCommunicationObj wrote; the attribute is ignored when it is absent or not an
            // integer.
            if (!is_main_project)
            {
                //find main comm objs
                int k = -1;
                if (Extensions.GetAttributeAsInt((XmlElement)XmlCfg, "write_trigger_comm_obj", out k))
                {
                    _write_trigger_comm_obj = new CommunicationObject();
                    _write_trigger_comm_obj._index = k;
                }

            }

            // Called only after the variables and trigger data are loaded.
            generateStatusAndCommandsAfterInit();

            // Applies the loaded trigger flags to the Browsable state of the dependent grid
            // entries.
            updatePropertyEditorWhenSelected();
        }
       

        /// <summary>
        /// The pointers found by IndexOfKNXGroup are kept in CollObjPtr for the search window.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Overwrites CollObjPtr on every call, even when nothing matches.
            CollObjPtr = IndexOfKNXGroup(knxGroup);
            // True when the trigger group or at least one variable uses the group.
            return CollObjPtr.PointersCollection.Count > 0;
        }

        /// <summary>
        /// Returns one pointer per match. Example: if the trigger group and two variables contain
        /// the address, the result holds three pointers, "Trigger KNX group" and the two variable
        /// names.
        /// </summary>
        public override CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup)
        {
            // One pointer for the trigger group and one for each variable that uses the group.
            CollectionEditorPlusItemPointer ptr = new CollectionEditorPlusItemPointer(this);
            if (_write_trigger_knx_group.hasKNXGroup(knxGroup))
            {
                ptr.PointersCollection.Add(new PointerItem("Trigger KNX group"));
            }
            foreach (SysKNXVariable c in variables)
            {
                // Each variable's whole KNX_group is checked, not just its first address.
                if (c.KNX_group.hasKNXGroup(knxGroup))
                {
                    ptr.PointersCollection.Add(new PointerItem(c.name));
                }
            }
            return ptr;
        }

        /// <summary>
        /// Brings this object's tree tab to the front and selects its tree node. If a search
        /// pointer is marked as the key object, it also finds the matching property-grid row and
        /// opens its editor with F4.
        /// </summary>
        public override void SelectObject()
        {
            // Without a tree node there is nothing to select, and the method does nothing.
            if (tr_node != null)
            {
                ((TabControl)tr_node.TreeView.Parent.Parent).SelectedTab = (TabPage)tr_node.TreeView.Parent;
                tr_node.TreeView.Select();
                tr_node.TreeView.SelectedNode = tr_node;//necessario perch il database potrebbe essere cambiato e va aggiornato il vecchio puntatore
                if (CollObjPtr.KeyObj != null)
                {
                    foreach (PointerItem pi in CollObjPtr.PointersCollection)
                    {
                        if (pi == CollObjPtr.KeyObj)
                        {                            
                            // Reaches the form through a fixed chain of parents above the tree
                            // view, so it depends on that exact control nesting and on a control
                            // named "propertyGrid1".
                            PropertyGrid grid = (PropertyGrid)((Form)((TabControl)tr_node.TreeView.Parent.Parent).Parent.Parent.Parent.Parent.Parent).Controls.Find("propertyGrid1", true)[0];
                            grid.Focus();

                            // Reads the PropertyGrid's non-public gridView field and
                            // GetAllGridEntries method by reflection, so it depends on WinForms
                            // internals.
                            object gridView = grid.GetType().GetField("gridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);                            
                            foreach (GridItem g in (GridItemCollection)gridView.GetType().InvokeMember("GetAllGridEntries", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, gridView, null))
                            {
                                // Compares the grid property name with the pointer's "type"
                                // property, read by reflection, without regard to case.
                                if (g.PropertyDescriptor?.Name.ToString().ToUpper() == pi.GetType().GetProperty("type").GetValue(pi, null).ToString().ToUpper())
                                {
                                    g.Select();
                                    // F4 opens the drop-down or editor of the selected grid row;
                                    // the method returns once the first match is handled.
                                    SendKeys.SendWait("{F4}");
                                    return;
                                }
                            }
                            // When no grid row matches, the key object is cleared so the next
                            // selection does not search again.
                            CollObjPtr.KeyObj = null;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Maps the trigger groups first and then each variable's first group to communication
        /// objects. It returns false only when the trigger's object cannot be created or an extra
        /// trigger group resolves to another object; then the variables are not processed.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement obj = oggetto as XmlElement;
            XmlDocument doc = oggetto.OwnerDocument;


            if (_write_trigger_from_knx)
            {                 
                //search for the communication object associated with the knx group

                if (_write_trigger_knx_group != null && _write_trigger_knx_group.groups.Count>0)
                {                  
                    // The first trigger group finds or creates the object as VAR_CO_STATUS; the
                    // last argument is true when more groups will be attached to it.
                    _write_trigger_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, _write_trigger_knx_group.groups[0].RawAddress, _write_trigger_knx_group.groups[0].ToString(),
                        true, CommunicationObject.ObjFunctionType.VAR_CO_STATUS, comm_objects, ets_coll, null, (_write_trigger_knx_group.groups.Count > 1));

                    //put in XML config file
                    if (_write_trigger_comm_obj != null)
                    {
                        // Saving the index lets init restore the trigger object in a derived
                        // project.
                        obj.SetAttribute("write_trigger_comm_obj", _write_trigger_comm_obj._index.ToString());
                    }
                    else
                    {
                        return false;
                    }


                    //if more groups are associated, assign also the other groups to this object
                    for (int i = 1; i < _write_trigger_knx_group.groups.Count; i++)
                    {                      
                        if (GenericComponent.KnxGroupIntoCommObjExt(this, _write_trigger_knx_group.groups[i].RawAddress, _write_trigger_knx_group.groups[i].ToString(),
                            true, CommunicationObject.ObjFunctionType.VAR_CO_STATUS, comm_objects, ets_coll, _write_trigger_comm_obj, true) != _write_trigger_comm_obj)
                        {
                            return false;                            
                        }
                    }
                }
            }




            // Only groups[0] of each variable is mapped; extra groups in a variable's KNX_group
            // get no object here.
            foreach (SysKNXVariable v in _variables)
            {
                CommunicationObject new_obj = null;
                // Skips variables whose group is missing, empty, or whose first address has empty
                // text.
                if (v.KNX_group != null && v.KNX_group.groups.Count > 0 && v.KNX_group.groups[0].ToString().Length > 0)
                {
                    switch (v.val_type)
                    {
                        // bit and any value type not listed below use the on_off function type.
                        case SysLogValueType.bit:
                        default:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.on_off,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.ACTIVATION:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.VAR_ACTIVATION,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.UInt_1byte:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value1byte,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.Int_1byte:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value1bytesigned,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.UInt_2byte:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value2byteunsigned,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.Int_2byte:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value2bytesigned,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.float_2byte:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value2byte,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.float_4byte:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value4byte,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.VALUE24BIT:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.VAR_BIT24,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        // VALUE2BIT maps to the same value1byte function type as UInt_1byte.
                        case SysLogValueType.VALUE2BIT:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value1byte,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.VALUE2BITENUM:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.VAR_VE2BIT,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.VALUE4BIT:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.VAR_VALUE4BIT,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.UInt_4byte:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value4byteunsigned,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.Int_4byte:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value4bytesigned,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                        case SysLogValueType.string14:
                            new_obj = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(),
                                                                                v._read_at_startup, CommunicationObject.ObjFunctionType.value14byte,
                                                                                comm_objects, ets_coll, null, false);
                            break;
                    }
                    // When no object comes back, _main_comm_obj keeps its earlier value, which may
                    // be the placeholder read by readMainCommObjFromXml.
                    if (new_obj != null)
                    {
                        v._main_comm_obj = new_obj;
                    }
                }
            }
            // Variables never cause a false result; only trigger mapping can.
            return true;
        }
       

        /// <summary>
        /// Flips the private Browsable field (named by commonDefs.BrowsableField) on the attribute
        /// objects returned by TypeDescriptor, then refreshes the editor so hidden rows appear or
        /// vanish.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attr = (BrowsableAttribute)props["write_trigger_knx_group"].Attributes[typeof(BrowsableAttribute)];
            FieldInfo fld = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            // The trigger group row is visible only while write_trigger_from_knx is true.
            fld.SetValue(attr, _write_trigger_from_knx);

            attr = (BrowsableAttribute)props["write_trigger_knx_type"].Attributes[typeof(BrowsableAttribute)];
            fld = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            // The trigger type row follows the same flag as the group row.
            fld.SetValue(attr, _write_trigger_from_knx);

            attr = (BrowsableAttribute)props["write_trigger_interval"].Attributes[typeof(BrowsableAttribute)];
            fld = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            // The interval row follows write_trigger_timebased instead.
            fld.SetValue(attr, _write_trigger_timebased);

            propEditorRefresh();
        }        




        /// <summary>
        /// Rebuilds the output node's variables element in server form, adding each variable's
        /// main_comm_obj index. It must run after generateCommunicationObj has set those objects,
        /// and it always returns true.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement obj = oggetto as XmlElement;
            XmlDocument doc = oggetto.OwnerDocument;

            // Creates the variables element when the output node has none yet.
            XmlNode n = oggetto["variables"];
            if (n == null)
            {
                n = doc.CreateElement("variables");
                oggetto.AppendChild(n);
            }
            // Clears any earlier content so each variable appears exactly once.
            n.RemoveAll();
            foreach (SysKNXVariable v in _variables)
            {
                XmlElement node = doc.CreateElement("KNXVariable");
                v.updateNodeForServer(ref node);
                n.AppendChild(node);
            }

            return true;
        }
    }

    /// <summary>
    /// One KNX variable: a label, write group, value type and start-up and storage flags. It is
    /// loaded from and saved to a KNXVariable XML element.
    /// </summary>
    public class SysKNXVariable : CollectibleObject
    {

        SysKNXVariables _parent;
        string _name;
        KnxWriteGroup _knx_group;
        /// <summary>
        /// Defaults to true, and init changes it only when write_on_time is present.
        /// </summary>
        bool _write_on_time = true;
        bool _store;
        bool _readable;
        /// <summary>
        /// Public so the parent can replace a duplicate id while loading.
        /// </summary>
        public string _storage_id;
        SysLogValueType _val_type;

        /// <summary>
        /// Both start-up flags default to true until the XML says otherwise.
        /// </summary>
        public bool _read_at_startup = true;
        bool _write_at_startup = true;
        /// <summary>
        /// Defaults to BeforeReadingPlantStats in init when the attribute is absent.
        /// </summary>
        SysKNXVariablesWriteSequence _write_sequence;

        /// <summary>
        /// Set by the parent's generateCommunicationObj, or given a placeholder with only _index by
        /// readMainCommObjFromXml.
        /// </summary>
        public CommunicationObject _main_comm_obj;

        public override string GetDefaultName()
        {
            return Resources.SysKNXVariable.default_name;
        }

        public SysKNXVariable()
        {
            // A new variable starts with an empty write group, so KNX_group is not null before
            // init.
            _knx_group = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Fills the fields from a KNXVariable element. Flags left out of the XML keep their
        /// defaults, apart from store, which is always reset to false first.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement dd = node as XmlElement;
            _name = dd.GetAttribute("label");
            if (dd.Attributes["KNX_group"] != null)
            {
                _knx_group = new KnxWriteGroup(true, dd.Attributes["KNX_group"].Value, null);
            }
            else
            {
                _knx_group = new KnxWriteGroup(true);
            }
            if (dd.Attributes["storage_id"] != null)
            {
                _storage_id = dd.Attributes["storage_id"].Value;
            }
            else
            {
                _storage_id = Utilities.GenerateId();
            }
            // An empty id is replaced too, so every loaded variable has a non-empty storage id.
            if (_storage_id == "")
            {
                _storage_id = Utilities.GenerateId();
            }
            _store = false;
            if (dd.Attributes["store"] != null)
            {
                // bool.TryParse accepts only "True"/"False" in any case, so "1" gives false here;
                // updateNode writes store as "True"/"False", which round-trips.
                bool.TryParse(dd.Attributes["store"].Value, out _store);
            }
            if (dd.Attributes["readable"] != null)
            {
                string v = dd.Attributes["readable"].Value;
                // "1" means true; any other text goes to bool.TryParse, which sets false when it
                // cannot parse, so "0" gives false.
                if (v.Equals("1"))
                {
                    _readable = true;
                }
                else
                {
                    bool.TryParse(v, out _readable);
                }
            }
            if (dd.Attributes["write_on_time"] != null)
            {
                string v = dd.Attributes["write_on_time"].Value;
                if (v.Equals("1"))
                {
                    _write_on_time = true;
                }
                else
                {
                    bool.TryParse(v, out _write_on_time);
                }
            }
            if (dd.Attributes["r_start"] != null)
            {
                string v = dd.Attributes["r_start"].Value;
                if (v.Equals("1"))
                {
                    _read_at_startup = true;
                }
                else
                {
                    // A value that cannot be parsed turns the default of true into false.
                    bool.TryParse(v, out _read_at_startup);
                }
            }
            if (dd.Attributes["w_start"] != null)
            {
                string v = dd.Attributes["w_start"].Value;
                if (v.Equals("1"))
                {
                    _write_at_startup = true;
                }
                else
                {
                    bool.TryParse(v, out _write_at_startup);
                }
            }

            _write_sequence = dd.GetAttributeAsEnum<SysKNXVariablesWriteSequence>("write_sequence", SysKNXVariablesWriteSequence.BeforeReadingPlantStats);

            if (dd.Attributes["val_type"] != null)
            {
                // Without val_type the field keeps the enum's default value; a non-numeric value
                // makes int.Parse throw.
                _val_type = (SysLogValueType)int.Parse(dd.GetAttribute("val_type"));
            }
            // Runs last, after _write_at_startup is known, so write_sequence visibility matches
            // the loaded flag.
            updateProperties();
        }

        /// <summary>
        /// Builds a placeholder comm object that holds only the stored index, and only when
        /// main_comm_obj parses as an integer.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement dd = node as XmlElement;

            int intero = -1;    //init check for compilation warning
            if (dd.GetAttributeAsInt("main_comm_obj", out intero))
            {
                _main_comm_obj = new CommunicationObject();
                _main_comm_obj._index = intero;
            }
        }

        /// <summary>
        /// Writes every setting back as attributes. Flags become "1"/"0" except store, which
        /// becomes "True"/"False", and write_sequence and val_type become integers. A missing or
        /// empty id is generated first.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            if (_knx_group != null)
            {
                node.SetAttribute("KNX_group", _knx_group.ToString());
            }
            node.SetAttribute("store", _store.ToString());
            node.SetAttribute("readable", _readable ? "1" : "0");
            node.SetAttribute("write_on_time", _write_on_time ? "1" : "0");
            node.SetAttribute("r_start", _read_at_startup ? "1" : "0");
            node.SetAttribute("w_start", _write_at_startup ? "1" : "0");
            node.SetAttribute("write_sequence", ((int)_write_sequence).ToString());
            if (_storage_id == null)
            {
                _storage_id = Utilities.GenerateId();
            }
            if (_storage_id == "")
            {
                _storage_id = Utilities.GenerateId();
            }
            node.SetAttribute("storage_id", _storage_id);
            node.SetAttribute("val_type", ((int)_val_type).ToString());
        }
        /// <summary>
        /// Server form: the normal attributes plus the comm-object index, when an object has been
        /// set.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if (_main_comm_obj!=null)
            {
                node.SetAttribute("main_comm_obj", _main_comm_obj._index.ToString());
            }
        }

        /// <summary>
        /// Shows write_sequence only while write_at_startup is true.
        /// </summary>
        public virtual void updateProperties()
        {
            SetPropertyVisibility("write_sequence", _write_at_startup);        
        }
       

        /// <summary>
        /// Returns a resource text, or an empty string if the lookup throws.
        /// </summary>
        public string getDescription()
        {
            try
            {
                return Resources.SysGatewayVirtualOutput.object_description;
            }
            catch 
            {
                return "";
            }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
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
        /// Kept out of the grid, the grid view and JSON output; set only through this property.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysKNXVariables parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(63)]
        public KnxWriteGroup KNX_group
        {
            get
            {
                return _knx_group;
            }
            set
            {
                _knx_group = value;
            }
        }

        [Browsable(true)]
        [TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(64)]
        public SysLogValueType val_type
        {
            get
            {
                return _val_type;
            }
            set
            {
                _val_type = value;
            }
        }

        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(100)]
        public bool store
        {
            get
            {
                return _store;
            }
            set
            {
                _store = value;
            }
        }
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(101)]
        public bool readable
        {
            get
            {
                return _readable;
            }
            set
            {
                _readable = value;
            }
        }
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(102)]
        public bool read_at_startup
        {
            get
            {
                return _read_at_startup;
            }
            set
            {
                _read_at_startup = value;
            }
        }
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(103)]
        public bool write_at_startup
        {
            get
            {
                return _write_at_startup;
            }
            set
            {
                _write_at_startup = value;
                // Updates write_sequence visibility right after the flag changes.
                updateProperties();
            }
        }
        /// <summary>
        /// Hidden by default; updateProperties decides whether it is shown.
        /// </summary>
        [TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(104)]
        public SysKNXVariablesWriteSequence write_sequence
        {
            get
            {
                return _write_sequence;
            }
            set
            {
                _write_sequence = value;
            }
        }
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(105)]
        public bool write_on_time
        {
            get
            {
                return _write_on_time;
            }
            set
            {
                _write_on_time = value;
            }
        }


        /// <summary>
        /// The copy gets the same parent object as the original, not a copy of it.
        /// </summary>
        public SysKNXVariable Clone()
        {
            SysKNXVariable result = (SysKNXVariable)base.Clone();            
            result.parent = parent;
            return result;
        }
    }
}
