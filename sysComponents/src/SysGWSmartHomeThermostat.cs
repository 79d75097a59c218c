/*
 * Models a thermostat entry of a smart-home gateway hub and provides the modal editor for the
 * hub's collection of them. SysGWSmartHomeThermostat keeps five KNX group addresses: read groups
 * for setpoint and mode, and write groups for actual-temperature, setpoint and modality feedback.
 * init loads these from XML attributes and updateNode writes them back under matching names.
 * updateNodeForServer emits the _index of whichever UI, feedback and KNX communication objects are
 * linked. updateProperties shows the group properties only when use_gateway is set. The collection
 * editor edits clones and, on OK, replaces the hub's index-keyed dictionary with the edited list.
 */
using System;

namespace sysComponents
{
    /// <summary>
    /// Adds thermostat-specific KNX groups and communication-object links to SysGWSmartHomeElement.
    /// XML loading, XML saving and property-grid editing all read and write the same private group
    /// fields.
    /// </summary>
    public class SysGWSmartHomeThermostat : SysGWSmartHomeElement
    {
        public override string GetDefaultName()
        {
            return Resources.SysGWSmartHomeThermostat.default_name;
        }

        /// <summary>
        /// Backing fields for the five group properties. The constructor and init both assign all
        /// of them, so they stay non-null unless a setter or Clone assigns null.
        /// </summary>
        private commComponents.KnxReadGroup _knx_setpoint_group;
        private commComponents.KnxReadGroup _knx_mode_group;
        private commComponents.KnxWriteGroup _knx_actual_temp_fb_group;
        private commComponents.KnxWriteGroup _knx_setpoint_temp_fb_group;
        private commComponents.KnxWriteGroup _knx_modality_fb_group;

        /// <summary>
        /// UI-side communication objects whose _index updateNodeForServer writes whenever they are
        /// set, independent of use_gateway. JsonIgnore keeps them out of JSON output.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _ui_comm_obj_actual_temp;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _ui_comm_obj_set_temp;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _ui_comm_obj_mode_heat_on_off;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _ui_comm_obj_mode_cool_on_off;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _ui_comm_obj_heat_cool;

        [Newtonsoft.Json.JsonIgnore] public commComponents.CommunicationObject _ui_comm_obj_modality;

        /// <summary>
        /// KNX-side communication objects. updateNodeForServer emits these only when use_gateway is
        /// true; _knx_heat_cool_mode_comm_obj has no matching group field in this class.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _knx_setpoint_comm_obj;
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _knx_mode_comm_obj;
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _knx_heat_cool_mode_comm_obj;

        /// <summary>
        /// Feedback communication objects, written by updateNodeForServer whenever set. There are
        /// six of them against three feedback groups, so they do not pair one-to-one with the
        /// groups.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _actual_temp_fb_comm_obj;
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _on_off_fb_comm_obj;
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _heat_setpoint_fb_comm_obj;
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _cool_setpoint_fb_comm_obj;
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _heat_cool_mode_fb_comm_obj;
        [Newtonsoft.Json.JsonIgnore]public  commComponents.CommunicationObject _modality_fb_comm_obj;

        public System.Xml.XmlElement XmlElement;


        /// <summary>
        /// Gives every group a default instance before init runs and restricts the inherited
        /// _enabled_functions to five functions: the two temperature-regulator variants, heating
        /// on/off, cooling on/off and the holiday function.
        /// </summary>
        public SysGWSmartHomeThermostat()
        {
            this._knx_setpoint_group = new commComponents.KnxReadGroup(true);
            this._knx_mode_group = new commComponents.KnxReadGroup(true);
            this._knx_actual_temp_fb_group = new commComponents.KnxWriteGroup(true);
            this._knx_setpoint_temp_fb_group = new commComponents.KnxWriteGroup(true);
            this._knx_modality_fb_group = new commComponents.KnxWriteGroup(true);
            _enabled_functions = new System.Collections.Generic.List<Zenbeto.HappyHome20.ObjModel.Functions>
            {
                Zenbeto.HappyHome20.ObjModel.Functions.TEMP_REGULATOR,
                Zenbeto.HappyHome20.ObjModel.Functions.TEMP_REGULATOR_HEAT_COOL,

                Zenbeto.HappyHome20.ObjModel.Functions.HEATING_ON_OFF,
                Zenbeto.HappyHome20.ObjModel.Functions.COOLING_ON_OFF,
                Zenbeto.HappyHome20.ObjModel.Functions.HOLIDAY_FUNCTION

            };
        }

