/*
 * Template-level light definition: it stores a light type next to the index and name inherited
 * from the base, and reads and writes all three as XML attributes. Assigning the type through the
 * property calls a virtual hook so subclasses can adjust the grid. init writes the type field
 * directly, so the hook does not fire while loading.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;

namespace sysComponents
{
    public class SysHotelManagerLightPrototype : SysHotelManagerObjectPrototype
    {
        /// <summary>
        /// Stored in XML as its integer value, so Switch is 0 and Dimmer is 1; reordering the
        /// members changes what saved files mean.
        /// </summary>
        public enum SysHotelManagerLightType
        {
            Switch,
            Dimmer
        }

        private SysHotelManagerLightType _lightType;
        public SysHotelManagerLightPrototype()
        {
            name = Resources.SysHotelManagerLightPrototype.object_name;
        }
        public override string ToString()
        {
            if (name != null)
                return name;
            else
                return base.ToString();
        }

        /// <summary>
        /// Missing attributes fall back to index 0, an empty name and Switch; an index or lightType
        /// that is present but not numeric makes Int32.Parse throw FormatException.
        /// </summary>
        public virtual void init(System.Xml.XmlNode node)
        {
            if (node.Attributes["index"] != null)
            {
                index = Int32.Parse(node.Attributes["index"].Value);
            }
            else
            {
                index = 0;
            }

            if (node.Attributes["name"] != null)
            {
                name = node.Attributes["name"].Value;
            }
            else
            {
                name = "";
            }

            if (node.Attributes["lightType"] != null)
            {
                _lightType = (SysHotelManagerLightType)Int32.Parse(node.Attributes["lightType"].Value);
            }
            else
            {
                _lightType = SysHotelManagerLightType.Switch;
            }
        }

        public virtual void updateNode(ref System.Xml.XmlElement node)
        {
            node.SetAttribute("index", index.ToString());
            node.SetAttribute("name", name);
            node.SetAttribute("lightType", ((int)_lightType).ToString());
        }

        public virtual void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            updateNode(ref node);
        }

        #region override properties
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(2)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysHotelManagerLightType lightType
        {
            get { return _lightType; }
            // Every assignment, even of the same value, runs the hook, which is empty here and
            // overridden by the light subclass.
            set
            {
                _lightType = value;
                updatePropertyEditorWhenSelected();
            }
        }

        public virtual void updatePropertyEditorWhenSelected()
        {
        }
        #endregion

        /// <summary>
        /// MemberwiseClone copies field values only, so reference members are shared with the
        /// original.
        /// </summary>
        public SysHotelManagerLightPrototype ShallowCopy()
        {
            return (SysHotelManagerLightPrototype)this.MemberwiseClone();
        }

        /// <summary>
        /// Hides rather than overrides the base Clone, so the Clone that runs depends on the static
        /// type of the reference; after base.Clone it copies index, name and isPrototype.
        /// </summary>
        public new SysHotelManagerLightPrototype Clone()
        {
            var tmp = (SysHotelManagerLightPrototype)base.Clone();

            tmp.index = index;
            tmp.name = name;
            tmp.isPrototype = isPrototype;

            return tmp;
        }
    }
}
