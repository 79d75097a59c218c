/*
 * Keeps a project's voice-assistant setup as four keyed collections: lights, shutters, thermostats
 * and scenes. init loads them from the component's XML element, and they are written back by the
 * collection property setters or by generateCommunicationObjPost. After the UI has loaded, each
 * item is asked to resolve its references. The two discovery builders then read those items, their
 * command objects, and properties of the referenced UI objects looked up through TypeDescriptor.
 * generateCommunicationObj stores the index of its command object in an attribute, which init
 * reads back outside the main project. generateCommunicationObjPost stores the Google sync list
 * and the chunked Alexa discovery text as compressed attributes beside the device lists.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using Utils;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

using Ionic.Zlib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alexa.JsonObjects;
using Alexa.Payloads;
using System.Linq;

namespace sysComponents
{
    /// <summary>
    /// A configuration component that holds the voice-exposed lights, shutters, thermostats and
    /// scenes. It keeps them in sync with the project XML and produces the Alexa and Google Home
    /// discovery data.
    /// </summary>
    [UIComponentPriority(10, 150, 10, true, true)]
    public class SysVoiceControl : SysGenericObj
    {        
        /// <summary>
        /// Lights keyed by each item's index. init replaces this dictionary wholesale, and the
        /// lights setter replaces it and rewrites the XML. Both discovery builders enumerate its
        /// values without a null check, so it must be set before any of them runs.
        /// </summary>
        public Dictionary<int, SysVoiceCLight> _lights;
        /// <summary>
        /// Shutters keyed by index, filled from Shutter elements in init. Both builders take every
        /// entry: Alexa emits one endpoint per shutter and Google one descriptor per shutter, with
        /// no filtering on referenced objects.
        /// </summary>
        public Dictionary<int, SysVoiceCShutter> _shutters;
        /// <summary>
        /// Thermostats keyed by index. The Alexa builder skips entries whose ref_object is null,
        /// while the Google builder includes every entry.
        /// </summary>
        public Dictionary<int, SysVoiceCThermo> _thermos;
        /// <summary>
        /// Scenes keyed by index, built from Scene elements. As with thermostats, Alexa skips
        /// scenes without a referenced object, but Google lists them all.
        /// </summary>
        public Dictionary<int, SysVoiceCScene> _scenes;

        /// <summary>
        /// The component's own command object. generateCommunicationObj creates it as a COMANDO
        /// entry and registers it. In a project that is not the main one, init instead rebuilds it
        /// holding only the stored _index. It stays null when neither path runs.
        /// </summary>
        public CommunicationObject _main_comm_object;

        // Alexa slat selector for position+slats shutters is currently disabled.
        internal const bool AlexaSlatsSelectorEnabled = false;

        /// <summary>
        /// Leaves all four dictionaries null. init must run before updateAfterUILoadFinished, the
        /// discovery builders or the collection getters are used, because each of those enumerates
        /// or returns the dictionaries as they are.
        /// </summary>
        public SysVoiceControl()
        {            
        }

        /// <summary>
        /// Rebuilds the four device dictionaries from the child elements of Lights, Shutters,
        /// Thermos and Scenes. Elements with other names are ignored. A missing section leaves its
        /// dictionary empty rather than null. Entries are keyed by each item's index, so a
        /// duplicate index keeps the last one read.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // Base initialisation comes first. is_main_project, tested near the end of this
            // method, is a base member. generateStatusAndCommandsAfterInit is called separately,
            // only after the lists below exist.
            base.init(XmlCfg, dir);
            // A fresh dictionary replaces any earlier one, so a second init drops the previous
            // lights instead of merging with them.
            _lights = new Dictionary<int, SysVoiceCLight>();
            // XmlNode's string indexer returns the first child element with that name, or null. A
            // second Lights element is ignored, and a missing one leaves the new dictionary empty.
            XmlNode lamps_node = XmlCfg["Lights"];
            if (lamps_node != null)
            {
                // ChildNodes also yields comments, whitespace and text nodes. The name check below
                // drops them, together with unrelated elements.
                foreach (XmlNode individual_lamp in lamps_node.ChildNodes)
                {
                    if (individual_lamp.Name == "Light")
                    {
                        // One item is created per matching element, and parent is assigned before
                        // the item's own init is called.
                        SysVoiceCLight l = new SysVoiceCLight();
                        l.parent = this;
                        // The string names the UI component type the item refers to. Each category
                        // passes its own type.
                        l.init(individual_lamp, "UIComponents.UILampada");
                        // The dictionary indexer is used rather than Add, so an equal key
                        // overwrites the earlier entry instead of throwing ArgumentException.
                        _lights[l.index] = l;
                    }
                }
            }            

            _shutters = new Dictionary<int, SysVoiceCShutter>();
            XmlNode shutters_node = XmlCfg["Shutters"];
            if (shutters_node != null)
            {
                foreach (XmlNode individual_shutter in shutters_node.ChildNodes)
                {
                    if (individual_shutter.Name == "Shutter")
                    {
                        SysVoiceCShutter l = new SysVoiceCShutter();
                        l.parent = this;
                        l.init(individual_shutter, "UIComponents.UIRoller");
                        _shutters[l.index] = l;
                    }
                }
            }

            // Thermostats are read with the same loop. Later lookups by key use the index each
            // item set in its init, not the element's position in the XML.
            _thermos = new Dictionary<int, SysVoiceCThermo>();
            XmlNode thermos_node = XmlCfg["Thermos"];
            if (thermos_node != null)
            {
                foreach (XmlNode individual_thermo in thermos_node.ChildNodes)
                {
                    if (individual_thermo.Name == "Thermo")
                    {
                        SysVoiceCThermo l = new SysVoiceCThermo();
                        l.parent = this;
                        l.init(individual_thermo, "UIComponents.UIComfort");
                        _thermos[l.index] = l;
                    }
                }
            }

            _scenes = new Dictionary<int, SysVoiceCScene>();
            XmlNode scenes_node = XmlCfg["Scenes"];
            if (scenes_node != null)
            {
                foreach (XmlNode individual_scene in scenes_node.ChildNodes)
                {
                    if (individual_scene.Name == "Scene")
                    {
                        SysVoiceCScene l = new SysVoiceCScene();
                        l.parent = this;
                        l.init(individual_scene, "UIComponents.UIScenery");
                        _scenes[l.index] = l;
                    }
                }
            }

            // Outside the main project, only the index of the command object is restored from
            // main_comm_object. When the attribute is missing, _main_comm_object is left unset.
            if (!is_main_project)
            {
                // main_comm_index starts at -1, and -1 is also passed in as the fallback. The
                // object is created only when GetAttributeAsInt returns true, and it then carries
                // whatever value that call produced.
                int main_comm_index = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_index, -1))
                {
                    // Only _index is assigned here. _type is not set, unlike the object built in
                    // generateCommunicationObj, and this object is not added to any comm_objects
                    // list.
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_comm_index;
                }
            }

            // Runs last so the status and command generation sees the fully loaded lists.
            base.generateStatusAndCommandsAfterInit();
        }
        /// <summary>
        /// Forwards to every item so each can resolve its references once the UI has finished
        /// loading. Discovery relies on those resolved objects.
        /// </summary>
        public override void updateAfterUILoadFinished()
        {
            // Updates run over the dictionaries as they are at call time, one category after
            // another. A null dictionary, as left by the constructor when init never ran, makes
            // the first loop throw.
            foreach (SysVoiceCLight light in _lights.Values)
            {
                light.updateAfterUILoadFinished();
            }
            foreach (SysVoiceCShutter shutter in _shutters.Values)
            {
                shutter.updateAfterUILoadFinished();
            }
            foreach (SysVoiceCThermo thermo in _thermos.Values)
            {
                thermo.updateAfterUILoadFinished();
            }
            foreach (SysVoiceCScene scene in _scenes.Values)
            {
                scene.updateAfterUILoadFinished();
            }
        }

        /// <summary>
        /// Creates the component's single command object, registers it, and records its position in
        /// comm_objects on the node. init reads that position back when the project is not the main
        /// one. Calling this again adds another object and overwrites the attribute.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, System.Collections.ArrayList comm_objects, Hashtable ets_coll)
        {
            // The cast needs an element. Any other kind of XmlNode throws InvalidCastException
            // before anything is created.
            XmlElement my_node = (XmlElement)oggetto;
            _main_comm_object = new CommunicationObject();
            // Marked as a command. This is the field that init's bare rebuild in non-main projects
            // leaves unset.
            _main_comm_object._type = CommunicationObject.ObjType.COMANDO;
            // ArrayList.Add returns the zero-based position of the new entry, and that position
            // becomes the object's index. For example, with entries already at positions 0 to 4,
            // the new object lands at 5 and "5" is written to the attribute.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            my_node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            // No step here can report failure, so the method always returns true.
            return true;
        }
        
        /// <summary>
        /// Rewrites the four device lists under the node in a fixed order: Lights, Scenes,
        /// Shutters, Thermos. Each list is cleared and rebuilt from the dictionaries. The method
        /// then stores a new conf_id and both voice-service descriptions as zlib-compressed, Base64
        /// text in attributes.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, System.Collections.ArrayList comm_objects, Hashtable ets_coll)
        {
            // Same cast as in generateCommunicationObj. A non-element node throws before any list
            // is touched.
            XmlElement my_node = (XmlElement)oggetto;
            // New elements have to be created by the owner document of the node they are appended
            // to.
            XmlDocument document = oggetto.OwnerDocument;
            // An existing Lights element is reused in place, so it keeps its position among its
            // siblings. Only when it is missing is a new one appended at the end.
            XmlNode list_node = oggetto["Lights"];
            if (list_node == null)
            {
                list_node = document.CreateElement("Lights");
                oggetto.AppendChild(list_node);
            }
            // RemoveAll clears attributes as well as child elements, so any attributes on the list
            // element are dropped.
            list_node.RemoveAll();
            // Each light gets a brand-new Light element, written in the dictionary's enumeration
            // order.
            foreach (SysVoiceCLight light in _lights.Values)
            {
                XmlElement node = document.CreateElement("Light");
                // The element is passed by ref, so the item can fill it or replace it. Whichever
                // element the variable holds afterwards is the one appended.
                light.updateNodeForServer(ref node);
                list_node.AppendChild(node);
            }

            list_node = oggetto["Scenes"];
            if (list_node == null)
            {
                list_node = document.CreateElement("Scenes");
                oggetto.AppendChild(list_node);
            }
            // Clearing before the refill makes scenes removed from the dictionary also disappear
            // from the XML. The same holds for the other three lists.
            list_node.RemoveAll();
            foreach (SysVoiceCScene scene in _scenes.Values)
            {
                XmlElement node = document.CreateElement("Scene");
                scene.updateNodeForServer(ref node);
                list_node.AppendChild(node);
            }

            list_node = oggetto["Shutters"];
            if (list_node == null)
            {
                list_node = document.CreateElement("Shutters");
                oggetto.AppendChild(list_node);
            }
            list_node.RemoveAll();
            foreach (SysVoiceCShutter shutter in _shutters.Values)
            {
                XmlElement node = document.CreateElement("Shutter");
                shutter.updateNodeForServer(ref node);
                list_node.AppendChild(node);
            }

            list_node = oggetto["Thermos"];
            if (list_node == null)
            {
                list_node = document.CreateElement("Thermos");
                oggetto.AppendChild(list_node);
            }
            list_node.RemoveAll();
            foreach (SysVoiceCThermo thermo in _thermos.Values)
            {
                XmlElement node = document.CreateElement("Thermo");
                thermo.updateNodeForServer(ref node);
                list_node.AppendChild(node);
            }

            // A new conf_id is generated on every run, even when the devices have not changed.
            string new_conf_id = Utilities.GenerateId();
            // The identifier is stored before the two descriptions are built. Neither builder
            // reads it, because both work only from the dictionaries.
            my_node.SetAttribute("conf_id", new_conf_id);

            // Built from the same dictionaries just written out. On any exception the builder
            // shows a message box and returns an empty string, which is still compressed and
            // stored below.
            string message = prepareSyncMessageGoogleHome();
            // UTF-8 turns the JSON into bytes, so names with accented or other non-ASCII letters
            // take more than one byte each.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(message);

            using (MemoryStream output = new MemoryStream())
            {
                // leaveOpen is true so the MemoryStream stays readable after the compressor is
                // closed. Closing the compressor first flushes the final zlib block. Reading
                // output before that point would give a truncated stream.
                using (ZlibStream compressor = new ZlibStream(output, CompressionMode.Compress, CompressionLevel.BestCompression, true))
                {
                    // The whole byte array is written in one call, and the zlib stream compresses
                    // it as it goes.
                    compressor.Write(data, 0, data.Length);                    
                    compressor.Close();
                }
                // Even an empty message ("" after an exception) yields a short, non-empty zlib
                // stream, so the attribute is never empty.
                message = Convert.ToBase64String(output.ToArray());
                // Closed only after ToArray has copied the compressed bytes out. The using block
                // would dispose the stream in any case.
                output.Close();
            }

            // Stored under "google-home" as Base64 of the zlib-compressed JSON. Reading it back
            // means Base64-decoding the text and then inflating it with a zlib decoder.
            my_node.SetAttribute("google-home", message);
            
            // Given a value only because a ref argument must be definitely assigned in C#. The
            // builder clears it on entry anyway.
            string endpointsIDs = "";
            // Besides returning the discovery text, the builder fills endpointsIDs with the
            // "|"-separated IDs that are stored a few lines below.
            message = prepareDiscoveryMessageAlexaSmartHome(ref endpointsIDs);
            data = System.Text.Encoding.UTF8.GetBytes(message);

            using (MemoryStream output = new MemoryStream())
            {
                // Same compression as for the Google text: best compression, with the MemoryStream
                // kept open after the compressor is closed.
                using (ZlibStream compressor = new ZlibStream(output, CompressionMode.Compress, CompressionLevel.BestCompression, true))
                {
                    compressor.Write(data, 0, data.Length);                     
                    compressor.Close();
                }
                message = Convert.ToBase64String(output.ToArray());
                output.Close();
            }

            // Stored under "alexaSH", encoded the same way as "google-home": zlib, then Base64.
            my_node.SetAttribute("alexaSH", message);
            // endpointsid uses the "|"-prefixed list built during discovery. It is not compressed.
            my_node.SetAttribute("endpointsid", endpointsIDs);
        }

        /// <summary>
        /// Maps voice actions to SetRangeValue on a 0–100 range, where close, lower → 100 and open,
        /// raise → 0. The order of the mappings (close first, open second) is fixed. Returns null
        /// when neither action pair is requested.
        /// </summary>
        private static Semantics BuildRangeSemantics(bool openClose, bool raiseLower)
        {
            // When neither pair is requested, the result is no semantics at all rather than an
            // object with empty mappings.
            if (!openClose && !raiseLower)
                return null;
            // Worked case: openClose and raiseLower both true give close actions [Close, Lower],
            // which target 100, and open actions [Open, Raise], which target 0. openClose false
            // with raiseLower true gives only [Lower] and [Raise].
            List<string> closeActions = new List<string>();
            List<string> openActions = new List<string>();
            if (openClose)
            {
                closeActions.Add("Alexa.Actions.Close");
                openActions.Add("Alexa.Actions.Open");
            }
            if (raiseLower)
            {
                closeActions.Add("Alexa.Actions.Lower");
                openActions.Add("Alexa.Actions.Raise");
            }
            // Whenever a pair was requested, exactly two mappings are returned, both using the
            // SetRangeValue directive. No state mappings are included.
            return new Semantics
            {
                actionMappings = new List<ActionMapping>
                {
                    new ActionMapping
                    {
                        Type = "ActionsToDirective",
                        actions = closeActions,
                        directive = new Directive
                        {
                            name = "SetRangeValue",
                            payload = new RangeValuePayload { rangeValue = 100 }
                        }
                    },
                    new ActionMapping
                    {
                        Type = "ActionsToDirective",
                        actions = openActions,
                        directive = new Directive
                        {
                            name = "SetRangeValue",
                            payload = new RangeValuePayload { rangeValue = 0 }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Builds the Alexa discovery text as one or more serialized DiscoveryPayload chunks
        /// separated by "|||", split by ResetPayload. Endpoints are added in a fixed order: lights,
        /// shutters, thermostats, scenes. ids is reset here and receives "|" plus each endpoint ID,
        /// so it always starts with "|" when non-empty. For example, two endpoints "a" and "b" give
        /// "|a|b".
        /// </summary>
        private string prepareDiscoveryMessageAlexaSmartHome(ref string ids)
        {
            // Cleared on entry, so whatever the caller passed in is discarded.
            ids = "";
            // The two limits stay fixed for the whole run and are handed to ResetPayload after
            // every endpoint.
            int maxendpointcount = 100;
            int maxeCapcount = 300;
            // The counters are shared by all four loops, so one chunk can mix lights, shutters,
            // thermostats and scenes. They drop back to zero only inside ResetPayload.
            int endpointcount = 0;
            int Capcount = 0;
            // Collects the flushed chunks, each prefixed with "|||". The payload still open at the
            // end is appended after the loops.
            string completeresp = "";
            try
            {
                // Never changes, so every capability given reportable is marked reportable,
                // exactly like those given a literal true.
                bool reportable = true;
                // The payload being filled now. ResetPayload swaps it for a fresh one through its
                // ref parameter whenever a limit is exceeded.
                DiscoveryPayload discoverPayload = new DiscoveryPayload();
                discoverPayload.Endpoints = new List<ResponseEndpoint>();

                // Lights are processed first, so the earliest endpoints in the discovery text are
                // lights whenever any qualify.
                foreach (SysVoiceCLight l in this._lights.Values)
                {
                    // TypeDescriptor.GetProperties is called before any null check on ref_object.
                    // GetValueFromObject is guarded by the ref_object checks further down.
                    PropertyDescriptorCollection thinkProperties = TypeDescriptor.GetProperties(l.ref_object);
                    // A new endpoint is built for every light, but it joins the payload only in
                    // the branches below.
                    ResponseEndpoint endpoints = new ResponseEndpoint();
                    endpoints.EndpointID = l.ref_obj_path; // unique device identification
                    // The ID is appended to ids before the checks below decide whether the
                    // endpoint is actually emitted. ids can therefore list lights that have no
                    // endpoint in the discovery text.
                    ids = ids + "|" + endpoints.EndpointID;
                    endpoints.DisplayCategories = new List<string>();
                    endpoints.Capability = new List<Capability>();
                    endpoints.FriendlyName = l.name; // a device friendly name, example "Kitchen Light"
                    endpoints.Description = "Smart lamp powered by Elrivex server";
                    endpoints.ManufacturerName = "Elrivex";
                    endpoints.Cookies = new Dictionary<string, string>();
                    // "l_" marks lights. Shutters, thermostats and scenes use "s_", "th_" and
                    // "sc_", so an iid stays unique across categories as long as indexes are
                    // unique within one category.
                    endpoints.Cookies.Add("iid", "l_" + l.index.ToString());
                    // acc_type is sent as its decimal value, the same number the branches below
                    // test.
                    endpoints.Cookies.Add("acc_type", l.acc_type.ToString());

                    // A light gets an Alexa endpoint only when at least one command object has its
                    // feedback object as well: switch with switch feedback, or value with value
                    // feedback. Lights that fail this test are skipped entirely. Their ID has
                    // already been added to ids, though.
                    if ((l.switch_obj != null && l.switch_fb_obj != null) || (l.value_obj != null && l.value_fb_obj != null))
                    {
                    // Each present object contributes its _index as a cookie. An object that is
                    // null gets no cookie at all, rather than an empty value.
                    if (l.switch_obj != null)
                    {
                            endpoints.Cookies.Add("sw", l.switch_obj._index.ToString());
                    }
                    if (l.switch_fb_obj != null)
                    {
                        endpoints.Cookies.Add("sw_fb", l.switch_fb_obj._index.ToString());
                    }
                    if (l.value_obj != null)
                    {
                        endpoints.Cookies.Add("val", l.value_obj._index.ToString());
                    }
                    if (l.value_fb_obj != null)
                    {
                        endpoints.Cookies.Add("val_fb", l.value_fb_obj._index.ToString());
                    }
                            // Lights whose acc_type is none of 0, 1, 6, 2, 3, 7 or 8 match neither
                            // branch below. They pass the feedback test yet produce no endpoint,
                            // while their ID is already in ids.
                            AlexaInterface newInterface = new AlexaInterface();
                            endpoints.DisplayCategories.Add(l.AlexaDeviceType.ToString()); // SWITCH, PLUG, OTHER, LIGHT, TEMPERATURE_SENSOR, MOTION_SENSOR, SMARTLOCK, CONTACT_SENSOR, THERMOSTAT,
                                                                    // ALARM_SYSTEM, BRIDGE, CAMERA, LIGHT_SENSOR, WINDOW_COVER, TIME_HOLD_CONTROLLER, COLOR_TEMPERATURE_LIGHT

                            if (l.acc_type == 0 | l.acc_type == 1 | l.acc_type == 6) //switch | dimmer | tunable white: 
                            {
                        // Power control needs the switch object and its feedback together. A light
                        // that has only the value pair gets no PowerController.
                        if (l.switch_obj != null && l.switch_fb_obj != null)
                        {
                            // PowerController, interface version "3", reporting the powerState
                            // property.
                            newInterface = new AlexaInterface("Alexa.PowerController", "3", new List<string> { "powerState" }, true, reportable, null);
                                endpoints.Capability.Add(newInterface);
                                // Every capability added raises Capcount, which ResetPayload
                                // compares with the 300 limit.
                                Capcount++;
                        }
                        // Brightness is offered only for acc_type 6, even when type 1 has value
                        // and value-feedback objects.
                        if (l.acc_type == 6 && l.value_fb_obj != null && l.value_obj != null)
                        {
                            // Example: acc_type 6 with switch, switch feedback, value and value
                            // feedback gets two capabilities, power and brightness. acc_type 1
                            // with the same four objects gets only power.
                            newInterface = new AlexaInterface("Alexa.BrightnessController", "3", new List<string> { "brightness" }, true, true, null);
                            endpoints.Capability.Add(newInterface);
                                Capcount++;
                        }
                            // A switch, dimmer or tunable-white light is emitted even when neither
                            // controller was added. In that case its capability list is empty.
                            discoverPayload.Endpoints.Add(endpoints);
                            // Counted only when the endpoint is actually added to the payload.
                            endpointcount++;
                            // ResetPayload runs after every endpoint, so a split never falls
                            // inside one endpoint. All of its capabilities stay in the same chunk.
                            ResetPayload(maxendpointcount, maxeCapcount, ref endpointcount, ref Capcount, ref completeresp, ref discoverPayload);
                    }
                    else if (l.acc_type == 7 || l.acc_type == 8 || l.acc_type == 2 || l.acc_type == 3) // scene
                    {
                                // This scene branch sits inside the feedback test above, so
                                // scene-type lights (7, 8, 2, 3) also need a switch or value pair
                                // with its feedback to be emitted. Their prVAL comes from the
                                // referenced object for types 7 and 8, and is fixed at "1" for
                                // type 2 and "0" for type 3.
                                if (l.acc_type == 7)
                                {
                                    // When ref_object is null for types 7 and 8, no prVAL cookie
                                    // is written.
                                    if (l.ref_object != null)
                            endpoints.Cookies.Add("prVAL", ((int)GetValueFromObject("value_on_P", l.ref_object, thinkProperties)).ToString());
                                }
                                else if (l.acc_type == 8)
                                {
                                    // For types 7 and 8 the property value is unboxed to int. A
                                    // property of any other type throws, and the catch then drops
                                    // the whole Alexa message.
                                    if (l.ref_object != null)
                            endpoints.Cookies.Add("prVAL", ((int)GetValueFromObject("value_on_R", l.ref_object, thinkProperties)).ToString());
                                }
                                else if (l.acc_type == 2)
                                    endpoints.Cookies.Add("prVAL", "1");
                                else if (l.acc_type == 3)
                                    endpoints.Cookies.Add("prVAL", "0");
                            // The property list is null here, unlike the power and brightness
                            // controllers, which list the property they report.
                            newInterface = new AlexaInterface("Alexa.SceneController", "3", null, true, true, null);
                            // With deactivation off, only activation is advertised for these
                            // scene-type lights.
                            newInterface.supportsDeactivation = false;
                        endpoints.Capability.Add(newInterface);
                        Capcount++;
                        discoverPayload.Endpoints.Add(endpoints);
                        endpointcount++;
                        // The flush check runs after each endpoint in every category, never in the
                        // middle of one.
                        ResetPayload(maxendpointcount, maxeCapcount, ref endpointcount, ref Capcount, ref completeresp, ref discoverPayload);
                    }
                    }
                }

                // Every shutter becomes an endpoint, even one with no command object at all.
                foreach (SysVoiceCShutter sh in this._shutters.Values)
                {
                    PropertyDescriptorCollection thinkProperties = TypeDescriptor.GetProperties(sh.ref_object);
                    ResponseEndpoint endpoints = new ResponseEndpoint();
                    endpoints.EndpointID = sh.ref_obj_path; // a unique device identification string
                    ids = ids + "|" + endpoints.EndpointID;
                    endpoints.DisplayCategories = new List<string>();
                    // The category comes from the shutter's own AlexaDeviceType. Thermostats and
                    // scenes use fixed categories instead.
                    endpoints.DisplayCategories.Add(sh.AlexaDeviceType.ToString());
                    endpoints.Capability = new List<Capability>();
                    endpoints.FriendlyName = sh.name; // a device friendly name, example "Bedroom shutter"
                    endpoints.Description = "Smart shutter powered by Elrivex server";
                    endpoints.ManufacturerName = "Elrivex";
                    endpoints.Cookies = new Dictionary<string, string>();
                    // Alexa uses "s_" for shutters while the Google sync data uses "sh_".
                    // Thermostats are likewise "th_" here and "t_" there. The same device
                    // therefore carries a different iid in each description.
                    endpoints.Cookies.Add("iid", "s_" + sh.index.ToString());
                    // A fixed type marker. Lights carry no "type" cookie in the Alexa text.
                    endpoints.Cookies.Add("type", "shutter");

                    // AbsolutePositioning is read only when a referenced object exists. Without
                    // one, positioning is treated as unsupported, so the "val" range is never
                    // shown.
                    bool supportsPositioning = false;
                    if (sh.ref_object != null)
                    {
                        // Unboxed as bool. A missing or non-bool AbsolutePositioning property
                        // throws, and the catch then ends the whole Alexa build.
                        supportsPositioning = (bool)GetValueFromObject("AbsolutePositioning", sh.ref_object, thinkProperties);
                    }
                    // Depends only on the move object, not on AbsolutePositioning.
                    bool showPositioning = sh.move_obj != null;
                    // The lift range needs both absolute positioning and a value object. Slat
                    // rotation needs only value_obj_r.
                    bool showSlats = supportsPositioning && sh.value_obj != null;
                    // Rotation depends only on value_obj_r, so it can appear without move or lift.
                    bool showSlatsR = sh.value_obj_r != null;

                    if (showPositioning)
                    {
                        // The Alexa key is "move", while the Google data stores the same object
                        // under "mv".
                        endpoints.Cookies.Add("move", sh.move_obj._index.ToString());
                    }
                    if (showSlats)
                    {
                        endpoints.Cookies.Add("val", sh.value_obj._index.ToString());
                    }
                    if (showSlatsR)
                    {
                        endpoints.Cookies.Add("val_r", sh.value_obj_r._index.ToString());
                    }

                    // Stays false, so the slat mode selector below is never built, regardless of
                    // AlexaSlatsSelectorEnabled.
                    bool shShowPositionSelector = false; // interfaccia dedicata alle lamelle disattivata
                    // sw1 picks which capability receives the plain open and close voice actions.
                    // The priority is move, then slats, then lift. An empty string means none.
                    // While AlexaSlatsSelectorEnabled is false, "slatsMode" can never be chosen.
                    string sw1 = showPositioning ? "move" : (showSlatsR ? (AlexaSlatsSelectorEnabled && shShowPositionSelector ? "slatsMode" : "slats") : (showSlats ? "lift" : ""));
                    // closeopenCC picks which capability receives raise and lower. When slat
                    // rotation exists together with move or lift, raise and lower go to the slats.
                    // Otherwise the choice follows sw1. For example, a shutter with move and slats
                    // gives sw1 "move" and closeopenCC "slats". Open and close then drive the mode
                    // controller, while raise and lower drive slat rotation.
                    string closeopenCC = showSlatsR && (showPositioning || showSlats) ? (AlexaSlatsSelectorEnabled && shShowPositionSelector ? "slatsMode" : "slats") : sw1;
                    // Built only when a move object exists. Its two modes stand for fully closed
                    // and fully open.
                    if (showPositioning)
                    {
                        AlexaInterface newInterface = new AlexaInterface("Alexa.ModeController", "3", new List<string> { "mode" }, true, reportable, null);
                        // Deactivation is allowed on this mode controller, unlike the scene
                        // controllers.
                        newInterface.supportsDeactivation = true;
                        newInterface.capabilityResources = new CapabilityResources();
                        // Labels are given for four locales, with the same text for both English
                        // ones.
                        newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                        {
                            new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Apertura" } },
                            new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Opening" } },
                            new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Opening" } },
                            new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Ouverture" } }
                        };

                        // Modes are added as SupportedMode objects. The property is cast to
                        // List<SupportedMode> because that is the list type just assigned to it.
                        newInterface.configuration = new Configuration();
                        newInterface.configuration.supportedModes = new List<SupportedMode>();

                        ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                        {
                            value = "Position.Down",
                            modeResources = new ModeResources
                            {
                                friendlyNames = new List<FriendlyName>
                    {
                                    new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Chiusa" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Closed" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Closed" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "fermé" } }
                        }
                            }
                        });
                        ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                        {
                            value = "Position.Up",
                            modeResources = new ModeResources
                            {
                                friendlyNames = new List<FriendlyName>
                    {
                                    new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Aperta" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Opened" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Opened" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "ouvert" } }
                        }
                            }
                        });

                        // Position.Down and Position.Up in supportedModes match the mode strings
                        // used in the directives and state mappings below, and must stay identical
                        // to them.
                        newInterface.instance = "Blinds.position";

                        // Open and close always map to this mode controller. Lower and raise are
                        // added only when no slat capability claims them.
                        List<string> shCloseActions = new List<string> { "Alexa.Actions.Close" };
                        List<string> shOpenActions = new List<string> { "Alexa.Actions.Open" };
                        // closeopenCC is "move" only when a move object exists and there is no
                        // rotation object. For example, move plus lift without rotation still
                        // sends raise and lower here, because the lift range then receives neither
                        // pair.
                        if (closeopenCC == "move")
                        {
                            shCloseActions.Add("Alexa.Actions.Lower");
                            shOpenActions.Add("Alexa.Actions.Raise");
                        }
                        // Close-type actions set Position.Down and open-type actions set
                        // Position.Up. The state mappings tie the Closed and Open states to those
                        // same two modes.
                        newInterface.semantics = new Semantics
                        {
                            actionMappings = new List<ActionMapping>
                {
                        new ActionMapping
                        {
                            Type = "ActionsToDirective",
                            actions = shCloseActions,
                            directive = new Directive { name = "SetMode", payload = new DirectivePayload { mode = "Position.Down" } }
                        },
                        new ActionMapping
                        {
                            Type = "ActionsToDirective",
                            actions = shOpenActions,
                            directive = new Directive { name = "SetMode", payload = new DirectivePayload { mode = "Position.Up" } }
                        },
                    },
                            stateMappings = new List<StateMapping>
                {
                        new StateMapping
                        {
                            Type = "StatesToValue",
                            states = new List<string> { "Alexa.States.Closed" },
                            value = "Position.Down"
                        },
                        new StateMapping
                        {
                            Type = "StatesToValue",
                            states = new List<string> { "Alexa.States.Open" },
                            value = "Position.Up"
                        }
                    }
                        };
                        endpoints.Capability.Add(newInterface);
                        Capcount++;
                    }
                    // The lift range is added only when the referenced object reports absolute
                    // positioning and a value object exists.
                    if (showSlats)
                    {
                        // rangeValue is the reported property, on the 0–100 percent scale
                        // configured below.
                        AlexaInterface slatsLiftInterface = new AlexaInterface("Alexa.RangeController", "3", new List<string> { "rangeValue" }, true, reportable, null);
                        // Each range controller on an endpoint has its own instance name, which
                        // keeps lift and rotation distinguishable.
                        slatsLiftInterface.instance = "Blind.Lift";
                        slatsLiftInterface.capabilityResources = new CapabilityResources();
                        slatsLiftInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                            {
                                new FriendlyName { Type = "text", value = new Value { locale = "it-IT", text = "Posizione" } },
                                new FriendlyName { Type = "text", value = new Value { locale = "en-US", text = "Position" } },
                                new FriendlyName { Type = "text", value = new Value { locale = "en-GB", text = "Position" } },
                                new FriendlyName { Type = "text", value = new Value { locale = "fr-FR", text = "Position" } }
                            };
                        // Whole-percent steps from 0 to 100. BuildRangeSemantics maps close to 100
                        // and open to 0 on this same scale.
                        slatsLiftInterface.configuration = new Configuration
                        {
                            supportedRange = new SupportedRange { minimumValue = 0, maximumValue = 100, precision = 1 },
                            unitOfMeasure = "Alexa.Unit.Percent"
                        };
                        // BuildRangeSemantics returns null when neither flag is set. The
                        // serializer ignores nulls, so the capability is then emitted without
                        // semantics.
                        slatsLiftInterface.semantics = BuildRangeSemantics(sw1 == "lift", closeopenCC == "lift");
                        // Worked cases: lift alone makes sw1 and closeopenCC both "lift", so open,
                        // close, raise and lower all drive this range. Lift with rotation makes
                        // both "slats", and this range is left without semantics.
                        endpoints.Capability.Add(slatsLiftInterface);
                        Capcount++;
                    }
                    if (showSlatsR)
                    {
                        // Rotation alone, or rotation with lift, sets both sw1 and closeopenCC to
                        // "slats", so all four actions map to this range.
                        AlexaInterface newInterface = new AlexaInterface("Alexa.RangeController", "3", new List<string> { "rangeValue" }, true, reportable, null);
                        newInterface.instance = "Blind.slats";
                        newInterface.capabilityResources = new CapabilityResources();
                        newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                    {
                        new FriendlyName { Type = "text", value = new Value { locale = "it-IT", text = "Rotazione" } },
                        new FriendlyName { Type = "text", value = new Value { locale = "en-US", text = "Rotation" } },
                        new FriendlyName { Type = "text", value = new Value { locale = "en-GB", text = "Rotation" } },
                        new FriendlyName { Type = "text", value = new Value { locale = "fr-FR", text = "Rotation" } }
                    };
                        // Same 0–100 percent scale as the lift range.
                        newInterface.configuration = new Configuration
                        {
                            supportedRange = new SupportedRange { minimumValue = 0, maximumValue = 100, precision = 1 },
                            unitOfMeasure = "Alexa.Unit.Percent"
                        };
                        // With move also present, sw1 is "move", so only the raise and lower pair
                        // can reach slat rotation here.
                        newInterface.semantics = BuildRangeSemantics(sw1 == "slats", closeopenCC == "slats");

                        endpoints.Capability.Add(newInterface);
                        Capcount++;
                    }
                    if (AlexaSlatsSelectorEnabled && shShowPositionSelector)
                    {
                        AlexaInterface newInterface = new AlexaInterface("Alexa.ModeController", "3", new List<string> { "mode" }, true, reportable, null);
                        newInterface.supportsDeactivation = true;
                        newInterface.capabilityResources = new CapabilityResources();
                        newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                        {
                            new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Lamelle" } },
                            new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Slats" } },
                            new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Slats" } },
                            new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Lamelles" } }
                        };
                        newInterface.configuration = new Configuration();
                        newInterface.configuration.supportedModes = new List<SupportedMode>();
                        ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                        {
                            value = "Slats.Closed",
                            modeResources = new ModeResources
                            {
                                friendlyNames = new List<FriendlyName>
                    {
                                    new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Chiuse" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Closed" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Closed" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "fermées" } }
                        }
                            }
                        });
                        ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                        {
                            value = "Slats.Open",
                            modeResources = new ModeResources
                            {
                                friendlyNames = new List<FriendlyName>
                    {
                                    new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Aperte" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Opened" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Opened" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "ouvertes" } }
                        }
                            }
                        });
                        newInterface.instance = "Blinds.slatsPosition";
                        List<string> slatsCloseActions = new List<string>();
                        List<string> slatsOpenActions = new List<string>();
                        // These checks only matter if the selector is enabled. Close and open come
                        // from sw1, lower and raise from closeopenCC. Semantics are attached only
                        // if at least one pair was chosen.
                        if (sw1 == "slatsMode")
                        {
                            slatsCloseActions.Add("Alexa.Actions.Close");
                            slatsOpenActions.Add("Alexa.Actions.Open");
                        }
                        if (closeopenCC == "slatsMode")
                        {
                            slatsCloseActions.Add("Alexa.Actions.Lower");
                            slatsOpenActions.Add("Alexa.Actions.Raise");
                        }
                        if (slatsCloseActions.Count > 0)
                        {
                            newInterface.semantics = new Semantics
                            {
                                actionMappings = new List<ActionMapping>
                    {
                        new ActionMapping
                        {
                            Type = "ActionsToDirective",
                                        actions = slatsCloseActions,
                            directive = new Directive { name = "SetMode", payload = new DirectivePayload { mode = "Slats.Closed" } }
                        },
                        new ActionMapping
                        {
                            Type = "ActionsToDirective",
                                        actions = slatsOpenActions,
                            directive = new Directive { name = "SetMode", payload = new DirectivePayload { mode = "Slats.Open" } }
                        }
                    }
                            };
                            if (sw1 == "slatsMode")
                            {
                                newInterface.semantics.stateMappings = new List<StateMapping>
                    {
                        new StateMapping
                        {
                            Type = "StatesToValue",
                            states = new List<string> { "Alexa.States.Closed" },
                            value = "Slats.Closed"
                        },
                        new StateMapping
                        {
                            Type = "StatesToValue",
                            states = new List<string> { "Alexa.States.Open" },
                            value = "Slats.Open"
                        }
                    };
                            }
                        }
                        endpoints.Capability.Add(newInterface);
                        Capcount++;
                    }
                    // Every shutter is emitted, even one with no move, value or rotation object.
                    // Such an endpoint has no capabilities.
                    discoverPayload.Endpoints.Add(endpoints);
                    // The endpoint is counted, and ResetPayload checked, once per shutter, after
                    // all of its capabilities are in place.
                    endpointcount++;
                    ResetPayload(maxendpointcount, maxeCapcount, ref endpointcount, ref Capcount, ref completeresp, ref discoverPayload);
                }

                // Thermostats come after shutters in the discovery text.
                foreach (SysVoiceCThermo th in this._thermos.Values)
                {
                    // Thermostats without a referenced object are skipped entirely: no endpoint
                    // and no entry in ids. This differs from lights and shutters.
                    if (th.ref_object != null)
                    {
                        PropertyDescriptorCollection thinkProperties = TypeDescriptor.GetProperties(th.ref_object);
                        ResponseEndpoint endpoints = new ResponseEndpoint();
                        // ref_obj_path is the endpoint ID in every category, and the Google
                        // builder uses it as the device Id, so both services see the same
                        // identifier.
                        endpoints.EndpointID = th.ref_obj_path; // a unique device identification string
                        ids = ids + "|" + endpoints.EndpointID;
                        endpoints.FriendlyName = th.name;//a device friendly name, example "Bedroom Thermostat"
                        endpoints.Description = "Smart thermostat powered by Elrivex server";
                        endpoints.ManufacturerName = "Elrivex";
                        endpoints.DisplayCategories = new List<string>();
                        // Both categories are always listed for a thermostat.
                        endpoints.DisplayCategories.Add("THERMOSTAT");
                        endpoints.DisplayCategories.Add("TEMPERATURE_SENSOR");
                        endpoints.Cookies = new Dictionary<string, string>();
                        endpoints.Cookies.Add("iid", "th_" + th.index.ToString());
                        // "termo" matches the "type" value written for thermostats in the Google
                        // data.
                        endpoints.Cookies.Add("type", "termo");
                        
                        // The setpoint object alone decides whether a ThermostatController is
                        // offered.
                        bool showTemp = th.setpoint_obj != null;
                        if (showTemp)
                        {
                            endpoints.Cookies.Add("Temp", th.setpoint_obj._index.ToString());
                        }
                        
                        // This whole block already requires ref_object, so the reads below always
                        // replace these starting values.
                        bool useextInterface = false;
                        bool showpowbutt = false;
                        bool checkpowbuttExt = true;
                        bool showChrono = false;
                        
                        if (th.ref_object != null)
                        {
                            // Each of the four flags is unboxed as bool from the referenced
                            // object. A missing property or a different type throws, and the whole
                            // Alexa text becomes empty.
                            useextInterface = (bool)GetValueFromObject("use_extended_interface", th.ref_object, thinkProperties);
                            showpowbutt = (bool)GetValueFromObject("showPowerButton", th.ref_object, thinkProperties);
                            checkpowbuttExt = (bool)GetValueFromObject("showPowerButtonExtended", th.ref_object, thinkProperties);
                            showChrono =  (bool)GetValueFromObject("use_chrono", th.ref_object, thinkProperties);
                        }
                        
                        // Whether an enable/disable object exists decides where the power option
                        // appears.
                        bool hasEnableDisableObj = th.enable_dis_obj != null;
                        // The power option for setpoint control depends on the interface type.
                        // With the extended interface it requires an enable/disable object.
                        // Otherwise it follows showPowerButton.
                        bool showpowBtnSetpoint = useextInterface ? hasEnableDisableObj : showpowbutt;
                        // The extended interface with showPowerButtonExtended set and no
                        // enable/disable object gets the power option on the mode list instead.
                        bool showpowBtnBigDomus = useextInterface && checkpowbuttExt && !hasEnableDisableObj;
                        // When a setpoint exists and either power option applies, OFF goes into
                        // the thermostat modes and the separate Mode.OFF entries below are
                        // suppressed. This keeps OFF from being offered twice.
                        bool showPwrCapability = showTemp && (showpowBtnSetpoint || showpowBtnBigDomus);

                        // Worked case: extended interface, showPowerButtonExtended true, no
                        // enable/disable object and a setpoint give showpowBtnSetpoint false,
                        // showpowBtnBigDomus true and showPwrCapability true. OFF then becomes a
                        // thermostat mode and Thermostat.mode gets no Mode.OFF. Without a
                        // setpoint, showPwrCapability is false and Mode.OFF appears in
                        // Thermostat.mode instead.
                        endpoints.Capability = new List<Capability>();
                        // Reused for every capability of this endpoint. Each block assigns a new
                        // instance before adding it.
                        AlexaInterface newInterface = null;
                        if (showTemp)
                        {                            
                            // Reports both the target setpoint and the thermostat mode.
                            newInterface = new AlexaInterface("Alexa.ThermostatController", "3", new List<string> { "targetSetpoint", "thermostatMode" }, true, reportable, null);
                            // Example: a cooling output and a season object, with the power option
                            // on, give ["HEAT", "COOL", "OFF"]. A setpoint alone gives ["HEAT"].
                            List<string> modes = new List<string> { "HEAT" };
                            // COOL is offered when there is a cooling output or a season object.
                            // HEAT is always offered.
                            if (th.out_cooling_obj != null || th.season_obj != null)
                            {
                                modes.Add("COOL");
                            }
                            if (th.season_obj != null)
                            {
                                // The season cookie is written only inside the setpoint branch, so
                                // a thermostat with a season object but no setpoint sends no
                                // "Season".
                                endpoints.Cookies.Add("Season", th.season_obj._index.ToString());
                            }
                            if (showPwrCapability)
                            {                                
                                modes.Add("OFF");
                                // "Power" is "1" only when OFF was added. Otherwise the cookie is
                                // absent rather than "0".
                                endpoints.Cookies.Add("Power", "1");
                            }
                            // Here supportedModes holds plain strings, while the mode controllers
                            // store SupportedMode objects in the same property.
                            newInterface.configuration = new Configuration() { supportedModes = modes };                            
                            endpoints.Capability.Add(newInterface);
                            Capcount++;
                        }

                        if (th.ref_object != null)
                        {
                            // The four mode values are unboxed as int and written as decimal text.
                            // The Google builder writes the same four keys from the same
                            // properties.
                            int mode_for_comfort = (int)GetValueFromObject("mode_val_for_comfort", th.ref_object, thinkProperties);
                            endpoints.Cookies.Add("comf", mode_for_comfort.ToString());
                            int mode_for_standby = (int)GetValueFromObject("mode_val_for_standby", th.ref_object, thinkProperties);
                            endpoints.Cookies.Add("stdb", mode_for_standby.ToString());
                            int mode_for_night = (int)GetValueFromObject("mode_val_for_night", th.ref_object, thinkProperties);
                            endpoints.Cookies.Add("night", mode_for_night.ToString());
                            int mode_for_frost = (int)GetValueFromObject("mode_val_for_frost", th.ref_object, thinkProperties);
                            endpoints.Cookies.Add("frost", mode_for_frost.ToString());
                        }

                        // The first non-null of mode, enable/disable, chrono enable, and setpoint
                        // becomes the "Mode" cookie. If all four are null, the cookie is omitted.
                        var comm = th.mode_obj ?? th.enable_dis_obj ?? th.enable_chrono_obj ?? th.setpoint_obj;
                        // Example: with mode_obj null and enable_dis_obj set, the cookie holds
                        // enable_dis_obj's index, even if the setpoint object also exists.
                        if (comm != null)
                        {
                            endpoints.Cookies.Add("Mode", comm._index.ToString());
                        }

                        // The chrono/state mode controller exists when scheduling is on, or when
                        // the setpoint power option is not already covered by the thermostat OFF
                        // mode. For example, with showChrono false, a non-extended interface,
                        // showPowerButton true and no setpoint object, it offers only Mode.ON and
                        // Mode.OFF, labelled "State".
                        if (showChrono || (showpowBtnSetpoint && !showPwrCapability))
                        {                            
                            // Built when scheduling is on, or when the setpoint power option needs
                            // its own OFF entry.
                            newInterface = new AlexaInterface("Alexa.ModeController", "3", new List<string> { "mode" }, true, true, null);
                            newInterface.supportsDeactivation = true;
                            newInterface.capabilityResources = new CapabilityResources();
                            // The label depends only on showChrono: "Schedule" when scheduling is
                            // on, "State" otherwise.
                            if (showChrono)
                            {
                                newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                                {
                                    new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Pianificazione" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Schedule" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Schedule" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Programmation" } }
                                };
                            }
                            else
                            {
                                newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                                {
                                    new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Stato" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "State" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "State" } },
                                    new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "État" } }
                                };
                            }
                            newInterface.configuration = new Configuration();
                            newInterface.configuration.supportedModes = new List<SupportedMode>();
                            // Mode.Scheduled is added first, then Mode.ON, then Mode.OFF if it
                            // applies, so with all three the order is Scheduled, ON, OFF.
                            if (showChrono)        
                            {
                                ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                                {
                                    value = "Mode.Scheduled",
                                    modeResources = new ModeResources
                                    {
                                        friendlyNames = new List<FriendlyName>
                                        {
                                            new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Automatica" } },
                                            new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Automatic" } },
                                            new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Automatic" } },
                                            new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Automatique" } }
                                        }
                                    }
                                });
                            }
                            ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                            {
                                value = "Mode.ON",
                                modeResources = new ModeResources
                                {
                                    friendlyNames = new List<FriendlyName>
                                    {
                                        new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Manuale" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Manual" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Manual" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Manuel" } }
                                    }
                                }
                            });
                            // OFF appears here only when the setpoint power option applies but was
                            // not already placed among the thermostat modes.
                            if (showpowBtnSetpoint && !showPwrCapability)
                            {
                                ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                                {
                                    value = "Mode.OFF",
                                    modeResources = new ModeResources
                                    {
                                        friendlyNames = new List<FriendlyName>
                                        {
                                            new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Spento" } },
                                            new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "OFF" } },
                                            new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "OFF" } },
                                            new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "éteindre" } }
                                        }
                                    }
                                });
                            }
                            // This instance name and Thermostat.mode below are the same names the
                            // Google builder uses for its thermostat mode sets.
                            newInterface.instance = "Thermostat.chrono";
                            endpoints.Capability.Add(newInterface);
                            Capcount++;
                        }

                        // The extended interface always adds Comfort, Night and Eco. OFF is added
                        // only in the showPowerButtonExtended case.
                        if (useextInterface)
                        {
                            
                            newInterface = new AlexaInterface("Alexa.ModeController", "3", new List<string> { "mode" }, true, true, null);
                            newInterface.supportsDeactivation = true;
                            newInterface.capabilityResources = new CapabilityResources();
                            newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                            {
                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Modalita" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Mode" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Mode" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "modalite" } }
                            };
                            newInterface.configuration = new Configuration();
                            newInterface.configuration.supportedModes = new List<SupportedMode>();
                            ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                            {
                                value = "Mode.Comfort",
                                modeResources = new ModeResources
                                {
                                    friendlyNames = new List<FriendlyName>
                        {
                                        new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Normale" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Normal" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Normal" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Normal" } }
                                    }
                                }
                            });
                            ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                            {
                                value = "Mode.Night",
                                modeResources = new ModeResources
                                {
                                    friendlyNames = new List<FriendlyName>
                                    {
                                        new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Notte" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Night" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Night" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Night" } }
                                    }
                                }
                            });
                            ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                            {
                                value = "Mode.Eco",
                                modeResources = new ModeResources
                                {
                                    friendlyNames = new List<FriendlyName>
                                    {
                                        new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Risparmio" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Eco" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Eco" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Eco" } }
                                    }
                                }
                            });
                            // Mirrors the test used for the chrono controller: OFF goes here only
                            // when it is not already a thermostat mode.
                            if (showpowBtnBigDomus && !showPwrCapability)
                            {
                                ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                                {
                                    value = "Mode.OFF",
                                    modeResources = new ModeResources
                                    {
                                        friendlyNames = new List<FriendlyName>
                            {
                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Spento" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "OFF" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "OFF" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "éteindre" } }
                            }
                                    }
                                });
                            }
                            newInterface.instance = "Thermostat.mode";
                            endpoints.Capability.Add(newInterface);
                            Capcount++;
                        }

                        
                        // Any one of the heating, cooling or valve outputs is enough to get the
                        // valve controller.
                        if (th.out_heating_obj != null || th.out_cooling_obj != null || th.out_for_valve_comm_obj != null)
                        {                            
                            // supportsDeactivation is not set on this controller, unlike the other
                            // mode controllers of the thermostat.
                            newInterface = new AlexaInterface("Alexa.ModeController", "3", new List<string> { "mode" }, true, true, null);
                            newInterface.capabilityResources = new CapabilityResources();
                            newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                            {
                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Valvola" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Valve" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Valve" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Vanne" } }
                            };
                            newInterface.configuration = new Configuration();
                            newInterface.configuration.supportedModes = new List<SupportedMode>();
                            // The valve state is reported but cannot be set by voice.
                            newInterface.Properties.nonControllable = true;
                            ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                            {
                                value = "Valve.Open",
                                modeResources = new ModeResources
                                {
                                    friendlyNames = new List<FriendlyName>
                                    {
                                        new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Aperta" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Open" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Open" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Ouverte" } }
                                    }
                                }
                            });

                            ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                            {
                                value = "Valve.Closed",
                                modeResources = new ModeResources
                                {
                                    friendlyNames = new List<FriendlyName>
                                    {
                                        new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Chiusa" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Closed" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Closed" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Fermée" } }
                                    }
                                }
                            });
                            // Offers only Valve.Open and Valve.Closed. The Google valve modes are
                            // OFF, HEATING and, depending on valve_type, COOLING.
                            newInterface.instance = "Thermostat.valvePosition";
                            endpoints.Capability.Add(newInterface);
                            Capcount++;
                        }

                        

                        // Fan support adds two controllers, Fan.Speed and Fan.AutoMan, so Capcount
                        // rises by two.
                        if (th.fanenabled)
                        {
                            
                            newInterface = new AlexaInterface("Alexa.ModeController", "3", new List<string> { "mode" }, true, true, null);
                            newInterface.instance = "Fan.Speed";
                            newInterface.supportsDeactivation = true;
                            newInterface.capabilityResources = new CapabilityResources();
                            newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                            {
                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Velocita ventola" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Velocita ventole" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Fan speed" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Fan speed" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Fan speed" } }
                            };
                            newInterface.configuration = new Configuration();
                            newInterface.configuration.supportedModes = new List<SupportedMode>();

                            // Property descriptors are taken from the first fan level only and
                            // reused for every level, so all entries in fan_levels must expose the
                            // same "name" property. An empty list gives a Fan.Speed controller
                            // with no modes.
                            bool first = true;
                            // Stays null until the first level is seen. With no levels it is never
                            // read.
                            PropertyDescriptorCollection levelThinkProperties = null;
                            // Always true at this point, because the enclosing block already
                            // requires ref_object.
                            if (th.ref_object != null)
                            {
                            // fan_levels must be non-null and enumerable. The cast and enumeration
                            // are inside the method's try block, so a failure here discards the
                            // whole Alexa message.
                            foreach (object fLevel in (System.Collections.IList)GetValueFromObject("fan_levels", th.ref_object, thinkProperties))
                            {
                                    if (first)
                                    {
                                        // Descriptors are read once, from the runtime type of the
                                        // first level.
                                        levelThinkProperties = TypeDescriptor.GetProperties(fLevel);
                                        first = false;
                                    }
                                    // The level name serves as the mode value and as the label in
                                    // all four locales, so two levels with the same name produce
                                    // two identical modes.
                                    string fLevelName = (string)GetValueFromObject("name", fLevel, levelThinkProperties);
                                    ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                                    {
                                        value = fLevelName,
                                        modeResources = new ModeResources
                                        {
                                            friendlyNames = new List<FriendlyName>
                                    {
                                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = fLevelName } },
                                                new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = fLevelName } },
                                                new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = fLevelName } },
                                                new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = fLevelName } }
                                    }
                                        }
                                    });
                            }
                            }
                            // Added even when no levels were found, giving a controller with an
                            // empty mode list.
                            endpoints.Capability.Add(newInterface);
                            Capcount++;

                    

                            // The second fan controller, which switches between automatic and
                            // manual fan speed.
                            newInterface = new AlexaInterface("Alexa.ModeController", "3", new List<string> { "mode" }, true, true, null);
                            newInterface.capabilityResources = new CapabilityResources();
                            newInterface.capabilityResources.friendlyNames = new List<FriendlyName>
                            {
                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Stato ventole" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Stato ventola" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Modo ventole" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "fan mode" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "fan mode" } },
                                new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "fan mode" } }
                            };
                            newInterface.configuration = new Configuration();
                            newInterface.configuration.supportedModes = new List<SupportedMode>();
                            ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                            {
                                value = "Fan.Auto",
                                modeResources = new ModeResources
                                {
                                    friendlyNames = new List<FriendlyName>
                                    {
                                        new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Ventola automatica" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Automatic fan speed" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Automatic fan speed" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Automatic fan speed" } }
                            }
                                }
                            });
                            ((List<SupportedMode>)newInterface.configuration.supportedModes).Add(new SupportedMode
                            {
                                value = "Fan.Manual",
                                modeResources = new ModeResources
                                {
                                    friendlyNames = new List<FriendlyName>
                                    {
                                        new FriendlyName { Type = "text", value = new Value {locale = "it-IT", text = "Ventola manuale" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-US", text = "Manual fan speed" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "en-GB", text = "Manual fan speed" } },
                                        new FriendlyName { Type = "text", value = new Value {locale = "fr-FR", text = "Manual fan speed" } }
                            }
                                }
                            });
                            newInterface.instance = "Fan.AutoMan";
                            endpoints.Capability.Add(newInterface);
                            Capcount++;
                        }
                        
                        // Every emitted thermostat reports temperature, even without a setpoint.
                        newInterface = new AlexaInterface("Alexa.TemperatureSensor", "3", new List<string> { "temperature" }, true, true, null);
                        // Counted like any other capability, so every emitted thermostat
                        // contributes at least one.
                        endpoints.Capability.Add(newInterface);                        
                        Capcount++;
                        
                        discoverPayload.Endpoints.Add(endpoints);
                        endpointcount++;
                        ResetPayload(maxendpointcount, maxeCapcount, ref endpointcount, ref Capcount, ref completeresp, ref discoverPayload);
                    }                    
                }

                // Scenes come last in the discovery text.
                foreach (SysVoiceCScene sc in this._scenes.Values)
                {
                    // Scenes without a referenced object are skipped, as with thermostats.
                    if (sc.ref_object != null)
                    {
                        PropertyDescriptorCollection thinkProperties = TypeDescriptor.GetProperties(sc.ref_object);
                        ResponseEndpoint endpoints = new ResponseEndpoint();
                        endpoints.EndpointID = sc.ref_obj_path; // a unique device identification string
                        ids = ids + "|" + endpoints.EndpointID;
                        endpoints.FriendlyName = sc.name; // a device friendly name
                        endpoints.Description = "Smart scene powered by Elrivex server";
                        endpoints.ManufacturerName = "Elrivex";
                        endpoints.DisplayCategories = new List<string>();
                        // Scenes use a fixed category, independent of any setting on the item.
                        endpoints.DisplayCategories.Add("SCENE_TRIGGER");
                        endpoints.Cookies = new Dictionary<string, string>();
                        // Lights and scenes keep the same iid prefix in both services, while
                        // shutters and thermostats differ between the two.
                        endpoints.Cookies.Add("iid", "sc_" + sc.index.ToString());
                        // The "comobj" cookie is written only when main_obj is set, as in the
                        // Google sync builder.
                        if (sc.main_obj != null)
                        {
                            // The Alexa key is "comobj", while the Google data stores the same
                            // index under "m".
                            endpoints.Cookies.Add("comobj", sc.main_obj._index.ToString());
                        }

                        endpoints.Capability = new List<Capability>();
                        // Each scene endpoint carries two capabilities: the scene controller and
                        // the base interface added next.
                        AlexaInterface newInterface = new AlexaInterface("Alexa.SceneController", "3", null, true, true, null);
                        newInterface.supportsDeactivation = false;
                        endpoints.Capability.Add(newInterface);                                                
                        Capcount++;
                        
                        // Adds the base "Alexa" interface to every scene endpoint, and counts it
                        // toward the capability limit.
                        newInterface = new AlexaInterface("Alexa", "3", null, true, reportable, null);
                        endpoints.Capability.Add(newInterface);
                        Capcount++;

                        discoverPayload.Endpoints.Add(endpoints);
                        endpointcount++;
                        ResetPayload(maxendpointcount, maxeCapcount, ref endpointcount, ref Capcount, ref completeresp, ref discoverPayload);
                    }
                }

                // The payload still being filled is serialized with the same settings as the
                // flushed chunks, so null members are left out.
                string JSONresp = JsonConvert.SerializeObject(discoverPayload, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                // The payload still open after the loops is always appended, even when it has no
                // endpoints. For example, 100 endpoints in total with no flush give "|||" followed
                // by one JSON payload. If a flush happened right after the last endpoint, the
                // string ends with a payload holding an empty endpoint list.
                completeresp = completeresp + "|||" + JSONresp;

                // Any exception anywhere above is caught below, shown, and the method returns "".
                // The caller still compresses and stores that empty result, and ids keeps
                // whatever endpoint IDs were appended before the failure.
                return completeresp;
            }
            catch (Exception e)
            {
                // MessageBox.Show is modal, so the build waits until the box is dismissed. Only
                // the exception's message is shown.
                MessageBox.Show(commonDefs.main_form, e.Message);
                return "";
            }
        }

        /// <summary>
        /// Flushes the current discovery payload into the accumulated string once either limit is
        /// passed, then starts an empty payload with both counters at zero. The test is strictly
        /// greater than, so the flush happens only after the limit is exceeded. With
        /// maxendpointcount 100, a chunk is written when the 101st endpoint is added, so a chunk
        /// can hold 101 endpoints. It can also hold more than 300 capabilities by however many the
        /// last endpoint added.
        /// </summary>
        private static void ResetPayload(int maxendpointcount, int maxeCapcount, ref int endpointcount, ref int Capcount, ref string completeresp, ref DiscoveryPayload d)
        {
            // Example: when the 101st endpoint is added, endpointcount is 101 > 100 and the chunk
            // is serialized. With four capabilities per endpoint, 75 endpoints bring Capcount to
            // exactly 300, which does not flush, and the 76th brings it to 304, which does.
            if (endpointcount > maxendpointcount || Capcount > maxeCapcount)
            {
                // Same serializer settings as for the final chunk, so null members are dropped
                // here too.
                string JSONresp = JsonConvert.SerializeObject(d, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                // Each chunk is prefixed with "|||", including the first. The result therefore
                // starts with the separator, and splitting it on "|||" gives an empty first
                // element.
                completeresp = completeresp + "|||" + JSONresp;
                // Assigning through the ref parameter replaces the caller's payload variable. The
                // old payload has already been serialized.
                d = new DiscoveryPayload();
                d.Endpoints = new List<ResponseEndpoint>();
                // Both counters restart together, so the next chunk's limits count only its own
                // endpoints and capabilities.
                endpointcount = 0;
                Capcount = 0;
            }
        }

        // Metodo per recuperare un valore da un oggetto partendo dal nome della sua proprietà
        public static Object GetValueFromObject(string PropertyName, Object th, PropertyDescriptorCollection propertyCollection)
        {
            // Tramite la collezione delle sue proprietà ne prendo una specifica tramite stringa (usando la variabile "PropertyName")
            return propertyCollection[PropertyName].GetValue(th);
        }

        // Funzione per preparare lo stato di sync per l'utente da dare a Google Home
        private string prepareSyncMessageGoogleHome()
        {
            // Any exception in the loops below lands in the catch, which throws away everything
            // built so far.
            try
            {               
                // One descriptor per light, shutter, thermostat and scene, serialized at the end
                // as a single JSON array.
                List<GoogleHome.DeviceDescriptor> syncMessage = new List<GoogleHome.DeviceDescriptor>();

                // Creo un device descriptor per ogni device presente nella mia lista dei device
                foreach (SysVoiceCLight l in this._lights.Values)
                {
                    // Read from the referenced object and used only for acc_type 7 and 8 below.
                    PropertyDescriptorCollection thinkProperties = TypeDescriptor.GetProperties(l.ref_object);
                    GoogleHome.DeviceDescriptor dd = new GoogleHome.DeviceDescriptor();

                    dd.Id = l.ref_obj_path; // Il device va indetificato tramite un ID univoco
                    // Every descriptor built in this method declares that it reports state.
                    dd.WillReportState = true;
                    dd.Name.Name = l.name;
                    dd.Info.Manufacturer = "Elrivex";
                    dd.Info.Model = "Lamp ElriVex";
                    dd.Info.HwVersion = "1.0";
                    dd.Info.SwVersion = "1.0";
                    // Custom data is created before the object checks, so every light carries at
                    // least "iid".
                    dd.CustomData = new Dictionary<string, object>();
                    dd.CustomData.Add("iid", "l_" + l.index.ToString());

                    // Unlike Alexa, a light with any one of the four objects gets type, traits and
                    // custom data. A light with none is still added as a bare descriptor with only
                    // id, name and info.
                    if (l.switch_obj != null || l.switch_fb_obj != null || l.value_obj != null || l.value_fb_obj != null)
                    {
                    // Lights with an acc_type outside 0, 1, 6, 2, 3, 7 and 8 keep their object
                    // entries but get no type, traits or default name.
                    if (l.switch_obj != null)
                    {
                        dd.CustomData.Add("sw", l.switch_obj._index.ToString());
                    }
                    if (l.switch_fb_obj != null)
                    {
                        dd.CustomData.Add("sw_fb", l.switch_fb_obj._index.ToString());
                    }
                    if (l.value_obj != null)
                    {
                        dd.CustomData.Add("val", l.value_obj._index.ToString());
                    }
                    if (l.value_fb_obj != null)
                    {
                        dd.CustomData.Add("val_fb", l.value_fb_obj._index.ToString());
                    }
                        // This instance is never used in the Google builder.
                        AlexaInterface newInterface = new AlexaInterface();

                        // switch | dimmer | bianco variabile 
                        if (l.acc_type == 0 | l.acc_type == 1 | l.acc_type == 6)
                        {
                            dd.Name.DefaultNames.Add("Lamp");
                            // GoogleDeviceType is appended to the "action.devices.types." prefix.
                            // The scene-type branch below uses the fixed SCENE type instead.
                            dd.Type = "action.devices.types." + l.GoogleDeviceType; // il device type serve a dire a google come "mostrare" il dispositivo
                            // Example: words "lamp; ceiling light" give the nicknames "lamp" and
                            // "ceiling light". A doubled separator yields an empty nickname,
                            // because empty parts are not removed.
                            if (!string.IsNullOrEmpty(l.words))
                            {
                                foreach (string nickname in l.words.Split(',', ';'))
                                {
                                    dd.Name.Nicknames.Add(nickname.Trim());
                                }
                            }
                            // With no room, RoomHint stays unset, and the serializer then leaves
                            // it out of the JSON.
                            if (!string.IsNullOrEmpty(l.room))
                            {
                                dd.RoomHint = l.room;
                            }
                            if (l.switch_obj != null && l.switch_fb_obj != null) // se il valore di switch e retroazione switch sono validi significa che la lampada puo accendersi e spegnersi
                            {
                                dd.Traits.Add(GoogleHome.DeviceTraits.OnOff);                                
                            }
                            if (l.acc_type == 6 && l.value_fb_obj != null && l.value_obj != null) // se il valore di dali e retroazione dali sono validi significa che la lampada puo cambiare di intesità
                            {
                                dd.Traits.Add(GoogleHome.DeviceTraits.Brightness);                                
                                // "l_d" is added at the same moment as the Brightness trait, so
                                // the fallback below sees the key and skips "l".
                                dd.CustomData.Add("type", "l_d");
                            }
                            // "l_d" marks a light with brightness. Any other switch-type light
                            // falls back to "l".
                            if (!dd.CustomData.ContainsKey("type"))
                            {
                                dd.CustomData.Add("type", "l");
                            }
                        }
                        else if (l.acc_type == 7 || l.acc_type == 8 || l.acc_type == 2 || l.acc_type == 3) // tipi di scena
                        {
                            // Scene-type lights get type "s", which differs from the "sc" used for
                            // real scenes further down.
                            dd.CustomData.Add("type", "s");
                            dd.Name.DefaultNames.Add("Activation");
                            dd.Type = "action.devices.types.SCENE";
                            dd.Attributes = new Dictionary<string, object>();
                            // Not reversible, matching supportsDeactivation false for the same
                            // lights in the Alexa text.
                            dd.Attributes.Add("sceneReversible", false);
                            if (l.acc_type == 7)
                            {
                                if (l.ref_object != null)
                                {
                                    // Same int unboxing as in the Alexa builder. A failure here
                                    // empties the whole sync message.
                                    dd.CustomData.Add("prVAL", ((int)GetValueFromObject("value_on_P", l.ref_object, thinkProperties)).ToString());
                                }
                            }
                            else if (l.acc_type == 8)
                            {
                                if (l.ref_object != null)
                                {
                                    dd.CustomData.Add("prVAL", ((int)GetValueFromObject("value_on_R", l.ref_object, thinkProperties)).ToString());
                                }
                            }
                            else if (l.acc_type == 2)
                            {
                                dd.CustomData.Add("prVAL", "1");
                            }
                            else if (l.acc_type == 3)
                            {
                                dd.CustomData.Add("prVAL", "0");
                            }
                            dd.Traits.Add(GoogleHome.DeviceTraits.Scene);
                        }
                    }
                    // Added even when none of the four objects is present.
                    syncMessage.Add(dd); // Aggiungo il messaggio alla lista dei messaggi
                }

                foreach (SysVoiceCShutter il in this._shutters.Values)
                {
                    GoogleHome.DeviceDescriptor dd = new GoogleHome.DeviceDescriptor();
                    // Obtained before the null check. It is used only inside the guarded block.
                    PropertyDescriptorCollection thinkProperties = TypeDescriptor.GetProperties(il.ref_object);
                    // movement_type 2 enables the rotation trait, reported in percent only.
                    // Without a referenced object, rotation is never offered.
                    bool is2bit = false;
                    if (il.ref_object != null)
                    {
                        // A non-int movement_type makes this cast throw, which empties the whole
                        // sync message.
                        is2bit = (int)GetValueFromObject("movement_type", il.ref_object, thinkProperties) == 2;
                    }

                    // Same identifier as the Alexa endpoint for this shutter.
                    dd.Id = il.ref_obj_path; // Il device va indetificato tramite un ID univoco
                    dd.Type = "action.devices.types." + il.GoogleDeviceType; // lista https://developers.google.com/actions/smarthome/guides/blinds Il device type e blinds
                    // Both traits are added to every shutter, whatever command objects it has.
                    dd.Traits.Add(GoogleHome.DeviceTraits.OpenClose); // Il device supporta OpenClose
                    dd.Traits.Add(GoogleHome.DeviceTraits.OnOff); // Il device supporta OnOff
                    dd.WillReportState = true;
                    dd.Name.Name = il.name;
                    if (!string.IsNullOrEmpty(il.words))
                    {
                        foreach (string nickname in il.words.Split(',', ';'))
                        {
                            dd.Name.Nicknames.Add(nickname.Trim());
                        }
                    }
                    dd.Name.DefaultNames.Add("Shutter");
                    if (!string.IsNullOrEmpty(il.room))
                    {
                        dd.RoomHint = il.room;
                    }
                    // Created for every shutter, so one without rotation carries an empty
                    // attributes object.
                    dd.Attributes = new Dictionary<string, object>();
                    if (is2bit) // se il tipo di movimento è = 2 la tapparella supporta la rotazione
                    {
                        dd.Traits.Add(GoogleHome.DeviceTraits.Rotation); // il device supporta Rotation
                        dd.Attributes.Add("supportsDegrees", false);
                        dd.Attributes.Add("supportsPercent", true);
                    }
                    dd.Info.Manufacturer = "Elrivex";
                    dd.Info.Model = "Shutter ElriVex";
                    dd.Info.HwVersion = "1.0";
                    dd.Info.SwVersion = "1.0";
                    dd.CustomData = new Dictionary<string, object>();
                    dd.CustomData.Add("iid", "sh_" + il.index.ToString());
                    dd.CustomData.Add("type", "sh");
                    if (il.move_obj != null)
                    {
                        // "mv" here corresponds to the Alexa cookie "move".
                        dd.CustomData.Add("mv", il.move_obj._index.ToString());
                    }
                    if (il.value_obj != null)
                    {
                        dd.CustomData.Add("val", il.value_obj._index.ToString());
                    }
                    if (il.value_obj_r != null)
                    {
                        dd.CustomData.Add("val_r", il.value_obj_r._index.ToString());
                    }
                    // Feedback objects appear only in the Google data. The Alexa endpoint carries
                    // no shutter feedback cookies.
                    if (il.value_fb_obj != null)
                    {
                        dd.CustomData.Add("val_fb", il.value_fb_obj._index.ToString());
                    }
                    if (il.value_fb_obj_r != null)
                    {
                        dd.CustomData.Add("val_fb_r", il.value_fb_obj_r._index.ToString());
                    }
                    syncMessage.Add(dd); // Aggiungo il messaggio alla lista dei messaggi
                }

                // Every thermostat is listed, with or without a referenced object.
                foreach (SysVoiceCThermo th in this._thermos.Values)
                {
                    GoogleHome.DeviceDescriptor dd = new GoogleHome.DeviceDescriptor();
                    dd.Id = th.ref_obj_path; // Il device va indetificato tramite un ID univoco
                    dd.Type = "action.devices.types." + th.GoogleDeviceType;// lista https://developers.google.com/actions/smarthome/guides/thermostat
                    dd.Info.Manufacturer = "Elrivex";
                    dd.Info.Model = "Thermostat ElriVex";
                    dd.Info.HwVersion = "1.0";
                    dd.Info.SwVersion = "1.0";
                    dd.WillReportState = true;
                    dd.Name.Name = th.name;
                    if (!string.IsNullOrEmpty(th.words))
                    {
                        foreach (String nickname in th.words.Split(',', ';'))
                        {
                            dd.Name.Nicknames.Add(nickname.Trim());
                        }
                    }
                    dd.Name.DefaultNames.Add("Thermostat");
                    if (!string.IsNullOrEmpty(th.room))
                    {
                        dd.RoomHint = th.room;
                    }
                    dd.Attributes = new Dictionary<string, object>();
                    // Celsius is fixed for every thermostat.
                    dd.Attributes.Add("temperatureUnitForUX", "C");
                    dd.CustomData = new Dictionary<string, object>();
                    // Thermostats are included even when ref_object is null. Custom data is then
                    // limited to the objects present, with no mode values.
                    dd.CustomData.Add("type", "termo");
                    dd.CustomData.Add("iid", "t_" + th.index.ToString());
                    if (th.actual_temp_obj != null)
                    {
                        dd.CustomData.Add("act_t", th.actual_temp_obj._index.ToString());
                    }
                    if (th.setpoint_obj != null)
                    {
                        dd.CustomData.Add("set_t", th.setpoint_obj._index.ToString());
                    }
                    if (th.setpoint_fb_obj != null)
                    {
                        dd.CustomData.Add("set_t_fb", th.setpoint_fb_obj._index.ToString());
                    }

                    string switches = "";
                    // Obtained even when ref_object is null. It is read only inside the ref_object
                    // checks below.
                    PropertyDescriptorCollection thinkProperties = TypeDescriptor.GetProperties(th.ref_object);
                    if (th.ref_object != null)
                    {
                        int mode_for_comfort = (int)GetValueFromObject("mode_val_for_comfort", th.ref_object, thinkProperties);
                        dd.CustomData.Add("comf", mode_for_comfort.ToString());
                        int mode_for_standby = (int)GetValueFromObject("mode_val_for_standby", th.ref_object, thinkProperties);
                        dd.CustomData.Add("stdb", mode_for_standby.ToString());
                        int mode_for_night = (int)GetValueFromObject("mode_val_for_night", th.ref_object, thinkProperties);
                        dd.CustomData.Add("night", mode_for_night.ToString());
                        int mode_for_frost = (int)GetValueFromObject("mode_val_for_frost", th.ref_object, thinkProperties);
                        dd.CustomData.Add("frost", mode_for_frost.ToString());
                    }
                    if (th.fan_fb_obj != null)
                    {
                        dd.CustomData.Add("fan_fb", th.fan_fb_obj._index.ToString());
                    }
                    // GetFanLevelsString is written for every thermostat, including those with
                    // fans disabled.
                    dd.CustomData.Add("fandata", th.GetFanLevelsString());
                    if (th.fan_mode_fb_obj != null)
                    {
                        dd.CustomData.Add("fanMode_fb", th.fan_mode_fb_obj._index.ToString());
                    }
                    if (th.enable_chrono_obj != null)
                    {
                        dd.CustomData.Add("enable_chrono_comm_fbobj", th.enable_chrono_obj._index.ToString());
                    }
                    if (th.mode_fb_obj != null)
                    {
                        // Google's "Mode" uses the mode feedback object. Alexa's "Mode" cookie
                        // instead takes the first set one of the mode, enable/disable, chrono
                        // enable and setpoint objects.
                        dd.CustomData.Add("Mode", th.mode_fb_obj._index.ToString());
                    }
                    if (th.out_cooling_obj != null)
                    {
                        // Output and season objects go under long key names here, unlike the short
                        // Alexa cookie keys for the same objects.
                        dd.CustomData.Add("out_for_cool_comm_obj", th.out_cooling_obj._index.ToString());
                    }
                    if (th.out_heating_obj != null)
                    {
                        dd.CustomData.Add("out_for_heat_comm_obj", th.out_heating_obj._index.ToString());
                    }
                    if (th.out_for_valve_comm_obj != null)
                    {
                        dd.CustomData.Add("out_for_valve_comm_obj", th.out_for_valve_comm_obj._index.ToString());
                    }
                    if (th.season_obj != null)
                    {
                        dd.CustomData.Add("season_comm_obj", th.season_obj._index.ToString());
                    }

                    // Both traits are added to every thermostat, with or without a setpoint
                    // object.
                    dd.Traits.Add(GoogleHome.DeviceTraits.TemperatureControl); // Se il temostato permette di impostare una temperatura aggiungo Traits.TemperatureControl
                    dd.Traits.Add(GoogleHome.DeviceTraits.Modes); // e Traits.Modes per ottenere i menù a discesa che rendono possibile il passaggio tra modalità (comfort, stby ..)

                    // Defaults apply when there is no referenced object: power button and chrono
                    // are both assumed true. switches then stays "", because it is filled only
                    // when the object exists.
                    bool showpowbutt = true;
                    bool useextInterface = false;
                    bool ischrono = true;
                    if (th.ref_object != null)
                    {
                        // Unboxed as bool, like the other flags. A missing or non-bool property
                        // throws and empties the whole message.
                        showpowbutt = (bool)GetValueFromObject("showPowerButton", th.ref_object, thinkProperties);
                        if (showpowbutt)
                        {
                            switches += "off,";
                        }
                        switches += "heatcool,";
                        ischrono = (bool)GetValueFromObject("use_chrono", th.ref_object, thinkProperties);
                        if (ischrono)
                        {
                            switches += "auto,";
                        }
                        // Drops the trailing comma. "heatcool," is always added first, so the
                        // string is never empty at this point. For example, power button plus
                        // chrono gives "off,heatcool,auto".
                        switches = switches.Substring(0, switches.Length - 1);
                    }
                    // availableModes is built in this order: the chrono set, the mode set on the
                    // extended interface only, the valve set, then fan speed and fan mode when
                    // fans are enabled.
                    List<GoogleHome.ModeDescriptor> avmode;
                    avmode = new List<GoogleHome.ModeDescriptor>();
                    List<GoogleHome.ModeDescriptor.ModeSetting> avmodeSetting;
                    avmodeSetting = new List<GoogleHome.ModeDescriptor.ModeSetting>();

                    if (th.ref_object != null)
                    {
                        // Without a referenced object it stays false, so the basic mode set is
                        // used.
                        useextInterface = (bool)GetValueFromObject("use_extended_interface", th.ref_object, thinkProperties);
                    }

                    // The basic interface offers an optional OFF, ON, and an optional Scheduled.
                    // The extended interface always offers OFF, ON and Scheduled, plus a separate
                    // Comfort, Night or Eco mode set.
                    if(!useextInterface)
                    {
                        // Example: showPowerButton and use_chrono both true give OFF, ON,
                        // Scheduled. Both false give only ON. With no referenced object both
                        // default to true, so all three appear.
                        if(showpowbutt)
                        {
                            avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                            {
                                Setting_name = "Mode.OFF",
                                FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Spento"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Disabled"}}},
                                }
                            });
                        }
                        avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                        {
                            Setting_name = "Mode.ON",
                            FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                            {
                                {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Manuale"}}},
                                {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Manual"}}},
                            }
                        });
                        if(ischrono)
                        {
                            avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                            {
                                Setting_name = "Mode.Scheduled",
                                FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Temporizzato"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Scheduled"}}},
                                }
                            });
                        }
                        // The basic set is labelled "Cronotermostato" in Italian, while the
                        // extended set below uses "Temporizzazione" for the same mode name.
                        avmode.Add(new GoogleHome.ModeDescriptor
                        {
                            Name = "Thermostat.chrono",
                            Settings = avmodeSetting,
                            FriendlyNames = new List<GoogleHome.ModeDescriptor.FriendlyModeName>
                            {  {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "it", Name_synonym = new string[] {"Cronotermostato"}}},
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "en", Name_synonym = new string[] {"Chronothermostat"}}},
                            },

                        });
                    }
                    else
                    {
                        // The extended interface lists OFF unconditionally, without reading
                        // showPowerButton.
                        avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                        {
                            Setting_name = "Mode.OFF",
                            FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                            {
                                {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Spento"}}},
                                {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Disabled"}}},
                            }
                        });
                        avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                        {
                            Setting_name = "Mode.ON",
                            FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                            {
                                {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Manuale"}}},
                                {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Manual"}}},
                            }
                        });
                        avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                        {
                            Setting_name = "Mode.Scheduled",
                            FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                            {
                                {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Temporizzato"}}},
                                {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Scheduled"}}},
                            }
                        });
                        avmode.Add(new GoogleHome.ModeDescriptor
                        {
                            Name = "Thermostat.chrono",
                            Settings = avmodeSetting,
                            FriendlyNames = new List<GoogleHome.ModeDescriptor.FriendlyModeName>
                            {
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "it", Name_synonym = new string[] {"Temporizzazione"}}},
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "en", Name_synonym = new string[] {"Chronothermostat"}}},
                            },
                        });
                        // A second mode set that only the extended interface gets, holding
                        // Comfort, Night and Eco.
                        avmode.Add(new GoogleHome.ModeDescriptor
                        {
                            Name = "Thermostat.mode",
                            Settings = new List<GoogleHome.ModeDescriptor.ModeSetting>
                            {
                                {new GoogleHome.ModeDescriptor.ModeSetting
                                {Setting_name = "Mode.Comfort",
                                FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                    {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Normale"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Normal"}}},
                                    }
                                }
                                },
                                {new GoogleHome.ModeDescriptor.ModeSetting
                                {Setting_name = "Mode.Night",
                                FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                    {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Notte"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Night"}}},
                                    }
                                }
                                },
                                {new GoogleHome.ModeDescriptor.ModeSetting
                                {Setting_name = "Mode.Eco",
                                FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                    {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Eco"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Eco"}}},
                                    }
                                }
                                }

                            },
                            FriendlyNames = new List<GoogleHome.ModeDescriptor.FriendlyModeName>
                            {
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "it", Name_synonym = new string[] {"Modalita"}}},
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "en", Name_synonym = new string[] {"Mode"}}},
                            },
                        });
                    }
                    // A fresh list is needed because the chrono settings list is still referenced
                    // by the mode added above.
                    avmodeSetting = new List<GoogleHome.ModeDescriptor.ModeSetting>();
                    avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                    {
                        Setting_name = "Valve.OFF",
                        FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Spenta"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Turned off"}}},
                                }
                    });
                    // OFF and HEATING are listed first. COOLING can only be appended after them.
                    avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                    {
                        Setting_name = "Valve.HEATING",
                        FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Riscaldamento"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Heating"}}},
                                }
                    });
                    // Cooling is offered on the valve only when valve_type is 0. HEATING and OFF
                    // are always listed, even for thermostats with no valve objects.
                    if (th.ref_object != null && (int)GetValueFromObject("valve_type", th.ref_object, thinkProperties) == 0)
                    {
                        avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                        {
                            Setting_name = "Valve.COOLING",
                            FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                    {
                                        {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Raffreddamento"}}},
                                        {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Cooling"}}},
                                    }
                        });
                    }
                    // The valve mode set is added for every thermostat, whether or not it has
                    // output objects.
                    avmode.Add(new GoogleHome.ModeDescriptor
                    {
                        Name = "Thermostat.valve",
                        Settings = avmodeSetting,
                        FriendlyNames = new List<GoogleHome.ModeDescriptor.FriendlyModeName>
                            {
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "it", Name_synonym = new string[] {"Stato valvola"}}},
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "en", Name_synonym = new string[] {"Valve status"}}},
                            },

                    });
                    // Two more mode sets are added only when fans are enabled, mirroring the two
                    // Alexa fan controllers.
                    if (th.fanenabled)
                    {
                        // As in the Alexa builder, the first level's descriptors are reused for
                        // all fan levels.
                        avmodeSetting = new List<GoogleHome.ModeDescriptor.ModeSetting>();

                        bool first = true;
                        PropertyDescriptorCollection levelThinkProperties = null;
                        if (th.ref_object != null)
                        {
                            // As in the Alexa builder, fan_levels is cast to IList. Here each
                            // level gets labels in only two languages.
                            foreach (object fLevel in (System.Collections.IList)GetValueFromObject("fan_levels", th.ref_object, thinkProperties))
                            {
                                if (first)
                                {
                                    levelThinkProperties = TypeDescriptor.GetProperties(fLevel);
                                    first = false;
                                }
                                // The name is used both as the setting name and as its synonym in
                                // each language.
                                string fLevelName = (string)GetValueFromObject("name", fLevel, levelThinkProperties);
                                avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                                {
                                    Setting_name = fLevelName,
                                    FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                    {
                                        {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {fLevelName}}},
                                        {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {fLevelName}}},
                                    }
                                });
                            }
                        }

                        // Added even when fan_levels is empty or there is no referenced object,
                        // leaving Fan.Speed with no settings.
                        avmode.Add(new GoogleHome.ModeDescriptor
                        {
                            Name = "Fan.Speed",
                            Settings = avmodeSetting,
                            FriendlyNames = new List<GoogleHome.ModeDescriptor.FriendlyModeName>
                            {
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "it", Name_synonym = new string[] {"Velocita Ventola"}}},
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "en", Name_synonym = new string[] {"Fan speed"}}},
                            },
                        });

                        // A fresh list again, because Fan.Speed keeps a reference to the one just
                        // filled.
                        avmodeSetting = new List<GoogleHome.ModeDescriptor.ModeSetting>();
                        avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                        {
                            Setting_name = "Fan.Manual",
                            FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"Manuale"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Manual"}}},
                                }
                        });
                        avmodeSetting.Add(new GoogleHome.ModeDescriptor.ModeSetting
                        {
                            Setting_name = "Fan.Auto",
                            FriendlyValues = new List<GoogleHome.ModeDescriptor.FriendlyModeSetting>
                                {
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "it", Setting_synonym = new string[] {"ventola automatica", "velocita ventole automatiche"}}},
                                    {new GoogleHome.ModeDescriptor.FriendlyModeSetting {lang = "en", Setting_synonym = new string[] {"Automatic fan speed"}}},
                                }
                        });
                        // Manual is listed before Auto here, while the Alexa controller lists Auto
                        // first.
                        avmode.Add(new GoogleHome.ModeDescriptor
                        {
                            Name = "Fan.AutoMan",
                            Settings = avmodeSetting,
                            FriendlyNames = new List<GoogleHome.ModeDescriptor.FriendlyModeName>
                            {
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "it", Name_synonym = new string[] {"Modo Ventola"}}},
                               {new GoogleHome.ModeDescriptor.FriendlyModeName {lang = "en", Name_synonym = new string[] {"Fan mode"}}},
                            },
                        });
                    }
                    // Always advertises a 0–100 °C setpoint range, regardless of the device.
                    dd.Attributes.Add("temperatureRange", new JObject
                    {
                        {"minThresholdCelsius", 0},
                        {"maxThresholdCelsius", 100}
                    });
                    // A list of ModeDescriptor objects, which Json.NET writes as a JSON array
                    // inside attributes.
                    dd.Attributes.Add("availableModes", avmode);
                    syncMessage.Add(dd); // Aggiungo il messaggio alla lista dei messaggi
                }

                foreach (SysVoiceCScene sc in this._scenes.Values)
                {
                    GoogleHome.DeviceDescriptor dd = new GoogleHome.DeviceDescriptor();
                    dd.Id = sc.ref_obj_path; // Il device va indetificato tramite un ID univoco
                    // Real scenes always use the SCENE type, like scene-type lights.
                    dd.Type = "action.devices.types.SCENE";
                    dd.Traits.Add(GoogleHome.DeviceTraits.Scene);
                    dd.WillReportState = true;
                    dd.Attributes = new Dictionary<string, object>();
                    // Not reversible, matching the Alexa scene controller's supportsDeactivation
                    // false.
                    dd.Attributes.Add("sceneReversible", false);
                    dd.Name.Name = sc.name;
                    // Scenes send no device info; the null is dropped by NullValueHandling.Ignore.
                    dd.Info = null;
                    dd.CustomData = new Dictionary<string, object>();
                    // "sc" distinguishes real scenes from the scene-type lights marked "s".
                    dd.CustomData.Add("type", "sc");
                    if (sc.main_obj != null)
                    {
                        // Present only when main_obj is set, so a scene without it has only "type"
                        // and "iid".
                        dd.CustomData.Add("m", sc.main_obj._index.ToString());
                    }
                    dd.CustomData.Add("iid", "sc_" + sc.index.ToString());
                    syncMessage.Add(dd); // Aggiungo il messaggio alla lista dei messaggi
                }

                // Nulls are omitted, so unset optional fields such as RoomHint do not appear in
                // the JSON.
                return JsonConvert.SerializeObject(syncMessage, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            }
            catch (Exception e)
            {
                // Same handling as the Alexa builder: a modal message, then an empty result that
                // the caller still stores.
                MessageBox.Show(commonDefs.main_form, e.Message);
                return "";
            }
        }

        /// <summary>
        /// Clears existing commands first, so repeated calls do not register a duplicate restart
        /// command.
        /// </summary>
        public override void generateCommandDescs()
        {
            // Runs before anything is registered, so calling this twice leaves one restart command
            // rather than two.
            removeCommandDescs();

            // *****************  hAP restart  ***********
            commComponents.GenericCommandDesc restartHAPcmdDesc = new commComponents.GenericCommandDesc("restartHAP", this.name + "-" + Resources.SysVoiceControl.restartHAP, 0, null, this.getHtmlName(), this.index, this, 1060, 10, 150, 0, null, null, null, null);
            // The descriptor was built with getHtmlName() and this.index, the same pair
            // removeCommandDescs passes when it removes commands.
            restartHAPcmdDesc.addCommandToSystem();
        }
        /// <summary>
        /// Removes every command registered under this component's HTML name and index, not only
        /// the restart command.
        /// </summary>
        public override void removeCommandDescs()
        {
            // HTML name and index together select this component's commands in the system list.
            string htmlName = this.getHtmlName();
            this.removeCommandsFromSystemByObjectHtmlNameAndIndex(htmlName, this.index);
        }

        /// <summary>
        /// Refreshes the editor after the base update so the collection properties show the current
        /// dictionaries.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            // The base update runs first, and the extra refresh makes the editor show the current
            // dictionaries.
            base.updatePropertyEditorWhenSelected();
            this.propEditorRefresh();
        }

        /// <summary>
        /// Property-grid position 60, ahead of shutters, thermostats and scenes at 61 to 63. The
        /// Editor attribute opens the light collection editor.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysVoiceCLightCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(60)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysVoiceCLight> lights
        {
            // Returns the live dictionary. Changes made through it without a set leave the XML as
            // it is until the setter or generateCommunicationObjPost rewrites it.
            get { return _lights; }
            // Assigning a dictionary also rewrites the Lights XML from scratch through updateNode.
            // This differs from generateCommunicationObjPost, which uses updateNodeForServer. A
            // null value throws after the field has already been replaced.
            set
            {
                _lights = value;
                // my_node must already be set, because the setter dereferences it without a check.
                XmlDocument document = this.my_node.OwnerDocument;
                XmlNode all_lights_node = this.my_node["Lights"];
                if (all_lights_node == null)
                {
                    all_lights_node = document.CreateElement("Lights");
                    this.my_node.AppendChild(all_lights_node);
                }
                // Cleared completely, so lights removed in the editor also vanish from the XML.
                all_lights_node.RemoveAll();
                foreach (SysVoiceCLight light in value.Values)
                {
                    XmlElement node = document.CreateElement("Light");
                    // Each element is filled by updateNode, not by updateNodeForServer.
                    light.updateNode(ref node);
                    all_lights_node.AppendChild(node);
                }
            }
        }

        /// <summary>
        /// Property-grid position 61, opening the shutter collection editor.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysVoiceCShutterCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(61)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysVoiceCShutter> shutters
        {
            get { return _shutters; }
            // Same rewrite as lights, for the Shutters element.
            set
            {
                _shutters = value;
                XmlDocument document = this.my_node.OwnerDocument;
                XmlNode all_shutter_node = this.my_node["Shutters"];
                if (all_shutter_node == null)
                {
                    all_shutter_node = document.CreateElement("Shutters");
                    this.my_node.AppendChild(all_shutter_node);
                }
                all_shutter_node.RemoveAll();
                foreach (SysVoiceCShutter shutter in value.Values)
                {
                    XmlElement node = document.CreateElement("Shutter");
                    // Each element is filled by updateNode, as in the lights setter.
                    shutter.updateNode(ref node);
                    all_shutter_node.AppendChild(node);
                }
            }
        }

        /// <summary>
        /// Property-grid position 62, opening the thermostat collection editor.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysVoiceCThermoCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(62)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysVoiceCThermo> thermos
        {
            get { return _thermos; }
            // Same rewrite as lights, for the Thermos element.
            set
            {
                _thermos = value;
                XmlDocument document = this.my_node.OwnerDocument;
                XmlNode all_thermo_node = this.my_node["Thermos"];
                if (all_thermo_node == null)
                {
                    all_thermo_node = document.CreateElement("Thermos");
                    this.my_node.AppendChild(all_thermo_node);
                }
                all_thermo_node.RemoveAll();
                foreach (SysVoiceCThermo thermo in value.Values)
                {
                    XmlElement node = document.CreateElement("Thermo");
                    // Each element is filled by updateNode, as in the lights setter.
                    thermo.updateNode(ref node);
                    all_thermo_node.AppendChild(node);
                }
            }
        }

        /// <summary>
        /// Property-grid position 63, last of the four lists, opening the scene collection editor.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysVoiceCSceneCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(63)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysVoiceCScene> scenes
        {
            get { return _scenes; }
            // Same rewrite as lights, for the Scenes element.
            set
            {
                _scenes = value;
                XmlDocument document = this.my_node.OwnerDocument;
                XmlNode all_scenes_node = this.my_node["Scenes"];
                if (all_scenes_node == null)
                {
                    all_scenes_node = document.CreateElement("Scenes");
                    this.my_node.AppendChild(all_scenes_node);
                }
                all_scenes_node.RemoveAll();
                foreach (SysVoiceCScene scene in value.Values)
                {
                    XmlElement node = document.CreateElement("Scene");
                    // Each element is filled by updateNode, as in the lights setter.
                    scene.updateNode(ref node);
                    all_scenes_node.AppendChild(node);
                }
            }
        }
    }
}
