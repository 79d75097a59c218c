/*
 * Holds a lamp widget for a multisite. It reads the actuation type, the values for press and
 * release, four communication object numbers and the time-schedule options from its XML element.
 */
using Utils;

namespace sysComponents
{   
    //
    // LAMPADA CLIENT MULTISITE WIDGET
    //
    public class UILampadaMultiSite : UIMultiSite
    {
        /// <summary>
        /// Members carry explicit numbers 0 to 9, so reordering them would change each member's
        /// number.
        /// </summary>
        public enum UILampadaAccType
        {
            on_off_NA=0,
            on_off_NC=1,
            onP=2,
            offP=3,
            onP_offR=4,
            offP_onR=5,
            dimm=6,
            sendSpecificValueP=7,
            sendSpecificValueR=8,
            sendSpecificValueP_R=9
        }

        public UILampadaAccType acc_type { get; set; }

        public int _value_on_P;
        public int _value_on_R;
        public bool _has_time_schedule;
        public int _chrono_type;

        public int commObj_onoff;
        public int commObj_onoff_fb;
        public int commObj_value;
        public int commObj_value_fb;

        public override void init(string name, int index, string guid, string parentName, System.Xml.XmlElement xElem)
        {
            base.init(name, index, guid, parentName, xElem);

            // A missing acc_type attribute has on_off_NA passed as its default.
            acc_type = xElem.GetAttributeAsEnum<UILampadaAccType>("acc_type", UILampadaAccType.on_off_NA);

            xElem.GetAttributeAsInt("value_on_P", out _value_on_P, 0);
            xElem.GetAttributeAsInt("value_on_R", out _value_on_R, 0);
            // The attribute names differ from the field names, e.g. "on_off_comm_obj" fills
            // commObj_onoff; each has -1 passed as its default.
            xElem.GetAttributeAsInt("on_off_comm_obj", out commObj_onoff, -1);
            xElem.GetAttributeAsInt("on_off_fb_comm_obj", out commObj_onoff_fb, -1);
            xElem.GetAttributeAsInt("value_comm_obj", out commObj_value, -1);
            xElem.GetAttributeAsInt("value_fb_comm_obj", out commObj_value_fb, -1);

            _has_time_schedule = xElem.GetAttributeAsBoolean("has_time_schedule", false);
            xElem.GetAttributeAsInt("chrono_type", out _chrono_type, 0);
        }
    }
}
