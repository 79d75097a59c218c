/*
 * Holds the shared widget-test harness and the general widget cases. Wire gives a component the
 * program's callbacks: it records each preview call in sent and answers system searches from the
 * system list. Place builds a Function/Page document and puts a widget on the page, and Edit sets
 * a property through its descriptor as the property grid does. Reload serializes the document to
 * text and loads a new widget from its element, so only what was written to XML survives. xUnit
 * creates a new class instance for each test, so sent and system start empty, while static state
 * such as commonDefs carries over between tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using sysComponents;
using UIComponents.UIGroups;
using Xunit;

namespace UIComponents.Tests
{
    public partial class WidgetTests
    {
        /// <summary>
        /// Preview calls in order, each stored as guid, attribute and value strings.
        /// </summary>
        readonly List<Tuple<string, string, string>> sent = new List<Tuple<string, string, string>>();
        /// <summary>
        /// Objects that the system search callback answers from; tests add controllers and centrals
        /// here.
        /// </summary>
        readonly List<object> system = new List<object>();

        // Hands the component the program's callbacks: the preview calls are recorded, the system
        // search answers from the test's list.
        void Wire(GenericComponent component)
        {
            // The first callback records the preview call. The search callback returns every
            // listed object that is an instance of the requested type, ignoring its second
            // argument. The font-lookup callback reports failure with null outputs.
            component.initWithDelegate(
                (guid, attribute, value) => sent.Add(Tuple.Create(guid, attribute, value)),
                (f, p, attribute, value) => { },
                (f, p, attribute, value) => { },
                () => { },
                (string name, ref int index) => true,
                (ref FontSelected selected) => true,
                (int index, out string family, out string style, out string file) => { family = style = file = null; return false; },
                index => false,
                () => false,
                (type, sys) => system.FindAll(o => type.IsInstanceOfType(o)),
                sys => new List<GenericCommandDesc>(),
                sys => new List<GenericStatusDesc>(),
                "");
        }

        static XmlElement NewPage(XmlDocument doc)
        {
            // A document takes only one root element, so each call needs its own XmlDocument; a
            // second call on the same document makes AppendChild throw InvalidOperationException.
            XmlElement function = doc.CreateElement("Function");
            function.SetAttribute("index", "0");
            XmlElement page = doc.CreateElement("Page");
            page.SetAttribute("index", "0");
            doc.AppendChild(function);
            function.AppendChild(page);
            return page;
        }

        // Places the widget on a new page of a function, the way the program adds one.
        T Place<T>(XmlDocument doc) where T : UIflashObj, new()
        {
            XmlElement page = NewPage(doc);
            var widget = new T();
            Wire(widget);
            // initWithPage must succeed for the widget to have a node.
            Assert.True(widget.initWithPage(page, 1, 0));
            // The widget's node is attached under the page, so the node is part of the document
            // text that Reload reads.
            page.AppendChild(widget.my_node);
            return widget;
        }

        // Saves the document and loads the widget again from its element.
        T Reload<T>(XmlDocument doc, T widget) where T : UIflashObj, new()
        {
            var copy = new XmlDocument();
            // Round-tripping through text drops all in-memory state, so the new widget sees only
            // what was written.
            copy.LoadXml(doc.OuterXml);
            var loaded = new T();
            Wire(loaded);
            // The XPath finds the first element in the document with the widget's element name, so
            // the document should hold one widget of that kind.
            loaded.init(copy.SelectSingleNode("//" + widget.my_node.Name), 0, 0);
            return loaded;
        }

        // Sets a property the way the property grid does.
        static void Edit(object component, string property, object value)
        {
            // Goes through the property descriptor so the setter runs as it does from the grid; an
            // unknown property name makes the indexer return null and this line throw
            // NullReferenceException.
            TypeDescriptor.GetProperties(component)[property].SetValue(component, value);
        }

        [Fact]
        public void EachWidgetType_HasItsOwnElementName()
        {
            // Every exported concrete widget marked with UIComponentPriority, each built through
            // its parameterless constructor.
            var names = typeof(UIflashObj).Assembly.GetExportedTypes()
                .Where(t => t.IsSubclassOf(typeof(UIflashObj)) && !t.IsAbstract && t.IsDefined(typeof(UIComponentPriority), false))
                .Select(t => ((UIflashObj)Activator.CreateInstance(t)).getHtmlName()).ToList();
            Assert.All(names, name => Assert.False(string.IsNullOrEmpty(name)));
            // Equal counts before and after Distinct mean no two widget types share an element
            // name.
            Assert.Equal(names.Count, names.Distinct().Count());
        }

        [Fact]
        public void EveryWidget_PlacedOnAPage_ShowsInThePropertyGrid()
        {
            foreach (Type type in typeof(UIflashObj).Assembly.GetExportedTypes()
                .Where(t => t.IsSubclassOf(typeof(UIflashObj)) && !t.IsAbstract && t.IsDefined(typeof(UIComponentPriority), false)))
            {
                var doc = new XmlDocument();
                XmlElement page = NewPage(doc);
                var widget = (UIflashObj)Activator.CreateInstance(type);
                Wire(widget);
                // The type name labels the assert, so a failure names the widget that could not be
                // placed.
                Assert.True(widget.initWithPage(page, 1, 0), type.Name);
                page.AppendChild(widget.my_node);
                using (var form = new Form())
                {
                    var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = widget };
                    form.Controls.Add(grid);
                    form.Show();
                    // Pumps messages so the grid builds its rows; a selected grid item means it
                    // built them without failing.
                    Application.DoEvents();
                    Assert.NotNull(grid.SelectedGridItem);
                }
            }
        }

        [Fact]
        public void Text_ClampsItsFontSize_AndReloads()
        {
            var doc = new XmlDocument();
            var text = Place<UIScritta>(doc);
            // 1500 is above the limit, so the stored size and the preview message are both 1000.
            Edit(text, "font_size", 1500);
            Edit(text, "multiline", true);

            var loaded = Reload(doc, text);
            Assert.Equal(1000, loaded.font_size);
            Assert.True(loaded.multiline);
            Assert.Contains(sent, s => s.Item2 == "fontSize" && s.Item3 == "1000");
        }

        [Fact]
        public void PastedWidget_GetsItsOwnGuidLabelAndOffset_AndKeepsItsProperties()
        {
            var doc = new XmlDocument();
            var text = Place<UIScritta>(doc);
            Edit(text, "font_size", 40);
            var page = (XmlElement)text.my_node.ParentNode;

            // The program pastes with these named arguments.
            var pasted = new UIScritta();
            Wire(pasted);
            // Places the copy at index 2 on the same page from the original's element, with both
            // flags set.
            Assert.True(pasted.initWithPageCopy(elementToInsertTo: (XmlElement)page.ParentNode, parentPageNode: page, 2, 1,
                XmlNode: (XmlElement)text.my_node, true, true));

            Assert.NotEqual(text.guid, pasted.guid);
            Assert.NotEqual(text._name, pasted._name);
            // The copy gets its own guid and name, sits at posX 25, and keeps the font size 40 set
            // on the original.
            Assert.Equal("25", ((XmlElement)pasted.my_node).GetAttribute("posX"));
            Assert.Equal(40, pasted.font_size);
        }

        [Fact]
        public void Blinds_KeepTheirMoveGroupAgainstNull_AndReload()
        {
            var doc = new XmlDocument();
            var blinds = Place<UIBlinds>(doc);
            Edit(blinds, "move_group", new KnxWriteGroup("2/0/7"));
            // Setting null after a real group leaves 2/0/7 in place, as the reload shows.
            Edit(blinds, "move_group", null);

            Assert.Equal("2/0/7", Reload(doc, blinds).move_group.ToString());
        }

        [Fact]
        public void Page_ClampsItsBackgroundOpacity_AndReloadsItsBackground()
        {
            var doc = new XmlDocument();
            XmlElement function = doc.CreateElement("Function");
            function.SetAttribute("index", "0");
            doc.AppendChild(function);
            var page = new Pagina_class();
            Wire(page);
            // A page is built from its function element and added under it, as Place does for
            // widgets.
            Assert.True(page.initWithFunction(function, 0));
            function.AppendChild(page.my_node);

            Edit(page, "BackgroundImageSelected", BackgroundSelected.FromImage(BackGroundImageSelected.gradient_2));
            // 150 is above the range, so the reloaded opacity is 100.
            Edit(page, "BackgroundImageOpacity", 150);

            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            var loaded = new Pagina_class();
            Wire(loaded);
            loaded.init(copy.SelectSingleNode("//Page"), 0);
            Assert.Equal(100, loaded.BackgroundImageOpacity);
            Assert.Equal(BackGroundImageSelected.gradient_2, loaded.BackgroundImageSelected.BackGroundImageSelected);
        }

        [Fact]
        public void ClimateZone_KeepsMinBelowMax_AndAtLeastTwoModes()
        {
            var doc = new XmlDocument();
            var zone = Place<UIComfortCDZ>(doc);
            // Raises the maximum first; the sequence ends with min 16 and max 30, which both
            // survive the reload.
            Edit(zone, "max_temp", 30);
            Edit(zone, "min_temp", 30);
            Edit(zone, "min_temp", 16);
            // Only one of the four modes is selected, yet the element and the preview both get
            // h,c, so two modes are kept.
            Edit(zone, "Modes", new[] { false, false, true, false });

            var loaded = Reload(doc, zone);
            Assert.Equal(16, loaded.min_temp);
            Assert.Equal(30, loaded.max_temp);
            Assert.Equal("h,c", ((XmlElement)zone.my_node).GetAttribute("modes"));
            Assert.Contains(sent, s => s.Item2 == "modeSupport" && s.Item3 == "h,c");
        }

        [Fact]
        public void Camera_ModelSetsItsStreamPathAndPort_AndReloads()
        {
            var doc = new XmlDocument();
            var camera = Place<UICamera>(doc);
            // Choosing this model also sets the stream path, port 554 and RTSP, and all three
            // survive the reload.
            Edit(camera, "model", UICameraModel.Axis_H264);

            var loaded = Reload(doc, camera);
            Assert.Equal(UICameraModel.Axis_H264, loaded.model);
            Assert.Equal("axis-media/media.amp?videocodec=h264", loaded.path_to_img);
            Assert.Equal(554u, loaded.locport);
            Assert.True(loaded.use_rtsp);
        }

        [Fact]
        public void GenericButton_TakesAPercentageStatusForPressed_AndRefusesAText()
        {
            var doc = new XmlDocument();
            var button = Place<UIGenericButton>(doc);
            // A percentage status, accepted for pressed; the String status on the next line is
            // refused.
            var level = new GenericStatusDesc("Level", "", GenericStatusDesc.GenericStatusDescType.U_CHAR_PERCENTAGE, 0, null, "dimmer", 1, null, 2, null);
            var text = new GenericStatusDesc("Text", "", GenericStatusDesc.GenericStatusDescType.String, 0, null, "label", 1, null, 3, null);
            // The refusal shows a message box; the timer answers it.
            using (var answer = new Timer { Interval = 100 })
            {
                // A Forms timer fires only while messages are pumped. The refusal's modal message
                // box pumps them, so each tick closes any open form whose type is named
                // MessageBoxForm, letting the setter return.
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
                answer.Start();
                button.status_for_pressed = level;
                button.status_for_pressed = text;
            }

            // After the refusal the element still holds the percentage status's id.
            Assert.Equal(level.id, ((XmlElement)button.my_node).GetAttribute("status_id_for_pressed"));
        }

        [Fact]
        public void FeedbackState_TextEditedOnItsEditorCopy_LeavesTheStatesExtraText()
        {
            var doc = new XmlDocument();
            // The states come from a reload, so the state is built from saved XML.
            UIGenericFeedbackState state = Reload(doc, Place<UIGenericFeedback>(doc)).states[0];
            string before = state.ExtraText.GetExtraText();

            // Text changed on a clone leaves the original's extra text as it was.
            state.Clone().text = "Open";

            Assert.Equal(before, state.ExtraText.GetExtraText());
        }

        [Fact]
        public void TestConverter_NamesATestBeforeTheGridAsksForTheList()
        {
            var test = new SysTesterTest { name = "Door", index = 0 };
            // A null context is enough for the converter to return the test's name.
            Assert.Equal("Door", new UITestConverter().ConvertTo(null, null, test, typeof(string)));
        }

        [Fact]
        public void IntercomButton_HidingItsPanelResetsTheScale_AndReloads()
        {
            var doc = new XmlDocument();
            var button = Place<UICitofonoButton>(doc);
            Edit(button, "caller_id", "905");
            Edit(button, "Scala", 50);
            // Hiding the panel resets the scale from 50 to 100, as the reload shows.
            Edit(button, "show_ui", false);

            var loaded = Reload(doc, button);
            Assert.Equal("905", loaded.caller_id);
            Assert.False(loaded.show_ui);
            Assert.Equal(100, loaded.Scala);
        }

        // Adds a component to the system the way the system tree creates one; the program sets up
        // the system's command and status lists before it loads components.
        T AddSystemComponent<T>(int index) where T : SysGenericObj, new()
        {
            // commonDefs is static and survives across tests, so both lists are created only the
            // first time.
            if (commonDefs.commandDescs == null)
            {
                commonDefs.commandDescs = new Utils.OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
                commonDefs.statusDescs = new Utils.OrderedDictionary<string, Dictionary<int, GenericStatusDesc>>();
            }
            var component = new T { propEditorRefresh = () => { } };
            // Initialized on a detached system element at the given index, then listed so that
            // system searches find it.
            Assert.True(component.initWithContainer(new XmlDocument().CreateElement("system"), index, ""));
            system.Add(component);
            return component;
        }

        [Fact]
        public void SceneButton_FindsItsSceneByIndexOnReload()
        {
            // Two scenes, index 1 and 2; the reload must resolve index 2 back to the same hall
            // object, not the first scene.
            AddSystemComponent<SysScenery>(1);
            var hall = AddSystemComponent<SysScenery>(2);
            var doc = new XmlDocument();
            var button = Place<UIScenery>(doc);
            Edit(button, "scenery", hall);

            Assert.Same(hall, Reload(doc, button).scenery);
        }

        [Fact]
        public void AlarmKeypad_ExportsItsCentralsObjectAndPartitions()
        {
            // The keypad reads only the central's index, objects and partitions.
            var central = new SysSecDevice { _index = 1 };
            system.Add(central);
            central._main_comm_object = new CommunicationObject { _index = 7 };
            // Partition 2 names central 2, yet both partitions are exported from this central's
            // dictionary.
            central.partitions = new Dictionary<int, SysSecPartition>
            {
                { 1, new SysSecPartition { name = "Day", central_index = 1 } },
                { 2, new SysSecPartition { name = "Night", central_index = 2 } },
            };
            var doc = new XmlDocument();
            var keypad = Place<UIAlarmKeyb>(doc);
            Edit(keypad, "central", central);

            var loaded = Reload(doc, keypad);
            // The export of a reloaded keypad writes the central's object index 7 and, for each
            // partition, its name and key, each followed by a bar: Day|Night| and 1|2|.
            Assert.True(loaded.generateCommunicationObj(loaded.my_node, new ArrayList(), new Hashtable()));
            var element = (XmlElement)loaded.my_node;
            Assert.Equal("7", element.GetAttribute("cmd_comm_obj"));
            Assert.Equal("Day|Night|", element.GetAttribute("zone"));
            Assert.Equal("1|2|", element.GetAttribute("zone_n"));
        }

        [Fact]
        public void AlarmSensor_FindsItsSensorThroughItsCentral_AndANewCentralDropsIt()
        {
            var central = new SysSecDevice { _index = 1 };
            system.Add(central);
            var door = new SysSecSensor { index = 4 };
            // The sensor is reachable only through the central's sensors keyed by index 4.
            central.sensors.Add(4, door);
            var doc = new XmlDocument();
            var widget = Place<UIAlarmSensor>(doc);
            Edit(widget, "central", central);
            Edit(widget, "sensor", door);
            Assert.Same(door, Reload(doc, widget).sensor);

            // Setting the central again, even the same one, clears the sensor, so the reload finds
            // none.
            Edit(widget, "central", central);
            Assert.Null(Reload(doc, widget).sensor);
        }

        [Fact]
        public void PowerManagerWidget_FollowsOnlyItsOwnManager_AndReloads()
        {
            var first = AddSystemComponent<SysEnergyManager>(1);
            var second = AddSystemComponent<SysEnergyManager>(2);
            var doc = new XmlDocument();
            var widget = Place<UIPowerManager>(doc);
            Edit(widget, "sys_powerManager", first);
            // After the switch, a change on the first manager sends nothing; the same change on
            // the second sends isSolarPanelPresent 1 for this widget.
            Edit(widget, "sys_powerManager", second);

            first.SelfProduction_Enabled = true;
            Assert.DoesNotContain(sent, s => s.Item2 == "isSolarPanelPresent");
            second.SelfProduction_Enabled = true;
            Assert.Contains(sent, s => s.Item1 == widget.guid && s.Item2 == "isSolarPanelPresent" && s.Item3 == "1");
            Assert.Same(second, Reload(doc, widget).sys_powerManager);
        }

        [Fact]
        public void Chart_ReloadsItsDefaultAxes_AndRefusesAnInvertedRange()
        {
            var doc = new XmlDocument();
            var chart = Place<UIChart>(doc);
            var loaded = Reload(doc, chart);
            // A fresh chart reloads with one x axis and one y axis labelled Axis Y1.
            Assert.Single(loaded.x_axis);
            Assert.Equal("Axis Y1", loaded.y_axis.Single().label);

            UIChartAxis axis = loaded.y_axis[0];
            axis.y_max = 100;
            // With y_max 100, a minimum of 200 and a step of 100 are each refused with
            // FormatException.
            Assert.Throws<FormatException>(() => axis.y_min = 200);
            Assert.Throws<FormatException>(() => axis.y_step = 100);
        }

        [Fact]
        public void IrrigationWidget_ExportsItsControllersZonesOnce()
        {
            var controller = AddSystemComponent<SysIrrigation>(1);
            controller.available_zones = new List<SysIrrigationZone>
            {
                new SysIrrigationZone { index = 0, name = "Lawn" },
                new SysIrrigationZone { index = 1, name = "Hedge" },
            };
            var doc = new XmlDocument();
            var widget = Place<UIIrrigation>(doc);
            Edit(widget, "sys_irrigation", controller);

            var loaded = Reload(doc, widget);
            // Exported twice on the same node; each zone name still appears once, in list order.
            loaded.generateCommunicationObj(loaded.my_node, new ArrayList(), new Hashtable());
            loaded.generateCommunicationObj(loaded.my_node, new ArrayList(), new Hashtable());
            var zones = loaded.my_node.SelectNodes("Zones/Zone").Cast<XmlElement>().Select(z => z.GetAttribute("name"));
            Assert.Equal(new[] { "Lawn", "Hedge" }, zones);
        }

        [Fact]
        public void RgbLed_OnAnAnacRgbwLampRunsOnlyWhite_AndReloadsItsLamp()
        {
            var lamp = AddSystemComponent<SysRGBLamp>(1);
            // An ANAC lamp of RGBW type: asking for RGB mode leaves the widget in White.
            lamp.lamp_type = SysRGBLamp.SysRGBLampType.ANAC_LAMP;
            lamp.type = SysRGBDataType.ANAC_RGBW;
            var doc = new XmlDocument();
            var led = Place<UILedRGB>(doc);
            Edit(led, "rgb_element", lamp);
            Edit(led, "color_mode", UIRGBColorMode.RGB);

            Assert.Equal(UIRGBColorMode.White, led.color_mode);
            Assert.Same(lamp, Reload(doc, led).rgb_element);
        }

        static UIGroup GroupWithParameter(XmlDocument doc, string key, string value)
        {
            // Key and value are pasted into the markup unescaped, so they must not contain quotes
            // or markup characters; LoadXml replaces whatever the document held.
            doc.LoadXml("<Page index='0'><UIGroup guid='g1' name='Room' runtime_view='0' locked='0'>" +
                        "<UIGroupParameters><UIGroupParameter Key='" + key + "' Value='" + value + "'/></UIGroupParameters>" +
                        "</UIGroup></Page>");
            var tree = new TreeView { ImageList = new ImageList() };
            // The same tree is passed for both tree arguments.
            var manager = new UIGroupManager(new System.Drawing.Bitmap(16, 16), ref tree, ref tree);
            manager.ElrivexSetQtGroupVisibily = (id, hidden) => { };
            // The group is read from the Page's first child, the UIGroup element.
            return new UIGroup(doc.DocumentElement.FirstChild, manager);
        }

        [Fact]
        public void Group_SubstitutesItsParametersInAddresses()
        {
            UIGroup group = GroupWithParameter(new XmlDocument(), "line", "4");

            // Each {line} is replaced, giving 4/1/4; an unknown key returns false and leaves the
            // text unchanged.
            Assert.True(group.SubstituteKeyWithValues("{line}/1/{line}", out string address));
            Assert.Equal("4/1/4", address);
            Assert.False(group.SubstituteKeyWithValues("{floor}/1/2", out address));
            Assert.Equal("{floor}/1/2", address);
        }

        [Fact]
        public void GroupParametersDialog_EditedValueIsWrittenToTheGroupOnClose()
        {
            var doc = new XmlDocument();
            UIGroup group = GroupWithParameter(doc, "line", "4");
            GroupParameters parameters = group.CurrentGroupParameters;

            using (var form = new GroupParamitersForm(ref parameters))
            {
                form.Show();
                var grid = form.Controls.OfType<DataGridView>().Single();
                // Column 1 holds the key and column 2 the value.
                Assert.Equal("line", grid.Rows[0].Cells[1].Value);
                Assert.Equal("4", grid.Rows[0].Cells[2].Value);

                grid.CurrentCell = grid.Rows[0].Cells[2];
                Assert.True(grid.BeginEdit(true));
                // Typing goes through the editing control, as a user would, and EndEdit commits
                // the cell.
                grid.EditingControl.Text = "7";
                Assert.True(grid.EndEdit());
                form.Close();
            }

            // Closing the dialog wrote the new value into the group's XML, and substitution now
            // uses it: 7/0/1.
            XmlElement saved = (XmlElement)doc.SelectSingleNode("//UIGroupParameter");
            Assert.Equal("line", saved.GetAttribute("Key"));
            Assert.Equal("7", saved.GetAttribute("Value"));
            Assert.True(group.SubstituteKeyWithValues("{line}/0/1", out string address));
            Assert.Equal("7/0/1", address);
        }

        [Fact]
        public void Widget_WithAFractionalPosition_ReloadsWhereItWas()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // en-US makes the dot the decimal separator for 12.5 and 40.75; the finally block
            // restores the thread's culture for later tests.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                var doc = new XmlDocument();
                var text = Place<UIScritta>(doc);
                ((XmlElement)text.my_node).SetAttribute("posX", "12.5");
                ((XmlElement)text.my_node).SetAttribute("posY", "40.75");

                var loaded = Reload(doc, text);
                // Both coordinates go down, to 12 and 40; 40.75 does not become 41.
                Assert.Equal(new System.Drawing.Point(12, 40), loaded._position);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Widgets_WithAClearedGroup_StillAnswerAGroupSearch()
        {
            var doc = new XmlDocument();
            var blinds = Place<UIBlinds>(doc);
            Edit(blinds, "value_set_group", null);
            Edit(blinds, "value_fb_group", null);
            // With both groups cleared, the search answers false instead of failing.
            Assert.False(blinds.HasKNXGroup("1/1/1"));

            var value = Place<UIAnalogVal>(new XmlDocument());
            Edit(value, "use_pop_up", false);
            // Turning the pop-up off and on again leaves the group search answering false.
            Edit(value, "use_pop_up", true);
            Assert.False(value.HasKNXGroup("1/1/1"));
        }

        [Fact]
        public void Page_WithACustomBackground_KeepsItsOwnIcon()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Function index='0'><Page index='0' label='Hall' useCustomBg='1' bg_image='hall.png' bg_image_custom='1'/></Function>");
            var page = new Pagina_class();
            Wire(page);
            page.init(doc.SelectSingleNode("//Page"), 0);

            // The page keeps icon commands_20_0 while hall.png becomes its custom background and a
            // used resource.
            Assert.Equal("commands_20_0", page.icon[0].imgRef);
            Assert.Equal("hall.png", page.CustomBackGroud[0].imgRef);
            Assert.Contains("hall.png", page.getUsedResources().Cast<string>());
        }

        [Fact]
        public void Popup_HidingItsWebAndRestrictionRows_LeavesThePagesRowsShown()
        {
            // A popup hides its own rows; the page's rows are checked before and after the page's
            // own update.
            new PopupItem().updatePropertyEditorWhenSelected();
            var page = new Pagina_class();
            Assert.True(TypeDescriptor.GetProperties(page)["index"].IsBrowsable);
            page.updatePropertyEditorWhenSelected();
            Assert.True(TypeDescriptor.GetProperties(page)["web"].IsBrowsable);
        }

        [Fact]
        public void GroupParametersDialog_NewRowWithItsValueTypedFirst_IsSaved()
        {
            var doc = new XmlDocument();
            UIGroup group = GroupWithParameter(doc, "line", "4");
            GroupParameters parameters = group.CurrentGroupParameters;

            using (var form = new GroupParamitersForm(ref parameters))
            {
                form.Show();
                var grid = form.Controls.OfType<DataGridView>().Single();
                // A new row with the value typed before the key: the value in column 2 first, then
                // floor in column 1.
                int row = grid.Rows.Add();
                foreach (int column in new[] { 2, 1 })
                {
                    grid.CurrentCell = grid.Rows[row].Cells[column];
                    Assert.True(grid.BeginEdit(true));
                    grid.EditingControl.Text = column == 1 ? "floor" : "2";
                    Assert.True(grid.EndEdit());
                }
                form.Close();
            }

            // Both the old key and the new row are saved, giving 4/2/1.
            Assert.True(group.SubstituteKeyWithValues("{line}/{floor}/1", out string address));
            Assert.Equal("4/2/1", address);
        }
    }
}
