/*
 * Models one device reached through a gateway: a label, an index, bus and zone numbers, and seven
 * KNX read groups for temperature, setpoint and its feedback, humidity, CO2 and on/off mode. init
 * fills these from XML attributes and updateNode writes them back under the same names.
 * updateNodeForServer also writes the indexes of the bus-side and UI-side communication objects,
 * which are public fields assigned from outside. The second class is a modal property-grid editor
 * for a dictionary of these devices keyed by index. It edits clones in a list form and rebuilds
 * the dictionary only when the dialog is confirmed.
 */
using System;
using System.Collections.Generic;

using commComponents;
using System.Xml;
using Utils;
using System.Drawing.Design;
using System.Windows.Forms;
using commComponents.GlobalizedPropertyGrid;
using commComponents.CustomAttributes;
using System.ComponentModel;

namespace sysComponents
{
    public class SysGatewayTiemmeDevice : CollectibleObject
    {
        private string _name;
        private int _index;
        /// <summary>
        /// Bus and zone start at -1. getTextForObject appends them to the label only when neither
        /// is -1.
        /// </summary>
        private int _bus = -1;
        private int _zone = -1;

        /// <summary>
        /// Each read group here is paired with a same-named XML attribute in init and updateNode,
        /// and with a public property for the grid.
        /// </summary>
        private KnxReadGroup _actual_temp_group;
        private KnxReadGroup _set_temp_group;
        private KnxReadGroup _set_temp_group_fb;
        private KnxReadGroup _actual_rh_group;
        private KnxReadGroup _set_rh_group;
        private KnxReadGroup _actual_CO2_group;
        private KnxReadGroup _mode_on_off_group;

        /// <summary>
        /// Eight UI-side objects: the heat and cool mode objects have no matching read group, and
        /// there is none for the setpoint feedback. Only their indexes are ever written, by
        /// updateNodeForServer.
        /// </summary>
        public CommunicationObject _ui_comm_obj_actual_temp;
        public CommunicationObject _ui_comm_obj_set_temp;
        public CommunicationObject _ui_comm_obj_actual_rh;
        public CommunicationObject _ui_comm_obj_set_rh;
        public CommunicationObject _ui_comm_obj_actual_CO2;
        public CommunicationObject _ui_comm_obj_mode_on_off;
        public CommunicationObject _ui_comm_obj_mode_heat_on_off;
        public CommunicationObject _ui_comm_obj_mode_cool_on_off;

        /// <summary>
        /// Seven bus-side objects, one for each read group, including the setpoint feedback.
        /// </summary>
        public CommunicationObject _bus_comm_obj_actual_temp;
        public CommunicationObject _bus_comm_obj_set_temp;
        public CommunicationObject _bus_comm_obj_set_temp_fb;
        public CommunicationObject _bus_comm_obj_actual_rh;
        public CommunicationObject _bus_comm_obj_set_rh;
        public CommunicationObject _bus_comm_obj_actual_CO2;
        public CommunicationObject _bus_comm_obj_mode_on_off;


        public override string GetDefaultName()
        {
            return Resources.SysGatewayTiemmeDevice.default_name;
        }

        /// <summary>
        /// Gives every group an empty read group, so the properties return non-null values even
        /// before init runs.
        /// </summary>
        public SysGatewayTiemmeDevice()
        {
            _actual_temp_group = new KnxReadGroup(true);
            _set_temp_group = new KnxReadGroup(true);
            _set_temp_group_fb = new KnxReadGroup(true);
            _actual_rh_group = new KnxReadGroup(true);
            _set_rh_group = new KnxReadGroup(true);
            _actual_CO2_group = new KnxReadGroup(true);
            _mode_on_off_group = new KnxReadGroup(true);
        }

        #region init and update node
        public void init(XmlNode node)
        {
            XmlElement element = (XmlElement)node;

            _name = element.GetAttribute("label");
            // int.Parse throws when the attribute is missing (GetAttribute then returns an empty
            // string) or is not an integer. So "index", "bus" and "zone" must be present in every
            // element passed here.
            _index = int.Parse(element.GetAttribute("index"));
            _bus = int.Parse(element.GetAttribute("bus"));
            _zone = int.Parse(element.GetAttribute("zone"));

            // A missing or empty attribute yields an empty read group rather than null. After init
            // all seven groups are non-null, and the six blocks below repeat this rule.
            string s = element.GetAttribute("actual_temp_group");
            if (!string.IsNullOrEmpty(s)) _actual_temp_group = new KnxReadGroup(true, s);
            else _actual_temp_group = new KnxReadGroup(true);

            s = element.GetAttribute("set_temp_group");
            if (!string.IsNullOrEmpty(s)) _set_temp_group = new KnxReadGroup(true, s);
            else _set_temp_group = new KnxReadGroup(true);

            // The feedback setpoint group is parsed separately from the setpoint group, so the two
            // can hold different addresses.
            s = element.GetAttribute("set_temp_group_fb");
            if (!string.IsNullOrEmpty(s)) _set_temp_group_fb = new KnxReadGroup(true, s);
            else _set_temp_group_fb = new KnxReadGroup(true);

            s = element.GetAttribute("actual_rh_group");
            if (!string.IsNullOrEmpty(s)) _actual_rh_group = new KnxReadGroup(true, s);
            else _actual_rh_group = new KnxReadGroup(true);

            s = element.GetAttribute("set_rh_group");
            if (!string.IsNullOrEmpty(s)) _set_rh_group = new KnxReadGroup(true, s);
            else _set_rh_group = new KnxReadGroup(true);

            s = element.GetAttribute("actual_CO2_group");
            if (!string.IsNullOrEmpty(s)) _actual_CO2_group = new KnxReadGroup(true, s);
            else _actual_CO2_group = new KnxReadGroup(true);

            s = element.GetAttribute("mode_on_off_group");
            if (!string.IsNullOrEmpty(s)) _mode_on_off_group = new KnxReadGroup(true, s);
            else _mode_on_off_group = new KnxReadGroup(true);
        }

