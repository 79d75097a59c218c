/*
 * Sets up default XML content for a comfort control object and decides which of its properties the
 * property grid shows. On init, it writes default size, chrono and fan-data attributes, rebuilds
 * four default fan levels and serialises them under a FanLevels child. When the object is
 * selected, it first hides a fixed set of entries and then runs the visibility rules. Those rules
 * go from general defaults, through bus-type attributes and chrono/setpoint-range rules, to a
 * per-source switch and two final settings. Later SetVisibility calls override earlier ones, so
 * the order of those stages decides what the user ends up seeing.
 */
using Newtonsoft.Json;
using sysComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UIComponents.Resources;
using commComponents;
using commComponents.CustomAttributes;
using CyvoDex;

namespace UIComponents {
    public partial class UIComfort : UIflashObj {

        #region init - update Xml

        /// <summary>
        /// Base init runs first, then these defaults overwrite any same-named attributes it set.
        /// Background and object sizes are both 120x85. The use_chrono call goes through the
        /// namespace overload with an empty namespace URI and writes "False". The method returns
        /// true whatever the base call returned.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem) {
            base.AdditionalInitToXmlElem(ref elem);
            elem.SetAttribute("bg_width", "120");
            elem.SetAttribute("bg_height", "85");
            elem.SetAttribute("obj_width", "120");
            elem.SetAttribute("obj_height", "85");
            elem.SetAttribute("use_chrono", "", false.ToString());
            elem.SetAttribute("fan_data_type", "1");

            // Replaces any existing in-memory fan levels with four defaults at indices 0–3 and
            // values 0, 27, 105 and 180. Names are the resource default name plus the index, e.g.
            // "<Default_name> 2".
            _fan_levels = new List<UIComfortFanLevel> {
                new UIComfortFanLevel(this, Resources.UIComfortFanLevel.Default_name + " 0", 0) { index = 0 },
                new UIComfortFanLevel(this, Resources.UIComfortFanLevel.Default_name + " 1", 27) { index = 1 },
                new UIComfortFanLevel(this, Resources.UIComfortFanLevel.Default_name + " 2", 105) { index = 2 },
                new UIComfortFanLevel(this, Resources.UIComfortFanLevel.Default_name + " 3", 180) { index = 3 }
            };

            var doc = elem.OwnerDocument;
            // The indexer returns the first child element named FanLevels, or null, in which case
            // one is created and appended.
            var root = elem["FanLevels"];
            if (root == null) {
                root = doc.CreateElement("FanLevels");
                elem.AppendChild(root);
            }

            // RemoveAll clears the element's children and its attributes, so calling this again
            // does not stack duplicate FanLevel nodes.
            root.RemoveAll();
            foreach (var fanLevel in _fan_levels) {
                var node = doc.CreateElement("FanLevel");
                // Each level fills its own freshly created node through updateNode before the node
                // is attached, so the XML order matches list order.
                fanLevel.updateNode(ref node);
                root.AppendChild(node);
            }

            return true;
        }

