using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// A monitoring group: lights, shutters and thermostats picked from the pages, driven together
    /// by the group commands (all on/off, all open/closed, one mode or setpoint for all).
    /// </summary>
    [UIComponentPriority(10, 150, 10, true, true)]
    public class SysGroupManager : SysGenericObj
    {
        /// <summary>Command codes of the group commands, in the order they are listed.</summary>
        public enum GroupCommandCode
        {
            /// <summary>
            /// Codes run on by one from 1200: turnSwitchAllPowerOff is 1201 and thermoTempSetpoint
            /// is 1212. They are the command codes given to GenericCommandDesc, so inserting or
            /// reordering members changes the code of every command after it.
            /// </summary>
            turnSwitchAllPowerOn = 1200,
            turnSwitchAllPowerOff,
            turnSwitchDimmered,
            turnRollerAllOpen,
            turnRollerAllClosed,
            turnRollerAllLamellasClockwise,
            turnRollerAllLamellasCounterClockwise,
            turnRollerAllLamellasPosition,
            setAllThermoModality,
            setAllThermoProtectionEnabled,
            setAllThermoProtectionDisabled,
            thermoFanSpeed,
            thermoTempSetpoint
        }

        /// <summary>
        /// Each kind is keyed by element index. In ReadElements a later element with the same index
        /// replaces an earlier one.
        /// </summary>
        private Dictionary<int, SysGroupLight> _lights = new Dictionary<int, SysGroupLight>();
        private Dictionary<int, SysGroupShutter> _shutters = new Dictionary<int, SysGroupShutter>();
        private Dictionary<int, SysGroupThermo> _thermos = new Dictionary<int, SysGroupThermo>();
        public CommunicationObject _main_comm_object;

        /// <summary>The lists open in a collection editor, checked for duplicates while the dialog is open.</summary>
        public IList EditingLights;
        public IList EditingShutters;
        public IList EditingThermos;

        public Type LocalResource = typeof(sysComponents.Resources.SysGroupManager);

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            _lights = ReadElements<SysGroupLight>(XmlCfg, "Lights", "Light", "UIComponents.UILampada");
            _shutters = ReadElements<SysGroupShutter>(XmlCfg, "Shutters", "Shutter", "UIComponents.UIRoller");
            _thermos = ReadElements<SysGroupThermo>(XmlCfg, "Thermos", "Thermo", "UIComponents.UIComfort");
            // Outside the main project only the index saved by generateCommunicationObj is
            // restored; the object is not added to any list here.
            if (!is_main_project)
            {
                int main_comm_index;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_index, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_comm_index;
                }
            }
            generateStatusAndCommandsAfterInit();
        }

        Dictionary<int, T> ReadElements<T>(XmlNode cfg, string listName, string itemName, string hostedType) where T : SysGroupElement, new()
        {
            Dictionary<int, T> items = new Dictionary<int, T>();
            XmlNode list = cfg[listName];
            // A missing list gives an empty dictionary, so that kind gets no group commands.
            if (list == null) return items;
            foreach (XmlNode child in list.ChildNodes)
            {
                if (child.Name != itemName) continue;
                T item = new T();
                item.parent = this;
                item.init(child, hostedType);
                items[item.index] = item;
            }
            return items;
        }

        void WriteElements<T>(XmlNode parent, string listName, string itemName, IEnumerable<T> items, bool for_server) where T : SysGroupElement
        {
            // The setters pass my_node, which may be null; in that case nothing is written.
            if (parent == null) return;
            XmlNode list = parent[listName];
            if (list == null)
            {
                list = parent.OwnerDocument.CreateElement(listName);
                parent.AppendChild(list);
            }
            // RemoveAll drops the previous entries, so every write leaves exactly the given items,
            // in their order.
            list.RemoveAll();
            foreach (T item in items)
            {
                XmlElement el = parent.OwnerDocument.CreateElement(itemName);
                // The generation pass writes the server form of each element; the setters write
                // the editor form.
                if (for_server) item.updateNodeForServer(ref el);
                else item.updateNode(ref el);
                list.AppendChild(el);
            }
        }

        public override void updateAfterUILoadFinished()
        {
            foreach (SysGroupElement element in AllElements())
                element.updateAfterUILoadFinished();
        }

        IEnumerable<SysGroupElement> AllElements()
        {
            return _lights.Values.Cast<SysGroupElement>().Concat(_shutters.Values).Concat(_thermos.Values);
        }

        /// <summary>
        /// True when another element of this group, saved or in an open editor, already points at
        /// the page object at path.
        /// </summary>
        public bool IsRefObjectAlreadyUsed(string path, SysGroupElement element)
        {
            IEnumerable<SysGroupElement> candidates = AllElements();
            // Open editors count too, so two rows in one dialog cannot point at the same object
            // before OK is pressed.
            foreach (IList editing in new[] { EditingLights, EditingShutters, EditingThermos })
                if (editing != null)
                    candidates = candidates.Concat(editing.OfType<SysGroupElement>());
            // Only elements of the same type conflict, so a light and a shutter may share a path.
            // The element itself and an empty path never count as used.
            return candidates.Any(e => e != element && e.GetType() == element.GetType() && !string.IsNullOrEmpty(path) && e.ref_obj_path == path);
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // One COMANDO object per group. Its index is its position in comm_objects, as
            // ArrayList.Add returns it, and it is saved for init to read back.
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.COMANDO;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            ((XmlElement)oggetto).SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            return true;
        }

        /// <summary>Runs after the pages made their objects, which they hand to their group elements.</summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            WriteElements(oggetto, "Lights", "Light", _lights.Values, true);
            WriteElements(oggetto, "Shutters", "Shutter", _shutters.Values, true);
            WriteElements(oggetto, "Thermos", "Thermo", _thermos.Values, true);
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        public override void generateCommandDescs()
        {
            // The old commands are removed first, so regenerating after an edit never registers a
            // command twice.
            removeCommandDescs();
            string html = getHtmlName();
            // order counts across all kinds: with only shutters and thermos, the shutter commands
            // take 0 to 4 and the thermo commands 5 to 9.
            int order = 0;
            Action<GroupCommandCode, string, string> add = (code, label, parameter) =>
            {
                string key = code.ToString();
                // A command with a parameter gets exactly one, named after its key, e.g.
                // "turnSwitchDimmeredParameter".
                GenericCommandDesc cmd = parameter == null
                    ? new GenericCommandDesc(key, name + "-" + label, 0, null, null, html, index, this, (int)code, 10, 150, order++, null, null, null, null)
                    : new GenericCommandDesc(key, name + "-" + label, 1, new[] { parameter }, new[] { key + "Parameter" }, html, index, this, (int)code, 10, 150, order++, null, null, null, null);
                cmd.addCommandToSystem();
            };
            // Commands exist only for kinds with at least one element, so emptying a kind drops
            // its commands at the next generation.
            if (_lights.Count > 0)
            {
                add(GroupCommandCode.turnSwitchAllPowerOn, Resources.SysGroupManager.turnSwitchAllPowerOn, null);
                add(GroupCommandCode.turnSwitchAllPowerOff, Resources.SysGroupManager.turnSwitchAllPowerOff, null);
                add(GroupCommandCode.turnSwitchDimmered, Resources.SysGroupManager.turnSwitchDimmered, Resources.SysGroupManager.turnSwitchDimmeredParameter);
            }
            if (_shutters.Count > 0)
            {
                add(GroupCommandCode.turnRollerAllOpen, Resources.SysGroupManager.turnRollerAllOpen, null);
                add(GroupCommandCode.turnRollerAllClosed, Resources.SysGroupManager.turnRollerAllClosed, null);
                add(GroupCommandCode.turnRollerAllLamellasClockwise, Resources.SysGroupManager.turnRollerAllLamellasClockwise, null);
                add(GroupCommandCode.turnRollerAllLamellasCounterClockwise, Resources.SysGroupManager.turnRollerAllLamellasCounterClockwise, null);
                add(GroupCommandCode.turnRollerAllLamellasPosition, Resources.SysGroupManager.turnRollerAllLamellasPosition, Resources.SysGroupManager.turnRollerAllLamellasPositionParameter);
            }
            if (_thermos.Count > 0)
            {
                add(GroupCommandCode.setAllThermoModality, Resources.SysGroupManager.setAllThermoModality, Resources.SysGroupManager.setAllThermoModalityParameter);
                add(GroupCommandCode.setAllThermoProtectionEnabled, Resources.SysGroupManager.setAllThermoProtectionEnabled, null);
                add(GroupCommandCode.setAllThermoProtectionDisabled, Resources.SysGroupManager.setAllThermoProtectionDisabled, null);
                add(GroupCommandCode.thermoFanSpeed, Resources.SysGroupManager.thermoFanSpeed, Resources.SysGroupManager.thermoFanSpeedParameter);
                add(GroupCommandCode.thermoTempSetpoint, Resources.SysGroupManager.thermoTempSetpoint, Resources.SysGroupManager.thermoTempSetpointParameter);
            }
        }

        public override void removeCommandDescs()
        {
            // Removes by the same html name and index the commands were made with.
            removeCommandsFromSystemByObjectHtmlNameAndIndex(getHtmlName(), index);
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            propEditorRefresh();
        }

        [Browsable(true)]
        [Editor(typeof(SysGroupLightCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(60)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGroupLight> lights
        {
            get { return _lights; }
            set
            {
                _lights = value;
                // Elements coming from the editor get this group as parent before they are
                // written.
                foreach (SysGroupLight l in value.Values) l.parent = this;
                WriteElements(my_node, "Lights", "Light", value.Values, false);
                // Commands are regenerated so they follow the kinds that now have elements.
                generateCommandDescs();
            }
        }

        [Browsable(true)]
        [Editor(typeof(SysGroupShutterCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(61)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGroupShutter> shutters
        {
            get { return _shutters; }
            set
            {
                _shutters = value;
                foreach (SysGroupShutter s in value.Values) s.parent = this;
                WriteElements(my_node, "Shutters", "Shutter", value.Values, false);
                generateCommandDescs();
            }
        }

        [Browsable(true)]
        [Editor(typeof(SysGroupThermoCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(62)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGroupThermo> thermos
        {
            get { return _thermos; }
            set
            {
                _thermos = value;
                foreach (SysGroupThermo t in value.Values) t.parent = this;
                WriteElements(my_node, "Thermos", "Thermo", value.Values, false);
                generateCommandDescs();
            }
        }
    }
}
