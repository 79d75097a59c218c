/*
 * Declares string keys, most of them named as attributes, for use by code elsewhere. Because they
 * are const, their values are copied into calling code at compile time, so changing one takes
 * effect only after those callers are rebuilt.
 */
namespace UIComponents
{
    public static class DeviceDefine
    {
        public const string GUID_ATTRIBUTE = "guid";
        public const string INDEX_ATTRIBUTE = "index";

        public const string PRODUCTS_TYPE_ATTRIBUTE = "product-type";

        public const string VISUALIZATION_TYPE_ATTRIBUTE = "navigation_type";

        public const string PAGE_AS_DOTS_ATTRIBUTE = "page_like_dot";

        public const string SHOW_CIRCLE_FOOTER_ATTRIBUTE = "showCircle";

        public const string CAN_ADD_PAGE_ATTRIBUTE = "can_add_page";

         public const string GRID_BOARDER_WIDTH_ATTRIBUTE = "gridBorderWidth";

         public const string LABEL_ATTRIBUTE = "label";

         public const string SERIAL_ATTRIBUTE = "serial";

         public const string LAN_IP_ATTRIBUTE = "local-ip";

        public const string EXTERNAL_IP_ATTRIBUTE = "external-ip";
        
         /// <summary>
         /// DEVICE_ATTRIBUTE and DEVICES_ATTRIBUTE differ only by the final s, and unlike the other
         /// values both begin with a capital.
         /// </summary>
         public const string DEVICE_ATTRIBUTE = "Device";

         public const string DEVICES_ATTRIBUTE = "Devices";

         public const string ASSOCIATED_USER = "associated_user";
        }
}
