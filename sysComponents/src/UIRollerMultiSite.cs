/*
 * Holds a roller-shutter widget for a multisite. It reads the movement type, the positioning and
 * button options, and the communication object numbers from its XML element.
 */
using System.Xml;
using Utils;

namespace sysComponents
{
    //
    // ROLLER CLIENT MULTISITE WIDGET
    //
    public class UIRollerMultiSite : UIMultiSite
    {
        public int movement_type { get; set; }
        public bool absolutePositioning { get; set; }
        public bool show_stop { get; set; }
        public bool abs_pos_show_button { get; set; }
        public bool inverted_use { get; set; }

        public int stop_comm_obj_r, move_comm_obj_r;
        public int value_comm_obj_r, value_fb_comm_obj_r;
        public int value_comm_obj_b, value_fb_comm_obj_b;

        /// <summary>
        /// Not assigned by init, so after init it stays 0 unless other code sets it.
        /// </summary>
        public int currentRotationRange { get; set; }

        public override void init(string name, int index, string guid, string parentName, XmlElement xElem)
        {
            base.init(name, index, guid, parentName, xElem);

            int movType = 0;

            // The value is read into a local first because movement_type is a property and cannot
            // be passed as an out argument.
            xElem.GetAttributeAsInt("mov_type", out movType, 0);
            movement_type = movType;

            absolutePositioning = xElem.GetAttributeAsBoolean("abs_pos", true);

            show_stop = xElem.GetAttributeAsBoolean("showStop", true);

            // The show-button flag is read only when absolute positioning is on; otherwise it is
            // forced to false whatever the XML says.
            if (absolutePositioning == true)
            {
                abs_pos_show_button = xElem.GetAttributeAsBoolean("abs_posShowBtn", true);
            }
            else
            {
                abs_pos_show_button = false;
            }

            // The stop and move objects have 0 passed as their default, while the value objects
            // below have -1.
            xElem.GetAttributeAsInt("stop_comm_obj_r", out stop_comm_obj_r, 0);
            xElem.GetAttributeAsInt("move_comm_obj_r", out move_comm_obj_r, 0);
            xElem.GetAttributeAsInt("value_comm_obj_r", out value_comm_obj_r, -1);
            xElem.GetAttributeAsInt("value_fb_comm_obj_r", out value_fb_comm_obj_r, -1);
            xElem.GetAttributeAsInt("value_comm_obj_b", out value_comm_obj_b, -1);
            xElem.GetAttributeAsInt("value_fb_comm_obj_b", out value_fb_comm_obj_b, -1);
        }
    }
}
