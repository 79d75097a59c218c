using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using UndoMethods;
using Utils;

namespace sysComponents
{
    /// <summary>Command codes of a player's commands, in their display order.</summary>
    public static class SonosPlayerExt
    {
        /// <summary>
        /// Values are numbered from 0 in declaration order, so moving or inserting one changes the
        /// code of every value after it.
        /// </summary>
        public enum extCommandOrder
        {
            setPlay,
            setStop,
            setVolumeUp,
            setVolumeDown,
            setTrackForward,
            setTrackBackward,
            SetVolume,
            SetMute,
            setAudioIn,
            setAudioInAnotherZone,
            setPlayFile,
            setPlayRadio,
            SetRepeat,
            SetShuffle,
            SetPlaylist,
            SetLoadPlaylist,
            SetFavoritePlaying,
            SetFavoritePlaylisting
        }
    }

    /// <summary>Command codes of a topology's commands, after the players' ones.</summary>
    public static class SonosTopology
    {
        public enum extCommandOrder
        {
            /// <summary>
            /// Continues the numbering after the last player command: SetFavoritePlaylisting is 17,
            /// so this is 18. A player command appended after SetFavoritePlaylisting would also get
            /// 18 unless this line is changed to follow it.
            /// </summary>
            recallTopology = SonosPlayerExt.extCommandOrder.SetFavoritePlaylisting + 1
        }
    }

    /// <summary>Grid dropdown of the manager's players, shown and typed by name.</summary>
    public class SonosPlayerExtConverter : TypeConverter
    {
        /// <summary>
        /// Empty when the grid's instance is not a manager or the manager has no player table, so
        /// the dropdown then offers only the empty entry.
        /// </summary>
        static IEnumerable<SysSonosPlayerExt> Players(ITypeDescriptorContext context)
        {
            SysSonosManager manager = context?.Instance as SysSonosManager;
            return manager?._players_by_index?.Values ?? Enumerable.Empty<SysSonosPlayerExt>();
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The leading null is the "none" entry; ConvertTo shows it as an empty string.
            List<SysSonosPlayerExt> players = new List<SysSonosPlayerExt> { null };
            players.AddRange(Players(context));
            return new StandardValuesCollection(players);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null) return base.ConvertFrom(context, culture, value);
            // Matches by name, and the first match wins when two players share one. Text that
            // names no player converts to null, which clears the choice.
            return Players(context).FirstOrDefault(p => p.name == text);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Any value that is not a player, null included, shows as an empty string.
            if (destinationType == typeof(string))
                return value is SysSonosPlayerExt ? ((SysSonosPlayerExt)value).name : "";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// A saved layout of the Sonos players: which players play together and which one of each
    /// group leads it. Recalling it (from a command or its KNX group) regroups the players so.
    /// </summary>
    public class SysSonosTopology : CollectibleObject
    {
        /// <summary>Players that play together; the coordinator is one of the members.</summary>
        public class SysSonosTopologyGroup
        {
            public SysSonosPlayerExt coordinator;
            public List<SysSonosPlayerExt> members = new List<SysSonosPlayerExt>();
        }

        private int _index;
        private string _name;
        [JsonIgnore]
        public SysSonosManager _parent;
        [JsonIgnore]
        private List<SysSonosTopologyGroup> _groups = new List<SysSonosTopologyGroup>();
        private KnxReadGroup _knx_recall_group = new KnxReadGroup(true);
        private KnxWriteGroup _knx_feedback_group = new KnxWriteGroup(true);

        public CommunicationObject _main_comm_object;
        public CommunicationObject _knx_recall_comm_obj;

        public SysSonosTopology()
        {
            _name = Resources.SysSonosTopology.object_default_label;
        }

        public override string GetDefaultName() { return Resources.SysSonosTopology.default_name; }

        public override string ToString() { return _name; }

        /// <summary>Members are written as player indexes, so a reload finds them among the manager's players.</summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            // A null group is written as an empty attribute, which init still treats as present.
            node.SetAttribute("knx_recall_group", _knx_recall_group == null ? "" : _knx_recall_group.ToString());
            node.SetAttribute("knx_feedback_group", _knx_feedback_group == null ? "" : _knx_feedback_group.ToString());
            while (node.HasChildNodes) node.RemoveChild(node.FirstChild);
            foreach (SysSonosTopologyGroup group in _groups)
            {
                XmlElement g = node.OwnerDocument.CreateElement("Group");
                // With no coordinator the attribute is left out, and init then falls back to the
                // first member.
                if (group.coordinator != null) g.SetAttribute("coordinator", group.coordinator.index.ToString());
                // Players with indexes 2, 5 and 7 give members="2,5,7".
                g.SetAttribute("members", string.Join(",", group.members.Select(m => m.index.ToString())));
                node.AppendChild(g);
            }
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if (_main_comm_object != null)
                node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            if (_knx_recall_comm_obj != null)
                node.SetAttribute("knx_recall_comm_obj", _knx_recall_comm_obj._index.ToString());
        }

        public void readMainCommObjFromXml(XmlNode node)
        {
            int temp;
            // The object is replaced only when GetAttributeAsInt returns true; the new object
            // carries only the index.
            if (((XmlElement)node).GetAttributeAsInt("main_comm_object", out temp, -1))
            {
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = temp;
            }
        }

