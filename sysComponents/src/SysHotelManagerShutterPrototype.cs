/*
 * Holds what prototypes and concrete shutters share, namely index, name and shutter type, and
 * converts it to and from XML attributes, storing the type as its integer value. Subclasses extend
 * init, updateNode and updatePropertyEditorWhenSelected. Setting shutterType calls the last one,
 * so a subclass can refresh the grid.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml;
using Utils;

namespace sysComponents
{
    public class SysHotelManagerShutterPrototype : SysHotelManagerObjectPrototype
    { // gestione shutter
        public enum SysHotelManagerShutterType
        {
            Sutter,
            Blinds,
        }

        /// <summary>
        /// Holds Sutter, the enum's zero value, until init or the setter changes it.
        /// </summary>
        private SysHotelManagerShutterType _shutterType;

        public SysHotelManagerShutterPrototype() : base()
        {
            this.name = Resources.SysHotelManagerShutterPrototype.object_name;
        }

        public override string ToString()
        {
            if (name != null)
                return name;

            return base.ToString();
        }

        public virtual void init(XmlNode node)
        {
            if (node.Attributes["index"] != null)
                index = int.Parse(node.Attributes["index"].Value);
            else
                index = 0;

            if (node.Attributes["name"] != null)
                name = node.Attributes["name"].Value;
            else
                name = "";

            // The integer is cast without a range check: "1" gives Blinds, while "7" is stored as
            // an unnamed value 7.
            if (node.Attributes["shutterType"] != null)
                _shutterType = (SysHotelManagerShutterType)int.Parse(node.Attributes["shutterType"].Value);
            else
                _shutterType = SysHotelManagerShutterType.Sutter;
        }

        public virtual void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", index.ToString());
            node.SetAttribute("name", name);
            // Blinds is written as "1", which init casts back.
            node.SetAttribute("shutterType", ((int)_shutterType).ToString());
        }

        public virtual void updateNodeForServer(ref XmlElement node)
        {
            // updateNode is virtual, so a subclass override runs here as well.
            updateNode(ref node);
        }

        #region PROPERTY
        [Browsable(true)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysHotelManagerShutterType shutterType
        {
            get
            {
                return _shutterType;
            }
            set
            {
                _shutterType = value;
                updatePropertyEditorWhenSelected();
            }
        }
        #endregion PROPERTY

        /// <summary>
        /// Empty hook, run on every assignment to shutterType.
        /// </summary>
        public virtual void updatePropertyEditorWhenSelected()
        {
        }

        /// <summary>
        /// Shallow copy of the current shutter prototype.
        /// </summary>
        /// <returns></returns>
        public SysHotelManagerShutterPrototype ShallowCopy()
        {
            return (SysHotelManagerShutterPrototype)this.MemberwiseClone();
        }

        /// <summary>
        /// Copy of the current shutter prototype.
        /// </summary>
        /// <returns></returns>
        public SysHotelManagerShutterPrototype Clone()
        {
            // Only index, name and isPrototype are set after the base copy; shutterType is not
            // assigned here.
            var cpy = (SysHotelManagerShutterPrototype)base.Clone();
            cpy.index = index;
            cpy.name = name;
            cpy.isPrototype = isPrototype;

            return cpy;
        }
    }
}