        #region "Methods"

        /// <summary>
        /// Calls base.init first, then sets each group from its XML attribute, using a default
        /// group when the attribute is missing or empty. It ends by refreshing property visibility.
        /// </summary>
        public override void init(System.Xml.XmlNode node)
        {
            base.init(node);
            System.Xml.XmlElement element = (System.Xml.XmlElement)node;
            // The setpoint group's attribute name equals its property name,
            // knx_setpoint_temp_group, while the field is named _knx_setpoint_group.
            string temp = element.GetAttribute("knx_setpoint_temp_group");
            if (!String.IsNullOrEmpty(temp))
            {
                _knx_setpoint_group = new commComponents.KnxReadGroup(true, temp, null, null);
            }
            else
                _knx_setpoint_group = new commComponents.KnxReadGroup(true);

            // The mode group is read from knx_modality_group, which differs from both its field
            // and its property name (knx_mode_group). updateNode writes the same attribute name,
            // so renaming it in only one of the two methods would drop the value on reload.
            temp = element.GetAttribute("knx_modality_group");
            if (!String.IsNullOrEmpty(temp))
            {
                _knx_mode_group = new commComponents.KnxReadGroup(true, temp, null, null);
            }
            else
                _knx_mode_group = new commComponents.KnxReadGroup(true);

            temp = element.GetAttribute("knx_actual_temp_fb_group");
            if (!String.IsNullOrEmpty(temp))
            {
                _knx_actual_temp_fb_group = new commComponents.KnxWriteGroup(true, temp, null);
            }
            else
                _knx_actual_temp_fb_group = new commComponents.KnxWriteGroup(true);

            temp = element.GetAttribute("knx_setpoint_temp_fb_group");
            if (!String.IsNullOrEmpty(temp))
            {
                _knx_setpoint_temp_fb_group = new commComponents.KnxWriteGroup(true, temp, null);
            }
            else
                _knx_setpoint_temp_fb_group = new commComponents.KnxWriteGroup(true);

            temp = element.GetAttribute("knx_modality_fb_group");
            if (!String.IsNullOrEmpty(temp))
            {
                _knx_modality_fb_group = new commComponents.KnxWriteGroup(true, temp, null);
            }
            else
                _knx_modality_fb_group = new commComponents.KnxWriteGroup(true);
            // Placed after every group is set, so the visibility it applies matches the state left
            // by base.init and this method.
            updateProperties();
        }

        /// <summary>
        /// Shows or hides the five group properties according to use_gateway. The strings are
        /// property names: knx_mode_group here versus knx_modality_group in XML.
        /// </summary>
        public override void updateProperties()
        {
            base.updateProperties();

            SetPropertyVisibility("knx_setpoint_temp_group", use_gateway);
            SetPropertyVisibility("knx_mode_group", use_gateway);
            SetPropertyVisibility("knx_actual_temp_fb_group", use_gateway);
            SetPropertyVisibility("knx_setpoint_temp_fb_group", use_gateway);
            SetPropertyVisibility("knx_modality_fb_group", use_gateway);
        }

        /// <summary>
        /// Adds the five group attributes to the base node using each group's ToString() text,
        /// under the same names init reads.
        /// </summary>
        public override void updateNode(ref System.Xml.XmlElement node)
        {
            base.updateNode(ref node);
            if (_knx_setpoint_group != null)
                node.SetAttribute("knx_setpoint_temp_group", _knx_setpoint_group.ToString());
            if (_knx_mode_group != null)
                node.SetAttribute("knx_modality_group", _knx_mode_group.ToString());
            if (_knx_actual_temp_fb_group != null)
                node.SetAttribute("knx_actual_temp_fb_group", _knx_actual_temp_fb_group.ToString());
            if (_knx_setpoint_temp_fb_group != null)
                node.SetAttribute("knx_setpoint_temp_fb_group", _knx_setpoint_temp_fb_group.ToString());
            if (_knx_modality_fb_group != null)
                node.SetAttribute("knx_modality_fb_group", _knx_modality_fb_group.ToString());
        }

