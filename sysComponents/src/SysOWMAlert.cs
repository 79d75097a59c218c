/*
 * Defines one weather alert for an OpenWeather object and the modal editor that edits the set of
 * alerts. Each alert holds which forecast value to check, when to check it, a threshold and
 * comparison, and the KNX group it writes to, with the values to send when the alert starts and
 * when it ends. init reads these from an XML element and UpdateNode writes them back under the
 * same attribute names, so the two methods must change together. The editor clones every alert
 * into a working list, shows the dialog, and replaces the dictionary, keyed by each alert's index,
 * only when the user presses OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using sysComponents.Resources;
using UndoMethods;
using Utils;
namespace sysComponents
{
    public class SysOWMAlert : CollectibleObject
    {
        /// <summary>
        /// Owning weather object. It is not written by UpdateNode and is excluded from JSON, so
        /// init leaves it unset and callers such as the editor assign it.
        /// </summary>
        private SysOpenWeather _parent;
        private int _index;
        private string _name;
        private SysOWMCheckableValues _valuetoCheck;
        private double _Theshold;
        /// <summary>
        /// Starts as an enabled group built with the one-argument constructor; init and Clone
        /// replace it with a new instance rather than editing this one.
        /// </summary>
        private KnxWriteGroup _knx_alert_group = new KnxWriteGroup(true);
        private SysOWMKNXAlertValues _InAlertValue;
        private SysOWMKNXAlertValues _OffAlertValue;
        private SysOWMWhenCheckValues _WhenCheckValue;
        private SysOWMConditions _Condition;
        public override string GetDefaultName()
        {
            return Resources.SysOWMAlert.default_name;
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index { get { return this._index; } set { this._index = value; } }

        [Browsable(true)]
        [PropertyOrder(1)]
        public string Name { get { return this._name; } set { this._name = value; } }

        [Browsable(true)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysOWMCheckableValues ValueToCheck
        {
            get { return _valuetoCheck; }
            // Changing the checked value immediately re-evaluates which dependent properties the
            // grid shows.
            set
            {
                _valuetoCheck = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysOWMWhenCheckValues WhenCheckValue { get { return _WhenCheckValue; } set { this._WhenCheckValue = value; } }

        [Browsable(true)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysOWMConditions Condition { get { return this._Condition; } set { this._Condition = value; } }

        /// <summary>
        /// Hidden by its attribute until updateProperties makes it visible for the enum value 0 or
        /// Wind.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(5)]
        public double Theshold { get { return this._Theshold; } set { this._Theshold = value; } }

        /// <summary>
        /// Excluded from JSON; it is saved by UpdateNode as its string form and rebuilt from that
        /// text in init and Clone.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(6)]
        [JsonIgnore]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_alert_group { get { return this._knx_alert_group; } set { this._knx_alert_group = value; } }

        [Browsable(true)]
        [PropertyOrder(7)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysOWMKNXAlertValues InAlertValue { get { return this._InAlertValue; } set { this._InAlertValue = value; } }

        [Browsable(true)]
        [PropertyOrder(8)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysOWMKNXAlertValues OffAlertValue { get { return this._OffAlertValue; } set { this._OffAlertValue = value; } }

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysOpenWeather parent { get { return _parent; } set { _parent = value; } }

        /// <summary>
        /// Defaults to checking temperature within one hour, writing One on alert and Zero when the
        /// alert clears. updateProperties runs so the grid matches the default checked value from
        /// the start.
        /// </summary>
        public SysOWMAlert()
        {
            _valuetoCheck = SysOWMCheckableValues.Temperature;
            _WhenCheckValue = SysOWMWhenCheckValues.Within1Hour;
            _OffAlertValue = SysOWMKNXAlertValues.Zero;
            _InAlertValue = SysOWMKNXAlertValues.One;
            updateProperties();
        }

        public SysOWMAlert Clone()
        {
            SysOWMAlert objToclone = (SysOWMAlert)base.Clone();
            objToclone.parent = parent;
            // The KNX group is rebuilt from its enabled flag and text, so the copy gets its own
            // group object and editing it leaves the original's instance untouched.
            objToclone.knx_alert_group = new KnxWriteGroup(_knx_alert_group.internal_enabled, _knx_alert_group.ToString(), null);
            return objToclone;
        }

        public void updateProperties()
        {
            // Threshold and Condition are shown only when the checked value is the enum's value 0
            // or Wind; for any other value both are hidden from the grid.
            linkProperty("Theshold", this._valuetoCheck == 0 || _valuetoCheck == SysOWMCheckableValues.Wind);

            linkProperty("Condition", this._valuetoCheck == 0 || _valuetoCheck == SysOWMCheckableValues.Wind);
        }

        /// <summary>
        /// Gets the BrowsableAttribute that TypeDescriptor reports for the named property and sets
        /// its non-public field, named by commonDefs.BrowsableField, through reflection, because
        /// Browsable has no setter. The write is skipped when the attribute already holds the
        /// wanted value. A name with no matching property makes the indexer return null, and the
        /// attribute lookup then throws.
        /// </summary>
        void linkProperty(string name, bool cond)
        {
            var attrs = (BrowsableAttribute)TypeDescriptor.GetProperties(this)[name].Attributes[typeof(BrowsableAttribute)];

            FieldInfo attribField = attrs.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);

            if (attrs.Browsable != cond)
            {
                attribField.SetValue(attrs, cond);
            }

        }

        internal void init(XmlElement child)
        {
            // Index and threshold fall back to -1 when absent. The enum fields below are assigned
            // only when the helper returns true; otherwise the constructor defaults stay.
            child.GetAttributeAsInt("index", out _index, -1);
            this.Name = child.GetAttributeAsString("name");
            if (child.GetAttributeAsInt("valuetoCheck", out int valToCheck, -1))
                _valuetoCheck = (SysOWMCheckableValues)valToCheck;
            // Written with the invariant culture in UpdateNode, so it reads back under any locale.
            child.GetAttributeAsDouble("theshold", out _Theshold, -1);
            if (child.GetAttributeAsInt("OffAlertValue", out int offAlert, 0))
                _OffAlertValue = (SysOWMKNXAlertValues)offAlert;
            if (child.GetAttributeAsInt("InAlertValue", out int inAlert, 1))
                _InAlertValue = (SysOWMKNXAlertValues)inAlert;
            if (child.GetAttributeAsInt("whentoChek", out int whenToChk, -1))
                _WhenCheckValue = (SysOWMWhenCheckValues)whenToChk;
            if (child.GetAttributeAsInt("condition", out int conditionVal, 1))
                _Condition = (SysOWMConditions)conditionVal;

            // Empty or missing group text gives a fresh enabled group; otherwise the group is
            // parsed from the stored text.
            var alertStr = child.GetAttributeAsString("knx_alert_group");
            if (!string.IsNullOrEmpty(alertStr))
            {
                _knx_alert_group = new KnxWriteGroup(true, alertStr, null);
            }
            else
            {
                _knx_alert_group = new KnxWriteGroup(true);
            }

            // Needed after loading because _valuetoCheck was set through the field, which bypasses
            // the property setter that normally refreshes visibility.
            updateProperties();
        }

        /// <summary>
        /// Attribute names, including the spellings theshold and whentoChek, must match those init
        /// reads. Enums are stored as their integer values, so a condition with value 1 is written
        /// as "1".
        /// </summary>
        internal void UpdateNode(ref XmlElement new_elem)
        {
            new_elem.SetAttribute("index", this._index.ToString());
            new_elem.SetAttribute("name", this.Name);
            new_elem.SetAttribute("valuetoCheck", ((int)this._valuetoCheck).ToString());
            new_elem.SetAttribute("theshold", this._Theshold.ToString(System.Globalization.CultureInfo.InvariantCulture));
            new_elem.SetAttribute("OffAlertValue", ((int)this._OffAlertValue).ToString());
            new_elem.SetAttribute("InAlertValue", ((int)this._InAlertValue).ToString());
            new_elem.SetAttribute("whentoChek", ((int)this._WhenCheckValue).ToString());
            new_elem.SetAttribute("condition", ((int)this._Condition).ToString());
            new_elem.SetAttribute("knx_alert_group", this._knx_alert_group.ToString());
        }
    }

    public class SysOWMAlertsDataTypeCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be the SysOpenWeather being edited and value its
            // Dictionary<int, SysOWMAlert>; any other type makes these casts throw.
            SysOpenWeather obj = (SysOpenWeather)context.Instance;
            CollectionEditorPlus collectionEditor = new CollectionEditorPlus();

            collectionEditor.SetObjType(typeof(SysOWMAlert));
            collectionEditor.SetObjParent(context.Instance);
            Dictionary<int, SysOWMAlert> dict = (Dictionary<int, SysOWMAlert>)value;
            collectionEditor.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            collectionEditor.max_elements = 1000;

            // The cloning below runs between a save and a restore of the undo stack state, and the
            // dialog runs inside a second such pair.
            UndoRedoManager.Instance().saveStackCondition();

            collectionEditor.my_list = new List<SysOWMAlert>();
            foreach (SysOWMAlert elem in dict.Values)
            {
                // Each alert is cloned and given the edited object as parent, so changes made in
                // the dialog touch only the copies until OK.
                var objToAdd = elem.Clone();
                objToAdd.parent = obj;
                collectionEditor.my_list.Add(objToAdd);
            }

            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            collectionEditor.Populate();
            collectionEditor.Text = "Alerts editor";
            // On OK a new dictionary is built from the list, keyed by each alert's index; two
            // alerts with the same index make Dictionary.Add throw. On cancel the original value
            // is returned unchanged.
            if (collectionEditor.ShowDialog() == DialogResult.OK)
            {
                dict = new Dictionary<int, SysOWMAlert>();
                foreach (SysOWMAlert elem in collectionEditor.my_list)
                {
                    dict.Add(elem.index, elem);
                }
                value = dict;
            }

            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysOWMAlert alert = (SysOWMAlert)obj;
            // A blank name is shown as "Alert" only when the alert has a parent; without a parent
            // the raw name, which may be null or blank, is returned.
            if (string.IsNullOrWhiteSpace(alert.Name) && alert.parent != null)
            {
                return "Alert";
            }
            return alert.Name;
        }
    }
}