        /// <summary>
        /// Reads what updateNode writes. Players are looked up in the parent's players by index,
        /// so _parent must be set first; unknown players are left out, and a group left without
        /// members is dropped.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            _name = el.GetAttribute("label");
            // A missing or non-numeric index leaves 0.
            int.TryParse(el.GetAttribute("index"), out _index);
            // A missing attribute gives a fresh empty group, so neither field is null after init.
            _knx_recall_group = el.HasAttribute("knx_recall_group") ? new KnxReadGroup(true, el.GetAttribute("knx_recall_group"), null, null) : new KnxReadGroup(true);
            _knx_feedback_group = el.HasAttribute("knx_feedback_group") ? new KnxWriteGroup(true, el.GetAttribute("knx_feedback_group"), null) : new KnxWriteGroup(true);
            // A new list, so reading the element twice does not add to the earlier groups.
            _groups = new List<SysSonosTopologyGroup>();
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name != "Group") continue;
                XmlElement g = (XmlElement)child;
                SysSonosTopologyGroup group = new SysSonosTopologyGroup();
                // Empty entries are skipped, so members="3,,5" yields the indexes "3" and "5".
                foreach (string idx in g.GetAttribute("members").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    SysSonosPlayerExt player = Player(idx);
                    if (player != null) group.members.Add(player);
                }
                // The coordinator must be a member. When it is missing, unknown or not a member,
                // the first member leads.
                group.coordinator = Player(g.GetAttribute("coordinator"));
                if (group.coordinator == null || !group.members.Contains(group.coordinator))
                    group.coordinator = group.members.FirstOrDefault();
                // A group whose players were all unknown is dropped.
                if (group.members.Count > 0) _groups.Add(group);
            }
        }

        /// <summary>
        /// Null when there is no parent or player table, when the index is empty, or when no player
        /// has that index.
        /// </summary>
        SysSonosPlayerExt Player(string index)
        {
            SysSonosPlayerExt player = null;
            if (_parent != null && _parent._players_by_index != null && !string.IsNullOrEmpty(index))
                _parent._players_by_index.TryGetValue(index, out player);
            return player;
        }

        public bool HasKNXGroup(string knxGroup)
        {
            return (_knx_recall_group != null && _knx_recall_group.hasKNXGroup(knxGroup))
                || (_knx_feedback_group != null && _knx_feedback_group.hasKNXGroup(knxGroup));
        }

        /// <summary>The groups are copied as lists of the same players, so the copy still points at the manager's players.</summary>
        public new SysSonosTopology Clone()
        {
            // The group lists are rebuilt, so changing the copy's groups leaves this topology's
            // groups untouched; the player objects stay shared.
            SysSonosTopology clone = (SysSonosTopology)base.Clone();
            clone._parent = _parent;
            clone._groups = _groups.Select(g => new SysSonosTopologyGroup { coordinator = g.coordinator, members = new List<SysSonosPlayerExt>(g.members) }).ToList();
            return clone;
        }

        #region properties

        [Browsable(false)]
        [IgnoreGridView]
        public SysSonosManager parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(true)]
        [PropertyOrder(50)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true)]
        [PropertyOrder(60)]
        [Editor(typeof(SysSonosTopologyGroupsEditor), typeof(UITypeEditor))]
        [IgnoreGridView]
        public List<SysSonosTopologyGroup> groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        [Browsable(true)]
        [PropertyOrder(100)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_recall_group
        {
            get { return _knx_recall_group; }
            set { _knx_recall_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(101)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_feedback_group
        {
            get { return _knx_feedback_group; }
            set { _knx_feedback_group = value; }
        }

        #endregion
    }

    /// <summary>Opens the groups dialog of a topology; it writes the groups back itself on OK.</summary>
    public class SysSonosTopologyGroupsEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysSonosTopology topology = (SysSonosTopology)context.Instance;
            // Without a manager there are no players to choose from, so no dialog opens and the
            // value comes back unchanged.
            if (topology.parent == null) return value;
            using (SysSonosTopologyGroupForm form = new SysSonosTopologyGroupForm(topology))
                form.ShowDialog(commonDefs.main_form);
            // Returns the topology's list as the form left it, not the value passed in.
            return topology.groups;
        }
    }

    /// <summary>Edits the manager's topologies on copies; OK replaces the list, so the setter rewrites the XML.</summary>
    public class SysSonosTopologyCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysSonosManager obj = (SysSonosManager)context.Instance;
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.SetObjType(typeof(SysSonosTopology));
            editor.SetObjParent(obj);
            editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            // The copies are made between saving and restoring the undo stack's condition, so
            // making them leaves the stack as it was.
            UndoRedoManager.Instance().saveStackCondition();
            editor.my_list = new List<SysSonosTopology>();
            foreach (SysSonosTopology topology in (List<SysSonosTopology>)value)
                editor.my_list.Add(topology.Clone());
            UndoRedoManager.Instance().restoreStackCondition();
            editor.Populate();
            editor.Text = Resources.SysSonosTopology.topology;
            // On cancel the copies are dropped and the original list comes back unchanged.
            if (editor.ShowDialog() == DialogResult.OK)
            {
                List<SysSonosTopology> result = new List<SysSonosTopology>();
                foreach (SysSonosTopology topology in editor.my_list)
                {
                    // Every topology, new or copied, is attached to this manager before the list
                    // is replaced.
                    topology.parent = obj;
                    result.Add(topology);
                }
                value = result;
            }
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysSonosTopology topology = (SysSonosTopology)obj;
            // A topology with an empty name is listed under the default label.
            return string.IsNullOrEmpty(topology.name) ? Resources.SysSonosTopology.object_default_label : topology.name;
        }
    }
}
