using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using SmartHomeServerStandIn;
using Utils;
using Xunit;

namespace sysComponents.Dialogs.Tests
{
    public class HubViewerTests
    {
        // The stand-in server's hub, under a gateway in a new project's System node.
        private static SysGWSmartHomeHub HubOf(HubServer server)
        {
            // The document starts empty; SystemNode appends the root element, which the gateway
            // below then takes as its container.
            var doc = new XmlDocument();
            var sys = Controller.SystemNode(doc);
            // The gateway finds its System parent through searchObjByType; this lambda ignores
            // both arguments and answers with the one system node, so no project tree is needed.
            var gateway = new SysGWSmartHome { searchObjByType = (t, b) => new List<object> { sys } };
            // Index 1 and an empty project folder; the assert stops the test here if the gateway
            // cannot attach to the document.
            Assert.True(gateway.initWithContainer(doc.DocumentElement, 1, ""));
            // The hub takes the server's own HubId as its identifier and the gateway as its
            // parent.
            var hub = new SysGWSmartHomeHub { parent = gateway, name = "Home", hubIdentifier = HubServer.HubId };
            // The hub's channels come from the JSON the server serves, so the device ids asserted
            // in the tests match on both sides.
            hub.ParseProject(server.HubJson());
            return hub;
        }

