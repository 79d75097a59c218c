using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using HueBridgeStandIn;
using Newtonsoft.Json.Linq;
using sysComponents.Hue;
using Xunit;

// Dialogs run their own message loop: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sysComponents.Dialogs.Tests
{
    /// <summary>The context a property grid hands an editor: the edited component.</summary>
    class EditContext : ITypeDescriptorContext
    {
        public EditContext(object instance, string property)
        {
            Instance = instance;
            PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
        }
        public object Instance { get; }
        public PropertyDescriptor PropertyDescriptor { get; }
        public IContainer Container => null;
        public object GetService(Type serviceType) => null;
        public void OnComponentChanged() { }
        public bool OnComponentChanging() => true;
    }

    public class HueDialogTests : IDisposable
    {
        readonly int port;
        readonly Bridge device;

        public HueDialogTests()
        {
            // Binding to port 0 yields a free loopback port. The listener is released at once so
            // the bridge can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            device = new Bridge("127.0.0.1", port);
            device.Start(false);
        }

        /// <summary>
        /// xUnit builds a fresh instance per test, so each test gets its own bridge and whitelist.
        /// </summary>
        public void Dispose() => device.Dispose();

        /// <summary>
        /// Returns the light's state as the bridge answers a GET for it under its first whitelisted
        /// user.
        /// </summary>
        string LightState(int id) => device.Answer("GET", new[] { "api", device.Whitelist[0], "lights", id.ToString() }, null);

        [Fact]
        public void RegistrationDialog_RegistersWithTheBridgeAndCloses()
        {
            var bridge = new HueBridge { webPort = port, devInfo = new DeviceInfo { BaseURL = new Uri("http://127.0.0.1:" + port + "/description.xml") } };
            bridge.ReadDeviceDescription();
            Assert.True(bridge.isHue);
            Assert.Equal("00:17:88:aa:bb:cc", bridge.MACaddress);

            // Nothing but the form itself closes it, and it does so only after registering.
            using (var form = new HueRegForm { bridge = bridge, start_search_time = DateTime.Now })
                form.ShowDialog();

            Assert.True(bridge.serverAuthorized);
            Assert.Contains(bridge.username, device.Whitelist);
        }

        [Fact]
        public void Finder_ListsABridgeTheSearchFinds_BeforeTheConfiguratorIsRegisteredWithIt()
        {
            // What the search hands on for a bridge that answered it: its description read, no user registered.
            var found = new HueBridge { webPort = port, connected = true, devInfo = new DeviceInfo { BaseURL = new Uri("http://127.0.0.1:" + port + "/description.xml") } };
            found.ReadDeviceDescription();
            Exception error = null;
            using (var form = new HueForm())
            {
                form.Shown += (s, e) =>
                {
                    // Throwing inside Shown would escape the dialog loop, so any exception is kept
                    // and asserted after ShowDialog returns.
                    try { typeof(HueForm).GetMethod("OnDeviceAdded", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, found }); }
                    catch (Exception x) { error = x; }
                    form.Close();
                };
                form.ShowDialog();
                Assert.Null(error);
                var tree = (TreeView)typeof(HueForm).GetField("hueTreeView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // The found bridge must be the only child of the first root node, carried as its
                // Tag.
                Assert.Same(found, Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>()).Tag);
            }
            Assert.False(found.serverAuthorized);
        }

        [Fact]
        public void RegistrationRefusedUntilTheLinkButtonIsPressed()
        {
            // While the link button is not pressed, registration is refused with error code 101.
            device.LinkButtonPressed = false;
            var bridge = new HueBridge { webPort = port, devInfo = new DeviceInfo { BaseURL = new Uri("http://127.0.0.1:" + port + "/") } };
            typeof(HueBridge).GetMethod("RegisterServer", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bridge, null);
            Assert.False(bridge.serverAuthorized);
            Assert.Equal(101, bridge.last_error_code);
        }

        [Fact]
        public void EditorReadsTheBridgeAtTheComponentsAddress_AndItsLightsAndGroupsSwitch()
        {
            // This is the user name the component uses, whitelisted in advance, so the component
            // is authorized without the link button.
            device.Whitelist.Add("elrivexserver");
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("system"));
            var hue = new SysGatewayHue();
            Assert.True(hue.initWithContainer(doc.DocumentElement, 1, ""));
            // The component's node is attached to the document and read again before its address
            // is set.
            doc.DocumentElement.AppendChild(hue.my_node);
            hue.init(hue.my_node, "");
            hue.ip_address = "127.0.0.1:" + port;

            // The finder opens on the bridge read at that address; it is closed at once.
            SysGatewayHue.HueFinderForm = new HueForm();
            SysGatewayHue.HueFinderForm.Shown += (s, e) => SysGatewayHue.HueFinderForm.Close();
            new SysGatewayHueIPEditor().EditValue(new EditContext(hue, "ip_address"), null, hue.ip_address);

            var bridge = (HueBridge)typeof(SysGatewayHue).GetField("bridge", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hue);
            Assert.True(bridge.serverAuthorized);
            Assert.Equal(2, bridge.lights.Count);
            Assert.Single(bridge.groups);

            // Only the addressed light changes: turning on light 2 leaves light 1 off.
            bridge.lights[2].TurnLightOn();
            Assert.True((bool)JObject.Parse(LightState(2))["state"]["on"]);
            Assert.False((bool)JObject.Parse(LightState(1))["state"]["on"]);

            // A group's action reaches each of its lights.
            bridge.groups[1].TurnGroupOn(true);
            Assert.True((bool)JObject.Parse(LightState(1))["state"]["on"]);
            // A brightness set on the local state reaches the bridge only through SendState.
            bridge.lights[1].State.Brightness = 40;
            bridge.lights[1].SendState();
            Assert.Equal(40, (int)JObject.Parse(LightState(1))["state"]["bri"]);
        }
    }
}
