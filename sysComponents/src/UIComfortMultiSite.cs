/*
 * Holds a comfort (thermostat) widget for a multisite and fills it from its XML element. init
 * reads the setpoint range for winter and summer, the mode values sent and expected as feedback,
 * and which of three modes are offered. It also reads the slider step and base setpoint, the fan
 * options and fan levels node, and the communication object numbers. Attribute names often differ
 * from field names, e.g. "setRangeCustom" fills setpointrange_custom and "status_value_type" fills
 * status_type.
 */
using System;
using System.Xml;
using Utils;

namespace sysComponents
{
    //
    // COMFORT CLIENT MULTISITE WIDGET
    //
    public class UIComfortMultiSite : UIMultiSite
    {
        public bool use_extended_interface;
        public bool setpointrange_override_chrono;
        public bool setpointrange_custom;
        public int setpointrange_mintemp_winter;
        public int setpointrange_range_winter;
        public bool setpointrange_seasonable;
        public int setpointrange_mintemp_summer;
        public int setpointrange_range_summer;
        public bool showPowerButton;
        public bool use_enable_bit;
        public bool use_standard_mode_value;
        public int mode_val_for_comfort;
        public int mode_val_for_standby;
        public int mode_val_for_night;
        public int mode_val_for_frost;
        public int mode_val_for_comfort_fb;
        public int mode_val_for_standby_fb;
        public int mode_val_for_night_fb;
        public int mode_val_for_frost_fb;
        public int status_type;
        public int setpoint_type;
        /// <summary>
        /// Three flags in fixed positions: index 0 for token "c", 1 for "s", 2 for "n".
        /// </summary>
        public bool[] modes;
        public double setpoint_slider_step;
        public double setpoint_base_default;
        public bool fan_enabled;
        public bool fan_mode_inverted;
        public bool fan_mode_feedback_inverted;
        public bool fan_off_enabled;

        public int actual_temp_comm_obj;
        public int setpoint_temp_fb_comm_obj;
        public int setpoint_temp_comm_obj;
        public int mode_comm_obj;
        public int mode_fb_comm_obj;
        public int enable_dis_comm_obj;
        public int enable_dis_fb_comm_obj;
        public int heat_cool_comm_obj;
        public int out_for_cool_comm_obj;
        public int out_for_heat_comm_obj;
        public int history_comm_obj;
        public int fan_comm_obj;
        public int fan_fb_comm_obj;
        public int fan_mode_comm_obj;
        public int fan_mode_fb_comm_obj;

        /// <summary>
        /// Set only when fan_enabled is true; otherwise init leaves it as it was, which is null on
        /// a new object.
        /// </summary>
        public XmlNode fan_levels;

