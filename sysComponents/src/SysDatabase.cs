/*
 * Keeps a set of database variables for one system object and carries them between XML
 * configuration, KNX and Modbus communication objects, and the property grid. init fills
 * _variables from the DBVariable children of the configuration node, keyed by each variable's
 * _db_id. generateCommunicationObj binds KNX-sourced variables to communication objects.
 * generateCommunicationObjPost binds Modbus-sourced variables to their gateway data point's object
 * and rewrites the variables XML in server form. IndexOfKNXGroup stores its matches in CollObjPtr
 * through HasKNXGroup, and SelectObject later reads that pointer to open the variables editor.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Svg;
using commComponents;
using System.ComponentModel;
using Utils;
using System.Drawing.Design;
using UndoMethods;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.Collections.Concurrent;
using Zenbeto.Model.Net48;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using commComponents.CustomAttributes;

namespace sysComponents
{
    [UIComponentPriority(7, 30, 1)]
    public class SysDatabase : SysGenericObj
    {
        /// <summary>
        /// Keyed by each variable's _db_id; a later variable with the same id replaces the earlier
        /// one.
        /// </summary>
        public Dictionary<String, SysDBVariable> _variables;
        /// <summary>
        /// Defaults to thirty seconds.
        /// </summary>
        public TimeSpan read_gap_limit = new TimeSpan(0, 0, 30);
        

        public SysDatabase() 
            : base()
        {
            this._variables = new Dictionary<string, SysDBVariable>();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// The base object is initialised first, then variables are read, and
        /// generateStatusAndCommandsAfterInit runs only after the variables are loaded.
        /// </summary>
        public override void init(XmlNode XmlCfg, String dir)
        {
            base.init(XmlCfg, dir);


            // Without a variables element the dictionary stays empty, but status and commands are
            // still generated.
            XmlNode variables = XmlCfg["variables"];
            if (variables != null)
            {
                foreach (XmlNode objDB in variables.ChildNodes)
                {
                    // Only children named DBVariable are read; any other child node is skipped.
                    if (objDB.Name == "DBVariable")
                    {
                        SysDBVariable variable = new SysDBVariable();
                        // The parent is assigned before the variable's own init is called.
                        variable.parent = this;
                        variable.init(objDB);

                        // Only in a project that is not the main one does each variable also read
                        // its main communication object from the same node.
                        if (!this.is_main_project)
                        {
                            variable.readMainCommObjFromXml(objDB);
                        }

                        // The indexer overwrites on a duplicate id instead of throwing, so the
                        // last DBVariable with a given id wins.
                        this._variables[variable._db_id] = variable;
                    }
                }
            }
            base.generateStatusAndCommandsAfterInit();
        }

        public override void updateAfterSystemLoadFinished()
        {
            foreach (SysDBVariable curr_var in this._variables.Values)
            {
                curr_var.updateAfterSystemLoadFinished();
            }
        }

        public override bool HasKNXGroup(String knxGroup)
        {
            // Stores the search result in CollObjPtr as a side effect; SelectObject reads that
            // pointer later.
            CollObjPtr = IndexOfKNXGroup(knxGroup);
            return CollObjPtr.PointersCollection.Count > 0;
        }

        public override CollectionEditorPlusItemPointer IndexOfKNXGroup(String knxGroup)
        {
            // Collects the name of every variable whose KNX group set contains knxGroup; the
            // collection is empty when none match or _variables is null.
            CollectionEditorPlusItemPointer ptr = new CollectionEditorPlusItemPointer(this);
            if (this._variables != null)
            {
                foreach (SysDBVariable curr_var in this._variables.Values)
                {
                    if (curr_var.KNX_group != null && curr_var.KNX_group.hasKNXGroup(knxGroup))
                    { 
                        ptr.PointersCollection.Add(new PointerItem(curr_var.name));
                    }
                }
            }
            return ptr;
        }

        public override void SelectObject() {
            // Walks up from the tree node: the TreeView's parent is taken as a TabPage and that
            // page's parent as a TabControl, so the tab is switched before the node is selected.
            if (this.tr_node != null)
            {
                ((TabControl)(this.tr_node.TreeView.Parent.Parent)).SelectedTab = (TabPage)this.tr_node.TreeView.Parent;
                this.tr_node.TreeView.Select();
                this.tr_node.TreeView.SelectedNode = this.tr_node;

                // The grid search runs only when KeyObj is set and is found among the stored
                // pointer items by ==.
                if (this.CollObjPtr.KeyObj != null)
                { 
                    foreach (PointerItem curr_ptr_item in this.CollObjPtr.PointersCollection)
                    {
                        if (curr_ptr_item == this.CollObjPtr.KeyObj)
                        {
                            // The form is reached five parents above the TabControl, and
                            // propertyGrid1 is searched in all nested controls; indexing [0]
                            // assumes at least one control has that name.
                            PropertyGrid property_grid = (PropertyGrid)(((Form)(((TabControl)(this.tr_node.TreeView.Parent.Parent)).Parent.Parent.Parent.Parent.Parent)).Controls.Find("propertyGrid1", true)[0]);

                            
                            property_grid.Focus();
                            
                            // gridView is a non-public field of PropertyGrid, so it is read
                            // through reflection; its non-public GetAllGridEntries method is then
                            // invoked the same way.
                            Object gridView = property_grid.GetType().GetField("gridView",
                                BindingFlags.NonPublic | BindingFlags.Instance).GetValue(property_grid);

                            // invoke GetAllGridEntries method to retrieve all available properties
                            foreach (GridItem g in (GridItemCollection)gridView.GetType()
                                         .InvokeMember("GetAllGridEntries",
                                            BindingFlags.NonPublic | BindingFlags.Instance |
                                            BindingFlags.InvokeMethod,
                                            null,
                                            gridView, null))
                            {
                                // Case-insensitive match on the property name; entries without a
                                // PropertyDescriptor give null and never match.
                                if (g.PropertyDescriptor?.Name.ToString().ToUpper() == "variables".ToUpper())
                                {
                                    g.Select();
                                    // SendWait blocks until the F4 keystroke on the selected entry
                                    // has been processed, and the method returns at the first
                                    // match.
                                    SendKeys.SendWait(@"{F4}");
                                    return;
                                }
                            }
                            // Reached only when no grid entry is named variables; clearing KeyObj
                            // keeps later calls from repeating the search.
                            CollObjPtr.KeyObj = null;
                        }
                    }
                }
            }
        }

        #region comm_obj_generation

        /// <summary>
        /// Handles only variables whose source is KNX and that have at least one group. The first
        /// group creates the main communication object, and every further group must merge into
        /// that same object. The method returns false at the first failure, and variables handled
        /// before that keep their assignments.
        /// </summary>
        public Boolean generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement owner = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            foreach (SysDBVariable curr_var in this._variables.Values)
            {
                CommunicationObject main_co = null;
                if (curr_var.val_source == SysLogValueSource.KNX && curr_var.KNX_group != null && curr_var.KNX_group.groups.Count > 0)
                {
                    // Value types not listed in the switch keep Send.
                    CommunicationObject.ObjFunctionType obj_type = CommunicationObject.ObjFunctionType.Send;
                    switch (curr_var.val_type)
                    {
                        case SysLogValueType.bit:
                            obj_type = CommunicationObject.ObjFunctionType.Send;
                            break;
                        case SysLogValueType.DimmingControl:
                            obj_type = CommunicationObject.ObjFunctionType.Locked;
                            break;
                        case SysLogValueType.float_4byte:
                            obj_type = CommunicationObject.ObjFunctionType.Temperature_sensor;
                            break;
                        case SysLogValueType.Int15:
                            obj_type = CommunicationObject.ObjFunctionType.Lighting_area_control;
                            break;
                        case SysLogValueType.Int_1byte:
                            obj_type = CommunicationObject.ObjFunctionType.Fan_ventilation_control;
                            break;
                        case SysLogValueType.UInt_1byte:
                            obj_type = CommunicationObject.ObjFunctionType.Staircase_light;
                            break;
                        case SysLogValueType.Int_2byte:
                            obj_type = CommunicationObject.ObjFunctionType.Temperature_regulator_output;
                            break;
                        case SysLogValueType.Int16UnsignedDivided100:
                            obj_type = CommunicationObject.ObjFunctionType.Temperature_set_value;
                            break;
                        case SysLogValueType.Int32:
                            obj_type = CommunicationObject.ObjFunctionType.Manual_automatic_control;
                            break;
                        case SysLogValueType.Int_4byte:
                            obj_type = CommunicationObject.ObjFunctionType.Slat_position_control;
                            break;
                        case SysLogValueType.IntUnsigned:
                            obj_type = CommunicationObject.ObjFunctionType.Window_fan_ventilation_control;
                            break;
                        case SysLogValueType.RawTransfer:
                            obj_type = CommunicationObject.ObjFunctionType.Send;
                            break;
                        case SysLogValueType.String:
                            obj_type = CommunicationObject.ObjFunctionType.Send;
                            break;
                        case SysLogValueType.SceneNumber:
                            obj_type = CommunicationObject.ObjFunctionType.Scene_extension;
                            break;
                        case SysLogValueType.onoff:
                            obj_type = CommunicationObject.ObjFunctionType.Unlocked;
                            break;
                    }

                    // The final argument is true only when the variable has more than one group.
                    main_co = GenericComponent.KnxGroupIntoCommObjExt(this,
                                                                      curr_var.KNX_group.groups[0].RawAddress,
                                                                      curr_var.KNX_group.groups[0].ToString(),
                                                                      true,
                                                                      obj_type,
                                                                      comm_objects,
                                                                      ets_coll,
                                                                      null,
                                                                      curr_var.KNX_group.groups.Count > 1);

                    // A null main object stops the whole generation and returns false.
                    if (main_co != null)
                        curr_var._main_comm_obj = main_co;
                    else
                        return false;

                    // Starts at index 1 and passes main_co as the object to join. For example,
                    // with three groups, group 0 creates main_co and the calls for groups 1 and 2
                    // must each return that same object.
                    for (int i = 1; i < curr_var.KNX_group.groups.Count; i++)
                    {
                        CommunicationObject sec_co = GenericComponent.KnxGroupIntoCommObjExt(this,
                                                                                             curr_var.KNX_group.groups[i].RawAddress,
                                                                                             curr_var.KNX_group.groups[i].ToString(),
                                                                                             true,
                                                                                             obj_type,
                                                                                             comm_objects,
                                                                                             ets_coll,
                                                                                             main_co,
                                                                                             true);
                        if (sec_co != main_co)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the Modbus binding and then serialises every variable with updateNodeForServer, so
        /// the written node reflects the communication objects assigned here.
        /// </summary>
        public Boolean generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement owner = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            foreach (SysDBVariable curr_var in this._variables.Values)
            {
                // An index of -1 or a missing gateway means the variable has no Modbus data point
                // to bind.
                if (curr_var.val_source == SysLogValueSource.Modbus && curr_var._gateway != null && curr_var._modbus_DP_index != -1)
                {
                    // On a missing key, TryGetValue writes null into _modbus_DP, so the check
                    // below leaves _main_comm_obj unchanged.
                    curr_var._gateway.data.TryGetValue(curr_var._modbus_DP_index, out curr_var._modbus_DP);
                    if (curr_var._modbus_DP != null && curr_var._modbus_DP._ui_comm_obj != null)
                        curr_var._main_comm_obj = curr_var._modbus_DP._ui_comm_obj;
                }
            }

            // The variables element is created when missing, and RemoveAll then clears its
            // children and attributes, so the node holds exactly one DBVariable per dictionary
            // entry.
            XmlNode variables_node = oggetto["variables"];
            if (variables_node == null)
            {
                variables_node = doc.CreateElement("variables");
                oggetto.AppendChild(variables_node);
            }
            variables_node.RemoveAll();

            foreach (SysDBVariable curr_var in this._variables.Values)
            {
                XmlElement new_var = doc.CreateElement("DBVariable");
                curr_var.updateNodeForServer(ref new_var);
                variables_node.AppendChild(new_var);
            }
            return true;
        }
        #endregion

        #region main_properties
        /// <summary>
        /// Edited through SysDBVariablesCollectionEditor. The setter replaces the dictionary and,
        /// when my_node exists, rebuilds its variables element with updateNode instead of the
        /// server form.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysDBVariablesCollectionEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        [GlobalizedPropertyGrid.IgnoreSetUndoAttribute()]
        [EvokeCollectionEditor]
        public Dictionary<String, SysDBVariable> variables
        {
            get
            {
                return this._variables;
            }
            set
            {
                this._variables = value;

                if (this.my_node != null)
                {
                    XmlDocument doc = this.my_node.OwnerDocument;
                    XmlNode variables_node = this.my_node["variables"];
                    if (variables_node == null)
                    {
                        variables_node = doc.CreateElement("variables");
                        this.my_node.AppendChild(variables_node);
                    }

                    // Clears the old entries so that removed variables disappear from the XML.
                    variables_node.RemoveAll();

                    foreach (SysDBVariable new_var in value.Values)
                    {
                        XmlElement new_var_node = doc.CreateElement("DBVariable");
                        new_var.updateNode(ref new_var_node);
                        variables_node.AppendChild(new_var_node);
                    }
                }
            }
        }
        #endregion
    }
}
