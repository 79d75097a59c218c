using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using SmartHomeServerStandIn;
using Xunit;

namespace sysComponents.Dialogs.Tests
{
    public class ZigbeeConfigurationTests
    {
        [Fact]
        public void Configuration_DiscoversAndOnboardsTheNetworkCoordinator_ThenSavesTheDeviceThatJoinsWithWhatItReports()
        {
            // The network coordinator the controller's discovery finds on its port.
            var coordinator = new TcpListener(IPAddress.Loopback, ZigbeeService.CoordinatorPort);
            // The listener only has to accept the discovery's connection. It is stopped after the
            // editor returns, so the port is not held for later tests.
            coordinator.Start();
            using (var server = new HubServer("127.0.0.1"))
            using (var main = new Form())
            {
                server.Start();
                var doc = new XmlDocument();
                var sys = Controller.SystemNode(doc);
                // The gateway finds the system node at the root of the main window's system tree.
                var tree = new TreeView { Name = "systemTreeView" };
                tree.Nodes.Add(new TreeNode("System") { Tag = sys });
                main.Controls.Add(tree);
                commonDefs.main_form = main;
                var gateway = new SysZigbeeGateway { propEditorRefresh = () => { } };
                Assert.True(gateway.initWithContainer(doc.DocumentElement, 2, ""));

                // Each step waits for the dialog to be ready. Step 0 discovers on the onboarding
                // tab. Step 1 onboards once the URL is filled. Step 2 permits joining after the
                // server has the onboarding and the button is enabled again. Step 3 waits for a
                // device. At most 200 ticks of 200 ms (about 40 s) are allowed.
                int step = 0, ticks = 0;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<ZigbeeConfiguration>().FirstOrDefault();
                    if (form == null) return;
                    // The confirmations the dialog shows are acknowledged.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f != main && !(f is LordaLix.WaitDialog)).ToList())
                        box.Close();
                    var tabs = Controller.Field<TabControl>(form, "tabControl1");
                    if (step == 0 && tabs.SelectedTab == Controller.Field<TabPage>(form, "tabPageOnboarding"))
                    {
                        Controller.Field<RadioButton>(form, "rbOnboardTCP").Checked = true;
                        Controller.Field<Button>(form, "btnDiscover").PerformClick();
                        step = 1;
                    }
                    else if (step == 1 && Controller.Field<TextBox>(form, "txtTCPUrl").Text.Length > 0)
                    {
                        Controller.Field<Button>(form, "btnOnboard").PerformClick();
                        step = 2;
                    }
                    else if (step == 2 && server.Zigbee.Onboarded != null && Controller.Field<Button>(form, "btnOnboard").Enabled)
                    {
                        tabs.SelectedTab = Controller.Field<TabPage>(form, "tabPageJoining");
                        Controller.Field<Button>(form, "btnPermitJoin").PerformClick();
                        step = 3;
                    }
                    // The dialog closes on a saved device or on timeout, and the step assert then
                    // shows how far the dialog got.
                    if ((step == 3 && gateway.devices.Count > 0) || ++ticks > 200)
                    {
                        timer.Stop();
                        form.Close();
                    }
                };
                timer.Start();
                var property = TypeDescriptor.GetProperties(gateway)["OpenConfigForm"];
                ((UITypeEditor)property.GetEditor(typeof(UITypeEditor))).EditValue(new GridContext(gateway, property), null, gateway.OpenConfigForm);
                coordinator.Stop();
                commonDefs.main_form = null;

                Assert.Equal(3, step);
                Assert.Equal("network", (string)server.Zigbee.Onboarded["type"]);
                // Discovery fills the URL with the host only; the port is carried separately.
                Assert.Equal("tcp://127.0.0.1", (string)server.Zigbee.Onboarded["url"]);
                Assert.Equal(ZigbeeService.CoordinatorPort, (int)server.Zigbee.Onboarded["port"]);
                Assert.Equal("ember", (string)server.Zigbee.Onboarded["adapter"]);
                var device = Assert.Single(gateway.devices);
                Assert.Equal("0x00124b0012345678", device.IeeeAddress);
                Assert.Equal(new[] { "temperature", "humidity", "battery" }, device.ReportedProperties.Select(p => p.Id));
                // The device must also be written to the gateway's Devices node, not only kept in
                // memory.
                Assert.Contains("0x00124b0012345678", gateway.my_node["Devices"].OuterXml);
            }
        }
    }
}
