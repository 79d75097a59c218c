/*
 * Models a smart-home gateway in a project. Its hubs hold lights, thermostats, shutters and analog
 * inputs, which are loaded from the project XML and written back to it. From those hubs it builds
 * command and status descriptors and runtime communication objects. init reads the node, creates
 * ServerRequest, fills _hubs and then builds descriptors, while the hubs setter and the
 * integration-kit setters write edits straight back into my_node. generateCommunicationObj appends
 * one set of string objects per device to a shared list and binds the configured KNX group
 * addresses, and generateCommunicationObjPost writes the server form of the hubs into a separate
 * node. Descriptors are registered and removed under identical html-name/index keys, so every
 * rebuild removes the previous set first.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using sysComponents.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Xml;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// The gateway gets my_node, is_main_project, searchObjByType, getHtmlName and the
    /// command/status registration helpers through inheritance, because this class declares none of
    /// them.
    /// </summary>
    [UIComponentPriority(10, 110, 1, true, false)]
    public class SysGWSmartHome : SysGenericObj
    {
        /// <summary>
        /// Hubs keyed by each hub's own index, the key init uses when it adds them. Code that
        /// writes this public field directly bypasses the hubs setter, so neither the XML nor the
        /// registered commands and statuses follow the change until they are regenerated.
        /// </summary>
        public Dictionary<int, SysGWSmartHomeHub> _hubs;

        /// <summary>
        /// Backing field for UseIntegrationKit. init assigns it directly from the XML, so loading
        /// it neither writes back to the node nor touches ServerRequest.
        /// </summary>
        private bool _useIntegrationKit;
        /// <summary>
        /// Backing field for IntegrationKitKey. Like the flag, init can fill it from the XML
        /// without running the setter.
        /// </summary>
        private string _integrationKitKey;

        [JsonIgnore]
        public IList EditingList;

        /// <summary>
        /// Request object that the integration-kit setters write into. It stays null until init
        /// creates it, which is why those setters cannot be used on a freshly constructed gateway.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        public SysGWSmartHomeServerCall ServerRequest { get; set; }

        /// <summary>
        /// The flag is not browsable itself, yet its setter and updatePropertyEditorWhenSelected
        /// decide whether IntegrationKitKey is shown in the grid.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(10)]
        [TypeConverter(typeof(BooleanConverter))]
        public bool UseIntegrationKit
        {
            get { return _useIntegrationKit; }
            // Every assignment updates three things together: the field, the pending server
            // request and the XML attribute, stored as "1" or "0". That keeps the saved project
            // and the next request in step.
            set
            {
                _useIntegrationKit = value;
                ServerRequest.useIntegrationKit = value;
                ((XmlElement)this.my_node).SetAttribute("UseIntegrationKit", (value) ? "1" : "0");
                // The key is only shown in the property grid while the integration kit is enabled.
                this.SetPropertyVisibility(nameof(IntegrationKitKey), value);
            }
        }

        /// <summary>
        /// Starts out hidden (Browsable false). SetPropertyVisibility makes it visible only while
        /// the integration kit flag is true.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(11)]
        public string IntegrationKitKey
        {
            get { return _integrationKitKey; }
            // The key is written unchanged to ServerRequest and to the attribute. Both this setter
            // and UseIntegrationKit need my_node to be an XmlElement.
            set
            {
                _integrationKitKey = value;
                ServerRequest.integrationKitKey = value;
                ((XmlElement)this.my_node).SetAttribute("IntegrationKitKey", value);
            }
        }

		/// <summary>
		/// This is the dictionary the property grid edits through SysGWSmartHomeHubsEditor. Only an
		/// assignment through this setter rewrites the XML and the descriptors, while adding to or
		/// removing from the returned dictionary in place does neither.
		/// </summary>
		[Browsable(true)]
        [Editor(typeof(SysGWSmartHomeHubsEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(10)]
        [EvokeCollectionEditor]
		public Dictionary<int, SysGWSmartHomeHub> hubs
        {
            get { return this._hubs; }
            // Replacing the collection rebuilds the whole "Hubs" XML subtree from the new values.
            // Commands and statuses are then regenerated so the visualisation lists the new
            // devices.
            set
            {
                // Both remove calls walk the dictionary currently held in _hubs, so they must run
                // before the field is replaced. Otherwise they would look up keys for the new
                // hubs, and descriptors registered for hubs that were dropped would remain in the
                // system.
                this.removeCommandDescs();
                this.removeStatusDescs();
                this._hubs = value;
                // Before a node is attached, only the dictionary and the descriptors are updated,
                // and nothing is written to XML.
                if (this.my_node != null)
                {
                    // The new Hub elements have to be created by the document that owns my_node,
                    // or AppendChild would reject them.
                    var xmldoc = this.my_node.OwnerDocument;
                    // The XmlNode indexer returns the first child element named "Hubs", or null
                    // when there is none, so a missing node is created on the spot.
                    var hubsNode = this.my_node["Hubs"];
                    if (hubsNode == null)
                    {
                        hubsNode = xmldoc.CreateElement("Hubs");
                        this.my_node.AppendChild(hubsNode);
                    }
                    // Old Hub children are cleared first, so removed hubs do not stay in the saved
                    // project. Hubs are appended in dictionary enumeration order.
                    hubsNode.RemoveAll();
                    // The new value must not be null once a node is attached, because its Values
                    // are enumerated here, and updateCommandsAndStatus enumerates hubs again
                    // further down.
                    foreach (var gwSmartHomeHub in value.Values)
                    {
                        var hubNode = xmldoc.CreateElement("Hub");
                        // Each hub is re-parented because it may have been created in the editor
                        // without a link to this gateway.
                        gwSmartHomeHub.parent = this;
                        // The hub writes its own content into the freshly created element, which
                        // is passed by ref. Only after that is it appended under "Hubs".
                        gwSmartHomeHub.updateNode(ref hubNode);
                        hubsNode.AppendChild(hubNode);
                    }
                }
                // Regeneration runs after _hubs holds the new dictionary, so commands and statuses
                // are built from the hubs just assigned. The same holds when no node is attached
                // and the XML block is skipped.
                this.updateCommandsAndStatus();
            }
        }

		/// <summary>
		/// Starting with an empty dictionary lets the remove and generate methods, which enumerate
		/// hubs, run safely before init has added anything.
		/// </summary>
		public SysGWSmartHome()
        {
			this._hubs = new Dictionary<int, SysGWSmartHomeHub>();
        }


        /// <summary>
        /// Asks searchObjByType for objects of type SysComp (the second argument is true) and
        /// returns the first one found. When the list is empty the result is null, and that null is
        /// what init then passes to the SysGWSmartHomeServerCall constructor.
        /// </summary>
        private SysComp GetSysNode()
        {
            SysComp sc = null;
            List<object> sys_objs = searchObjByType.Invoke(typeof(SysComp), true);
            if (sys_objs.Count > 0)
            {
                sc = (SysComp)sys_objs[0];
            }
            return sc;
        }

        /// <summary>
        /// Loads the gateway from its project XML node. The order matters: base.init runs first,
        /// ServerRequest is created before any hub is read, and the hubs are complete before
        /// commands and statuses are built.
        /// </summary>
        public override void init(XmlNode XmlCfg, String dir)
        {
            base.init(XmlCfg, dir);

            // The image library load is started on every init, before any hub is read.
            SmartPlateIconSelector.LoadImageLibrarySeparateThread();

            // The UseIntegrationKit and IntegrationKitKey setters write through to ServerRequest,
            // so it has to exist before either setter is called. Assigning them before init has
            // run throws a NullReferenceException.
            ServerRequest = new SysGWSmartHomeServerCall(this.GetSysNode());

            // Outside a debugger the two fields keep their defaults of false and null, whatever
            // attributes the XML holds.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // Reads "UseIntegrationKit" with false as the fallback. The setter stores the flag
                // as "1" or "0", and this call reads that attribute back.
                _useIntegrationKit = ((XmlElement)XmlCfg).GetAttributeAsBoolean("UseIntegrationKit", false);
                // Reads the stored key straight into the field, bypassing the setter, so no
                // SetAttribute call or ServerRequest update happens while loading.
                _integrationKitKey = ((XmlElement)XmlCfg).GetAttributeAsString("IntegrationKitKey");
            }

            // Without a "Hubs" child the loop is skipped and _hubs keeps whatever it already held,
            // which after the constructor is an empty dictionary.
            var hubsNode = XmlCfg["Hubs"];
            if (hubsNode != null)
            {
                // Only direct children named "Hub" are read. Any other child elements under "Hubs"
                // are ignored.
                foreach (var hubNode in hubsNode.ChildNodes.Cast<XmlNode>().Where(hubNode => hubNode.Name == "Hub"))
                {
                    // Each Hub element gets a fresh hub object. Its index, which becomes the
                    // dictionary key, is only known after its own init has read the node.
                    var newHub = new SysGWSmartHomeHub();
                    // The parent is set before init so the hub can reach the gateway while it
                    // loads.
                    newHub.parent = this;
                    // The hub receives is_main_project, the same flag that decides below whether
                    // its main communication object is restored from XML.
                    newHub.init(hubNode, this.is_main_project);
                    // Only when this is not the main project is the hub's main communication
                    // object restored from the XML.
                    if (!this.is_main_project)
                    {
                        newHub.readMainCommObjFromXml(hubNode);
                    }
                    // Hubs are keyed by their own index. Two Hub nodes with the same index make
                    // Dictionary.Add throw, and the load stops there.
                    this._hubs.Add(newHub.index, newHub);
                }
            }

            // Visibility is applied from the stored flag before commands and statuses are
            // generated, so the key field matches the loaded state.
            updatePropertyEditorWhenSelected();
            // Runs last, after _hubs is complete, because both descriptor builders enumerate hubs
            // and every device dictionary in them.
            generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Reapplies the key's visibility each time the gateway is selected, reading the field
        /// rather than the property so that nothing is written to the XML.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // With _useIntegrationKit false the key is hidden again even if it holds a value, and
            // the value itself is kept.
            SetPropertyVisibility(nameof(IntegrationKitKey), _useIntegrationKit);
        }

        /// <summary>
        /// Commands are built before statuses. Each builder first removes its own previous
        /// descriptors, so calling this more than once does not register duplicates.
        /// </summary>
        public override void generateStatusAndCommandsAfterInit()
        {
            this.generateCommandDescs();
            this.generateStatusDescs();
        }

        /// <summary>
        /// Builds the runtime communication objects for every device of every hub and appends them
        /// to comm_objects. Each object's _index is the position that ArrayList.Add returns. For
        /// example, with 5 entries already in the list, the next object gets index 5. The method
        /// returns false as soon as a KNX group cannot be turned into a communication object.
        /// Objects added before that point stay in comm_objects.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement xElem = (XmlElement)oggetto;
            System.Xml.XmlDocument xDoc = oggetto.OwnerDocument;

            // Objects are appended hub by hub: the hub's main object first, then its lights,
            // thermostats, shutters and analogs. For example, with an empty list and one hub
            // holding one non-gateway light and one analog, the hub gets 0, the light's UI and
            // main objects get 1 and 2, and the analog's UI object gets 3.
            foreach (var hub in this._hubs.Values)
            {
                // HUB
                hub._main_comm_object = new CommunicationObject();
                // Every hub, and every device UI/main object below, is a fixed 14-character string
                // object. These objects are added whether or not the device uses the gateway.
                hub._main_comm_object._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                hub._main_comm_object._index = comm_objects.Add(hub._main_comm_object);

                // Lights
                foreach (var light in hub.light.Values)
                {
                    // Clear comm objects link
                    var fields = light.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    // Any field whose name ends in "comm_obj" is reset by reflection, so a KNX
                    // link that is not rebuilt in this pass ends up null instead of pointing at an
                    // object from an earlier build. _main_comm_object ends in "comm_object", so it
                    // is not matched here and is reassigned below.
                    foreach (var field in fields)
                    {
                        // The match catches every field whose name ends in "comm_obj", including
                        // _ui_comm_obj and the _knx_* fields, and the lines below recreate only
                        // some of those. GetFields with these flags does not return private fields
                        // declared in base classes, so such fields are left untouched.
                        if (field.Name.EndsWith("comm_obj"))
                        {
                            field.SetValue(light, null);
                        }
                    } 
                    // The UI object is added before the main object, so a light's main index is
                    // always its UI index plus one.
                    light._ui_comm_obj = new CommunicationObject();
                    light._ui_comm_obj._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    light._ui_comm_obj._index = comm_objects.Add(light._ui_comm_obj);

                    light._main_comm_object = new CommunicationObject();
                    light._main_comm_object._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    light._main_comm_object._index = comm_objects.Add(light._main_comm_object);

                    // With use_gateway false, the light keeps only its two string objects and
                    // every KNX field stays null after the reflection reset above.
                    if (light.use_gateway)
                    {
                        // Only the first address of a group creates the object. The last argument
                        // is true when more addresses follow, so the object is marked as shared.
                        if (light.knx_on_off_group != null && light.knx_on_off_group.groups.Count > 0)
                        {
                            var newCommObject = KnxGroupIntoCommObjExt(this, light.knx_on_off_group.groups[0].RawAddress, light.knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN, comm_objects, ets_coll, null, light.knx_on_off_group.groups.Count > 1);
                            // A null result aborts the whole build. The light's on/off field stays
                            // null, and every hub and device handled earlier keeps the objects
                            // already appended to comm_objects.
                            if (newCommObject != null)
                            {
                                light._knx_on_off_comm_obj = newCommObject;
                            }
                            else
                            {
                                return false;
                            }

                            // Each further address in the same group is passed the first object
                            // and has to return that same instance. Any other result means the
                            // addresses could not be merged onto one object, and generation fails.
                            for (var i = 1; i < light.knx_on_off_group.groups.Count; i++)
                            {
                                // Example: an on/off group with three addresses. The first call
                                // passes null and shared=true and creates object A, then the calls
                                // for addresses 1 and 2 pass A and must each return A. With a
                                // single address the shared flag is false and this loop never
                                // runs.
                                var communicationObject = KnxGroupIntoCommObjExt(this, light.knx_on_off_group.groups[i].RawAddress, light.knx_on_off_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN, comm_objects, ets_coll, newCommObject, true);
                                if (communicationObject != newCommObject)
                                {
                                    return false;
                                }
                            }
                        }

                        // Value and dimming groups are only linked for dimmers, so a plain switch
                        // never gets byte or percent objects.
                        if (light.isDimmer())
                        {
                            // An empty or null value group is skipped silently, leaving
                            // _knx_value_comm_obj null. This is not treated as a failure.
                            if (light.knx_value_group != null && light.knx_value_group.groups.Count > 0)
                            {
                                // Value is linked as a byte and dimming as a percent, the same
                                // scheme that is used for on/off.
                                var newCommObject = KnxGroupIntoCommObjExt(this, light.knx_value_group.groups[0].RawAddress, light.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_BYTE, comm_objects, ets_coll, null, light.knx_value_group.groups.Count > 1);
                                if (newCommObject != null)
                                {
                                    light._knx_value_comm_obj = newCommObject;
                                }
                                else
                                {
                                    return false;
                                }

                                // Extra value addresses are merged onto the byte object created
                                // for the first address, under the same identity check as on/off.
                                for (var i = 1; i < light.knx_value_group.groups.Count; i++)
                                {
                                    var communicationObject = KnxGroupIntoCommObjExt(this, light.knx_value_group.groups[i].RawAddress, light.knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_BYTE, comm_objects, ets_coll, newCommObject, true);
                                    if (communicationObject != newCommObject)
                                    {
                                        return false;
                                    }
                                }
                            }

                            // The dimming group is handled independently of the value group, so a
                            // dimmer may have either one, both or neither bound.
                            if (light.knx_dimm_group != null && light.knx_dimm_group.groups.Count > 0)
                            {
                                var newCommObject = KnxGroupIntoCommObjExt(this, light.knx_dimm_group.groups[0].RawAddress, light.knx_dimm_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_PERCENT, comm_objects, ets_coll, null, light.knx_dimm_group.groups.Count > 1);
                                if (newCommObject != null)
                                {
                                    light._knx_dimm_comm_obj = newCommObject;
                                }
                                else
                                {
                                    return false;
                                }

                                // Every further dimming address must come back as the same percent
                                // object, or the build stops with false.
                                for (var i = 1; i < light.knx_dimm_group.groups.Count; i++)
                                {
                                    var communicationObject = KnxGroupIntoCommObjExt(this, light.knx_dimm_group.groups[i].RawAddress, light.knx_dimm_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_PERCENT, comm_objects, ets_coll, newCommObject, true);
                                    if (communicationObject != newCommObject)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                // Thermostats
                foreach (var thermostat in hub.thermostat.Values)
                {
                    // Clear comm objects link
                    var fields = thermostat.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    foreach (var field in fields)
                    {
                        if (field.Name.EndsWith("comm_obj"))
                        {
                            field.SetValue(thermostat, null);
                        }
                    }
                    // Thermostats reset their KNX fields in the same way, then start with the same
                    // UI and main string object pair as lights.
                    thermostat._ui_comm_obj = new CommunicationObject();
                    thermostat._ui_comm_obj._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    thermostat._ui_comm_obj._index = comm_objects.Add(thermostat._ui_comm_obj);

                    thermostat._main_comm_object = new CommunicationObject();
                    thermostat._main_comm_object._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    thermostat._main_comm_object._index = comm_objects.Add(thermostat._main_comm_object);

                    // A thermostat gets six extra string UI objects: actual temperature, set
                    // temperature, heat/cool, heat on/off, cool on/off and modality. They are
                    // created even when the gateway is off.
                    thermostat._ui_comm_obj_actual_temp = new CommunicationObject();
                    // Example of the index layout: with 10 objects already in the list, a
                    // thermostat takes UI 10, main 11, actual temperature 12, set temperature 13,
                    // heat/cool 14, heat on/off 15, cool on/off 16 and modality 17.
                    thermostat._ui_comm_obj_actual_temp._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    thermostat._ui_comm_obj_actual_temp._index = comm_objects.Add(thermostat._ui_comm_obj_actual_temp);

                    thermostat._ui_comm_obj_set_temp = new CommunicationObject();
                    thermostat._ui_comm_obj_set_temp._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    thermostat._ui_comm_obj_set_temp._index = comm_objects.Add(thermostat._ui_comm_obj_set_temp);

                    thermostat._ui_comm_obj_heat_cool = new CommunicationObject();
                    thermostat._ui_comm_obj_heat_cool._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    thermostat._ui_comm_obj_heat_cool._index = comm_objects.Add(thermostat._ui_comm_obj_heat_cool);

                    thermostat._ui_comm_obj_mode_heat_on_off = new CommunicationObject();
                    thermostat._ui_comm_obj_mode_heat_on_off._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    thermostat._ui_comm_obj_mode_heat_on_off._index = comm_objects.Add(thermostat._ui_comm_obj_mode_heat_on_off);

                    thermostat._ui_comm_obj_mode_cool_on_off = new CommunicationObject();
                    thermostat._ui_comm_obj_mode_cool_on_off._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    thermostat._ui_comm_obj_mode_cool_on_off._index = comm_objects.Add(thermostat._ui_comm_obj_mode_cool_on_off);

                    thermostat._ui_comm_obj_modality = new CommunicationObject();
                    thermostat._ui_comm_obj_modality._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    thermostat._ui_comm_obj_modality._index = comm_objects.Add(thermostat._ui_comm_obj_modality);

                    // Only when the gateway is enabled are KNX groups bound. The eight string
                    // objects above exist either way.
                    if (thermostat.use_gateway)
                    {
                        // The mode group binds as a byte object. A failure on its first address
                        // returns false before the setpoint group is even looked at.
                        if (thermostat.knx_mode_group != null && thermostat.knx_mode_group.groups.Count > 0)
                        {
                            // Mode is linked as a byte and the setpoint as a float. Only these two
                            // thermostat groups are bound here. The feedback groups are only
                            // checked in HasKNXGroup.
                            var newCommObject = KnxGroupIntoCommObjExt(this, thermostat.knx_mode_group.groups[0].RawAddress, thermostat.knx_mode_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_BYTE, comm_objects, ets_coll, null, thermostat.knx_mode_group.groups.Count > 1);
                            if (newCommObject != null)
                            {
                                thermostat._knx_mode_comm_obj = newCommObject;
                            }
                            else
                            {
                                return false;
                            }

                            for (var i = 1; i < thermostat.knx_mode_group.groups.Count; i++)
                            {
                                var communicationObject = KnxGroupIntoCommObjExt(this, thermostat.knx_mode_group.groups[i].RawAddress, thermostat.knx_mode_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_BYTE, comm_objects, ets_coll, newCommObject, true);
                                if (communicationObject != newCommObject)
                                {
                                    return false;
                                }
                            }
                        }
                        // The setpoint group binds as a float object and follows the same
                        // first-address and shared-object rule as the mode group.
                        if (thermostat.knx_setpoint_temp_group != null && thermostat.knx_setpoint_temp_group.groups.Count > 0)
                        {
                            var newCommObject = KnxGroupIntoCommObjExt(this, thermostat.knx_setpoint_temp_group.groups[0].RawAddress, thermostat.knx_setpoint_temp_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_FLOAT, comm_objects, ets_coll, null, thermostat.knx_setpoint_temp_group.groups.Count > 1);
                            if (newCommObject != null)
                            {
                                thermostat._knx_setpoint_comm_obj = newCommObject;
                            }
                            else
                            {
                                return false;
                            }

                            for (var i = 1; i < thermostat.knx_setpoint_temp_group.groups.Count; i++)
                            {
                                var communicationObject = KnxGroupIntoCommObjExt(this, thermostat.knx_setpoint_temp_group.groups[i].RawAddress, thermostat.knx_setpoint_temp_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_FLOAT, comm_objects, ets_coll, newCommObject, true);
                                if (communicationObject != newCommObject)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                // Shutters
                foreach (var shutter in hub.shutter.Values)
                {
                    // Clear comm objects link
                    var fields = shutter.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    foreach (var field in fields)
                    {
                        if (field.Name.EndsWith("comm_obj"))
                        {
                            field.SetValue(shutter, null);
                        }
                    }
                    // Shutters get three string objects in order: UI, main and tilt, for example
                    // indices 20, 21 and 22 when 20 objects precede them.
                    shutter._ui_comm_obj = new CommunicationObject();
                    shutter._ui_comm_obj._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    shutter._ui_comm_obj._index = comm_objects.Add(shutter._ui_comm_obj);

                    shutter._main_comm_object = new CommunicationObject();
                    shutter._main_comm_object._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    shutter._main_comm_object._index = comm_objects.Add(shutter._main_comm_object);

                    // Shutters get a separate tilt UI object whether or not they are venetian.
                    shutter._ui_comm_obj_tilt = new CommunicationObject();
                    shutter._ui_comm_obj_tilt._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    shutter._ui_comm_obj_tilt._index = comm_objects.Add(shutter._ui_comm_obj_tilt);

                    if (shutter.use_gateway)
                    {
                        // The move, stop, position and angle groups are processed in that order,
                        // and the first failure ends the whole build, leaving later groups
                        // unbound.
                        if (shutter.knx_move_group != null && shutter.knx_move_group.groups.Count > 0)
                        {
                            // Move and stop are plain link-in objects, while position and angle
                            // are percent objects. Each follows the same
                            // first-address/shared-object rule.
                            var newCommObject = KnxGroupIntoCommObjExt(this, shutter.knx_move_group.groups[0].RawAddress, shutter.knx_move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN, comm_objects, ets_coll, null, shutter.knx_move_group.groups.Count > 1);
                            if (newCommObject != null)
                            {
                                shutter._knx_move_comm_obj = newCommObject;
                            }
                            else
                            {
                                return false;
                            }

                            for (var i = 1; i < shutter.knx_move_group.groups.Count; i++)
                            {
                                var communicationObject = KnxGroupIntoCommObjExt(this, shutter.knx_move_group.groups[i].RawAddress, shutter.knx_move_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN, comm_objects, ets_coll, newCommObject, true);
                                if (communicationObject != newCommObject)
                                {
                                    return false;
                                }
                            }
                        }

                        // The stop group binds as a plain link-in object, just like move.
                        if (shutter.knx_stop_group != null && shutter.knx_stop_group.groups.Count > 0)
                        {
                            var newCommObject = KnxGroupIntoCommObjExt(this, shutter.knx_stop_group.groups[0].RawAddress, shutter.knx_stop_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN, comm_objects, ets_coll, null, shutter.knx_stop_group.groups.Count > 1);
                            if (newCommObject != null)
                            {
                                shutter._knx_stop_comm_obj = newCommObject;
                            }
                            else
                            {
                                return false;
                            }

                            for (var i = 1; i < shutter.knx_stop_group.groups.Count; i++)
                            {
                                var communicationObject = KnxGroupIntoCommObjExt(this, shutter.knx_stop_group.groups[i].RawAddress, shutter.knx_stop_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN, comm_objects, ets_coll, newCommObject, true);
                                if (communicationObject != newCommObject)
                                {
                                    return false;
                                }
                            }
                        }

                        // The position group binds as a percent object.
                        if (shutter.knx_position_group != null && shutter.knx_position_group.groups.Count > 0)
                        {
                            var newCommObject = KnxGroupIntoCommObjExt(this, shutter.knx_position_group.groups[0].RawAddress, shutter.knx_position_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_PERCENT, comm_objects, ets_coll, null, shutter.knx_position_group.groups.Count > 1);
                            if (newCommObject != null)
                            {
                                shutter._knx_position_comm_obj = newCommObject;
                            }
                            else
                            {
                                return false;
                            }

                            for (var i = 1; i < shutter.knx_position_group.groups.Count; i++)
                            {
                                var communicationObject = KnxGroupIntoCommObjExt(this, shutter.knx_position_group.groups[i].RawAddress, shutter.knx_position_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_PERCENT, comm_objects, ets_coll, newCommObject, true);
                                if (communicationObject != newCommObject)
                                {
                                    return false;
                                }
                            }
                        }

                        // The angle group is bound whenever it has addresses, and this code does
                        // not check isVenetian, which the tilt command does require.
                        if (shutter.knx_angle_group != null && shutter.knx_angle_group.groups.Count > 0)
                        {
                            var newCommObject = KnxGroupIntoCommObjExt(this, shutter.knx_angle_group.groups[0].RawAddress, shutter.knx_angle_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_PERCENT, comm_objects, ets_coll, null, shutter.knx_angle_group.groups.Count > 1);
                            if (newCommObject != null)
                            {
                                shutter._knx_angle_comm_obj = newCommObject;
                            }
                            else
                            {
                                return false;
                            }

                            for (var i = 1; i < shutter.knx_angle_group.groups.Count; i++)
                            {
                                var communicationObject = KnxGroupIntoCommObjExt(this, shutter.knx_angle_group.groups[i].RawAddress, shutter.knx_angle_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_PERCENT, comm_objects, ets_coll, newCommObject, true);
                                if (communicationObject != newCommObject)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                // Analog
                foreach (var analog in hub.analog.Values)
                {
                    // Clear comm objects link
                    var fields = analog.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    foreach (var field in fields)
                    {
                        if (field.Name.EndsWith("comm_obj"))
                        {
                            field.SetValue(analog, null);
                        }
                    }
                    // An analog gets only a UI string object and no main object, so it occupies a
                    // single index in comm_objects.
                    analog._ui_comm_obj = new CommunicationObject();
                    analog._ui_comm_obj._type = CommunicationObject.ObjType.OT_STRING_LENGHT14;
                    analog._ui_comm_obj._index = comm_objects.Add(analog._ui_comm_obj);

                    // An analog only links when the gateway is enabled and its value group has at
                    // least one address. Its value is treated as a float.
                    if (analog.use_gateway && analog.knx_value_group != null && analog.knx_value_group.groups.Count > 0)
                    {
                        var newCommObject = KnxGroupIntoCommObjExt(this, analog.knx_value_group.groups[0].RawAddress, analog.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_FLOAT, comm_objects, ets_coll, null, analog.knx_value_group.groups.Count > 1);
                        if (newCommObject != null)
                        {
                            analog._knx_value_comm_obj = newCommObject;
                        }
                        else
                        {
                            return false;
                        }

                        for (var i = 1; i < analog.knx_value_group.groups.Count; i++)
                        {
                            var communicationObject = KnxGroupIntoCommObjExt(this, analog.knx_value_group.groups[i].RawAddress, analog.knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OFT_LINK_IN_FLOAT, comm_objects, ets_coll, newCommObject, true);
                            if (communicationObject != newCommObject)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached only when every configured group of every device was bound, and also when
            // there are no hubs or no devices at all.
            return true;
        }

        /// <summary>
        /// Rewrites the "Hubs" subtree of the given node with the server-side form of each hub.
        /// Unlike the hubs setter, it does not change the hubs' parent.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement xElem = (XmlElement)oggetto;
            System.Xml.XmlDocument xDoc = oggetto.OwnerDocument;

			// The server form is written into the node passed in, not into my_node. comm_objects
			// and ets_coll are not read here.
			var hubsNode = oggetto["Hubs"];
			if (hubsNode == null)
			{
				hubsNode = xDoc.CreateElement("Hubs");
				oggetto.AppendChild(hubsNode);
			}
			// The node is cleared before the hubs are written, so running this more than once does
			// not duplicate Hub elements.
			hubsNode.RemoveAll();
			foreach (var gwSmartHomeHub in this._hubs.Values)
			{
				var hubNode = xDoc.CreateElement("Hub");
				// Each hub writes its server-side representation into its own new Hub element, in
				// dictionary enumeration order.
				gwSmartHomeHub.updateNodeForServer(ref hubNode);
				hubsNode.AppendChild(hubNode);
			}
			return;
        }

        // find if this node has any knx group in its devices
        public override bool HasKNXGroup(string knxGroup)
        {
            // Search in subcomponents
            foreach (var hub in this._hubs.Values)
            {
                // A null device dictionary is skipped for that device kind. Each group is checked
                // for null before hasKNXGroup is asked, so a missing group never matches.
                if (hub.light != null)
                {
                    foreach (var light in hub.light.Values)
                    {
                        // The first matching group returns true at once. Both command groups and
                        // feedback groups of a light count as uses of the address.
                        if (light.knx_dimm_group != null && light.knx_dimm_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (light.knx_on_off_fb_group != null && light.knx_on_off_fb_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (light.knx_on_off_group != null && light.knx_on_off_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (light.knx_value_fb_group != null && light.knx_value_fb_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (light.knx_value_group != null && light.knx_value_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                    }
                }
                // Thermostats are checked on setpoint and mode, plus three feedback groups: actual
                // temperature, setpoint and modality.
                if (hub.thermostat != null)
                {
                    foreach (var thermostat in hub.thermostat.Values)
                    {
                        if (thermostat.knx_setpoint_temp_group != null && thermostat.knx_setpoint_temp_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (thermostat.knx_mode_group != null && thermostat.knx_mode_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (thermostat.knx_actual_temp_fb_group != null && thermostat.knx_actual_temp_fb_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (thermostat.knx_setpoint_temp_fb_group != null && thermostat.knx_setpoint_temp_fb_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (thermostat.knx_modality_fb_group != null && thermostat.knx_modality_fb_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                    }
                }
                // Shutters match on move, position, angle and stop, and on the position and angle
                // feedback groups.
                if (hub.shutter != null)
                {
                    foreach (var shutter in hub.shutter.Values)
                    {
                        if (shutter.knx_move_group != null && shutter.knx_move_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (shutter.knx_position_group != null && shutter.knx_position_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (shutter.knx_angle_group != null && shutter.knx_angle_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (shutter.knx_stop_group != null && shutter.knx_stop_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (shutter.knx_position_fb_group != null && shutter.knx_position_fb_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (shutter.knx_angle_fb_group != null && shutter.knx_angle_fb_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                    }
                }
                // An analog matches on its value group or its value feedback group.
                if (hub.analog != null)
                {
                    foreach (var analog in hub.analog.Values)
                    {
                        if (analog.knx_value_group != null && analog.knx_value_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                        if (analog.knx_value_fb_group != null && analog.knx_value_fb_group.hasKNXGroup(knxGroup))
                        {
                            return true;
                        }
                    }
                }
            }

            // When no device matches, the decision falls back to the base component's own groups.
            return base.HasKNXGroup(knxGroup);
        }

        /// <summary>
        /// The licence type checked here is the same one getRequiredLicense returns, so changing
        /// one of the two needs the same change in the other.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            // Validity and the required licence both refer to the same GW_SMART_HOME licence type.
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Zenbeto);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.Zenbeto;
        }

        /// <summary>
        /// Descriptors are removed before they are rebuilt, so calling this repeatedly, for example
        /// from the hubs setter, never registers a command twice.
        /// </summary>
        public override void generateCommandDescs()
        {
            // The removal walks the current hubs, so only descriptors for hubs still in the
            // dictionary are removed here. That is why the hubs setter removes before it swaps the
            // dictionary.
            removeCommandDescs();

            ResourceManager SysRM = new ResourceManager("sysComponents.Resources.SysComp", GetType().Assembly);
            String descObj_html_name = getHtmlName();
            String descObj_description = getDescription();
            foreach (SysGWSmartHomeHub hub in hubs.Values)
            {
                if (String.IsNullOrEmpty(hub.hubIdentifier))
                {
                    return;
                }
                // Each hub registers under "<htmlName>@<index>", and its devices under that name
                // plus "|Lights", "|Thermostats" or "|Shutters". For example, a name of "gw" and
                // hub index 3 give "gw@3|Lights". removeCommandDescs builds the same strings, so
                // changes must be made in both places.
                descObj_html_name = getHtmlName() + "@" + hub.index;

                // The channel list is produced by a delegate and read when the parameter needs it,
                // not now. The delegate captures this iteration's hub, so each hub offers its own
                // channels.
                Delegate del = (Func<Dictionary<string, commComponents.ComponentInfo>>)(() =>
                {
                    return SysGWSmartHomeUtility.GetChannels(hub);
                });
                var channelParam = new GenericCommandParam(SysGWSmartHomeCommands.smartplate_channel, "channel", GenericCommandParam.GenericCommandParamType.text);
                if (del != null)
                {
                    channelParam = new GenericCommandParam(SysGWSmartHomeCommands.smartplate_channel, "channel", del);
                }

                (new GenericCommandDesc("set_text_on_plate", hub.name + "-" + SysGWSmartHomeCommands.smartplate_group, 6, new GenericCommandParam[]
                {
                    channelParam,
                    new GenericCommandParam(SysGWSmartHomeCommands.smartplate_texttosend, "text", GenericCommandParam.GenericCommandParamType.text),
                    new GenericCommandParam(SysGWSmartHomeCommands.smartplate_color, "color", SysGWSmartHomeUtility.GetColors),
                    new GenericCommandParam(SysGWSmartHomeCommands.smartplate_brightness, "lum", GenericCommandParam.GenericCommandParamType.numeric),
                    new GenericCommandParam(SysGWSmartHomeCommands.smartplate_texttype, "led_effects", SysGWSmartHomeUtility.GetLedEffects),
                    new GenericCommandParam(SysGWSmartHomeCommands.smartplate_scrolldirection, "direction", SysGWSmartHomeUtility.GetScrollDirection),
                    new GenericCommandParam(SysGWSmartHomeCommands.smartplate_duration, "duration", GenericCommandParam.GenericCommandParamType.numeric)
                }, descObj_html_name, hub.index, hub, 1100, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 0, null, hub.name)).addCommandToSystem();

                // Commands put their category in slot 0 of SetCategory, while the statuses further
                // down use slot 1.
                var category = SysGWSmartHomeCommands.light_group;

                // Each light gets on_off and start_timing, plus set_value when it is a dimmer, all
                // registered under "|Lights" with the light's index, so removeCommandDescs can
                // drop them with a single call per light.
                foreach (SysGWSmartHomeLight light in hub.light.Values)
                {
                    // Commands are bound to the device object and its own index, with the hub
                    // passed as the owner. The trailing small numbers set the display position
                    // within the gateway.
                    var onOffCommand = new GenericCommandDesc("on_off", light.name + "-" + SysGWSmartHomeCommands.light_onoff, 1, new GenericCommandParam[]
                    {
                        new GenericCommandParam(SysGWSmartHomeCommands.light_onoff_value, "on_off_value", GenericCommandParam.GenericCommandParamType.numeric)
                    }, descObj_html_name + "|Lights", light.index, light, 1110, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 1, hub, hub.name);
                    onOffCommand.SetCategory(0, category);
                    onOffCommand.addCommandToSystem();

                    // The set_value command is only offered for dimmers, matching the dimmer-only
                    // KNX links.
                    if (light.isDimmer())
                    {
                        // Dimmers get set_value with id 1111 and display position 2, which sits
                        // between on_off (1110, position 1) and start_timing (1112, position 3).
                        var dimmCommand = new GenericCommandDesc("set_value", light.name + "-" + SysGWSmartHomeCommands.light_dimm, 1, new GenericCommandParam[]
                        {
                            new GenericCommandParam(SysGWSmartHomeCommands.light_dimm_value, "dimm_value", GenericCommandParam.GenericCommandParamType.numeric)
                        }, descObj_html_name + "|Lights", light.index, light, 1111, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 2, hub, hub.name);
                        dimmCommand.SetCategory(0, category);
                        dimmCommand.addCommandToSystem();
                    }

                    // start_timing and stop_lift take no parameters, so they use the empty name
                    // and label array overload.
                    var timingCommand = new GenericCommandDesc("start_timing", light.name + "-" + SysGWSmartHomeCommands.light_timing, 1, new String[0], new String[0], descObj_html_name + "|Lights", light.index, light, 1112, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 3, hub, hub.name);
                    // The timing command shares the light category, so the visualisation groups
                    // all three light commands together.
                    timingCommand.SetCategory(0, category);
                    timingCommand.addCommandToSystem();
                }

                category = SysGWSmartHomeCommands.thermostat_group;

                // Each thermostat registers six commands, with ids 1120 to 1125, all under
                // "|Thermostats" and the thermostat's index. One removal call per thermostat
                // clears all of them.
                foreach (var thermostat in hub.thermostat.Values)
                {
                    // Cool and heat setpoints are separate commands, each with a single numeric
                    // "value" parameter.
                    var coolSetpointCommand = new GenericCommandDesc("set_cool_setpoint", thermostat.name + "-" + SysGWSmartHomeCommands.thermostat_coolsetpoint, 1, new GenericCommandParam[]
                    {
                        new GenericCommandParam(SysGWSmartHomeCommands.thermostat_coolsetpoint_value, "value", GenericCommandParam.GenericCommandParamType.numeric),
                    }, descObj_html_name + "|Thermostats", thermostat.index, thermostat, 1120, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 5, hub, hub.name);
                    coolSetpointCommand.SetCategory(0, category);
                    coolSetpointCommand.addCommandToSystem();
                    var heatSetpointCommand = new GenericCommandDesc("set_heat_setpoint", thermostat.name + "-" + SysGWSmartHomeCommands.thermostat_heatsetpoint, 1, new GenericCommandParam[]
                    {
                        new GenericCommandParam(SysGWSmartHomeCommands.thermostat_heatsetpoint_value, "value", GenericCommandParam.GenericCommandParamType.numeric)
                    }, descObj_html_name + "|Thermostats", thermostat.index, thermostat, 1121, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 6, hub, hub.name);
                    heatSetpointCommand.SetCategory(0, category);
                    heatSetpointCommand.addCommandToSystem();
                    // Season, power state and remote mode values come from delegates, so their
                    // option lists are built when used.
                    Delegate d = (Func<Dictionary<string, commComponents.ComponentInfo>>)(() =>
                    {
                        // These lambdas capture no loop variable, so every thermostat gets an
                        // identical season list, built when the parameter is read.
                        return SysGWSmartHomeUtility.SetSeason();
                    });
                    var seasonParam = new GenericCommandParam(SysGWSmartHomeCommands.thermostat_heatcool_value, "heat_cool", d);
                    var heatCoolCommand = new GenericCommandDesc("set_heat_or_cool", thermostat.name + "-" + SysGWSmartHomeCommands.thermostat_heatcool, 1, new GenericCommandParam[]
                    {
                        seasonParam
                    }, descObj_html_name + "|Thermostats", thermostat.index, thermostat, 1122, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 7, hub, hub.name);
                    heatCoolCommand.SetCategory(0, category);
                    heatCoolCommand.addCommandToSystem();
                    Delegate pd = (Func<Dictionary<string, commComponents.ComponentInfo>>)(() =>
                    {
                        // The power-state options are built by SysGWSmartHomeUtility.SetPowerState
                        // when the parameter is used.
                        return SysGWSmartHomeUtility.SetPowerState();
                    });
                    var powerParam = new GenericCommandParam(SysGWSmartHomeCommands.thermostat_onoff_value, "onoff", pd);
                    var onOffCommand = new GenericCommandDesc("set_onoff", thermostat.name + "-" + SysGWSmartHomeCommands.thermostat_onoff, 1, new GenericCommandParam[]
                    {
                        powerParam
                    }, descObj_html_name + "|Thermostats", thermostat.index, thermostat, 1123, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 8, hub, hub.name);
                    onOffCommand.SetCategory(0, category);
                    onOffCommand.addCommandToSystem();
                    Delegate rd = (Func<Dictionary<string, commComponents.ComponentInfo>>)(() =>
                    {
                        // The remote-mode options come from SysGWSmartHomeUtility.SetRemoteMode,
                        // in the same delegate form as season and power.
                        return SysGWSmartHomeUtility.SetRemoteMode();
                    });
                    var remoteParam = new GenericCommandParam(SysGWSmartHomeCommands.thermostat_remote_value, "remote", rd);
                    var remoteCommand = new GenericCommandDesc("set_remote_mode", thermostat.name + "-" + SysGWSmartHomeCommands.thermostat_remote, 1, new GenericCommandParam[]
                    {
                        remoteParam
                    }, descObj_html_name + "|Thermostats", thermostat.index, thermostat, 1124, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 8, hub, hub.name);
                    remoteCommand.SetCategory(0, category);
                    remoteCommand.addCommandToSystem();
                    // The temporary mode takes two numeric parameters, a duration and a setpoint,
                    // in that order.
                    var temporaryModeCommand = new GenericCommandDesc("set_temporary_mode", thermostat.name + "-" + SysGWSmartHomeCommands.thermostat_temporarymode, 1, new GenericCommandParam[]
                    {
                        new GenericCommandParam(SysGWSmartHomeCommands.thermostat_temporarymode_duration, "duration", GenericCommandParam.GenericCommandParamType.numeric),
                        new GenericCommandParam(SysGWSmartHomeCommands.thermostat_temporarymode_setpoint, "setpoint", GenericCommandParam.GenericCommandParamType.numeric)
                    }, descObj_html_name + "|Thermostats", thermostat.index, thermostat, 1125, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 8, hub, hub.name);
                    temporaryModeCommand.SetCategory(0, category);
                    temporaryModeCommand.addCommandToSystem();
                }

                category = SysGWSmartHomeCommands.shutter_group;

                // Every shutter gets start_lift, stop_lift and set_position, plus set_tilt for
                // venetian shutters, all keyed by "|Shutters" and the shutter's index.
                foreach (var shutter in hub.shutter.Values)
                {
                    var moveCommand = new GenericCommandDesc("start_lift", shutter.name + "-" + SysGWSmartHomeCommands.shutter_move, 1, new GenericCommandParam[]
                    {
                        new GenericCommandParam(SysGWSmartHomeCommands.shutter_move_value, "moving", GenericCommandParam.GenericCommandParamType.numeric)
                    }, descObj_html_name + "|Shutters", shutter.index, shutter, 1130, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 9, hub, hub.name);
                    moveCommand.SetCategory(0, category);
                    moveCommand.addCommandToSystem();
                    // stop_lift takes no parameters, so it uses the same empty name and label
                    // array overload as start_timing.
                    var stopCommand = new GenericCommandDesc("stop_lift", shutter.name + "-" + SysGWSmartHomeCommands.shutter_stop, 1, new String[0], new String[0], descObj_html_name + "|Shutters", shutter.index, shutter, 1134, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 10, hub, hub.name);
                    stopCommand.SetCategory(0, category);
                    stopCommand.addCommandToSystem();
                    // set_position takes a single numeric "position" parameter.
                    var positionCommand = new GenericCommandDesc("set_position", shutter.name + "-" + SysGWSmartHomeCommands.shutter_position, 1, new GenericCommandParam[]
                    {
                        new GenericCommandParam(SysGWSmartHomeCommands.shutter_position_value, "position", GenericCommandParam.GenericCommandParamType.numeric)
                    }, descObj_html_name + "|Shutters", shutter.index, shutter, 1132, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 11, hub, hub.name);
                    positionCommand.SetCategory(0, category);
                    positionCommand.addCommandToSystem();
                    // Tilt is only offered for venetian shutters. Position, move and stop are
                    // offered for every shutter.
                    if (shutter.isVenetian())
                    {
                        var tiltCommand = new GenericCommandDesc("set_tilt", shutter.name + "-" + SysGWSmartHomeCommands.shutter_tilt, 1, new GenericCommandParam[]
                        {
                            new GenericCommandParam(SysGWSmartHomeCommands.shutter_tilt_value, "tilt", GenericCommandParam.GenericCommandParamType.numeric)
                        }, descObj_html_name + "|Shutters", shutter.index, shutter, 1133, (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 12, hub, hub.name);
                        tiltCommand.SetCategory(0, category);
                        tiltCommand.addCommandToSystem();
                    }
                }
            }
        }

        /// <summary>
        /// Removes descriptors by the same html-name/index keys that generateCommandDescs builds.
        /// The hub-level entry is removed by the hub's own index under
        /// "&lt;htmlName&gt;@&lt;index&gt;".
        /// </summary>
        public override void removeCommandDescs()
        {
            // Example: an html name of "gw", hub index 2 and a light with index 5 remove
            // "gw@2|Lights" with index 5. Analogs have no commands, so there is no analog loop
            // here.
            var descObj_html_name = getHtmlName();
            foreach (var hub in hubs.Values)
            {
                foreach (var light in hub.light.Values)
                {
                    removeCommandsFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index + "|Lights", light.index);
                }
                foreach (var thermostat in hub.thermostat.Values)
                {
                    removeCommandsFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index + "|Thermostats", thermostat.index);
                }
                foreach (var shutter in hub.shutter.Values)
                {
                    removeCommandsFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index + "|Shutters", shutter.index);
                }
                // The hub-level set_text_on_plate command is removed last, under the hub's own
                // name and index.
                removeCommandsFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index, hub.index);
            }
        }

        /// <summary>
        /// Statuses are rebuilt from scratch for each call, in the same way as commands.
        /// </summary>
        public override void generateStatusDescs()
        {
            // Clearing first means a device removed from a hub since the last build loses its
            // statuses only if it is still in hubs at this point, because removal walks the
            // current dictionary.
            removeStatusDescs();

            String descObj_html_name = getHtmlName();
            String descObj_description = getDescription();
            foreach (SysGWSmartHomeHub hub in hubs.Values)
            {
                if (String.IsNullOrEmpty(hub.hubIdentifier))
                {
                    return;
                }
                // Statuses use the same "<htmlName>@<index>" base as commands, so the two kinds
                // sit under matching names.
                descObj_html_name = getHtmlName() + "@" + hub.index;
                // The status names a communication object field by string, here "_hub_comm_obj".
                // Each name passed in the statuses below has to match a field on the status's
                // owner object.
                GenericStatusDesc status = new GenericStatusDesc(
                    hub.name,
                    hub.name + "-" + sysComponents.Resources.SysGWSmartHome.Get_hub_identifier,
                    GenericStatusDesc.GenericStatusDescType.String,
                    0,
                    null,
                    descObj_html_name,
                    hub.index,
                    hub,
                    1101,
                    "_hub_comm_obj",
                    (int)UIComponentData.GWSmartHome_command_priority,
                    (int)UIComponentData.GWSmartHome_custom_class,
                    0,
                    null,
                    hub.name);
                // The hub-level string status is registered before any device status of that hub.
                addStatusToSystem(status);

                var category = SysGWSmartHomeCommands.light_group;
                // Each light registers two statuses, on_off (1201) and value (1202), whether or
                // not it is a dimmer.
                foreach (SysGWSmartHomeLight light in hub.light.Values)
                {
                    status = new GenericStatusDesc(
                        "on_off",
                        light.name + "-" + SysGWSmartHomeStates.light_onoff,
                        GenericStatusDesc.GenericStatusDescType.Value,
                        0,
                        null,
                        descObj_html_name + "|Lights",
                        light.index,
                        light,
                        1201,
                        "_on_off_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 1, hub, hub.name);
                    status.SetCategory(1, category);
                    addStatusToSystem(status);

                    // Light level is exposed as a string status, while on/off is an integer.
                    status = new GenericStatusDesc(
                        "value",
                        light.name + "-" + SysGWSmartHomeStates.light_dimm,
                        GenericStatusDesc.GenericStatusDescType.String,
                        0,
                        null,
                        descObj_html_name + "|Lights",
                        light.index,
                        light,
                        1202,
                        "_value_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 2, hub, hub.name);
                    status.SetCategory(1, category);
                    addStatusToSystem(status);
                }

                // Each thermostat registers six statuses with ids 1204 to 1209: running state,
                // temperature, heat and cool setpoints, heat/cool and modality.
                foreach (var thermostat in hub.thermostat.Values)
                {
                    var subcategory = SysGWSmartHomeStates.thermostat_group;
                    status = new GenericStatusDesc(
                        "running_state",
                        thermostat.name + " - " + SysGWSmartHomeStates.thermostat_runningstate,
                        GenericStatusDesc.GenericStatusDescType.Value,
                        0,
                        null,
                        descObj_html_name + "|Thermostats",
                        thermostat.index,
                        thermostat,
                        1204,
                        "_on_off_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class,
                        4,
                        hub,
                        hub.name);
                    status.SetCategory(1, subcategory);
                    addStatusToSystem(status);

                    status = new GenericStatusDesc(
                        "temperature",
                        thermostat.name + " - " + SysGWSmartHomeStates.thermostat_actualtemp,
                        GenericStatusDesc.GenericStatusDescType.String,
                        0,
                        null,
                        descObj_html_name + "|Thermostats",
                        thermostat.index,
                        thermostat,
                        1205,
                        "_actual_temp_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class,
                        5,
                        hub,
                        hub.name);
                    status.SetCategory(1, subcategory);
                    addStatusToSystem(status);

                    status = new GenericStatusDesc(
                        "heat_setpoint",
                        thermostat.name + " - " + SysGWSmartHomeStates.thermostat_heatsetpoint,
                        GenericStatusDesc.GenericStatusDescType.String,
                        0,
                        null,
                        descObj_html_name + "|Thermostats",
                        thermostat.index,
                        thermostat,
                        1206,
                        "_heat_setpoint_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class,
                        7,
                        hub,
                        hub.name);
                    status.SetCategory(1, subcategory);
                    addStatusToSystem(status);
                    status = new GenericStatusDesc(
                        "cool_setpoint",
                        thermostat.name + " - " + SysGWSmartHomeStates.thermostat_coolsetpoint,
                        GenericStatusDesc.GenericStatusDescType.String,
                        0,
                        null,
                        descObj_html_name + "|Thermostats",
                        thermostat.index,
                        thermostat,
                        1207,
                        "_cool_setpoint_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class,
                        8,
                        hub,
                        hub.name);
                    status.SetCategory(1, subcategory);
                    addStatusToSystem(status);
                    status = new GenericStatusDesc(
                        "heat_or_cool",
                        thermostat.name + " - " + SysGWSmartHomeStates.thermostat_heatcool,
                        GenericStatusDesc.GenericStatusDescType.Value,
                        0,
                        null,
                        descObj_html_name + "|Thermostats",
                        thermostat.index,
                        thermostat,
                        1208,
                        "_heat_cool_mode_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class,
                        9,
                        hub,
                        hub.name);
                    status.SetCategory(1, subcategory);
                    addStatusToSystem(status);
                    status = new GenericStatusDesc(
                        "modality",
                        thermostat.name + " - " + SysGWSmartHomeStates.thermostat_modality,
                        GenericStatusDesc.GenericStatusDescType.Value,
                        0,
                        null,
                        descObj_html_name + "|Thermostats",
                        thermostat.index,
                        thermostat,
                        1209,
                        "_modality_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class,
                        10,
                        hub,
                        hub.name);
                    status.SetCategory(1, subcategory);
                    addStatusToSystem(status);
                }

                // Shutters register position and lamellae_position, and the second one is added
                // even for shutters that are not venetian.
                foreach (var shutter in hub.shutter.Values)
                {
                    var subcategory = SysGWSmartHomeStates.shutter_group;
                    status = new GenericStatusDesc(
                        "position",
                        shutter.name + " - " + SysGWSmartHomeStates.shutter_position,
                        GenericStatusDesc.GenericStatusDescType.String,
                        0,
                        null,
                        descObj_html_name + "|Shutters",
                        shutter.index,
                        shutter,
                        1210,
                        "_position_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 11, hub, hub.name);
                    status.SetCategory(1, subcategory);
                    addStatusToSystem(status);
                    status = new GenericStatusDesc(
                        "lamellae_position",
                        shutter.name + " - " + SysGWSmartHomeStates.shutter_tilt,
                        GenericStatusDesc.GenericStatusDescType.String,
                        0,
                        null,
                        descObj_html_name + "|Shutters",
                        shutter.index,
                        shutter,
                        1211,
                        "_angle_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 12, hub, hub.name);
                    status.SetCategory(1, subcategory);
                    addStatusToSystem(status);
                }

                // Analog statuses register under "|Analogs", and removeStatusDescs builds the same
                // key.
                category = SysGWSmartHomeStates.analog_group;
                // Each analog contributes one string status, which is read from
                // _value_fb_comm_obj.
                foreach (var analog in hub.analog.Values)
                {
                    status = new GenericStatusDesc(
                        "value",
                        analog.name + " - " + SysGWSmartHomeStates.analog_value,
                        GenericStatusDesc.GenericStatusDescType.String,
                        0,
                        null,
                        descObj_html_name + "|Analogs",
                        analog.index,
                        analog,
                        1212,
                        "_value_fb_comm_obj",
                        (int)UIComponentData.GWSmartHome_command_priority, (int)UIComponentData.GWSmartHome_custom_class, 13, hub, hub.name);
                    status.SetCategory(1, category);
                    addStatusToSystem(status);
                }
            }
        }

        /// <summary>
        /// Removes statuses under the same keys used in generateStatusDescs, including "|Analogs"
        /// and the hub-level name.
        /// </summary>
        public override void removeStatusDescs()
        {
            // The keys mirror generateStatusDescs exactly, one call per device under its kind
            // suffix and one for the hub.
            var descObj_html_name = getHtmlName();
            foreach (var hub in hubs.Values)
            {
                foreach (var light in hub.light.Values)
                {
                    removeStatusFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index + "|Lights", light.index);
                }
                foreach (var thermostat in hub.thermostat.Values)
                {
                    removeStatusFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index + "|Thermostats", thermostat.index);
                }
                foreach (var shutter in hub.shutter.Values)
                {
                    removeStatusFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index + "|Shutters", shutter.index);
                }
                foreach (var analog in hub.analog.Values)
                {
                    removeStatusFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index + "|Analogs", analog.index);
                }
                // The hub-level status is removed under the bare "<htmlName>@<index>" name, with
                // the hub's index.
                removeStatusFromSystemByObjectHtmlNameAndIndex(descObj_html_name + "@" + hub.index, hub.index);
            }
        }

        /// <summary>
        /// Commands are built before statuses, as in generateStatusAndCommandsAfterInit.
        /// </summary>
        internal void updateCommandsAndStatus()
        {
            // Called from the hubs setter, after the new dictionary is in place and its XML is
            // written, so the rebuilt descriptors match the saved hubs.
            this.generateCommandDescs();
            this.generateStatusDescs();
        }
    }
}