        /// <summary>
        /// Writes the same attribute names that init reads, so a written element can be passed back
        /// to init. A group left null through its property is skipped here, and init then rebuilds
        /// it as an empty group.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("bus", _bus.ToString());
            node.SetAttribute("zone", _zone.ToString());
            // Each group is written through its own ToString. That text is what the KnxReadGroup
            // string constructor in init receives on reload.
            if (_actual_temp_group != null) node.SetAttribute("actual_temp_group", _actual_temp_group.ToString());
            if (_set_temp_group != null) node.SetAttribute("set_temp_group", _set_temp_group.ToString());
            if (_set_temp_group_fb != null) node.SetAttribute("set_temp_group_fb", _set_temp_group_fb.ToString());
            if (_actual_rh_group != null) node.SetAttribute("actual_rh_group", _actual_rh_group.ToString());
            if (_set_rh_group != null) node.SetAttribute("set_rh_group", _set_rh_group.ToString());
            if (_actual_CO2_group != null) node.SetAttribute("actual_CO2_group", _actual_CO2_group.ToString());
            if (_mode_on_off_group != null) node.SetAttribute("mode_on_off_group", _mode_on_off_group.ToString());
        }

        /// <summary>
        /// Runs updateNode first, so the server element carries every configuration attribute, then
        /// adds the communication object indexes. Each index is written only for a non-null object,
        /// so unmapped objects leave no attribute.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if (_bus_comm_obj_actual_temp != null) node.SetAttribute("bus_comm_obj_actual_temp", _bus_comm_obj_actual_temp._index.ToString());
            if (_bus_comm_obj_set_temp != null) node.SetAttribute("bus_comm_obj_set_temp", _bus_comm_obj_set_temp._index.ToString());
            if (_bus_comm_obj_set_temp_fb != null) node.SetAttribute("bus_comm_obj_set_temp_fb", _bus_comm_obj_set_temp_fb._index.ToString());
            if (_bus_comm_obj_actual_rh != null) node.SetAttribute("bus_comm_obj_actual_rh", _bus_comm_obj_actual_rh._index.ToString());
            if (_bus_comm_obj_set_rh != null) node.SetAttribute("bus_comm_obj_set_rh", _bus_comm_obj_set_rh._index.ToString());
            if (_bus_comm_obj_actual_CO2 != null) node.SetAttribute("bus_comm_obj_actual_CO2", _bus_comm_obj_actual_CO2._index.ToString());
            if (_bus_comm_obj_mode_on_off != null) node.SetAttribute("bus_comm_obj_mode_on_off", _bus_comm_obj_mode_on_off._index.ToString());

