/*
 * Extends the shutter prototype with the KNX group addresses of a concrete shutter: four roller
 * groups, plus two blind groups that matter only when shutterType is Blinds. init first lets the
 * base read index, name and type, then reads isPrototype and each group. updateNode writes them
 * back under the same attribute names, so the two round-trip. The server form also writes the
 * index of each assigned communication object. shutterType drives both which groups the property
 * grid shows and which ones knxGroups_for_shutter_type returns.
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
    public class SysHotelManagerShutter : SysHotelManagerShutterPrototype
    {
        // Group addresses
        private KnxWriteGroup _move_group_roller;
        private KnxWriteGroup _stop_group_roller;
        private KnxWriteGroup _value_set_group_roller;
        private KnxReadGroup _value_fb_group_roller;

        // Group addresses per blind management
        private KnxWriteGroup _value_set_group_blind;
        private KnxReadGroup _value_fb_group_blind;

        private readonly List<KnxGroupAddress> _knxGroups_for_shutter_type;
        /// <summary>
        /// Nothing in this class assigns these public fields; only their _index values are read, by
        /// updateNodeForServer, and init never restores them, so they are null after loading.
        /// </summary>
        [JsonIgnoreAttribute]
        public CommunicationObject _ui_comm_obj, _move_comm_obj, _stop_comm_obj, _value_roller_comm_obj, _value_roller_fb_comm_obj, _value_blind_comm_obj, _value_blind_fb_comm_obj;

        /// <summary>
        /// The resource name replaces the one the prototype constructor set. Every group starts as
        /// an empty group rather than null, so updateNode writes all six group attributes for a
        /// freshly built shutter.
        /// </summary>
        public SysHotelManagerShutter() : base()
        {
            this.name = Resources.SysHotelManagerShutter.object_name;
            _move_group_roller = new KnxWriteGroup(true);
            _stop_group_roller = new KnxWriteGroup(true);
            _value_set_group_roller = new KnxWriteGroup(true);
            _value_fb_group_roller = new KnxReadGroup(true);

            _value_set_group_blind = new KnxWriteGroup(true);
            _value_fb_group_blind = new KnxReadGroup(true);

            _knxGroups_for_shutter_type = new List<KnxGroupAddress>();

            // A concrete shutter counts as a prototype only if init later reads isPrototype as
            // true.
            isPrototype = false;
        }

        /// <summary>
        /// Unlike the room's lists, every group is reset on each call: a group whose attribute is
        /// missing or empty becomes a new empty group, so values from an earlier init are not kept.
        /// </summary>
        public override void init(XmlNode node)
        {
            base.init(node);
            // The cast throws InvalidCastException for a non-element node, after base.init has
            // already changed index, name and type.
            var node_el = (XmlElement)node;

            string str = node_el.GetAttributeAsString("isPrototype");
            if (!string.IsNullOrEmpty(str))
            {
                // Accepts "1" or any casing of "true"; every other non-empty text, such as "0" or
                // "yes", gives false.
                isPrototype = (str == "1" || str.ToLower() == "true"); //cast integer value 0 or 1 to boolean
            }
            else
                isPrototype = false;

            // Group addresses--------------------------------------------------
            str = node_el.GetAttributeAsString("move_group_roller");
            if (!string.IsNullOrEmpty(str))
            {
                // The attribute text is passed to the group constructor unchanged; parsing it is
                // left to that constructor.
                _move_group_roller = new KnxWriteGroup(true, str);
            }
            else
                _move_group_roller = new KnxWriteGroup(true);

            str = node_el.GetAttributeAsString("stop_group_roller");
            if (!string.IsNullOrEmpty(str))
            {
                _stop_group_roller = new KnxWriteGroup(true, str);
            }
            else
                _stop_group_roller = new KnxWriteGroup(true);

            str = node_el.GetAttributeAsString("value_set_group_roller");
            if (!string.IsNullOrEmpty(str))
            {
                _value_set_group_roller = new KnxWriteGroup(true, str);
            }
            else
                _value_set_group_roller = new KnxWriteGroup(true);

            str = node_el.GetAttributeAsString("value_fb_group_roller");
            if (!string.IsNullOrEmpty(str))
            {
                _value_fb_group_roller = new KnxReadGroup(true, str);
            }
            else
                _value_fb_group_roller = new KnxReadGroup(true);
            str = node_el.GetAttributeAsString("value_set_group_blind");
            if (!string.IsNullOrEmpty(str))
            {
                _value_set_group_blind = new KnxWriteGroup(true, str);
            }
            else
                _value_set_group_blind = new KnxWriteGroup(true);

            str = node_el.GetAttributeAsString("value_fb_group_blind");
            if (!string.IsNullOrEmpty(str))
            {
                _value_fb_group_blind = new KnxReadGroup(true, str);
            }
            else
                _value_fb_group_blind = new KnxReadGroup(true);
            //------------------------------------------------------------------
        }

        /// <summary>
        /// init assigns the type field directly and never runs the shutterType setter, so grid
        /// visibility is not refreshed on load; calling this re-applies it.
        /// </summary>
        public void updateProperties()
        {
            updatePropertyEditorWhenSelected();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Only the two blind groups change visibility; the roller groups stay as their
            // attributes declare. A type outside the enum, which init produces from a number such
            // as 5, hits default and leaves visibility as it was.
            switch (this.shutterType)
            {
                case SysHotelManagerShutterType.Sutter:
                    SetPropertyVisibility(nameof(value_set_group_blind), false);
                    SetPropertyVisibility(nameof(value_fb_group_blind), false);
                    break;
                case SysHotelManagerShutterType.Blinds:
                    SetPropertyVisibility(nameof(value_set_group_blind), true);
                    SetPropertyVisibility(nameof(value_fb_group_blind), true);
                    break;
                default:
                    break;
            }

        }

        public override void updateNode(ref XmlElement node)
        {
            // The base writes index, name and shutterType before the attributes added here.
            base.updateNode(ref node);

            // Written as 1 or 0, which init reads back through its "1" test.
            node.SetAttribute("isPrototype", isPrototype == true ? "1" : "0");// save the boolean as integer 1 or 0

            // A null group skips its attribute, so an attribute already on the node keeps its old
            // value, and init would read that back; the setters allow null.
            if (_move_group_roller != null)
                node.SetAttribute("move_group_roller", _move_group_roller.ToString());
            if (_stop_group_roller != null)
                node.SetAttribute("stop_group_roller", _stop_group_roller.ToString());
            if (_value_set_group_roller != null)
                node.SetAttribute("value_set_group_roller", _value_set_group_roller.ToString());
            if (_value_fb_group_roller != null)
                node.SetAttribute("value_fb_group_roller", _value_fb_group_roller.ToString());
            if (_value_set_group_blind != null)
                node.SetAttribute("value_set_group_blind", _value_set_group_blind.ToString());
            if (_value_fb_group_blind != null)
                node.SetAttribute("value_fb_group_blind", _value_fb_group_blind.ToString());
        }

        public override void updateNodeForServer(ref XmlElement node)
        {
            // base.updateNodeForServer calls the virtual updateNode, which dispatches to the
            // override here, so the server element gets every editor attribute and then the
            // communication object indexes.
            base.updateNodeForServer(ref node);

            // Only the numeric _index of each object is written; an unassigned object is omitted
            // rather than written as empty.
            if (_ui_comm_obj != null)
                node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
            if (_move_comm_obj != null)
                node.SetAttribute("move_comm_obj", _move_comm_obj._index.ToString());
            if (_stop_comm_obj != null)
                node.SetAttribute("stop_comm_obj", _stop_comm_obj._index.ToString());
            if (_value_roller_comm_obj != null)
                node.SetAttribute("value_roller_comm_obj", _value_roller_comm_obj._index.ToString());
            if (_value_roller_fb_comm_obj != null)
                node.SetAttribute("value_roller_fb_comm_obj", _value_roller_fb_comm_obj._index.ToString());
            if (_value_blind_comm_obj != null)
                node.SetAttribute("value_blind_comm_obj", _value_blind_comm_obj._index.ToString());
            if (_value_blind_fb_comm_obj != null)
                node.SetAttribute("value_blind_fb_comm_obj", _value_blind_fb_comm_obj._index.ToString());
        }

        #region PROPERTY
        [Browsable(true)]
        [PropertyOrder(10)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup move_group_roller
        {
            get
            {
                return _move_group_roller;
            }
            set
            {
                _move_group_roller = value;
            }
        }

        /// <summary>
        /// The field holds a write group, edited with the write group editor.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(11)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup stop_group_roller
        {
            get
            {
                return _stop_group_roller;
            }
            set
            {
                _stop_group_roller = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(12)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup value_set_group_roller
        {
            get
            {
                return _value_set_group_roller;
            }
            set
            {
                _value_set_group_roller = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(13)]
        [Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup value_fb_group_roller
        {
            get
            {
                return _value_fb_group_roller;
            }
            set
            {
                _value_fb_group_roller = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(14)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup value_set_group_blind
        {
            get
            {
                return _value_set_group_blind;
            }
            set
            {
                _value_set_group_blind = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(15)]
        [Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup value_fb_group_blind
        {
            get
            {
                return _value_fb_group_blind;
            }
            set
            {
                _value_fb_group_blind = value;
            }
        }

        [Browsable(false)]
        [PropertyOrder(16)]
        public List<KnxGroupAddress> knxGroups_for_shutter_type
        {
            // Builds a new list on every read, so changing the returned list leaves the shutter
            // unchanged. A Blinds shutter yields six entries, in the order move, stop, value set,
            // feedback, blind set and blind feedback; a Sutter shutter yields only the first four.
            // An entry is null if its setter was given null.
            get
            {
                var result = new List<KnxGroupAddress>
                {
                    _move_group_roller,
                    _stop_group_roller,
                    _value_set_group_roller,
                    this.value_fb_group_roller,
                };
                switch (shutterType)
                {
                    case SysHotelManagerShutterType.Sutter:
                        break;
                    case SysHotelManagerShutterType.Blinds:
                        result.Add(_value_set_group_blind);
                        result.Add(this.value_fb_group_blind);
                        break;
                    default:
                        // A type outside the two enum values, possible after init casts an
                        // arbitrary integer, makes every read of this property throw.
                        throw new NotSupportedException($"Shutter type {shutterType} is not supported for KNX group addresses.");
                }
                return result;
            }
        }
        #endregion PROPERTY


        /// <summary>
        /// Copy of the current shutter.
        /// </summary>
        /// <returns></returns>
        public new SysHotelManagerShutter Clone()
        {
            // new hides the prototype's Clone instead of overriding it, so a call through a
            // SysHotelManagerShutterPrototype reference runs the prototype version. The cast
            // throws InvalidCastException unless the base chain returns a SysHotelManagerShutter,
            // and none of the Clone methods here assigns the group fields or communication
            // objects.
            return (SysHotelManagerShutter)base.Clone();
        }
    }
}
