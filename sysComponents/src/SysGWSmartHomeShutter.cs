/*
 * Models a shutter or venetian blind entry of a smart-home gateway hub and provides the modal
 * editor for the hub's collection of them. SysGWSmartHomeShutter keeps six KNX group addresses:
 * four read groups for move, stop, position and angle, and two write groups for position and angle
 * feedback. init loads these from XML attributes and updateNode writes them back under the same
 * attribute names, while updateNodeForServer emits the _index of each linked communication object.
 * updateProperties shows the group properties only when use_gateway is set. The collection editor
 * works on clones of the hub's shutters and, on OK, rebuilds the index-keyed dictionary from the
 * edited list.
 */
using System;
using System.Linq;

namespace sysComponents
{
    /// <summary>
    /// Adds the KNX group addresses and communication-object links for a shutter on top of the
    /// common SysGWSmartHomeElement state. Reading from XML (init), writing to XML (updateNode,
    /// updateNodeForServer) and the property grid all go through the private group fields below.
    /// </summary>
    public class SysGWSmartHomeShutter : SysGWSmartHomeElement
    {
        public override string GetDefaultName()
        {
            return Resources.SysGWSmartHomeShutter.default_name;
        }

        /// <summary>
        /// Backing fields for the group properties. Both the constructor and init assign every one
        /// of them, so none is null unless a property setter or Clone assigns null. That is why the
        /// null checks in updateNode only matter in that case.
        /// </summary>
        private commComponents.KnxReadGroup _knx_move_group;
        private commComponents.KnxReadGroup _knx_stop_group;
        private commComponents.KnxReadGroup _knx_position_group;
        private commComponents.KnxReadGroup _knx_angle_group;
        private commComponents.KnxWriteGroup _knx_position_fb_group;
        private commComponents.KnxWriteGroup _knx_angle_fb_group;

        /// <summary>
        /// Communication objects whose _index updateNodeForServer writes as attributes. JsonIgnore
        /// keeps them out of JSON serialization, and this class only reads them.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _ui_comm_obj_tilt;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _knx_move_comm_obj;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _knx_stop_comm_obj;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _knx_position_comm_obj;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _knx_angle_comm_obj;

        [Newtonsoft.Json.JsonIgnore] public  commComponents.CommunicationObject _position_fb_comm_obj;

        [Newtonsoft.Json.JsonIgnore] public  commComponents.CommunicationObject _angle_fb_comm_obj;

        public System.Xml.XmlElement XmlElement;


        /// <summary>
        /// Seeds every group with the single-argument constructor, so an instance made without init
        /// still has non-null groups. The inherited _enabled_functions list limits the element to
        /// the shutter and venetian-blind functions.
        /// </summary>
        public SysGWSmartHomeShutter()
        {
            _knx_move_group = new commComponents.KnxReadGroup(true);
            this._knx_stop_group = new commComponents.KnxReadGroup(true);
            this._knx_position_group = new commComponents.KnxReadGroup(true);
            this._knx_angle_group = new commComponents.KnxReadGroup(true);
            this._knx_position_fb_group = new commComponents.KnxWriteGroup(true);
            this._knx_angle_fb_group = new commComponents.KnxWriteGroup(true);
            _enabled_functions = new System.Collections.Generic.List<Zenbeto.HappyHome20.ObjModel.Functions>
            {
                Zenbeto.HappyHome20.ObjModel.Functions.SHUTTER_HB,
                Zenbeto.HappyHome20.ObjModel.Functions.VENETIAN_BLIND_HB
            };
        }

        /// <summary>
        /// Calls base.init first, then replaces each group from its XML attribute or falls back to
        /// a default group.
        /// </summary>
        public override void init(System.Xml.XmlNode node)
        {
            base.init(node);
            System.Xml.XmlElement element = (System.Xml.XmlElement)node;
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so the
            // IsNullOrEmpty test treats an absent attribute and an empty one alike and both yield
            // a default group.
            string temp = element.GetAttribute("knx_move_group");
            if (!string.IsNullOrEmpty(temp))
            {
                _knx_move_group = new commComponents.KnxReadGroup(true, temp, null, null);
            }
            else
                _knx_move_group = new commComponents.KnxReadGroup(true);

            temp = element.GetAttribute("knx_stop_group");
            if (!string.IsNullOrEmpty(temp))
            {
                _knx_stop_group = new commComponents.KnxReadGroup(true, temp, null, null);
            }
            else
                _knx_stop_group = new commComponents.KnxReadGroup(true);

            temp = element.GetAttribute("knx_position_group");
            if (!string.IsNullOrEmpty(temp))
            {
                _knx_position_group = new commComponents.KnxReadGroup(true, temp, null, null);
            }
            else
                _knx_position_group = new commComponents.KnxReadGroup(true);

            temp = element.GetAttribute("knx_angle_group");
            if (!string.IsNullOrEmpty(temp))
            {
                _knx_angle_group = new commComponents.KnxReadGroup(true, temp, null, null);
            }
            else
                _knx_angle_group = new commComponents.KnxReadGroup(true);

            // The position feedback group is stored under the attribute name knx_value_fb_group,
            // not its property name. updateNode writes the same name, so saving and loading
            // round-trip; renaming it in only one place would lose the value on reload.
            temp = element.GetAttribute("knx_value_fb_group");
            if (!string.IsNullOrEmpty(temp))
            {
                _knx_position_fb_group = new commComponents.KnxWriteGroup(true, temp, null);
            }
            else
                _knx_position_fb_group = new commComponents.KnxWriteGroup(true);

            temp = element.GetAttribute("knx_angle_fb_group");
            if (!string.IsNullOrEmpty(temp))
            {
                _knx_angle_fb_group = new commComponents.KnxWriteGroup(true, temp, null);
            }
            else
                _knx_angle_fb_group = new commComponents.KnxWriteGroup(true);
            // Runs after all groups are set, so the visibility it applies reflects the state left
            // by base.init and the attributes just read.
            updateProperties();
        }

