/*
 * Describes one access control role: a name, an index, and the areas and wallet services it may
 * use, each held as a dictionary keyed by index. init reads these from an XML element and resolves
 * the listed indexes against the parent SysAccessControl's areas and wlt_services, so parent must
 * be set first. updateNode writes the same attributes back as comma-joined key lists, and
 * updateNodeForServer writes the same attributes. Clone copies the role and carries parent and
 * propEditorRefresh across to the copy.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using Utils;

namespace sysComponents
{
    [Browsable(true)]
    public class SysAccessControlRole : CollectibleObject
    {
        /// <summary>
        /// Left out of Newtonsoft.Json serialization by JsonIgnore; Clone copies it to the new
        /// role.
        /// </summary>
        [JsonIgnore]
        public d_Refresh propEditorRefresh; 

        int _index;
        string _name;
        /// <summary>
        /// Only accepts a SysAccessControl through the parent setter; JsonIgnore keeps it out of
        /// JSON.
        /// </summary>
        [JsonIgnore]
        object _parent;
        /// <summary>
        /// Values are the parent's own SysAccessControlArea objects found by index in init, so a
        /// role shares them rather than owning copies; only the keys are written out by updateNode.
        /// </summary>
        public Dictionary<int, SysAccessControlArea> _permitted_areas;
        /// <summary>
        /// Holds the parent's wallet service objects by index, filled the same way as the permitted
        /// areas.
        /// </summary>
        public Dictionary<int, SysAccessControlWalletService> _permitted_services;

        public override string GetDefaultName()
        {
            return Resources.SysAccessControlRole.default_name;
        }

        public SysAccessControlRole()
        {
            _name = Resources.SysAccessControlRole.default_name;
            _permitted_areas = new Dictionary<int, SysAccessControlArea>();
            _permitted_services = new Dictionary<int, SysAccessControlWalletService>();
        }

        public void init(XmlNode node)
        {
            // With no parent set, this cast yields null and the first lookup below throws
            // NullReferenceException whenever a list attribute is present.
            var parent = (SysAccessControl)this.parent;

            XmlElement ele = (XmlElement)node;
            _name = ele.GetAttribute("label");
            // GetAttribute returns an empty string for a missing attribute, so a role without
            // index throws FormatException here.
            _index = int.Parse(ele.GetAttribute("index"));

            var att = ele.Attributes["permitted_areas"];
            if (att != null)
            {
                // Example: "2,x,5" with only area 2 in the parent keeps key 2. "x" fails TryParse
                // and 5 is not in parent.areas, and both are skipped without error. A repeated
                // index such as "2,2" makes Add throw ArgumentException.
                foreach (var ind in att.Value.Split(','))
                {
                    int index = -1;
                    if (int.TryParse(ind, out index))
                    {
                        if (parent.areas.ContainsKey(index))
                        {
                            _permitted_areas.Add(index, parent.areas[index]);
                        }
                    }
                }
            }

            att = ele.Attributes["permitted_services"];
            if (att != null)
            {
                // Wallet services follow the same rules against parent.wlt_services: unparsable or
                // unknown indexes are dropped and repeats throw.
                foreach (var ind in att.Value.Split(','))
                {
                    int index = -1;
                    if (int.TryParse(ind, out index))
                    {
                        if (parent.wlt_services.ContainsKey(index))
                        {
                            _permitted_services.Add(index, parent.wlt_services[index]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys 1 and 4 are written as "1,4", and an empty dictionary as an empty attribute, which
        /// init then reads back as no entries.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            string ind_str = "";
            foreach (var ind in _permitted_areas.Keys)
            {
                ind_str += ind.ToString() + ",";
            }
            // Removes the trailing comma the loop leaves after the last key.
            ind_str = ind_str.TrimEnd(new char[] { ',' });

            node.SetAttribute("permitted_areas", ind_str.ToString());

            ind_str = "";
            foreach (var ind in _permitted_services.Keys)
            {
                ind_str += ind.ToString() + ",";
            }
            ind_str = ind_str.TrimEnd(new char[] { ',' });

            node.SetAttribute("permitted_services", ind_str.ToString());
        }

        /// <summary>
        /// For roles the server form is the same as updateNode.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            this.updateNode(ref node);
        }

        /// <summary>
        /// Stays out of the grid and JSON; init relies on it being a SysAccessControl.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public object parent 
        { 
            get
            {
                return _parent;
            }
            set
            {
                // Only an object whose exact runtime type is SysAccessControl is stored. A
                // subclass or another object is ignored silently, and null throws
                // NullReferenceException at GetType.
                if (value.GetType() == typeof(SysAccessControl))
                {
                    _parent = value;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(10)]
        [IgnoreGridView]
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(11)]
        public string name 
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Marked IgnoreSetUndo and edited through a checked list box editor; the dictionary
        /// reference is replaced as a whole by the setter.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(CheckedListBoxAreaUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(30)]
        [IgnoreSetUndo]
        public Dictionary<int, SysAccessControlArea> permitted_areas
        {
            get
            {
                return _permitted_areas;
            }
            set
            {
                _permitted_areas = value;
            }
        }

        [Browsable(true)]
        [Editor(typeof(CheckedListBoxServiceUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(40)]
        [IgnoreSetUndo]
        public Dictionary<int, SysAccessControlWalletService> permitted_services
        {
            get
            {
                return _permitted_services;
            }
            set
            {
                _permitted_services = value;
            }
        }

        /// <summary>
        /// Returns a copy made by base.Clone, then carries parent and propEditorRefresh over to it.
        /// </summary>
        public SysAccessControlRole Clone()
        {
            var new_role = (SysAccessControlRole)base.Clone();
            // Goes through the parent setter, so a role whose parent is null throws here, and a
            // parent failing the exact-type check is not copied.
            new_role.parent = this.parent;
            new_role.propEditorRefresh = this.propEditorRefresh;
            return new_role;
        }
    }
}
