/*
 * Round-trip tests for many project components: each is created under a system node, edited
 * through TypeDescriptor as the property grid edits it, saved by copying the XmlDocument, loaded
 * again with init, and checked for its values and for the commands and statuses it registers in
 * commonDefs' static tables. The constructor resets those tables for every test. GridContext
 * supplies the context that type converters and collection editors ask for. Some tests drive a
 * modal collection editor or a property grid from a WinForms Timer, some talk to local gateway
 * servers, and some switch the thread culture and restore it in finally.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using commComponents;
using sysComponents;
using Utils;
using Xunit;

namespace sysComponents.Tests
{
    public class ComponentsTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so this runs before each one and
        /// every test starts with empty tables.
        /// </summary>
        public ComponentsTests()
        {
            commonDefs.commandDescs = new OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            commonDefs.statusDescs = new OrderedDictionary<string, Dictionary<int, GenericStatusDesc>>();
        }

        // Creates the component under a system node, the way the system tree adds one.
        static T Create<T>(XmlDocument doc, int index) where T : SysGenericObj, new()
        {
            // Only the first component of a document adds the root; later ones share it.
            if (doc.DocumentElement == null)
                doc.AppendChild(doc.CreateElement("system"));
            // The program hands every component its delegates before init (setDelegatesToUIComp).
            var comp = new T { propEditorRefresh = () => { } };
            // initWithContainer builds the component's my_node; it is appended to the root only
            // afterwards, so the saved document holds it.
            Assert.True(comp.initWithContainer(doc.DocumentElement, index, ""));
            doc.DocumentElement.AppendChild(comp.my_node);
            return comp;
        }

        // Saves the document and loads the component again from its element.
        static T Reload<T>(XmlDocument doc, T comp) where T : SysGenericObj, new()
        {
            // Copying through OuterXml gives a document with no link to the live objects, as a
            // saved and reopened project would be.
            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            var loaded = new T { propEditorRefresh = () => { } };
            // The element is found by my_node's name, and SelectSingleNode takes the first match,
            // so two components with the same element name would both load the first.
            loaded.init(copy.DocumentElement.SelectSingleNode(comp.my_node.Name), "");
            return loaded;
        }

        /// <summary>
        /// Setting through the PropertyDescriptor runs the same property setter the grid runs; an
        /// unknown name gives a null descriptor and a NullReferenceException.
        /// </summary>
        static void Edit(object comp, string property, object value)
        {
            TypeDescriptor.GetProperties(comp)[property].SetValue(comp, value);
        }

        [Fact]
        public void AudioVideoDevice_EditedThroughItsProperties_SavesReloadsAndPublishesItsCommands()
        {
            var doc = new XmlDocument();
            // Index 3 survives the reload and keys the command table.
            var xbmc = Create<SysXBMCDevice>(doc, 3);
            Edit(xbmc, "host", "192.168.10.20");
            Edit(xbmc, "port", 9090);
            Edit(xbmc, "name", "Living room");

            // Host, port and name are read back from the copied document, not from the edited
            // object.
            var loaded = Reload(doc, xbmc);
            Assert.Equal("192.168.10.20", loaded.host);
            Assert.Equal(9090, loaded.port);
            Assert.Equal("Living room", loaded.name);
            Assert.Equal(3, loaded.index);

            // The commands are registered under the component's html name and index.
            var id = GenericCommandDesc.generateID(xbmc.getHtmlName(), 3);
            // generateID of the html name and index 3 is the key the commands were registered
            // under.
            Assert.True(commonDefs.commandDescs.ContainsKey(id));
            // Key 500's description begins with the edited name, so the name edit registered the
            // commands again.
            Assert.StartsWith("Living room-", commonDefs.commandDescs[id][500]._description);
        }

        [Fact]
        public void SystemRoot_EditedThroughItsProperties_SavesReloadsAndMatchesItsKnxCommands()
        {
            var doc = new XmlDocument();
            // The root SysComp is loaded from an element with init, not created with
            // initWithContainer.
            doc.LoadXml("<System label=\"x\" index=\"0\"/>");
            var sys = new SysComp();
            sys.init(doc.DocumentElement, "");
            Edit(sys, "plant_name", "Villa");
            Edit(sys, "ext_addr_port", 7550);
            Edit(sys, "latitude", 45.5);
            Edit(sys, "service_pass", "secret");
            // One password, at index 0, with code 1234.
            Edit(sys, "security_passwords", new List<SysSecurityPassword> { new SysSecurityPassword(0, "Door", "1234") });
            // A password with a code already in the list gives back the existing entry, not a new
            // one.
            Assert.Same(sys.security_passwords[0], sys.addNewSecurityPassword("Other", "1234"));
            // A new code gets the next index, 1.
            Assert.Equal(1, sys.addNewSecurityPassword("Gate", "999").index);
            // Writes the password list into the node before the document is copied.
            sys.WriteSecurityPasswords();

            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            var loaded = new SysComp();
            loaded.init(copy.DocumentElement, "");
            Assert.Equal("Villa", loaded.plant_name);
            Assert.Equal(7550, loaded.ext_addr_port);
            Assert.Equal(45.5, loaded.latitude);
            Assert.Equal("secret", loaded.service_pass);
            // The stored attribute is not the plain password, while the loaded service_pass reads
            // back as it was typed.
            Assert.NotEqual("secret", copy.DocumentElement.GetAttribute("service_pass_encrypted"));
            // Door and Gate, not Other: the repeated code added no entry.
            Assert.Equal(new[] { "Door", "Gate" }, loaded.security_passwords.ConvertAll(p => p.name));

            // The KNX send commands are published, and a command targets the group of its first parameter.
            int bit = (int)SysComp.CommandBase.COMM_SEND_KNX_BIT;
            // The send-KNX command is registered under the root's html name and index 0.
            Assert.True(commonDefs.commandDescs[GenericCommandDesc.generateID(sys.getHtmlName(), 0)].ContainsKey(bit));
            // The parameter "1/2/3|1" starts with group 1/2/3 and so matches it; "1/2/4|1" does
            // not, and another command code never matches the same group.
            Assert.True(loaded.MatchKnxCommand(bit, "1/2/3|1", "1/2/3"));
            Assert.False(loaded.MatchKnxCommand(bit, "1/2/4|1", "1/2/3"));
            Assert.False(loaded.MatchKnxCommand((int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY, "1/2/3|1", "1/2/3"));
        }

        [Fact]
        public void DorvadorDevice_ListsEditedThroughItsProperties_SaveReloadAndGetTheObjectsTheWidgetsUse()
        {
            var doc = new XmlDocument();
            var dev = Create<SysDorvadorDevice>(doc, 2);
            Edit(dev, "host", "10.0.0.5");
            // One scene at key 4, a dimmer, and below one HVAC at key 1 with hvac_id 7.
            Edit(dev, "scenes", new Dictionary<int, SysDorvadorDevice.SysDorvadorScene> { { 4, new SysDorvadorDevice.SysDorvadorScene { index = 4, name = "Hall", light_type = SysDorvadorDevice.SysDorvadorScene.SysDorvadorLightType.dimmer } } });
            Edit(dev, "hvacs", new Dictionary<int, SysDorvadorDevice.SysDorvadorHVAC> { { 1, new SysDorvadorDevice.SysDorvadorHVAC { index = 1, name = "Bedroom", hvac_id = 7 } } });
            var id = GenericCommandDesc.generateID(dev.getHtmlName(), 2);
            // The command count before enabling HVAC, to show that the edit adds commands.
            int commands = commonDefs.commandDescs[id].Count;
            Edit(dev, "enable_hvac", true);
            // The HVAC extension adds its commands and statuses.
            Assert.True(commonDefs.commandDescs[id].Count > commands);
            // hvac_mode is among the statuses once enable_hvac is on.
            Assert.Contains(commonDefs.statusDescs[id].Values, s => s.name == "hvac_mode");

            var loaded = Reload(doc, dev);
            Assert.Equal("10.0.0.5", loaded.host);
            Assert.True(loaded.enable_hvac);
            Assert.Equal("Hall", loaded.scenes[4].name);
            Assert.Equal(SysDorvadorDevice.SysDorvadorScene.SysDorvadorLightType.dimmer, loaded.scenes[4].light_type);
            Assert.Equal(7, loaded.hvacs[1].hvac_id);

            // Each scene and HVAC gets the UI objects the lamp and comfort widgets point at, written back on the node.
            var objects = new System.Collections.ArrayList();
            // generateCommunicationObj creates the objects; the post step, run second, writes the
            // index of the HVAC's set-temperature object as ui_comm_obj_set_temp on its HVAC
            // element.
            Assert.True(loaded.generateCommunicationObj(loaded.my_node, objects, new System.Collections.Hashtable()));
            loaded.generateCommunicationObjPost(loaded.my_node, objects, new System.Collections.Hashtable());
            Assert.NotNull(loaded.scenes[4]._ui_dimm_select_comm_obj);
            Assert.Equal(loaded.hvacs[1]._ui_comm_obj_set_temp._index.ToString(), loaded.my_node.SelectSingleNode("HVACs/HVAC").Attributes["ui_comm_obj_set_temp"].Value);
        }

        [Fact]
        public void Pbx_AccountsAndRingGroupsEditedThroughItsProperties_ReloadWithTheGroupMembersResolved()
        {
            var doc = new XmlDocument();
            var pbx = Create<SysPBX>(doc, 1);
            // Accounts at index 0 and 1; the group below lists only the second.
            var anna = new SysIntercomAccount { index = 0, name = "Anna", username = "anna" };
            var bob = new SysIntercomAccount { index = 1, name = "Bob", username = "bob" };
            Edit(pbx, "users", new List<SysIntercomAccount> { anna, bob });
            // parent ties the group to the PBX whose accounts its members are read back from.
            var group = new SysIntercomRingGroup { parent = pbx, index = 2, name = "Hall" };
            group.users = new List<SysIntercomAccount> { bob };
            Edit(pbx, "groups", new List<SysIntercomRingGroup> { group });

            var loaded = Reload(doc, pbx);
            Assert.Equal(new[] { "anna", "bob" }, loaded.users.ConvertAll(a => a.username));
            // The group at index 2 reloads with ring number 9003.
            Assert.Equal(9003, loaded.groups[0].ring_number);
            // The members are stored by account index and read back as the PBX's own accounts.
            Assert.Same(loaded.users[1], Assert.Single(loaded.groups[0].users));
        }
        [Fact]
        public void MqttClient_TopicsEditedThroughItsProperties_ReloadAndPublishTheirCommandsAndStatuses()
        {
            var doc = new XmlDocument();
            var mqtt = Create<SysGatewayMQTTClient>(doc, 5);
            Edit(mqtt, "IpAddress", "127.0.0.1");
            Edit(mqtt, "IpPort", 1884);
            // parent on each topic puts its commands under the client's own key.
            var input = new SysGatewayVirtualInput { parent = mqtt, index = 0, name = "Meter", Topic = "home/meter" };
            // A header value with a space checks that it survives the save.
            input.CustomHeader = new Dictionary<string, string> { { "X-Key", "v 1" } };
            Edit(mqtt, "VirtualInputs", new Dictionary<int, SysGatewayVirtualInput> { { 0, input } });
            var output = new SysGatewayVirtualOutput { parent = mqtt, index = 1, name = "Lamp", Topic = "home/lamp/set" };
            Edit(mqtt, "VirtualOutputs", new Dictionary<int, SysGatewayVirtualOutput> { { 1, output } });

            var loaded = Reload(doc, mqtt);
            Assert.Equal("127.0.0.1", loaded.IpAddress);
            Assert.Equal(1884, loaded.IpPort);
            Assert.Equal("home/meter", loaded.VirtualInputs[0].Topic);
            Assert.Equal("v 1", loaded.VirtualInputs[0].CustomHeader["X-Key"]);
            Assert.Equal("home/lamp/set", loaded.VirtualOutputs[1].Topic);

            // Each topic gets its own entry, under the client's html name and index and the topic's index.
            string client = mqtt.getHtmlName() + "@5";
            // Output index 1 has its command at key 1500, described with its name; input index 0
            // gets the getLastValue status.
            Assert.StartsWith("Lamp-", commonDefs.commandDescs[GenericCommandDesc.generateID(client, 1)][1500]._description);
            Assert.Contains(commonDefs.statusDescs[GenericCommandDesc.generateID(client, 0)].Values, s => s.name == "getLastValue");
        }
        // The grid's context for a property of one object.
        sealed class GridContext : ITypeDescriptorContext
        {
            /// <summary>
            /// Only Instance and PropertyDescriptor carry data; Container and GetService give null,
            /// and OnComponentChanging returns true so every change goes ahead.
            /// </summary>
            public GridContext(object instance, PropertyDescriptor property = null) { Instance = instance; PropertyDescriptor = property; }
            public IContainer Container => null;
            public object Instance { get; }
            public PropertyDescriptor PropertyDescriptor { get; }
            public object GetService(System.Type serviceType) => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
        }

        [Fact]
        public void ModbusGateway_DataPointsEditedThroughItsProperties_ReloadAndArePickedByReportValues()
        {
            var doc = new XmlDocument();
            var modbus = Create<SysGatewayModbus>(doc, 0);
            Edit(modbus, "modbus_type", SysGatewayModbus.ModbusType.ASCII);
            Edit(modbus, "baudRate", 19200);
            // A 4-byte float data point at slave 3, address 40.
            var meter = new SysGatewayModbusDataPoint { name = "Meter", slave_address = 3, data_address = 40, data_type = SysGatewayModbusDataType._4byte_float };
            Edit(modbus, "data", new Dictionary<int, SysGatewayModbusDataPoint> { { 1, meter } });

            var loaded = Reload(doc, modbus);
            Assert.Equal(SysGatewayModbus.ModbusType.ASCII, loaded.modbus_type);
            Assert.Equal(19200, loaded.baudRate);
            // Found again by slave and address, 3 and 40.
            var point = loaded.getDataPointBySlaveAndAddress(3, 40);
            Assert.Equal("Meter", point.name);
            Assert.Equal(SysGatewayModbusDataType._4byte_float, point.data_type);
            Assert.True(commonDefs.commandDescs.ContainsKey(GenericCommandDesc.generateID(modbus.getHtmlName(), 0)));

            // A report value offers the data points of the gateway it names, and takes one back by name.
            var value = new SysReportValue { gateway = loaded };
            // The converter of modbus_group reads its points from the gateway the report value
            // names.
            var converter = TypeDescriptor.GetProperties(value)["modbus_group"].Converter;
            // The context's Instance is the report value itself.
            var context = new GridContext(value);
            Assert.Same(point, Assert.Single(converter.GetStandardValues(context).OfType<SysGatewayModbusDataPoint>()));
            // Names work both ways: "Meter" gives the point, and the point gives "Meter".
            Assert.Same(point, converter.ConvertFrom(context, null, "Meter"));
            Assert.Equal("Meter", converter.ConvertTo(context, null, point, typeof(string)));

            // A point that takes a signed 2-byte value from the bus gets a KNX object of that telegram type.
            var flow = new SysGatewayModbusDataPoint { name = "Flow", slave_address = 3, data_address = 42, use_knx_gateway = true, from_knx = true, knx_data_type = SysLogValueType.Int_2byte, knx_group = new KnxWriteGroup(true, "1/1/1") };
            // The whole data dictionary is replaced, so only Flow remains and exactly one KNX
            // object is expected.
            Edit(loaded, "data", new Dictionary<int, SysGatewayModbusDataPoint> { { 2, flow } });
            var ets = new System.Collections.Hashtable();
            // ets collects the KNX objects the component creates; Assert.Single needs exactly one.
            Assert.True(loaded.generateCommunicationObj(loaded.my_node, new System.Collections.ArrayList(), ets));
            // Int_2byte from the bus gives the WordSigned telegram type.
            Assert.Equal(KNXTelegramType.WordSigned, Assert.Single(ets.Values.Cast<KNXObject>()).type);
        }
        [Fact]
        public void OpenWeather_SettingsEditedThroughItsProperties_ReloadAndPublishTheWeatherStatuses()
        {
            var doc = new XmlDocument();
            var weather = Create<SysOpenWeather>(doc, 0);
            // UseSystemPosition off, Italian and Imperial; all three come back after reload.
            Edit(weather, "UseSystemPosition", false);
            Edit(weather, "Language", SysOpenWeatherAvailableLanguages.Italian);
            Edit(weather, "UnitOfMeasure", SysOpenWeatherAvailableUnitSystems.Imperial);

            var loaded = Reload(doc, weather);
            Assert.False(loaded.UseSystemPosition);
            Assert.Equal(SysOpenWeatherAvailableLanguages.Italian, loaded.Language);
            Assert.Equal(SysOpenWeatherAvailableUnitSystems.Imperial, loaded.UnitOfMeasure);
            // The weather statuses sit under the component's html name and index 0.
            var statuses = commonDefs.statusDescs[GenericCommandDesc.generateID(weather.getHtmlName(), 0)];
            Assert.Contains(statuses.Values, s => s.name == "Current_temp");
            Assert.Contains(statuses.Values, s => s.name == "whatsshowingdinamic");
            // Each forecast day is a category of its own: day five under 7, day six under 8.
            Assert.All(statuses.Values.Where(s => s.name.StartsWith("D5_")), s => Assert.Equal(7, s.CategoryCode));
            // Day six's statuses all use category 8.
            Assert.All(statuses.Values.Where(s => s.name.StartsWith("D6_")), s => Assert.Equal(8, s.CategoryCode));
        }
        [Fact]
        public void OpenWeather_AlertsEditorOpenOnARainAlert_HidesItsThreshold()
        {
            var doc = new XmlDocument();
            var weather = Create<SysOpenWeather>(doc, 0);
            // Set directly, not through Edit, so the editor opens on these two alerts with the
            // rain alert at key 0.
            weather.Alerts = new Dictionary<int, SysOWMAlert> { { 0, new SysOWMAlert { index = 0, ValueToCheck = SysOWMCheckableValues.Rain } }, { 1, new SysOWMAlert { index = 1, ValueToCheck = SysOWMCheckableValues.Wind } } };
            List<string> shown = null;
            // Polls every 50 ms for the collection editor that EditValue opens as a modal form.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<CollectionEditorPlus>().FirstOrDefault();
                // Until the editor form exists, a tick does nothing.
                if (form == null) return;
                timer.Stop();
                // The editor opens on the first alert, the rain one.
                var grid = (System.Windows.Forms.PropertyGrid)typeof(CollectionEditorPlus).GetField("propertyGrid", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                // Climbs to the grid's root, so every category and every property row can be
                // listed.
                var root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                // Each top-level item followed by its children, by property name; category rows
                // have no descriptor and give null.
                shown = root.GridItems.Cast<System.Windows.Forms.GridItem>().SelectMany(c => c.GridItems.Cast<System.Windows.Forms.GridItem>().Prepend(c)).Select(i => i.PropertyDescriptor?.Name).ToList();
                form.Close();
            };
            timer.Start();
            var property = TypeDescriptor.GetProperties(weather)["Alerts"];
            ((System.Drawing.Design.UITypeEditor)property.GetEditor(typeof(System.Drawing.Design.UITypeEditor))).EditValue(new GridContext(weather, property), null, weather.Alerts);
            // The Theshold row must not be among those shown for the rain alert.
            Assert.DoesNotContain("Theshold", shown);
        }
        [Fact]
        public void OpenWeather_AlertThresholdSavedUnderACommaCulture_ReloadsTheSame()
        {
            // The culture is saved here and restored in finally, so later tests run under the
            // culture they started with.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // it-IT writes decimals with a comma; both the save and the reload run under it.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
                var doc = new XmlDocument();
                var weather = Create<SysOpenWeather>(doc, 0);
                Edit(weather, "Alerts", new Dictionary<int, SysOWMAlert> { { 0, new SysOWMAlert { index = 0, Theshold = 2.5 } } });

                Assert.Equal(2.5, Reload(doc, weather).Alerts[0].Theshold);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
        [Fact]
        public void OpenWeather_AlertsEditorConfirmedOnASavedAlert_KeepsItAndItsGroup()
        {
            var doc = new XmlDocument();
            var weather = Create<SysOpenWeather>(doc, 0);
            // The alert carries group 1/2/3, which has to survive the editor's OK.
            Edit(weather, "Alerts", new Dictionary<int, SysOWMAlert> { { 0, new SysOWMAlert { index = 0, knx_alert_group = new KnxWriteGroup(true, "1/2/3", null) } } });
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<CollectionEditorPlus>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                // Setting DialogResult on the modal editor closes it with OK, so EditValue returns
                // its edited value.
                form.DialogResult = System.Windows.Forms.DialogResult.OK;
            };
            timer.Start();
            var property = TypeDescriptor.GetProperties(weather)["Alerts"];
            // The editor's result is set back through the descriptor, as the grid would set it.
            Edit(weather, "Alerts", ((System.Drawing.Design.UITypeEditor)property.GetEditor(typeof(System.Drawing.Design.UITypeEditor))).EditValue(new GridContext(weather, property), null, weather.Alerts));

            Assert.Equal("1/2/3", Reload(doc, weather).Alerts[0].knx_alert_group.ToString());
        }
        [Fact]
        public void IftttAccount_KeyEditedThroughItsProperties_ReloadsAndPublishesBothTriggerCommands()
        {
            var doc = new XmlDocument();
            var ifttt = Create<SysIFTTTAccount>(doc, 1);
            // The webhook key is saved and read back as it is.
            Edit(ifttt, "auth_key_webhook", "k-123");

            var loaded = Reload(doc, ifttt);
            Assert.Equal("k-123", loaded.auth_key_webhook);
            var commands = commonDefs.commandDescs[GenericCommandDesc.generateID(ifttt.getHtmlName(), 1)];
            Assert.Contains(commands.Values, c => c.name == "triggerEventToIfttt");
            // The trigger with parameters takes 4 of them.
            Assert.Contains(commands.Values, c => c.name == "triggerEventToIftttWithParams" && c.num_parametri == 4);
        }
            // The program's main window: the logic module shows or hides its page through it.
        sealed class MainForm : System.Windows.Forms.Form
        {
            /// <summary>
            /// Stays null until the module calls LogicModuleVisibility.
            /// </summary>
            public bool? logicVisible;
            public void LogicModuleVisibility(bool visible) { logicVisible = visible; }
        }

        [Fact]
        public void LogicModule_SchemesReloadFromTheProjectAndMissingFilesAreLeftOutOnceAccepted()
        {
            var main = new MainForm();
            // commonDefs.main_form points at this form, so the module's visibility call lands in
            // logicVisible.
            commonDefs.main_form = main;
            // A new folder name under the temp path; the test itself never creates that folder.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString());
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("system"));
            var module = new SysLogicModule { propEditorRefresh = () => { } };
            // The folder is handed over as the project directory, and the scheme file paths are
            // built under it.
            Assert.True(module.initWithContainer(doc.DocumentElement, 0, dir));
            // Schemes written straight into the node, as a saved project would hold them.
            module.my_node.InnerXml = "<Schemes><LogScheme index=\"0\" name=\"Lights\"/><LogScheme index=\"1\" name=\"Heating\"/></Schemes>";
            // The schemes are read from the node when loading finishes.
            module.updateAfterSystemLoadFinished();

            Assert.Equal(new[] { "Lights", "Heating" }, module.schemes.ConvertAll(s => s.name));
            // Scheme index 1 maps to schemes/LogScheme1.xml under the project folder.
            Assert.Equal(System.IO.Path.Combine(dir, "schemes", "LogScheme1.xml"), module.schemes[1]._file_path);
            Assert.True(main.logicVisible);

            // Neither scheme has its file yet: once the user accepts leaving them out, the export
            // asks nothing and writes no scheme for the server.
            var missing = module.GetMissingSchemeNames();
            // Both names, in scheme order.
            Assert.Equal(new[] { "Lights", "Heating" }, missing);
            // The acceptance goes through a static method, not through this module instance.
            SysLogicModule.AcceptMissingSchemes(missing);
            Assert.True(module.generateCommunicationObj(module.my_node, new System.Collections.ArrayList(), new System.Collections.Hashtable()));
            module.generateCommunicationObjPost(module.my_node, new System.Collections.ArrayList(), new System.Collections.Hashtable());
            // After the post step the Schemes element has no children left.
            Assert.Empty(module.my_node["Schemes"].ChildNodes);
        }

        [Fact]
        public void TiemmeGateway_DevicesEditedThroughItsProperties_ReloadAndGetTheirObjects()
        {
            var doc = new XmlDocument();
            var gw = Create<SysGatewayTiemme>(doc, 4);
            Edit(gw, "baudRate", 9600);
            // One device at key 2, bus 1 and zone 3, reading group 1/2/3.
            var device = new SysGatewayTiemmeDevice { index = 2, name = "Office", bus = 1, zone = 3 };
            device.actual_temp_group = new KnxReadGroup(true, "1/2/3");
            Edit(gw, "data", new Dictionary<int, SysGatewayTiemmeDevice> { { 2, device } });

            var loaded = Reload(doc, gw);
            Assert.Equal(9600, loaded.baudRate);
            Assert.Equal(3, loaded.data[2].zone);
            // The group is found through the device; another group is not.
            Assert.True(loaded.HasKNXGroup("1/2/3"));
            Assert.False(loaded.HasKNXGroup("1/2/4"));

            // Each device gets its interface objects and one bus object for the group.
            var objects = new System.Collections.ArrayList();
            Assert.True(loaded.generateCommunicationObj(loaded.my_node, objects, new System.Collections.Hashtable()));
            // Nine objects for one device: eight of them for its interface and the bus object
            // last, at index 8.
            Assert.Equal(9, objects.Count);
            Assert.Same(objects[8], loaded.data[2]._bus_comm_obj_actual_temp);
        }

        [Fact]
        public void MultiSite_SitesEditedThroughItsProperties_ReloadWithTheirResourceAndCommand()
        {
            // The global project folder is set to the temp path before the component is created.
            commonDefs.curr_project_dir = System.IO.Path.GetTempPath();
            var doc = new XmlDocument();
            var multi = Create<SysElrivexMultiSite>(doc, 1);
            Edit(multi, "sites", new List<ElrivexMultiSite> { new ElrivexMultiSite { index = 0, res_index = 4 } });

            var loaded = Reload(doc, multi);
            Assert.Equal(4, Assert.Single(loaded.sites).res_index);
            // res_index 4 names the resource res4.site.
            Assert.Equal(new object[] { "res4.site" }, loaded.getUsedResources().ToArray());
            // One command a site, keyed by the component's html name and index and the site's index.
            var id = GenericCommandDesc.generateID(multi.getHtmlName() + "@1|Site", 0);
            // The key is the html name, "@", the component index 1 and "|Site", with the site
            // index 0; code 1400 is site_commands.
            Assert.Equal("site_commands", commonDefs.commandDescs[id][1400].name);
        }

        [Fact]
        public void MultiSite_SitesOfIndexOneEdited_KeepTheSiteCommandOfIndexTen()
        {
            commonDefs.curr_project_dir = System.IO.Path.GetTempPath();
            var doc = new XmlDocument();
            var first = Create<SysElrivexMultiSite>(doc, 1);
            // Index 10 begins with the digit 1, so the keys "@1|Site" and "@10|Site" share a
            // prefix.
            var tenth = Create<SysElrivexMultiSite>(doc, 10);
            Edit(tenth, "sites", new List<ElrivexMultiSite> { new ElrivexMultiSite { index = 0, res_index = 4 } });
            // The first component is edited last; the tenth's site command must still be there
            // afterwards.
            Edit(first, "sites", new List<ElrivexMultiSite> { new ElrivexMultiSite { index = 0, res_index = 5 } });

            Assert.True(commonDefs.commandDescs.ContainsKey(GenericCommandDesc.generateID(tenth.getHtmlName() + "@10|Site", 0)));
        }
            [Fact]
        public void IrTransmitter_RemoteFolderEditedThroughItsProperties_ReloadsItsRemotesCommandsAndTimings()
        {
            // A new folder holding one remote file.
            string remotes = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString());
            System.IO.Directory.CreateDirectory(remotes);
            // Remote tv with one timing, pulse/pause pairs 400 800 and 400 1600 at frequency 38,
            // and the command power with data 0101 on timing 0.
            System.IO.File.WriteAllText(System.IO.Path.Combine(remotes, "tv.rem"),
                "[REMOTE]\n  [NAME]tv\n\n[TIMING]\n  [0][N]2[1]400 800[2]400 1600[RC]2[RP]10[FREQ]38\n\n[COMMANDS]\n  [power][T]0[D]0101\n");
            var doc = new XmlDocument();
            var ir = Create<SysIRTrans>(doc, 0);
            // With copy_in_project off, the remotes are read from remote_dir.
            Edit(ir, "copy_in_project", false);
            Edit(ir, "remote_dir", remotes);
            Edit(ir, "ip_address", "10.0.0.9");

            var loaded = Reload(doc, ir);
            Assert.Equal("10.0.0.9", loaded.ip_address);
            var power = (SysIRTrans.IRTrans_Command_Data)((SysIRTrans.SysRemote)loaded.remotes["tv"]).commands["power"];
            // data holds the command's characters as bytes.
            Assert.Equal("0101", System.Text.Encoding.ASCII.GetString(power.data));
            // The timing is stored in the transmitter's units: pulses and pauses divided by 8.
            Assert.Equal(38, power.timing.freq);
            // 400 / 8 = 50 for each pulse; the pauses give 800 / 8 = 100 and 1600 / 8 = 200.
            Assert.Equal(new short[] { 50, 50 }, power.timing.pulse);
            Assert.Equal(new short[] { 100, 200 }, power.timing.pause);
            // Key 799 of the transmitter's commands is sendCommandForRemote.
            Assert.Equal("sendCommandForRemote", commonDefs.commandDescs[GenericCommandDesc.generateID(ir.getHtmlName(), 0)][799].name);
        }
            [Fact]
        public void EnergyManager_GridMeterPicksTheDataPointsOfTheModbusGatewayChosenInItsCategory()
        {
            var doc = new XmlDocument();
            var modbus = Create<SysGatewayModbus>(doc, 0);
            var power = new SysGatewayModbusDataPoint { name = "Grid power", slave_address = 1, data_address = 10 };
            Edit(modbus, "data", new Dictionary<int, SysGatewayModbusDataPoint> { { 0, power } });
            var manager = Create<SysEnergyManager>(doc, 1);
            // Set directly; the converter of GridMeter_Modbus_Power reads its points from this
            // gateway.
            manager.GridMeter_Modbus_Gateway = modbus;

            var property = TypeDescriptor.GetProperties(manager)["GridMeter_Modbus_Power"];
            // The context carries both the manager and the property.
            var context = new GridContext(manager, property);
            Assert.Same(power, Assert.Single(property.Converter.GetStandardValues(context).OfType<SysGatewayModbusDataPoint>()));
            // The name is turned into the point and set through the descriptor, as the grid would
            // do.
            property.SetValue(manager, property.Converter.ConvertFrom(context, null, "Grid power"));
            Assert.Same(power, manager.GridMeter_Modbus_Power);

            // The hub channel list follows the hub chosen beside it, matched in the project by its identifier.
            var meter = new SysGWSmartHomeAnalog();
            // The project's hub, hub-1, holds one analog channel.
            var hub = new SysGWSmartHomeHub { hubIdentifier = "hub-1", analog = new Dictionary<int, SysGWSmartHomeAnalog> { { 0, meter } } };
            var gateway = new SysGWSmartHome();
            gateway._hubs = new Dictionary<int, SysGWSmartHomeHub> { { 0, hub } };
            // The project search answers with this gateway whatever type is asked for.
            manager.searchObjByType = (type, sys) => new List<object> { gateway };
            // A different hub object with the same identifier: the converter has to find the
            // project's hub by identifier, not by reference.
            manager.GridMeter_GW_Hub = new SysGWSmartHomeHub { hubIdentifier = "hub-1" };
            property = TypeDescriptor.GetProperties(manager)["GridMeter_GW_Control"];
            context = new GridContext(manager, property);
            // The one channel listed is the project hub's meter.
            Assert.Same(meter, Assert.Single(property.Converter.GetStandardValues(context).Cast<SysGWSmartHomeAnalog>()));
        }
        [Fact]
        public void EnergyManager_StorageStatusDataPoint_IsFoundAgainAfterSaveAndReload()
        {
            var doc = new XmlDocument();
            var modbus = Create<SysGatewayModbus>(doc, 0);
            // index 1 matches the dictionary key.
            var status = new SysGatewayModbusDataPoint { name = "Battery status", slave_address = 1, data_address = 11, index = 1 };
            Edit(modbus, "data", new Dictionary<int, SysGatewayModbusDataPoint> { { 1, status } });
            var manager = Create<SysEnergyManager>(doc, 1);
            // Storage enabled on the MODBUS bus, with gateway and status point set directly.
            Edit(manager, "EnergyStorage_Enabled", true);
            Edit(manager, "EnergyStorage_Type", EnergyStorage_BusType_Enum.MODBUS);
            manager.EnergyStorage_Modbus_Gateway = modbus;
            manager.EnergyStorage_Modbus_Status = status;

            var loaded = Reload(doc, manager);
            // The search answers only for SysGatewayModbus, with the original gateway, so the
            // reloaded status can only be that gateway's own point object.
            loaded.searchObjByType = (type, sys) => type == typeof(SysGatewayModbus) ? new List<object> { modbus } : new List<object>();
            // References to other components are resolved when loading finishes.
            loaded.updateAfterSystemLoadFinished();
            Assert.Same(status, loaded.EnergyStorage_Modbus_Status);
        }

        [Fact]
        public void BacnetGateway_ThermostatTypeAndShutterFourBitMove_SurviveSaveAndReload()
        {
            var doc = new XmlDocument();
            var gateway = Create<SysGatewayBACNet>(doc, 1);
            // An Advanced thermostat and a shutter with 4-bit move, both at index 0.
            var thermostat = new SysGatewayBACNetElementThermostat { index = 0, value_type = SysGatewayBACNetElementThermostat.SysGatewayBACNetElementThermostatType.Advanced };
            var shutter = new SysGatewayBACNetElementShutter { index = 0, use_4bit_move = true };
            Edit(gateway, "thermostat_values", new Dictionary<int, SysGatewayBACNetElementThermostat> { { 0, thermostat } });
            Edit(gateway, "shutter_values", new Dictionary<int, SysGatewayBACNetElementShutter> { { 0, shutter } });

            var loaded = Reload(doc, gateway);
            Assert.Equal(SysGatewayBACNetElementThermostat.SysGatewayBACNetElementThermostatType.Advanced, loaded.thermostat_values[0].value_type);
            Assert.True(loaded.shutter_values[0].use_4bit_move);
        }
        [Fact]
        public void BacnetGateway_ThermostatClonedByItsEditor_SavesItsFeedbackGroups()
        {
            var doc = new XmlDocument();
            var gateway = Create<SysGatewayBACNet>(doc, 1);
            var thermostat = new SysGatewayBACNetElementThermostat { index = 0, knx_setpoint_fb_group = new KnxWriteGroup(true, "1/2/3", null), knx_mode_fb_group = new KnxWriteGroup(true, "1/2/4", null) };
            // The dictionary holds a clone of the thermostat, and the clone's feedback groups are
            // what gets saved.
            Edit(gateway, "thermostat_values", new Dictionary<int, SysGatewayBACNetElementThermostat> { { 0, thermostat.Clone() } });

            var loaded = Reload(doc, gateway).thermostat_values[0];
            Assert.Equal("1/2/3", loaded.knx_setpoint_fb_group.ToString());
            Assert.Equal("1/2/4", loaded.knx_mode_fb_group.ToString());
        }
        [Fact]
        public void BacnetGateway_ThermostatInputPolledEvery5s_SurvivesSaveAndReload()
        {
            var doc = new XmlDocument();
            var gateway = Create<SysGatewayBACNet>(doc, 1);
            var thermostat = new SysGatewayBACNetElementThermostat { index = 0 };
            // Polled every 5 instead of using COV.
            thermostat.bacnet_actual_temp.useCOV = false;
            thermostat.bacnet_actual_temp.pollPeriod = 5;
            Edit(gateway, "thermostat_values", new Dictionary<int, SysGatewayBACNetElementThermostat> { { 0, thermostat } });

            var loaded = Reload(doc, gateway).thermostat_values[0].bacnet_actual_temp;
            Assert.False(loaded.useCOV);
            Assert.Equal(5, loaded.pollPeriod);
        }
        [Fact]
        public void BacnetGateway_ThermostatEditorOpenOnAPolledInput_ShowsItsPollPeriod()
        {
            var doc = new XmlDocument();
            var gateway = Create<SysGatewayBACNet>(doc, 1);
            var thermostat = new SysGatewayBACNetElementThermostat { index = 0 };
            // With useCOV off, pollPeriod must be browsable while the editor is open.
            thermostat.bacnet_actual_temp.useCOV = false;
            Edit(gateway, "thermostat_values", new Dictionary<int, SysGatewayBACNetElementThermostat> { { 0, thermostat } });
            bool? shown = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<CollectionEditorPlus>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                // Read while the editor is open and before it is closed.
                shown = TypeDescriptor.GetProperties(thermostat.bacnet_actual_temp)["pollPeriod"].IsBrowsable;
                form.Close();
            };
            timer.Start();
            var property = TypeDescriptor.GetProperties(gateway)["thermostat_values"];
            ((System.Drawing.Design.UITypeEditor)property.GetEditor(typeof(System.Drawing.Design.UITypeEditor))).EditValue(new GridContext(gateway, property), null, gateway.thermostat_values);
            Assert.True(shown);
        }
            [Fact]
        public void Irrigation_ZonesAndRainSensorEditedThroughItsProperties_ReloadAndPublishTheChronoCommand()
        {
            var doc = new XmlDocument();
            var irrigation = Create<SysIrrigation>(doc, 2);
            // The rain sensor is turned on before its group and delay are set.
            Edit(irrigation, "use_rain_sensor", true);
            Edit(irrigation, "rain_knx_group", new KnxReadGroup(true, "2/0/1"));
            Edit(irrigation, "delay_after_rain", System.TimeSpan.FromMinutes(30));
            // rain_knx_group shows once the rain sensor is on.
            Assert.True(TypeDescriptor.GetProperties(irrigation)["rain_knx_group"].IsBrowsable);
            var lawn = new SysIrrigationZone { name = "Lawn", default_duration = 20, command_group = new KnxWriteGroup(true, "2/1/1") };
            Edit(irrigation, "available_zones", new List<SysIrrigationZone> { lawn });

            var loaded = Reload(doc, irrigation);
            Assert.True(loaded.use_rain_sensor);
            Assert.Equal(System.TimeSpan.FromMinutes(30), loaded.delay_after_rain);
            // _storage_id is saved and comes back unchanged.
            Assert.Equal(irrigation._storage_id, loaded._storage_id);
            var zone = Assert.Single(loaded.available_zones);
            Assert.Equal(20, zone.default_duration);
            Assert.True(loaded.HasKNXGroup("2/0/1"));
            // Command code 63 of irrigation index 2 is setModeChrono.
            Assert.Equal("setModeChrono", commonDefs.commandDescs[GenericCommandDesc.generateID(irrigation.getHtmlName(), 2)][63].name);
        }

        [Fact]
        public void Database_ModbusVariableEditedThroughItsProperties_ReloadsWithItsGatewayAndDataPointResolved()
        {
            var doc = new XmlDocument();
            // The gateway at index 1 holds the point Meter at key 4.
            var modbus = Create<SysGatewayModbus>(doc, 1);
            var meter = new SysGatewayModbusDataPoint { index = 4, name = "Meter", slave_address = 2, data_address = 8 };
            Edit(modbus, "data", new Dictionary<int, SysGatewayModbusDataPoint> { { 4, meter } });
            var db = Create<SysDatabase>(doc, 0);
            var variable = new SysDBVariable { parent = db, index = 0, name = "Energy", conversion_factor = 0.5 };
            // val_source is set through the descriptor so the grid's visible properties follow it.
            Edit(variable, "val_source", SysLogValueSource.Modbus);
            // Choosing the Modbus source swaps the KNX group for the gateway and its data point in the grid.
            Assert.False(TypeDescriptor.GetProperties(variable)["KNX_group"].IsBrowsable);
            Assert.True(TypeDescriptor.GetProperties(variable)["gateway"].IsBrowsable);
            Edit(variable, "gateway", modbus);
            Edit(variable, "modbus_group", meter);
            // The variables are keyed by the variable's _db_id.
            Edit(db, "variables", new Dictionary<string, SysDBVariable> { { variable._db_id, variable } });

            var gateway = Reload(doc, modbus);
            // Both components are reloaded from the same saved document; the database's references
            // are then resolved to the reloaded gateway.
            var loaded = Reload(doc, db);
            // The search returns the reloaded gateway whatever type is asked for.
            loaded.searchObjByType = (type, sys) => new List<object> { gateway };
            loaded.updateAfterSystemLoadFinished();
            var back = loaded.variables[variable._db_id];
            Assert.Equal("Energy", back.name);
            Assert.Equal(0.5, back.conversion_factor);
            Assert.Same(gateway, back.gateway);
            // The data point is the reloaded gateway's point at key 4.
            Assert.Same(gateway.data[4], back.modbus_group);

            // The search by KNX group lists each variable that uses the group.
            Edit(variable, "val_source", SysLogValueSource.KNX);
            // These edits act on the original variable, which db still holds.
            Edit(variable, "KNX_group", new KnxReadGroup(true, "1/2/3"));
            Assert.True(db.HasKNXGroup("1/2/3"));
            // CollObjPtr holds what the last search found: the Energy variable alone.
            Assert.Equal("Energy", Assert.Single(db.CollObjPtr.PointersCollection).PointerLabel);
            Assert.False(db.HasKNXGroup("1/2/4"));
        }

        [Fact]
        public void GenericCounter_ImpulseWithFactorEditedThroughItsProperties_ReloadsAndGetsItsFactorInput()
        {
            var doc = new XmlDocument();
            var counter = Create<SysGenericCounter>(doc, 0);
            Edit(counter, "counter_type", SysGenCounterType.impulse_with_factor);
            // impulse_with_factor shows the factor group and hides input_type.
            Assert.True(TypeDescriptor.GetProperties(counter)["KNX_impulse_factor"].IsBrowsable);
            Assert.False(TypeDescriptor.GetProperties(counter)["input_type"].IsBrowsable);
            Edit(counter, "KNX_value_input", new KnxReadGroup(true, "3/0/1"));
            Edit(counter, "KNX_impulse_factor", new KnxReadGroup(true, "3/0/2"));
            // The conversion factor 0.25 comes back after reload.
            Edit(counter, "impulse_conv_factor", 0.25);

            var loaded = Reload(doc, counter);
            Assert.Equal(SysGenCounterType.impulse_with_factor, loaded.counter_type);
            Assert.Equal(0.25, loaded.impulse_conv_factor);
            Assert.True(loaded.HasKNXGroup("3/0/2"));
            var objects = new System.Collections.ArrayList();
            // The return value is not asserted here.
            loaded.generateCommunicationObj(loaded.my_node, objects, new System.Collections.Hashtable());
            Assert.NotNull(loaded._value_input_commobj);
            Assert.NotNull(loaded._impulse_factor_comm_obj);
            // The factor object's index is written on the node as impulse_factor_comm_obj.
            Assert.Equal(loaded._impulse_factor_comm_obj._index.ToString(), loaded.my_node.Attributes["impulse_factor_comm_obj"].Value);
        }

        [Fact]
        public void Scenery_ActionRecallingAnotherScenery_ReloadsWithItsCommandAndPublishesRecallAndInterrupt()
        {
            var doc = new XmlDocument();
            var night = Create<SysScenery>(doc, 1);
            Edit(night, "name", "Night");
            // Night's recall command is taken from the table and used below as an action of
            // scenery 2.
            var recall = commonDefs.commandDescs[GenericCommandDesc.generateID(night.getHtmlName(), 1)][(int)GenericCommandDesc.CommandCodes.RecallScenery];
            Assert.Equal("recallScenery", recall.name);
            var morning = Create<SysScenery>(doc, 2);
            Edit(morning, "knx_group", new KnxReadGroup(true, "4/0/1"));
            Edit(morning, "data_type", SysSceneryValueType.UInt_1byte);
            Edit(morning, "byte_value", 7);
            // The action refers to Night's recall descriptor object itself.
            Edit(morning, "actions", new List<SysSceneryAction> { new SysSceneryAction { parent = morning, name = "Night", command = recall } });
            // The actions are written when the project is exported.
            morning.generateCommunicationObj(morning.my_node, new System.Collections.ArrayList(), new System.Collections.Hashtable());
            // The post step of the export writes the actions into the node.
            morning.generateCommunicationObjPost(morning.my_node, new System.Collections.ArrayList(), new System.Collections.Hashtable());

            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            var loaded = new SysScenery { propEditorRefresh = () => { } };
            // ChildNodes[1] is morning: both sceneries share the root in the order they were
            // created.
            loaded.init(copy.DocumentElement.ChildNodes[1], "");
            Assert.Equal(SysSceneryValueType.UInt_1byte, loaded.data_type);
            Assert.Equal(7, loaded.byte_value);
            Assert.True(loaded.HasKNXGroup("4/0/1"));
            // After reload the action's command is the same descriptor instance from the global
            // table.
            Assert.Same(recall, Assert.Single(loaded.actions).command);
            // The interrupt command sits under the loaded scenery's index 2.
            Assert.Contains(commonDefs.commandDescs[GenericCommandDesc.generateID(loaded.getHtmlName(), 2)].Values, c => c.name == "interruptScenery");
        }

        [Fact]
        public void Velux_ElementsEditedThroughItsProperties_ReloadAfterExportWithTheirMovementCommands()
        {
            var doc = new XmlDocument();
            var velux = Create<SysGatewayVelux>(doc, 0);
            Edit(velux, "ip_address", "10.0.0.7");
            Edit(velux, "enable_reset_from_knx", true);
            // knx_reset_group shows once reset from KNX is on.
            Assert.True(TypeDescriptor.GetProperties(velux)["knx_reset_group"].IsBrowsable);
            Edit(velux, "retries", 5);
            var window = new SysGatewayVeluxElement { parent = velux, index = 3, name = "Roof window" };
            Edit(velux, "data", new Dictionary<int, SysGatewayVeluxElement> { { 3, window } });
            var objects = new System.Collections.ArrayList();
            // Both export steps run on the original before the document is copied.
            Assert.True(velux.generateCommunicationObj(velux.my_node, objects, new System.Collections.Hashtable()));
            velux.generateCommunicationObjPost(velux.my_node, objects, new System.Collections.Hashtable());

            var loaded = Reload(doc, velux);
            Assert.Equal("10.0.0.7", loaded.ip_address);
            Assert.True(loaded.enable_reset_from_knx);
            Assert.Equal(5, loaded.retries);
            Assert.Equal("Roof window", loaded.data[3].name);
            // Each element gets start, stop and set-position commands under its own index.
            var commands = commonDefs.commandDescs[GenericCommandDesc.generateID(loaded.getHtmlName(), 3)];
            // Element index 3 keys codes 1110 to 1112; the gateway's own index 0 keys 1100,
            // restart_gw.
            Assert.Equal(new[] { "start_movement", "stop_movement", "set_position" }, new[] { commands[1110].name, commands[1111].name, commands[1112].name });
            Assert.Equal("restart_gw", commonDefs.commandDescs[GenericCommandDesc.generateID(loaded.getHtmlName(), 0)][1100].name);
        }

        [Fact]
        public void Velux_ElementRemovedThroughItsProperties_LosesItsCommands()
        {
            var doc = new XmlDocument();
            var velux = Create<SysGatewayVelux>(doc, 0);
            Edit(velux, "data", new Dictionary<int, SysGatewayVeluxElement> { { 3, new SysGatewayVeluxElement { parent = velux, index = 3, name = "Roof window" } } });
            // An empty dictionary removes element 3, and with it its table entry.
            Edit(velux, "data", new Dictionary<int, SysGatewayVeluxElement>());
            Assert.False(commonDefs.commandDescs.ContainsKey(GenericCommandDesc.generateID(velux.getHtmlName(), 3)));
        }

        [Fact]
        public void ChargingStations_StationRemovedThroughItsProperties_LosesItsCommands()
        {
            var doc = new XmlDocument();
            var gateway = Create<SysGatewayChgStations>(doc, 0);
            var garage = new ChgStations.ChgStation { parent = gateway, index = 1, name = "Garage" };
            var yard = new ChgStations.ChgStation { parent = gateway, index = 2, name = "Yard" };
            Edit(gateway, "stations", new Dictionary<int, ChgStations.ChgStation> { { 1, garage }, { 2, yard } });
            // The editor hands back a new dictionary without the removed station.
            Edit(gateway, "stations", new Dictionary<int, ChgStations.ChgStation> { { 1, garage } });
            // The kept station's commands remain.
            Assert.True(commonDefs.commandDescs.ContainsKey(GenericCommandDesc.generateID(gateway.getHtmlName(), 1)));
            Assert.False(commonDefs.commandDescs.ContainsKey(GenericCommandDesc.generateID(gateway.getHtmlName(), 2)));
        }

        [Fact]
        public void Velux_LastConnectionSavedAsAFileTime_ShowsInTheGridAsItsDate()
        {
            var doc = new XmlDocument();
            var velux = Create<SysGatewayVelux>(doc, 0);
            var when = new System.DateTime(2026, 12, 13, 20, 15, 0);
            // What a connection saves.
            ((XmlElement)velux.my_node).SetAttribute("lastConnection", when.ToFileTime().ToString());

            // The grid sits on a form that is shown, so its rows exist.
            using (var form = new System.Windows.Forms.Form())
            using (var grid = new System.Windows.Forms.PropertyGrid { Parent = form, SelectedObject = Reload(doc, velux) })
            {
                form.Show();
                var root = grid.SelectedGridItem;
                while (root.Parent != null)
                    root = root.Parent;
                // LastConnection is searched among the children of the top-level items, that is,
                // inside categories.
                var row = root.GridItems.Cast<System.Windows.Forms.GridItem>().SelectMany(c => c.GridItems.Cast<System.Windows.Forms.GridItem>())
                    .First(i => i.PropertyDescriptor.Name == "LastConnection");
                // The grid under mono shows a string value as it is.
                Assert.Equal(when.ToString(), row.Value);
            }
        }

        [Fact]
        public void Velux_ConnectClickedAgainWhileConnecting_LeavesNoConnectionPollingTheGateway()
        {
            // A local gateway server with password velux123; its port is read from gateway.Port.
            using (var gateway = new Klf200GatewayStandIn.GatewayStandIn("127.0.0.1", 0, "velux123"))
            {
                var velux = Create<SysGatewayVelux>(new XmlDocument(), 0);
                velux.ip_address = "127.0.0.1";
                velux.ip_port = (ushort)gateway.Port;
                velux.password = "velux123";
                var connect = typeof(SysGatewayVelux).GetMethod("ExecuteConnection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // ExecuteConnection keeps its connection thread in this field; the test reads it
                // to join each attempt.
                var running = typeof(SysGatewayVelux).GetField("_connectionThreadInstanceToNotUse", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                connect.Invoke(velux, null);
                // The first attempt's thread, kept before the second call replaces the field.
                var first = (System.Threading.Thread)running.GetValue(velux);
                // The first attempt is logged in and waiting for the lists when the second click aborts it.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => { lock (gateway.Received) return gateway.Received.Contains(CyvoDex.Constants.Command.GW_GET_ALL_NODES_INFORMATION_REQ); }, 5000));
                // The second call lands while the first attempt is still connecting.
                connect.Invoke(velux, null);
                // Both threads are joined before the status is checked.
                first.Join();
                ((System.Threading.Thread)running.GetValue(velux)).Join();
                Assert.Equal("Connected", velux.Status);

                // Cleared under the lock on the list that the reads above also take.
                lock (gateway.Received) gateway.Received.Clear();
                // 2.5 seconds cover more than two of the once-a-second state requests, so an empty
                // list means no connection is left polling.
                System.Threading.Thread.Sleep(2500);
                // A connection left open would ask the gateway for its state every second.
                lock (gateway.Received) Assert.Empty(gateway.Received);
            }
        }

        [Fact]
        public void Velux_GroupElementSavedWithoutAGroup_ConnectsAndKeepsItWithoutAGroup()
        {
            using (var gateway = new Klf200GatewayStandIn.GatewayStandIn("127.0.0.1", 0, "velux123"))
            {
                // Group 2 with no nodes.
                gateway.Groups.Add(new Klf200GatewayStandIn.GatewayStandIn.Group { Id = 2, Name = "Ground floor", NodeIds = new byte[0] });
                var doc = new XmlDocument();
                var velux = Create<SysGatewayVelux>(doc, 0);
                velux.ip_address = "127.0.0.1";
                velux.ip_port = (ushort)gateway.Port;
                velux.password = "velux123";
                // A Group element saved with no Group set.
                var skylights = new SysGatewayVeluxElement { parent = velux, index = 0, name = "Skylights", elementType = SysGatewayVeluxElementType.Group };
                Edit(velux, "data", new Dictionary<int, SysGatewayVeluxElement> { { 0, skylights } });
                // The post step writes the element before reload.
                velux.generateCommunicationObjPost(velux.my_node, new System.Collections.ArrayList(), new System.Collections.Hashtable());
                var loaded = Reload(doc, velux);

                var connect = typeof(SysGatewayVelux).GetMethod("tryConnect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // tryConnect is reached by reflection and must return true.
                Assert.True((bool)connect.Invoke(loaded, null));
                Assert.Equal("Connected", loaded.Status);
                // Connecting does not give the element group 2.
                Assert.Null(loaded.data[0].Group);
            }
        }

        [Fact]
        public void OnomBox_ProbeModbusGatewayEditedThroughItsProperties_ReloadsWithIt()
        {
            var doc = new XmlDocument();
            var modbus = Create<SysGatewayModbus>(doc, 2);
            var onom = Create<SysOnomBox>(doc, 0);
            Edit(onom, "T1_probe_enable", true);
            Edit(onom, "T1_probe_bus", SysOnomBox.OnomAvailableBuses.Modbus);
            // The probe's gateway is the Modbus gateway at index 2.
            Edit(onom, "T1_probe_modbus_gateway", modbus);

            var loaded = Reload(doc, onom);
            loaded.searchObjByType = (type, sys) => new List<object> { modbus };
            // The gateway is resolved through the search when loading finishes.
            loaded.updateAfterSystemLoadFinished();
            Assert.Same(modbus, loaded.T1_probe_modbus_gateway);
        }

        [Fact]
        public void Ets_KnxprojConvertedThroughTheAnalyzer_ReloadsFromTheProjectWithItsFunctionsAndGroupTree()
        {
            // A new folder for the project file and its resource.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string knxproj = System.IO.Path.Combine(dir, "house.knxproj");
            // Builds a small .knxproj zip: the project information, one installation file and the
            // master file.
            using (var zip = new Ionic.Zip.ZipFile())
            {
                // The installation holds one device with two linked objects and two group
                // addresses, 2561 and 2562, in a range named Lights.
                zip.AddEntry("P-0001/project.xml", "<KNX xmlns='http://knx.org/xml/project/21'><Project><ProjectInformation Name='House'/></Project></KNX>");
                zip.AddEntry("P-0001/0.xml", @"<KNX xmlns='http://knx.org/xml/project/21'><Project Id='P-0001'><Installations><Installation Name=''>
 <Topology><Area Address='1' Name='House'><Line Address='1' Name='Main'>
  <DeviceInstance Id='P-0001-0_DI-1' Name='Switch actuator' Address='5' ProductRefId='M-0083_H-1_P-2'><ComObjectInstanceRefs>
   <ComObjectInstanceRef RefId='O-0_R-1' Text='Channel A' ChannelId='A' WriteFlag='Enabled' Links='GA-1' />
   <ComObjectInstanceRef RefId='O-1_R-2' Text='Status A' ChannelId='A' TransmitFlag='Enabled' Links='GA-2' />
  </ComObjectInstanceRefs></DeviceInstance></Line></Area></Topology>
 <GroupAddresses><GroupRanges><GroupRange Name='Lights' RangeStart='2048' RangeEnd='4095'>
  <GroupAddress Id='P-0001-0_GA-1' Address='2561' Name='Kitchen light on/off' DatapointType='DPST-1-1'/>
  <GroupAddress Id='P-0001-0_GA-2' Address='2562' Name='Kitchen light status' DatapointType='DPST-1-1'/>
 </GroupRange></GroupRanges></GroupAddresses></Installation></Installations></Project></KNX>");
                zip.AddEntry("knx_master.xml", "<KNX><Manufacturers><Manufacturer Id='M-0083' Name='Maker'/></Manufacturers></KNX>");
                zip.Save(knxproj);
            }
            // The resource picker hands a .knxproj to the converter the component registers.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysEtsComp).TypeHandle);
            // RunClassConstructor forces SysEtsComp's static setup before the callback is read;
            // the callback returns the path of the converted file.
            string knx = EtsResource.ConvertKnxprojCallback(knxproj);
            // Stored as resource 0 in the project folder, which csv_filename_res names below.
            System.IO.File.Copy(knx, System.IO.Path.Combine(dir, "res0.knx"));

            var doc = new XmlDocument();
            var ets = Create<SysEtsComp>(doc, 0);
            Edit(ets, "SecondaryInterfacesEnabled", true);
            ets.my_node.SetAttribute("csv_filename", "house.knx");
            ets.my_node.SetAttribute("csv_filename_res", "0");
            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            // The program hands each component the project folder with its delegates, before init.
            var loaded = new SysEtsComp { propEditorRefresh = () => { }, project_dir = dir };
            // The folder is given both as project_dir and to init.
            loaded.init(copy.DocumentElement.SelectSingleNode(ets.my_node.Name), dir);

            Assert.True(loaded.SecondaryInterfacesEnabled);
            // The only resource used is res0.knx.
            Assert.Equal(new object[] { "res0.knx" }, loaded.getUsedResources().ToArray());
            // 2561 in three-level form is 1/2/1: 1 × 2048 + 2 × 256 + 1.
            Assert.Contains(loaded.AnalyzedFunctions, f => f.GroupAddresses.Values.Any(g => g.Any(a => a.Address == "1/2/1")));
            // The group ranges and addresses become the ETS tree the group pickers show.
            var lights = commonDefs.ets_node.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<System.Windows.Forms.TreeNode>())).First(n => n.Text.Contains("Lights"));
            // The Lights node has the two group addresses as children.
            Assert.Equal(2, lights.Nodes.Count);
        }

        [Fact]
        public void AccessControl_RemoteAreaAndCheckerEditedThroughItsProperties_ReloadResolvedAndPublishTheSendCodeCommand()
        {
            var doc = new XmlDocument();
            var ac = Create<SysAccessControl>(doc, 1);
            Edit(ac, "code_length", 6);
            var domain = new SysAccessControlRemoteDomain { index = 2, name = "Annex", IP = "127.0.0.1", parent = ac };
            // A remote domain with one area, Lab, at key 5.
            domain.areas = new Dictionary<int, SysAccessControlRemoteArea> { { 5, new SysAccessControlRemoteArea { index = 5, name = "Lab" } } };
            Edit(ac, "remotes", new Dictionary<int, SysAccessControlRemoteDomain> { { 2, domain } });
            var area = new SysAccessControlArea { parent = ac, index = 0, name = "Door" };
            area.is_remote = true;
            area.remote_domain = domain;
            // The local area points at the remote domain and at its area object.
            area.remote_area = domain.areas[5];
            Edit(ac, "areas", new Dictionary<int, SysAccessControlArea> { { 0, area } });
            Edit(ac, "checkers", new Dictionary<int, SysAccessControlChecker> { { 3, new SysAccessControlChecker { parent = ac, index = 3, name = "Gate" } } });

            // Each reader gets a sendCode command under the access control's "|Checkers" key.
            var cmd = GenericCommandDesc.getCommandFromSystem(GenericCommandDesc.generateID(ac.getHtmlName() + "@1|Checkers", 3), (int)CommissioningServer.Commands.COMMAND_TYPE.CHECK_CODE);
            // The description begins with the checker's name.
            Assert.StartsWith("Gate-", cmd._description);

            var loaded = Reload(doc, ac);
            Assert.Equal(6, loaded.code_length);
            Assert.Equal("127.0.0.1", loaded.remotes[2].IP);
            Assert.Equal("Lab", loaded.areas[0].remote_area.name);
            // After reload remote_domain is the reloaded remotes entry itself.
            Assert.Same(loaded.remotes[2], loaded.areas[0].remote_domain);
            Assert.Equal("Gate", loaded.checkers[3].name);
        }

        [Fact]
        public void AccessControl_WrongCodeLimitAndVariableValueServiceGroup_SurviveReload()
        {
            var doc = new XmlDocument();
            var ac = Create<SysAccessControl>(doc, 1);
            Edit(ac, "guard_wrong_codes", true);
            Edit(ac, "num_of_wrong_codes", 8);
            var service = new SysAccessControlWalletService { parent = ac, index = 0, name = "Bar" };
            service.technology = SysAccessControlWalletService.SysAccessControlWalletServiceType.one_shot_variable_value;
            // A one-shot variable-value service measured on group 4/0/1.
            service.measure_knx_group = new KnxReadGroup(true, "4/0/1");
            Edit(ac, "wlt_services", new Dictionary<int, SysAccessControlWalletService> { { 0, service } });

            var loaded = Reload(doc, ac);
            Assert.Equal(8, loaded.num_of_wrong_codes);
            Assert.Equal("4/0/1", loaded.wlt_services[0].measure_knx_group.ToString());
        }

        [Fact]
        public void LinearComb_WeightSavedUnderACommaCulture_ReloadsUnderADotCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // The save runs under it-IT's decimal comma.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
                var doc = new XmlDocument();
                var comb = Create<SysLinearComb>(doc, 1);
                Edit(comb, "addends", new List<SysAddend> { new SysAddend { name = "Kitchen", weight = 1.5 } });

                // The reload runs under en-US's decimal point; 1.5 must come back as 1.5.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                Assert.Equal(1.5, Reload(doc, comb).addends[0].weight);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void IpVideoServer_EditedThroughItsProperties_ReloadsAndPublishesItsFourNumericCommands()
        {
            var doc = new XmlDocument();
            var video = Create<SysIPVideo9100>(doc, 2);
            Edit(video, "host", "10.0.0.9");
            Edit(video, "port", 8080);
            Edit(video, "name", "Cameras");
            // Registers the commands again after the edits.
            video.generateCommandDescs();

            var loaded = Reload(doc, video);
            Assert.Equal("10.0.0.9", loaded.host);
            Assert.Equal(8080, loaded.port);
            var commands = commonDefs.commandDescs[GenericCommandDesc.generateID(video.getHtmlName(), 2)];
            // Exactly the four keys 850 to 853.
            Assert.Equal(new[] { 850, 851, 852, 853 }, commands.Keys.OrderBy(k => k).ToArray());
            Assert.StartsWith("Cameras-", commands[852]._description);
        }

        [Fact]
        public void MatrixAudio_ModelChosenThroughItsProperties_ReloadsWithItsPortAndOnlyThatModelsCommands()
        {
            var doc = new XmlDocument();
            var matrix = Create<SysMatrixAudio>(doc, 4);
            Edit(matrix, "device", SysMatrixAudioDevice.EclerMIMO1616);
            // Choosing the model sets tcp_port to 5800.
            Assert.Equal(5800, matrix.tcp_port);
            var id = GenericCommandDesc.generateID(matrix.getHtmlName(), 4);
            Assert.True(commonDefs.commandDescs[id].ContainsKey(710));
            // Every command declares as many parameters as it names, mute and loudness included.
            Assert.All(commonDefs.commandDescs[id].Values, c => Assert.Equal(c.param_description?.Count ?? 0, c.num_parametri));
            Edit(matrix, "device", SysMatrixAudioDevice.TutondoMTx816);
            // Same check after switching to another model.
            Assert.All(commonDefs.commandDescs[id].Values, c => Assert.Equal(c.param_description?.Count ?? 0, c.num_parametri));

            Edit(matrix, "device", SysMatrixAudioDevice.KramerVS);
            Assert.Equal(SysMatrixAudioDevice.KramerVS, Reload(doc, matrix).device);
            // Holds if the id is gone altogether or no longer has key 710.
            Assert.False(commonDefs.commandDescs.ContainsKey(id) && commonDefs.commandDescs[id].ContainsKey(710));
        }

        [Fact]
        public void MatrixAudio_ModelChosenThroughItsProperties_ReloadsWithThatModelsPort()
        {
            var doc = new XmlDocument();
            var matrix = Create<SysMatrixAudio>(doc, 4);
            Edit(matrix, "device", SysMatrixAudioDevice.AudacM2);

            // AudacM2 sets port 5001, and the reload keeps it.
            Assert.Equal(5001, Reload(doc, matrix).tcp_port);
        }

        [Fact]
        public void HotelManager_ServerPassOverTwoRooms_WritesTheLightsOfBothWithTheirSwitchAndDimmerGroups()
        {
            var doc = new XmlDocument();
            var hotel = Create<SysHotelManager>(doc, 1);
            // Light n gets switch group 1/1/n and value group 1/2/n.
            SysHotelManagerLight Light(int index) => new SysHotelManagerLight { index = index, on_off_group = new KnxWriteGroup(true, "1/1/" + index), value_set_group = new KnxWriteGroup(true, "1/2/" + index) };
            hotel.Rooms = new List<SysHotelManagerRoom>
            {
                new SysHotelManagerRoom { index = 101, lights = new List<SysHotelManagerLight> { Light(1) } },
                new SysHotelManagerRoom { index = 102, lights = new List<SysHotelManagerLight> { Light(2) } },
            };

            // The post step gathers the lights of all rooms into the Lights element.
            hotel.generateCommunicationObjPost(hotel.my_node, new System.Collections.ArrayList(), new System.Collections.Hashtable());

            XmlNodeList written = hotel.my_node["Lights"].ChildNodes;
            // Two lights, one for each room.
            Assert.Equal(2, written.Count);
            var loaded = new SysHotelManagerLight();
            // written[1] is room 102's light, so both of its groups end in 2.
            loaded.init(written[1]);
            Assert.Equal("1/1/2", loaded.on_off_group.ToString());
            Assert.Equal("1/2/2", loaded.value_set_group.ToString());
        }

        [Fact]
        public void IrTransmitter_CommandOf177Entries_IsPackedTwoEntriesPerByte()
        {
            // A TIMING part and a COMMAND part joined by "&&", the command listing 49 a total of
            // 177 times.
            string source = "TIMING|0|0|38|0|||0&&COMMAND|" + string.Join("|", Enumerable.Repeat("49", 177));

            var command = new SysIRTrans.IRTrans_Command_Data(source);

            // The packed data is 90 bytes long, with 1 at index 88.
            Assert.Equal(90, command.data.Length);
            Assert.Equal(1, command.data[88]);
        }

        [Fact]
        public void SunTimes_MuslimCalendarChosenThroughItsProperties_ReloadsWithActionsOnThatCalendarsEvents()
        {
            var doc = new XmlDocument();
            var sun = Create<SysSunTimes>(doc, 1);
            Edit(sun, "enable_rel_cal", true);
            Edit(sun, "cal_type", SysRelCalendarType.Muslim);
            var actions = doc.CreateElement("cal_actions");
            var action = doc.CreateElement("cal_action");
            action.SetAttribute("label", "Dawn");
            actions.AppendChild(action);
            // A cal_action with a label but no event.
            sun.my_node.AppendChild(actions);

            var loaded = Reload(doc, sun);
            Assert.True(loaded.enable_rel_cal);
            Assert.Equal(SysRelCalendarType.Muslim, loaded.cal_type);
            // An action saved without its event starts on the first event of the chosen calendar.
            Assert.Equal("Dawn", loaded.cal_actions.Single().name);
            // sunevent comes back as Imsak.
            Assert.Equal(SysRelCalendarEvents.Imsak, loaded.cal_actions.Single().sunevent);
        }

        [Fact]
        public void TesterChecker_TestsEditedThroughItsProperties_ReloadWithTheirTargets()
        {
            var doc = new XmlDocument();
            var checker = Create<SysTesterChecker>(doc, 6);
            var test = new SysTesterTest { name = "Router", test_type = SysTesterTest.SysTesterTestType.testTCPport, target_ip = "10.0.0.1", target_port = 443 };
            Edit(checker, "tests", new List<SysTesterTest> { test });

            var loaded = Reload(doc, checker).tests.Single();
            Assert.Equal("Router", loaded.name);
            Assert.Equal(SysTesterTest.SysTesterTestType.testTCPport, loaded.test_type);
            Assert.Equal("10.0.0.1", loaded.target_ip);
            Assert.Equal(443, loaded.target_port);
        }

        [Fact]
        public void LogManager_CategoriesEditedThroughItsProperties_ReloadUnderTheManagerAndPublishTheFourOpenLogCommands()
        {
            var doc = new XmlDocument();
            var log = Create<SysLogManager>(doc, 4);
            Edit(log, "name", "Log");
            // log_cloud_events off; log_security_events is not edited and reloads true.
            Edit(log, "log_cloud_events", false);
            var alarms = new SysLogCategory { parent = log, index = 2, name = "Alarms", priority = SysLogCategoryPriority.High };
            Edit(log, "categories", new Dictionary<int, SysLogCategory> { { 2, alarms } });

            var loaded = Reload(doc, log);
            Assert.False(loaded.log_cloud_events);
            Assert.True(loaded.log_security_events);
            Assert.Equal("Alarms", loaded.categories[2].name);
            Assert.Equal(SysLogCategoryPriority.High, loaded.categories[2].priority);
            // parent is restored to the reloaded manager.
            Assert.Same(loaded, loaded.categories[2].parent);

            var commands = commonDefs.commandDescs[GenericCommandDesc.generateID(log.getHtmlName(), 4)];
            // Four commands, all described with the edited name.
            Assert.Equal(4, commands.Count);
            Assert.All(commands.Values, c => Assert.StartsWith("Log-", c._description));
        }

        [Fact]
        public void LogicFilter_DelayEditedThroughItsProperties_ShowsItsTimebaseAndReloads()
        {
            var doc = new XmlDocument();
            var filter = Create<SysLogicFilter>(doc, 4);
            // delay_timebase stays hidden until delay_type is use_always.
            Assert.False(TypeDescriptor.GetProperties(filter)["delay_timebase"].IsBrowsable);
            Edit(filter, "delay_type", SysLogicFilterDelayType.use_always);
            Assert.True(TypeDescriptor.GetProperties(filter)["delay_timebase"].IsBrowsable);
            Edit(filter, "delay_timebase", SysLogicFilterTimebaseType.min);
            // delay_factor is unsigned, hence 3u.
            Edit(filter, "delay_factor", 3u);

            var loaded = Reload(doc, filter);
            Assert.Equal(SysLogicFilterDelayType.use_always, loaded.delay_type);
            Assert.Equal(SysLogicFilterTimebaseType.min, loaded.delay_timebase);
            Assert.Equal(3u, loaded.delay_factor);
        }

        [Fact]
        public void LogicMatrix_DefaultInputChosenThroughItsConverter_ReloadsResolvedByControlValue()
        {
            var doc = new XmlDocument();
            var matrix = Create<SysLogicMatrix>(doc, 6);
            Edit(matrix, "inputs", new List<SysLogicMatrixInput> { new SysLogicMatrixInput { name = "Day", control_value = 1 }, new SysLogicMatrixInput { name = "Night", control_value = 2 } });

            var converter = TypeDescriptor.GetProperties(matrix)["default_input_obj"].Converter;
            var context = new GridContext(matrix);
            // The choices start with null, for no default, followed by the inputs in order.
            Assert.Equal(new object[] { null, matrix.inputs[0], matrix.inputs[1] }, converter.GetStandardValues(context).Cast<object>());
            Edit(matrix, "default_input_obj", converter.ConvertFrom(context, null, "Night"));

            var loaded = Reload(doc, matrix);
            Assert.Equal("Night", loaded.default_input_obj.name);
            // The reloaded default is the reloaded input object, not a copy.
            Assert.Same(loaded.inputs[1], loaded.default_input_obj);
        }

        [Fact]
        public void GotCourt_GatewayAndAreaChosenThroughTheirConverters_ReloadResolvedFromTheAccessControl()
        {
            var doc = new XmlDocument();
            var ac = Create<SysAccessControl>(doc, 1);
            // The area at key 1 has index 7; the converter finds it by its name, "Court 1".
            Edit(ac, "areas", new Dictionary<int, SysAccessControlArea> { { 0, new SysAccessControlArea { parent = ac, index = 0, name = "Hall" } }, { 1, new SysAccessControlArea { parent = ac, index = 7, name = "Court 1" } } });
            var court = Create<SysGatewayGotCourt>(doc, 2);
            // The search answers only for SysAccessControl.
            d_searchObjByType search = (type, sys) => type == typeof(SysAccessControl) ? new List<object> { ac } : new List<object>();
            court.searchObjByType = search;

            var gateways = TypeDescriptor.GetProperties(court)["access_control_gateway"].Converter;
            // ConvertFrom takes the access control's name.
            Edit(court, "access_control_gateway", gateways.ConvertFrom(new GridContext(court), null, ac.name));
            var field = new SysGatewayGotCourtField { parent = court, index = 3, name = "Center", id = "c-3" };
            var areas = TypeDescriptor.GetProperties(field)["access_control_area"].Converter;
            field.access_control_area = (SysAccessControlArea)areas.ConvertFrom(new GridContext(field), null, "Court 1");
            Edit(court, "courts", new Dictionary<int, SysGatewayGotCourtField> { { 3, field } });

            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            // searchObjByType is set before init and updateAfterSystemLoadFinished is not called,
            // so init itself resolves the gateway and the area.
            var loaded = new SysGatewayGotCourt { propEditorRefresh = () => { }, searchObjByType = search };
            loaded.init(copy.DocumentElement.SelectSingleNode(court.my_node.Name), "");
            Assert.Same(ac, loaded.access_control_gateway);
            Assert.Equal("c-3", loaded.courts[3].id);
            Assert.Same(ac.areas[1], loaded.courts[3].access_control_area);
        }

        [Fact]
        public void HomeTheater_DenonChosenThroughItsProperties_ReloadsAndPublishesItsStatusesAndCommandsByTheirIds()
        {
            var doc = new XmlDocument();
            var avr = Create<SysHomeTheater>(doc, 8);
            Edit(avr, "name", "Cinema");
            Edit(avr, "device", SysHomeTheaterDevice.DenonAVR);
            Edit(avr, "host", "127.0.0.1");
            Edit(avr, "tcp_port", 23);

            var loaded = Reload(doc, avr);
            Assert.Equal(SysHomeTheaterDevice.DenonAVR, loaded.device);
            Assert.Equal("127.0.0.1", loaded.host);
            Assert.Equal(23, loaded.tcp_port);

            var id = GenericCommandDesc.generateID(avr.getHtmlName(), 8);
            // Commands and statuses are keyed by their SysHomeTheaterCommandIds values.
            Assert.Equal("setMuteState", commonDefs.commandDescs[id][(int)SysHomeTheaterCommandIds.SET_MUTE_STATE].name);
            Assert.Equal("getVolume", commonDefs.statusDescs[id][(int)SysHomeTheaterCommandIds.GET_VOLUME].name);
        }

        [Fact]
        public void Belridor_ProcessorEditedThroughItsProperties_ReloadsAndPublishesItsKeypadCommandsByTheirIds()
        {
            var doc = new XmlDocument();
            var belridor = Create<SysBelridorComp>(doc, 9);
            Edit(belridor, "name", "Main");
            Edit(belridor, "ip_address", "127.0.0.1");
            Edit(belridor, "username", "installer");

            var loaded = Reload(doc, belridor);
            // belridor_type is not edited and reloads as Belridor_Homeworks.
            Assert.Equal(SysBelridorComp.BelridorType.Belridor_Homeworks, loaded.belridor_type);
            Assert.Equal("127.0.0.1", loaded.ip_address);
            Assert.Equal("installer", loaded.username);

            var commands = commonDefs.commandDescs[GenericCommandDesc.generateID(belridor.getHtmlName(), 9)];
            Assert.Equal("KeypadButtonPress", commands[(int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_KEYPADBUTTONPRESS].name);
            Assert.Equal("KeypadButtonRelease", commands[(int)SysBelridorCompEvents.SLUTRONCOMP_EVENT_KEYPADBUTTONRELEASE].name);
        }

        [Fact]
        public void SecurityPanel_TransportChosenForItsModel_IsKeptOnReloadAndFollowsAModelChange()
        {
            var doc = new XmlDocument();
            var panel = Create<SysSecDevice>(doc, 4);
            // Elmo takes either transport and defaults to TCP/IP.
            Edit(panel, "dev_type", SysSecDevType.Elmo);
            // RS232 chosen for Elmo.
            Edit(panel, "comm", SysSecCommType.RS232);

            var loaded = Reload(doc, panel);
            Assert.Equal(SysSecCommType.RS232, loaded.comm);

            // A serial-only model saves the RS232 it forces, so a TCP/IP choice does not come back.
            Edit(loaded, "comm", SysSecCommType.TCP_IP);
            // The model change comes after the TCP/IP choice.
            Edit(loaded, "dev_type", SysSecDevType.BentelKyo8);
            // The comm attribute holds RS232's numeric enum value as text.
            Assert.Equal(((int)SysSecCommType.RS232).ToString(), ((XmlElement)loaded.my_node).GetAttribute("comm"));
        }

        [Fact]
        public void DeployDevicesAndReportValues_SavedAndReloaded_KeepTheirTypeAndFactor()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<System label=\"x\" index=\"0\"/>");
            var sys = new SysComp();
            sys.init(doc.DocumentElement, "");
            // One server-client device.
            Edit(sys, "deploy_devices", new List<SysProvisioningDevice> { new SysProvisioningDevice("Server", SysProvisioningType.SERVERCLIENT, "S-1", "10.0.0.2", null) });
            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            var loaded = new SysComp();
            loaded.init(copy.DocumentElement, "");
            Assert.Equal(SysProvisioningType.SERVERCLIENT, Assert.Single(loaded.deploy_devices).device_type);

            // A factor saved under a decimal-comma culture reads back the same under a decimal-point one.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                var value = new SysReportValue { name = "Meter", conversion_factor = 0.5, unit_of_measure = "kWh" };
                var element = doc.CreateElement("LogValue");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
                // updateNode writes under it-IT and takes the element by ref.
                value.updateNode(ref element);
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                var read = new SysReportValue();
                read.init(element);
                // Read back under en-US, the factor is 0.5.
                Assert.Equal(0.5, read.conversion_factor);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ChronoTermo_OnlyTheWinterIntervalEdited_ReloadsWithTheMaximumOfThatInterval()
        {
            var doc = new XmlDocument();
            var chrono = Create<SysChronoTermo>(doc, 1);
            Edit(chrono, "winter_interval", 8);
            // Only winter_interval is set to 8, and the reload gives a winter_max_temp of 22.
            Assert.Equal(22, Reload(doc, chrono).winter_max_temp);
        }

        [Fact]
        public void GenericGateway_UnsignedByteRule_GetsAnUnsignedByteObject()
        {
            var doc = new XmlDocument();
            var gateway = Create<SysGenericGw>(doc, 0);
            var rule = new SysGenericGwFromKnx { parent = gateway, KNX_group = new KnxReadGroup(true, "1/2/3"), teleType = SysGenericGwFromKnxType.UInt_1byte };
            Edit(gateway, "fromKnx", new List<SysGenericGwFromKnx> { rule });
            var ets = new System.Collections.Hashtable();
            Assert.True(gateway.generateCommunicationObj(gateway.my_node, new System.Collections.ArrayList(), ets));
            // ets is keyed by the group's RawAddress; UInt_1byte gives ByteUnsigned.
            Assert.Equal(KNXTelegramType.ByteUnsigned, ((KNXObject)ets[rule.KNX_group.groups[0].RawAddress]).type);
        }

        [Fact]
        public void KnxVariables_SearchedByGroup_ListTheVariableThatUsesIt()
        {
            var doc = new XmlDocument();
            var variables = Create<SysKNXVariables>(doc, 0);
            Edit(variables, "variables", new List<SysKNXVariable> { new SysKNXVariable { name = "Level", KNX_group = new KnxWriteGroup(true, "1/2/3") } });
            Assert.True(variables.HasKNXGroup("1/2/3"));
            // CollObjPtr holds what the last search found: the Level variable alone.
            Assert.Equal("Level", Assert.Single(variables.CollObjPtr.PointersCollection).PointerLabel);
            Assert.False(variables.HasKNXGroup("1/2/4"));
            // A logic block, which lists no group, is passed over by the same search.
            Assert.False(Create<SysLogicComb>(doc, 1).HasKNXGroup("1/2/3"));
        }
    }
}
