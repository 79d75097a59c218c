/*
 * Tests the Z-Wave controller component against a local Controller server that serves a fixed node
 * list as JSON. Gateway starts that server with the given nodes; the Controller method resets the
 * descriptor tables, creates the component and points it at the server's address. The tests read
 * nodes, parameters and associations over that server, save and reload the component through
 * Components.Reload, and check the error text of a rejected store. Nodes describes one node, id 5,
 * with three command classes, one parameter with two options and one association group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Newtonsoft.Json.Linq;
using Xunit;
using ZWaveControllerStandIn;

namespace sysComponents.Missing.Tests
{
    public class ZWaveControllerTests
    {
        /// <summary>
        /// The classes are given in decimal: 37 is 0x25 and 67 is 0x43, on endpoints 0 and 1; class
        /// 99 sits on endpoint 0.
        /// </summary>
        const string Nodes = "[{\"id\":5,\"manufacturer\":\"Acme\",\"product\":\"Plug\",\"product_code\":\"0001\",\"generic\":16,\"specific\":1,\"connected\":true," +
            "\"instances\":[{\"cc\":37,\"ep\":0},{\"cc\":67,\"ep\":1},{\"cc\":99,\"ep\":0}]," +
            "\"parameters\":[{\"number\":3,\"name\":\"LED\",\"type\":2,\"size\":1,\"options\":[{\"value\":0,\"description\":\"off\"},{\"value\":1,\"description\":\"on\"}]}]," +
            "\"associations\":[{\"id\":1,\"endpoint\":0,\"description\":\"Lifeline\"}]}]";

        static Controller Gateway(string nodes)
        {
            // api.Address gives the address the component has to call.
            Controller api = new Controller("127.0.0.1", 0, "");
            // Each JSON node is added as a JObject before the server is started.
            api.Devices.AddRange(JArray.Parse(nodes).OfType<JObject>());
            api.Start();
            return api;
        }

        static SysZWaveController Controller(XmlDocument doc, Controller api)
        {
            Components.ResetDescriptors();
            SysZWaveController ctrl = Components.Create<SysZWaveController>(doc, 1);
            // Turned off so the component talks to ip_address, the server started for the test.
            ctrl.internal_server_ctrl = false;
            ctrl.ip_address = api.Address;
            return ctrl;
        }

        [Fact]
        public void NodesReadFromTheGateway_SavedAndReloaded_KeepTheirCommandInstances()
        {
            using (Controller api = Gateway(Nodes))
            {
                XmlDocument doc = new XmlDocument();
                SysZWaveController ctrl = Controller(doc, api);

                // The error text is the assert message, so a failed read shows why.
                Assert.True(ctrl.ControllerRetrieveNodes(), ctrl.GetLastErrorText());
                // _temp_nodes is keyed by node id, 5 here.
                SysZWaveController.SysZWaveNode node = ctrl._temp_nodes[5];
                // Classes 0x25 and 0x43 are built as their instance classes; class 99 has none and is left out.
                Assert.IsType<SysZWaveCommandInstanceSwitchBinary>(node._CommandInstances[0]);
                SysZWaveCommandInstanceThermostatSetpoint setpoint = Assert.IsType<SysZWaveCommandInstanceThermostatSetpoint>(node._CommandInstances[1]);
                // Two instances, not three: class 99 is left out.
                Assert.Equal(2, node._CommandInstances.Count);
                // Settings made on the read instance, so the reload below shows they were saved.
                setpoint.use_gateway = true;
                setpoint.knx_setpoint_eco_group = new commComponents.KnxReadGroup(true, "1/2/3");
                Assert.Equal(SysZWaveController.SysZWaveParamType._selector, node.Parameters[3].pType);
                Assert.Equal(new[] { 0, 1 }, node.Parameters[3].pOptions.Select(o => o.oValue));
                // Associations are keyed by group id, 1 for the Lifeline group.
                Assert.Equal("Lifeline", node.Associations[1]._Description);

                node.name = "Kitchen plug";
                // The read nodes sit in _temp_nodes; they are copied into nodes, which is what the
                // reload is checked on.
                ctrl.nodes = new Dictionary<int, SysZWaveController.SysZWaveNode>(ctrl._temp_nodes);
                SysZWaveController loaded = Components.Reload(doc, ctrl);

                SysZWaveController.SysZWaveNode reloaded = loaded.nodes[5];
                Assert.Equal("Kitchen plug", reloaded.name);
                Assert.Equal("Plug", reloaded.ProductName);
                // getCommandInstance takes the class and the endpoint: 37 on endpoint 0 and,
                // below, 67 on endpoint 1.
                Assert.IsType<SysZWaveCommandInstanceSwitchBinary>(reloaded.getCommandInstance(37, 0));
                // The eco group set before saving comes back on the reloaded setpoint instance.
                Assert.True(((SysZWaveCommandInstanceThermostatSetpoint)reloaded.getCommandInstance(67, 1)).knx_setpoint_eco_group.hasKNXGroup("1/2/3"));
                Assert.Equal(api.Address, loaded.ip_address);
            }
        }

        [Fact]
        public void ColorInstanceWithWhiteDisabled_ReloadedAndSaved_KeepsItsWhiteGroups()
        {
            XmlDocument doc = new XmlDocument();
            Components.ResetDescriptors();
            SysZWaveController ctrl = Components.Create<SysZWaveController>(doc, 1);
            XmlElement nodes = doc.CreateElement("Nodes");
            // Class 51 is saved with enable_white 0 but still carries white groups, which reload
            // and save must keep.
            nodes.InnerXml = "<Node id=\"5\"><Instance cmd_id=\"51\" endpoint=\"0\" use_gateway=\"1\" enable_white=\"0\" value_R_group=\"1/2/1\" value_W_group=\"1/2/3\" value_W_fb_group=\"1/2/4\"/></Node>";
            ctrl.my_node.AppendChild(nodes);

            SysZWaveController loaded = Components.Reload(doc, ctrl);
            // saveNodesToXml writes the Nodes element again from the loaded nodes, and that
            // element is what the asserts read.
            loaded.saveNodesToXml();

            XmlElement instance = (XmlElement)loaded.my_node.SelectSingleNode("Nodes/Node/Instance");
            Assert.Equal("1/2/1", instance.GetAttribute("value_R_group"));
            Assert.Equal("1/2/3", instance.GetAttribute("value_W_group"));
            Assert.Equal("1/2/4", instance.GetAttribute("value_W_fb_group"));
        }

        [Fact]
        public void GatewayAskingForLogin_IsLoggedInOnce_AndAnErrorAnswerIsReported()
        {
            // The two Replace calls give parameter 3 the value 17 and give the Lifeline group its
            // member lists.
            using (Controller api = Gateway(Nodes.Replace("\"size\":1,", "\"size\":1,\"value\":17,").Replace("\"Lifeline\"", "\"Lifeline\",\"nodes\":[1,3],\"nodes_multi\":[4]")))
            {
                SysZWaveController ctrl = Controller(new XmlDocument(), api);

                int value; bool valid;
                // value and valid come back as out parameters; only value is asserted.
                Assert.True(ctrl.ControllerRetrieveParameterValue(5, 3, out value, out valid));
                Assert.Equal(17, value);
                // The server counted one login after the first read.
                Assert.Equal(1, api.Logins);

                // Both lists start null and are filled through ref.
                List<int> nodes = null, multi = null;
                Assert.True(ctrl.ControllerRetrieveAssociationsValue(5, 1, ref nodes, ref multi));
                Assert.Equal(new[] { 1, 3 }, nodes);
                Assert.Equal(new[] { 4 }, multi);

                // Storing 256 into parameter 3, whose size is 1, fails, and the text of that
                // failure is read below.
                Assert.False(ctrl.ControllerStoreParameterValue(5, 3, 1, 256));
                Assert.Equal("value 256 does not fit in 1 bytes", ctrl.GetLastErrorText());
            }
        }
    }
}