        /// <summary>
        /// The base init runs first so name, index, guid and parentName are set before the
        /// widget-specific attributes are read.
        /// </summary>
        public override void init(string name, int index, string guid, string parentName, XmlElement xElem)
        {
            base.init(name, index, guid, parentName, xElem);

            use_extended_interface = xElem.GetAttributeAsBoolean("use_extended_interface", true);

            setpointrange_custom = xElem.GetAttributeAsBoolean("setRangeCustom", true);
            setpointrange_override_chrono = xElem.GetAttributeAsBoolean("setRangeOverChrono", true);
            setpointrange_seasonable = xElem.GetAttributeAsBoolean("setRangeSeasonable", true);
            xElem.GetAttributeAsInt("setRangeMinTempWinter", out setpointrange_mintemp_winter, 10);
            xElem.GetAttributeAsInt("setRangeRangeWinter", out setpointrange_range_winter, 12);
            xElem.GetAttributeAsInt("setRangeMinTempSummer", out setpointrange_mintemp_summer, 10);
            xElem.GetAttributeAsInt("setRangeRangeSummer", out setpointrange_range_summer, 12);

            showPowerButton = xElem.GetAttributeAsBoolean("show_on_off", true);

            use_enable_bit = xElem.GetAttributeAsBoolean("use_enable_bit", true);

            use_standard_mode_value = xElem.GetAttributeAsBoolean("use_standard_mode_value", true);
            // The defaults passed are 1 to 4 for comfort, standby, night and frost, and the
            // feedback values get the same defaults.
            xElem.GetAttributeAsInt("mode_val_for_comfort", out mode_val_for_comfort, 1);
            xElem.GetAttributeAsInt("mode_val_for_standby", out mode_val_for_standby, 2);
            xElem.GetAttributeAsInt("mode_val_for_night", out mode_val_for_night, 3);
            xElem.GetAttributeAsInt("mode_val_for_frost", out mode_val_for_frost, 4);
            xElem.GetAttributeAsInt("mode_val_for_comfort_fb", out mode_val_for_comfort_fb, 1);
            xElem.GetAttributeAsInt("mode_val_for_standby_fb", out mode_val_for_standby_fb, 2);
            xElem.GetAttributeAsInt("mode_val_for_night_fb", out mode_val_for_night_fb, 3);
            xElem.GetAttributeAsInt("mode_val_for_frost_fb", out mode_val_for_frost_fb, 4);
            xElem.GetAttributeAsInt("status_value_type", out status_type, 4);
            xElem.GetAttributeAsInt("setpoint_type", out setpoint_type, 4);

            // The modes string is a comma list of tokens; e.g. "c,n" gives {true, false, true}.
            // Unknown tokens are ignored, and tokens are compared exactly, so "c, n" with a space
            // leaves night false.
            string SM = "";
            // A fresh array on each call keeps flags from an earlier init from carrying over.
            modes = new bool[3];
            xElem.GetAttributeAsString("modes", out SM);
            if (!String.IsNullOrEmpty(SM))
            {
                string[] mod = SM.Split(',');

                foreach (string s in mod)
                {
                    switch (s)
                    {
                        case "c":
                            modes[0] = true;
                            break;
                        case "s":
                            modes[1] = true;
                            break;
                        case "n":
                            modes[2] = true;
                            break;
                    }
                }
            }
            else
            {
                // A missing or empty modes attribute enables all three modes.
                modes = new bool[] { true, true, true };
            }

            // Both double values have 4 passed as their default.
            xElem.GetAttributeAsDouble("step", out setpoint_slider_step, 4);

            xElem.GetAttributeAsDouble("setpoint_base_default", out setpoint_base_default, 4);

            fan_enabled = xElem.GetAttributeAsBoolean("fan_enabled", true);
            fan_mode_inverted = xElem.GetAttributeAsBoolean("fan_mode_inverted", true);
            fan_mode_feedback_inverted = xElem.GetAttributeAsBoolean("fan_mode_feedback_inverted", true);
            fan_off_enabled = xElem.GetAttributeAsBoolean("fanOffEnabled", true);

            if (fan_enabled == true)
            {
                // The XmlElement indexer gives the first child named FanLevels, or null if there
                // is none; it is kept as a raw node.
                fan_levels = xElem["FanLevels"];
            }

            // Every communication object number has -1 passed as its default.
            xElem.GetAttributeAsInt("actual_temp_comm_obj", out actual_temp_comm_obj, -1);
            xElem.GetAttributeAsInt("setpoint_temp_fb_comm_obj", out setpoint_temp_fb_comm_obj, -1);
            xElem.GetAttributeAsInt("setpoint_temp_comm_obj", out setpoint_temp_comm_obj, -1);
            xElem.GetAttributeAsInt("mode_comm_obj", out mode_comm_obj, -1);
            xElem.GetAttributeAsInt("mode_fb_comm_obj", out mode_fb_comm_obj, -1);
            xElem.GetAttributeAsInt("enable_dis_comm_obj", out enable_dis_comm_obj, -1);
            xElem.GetAttributeAsInt("enable_dis_fb_comm_obj", out enable_dis_fb_comm_obj, -1);
            xElem.GetAttributeAsInt("heat_cool_comm_obj", out heat_cool_comm_obj, -1);
            xElem.GetAttributeAsInt("out_for_cool_comm_obj", out out_for_cool_comm_obj, -1);
            xElem.GetAttributeAsInt("out_for_heat_comm_obj", out out_for_heat_comm_obj, -1);
            xElem.GetAttributeAsInt("history_comm_obj", out history_comm_obj, -1);
            xElem.GetAttributeAsInt("fan_comm_obj", out fan_comm_obj, -1);
            xElem.GetAttributeAsInt("fan_fb_comm_obj", out fan_fb_comm_obj, -1);
            xElem.GetAttributeAsInt("fan_mode_comm_obj", out fan_mode_comm_obj, -1);
            xElem.GetAttributeAsInt("fan_mode_fb_comm_obj", out fan_mode_fb_comm_obj, -1);
        }
    }
}
