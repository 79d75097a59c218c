/*
 * Loads a climate-panel configuration from one XML element and links it to the live objects it
 * names. init reads plain values first: it migrates configs that lack "source", and it infers the
 * mode-value and status types when no flag is stored. Next come the KNX addresses, whose set
 * depends on the setpoint type, valve type and enable bit, then the fan settings and FanLevel
 * children. Stored gateway and device indices are then resolved against objects found by
 * searchObjByType. A matching remote site thermostat is applied last through
 * copyPropertiesFromMultisite, so its shared settings override what the XML gave.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;

using sysComponents;
using UndoMethods;
using Utils;
using commComponents.CustomAttributes;

namespace UIComponents
{
    public partial class UIComfort : UIflashObj
    {
        
        #region init

        /// <summary>
        /// Reads the panel's whole setup from its XML node. Some missing attributes are written
        /// back into the node with their defaults ("source", "use_extended_interface", "step",
        /// "setpoint_base_default"), and "use_modbus"/"use_tiemme" are removed, so a later save
        /// stores the normalized form. Attributes parsed with int.Parse or bool.Parse throw on
        /// malformed text, while those read with TryParse keep their default instead.
        /// </summary>
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            #region init Fan Levels

            // A new list is created on every call, so calling init again on the same panel
            // rebuilds the fan levels from scratch instead of appending to those of an earlier
            // init; the site copy at the end clears and refills this same list.
            _fan_levels = new List<UIComfortFanLevel>();

            #endregion

            #region init primitive values

            // Source
            if (XmlCfg.Attributes["source"] != null)
            {
                // Standard
                _source = (UIComfortSource)int.Parse(XmlCfg.Attributes["source"].Value);
            }
            else
            {
                // Compat
                _source = UIComfortSource.KNX;
                // Compat path for configs without "source". With use_modbus="true" and
                // use_tiemme="true", the result is Tiemme, because Tiemme clears isModbus. With
                // neither set, it stays KNX. The old flags are removed and "source" is written, so
                // this path runs only once per config.
                bool isModbus;
                if (XmlCfg.Attributes["use_modbus"] != null)
                {
                    // bool.Parse accepts only "True" or "False" in any letter case, with
                    // surrounding spaces, so use_modbus="1" throws a FormatException here instead
                    // of counting as true.
                    isModbus = bool.Parse(XmlCfg.Attributes["use_modbus"].Value);
                    (XmlCfg as XmlElement).RemoveAttribute("use_modbus");
                }
                else
                {
                    // A missing use_modbus counts as false, so a config that has only use_tiemme
                    // can still reach the second branch below.
                    isModbus = false;
                }
                bool isTiemme;
                if (XmlCfg.Attributes["use_tiemme"] != null)
                {
                    isTiemme = bool.Parse(XmlCfg.Attributes["use_tiemme"].Value);
                    // A false Tiemme flag must not reset a true Modbus flag.
                    if(isTiemme)        // overwrite isModbus only if isTiemme is true
                    {
                        // Example: use_modbus="True" with use_tiemme="False" keeps isModbus true
                        // and gives MODBUS, while use_modbus="True" with use_tiemme="True" clears
                        // it here.
                        isModbus = false;
                    }
                    (XmlCfg as XmlElement).RemoveAttribute("use_tiemme");
                }
                else
                {
                    isTiemme = false;
                }
                // MODBUS is checked before the other source, but after the clearing above the two
                // flags can no longer both be true, so the order of these branches does not change
                // the result.
                if(isModbus)
                {
                    _source = UIComfortSource.MODBUS;
                }
                else if(isTiemme)
                {
                    // When neither branch runs, _source stays at the KNX value assigned at the
                    // start of this compat block, and that value is what gets written into
                    // "source".
                    _source = UIComfortSource.Tiemme;
                }
                // Save
                (XmlCfg as XmlElement).SetAttribute("source", ((int)_source).ToString());
            }
            // Use extended interface
            if (XmlCfg.Attributes["use_extended_interface"] != null)
            {
                // The default written back below is false.ToString(), which is "False", and
                // bool.Parse reads that text back on the next load, so the normalized attribute
                // never makes this line throw.
                _use_extended_interface = bool.Parse(XmlCfg.Attributes["use_extended_interface"].Value);
            }
            else
            {
                _use_extended_interface = false;
                (XmlCfg as XmlElement).SetAttribute("use_extended_interface", false.ToString());
            }
            // Use chrono
            if (XmlCfg.Attributes["use_chrono"] != null)
            {
                // Unlike use_extended_interface, a missing use_chrono is not written back into the
                // node, so the node stays without it and every load takes the false branch again.
                _use_chrono = bool.Parse(XmlCfg.Attributes["use_chrono"].Value);
            }
            else
            {
                _use_chrono = false;
            }
            // Chrono index
            if (XmlCfg.Attributes["chrono_index"] != null)
            {
                // The -1 default is compared with each chrono's index in the lookup further down;
                // int.Parse throws on non-numeric text rather than falling back to -1.
                _chrono_termo_index = int.Parse(XmlCfg.Attributes["chrono_index"].Value);
            }
            else
            {
                _chrono_termo_index = -1;
            }
            // Setpoint range override
            XmlAttribute attr = XmlCfg.Attributes["setRangeCustom"];
            if (attr != null)
            {
                // Accepts "1" or "true" in any letter case. Any other text counts as false.
                _setpointrange_custom = attr.Value == "1" || attr.Value.ToLower() == bool.TrueString.ToLower();
            }
            else
            {
                _setpointrange_custom = false;
            }
            // Setpoint range over chrono
            attr = XmlCfg.Attributes["setRangeOverChrono"];
            if (attr != null)
            {
                // Same rule as setRangeCustom: "1", "true" or "TRUE" set the flag, while "0",
                // "yes" or an empty value clear it.
                _setpointrange_override_chrono = attr.Value == "1" || attr.Value.ToLower() == bool.TrueString.ToLower();
            }
            else
            {
                _setpointrange_override_chrono = false;
            }
            // Setpoint range seasonable
            attr = XmlCfg.Attributes["setRangeSeasonable"];
            if (attr != null)
            {
                _setpointrange_seasonable = attr.Value == "1" || attr.Value.ToLower() == bool.TrueString.ToLower();
            }
            else
            {
                _setpointrange_seasonable = false;
            }
            // Setpoint range min temp winter
            _setpointrange_mintemp_winter = 10;
            // Each range field gets its default before its attribute is checked, so a config
            // without these attributes yields 10 and 12 for winter and 16 and 12 for summer; the
            // chrono lookup below and the site copy at the end can still replace them.
            attr = XmlCfg.Attributes["setRangeMinTempWinter"];
            if (attr != null)
            {
                int.TryParse(attr.Value, out _setpointrange_mintemp_winter);
            }
            // Setpoint range interval winter
            _setpointrange_range_winter = 12;
            attr = XmlCfg.Attributes["setRangeRangeWinter"];
            if (attr != null)
            {
                int.TryParse(attr.Value, out _setpointrange_range_winter);
            }
            // Setpoint range min temp summer
            _setpointrange_mintemp_summer = 16;
            attr = XmlCfg.Attributes["setRangeMinTempSummer"];
            if (attr != null)
            {
                int.TryParse(attr.Value, out _setpointrange_mintemp_summer);
            }
            // Setpoint range interval summer
            _setpointrange_range_summer = 12;
            attr = XmlCfg.Attributes["setRangeRangeSummer"];
            if (attr != null)
            {
                int.TryParse(attr.Value, out _setpointrange_range_summer);
            }
            // Show power button
            if (XmlCfg.Attributes["show_on_off"] != null)
            {
                // With no attribute present, _showPowerButton keeps its current value.
                _showPowerButton = XmlCfg.Attributes["show_on_off"].Value == "1" ? true : false;
            }
            // Show extended power button
            _showPowerButtonExtended = true;
            // The extended button is reset to true before the check, so unlike show_on_off it
            // never carries a value over from an earlier init; once the attribute exists, only the
            // exact text "1" keeps it on, and "true" turns it off.
            if (XmlCfg.Attributes["show_on_off_ext"] != null)
            {
                _showPowerButtonExtended = XmlCfg.Attributes["show_on_off_ext"].Value == "1";
            }
            // Use enable bit
            _use_enable_bit = false;
            // Reset to false first, then only "1" turns the bit on; "true" or "True" leave it off.
            if (XmlCfg.Attributes["use_enable_bit"] != null)
            {
                _use_enable_bit = XmlCfg.Attributes["use_enable_bit"].Value == "1" ? true : false;
            }
            // look for the chrono
            List<object> tmp_chronoList = searchObjByType(typeof(SysChronoTermo), true);
            // This lookup comes after all range attributes and the seasonal flag are read, so a
            // matching chrono overwrites the XML values; if it ran earlier, the XML would win.
            // With no chrono of the stored index, _m_chrono is not reassigned and the XML ranges
            // are kept.
            if (tmp_chronoList != null)
            {
                foreach (SysChronoTermo tmp_chono in tmp_chronoList)
                {
                    if (tmp_chono.index == _chrono_termo_index)
                    {
                        _m_chrono = tmp_chono;
                        // override temperature ranges if chrono is configured and use_chrono && not override_chrono
                        if (use_chrono && !setpointrange_override_chrono)
                        {
                            // The values go through the properties rather than the fields, so
                            // whatever those setters do also runs here; example: a chrono with
                            // winter_min_temp 18 replaces the 10 default or the XML value.
                            setpointrange_mintemp_winter = _m_chrono.winter_min_temp;
                            setpointrange_range_winter = _m_chrono.winter_interval;
                            setpointrange_mintemp_summer = _m_chrono.summer_min_temp;
                            setpointrange_range_summer = _m_chrono.summer_interval;
                            setpointrange_seasonable = _m_chrono.use_stagional_interval;
                        }
                        // The first chrono with a matching index wins, and any later one with the
                        // same index is never looked at.
                        break;
                    }
                }
            }
            // Create chart
            if (XmlCfg.Attributes["create_chart"] != null)
            {
                // create_chart uses bool.Parse like use_chrono, so "1" throws here while "True" is
                // accepted.
                _create_chart = bool.Parse(XmlCfg.Attributes["create_chart"].Value);
            }
            else
            {
                _create_chart = false;
            }
            // Setpoint type
            if (XmlCfg.Attributes["mode_val_for_comfort"] != null)
            {
                // Each write value uses int.Parse, so text such as "abc" throws, while a missing
                // attribute resets the field to 1, 2, 3 or 4 even if an earlier init had set
                // something else.
                _mode_val_for_comfort = int.Parse(XmlCfg.Attributes["mode_val_for_comfort"].Value);
            }
            else
            {
                _mode_val_for_comfort = 1;
            }
            if (XmlCfg.Attributes["mode_val_for_standby"] != null)
            {
                _mode_val_for_standby = int.Parse(XmlCfg.Attributes["mode_val_for_standby"].Value);
            }
            else
            {
                _mode_val_for_standby = 2;
            }
            if (XmlCfg.Attributes["mode_val_for_night"] != null)
            {
                _mode_val_for_night = int.Parse(XmlCfg.Attributes["mode_val_for_night"].Value);
            }
            else
            {
                _mode_val_for_night = 3;
            }
            if (XmlCfg.Attributes["mode_val_for_frost"] != null)
            {
                _mode_val_for_frost = int.Parse(XmlCfg.Attributes["mode_val_for_frost"].Value);
            }
            else
            {
                _mode_val_for_frost = 4;
            }
            // status feedback
            if (XmlCfg.Attributes["mode_val_for_comfort_fb"] != null)
            {
                // The feedback values are read independently of the write values, so comfort
                // written as 1 but reported as 5 is a valid combination.
                _mode_val_for_comfort_fb = int.Parse(XmlCfg.Attributes["mode_val_for_comfort_fb"].Value);
            }
            else
            {
                _mode_val_for_comfort_fb = 1;
            }
            if (XmlCfg.Attributes["mode_val_for_standby_fb"] != null)
            {
                _mode_val_for_standby_fb = int.Parse(XmlCfg.Attributes["mode_val_for_standby_fb"].Value);
            }
            else
            {
                _mode_val_for_standby_fb = 2;
            }
            if (XmlCfg.Attributes["mode_val_for_night_fb"] != null)
            {
                _mode_val_for_night_fb = int.Parse(XmlCfg.Attributes["mode_val_for_night_fb"].Value);
            }
            else
            {
                _mode_val_for_night_fb = 3;
            }
            if (XmlCfg.Attributes["mode_val_for_frost_fb"] != null)
            {
                _mode_val_for_frost_fb = int.Parse(XmlCfg.Attributes["mode_val_for_frost_fb"].Value);
            }
            else
            {
                _mode_val_for_frost_fb = 4;
            }
            // Use standard mode values
            if (XmlCfg.Attributes["use_standard_mode_value"] != null)
            {
                // An explicit flag wins even when it disagrees with the values;
                // use_standard_mode_value="False" with mode values 1,2,3,4 stays non-standard.
                _use_standard_mode_value = bool.Parse(XmlCfg.Attributes["use_standard_mode_value"].Value);
            }
            else
            {
                // Without an explicit flag, the mode values count as standard only when they are
                // exactly 1,2,3,4.
                if (_mode_val_for_comfort == 1 &&
                    _mode_val_for_standby == 2 &&
                    _mode_val_for_night == 3 &&
                    _mode_val_for_frost == 4)
                {
                    // This branch assigns through the use_standard_mode_value property, while the
                    // explicit branch above writes the field directly.
                    use_standard_mode_value = true;
                }
                else
                {
                    use_standard_mode_value = false;
                }
            }
            
            // When there is no stored type, it is inferred from the feedback values: 1,2,3,4 means
            // Standard, 1,2,4,8 means Eberle, and anything else means Custom.
            if (XmlCfg.Attributes["status_value_type"] != null)
            {
                // The parsed number is cast straight to the enum, so a value outside its named
                // members is kept as it is, and the inference from feedback values below is
                // skipped.
                _status_type = (UIComfortStatusFBType)int.Parse(XmlCfg.Attributes["status_value_type"].Value);
            }
            else if (_mode_val_for_comfort_fb == 1 &&
                _mode_val_for_standby_fb == 2 &&
                _mode_val_for_night_fb == 3 &&
                _mode_val_for_frost_fb == 4)
            {
                // The inferred branches assign through the status_value_type property; only the
                // stored-type branch above writes _status_type directly.
                status_value_type = UIComfortStatusFBType.Standard;
            }
            else if (_mode_val_for_comfort_fb == 1 &&
                _mode_val_for_standby_fb == 2 &&
                _mode_val_for_night_fb == 4 &&
                _mode_val_for_frost_fb == 8)
            {
                status_value_type = UIComfortStatusFBType.Eberle;
            }
            else
            {
                status_value_type = UIComfortStatusFBType.Custom;
            }

            if (XmlCfg.Attributes["setpoint_type"] != null)
            {
                // The setpoint type read here decides which address attributes are read further
                // down: absolute reads only the setpoint group, and any other value reads the base
                // feedback and diff groups.
                _setpoint_type = (UIComfortSetpointType)int.Parse(XmlCfg.Attributes["setpoint_type"].Value);
            }
            else
            {
                _setpoint_type = UIComfortSetpointType.absolute;
            }

            // modes
            _modes = new bool[3];
            // Each letter in the comma-separated list enables a mode: c=comfort, s=standby,
            // n=night. An empty list or unknown letters leave all three off. When the attribute is
            // missing, all three are on.
            attr = XmlCfg.Attributes["modes"];
            if (attr != null)
            {
                // Split keeps spaces and letter case, so "c,n" gives {true,false,true}, while "c,
                // s" enables only comfort and "C" enables nothing, because " s" and "C" match no
                // case.
                foreach (string m in attr.Value.Split(','))
                {
                    switch (m)
                    {
                        case "c":
                            _modes[0] = true;
                            break;
                        case "s":
                            _modes[1] = true;
                            break;
                        case "n":
                            _modes[2] = true;
                            break;
                    }
                }
            }
            else
            {
                // The missing-attribute default matches the field initializer, three true values.
                _modes = new bool[3] { true, true, true };
            }
            #endregion

            #region init single KNX Group Addresses

            // Actual Temperature
            attr = XmlCfg.Attributes["ETS_actual_temp_group"];
            // Assigned whether or not the attribute exists, so the group made in the constructor
            // is always replaced at this point.
            _actual_temp_group = GetKnxReadGroup(true, attr);
            // Slider Step
            if (XmlCfg.Attributes["step"] != null)
            {
                // setpoint slider step
                if (XmlCfg.Attributes["step"] != null)
                {
                    // Parsed with the invariant culture so the decimal separator is always '.',
                    // matching how the default is written back in the else branch; the default 0.5
                    // is stored as "0.5" whatever the system locale is.
                    double.TryParse(XmlCfg.Attributes["step"].Value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out _setpoint_slider_step);
                }
            }
            else
            {
                (XmlCfg as XmlElement).SetAttribute("step", _setpoint_slider_step.ToString(CultureInfo.InvariantCulture));
            }
            // Setpoint base default
            if (XmlCfg.Attributes["setpoint_base_default"] != null)
            {
                // Same culture rule as the step; when the attribute is missing, the value written
                // back is the current field, which is 20 on a first init.
                double.TryParse(XmlCfg.Attributes["setpoint_base_default"].Value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out _setpoint_base_default);
            }
            else
            { 
                (XmlCfg as XmlElement).SetAttribute("setpoint_base_default", _setpoint_base_default.ToString(CultureInfo.InvariantCulture));
            }
            // Setpoint
            if (_setpoint_type == UIComfortSetpointType.absolute)
            {
                attr = XmlCfg.Attributes["ETS_setpoint_temp_group"];
                // In absolute mode the base feedback and diff groups are not read, so they keep
                // what they held before, which on a first init are the constructor's groups.
                _setpoint_temp_group = GetKnxWriteGroup(true, attr);
            }
            else
            {   // _setpoint_type != UIComfortSetpointType.absolute)
                // base feedback
                attr = XmlCfg.Attributes["ETS_setpoint_base_group"];
                // Any non-absolute type, such as relative_1byte, lands here; the absolute setpoint
                // group is then not read and keeps its previous group.
                _setpoint_base_fb_group = GetKnxReadGroup(true, attr);
                // diff
                attr = XmlCfg.Attributes["ETS_setpoint_diff_group"];
                _setpoint_diff_group = GetKnxWriteGroup(true, attr);
                // The diff step is read only for a 1-byte relative setpoint that has a diff
                // address configured.
                if (_setpoint_type == UIComfortSetpointType.relative_1byte &&
                    XmlCfg.Attributes["ETS_setpoint_diff_group"] != null &&
                    XmlCfg.Attributes["setpoint_diff_step"] != null)
                {
                    // Example: type relative_1byte, a diff address and setpoint_diff_step="1" make
                    // each offset step 1.0; the same attribute under another relative type is
                    // ignored, and the step stays at 0.5 or its earlier value.
                    double.TryParse(XmlCfg.Attributes["setpoint_diff_step"].Value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out _setpoint_diff_step);
                }
            }
            // Setpoint feedback (common for absolute and relative setpoint)
            attr = XmlCfg.Attributes["ETS_setpoint_temp_fb_group"];
            // Read for both setpoint types, after the type-specific groups above.
            _setpoint_temp_fb_group = GetKnxReadGroup(true, attr);
            // Mode
            attr = XmlCfg.Attributes["ETS_mode_group"];
            _mode_group = GetKnxWriteGroup(true, attr);
            // Status
            attr = XmlCfg.Attributes["ETS_status_group"];
            _status_group = GetKnxReadGroup(true, attr);

            #region init enable / disable bit KNX GA
            // The enable/disable addresses are read only when the enable bit is in use. Otherwise
            // both fields keep their previous values.
            if (EnableBitUsed)
            {
                attr = XmlCfg.Attributes["ETS_enable_dis_group"];
                _enable_dis_group = GetKnxWriteGroup(true, attr);
                attr = XmlCfg.Attributes["ETS_enable_dis_fb_group"];
                _enable_dis_fb_group = GetKnxReadGroup(true, attr);
            }
            #endregion
            // Valves
            if (XmlCfg.Attributes["valve_type"] != null)
            {
                // Cast directly from the number; the two-valve default then decides which output
                // addresses are read below.
                _valve_type = (UIComfortValveType)int.Parse(XmlCfg.Attributes["valve_type"].Value);
            }
            else
            {
                _valve_type = UIComfortValveType._2valves;
            }
            if (XmlCfg.Attributes["valve_data_type"] != null)
            {
                // A missing attribute gives the bit default, but non-numeric text throws through
                // int.Parse.
                _valve_data_type = (UIComfortValveDataType)int.Parse(XmlCfg.Attributes["valve_data_type"].Value);
            }
            else
            {
                _valve_data_type = UIComfortValveDataType.bit;
            }
            // Heat/Cool
            attr = XmlCfg.Attributes["ETS_heat_cool_group"];
            // The heating/cooling group is read for every valve type, unlike the output groups
            // that follow.
            _heating_cooling_group = GetKnxReadGroup(true, attr);
            // Two valves use separate cool and heat addresses. Any other valve type uses a single
            // shared valve address.
            if (_valve_type == UIComfortValveType._2valves)
            {
                // Cooling
                attr = XmlCfg.Attributes["ETS_out_for_cool_group"];
                // With two valves the single shared valve group is not read and keeps its earlier
                // value.
                _out_for_cool_group = GetKnxReadGroup(true, attr);
                // Heating
                attr = XmlCfg.Attributes["ETS_out_for_heat_group"];
                _out_for_heat_group = GetKnxReadGroup(true, attr);
            }
            else
            {
                // single valve
                attr = XmlCfg.Attributes["ETS_out_for_valve_group"];
                // With any other valve type the cool and heat groups are not read and keep their
                // earlier values.
                _out_for_valve_group = GetKnxReadGroup(true, attr);
            }
            //Fan Type
            attr = XmlCfg.Attributes["fan_enabled"];
            if (attr != null)
            {
                // Same "1" or "true" rule as the setpoint-range flags; a missing attribute resets
                // the flag to false.
                _fan_enabled = attr.Value == "1" || attr.Value.ToLower() == bool.TrueString.ToLower();
            }
            else
            {
                _fan_enabled = false;
            }
            // The bit default is set before any parsing, so a missing attribute always yields bit,
            // and a numeric value is cast without a check against the enum's members.
            _fan_data_type = UIComfortFanDataType.bit;
            attr = XmlCfg.Attributes["fan_data_type"];
            if (attr != null)
            {
                int val = 0;
                // An unparsable fan data type keeps the bit default.
                if (int.TryParse(attr.Value, out val))
                {
                    _fan_data_type = (UIComfortFanDataType)val;
                }
            }
            //Fan Mode KNX
            attr = XmlCfg.Attributes["ETS_fan_mode_group"];
            // The fan groups are read regardless of fan_enabled, so a panel with the fan off still
            // carries its fan addresses.
            _fan_mode_group = GetKnxWriteGroup(true, attr);
            //Fan Mode Inverted
            attr = XmlCfg.Attributes["fan_mode_inverted"];
            if (attr != null)
            {
                // Same "1" or "true" rule; when missing it resets to false, and that value also
                // feeds the feedback default below.
                _fan_mode_inverted = attr.Value == "1" || attr.Value.ToLower() == bool.TrueString.ToLower();
            }
            else
            {
                _fan_mode_inverted = false;
            }
            //Fan Mode Feedback Inverted
            attr = XmlCfg.Attributes["fan_mode_feedback_inverted"];
            if (attr != null)
            {
                _fan_mode_feedback_inverted = attr.Value == "1" || attr.Value.ToLower() == bool.TrueString.ToLower();
            }
            else
            {
                // Without its own attribute, the feedback inversion follows the command inversion.
                _fan_mode_feedback_inverted = _fan_mode_inverted;
            }
            //Fan Off Enabled
            attr = XmlCfg.Attributes["fanOffEnabled"];
            // With no attribute present, _fan_off_enabled keeps its current value.
            if(attr != null)
            {
                // Example: fanOffEnabled="0" turns off-switching off; on a first init with no
                // attribute, the field initializer keeps it true.
                _fan_off_enabled = attr.Value == "1" || attr.Value.ToLower() == bool.TrueString.ToLower();
            }
            //Fan Mode Feedback KNX
            attr = XmlCfg.Attributes["ETS_fan_mode_fb_group"];
            _fan_mode_fb_group = GetKnxReadGroup(true, attr);
            //Fan Command KNX
            attr = XmlCfg.Attributes["ETS_fan_command_group"];
            _fan_command_group = GetKnxWriteGroup(true, attr);
            //Fan Feedback KNX
            attr = XmlCfg.Attributes["ETS_fan_fb_group"];
            _fan_fb_group = GetKnxReadGroup(true, attr);

            //Fan Levels
            XmlNode fanLevels = XmlCfg["FanLevels"];
            // Only children named "FanLevel" become levels. Other nodes are skipped, and the list
            // stays empty when FanLevels is absent.
            if (fanLevels != null)
            {
                // ChildNodes also lists comments and text nodes, whose names are "#comment" and
                // "#text", so the Name check skips them.
                foreach (XmlNode fanLevel in fanLevels.ChildNodes)
                {
                    if (fanLevel.Name == "FanLevel")
                    {
                        // Each level is created with this panel as its owner before its own init
                        // reads the node, and levels are appended in document order.
                        UIComfortFanLevel tmp_ComfortFanLevel = new UIComfortFanLevel(this);
                        tmp_ComfortFanLevel.init(fanLevel);
                        _fan_levels.Add(tmp_ComfortFanLevel);
                    }
                }
            }

            #endregion

            #region init primitive values (continue)

            // modbusGWindex
            if (XmlCfg.Attributes["modbusGW_index"] != null)
            {
                // Gateway and device indices default to -1 when the attribute is missing, while
                // int.Parse throws on non-numeric text.
                _modbusGW_index = int.Parse(XmlCfg.Attributes["modbusGW_index"].Value);
            }
            else
            {
                _modbusGW_index = -1;
            }
            // lookup gateway
            List<object> tmp_gatewaylist = searchObjByType(typeof(SysGatewayModbus), true);
            // The first gateway whose index matches is used. An index of -1 matches only a gateway
            // that actually has that index.
            if (tmp_gatewaylist != null)
            {
                // The foreach casts each found object to the gateway type, and the first one whose
                // index equals the stored index is kept.
                foreach (SysGatewayModbus tmp_gw in tmp_gatewaylist)
                {
                    if (tmp_gw.index == _modbusGW_index)
                    {
                        _gateway = tmp_gw;
                        break;
                    }
                }
            }
            // actual_temp_index
            if (XmlCfg.Attributes["actual_temp_index"] != null)
            {
                // All six data-point indices are read before any lookup, so the lookups below use
                // this config's values and not those of an earlier init.
                _actual_temp_index = int.Parse(XmlCfg.Attributes["actual_temp_index"].Value);
            }
            else
            {
                _actual_temp_index = -1;
            }
            // setpoint_temp_index
            if (XmlCfg.Attributes["setpoint_temp_index"] != null)
            {
                _setpoint_temp_index = int.Parse(XmlCfg.Attributes["setpoint_temp_index"].Value);
            }
            else
            {
                _setpoint_temp_index = -1;
            }
            // setpoint_temp_fb_index
            if (XmlCfg.Attributes["setpoint_temp_fb_index"] != null)
            {
                _setpoint_temp_fb_index = int.Parse(XmlCfg.Attributes["setpoint_temp_fb_index"].Value);
            }
            else
            {
                _setpoint_temp_fb_index = -1;
            }
            // status_index
            if (XmlCfg.Attributes["status_index"] != null)
            {
                _status_index = int.Parse(XmlCfg.Attributes["status_index"].Value);
            }
            else
            {
                _status_index = -1;
            }
            // out_for_cool_index
            if (XmlCfg.Attributes["out_for_cool_index"] != null)
            {
                _out_for_cool_index = int.Parse(XmlCfg.Attributes["out_for_cool_index"].Value);
            }
            else
            {
                _out_for_cool_index = -1;
            }
            // _out_for_heat_index
            if (XmlCfg.Attributes["out_for_heat_index"] != null)
            {
                _out_for_heat_index = int.Parse(XmlCfg.Attributes["out_for_heat_index"].Value);
            }
            else
            {
                _out_for_heat_index = -1;
            }
            // Updated here to accommodate eventual templates
            if (_gateway != null)
            {
                // Each data point is fetched by its stored index from the gateway's _data map
                // through the gateway property; when no gateway was found, the six fields are not
                // touched.
                gateway._data.TryGetValue(_actual_temp_index, out _actual_temp_DP);
                gateway._data.TryGetValue(_setpoint_temp_index, out _setpoint_temp_DP);
                gateway._data.TryGetValue(_setpoint_temp_fb_index, out _setpoint_temp_fb_DP);
                gateway._data.TryGetValue(_status_index, out _status_DP);
                gateway._data.TryGetValue(_out_for_cool_index, out _out_for_cool_DP);
                gateway._data.TryGetValue(_out_for_heat_index, out _out_for_heat_DP);
            }

            // Tiemme
            if (XmlCfg.Attributes["tiemmeGW_index"] != null)
            {
                // Same index-then-lookup pattern as the Modbus gateway, but only one device is
                // resolved, by tiemmeDev_index.
                _tiemmeGW_index = int.Parse(XmlCfg.Attributes["tiemmeGW_index"].Value);
            }
            else
            {
                _tiemmeGW_index = -1;
                
            }
            // lookup Tiemme GW
            tmp_gatewaylist = null;
            // The shared list variable is reassigned for each gateway type, so nothing found for
            // one type carries into the next search.
            tmp_gatewaylist = searchObjByType(typeof(SysGatewayTiemme), true);
            if (tmp_gatewaylist != null)
            {
                foreach (SysGatewayTiemme tmp_gw in tmp_gatewaylist)
                {
                    if (tmp_gw.index == _tiemmeGW_index)
                    {
                        _tiemme_gw = tmp_gw;
                        break;
                    }
                }
            }
            // tiemmeDev_index
            if (XmlCfg.Attributes["tiemmeDev_index"] != null)
            {
                _tiemmeDev_index = int.Parse(XmlCfg.Attributes["tiemmeDev_index"].Value);
            }
            else
            {
                _tiemmeDev_index = -1;
            }
            // Updated here to accommodate eventual templates
            if (_tiemme_gw != null)
            {
                // The single device is fetched from the gateway's data map by its stored index,
                // only when a gateway with the stored index exists.
                _tiemme_gw.data.TryGetValue(_tiemmeDev_index, out _tiemme_dev);
            }

            // ZWave
            if (XmlCfg.Attributes["ZWaveGW_index"] != null)
            {
                // Unlike the other gateway fields, the controller and node are reset below before
                // the lookup.
                _zwaveGW_index = int.Parse(XmlCfg.Attributes["ZWaveGW_index"].Value);
            }
            else
            {
                _zwaveGW_index = -1;
            }

            // Cleared first, so a reinit with no matching controller does not keep a node from an
            // earlier init.
            _zwaveCtrl = null;
            _zwave_node = null;

            // lookup ZWAVE GW
            List<object> zwaveCtrlList = searchObjByType(typeof(SysZWaveController), true);
            if (zwaveCtrlList != null)
            {
                // The first controller with a matching index is kept; with none, _zwaveCtrl stays
                // null from the reset above, and all node and command parsing is skipped.
                foreach (SysZWaveController zwaveCtrl in zwaveCtrlList)
                {
                    if (zwaveCtrl.index == _zwaveGW_index)
                    {
                        _zwaveCtrl = zwaveCtrl;
                        break;
                    }
                }
            }

            if (_zwaveCtrl != null)
            {
                int zwave_node_id;
                attr = XmlCfg.Attributes["zwave_node_id"];
                // An absent or non-numeric zwave_node_id leaves _zwave_node null, since it was
                // cleared above, so none of the four command instances is touched.
                if (attr != null && int.TryParse(attr.Value, out zwave_node_id))
                {
                    _zwaveCtrl.nodes.TryGetValue(zwave_node_id, out _zwave_node);
                }

                if (_zwave_node != null)
                {
                    // Each command instance needs both its id and endpoint to parse as bytes
                    // (0–255). Otherwise that instance is left unchanged.
                    byte _zwave_cmd_id, _zwave_cmd_endpoint;

                    // The id and endpoint share locals across the four blocks, but each pair is
                    // used only inside its own block after both parses succeed, so one block's
                    // values never reach another's lookup.
                    attr = XmlCfg.Attributes["zwave_cmd_id_setpoint"];
                    if (attr != null && byte.TryParse(attr.Value, out _zwave_cmd_id))
                    {
                        attr = XmlCfg.Attributes["zwave_cmd_endpoint_setpoint"];
                        if (attr != null && byte.TryParse(attr.Value, out _zwave_cmd_endpoint))
                        {
                            // Example: zwave_cmd_id_setpoint="5" with
                            // zwave_cmd_endpoint_setpoint="1" asks the node for command 5 on
                            // endpoint 1, while "300" fails the byte parse and skips the lookup.
                            _zwave_instance_setpoint = _zwave_node.getCommandInstance(_zwave_cmd_id, _zwave_cmd_endpoint);
                        }
                    }

                    attr = XmlCfg.Attributes["zwave_cmd_id_actual"];
                    if (attr != null && byte.TryParse(attr.Value, out _zwave_cmd_id))
                    {
                        attr = XmlCfg.Attributes["zwave_cmd_endpoint_actual"];
                        if (attr != null && byte.TryParse(attr.Value, out _zwave_cmd_endpoint))
                        {
                            // The actual-temperature instance follows the same two-parse rule as
                            // the setpoint.
                            _zwave_instance_actual = _zwave_node.getCommandInstance(_zwave_cmd_id, _zwave_cmd_endpoint);
                        }
                    }

                    attr = XmlCfg.Attributes["zwave_cmd_id_mode"];
                    if (attr != null && byte.TryParse(attr.Value, out _zwave_cmd_id))
                    {
                        attr = XmlCfg.Attributes["zwave_cmd_endpoint_mode"];
                        if (attr != null && byte.TryParse(attr.Value, out _zwave_cmd_endpoint))
                        {
                            // The mode instance follows the same two-parse rule.
                            _zwave_instance_mode = _zwave_node.getCommandInstance(_zwave_cmd_id, _zwave_cmd_endpoint);
                        }
                    }

                    attr = XmlCfg.Attributes["zwave_cmd_id_on_off"];
                    if (attr != null && byte.TryParse(attr.Value, out _zwave_cmd_id))
                    {
                        attr = XmlCfg.Attributes["zwave_cmd_endpoint_on_off"];
                        if (attr != null && byte.TryParse(attr.Value, out _zwave_cmd_endpoint))
                        {
                            // The on/off instance follows the same two-parse rule.
                            _zwave_instance_on_off = _zwave_node.getCommandInstance(_zwave_cmd_id, _zwave_cmd_endpoint);
                        }
                    }
                }
            }

            // MyHome
            if (XmlCfg.Attributes["myHomeGW_index"] != null)
            {
                // Same int.Parse and -1 rule as the other gateway indices.
                _myHomeGW_index = int.Parse(XmlCfg.Attributes["myHomeGW_index"].Value);
            }
            else
            {
                _myHomeGW_index = -1;
            }
            // lookup MyHome GW
            tmp_gatewaylist = null;
            tmp_gatewaylist = searchObjByType(typeof(SysGatewayMyHome), true);
            if (tmp_gatewaylist != null)
            {
                foreach (SysGatewayMyHome tmp_gw in tmp_gatewaylist)
                {
                    if (tmp_gw.index == _myHomeGW_index)
                    {
                        _myHomeGW = tmp_gw;
                        break;
                    }
                }
            }
            // _myHomeTZone
            if (XmlCfg.Attributes["myHomeTZone_index"] != null)
            {
                _myHomeTZone_index = int.Parse(XmlCfg.Attributes["myHomeTZone_index"].Value);
            }
            else
            {
                _myHomeTZone_index = -1;
            }
            // Updated here to accommodate eventual templates
            if (_myHomeGW != null && _myHomeTZone_index != -1)
            {
                // Unlike the Modbus block, the zone lookup is skipped when the zone index is -1,
                // so in that case the zone field keeps its earlier value.
                _myHomeGW._heating.TryGetValue(_myHomeTZone_index, out _myHomeTZone);
            }

            // DuoTecno
            if (XmlCfg.Attributes["duoTecnoGW_index"] != null)
            {
                // Same index rule; the gateway found below is the first with an equal index.
                _duoTecnoGW_index = int.Parse(XmlCfg.Attributes["duoTecnoGW_index"].Value);
            }
            else
            {
                _duoTecnoGW_index = -1;
            }
            // lookup DuoTecno GW
            tmp_gatewaylist = null;
            tmp_gatewaylist = searchObjByType(typeof(SysGatewayDuoTecno), true);
            if (tmp_gatewaylist != null)
            {
                foreach (SysGatewayDuoTecno tmp_gw in tmp_gatewaylist)
                {
                    if (tmp_gw.index == _duoTecnoGW_index)
                    {
                        _gatewayDuoTecno = tmp_gw;
                        break;
                    }
                }
            }
            // _duoTecno_heating_index
            _duoTecno_heating_index = -1; // default
            if (XmlCfg.Attributes["duoTecno_heating_index"] != null)
            {
                // -1 is set first, so a missing attribute skips the heating lookup below.
                int.TryParse(XmlCfg.Attributes["duoTecno_heating_index"].Value, out _duoTecno_heating_index);
            }
            // Updated here to accommodate eventual templates
            if (_duoTecno_heating_index != -1 && _gatewayDuoTecno != null)
            {
                // The heating element is fetched from the gateway's heating map by its stored
                // index.
                _gatewayDuoTecno.heating.TryGetValue(_duoTecno_heating_index, out _duoTecno_heating);
            }

            // Dorvador
            if (XmlCfg.Attributes["dorvadorGW_index"] != null)
            {
                // Same index rule as above; the device list below uses its own variable but the
                // same first-match search.
                _dorvadorGW_index = int.Parse(XmlCfg.Attributes["dorvadorGW_index"].Value);
            }
            else
            {
                _dorvadorGW_index = -1;
            }
            // lookup Dorvador GW
            List<object> gatewayList = searchObjByType(typeof(SysDorvadorDevice), true);
            if (gatewayList != null)
            {
                foreach (SysDorvadorDevice gw in gatewayList)
                {
                    if (gw.index == _dorvadorGW_index)
                    {
                        _gatewayDorvador = gw;
                        break;
                    }
                }
            }
            // _dorvador_hvac_index
            _dorvador_hvac_index = -1; // default
            if (XmlCfg.Attributes["dorvador_hvac_index"] != null)
            {
                // -1 is set first, so without the attribute the HVAC lookup below is skipped.
                int.TryParse(XmlCfg.Attributes["dorvador_hvac_index"].Value, out _dorvador_hvac_index);
            }
            // Updated here to accommodate eventual templates
            if (_dorvador_hvac_index != -1 && _gatewayDorvador != null)
            {
                // The HVAC element is fetched from the device's hvacs map by its stored index.
                _gatewayDorvador.hvacs.TryGetValue(_dorvador_hvac_index, out _dorvadorHVAC);
            }

            if (XmlCfg.Attributes["bacnetGW_index"] != null)
            {
                // BACnet gateway index, with the same int.Parse and -1 rule.
                _bacnetGW_index = int.Parse(XmlCfg.Attributes["bacnetGW_index"].Value);
            }
            else
            {
                _bacnetGW_index = -1;
            }

            List<object> bacnetList = searchObjByType(typeof(SysGatewayBACNet), true);
            if (bacnetList != null)
            {
                foreach (SysGatewayBACNet tmp_bacnet in bacnetList)
                {
                    if (tmp_bacnet.index == _bacnetGW_index)
                    {
                        _bacnetGW = tmp_bacnet;
                        break;
                    }
                }
            }
            // _bacnet_thermo_index
            _bacnet_thermo_index = -1; // default
            if (XmlCfg.Attributes["bacnet_thermo_index"] != null)
            {
                // -1 is set first, so a missing attribute skips the thermostat lookup.
                int.TryParse(XmlCfg.Attributes["bacnet_thermo_index"].Value, out _bacnet_thermo_index);
            }
            // Updated here to accommodate eventual templates
            if (_bacnet_thermo_index != -1 && _bacnetGW != null)
            {
                // The thermostat is fetched from the gateway's thermostat_values map by its stored
                // index.
                _bacnetGW.thermostat_values.TryGetValue(_bacnet_thermo_index, out _bacnet_thermo);
            }

            // GWSmartHome hub index
            if (XmlCfg.Attributes["GWSmartHome_index"] != null)
            {
                // This index is compared with hub indices, not gateway indices, in the nested
                // search below.
                _GWSmartHomeHub_index = int.Parse(XmlCfg.Attributes["GWSmartHome_index"].Value);
            }
            else
            {
                _GWSmartHomeHub_index = -1;
            }
            // lookup gateway
            gatewayList = searchObjByType(typeof(SysGWSmartHome), true);
            if (gatewayList != null)
            {
                // Every gateway of this type is scanned, and within it every hub, because the
                // stored index names a hub.
                foreach (SysGWSmartHome gw in gatewayList)
                {
                    // The break leaves only the inner loop, so a matching hub in a later gateway
                    // replaces an earlier match.
                    foreach (SysGWSmartHomeHub gwHub in gw.hubs.Values)
                    {
                        if (gwHub.index == _GWSmartHomeHub_index)
                        {
                            _GWSmartHomeHub = gwHub;
                            break;
                        }
                    }
                }
            }
            // GWSmartHome_termostato_index
            _GWSmartHome_thermostat_index = -1; // default
            if (XmlCfg.Attributes["GWSmartHome_heating_index"] != null)
            {
                // -1 is set first, so without the attribute the thermostat lookup below is
                // skipped.
                int.TryParse(XmlCfg.Attributes["GWSmartHome_heating_index"].Value, out _GWSmartHome_thermostat_index);
            }
            // Updated here to accommodate eventual templates
            if (_GWSmartHome_thermostat_index != -1 && _GWSmartHomeHub != null)
            {
                // The thermostat is fetched from the hub's thermostat map by its stored index.
                _GWSmartHomeHub.thermostat.TryGetValue(_GWSmartHome_thermostat_index, out _GWSmartHome_thermostat);
            }

            if (XmlCfg.Attributes["site"] != null)
            {
                // The site index is read with int.Parse, so non-numeric text throws, and -1 is the
                // missing-attribute default.
                _site_index = int.Parse(XmlCfg.Attributes["site"].Value);
            }
            else
            {
                _site_index = -1;
            }

            // The multi-site container is obtained by handing this panel's searchObjByType method
            // to the utility as a delegate; when it returns null, the site search is skipped.
            SysElrivexMultiSite multiSite = ElrivexMultisiteUtility.GetElrivexMultisite(searchObjByType);

            if (multiSite != null)
            {
                foreach (ElrivexMultiSite site in multiSite.sites)
                {
                    // The first site with an equal index is kept.
                    if (site.index == _site_index)
                    {
                        _site = site;
                        break;
                    }
                }
            }

            // A remote site thermostat is applied last, after every local value and address is
            // read, so its shared settings override the local ones. It is only used when the site
            // is found and the guid is a known key in that site's map.
            if (_site != null && XmlCfg.Attributes["site_thermo"] != null) //"site_thermo" = the guid
            {
                // The guid is stored even when the lookup below fails, so the link to the remote
                // thermostat is kept in the field either way.
                _site_thermo_guid = XmlCfg.Attributes["site_thermo"].Value;
                // ContainsKey is checked before the indexer; the direct cast throws
                // InvalidCastException if the stored object is of another type, and a key stored
                // with null skips the copy.
                if (_site.multisiteObjByGuid.ContainsKey(_site_thermo_guid))
                {
                    _site_thermo = (UIComfortMultiSite)_site.multisiteObjByGuid[_site_thermo_guid];
                    if (_site_thermo != null)
                    {
                        copyPropertiesFromMultisite();
                    }
                }
            }

            #endregion

            // Runs after all values, including the site's copies, are set, so the editor shows the
            // final state.
            updatePropertyEditorWhenSelected();

            CleanSavedProperties();
        }

        /// <summary>
        /// Copies the shared settings from the remote site's thermostat. Each value goes through
        /// its property setter, and only when it differs, so side effects of the setters run only
        /// for real changes. Requires _site_thermo to be non-null.
        /// </summary>
        private void copyPropertiesFromMultisite()
        {
            // Each check compares this panel's field with the site's property, so when all values
            // already match, no setter runs at all.
            if (_use_extended_interface != _site_thermo.use_extended_interface)
            {
                use_extended_interface = _site_thermo.use_extended_interface;
            }
            if (_setpointrange_override_chrono != _site_thermo.setpointrange_override_chrono)
            {
                setpointrange_override_chrono = _site_thermo.setpointrange_override_chrono;
            }
            if (_setpointrange_custom != _site_thermo.setpointrange_custom)
            {
                setpointrange_custom = _site_thermo.setpointrange_custom;
            }
            if (_setpointrange_mintemp_winter != _site_thermo.setpointrange_mintemp_winter)
            {
                // Because the site copy runs after the chrono lookup, these range values replace
                // chrono-derived ones; example: a chrono winter minimum of 18 and a site value of
                // 15 leave 15.
                setpointrange_mintemp_winter = _site_thermo.setpointrange_mintemp_winter;
            }
            if (_setpointrange_range_winter != _site_thermo.setpointrange_range_winter)
            {
                setpointrange_range_winter = _site_thermo.setpointrange_range_winter;
            }
            if (_setpointrange_seasonable != _site_thermo.setpointrange_seasonable)
            {
                setpointrange_seasonable = _site_thermo.setpointrange_seasonable;
            }
            if (_setpointrange_mintemp_summer != _site_thermo.setpointrange_mintemp_summer)
            {
                setpointrange_mintemp_summer = _site_thermo.setpointrange_mintemp_summer;
            }
            if (_setpointrange_range_summer != _site_thermo.setpointrange_range_summer)
            {
                setpointrange_range_summer = _site_thermo.setpointrange_range_summer;
            }
            if (_showPowerButton != _site_thermo.showPowerButton)
            {
                // The plain power-button flag is copied, but the extended-interface power button
                // is not part of the shared settings here.
                showPowerButton = _site_thermo.showPowerButton;
            }
            if (_use_enable_bit != _site_thermo.use_enable_bit)
            {
                use_enable_bit = _site_thermo.use_enable_bit;
            }

            // The site stores these values in its own types, so they are cast to this panel's
            // enums before comparing.
            UIComfortStatusFBType status_type = (UIComfortStatusFBType)_site_thermo.status_type;
            if (_status_type != status_type)
            {
                // Goes through the status_value_type property, as in the inference branches of
                // init.
                status_value_type = status_type;
            }

            UIComfortSetpointType siteSetpointType = (UIComfortSetpointType)_site_thermo.setpoint_type;
            if (_setpoint_type != siteSetpointType)
            {
                // Only the type changes here; the setpoint address groups that init chose from the
                // local type stay as they were read.
                setpoint_type = siteSetpointType;
            }

            bool[] modes = _site_thermo.modes;

            // Assumes the site's array has no more entries than _modes (three). The whole array is
            // assigned once at the first difference.
            for (int i = 0; i < modes.Length; i++)
            {
                if (modes[i] != _modes[i])
                {
                    // Example: local {true,true,true} and site {true,false,true} differ at index
                    // 1, so Modes is given the site array once and the loop stops.
                    Modes = modes;
                    break;
                }
            }

            // Doubles are compared exactly, so a site step of 0.5 against a local 0.5 skips the
            // setter, while 0.25 replaces it.
            if (_setpoint_slider_step != _site_thermo.setpoint_slider_step)
            {
                setpoint_slider_step = _site_thermo.setpoint_slider_step;
            }
            if (_setpoint_base_default != _site_thermo.setpoint_base_default)
            {
                setpoint_base_default = _site_thermo.setpoint_base_default;
            }

            //Fan Type
            if (_fan_enabled != _site_thermo.fan_enabled)
            {
                // fan_enabled is copied before the level check below, but that check reads the
                // site's own flag, not this panel's.
                fan_enabled = _site_thermo.fan_enabled;
            }

            //Fan Mode Inverted
            if (_fan_mode_inverted != _site_thermo.fan_mode_inverted)
            {
                // The command and feedback inversion flags are copied separately, so the init rule
                // that makes feedback follow the command inversion does not apply to site values.
                fan_mode_inverted = _site_thermo.fan_mode_inverted;
            }

            //Fan Mode Feedback Inverted
            if (_fan_mode_feedback_inverted != _site_thermo.fan_mode_feedback_inverted)
            {
                fan_mode_feedback_inverted = _site_thermo.fan_mode_feedback_inverted;
            }

            //Fan Off Enabled
            if(_fan_off_enabled != _site_thermo.fan_off_enabled)
            {
                fan_off_enabled = _site_thermo.fan_off_enabled;
            }

            //Fan Levels
            if (_site_thermo.fan_enabled && _site_thermo.fan_levels != null)
            {
                // Local fan levels are replaced only when the site has fans enabled and supplies a
                // level list. Otherwise the levels read from this panel's own XML stay.
                _fan_levels.Clear();
                // The site keeps its levels as an XmlNode, and they are parsed with the same
                // FanLevel name filter as init; each new level gets this panel as its owner.
                foreach (XmlNode fanLevel in _site_thermo.fan_levels.ChildNodes)
                {
                    if (fanLevel.Name == "FanLevel")
                    {
                        UIComfortFanLevel tmp_ComfortFanLevel = new UIComfortFanLevel(this);
                        tmp_ComfortFanLevel.init(fanLevel);
                        _fan_levels.Add(tmp_ComfortFanLevel);
                    }
                }
            }
        }
        #endregion

    }
}
