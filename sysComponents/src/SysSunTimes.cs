/*
 * Defines a configuration object that writes sun-related values to four KNX write groups and runs
 * actions keyed to SysSunTimesEvents, with an optional list of calendar actions and an optional
 * KNX group for the next calendar event. `init` builds the fields, the group objects and both
 * action lists from an XML node. The property setters write each change straight back to
 * `my_node`, so that node stays in step with the in-memory state. `generateCommunicationObjPost`
 * rewrites the action children of a target node for the server and adds the site coordinates.
 * `HasKNXGroup` reports whether a group address is used, and `ContainsOldCommand` and
 * `MigrateOldCommands` work as a pair that rewrites start-command codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Globalization;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using System.ComponentModel;
using System.Xml;
using System.Reflection;

namespace sysComponents
{
    /// <summary>
    /// Holds one sun-times component. Its two action lists own their items, and each item points
    /// back to this object through `parent`.
    /// </summary>
    [UIComponentPriority(2, 201, 1, true, true)]
    public class SysSunTimes : SysGenericObj
    {
        /// <summary>
        /// This is the same list that the `actions` property returns; assigning that property
        /// replaces this reference and does not copy the list.
        /// </summary>
        public List<SysSunTimesAction> _actions;
        KnxWriteGroup _sunrise_time_group;
        KnxWriteGroup _sunset_time_group;
        KnxWriteGroup _sun_azimuth_group;
        KnxWriteGroup _sun_elevation_group;
        /// <summary>
        /// Controls whether the calendar actions are written out for the server and whether the
        /// calendar-related properties are shown in the editor.
        /// </summary>
        bool _enable_rel_cal;
        SysRelCalendarType _cal_type;
        SysMuslimCalendarType _muslim_cal_type;
        /// <summary>
        /// This field has no initializer, so when the XML lacks `muslim_asr_juristic_method` it
        /// keeps the zero value of its enum.
        /// </summary>
        SysMuslimAsrJuristicMethod _muslim_asr_juristic_method;
        /// <summary>
        /// This initializer remains in effect when the XML has no `muslim_high_lat_adj_method`
        /// attribute, because `init` only overwrites the field when the attribute exists.
        /// </summary>
        SysMuslimHighLatitudeAdjustmentMethod _muslim_high_lat_adj_method = SysMuslimHighLatitudeAdjustmentMethod.AngleBased;
        List<SysCalendarAction> _cal_actions;
        /// <summary>
        /// Shown in the editor only when the calendar is enabled and its type is Muslim; it also
        /// decides whether the next-event group is visible.
        /// </summary>
        bool _send_next_event_on_KNX;
        KnxWriteGroup _next_event_time_KNX_group;

        /// <summary>
        /// Both lists are created here, so `init`, `HasKNXGroup` and
        /// `updateAfterSystemLoadFinished` can iterate them without a null check even when the XML
        /// has no action sections.
        /// </summary>
        public SysSunTimes()
        {
            _actions = new List<SysSunTimesAction>();
            _cal_actions = new List<SysCalendarAction>();
        }

        /// <summary>
        /// Reads every setting from the component's XML node. A missing attribute falls back to a
        /// default value, but any numeric attribute that is present must parse as an integer, or
        /// `int.Parse` throws and the load stops partway.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // When the attribute is absent, the constructor without an address still yields a
            // non-null group, so the later null checks in `HasKNXGroup` do not skip it. The same
            // pattern repeats for the other three groups and the next-event group.
            if (XmlCfg.Attributes["sunrise_time_group"] != null)
            {
               _sunrise_time_group = new KnxWriteGroup(true, XmlCfg.Attributes["sunrise_time_group"].Value);
            }
            else
            {
               _sunrise_time_group = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["sunset_time_group"] != null)
            {
               _sunset_time_group = new KnxWriteGroup(true, XmlCfg.Attributes["sunset_time_group"].Value);
            }
            else
            {
               _sunset_time_group = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["sun_azimuth_group"] != null)
            {
               _sun_azimuth_group = new KnxWriteGroup(true, XmlCfg.Attributes["sun_azimuth_group"].Value);
            }
            else
            {
               _sun_azimuth_group = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["sun_elevation_group"] != null)
            {
                _sun_elevation_group = new KnxWriteGroup(true, XmlCfg.Attributes["sun_elevation_group"].Value);
            }
            else
            {
               _sun_elevation_group = new KnxWriteGroup(true);
            }
            // The indexer returns the first child element named `actions`, or null when there is
            // none, in which case the list stays empty.
            XmlNode xml_actions = XmlCfg["actions"];
            if (xml_actions != null)
            {
                // read actions
                foreach (XmlNode action in xml_actions.ChildNodes)
                {
                    // Only elements named `action` become actions; comments, text nodes and
                    // elements with other names are skipped silently.
                    if (action.Name == "action")
                    {
                        SysSunTimesAction new_action = new SysSunTimesAction();
                        // The parent is set before `init`, so the action already has its
                        // back-reference while it reads its own node.
                        new_action.parent = this;
                        new_action.init(action);
                        _actions.Add(new_action);
                    }
                }
            }
            _enable_rel_cal = false;
            if (XmlCfg.Attributes["rel_calendar"] != null)
            {
                // The value counts as enabled for "1" or for "true" in any letter case; any other
                // value, including "0", leaves it disabled.
                _enable_rel_cal = (XmlCfg.Attributes["rel_calendar"].Value == "1" ||
                            XmlCfg.Attributes["rel_calendar"].Value.ToLower() == "true");
            }
            _cal_type = SysRelCalendarType.Catholic;
            if (XmlCfg.Attributes["cal_type"] != null)
            {
                // Casting the parsed integer to the enum does not check that it names a defined
                // member, so an out-of-range number is stored as it is.
                _cal_type = (SysRelCalendarType)int.Parse(XmlCfg.Attributes["cal_type"].Value);
            }
            _muslim_cal_type = SysMuslimCalendarType.MWL;
            XmlAttribute attr = XmlCfg.Attributes["muslim_cal_type"];
            if (attr != null)
            {
                _muslim_cal_type = (SysMuslimCalendarType)int.Parse(attr.Value);
            }
            attr = XmlCfg.Attributes["muslim_asr_juristic_method"];
            if (attr != null)
            {
                _muslim_asr_juristic_method = (SysMuslimAsrJuristicMethod)int.Parse(attr.Value);
            }
            attr = XmlCfg.Attributes["muslim_high_lat_adj_method"];
            if (attr != null)
            {
                _muslim_high_lat_adj_method = (SysMuslimHighLatitudeAdjustmentMethod)int.Parse(attr.Value);
            }
            attr = XmlCfg.Attributes["send_next_event_on_KNX"];
            if (attr != null)
            {
                // Only the exact strings "1" and "True" turn this on. The property setter writes
                // "1" or "0", so a value saved by this class reads back unchanged.
                _send_next_event_on_KNX = (attr.Value == "1" || attr.Value == "True");
            }
            else
            {
                _send_next_event_on_KNX = false;
            }
            attr = XmlCfg.Attributes["next_event_time_KNX_group"];
            if (attr != null)
            {
               _next_event_time_KNX_group = new KnxWriteGroup(true, attr.Value);
            }
            else
            {
               _next_event_time_KNX_group = new KnxWriteGroup(true);
            }
            XmlNode xml_cal_actions = XmlCfg["cal_actions"];
            if (xml_cal_actions != null)
            {
                // read actions
                foreach (XmlNode action in xml_cal_actions.ChildNodes)
                {
                    // Calendar actions are read the same way as the sun actions, but only elements
                    // named `cal_action` are accepted.
                    if (action.Name == "cal_action")
                    {
                        SysCalendarAction new_action = new SysCalendarAction();
                        new_action.parent = this;
                        new_action.init(action);
                        _cal_actions.Add(new_action);
                    }
                }
            }

            generateStatusAndCommandsAfterInit();
            // Runs last because it reads `_enable_rel_cal`, `_cal_type` and
            // `_send_next_event_on_KNX`, and those must already hold the loaded values.
            this.updatePropertyEditorWhenSelected();

        }
        /// <summary>
        /// Returns true as soon as any source uses the given address. The sources are checked in
        /// this order: sun-action start commands, calendar-action date groups, time groups and
        /// commands, the next-event group, then the four sun-value groups. It returns false only
        /// after all of them miss.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // search in the actions
            if (actions != null)
            {
                foreach (SysSunTimesAction action in actions)
                {
                    if (action.start_command != null)
                    {
                        // The comparison uses the exact runtime type, so a command whose parent is
                        // a subclass of `SysComp` is not checked against the address.
                        if (action.start_command.parent.GetType() == typeof(SysComp))
                        {
                            if (((SysComp)action.start_command.parent).MatchKnxCommand(action.start_command.command_code, action.start_parameters, knxGroup))
                                return true;
                        }
                    } 
                }
            }
            // The next-event group is checked further down whether or not `send_next_event_on_KNX`
            // is set, so an address kept there still counts as used.
            if (cal_actions != null)
            {
                foreach (SysCalendarAction action in cal_actions)
                {
                    if (action.event_date_KNX_group != null)
                    {
                        if (action.event_date_KNX_group.hasKNXGroup(knxGroup))
                            return true;
                    }
                    if (action.event_time_KNX_group != null)
                    {
                        if (action.event_time_KNX_group.hasKNXGroup(knxGroup))
                            return true;
                    }
                    if (action.start_command != null)
                    {
                        if (action.start_command.parent.GetType() == typeof(SysComp))
                        {
                            if (((SysComp)action.start_command.parent).MatchKnxCommand(action.start_command.command_code, action.start_parameters, knxGroup))
                                return true;
                        }
                    } 
                }
            }
            if (next_event_time_KNX_group != null)
            {
                if (next_event_time_KNX_group.hasKNXGroup(knxGroup))
                    return true;
            }
            if (_sunrise_time_group != null)
            {
               if (_sunrise_time_group.hasKNXGroup(knxGroup))
                   return true;
            }
            if (_sunset_time_group != null)
            {
               if (_sunset_time_group.hasKNXGroup(knxGroup))
                   return true;
            }
            if (_sun_azimuth_group != null)
            {
               if (_sun_azimuth_group.hasKNXGroup(knxGroup))
                   return true;
            }
            if (_sun_elevation_group != null)
            {
               if (_sun_elevation_group.hasKNXGroup(knxGroup))
                   return true;
            }

            return false;
        }
        /// <summary>
        /// Passes the end-of-load notification on to every sun action in list order; calendar
        /// actions do not receive it here.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {
            foreach (SysSunTimesAction action in _actions)
            {
                action.updateAfterSystemLoadFinished();
            }

        }
        /// <summary>
        /// Regenerates the server-side action elements under `oggetto` from the in-memory lists,
        /// and sets the latitude and longitude attributes on it. Each action first gets the
        /// communication object of its command's parent, so that its index can be written out.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement el = (XmlElement)oggetto;
            XmlDocument xmlConfig = oggetto.OwnerDocument;
            
            XmlNode xml_actions = oggetto["actions"];
            if (xml_actions == null)
            {
                xml_actions = xmlConfig.CreateElement("actions");
                oggetto.AppendChild(xml_actions);
            }
            
            // On an element, `RemoveAll` removes the attributes as well as the children, so the
            // in-memory list fully replaces whatever was under `actions` before.
            xml_actions.RemoveAll();
            foreach (SysSunTimesAction cfg_act in this._actions)
            {
                GenericCommandDesc gcd = cfg_act.start_command;
                if (gcd != null)
                {
                    if (gcd.parent != null)
                    {
                        // `GetField` with only a name finds public fields. If the parent type has
                        // no public `_main_comm_object`, the result is null and the action keeps
                        // its previous `_start_comm_obj`.
                        FieldInfo f5 = gcd.parent.GetType().GetField("_main_comm_object");
                        if (f5 != null)
                        {
                            CommunicationObject co = (CommunicationObject)f5.GetValue(gcd.parent);
                            // A null value also leaves the earlier `_start_comm_obj` in place
                            // rather than clearing it.
                            if (co != null)
                                cfg_act._start_comm_obj = co;
                        }
                    }
                }

                XmlElement new_xml_action;
                new_xml_action = xmlConfig.CreateElement("action");
                // The server form of the node adds `start_comm_obj` next to the command
                // attributes, using the index of the object resolved just above.
                cfg_act.updateNodeForServer(ref new_xml_action);
                xml_actions.AppendChild(new_xml_action);
            }

            // Only the first `SysComp` found supplies the coordinates. When none is found,
            // `latitude` and `longitude` are neither added nor changed.
            var pannello = searchObjByType.Invoke(typeof(SysComp), true);
            if (pannello != null)
            {
                if (pannello.Count > 0)
                {
                    SysComp site_cfg = (SysComp)pannello[0];
                    // The value is rounded to four decimals and formatted without trailing zeros,
                    // with a culture-independent dot. For example, 45.123456 becomes "45.1235" and
                    // 12.5 becomes "12.5".
                    el.SetAttribute("latitude", Math.Round(site_cfg.latitude,4).ToString("0.####", CultureInfo.InvariantCulture));
                    el.SetAttribute("longitude", Math.Round(site_cfg.longitude,4).ToString("0.####", CultureInfo.InvariantCulture));
                }
            }

            // When the calendar is disabled, this block is skipped entirely, so an existing
            // `cal_actions` element is left on the node exactly as it was.
            if (_enable_rel_cal)
            {
                xml_actions = oggetto["cal_actions"];
                if (xml_actions == null)
                {
                    xml_actions = xmlConfig.CreateElement("cal_actions");
                    oggetto.AppendChild(xml_actions);
                }
                
                xml_actions.RemoveAll();
                foreach (SysCalendarAction cfg_act in this._cal_actions)
                {
                    // Resolves the communication object for a calendar action the same way as for
                    // sun actions, then writes it as a `cal_action` element.
                    GenericCommandDesc gcd = cfg_act.start_command;
                    if (gcd != null)
                    {
                        if (gcd.parent != null)
                        {
                            FieldInfo f5 = gcd.parent.GetType().GetField("_main_comm_object");
                            if (f5 != null)
                            {
                                CommunicationObject co = (CommunicationObject)f5.GetValue(gcd.parent);
                                if (co != null)
                                    cfg_act._start_comm_obj = co;
                            }
                        }
                    }

                    XmlElement new_xml_action;
                    new_xml_action = xmlConfig.CreateElement("cal_action");
                    cfg_act.updateNodeForServer(ref new_xml_action);
                    xml_actions.AppendChild(new_xml_action);
                }
            }
        }
        /// <summary>
        /// Shows or hides dependent properties in the property grid by changing the hidden field,
        /// named by `commonDefs.BrowsableField`, inside each property's `BrowsableAttribute`. The
        /// grid is then refreshed so the new visibility takes effect.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
            // `BrowsableAttribute` offers no public setter, so the flag is written through
            // reflection on a non-public instance field.
            BrowsableAttribute ba = (BrowsableAttribute)(pdc["cal_type"]).Attributes[typeof(BrowsableAttribute)];
            ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, _enable_rel_cal);
            ba = (BrowsableAttribute)(pdc["muslim_cal_type"]).Attributes[typeof(BrowsableAttribute)];
            // The Muslim calendar type is visible only when the calendar is enabled and its type
            // is Muslim; for example, enabled with Catholic hides it.
            ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, (_enable_rel_cal && (_cal_type == SysRelCalendarType.Muslim)));
            ba = (BrowsableAttribute)(pdc["cal_actions"]).Attributes[typeof(BrowsableAttribute)];
            ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, _enable_rel_cal);

            // Visibility of the next-event flag and group follows this table: disabled hides both,
            // enabled but not Muslim hides both, and enabled with Muslim shows the flag and shows
            // the group only while the flag is true.
            if (this.enable_rel_cal)
            {
                if (this.cal_type == SysRelCalendarType.Muslim)
                {
                    ba = (BrowsableAttribute)(pdc["send_next_event_on_KNX"]).Attributes[typeof(BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                    ba = (BrowsableAttribute)(pdc["next_event_time_KNX_group"]).Attributes[typeof(BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, _send_next_event_on_KNX);
                }
                else
                {
                    ba = (BrowsableAttribute)(pdc["send_next_event_on_KNX"]).Attributes[typeof(BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                    ba = (BrowsableAttribute)(pdc["next_event_time_KNX_group"]).Attributes[typeof(BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                }
            }
            else
            {
                ba = (BrowsableAttribute)(pdc["send_next_event_on_KNX"]).Attributes[typeof(BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                ba = (BrowsableAttribute)(pdc["next_event_time_KNX_group"]).Attributes[typeof(BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
            }

            // The refresh must come after all the flags are set, or the grid would still show the
            // previous visibility.
            propEditorRefresh();
        }
        /// <summary>
        /// Collects, from both action lists, the start commands with codes 1011 or 1013 whose
        /// parameter string has at least two "|"-separated fields. It returns them keyed by
        /// "code|parameters", with the first two fields parsed as integers.
        /// </summary>
        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            Dictionary<string, Tuple<int, int>> result = new Dictionary<string, Tuple<int, int>>();

            // Check commands in actions
            if (this.actions != null)
            {
                foreach (SysSunTimesAction action in this.actions)
                {
                    // Actions with any other code, or with no command code, which is stored as -1,
                    // are ignored.
                    if(action._start_command_code == 1011 || action._start_command_code == 1013)
                    {
                        if (!string.IsNullOrEmpty(action._start_command_parameters))
                        {
                            // `StringSplitOptions.None` keeps empty fields, so "5||" still splits
                            // into three fields and passes the length check.
                            string[] parameters = action._start_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters.Length >= 2)
                            {
                                int value = -1;
                                int time = -1;
                                int.TryParse(parameters[0], out value);
                                // When the second field is not an integer, `TryParse` writes 0
                                // into `time`, so the tuple gets 0 there rather than -1.
                                int.TryParse(parameters[1], out time);
                                if (value != -1)
                                {
                                    Tuple<int, int> value_time = Tuple.Create(value, time);
                                    // For example, code 1011 with parameters "5|30" gives the key
                                    // "1011|5|30" and the tuple (5, 30). `MigrateOldCommands`
                                    // rebuilds the key in exactly this form to find the
                                    // replacement.
                                    string oldCommandKey = action._start_command_code.ToString() + "|" + action._start_command_parameters;
                                    // Identical commands share one key, and the first one found is
                                    // kept.
                                    if (!result.ContainsKey(oldCommandKey))
                                    {
                                        result.Add(oldCommandKey, value_time);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Check commands in calendar actions
            if (this.cal_actions != null)
            {
                // Calendar actions go into the same dictionary, so a command that appears in both
                // lists is reported once.
                foreach (SysCalendarAction action in this.cal_actions)
                {
                    if (action._start_command_code == 1011 || action._start_command_code == 1013)
                    {
                        if (!string.IsNullOrEmpty(action._start_command_parameters))
                        {
                            string[] parameters = action._start_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters.Length >= 2)
                            {
                                int value = -1;
                                int time = -1;
                                int.TryParse(parameters[0], out value);
                                int.TryParse(parameters[1], out time);
                                if (value != -1)
                                {
                                    Tuple<int, int> value_time = Tuple.Create(value, time);
                                    string oldCommandKey = action._start_command_code.ToString() + "|" + action._start_command_parameters;
                                    if (!result.ContainsKey(oldCommandKey))
                                    {
                                        result.Add(oldCommandKey, value_time);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rewrites the matching start commands in both lists: 1011 becomes 1016 and 1013 becomes
        /// 1017. The new parameters come from the two strings mapped to the command's old key, and
        /// each changed action is written back to its own XML element.
        /// </summary>
        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
        {
            // Migrate commands in actions
            if (this.actions != null)
            {
                foreach (SysSunTimesAction action in this.actions)
                {
                    if (action._start_command_code == 1011)
                    {
                        // The key must match the format built in `ContainsOldCommand`, code then
                        // "|" then the full parameter string, or no entry is found and the action
                        // stays unchanged.
                        string oldCommandKey = action._start_command_code.ToString() + "|" + action._start_command_parameters;
                        if (new_parameters.ContainsKey(oldCommandKey))
                        {
                            Tuple<string, string> newValues = new_parameters[oldCommandKey];
                            action._start_command_code = 1016;
                            // For example, key "1013|2|10" mapped to ("A", "B") results in code
                            // 1017 with parameters "A|B".
                            action._start_command_parameters = newValues.Item1 + "|" + newValues.Item2;

                            // Writing back to the element the action was loaded from keeps the
                            // saved configuration in step with the changed code and parameters.
                            action.updateNode(ref action.XmlElement);
                        }
                    }
                    else if (action._start_command_code == 1013)
                    {
                        string oldCommandKey = action._start_command_code.ToString() + "|" + action._start_command_parameters;
                        if (new_parameters.ContainsKey(oldCommandKey))
                        {
                            Tuple<string, string> newValues = new_parameters[oldCommandKey];
                            action._start_command_code = 1017;
                            action._start_command_parameters = newValues.Item1 + "|" + newValues.Item2;

                            action.updateNode(ref action.XmlElement);
                        }
                    }
                }
            }

            // Migrate commands in calendar actions
            if (this.cal_actions != null)
            {
                // Calendar actions are migrated with the same mapping and the same key format as
                // the sun actions.
                foreach (SysCalendarAction action in this.cal_actions)
                {
                    if (action._start_command_code == 1011)
                    {
                        string oldCommandKey = action._start_command_code.ToString() + "|" + action._start_command_parameters;
                        if (new_parameters.ContainsKey(oldCommandKey))
                        {
                            Tuple<string, string> newValues = new_parameters[oldCommandKey];
                            action._start_command_code = 1016;
                            action._start_command_parameters = newValues.Item1 + "|" + newValues.Item2;

                            action.updateNode(ref action.XmlElement);
                        }
                    }
                    else if (action._start_command_code == 1013)
                    {
                        string oldCommandKey = action._start_command_code.ToString() + "|" + action._start_command_parameters;
                        if (new_parameters.ContainsKey(oldCommandKey))
                        {
                            Tuple<string, string> newValues = new_parameters[oldCommandKey];
                            action._start_command_code = 1017;
                            action._start_command_parameters = newValues.Item1 + "|" + newValues.Item2;

                            action.updateNode(ref action.XmlElement);
                        }
                    }
                }
            }
        }

        #region PROPERTIES
        /// <summary>
        /// Replacing the list through this setter does not touch the XML; the actions reach the
        /// server only when `generateCommunicationObjPost` regenerates them.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysSunTimesActionCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(70)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysSunTimesAction> actions
        {
            get { return _actions; }
            set { _actions = value; }
        }
        /// <summary>
        /// Each group setter stores the new group and also writes its text form to the matching
        /// attribute on `my_node`, which is the attribute `init` reads back.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(80)]
        public KnxWriteGroup sunrise_time_group
        {
            get { return _sunrise_time_group; }
            set
            {
                _sunrise_time_group = value;
                ((XmlElement)this.my_node).SetAttribute("sunrise_time_group", value.ToString());
            }
        }
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(81)]
        public KnxWriteGroup sunset_time_group
        {
            get { return _sunset_time_group; }
            set
            {
                _sunset_time_group = value;
                ((XmlElement)this.my_node).SetAttribute("sunset_time_group", value.ToString());
            }
        }
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(82)]
        public KnxWriteGroup sun_azimuth_group
        {
            get { return _sun_azimuth_group; }
            set
            {
                _sun_azimuth_group = value;
                ((XmlElement)this.my_node).SetAttribute("sun_azimuth_group", value.ToString());
            }
        }
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(83)]
        public KnxWriteGroup sun_elevation_group
        {
            get { return _sun_elevation_group; }
            set
            {
                _sun_elevation_group = value;
                ((XmlElement)this.my_node).SetAttribute("sun_elevation_group", value.ToString());
            }
        }
        /// <summary>
        /// Saved as "1" or "0", both of which `init` accepts. The visibility refresh runs after the
        /// save so that the calendar properties appear or disappear at once.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(100)]
        public bool enable_rel_cal
        {
            get { return _enable_rel_cal; }
            set
            {
                _enable_rel_cal = value;
                ((XmlElement)this.my_node).SetAttribute("rel_calendar", _enable_rel_cal ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }
        /// <summary>
        /// Declared hidden here; `updatePropertyEditorWhenSelected` makes it visible when the
        /// calendar is enabled. Because it is saved as an integer, `init` can read it back with
        /// `int.Parse`.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(101)]
        public SysRelCalendarType cal_type
        {
            get { return _cal_type; }
            set
            {
                _cal_type = value;
                ((XmlElement)this.my_node).SetAttribute("cal_type", ((int)_cal_type).ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        /// <summary>
        /// Visible only for the Muslim calendar type. Unlike `cal_type`, its setter does not
        /// refresh the editor, because no other property's visibility depends on it.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(102)]
        public SysMuslimCalendarType muslim_cal_type
        {
            get { return _muslim_cal_type; }
            set
            {
                _muslim_cal_type = value;
                ((XmlElement)this.my_node).SetAttribute("muslim_cal_type", ((int)_muslim_cal_type).ToString());
            }
        }

        /// <summary>
        /// Hidden until the calendar is enabled. As with `actions`, the setter only swaps the list
        /// reference.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(SysCalendarActionCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(105)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysCalendarAction> cal_actions
        {
            get { return _cal_actions; }
            set { _cal_actions = value; }
        }

        /// <summary>
        /// Saved as "1" or "0"; the refresh that follows shows or hides the next-event group
        /// according to the new value.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(200)]
        public bool send_next_event_on_KNX
        {
            get { return _send_next_event_on_KNX; }
            set
            {
                _send_next_event_on_KNX = value;
                ((XmlElement)this.my_node).SetAttribute("send_next_event_on_KNX", _send_next_event_on_KNX ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }
        /// <summary>
        /// Declared hidden here; it is shown only when the calendar is enabled with the Muslim type
        /// and `send_next_event_on_KNX` is true.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(201)]
        public KnxWriteGroup next_event_time_KNX_group
        {
            get { return _next_event_time_KNX_group; }
            set
            {
                _next_event_time_KNX_group = value;
                ((XmlElement)this.my_node).SetAttribute("next_event_time_KNX_group", value.ToString());
            }
        }
        #endregion
	}

    /// <summary>
    /// One action keyed to a sun event. It stores its start command as an id, a code and a
    /// parameter string, and resolves them into a command descriptor only when the `start_command`
    /// property is read.
    /// </summary>
    public class SysSunTimesAction : CollectibleObject
    {
        /// <summary>
        /// Marked `JsonIgnore` so that serializing an action does not follow this back-reference to
        /// the parent component.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public SysSunTimes _parent;
        private string _name;
        private int _action_delay;
        public string _start_command_id;
        /// <summary>
        /// -1 is the value used for "no command": it is set when the attribute is missing and when
        /// `start_command` is assigned null.
        /// </summary>
        public int _start_command_code;
        public string _start_command_parameters;
        /// <summary>
        /// Filled in by the parent's `generateCommunicationObjPost`; only its `_index` is written
        /// out, and only in the server form of the node.
        /// </summary>
        public CommunicationObject _start_comm_obj;

        /// <summary>
        /// The element this action was loaded from. `MigrateOldCommands` writes changes back into
        /// it, so it stays null for an action that `init` never ran on.
        /// </summary>
        public XmlElement XmlElement;

        public override string GetDefaultName()
        {
            return Resources.SysSunTimesAction.default_name;
        }

        /// <summary>
        /// Used when the XML has no `event` attribute.
        /// </summary>
        SysSunTimesEvents _event = SysSunTimesEvents.Sunset;

        public SysSunTimesAction()
        {
            _name = Resources.SysSunTimesAction.default_name;
        }

     
        /// <summary>
        /// Loads the action from its element and keeps a reference to that element. The command id
        /// and parameters default to empty and the code defaults to -1 when absent; numeric
        /// attributes that are present must parse, or `int.Parse` throws.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement = (XmlElement)node;

            // This assignment always replaces the constructor's default name, even when the
            // element has no `label` attribute.
            _name = XmlElement.GetAttribute("label");

            if (XmlElement.Attributes["event"] != null)
            {
                _event = (SysSunTimesEvents)int.Parse(XmlElement.GetAttribute("event"));
            }
            if (XmlElement.Attributes["action_delay"] != null)
            {
                _action_delay = int.Parse(XmlElement.GetAttribute("action_delay"));
            }
            if (XmlElement.Attributes["start_command_id"] != null)
            {
                _start_command_id = XmlElement.Attributes["start_command_id"].Value;
            }
            else
            {
                _start_command_id = "";
            }
            if (XmlElement.Attributes["start_command_code"] != null)
            {
                _start_command_code = int.Parse(XmlElement.Attributes["start_command_code"].Value);
            }
            else
            {
                _start_command_code = -1;
            }
            if (XmlElement.Attributes["start_command_parameters"] != null)
            {
                _start_command_parameters = XmlElement.Attributes["start_command_parameters"].Value;
            }
            else
            {
                _start_command_parameters = "";
            }
        }

        /// <summary>
        /// Writes the editable settings back to a node. The command attributes are written only
        /// when `start_command` still resolves; otherwise any command attributes already on the
        /// node stay as they were.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("event", ((int)_event).ToString());
            node.SetAttribute("action_delay", _action_delay.ToString());
            if (this.start_command != null)
            {
                node.SetAttribute("start_command_id", _start_command_id);
                node.SetAttribute("start_command_code", _start_command_code.ToString());
                node.SetAttribute("start_command_parameters", _start_command_parameters);
            }
        }

        /// <summary>
        /// Produces the same attributes as `updateNode`, plus `start_comm_obj` as the index of the
        /// resolved communication object when the parent has supplied one.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("event", ((int)_event).ToString());
            node.SetAttribute("action_delay", _action_delay.ToString());
            if (this.start_command != null)
            {
                node.SetAttribute("start_command_id", _start_command_id);
                node.SetAttribute("start_command_code", _start_command_code.ToString());
                node.SetAttribute("start_command_parameters", _start_command_parameters);
                if (_start_comm_obj != null)
                {
                    node.SetAttribute("start_comm_obj", _start_comm_obj._index.ToString());
                }
            }
        }

        public void updateAfterSystemLoadFinished()
        {
        }

        #region PROPERTIES

        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public SysSunTimes parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(50)]
        public SysSunTimesEvents sunevent
        {
            get { return _event; }
            set
            {
                _event = value;
            }
        }
        [Browsable(true)]
        [PropertyOrder(51)]
        public int action_delay
        {
            get { return _action_delay; }
            set { _action_delay = value; }
        }
        
        [Browsable(true)]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [PropertyOrder(60)]
        [Newtonsoft.Json.JsonIgnore]
        public GenericCommandDesc start_command
        {
            get
            {
                // The lookup runs on every read, so the result reflects the current system and can
                // be null once the referenced command no longer exists.
                return GenericCommandDesc.getCommandFromSystem(_start_command_id, _start_command_code);
            }
            // Copies only the id and code; `_start_command_parameters` is left as it is, so
            // parameters from an earlier command survive a change of command.
            set
            {
                if (value != null)
                {
                    _start_command_id = value.id;
                    _start_command_code = value.command_code;
                }
                else
                {
                    _start_command_id = "";
                    _start_command_code = -1;
                }
            }
        }
        /// <summary>
        /// Hidden from the grid but public, because the parent reads it for `MatchKnxCommand` and
        /// for the migration keys.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(101)]
        [IgnoreGridView]
        public string start_parameters
        {
            get { return _start_command_parameters; }
            set { _start_command_parameters = value; }
        }

        /// <summary>
        /// After the base copy, the parent is assigned again, and the command is reassigned through
        /// the setter. If the command no longer resolves, the clone's id and code are reset to the
        /// empty string and -1.
        /// </summary>
        public SysSunTimesAction Clone()
        {
            SysSunTimesAction new_obj = (SysSunTimesAction)base.Clone();
            new_obj.parent = parent;
            new_obj.start_command = start_command;
            return new_obj;
        }

        #endregion
    }
}
