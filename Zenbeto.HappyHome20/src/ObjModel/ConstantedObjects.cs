/*
 * Declares a small id/name pair and two static tables of identifiers used by smart plate and
 * sensor configuration: cluster and attribute id strings, endpoint numbers, slot size bounds,
 * fixed addresses and a setting key.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    public class AnalogValue
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            // Joins the two parts with a colon, e.g. Id "3" and Name "Dim" give "3:Dim"; a null
            // part becomes an empty string in the concatenation.
            return this.Id + ":" + this.Name;
        }
    }

    public static class SmartPlateConstants
    {
        public static int MIN_SP_SIZE = 1;
        public static int MAX_SP_SIZE = 6;

        public static int DEFAULT_ICONS_PARAMETERS_LENGTH = 4;

        /// <summary>
        /// SmartPlateSettings writes this value in place of an address whenever a plate member is
        /// the driver device itself.
        /// </summary>
        public static string SELF_IEEE_REFERENCE = "FFFFFFFFFFFFFFFF";

        public static string SMARTPLATE_ICONS_CLUSTER_ID = "0x1994/0xFD7D";

        public static string SMARTPLATE_MAIN_CLUSTER_ID = "0x1994/0xFD7A";

        public static string SHIFT_CLUSTER_ID = "0x1994/0xFD75";
        public static string SHIFT_COMMAND_ATTRIBUTE_ID = "0x1994/0x0001";

        public static string PARENT_PLATE_ATTRIBUTE_ID = "0x1994/0x0000";


        public static string DRIVER_COMMON_ATTR_CLUSTER_ID = "0x1994/0xFD7B";

        public static string PLATEGANGS_ATTRIBUTEID = "0x1994/0x0100";
        public static string STANDBY_DISPLAY_INFO_ATTRIBUTE_ID = "0x1994/0x0102";

        public static byte SMARTPLATE_ENDPOINT = 100;

        public static byte AUX1_CHANNEL_ENDPOINT = 20;

        public static byte AUX2_CHANNEL_ENDPOINT = 30;

        public static byte SHIFT1_CHANNEL_ENDPOINT = 120;

        public static byte SHIFT2_CHANNEL_ENDPOINT = 110;

        public static string EMPTY_ADDRESS = "0000000000000000";

        public static string AUX_MODULE_SETTING = "SmartPlateAuxModule";
    }

    public static class SensorConstants
    {
        public static string SENSOR_CLUSTER_ID = "0x000F";
        public static string BEHAVIOUR_WHEN_TRUE_ATTRIBUTE_ID = "0x1994/0x0101";
        public static string BEHAVIOUR_WHEN_FALSE_ATTRIBUTE_ID = "0x1994/0x0100";

        public static byte MAIN_SENSOR_ENDPOINT = 35;
        public static byte MAIN_MOTION_SENSOR_ENDPOINT = 14;

        public static string SENSOR_PARAMETERS_CLUSTER = "0x0406";
    }
}