        /// <summary>
        /// Emits the _index of each set communication object. The six UI and six feedback links are
        /// always considered, while the setpoint, mode and heat/cool-mode KNX links are added only
        /// when use_gateway is true. Unset links produce no attribute at all rather than an empty
        /// one.
        /// </summary>
        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            base.updateNodeForServer(ref node);

            if (_ui_comm_obj_set_temp != null)
                node.SetAttribute("ui_comm_obj_set_temp", _ui_comm_obj_set_temp._index.ToString());

            if (_ui_comm_obj_actual_temp != null)
                node.SetAttribute("ui_comm_obj_actual_temp", _ui_comm_obj_actual_temp._index.ToString());

            if (_ui_comm_obj_mode_cool_on_off != null)
                node.SetAttribute("ui_comm_obj_mode_cool_on_off", _ui_comm_obj_mode_cool_on_off._index.ToString());

            if (_ui_comm_obj_mode_heat_on_off != null)
                node.SetAttribute("ui_comm_obj_mode_heat_on_off", _ui_comm_obj_mode_heat_on_off._index.ToString());

            if (_ui_comm_obj_heat_cool != null)
                node.SetAttribute("ui_comm_obj_heat_cool", _ui_comm_obj_heat_cool._index.ToString());

            if (_ui_comm_obj_modality != null)
                node.SetAttribute("ui_comm_obj_modality", _ui_comm_obj_modality._index.ToString());

            if (_actual_temp_fb_comm_obj != null)
                node.SetAttribute("actual_temp_fb_comm_obj", _actual_temp_fb_comm_obj._index.ToString());
            if (_on_off_fb_comm_obj != null)
                node.SetAttribute("on_off_fb_comm_obj", _on_off_fb_comm_obj._index.ToString());
            if (_heat_setpoint_fb_comm_obj != null)
                node.SetAttribute("heat_setpoint_fb_comm_obj", _heat_setpoint_fb_comm_obj._index.ToString());
            if (_cool_setpoint_fb_comm_obj != null)
                node.SetAttribute("cool_setpoint_fb_comm_obj", _cool_setpoint_fb_comm_obj._index.ToString());
            if (_heat_cool_mode_fb_comm_obj != null)
                node.SetAttribute("heat_cool_mode_fb_comm_obj", _heat_cool_mode_fb_comm_obj._index.ToString());
            if (_modality_fb_comm_obj != null)
                node.SetAttribute("modality_fb_comm_obj", _modality_fb_comm_obj._index.ToString());

            // Without the gateway, the three KNX links stay out of the server node even when
            // assigned.
            if (use_gateway)
            {
                if (_knx_setpoint_comm_obj != null)
                    node.SetAttribute("knx_setpoint_comm_obj", _knx_setpoint_comm_obj._index.ToString());

                if (_knx_mode_comm_obj != null)
                    node.SetAttribute("knx_mode_comm_obj", _knx_mode_comm_obj._index.ToString());

                if (_knx_heat_cool_mode_comm_obj != null)
                    node.SetAttribute("knx_heat_cool_mode_comm_obj", _knx_heat_cool_mode_comm_obj._index.ToString());

            }
        }

        public string getDescription()
        {
            return Resources.SysGWSmartHomeThermostat.object_description;
        }