            // UI-side indexes follow the bus-side ones. The heat and cool mode objects have no
            // bus-side counterpart.
            if (_ui_comm_obj_actual_temp != null) node.SetAttribute("ui_comm_obj_actual_temp", _ui_comm_obj_actual_temp._index.ToString());
            if (_ui_comm_obj_set_temp != null) node.SetAttribute("ui_comm_obj_set_temp", _ui_comm_obj_set_temp._index.ToString());
            if (_ui_comm_obj_actual_rh != null) node.SetAttribute("ui_comm_obj_actual_rh", _ui_comm_obj_actual_rh._index.ToString());
            if (_ui_comm_obj_set_rh != null) node.SetAttribute("ui_comm_obj_set_rh", _ui_comm_obj_set_rh._index.ToString());
            if (_ui_comm_obj_actual_CO2 != null) node.SetAttribute("ui_comm_obj_actual_CO2", _ui_comm_obj_actual_CO2._index.ToString());
            if (_ui_comm_obj_mode_on_off != null) node.SetAttribute("ui_comm_obj_mode_on_off", _ui_comm_obj_mode_on_off._index.ToString());
            if (_ui_comm_obj_mode_heat_on_off != null) node.SetAttribute("ui_comm_obj_mode_heat_on_off", _ui_comm_obj_mode_heat_on_off._index.ToString());
            if (_ui_comm_obj_mode_cool_on_off != null) node.SetAttribute("ui_comm_obj_mode_cool_on_off", _ui_comm_obj_mode_cool_on_off._index.ToString());
        }

        public SysGatewayTiemmeDevice Clone()
        {
            // The collection editor relies on this clone so that edits made in the form do not
            // reach the stored devices until the dialog is confirmed.
            return (SysGatewayTiemmeDevice)base.Clone();
        }
        #endregion


        #region properties

        /// <summary>
        /// Hidden from the grid, but the collection editor uses it as the dictionary key, so each
        /// device in one collection needs a distinct index.
        /// </summary>
        [Browsable(false), IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// PropertyOrder sets the grid order: name at 10, bus and zone at 30 and 31, and the groups
        /// at 50 to 56.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(true)]
        [PropertyOrder(30)]
        public int bus
        {

            get { return _bus; }
            set { _bus = value; }
        }

        [Browsable(true)]
        [PropertyOrder(31)]
        public int zone
        {

            get { return _zone; }
            set { _zone = value; }
        }

        /// <summary>
        /// Each group is edited with KnxGroupEditor and converted to and from text by
        /// KnxGroupAddressConverter. The six group properties below repeat this pattern.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [PropertyOrder(50)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup actual_temp_group
        {
            get { return _actual_temp_group; }
            set { _actual_temp_group = value; }
        }

        [Browsable(true), ReadOnly(false)]
        [PropertyOrder(51)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup set_temp_group
        {
            get { return _set_temp_group; }
            set { _set_temp_group = value; }
        }

        [Browsable(true), ReadOnly(false)]
        [PropertyOrder(52)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup set_temp_group_fb
        {
            get { return _set_temp_group_fb; }
            set { _set_temp_group_fb = value; }
        }

        [Browsable(true), ReadOnly(false)]
        [PropertyOrder(53)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup actual_rh_group
        {
            get { return _actual_rh_group; }
            set { _actual_rh_group = value; }
        }

        [Browsable(true), ReadOnly(false)]
        [PropertyOrder(54)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup set_rh_group
        {
            get { return _set_rh_group; }
            set { _set_rh_group = value; }
        }

        [Browsable(true), ReadOnly(false)]
        [PropertyOrder(55)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup actual_CO2_group
        {
            get { return _actual_CO2_group; }
            set { _actual_CO2_group = value; }
        }

        [Browsable(true), ReadOnly(false)]
        [PropertyOrder(56)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mode_on_off_group
        {
            get { return _mode_on_off_group; }
            set { _mode_on_off_group = value; }
        }
        #endregion
    }

    #region Collection Editor
    /// <summary>
    /// Opens a modal form for the device dictionary of a SysGatewayTiemme property. Edits are made
    /// on copies and written back as a new dictionary.
    /// </summary>
    public class SysGatewayTiemmeDeviceTypeCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The cast throws unless the grid's edited instance is a SysGatewayTiemme, so this
            // editor only works on properties of that class.
            SysGatewayTiemme gateway = (SysGatewayTiemme)context.Instance;

            CollectionEditorPlus form = new CollectionEditorPlus();
            form.SetObjType(typeof(SysGatewayTiemmeDevice));

            // The incoming value must be a dictionary keyed by device index; only its values are
            // shown in the form.
            Dictionary<int, SysGatewayTiemmeDevice> d = (Dictionary<int, SysGatewayTiemmeDevice>)value;
            form.getTextDel = getTextForObject;
            form.max_elements = -1;
            // Populate runs between a save and a restore of the undo manager's stack condition,
            // and the dialog below is wrapped in a second such pair.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            form.my_list = new List<SysGatewayTiemmeDevice>();
            foreach (var dev in d.Values)
            {
                // Cloned so that edits made in the form leave the stored devices unchanged if the
                // dialog is cancelled.
                var dev_copy = dev.Clone();
                form.my_list.Add(dev_copy);
            }

            form.Populate();
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            form.Text = Resources.SysGatewayTiemme.DataCollectionEditorTitle;

            // Only on OK is a new dictionary built, from the form's list in order and keyed by
            // each device's index. Dictionary.Add throws ArgumentException if two devices share an
            // index. On any other result the original value is returned unchanged.
            if (form.ShowDialog() == DialogResult.OK)
            {
                d = new Dictionary<int, SysGatewayTiemmeDevice>();
                foreach (SysGatewayTiemmeDevice dev in form.my_list)
                {
                    d.Add(dev.index, dev);

                }
                value = d;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        /// <summary>
        /// Builds the list text for one device. For example, name "Room", bus 2 and zone 5 give
        /// "Room b:2 z:5", while a bus or zone of -1 gives just "Room". A null or empty name shows
        /// the resource's generic device name instead.
        /// </summary>
        public string getTextForObject(Object obj)
        {
            SysGatewayTiemmeDevice element = (SysGatewayTiemmeDevice)obj;
            if (element.name != null && element.name != string.Empty)
            {
                if (element.bus != -1 && element.zone != -1)
                    return element.name + " b:" + element.bus.ToString() + " z:" + element.zone.ToString();
                else
                    return element.name;
            }
            else
            {
                return Resources.SysGatewayTiemme.DeviceName;
            }
        }
    }
    #endregion
}
