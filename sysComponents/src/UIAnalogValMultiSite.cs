/*
 * Holds an analog-value widget for a multisite. After the base fields it reads from its XML
 * element whether a pop-up is used and two communication object numbers, with -1 passed as their
 * default.
 */
using System.Xml;
using Utils;

namespace sysComponents
{
    //
    // ANALOG VALUE CLIENT MULTISITE WIDGET
    //

    public class UIAnalogValMultiSite : UIMultiSite
    {
        public bool use_pop_up { get; set; }

        public int value_comm_obj;
        public int value_send_comm_obj;

        public override void init(string name, int index, string guid, string parentName, XmlElement xElem)
        {
            base.init(name, index, guid, parentName, xElem);

            use_pop_up = xElem.GetAttributeAsBoolean("use_pop_up", true);

            xElem.GetAttributeAsInt("value_comm_obj", out value_comm_obj, -1);
            xElem.GetAttributeAsInt("value_send_comm_obj", out value_send_comm_obj, -1);
        }
    }
}
