/*
 * Holds one room's editable data (name, index, parent and lists of light, shutter and thermostat
 * prototypes) and converts it to and from XML. init reads a room element and builds each child by
 * calling that child's own init on the matching element. updateNode rebuilds the three container
 * elements from the lists, asking each child to fill its element through updateNodeForServer. The
 * lists are handed out by reference, so changes made through the properties are what the next save
 * writes. Clone and ShallowCopy differ in whether the copy gets its own list objects.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using static sysComponents.SysHotelManagerEditors;
using Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

namespace sysComponents
{
    public class SysHotelManagerRoomPrototype : GlobalizedObject
    {
        /// <summary>
        /// Back-reference to whatever owns this room; only the property and the copy methods touch
        /// it.
        /// </summary>
        [JsonIgnore]
        object _parent;

        string _name; // Nome della camera
        int _index; // Indice della camera
        List<SysHotelManagerLightPrototype> _lights; // Lista delle luci
        List<SysHotelManagerShutterPrototype> _shutters; // Lista delle tapparelle
        List<SysHotelManagerThermostatPrototype> _thermostats; // Lista dei termostati

        /// <summary>
        /// Every list starts empty rather than null, so updateNode can enumerate them even if init
        /// never ran.
        /// </summary>
        public SysHotelManagerRoomPrototype() : base()
        {
            _name = Resources.SysHotelManagerRoomPrototype.object_name;
            _lights = new List<SysHotelManagerLightPrototype>();
            _shutters = new List<SysHotelManagerShutterPrototype>();
            _thermostats = new List<SysHotelManagerThermostatPrototype>();
        }

        /// <summary>
        /// Falls back to the base text only for a null name; an empty name, which init sets when
        /// the attribute is missing, is returned as an empty string.
        /// </summary>
        public override string ToString()
        {
            if (_name != null)
                return _name;

            return base.ToString();
        }


        [Obsolete("Questo metodo è obsoleto e non viene più utilizzato. Rimuovere se non necessario.")]
        public void AddPrototypes()
        {
        }

        /// <summary>
        /// A list is replaced only when its container element exists: with no ThermostatsPrototype
        /// child, _thermostats keeps its previous content, which is empty after construction.
        /// </summary>
        public void init(XmlNode node) // Inizializzazione utilizzata per la copia dei dati dal nodo partendo dalle classi *Prototype
        {
            if (node.Attributes["name"] != null)
                _name = node.Attributes["name"].Value;
            else
                _name = "";

            // int.Parse throws FormatException on non-numeric text and OverflowException beyond
            // the int range; the fallback to 0 applies only to a missing attribute.
            if (node.Attributes["index"] != null)
                _index = int.Parse(node.Attributes["index"].Value);
            else
                _index = 0;

            // The indexer returns the first child element with this name, so a second
            // LightsPrototype element is ignored.
            XmlNode prototypeNodeLights = node["LightsPrototype"];
            if (prototypeNodeLights != null)
            {
                _lights = new List<SysHotelManagerLightPrototype>();
                // ChildNodes also holds text and comment nodes; the name check drops them along
                // with unknown elements, and the kept children follow document order.
                foreach (System.Xml.XmlNode light in prototypeNodeLights.ChildNodes)
                {
                    if (light.Name == "LightPrototype")
                    {
                        SysHotelManagerLightPrototype cameraPrototype = new SysHotelManagerLightPrototype();
                        cameraPrototype.init(light);
                        _lights.Add(cameraPrototype);
                    }
                }

            }


            XmlNode prototypeNodeShutters = node["ShuttersPrototype"];
            if (prototypeNodeShutters != null)
            {
                _shutters = new List<SysHotelManagerShutterPrototype>();
                foreach (System.Xml.XmlNode shutter in prototypeNodeShutters.ChildNodes)
                {
                    if (shutter.Name == "ShutterPrototype")
                    {
                        SysHotelManagerShutterPrototype cameraPrototype = new SysHotelManagerShutterPrototype();
                        cameraPrototype.init(shutter);
                        _shutters.Add(cameraPrototype);
                    }
                }
            }

            XmlNode prototypeNodeThermostats = node["ThermostatsPrototype"];
            if (prototypeNodeThermostats != null)
            {
                _thermostats = new List<SysHotelManagerThermostatPrototype>();
                foreach (System.Xml.XmlNode thermostat in prototypeNodeThermostats.ChildNodes)
                {
                    if (thermostat.Name == "ThermostatPrototype")
                    {
                        SysHotelManagerThermostatPrototype cameraPrototype = new SysHotelManagerThermostatPrototype();
                        cameraPrototype.init(thermostat);
                        _thermostats.Add(cameraPrototype);
                    }
                }
            }
        }

        /// <summary>
        /// Each container is reused if present and then emptied with RemoveAll, which drops its
        /// attributes and children, before being refilled in list order; other children of the room
        /// node are left untouched.
        /// </summary>
        public void updateNode(ref XmlElement node) // Utilizzato per l'editor
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("name", _name);

            // New elements are created from the node's own document because a node from another
            // document cannot be appended to it.
            XmlDocument doc = node.OwnerDocument;

            // LIGHTS
            XmlNode prototypeNodeLights = node["LightsPrototype"];
            if (prototypeNodeLights == null)
            {
                prototypeNodeLights = doc.CreateElement("LightsPrototype");
                node.AppendChild(prototypeNodeLights);
            }
            // Clearing first keeps repeated saves from piling up children: saving a room with two
            // lights twice still yields exactly two LightPrototype elements.
            prototypeNodeLights.RemoveAll();
            foreach (SysHotelManagerLightPrototype light in _lights)
            {
                XmlElement xmltemp = doc.CreateElement("LightPrototype");
                // Children are written in their server form even here, so any extra attributes
                // their updateNodeForServer adds appear in this element too.
                light.updateNodeForServer(ref xmltemp);
                prototypeNodeLights.AppendChild(xmltemp);
            }

            // SHUTTERS
            XmlNode prototypeNodeShutters = node["ShuttersPrototype"];
            if (prototypeNodeShutters == null)
            {
                prototypeNodeShutters = doc.CreateElement("ShuttersPrototype");
                node.AppendChild(prototypeNodeShutters);
            }
            prototypeNodeShutters.RemoveAll();
            foreach (SysHotelManagerShutterPrototype shutter in _shutters)
            {
                XmlElement xmltemp = doc.CreateElement("ShutterPrototype");
                shutter.updateNodeForServer(ref xmltemp);
                prototypeNodeShutters.AppendChild(xmltemp);
            }

            // THERMOSTATS
            XmlNode prototypeNodeThermostat = node["ThermostatsPrototype"];
            if (prototypeNodeThermostat == null)
            {
                prototypeNodeThermostat = doc.CreateElement("ThermostatsPrototype");
                node.AppendChild(prototypeNodeThermostat);
            }
            prototypeNodeThermostat.RemoveAll();
            foreach (SysHotelManagerThermostatPrototype thermo in _thermostats)
            {
                XmlElement xmltemp = doc.CreateElement("ThermostatPrototype");
                thermo.updateNodeForServer(ref xmltemp);
                prototypeNodeThermostat.AppendChild(xmltemp);
            }
        }

        /// <summary>
        /// Room XML has one form: the server form is identical to the editor form.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
        }

        #region PROPERTY
        [Browsable(false)]
        [IgnoreGridView]
        [JsonIgnore]
        public object parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(0)]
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

        [Browsable(false)]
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

        /// <summary>
        /// The getter returns the live list, not a copy, so a caller's changes to it are what
        /// updateNode later writes.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(1)]
        [Editor(typeof(SysHotelManagerLightsPrototypeEditor), typeof(UITypeEditor))]
        public System.Collections.Generic.List<SysHotelManagerLightPrototype> lights
        {
            get
            {
                return _lights;
            }
            // The setter accepts null, but updateNode enumerates all three lists, so each must be
            // non-null before saving.
            set
            {
                _lights = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(2)]
        [Editor(typeof(SysHotelManagerShuttersPrototypeEditor), typeof(UITypeEditor))]
        public System.Collections.Generic.List<SysHotelManagerShutterPrototype> shutters
        {
            get
            {
                return _shutters;
            }
            set
            {
                _shutters = value;
            }
        }

        [Browsable(true)]
        [PropertyOrder(3)]
        [Editor(typeof(SysHotelManagerThermostatPrototypeEditor), typeof(UITypeEditor))]
        public System.Collections.Generic.List<SysHotelManagerThermostatPrototype> thermostats
        {
            get
            {
                return _thermostats;
            }
            set
            {
                _thermostats = value;
            }
        }

        #endregion PROPERTY


        /// <summary>
        /// Shallow copy of the current room prototype.
        /// </summary>
        /// <returns></returns>
        public SysHotelManagerRoomPrototype ShallowCopy()
        {
            // MemberwiseClone shares the list objects, so adding a light to the copy's list also
            // adds it to the original's.
            return (SysHotelManagerRoomPrototype)this.MemberwiseClone();
        }

        /// <summary>
        /// Copy of the current room prototype.
        /// </summary>
        /// <returns></returns>
        public SysHotelManagerRoomPrototype Clone()
        {
            // The three lists are copied into new list objects, so adding or removing an item in
            // one does not show up in the other.
            var cpy = (SysHotelManagerRoomPrototype)base.Clone();
            cpy.name = name;
            cpy.index = index;
            cpy.parent = parent;
            // The new lists still hold the same item objects, so renaming a light reached through
            // the copy renames it in the original; parent is shared the same way.
            cpy.lights = new List<SysHotelManagerLightPrototype>(lights);
            cpy.shutters = new List<SysHotelManagerShutterPrototype>(shutters);
            cpy.thermostats = new List<SysHotelManagerThermostatPrototype>(thermostats);

            return cpy;
        }

    }
}