        /// <summary>
        /// Ties the visibility of all six group properties to use_gateway. The strings must match
        /// the property names below (not the XML attribute names), so knx_position_fb_group is used
        /// here even though its XML attribute is knx_value_fb_group.
        /// </summary>
        public override void updateProperties()
        {
            base.updateProperties();

            SetPropertyVisibility("knx_move_group", use_gateway);
            SetPropertyVisibility("knx_stop_group", use_gateway);
            SetPropertyVisibility("knx_position_group", use_gateway);
            SetPropertyVisibility("knx_angle_group", use_gateway);
            SetPropertyVisibility("knx_position_fb_group", use_gateway);
            SetPropertyVisibility("knx_angle_fb_group", use_gateway);
        }

        /// <summary>
        /// Returns true only when the hub holds a FunctionChannel whose Id equals selected_device
        /// as a string and whose ImplementedFunction is VENETIAN_BLIND_HB. A null selected_device,
        /// a missing hub, gateway hub or channel list, or no matching channel all give false. For
        /// example, selected_device 12 matches the channel with Id "12"; if that channel implements
        /// SHUTTER_HB, the result is false.
        /// </summary>
        public bool isVenetian()
        {
            if (selected_device != null)
            {
                Zenbeto.HappyHome20.ObjModel.FunctionChannel chan = this.GatewayGWSmartHomeHub?.GatewayHub?.Channels?.OfType<Zenbeto.HappyHome20.ObjModel.FunctionChannel>().FirstOrDefault(c => c.Id == selected_device?.ToString());
                if (chan != null)
                    return chan.ImplementedFunction == Zenbeto.HappyHome20.ObjModel.Functions.VENETIAN_BLIND_HB;
            }

            return false;
        }

        /// <summary>
        /// Extends the base node with the six group attributes, each holding the group's ToString()
        /// text, which init parses back through the group constructors.
        /// </summary>
        public override void updateNode(ref System.Xml.XmlElement node)
        {
            base.updateNode(ref node);
            if (_knx_move_group != null)
                node.SetAttribute("knx_move_group", _knx_move_group.ToString());
            if (_knx_stop_group != null)
                node.SetAttribute("knx_stop_group", _knx_stop_group.ToString());
            if (_knx_position_group != null)
                node.SetAttribute("knx_position_group", _knx_position_group.ToString());
            if (_knx_angle_group != null)
                node.SetAttribute("knx_angle_group", _knx_angle_group.ToString());
            if (_knx_position_fb_group != null)
                node.SetAttribute("knx_value_fb_group", _knx_position_fb_group.ToString());
            if (_knx_angle_fb_group != null)
                node.SetAttribute("knx_angle_fb_group", _knx_angle_fb_group.ToString());
        }

        /// <summary>
        /// Writes the _index of each linked communication object that is set. The tilt and both
        /// feedback objects are written regardless of use_gateway; the four KNX objects are written
        /// only inside the use_gateway branch.
        /// </summary>
        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            base.updateNodeForServer(ref node);

            if (_ui_comm_obj_tilt != null)
                node.SetAttribute("ui_comm_obj_tilt", _ui_comm_obj_tilt._index.ToString());

            if (_position_fb_comm_obj != null)
                node.SetAttribute("position_fb_comm_obj", _position_fb_comm_obj._index.ToString());

            if (_angle_fb_comm_obj != null)
                node.SetAttribute("angle_fb_comm_obj", _angle_fb_comm_obj._index.ToString());

            // Without the gateway, the KNX move, stop, position and angle links are left out of
            // the server node even when they are assigned.
            if (use_gateway)
            {
                if (_knx_move_comm_obj != null)
                    node.SetAttribute("knx_move_comm_obj", _knx_move_comm_obj._index.ToString());

                if (_knx_stop_comm_obj != null)
                    node.SetAttribute("knx_stop_comm_obj", _knx_stop_comm_obj._index.ToString());

                if (_knx_position_comm_obj != null)
                    node.SetAttribute("knx_position_comm_obj", _knx_position_comm_obj._index.ToString());

                if (_knx_angle_comm_obj != null)
                    node.SetAttribute("knx_angle_comm_obj", _knx_angle_comm_obj._index.ToString());
            }
        }

