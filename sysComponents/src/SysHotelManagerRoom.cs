/*
 * Represents one room in the hotel manager: it holds its lights, shutters and thermostats, and
 * optionally the room template it follows. init builds the three lists from Lights, Shutters and
 * Thermostats child elements and sets each element's parent to this room; updateNode rebuilds
 * those child elements from the lists. Assigning RoomPrototype reconciles the elements flagged
 * isPrototype with the template's element counts. It adds copies of missing template elements and,
 * after asking the user, drops or unflags surplus ones. Clone copies the room with fresh lists of
 * cloned elements.
 */
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace sysComponents
{
    public class SysHotelManagerRoom : GlobalizedObject
    {
        #region private vars
        /// <summary>
        /// Owning hotel manager; JsonIgnore keeps this back-reference out of JSON, and init leaves
        /// it unset.
        /// </summary>
        [JsonIgnore]
        private SysHotelManager _parent;

        private int _index;
        private string _name;

        /// <summary>
        /// The constructor creates these lists empty, and init replaces a list only when the
        /// matching XML child exists, so the code here iterates them without null checks unless a
        /// setter assigns null.
        /// </summary>
        private List<SysHotelManagerLight> _lights;
        private List<SysHotelManagerShutter> _shutters;
        private List<SysHotelManagerThermostat> _thermostats;

        /// <summary>
        /// _roomPrototype is the assigned template object, while _protoIndex is the index of the
        /// last template synced or read from the type attribute; -1 means none. init can set the
        /// index without setting the object.
        /// </summary>
        private SysHotelManagerRoomPrototype _roomPrototype;
        private int _protoIndex = -1;
        #endregion

        public SysHotelManagerRoom()
        {
            _name = Resources.SysHotelManagerRoom.object_name;

            _lights = new List<SysHotelManagerLight>();
            _shutters = new List<SysHotelManagerShutter>();
            _thermostats = new List<SysHotelManagerThermostat>();
        }

        public override string ToString()
        {
            if (_name != null)
                return _name;
            else
                return base.ToString();
        }

        [Obsolete("Questo metodo è obsoleto e non viene più utilizzato. Rimuovere se non necessario.")]
        public void AddPrototypes()
        {
        }

        /// <summary>
        /// Only the template's index is read here, from the type attribute; a missing type keeps
        /// the current _protoIndex, which is -1 on a new room. Name and index fall back to empty
        /// and 0, and a non-numeric index or type throws FormatException.
        /// </summary>
        public void init(System.Xml.XmlNode node)
        {
            if (node.Attributes["name"] != null)
            {
                _name = node.Attributes["name"].Value;
            }
            else
            {
                _name = "";
            }

            if (node.Attributes["index"] != null)
            {
                _index = Int32.Parse(node.Attributes["index"].Value);
            }
            else
            {
                _index = 0;
            }

            if (node.Attributes["type"] != null)
            {
                _protoIndex = Int32.Parse(node.Attributes["type"].Value);
            }

            // Each list is replaced only when its container element is present; without it the
            // list keeps its previous contents. Only Light children are taken, and each light gets
            // this room as parent after init, since the light's init does not set it.
            System.Xml.XmlNode subNodeLights = node["Lights"];
            if (subNodeLights != null)
            {
                _lights = new List<SysHotelManagerLight>();
                foreach (System.Xml.XmlNode item in subNodeLights.ChildNodes)
                {
                    if (item.Name == "Light")
                    {
                        var tmp = new SysHotelManagerLight();
                        tmp.init(item);
                        tmp.parent = this;
                        _lights.Add(tmp);
                    }
                }
            }

            System.Xml.XmlNode subNodeShutters = node["Shutters"];
            if (subNodeShutters != null)
            {
                _shutters = new List<SysHotelManagerShutter>();
                foreach (System.Xml.XmlNode item in subNodeShutters.ChildNodes)
                {
                    if (item.Name == "Shutter")
                    {
                        var tmp = new SysHotelManagerShutter();
                        tmp.init(item);
                        tmp.parent = this;
                        _shutters.Add(tmp);
                    }
                }
            }

            System.Xml.XmlNode subNodeThermostats = node["Thermostats"];
            if (subNodeThermostats != null)
            {
                _thermostats = new List<SysHotelManagerThermostat>();
                foreach (System.Xml.XmlNode item in subNodeThermostats.ChildNodes)
                {
                    var tmp = new SysHotelManagerThermostat();
                    tmp.init(item);
                    tmp.parent = this;
                    _thermostats.Add(tmp);
                }
            }
        }
        /// <summary>
        /// node must belong to a document, because new children are created through OwnerDocument.
        /// Existing Lights, Shutters and Thermostats elements are reused, emptied and refilled in
        /// list order, so repeated saves do not duplicate children.
        /// </summary>
        public void updateNode(ref System.Xml.XmlElement node)
        {
            node.SetAttribute("name", _name);
            node.SetAttribute("index", _index.ToString());

            // type is written only when a template object is assigned; a room that only has
            // _protoIndex from init writes no type attribute.
            if (_roomPrototype != null)
                node.SetAttribute("type", _roomPrototype.index.ToString());

            System.Xml.XmlDocument mainDocument = node.OwnerDocument;

            System.Xml.XmlNode lightSubNode = node["Lights"];
            if (lightSubNode == null)
            {
                lightSubNode = mainDocument.CreateElement("Lights");
                node.AppendChild(lightSubNode);
            }
            // RemoveAll drops the container's attributes as well as its children.
            lightSubNode.RemoveAll();
            foreach (SysHotelManagerLight item in _lights)
            {
                System.Xml.XmlElement lightElement = mainDocument.CreateElement("Light");
                // Children are written in their server form, so a light's communication-object
                // indices are saved even by this plain updateNode.
                item.updateNodeForServer(ref lightElement);
                lightSubNode.AppendChild(lightElement);
            }

            System.Xml.XmlNode shutterSubNode = node["Shutters"];
            if (shutterSubNode == null)
            {
                shutterSubNode = mainDocument.CreateElement("Shutters");
                node.AppendChild(shutterSubNode);
            }
            shutterSubNode.RemoveAll();
            foreach (SysHotelManagerShutter item in _shutters)
            {
                System.Xml.XmlElement shutterElement = mainDocument.CreateElement("Shutter");
                item.updateNodeForServer(ref shutterElement);
                shutterSubNode.AppendChild(shutterElement);
            }

            System.Xml.XmlNode thermostatSubNode = node["Thermostats"];
            if (thermostatSubNode == null)
            {
                thermostatSubNode = mainDocument.CreateElement("Thermostats");
                node.AppendChild(thermostatSubNode);
            }
            thermostatSubNode.RemoveAll();
            foreach (SysHotelManagerThermostat item in _thermostats)
            {
                System.Xml.XmlElement thermostatElement = mainDocument.CreateElement("Thermostat");
                item.updateNodeForServer(ref thermostatElement);
                thermostatSubNode.AppendChild(thermostatElement);
            }
        }

        /// <summary>
        /// Same output as updateNode; the room itself has no server-only attributes.
        /// </summary>
        public void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            updateNode(ref node);
        }

        #region override properties
        [Browsable(false)]
        [IgnoreGridView]
        [JsonIgnore]
        public SysHotelManager parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(false)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(false)]
        public int protoIndex
        {
            get { return _protoIndex; }
            set { _protoIndex = value; }
        }

        [Browsable(true)]
        [PropertyOrder(0)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(true)]
        [PropertyOrder(1)]
        [System.ComponentModel.Editor(typeof(SysHotelManagerEditors.SysHotelManagerLightsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<SysHotelManagerLight> lights
        {
            get { return _lights; }
            set { _lights = value; }
        }
        [Browsable(true)]
        [PropertyOrder(2)]
        [System.ComponentModel.Editor(typeof(SysHotelManagerEditors.SysHotelManagerShuttersEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<SysHotelManagerShutter> shutters
        {
            get { return _shutters; }
            set { _shutters = value; }
        }

        [Browsable(true)]
        [PropertyOrder(3)]
        [System.ComponentModel.Editor(typeof(SysHotelManagerEditors.SysHotelManagerThermostatEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<SysHotelManagerThermostat> thermostats
        {
            get { return _thermostats; }
            set { _thermostats = value; }
        }

        /// <summary>
        /// Setting a template whose index differs from _protoIndex triggers a sync; null, or a
        /// template with the same index, is just stored without touching the element lists. The
        /// sync compares counts only: the room's flagged elements are taken to match the template's
        /// first entries in order, and new elements copy the entries after them.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(4)]
        [System.ComponentModel.Editor(typeof(SysHotelManagerEditors.SysHotelManagerRoomsPrototypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(SysHotelManagerRoomPrototypeTypeConverter))]
        public SysHotelManagerRoomPrototype RoomPrototype
        {
            get { return _roomPrototype; }
            set
            {
                if (value != null && value.index != _protoIndex)
                {
                    // Conta gli elementi corrispondenti nei prototipi
                    int totalPrototypeLights = value.lights?.Count ?? 0;
                    int totalPrototypeShutters = value.shutters?.Count ?? 0;
                    int totalPrototypeThermostats = value.thermostats?.Count ?? 0;

                    // Identifichiamo gli elementi con isPrototype = true nelle liste correnti
                    var currentPrototypeLights = _lights.Where(x => x.isPrototype).ToList();
                    int diffLights = totalPrototypeLights - currentPrototypeLights.Count;

                    var currentPrototypeShutters = _shutters.Where(x => x.isPrototype).ToList();
                    int diffShutters = totalPrototypeShutters - currentPrototypeShutters.Count;

                    var currentPrototypeThermostats = _thermostats.Where(x => x.isPrototype).ToList();
                    int diffThermostats = totalPrototypeThermostats - currentPrototypeThermostats.Count;

                    // Inizializza un messaggio personalizzato per la differenza degli elementi isPrototype
                    List<string> summaryParts = new List<string>();

                    // Only surplus categories, where the diff is negative, go into the message,
                    // each as its positive count followed by the resource label; e.g. diffLights =
                    // -2 contributes "2 " and the lights label.
                    if (totalPrototypeLights < currentPrototypeLights.Count)
                    {
                        summaryParts.Add($"{-diffLights} {Resources.SysHotelManagerRoom.lights}");
                    }
                    if (totalPrototypeShutters < currentPrototypeShutters.Count)
                    {
                        summaryParts.Add($"{-diffShutters} {Resources.SysHotelManagerRoom.shutters}");
                    }
                    if (totalPrototypeThermostats < currentPrototypeThermostats.Count)
                    {
                        summaryParts.Add($"{-diffThermostats} {Resources.SysHotelManagerRoom.thermostats}");
                    }

                    // Stays false when there is no surplus; it then has no effect, because only
                    // negative diffs read it.
                    bool bKeepCustomElements = false;
                    // Mostra la finestra di dialogo se ci sono differenze significative
                    if (summaryParts.Any())
                    {
                        string message = string.Join(", ", summaryParts);
                        // Modal Windows Forms dialog shown from inside a property setter, so
                        // assigning RoomPrototype from code can block on user input whenever a
                        // surplus exists.
                        var result = System.Windows.Forms.MessageBox.Show(
                            Resources.SysHotelManagerRoom.alertMsg.Replace("{PLACEHOLDER}", message).Trim(),
                            Resources.SysHotelManagerRoom.alertLabel,
                            System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                            System.Windows.Forms.MessageBoxIcon.Exclamation
                        );

                        // Gestisce la scelta dell'utente
                        switch (result)
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                // Rimuove gli elementi di prototipo in eccesso
                                bKeepCustomElements = false;
                                break;

                            case System.Windows.Forms.DialogResult.No:
                                // Lascia tutto così com'è, ma setta la Current Room con il nuovo prototipo
                                bKeepCustomElements = true;
                                break;

                            // Cancel returns before any change, so the lists, _roomPrototype and
                            // _protoIndex all keep their old values.
                            case System.Windows.Forms.DialogResult.Cancel:
                                // Non fare nulla
                                return;
                        }
                    }

                    if (diffLights>0)
                    {
                        for (int i = 0; i < diffLights; i++)
                        {
                            // Prendi l'elemento dalla lista dei prototipi
                            var prototypeLight = value.lights[currentPrototypeLights.Count + i];

                            List<SysHotelManagerObjectPrototype> list = _lights.Cast<SysHotelManagerObjectPrototype>().ToList();
                            // Recomputed on every pass because the list grows, so each new light
                            // gets a distinct index above all existing ones.
                            int newIndex = getNextAvailableIndex(list);

                            // Crea un nuovo elemento basato sull'elemento del prototipo
                            var newLight = new SysHotelManagerLight
                            {
                                name = prototypeLight.name,
                                index = newIndex,
                                lightType = prototypeLight.lightType,
                                parent = this,
                                isPrototype = true
                            };

                            // Aggiungi il nuovo elemento alla lista
                            _lights.Add(newLight);
                        }
                    }
                    else if (diffLights < 0)
                    {
                        // No keeps the surplus as the room's own elements by clearing the flag on
                        // the first -diff flagged lights; e.g. 4 flagged against 2 template lights
                        // unflags the first two and leaves the last two flagged.
                        if (bKeepCustomElements)
                        {
                            foreach (var item in currentPrototypeLights.Take(-diffLights))
                            {
                                item.isPrototype = false;
                            }
                        }
                        else
                        {
                            // Yes removes the last flagged light on each pass, so the earliest
                            // flagged lights, which line up with the template's first entries,
                            // remain; e.g. 4 flagged against 2 drops the 4th and then the 3rd.
                            for (int i = 0; i < -diffLights; i++)
                            {
                                var removeLight = _lights.LastOrDefault(x => x.isPrototype);

                                if (removeLight != null)
                                {
                                    _lights.Remove(removeLight);
                                }
                            }
                        }
                    }

                    // Shutters follow the same add, unflag or remove steps as lights, copying
                    // shutterType from the template entry.
                    if (diffShutters > 0)
                    {
                        for (int i = 0; i < diffShutters; i++)
                        {
                            // Prendi l'elemento dalla lista dei prototipi
                            var prototypeShutter = value.shutters[currentPrototypeShutters.Count + i];

                            List<SysHotelManagerObjectPrototype> list = _shutters.Cast<SysHotelManagerObjectPrototype>().ToList();
                            int newIndex = getNextAvailableIndex(list);

                            // Crea un nuovo elemento basato sull'elemento del prototipo
                            var newShutter = new SysHotelManagerShutter
                            {
                                name = prototypeShutter.name,
                                index = newIndex,
                                shutterType = prototypeShutter.shutterType,
                                parent = this,
                                isPrototype = true
                            };

                            // Aggiungi il nuovo elemento alla lista
                            _shutters.Add(newShutter);
                        }
                    }
                    else if (diffShutters < 0)
                    {
                        if (bKeepCustomElements)
                        {
                            foreach (var item in currentPrototypeShutters.Take(-diffShutters))
                            {
                                item.isPrototype = false;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < -diffShutters; i++)
                            {
                                var removeShutter = _shutters.LastOrDefault(x => x.isPrototype);

                                if (removeShutter != null)
                                {
                                    _shutters.Remove(removeShutter);
                                }
                            }
                        }
                    }

                    // Thermostats follow the same steps; new ones take only the name from the
                    // template entry.
                    if (diffThermostats > 0)
                    {
                        for (int i = 0; i < diffThermostats; i++)
                        {
                            // Prendi l'elemento dalla lista dei prototipi
                            var prototypeThermostat = value.thermostats[currentPrototypeThermostats.Count + i];

                            List<SysHotelManagerObjectPrototype> list = _thermostats.Cast<SysHotelManagerObjectPrototype>().ToList();
                            int newIndex = getNextAvailableIndex(list);

                            // Crea un nuovo elemento basato sull'elemento del prototipo
                            var newThermostat = new SysHotelManagerThermostat
                            {
                                name = prototypeThermostat.name,
                                index = newIndex,
                                parent = this,
                                isPrototype = true
                            };

                            // Aggiungi il nuovo elemento alla lista
                            _thermostats.Add(newThermostat);
                        }
                    }
                    else if (diffThermostats < 0)
                    {
                        if (bKeepCustomElements)
                        {
                            foreach (var item in currentPrototypeThermostats.Take(-diffThermostats))
                            {
                                item.isPrototype = false;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < -diffThermostats; i++)
                            {
                                var removeThermostat = _thermostats.LastOrDefault(x => x.isPrototype);

                                if (removeThermostat != null)
                                {
                                    _thermostats.Remove(removeThermostat);
                                }
                            }
                        }
                    }

                    // The template and its index are stored only after the lists are reconciled,
                    // so a later assignment of the same template skips the sync.
                    _roomPrototype = value;
                    _protoIndex = value.index;
                }
                else
                {
                    // Also reached for null, which clears the template object but keeps
                    // _protoIndex, so assigning the old template again is treated as unchanged.
                    _roomPrototype = value;
                }
            }
        }

        /// <summary>
        /// Returns one above the highest index in the list, or 0 for an empty list because the
        /// search starts at -1; e.g. indices 0, 3 and 1 give 4, so gaps are never reused.
        /// </summary>
        private int getNextAvailableIndex(List<SysHotelManagerObjectPrototype> myList)
        {
            var nextIndex = -1;

            foreach (var item in myList)
            {
                int index = item.index;
                if (index > nextIndex)
                {
                    nextIndex = index;
                }
            }

            return nextIndex + 1;
        }

        #endregion

        /// <summary>
        /// MemberwiseClone copies only references, so the copy shares the three lists and the
        /// template with this room.
        /// </summary>
        public SysHotelManagerRoom ShallowCopy()
        {
            return (SysHotelManagerRoom)this.MemberwiseClone();
        }

        /// <summary>
        /// base.Clone may share the device lists with this room, so each list is replaced by a new
        /// one filled with clones. The template reference and protoIndex are not set explicitly here.
        /// </summary>
        public SysHotelManagerRoom Clone()
        {
            var room = (SysHotelManagerRoom)base.Clone();

            room.name = name;
            room.index = index;
            room.parent = parent;

            // Pulisci la lista per evitare duplicati se ci sono già dati precedenti
            room.lights = new List<SysHotelManagerLight>();

            // Each element is replaced by the result of its own Clone rather than being shared by
            // reference.
            foreach (var light in lights)
            {
                room.lights.Add(light.Clone());
            }

            room.shutters = new List<SysHotelManagerShutter>();

            foreach (var shutter in shutters)
            {
                room.shutters.Add(shutter.Clone());
            }

            room.thermostats = new List<SysHotelManagerThermostat>();

            foreach (var thermostat in thermostats)
            {
                room.thermostats.Add(thermostat.Clone());
            }

            return room;
        }
    }
}