        [Fact]
        public void Viewer_ListsTheHubsChannels_AndSendsTheCommandOfTheSelectedOne()
        {
            // Fills the static model tables before any hub or viewer is built.
            GW_Models.GWModels.ReadAllModels();
            // The using disposes the server after the asserts, also when one of them fails.
            using (var server = new HubServer("127.0.0.1"))
            {
                server.Start();
                var hub = HubOf(server);

                var viewer = new GWSmartHomeViewer(hub);
                // tvChannels and flpCommands are private controls of the viewer; the test keeps
                // references to them, so they can still be read after the dialog closes.
                var tree = Controller.Field<TreeView>(viewer, "tvChannels");
                var commands = Controller.Field<FlowLayoutPanel>(viewer, "flpCommands");
                // 200 ms steps with a cap of 100 ticks give the server about 20 seconds to become
                // ready before the steps run anyway.
                var steps = new Timer { Interval = 200 };
                int ticks = 0;
                steps.Tick += (s, e) =>
                {
                    // Waits for the first status poll, then selects the first channel.
                    if (++ticks > 100 || (bool)typeof(GWSmartHomeViewer).GetProperty("IsServerReady", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer))
                    {
                        // Stopped first, so no later tick runs the steps again while the dialog
                        // closes.
                        steps.Stop();
                        // Selecting the first channel under the first root node fills flpCommands
                        // with that channel's command controls.
                        tree.SelectedNode = tree.Nodes[0].Nodes[0];
                        // FirstOrDefault: if no toggle control exists, the click is skipped and
                        // the CommandsSent assert fails instead of an exception being thrown
                        // inside the tick.
                        var toggle = commands.Controls.OfType<GWSmartHomeToggleCommand>().FirstOrDefault();
                        if (toggle != null)
                            Controller.Field<Button>(toggle, "btnToggle").PerformClick();
                        // Closing the viewer is what lets the call on showGWSmartHomeDialog return
                        // to the asserts.
                        viewer.Close();
                    }
                };
                // Starting on Shown keeps the first tick from running before the form and its
                // controls exist.
                viewer.Shown += (s, e) => steps.Start();
                viewer.showGWSmartHomeDialog(false, null, null);

                // Each channel node reads as its name followed by its device id in parentheses,
                // the kitchen light first.
                Assert.Equal(new[] { "Kitchen light (0011223344556677)", "Hall light (0011223344556688)" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Each command control carries its SupervisionCommand as Tag; the first channel
                // offers On, Off and Level in that order.
                Assert.Equal(new[] { "On", "Off", "Level" }, commands.Controls.Cast<Control>().Select(c => ((GW_Translator.ModelDescriptors.SupervisionCommand)c.Tag).Command));
                // Exactly one command reached the server: On for the first channel's dimmer
                // object, the text ending in a space.
                Assert.Equal("Z_0011223344556677_Dimmer_1 On ", Assert.Single(server.CommandsSent));
            }
        }

        [Fact]
        public void CreateConfigurationButton_AsksTheServerToCreateTheConfiguration()
        {
            GW_Models.GWModels.ReadAllModels();
            using (var server = new HubServer("127.0.0.1"))
            {
                server.Start();
                var hub = HubOf(server);

                var viewer = new GWSmartHomeViewer(hub);
                var steps = new Timer { Interval = 200 };
                // clicked holds the tick of the click; ticks is already 1 on the first tick, so
                // zero can only mean not yet clicked.
                int ticks = 0, clicked = 0;
                steps.Tick += (s, e) =>
                {
                    ++ticks;
                    if (clicked == 0 && (ticks > 100 || (bool)typeof(GWSmartHomeViewer).GetProperty("IsServerReady", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer)))
                    {
                        // The diagnostic page, as its status label opens it, and its create-configuration button.
                        typeof(GWSmartHomeViewer).GetMethod("statusLabelDiagnostic_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewer, new object[] { null, EventArgs.Empty });
                        // The click runs the button's own handler, as a user's click would.
                        Controller.Field<Button>(viewer, "buttonCreateConfiguration").PerformClick();
                        clicked = ticks;
                    }
                    else if (clicked > 0 && (ticks > clicked + 50 || server.Calls.Contains("createConfiguration") || server.Calls.Contains("resetConfiguration")))
                    {
                        // Ends once the server has logged either call, or after 50 more ticks,
                        // about 10 seconds, if neither comes.
                        steps.Stop();
                        viewer.Close();
                    }
                };
                viewer.Shown += (s, e) => steps.Start();
                viewer.showGWSmartHomeDialog(false, null, null);

                // The button leads to createConfiguration only; any resetConfiguration call fails
                // the test.
                Assert.Contains("createConfiguration", server.Calls);
                Assert.DoesNotContain("resetConfiguration", server.Calls);
            }
        }

        [Fact]
        public void ReplaceDevice_MovesTheAnalogToTheNewDevice_PastALightWithNoDeviceAndAnAnalogWithNoProperties()
        {
            // One AnalogValue instance is both the meter's reported property and the one listed
            // for the old device, so Assert.Same can tell that the property object is kept.
            var power = new Zenbeto.HappyHome20.ObjModel.AnalogValue { Id = "power", Name = "Power" };
            var meter = new SysGWSmartHomeAnalog { selected_device = "0011223344556677", reported_property = power };
            // The light at key 0 has no device and the analog at key 0 has no reported property;
            // ReplaceDevice has to get past both to reach the meter at key 1.
            var hub = new SysGWSmartHomeHub
            {
                light = new Dictionary<int, SysGWSmartHomeLight> { { 0, new SysGWSmartHomeLight() } },
                analog = new Dictionary<int, SysGWSmartHomeAnalog> { { 0, new SysGWSmartHomeAnalog { selected_device = "0011223344556688" } }, { 1, meter } }
            };
            // reported_properties is keyed by device id.
            hub.reported_properties["0011223344556677"] = new List<Zenbeto.HappyHome20.ObjModel.AnalogValue> { power };

            // The old device id comes first and the new one second.
            hub.ReplaceDevice("0011223344556677", "00112233445566AA");

            Assert.Equal("00112233445566AA", meter.selected_device);
            // The same object, not an equal copy, stays on the meter.
            Assert.Same(power, meter.reported_property);
        }

        [Fact]
        public void BatterylessQRCode_GivesTheDeviceIdAndKey()
        {
            // The id and key are read from the GPD and KEY fields and come back uppercase; the
            // TYPE field is not asserted.
            BatterylessUtils.ExtractQRCodeInfo("GPD:0170abcd;KEY:0123456789abcdef0123456789ABCDEF;TYPE:2", out string id, out string key);
            Assert.Equal("0170ABCD", id);
            Assert.Equal("0123456789ABCDEF0123456789ABCDEF", key);
            // A string without those fields gives null for both out values.
            BatterylessUtils.ExtractQRCodeInfo("no code here", out id, out key);
            Assert.Null(id);
            Assert.Null(key);
        }
    }

    /// <summary>
    /// Helpers for the tests: a reflection read of a private field and a fresh System node.
    /// </summary>
    static class Controller
    {
        /// <summary>
        /// Only non-public instance fields of the object's runtime type are searched; a wrong name
        /// gives a null FieldInfo and so a NullReferenceException, and a wrong T an invalid cast.
        /// </summary>
        public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>A system node whose controller address, a setting, is this machine, where the controller's stand-in answers.</summary>
        public static SysComp SystemNode(XmlDocument doc)
        {
            // The tables are reset first, so the components initialized after this register into
            // empty tables and nothing from an earlier test lingers.
            commonDefs.commandDescs = new OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            commonDefs.statusDescs = new OrderedDictionary<string, Dictionary<int, GenericStatusDesc>>();
            // The resolver still points at another gateway (nothing answers there): the components' calls must reach the project's own.
            EndpointResolver.SetHostAsync("127.0.0.2").Wait();
            // The system element becomes the document root, so this helper can run only once per
            // document.
            doc.AppendChild(doc.CreateElement("system"));
            var sys = new SysComp();
            // Index 1 and an empty project folder; init must succeed.
            Assert.True(sys.initWithContainer(doc.DocumentElement, 1, ""));
            // The controller address is set on the already initialized object.
            sys.local_IP_addr = "127.0.0.1";
            return sys;
        }
    }
}