        public string getDescription()
        {
            return Resources.SysGWSmartHomeShutter.object_description;
        }

        /// <summary>
        /// Read groups sort at grid positions 100, 101, 102 and 104, and the feedback groups at 110
        /// and 111. Each group property uses KnxGroupEditor as its editor and
        /// KnxGroupAddressConverter as its type converter.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(100)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup knx_move_group
        {
            get => this._knx_move_group;
            set => this._knx_move_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(101)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup knx_stop_group
        {
            get => this._knx_stop_group;
            set => this._knx_stop_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(102)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup knx_position_group
        {
            get => this._knx_position_group;
            set => this._knx_position_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(104)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup knx_angle_group
        {
            get => this._knx_angle_group;
            set => this._knx_angle_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(110)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup knx_position_fb_group
        {
            get => this._knx_position_fb_group;
            set => this._knx_position_fb_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(111)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup knx_angle_fb_group
        {
            get => this._knx_angle_fb_group;
            set => this._knx_angle_fb_group = value;
        }

        /// <summary>
        /// Starts from base.Clone() and then assigns each group from this instance through its
        /// property setter. The clone ends up with the same group values as the source, whatever
        /// base.Clone() did with them. Communication-object fields are not assigned here.
        /// </summary>
        public SysGWSmartHomeShutter Clone()
        {
            SysGWSmartHomeShutter obj = (SysGWSmartHomeShutter)base.Clone();
            obj.knx_move_group = knx_move_group;
            obj.knx_stop_group = knx_stop_group;
            obj.knx_position_group = knx_position_group;
            obj.knx_angle_group = knx_angle_group;
            obj.knx_position_fb_group = knx_position_fb_group;
            obj.knx_angle_fb_group = knx_angle_fb_group;
            return obj;
        }

        /// <summary>
        /// Matches a channel by comparing its Id with selected_device as a string. When
        /// selected_device is null, the right side is null, so only a channel whose Id is null
        /// would match.
        /// </summary>
        private bool IsSelectedChannel(Zenbeto.HappyHome20.ObjModel.FunctionChannel c)
        {
            return c.Id == this.selected_device?.ToString();
        }
    }

    /// <summary>
    /// Modal property-grid editor for a hub's shutter dictionary, keyed by each shutter's index.
    /// </summary>
    public class SysGWSmartHomeShutterCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Expects context.Instance to be a SysGWSmartHomeHub and value to be a Dictionary&lt;int,
        /// SysGWSmartHomeShutter&gt;; other types make the casts throw. The dialog edits clones, so
        /// cancelling returns the original dictionary with its elements untouched.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGWSmartHomeHub SmartHomeHub_obj = (SysGWSmartHomeHub)context.Instance;
            commComponents.CollectionEditorPlus colEditor = new commComponents.CollectionEditorPlus();
            colEditor.SetObjType(typeof(SysGWSmartHomeShutter));
            colEditor.SetObjParent(SmartHomeHub_obj);

            System.Collections.Generic.Dictionary<int, SysGWSmartHomeShutter> listMap = (System.Collections.Generic.Dictionary<int, SysGWSmartHomeShutter>)value;
            colEditor.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            colEditor.max_elements = 1000;

            // Cloning is wrapped in a save/restore of the undo-redo manager's stack condition. A
            // second save before the dialog is restored at the end on both the OK and cancel
            // paths.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            colEditor.my_list = new System.Collections.Generic.List<SysGWSmartHomeShutter>();
            foreach (SysGWSmartHomeShutter shutter in listMap.Values)
            {
                SysGWSmartHomeShutter clone = shutter.Clone();
                colEditor.my_list.Add(clone);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            colEditor.Populate();
            colEditor.Text = Resources.SysGWSmartHomeShutter.editor_title;

            // On OK, a new dictionary is built keyed by item.index. Dictionary.Add throws if two
            // edited items share an index, so indices in the edited list must be unique.
            if (colEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                listMap = new System.Collections.Generic.Dictionary<int, SysGWSmartHomeShutter>();
                foreach (SysGWSmartHomeShutter item in colEditor.my_list)
                    listMap.Add(item.index, item);
                value = listMap;
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Label shown for an item in the editor list: the shutter's name when it is non-null and
        /// non-empty, otherwise the hub's generic shutter text. For example, a name of "" falls
        /// back to the resource text.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysGWSmartHomeShutter shutter = (SysGWSmartHomeShutter)obj;
            if (shutter.name != null && shutter.name != string.Empty)
                return shutter.name;
            return Resources.SysGWSmartHomeHub.shutter;
        }
    }
}
