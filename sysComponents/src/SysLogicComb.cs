/*
 * Implements a configurable logic combination of several inputs, with an optional gate. It reads
 * its operation, inputs, output and gate settings from an XML node and shows them as property-grid
 * properties whose setters write back to that node. init parses each attribute, falling back to a
 * default when it is missing, and builds one SysLogicInput per LogicInput child. It then makes the
 * gate properties visible or hidden. generateCommunicationObj depends on that parsed state: it
 * binds the gate group and each input group to communication objects and rewrites the inputs child
 * with the bound indexes. SysLogicInput holds one input's label, type, start value and read group,
 * and writes itself out in an editor form and a server form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using commComponents;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Resources;
using System.Linq;
using Utils;

namespace sysComponents
{
    [commComponents.CustomAttributes.UIComponentPriority(7, 0, true, true)]
    public class SysLogicComb : SysGenericObj
    {
        private SysLogicOperationType _operation;       //AND - OR - XOR
        private bool _use_gate_function;                //Abilita/disabilita la porta
        private bool _gate_mode_inverted;               //se true canale aperto = canale chiuso
        private SysLogicStartValue _gate_status_at_startup;       //Stato al bus restart
        private KnxReadGroup _KNX_gate_group;                  //Indirizzo del gruppo che fa agire la porta
        private bool _output_inverted;                  //Uscita Alta-Bassa
        private SysLogicSendType _out_send_mode;        //We write(primo passo di esecuzione) - Upd(Tutti) - OnUpd
        private SysLogicValueType _out_values;          //All,One->Tag because can have multiple values
        private KnxWriteGroup _KNX_out_group;                  //Indirizzo del gruppo che fa reagire la porta
        /// <summary>
        /// Filled by init in the order of the LogicInput children; both writers of the inputs child
        /// serialize it back in that same order.
        /// </summary>
        private List<SysLogicInput> _inputs;

        /// <summary>
        /// Set by generateCommunicationObj to the object bound to the first gate address. It stays
        /// null when the gate group has no addresses.
        /// </summary>
        public CommunicationObject _gate_comm_object = null;

        public SysLogicComb() : base()
        {
            _inputs = new List<SysLogicInput>();
        }

        /// <summary>
        /// Each attribute is optional and has a default, but a present value is parsed with
        /// int.Parse or bool.Parse, which throw on malformed text. Enum values are cast from the
        /// integer without a range check.
        /// </summary>
        public override void init(XmlNode XmlCfg, String dir)
        {
            base.init(XmlCfg, dir);

            // For example, operation="1" becomes the enum member whose value is 1, while a missing
            // attribute gives AND.
            if (XmlCfg.Attributes["operation"] != null)
                _operation = (SysLogicOperationType)int.Parse(XmlCfg.Attributes["operation"].Value);
            else
                _operation = SysLogicOperationType.AND;

            XmlNode inputs = XmlCfg["inputs"];

            if (inputs != null)
            {
                XmlNodeList child = inputs.ChildNodes;
                foreach (XmlNode node in child)
                {
                    if (node.Name == "LogicInput")
                    {
                        SysLogicInput input = new SysLogicInput();
                        input.init(node);
                        // Outside the main project, the communication object index saved earlier
                        // by updateNodeForServer is read back, so the input keeps its binding
                        // without regenerating it.
                        if (!is_main_project)
                            input.readMainCommObjFromXml(node);
                        _inputs.Add(input);
                    }
                }
            }

            if (XmlCfg.Attributes["output_inverted"] != null)
                _output_inverted = bool.Parse(XmlCfg.Attributes["output_inverted"].Value);
            else
                _output_inverted = false;

            if (XmlCfg.Attributes["out_send_mode"] != null)
                _out_send_mode = (SysLogicSendType)int.Parse(XmlCfg.Attributes["out_send_mode"].Value);
            else
                _out_send_mode = SysLogicSendType.WriteOnGateOpen;

            if (XmlCfg.Attributes["out_values"] != null)
                _out_values = (SysLogicValueType)int.Parse(XmlCfg.Attributes["out_values"].Value);
            else
                _out_values = SysLogicValueType.all;

            if (XmlCfg.Attributes["KNX_out_group"] != null)
                _KNX_out_group = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_out_group"].Value);
            else
                _KNX_out_group = new KnxWriteGroup(true);

            // This attribute is removed from the configuration node rather than read into any
            // field.
            if (XmlCfg.Attributes["output_comm_obj"] != null)
                XmlCfg.Attributes.Remove(XmlCfg.Attributes["output_comm_obj"]);

            if (XmlCfg.Attributes["use_gate_function"] != null)
                _use_gate_function = bool.Parse(XmlCfg.Attributes["use_gate_function"].Value);
            else
                _use_gate_function = false;

            if (XmlCfg.Attributes["gate_mode_inverted"] != null)
                _gate_mode_inverted = bool.Parse(XmlCfg.Attributes["gate_mode_inverted"].Value);
            else
                _gate_mode_inverted = false;

            if (XmlCfg.Attributes["gate_status_at_startup"] != null)
                _gate_status_at_startup = (SysLogicStartValue)int.Parse(XmlCfg.Attributes["gate_status_at_startup"].Value);
            else
                _gate_status_at_startup = SysLogicStartValue.Val0;

            if (XmlCfg.Attributes["KNX_gate_group"] != null)
                _KNX_gate_group = new KnxReadGroup(true, XmlCfg.Attributes["KNX_gate_group"].Value);
            else
                _KNX_gate_group = new commComponents.KnxReadGroup(true);


            // Runs only after every field is assigned, so the base class and the visibility update
            // both see the final configuration.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Binds KNX addresses to communication objects and returns false at the first address that
        /// cannot be bound. Work already done is kept: gate_comm_obj may already be set and earlier
        /// inputs may already hold their objects. For every group the first address is bound with
        /// no parent, flagged when more addresses follow. Each later address is passed that object
        /// and must get it back. For example, a gate group with three addresses binds address 0 to
        /// object A, then addresses 1 and 2 must each return A, or the method fails.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement tempEl = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            CommunicationObject tmpCommObj;
            XmlNode cfgNode;

            if(_KNX_gate_group != null)
            {
                if (_KNX_gate_group.groups.Count > 0)
                {
                    _gate_comm_object = KnxGroupIntoCommObjExt(
                        this, _KNX_gate_group.groups[0].RawAddress, _KNX_gate_group.groups[0].ToString(), true, 
                        CommunicationObject.ObjFunctionType.Stato, comm_objects, ets_coll, null, (_KNX_gate_group.groups.Count > 1)
                        );

                    // The chosen object's index is stored on the node as gate_comm_obj.
                    if (_gate_comm_object != null)
                        tempEl.SetAttribute("gate_comm_obj", _gate_comm_object._index.ToString());
                    else
                        return false;

                    for (int i = 1; i < _KNX_gate_group.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(
                            this, _KNX_gate_group.groups[i].RawAddress, _KNX_gate_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.Stato, comm_objects, ets_coll, _gate_comm_object, true
                            ) != _gate_comm_object)
                            return false;
                    }
                }
            }

            // Inputs use the same first-then-rest binding as the gate. An input whose group is
            // null or empty is skipped and keeps whatever _main_comm_obj it already had.
            foreach (SysLogicInput input in _inputs)
            {
                if (input.KNX_group != null)
                {
                    if (input.KNX_group.groups.Count > 0)
                    {
                        tmpCommObj = KnxGroupIntoCommObjExt(
                            this, input.KNX_group.groups[0].RawAddress, input.KNX_group.groups[0].ToString(), true, 
                            CommunicationObject.ObjFunctionType.Stato, comm_objects, ets_coll, null, (input.KNX_group.groups.Count > 1)
                            );

                        if (tmpCommObj != null)
                            input._main_comm_obj = tmpCommObj;
                        else
                            return false;

                        for (int i = 1; i < input.KNX_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(
                                this, input.KNX_group.groups[i].RawAddress, input.KNX_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.Stato, comm_objects, ets_coll, tmpCommObj, true) != tmpCommObj)
                                return false;
                        }
                    }
                }
            }

            // The inputs child is reused or created, then emptied, so no stale LogicInput entries
            // survive. The list is rebuilt with updateNodeForServer so each entry also carries its
            // main_comm_obj index.
            cfgNode = oggetto["inputs"];

            if (cfgNode == null)
            {
                cfgNode = doc.CreateElement("inputs");
                oggetto.AppendChild(cfgNode);
            }

            cfgNode.RemoveAll();

            foreach (SysLogicInput input in _inputs)
            {
                XmlElement childElement = doc.CreateElement("LogicInput");
                input.updateNodeForServer(ref childElement);
                cfgNode.AppendChild(childElement);
            }

            return true;
        }

        /// <summary>
        /// Shows or hides the three gate properties together, following _use_gate_function. It does
        /// this by writing, through reflection, the non-public field named by
        /// commonDefs.BrowsableField on each property's BrowsableAttribute. The two branches differ
        /// only in the value written, and propEditorRefresh redraws the grid afterwards.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);

            if (_use_gate_function)
            {
                BrowsableAttribute attribute = (BrowsableAttribute)properties["gate_mode_inverted"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, true);

                attribute = (BrowsableAttribute)properties["gate_status_at_startup"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, true);

                attribute = (BrowsableAttribute)properties["KNX_gate_group"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, true);
            }
            else
            {
                BrowsableAttribute attribute = (BrowsableAttribute)properties["gate_mode_inverted"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, false);

                attribute = (BrowsableAttribute)properties["gate_status_at_startup"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, false);

                attribute = (BrowsableAttribute)properties["KNX_gate_group"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, false);
            }

            propEditorRefresh();

        }


        /// <summary>
        /// Stores the lookup result in CollObjPtr, which SelectObject reads later. Because
        /// IndexOfKNXGroup here always returns null, this class always answers false and leaves
        /// CollObjPtr null.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            CollectionEditorPlusItemPointer tmpPtr = IndexOfKNXGroup(knxGroup);
            CollObjPtr = tmpPtr;
            return tmpPtr != null && tmpPtr.PointersCollection.Count > 0;
        }

        /// <summary>
        /// Always null for this class, so no group address is ever reported as found through this
        /// lookup.
        /// </summary>
        public override CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup)
        {
            return null;
        }

        /// <summary>
        /// Assumes the tree view sits on a TabPage inside a TabControl. It switches to that tab and
        /// selects this object's tree node. When CollObjPtr has a KeyObj, it looks for the matching
        /// pointer and finds the grid named propertyGrid1 on the form five parents above the
        /// TabControl. It then picks the grid entry named by the pointer's type property.
        /// </summary>
        public override void SelectObject()
        {
            if (tr_node != null)
            {
                ((TabControl)tr_node.TreeView.Parent.Parent).SelectedTab = (TabPage)tr_node.TreeView.Parent;
                tr_node.TreeView.Select();
                tr_node.TreeView.SelectedNode = tr_node;

                if (CollObjPtr.KeyObj != null)
                {
                    foreach (PointerItem p in CollObjPtr.PointersCollection)
                    {
                        if (p == CollObjPtr.KeyObj)
                        {
                            PropertyGrid grid1 = (PropertyGrid)((Form)((TabControl)tr_node.TreeView.Parent.Parent).Parent.Parent.Parent.Parent.Parent).Controls.Find("propertyGrid1", true)[0];


                            grid1.Focus();
                            // gridView and GetAllGridEntries are non-public PropertyGrid members
                            // reached through reflection, so they list every entry including
                            // nested ones.
                            object view = grid1.GetType().GetField("gridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid1);
                            GridItemCollection results = (GridItemCollection)view.GetType().InvokeMember(
                                "GetAllGridEntries",
                                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod,
                                null,
                                view,
                                null
                            );
                            foreach (GridItem item in results)
                            {
                                // The match ignores case because both sides are upper-cased. An
                                // entry without a PropertyDescriptor yields null and never
                                // matches.
                                if (item.PropertyDescriptor?.Name.ToString().ToUpper() == p.GetType().GetProperty("type").GetValue(p, null).ToString().ToUpper())
                                {
                                    item.Select();
                                    // F4 opens the selected entry's editor. SendWait waits until
                                    // the key has been processed, and the early return leaves
                                    // KeyObj set.
                                    SendKeys.SendWait("{F4}");
                                    return;
                                }
                            }
                            // No entry matched, so the pending key object is cleared and the next
                            // selection does not retry it.
                            CollObjPtr.KeyObj = null;
                        }
                    }
                }
            }
        }


        #region Logic properties

        /// <summary>
        /// Stored as the enum's integer text, the same form init parses back. The setter casts
        /// my_node, so the node must already exist.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        public SysLogicOperationType operation
        {
            get { return _operation; }
            set
            {
                _operation = value;
                ((XmlElement)my_node).SetAttribute("operation", ((int)value).ToString());
            }
        }

        /// <summary>
        /// Replacing the list rewrites the inputs child with updateNode, which leaves out
        /// main_comm_obj. Writing to the node is skipped when my_node is null.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysLogicInputsCollectionEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysLogicInput> inputs
        {
            get { return _inputs; }
            set
            {
                _inputs = value;
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;

                    XmlNode cfgNode = my_node["inputs"];

                    if (cfgNode == null)
                    {
                        cfgNode = doc.CreateElement("inputs");
                        my_node.AppendChild(cfgNode);
                    }

                    cfgNode.RemoveAll();

                    foreach (SysLogicInput input in value)
                    {
                        XmlElement childElement = doc.CreateElement("LogicInput");
                        input.updateNode(ref childElement);
                        cfgNode.AppendChild(childElement);
                    }
                }
            }
        }

        /// <summary>
        /// bool.ToString writes True or False, which bool.Parse in init accepts.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(60)]
        public bool output_inverted
        {
            get { return _output_inverted; }
            set
            {
                _output_inverted = value;
                ((XmlElement)my_node).SetAttribute("output_inverted", value.ToString());
            }
        }

        /// <summary>
        /// The default when the attribute is missing is WriteOnGateOpen.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        public SysLogicSendType out_send_mode
        {
            get { return _out_send_mode; }
            set
            {
                _out_send_mode = value;
                ((XmlElement)my_node).SetAttribute("out_send_mode", ((int)value).ToString());
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(62)]
        public SysLogicValueType out_values
        {
            get { return _out_values; }
            set
            {
                _out_values = value;
                ((XmlElement)my_node).SetAttribute("out_values", ((int)value).ToString());
            }
        }

        /// <summary>
        /// Written as the group's string form, which init turns back into a KnxWriteGroup through
        /// its string constructor.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(63)]
        public KnxWriteGroup KNX_out_group
        {
            get { return _KNX_out_group; }
            set
            {
                _KNX_out_group = value;
                ((XmlElement)my_node).SetAttribute("KNX_out_group", value.ToString());
            }
        }

        /// <summary>
        /// Besides storing the flag, the setter refreshes visibility at once, so the three gate
        /// properties appear or disappear as soon as it changes.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(70)]
        public bool use_gate_function
        {
            get { return _use_gate_function; }
            set
            {
                _use_gate_function = value;
                ((XmlElement)my_node).SetAttribute("use_gate_function", value.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(71)]
        public bool gate_mode_inverted
        {
            get { return _gate_mode_inverted; }
            set
            {
                _gate_mode_inverted = value;
                ((XmlElement)my_node).SetAttribute("gate_mode_inverted", value.ToString());
            }
        }

        /// <summary>
        /// init falls back to Val0 when this attribute is missing.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(72)]
        public SysLogicStartValue gate_status_at_startup
        {
            get { return _gate_status_at_startup; }
            set
            {
                _gate_status_at_startup = value;
                ((XmlElement)my_node).SetAttribute("gate_status_at_startup", ((int)value).ToString());
            }
        }

        /// <summary>
        /// Only the addresses in this group are bound by generateCommunicationObj. The first one
        /// determines _gate_comm_object.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(73)]
        public KnxReadGroup KNX_gate_group
        {
            get { return _KNX_gate_group; }
            set
            {
                _KNX_gate_group = value;
                ((XmlElement)my_node).SetAttribute("KNX_gate_group", value.ToString());
            }
        }
        #endregion
    }


    #region Extended Classes

    /// <summary>
    /// Unlike its owner, its setters do not touch XML. Its state reaches the node only when the
    /// owner writes the inputs list through updateNode or updateNodeForServer.
    /// </summary>
    public class SysLogicInput : GlobalizedPropertyGrid.CollectibleObject
    {
        private String _name;
        private SysLogicInputType _input_type;
        private SysLogicStartValue _start_value;
        private KnxReadGroup _KNX_group;

        /// <summary>
        /// Either bound by the owner's generateCommunicationObj, or a placeholder made by
        /// readMainCommObjFromXml that carries only an index.
        /// </summary>
        public CommunicationObject _main_comm_obj = null;

        public override String GetDefaultName()
        {
            return global::sysComponents.Resources.SysLogicInput.default_name;
        }

        /// <summary>
        /// Starts with an empty read group, so KNX_group is non-null even before init runs.
        /// </summary>
        public SysLogicInput()
        {
            _KNX_group = new KnxReadGroup(true);
        }

        /// <summary>
        /// input_type and start_value must be present as integers, because GetAttribute gives an
        /// empty string for a missing attribute and int.Parse rejects it. A missing label becomes
        /// an empty name.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            _name = el.GetAttribute("label");
            _input_type = (SysLogicInputType)int.Parse(el.GetAttribute("input_type"));
            _start_value = (SysLogicStartValue)int.Parse(el.GetAttribute("start_value"));
            _KNX_group = new KnxReadGroup(true, el.GetAttribute("KNX_group").ToString()); 
        }

        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement el = (XmlElement)node;

            int tmpMainCommObj = -1;
            // When the helper reports an integer, a bare CommunicationObject holding just that
            // index is created. This is enough for updateNodeForServer to write the same index
            // back.
            if(el.GetAttributeAsInt("main_comm_obj", out tmpMainCommObj, -1))
            {
                _main_comm_obj = new CommunicationObject();
                _main_comm_obj._index = tmpMainCommObj;
            }
        }

        /// <summary>
        /// Enums are written as integers, matching what init parses. KNX_group is written only when
        /// non-null.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("input_type", ((int)_input_type).ToString());
            node.SetAttribute("start_value", ((int)_start_value).ToString());

            if (_KNX_group != null)
                node.SetAttribute("KNX_group", _KNX_group.ToString());
        }

        /// <summary>
        /// Adds main_comm_obj on top of the editor attributes, so readMainCommObjFromXml can
        /// restore the binding on a later load.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            if (_main_comm_obj != null)
                node.SetAttribute("main_comm_obj", _main_comm_obj._index.ToString());
        }

        /// <summary>
        /// Hides the base Clone only to return the typed result of the base copy.
        /// </summary>
        public new SysLogicInput Clone()
        {
            return (SysLogicInput)base.Clone();
        }

        #region Fields

        /// <summary>
        /// Saved and loaded under the label attribute, not under name.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(11)]
        public SysLogicInputType input_type
        {
            get { return _input_type; }
            set
            {
                _input_type = value;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(12)]
        public SysLogicStartValue start_value
        {
            get { return _start_value; }
            set
            {
                _start_value = value;
            }
        }

        [Browsable(true)]
        [Editor(typeof(commComponents.KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(13)]
        public commComponents.KnxReadGroup KNX_group
        {
            get { return _KNX_group; }
            set
            {
                _KNX_group = value;
            }
        }
        #endregion
    }

    #endregion

}