        /// <summary>
        /// Runs after the base has set its own visibility. The four hides below then override
        /// whatever the base chose for those entries, before the conditional rules are applied.
        /// </summary>
        public override void updatePropertyEditorWhenSelected() {
            base.updatePropertyEditorWhenSelected();
            
            SetVisibility("Graphic", false);
            SetVisibility("Mirror", false);
            SetVisibility("obj_scale_policy", false);
            SetVisibility("obj_size", false);

            // aggiorna visibilità in funzione di proprietà aggiuntive
            UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// Order matters throughout: entries set here are only defaults. For example,
        /// setpointrange_custom starts visible, is hidden again in the chrono branch, and is hidden
        /// for SUBPROJECT in the switch.
        /// </summary>
        private void UpdatePropertyGridVisibleItems() {
            SetVisibility("use_extended_interface", true);
            SetVisibility("setpoint_slider_step", true);
            SetVisibility("setpointrange_custom", true);
            SetVisibility("Modes", false);
            SetVisibility("use_chrono", true);

            // handling BusTypeAttribute
            foreach (PropertyDescriptor prop in base.GetProperties()) {
                // For every property tagged with BusTypeAttribute, its BrowsableAttribute's
                // non-public field (named by commonDefs.BrowsableField) is set by reflection. The
                // value is whether the attribute's ComfortBusType list contains the current
                // source, so bus-specific properties appear only for matching sources.
                var busTypeAttribute = (BusTypeAttribute)prop.Attributes[typeof(BusTypeAttribute)];
                if (busTypeAttribute != null) {
                    var browsableAttribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
                    var array             = busTypeAttribute.ComfortBusType;

                    var containsValue = array.Contains(source);
                    browsableAttribute.GetType()
                        .GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .SetValue(browsableAttribute, containsValue);
                }
            }

            
            // With chrono on, the custom-range toggle is hidden and the winter range is always
            // shown. Summer values follow seasonable only. Without chrono, every range entry
            // depends on the custom toggle. Example: custom true, seasonable false shows winter
            // min/range and seasonable, but hides both summer entries.
            if (use_chrono) {
                SetVisibility("setpointrange_override_chrono", true);
                SetVisibility("setpointrange_custom", false);
                SetVisibility("setpointrange_mintemp_winter", true);
                SetVisibility("setpointrange_range_winter", true);
                SetVisibility("setpointrange_seasonable", true);
                SetVisibility("setpointrange_mintemp_summer",
                    _setpointrange_seasonable);
                SetVisibility("setpointrange_range_summer",
                    _setpointrange_seasonable);
            } else {
                SetVisibility("setpointrange_override_chrono", false);
                SetVisibility("setpointrange_custom", true);
                SetVisibility("setpointrange_mintemp_winter",
                    _setpointrange_custom);
                SetVisibility("setpointrange_range_winter",
                    _setpointrange_custom);
                SetVisibility("setpointrange_seasonable",
                    _setpointrange_custom);
                SetVisibility("setpointrange_mintemp_summer",
                    _setpointrange_seasonable && _setpointrange_custom);
                SetVisibility("setpointrange_range_summer",
                    _setpointrange_seasonable && _setpointrange_custom);
            }

            // Sources not matched here keep the visibility set above. KNX has the most detailed
            // rules. The others mostly just force the extended-interface switch.
            switch (_source) {
                case UIComfortSource.KNX:
                    SetVisibility("use_extended_interface",
                        true);
                    // An absolute setpoint shows the temperature group. Other setpoint types show
                    // the base-feedback and difference groups instead. The difference step appears
                    // only for relative_1byte.
                    SetVisibility("setpoint_temp_group",
                        _setpoint_type ==
                        UIComfortSetpointType.absolute);
                    SetVisibility("setpoint_base_fb_group",
                        _setpoint_type !=
                        UIComfortSetpointType.absolute);
                    SetVisibility("setpoint_diff_group",
                        _setpoint_type !=
                        UIComfortSetpointType.absolute);
                    SetVisibility("setpoint_diff_step",
                        _setpoint_type ==
                        UIComfortSetpointType.relative_1byte);
                    // The extended interface reveals the mode and status groups. The plain and
                    // extended power-button entries are swapped, so exactly one of them is
                    // visible.
                    SetVisibility("mode_group",
                        _use_extended_interface);
                    SetVisibility("status_group",
                        _use_extended_interface);
                    SetVisibility("showPowerButton",
                        !_use_extended_interface);
                    SetVisibility("showPowerButtonExtended", _use_extended_interface);
                    // The enable-bit switch needs both the extended interface and the extended
                    // power button. The enable groups follow EnableBitUsed.
                    SetVisibility("use_enable_bit", _use_extended_interface && _showPowerButtonExtended);
                    SetVisibility("enable_dis_group", EnableBitUsed);
                    SetVisibility("enable_dis_fb_group", EnableBitUsed);
                    SetVisibility("Modes",
                        _use_extended_interface);
                    SetVisibility("status_value_type",
                        _use_extended_interface);
                    SetVisibility("use_standard_mode_value",
                        _use_extended_interface);
                    // Custom mode values appear only when standard mode values are off. The
                    // feedback counterparts below depend instead on the status value type being
                    // Custom.
                    SetVisibility("mode_val_for_comfort",
                        _use_extended_interface &&
                        !use_standard_mode_value);
                    SetVisibility("mode_val_for_night",
                        _use_extended_interface &&
                        !use_standard_mode_value);
                    SetVisibility("mode_val_for_standby",
                        _use_extended_interface &&
                        !use_standard_mode_value);
                    SetVisibility("mode_val_for_frost",
                        _use_extended_interface &&
                        !use_standard_mode_value);
                    SetVisibility("mode_val_for_comfort_fb",
                        _use_extended_interface &&
                        status_value_type ==
                        UIComfortStatusFBType.Custom);
                    SetVisibility("mode_val_for_night_fb",
                        _use_extended_interface &&
                        status_value_type ==
                        UIComfortStatusFBType.Custom);
                    SetVisibility("mode_val_for_standby_fb",
                        _use_extended_interface &&
                        status_value_type ==
                        UIComfortStatusFBType.Custom);
                    SetVisibility("mode_val_for_frost_fb",
                        _use_extended_interface &&
                        status_value_type ==
                        UIComfortStatusFBType.Custom);
                    // Two-valve setups show the separate cool and heat outputs, while
                    // valve_and_season shows the single valve output. Any other valve type hides
                    // all three.
                    SetVisibility("out_for_cool_group",
                        valve_type == UIComfortValveType._2valves);
                    SetVisibility("out_for_heat_group",
                        valve_type == UIComfortValveType._2valves);
                    SetVisibility("out_for_valve_group",
                        valve_type ==
                        UIComfortValveType.valve_and_season);

                    // Every fan entry hides when the fan is disabled. The command and feedback
                    // groups also require the UInt_1byte data type.
                    SetVisibility("fan_data_type",
                        _fan_enabled);
                    SetVisibility("fan_mode_group",
                        _fan_enabled);
                    SetVisibility("fan_mode_fb_group",
                        _fan_enabled);
                    SetVisibility("fan_mode_inverted",
                        _fan_enabled);
                    SetVisibility("fan_mode_feedback_inverted",
                        _fan_enabled);

                    SetVisibility("fan_off_enabled",
                        _fan_enabled);
                    SetVisibility("fan_command_group",
                        _fan_enabled &&
                        _fan_data_type ==
                        UIComfortFanDataType.UInt_1byte);
                    SetVisibility("fan_fb_group",
                        _fan_enabled &&
                        _fan_data_type ==
                        UIComfortFanDataType.UInt_1byte);

                    SetVisibility("fan_levels",
                        _fan_enabled);

                    break;
                // Only the extended-interface switch is touched, so other entries stay as set
                // before the switch.
                case UIComfortSource.ZWave:
                    SetVisibility("use_extended_interface",
                        true);
                    break;
                case UIComfortSource.DuoTecno:
                    SetVisibility("use_extended_interface",
                        false);
                    break;
                // The power button is forced visible here regardless of the extended-interface
                // setting.
                case UIComfortSource.Dorvador:
                    SetVisibility("use_extended_interface",
                        false);
                    SetVisibility("showPowerButton",
                        true);
                    break;
                // Besides hiding the extended interface, power button and enable bit, chrono stays
                // selectable for this source.
                case UIComfortSource.ZenbetoSH:
                    SetVisibility("use_extended_interface",
                        false);
                    SetVisibility("showPowerButton",
                        false);
                    SetVisibility("use_enable_bit",
                        false);
                    SetVisibility("use_chrono",
                        true);
                    break;
                // Unlike KNX, the status data point and both sets of mode values depend on the
                // extended interface alone. Neither the standard-mode flag nor the status value
                // type is checked.
                case UIComfortSource.MODBUS:
                    SetVisibility("use_extended_interface",
                        true);
                    SetVisibility("status_DP",
                        _use_extended_interface);
                    SetVisibility("mode_val_for_comfort",
                        _use_extended_interface);
                    SetVisibility("mode_val_for_night",
                        _use_extended_interface);
                    SetVisibility("mode_val_for_standby",
                        _use_extended_interface);
                    SetVisibility("mode_val_for_frost",
                        _use_extended_interface);
                    SetVisibility("mode_val_for_comfort_fb",
                        _use_extended_interface);
                    SetVisibility("mode_val_for_night_fb",
                        _use_extended_interface);
                    SetVisibility("mode_val_for_standby_fb",
                        _use_extended_interface);
                    SetVisibility("mode_val_for_frost_fb",
                        _use_extended_interface);
                    break;
                case UIComfortSource.Tiemme:
                    SetVisibility("use_extended_interface",
                        true);
                    break;
                // Also hides the slider step and the custom-range toggle, undoing the visible
                // defaults set at the start.
                case UIComfortSource.SUBPROJECT:
                    SetVisibility("use_extended_interface",
                        false);
                    SetVisibility("setpoint_slider_step", false);
                    SetVisibility("setpointrange_custom",
                        false);
                    break;
            }

            // These run after the switch, so they apply to every source. chronoTermo reads the
            // backing field _use_chrono, while the earlier branch reads the use_chrono property.
            SetVisibility("chronoTermo", _use_chrono);
            SetVisibility("setpoint_base_default",
                _setpoint_type !=
                UIComfortSetpointType.absolute);
        }

        /// <summary>
        /// Unconditionally enables reading the label from ETS for this object.
        /// </summary>
        public override bool SupportLabelFromEts() {
            return true;
        }

        /// <summary>
        /// Unconditionally enables deriving text from the label.
        /// </summary>
        public override bool SupportTextFromLabel() {
            return true;
        }

        /// <summary>
        /// The label is taken from the actual-temperature group address.
        /// </summary>
        public override void SetLabelFromETS() {
            SetLabelFromETS(_actual_temp_group);
        }

        #endregion

        /// <summary>
        /// Returns the attribute parsed as int, or defaultValue when the attribute is absent or
        /// does not parse. For example, "42" gives 42, while "abc" or a missing attribute gives
        /// defaultValue.
        /// </summary>
        private static int GetIntAttribute(XmlElement elem, string name, int defaultValue) {
            if (elem.HasAttribute(name) && int.TryParse(elem.GetAttribute(name), out int result))
                return result;
            return defaultValue;
        }
    }
}
