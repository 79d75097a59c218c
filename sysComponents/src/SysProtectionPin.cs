/*
 * Defines a named PIN protection entry and the modal editor for a list of them. Each entry carries
 * an index, an optional grace period with a retrigger flag, and a storage id generated when the
 * object is built. init reads an XML element, while updateNode and updateNodeForServer write one.
 * The server form stores the index under "id" and adds the linked communication object's index
 * when one is set. updateProperties shows grace_period and retrigger in the grid only while
 * use_grace_time is on.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using commComponents;
using Utils;
using System.Windows.Forms;
using UndoMethods;
using System.Drawing.Design;
using System.Reflection;
using System.ComponentModel;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;

namespace sysComponents
{
    public class SysProtectionPin : CollectibleObject
    {
        /// <summary>
        /// Linked communication object; when it is null, updateNodeForServer leaves out the
        /// comm_obj attribute.
        /// </summary>
        public CommunicationObject _main_comm_object;
        public int _index;
        private string _name;
        private bool _use_grace_time;
        /// <summary>
        /// Kept as the value when the XML has no grace_period attribute.
        /// </summary>
        private int _grace_period = 15;
        private bool _retrigger;
        /// <summary>
        /// Set to a newly generated id at construction and replaced by the stored id when init
        /// finds one.
        /// </summary>
        private string _storage_id;

        public override string GetDefaultName()
        {
            return Resources.SysProtectionPin.default_name;
        }

        public SysProtectionPin()
        {
            _name = Resources.SysProtectionPin.default_name;
            _storage_id = Utilities.GenerateId();
        }

        public SysProtectionPin Clone()
        {
            return (SysProtectionPin)base.Clone();
        }

        /// <summary>
        /// Missing attributes keep the constructor values, except name, which becomes empty because
        /// GetAttribute returns an empty string for an absent attribute. index and grace_period go
        /// through int.Parse, so non-numeric text throws. Flags are true only for the exact text
        /// "1".
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement node_el = (XmlElement)node;
            _name = node_el.GetAttribute("name");
            if (node_el.Attributes["index"] != null)
                _index = int.Parse(node_el.GetAttribute("index"));
            if (node_el.Attributes["use_grace_time"] != null)
                _use_grace_time = node_el.Attributes["use_grace_time"].Value == "1";
            if (node_el.Attributes["grace_period"] != null)
                _grace_period = int.Parse(node_el.GetAttribute("grace_period"));
            if (node_el.Attributes["retrigger"] != null)
                _retrigger = node_el.Attributes["retrigger"].Value == "1";
            // When the node has no storage_id, the freshly generated id is written into it, so
            // later reads of this node return the same id.
            if (node_el.Attributes["storage_id"] != null)
                _storage_id = node_el.Attributes["storage_id"].Value;
            else
                node_el.SetAttribute("storage_id", _storage_id);
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("name", _name);
            // Flags are written as "1" or "0", the form init reads back.
            node.SetAttribute("use_grace_time", _use_grace_time ? "1" : "0");
            node.SetAttribute("retrigger", _retrigger ? "1" : "0");
            node.SetAttribute("grace_period", _grace_period.ToString());
            node.SetAttribute("storage_id", _storage_id);
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            // In the server form the index goes under "id" rather than "index".
            node.SetAttribute("id", _index.ToString());
            node.SetAttribute("name", _name);
            node.SetAttribute("use_grace_time", _use_grace_time ? "1" : "0");
            node.SetAttribute("retrigger", _retrigger ? "1" : "0");
            node.SetAttribute("grace_period", _grace_period.ToString());
            node.SetAttribute("storage_id", _storage_id);

            if (_main_comm_object != null)
                node.SetAttribute("comm_obj", _main_comm_object._index.ToString());
        }

        /// <summary>
        /// Sets the non-public field of the BrowsableAttribute that TypeDescriptor reports for
        /// grace_period and for retrigger to use_grace_time, because the attribute has no setter.
        /// The two properties therefore become visible together and hidden together.
        /// </summary>
        public void updateProperties()
        {
            PropertyDescriptor gracePeriodProp = TypeDescriptor.GetProperties(this)["grace_period"];
            var attrs = (BrowsableAttribute)gracePeriodProp.Attributes[typeof(BrowsableAttribute)];

            FieldInfo attribField = attrs.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);

            attribField.SetValue(attrs, _use_grace_time);

            PropertyDescriptor retriggerProp = TypeDescriptor.GetProperties(this)["retrigger"];
            var attrs2 = (BrowsableAttribute)retriggerProp.Attributes[typeof(BrowsableAttribute)];
            attrs2.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attrs2, _use_grace_time);
        }

        #region public propery

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true)]
        [PropertyOrder(0)]
        public string name { get { return _name; } set { _name = value; } }

        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(1)]
        public bool use_grace_time
        {
            get { return _use_grace_time; }
            set
            {
                _use_grace_time = value;
                // Every assignment, even of the same value, refreshes the visibility of the
                // dependent properties.
                updateProperties();
            }
        }

        /// <summary>
        /// Hidden by its attribute until updateProperties turns it on.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(3)]
        public int grace_period { get { return _grace_period; } set { _grace_period = value; } }

        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(4)]
        public bool retrigger { get { return _retrigger; } set { _retrigger = value; } }
        #endregion
    }

    public class SysProtectionPinCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be a SysComp and value a List<SysProtectionPin>; other types
            // make the casts throw.
            SysComp obj = (SysComp)context.Instance;
            CollectionEditorPlus collectionEditor = new CollectionEditorPlus();

            collectionEditor.SetObjType(typeof(SysProtectionPin));
            collectionEditor.SetObjParent(obj);
            List<SysProtectionPin> list_objs = (List<SysProtectionPin>)value;
            collectionEditor.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            collectionEditor.max_elements = 64;

            UndoRedoManager.Instance().saveStackCondition();

            // The dialog edits clones, so the original list and its entries stay as they were if
            // the dialog is cancelled.
            collectionEditor.my_list = new List<SysProtectionPin>();
            foreach (SysProtectionPin elem in list_objs)
            {
                SysProtectionPin clonedData = elem.Clone();
                collectionEditor.my_list.Add(clonedData);
            }


            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            collectionEditor.Populate();
            collectionEditor.Text = Resources.SysProtectionPin.editor_title;
            // On OK a new list holding the edited clones is returned in place of the original one.
            if (collectionEditor.ShowDialog() == DialogResult.OK)
            {
                list_objs = new List<SysProtectionPin>();
                foreach (SysProtectionPin elem in collectionEditor.my_list)
                {
                    list_objs.Add(elem);
                }
                value = list_objs;
            }

            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysProtectionPin pin = (SysProtectionPin)obj;
            // Null or empty names are shown as the resource default name.
            if (pin.name != null && pin.name != string.Empty)
                return pin.name;
            else
                return Resources.SysProtectionPin.default_name;
        }
    }

}
