using commComponents;
using System;
using System.Xml;

namespace sysComponents
{
    /// <summary>
    /// SysHotelManagerThermostatPrototype class implementation.
    /// </summary>
    public class SysHotelManagerThermostatPrototype :
        SysHotelManagerObjectPrototype
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="SysHotelManagerThermostatPrototype"/> class.
        /// </summary>
        public SysHotelManagerThermostatPrototype()
        {
            name = Resources.SysHotelManagerThermostatPrototype.object_name;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only a null name falls back to the base text. The empty name that init sets for a
            // missing attribute is returned as is.
            if (name != null)
            {
                return name;
            }
            else
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Loads info from XmlNode.
        /// </summary>
        /// <param name="node">
        /// The XmlNode from which to load.
        /// </param>
        public virtual void init(XmlNode node)
        {
            // Gestione indice.
            if (node.Attributes["index"] != null)
            {
                // Int32.Parse throws FormatException on non-numeric text and OverflowException
                // outside the int range. A missing attribute gives 0.
                index =
                    Int32.Parse(node.Attributes["index"].Value);
            }
            else
            {
                index = 0;
            }

            // Gestione nome.
            if (node.Attributes["name"] != null)
            {
                name = node.Attributes["name"].Value;
            }
            else
            {
                name = "";
            }
        }

        /// <summary>
        /// Sets saving info in xml node.
        /// </summary>
        /// <param name="node">
        /// <see cref="XmlElement"/> input/output node.
        /// </param>
        public virtual void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", index.ToString());
            node.SetAttribute("name", name);
        }

        /// <summary>
        /// Sets saving info in xml node for server/engines configuration file.
        /// </summary>
        /// <param name="node">
        /// <see cref="XmlElement"/> input/output node.
        /// </param>
        public virtual void updateNodeForServer(ref XmlElement node)
        {
            // Calls the virtual updateNode, so a subclass's extra attributes also go into the
            // server file.
            updateNode(ref node);
        }

        /// <summary>
        /// Updates info in property editor.
        /// </summary>
        public virtual void updatePropertyEditorWhenSelected()
        {
        }

        /// <summary>
        /// Serves to make a cheap copy of an object.
        /// </summary>
        /// <returns></returns>
        new public SysHotelManagerThermostatPrototype ShallowCopy()
        {
            // MemberwiseClone copies field values only, so reference fields are shared with the
            // original.
            return (SysHotelManagerThermostatPrototype)
                base.MemberwiseClone();
        }

        /// <summary>
        /// Serves to make a deep copy of an object.
        /// </summary>
        /// <returns></returns>
        new public SysHotelManagerThermostatPrototype Clone()
        {
            SysHotelManagerThermostatPrototype clonedobj =
                (SysHotelManagerThermostatPrototype)base.Clone();

            // These three are set again after base.Clone, so the copy carries them whatever the
            // base copies.
            clonedobj.index = index;
            clonedobj.name = name;
            clonedobj.isPrototype = isPrototype;

            return clonedobj;
        }
    }
}
