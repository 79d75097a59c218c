/*
 * Holds the stored settings of one networked audio player: how it is addressed (host, or MAC with
 * a UDN built from it), the bus groups for its commands and feedback, and the communication
 * objects the server uses. The property grid edits the private and public fields through the
 * properties. Setting use_mac or use_separate_skip calls updateProperties, which changes the
 * grid's read-only and browsable flags. updateNode writes the project file form and init reads it
 * back, ending with every group non-null. updateNodeForServer writes the runtime form, which needs
 * _main_comm_object set first (for example by readMainCommObjFromXml) and the status objects that
 * generateCommunicationObjForStatus appends to the shared comm_objects list. The dialog
 * constructor aborts with an exception when the user cancels or picks a player that is already in
 * the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using sysComponents.Resources;
using sysComponents.SonosMgr;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// The class stores settings only and opens no connection to the player. Its properties and its
    /// public fields are two views of the same values: the grid goes through the properties, while
    /// init and the XML writers use the fields directly.
    /// </summary>
    [UIComponentPriority(20, 41)]
    public class SysSonosPlayerExt : GlobalizedPropertyGrid.CollectibleObject
    {
        /// <summary>
        /// The name given here comes from the default_name resource, which is a different key from
        /// object_default_label, the one the parameterless constructor puts into _name.
        /// </summary>
        public override string GetDefaultName() { return Resources.SysSonosPlayerExt.default_name; }

        /// <summary>
        /// Creates every group with its default so the grid and the save paths never see a null
        /// group on a player made this way.
        /// </summary>
        public SysSonosPlayerExt()
        {
            // The label comes from resources, so a new player shows a localized default until the
            // grid or init replaces it.
            _name = Resources.SysSonosPlayerExt.object_default_label;
            // Read groups built here are saved only by updateNode; updateNodeForServer writes only
            // the KnxWriteGroup fields, so none of these read groups reach the server file.
            _start_stop_group = new KnxReadGroup(true);    
            _start_stop_fb_group = new KnxWriteGroup(true);

            // All three skip groups are created even though the grid shows only one mode, so
            // switching use_separate_skip never shows a null group.
            _next_group = new KnxReadGroup(true);
            _previous_group = new KnxReadGroup(true);
            _skip_group = new KnxReadGroup(true);

            _line_in_group = new KnxReadGroup(true);
            // Each feedback group is a write group, and write groups are the kind that
            // updateNodeForServer exports.
            _line_in_fb_group = new KnxWriteGroup(true);

            _volume_abs_group = new KnxReadGroup(true);
            _volume_abs_fb_group = new KnxWriteGroup(true);

            // Volume has no feedback group for move or step; only the absolute volume has one,
            // made two lines above.
            _volume_move_group = new KnxReadGroup(true);
            _volume_step_group = new KnxReadGroup(true);

            _mute_group = new KnxReadGroup(true);
            _mute_fb_group = new KnxWriteGroup(true);

            _shuffle_play_group = new KnxReadGroup(true);
            _shuffle_play_fb_group = new KnxWriteGroup(true);
            _repeat_play_group = new KnxReadGroup(true);
            _repeat_play_fb_group = new KnxWriteGroup(true);

            // The track and playlist title groups are write groups with no matching read group,
            // and they are exported to the server alongside the feedback groups.
            _track_title_group = new KnxWriteGroup(true);
            _track_artist_group = new KnxWriteGroup(true);
            _track_album_group = new KnxWriteGroup(true);

            _playlist_title_group = new KnxWriteGroup(true);
            _playlist_select_group = new KnxReadGroup(true);
            _playlist_select_fb_group = new KnxWriteGroup(true);

            // Favorite selection has only a command group and no feedback group. It is the last
            // group, so after this line no group field is null.
            _favorite_select_group = new KnxReadGroup(true);
        }

        /// <summary>
        /// Creates a player through the selection dialog. When showSonosManagerForm is false it
        /// returns at once and every group stays null. With a null nodelist the dialog is never
        /// shown and nothing is set. Cancelling the dialog or picking a duplicate throws, so the
        /// caller gets no object to add.
        /// </summary>
        public SysSonosPlayerExt(TreeNodeCollection nodelist, bool showSonosManagerForm)
        {
            // When this returns early, only the field initializers have run: _volume_step is 5,
            // _change_group_volume_if_coordinator is true, and _name and every group are null.
            if (!showSonosManagerForm)
                return;
            // This constructor never assigns _name itself. Only the dialog, which receives this
            // instance, or a later setter can give the player a label.
            if (nodelist != null)
            {
                // Form for data
                SonosForm newForm = new SonosForm(this);
                // The dialog is owned by the most recently opened form. This needs at least one
                // open form, or the index is -1.
                if(newForm.ShowDialog(Application.OpenForms[Application.OpenForms.Count - 1]) == DialogResult.OK)
                {
                    // Every tagged node in nodelist must hold a SysSonosPlayerExt, or the cast
                    // below throws InvalidCastException.
                    foreach (TreeNode child in nodelist)
                    {
                        // Nodes without a Tag are skipped, so the list can hold children that
                        // carry no player.
                        if (child.Tag != null)
                        {
                            SysSonosPlayerExt obj = (SysSonosPlayerExt)child.Tag;
                            // When both players have a UDN, the UDN alone decides whether they are
                            // duplicates and the host is not compared. Host comparison applies
                            // only when one UDN is missing and neither player is addressed by MAC.
                            if (obj._UDN != null && _UDN != null)
                            {
                                // String == compares by ordinal value, so UDNs that differ only in
                                // letter case count as different players.
                                if (_UDN == obj._UDN)
                                {
                                    // The UDN made by the MAC setter depends only on the six
                                    // parts, so "00:0E:58:AA:BB:CC" and "00-0E-58-AA-BB-CC" give
                                    // the same UDN and are caught here.
                                    MessageBox.Show(commonDefs.main_form, "Player already present (same MAC address)!", "Player present", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    // The exception aborts construction after the user has been
                                    // warned, so the duplicate is never returned to the caller.
                                    throw new Exception("Player already in list!");
                                }
                            }
                            else if (_use_mac == false && obj._use_mac == false && _host == obj._host)
                            {
                                MessageBox.Show(commonDefs.main_form, "Player already present (same IP address)!", "Player present", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // The same exception message is used for both kinds of duplicate,
                                // so a caller that catches it cannot tell the MAC case from the IP
                                // case.
                                throw new Exception("Player already in list!");
                            }
                        }
                    }
                    // Only the feedback and status groups are created here. The command groups
                    // keep their null value until set in the grid or loaded by init.
                    _start_stop_fb_group = new KnxWriteGroup(true);
                    // These assignments run only after the duplicate loop has passed, so a
                    // rejected player is discarded before any group is created.
                    _line_in_fb_group = new KnxWriteGroup(true);
                    _volume_abs_fb_group = new KnxWriteGroup(true);

                    _mute_fb_group = new KnxWriteGroup(true);
                    _shuffle_play_fb_group = new KnxWriteGroup(true);
                    _repeat_play_fb_group = new KnxWriteGroup(true);

                    // The track groups are created here too, because they have no command
                    // counterpart and would otherwise stay null in the server export.
                    _track_title_group = new KnxWriteGroup(true);
                    _track_artist_group = new KnxWriteGroup(true);
                    _track_album_group = new KnxWriteGroup(true);

                    _playlist_title_group = new KnxWriteGroup(true);
                    // playlist_select_group and favorite_select_group are left null here, like the
                    // other read groups.
                    _playlist_select_fb_group = new KnxWriteGroup(true);
                }
                else
                    throw new Exception("Player not selected!");
            }
        }    

        /// <summary>
        /// Switches the grid between addressing modes by writing the private field of each
        /// attribute instance that TypeDescriptor returns. With use_mac set, host becomes read-only
        /// and MAC becomes editable. The grid also shows either next and previous or the single
        /// skip group, never both pairs. The field names come from commonDefs, which knows the
        /// runtime's private fields.
        /// </summary>
        public void updateProperties()
        {
            // The attribute objects come from TypeDescriptor's per-type cache, so the flags
            // written below apply to every instance of this type, and the grid shows the state of
            // whichever player ran this method last.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

            // The properties looked up by name must exist and carry the attribute, or the indexer
            // or the cast fails with a null reference.
            ReadOnlyAttribute roa1 = (ReadOnlyAttribute)pdc["host"].Attributes[typeof(ReadOnlyAttribute)];
            // With _use_mac true, host becomes read-only. With false, host is editable again.
            roa1.GetType().GetField(commonDefs.ReadOnlyField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(roa1, _use_mac);

            ReadOnlyAttribute roa2 = (ReadOnlyAttribute)pdc["MAC"].Attributes[typeof(ReadOnlyAttribute)];
            // MAC receives the opposite value, so after this call exactly one of host and MAC is
            // editable.
            roa2.GetType().GetField(commonDefs.ReadOnlyField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(roa2, !_use_mac);

            BrowsableAttribute nextgr = (BrowsableAttribute)pdc["next_group"].Attributes[typeof(BrowsableAttribute)];
            // next_group and previous_group share one flag and appear together only in
            // separate-skip mode.
            nextgr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(nextgr, _use_separate_skip);

            BrowsableAttribute prevgr = (BrowsableAttribute)pdc["previous_group"].Attributes[typeof(BrowsableAttribute)];
            prevgr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(prevgr, _use_separate_skip);

            BrowsableAttribute singlegr = (BrowsableAttribute)pdc["skip_group"].Attributes[typeof(BrowsableAttribute)];
            // skip_group receives the inverse flag, so after this call the grid lists either
            // skip_group or the next and previous pair.
            singlegr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(singlegr, !_use_separate_skip);
        }

        /// <summary>
        /// Writes the runtime view used by the server. Communication objects are written by list
        /// index and groups by their string form. Optional objects and groups are left out entirely
        /// when null, rather than written as empty.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            // The label is written first; the server form and the project form both use the
            // attribute names label, index, host, UDN, mac and use_mac.
            node.SetAttribute("label", _name);

            // _index is the player's own number, not a slot in comm_objects like the object
            // indexes written below.
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("host", _host);
            node.SetAttribute("UDN", _UDN);
            node.SetAttribute("mac", _mac);
            // "1" and "0" match updateNode, so the same test against "1" reads the flag from
            // either file.
            node.SetAttribute("use_mac", _use_mac ? "1" : "0");

            // _main_comm_object is dereferenced without a check. It must be assigned first, for
            // example by readMainCommObjFromXml, or this throws NullReferenceException.
            node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            // For objects made by generateCommunicationObjForStatus, _index is the object's slot
            // in the comm_objects list used on that call, so this list and that list must stay in
            // step.
            if(_start_stop_comm_obj != null)
                node.SetAttribute("start_stop_comm_obj", _start_stop_comm_obj._index.ToString());
            // Groups are written through ToString, the same text updateNode writes, so a group
            // appears identically in both files.
            if (_start_stop_fb_group != null)
                node.SetAttribute("start_stop_fb_group", _start_stop_fb_group.ToString());
            if (_is_in_group_fb_comm_obj != null)
                node.SetAttribute("is_in_group_fb_comm_obj", _is_in_group_fb_comm_obj._index.ToString());
            if (_start_stop_fb_comm_obj != null)
                node.SetAttribute("start_stop_fb_comm_obj", _start_stop_fb_comm_obj._index.ToString());

            // The mode flag is always written, but only the objects for the active mode follow it.
            // A skip object is therefore dropped while separate next and previous are in use, and
            // the reverse.
            node.SetAttribute("use_separate_skip", _use_separate_skip ? "1" : "0");
            // Example: with _use_separate_skip false and both _next_comm_obj and _skip_comm_obj
            // set, only skip_comm_obj is written and next_comm_obj is left out.
            if(_use_separate_skip)
            {
                if (_next_comm_obj != null)
                    node.SetAttribute("next_comm_obj", _next_comm_obj._index.ToString());
                if (_previous_comm_obj != null)
                    node.SetAttribute("previous_comm_obj", _previous_comm_obj._index.ToString());
            }
            else
            {
                if (_skip_comm_obj != null)
                    node.SetAttribute("skip_comm_obj", _skip_comm_obj._index.ToString());
            }

            // The line-in command object is written here, but its read group line_in_group is not,
            // because read groups are absent from this export.
            if (_line_in_comm_obj != null)
                node.SetAttribute("line_in_comm_obj", _line_in_comm_obj._index.ToString());
            if (_line_in_fb_group != null)
                node.SetAttribute("line_in_fb_group", _line_in_fb_group.ToString());

            // Written as "1" or "0". The readers treat only "1" as true.
            node.SetAttribute("change_group_volume_if_coordinator", _change_group_volume_if_coordinator ? "1" : "0");
            // The flag above is written even when no volume object or group is set, so the server
            // always sees a value.
            if (_volume_abs_comm_obj != null)
                node.SetAttribute("volume_abs_comm_obj", _volume_abs_comm_obj._index.ToString());
            if (_volume_abs_fb_group != null)
                node.SetAttribute("volume_abs_fb_group", _volume_abs_fb_group.ToString());

            if (_volume_move_comm_obj != null)
                node.SetAttribute("volume_move_comm_obj", _volume_move_comm_obj._index.ToString());
            // Step and move objects have no feedback of their own; the only volume feedback is the
            // absolute one.
            if (_volume_step_comm_obj != null)
                node.SetAttribute("volume_step_comm_obj", _volume_step_comm_obj._index.ToString());
            // volume_step is always written because init parses it without a fallback.
            node.SetAttribute("volume_step", _volume_step.ToString());

            // This status object is made by generateCommunicationObjForStatus, so it is non-null
            // only after that method was asked for "_volume_abs_fb_comm_obj".
            if (_volume_abs_fb_comm_obj != null)
                node.SetAttribute("volume_abs_fb_comm_obj", _volume_abs_fb_comm_obj._index.ToString());


            // Mute, shuffle and repeat follow the same three-part pattern: command object,
            // feedback group, then feedback object, each written only when set.
            if (_mute_comm_obj != null)
                node.SetAttribute("mute_comm_obj", _mute_comm_obj._index.ToString());
            if (_mute_fb_group != null)
                node.SetAttribute("mute_fb_group", _mute_fb_group.ToString());
            if (_mute_fb_comm_obj != null)
                node.SetAttribute("mute_fb_comm_obj", _mute_fb_comm_obj._index.ToString());

            if (_shuffle_play_comm_obj != null)
                node.SetAttribute("shuffle_play_comm_obj", _shuffle_play_comm_obj._index.ToString());
            if (_shuffle_play_fb_group != null)
                node.SetAttribute("shuffle_play_fb_group", _shuffle_play_fb_group.ToString());
            if (_shuffle_play_fb_comm_obj != null)
                node.SetAttribute("shuffle_play_fb_comm_obj", _shuffle_play_fb_comm_obj._index.ToString());

            if (_repeat_play_comm_obj != null)
                node.SetAttribute("repeat_play_comm_obj", _repeat_play_comm_obj._index.ToString());
            if (_repeat_play_fb_group != null)
                node.SetAttribute("repeat_play_fb_group", _repeat_play_fb_group.ToString());
            if (_repeat_play_fb_comm_obj != null)
                node.SetAttribute("repeat_play_fb_comm_obj", _repeat_play_fb_comm_obj._index.ToString());

            // The track groups were created by both constructors and by init, so they are non-null
            // here unless the grid set them to null.
            if (_track_title_group != null)
                node.SetAttribute("track_title_group", _track_title_group.ToString());
            if (_track_artist_group != null)
                node.SetAttribute("track_artist_group", _track_artist_group.ToString());
            if (_track_album_group != null)
                node.SetAttribute("track_album_group", _track_album_group.ToString());

            // The track objects come from generateCommunicationObjForStatus, which gives all of
            // them the BOOL type.
            if (_track_title_comm_obj != null)
                node.SetAttribute("track_title_comm_obj", _track_title_comm_obj._index.ToString());
            if (_track_artist_comm_obj != null)
                node.SetAttribute("track_artist_comm_obj", _track_artist_comm_obj._index.ToString());
            if (_track_album_comm_obj != null)
                node.SetAttribute("track_album_comm_obj", _track_album_comm_obj._index.ToString());
            // The cover URL has an object but no group in this class, so this attribute has no
            // group counterpart.
            if (_track_cover_url_comm_obj != null)
                node.SetAttribute("track_cover_url_comm_obj", _track_cover_url_comm_obj._index.ToString());

            if (_playlist_title_group != null)
                node.SetAttribute("playlist_title_group", _playlist_title_group.ToString());
            // Playlist selection has a command object and a feedback group, and its status object
            // is named playlist_fb_comm_obj, not playlist_select_fb_comm_obj.
            if (_playlist_select_comm_obj != null)
                node.SetAttribute("playlist_select_comm_obj", _playlist_select_comm_obj._index.ToString());
            if (_playlist_select_fb_group != null)
                node.SetAttribute("playlist_select_fb_group", _playlist_select_fb_group.ToString());
            if (_playlist_fb_comm_obj != null)
                node.SetAttribute("playlist_fb_comm_obj", _playlist_fb_comm_obj._index.ToString());

            // Only the object is written for favorites; favorite_select_group is a read group and
            // so is saved only by updateNode.
            if (_favorite_select_comm_obj != null)
                node.SetAttribute("favorite_select_comm_obj", _favorite_select_comm_obj._index.ToString());
        }          

        /// <summary>
        /// Writes the project file form. Every group attribute is always present, and a null group
        /// is written as an empty string, so init takes its "attribute present" branch for it.
        /// Communication objects are not written here.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            // Unlike updateNodeForServer, this form carries no main_comm_object, so
            // readMainCommObjFromXml on a node written here leaves _main_comm_object unchanged.
            node.SetAttribute("label", _name);

            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("host", _host);
            node.SetAttribute("UDN", _UDN);
            node.SetAttribute("mac", _mac);
            node.SetAttribute("use_mac", _use_mac ? "1" : "0");

            // A null group is written as "" and not left out, so after reloading it becomes a
            // group built from empty text and not the default group.
            node.SetAttribute("start_stop_group", _start_stop_group == null ? "" : _start_stop_group.ToString());
            node.SetAttribute("start_stop_fb_group", _start_stop_fb_group == null ? "" : _start_stop_fb_group.ToString());

            // All three skip groups are written in either mode, so switching use_separate_skip
            // after a reload brings back the groups of the other mode.
            node.SetAttribute("use_separate_skip", _use_separate_skip ? "1" : "0");
            node.SetAttribute("next_group", _next_group == null ? "" : _next_group.ToString());
            node.SetAttribute("previous_group", _previous_group == null ? "" : _previous_group.ToString());
            node.SetAttribute("skip_group", _skip_group == null ? "" : _skip_group.ToString());

            node.SetAttribute("line_in_group", _line_in_group == null ? "" : _line_in_group.ToString());
            node.SetAttribute("line_in_fb_group", _line_in_fb_group == null ? "" : _line_in_fb_group.ToString());

            // The flag is always written here, so init's reading of a missing attribute as false
            // applies only to nodes that come from somewhere else.
            node.SetAttribute("change_group_volume_if_coordinator", _change_group_volume_if_coordinator ? "1" : "0");
            node.SetAttribute("volume_abs_group", _volume_abs_group == null ? "" : _volume_abs_group.ToString());
            node.SetAttribute("volume_abs_fb_group", _volume_abs_fb_group == null ? "" : _volume_abs_fb_group.ToString());

            node.SetAttribute("volume_move_group", _volume_move_group == null ? "" : _volume_move_group.ToString());
            node.SetAttribute("volume_step_group", _volume_step_group == null ? "" : _volume_step_group.ToString());
            // Uses the same unsigned decimal text as the server export. The default step of 5
            // gives "5".
            node.SetAttribute("volume_step", _volume_step.ToString());

            // Each command group and feedback group pair is written next to each other, in the
            // same order as the grid's PropertyOrder numbers.
            node.SetAttribute("mute_group", _mute_group == null ? "" : _mute_group.ToString());
            node.SetAttribute("mute_fb_group", _mute_fb_group == null ? "" : _mute_fb_group.ToString());

            node.SetAttribute("shuffle_play_group", _shuffle_play_group == null ? "" : _shuffle_play_group.ToString());
            node.SetAttribute("shuffle_play_fb_group", _shuffle_play_fb_group == null ? "" : _shuffle_play_fb_group.ToString());

            node.SetAttribute("repeat_play_group", _repeat_play_group == null ? "" : _repeat_play_group.ToString());
            node.SetAttribute("repeat_play_fb_group", _repeat_play_fb_group == null ? "" : _repeat_play_fb_group.ToString());

            node.SetAttribute("track_title_group", _track_title_group == null ? "" : _track_title_group.ToString());
            node.SetAttribute("track_artist_group", _track_artist_group == null ? "" : _track_artist_group.ToString());
            node.SetAttribute("track_album_group", _track_album_group == null ? "" : _track_album_group.ToString());

            node.SetAttribute("playlist_title_group", _playlist_title_group == null ? "" : _playlist_title_group.ToString());
            node.SetAttribute("playlist_select_group", _playlist_select_group == null ? "" : _playlist_select_group.ToString());
            node.SetAttribute("playlist_select_fb_group", _playlist_select_fb_group == null ? "" : _playlist_select_fb_group.ToString());

            // Favorite is the last group written and the only one without a matching feedback
            // attribute.
            node.SetAttribute("favorite_select_group", _favorite_select_group == null ? "" : _favorite_select_group.ToString());
        }

        /// <summary>
        /// Reads only the main object's index. The CommunicationObject created here carries nothing
        /// but _index. When the attribute is absent or not an integer, the previous value, possibly
        /// null, is kept.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            // The cast throws InvalidCastException when the node is not an element, for example an
            // attribute or a text node.
            XmlElement objXml = (XmlElement)node;

            int temp;
            if (objXml.GetAttributeAsInt("main_comm_object", out temp, -1))
            {
                // A fresh object replaces any earlier one, so fields other than _index that the
                // earlier object held are lost.
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = temp;
            }
        }

        /// <summary>
        /// Rebuilds the player from a node written by updateNode. index and volume_step are
        /// required: GetAttribute returns an empty string when they are missing, and the parse then
        /// throws FormatException. Every group ends up non-null, because a missing attribute falls
        /// back to a default group.
        /// </summary>
        public void init(XmlNode node)
        {
            // Same element cast as in readMainCommObjFromXml; a non-element node throws before any
            // field changes.
            XmlElement objXml = (XmlElement)node;

            // GetAttribute returns an empty string for a missing attribute, so _name becomes ""
            // and not null.
            _name = objXml.GetAttribute("label");

            _index = Int32.Parse(objXml.GetAttribute("index"));
            // Missing host, UDN and mac give "", not null, so a reloaded player without a UDN has
            // a non-null _UDN, and the dialog's duplicate check compares UDNs and not hosts.
            _host = objXml.GetAttribute("host");
            _UDN = objXml.GetAttribute("UDN");
            _mac = objXml.GetAttribute("mac");
            // Any value other than "1", including a missing attribute, reads as false.
            _use_mac = (objXml.GetAttribute("use_mac") == "1");

            // Attributes[...] tests whether the attribute exists, which GetAttribute cannot do,
            // since it returns "" both for a missing attribute and for an empty one.
            if (objXml.Attributes["start_stop_group"] != null)
                _start_stop_group = new KnxReadGroup(true, objXml.GetAttribute("start_stop_group"), null, null);
            else
                _start_stop_group = new KnxReadGroup(true);

            if (objXml.Attributes["start_stop_fb_group"] != null)
                _start_stop_fb_group = new KnxWriteGroup(true, objXml.GetAttribute("start_stop_fb_group"), null);
            else
                _start_stop_fb_group = new KnxWriteGroup(true);

            // Fields are assigned directly and not through the properties, so updateProperties
            // does not run during init; the grid flags keep their last state until use_mac or
            // use_separate_skip is set through its property.
            _use_separate_skip = (objXml.GetAttribute("use_separate_skip") == "1");

            if (objXml.Attributes["next_group"] != null)
                _next_group = new KnxReadGroup(true, objXml.GetAttribute("next_group"), null, null);
            else
                _next_group = new KnxReadGroup(true);

            if (objXml.Attributes["previous_group"] != null)
                _previous_group = new KnxReadGroup(true, objXml.GetAttribute("previous_group"), null, null);
            else
                _previous_group = new KnxReadGroup(true);

            // skip_group is restored whatever the mode, matching updateNode, which saves all three
            // skip groups.
            if (objXml.Attributes["skip_group"] != null)
                _skip_group = new KnxReadGroup(true, objXml.GetAttribute("skip_group"), null, null);
            else
                _skip_group = new KnxReadGroup(true);

            if (objXml.Attributes["line_in_group"] != null)
                _line_in_group = new KnxReadGroup(true, objXml.GetAttribute("line_in_group"), null, null);
            else
                _line_in_group = new KnxReadGroup(true);

            if (objXml.Attributes["line_in_fb_group"] != null)
                _line_in_fb_group = new KnxWriteGroup(true, objXml.GetAttribute("line_in_fb_group"), null);
            else
                _line_in_fb_group = new KnxWriteGroup(true);

            // A missing attribute reads as false here, not as the field default of true.
            _change_group_volume_if_coordinator = objXml.GetAttribute("change_group_volume_if_coordinator") == "1";

            // Every group from here on follows one pattern: the saved text if the attribute
            // exists, else a default group, so none is left null.
            if (objXml.Attributes["volume_abs_group"] != null)
                _volume_abs_group = new KnxReadGroup(true, objXml.GetAttribute("volume_abs_group"), null, null);
            else
                _volume_abs_group = new KnxReadGroup(true);

            if (objXml.Attributes["volume_abs_fb_group"] != null)
                _volume_abs_fb_group = new KnxWriteGroup(true, objXml.GetAttribute("volume_abs_fb_group"), null);
            else
                _volume_abs_fb_group = new KnxWriteGroup(true);

            if (objXml.Attributes["volume_move_group"] != null)
                _volume_move_group = new KnxReadGroup(true, objXml.GetAttribute("volume_move_group"), null, null);
            else
                _volume_move_group = new KnxReadGroup(true);

            if (objXml.Attributes["volume_step_group"] != null)
                _volume_step_group = new KnxReadGroup(true, objXml.GetAttribute("volume_step_group"), null, null);
            else
                _volume_step_group = new KnxReadGroup(true);
            // UInt32.Parse also rejects negative text, so a step such as "-5" throws
            // OverflowException.
            _volume_step = UInt32.Parse(objXml.GetAttribute("volume_step"));

            // The volume_step parse above comes before these groups, so a bad step aborts init and
            // leaves mute and the later groups unread.
            if (objXml.Attributes["mute_group"] != null)
                _mute_group = new KnxReadGroup(true, objXml.GetAttribute("mute_group"), null, null);
            else
                _mute_group = new KnxReadGroup(true);

            if (objXml.Attributes["mute_fb_group"] != null)
                _mute_fb_group = new KnxWriteGroup(true, objXml.GetAttribute("mute_fb_group"), null);
            else
                _mute_fb_group = new KnxWriteGroup(true);

            if (objXml.Attributes["shuffle_play_group"] != null)
                _shuffle_play_group = new KnxReadGroup(true, objXml.GetAttribute("shuffle_play_group"), null, null);
            else
                _shuffle_play_group = new KnxReadGroup(true);

            if (objXml.Attributes["shuffle_play_fb_group"] != null)
                _shuffle_play_fb_group = new KnxWriteGroup(true, objXml.GetAttribute("shuffle_play_fb_group"), null);
            else
                _shuffle_play_fb_group = new KnxWriteGroup(true);

            if (objXml.Attributes["repeat_play_group"] != null)
                _repeat_play_group = new KnxReadGroup(true, objXml.GetAttribute("repeat_play_group"), null, null);
            else
                _repeat_play_group = new KnxReadGroup(true);

            if (objXml.Attributes["repeat_play_fb_group"] != null)
                _repeat_play_fb_group = new KnxWriteGroup(true, objXml.GetAttribute("repeat_play_fb_group"), null);
            else
                _repeat_play_fb_group = new KnxWriteGroup(true);

            // The track groups are rebuilt as write groups to match their fields; a read group
            // form here would not compile against the field type.
            if (objXml.Attributes["track_title_group"] != null)
                _track_title_group = new KnxWriteGroup(true, objXml.GetAttribute("track_title_group"), null);
            else
                _track_title_group = new KnxWriteGroup(true);

            if (objXml.Attributes["track_artist_group"] != null)
                _track_artist_group = new KnxWriteGroup(true, objXml.GetAttribute("track_artist_group"), null);
            else
                _track_artist_group = new KnxWriteGroup(true);

            if (objXml.Attributes["track_album_group"] != null)
                _track_album_group = new KnxWriteGroup(true, objXml.GetAttribute("track_album_group"), null);
            else
                _track_album_group = new KnxWriteGroup(true);

            if (objXml.Attributes["playlist_title_group"] != null)
                _playlist_title_group = new KnxWriteGroup(true, objXml.GetAttribute("playlist_title_group"), null);
            else
                _playlist_title_group = new KnxWriteGroup(true);

            if (objXml.Attributes["playlist_select_group"] != null)
                _playlist_select_group = new KnxReadGroup(true, objXml.GetAttribute("playlist_select_group"), null, null);
            else
                _playlist_select_group = new KnxReadGroup(true);

            if (objXml.Attributes["playlist_select_fb_group"] != null)
                _playlist_select_fb_group = new KnxWriteGroup(true, objXml.GetAttribute("playlist_select_fb_group"), null);
            else
                _playlist_select_fb_group = new KnxWriteGroup(true);

            // After this last branch every group field holds an object, matching the parameterless
            // constructor.
            if (objXml.Attributes["favorite_select_group"] != null)
                _favorite_select_group = new KnxReadGroup(true, objXml.GetAttribute("favorite_select_group"), null, null);
            else
                _favorite_select_group = new KnxReadGroup(true);
        }    

        /// <summary>
        /// Returns the status object named by comm_obj_name, creating it on the first call only.
        /// Its _index is the position ArrayList.Add returns, so the value equals its slot in
        /// comm_objects. Later calls return the same instance without adding it again, which keeps
        /// indexes stable across repeated exports. An unknown name returns null and adds nothing.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Names are matched case-sensitively and include the leading underscore, so
            // "mute_fb_comm_obj" without it falls to default and returns null.
            switch(comm_obj_name)
            {
                // Only status objects are listed. Command object names such as
                // "_start_stop_comm_obj" fall to default, and nothing in this class creates those
                // objects.
                case "_is_in_group_fb_comm_obj": 
                    if(_is_in_group_fb_comm_obj == null)
                    {
                        _is_in_group_fb_comm_obj = new CommunicationObject();
                        // Every status object created in this method is given the BOOLEAN type.
                        _is_in_group_fb_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        // The object is stored in the field before returning, so a second request
                        // for the same name finds it non-null.
                        _is_in_group_fb_comm_obj._index = comm_objects.Add(_is_in_group_fb_comm_obj);
                    }
                    return _is_in_group_fb_comm_obj;
                // Each case repeats the same create-once pattern; only the field differs.
                case "_start_stop_fb_comm_obj": 
                    if(_start_stop_fb_comm_obj == null)
                    {
                        _start_stop_fb_comm_obj = new CommunicationObject();
                        _start_stop_fb_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _start_stop_fb_comm_obj._index = comm_objects.Add(_start_stop_fb_comm_obj);
                    }
                    return _start_stop_fb_comm_obj;
                case "_volume_abs_fb_comm_obj":
                    if (_volume_abs_fb_comm_obj == null)
                    {
                        _volume_abs_fb_comm_obj = new CommunicationObject();
                        _volume_abs_fb_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _volume_abs_fb_comm_obj._index = comm_objects.Add(_volume_abs_fb_comm_obj);
                    }
                    return _volume_abs_fb_comm_obj;

                case "_mute_fb_comm_obj":
                    // Example: if comm_objects already holds 4 items, the first call adds the mute
                    // object at slot 4 and sets _index to 4; a second call returns it and the list
                    // stays at 5.
                    if (_mute_fb_comm_obj == null)
                    {
                        _mute_fb_comm_obj = new CommunicationObject();
                        _mute_fb_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        // Once created, the object is not added to any later list passed in, so
                        // its _index keeps referring to the list used on the first call.
                        _mute_fb_comm_obj._index = comm_objects.Add(_mute_fb_comm_obj);
                    }
                    return _mute_fb_comm_obj;
                case "_shuffle_play_fb_comm_obj":
                    if (_shuffle_play_fb_comm_obj == null)
                    {
                        _shuffle_play_fb_comm_obj = new CommunicationObject();
                        _shuffle_play_fb_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _shuffle_play_fb_comm_obj._index = comm_objects.Add(_shuffle_play_fb_comm_obj);
                    }
                    return _shuffle_play_fb_comm_obj;
                case "_repeat_play_fb_comm_obj":
                    if (_repeat_play_fb_comm_obj == null)
                    {
                        _repeat_play_fb_comm_obj = new CommunicationObject();
                        _repeat_play_fb_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _repeat_play_fb_comm_obj._index = comm_objects.Add(_repeat_play_fb_comm_obj);
                    }
                    return _repeat_play_fb_comm_obj;

                case "_track_title_comm_obj":
                    if (_track_title_comm_obj == null)
                    {
                        _track_title_comm_obj = new CommunicationObject();
                        _track_title_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _track_title_comm_obj._index = comm_objects.Add(_track_title_comm_obj);
                    }
                    return _track_title_comm_obj;
                case "_track_artist_comm_obj":
                    if (_track_artist_comm_obj == null)
                    {
                        _track_artist_comm_obj = new CommunicationObject();
                        _track_artist_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _track_artist_comm_obj._index = comm_objects.Add(_track_artist_comm_obj);
                    }
                    return _track_artist_comm_obj;
                case "_track_album_comm_obj":
                    if (_track_album_comm_obj == null)
                    {
                        _track_album_comm_obj = new CommunicationObject();
                        _track_album_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _track_album_comm_obj._index = comm_objects.Add(_track_album_comm_obj);
                    }
                    return _track_album_comm_obj;
                // The cover URL object is created here even though no group for it exists in this
                // class.
                case "_track_cover_url_comm_obj":
                    if (_track_cover_url_comm_obj == null)
                    {
                        _track_cover_url_comm_obj = new CommunicationObject();
                        _track_cover_url_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _track_cover_url_comm_obj._index = comm_objects.Add(_track_cover_url_comm_obj);
                    }
                    return _track_cover_url_comm_obj;

                case "_playlist_fb_comm_obj":
                    if (_playlist_fb_comm_obj == null)
                    {
                        _playlist_fb_comm_obj = new CommunicationObject();
                        _playlist_fb_comm_obj._type = CommunicationObject.ObjType.BOOL;
                        _playlist_fb_comm_obj._index = comm_objects.Add(_playlist_fb_comm_obj);
                    }
                    return _playlist_fb_comm_obj;

                // A null result tells the caller the name is not a status object of this player;
                // comm_objects is untouched.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Looks up "object_description" in the resources named after this type's namespace and
        /// name. Any exception gives an empty string. A missing key gives null, because
        /// ResourceManager.GetString returns null without throwing.
        /// </summary>
        public string getDescription()
        {
            // Read description
            try
            {
                // The base name is built from GetType, so a subclass reads its own resource set
                // and not this one.
                ResourceManager rm = new ResourceManager((GetType().Namespace + ".Resources." + GetType().Name), Assembly.GetExecutingAssembly());
                // GetString looks the key up for the current UI culture and falls back to the
                // neutral resources.
                return rm.GetString("object_description");
            }
            catch
            {
                // The bare catch also covers a missing resource set, which ResourceManager reports
                // by throwing when GetString runs.
                return System.String.Empty;
            }
        }

        /// <summary>
        /// The property only has a setter, so the owner can be assigned but not read through it.
        /// Clone uses it to carry the owner over.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(1000)]
        [IgnoreGridView]
        public SysSonosManager parent
        {
            // Setting parent does not register the player with the manager; it only stores the
            // reference in _parent.
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// The PropertyOrder numbers give the grid order: name at 50, addressing at 100 to 103,
        /// start/stop and skip at 110 to 115, volume at 120 to 125, mute, shuffle, repeat and line
        /// in at 130 to 137, track at 140s, playlist at 150s, favorite at 160.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        public string name
        {
            get { return _name; }
            set {
                // No check is made, so null or empty names are stored; updateNode writes the value
                // as label.
                _name = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; the value reaches the file through updateNode and comes back
        /// through init's required Int32.Parse.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(2)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// RefreshProperties.All makes the grid reread all descriptors after the change, so the
        /// read-only switch made by updateProperties shows up at once.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(100)]
        public bool use_mac
        {
            get { return _use_mac; }
            set
            {
                _use_mac = value;
                // Must run after the field is assigned, because updateProperties reads _use_mac.
                updateProperties();
            }
        }

        /// <summary>
        /// Declared editable, but updateProperties makes it read-only while _use_mac is true. The
        /// text is stored as entered, without any format check.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(101)]
        public string host
        {
            get { return _host; }
            set {
                _host = value;
            }
        }

        /// <summary>
        /// Declared read-only, so MAC stays locked until updateProperties runs with _use_mac true.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        [GlobalizedPropertyGrid.PropertyOrder(102)]
        public string MAC
        {
            // After a valid set, the getter returns the dash-joined form whatever separator was
            // typed.
            get { return _mac; }
            // Accepts six parts separated by ':', '-' or spaces, and rebuilds both _mac and _UDN
            // from them. For "00:0E:58:AA:BB:CC", _mac becomes "00-0E-58-AA-BB-CC" and _UDN
            // becomes "RINCON_000E58AABBCC01400". Any other count of parts, including null or
            // empty input, leaves both fields unchanged, and no error is raised.
            set {
                // Check if correct value is there!
                if (value == null)
                    value = "";
                // Split
                string[] splitMAC = value.Split(new string[] { ":", "-", " " }, StringSplitOptions.RemoveEmptyEntries);

                // Empty parts are removed before counting, so repeated separators such as "00::0E"
                // do not add to the count.
                if (splitMAC.Length == 6)
                {
                    // _mac and _UDN are rebuilt from scratch, so none of the old value survives a
                    // valid set.
                    _mac = "";
                    _UDN = "RINCON_";
                    // Parts keep their case and length. "aa:bb:cc:dd:ee:ff" gives
                    // "RINCON_aabbccddeeff01400", which the case-sensitive duplicate check treats
                    // as different from the upper-case form, and "1:2:3:4:5:6" is accepted as is.
                    for (int i = 0; i < 6; i++)
                    {
                        _mac += (splitMAC[i] + "-");
                        _UDN += splitMAC[i];
                    }
                    // Removes the trailing '-' left by the loop.
                    _mac = _mac.Substring(0, _mac.Length - 1);
                    // The same fixed suffix is appended for every MAC.
                    _UDN += "01400";
                }
            }
        }

        /// <summary>
        /// The grid always shows the UDN read-only, because updateProperties never changes its
        /// flag. Only this setter and the MAC setter change it.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        [GlobalizedPropertyGrid.PropertyOrder(103)]
        public string UDN
        {
            get { return _UDN; }
            set { _UDN = value; }
        }


        /// <summary>
        /// Group properties pair KnxGroupEditor with KnxGroupAddressConverter, so a group can be
        /// picked in a dialog or typed as text in the grid.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(110)]
        [ReadOnly(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup start_stop_group
        {
            get { return _start_stop_group; }
            set {
                _start_stop_group = value;
            }
        }

        /// <summary>
        /// Setting a feedback group to null removes its attribute from the server export, and
        /// updateNode then writes it as "".
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(111)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup start_stop_fb_group
        {
            get { return _start_stop_fb_group; }
            set {
                _start_stop_fb_group = value;
            }
        }


        /// <summary>
        /// The setter calls updateProperties, so switching the mode also re-applies the host and
        /// MAC read-only flags from _use_mac.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(112)]
        [ReadOnly(false)]
        public bool use_separate_skip
        {
            get { return _use_separate_skip; }
            set
            {
                _use_separate_skip = value;
                // Must follow the assignment, because updateProperties reads _use_separate_skip to
                // choose which skip groups the grid shows.
                updateProperties();
            }
        }

        /// <summary>
        /// Shown only in separate-skip mode after updateProperties has run; before that the grid
        /// lists all three skip groups.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(113)]
        [ReadOnly(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup next_group
        {
            get { return _next_group; }
            set {
                _next_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(114)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup previous_group
        {
            get { return _previous_group; }
            set {
                _previous_group = value;
            }
        }
        /// <summary>
        /// Shown only when separate skip is off; its group is still saved by updateNode in both
        /// modes.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(115)]        
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup skip_group
        {
            get { return _skip_group; }
            set {
                _skip_group = value;
            }
        }


        /// <summary>
        /// Absolute volume is the only volume command with a feedback group, volume_abs_fb_group
        /// below it.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(120)]
        [ReadOnly(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup volume_abs_group
        {
            get { return _volume_abs_group; }
            set {
                _volume_abs_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(121)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup volume_abs_fb_group
        {
            get { return _volume_abs_fb_group; }
            set {
                _volume_abs_fb_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(122)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup volume_move_group
        {
            get { return _volume_move_group; }
            set {
                _volume_move_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(123)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup volume_step_group
        {
            get { return _volume_step_group; }
            set {
                _volume_step_group = value;
            }
        }
        /// <summary>
        /// Stored as uint, so the range is 0 to 4294967295 and 0 is accepted. The same unsigned
        /// text is written by both export methods.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(124)]
        public uint volume_step
        {
            get { return _volume_step; }
            set { _volume_step = value; }
        }

        /// <summary>
        /// Without a RefreshProperties attribute, changing this flag does not make the grid reread
        /// its descriptors.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(125)]
        public bool change_group_volume_if_coordinator
        {
            get { return _change_group_volume_if_coordinator; }
            set { _change_group_volume_if_coordinator = value; }
        }


        /// <summary>
        /// Mute, shuffle and repeat each have a read group for commands and a write group for
        /// feedback, shown in pairs.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(130)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mute_group
        {
            get { return _mute_group; }
            set {
                _mute_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(131)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mute_fb_group
        {
            get { return _mute_fb_group; }
            set {
                _mute_fb_group = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(132)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup shuffle_play_group
        {
            get { return _shuffle_play_group; }
            set {
                _shuffle_play_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(133)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup shuffle_play_fb_group
        {
            get { return _shuffle_play_fb_group; }
            set {
                _shuffle_play_fb_group = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(134)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup repeat_play_group
        {
            get { return _repeat_play_group; }
            set {
                _repeat_play_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(135)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup repeat_play_fb_group
        {
            get { return _repeat_play_fb_group; }
            set {
                _repeat_play_fb_group = value;
            }
        }

        /// <summary>
        /// Line in sits at 136 and 137, after repeat, although the XML writers place it before
        /// volume.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(136)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup line_in_group
        {
            get { return _line_in_group; }
            set {
                _line_in_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(137)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup line_in_fb_group
        {
            get { return _line_in_fb_group; }
            set {
                _line_in_fb_group = value;
            }
        }


        /// <summary>
        /// The track groups are write groups only; nothing in this class reads commands from them.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(140)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup track_title_group
        {
            get { return _track_title_group; }
            set {
                _track_title_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(141)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup track_artist_group
        {
            get { return _track_artist_group; }
            set {
                _track_artist_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(142)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup track_album_group
        {
            get { return _track_album_group; }
            set {
                _track_album_group = value;
            }
        }


        /// <summary>
        /// The playlist title is written to the bus like the track fields, while playlist selection
        /// uses a read and write pair below.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(150)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup playlist_title_group
        {
            get { return _playlist_title_group; }
            set {
                _playlist_title_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(151)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup playlist_select_group
        {
            get { return _playlist_select_group; }
            set {
                _playlist_select_group = value;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(152)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup playlist_select_fb_group
        {
            get { return _playlist_select_fb_group; }
            set {
                _playlist_select_fb_group = value;
            }
        }

        /// <summary>
        /// Favorite selection is the only feature with a command group and no feedback group or
        /// status object.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(160)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup favorite_select_group
        {
            get { return _favorite_select_group; }
            set {
                _favorite_select_group = value;
            }
        }

        /// <summary>
        /// base.Clone is followed by an explicit copy of the owner. The clone then points at the
        /// same SysSonosManager as this player.
        /// </summary>
        public SysSonosPlayerExt Clone()
        {
            // The cast requires base.Clone to return an instance of this type, or it throws
            // InvalidCastException.
            SysSonosPlayerExt clonedObject = (SysSonosPlayerExt)base.Clone();
            // Assigned through the setter, which is write-only, because _parent has no getter to
            // read it back.
            clonedObject.parent = _parent;
            return clonedObject;
        }

        /// <summary>
        /// Set by the grid, by init, or by the caller. It is the number written as "index" in both
        /// XML forms.
        /// </summary>
        private int _index;
        /// <summary>
        /// Holds the label written as "label"; it stays null after the dialog constructor unless
        /// something assigns it.
        /// </summary>
        private string _name;
        /// <summary>
        /// Fields marked JsonIgnore are left out of Newtonsoft.Json output. The fields without the
        /// mark, such as _change_group_volume_if_coordinator and the communication objects, are
        /// serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public String _host;
        [Newtonsoft.Json.JsonIgnore]
        public string _UDN;
        [Newtonsoft.Json.JsonIgnore]
        public string _mac;
        [Newtonsoft.Json.JsonIgnore]
        public bool _use_mac;

        bool _use_KNX;

        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _start_stop_group;
        /// <summary>
        /// This one group field is private, unlike its neighbours, so other classes reach it only
        /// through start_stop_fb_group.
        /// </summary>
        KnxWriteGroup _start_stop_fb_group;

        /// <summary>
        /// Shared by updateProperties, updateNodeForServer and init; it decides which skip groups
        /// the grid shows and which skip objects are exported.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool _use_separate_skip;
        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _next_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _previous_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _skip_group;

        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _line_in_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _line_in_fb_group;

        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _volume_abs_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _volume_abs_fb_group;
        /// <summary>
        /// Defaults to true for players created in code. init overrides it with false when the
        /// attribute is missing.
        /// </summary>
        public bool _change_group_volume_if_coordinator = true;
        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _volume_move_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _volume_step_group;
        /// <summary>
        /// Default step used until init or the grid sets another. It is written out and read back
        /// as an unsigned integer.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public uint _volume_step = 5;


        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _mute_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _mute_fb_group;

        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _shuffle_play_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _shuffle_play_fb_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _repeat_play_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _repeat_play_fb_group;

        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _track_title_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _track_artist_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _track_album_group;

        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _playlist_title_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _playlist_select_group;
        [Newtonsoft.Json.JsonIgnore]
        public KnxWriteGroup _playlist_select_fb_group;

        [Newtonsoft.Json.JsonIgnore]
        public KnxReadGroup _favorite_select_group;




        /// <summary>
        /// Set from XML by index only, or by the caller. updateNodeForServer requires it to be
        /// non-null.
        /// </summary>
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// The status objects are created lazily by generateCommunicationObjForStatus and keep
        /// their list index for later exports.
        /// </summary>
        public CommunicationObject _is_in_group_fb_comm_obj;

        /// <summary>
        /// The command objects are only read in this class, by updateNodeForServer, which writes
        /// each one that is non-null.
        /// </summary>
        public CommunicationObject _start_stop_comm_obj;
        public CommunicationObject _start_stop_fb_comm_obj;

        public CommunicationObject _next_comm_obj;
        public CommunicationObject _previous_comm_obj;
        /// <summary>
        /// Exported only when separate skip is off; _next_comm_obj and _previous_comm_obj are
        /// exported only when it is on.
        /// </summary>
        public CommunicationObject _skip_comm_obj;

        public CommunicationObject _line_in_comm_obj;

        public CommunicationObject _volume_abs_comm_obj;
        public CommunicationObject _volume_abs_fb_comm_obj;
        public CommunicationObject _volume_move_comm_obj;
        public CommunicationObject _volume_step_comm_obj;

        public CommunicationObject _mute_comm_obj;
        public CommunicationObject _mute_fb_comm_obj;
        public CommunicationObject _shuffle_play_comm_obj;
        public CommunicationObject _shuffle_play_fb_comm_obj;
        public CommunicationObject _repeat_play_comm_obj;
        public CommunicationObject _repeat_play_fb_comm_obj;

        public CommunicationObject _track_title_comm_obj;
        public CommunicationObject _track_artist_comm_obj;
        public CommunicationObject _track_album_comm_obj;
        /// <summary>
        /// Made on request by generateCommunicationObjForStatus like the other track objects, and
        /// exported without a group.
        /// </summary>
        public CommunicationObject _track_cover_url_comm_obj;

        public CommunicationObject _playlist_select_comm_obj;
        public CommunicationObject _playlist_fb_comm_obj;
        /// <summary>
        /// The only favorite object. It is exported by index when set, and
        /// generateCommunicationObjForStatus never creates it.
        /// </summary>
        public CommunicationObject _favorite_select_comm_obj;


        /// <summary>
        /// The owner, assigned through parent and copied by Clone; no shown method reads it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public SysSonosManager _parent;
    }
}
