/*
 * Models a single Hue light whose properties map to the bridge's JSON fields and whose commands go
 * to paths under "lights/ID". Reads come from the bridge's RequestProperty and are merged into the
 * existing object with JsonConvert.PopulateObject, while writes pass JSON bodies to
 * ChangeProperty. Name, model ID and unique ID round-trip through XML attributes with
 * updateNodeForServer and init.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Xml;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents.Hue
{
    [JsonObject]
    public class HueLight:GlobalizedObject
    {
        /// <summary>
        /// Kept out of JSON so that serializing or populating the light leaves the bridge reference
        /// alone.
        /// </summary>
        [JsonIgnore]
        public HueBridge bridge;
        /// <summary>
        /// The internal setter means only code in this assembly assigns the ID, for example init
        /// from XML.
        /// </summary>
        public int ID { get; internal set; }
        [JsonProperty("name"), PropertyOrder(10)]
        public string Name { get; set; }
        [JsonProperty("state"), PropertyOrder(12)]
        public HueLightState State { get; internal set; }
        [JsonProperty("type"), PropertyOrder(14)]
        public string Type { get; private set; }
        [JsonProperty("modelid"), PropertyOrder(16)]
        public string ModelID { get; private set; }
        [JsonProperty("swversion"), PropertyOrder(18)]
        public string SoftwareVersion { get; private set; }
        [JsonProperty("uniqueid"), PropertyOrder(20)]
        public string UniqueID { get; private set; }
        public HueLight() : base()
        {
            State = new HueLightState();
        }
        /// <summary>
        /// With no token the light's full JSON is fetched from the bridge; a passed token, such as
        /// a state body from SetState, holds state fields like "on", so it is merged into State. In
        /// both cases the token is then merged into the light object too.
        /// </summary>
        public void RefreshState(JToken localState = null)
        {
            if (localState == null)
            {
                localState = (JToken)bridge.RequestProperty("/lights/" + this.ID.ToString());
                JsonConvert.PopulateObject(localState.ToString(), this);
            }
            else 
                JsonConvert.PopulateObject(localState.ToString(), State);
            JsonConvert.PopulateObject(localState.ToString(), this);
        }
        /// <summary>
        /// After the request, local State is refreshed from the body just sent instead of being
        /// read back from the bridge.
        /// </summary>
        public void SetState(JObject newState)
        {
            bridge.ChangeProperty("lights/" + this.ID.ToString() + "/state", newState.ToString());
            this.RefreshState(newState);
        }

        /// <summary>
        /// Local State changes even without a bridge; the request is sent only when one is set.
        /// </summary>
        public void TurnLightOn(bool isOn = true)
        {
            State.IsOn = isOn;
            if (bridge != null)
                bridge.ChangeProperty("lights/" + this.ID.ToString() + "/state", "{ \"on\" : " + (isOn? "true": "false") + " }");
        }
        public void FlashLight()
        {
            if (bridge != null)
                bridge.ChangeProperty("lights/" + this.ID.ToString() + "/state", "{ \"alert\" : \"lselect\" }");
        }

        /// <summary>
        /// Sends on, hue, sat and bri from State in one body to the light's state path.
        /// </summary>
        public void SendState()
        {
            JObject state = new JObject();
            state.Add("on", State.IsOn);
            state.Add("hue", State.Hue);
            state.Add("sat", State.Saturation);
            state.Add("bri", State.Brightness);
            this.bridge.ChangeProperty("lights/" + this.ID.ToString() + "/state", state.ToString());
        }

        /// <summary>
        /// JsonConvert.ToString quotes and escapes the name, and a null name is sent as an empty
        /// string.
        /// </summary>
        public void SetName()
        {
            bridge.ChangeProperty("lights/" + this.ID.ToString(), "{\"name\" : " + JsonConvert.ToString(this.Name ?? "") + "}");
        }

        public override string ToString()
        {
            return ID.ToString() + " - " + Name + " - " + UniqueID;
        }

        /// <summary>
        /// Attribute names here must match the ones init reads: ID, name, modelID and UID.
        /// </summary>
        internal void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("ID", this.ID.ToString());
            node.SetAttribute("name", this.Name);
            node.SetAttribute("modelID", this.ModelID);
            node.SetAttribute("UID", this.UniqueID);
        }

        /// <summary>
        /// Missing attributes keep the current values, and an ID that does not parse leaves ID
        /// unchanged.
        /// </summary>
        internal void init(XmlNode node)
        {
            int tmpID;
            if (node.Attributes["ID"] != null && int.TryParse(node.Attributes["ID"].Value, out tmpID))
                this.ID = tmpID;
            if (node.Attributes["name"] != null)
                this.Name = node.Attributes["name"].Value;
            if (node.Attributes["modelID"] != null)
                this.ModelID = node.Attributes["modelID"].Value;
            if (node.Attributes["UID"] != null)
                this.UniqueID = node.Attributes["UID"].Value;
        }
    }
}
