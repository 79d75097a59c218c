/*
 * Log category with an index, a label and a priority, loaded from an XML element and written back
 * under the same attribute names. The log manager creates one category per category element and
 * keys them by index.
 */
using Ionic.Zip;
using System;
using System.Xml;
using commComponents;
using UndoMethods;
using System.Windows.Forms;
using Utils;
using System.Drawing.Design;
using System.Security.Cryptography;
using commComponents.CustomAttributes;
using Newtonsoft.Json;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel;

namespace sysComponents
{
    public class SysLogCategory
        : CollectibleObject
    {
        [JsonIgnore]
        SysLogManager _parent;
        public int _index;
        public string _name;
        public SysLogCategoryPriority _priority;

        public override string GetDefaultName() { return Resources.SysLogCategory.default_name; }

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysLogManager parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
            }
        }
        [Browsable(true)]
        [PropertyOrderAttribute(0)]
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }
        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set
            {
                _index = value;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogCategoryPriority priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        public void init(XmlNode node)
        {
            XmlElement my_el = (XmlElement)node;
            // A missing or non-numeric index makes Int32.Parse throw FormatException.
            _index = Int32.Parse(my_el.GetAttribute("index"));
            _name = my_el.GetAttribute("label").ToString();
            // Priority changes only when prio is present, non-empty and numeric; otherwise the
            // previous value stays.
            XmlAttribute priorityAttr = node.Attributes["prio"];
            if(priorityAttr != null)
            {
                string strVal = priorityAttr.Value;
                if (!String.IsNullOrEmpty(strVal))
                {
                    int iVal;
                    if (Int32.TryParse(strVal, out iVal))
                    {
                        // Clamps the parsed value into 0 to 4: "-3" gives 0, "2" stays 2, "7"
                        // gives 4.
                        if (iVal < 1)
                            iVal = 0;
                        else if (iVal > 4)
                            iVal = 4;
                        _priority = (SysLogCategoryPriority)iVal;
                    }
                }
            }
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            // Stored as its integer value, which init parses and clamps on load.
            node.SetAttribute("prio", ((int)_priority).ToString());
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            // The server form is exactly the updateNode output.
            this.updateNode(ref node);
        }

        public SysLogCategory Clone()
        {
            // parent is assigned to the copy after base.Clone, so the clone keeps its owning log
            // manager.
            SysLogCategory obj = (SysLogCategory)base.Clone();
            obj.parent = this.parent;
            return obj;
        }
    }
}
