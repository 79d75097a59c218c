/*
 * Configures a hotel manager component that holds room prototypes and rooms, where each room
 * carries lights, shutters and thermostats, and turns them into communication objects and XML for
 * the server. init reads the RoomsPrototype and Rooms elements of the component's configuration,
 * then links each room to the prototype whose index matches its protoIndex.
 * generateCommunicationObj appends one main object, plus one UI object per light, shutter and
 * thermostat, to the shared comm_objects list. It also converts every configured KNX group of
 * those devices into receive objects, returning false at the first group that fails.
 * generateCommunicationObjPost is meant to run after generateCommunicationObj has run on all
 * components, and rewrites the Lights, Shutters and Thermostats elements of the output node from
 * the current rooms. The RoomsPrototype and Rooms property setters replace the lists and rebuild
 * the matching child elements of my_node, so the stored configuration follows edits.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Xml;

namespace sysComponents
{
    // Gestore di ambienti albergiero (monitor di testata di camera)
    // L'oggetto SysHotelManager si occupa di gestire luce/stpore/termo di più camere. 
    // Dall'esterno l'oggetto si presenta con un unico indirizzo, che e' quello principale.
    // Vista la grande quantità di group address in ogni ambiente, deciciamo di dare a ogni camera un "prototipo" dove ognuna
    // delle luci/tapparelle/termo di quella camera è una copia di un prototipo generale.
    // In questo modo possiamo generare un componente vuoto base e far decidere poi all'albergatore quante camere avere e quante luci ecc.
    [UIComponentPriority(10, 180)]
    public class SysHotelManager : SysGenericObj
    {
        /// <summary>
        /// Rooms in configuration order. generateCommunicationObj and generateCommunicationObjPost
        /// both walk them in this order, so it fixes the order of the comm_objects entries and of
        /// the XML children written for the server.
        /// </summary>
        List<SysHotelManagerRoom> _rooms;
        /// <summary>
        /// Room prototypes. Rooms refer to them only by number through protoIndex, and init
        /// resolves that number to an object in this list.
        /// </summary>
        List<SysHotelManagerRoomPrototype> _roomsPrototype;
        /// <summary>
        /// Backing field of EtsElaboration. Unlike the two lists, this class never writes it to
        /// my_node.
        /// </summary>
        string _etsElaboration;

        /// <summary>
        /// Set by generateCommunicationObj and null until that method runs. Its position in
        /// comm_objects is written to the node as the main_comm_object attribute.
        /// </summary>
        public CommunicationObject _main_comm_object;
        #region SysVariableFuncs

        /// <summary>
        /// Both lists start empty. init can then leave them as they are when the configuration
        /// lacks RoomsPrototype or Rooms, and the later loops simply do nothing.
        /// </summary>
        public SysHotelManager() : base()
        {
            _roomsPrototype = new List<SysHotelManagerRoomPrototype>();
            _rooms = new List<SysHotelManagerRoom>();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            // Do not add anything
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Builds the in-memory model from XmlCfg in a fixed order: prototypes first, then rooms,
        /// then the room-to-prototype links, and last the base step that derives the visible lists.
        /// Prototypes must be loaded before the linking step, because a room only stores the number
        /// protoIndex. Child elements with other names are skipped. Each created object gets this
        /// component as parent after its own init call.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // Call base
            base.init(XmlCfg, dir);

            // Init all prototypes of rooms
            XmlNode oggetti_xml = XmlCfg["RoomsPrototype"];
            // XmlCfg["RoomsPrototype"] returns the first child element with that name, or null
            // when there is none.
            if (oggetti_xml != null)
            {
                // A fresh list replaces whatever the constructor or an earlier init left, so
                // calling init twice does not duplicate prototypes. When the element is absent,
                // the existing list is kept unchanged.
                _roomsPrototype = new List<SysHotelManagerRoomPrototype>();
                foreach (XmlNode element in oggetti_xml.ChildNodes)
                {
                    if (element.Name == "RoomPrototype")
                    {
                        SysHotelManagerRoomPrototype new_oggetto = new SysHotelManagerRoomPrototype();
                        // parent is assigned only after the prototype's init returns.
                        new_oggetto.init(element);
                        new_oggetto.parent = this;
                        _roomsPrototype.Add(new_oggetto);
                    }
                }
            }

            // Init all rooms
            XmlNode oggetti_xml_rooms = XmlCfg["Rooms"];
            if (oggetti_xml_rooms != null)
            {
                // Same replace-or-keep rule as for prototypes: a missing Rooms element leaves the
                // previous list in place.
                _rooms = new List<SysHotelManagerRoom>();
                foreach (XmlNode element in oggetti_xml_rooms.ChildNodes)
                {
                    if (element.Name == "Room")
                    {
                        SysHotelManagerRoom new_oggetto = new SysHotelManagerRoom();
                        // As with prototypes, each room reads its element before parent is set.
                        // Its protoIndex comes from this element and is resolved only after all
                        // rooms are read.
                        new_oggetto.init(element);
                        new_oggetto.parent = this;
                        _rooms.Add(new_oggetto);
                    }
                }
            }

            // Init pointers to prototypes
            foreach (var room in _rooms)
            {
                // Links by number. With prototypes of index 1 and 2, a room with protoIndex 2 gets
                // the second prototype, while protoIndex 5 gets null because FirstOrDefault finds
                // no match. If two prototypes share an index, the first one in list order wins.
                room.RoomPrototype = _roomsPrototype.FirstOrDefault<SysHotelManagerRoomPrototype>(p => p.index == room.protoIndex);
            }

            // Call generateStatusAndCommandsAfterInit to generate visible lists (as _status, _commands etc) from _properties
            base.generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Generate communication object for this component.
        /// </summary>
        /// This function is called only one componet is added to active objects aka those which can communicate with the server
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The cast requires oggetto to be an element; SetAttribute below needs the XmlElement
            // type.
            XmlElement node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            // Add my comm_obj
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.HotelManager;
            // ArrayList.Add returns the position of the new entry, and that position becomes the
            // object's _index. For example, with 10 entries already present the main object gets
            // index 10, and the first light's UI object is added after it, so its index is at
            // least 11.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // The index is stored as text on the component's node as the main_comm_object
            // attribute, tying the XML to the list position.
            node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            // Rooms are processed in list order: lights first, then shutters, then thermostats.
            // Any false return aborts the whole method, and entries already added to comm_objects
            // and fields already assigned by then stay as they are.
            foreach (var room in _rooms)
            {
                // Generate all lights
                foreach (var light in room.lights)
                {
                    // Every light gets its own UI object of type HotelManager, added before any of
                    // its group objects, whether or not it has groups configured.
                    light._ui_comm_obj = new CommunicationObject();
                    light._ui_comm_obj._type = CommunicationObject.ObjType.HotelManager;
                    light._ui_comm_obj._index = comm_objects.Add(light._ui_comm_obj);

                    // Regenerate knx group addresses from strings 
                    light._on_off_fb_comm_obj = null;
                    light._value_fb_comm_obj = null;
                    // Each group list follows the same pattern. The first group is converted with
                    // null as the existing object, and the last flag is true when the list holds
                    // more than one group. Each further group is passed the object from the first
                    // and must return that same object, otherwise the method fails. With three
                    // on/off feedback groups, the call for group 0 creates the object and the
                    // calls for groups 1 and 2 must both return it. The fields were reset just
                    // above, so a list that is now empty or null leaves no object from an earlier
                    // run.
                    if ((light.on_off_fb_group != null) && (light.on_off_fb_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, light.on_off_fb_group.groups[0].RawAddress, light.on_off_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, light.on_off_fb_group.groups.Count > 1);
                        // A null result counts as failure for the whole component, not just for
                        // this light.
                        if (on_off_obj != null)
                            light._on_off_fb_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < light.on_off_fb_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, light.on_off_fb_group.groups[i].RawAddress, light.on_off_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    // Value feedback is received as a float, while on/off feedback is received as
                    // a bool. The local named on_off_obj is reused here to hold the float object.
                    if ((light.value_fb_group != null) && (light.value_fb_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, light.value_fb_group.groups[0].RawAddress, light.value_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, null, light.value_fb_group.groups.Count > 1);
                        if (on_off_obj != null)
                            light._value_fb_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < light.value_fb_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, light.value_fb_group.groups[i].RawAddress, light.value_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                }

                // Generate all shutters
                foreach (var shutter in room.shutters)
                {
                    // Shutters have the same shape as lights: one UI object each, then all six
                    // group fields reset before conversion.
                    shutter._ui_comm_obj = new CommunicationObject();
                    shutter._ui_comm_obj._type = CommunicationObject.ObjType.HotelManager;
                    shutter._ui_comm_obj._index = comm_objects.Add(shutter._ui_comm_obj);

                    // Regenerate knx group addresses from strings
                    shutter._move_comm_obj = null;
                    shutter._stop_comm_obj = null;
                    shutter._value_roller_comm_obj = null;
                    shutter._value_roller_fb_comm_obj = null;
                    shutter._value_blind_comm_obj = null;
                    shutter._value_blind_fb_comm_obj = null;
                    // Roller move and stop groups are received as bool. The roller value and value
                    // feedback groups below are received as float.
                    if ((shutter.move_group_roller != null) && (shutter.move_group_roller.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, shutter.move_group_roller.groups[0].RawAddress, shutter.move_group_roller.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, shutter.move_group_roller.groups.Count > 1);
                        if (on_off_obj != null)
                            shutter._move_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < shutter.move_group_roller.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, shutter.move_group_roller.groups[i].RawAddress, shutter.move_group_roller.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((shutter.stop_group_roller != null) && (shutter.stop_group_roller.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, shutter.stop_group_roller.groups[0].RawAddress, shutter.stop_group_roller.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, shutter.stop_group_roller.groups.Count > 1);
                        if (on_off_obj != null)
                            shutter._stop_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < shutter.stop_group_roller.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, shutter.stop_group_roller.groups[i].RawAddress, shutter.stop_group_roller.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((shutter.value_set_group_roller != null) && (shutter.value_set_group_roller.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, shutter.value_set_group_roller.groups[0].RawAddress, shutter.value_set_group_roller.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, null, shutter.value_set_group_roller.groups.Count > 1);
                        if (on_off_obj != null)
                            shutter._value_roller_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < shutter.value_set_group_roller.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, shutter.value_set_group_roller.groups[i].RawAddress, shutter.value_set_group_roller.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((shutter.value_fb_group_roller != null) && (shutter.value_fb_group_roller.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, shutter.value_fb_group_roller.groups[0].RawAddress, shutter.value_fb_group_roller.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, null, shutter.value_fb_group_roller.groups.Count > 1);
                        if (on_off_obj != null)
                            shutter._value_roller_fb_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < shutter.value_fb_group_roller.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, shutter.value_fb_group_roller.groups[i].RawAddress, shutter.value_fb_group_roller.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    // Blind value groups are converted only when the shutter type is Blinds; for
                    // other types the two blind fields stay null. For a Blinds shutter,
                    // value_set_group_blind and value_fb_group_blind must be non-null, since their
                    // Count is read directly.
                    if ((shutter.shutterType == SysHotelManagerShutterPrototype.SysHotelManagerShutterType.Blinds) && (shutter.value_set_group_blind.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, shutter.value_set_group_blind.groups[0].RawAddress, shutter.value_set_group_blind.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, null, shutter.value_set_group_blind.groups.Count > 1);
                        if (on_off_obj != null)
                            shutter._value_blind_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < shutter.value_set_group_blind.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, shutter.value_set_group_blind.groups[i].RawAddress, shutter.value_set_group_blind.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    // Blind feedback follows the set value: same type check, same float receive
                    // type, and the same rule that extra groups must map to the object of the
                    // first.
                    if ((shutter.shutterType == SysHotelManagerShutterPrototype.SysHotelManagerShutterType.Blinds) && (shutter.value_fb_group_blind.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, shutter.value_fb_group_blind.groups[0].RawAddress, shutter.value_fb_group_blind.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, null, shutter.value_fb_group_blind.groups.Count > 1);
                        if (on_off_obj != null)
                            shutter._value_blind_fb_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < shutter.value_fb_group_blind.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, shutter.value_fb_group_blind.groups[i].RawAddress, shutter.value_fb_group_blind.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveFloat, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                }

                // Generate all thermostats
                foreach (var thermostat in room.thermostats)
                {
                    // Thermostats get one UI object each and nine group fields, all reset before
                    // conversion.
                    thermostat._ui_comm_obj = new CommunicationObject();
                    thermostat._ui_comm_obj._type = CommunicationObject.ObjType.HotelManager;
                    thermostat._ui_comm_obj._index = comm_objects.Add(thermostat._ui_comm_obj);

                    // Regenerate knx group addresses from strings 
                    thermostat._actual_temp_comm_obj = null;
                    thermostat._enable_dis_comm_obj = null;
                    thermostat._enable_dis_fb_comm_obj = null;
                    thermostat._setpoint_temp_comm_obj = null;
                    thermostat._setpoint_temp_fb_comm_obj = null;
                    thermostat._mode_comm_obj = null;
                    thermostat._status_comm_obj = null;
                    thermostat._out_for_cool_comm_obj = null;
                    thermostat._out_for_heat_comm_obj = null;
                    // Actual temperature, setpoint and setpoint feedback are received as
                    // temperature values. Enable/disable, its feedback, mode, status and the
                    // cooling and heating outputs are received as bool.
                    if ((thermostat.actual_temp_group != null) && (thermostat.actual_temp_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.actual_temp_group.groups[0].RawAddress, thermostat.actual_temp_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveTemperature, comm_objects, ets_coll, null, thermostat.actual_temp_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._actual_temp_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.actual_temp_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.actual_temp_group.groups[i].RawAddress, thermostat.actual_temp_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveTemperature, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    // The enable/disable command and its feedback get separate objects, each
                    // converted from its own list.
                    if ((thermostat.enable_dis_group != null) && (thermostat.enable_dis_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.enable_dis_group.groups[0].RawAddress, thermostat.enable_dis_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, thermostat.enable_dis_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._enable_dis_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.enable_dis_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.enable_dis_group.groups[i].RawAddress, thermostat.enable_dis_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((thermostat.enable_dis_fb_group != null) && (thermostat.enable_dis_fb_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.enable_dis_fb_group.groups[0].RawAddress, thermostat.enable_dis_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, thermostat.enable_dis_fb_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._enable_dis_fb_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.enable_dis_fb_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.enable_dis_fb_group.groups[i].RawAddress, thermostat.enable_dis_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((thermostat.setpoint_temp_group != null) && (thermostat.setpoint_temp_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.setpoint_temp_group.groups[0].RawAddress, thermostat.setpoint_temp_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveTemperature, comm_objects, ets_coll, null, thermostat.setpoint_temp_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._setpoint_temp_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.setpoint_temp_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.setpoint_temp_group.groups[i].RawAddress, thermostat.setpoint_temp_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveTemperature, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((thermostat.setpoint_temp_fb_group != null) && (thermostat.setpoint_temp_fb_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.setpoint_temp_fb_group.groups[0].RawAddress, thermostat.setpoint_temp_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveTemperature, comm_objects, ets_coll, null, thermostat.setpoint_temp_fb_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._setpoint_temp_fb_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.setpoint_temp_fb_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.setpoint_temp_fb_group.groups[i].RawAddress, thermostat.setpoint_temp_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveTemperature, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((thermostat.mode_group != null) && (thermostat.mode_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.mode_group.groups[0].RawAddress, thermostat.mode_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, thermostat.mode_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._mode_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.mode_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.mode_group.groups[i].RawAddress, thermostat.mode_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((thermostat.status_group != null) && (thermostat.status_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.status_group.groups[0].RawAddress, thermostat.status_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, thermostat.status_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._status_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.status_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.status_group.groups[i].RawAddress, thermostat.status_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    // The cooling and heating output groups are independent: each is converted
                    // only when its own list has entries.
                    if ((thermostat.out_for_cool_group != null) && (thermostat.out_for_cool_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.out_for_cool_group.groups[0].RawAddress, thermostat.out_for_cool_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, thermostat.out_for_cool_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._out_for_cool_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.out_for_cool_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.out_for_cool_group.groups[i].RawAddress, thermostat.out_for_cool_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }
                    if ((thermostat.out_for_heat_group != null) && (thermostat.out_for_heat_group.groups.Count > 0))
                    {
                        CommunicationObject on_off_obj = KnxGroupIntoCommObjExt(this, thermostat.out_for_heat_group.groups[0].RawAddress, thermostat.out_for_heat_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, null, thermostat.out_for_heat_group.groups.Count > 1);
                        if (on_off_obj != null)
                            thermostat._out_for_heat_comm_obj = on_off_obj;
                        else
                            return false;
                        for (int i = 1; i < thermostat.out_for_heat_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, thermostat.out_for_heat_group.groups[i].RawAddress, thermostat.out_for_heat_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.HotelManagerReceiveBool, comm_objects, ets_coll, on_off_obj, true) != on_off_obj)
                                return false;
                        }
                    }

                }

            }


            // Reached only when every configured group of every device in every room converted
            // without a failure.
            return true;
        }


        /// <summary>
        /// Call this function after generateCommunicationObj on all components.
        /// Override this function in order to generate specific objects that depend from objs generated by generateCommunicationObj on other gobjs.
        /// Note comm_objects variable status when this function is called:
        ///     all gobjs communication objs are defined as indexes immediately after _main_comm_object
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Lights, Shutters and Thermostats are grouped by kind, not by room: every room
            // appends to the same three elements. So two rooms with 2 and 3 lights give one Lights
            // element with 5 Light children in room order.
            XmlElement node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            // Update node with all actual version custom groups
            foreach (var room in _rooms)
            {
                // Update node with all lights custom groups
                XmlNode light_nodes = oggetto["Lights"];
                // oggetto["Lights"] returns the first child element with that name; it is created
                // and appended only when missing.
                if (light_nodes == null)
                {
                    light_nodes = doc.CreateElement("Lights");
                    oggetto.AppendChild(light_nodes);
                }
                // The element is cleared only while handling the first room. Content from a
                // previous run is dropped once, and later rooms add to what the first room wrote.
                // With no rooms the loop never runs and existing child elements stay untouched.
                // XmlNode.RemoveAll also drops the element's attributes.
                if (room == _rooms[0])
                    light_nodes.RemoveAll();

                foreach (SysHotelManagerLight light in room.lights)
                {
                    XmlElement group_node = doc.CreateElement("Light");
                    // Each device fills its own element through updateNodeForServer. Because the
                    // element is passed by ref, whatever group_node refers to after the call is
                    // the one appended.
                    light.updateNodeForServer(ref group_node);
                    light_nodes.AppendChild(group_node);
                }

                // Update node with all shutters custom groups
                XmlNode shutter_nodes = oggetto["Shutters"];
                if (shutter_nodes == null)
                {
                    shutter_nodes = doc.CreateElement("Shutters");
                    oggetto.AppendChild(shutter_nodes);
                }
                // Same first-room clear as for lights.
                if (room == _rooms[0])
                    shutter_nodes.RemoveAll();

                foreach (SysHotelManagerShutter shutter in room.shutters)
                {
                    // One Shutter element per shutter, written in room order and then shutter
                    // order.
                    XmlElement group_node = doc.CreateElement("Shutter");
                    shutter.updateNodeForServer(ref group_node);
                    shutter_nodes.AppendChild(group_node);
                }

                // Update node with all thermostats custom groups
                XmlNode thermostat_nodes = oggetto["Thermostats"];
                if (thermostat_nodes == null)
                {
                    thermostat_nodes = doc.CreateElement("Thermostats");
                    oggetto.AppendChild(thermostat_nodes);
                }
                if (room == _rooms[0])
                    thermostat_nodes.RemoveAll();

                foreach (SysHotelManagerThermostat thermostat in room.thermostats)
                {
                    // One Thermostat element per thermostat, written in room order and then
                    // thermostat order.
                    XmlElement group_node = doc.CreateElement("Thermostat");
                    thermostat.updateNodeForServer(ref group_node);
                    thermostat_nodes.AppendChild(group_node);
                }

            }
        }

        /// <summary>
        /// Check if the gobject has a comm obj with group knxGroup as targert.
        /// Useful for groups text updates.
        /// </summary>
        /// <param name="knxGroup">A sintax element of GroupAddress</param>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Only the base check runs; this override does not search the groups of the rooms'
            // lights, shutters and thermostats.
            return base.HasKNXGroup(knxGroup);
        }

        public override bool IsLicenseValid(LicensesManager license)
        {
            // Valid only when the license manager holds the HM_SERVER level, cast from the
            // ArchitectureLicenses levels into the LicensesManager type.
            return license.HasStoredLicense((LicensesManager.CfgLicenseTypes)ArchitectureLicenses.CfgLicenseLevels.HM_SERVER);
        }
        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            // Returns the same HM_SERVER level that IsLicenseValid checks, so the two stay
            // consistent.
            return (LicensesManager.CfgLicenseTypes)ArchitectureLicenses.CfgLicenseLevels.HM_SERVER;
        }

        #endregion

        #region SysVariableProperties

        /// <summary>
        /// Registered room prototypes
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysHotelManagerEditors.SysHotelManagerRoomsPrototypeEditor), typeof(UITypeEditor))]
        [PropertyOrderAttribute(10)]
        [IgnoreSetUndo()]
        [EvokeCollectionEditor()]
        public List<SysHotelManagerRoomPrototype> RoomsPrototype
        {
            // Returns the live list. Edits made to it through the getter change the model but do
            // not touch my_node; only assigning the property rebuilds the XML.
            get { return this._roomsPrototype; }
            set
            {
                // Set fields content
                this._roomsPrototype = value;

                // Update node content
                if (my_node != null)
                {
                    // When the component has a node, the RoomsPrototype element is made to mirror
                    // value exactly. Without a node, only the field changes.
                    XmlDocument doc = my_node.OwnerDocument;

                    XmlNode oggetti_xml = my_node["RoomsPrototype"];
                    if (oggetti_xml == null)
                    {
                        oggetti_xml = doc.CreateElement("RoomsPrototype");
                        my_node.AppendChild(oggetti_xml);
                    }

                    // Remove child nodes and regenerate them all
                    oggetti_xml.RemoveAll();
                    // value must not be null here, since foreach over null throws. An empty list
                    // leaves an empty RoomsPrototype element, and RemoveAll has also removed its
                    // attributes.
                    foreach (SysHotelManagerRoomPrototype prototype in value)
                    {
                        XmlElement group_node = doc.CreateElement("RoomPrototype");
                        // Each prototype writes its own content into the new element; whatever
                        // group_node refers to after the call is appended.
                        prototype.updateNodeForServer(ref group_node);
                        oggetti_xml.AppendChild(group_node);
                    }
                }
            }
        }

        /// <summary>
        /// Registered rooms
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysHotelManagerEditors.SysHotelManagerRoomsEditor), typeof(UITypeEditor))]
        [PropertyOrderAttribute(20)]
        [IgnoreSetUndo()]
        [EvokeCollectionEditor()]
        public List<SysHotelManagerRoom> Rooms
        {
            // Returns the live list; only assigning the property rewrites the Rooms element of
            // my_node.
            get { return this._rooms; }
            set
            {
                // Set fields content
                this._rooms = value;

                // Update node content
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;

                    // Same write-through as RoomsPrototype: the Rooms element is created if
                    // missing, cleared, and regenerated from value in list order.
                    XmlNode oggetti_xml = my_node["Rooms"];
                    if (oggetti_xml == null)
                    {
                        oggetti_xml = doc.CreateElement("Rooms");
                        my_node.AppendChild(oggetti_xml);
                    }

                    // Remove child nodes and regenerate them all
                    oggetti_xml.RemoveAll();
                    // Rooms are not re-linked to prototypes here. In this class RoomPrototype is
                    // assigned only in init, so a room keeps whatever link it already has until
                    // init runs again.
                    foreach (SysHotelManagerRoom room in value)
                    {
                        XmlElement group_node = doc.CreateElement("Room");
                        room.updateNodeForServer(ref group_node);
                        oggetti_xml.AppendChild(group_node);
                    }
                }
            }
        }


        /// <summary>
        /// ETS elaboration
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysHotelManagerEditors.SysHotelManagerEtsElaborationEditor), typeof(UITypeEditor))]
        [PropertyOrderAttribute(50)]
        [IgnoreSetUndo()]
        [EvokeCollectionEditor()]
        public string EtsElaboration
        {
            // Plain field access. Unlike RoomsPrototype and Rooms, the setter writes nothing to
            // my_node.
            get { return this._etsElaboration; }
            set
            {
                this._etsElaboration = value;
            }
        }

        #endregion
    }

}
