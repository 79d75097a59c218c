/*
 * Models a logic matrix component whose settings live in an XML node. init reads attributes and
 * the Inputs and Outputs child lists into fields, and matches the default input by its control
 * value. Each property setter writes its change straight back into my_node, as an attribute or a
 * rebuilt child list. generateCommunicationObj later turns the output selector, input selector,
 * gate group and each input's KNX groups into communication objects. It records their indexes on
 * the node it is given and stops with false at the first address that does not resolve.
 * updatePropertyEditorWhenSelected shows or hides the gate properties to match use_gate_function.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;

namespace sysComponents
{
    /// <summary>
    /// Logic module.
    /// </summary>
    [CustomAttributes.UIComponentPriority(7, 5, true, true)]
    public class SysLogicMatrix : SysGenericObj
    {
        /// <summary>
        /// Set from the data_type attribute, onoff when absent. It chooses the communication object
        /// type given to every input in generateCommunicationObj.
        /// </summary>
        private SysLogValueType _data_type;
        /// <summary>
        /// Holds the control_value of the default input. It is -1 when the attribute is absent, and
        /// init then matches only an input whose control_value is -1.
        /// </summary>
        private int _default_input = -1;
        /// <summary>
        /// Defaults to true, unlike send_always_input; init also falls back to true when the
        /// attribute is missing.
        /// </summary>
        private bool _send_always_output = true;
        /// <summary>
        /// Filled by generateCommunicationObj from the first output selector address; its _index is
        /// written as output_sel_comm_object.
        /// </summary>
        public CommunicationObject _output_sel_comm_object;

        public CommunicationObject _input_sel_comm_object;

        public CommunicationObject _gate_comm_object;

        /// <summary>
        /// Reads every setting from XmlCfg in a fixed order. The inputs must be loaded before
        /// default_input is resolved against them, and all fields are set before the status/command
        /// generation and the property editor refresh at the end. int.Parse and Boolean.Parse throw
        /// on malformed attribute text.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            if (XmlCfg.Attributes["data_type"] != null)
            {
                // The stored integer is cast straight to the enum. For example, "2" yields the
                // member whose value is 2, and an undefined number is kept as is rather than
                // rejected.
                _data_type = (SysLogValueType)(int.Parse(XmlCfg.Attributes["data_type"].Value));
            }
            else
            {
                _data_type = SysLogValueType.onoff;
            }

            // Each init starts a new list, and only children named LogicElement are loaded; any
            // other child node is skipped.
            _inputs = new List<SysLogicMatrixInput>();
            XmlNode my_input = XmlCfg["Inputs"];
            if (my_input != null)
            {
                foreach (XmlNode son in my_input.ChildNodes)
                {
                    if (son.Name == "LogicElement")
                    {
                        SysLogicMatrixInput newLogicElement = new SysLogicMatrixInput();
                        newLogicElement.init(son);
                        _inputs.Add(newLogicElement);
                    }
                }
            }



            _outputs = new List<SysLogicMatrixElement>();
            XmlNode my_outputs = XmlCfg["Outputs"];
            if (my_outputs != null)
            {
                foreach (XmlNode son in my_outputs.ChildNodes)
                {
                    if (son.Name == "LogicElement")
                    {
                        SysLogicMatrixElement newLogicElement = new SysLogicMatrixElement();
                        newLogicElement.init(son);
                        _outputs.Add(newLogicElement);
                    }
                }
            }
            // A missing selector attribute still yields an empty KnxReadGroup, so after init the
            // three KNX group fields are non-null.
            if (XmlCfg.Attributes["KNX_input_selector"] != null)
            {
                _KNX_input_selector = new KnxReadGroup(true, XmlCfg.Attributes["KNX_input_selector"].Value);
            }
            else
            {
                _KNX_input_selector = new KnxReadGroup(true);
            }
            if (XmlCfg.Attributes["KNX_output_selector"] != null)
            {
                _KNX_output_selector = new KnxReadGroup(true, XmlCfg.Attributes["KNX_output_selector"].Value);
            }
            else
            {
                _KNX_output_selector = new KnxReadGroup(true);
            }
            if (XmlCfg.Attributes["default_input"] != null)
            {
                _default_input = int.Parse(XmlCfg.Attributes["default_input"].Value);
            }
            else
            {
                _default_input = -1;
            }
            // Picks the first input whose control_value equals _default_input. For example,
            // default_input="3" with inputs whose values are 1 and 3 picks the second. With no
            // match, _default_input_obj keeps its earlier value, null on a fresh instance.
            foreach (SysLogicMatrixInput sl in _inputs)
            {
                if (sl.control_value == _default_input)
                {
                    _default_input_obj = sl;
                    break;
                }

            }
            if (XmlCfg.Attributes["default_output"] != null)
            {
                _default_output = int.Parse(XmlCfg.Attributes["default_output"].Value);
            }
            else
            {
                // 0 matches the default_output attribute that AdditionalInitToXmlElem writes for
                // new elements.
                _default_output = 0;
            }

            _send_always_input = false;
            if (XmlCfg.Attributes["send_always_input"] != null)
            {
                // Only the exact texts "1" and "True" turn this on; "true" or "yes" give false.
                // The setter writes "True" or "False", which round-trips.
                _send_always_input = ((XmlCfg.Attributes["send_always_input"].Value == "1") || (XmlCfg.Attributes["send_always_input"].Value == "True"));
            }

            _send_always_output = true;
            if (XmlCfg.Attributes["send_always_output"] != null)
            {
                // Any text other than "1" or "True" turns this off. A present but unrecognised
                // value therefore gives false, not the default true.
                _send_always_output = ((XmlCfg.Attributes["send_always_output"].Value == "1") || (XmlCfg.Attributes["send_always_output"].Value == "True"));
            }


            if (XmlCfg.Attributes["use_gate_function"] != null)
            {
                // Boolean.Parse accepts "True" or "true" but throws on "1". This differs from the
                // send_always flags above, which accept "1".
                _use_gate_function = Boolean.Parse(XmlCfg.Attributes["use_gate_function"].Value);
            }
            else
            {
                _use_gate_function = false;
            }

            if (XmlCfg.Attributes["gate_mode_inverted"] != null)
            {
                _gate_mode_inverted = Boolean.Parse(XmlCfg.Attributes["gate_mode_inverted"].Value);
            }
            else
            {
                _gate_mode_inverted = false;
            }

            if (XmlCfg.Attributes["gate_status_at_startup"] != null)
            {
                _gate_status_at_startup = (SysLogicStartValue)(int.Parse(XmlCfg.Attributes["gate_status_at_startup"].Value));
            }
            else
            {
                _gate_status_at_startup = SysLogicStartValue.Val1;
            }

            if (XmlCfg.Attributes["KNX_gate_group"] != null)
            {
                _KNX_gate_group = new KnxReadGroup(true, XmlCfg.Attributes["KNX_gate_group"].Value);
            }
            else
            {
                _KNX_gate_group = new KnxReadGroup(true);
            }
            // Runs last so the generated status and commands, and the visibility of the gate
            // properties, reflect the fully loaded settings.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            // New elements start with default_output 0; returning true reports that the extra
            // initialisation was done.
            elem.SetAttribute("default_output", "0");
            return true;
        }

        /// <summary>
        /// Each KNX group is resolved the same way. Its first address creates or looks up a
        /// communication object with no parent, with a flag set when more addresses follow. Every
        /// later address is passed that object as parent and must come back as the same object, or
        /// the method returns false. Attributes already written before a failure stay on the node.
        /// </summary>
        public bool generateCommunicationObj(System.Xml.XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement x = (XmlElement)oggetto;
            XmlDocument xmlDoc = oggetto.OwnerDocument;
            // An empty selector is skipped, and no output_sel_comm_object attribute is written for
            // it.
            if (_KNX_output_selector != null && _KNX_output_selector.groups.Count > 0)
            {
                _output_sel_comm_object = KnxGroupIntoCommObjExt(this, _KNX_output_selector.groups[0].RawAddress, _KNX_output_selector.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.TC_VALUE_19, comm_objects, ets_coll, null, _KNX_output_selector.groups.Count > 1);
                if (_output_sel_comm_object != null)
                {
                    x.SetAttribute("output_sel_comm_object", _output_sel_comm_object._index.ToString());
                }
                else
                {
                    return false;
                }
                // Starts at 1 because address 0 produced the object that the remaining addresses
                // must join.
                for (int i = 1; i < _KNX_output_selector.groups.Count; i++)
                {
                    CommunicationObject current_obj = KnxGroupIntoCommObjExt(this, _KNX_output_selector.groups[i].RawAddress, _KNX_output_selector.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.TC_VALUE_19, comm_objects, ets_coll, _output_sel_comm_object, true);
                    // Reference comparison: a different object means this address could not be
                    // merged into the selector's object.
                    if (current_obj != _output_sel_comm_object)
                    {
                        return false;
                    }
                }
            }
            if (_KNX_input_selector != null && _KNX_input_selector.groups.Count > 0)
            {
                _input_sel_comm_object = KnxGroupIntoCommObjExt(this, _KNX_input_selector.groups[0].RawAddress, _KNX_input_selector.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.TC_VALUE_19, comm_objects, ets_coll, null, _KNX_input_selector.groups.Count > 1);
                if (_input_sel_comm_object != null)
                {
                    x.SetAttribute("input_sel_comm_obj", _input_sel_comm_object._index.ToString());
                }
                else
                {
                    return false;
                }
                for (int i = 1; i < _KNX_input_selector.groups.Count; i++)
                {
                    CommunicationObject current_obj = KnxGroupIntoCommObjExt(this, _KNX_input_selector.groups[i].RawAddress, _KNX_input_selector.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.TC_VALUE_19, comm_objects, ets_coll, _input_sel_comm_object, true);
                    if (current_obj != _input_sel_comm_object)
                    {
                        return false;
                    }
                }
            }

            if (_KNX_gate_group != null && _KNX_gate_group.groups.Count > 0)
            {
                // The gate group uses TC_SWITCH_0, while both selectors use TC_VALUE_19.
                _gate_comm_object = KnxGroupIntoCommObjExt(this, _KNX_gate_group.groups[0].RawAddress, _KNX_gate_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.TC_SWITCH_0, comm_objects, ets_coll, null, _KNX_gate_group.groups.Count > 1);
                if (_gate_comm_object != null)
                {
                    x.SetAttribute("gate_comm_obj", _gate_comm_object._index.ToString());
                }
                else
                {
                    return false;
                }
                for (int i = 1; i < _KNX_gate_group.groups.Count; i++)
                {
                    CommunicationObject current_obj = KnxGroupIntoCommObjExt(this, _KNX_gate_group.groups[i].RawAddress, _KNX_gate_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.TC_SWITCH_0, comm_objects, ets_coll, _gate_comm_object, true);
                    if (current_obj != _gate_comm_object)
                    {
                        return false;
                    }
                }
            }

            // The Inputs element of the given node is rebuilt from _inputs. XmlNode.RemoveAll
            // drops both its children and its attributes first, so stale entries do not survive.
            XmlNode myselected = oggetto["Inputs"];
            if (myselected == null)
            {
                myselected = xmlDoc.CreateElement("Inputs");
                oggetto.AppendChild(myselected);
            }
            myselected.RemoveAll();

            foreach (SysLogicMatrixInput mt in _inputs)
            {
                XmlElement mie = xmlDoc.CreateElement("LogicElement");
                // An input without KNX groups still gets a LogicElement, just without a
                // communication object.
                if (mt.KNX_group != null && mt.KNX_group.groups.Count > 0)
                {
                    CommunicationObject.ObjFunctionType current_type;
                    // One type is chosen per input from the matrix-wide _data_type, so every input
                    // and every address of an input shares it. Any value not listed falls back to
                    // TC_VALUE_13, the same as onoff.
                    switch (_data_type)
                    {
                        case SysLogValueType.onoff:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_13;
                            break;
                        case SysLogValueType.incremental:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_37;
                            break;
                        case SysLogValueType.inconly:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_38;
                            break;
                        case SysLogValueType.scenary:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_1B;
                            break;
                        case SysLogValueType.Int_2byte:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_23;
                            break;
                        case SysLogValueType.scale:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_25;
                            break;
                        case SysLogValueType.Int_1byte:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_14;
                            break;
                        case SysLogValueType.UInt_2byte:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_24;
                            break;
                        case SysLogValueType.UInt_1byte:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_26;
                            break;
                        case SysLogValueType.tempSensor:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_4E;
                            break;
                        case SysLogValueType.lightSensor:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_4F;
                            break;
                        case SysLogValueType.heating:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_57;
                            break;
                        case SysLogValueType.blinds:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_46;
                            break;
                        default:
                            current_type = CommunicationObject.ObjFunctionType.TC_VALUE_13;
                            break;
                    }
                    CommunicationObject comm_ogg = KnxGroupIntoCommObjExt(this, mt.KNX_group.groups[0].RawAddress, mt.KNX_group.groups[0].ToString(), true, current_type, comm_objects, ets_coll, null, mt.KNX_group.groups.Count > 1);
                    if (comm_ogg != null)
                    {
                        // Kept on the input itself; an input with no groups does not have
                        // _input_comm_obj assigned here.
                        mt._input_comm_obj = comm_ogg;
                    }
                    else
                    {
                        return false;
                    }
                    for (int i = 1; i < mt.KNX_group.groups.Count; i++)
                    {
                        CommunicationObject current_obj = KnxGroupIntoCommObjExt(this, mt.KNX_group.groups[i].RawAddress, mt.KNX_group.groups[i].ToString(), true, current_type, comm_objects, ets_coll, comm_ogg, true);
                        if (current_obj != comm_ogg)
                        {
                            return false;
                        }
                    }
                }

                // Writes the server form via updateNodeForServer, whereas the inputs setter uses
                // updateNode on my_node.
                mt.updateNodeForServer(ref mie);
                myselected.AppendChild(mie);
            }

            // Outputs are not written here and get no communication objects.
            return true;

        }

        /// <summary>
        /// Toggles, through reflection, the private field named by commonDefs.BrowsableField on the
        /// BrowsableAttribute of the three gate properties. This shows them when the gate function
        /// is on and hides them when it is off. The property names are looked up by string, and
        /// PropertyDescriptorCollection returns null for an unknown name. Renaming a property
        /// therefore breaks these lookups. Called from init and from the use_gate_function setter.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            PropertyDescriptorCollection attributeCollection = TypeDescriptor.GetProperties(this);
            if (_use_gate_function)
            {
                BrowsableAttribute ba = (BrowsableAttribute)attributeCollection["gate_mode_inverted"].Attributes[typeof(BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                ba = (BrowsableAttribute)attributeCollection["gate_status_at_startup"].Attributes[typeof(BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                ba = (BrowsableAttribute)attributeCollection["KNX_gate_group"].Attributes[typeof(BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
            }
            else
            {
                BrowsableAttribute ba = (BrowsableAttribute)attributeCollection["gate_mode_inverted"].Attributes[typeof(BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                ba = (BrowsableAttribute)attributeCollection["gate_status_at_startup"].Attributes[typeof(BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                ba = (BrowsableAttribute)attributeCollection["KNX_gate_group"].Attributes[typeof(BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
            }
            // Refreshes the grid so the changed visibility shows at once.
            propEditorRefresh();
        }



        #region Serializzazione

        /// <summary>
        ///  Returns whether the KNX has the address specified
        /// </summary>
        /// <param name="knxGroup"></param>
        /// <returns></returns>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Stores the lookup result in CollObjPtr even when it is null, for SelectObject to use
            // later. The method returns true only when the pointer exists and holds at least one
            // item. Here IndexOfKNXGroup returns null, so the result is false.
            CollectionEditorPlusItemPointer cep = IndexOfKNXGroup(knxGroup);
            CollObjPtr = cep;
            if (cep != null && cep.PointersCollection.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup)
        {
            return null;
        }
        /// <summary>
        /// Assumes tr_node's TreeView sits in a TabPage inside a TabControl: it brings that tab
        /// forward and selects the node. If CollObjPtr has a KeyObj among its pointers, it then
        /// locates "propertyGrid1" five parents above the TabControl and reads the grid's private
        /// gridView through reflection. It selects the entry whose property name matches that
        /// pointer's "type" value.
        /// </summary>
        public override void SelectObject()
        {
            if (tr_node != null)
            {
                TabControl tb = (TabControl)tr_node.TreeView.Parent.Parent;
                tb.SelectedTab = (TabPage)(tr_node.TreeView.Parent);
                tr_node.TreeView.Select();
                tr_node.TreeView.SelectedNode = tr_node;
                if (CollObjPtr.KeyObj != null)
                {

                    foreach (PointerItem pi in CollObjPtr.PointersCollection)
                    {
                        if (pi == CollObjPtr.KeyObj)
                        {
                            PropertyGrid pg = (PropertyGrid)tb.Parent.Parent.Parent.Parent.Parent.Controls.Find("propertyGrid1", true)[0];
                            pg.Focus();
                            object view = pg.GetType().GetField("gridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pg);
                            GridItemCollection gic = (GridItemCollection)view.GetType().InvokeMember("GetAllGridEntries", BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance, null, view, null);
                            foreach (GridItem pdc in gic)
                            {
                                // The match ignores case through ToUpper. Entries with no
                                // PropertyDescriptor, such as category rows, compare as null and
                                // never match.
                                if (pdc.PropertyDescriptor?.Name.ToString().ToUpper() == pi.GetType().GetProperty("type").GetValue(pi, null).ToString().ToUpper())
                                {
                                    pdc.Select();
                                    // SendWait sends F4 to the focused grid to open the selected
                                    // entry's editor, then the method returns.
                                    SendKeys.SendWait("{F4}");
                                    return;
                                }
                            }
                            // Reached only after all grid entries were scanned without a match, so
                            // the key object is dropped.
                            CollObjPtr.KeyObj = null;
                        }
                    }
                }
            }
        }
        #endregion

        #region Proprieta SysLogicMatrix
        /// <summary>
        /// Data type for the logic
        /// </summary>
        [BrowsableAttribute(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(11)]
        public SysLogValueType data_type
        {
            get
            {
                return _data_type;
            }
            set
            {
                // The enum is stored as its integer text, the form init parses back with
                // int.Parse.
                _data_type = value;
                ((XmlElement)my_node).SetAttribute("data_type", ((int)_data_type).ToString());
            }
        }
      
        private List<SysLogicMatrixInput> _inputs;

        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(SysLogicMatrixIElCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrderAttribute(50)]
        [IgnoreSetUndoAttribute()]
        [EvokeCollectionEditor]
        public List<SysLogicMatrixInput> inputs
        {
            get
            {
                return _inputs;
            }
            set
            {
                // The list is stored even when my_node is null; only when a node exists is its
                // Inputs element cleared and rewritten, one LogicElement per input.
                _inputs = value;
                if (my_node != null)
                {
                    XmlDocument xmlDoc = my_node.OwnerDocument;
                    XmlNode myselected = my_node["Inputs"];
                    if (myselected == null)
                    {
                        myselected = xmlDoc.CreateElement("Inputs");
                        my_node.AppendChild(myselected);
                    }
                    myselected.RemoveAll();
                    foreach (SysLogicMatrixInput mt in value)
                    {
                        XmlElement mie = xmlDoc.CreateElement("LogicElement");
                        mt.updateNode(ref mie);
                        myselected.AppendChild(mie);
                    }
                }
            }
        }

        private List<SysLogicMatrixElement> _outputs;

        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(SysLogicMatrixOElCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrderAttribute(51)]
        [IgnoreSetUndoAttribute()]
        [EvokeCollectionEditor]
        public List<SysLogicMatrixElement> outputs
        {
            get
            {
                return _outputs;
            }
            set
            {
                // Same rebuild as inputs but into the Outputs element, using each output's
                // updateNode.
                _outputs = value;
                if (my_node != null)
                {
                    XmlDocument xmlDoc = my_node.OwnerDocument;
                    XmlNode myselected = my_node["Outputs"];
                    if (myselected == null)
                    {
                        myselected = xmlDoc.CreateElement("Outputs");
                        my_node.AppendChild(myselected);
                    }
                    myselected.RemoveAll();
                    foreach (SysLogicMatrixElement mt in value)
                    {
                        XmlElement mie = xmlDoc.CreateElement("LogicElement");
                        mt.updateNode(ref mie);
                        myselected.AppendChild(mie);
                    }
                }
            }
        }
       
        private KnxReadGroup _KNX_input_selector;

        /// <summary>
        /// G.O. that selects the variable to change
        /// </summary>
        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        [PropertyOrderAttribute(60)]
        public KnxReadGroup KNX_input_selector
        {
            get
            {
                return _KNX_input_selector;
            }
            set
            {
                // init reads this attribute back through the KnxReadGroup string constructor.
                _KNX_input_selector = value;
                ((XmlElement)my_node).SetAttribute("KNX_input_selector", _KNX_input_selector.ToString());
            }
        }
        private SysLogicMatrixInput _default_input_obj;

        /// <summary>
        /// Initial value for the selector
        /// </summary>
        [BrowsableAttribute(true)]
        [TypeConverter(typeof(SysLogicMatrixInputsSelectionEditor))]
        [PropertyOrderAttribute(61)]
        public SysLogicMatrixInput default_input_obj
        {
            get
            {
                return _default_input_obj;
            }
            set
            {
                // Only the chosen input's control_value is persisted. For example, picking an
                // input with control_value 4 writes default_input="4", which init later uses to
                // find the object again.
                _default_input_obj = value;
                _default_input = _default_input_obj.control_value;
                ((XmlElement)my_node).SetAttribute("default_input", _default_input.ToString());
            }
        }


        private KnxReadGroup _KNX_output_selector;

        /// <summary>
        /// G.O. that selects the variable to read
        /// </summary>
        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        [PropertyOrderAttribute(64)]
        public KnxReadGroup KNX_output_selector
        {
            get
            {
                return _KNX_output_selector;
            }
            set
            {
                _KNX_output_selector = value;
                ((XmlElement)my_node).SetAttribute("KNX_output_selector", _KNX_output_selector.ToString());
            }
        }

        private int _default_output;

        /// <summary>
        /// Initial value for the selector
        /// </summary>
        [BrowsableAttribute(true)]
        [PropertyOrderAttribute(65)]
        public int default_output
        {
            get
            {
                return _default_output;
            }
            set
            {
                // Values outside 0..255 are ignored without error, so 300 leaves both the field
                // and the attribute unchanged; init does not apply this range.
                if (value < 0 || value > 255)
                {
                    return;
                }

                _default_output = value;
                ((XmlElement)my_node).SetAttribute("default_output", value.ToString());
            }
        }

        private bool _send_always_input;
        /// <summary>
        /// Flag that indicates whether the value of the selected variable must be sent as
        /// input of the logic, even if it hasn't changed. By default, the variables are forwarded
        /// to the logic only if the value has changed.
        /// </summary>
        [BrowsableAttribute(true)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(69)]
        public bool send_always_input
        {
            get
            {
                return _send_always_input;
            }
            set
            {
                // bool.ToString gives "True" or "False", both of which init recognises.
                _send_always_input = value;
                ((XmlElement)my_node).SetAttribute("send_always_input", value.ToString());
            }
        }

        /// <summary>
        /// Flag that indicates whether the selected variable must be force updated when another
        /// variable has been selected by the input selector. Used if another logic is subscribed
        /// to this one and needs the updated data.
        /// </summary>
        [BrowsableAttribute(true)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(70)]
        public bool send_always_output
        {
            get
            {
                return _send_always_output;
            }
            set
            {
                _send_always_output = value;
                ((XmlElement)my_node).SetAttribute("send_always_output", value.ToString());
            }
        }

        private bool _use_gate_function;

        /// <summary>
        /// Flag that allow a fixed bit operation if set (default false, for backwards compatibility)
        /// </summary>
        [BrowsableAttribute(true)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(80)]
        public bool use_gate_function
        {
            get
            {
                return _use_gate_function;
            }
            set
            {
                _use_gate_function = value;
                ((XmlElement)my_node).SetAttribute("use_gate_function", value.ToString());
                // Re-evaluates gate property visibility right away, so the gate settings appear or
                // vanish as soon as this flag changes.
                updatePropertyEditorWhenSelected();
            }
        }

        private bool _gate_mode_inverted;

        /// <summary>
        /// Flag that sets true behavior if false, inverted behavior if true
        /// </summary>
        [BrowsableAttribute(true)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(81)]
        public bool gate_mode_inverted
        {
            get
            {
                return _gate_mode_inverted;
            }
            set
            {
                _gate_mode_inverted = value;
                ((XmlElement)my_node).SetAttribute("gate_mode_inverted", value.ToString());
            }
        }

        private SysLogicStartValue _gate_status_at_startup;
        /// <summary>
        /// Initial Bit Value (default true, ON)
        /// </summary>
        [BrowsableAttribute(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrderAttribute(82)]
        public SysLogicStartValue gate_status_at_startup
        {
            get
            {
                return _gate_status_at_startup;
            }
            set
            {
                _gate_status_at_startup = value;
                ((XmlElement)my_node).SetAttribute("gate_status_at_startup", ((int)value).ToString());
            }
        }

        private KnxReadGroup _KNX_gate_group;
        /// <summary>
        /// G.O. that selects the gate logic value
        /// </summary>
        [BrowsableAttribute(true)]
        [EditorAttribute(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        [PropertyOrderAttribute(83)]
        public KnxReadGroup KNX_gate_group
        {
            get
            {
                return _KNX_gate_group;
            }
            set
            {
                _KNX_gate_group = value;
                ((XmlElement)my_node).SetAttribute("KNX_gate_group", value.ToString());
            }
        }
        #endregion
    }
    /// <summary>The matrix's inputs, by name, for its default input.</summary>
    public class SysLogicMatrixInputsSelectionEditor : SysAccessControlRemoteListConverter
    {
        /// <summary>
        /// Lists the edited matrix's inputs. An empty array is returned when there is no context,
        /// when the instance is not a SysLogicMatrix, or when its inputs list is null.
        /// </summary>
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            return (IEnumerable<object>)(context?.Instance as SysLogicMatrix)?.inputs ?? new object[0];
        }

        /// <summary>
        /// Each choice is shown by the input's name.
        /// </summary>
        protected override string Text(object item) { return ((SysLogicMatrixInput)item).name; }
    }
}
