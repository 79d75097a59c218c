/*
 * Supplies the grid's modal editor for lists of SysFIASAction, together with the action type
 * itself. EditValue fills a CollectionEditorPlus with clones of the edited list's actions. It
 * returns the edited copy only when the dialog ends with OK, so a cancel leaves the room's list
 * untouched. An action loads its settings from XML attributes in init and writes them back in
 * updateNode. Later, generateCommunicationObj turns its enable group addresses into communication
 * objects, and updateNodeForServer writes their indexes out, so the two must run in that order.
 */
namespace sysComponents
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Collections.Generic;

    using System.Xml;
    using System.Drawing.Design;
    using System.Windows.Forms;

    using commComponents;
    using commComponents.GlobalizedPropertyGrid;
    using Utils;

    using UndoMethods;
    using sysComponents.Resources;
    using Newtonsoft.Json;

    #region EDITOR PER LA COLLECTION DEGLI OGGETTI DELLE COMUNICAZIONI

    public class SysGatewayFIASActionsCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // The edited property must belong to a SysGatewayFIASRoom; any other owner makes this
            // cast throw InvalidCastException.
            SysGatewayFIASRoom parent = (SysGatewayFIASRoom)context.Instance;

            CollectionEditorPlus my_ce = new CollectionEditorPlus();
            my_ce.ShowImportExportBtn();
            my_ce.SetObjType(typeof(SysFIASAction));
            my_ce.SetObjParent(parent);
            // value is the List<SysFIASAction> held by one of the room's five action properties.
            List<SysFIASAction> ls = (List<SysFIASAction>)(value);

            // These delegates give the editor the text shown for each item and the routine used
            // when the export button is pressed.
            my_ce.getTextDel = getTextForObject;
            my_ce.getXmlForExport = exportXmlForObject;

            my_ce.max_elements = 128;


            // The cloning runs between one save and restore of the undo manager's stack condition,
            // and the dialog runs inside a second such pair opened right after.
            UndoRedoManager.Instance().saveStackCondition();

            // Every action is cloned into my_list, so edits in the dialog change only the copies
            // until the result is accepted.
            my_ce.my_list = new List<SysFIASAction>();
            foreach (SysFIASAction fias in ls)
            {
                SysFIASAction fias2 = fias.Clone();
                my_ce.my_list.Add(fias2);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();

            my_ce.Populate();
            my_ce.Text = Resources.SysGatewayFIAS.editor_title;

            // Only OK swaps in the edited list; any other result returns the original list object
            // as it came in.
            if (my_ce.ShowDialog() == DialogResult.OK)
            {
                value = my_ce.my_list;
            }

            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Gives the label shown for an item: the action's name, or default_label when the name is
        /// null or empty. An action named "Lights" shows "Lights"; one named "" shows the default
        /// label.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysFIASAction action = (SysFIASAction)obj;
            if (action.name != null && action.name != String.Empty)
                return action.name;
            return Resources.SysFIASAction.default_label;

        }

        /// <summary>
        /// Reuses an existing "Actions" child of my_node, or creates one, then appends one "Action"
        /// element per item. Existing children are kept, so a second call on the same node adds the
        /// items again. The return value is my_node, not the "Actions" element.
        /// </summary>
        public XmlNode exportXmlForObject(IList ls, XmlNode my_node)
        {
            XmlDocument my_doc = my_node.OwnerDocument;

            XmlNode n = my_node["Actions"];
            if (n == null)
            {
                n = my_doc.CreateElement("Actions");
                my_node.AppendChild(n);
            }

            foreach (SysFIASAction fias in ls)
            {
                XmlElement subnode = my_doc.CreateElement("Action");
                // Each element's attributes come from updateNode, the same writer the room uses
                // when saving.
                fias.updateNode(ref subnode);
                n.AppendChild(subnode);
            }

            return my_node;
        }

    }
    #endregion

    /// <summary>
    /// One command run by a room event, plus an optional KNX group that enables it. The command is
    /// stored as an id and code pair, not as an object.
    /// </summary>
    public class SysFIASAction : CollectibleObject
    {
        private String _name;

        /// <summary>
        /// An id of "" with a code of -1 means no command, as set by the command setter and by init
        /// when the attributes are missing.
        /// </summary>
        public String _command_id;
        public Int32 _command_code;
        public string _cmd_params;
        [JsonIgnore]
        public SysGatewayFIASRoom _parent;
        /// <summary>
        /// Filled by generateCommunicationObj and read by updateNodeForServer; it stays null until
        /// the first of these runs, or when the group yields no object.
        /// </summary>
        internal CommunicationObject _enable_group_commObj;
        internal KnxReadGroup _enable_group;

        public override string GetDefaultName()
        {
            return Resources.SysFIASAction.default_name;
        }

        #region PROPERTIES

        [Browsable(true)]
        [PropertyOrder(0)]
        public String name
        {
            get { return _name; }
            set { this._name = value; }
        }

        [Browsable(false)]
        [IgnoreGridView]
        [JsonIgnore]
        public SysGatewayFIASRoom parent
        {
            get { return _parent; }
            set { this._parent = value; }
        }

        [Browsable(true)]
        [PropertyOrder(11)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [JsonIgnore]
        public GenericCommandDesc command
        {
            get
            {
                // The command is looked up again from the stored pair on every read, so a pair
                // that no longer matches a command gives whatever getCommandFromSystem returns for
                // it.
                return GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
            }
            set
            {
                // Assigning null clears the pair to "" and -1 rather than leaving the old command.
                if (value != null)
                {
                    _command_id = value.id;
                    _command_code = value.command_code;
                }
                else
                {
                    _command_id = "";
                    _command_code = -1;
                }
            }
        }
        [Browsable(false)]
        [IgnoreGridView]
        [PropertyOrder(12)]
        public string cmd_params
        {
            get { return _cmd_params; }
            set { _cmd_params = value; }
        }
        [Browsable(true)]
        [PropertyOrder(16)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup enable_group
        {
            get { return _enable_group; }
            set { this._enable_group = value; }
        }
        #endregion
        /// <summary>
        /// The constructor uses default_label, while GetDefaultName returns the separate
        /// default_name resource.
        /// </summary>
        public SysFIASAction()
        {
            _name = Resources.SysFIASAction.default_label;
        }

        /// <summary>
        /// Restores an action written by updateNode. A missing label becomes an empty name, because
        /// XmlElement.GetAttribute returns an empty string. A non-numeric command_code makes
        /// Int32.Parse throw FormatException.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement element = (XmlElement)node;
            this._name = element.GetAttribute("label");
            if (element.Attributes["command_id"] != null)
            {
                this._command_id = element.Attributes["command_id"].Value;
            }
            else
            {
                this._command_id = "";
            }
            if (element.Attributes["command_code"] != null)
            {
                this._command_code = Int32.Parse(element.Attributes["command_code"].Value);
            }
            else
            {
                this._command_code = -1;
            }

            if (element.Attributes["cmd_params"] != null)
            {
                this._cmd_params = element.Attributes["cmd_params"].Value;
            }
            else
                this._cmd_params = "";

            // When enable_group is absent or empty, a KnxReadGroup built with only true is stored
            // instead of null.
            string enable_group = element.GetAttributeAsString("enable_group");
            if (!string.IsNullOrEmpty(enable_group))
                _enable_group = new KnxReadGroup(true, enable_group, null, null);
            else
                _enable_group = new KnxReadGroup(true);
        }

        /// <summary>
        /// The first group is turned into an object with no link object; each later group is passed
        /// that first result as the link. The last argument is true when there is more than one
        /// group. The loop stops at the first group whose result differs from the first. With
        /// groups A, B and C, A gives X; B is passed X, and if it also returns X, C is tried, but
        /// if it returns anything else, C is skipped.
        /// </summary>
        public void generateCommunicationObj(
              SysGatewayFIAS parent,
              ArrayList comm_objects,
              Hashtable ets_coll)
        {
            this._enable_group_commObj = null;
            if (_enable_group != null && _enable_group.groups.Count > 0)
            {
                var new_enable = GenericComponent.KnxGroupIntoCommObjExt(parent, _enable_group.groups[0].RawAddress, _enable_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.COMMAND_GATEWAY_INHIBIT, comm_objects, ets_coll, null, _enable_group.groups.Count > 1);
                // The field is set only on success; it was cleared above, so a null result leaves
                // it empty.
                if (new_enable != null)
                    this._enable_group_commObj = new_enable;
                for (int i = 1; i < _enable_group.groups.Count; i++)
                {
                    var cur = GenericComponent.KnxGroupIntoCommObjExt(parent, _enable_group.groups[i].RawAddress, _enable_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.COMMAND_GATEWAY_INHIBIT, comm_objects, ets_coll, new_enable, true);
                    if (cur != new_enable)
                        break;
                }
            }
        }

        public void updateAfterSystemLoadFinished()
        {
        }

        /// <summary>
        /// The command attributes are written only when the lookup finds a command; otherwise they
        /// are left out, and init later reads them back as "" and -1. enable_group is written only
        /// when at least one group exists.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            GenericCommandDesc cmd = this.command;
            if (cmd != null)
            {
                node.SetAttribute("command_id", cmd.id);
                node.SetAttribute("command_code", cmd.command_code.ToString());
            }
            if (_cmd_params != null)
                node.SetAttribute("cmd_params", _cmd_params);
            if (_enable_group != null && _enable_group.groups.Count > 0)
            {
                node.SetAttribute("enable_group", _enable_group.ToString());
            }
        }

        /// <summary>
        /// Writes what updateNode writes, except the enable group, which appears as the index of
        /// its generated communication object. It also adds the index of the command parent's main
        /// communication object when that field is found.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            GenericCommandDesc cmd = this.command;
            if (cmd != null)
            {
                node.SetAttribute("command_id", cmd.id);
                node.SetAttribute("command_code", cmd.command_code.ToString());
                if (cmd.parent != null)
                {
                    System.Reflection.FieldInfo fi;
                    Type my_type = cmd.parent.GetType();
                    // Type.GetField(string) finds only a public field, so a parent whose
                    // "_main_comm_object" is non-public, or missing, gets no comm_object
                    // attribute.
                    fi = my_type.GetField("_main_comm_object");
                    if (fi != null)
                    {
                        CommunicationObject main_comm_object_sub = (CommunicationObject)fi.GetValue(cmd.parent);
                        if (main_comm_object_sub != null)
                            node.SetAttribute("comm_object", main_comm_object_sub._index.ToString());
                    }
                }
            }
            if (_cmd_params != null)
                node.SetAttribute("cmd_params", _cmd_params);
            // The index is present only after generateCommunicationObj has produced an object for
            // the enable group.
            if (_enable_group_commObj != null)
            {
                node.SetAttribute("enable_group_commObj", _enable_group_commObj._index.ToString());
            }
        }

        /// <summary>
        /// The clone gets the base copy, then the same parent, and the command reassigned through
        /// its property. That reassignment runs the getter's lookup and the setter, so a pair with
        /// no matching command becomes "" and -1 in the clone.
        /// </summary>
        public SysFIASAction Clone()
        {
            SysFIASAction cloned_object = (SysFIASAction)base.Clone();

            cloned_object.parent = this.parent;
            cloned_object.command = this.command;

            return cloned_object;
        }
    }
}