        /// <summary>
        /// Grid order runs 101, 102, 103, 105, 106 for setpoint, mode, actual-temperature feedback,
        /// setpoint feedback and modality feedback. Each property uses KnxGroupEditor as its editor
        /// and KnxGroupAddressConverter as its type converter.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(101)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup knx_setpoint_temp_group
        {
            get => this._knx_setpoint_group;
            set => this._knx_setpoint_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(102)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup knx_mode_group
        {
            get => this._knx_mode_group;
            set => this._knx_mode_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(103)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup knx_actual_temp_fb_group
        {
            get => this._knx_actual_temp_fb_group;
            set => this._knx_actual_temp_fb_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(105)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof (commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup knx_setpoint_temp_fb_group
        {
            get => this._knx_setpoint_temp_fb_group;
            set => this._knx_setpoint_temp_fb_group = value;
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(106)]
        [System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxWriteGroup knx_modality_fb_group
        {
            get => this._knx_modality_fb_group;
            set => this._knx_modality_fb_group = value;
        }

        /// <summary>
        /// Builds on base.Clone() and assigns all five groups from this instance through the
        /// property setters. The clone therefore holds the same group values as the source. The
        /// communication-object fields are not assigned here.
        /// </summary>
        public SysGWSmartHomeThermostat Clone()
        {
            SysGWSmartHomeThermostat obj = (SysGWSmartHomeThermostat)base.Clone();
            obj.knx_setpoint_temp_group = knx_setpoint_temp_group;
            obj.knx_mode_group = knx_mode_group;
            obj.knx_actual_temp_fb_group = knx_actual_temp_fb_group;
            obj.knx_setpoint_temp_fb_group = knx_setpoint_temp_fb_group;
            obj.knx_modality_fb_group = knx_modality_fb_group;
            return obj;
        }
        #endregion Methods
    }

    /// <summary>
    /// Modal property-grid editor for a hub's thermostat dictionary, keyed by each thermostat's
    /// index.
    /// </summary>
    public class SysGWSmartHomeThermostatCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Requires context.Instance to be a SysGWSmartHomeHub and value a Dictionary&lt;int,
        /// SysGWSmartHomeThermostat&gt;; otherwise the casts throw. The dialog only sees clones, so
        /// a cancelled edit returns the original dictionary and leaves its thermostats unchanged.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGWSmartHomeHub SmartHomeHub_obj = (SysGWSmartHomeHub)context.Instance;
            commComponents.CollectionEditorPlus colEditor = new commComponents.CollectionEditorPlus();
            colEditor.SetObjType(typeof(SysGWSmartHomeThermostat));
            colEditor.SetObjParent(SmartHomeHub_obj);

            System.Collections.Generic.Dictionary<int, SysGWSmartHomeThermostat> listMap = (System.Collections.Generic.Dictionary<int, SysGWSmartHomeThermostat>)value;
            colEditor.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            colEditor.max_elements = 1000;

            // The cloning loop is bracketed by a save and restore of the undo-redo manager's stack
            // condition. The save made right after is restored at the end, whether the dialog
            // returns OK or not.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            colEditor.my_list = new System.Collections.Generic.List<SysGWSmartHomeThermostat>();
            foreach (SysGWSmartHomeThermostat thermostat in listMap.Values)
            {
                SysGWSmartHomeThermostat clone = thermostat.Clone();
                colEditor.my_list.Add(clone);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            colEditor.Populate();
            colEditor.Text = Resources.SysGWSmartHomeThermostat.editor_title;

            // Only an OK result replaces value. The new dictionary is keyed by item.index, and
            // Dictionary.Add throws on a repeated index, so two edited thermostats with the same
            // index abort the edit with an exception.
            if (colEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                listMap = new System.Collections.Generic.Dictionary<int, SysGWSmartHomeThermostat>();
                foreach (SysGWSmartHomeThermostat item in colEditor.my_list)
                    listMap.Add(item.index, item);
                value = listMap;
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Editor list label: the thermostat's name when non-null and non-empty, otherwise the
        /// hub's generic thermostat text. For example, a null name shows the resource text.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysGWSmartHomeThermostat thermostat = (SysGWSmartHomeThermostat)obj;
            if (thermostat.name != null && thermostat.name != string.Empty)
                return thermostat.name;
            return Resources.SysGWSmartHomeHub.thermostat;
        }
    }
}
