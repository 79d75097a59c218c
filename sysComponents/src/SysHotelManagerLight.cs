/*
 * Represents one light in a room: on top of the base light type it holds four KNX group addresses
 * and three server communication objects, and moves them between XML attributes and the property
 * grid. init reads the attribute names and the "1"/"0" flag format that updateNode writes, so both
 * must change together. updateNodeForServer adds the communication-object indices on top of those
 * attributes. The light type picks the groups in use: Switch uses only the on/off pair, Dimmer
 * also uses the value pair, and both grid visibility and knxGroups_for_light_type follow that
 * choice.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using Utils;

namespace sysComponents
{
    public class SysHotelManagerLight : SysHotelManagerLightPrototype
    {
        #region private vars

        /// <summary>
        /// init and the setters replace these groups rather than edit them; a setter may store
        /// null, which updateNode then skips.
        /// </summary>
        private KnxWriteGroup _on_off_group;
        private KnxReadGroup _on_off_fb_group;
        private KnxWriteGroup _value_set_group;
        private KnxReadGroup _value_fb_group;

        private readonly List<KnxGroupAddress> _knxGroups_for_light_type;

        #endregion

        #region Server info

        /// <summary>
        /// Kept out of JSON; updateNodeForServer persists only each object's _index, and writes
        /// nothing for a null one.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _ui_comm_obj;

        [JsonIgnore]
        public CommunicationObject _on_off_fb_comm_obj;
        [JsonIgnore]
        public CommunicationObject _value_fb_comm_obj;

        #endregion
        /// <summary>
        /// Gives every group an empty value, so the getters and updateNode work before init runs.
        /// </summary>
        public SysHotelManagerLight()
        {
            name = Resources.SysHotelManagerLight.object_name;

            _on_off_group = new KnxWriteGroup(true);
            _on_off_fb_group = new KnxReadGroup(true);
            _value_set_group = new KnxWriteGroup(true);
            _value_fb_group = new KnxReadGroup(true);

            _knxGroups_for_light_type = new List<KnxGroupAddress>();

            // Overrides the base default of true, so a light built here is not a template copy
            // unless something sets the flag, as the room's template sync does for the lights it
            // creates.
            isPrototype = false;
        }
        /// <summary>
        /// base.init fills index, name and lightType first. Each group is then rebuilt from its
        /// attribute, so a missing or empty attribute resets that group to empty rather than
        /// keeping the old one.
        /// </summary>
        public override void init(XmlNode node)
        {
            base.init(node);

            var element = (XmlElement)node;

            var tmpIsPrototype = element.GetAttributeAsString("isPrototype");
            if (!String.IsNullOrEmpty(tmpIsPrototype))
            {
                // Accepts "1" or any casing of "true"; other non-empty text such as "0" gives
                // false.
                isPrototype = tmpIsPrototype == "1" || tmpIsPrototype.ToLower() == "true";
            }
            else
            {
                isPrototype = false;
            }

            var tmp = element.GetAttributeAsString("on_off_group");
            if (!String.IsNullOrEmpty(tmp))
            {
                _on_off_group = new KnxWriteGroup(true, tmp);
            }
            else
            {
                _on_off_group = new KnxWriteGroup(true);
            }

            tmp = element.GetAttributeAsString("on_off_fb_group");
            if (!String.IsNullOrEmpty(tmp))
            {
                _on_off_fb_group = new KnxReadGroup (true, tmp);
            }
            else
            {
                _on_off_fb_group = new KnxReadGroup (true);
            }

            tmp = element.GetAttributeAsString("value_set_group");
            if (!String.IsNullOrEmpty(tmp))
            {
                _value_set_group = new KnxWriteGroup(true, tmp);
            }
            else
            {
                _value_set_group = new KnxWriteGroup(true);
            }

            tmp = element.GetAttributeAsString("value_fb_group");
            if (!String.IsNullOrEmpty(tmp))
            {
                _value_fb_group = new KnxReadGroup (true, tmp);
            }
            else
            {
                _value_fb_group = new KnxReadGroup (true);
            }
        }

        /// <summary>
        /// Needed after init, because the base init sets the light type field directly and never
        /// runs the lightType setter that refreshes visibility.
        /// </summary>
        public void updateProperties()
        {
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Invoked by the base lightType setter on each assignment, including the object
        /// initializer of lights created by a room's template sync.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // A light type outside these two cases leaves visibility unchanged.
            switch (lightType)
            {
                case SysHotelManagerLightPrototype.SysHotelManagerLightType.Switch:
                    SetPropertyVisibility("value_set_group", false);
                    SetPropertyVisibility("value_fb_group", false);
                    break;

                case SysHotelManagerLightPrototype.SysHotelManagerLightType.Dimmer:
                    SetPropertyVisibility("value_set_group", true);
                    SetPropertyVisibility("value_fb_group", true);
                    break;
            }
        }
        #region Server Node

        /// <summary>
        /// All four groups are written here when set, matching the attributes read by init.
        /// </summary>
        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);
            node.SetAttribute("isPrototype", this.isPrototype ? "1" : "0");
            if (_on_off_group != null)
            {
                node.SetAttribute("on_off_group", _on_off_group.ToString());
            }
            if (_on_off_fb_group != null)
            {
                node.SetAttribute("on_off_fb_group", _on_off_fb_group.ToString());
            }
            if (_value_set_group != null)
            {
                node.SetAttribute("value_set_group", _value_set_group.ToString());
            }
            if (_value_fb_group != null)
            {
                node.SetAttribute("value_fb_group", _value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Plain attributes come first, then the base server step, then the indices of whichever
        /// communication objects are assigned.
        /// </summary>
        public override void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            base.updateNodeForServer(ref node);

            if (_ui_comm_obj != null)
            {
                node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
            }
            if (_on_off_fb_comm_obj != null)
            {
                node.SetAttribute("on_off_fb_comm_obj", _on_off_fb_comm_obj._index.ToString());
            }
            if (_value_fb_comm_obj != null)
            {
                node.SetAttribute("value_fb_comm_obj", _value_fb_comm_obj._index.ToString());
            }
        }
        #endregion
        #region override properties

        [Browsable(true)]
        [PropertyOrder(10)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup on_off_group
        {
            get { return _on_off_group; }
            set { _on_off_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(11)]
        [Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup on_off_fb_group
        {
            get { return _on_off_fb_group; }
            set { _on_off_fb_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(12)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup value_set_group
        {
            get { return _value_set_group; }
            set { _value_set_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(13)]
        [Editor(typeof(KnxReadGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup value_fb_group
        {
            get { return _value_fb_group; }
            set { _value_fb_group = value; }
        }

        /// <summary>
        /// Hidden from the grid; each read builds a new list, so adding to it does not change the
        /// light.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(14)]
        public List<KnxGroupAddress> knxGroups_for_light_type
        {
            get
            {
                // The on/off pair comes first: a Dimmer gives [on_off, on_off_fb, value_set,
                // value_fb] and a Switch only the first two, with null entries included if a
                // setter stored null.
                List<KnxGroupAddress> tmp = new List<KnxGroupAddress>()
                {
                    _on_off_group,
                    _on_off_fb_group
                };

                switch (lightType)
                {
                    case SysHotelManagerLightPrototype.SysHotelManagerLightType.Switch:
                        // No additional groups for Switch type
                        break;
                    case SysHotelManagerLightPrototype.SysHotelManagerLightType.Dimmer:
                        tmp.Add(_value_set_group);
                        tmp.Add(_value_fb_group);
                        break;
                    // Reached when lightType holds an integer outside the enum, which the base
                    // init allows because it casts the parsed attribute without a check, e.g.
                    // lightType="2".
                    default:
                        throw new NotSupportedException($"Light type {lightType} is not supported for KNX group addresses.");
                }

                return tmp;
            }
        }


        #endregion
        /// <summary>
        /// The cast requires base.Clone to return a SysHotelManagerLight at run time; the copy then
        /// gets the same parent as this light.
        /// </summary>
        public SysHotelManagerLight Clone()
        {
            var tmpLight = (SysHotelManagerLight)base.Clone();
            tmpLight.parent = parent;

            return tmpLight;
        }
    }
}
