/*
 * Models a Hue light group that is shown in a globalized property grid and written to a bridge
 * through paths under "groups/ID". Each write builds a JSON body, either by hand or with a
 * JObject, and passes it with the path to the object in the public bridge field, which must be set
 * before any of these calls. Groups round-trip through XML: updateNodeForServer writes ID, name
 * and a comma-joined lights attribute, and init reads them back. The Lights property is edited
 * with CheckedListBoxUITypeEditor, which lists every light of the group's bridge, checks the ones
 * already in Lights and rebuilds Lights from the checked entries when the list loses focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel;

namespace sysComponents.Hue
{
    public class HueGroup : GlobalizedObject
    {
        public HueBridge bridge;
        public int ID { get; internal set; }
        /// <summary>
        /// Starts with an empty light list and a fresh state so ToString, the XML writer and the
        /// editor can read them before any data is loaded.
        /// </summary>
        public HueGroup() : base()
        {
            Lights = new List<string>();
            Action = new HueLightState();
        }

        /// <summary>
        /// Gives "ID - Name - lights", for example ID 3, Name "Kitchen", Lights ["1","2"] builds
        /// "1,2,", drops the last comma and returns "3 - Kitchen - 1,2"; with no lights the suffix
        /// is left out, giving "3 - Kitchen".
        /// </summary>
        public override string ToString()
        {
            string list = "";
            if (Lights.Count > 0)
            {
                foreach (string s in this.Lights)
                    list += s + ",";
                list = list.Remove(list.Length - 1);
                list = " - " + list;
            }
            return ID.ToString() + " - " + Name + list;
        }

        [JsonProperty("name"), PropertyOrder(10)]
        public string Name { get; set; }
        [JsonProperty("type"), PropertyOrder(12)]
        public string Type { get; internal set; }
        [JsonProperty("modelid"), PropertyOrder(14)]
        public string ModelId { get; internal set; }
        /// <summary>
        /// Light IDs are kept as strings so they compare directly with the string items the editor
        /// puts in its list box.
        /// </summary>
        [JsonProperty("lights"), PropertyOrder(16), Editor(typeof(CheckedListBoxUITypeEditor), typeof(UITypeEditor))]
        public List<string> Lights { get; set; }
        [JsonProperty("action"), Browsable(false)]
        public HueLightState Action { get; set; }

        /// <summary>
        /// The local Action flag is updated before the request, so the object shows the new value
        /// whatever the bridge call does.
        /// </summary>
        public void TurnGroupOn(bool isOn = true)
        {
            Action.IsOn = isOn;
            this.bridge.ChangeProperty("groups/" + this.ID.ToString() + "/action", "{ \"on\" : " + (isOn ? "true" : "false") + " }");
        }
        public bool DeleteGroup()
        {
            return this.bridge.DeleteProperty("groups/" + this.ID.ToString());
        }
        /// <summary>
        /// Name is quoted and escaped by JsonConvert.ToString, and a null name is sent as an empty
        /// string; for Name "Hall" and Lights ["1","2"] the body is {"name" : "Hall", "lights" :
        /// ["1" ,"2"  ]}.
        /// </summary>
        internal void SetNameAndLights()
        {
            string lightListStr = "{\"name\" : " + JsonConvert.ToString(Name ?? "") + ", \"lights\" : [";
            foreach (string l in this.Lights)
                lightListStr += "\"" + l + "\" ,";
            // The trailing comma is cut only when something was appended, so an empty list still
            // closes as "[ ]".
            if (this.Lights.Count > 0)
                lightListStr = lightListStr.Remove(lightListStr.Length - 1);
            lightListStr += " ]}";
            bridge.ChangeProperty("groups/" + this.ID.ToString(), lightListStr);
        }
        /// <summary>
        /// Sends on, hue, sat and bri together from Action as one JSON object to the group's action
        /// path.
        /// </summary>
        internal void SendState()
        {
            JObject state = new JObject();
            state.Add("on", Action.IsOn);
            state.Add("hue", Action.Hue);
            state.Add("sat", Action.Saturation);
            state.Add("bri", Action.Brightness);
            this.bridge.ChangeProperty("groups/" + this.ID.ToString() + "/action", state.ToString());
        }

        /// <summary>
        /// Lights are joined with commas and no trailing comma, the format init splits back into a
        /// list.
        /// </summary>
        internal void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("ID", this.ID.ToString());
            node.SetAttribute("name", this.Name);
            StringBuilder sb = new StringBuilder();
            if (Lights.Count > 0)
            {
                foreach (string s in this.Lights)
                    sb.Append(s + ",");
                sb.Remove(sb.Length - 1 ,1);
            }
            node.SetAttribute("lights", sb.ToString());
        }

        /// <summary>
        /// Only attributes that are present overwrite the current values, and an ID that does not
        /// parse as an integer leaves ID unchanged.
        /// </summary>
        internal void init(XmlNode node)
        {
            int tmpID;
            if (node.Attributes["ID"] != null && int.TryParse(node.Attributes["ID"].Value, out tmpID))
                this.ID = tmpID;
            if (node.Attributes["name"] != null)
                this.Name = node.Attributes["name"].Value;
            // Lights - "," separated list of the ID of the lights in the group
            if (node.Attributes["lights"] != null)
                this.Lights = new List<string>(node.Attributes["lights"].Value.Split(new string[] { "," }, StringSplitOptions.None));
        }
    }

    /// <summary>
    /// Drop-down editor for HueGroup.Lights that offers all lights of the group's bridge as check
    /// boxes.
    /// </summary>
    public class CheckedListBoxUITypeEditor : UITypeEditor
    {

        private IWindowsFormsEditorService es;

        /// <summary>
        /// These fields are set on each EditValue call; cbx_leave reads my_group to know which
        /// group to update.
        /// </summary>
        private HueGroup my_group;
        private HueBridge my_dev;

        public CheckedListBox cbx = new CheckedListBox();

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        public override bool IsDropDownResizable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Returns the incoming value unchanged; the selection reaches the group only through
        /// cbx_leave, which changes my_group.Lights directly.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Get hold of the instance we are editing
            my_group = (HueGroup)context.Instance;
            my_dev = my_group.bridge;
            cbx.CheckOnClick = true;
            cbx.Leave += new EventHandler(this.cbx_leave);
            es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Without the editor service no list is shown and nothing is changed.
            if (es != null)
            {
                Dictionary<int, string> all_lights = GetAllLights(my_dev);
              
                loadListBoxItems(all_lights, my_group.Lights);

                es.DropDownControl(cbx);
            }
            return value;
        }
        /// <summary>
        /// Keys are the light IDs and values their decimal strings, the same form used in
        /// HueGroup.Lights.
        /// </summary>
        public Dictionary<int, string> GetAllLights(HueBridge hueBridge)
        {
            Dictionary<int, string> lights = new Dictionary<int, string>();
            foreach (HueLight light in hueBridge.lights.Values)
                lights.Add(light.ID, light.ID.ToString());
            return lights;
        }
        // Add the selection from the Control to the group's light list
        private void cbx_leave(object sender, EventArgs e)
        {
            // update device propery       
            if (my_group != null)
            {
                // The list is cleared and rebuilt in list-box order, so unchecked lights are
                // removed and the group ends up with exactly the checked IDs.
                my_group.Lights.Clear();
                for (int i = 0; i < cbx.Items.Count; i++)
                {
                    if (cbx.GetItemChecked(i))
                        my_group.Lights.Add((string)cbx.Items[i]);
                }
            }
        }
        /// <summary>
        /// Fills the checkedlistbox with all lights, checking the selected ones
        /// </summary>
        /// <param name="all_lights">All the lights of the bridge</param>
        /// <param name="selected_lights">The lights to be checked</param>
        private void loadListBoxItems(Dictionary<int, string> all_lights, List<string> selected_lights)
        {
            cbx.Items.Clear();
            foreach (string light in all_lights.Values)
            {
                // An ID is checked when the same string is already in the group's list.
                if (selected_lights.Contains(light))
                    cbx.Items.Add(light, true);
                else
                    cbx.Items.Add(light, false);
            }
        }


        /// <summary>
        /// Sorts the lights in two lists, according to the selected ones
        /// </summary>
        /// <param name="lights">The lights to be sorted</param>
        /// <param name="selectedLights">The selected lights</param>
        /// <param name="checkedItems">Will return the lights that are selected</param>
        /// <param name="uncheckedItems">Will return the lights that are not selected</param>
        public void GetCheckListItems(IEnumerable<string> lights, IEnumerable<string> selectedLights, out List<string> checkedItems, out List<string> uncheckedItems)
        {
            checkedItems = new List<string>();
            uncheckedItems = new List<string>();

            foreach (string item in lights)
            {
                if (selectedLights.Contains(item))
                    checkedItems.Add(item.ToString());
                else
                    uncheckedItems.Add(item.ToString());
            }
        }
    }
}
