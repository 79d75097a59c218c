/*
 * Loads a Sonos setup of players and topologies from a project XML node, maps their KNX group
 * addresses to communication objects, writes the lists back into the node, and registers
 * per-player and per-topology command and status descriptors. init fills _players, _topologies and
 * _players_by_index, resolves the PA coordinator through that index map, and ends by building the
 * descriptors. generateCommunicationObj works through the shared comm_objects list in a fixed
 * sequence: the manager's own main object, the stop-all, mute-all and PA groups, then each
 * player's main object and groups, then each topology's. The list and group properties write their
 * changes into my_node, and the list setters also rebuild the descriptors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Xml;
using System.Xml.XPath;
using Utils;
using commComponents.CustomAttributes;
using System.ComponentModel;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using System.Windows.Forms;
using Ionic.Zip;
using System.Runtime.ExceptionServices;
using System.Net.NetworkInformation;
using Newtonsoft.Json.Linq;
using sysComponents.Resources;


namespace sysComponents
{
    /// <summary>
    /// The first two arguments are the same 20 and 50 pair that every command and status descriptor
    /// in this class passes to its constructor.
    /// </summary>
    [UIComponentPriority(20, 50, 1, true, true)]
    public class SysSonosManager : SysGenericObj
    {
        /// <summary>
        /// Points at the player resource class, which is also where every label, category name and
        /// parameter caption in this class is read from, including the topology category.
        /// </summary>
        public System.Type LocalResource = typeof(Resources.SysSonosPlayerExt);

        /// <summary>
        /// Manager-wide group read from the stop_all_group attribute. init always assigns a
        /// KnxReadGroup here, which may hold no addresses.
        /// </summary>
        private KnxReadGroup _stop_all_group;
        /// <summary>
        /// Manager-wide group read from the mute_all_group attribute. init fills it the same way as
        /// the stop-all group.
        /// </summary>
        private KnxReadGroup _mute_all_group;
        /// <summary>
        /// Group for the PA function. generateCommunicationObj maps it only when _PA_coordinator is
        /// set.
        /// </summary>
        private KnxReadGroup _PA_group;

        /// <summary>
        /// Player chosen as PA coordinator. It is one of the loaded players and is persisted by its
        /// index, not by name.
        /// </summary>
        private SysSonosPlayerExt _PA_coordinator;

        /// <summary>
        /// Players in load order. The order sets the order of the XML children and of the
        /// descriptors, and the order in which players receive communication object indexes.
        /// </summary>
        private List<SysSonosPlayerExt> _players;
        /// <summary>
        /// Topologies in load order, handled after all players wherever both are processed.
        /// </summary>
        private List<SysSonosTopology> _topologies;


        /// <summary>
        /// Maps a player's index, as a string, to the player. Only init fills it, so players added
        /// later through the players setter are not in it and cannot be found as PA coordinator
        /// until the next load.
        /// </summary>
        public Dictionary<string, SysSonosPlayerExt> _players_by_index;

        /// <summary>
        /// Set by generateCommunicationObj. Its index is written to the main_comm_object attribute.
        /// </summary>
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// Set only when the stop-all group maps to an object. Its index goes to the
        /// stop_all_comm_object attribute.
        /// </summary>
        public CommunicationObject _stop_all_comm_object;
        /// <summary>
        /// Set only when the mute-all group maps to an object. Its index goes to the
        /// mute_all_comm_object attribute.
        /// </summary>
        public CommunicationObject _mute_all_comm_object;
        /// <summary>
        /// Set only when a coordinator exists and the PA group maps. Its index goes to the
        /// PA_comm_object attribute.
        /// </summary>
        public CommunicationObject _PA_comm_object;


        /// <summary>
        /// The collections are created here, so the property getters and the loops in the generate
        /// and remove methods can walk them before init has run.
        /// </summary>
        public SysSonosManager() : base()
        {
            // Empty until init or the players setter fills it.
            _players = new List<SysSonosPlayerExt>();
            _topologies = new List<SysSonosTopology>();
            _players_by_index = new Dictionary<string, SysSonosPlayerExt>();
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// The steps run in a fixed order: manager-wide groups, players, topologies, PA
        /// coordinator, PA group, then descriptors. Players and topologies are appended to the
        /// lists built by the constructor; nothing is cleared first.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // The base class handles the shared part of the node before the Sonos-specific parsing
            // below.
            base.init(XmlCfg, dir);

            // A missing attribute still yields an empty KnxReadGroup, never null. HasKNXGroup
            // relies on this, because it calls these three groups without null checks.
            if (XmlCfg.Attributes["stop_all_group"] != null)
            {
                // An attribute that is present but empty, as the property setter writes for null,
                // still takes this branch and its text goes to the KnxReadGroup constructor.
                _stop_all_group = new KnxReadGroup(true, XmlCfg.Attributes["stop_all_group"].Value);
            }
            else
            {
                _stop_all_group = new KnxReadGroup(true);
            }

            // Same handling as the stop-all group, for the mute_all_group attribute.
            if (XmlCfg.Attributes["mute_all_group"] != null)
            {
                _mute_all_group = new KnxReadGroup(true, XmlCfg.Attributes["mute_all_group"].Value);
            }
            else
            {
                _mute_all_group = new KnxReadGroup(true);
            }

            // An exception while reading one player skips only that player; init carries on with
            // the remaining players, topologies and the PA settings.
            try
            {
                // Returns the first child element named "players", or null when there is none, in
                // which case no player is loaded.
                XmlNode playersNode = XmlCfg["players"];
                if (playersNode != null)
                {
                    // ChildNodes also returns comments and whitespace nodes; the name check below
                    // skips anything that is not a SonosPlayer element.
                    foreach (XmlNode player in playersNode.ChildNodes)
                    {
                        // The per-player try keeps a broken player from aborting the loop. The
                        // outer try guards the node access itself.
                        try
                        {
                        if (player.Name == "SonosPlayer")
                        {
                            // Each player is a new object built only from its own XML child.
                            SysSonosPlayerExt SonosPlayer = new SysSonosPlayerExt();
                            SonosPlayer._parent = this;
                            // _parent is set before init, so the player already has its manager
                            // while it reads its own XML.
                            SonosPlayer.init(player);

                            // The player is added to the list before the index check and before
                            // readMainCommObjFromXml. If that later call throws, the player stays
                            // loaded.
                            _players.Add(SonosPlayer);

                            // The index is the lookup key for the PA coordinator. If two players
                            // share an index, the first one loaded wins and the later one is
                            // reachable only through _players.
                            if (!_players_by_index.ContainsKey(SonosPlayer.index.ToString()))
                            {
                                // The key is index.ToString(), and the PA_coordinator attribute is
                                // matched against it as plain text. For example, index 7 is stored
                                // under "7", so an attribute value of "07" finds no player.
                                _players_by_index.Add(SonosPlayer.index.ToString(), SonosPlayer);
                            }
                            // Players and topologies read back their main communication object
                            // from XML only when this is not the main project. In the main project
                            // those objects are rebuilt by generateCommunicationObj.
                            if (!is_main_project)
                            {
                                // Reads the player's main object only outside the main project,
                                // using the same player node that init was given.
                                SonosPlayer.readMainCommObjFromXml(player);
                            }
                        }
                        }
                        catch { }
                    }
                }
            }
            catch { }

            // The topologies are read the same way as the players, with one try for the whole
            // block and one for each child.
            try
            {
                XmlNode topologiesNode = XmlCfg["topologies"];
                if (topologiesNode != null)
                {
                    foreach (XmlNode topology in topologiesNode.ChildNodes)
                    {
                        try
                        {
                        // Only elements named SonosTopology are loaded; any other child is
                        // skipped.
                        if (topology.Name == "SonosTopology")
                        {
                            // Unlike a player, a topology has no index map.
                            SysSonosTopology SonosTopology = new SysSonosTopology();
                            // _parent is set before init, as it is for players.
                            SonosTopology._parent = this;
                            SonosTopology.init(topology);
                            if (!is_main_project)
                            {
                                // This runs before the topology is added to the list, so if it
                                // throws, the topology is dropped. A player in the same case is
                                // kept.
                                SonosTopology.readMainCommObjFromXml(topology);
                            }
                            // Topologies keep the order of their XML children.
                            _topologies.Add(SonosTopology);
                        }
                        }
                        catch { }
                    }
                }
            }
            catch { }
            // The coordinator is resolved only after all players are loaded, because it is looked
            // up by index in _players_by_index. An unknown or empty index leaves the coordinator
            // null.
            string coord;
            // coord stays null when the attribute is missing, so both a missing attribute and an
            // empty one leave the coordinator unset.
            coord = null;
            if (XmlCfg.Attributes["PA_coordinator"] != null)
            {
                coord = XmlCfg.Attributes["PA_coordinator"].Value;
            }

            // An empty or missing value skips the lookup, so _PA_coordinator keeps its constructor
            // value of null.
            if (!string.IsNullOrEmpty(coord))
            {
                // The lookup uses the string form of the index that the players loop stored.
                if (_players_by_index.ContainsKey(coord))
                {
                    // This goes through the property setter, so it also writes the PA_coordinator
                    // attribute back onto my_node.
                    PA_coordinator = _players_by_index[coord];
                }
            }

            // The PA group is read after the coordinator, but nothing between them depends on it.
            if (XmlCfg.Attributes["PA_group"] != null)
            {
                // Assigned to the field directly, not through the PA_group property, so the node
                // is not rewritten here. Only the coordinator goes through its setter.
                _PA_group = new KnxReadGroup(true, XmlCfg.Attributes["PA_group"].Value);
            }
            else
            {
                // An empty group means the PA block in generateCommunicationObj is skipped even
                // when a coordinator is set.
                _PA_group = new KnxReadGroup(true);
            }

            // Runs last so the command and status descriptors see the full player and topology
            // lists.
            generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Rebuilds the "players" and "topologies" child nodes from the in-memory lists, so
        /// whatever is in the project file under those nodes is replaced, not merged. An empty list
        /// leaves an empty node.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Only oggetto and its owner document are used to build the child nodes.
            XmlElement elem = (XmlElement)oggetto;
            // New child elements must come from the same document that owns oggetto.
            XmlDocument oggetto_doc = oggetto.OwnerDocument;

            // Looks up an existing "players" child so that it is reused rather than added a second
            // time.
            XmlNode player_node = oggetto["players"];
            if (player_node == null)
            {
                // Created only when absent. An existing node keeps its place among oggetto's
                // children.
                player_node = oggetto_doc.CreateElement("players");
                oggetto.AppendChild(player_node);
            }

            // Clearing before appending keeps the node free of duplicates when this runs more than
            // once.
            player_node.RemoveAll();
            // Players are written in _players order, and that order is what the next init reads
            // back.
            foreach (SysSonosPlayerExt sonosPl in _players)
            {
                XmlElement sonosPlXmlElem = oggetto_doc.CreateElement("SonosPlayer");
                // Here the server form of each node is written; the property setters use
                // updateNode instead.
                sonosPl.updateNodeForServer(ref sonosPlXmlElem);
                // Each player element is appended after it has been filled.
                player_node.AppendChild(sonosPlXmlElem);
            }

            // Same reuse-or-create rule as for the players node.
            XmlNode topologies_node = oggetto["topologies"];
            if (topologies_node == null)
            {
                topologies_node = oggetto_doc.CreateElement("topologies");
                oggetto.AppendChild(topologies_node);
            }


            // Removes the old SonosTopology children before writing the current list.
            topologies_node.RemoveAll();
            foreach (SysSonosTopology sonosTp in _topologies)
            {
                XmlElement sonosTpXmlElem = oggetto_doc.CreateElement("SonosTopology");
                // Topologies are written in their server form too, so both lists in this node
                // match.
                sonosTp.updateNodeForServer(ref sonosTpXmlElem);
                topologies_node.AppendChild(sonosTpXmlElem);
            }

            // This method has no failure path of its own; the return value is always true.
            return true;
        }

        /// <summary>
        /// Registers this manager's communication objects in comm_objects and writes their indexes
        /// back onto the element as attributes. Each object's _index is the position ArrayList.Add
        /// returned, so the attribute values stay valid only while comm_objects keeps its order.
        /// Returns false as soon as a stop-all, mute-all or PA group cannot be mapped, leaving the
        /// players and topologies unprocessed.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The manager's main object and the group object indexes are written onto this element
            // as attributes.
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument oggetto_doc = oggetto.OwnerDocument;

            // The evokeUtility object is created on every call, so a second run makes a new object
            // and adds it to comm_objects again.
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.evokeUtility;
            // The manager's own main object is always added first, even when no group is
            // configured.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // For example, if comm_objects already holds 12 entries, Add returns 12 and the
            // attribute is written as "12".
            elem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());


            // Pattern used for every group below: the first address creates the communication
            // object, and the last argument tells it whether more addresses will share it. Each
            // further address is then passed the first object to join. For example, a group with
            // three addresses makes one object with three addresses, not three objects.
            if (_stop_all_group != null && _stop_all_group.groups.Count > 0)
            {

                // Arguments in order: this manager as owner, the first address raw and as text,
                // true, the function type, both collections, no existing object to join, and
                // whether more addresses follow. One address gives false, and three give true.
                CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, _stop_all_group.groups[0].RawAddress, _stop_all_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, _stop_all_group.groups.Count > 1);

                // A null result means the first address produced no object. The manager-wide
                // groups treat that as a failure.
                if (ret_comm_obj != null)
                {
                    _stop_all_comm_object = ret_comm_obj;
                    // The attribute is written only after a non-null object is returned.
                    elem.SetAttribute("stop_all_comm_object", _stop_all_comm_object._index.ToString());
                }
                else
                {
                    // Returning here leaves the main object already added to comm_objects and its
                    // attribute already written on elem.
                    return false;
                }

                // Starts at 1 because address 0 created the object above.
                for (int i = 1; i < _stop_all_group.groups.Count; i++)
                {
                    // For the manager-wide groups, an extra address must come back attached to the
                    // same object; any other result aborts the whole generation.
                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _stop_all_group.groups[i].RawAddress, _stop_all_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, _stop_all_comm_object, true) != _stop_all_comm_object)
                    {
                        return false;
                    }
                }
            }

            // Same rules as the stop-all group: a null first object or a mismatching extra address
            // returns false.
            if (_mute_all_group != null && _mute_all_group.groups.Count > 0)
            {

                // The mute-all group is also mapped with GetStatus.
                CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, _mute_all_group.groups[0].RawAddress, _mute_all_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, _mute_all_group.groups.Count > 1);

                if (ret_comm_obj != null)
                {
                    _mute_all_comm_object = ret_comm_obj;
                    // Written as mute_all_comm_object, next to the main and stop-all attributes.
                    elem.SetAttribute("mute_all_comm_object", _mute_all_comm_object._index.ToString());
                }
                else
                {
                    return false;
                }

                for (int i = 1; i < _mute_all_group.groups.Count; i++)
                {
                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _mute_all_group.groups[i].RawAddress, _mute_all_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, _mute_all_comm_object, true) != _mute_all_comm_object)
                    {
                        return false;
                    }
                }
            }

            // Unlike stop-all and mute-all, the PA group is mapped only when a coordinator is set.
            // A PA address without a coordinator produces no communication object.
            if (_PA_coordinator != null && _PA_group.groups.Count > 0)
            {
                // The PA group is read only through its fields here; no player-level state is
                // consulted, even though a coordinator must be set.
                CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, _PA_group.groups[0].RawAddress, _PA_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, _PA_group.groups.Count > 1);

                if (ret_comm_obj != null)
                {
                    _PA_comm_object = ret_comm_obj;
                    // The PA_comm_object attribute is written only when the first PA address
                    // returns an object.
                    elem.SetAttribute("PA_comm_object", _PA_comm_object._index.ToString());
                }
                else
                {
                    return false;
                }

                // Extra PA addresses must come back attached to the same object, as with the other
                // manager-wide groups.
                for (int i = 1; i < _PA_group.groups.Count; i++)
                {
                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _PA_group.groups[i].RawAddress, _PA_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, _PA_comm_object, true) != _PA_comm_object)
                    {
                        return false;
                    }
                }
            }

            /*players*/
            foreach (SysSonosPlayerExt player in _players)
            {
                // Each player gets its own evokeUtility object first, so its index precedes that
                // of any group object created for the player.
                player._main_comm_object = new CommunicationObject();
                player._main_comm_object._type = CommunicationObject.ObjType.evokeUtility;
                // For example, if the manager's objects took indexes 0 to 2, the first player's
                // main object gets index 3.
                player._main_comm_object._index = comm_objects.Add(player._main_comm_object);
                
                // Clears references left by a previous generation. This way a group removed since
                // then leaves its field null instead of pointing at an object from an older
                // comm_objects list. Only these fields are cleared; the command fields below are
                // overwritten only when their group is present.
                player._line_in_comm_obj = null;
                player._is_in_group_fb_comm_obj = null;
                player._start_stop_fb_comm_obj = null;
                player._volume_abs_fb_comm_obj = null;
                player._volume_move_comm_obj = null;
                player._mute_fb_comm_obj = null;
                player._repeat_play_fb_comm_obj = null;
                player._shuffle_play_fb_comm_obj = null;

                player._track_title_comm_obj = null;
                player._track_album_comm_obj = null;
                player._track_artist_comm_obj = null;
                player._track_cover_url_comm_obj = null;
                player._playlist_fb_comm_obj = null;

                // Only command groups are mapped in this loop. The feedback fields cleared above
                // are not assigned anywhere in this method.
                if (player._start_stop_group != null && player._start_stop_group.groups.Count > 0)
                {

                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._start_stop_group.groups[0].RawAddress, player._start_stop_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._start_stop_group.groups.Count > 1);

                    // _start_stop_comm_obj is not among the cleared fields, so when the mapping
                    // returns null the field keeps whatever it held before.
                    if (ret_comm_obj != null)
                    {
                        player._start_stop_comm_obj = ret_comm_obj;
                    }

                    // For player groups the object returned for extra addresses is not checked,
                    // and a null first object does not stop the loop, so player mapping never
                    // fails the method.
                    for (int i = 1; i < player._start_stop_group.groups.Count; i++)
                    {
                        // ret_comm_obj may be null here, and it is still passed as the object to
                        // join.
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._start_stop_group.groups[i].RawAddress, player._start_stop_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }
                // Separate next and previous groups and the combined skip group are mutually
                // exclusive. Only the pair selected by _use_separate_skip is mapped, but
                // HasKNXGroup still reports addresses from all three.
                if (player._use_separate_skip)
                {
                    // With _use_separate_skip set, _skip_group is ignored even when it has
                    // addresses.
                    if (player._next_group != null && player._next_group.groups.Count > 0)
                    {
                        // Next is mapped with GetStatus and no existing object, like start/stop.
                        CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._next_group.groups[0].RawAddress, player._next_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._next_group.groups.Count > 1);

                        if (ret_comm_obj != null)
                        {
                            player._next_comm_obj = ret_comm_obj;
                        }

                        for (int i = 1; i < player._next_group.groups.Count; i++)
                        {
                            GenericComponent.KnxGroupIntoCommObjExt(this, player._next_group.groups[i].RawAddress, player._next_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                        }
                    }

                    if (player._previous_group != null && player._previous_group.groups.Count > 0)
                    {
                        // Previous is mapped independently of next; either one can be missing.
                        CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._previous_group.groups[0].RawAddress, player._previous_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._previous_group.groups.Count > 1);

                        if (ret_comm_obj != null)
                        {
                            player._previous_comm_obj = ret_comm_obj;
                        }

                        for (int i = 1; i < player._previous_group.groups.Count; i++)
                        {
                            GenericComponent.KnxGroupIntoCommObjExt(this, player._previous_group.groups[i].RawAddress, player._previous_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                        }
                    }
                }
                else
                {
                    // Without _use_separate_skip, the next and previous groups are ignored even
                    // when they have addresses.
                    if (player._skip_group != null && player._skip_group.groups.Count > 0)
                    {
                        // The combined skip group becomes a single object whose field is
                        // _skip_comm_obj.
                        CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._skip_group.groups[0].RawAddress, player._skip_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._skip_group.groups.Count > 1);

                        if (ret_comm_obj != null)
                        {
                            player._skip_comm_obj = ret_comm_obj;
                        }

                        for (int i = 1; i < player._skip_group.groups.Count; i++)
                        {
                            GenericComponent.KnxGroupIntoCommObjExt(this, player._skip_group.groups[i].RawAddress, player._skip_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                        }
                    }
                    
                }
                // Line-in is one of the fields cleared above, so a null result here leaves it null
                // rather than stale.
                if (player._line_in_group != null && player._line_in_group.groups.Count > 0)
                {

                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._line_in_group.groups[0].RawAddress, player._line_in_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._line_in_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._line_in_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._line_in_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._line_in_group.groups[i].RawAddress, player._line_in_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }

                // Absolute volume is mapped with SetByteValue for its first and its extra
                // addresses alike.
                if (player._volume_abs_group != null && player._volume_abs_group.groups.Count > 0)
                {

                    // Absolute volume, playlist and favourite selection carry a byte value. Volume
                    // move uses up/down variable coding. All other commands use GetStatus.
                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._volume_abs_group.groups[0].RawAddress, player._volume_abs_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.SetByteValue, comm_objects, ets_coll, null, player._volume_abs_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._volume_abs_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._volume_abs_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._volume_abs_group.groups[i].RawAddress, player._volume_abs_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.SetByteValue, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }

                // Each address in the volume move group is mapped with SetUpDownVariableCoded.
                if (player._volume_move_group != null && player._volume_move_group.groups.Count > 0)
                {

                    // The same function type is passed again for each extra address below, so all
                    // addresses of one group share a single coding.
                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._volume_move_group.groups[0].RawAddress, player._volume_move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.SetUpDownVariableCoded, comm_objects, ets_coll, null, player._volume_move_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._volume_move_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._volume_move_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._volume_move_group.groups[i].RawAddress, player._volume_move_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.SetUpDownVariableCoded, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }

                // The step group uses GetStatus, unlike the two other volume groups.
                if (player._volume_step_group != null && player._volume_step_group.groups.Count > 0)
                {

                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._volume_step_group.groups[0].RawAddress, player._volume_step_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._volume_step_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._volume_step_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._volume_step_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._volume_step_group.groups[i].RawAddress, player._volume_step_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }

                // Mute command group. Its feedback counterpart, _mute_fb_comm_obj, is only cleared
                // above.
                if (player._mute_group != null && player._mute_group.groups.Count > 0)
                {

                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._mute_group.groups[0].RawAddress, player._mute_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._mute_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._mute_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._mute_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._mute_group.groups[i].RawAddress, player._mute_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }

                // The shuffle command group is mapped with GetStatus.
                if (player._shuffle_play_group != null && player._shuffle_play_group.groups.Count > 0)
                {

                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._shuffle_play_group.groups[0].RawAddress, player._shuffle_play_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._shuffle_play_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._shuffle_play_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._shuffle_play_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._shuffle_play_group.groups[i].RawAddress, player._shuffle_play_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }

                // The repeat command group is mapped with GetStatus, like shuffle.
                if (player._repeat_play_group != null && player._repeat_play_group.groups.Count > 0)
                {

                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._repeat_play_group.groups[0].RawAddress, player._repeat_play_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, player._repeat_play_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._repeat_play_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._repeat_play_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._repeat_play_group.groups[i].RawAddress, player._repeat_play_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }

                // Playlist selection carries a byte value, read as the playlist number.
                if (player._playlist_select_group != null && player._playlist_select_group.groups.Count > 0)
                {

                    // SetByteValue is passed for the first and the extra addresses.
                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._playlist_select_group.groups[0].RawAddress, player._playlist_select_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.SetByteValue, comm_objects, ets_coll, null, player._playlist_select_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._playlist_select_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._playlist_select_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._playlist_select_group.groups[i].RawAddress, player._playlist_select_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.SetByteValue, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }

                // The favourite selection group is the last one mapped for each player.
                if (player._favorite_select_group != null && player._favorite_select_group.groups.Count > 0)
                {

                    // Uses SetByteValue, like playlist selection.
                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, player._favorite_select_group.groups[0].RawAddress, player._favorite_select_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.SetByteValue, comm_objects, ets_coll, null, player._favorite_select_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        player._favorite_select_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < player._favorite_select_group.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, player._favorite_select_group.groups[i].RawAddress, player._favorite_select_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.SetByteValue, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }
            }

            /*topologies*/

            foreach (SysSonosTopology topology in _topologies)
            {
                // Topologies get their main object only after all players, so their indexes always
                // follow the players' in comm_objects.
                topology._main_comm_object = new CommunicationObject();
                // Topologies get the same evokeUtility main object as players, but their index is
                // not written as an attribute here.
                topology._main_comm_object._type = CommunicationObject.ObjType.evokeUtility;
                topology._main_comm_object._index = comm_objects.Add(topology._main_comm_object);

                // The recall group is the only group that is mapped for a topology.
                if (topology.knx_recall_group != null && topology.knx_recall_group.groups.Count > 0)
                {

                    // The recall group is read through topology.knx_recall_group, the topology's
                    // own member.
                    CommunicationObject ret_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this, topology.knx_recall_group.groups[0].RawAddress, topology.knx_recall_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, topology.knx_recall_group.groups.Count > 1);

                    if (ret_comm_obj != null)
                    {
                        // As with player groups, a null result neither fails the method nor clears
                        // the field.
                        topology._knx_recall_comm_obj = ret_comm_obj;
                    }

                    for (int i = 1; i < topology.knx_recall_group.groups.Count; i++)
                    {
                        // Extra recall addresses join ret_comm_obj, which may be null.
                        GenericComponent.KnxGroupIntoCommObjExt(this, topology.knx_recall_group.groups[i].RawAddress, topology.knx_recall_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, ret_comm_obj, true);
                    }
                }
            }
            // Reaching here means all three manager-wide groups mapped. Player and topology groups
            // never cause a false return.
            return true;
        }

       
        /// <summary>
        /// Writes nothing extra onto the element and always reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }


        /// <summary>
        /// Either a PRO or an HVAC license is accepted, although getRequiredLicense reports only
        /// HVAC.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            // The PRO license is checked first. If it is present, the HVAC check is skipped.
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.PRO_LICENSE) || license.HasStoredLicense(LicensesManager.CfgLicenseTypes.HVAC_LICENSE);
        }

        /// <summary>
        /// Reports HVAC only, although IsLicenseValid also accepts PRO.
        /// </summary>
        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.HVAC_LICENSE;
        }

        /// <summary>
        /// Returns true if the address is used by any manager-wide group, any player group (command
        /// or feedback), or any topology. The first match ends the search.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // The manager-wide groups are called directly. init always assigns all three, so they
            // are non-null after a load.
            if (_stop_all_group.hasKNXGroup(knxGroup))
                return true;
            if (_mute_all_group.hasKNXGroup(knxGroup))
                return true;
            if (_PA_group.hasKNXGroup(knxGroup))
                return true;

            // The player groups are null-checked one by one, because a player may leave any of
            // them unset.
            if (_players != null)
            {
                // Every group field of each player is checked, including both skip variants,
                // whichever one _use_separate_skip selects.
                foreach (SysSonosPlayerExt player in _players)
                {
                    // The start/stop feedback group is read through start_stop_fb_group, while
                    // every other check reads a field directly.
                    if (player.start_stop_fb_group != null && player.start_stop_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._favorite_select_group != null && player._favorite_select_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._line_in_fb_group != null && player._line_in_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._line_in_group != null && player._line_in_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._mute_fb_group != null && player._mute_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._mute_group != null && player._mute_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._next_group != null && player._next_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._playlist_select_fb_group != null && player._playlist_select_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._playlist_title_group != null && player._playlist_title_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._playlist_select_group != null && player._playlist_select_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._previous_group != null && player._previous_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._repeat_play_fb_group != null && player._repeat_play_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._repeat_play_group != null && player._repeat_play_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._shuffle_play_fb_group != null && player._shuffle_play_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._shuffle_play_group != null && player._shuffle_play_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._skip_group != null && player._skip_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._start_stop_group != null && player._start_stop_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._track_album_group != null && player._track_album_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._track_artist_group != null && player._track_artist_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._track_title_group != null && player._track_title_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._volume_abs_fb_group != null && player._volume_abs_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._volume_abs_group != null && player._volume_abs_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._volume_move_group != null && player._volume_move_group.hasKNXGroup(knxGroup))
                        return true;
                    if (player._volume_step_group != null && player._volume_step_group.hasKNXGroup(knxGroup))
                        return true;
                        
                }
            }
            // Each topology answers for its own groups through its HasKNXGroup.
            if (_topologies != null)
            {
                foreach (SysSonosTopology topology in _topologies)
                {
                    if (topology.HasKNXGroup(knxGroup))
                        return true;
                }
            }
            // Reached only when no manager, player or topology group holds the address.
            return false;
        }

        /// <summary>
        /// Nothing is done after the system load finishes.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {
        }

        [Browsable(true)]
        [Editor(typeof(SysSonosPlayerCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(50)] //serve per la priorità nella lista delle proprietà
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysSonosPlayerExt> players
        {
            get
            {
                // Returns the live list, so adding or removing through it skips the setter: the
                // node and the descriptors stay as they were.
                return _players;
            }
            // Replacing the list rewrites the "players" node from scratch. Each player is written
            // with updateNode. Commands and status descriptors are then regenerated, even when
            // my_node is null.
            set
            {
                removeCommandDescs();
                removeStatusDescs();
                // The new list replaces the old one outright; the old player objects are no longer
                // referenced here.
                _players = value;
                if (my_node != null)
                {
                    XmlDocument oggetto_doc = my_node.OwnerDocument;
                    // Reuses an existing "players" child so that the node never holds two of them.
                    XmlNode players_node = my_node["players"];
                    if (players_node == null)
                    {
                        players_node = oggetto_doc.CreateElement("players");
                        my_node.AppendChild(players_node);
                    }
                    // Old SonosPlayer children are removed before the new list is written.
                    players_node.RemoveAll();

                    // value is enumerated without a null check, so assigning null here throws once
                    // my_node exists.
                    foreach (SysSonosPlayerExt val in value)
                    {
                        XmlElement sonospl_node = oggetto_doc.CreateElement("SonosPlayer");
                        // Uses updateNode, whereas generateCommunicationObjPost uses
                        // updateNodeForServer for the same element name.
                        val.updateNode(ref sonospl_node);
                        players_node.AppendChild(sonospl_node);
                    }
                }
                // Runs after the node is rewritten, so the new descriptors are built from the new
                // list.
                this.updateCommandsAndStatus();
            }
        }

        [Browsable(true)]
        [Editor(typeof(SysSonosTopologyCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(51)] //serve per la priorità nella lista delle proprietà
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysSonosTopology> topologies
        {
            get
            {
                // Live list, as with players: editing it in place does not touch the node or the
                // descriptors.
                return _topologies;
            }
            // Same rules as players: the node is rebuilt from the new list and all descriptors are
            // regenerated.
            set
            {
                // Topologies own no status descriptors, since generateStatusDescs walks only
                // players, so only commands are removed before the swap.
                removeCommandDescs();
                _topologies = value;
                if (my_node != null)
                {
                    XmlDocument oggetto_doc = my_node.OwnerDocument;
                    XmlNode topologies_node = my_node["topologies"];
                    if (topologies_node == null)
                    {
                        topologies_node = oggetto_doc.CreateElement("topologies");
                        my_node.AppendChild(topologies_node);
                    }
                    // Old SonosTopology children are removed before the new list is written.
                    topologies_node.RemoveAll();

                    foreach (SysSonosTopology val in value)
                    {
                        XmlElement sonostop_node = oggetto_doc.CreateElement("SonosTopology");
                        // Each topology writes itself into the new element through updateNode.
                        val.updateNode(ref sonostop_node);
                        topologies_node.AppendChild(sonostop_node);
                    }
                }
                // Rebuilds both kinds of descriptor. The status ones still come only from the
                // players.
                this.updateCommandsAndStatus();
            }
        }

        [Browsable(true), PropertyOrder(110)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup stop_all_group
        {
            // Returns the stored group; after init this is never null.
            get { return _stop_all_group; }
            // A null group is stored as an empty attribute, not by removing the attribute. The
            // setter assumes my_node is already set.
            set
            {
                // Stored as value.ToString(). On the next load, init passes that attribute text to
                // the KnxReadGroup constructor.
                _stop_all_group = value;
                if (value != null)
                    ((XmlElement)my_node).SetAttribute("stop_all_group", value.ToString());
                else
                    ((XmlElement)my_node).SetAttribute("stop_all_group", "");
            }
        }

        [Browsable(true), PropertyOrder(111)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mute_all_group
        {
            // Returns the stored group; after init this is never null.
            get { return _mute_all_group; }
            set
            {
                // Same persistence as stop_all_group, under the mute_all_group attribute.
                _mute_all_group = value;
                if (value != null)
                    ((XmlElement)my_node).SetAttribute("mute_all_group", value.ToString());
                else
                    ((XmlElement)my_node).SetAttribute("mute_all_group", "");
            }
        }

        [Browsable(true), PropertyOrder(112)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup PA_group
        {
            // Returns the stored group; after init this is never null.
            get { return _PA_group; }
            set
            {
                // Only the field and the attribute change here; communication objects are rebuilt
                // only by generateCommunicationObj.
                _PA_group = value;
                if (value != null)
                    ((XmlElement)my_node).SetAttribute("PA_group", value.ToString());
                else
                    ((XmlElement)my_node).SetAttribute("PA_group", "");
            }
        }

        [Browsable(true), PropertyOrder(112)]
        [TypeConverter(typeof(SonosPlayerExtConverter))]
        public SysSonosPlayerExt PA_coordinator
        {
            // Null until a coordinator is resolved in init or set through this property.
            get { return _PA_coordinator; }
            set
            {
                // The coordinator is saved by its index, which init later resolves through
                // _players_by_index. Clearing it writes an empty string, which init treats as no
                // coordinator.
                _PA_coordinator = value;
                ((XmlElement)my_node).SetAttribute("PA_coordinator", value != null ? value.index.ToString() : "");
            }
        }



        public override void generateStatusDescs()
        {
            // Old descriptors are removed before new ones are added, so regenerating never
            // duplicates a player's status entries.
            removeStatusDescs();
            // Status descriptors use the bare HTML name, while commands append "@" and the index.
            string parent_str = this.getHtmlName();
            GenericStatusDesc statDesc;

            // Each player gets eleven descriptors, orders 0 to 10. The two descriptor arguments
            // carrying that order number are kept equal in every call below.
            foreach (SysSonosPlayerExt player in _players)
            {
                // The string after the order number names the player's member that holds the
                // feedback object, so it must be kept in step with that member's name. The orders
                // 0 to 10 are numbered per player.
                statDesc = new GenericStatusDesc("getPlayStatus",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_play_status,
                                                GenericStatusDesc.GenericStatusDescType.ValueBin,
                                                0, null, parent_str, player.index, player, 0, "_start_stop_fb_comm_obj",
                                                20, 50, 0
                                                );
                // All status descriptors fall into category 0, labelled with the player resource
                // string.
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                // Volume is typed byte_0_100_int, unlike the binary play, mute, shuffle and repeat
                // flags.
                statDesc = new GenericStatusDesc("getVolume",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_current_volume,
                                                GenericStatusDesc.GenericStatusDescType.byte_0_100_int,
                                                0, null, parent_str, player.index, player, 1, "_volume_abs_fb_comm_obj",
                                                20, 50, 1
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                statDesc = new GenericStatusDesc("getMuteStatus",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_mute_status,
                                                GenericStatusDesc.GenericStatusDescType.ValueBin,
                                                0, null, parent_str, player.index, player, 2, "_mute_fb_comm_obj",
                                                20, 50, 2
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                statDesc = new GenericStatusDesc("getShuffleStatus",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_shuffle_status,
                                                GenericStatusDesc.GenericStatusDescType.ValueBin,
                                                0, null, parent_str, player.index, player, 3, "_shuffle_play_fb_comm_obj",
                                                20, 50, 3
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                statDesc = new GenericStatusDesc("getRepeatStatus",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_repeat_status,
                                                GenericStatusDesc.GenericStatusDescType.ValueBin,
                                                0, null, parent_str, player.index, player, 4, "_repeat_play_fb_comm_obj",
                                                20, 50, 4
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                // Track title, artist, album, cover URL and last playlist are typed String.
                statDesc = new GenericStatusDesc("getTrackTitle",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_current_track_title,
                                                GenericStatusDesc.GenericStatusDescType.String,
                                                0, null, parent_str, player.index, player, 5, "_track_title_comm_obj",
                                                20, 50, 5
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                statDesc = new GenericStatusDesc("getTrackArtist",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_current_track_artist,
                                                GenericStatusDesc.GenericStatusDescType.String,
                                                0, null, parent_str, player.index, player, 6, "_track_artist_comm_obj",
                                                20, 50, 6
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                statDesc = new GenericStatusDesc("getTrackAlbum",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_current_track_album,
                                                GenericStatusDesc.GenericStatusDescType.String,
                                                0, null, parent_str, player.index, player, 7, "_track_album_comm_obj",
                                                20, 50, 7
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                // The cover is reported as a URL string, not as image data.
                statDesc = new GenericStatusDesc("getTrackCover",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_current_track_cover_URL,
                                                GenericStatusDesc.GenericStatusDescType.String,
                                                0, null, parent_str, player.index, player, 8, "_track_cover_url_comm_obj",
                                                20, 50, 8
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                statDesc = new GenericStatusDesc("getLastPlaylist",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Get_the_last_invoked_playlist,
                                                GenericStatusDesc.GenericStatusDescType.String,
                                                0, null, parent_str, player.index, player, 9, "_playlist_fb_comm_obj",
                                                20, 50, 9
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);

                // Group membership is reported as a 0-100 byte type, not as binary like the other
                // flags.
                statDesc = new GenericStatusDesc("getIsInGroup",
                                                Resources.SysSonosPlayerExt.Sonos + " - " + player.name + "-" + Resources.SysSonosPlayerExt.Report_if_device_is_in_a_group,
                                                GenericStatusDesc.GenericStatusDescType.byte_0_100_int,
                                                0, null, parent_str, player.index, player, 10, "_is_in_group_fb_comm_obj",
                                                20, 50, 10
                                                );
                statDesc.SetCategory(0, Resources.SysSonosPlayerExt.player);
                addStatusToSystem(statDesc);
            }
        }

        /// <summary>
        /// Old commands are removed before regeneration, so repeated calls do not stack duplicate
        /// commands.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();
            // Command descriptors are keyed by the HTML name plus "@" and the index, with
            // "|Players" or "|Topologies" appended. removeCommandDescs must build the same string,
            // or old commands stay registered.
            string parent_str = getHtmlName() + "@" + index.ToString();
            // The description is passed as the last argument of every command.
            string parentKnx = this.getDescription();
            GenericCommandDesc comDesc;

            // Each player gets eighteen commands, and each one carries the player's index and the
            // player object as its target.
            foreach (SysSonosPlayerExt player in _players)
            {
                // The order number passed here selects the player action through
                // SonosPlayerExt.extCommandOrder. The trailing 0 to 17 sets the display order.
                comDesc = new GenericCommandDesc("setPlay", player.name + "-" + Resources.SysSonosPlayerExt.setPlay, 0, null, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setPlay, 20, 50, 0, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();


                comDesc = new GenericCommandDesc("setStop", player.name + "-" + Resources.SysSonosPlayerExt.setStop, 0, null, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setStop, 20, 50, 1, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                // Volume up and down take no parameter; any step size comes from the player, not
                // from the command.
                comDesc = new GenericCommandDesc("setVolumeUp", player.name + "-" + Resources.SysSonosPlayerExt.setVolumeUp, 0, null, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setVolumeUp, 20, 50, 2, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setVolumeDown", player.name + "-" + Resources.SysSonosPlayerExt.setVolumeDown, 0, null, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setVolumeDown, 20, 50, 3, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setTrackForward", player.name + "-" + Resources.SysSonosPlayerExt.setTrackForward, 0, null, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setTrackForward, 20, 50, 4, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setTrackBackward", player.name + "-" + Resources.SysSonosPlayerExt.setTrackBackward, 0, null, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setTrackBackward, 20, 50, 5, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                // Commands with one value parameter pass a display label and a parameter name;
                // commands that take text pass a GenericCommandParam of type ascii_string instead.
                comDesc = new GenericCommandDesc("setVolumeValue", player.name + "-" + Resources.SysSonosPlayerExt.setVolumeValue, 1, new string[] { Resources.SysSonosPlayerExt.desiredVolume }, new string[] { "desiredVolume" }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.SetVolume, 20, 50, 6, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setMute", player.name + "-" + Resources.SysSonosPlayerExt.setMute, 1, new string[] { Resources.SysSonosPlayerExt.muteValue }, new string[] { "muteValue" }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.SetMute, 20, 50, 7, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setAudioIn", player.name + "-" + Resources.SysSonosPlayerExt.setAudioIn, 0, null, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setAudioIn, 20, 50, 8, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                // Commands that take text pass a single GenericCommandParam typed text, which
                // gives both its caption and its name.
                comDesc = new GenericCommandDesc("setAudioInAnotherZone", player.name + "-" + Resources.SysSonosPlayerExt.setAudioInAnotherZone, 1, new GenericCommandParam[] { new GenericCommandParam(Resources.SysSonosPlayerExt.zonePlayerIUniqueID, "zonePlayerIUniqueID", GenericCommandParam.GenericCommandParamType.text) }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setAudioInAnotherZone, 20, 50, 9, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                // The file URL is given as free text in the command parameter.
                comDesc = new GenericCommandDesc("setPlayFile", player.name + "-" + Resources.SysSonosPlayerExt.setPlayFile, 1, new GenericCommandParam[] { new GenericCommandParam(Resources.SysSonosPlayerExt.fileUrl, "fileUrl", GenericCommandParam.GenericCommandParamType.text) }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setPlayFile, 20, 50, 10, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setPlayRadio", player.name + "-" + Resources.SysSonosPlayerExt.setPlayRadio, 1, new GenericCommandParam[] { new GenericCommandParam(Resources.SysSonosPlayerExt.streamingUrl, "streamingUrl", GenericCommandParam.GenericCommandParamType.text) }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.setPlayRadio, 20, 50, 11, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setPlayRepeat", player.name + "-" + Resources.SysSonosPlayerExt.setPlayRepeat, 1, new string[] { Resources.SysSonosPlayerExt.repeatValue }, new string[] { "repeatValue" }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.SetRepeat, 20, 50, 12, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setPlayShuffle", player.name + "-" + Resources.SysSonosPlayerExt.setPlayShuffle, 1, new string[] { Resources.SysSonosPlayerExt.shuffleValue }, new string[] { "shuffleValue" }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.SetShuffle, 20, 50, 13, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                // The playlist can be chosen by number here or by name with setPlaylistWithName;
                // the two map to different action orders.
                comDesc = new GenericCommandDesc("setPlaylistWithID", player.name + "-" + Resources.SysSonosPlayerExt.setPlaylistWithID, 1, new string[] { Resources.SysSonosPlayerExt.playlistNumber }, new string[] { "playlistNumber" }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.SetPlaylist, 20, 50, 14, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();

                comDesc = new GenericCommandDesc("setPlaylistWithName", player.name + "-" + Resources.SysSonosPlayerExt.setPlaylistWithName, 1, new GenericCommandParam[] { new GenericCommandParam(Resources.SysSonosPlayerExt.playlistName, "playlistName", GenericCommandParam.GenericCommandParamType.text) }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.SetLoadPlaylist, 20, 50, 15, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();


                comDesc = new GenericCommandDesc("setPlayFavoriteWithID", player.name + "-" + Resources.SysSonosPlayerExt.setPlayFavoriteWithID, 1, new string[] { Resources.SysSonosPlayerExt.favoriteNumber }, new string[] { "favoriteNumber" }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.SetFavoritePlaying, 20, 50, 16, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();


                // The same favourite number is offered through a second action order. The name
                // gets a "2" suffix to keep it distinct from setPlayFavoriteWithID.
                comDesc = new GenericCommandDesc("setPlayFavoriteWithID2", player.name + "-" + Resources.SysSonosPlayerExt.setPlayFavoriteWithID + "2", 1, new string[] { Resources.SysSonosPlayerExt.favoriteNumber }, new string[] { "favoriteNumber" }, parent_str + "|Players",
                                                    player.index, player, (int)SonosPlayerExt.extCommandOrder.SetFavoritePlaylisting, 20, 50, 17, this, this.name, null, parentKnx);
                comDesc.SetCategory(0, Resources.SysSonosPlayerExt.Players);
                comDesc.addCommandToSystem();
            }

            // Each topology gets exactly one command, recall, whose order number comes from
            // SonosTopology.extCommandOrder.
            foreach (SysSonosTopology topology in _topologies)
            {
                // Topology commands go in category 1, separate from the player commands in
                // category 0.
                comDesc = new GenericCommandDesc("recallTopology", topology.name + "-" + Resources.SysSonosTopology.recallTopology, 0, null, parent_str + "|Topologies",
                                                    topology.index, topology, (int)SonosTopology.extCommandOrder.recallTopology, 20, 50, 0, this, this.name, null, parentKnx);
                comDesc.SetCategory(1, Resources.SysSonosPlayerExt.Topologies);
                comDesc.addCommandToSystem();
            }
        }

        /// <summary>
        /// Removal walks the current lists, so it finds only descriptors of players and topologies
        /// still present. It must run before a list is replaced, which the setters do before
        /// assigning the new list.
        /// </summary>
        public override void removeCommandDescs()
        {
            // Must match the parent_str built in generateCommandDescs, including the "@" and the
            // index.
            string parent_str = getHtmlName() + "@" + index.ToString();
            foreach (SysSonosPlayerExt player in _players)
            {
                // Removal goes by the player's index, the same index passed to each command when
                // it was created.
                removeCommandsFromSystemByObjectHtmlNameAndIndex(parent_str + "|Players", player.index);
            }
            foreach (SysSonosTopology topology in _topologies)
            {
                // Uses the "|Topologies" suffix, matching how topology commands are registered.
                removeCommandsFromSystemByObjectHtmlNameAndIndex(parent_str + "|Topologies", topology.index);
            }
        }

        public override void removeStatusDescs()
        {
            // Status descriptors are keyed by the HTML name alone, without "@index", matching
            // generateStatusDescs.
            string parent_str = this.getHtmlName();
            foreach (SysSonosPlayerExt player in _players)
            {
                // Each player's status descriptors are removed by its index under the bare HTML
                // name.
                removeStatusFromSystemByObjectHtmlNameAndIndex(parent_str, player.index);
            }
        }

        /// <summary>
        /// Commands are regenerated before status. Each step removes its own old descriptors first.
        /// </summary>
        internal void updateCommandsAndStatus()
        {
            // Each generate call removes its own previous descriptors, so this can be called
            // repeatedly.
            generateCommandDescs();
            generateStatusDescs();
        }


    }
}
