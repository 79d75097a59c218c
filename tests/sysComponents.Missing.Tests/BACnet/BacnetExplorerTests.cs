using System.IO.BACnet;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BacnetDeviceStandIn;
using sysComponents.BACNet;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class BacnetExplorerTests
    {
        static BACNetElrivexDeviceLine LoopbackLine()
        {
            // Port 0: the line sends from a port of its own, and asks the device through its BBMD address.
            return new BACNetElrivexDeviceLine(BACNetElrivexTransportDescriptor.ParseHash("UDP:127.0.0.1:0"));
        }

        [Fact]
        public void DeviceFoundThroughItsBbmd_HasItsObjectsRead_AndTheLineIsSavedAsTheGatewayReadsIt()
        {
            // Port 0 gives the device a free port, read back as device.Port; 1234 is its device
            // instance.
            using (Device device = new Device("127.0.0.1", 0, 1234))
            {
                // Keys are (object type, instance). Their hash form is "type:instance", hence
                // "0:3" and "5:1".
                device.Objects[(0, 3)] = ("Outside temperature", 21.5f);
                device.Objects[(5, 1)] = ("Alarm", 1f);
                BACNetElrivexDeviceLine line = LoopbackLine();

                // Exactly one device answers the discovery.
                Assert.Equal(1, BACNet_Explorer.Discover(line, "127.0.0.1", device.Port, 1000));
                BacnetDevice found = line.Devices[1234];
                Assert.True(BACNet_Explorer.ReadObjectList(line.Line, found));
                // Sorted, because the order in which the list is read is not asserted.
                Assert.Equal(new[] { "0:3", "5:1" }, found.value_list.Select(v => ((BacnetObjectId)v.Value).FullHashString()).OrderBy(s => s));

                Components.ResetDescriptors();
                XmlDocument doc = new XmlDocument();
                SysGatewayBACNet gateway = Components.Create<SysGatewayBACNet>(doc, 1);
                gateway.cfg_devices[line.Line] = line;
                using (BACNet_Explorer explorer = new BACNet_Explorer())
                {
                    // The node is passed by ref, so the explorer can replace the node the gateway
                    // saves from.
                    explorer.populateData(gateway.cfg_devices, gateway.elrivexObjsNode, gateway.obj_dict, ref gateway.my_node);
                    explorer.SaveToXml();
                }
                // Reloading from the document checks what was written to XML, not the live
                // objects.
                SysGatewayBACNet loaded = Components.Reload(doc, gateway);
                BacnetDevice saved = Assert.Single(loaded.cfg_devices.Values).Devices[1234];
                Assert.Equal(found.address, saved.address);
                Assert.Equal(2, saved.value_list.Count);
            }
        }

        [Fact]
        public void LineAddedInTheExplorer_IsTheGatewaysAfterOk_WhereTheExplorerReadsItWhenOpenedAgain()
        {
            Components.ResetDescriptors();
            SysGatewayBACNet gateway = Components.Create<SysGatewayBACNet>(new XmlDocument(), 1);
            using (BACNet_Explorer explorer = new BACNet_Explorer())
            {
                explorer.populateData(gateway.cfg_devices, gateway.elrivexObjsNode, gateway.obj_dict, ref gateway.my_node);
                explorer.Show();
                // The buttons are found by caption, so renaming one breaks this test.
                foreach (string button in new[] { "Add UDP line", "OK" })
                    explorer.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == button).PerformClick();
            }
            Assert.Equal(BACNetElrivexTransportType.UDP, Assert.Single(gateway.cfg_devices.Keys).connectionType);
        }

        [Fact]
        public void ObjectBehindARouter_KeepsTransportDeviceAndObject_ThroughItsSavedHash()
        {
            BacnetAddress router = new BacnetAddress(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 47809));
            // This is an MS/TP device with MAC 12 on network 5, reached through a UDP router on
            // port 47809.
            BacnetDevice dev = new BacnetDevice { dev_id = 77, address = new BacnetAddress(BacnetAddressTypes.MSTP, 5, new byte[] { 12 }) { RoutedSource = router } };
            SysGatewayBACNetObjectDescriptor descriptor = new SysGatewayBACNetObjectDescriptor(BACNetElrivexTransportDescriptor.ParseHash("UDP:127.0.0.1:47808"), dev, new BacnetObjectId(BacnetObjectTypes.OBJECT_ANALOG_VALUE, 9));

            SysGatewayBACNetObjectDescriptor back = SysGatewayBACNetObjectDescriptor.ParseHash(descriptor.FullHashString());

            // The parts come back whole only if the address hash holds none of the separators.
            Assert.Equal(descriptor.FullHashString(), back.FullHashString());
            Assert.Contains("77@", back.FullHashString());
        }

        [Fact]
        public void UdpLineOnAnIpv6Interface_KeepsInterfaceAndPort_ThroughItsSavedHash()
        {
            // In an IPv6 hash the port must be taken from after the last colon.
            Assert.Equal("UDP:fe80::1:47809", BACNetElrivexTransportDescriptor.ParseHash("UDP:fe80::1:47809").FullHashString());
        }

        [Fact]
        public void DeviceRefusingTheObjectList_LeavesItsObjectsUnread()
        {
            using (Device device = new Device("127.0.0.1", 0, 10))
            {
                BACNetElrivexDeviceLine line = LoopbackLine();
                BACNet_Explorer.Discover(line, "127.0.0.1", device.Port, 1000);
                // The address is right but the id, 11, is not. The device refuses the read, and
                // value_list stays null rather than empty.
                BacnetDevice wrongId = new BacnetDevice { dev_id = 11, address = line.Devices[10].address };

                Assert.False(BACNet_Explorer.ReadObjectList(line.Line, wrongId));
                Assert.Null(wrongId.value_list);
            }
        }
    }
}
