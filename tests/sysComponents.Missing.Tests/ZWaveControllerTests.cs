using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class ZWaveControllerTests
    {
        /// <summary>The gateway's action API on loopback: answers each command with its reply from the table, "0|" until logged in when asked to.</summary>
        sealed class GatewayApi : IDisposable
        {
            readonly HttpListener _listener = new HttpListener();
            public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
            public bool RequireLogin;
            public int Logins;
            public string Address;

            public GatewayApi()
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Address = "127.0.0.1:" + port;
                _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                _listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = _listener.GetContext(); } catch { return; }
                    string answer;
                    if (ctx.Request.Url.AbsolutePath.EndsWith("login.html")) { Logins++; RequireLogin = false; answer = "1|ok"; }
                    else if (RequireLogin) answer = "0|";
                    else if (!Answers.TryGetValue(ctx.Request.QueryString["cmd"] ?? "", out answer)) answer = "2|unknown command";
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(answer);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }

            public void Dispose() { _listener.Close(); }
        }

        const string Nodes = "[{\"id\":5,\"manufacturer\":\"Acme\",\"product\":\"Plug\",\"product_code\":\"0001\",\"generic\":16,\"specific\":1,\"connected\":true," +
            "\"instances\":[{\"cc\":37,\"ep\":0},{\"cc\":67,\"ep\":1},{\"cc\":99,\"ep\":0}]," +
            "\"parameters\":[{\"number\":3,\"name\":\"LED\",\"type\":2,\"size\":1,\"options\":[{\"value\":0,\"description\":\"off\"},{\"value\":1,\"description\":\"on\"}]}]," +
            "\"associations\":[{\"id\":1,\"endpoint\":0,\"description\":\"Lifeline\"}]}]";

        static SysZWaveController Controller(XmlDocument doc, GatewayApi api)
        {
            Components.ResetDescriptors();
            SysZWaveController ctrl = Components.Create<SysZWaveController>(doc, 1);
            ctrl.internal_server_ctrl = false;
            ctrl.ip_address = api.Address;
            return ctrl;
        }

        [Fact]
        public void NodesReadFromTheGateway_SavedAndReloaded_KeepTheirCommandInstances()
        {
            using (GatewayApi api = new GatewayApi())
            {
                api.Answers["zwave-getNodes"] = "1|" + Nodes;
                XmlDocument doc = new XmlDocument();
                SysZWaveController ctrl = Controller(doc, api);

                Assert.True(ctrl.ControllerRetrieveNodes(), ctrl.GetLastErrorText());
                SysZWaveController.SysZWaveNode node = ctrl._temp_nodes[5];
                // Classes 0x25 and 0x43 are built as their instance classes; class 99 has none and is left out.
                Assert.IsType<SysZWaveCommandInstanceSwitchBinary>(node._CommandInstances[0]);
                SysZWaveCommandInstanceThermostatSetpoint setpoint = Assert.IsType<SysZWaveCommandInstanceThermostatSetpoint>(node._CommandInstances[1]);
                Assert.Equal(2, node._CommandInstances.Count);
                setpoint.use_gateway = true;
                setpoint.knx_setpoint_eco_group = new commComponents.KnxReadGroup(true, "1/2/3");
                Assert.Equal(SysZWaveController.SysZWaveParamType._selector, node.Parameters[3].pType);
                Assert.Equal(new[] { 0, 1 }, node.Parameters[3].pOptions.Select(o => o.oValue));
                Assert.Equal("Lifeline", node.Associations[1]._Description);

                node.name = "Kitchen plug";
                ctrl.nodes = new Dictionary<int, SysZWaveController.SysZWaveNode>(ctrl._temp_nodes);
                SysZWaveController loaded = Components.Reload(doc, ctrl);

                SysZWaveController.SysZWaveNode reloaded = loaded.nodes[5];
                Assert.Equal("Kitchen plug", reloaded.name);
                Assert.Equal("Plug", reloaded.ProductName);
                Assert.IsType<SysZWaveCommandInstanceSwitchBinary>(reloaded.getCommandInstance(37, 0));
                Assert.True(((SysZWaveCommandInstanceThermostatSetpoint)reloaded.getCommandInstance(67, 1)).knx_setpoint_eco_group.hasKNXGroup("1/2/3"));
                Assert.Equal(api.Address, loaded.ip_address);
            }
        }

        [Fact]
        public void GatewayAskingForLogin_IsLoggedInOnce_AndAnErrorAnswerIsReported()
        {
            using (GatewayApi api = new GatewayApi())
            {
                api.RequireLogin = true;
                api.Answers["zwave-getParameter"] = "1|17";
                api.Answers["zwave-getAssociations"] = "1|1,3|4";
                api.Answers["zwave-setParameter"] = "2|node asleep";
                SysZWaveController ctrl = Controller(new XmlDocument(), api);

                int value; bool valid;
                Assert.True(ctrl.ControllerRetrieveParameterValue(5, 3, out value, out valid));
                Assert.Equal(17, value);
                Assert.Equal(1, api.Logins);

                List<int> nodes = null, multi = null;
                Assert.True(ctrl.ControllerRetrieveAssociationsValue(5, 1, ref nodes, ref multi));
                Assert.Equal(new[] { 1, 3 }, nodes);
                Assert.Equal(new[] { 4 }, multi);

                Assert.False(ctrl.ControllerStoreParameterValue(5, 3, 1, 0));
                Assert.Equal("node asleep", ctrl.GetLastErrorText());
            }
        }
    }
}
