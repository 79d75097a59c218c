using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;

namespace sysComponents
{
    /// <summary>
    /// The access control of another gateway (a remote domain): where it answers and how to log
    /// in, and the areas it has, by their index there. A local area marked remote stands for one of
    /// them.
    /// </summary>
    public class SysAccessControlRemoteDomain : CollectibleObject
    {
        /// <summary>
        /// Stays 0 when the stored index is missing or not a number.
        /// </summary>
        private int _index;
        private string _name;
        [JsonIgnore]
        private SysAccessControl _parent;
        private Dictionary<int, SysAccessControlRemoteArea> _areas = new Dictionary<int, SysAccessControlRemoteArea>();

        public SysAccessControlRemoteDomain()
        {
            _name = Resources.SysAccessControlRemoteDomain.default_name;
            // The default port stays when a stored domain has no usable port attribute, because
            // init only overwrites it on a successful parse.
            port = 443;
        }

        public override string GetDefaultName() { return Resources.SysAccessControlRemoteDomain.default_name; }

        public override string ToString() { return _name; }

        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            // int.TryParse writes 0 to _index on failure, so a bad or missing index loads as 0.
            int.TryParse(el.GetAttribute("index"), out _index);
            _name = el.GetAttribute("label");
            IP = el.GetAttribute("ip");
            int p;
            if (int.TryParse(el.GetAttribute("port"), out p)) port = p;
            username = el.GetAttribute("username");
            password = el.GetAttribute("password");
            // Only the exact text "1" counts as true; anything else, including a missing
            // attribute, loads false.
            areas_status = el.GetAttribute("areas_status") == "1";
            // A fresh dictionary, so calling init again drops the areas of the previous load
            // instead of merging.
            _areas = new Dictionary<int, SysAccessControlRemoteArea>();
            foreach (XmlNode child in node.ChildNodes)
            {
                // Only RemoteArea children are areas; any other child element is ignored.
                if (child.Name != "RemoteArea") continue;
                SysAccessControlRemoteArea area = new SysAccessControlRemoteArea { parent = this };
                area.init(child);
                // Keyed by the area's own index: a later area with the same index replaces the
                // earlier one.
                _areas[area.index] = area;
            }
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("label", _name);
            // A null value is written as empty text, so it reads back as "" rather than null.
            node.SetAttribute("ip", IP ?? "");
            node.SetAttribute("port", port.ToString());
            node.SetAttribute("username", username ?? "");
            node.SetAttribute("password", password ?? "");
            node.SetAttribute("areas_status", areas_status ? "1" : "0");
            while (node.HasChildNodes) node.RemoveChild(node.FirstChild);
            foreach (SysAccessControlRemoteArea area in _areas.Values)
            {
                XmlElement el = node.OwnerDocument.CreateElement("RemoteArea");
                area.updateNode(ref el);
                node.AppendChild(el);
            }
        }

        /// <summary>The areas are copied with the domain, so editing the copy leaves the saved ones alone.</summary>
        public new SysAccessControlRemoteDomain Clone()
        {
            SysAccessControlRemoteDomain clone = (SysAccessControlRemoteDomain)base.Clone();
            // The copy points at the same SysAccessControl as the original.
            clone._parent = _parent;
            // Each copied area is re-pointed at the clone and keyed by its current index. Two
            // areas with the same index make ToDictionary throw.
            clone._areas = _areas.Values.Select(a => { SysAccessControlRemoteArea c = a.Clone(); c.parent = clone; return c; }).ToDictionary(a => a.index);
            return clone;
        }

        [Browsable(false)]
        [IgnoreGridView]
        public SysAccessControl parent { get { return _parent; } set { _parent = value; } }

        [Browsable(false)]
        [IgnoreGridView]
        public int index { get { return _index; } set { _index = value; } }

        [Browsable(true), PropertyOrder(10)]
        public string name { get { return _name; } set { _name = value; } }

        [Browsable(true), PropertyOrder(20)]
        public string IP { get; set; }

        [Browsable(true), PropertyOrder(21)]
        public int port { get; set; }

        [Browsable(true), PropertyOrder(30)]
        public string username { get; set; }

        [Browsable(true), PropertyOrder(31)]
        [PasswordPropertyText(true)]
        public string password { get; set; }

        [Browsable(true), PropertyOrder(40)]
        [Editor(typeof(SysAccessControlRemoteAreaCollectionEditor), typeof(UITypeEditor))]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        [JsonIgnore]
        public Dictionary<int, SysAccessControlRemoteArea> areas
        {
            get { return _areas; }
            set
            {
                _areas = value;
                // Every area assigned through here gets this domain as parent, which the area
                // converter and Clone rely on.
                foreach (SysAccessControlRemoteArea a in value.Values) a.parent = this;
            }
        }

        /// <summary>Whether the gateway follows the state of the remote areas, as it does its own.</summary>
        [Browsable(true), PropertyOrder(41)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool areas_status { get; set; }
    }

