/*
 * Checks the voice-control component's export of its scene and thermostat elements. Each test
 * resets the global descriptor tables, creates the component through Components.Create, sets an
 * element's private reference fields by reflection so it counts as bound to a widget, and runs
 * generateCommunicationObjPost. The Alexa discovery result is read back from the node's alexaSH
 * attribute, which holds Base64 of zlib-compressed UTF-8 text: three bars and then JSON. The
 * thermostat test counts instead the message boxes the export opens.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using Ionic.Zlib;
using Newtonsoft.Json.Linq;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class VoiceControlTests
    {
        [Fact]
        public void Scene_IsDiscoveredByAlexa_WithTheSmartHomeJsonNames()
        {
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysVoiceControl voice = Components.Create<SysVoiceControl>(doc, 1);
            // The main object's _index is what discovery writes as the cookie's comobj, as text: 7
            // gives "7".
            SysVoiceCScene scene = new SysVoiceCScene { name = "Evening", index = 2, main_obj = new CommunicationObject { _index = 7 } };
            // A plain object fills _ref_object; _ref_obj_path is what becomes the endpoint id.
            typeof(SysVoiceCElement).GetField("_ref_object", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene, new object());
            typeof(SysVoiceCElement).GetField("_ref_obj_path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene, "page1/scene");
            // The dictionary key matches the scene's index, 2.
            voice._scenes = new Dictionary<int, SysVoiceCScene> { { 2, scene } };

            // An empty object list and an empty table: only what the post step writes on the node
            // is checked.
            voice.generateCommunicationObjPost(voice.my_node, new ArrayList(), new Hashtable());

            // Decoding undoes the packing in reverse: Base64 first, then zlib.
            byte[] packed = System.Convert.FromBase64String(((XmlElement)voice.my_node).GetAttribute("alexaSH"));
            string text;
            using (ZlibStream z = new ZlibStream(new MemoryStream(packed), CompressionMode.Decompress))
            using (StreamReader r = new StreamReader(z, Encoding.UTF8))
                text = r.ReadToEnd();
            // The three bars precede the JSON and are cut off with Substring(3).
            Assert.StartsWith("|||", text);
            JObject endpoint = (JObject)JObject.Parse(text.Substring(3))["endpoints"][0];
            Assert.Equal("page1/scene", (string)endpoint["endpointId"]);
            Assert.Equal("Evening", (string)endpoint["friendlyName"]);
            Assert.Equal("SCENE_TRIGGER", (string)endpoint["displayCategories"][0]);
            Assert.Equal("7", (string)endpoint["cookie"]["comobj"]);
            // The first capability is the scene controller; the second is the base Alexa interface
            // checked below.
            JObject controller = (JObject)endpoint["capabilities"][0];
            Assert.Equal("AlexaInterface", (string)controller["type"]);
            Assert.Equal("Alexa.SceneController", (string)controller["interface"]);
            Assert.False((bool)controller["supportsDeactivation"]);
            // A scene reports no properties, and nulls are left out.
            Assert.Null(controller["properties"]);
            Assert.Equal("Alexa", (string)endpoint["capabilities"][1]["interface"]);
        }

        [Fact]
        public void ThermostatWhoseWidgetSettingsCannotBeRead_IsReportedByGoogleAndAlexaDiscovery()
        {
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysVoiceControl voice = Components.Create<SysVoiceControl>(doc, 1);
            SysVoiceCThermo thermo = new SysVoiceCThermo { name = "Living", index = 1, words = "" };
            // The referenced widget has none of the thermostat settings the discovery reads.
            typeof(SysVoiceCElement).GetField("_ref_object", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(thermo, new object());
            voice._thermos = new Dictionary<int, SysVoiceCThermo> { { 1, thermo } };

            // Counts the message boxes; the timer closes each one, so the export can go on past
            // it.
            int shown = 0;
            // The timer ticks on this thread, so it runs only while a message box pumps messages;
            // disposing it after the call stops it.
            using (Timer answer = new Timer { Interval = 100 })
            {
                // Boxes are matched by the runtime type name MessageBoxForm and closed as soon as
                // they are found.
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => { shown++; f.Close(); });
                answer.Start();
                voice.generateCommunicationObjPost(voice.my_node, new ArrayList(), new Hashtable());
            }
            // Exactly two boxes must have been shown during the export.
            Assert.Equal(2, shown);
        }

        [Fact]
        public void SceneWithoutAMainObject_IsStillDiscoveredByAlexa_WithTheOtherScenes()
        {
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysVoiceControl voice = Components.Create<SysVoiceControl>(doc, 1);
            voice._scenes = new Dictionary<int, SysVoiceCScene>();
            foreach (int index in new[] { 1, 2 })
            {
                // Scene 1 has no main object; scene 2 has one with _index 7.
                SysVoiceCScene scene = new SysVoiceCScene { name = "Scene" + index, index = index, main_obj = index == 2 ? new CommunicationObject { _index = 7 } : null };
                typeof(SysVoiceCElement).GetField("_ref_object", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene, new object());
                typeof(SysVoiceCElement).GetField("_ref_obj_path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene, "page1/scene" + index);
                voice._scenes.Add(index, scene);
            }

            voice.generateCommunicationObjPost(voice.my_node, new ArrayList(), new Hashtable());

            byte[] packed = System.Convert.FromBase64String(((XmlElement)voice.my_node).GetAttribute("alexaSH"));
            string text;
            using (ZlibStream z = new ZlibStream(new MemoryStream(packed), CompressionMode.Decompress))
            using (StreamReader r = new StreamReader(z, Encoding.UTF8))
                text = r.ReadToEnd();
            Assert.StartsWith("|||", text);
            JArray endpoints = (JArray)JObject.Parse(text.Substring(3))["endpoints"];
            // Both scenes are listed: the one without a main object does not keep the other out.
            Assert.Equal(2, endpoints.Count);
            // The first endpoint has a cookie but no comobj key; a JSON null there would be a
            // JValue and fail Assert.Null.
            Assert.Null(endpoints[0]["cookie"]["comobj"]);
            Assert.Equal("7", (string)endpoints[1]["cookie"]["comobj"]);
        }
    }
}
