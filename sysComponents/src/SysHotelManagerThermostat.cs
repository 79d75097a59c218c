/*
 * Models a hotel-manager thermostat as nine KNX groups (six KnxReadGroup and three KnxWriteGroup)
 * plus ten communication objects. The groups are stored as XML attributes. init rebuilds every
 * group from its attribute, or as an empty group when the attribute is absent. updateNode writes
 * each non-null group back with ToString, so a saved node loads again. updateNodeForServer goes
 * through the base method, which calls the virtual updateNode and so writes index, name, the
 * prototype flag and the groups, then appends the index of each communication object that has been
 * set. The groups appear in the property grid in a fixed order with KNX editors and a shared
 * converter.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// SysHotelManagerThermostat class implementation.
    /// </summary>
    public class SysHotelManagerThermostat : SysHotelManagerThermostatPrototype
    {
        /// <summary>
        /// Read groups are actual_temp, enable_dis_fb, setpoint_temp_fb, status, out_for_cool and
        /// out_for_heat; write groups are enable_dis, setpoint_temp and mode. After the constructor
        /// or init none is null; only the property setters can store null.
        /// </summary>
        KnxReadGroup _actual_temp_group;
        KnxWriteGroup _enable_dis_group;
        KnxReadGroup _enable_dis_fb_group;
        KnxWriteGroup _setpoint_temp_group;
        KnxReadGroup _setpoint_temp_fb_group;
        KnxWriteGroup _mode_group;
        KnxReadGroup _status_group;
        KnxReadGroup _out_for_cool_group;
        KnxReadGroup _out_for_heat_group;

        readonly List<KnxGroupAddress> _knxGroups_for_thermo_type;

        /// <summary>
        /// These objects are skipped by JSON serialization and are not assigned anywhere in this
        /// class; they reach XML only through updateNodeForServer, as their _index, and only when
        /// non-null.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _ui_comm_obj;
        [JsonIgnore]
        public CommunicationObject _actual_temp_comm_obj;
        [JsonIgnore]
        public CommunicationObject _enable_dis_comm_obj;
        [JsonIgnore]
        public CommunicationObject _enable_dis_fb_comm_obj;
        [JsonIgnore]
        public CommunicationObject _setpoint_temp_comm_obj;
        [JsonIgnore]
        public CommunicationObject _setpoint_temp_fb_comm_obj;
        [JsonIgnore]
        public CommunicationObject _mode_comm_obj;
        [JsonIgnore]
        public CommunicationObject _status_comm_obj;
        [JsonIgnore]
        public CommunicationObject _out_for_cool_comm_obj;
        [JsonIgnore]
        public CommunicationObject _out_for_heat_comm_obj;

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="SysHotelManagerThermostat"/> class.
        /// </summary>
        public SysHotelManagerThermostat()
        {
            // This resource name is only a starting value; init replaces it with the node's name
            // attribute, or an empty string when the attribute is absent.
            name = Resources.SysHotelManagerThermostat.object_name;

            // Every group starts empty with the same true argument that init uses. A new object
            // and one loaded from a node without group attributes therefore hold equivalent
            // groups.
            _actual_temp_group = new KnxReadGroup(true);
            _enable_dis_group = new KnxWriteGroup(true);
            _enable_dis_fb_group = new KnxReadGroup(true);
            _setpoint_temp_group = new KnxWriteGroup(true);
            _setpoint_temp_fb_group = new KnxReadGroup(true);
            _mode_group = new KnxWriteGroup(true);
            _status_group = new KnxReadGroup(true);
            _out_for_cool_group = new KnxReadGroup(true);
            _out_for_heat_group = new KnxReadGroup(true);
            _knxGroups_for_thermo_type = new List<KnxGroupAddress>();
            // This is also the value init falls back to when the isPrototype attribute is missing
            // or empty.
            isPrototype = false;

            // This is a virtual call made from the constructor; the override here only forwards to
            // the prototype, whose method body is empty.
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Loads info from <see cref="XmlNode"/>.
        /// </summary>
        /// <param name="node">
        /// The <see cref="XmlNode"/> from which to load.
        /// </param>
        public override void init(XmlNode node)
        {
            // The base sets index with Int32.Parse, which throws on a non-numeric attribute, or to
            // 0 when the attribute is absent. It sets name from its attribute, or to "" when
            // absent.
            base.init(node);

            // The cast requires an XmlElement; any other node type makes it throw
            // InvalidCastException before any group is loaded.
            XmlElement xe = (XmlElement)node;
            // Carica impostazioni.
            string t;

            // Tipo.
            t = xe.GetAttributeAsString("isPrototype");
            // Attributo valorizzato.
            if (!String.IsNullOrEmpty(t))
            {
                // Accepts "1" or "true" in any letter case; for example "TRUE" gives true, while
                // "0", "yes" or "2" give false.
                isPrototype = t == "1" || t.ToLower() == "true";
            }
            // Attributo non valorizzato.
            else
            {
                isPrototype = false;
            }

            /// actual_temp_group.
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString
                ("actual_temp_group")))
            {
                // Every group follows this pattern: a non-empty attribute is passed to the group
                // constructor, and otherwise an empty group is created. Loading therefore replaces
                // all nine groups and keeps nothing from the earlier state, including values set
                // through the properties.
                _actual_temp_group = new KnxReadGroup(true, t);
            }
            else
            {
                _actual_temp_group = new KnxReadGroup(true);
            }

            /// enable_dis_group.
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString
                ("enable_dis_group")))
            {
                _enable_dis_group = new KnxWriteGroup(true, t);
            }
            else
            {
                _enable_dis_group = new KnxWriteGroup(true);
            }

            /// enable_dis_fb_group.
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString
                ("enable_dis_fb_group")))
            {
                _enable_dis_fb_group = new KnxReadGroup(true, t);
            }
            else
            {
                _enable_dis_fb_group = new KnxReadGroup(true);
            }

            /// setpoint_temp_group.
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString
                ("setpoint_temp_group")))
            {
                _setpoint_temp_group = new KnxWriteGroup(true, t);
            }
            else
            {
                _setpoint_temp_group = new KnxWriteGroup(true);
            }

            /// setpoint_temp_fb_group.
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString
                ("setpoint_temp_fb_group")))
            {
                _setpoint_temp_fb_group = new KnxReadGroup(true, t);
            }
            else
            {
                _setpoint_temp_fb_group = new KnxReadGroup(true);
            }

            /// mode_group.
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString
                ("mode_group")))
            {
                _mode_group = new KnxWriteGroup(true, t);
            }
            else
            {
                _mode_group = new KnxWriteGroup(true);
            }

            /// status_group.
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString
                ("status_group")))
            {
                _status_group = new KnxReadGroup(true, t);
            }
            else
            {
                _status_group = new KnxReadGroup(true);
            }

            /// out_for_cool_group
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString("out_for_cool_group")))
            {
                // Nodes saved without the out_for_cool_group or out_for_heat_group attributes
                // still load, and they get empty read groups.
                _out_for_cool_group = new KnxReadGroup(true, t);
            }
            else
            {
                _out_for_cool_group = new KnxReadGroup(true);
            }

            /// out_for_heat_group
            if (!String.IsNullOrEmpty(t = xe.GetAttributeAsString("out_for_heat_group")))
            {
                _out_for_heat_group = new KnxReadGroup(true, t);
            }
            else
            {
                _out_for_heat_group = new KnxReadGroup(true);
            }
        }

        /// <summary>
        /// Refreshes the property editor.
        /// </summary>
        public void updateProperties()
        {
            // This is the same as calling updatePropertyEditorWhenSelected directly.
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Updates 
        /// <see cref="SysHotelManagerThermostatPrototype.updatePropertyEditorWhenSelected"/>.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            // Only forwards to the base, whose implementation is empty, so selection refreshes
            // currently change nothing.
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Sets saving info in xml node.
        /// </summary>
        /// <param name="node">
        /// <see cref="XmlElement"/> input/output node.
        /// </param>
        public override void updateNode(ref XmlElement node)
        {
            // Informazioni base.
            base.updateNode(ref node);

            // Tipo.
            node.SetAttribute("isPrototype", isPrototype ? "1" : "0");

            // Attributi specifici.
            /// Gruppi KNX.
            if (_actual_temp_group != null)
            {
                // The base call has already written index and name, and isPrototype is written as
                // "1" or "0", both of which init reads back. Each group's ToString output is the
                // string init later passes to that group's constructor, so the attribute
                // round-trips.
                node.SetAttribute("actual_temp_group",
                    _actual_temp_group.ToString());
            }

            // A group set to null through its property writes no attribute. The next init then
            // rebuilds it as an empty group rather than restoring null.
            if (_enable_dis_group != null)
            {
                node.SetAttribute("enable_dis_group",
                    _enable_dis_group.ToString());
            }

            if (_enable_dis_fb_group != null)
            {
                node.SetAttribute("enable_dis_fb_group",
                    _enable_dis_fb_group.ToString());
            }

            if (_setpoint_temp_group != null)
            {
                node.SetAttribute("setpoint_temp_group",
                    _setpoint_temp_group.ToString());
            }

            if (_setpoint_temp_fb_group != null)
            {
                node.SetAttribute("setpoint_temp_fb_group",
                    _setpoint_temp_fb_group.ToString());
            }

            if (_mode_group != null)
            {
                node.SetAttribute("mode_group",
                    _mode_group.ToString());
            }

            if (_status_group != null)
            {
                node.SetAttribute("status_group",
                    _status_group.ToString());
            }

            // out_for_cool_group and out_for_heat_group follow the same rule: no attribute when
            // null, an empty group after reload.
            if(_out_for_cool_group!=null)
            {
                node.SetAttribute("out_for_cool_group", _out_for_cool_group.ToString());
            }

            if(_out_for_heat_group!=null)
            {
                node.SetAttribute("out_for_heat_group", _out_for_heat_group.ToString());
            }
        }

        /// <summary>
        /// Sets saving info in xml node for server/engines configuration file.
        /// </summary>
        /// <param name="node">
        /// <see cref="XmlElement"/> input/output node.
        /// </param>
        public override void updateNodeForServer(ref XmlElement node)
        {
            // Informazioni base.
            base.updateNodeForServer(ref node);

            // Attributi speceifici.
            /// Indirizzi comunicazione.
            if (_ui_comm_obj != null)
            {
                // By this point base.updateNodeForServer has called updateNode through virtual
                // dispatch, so the server node carries everything the saved node does plus these
                // communication object indices.
                node.SetAttribute("ui_comm_obj",
                    _ui_comm_obj._index.ToString());
            }

            // Each index attribute is written only for a non-null object; an unset object leaves
            // no attribute and no default value.
            if (_actual_temp_comm_obj != null)
            {
                node.SetAttribute("actual_temp_comm_obj",
                    _actual_temp_comm_obj._index.ToString());
            }

            if (_enable_dis_comm_obj != null)
            {
                node.SetAttribute("enable_dis_comm_obj",
                    _enable_dis_comm_obj._index.ToString());
            }

            if (_enable_dis_fb_comm_obj != null)
            {
                node.SetAttribute("enable_dis_fb_comm_obj",
                    _enable_dis_fb_comm_obj._index.ToString());
            }

            if (_setpoint_temp_comm_obj != null)
            {
                node.SetAttribute("setpoint_temp_comm_obj",
                    _setpoint_temp_comm_obj._index.ToString());
            }

            if (_setpoint_temp_fb_comm_obj != null)
            {
                node.SetAttribute("setpoint_temp_fb_comm_obj",
                    _setpoint_temp_fb_comm_obj._index.ToString());
            }

            if (_mode_comm_obj != null)
            {
                node.SetAttribute("mode_comm_obj",
                    _mode_comm_obj._index.ToString());
            }

            if (_status_comm_obj != null)
            {
                node.SetAttribute("status_comm_obj",
                    _status_comm_obj._index.ToString());
            }

            if(_out_for_cool_comm_obj!=null)
            {
                node.SetAttribute("out_for_cool_comm_obj", _out_for_cool_comm_obj._index.ToString());
            }

            // The out_for_heat index is the last attribute written; the order of these checks
            // decides only the attribute order in the element.
            if(_out_for_heat_comm_obj!=null)
            {
                node.SetAttribute("out_for_heat_comm_obj", _out_for_heat_comm_obj._index.ToString());
            }
        }

        #region "Properties"

        /// <summary>
        /// Property orders 10 to 18 fix the grid sequence from actual_temp_group to
        /// out_for_heat_group. Read groups use KnxReadGroupEditor, write groups
        /// KnxWriteGroupEditor, and all of them use KnxGroupAddressConverter.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(10),
        Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup actual_temp_group
        {
            get
            {
                return _actual_temp_group;
            }
            set
            {
                _actual_temp_group = value;
            }
        }

        /// <summary>
        /// This write group's setter stores any value, including null, without validation;
        /// updateNode then omits its attribute.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(11),
        Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup enable_dis_group
        {
            get
            {
                return _enable_dis_group;
            }
            set
            {
                _enable_dis_group = value;
            }
        }

        /// <summary>
        /// This is the read-group counterpart of enable_dis_group and sits next to it in the grid
        /// at order 12.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(12),
        Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup enable_dis_fb_group
        {
            get
            {
                return _enable_dis_fb_group;
            }
            set
            {
                _enable_dis_fb_group = value;
            }
        }

        /// <summary>
        /// Write group at order 13; setpoint_temp_fb_group follows it at order 14 as a read group.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(13),
        Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup setpoint_temp_group
        {
            get
            {
                return _setpoint_temp_group;
            }
            set
            {
                _setpoint_temp_group = value;
            }
        }

        [Browsable(true), PropertyOrderAttribute(14),
        Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup setpoint_temp_fb_group
        {
            get
            {
                return _setpoint_temp_fb_group;
            }
            set
            {
                _setpoint_temp_fb_group = value;
            }
        }

        /// <summary>
        /// Mode write group at order 15; knxGroups_for_thermo_type reads it through this getter,
        /// which returns the same field.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(15),
        Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mode_group
        {
            get
            {
                return _mode_group;
            }
            set
            {
                _mode_group = value;
            }
        }

        /// <summary>
        /// Status read group at order 16, persisted under the status_group attribute.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(16),
        Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup status_group
        {
            get
            {
                return _status_group;
            }
            set
            {
                _status_group = value;
            }
        }

        /// <summary>
        /// out_for_cool_group and out_for_heat_group are both read groups and come last among the
        /// visible properties, at orders 17 and 18.
        /// </summary>
        [Browsable(true), PropertyOrderAttribute(17),
        Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup out_for_cool_group
        {
            get
            {
                return _out_for_cool_group;
            }
            set
            {
                _out_for_cool_group = value;
            }
        }

        [Browsable(true), PropertyOrderAttribute(18),
        Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup out_for_heat_group
        {
            get
            {
                return _out_for_heat_group;
            }
            set
            {
                _out_for_heat_group = value;
            }
        }

        /// <summary>
        /// Hidden from the grid. Each get builds a new seven-item list, so changing the result does
        /// not change the object. The list holds actual_temp, enable_dis, enable_dis_fb, mode,
        /// status, out_for_cool and out_for_heat, and the two setpoint_temp groups are not part of
        /// it.
        /// </summary>
        [Browsable(false), PropertyOrderAttribute(19)]
        public List<KnxGroupAddress> knxGroups_for_thermo_type
        {
            get
            {
                return new List<KnxGroupAddress>()
                {
                    _actual_temp_group, _enable_dis_group, _enable_dis_fb_group,
                    mode_group, _status_group, _out_for_cool_group, _out_for_heat_group
                };
            }
        }

        #endregion

        /// <summary>
        /// Serves to make a cheap copy of an object.
        /// </summary>
        /// <returns></returns>
        new public SysHotelManagerThermostat Clone()
        {
            // The prototype's Clone copies index, name and isPrototype onto the object returned by
            // its own base Clone, and the result is cast back to this type.
            return (SysHotelManagerThermostat)base.Clone();
        }
    }
}