    /// <summary>An area of a remote domain, known by its index there.</summary>
    public class SysAccessControlRemoteArea : CollectibleObject
    {
        private int _index;
        private string _name;
        [JsonIgnore]
        private SysAccessControlRemoteDomain _parent;

        public SysAccessControlRemoteArea()
        {
            _name = Resources.SysAccessControlArea.default_name;
        }

        public override string GetDefaultName() { return Resources.SysAccessControlArea.default_name; }

        /// <summary>
        /// For example, index 3 and name "Hall" show as "3 - Hall".
        /// </summary>
        public override string ToString() { return _index + " - " + _name; }

        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            int.TryParse(el.GetAttribute("index"), out _index);
            _name = el.GetAttribute("label");
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("label", _name);
        }

        public new SysAccessControlRemoteArea Clone()
        {
            SysAccessControlRemoteArea clone = (SysAccessControlRemoteArea)base.Clone();
            // The copy keeps the old parent; SysAccessControlRemoteDomain.Clone re-points it at
            // the domain copy.
            clone._parent = _parent;
            return clone;
        }

        [Browsable(false)]
        [IgnoreGridView]
        public SysAccessControlRemoteDomain parent { get { return _parent; } set { _parent = value; } }

        /// <summary>The area's index on the remote gateway.</summary>
        [Browsable(true), PropertyOrder(5)]
        public int index { get { return _index; } set { _index = value; } }

        [Browsable(true), PropertyOrder(10)]
        public string name { get { return _name; } set { _name = value; } }
    }

    /// <summary>Grid dropdown of the items a local area may point at, by their text.</summary>
    public abstract class SysAccessControlRemoteListConverter : TypeConverter
    {
        protected abstract IEnumerable<object> Items(ITypeDescriptorContext context);

        protected virtual string Text(object item) { return item.ToString(); }

        /// <summary>
        /// Read by reflection so one converter serves any edited type with that property. A null
        /// instance or a missing property gives null.
        /// </summary>
        protected static object Property(object instance, string name)
        {
            PropertyInfo p = instance?.GetType().GetProperty(name);
            return p?.GetValue(instance, null);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        /// <summary>
        /// Only the listed items can be chosen; free text is not accepted.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The leading null lets the user clear the choice; ConvertTo shows it as empty text.
            List<object> items = new List<object> { null };
            items.AddRange(Items(context));
            return new StandardValuesCollection(items);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null) return base.ConvertFrom(context, culture, value);
            // The first item whose text matches wins, so items with the same text cannot be told
            // apart. No match gives null, which clears the value.
            return Items(context).FirstOrDefault(i => Text(i) == text);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string)) return value == null ? "" : Text(value);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>The remote domains of the area's access control.</summary>
    public class SysAccessControlRemoteDomainConverter : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            // The edited object's parent is its access control. Any other parent gives an empty
            // list.
            SysAccessControl control = Property(context?.Instance, "parent") as SysAccessControl;
            return control?.remotes?.Values.Cast<object>() ?? Enumerable.Empty<object>();
        }
    }

    /// <summary>The areas of the domain the area points at.</summary>
    public class SysAccessControlRemoteAreaConverter : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            // Lists only the areas of the domain already chosen on the same object; with no domain
            // the list is empty.
            SysAccessControlRemoteDomain domain = Property(context?.Instance, "remote_domain") as SysAccessControlRemoteDomain;
            return domain?.areas?.Values.Cast<object>() ?? Enumerable.Empty<object>();
        }
    }

    /// <summary>The checker prototypes of the checker's access control, by name.</summary>
    public class SysAccessControlCheckerPrototypeConverter : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            SysAccessControl control = Property(context?.Instance, "parent") as SysAccessControl;
            return control?.checker_protos?.Values.Cast<object>() ?? Enumerable.Empty<object>();
        }

        /// <summary>
        /// Shown by their name property, not ToString.
        /// </summary>
        protected override string Text(object item) { return (string)Property(item, "name"); }
    }
    /// <summary>The access controls of the project, by name.</summary>
    public class UIAccessControlGatewayConverter : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            d_searchObjByType search = (context?.Instance as GenericComponent)?.searchObjByType;
            return search?.Invoke(typeof(SysAccessControl), true) ?? Enumerable.Empty<object>();
        }

        protected override string Text(object item) { return ((SysAccessControl)item).name; }
    }

    /// <summary>The areas of the access control the court's gateway points at.</summary>
    public class UIAccessControlAreaConverter : SysAccessControlRemoteListConverter
    {
        protected override IEnumerable<object> Items(ITypeDescriptorContext context)
        {
            // Empty unless the edited object's parent is a SysGatewayGotCourt with an access
            // control set.
            SysAccessControl control = (Property(context?.Instance, "parent") as SysGatewayGotCourt)?.access_control_gateway;
            return control?.areas?.Values.Cast<object>() ?? Enumerable.Empty<object>();
        }

        protected override string Text(object item) { return ((SysAccessControlArea)item).name; }
    }
}
