using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class MqttServerTests
    {
        [Fact]
        public void BrokerWithAListenerAndAnAccount_SavedAndReloaded_KeepsThemForTheLocalClients()
        {
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysGatewayMQTTServer server = Components.Create<SysGatewayMQTTServer>(doc, 1);
            // TLS and authentication are on and the client certificate is off, so the reload must
            // keep the three flags apart.
            SysGatewayMQTTServerInterfaces secure = new SysGatewayMQTTServerInterfaces { name = "Secure", IpPort = 8883, UseTLS = true, RequireAuthentication = true };
            server.SysGatewayMQTTServerInterfaces = new List<SysGatewayMQTTServerInterfaces> { secure };
            server.UsernameAndPasswordDictionary = new Dictionary<string, string> { { "panel", "s3cret" } };

            SysGatewayMQTTServer loaded = Components.Reload(doc, server);

            SysGatewayMQTTServerInterfaces back = loaded.SysGatewayMQTTServerInterfaces.Single();
            // Clients keep their choice by Guid, so it must survive the reload.
            Assert.Equal(secure.Guid, back.Guid);
            Assert.Equal(8883, back.IpPort);
            Assert.True(back.UseTLS && back.RequireAuthentication && !back.RequiredClientCertificate);
            // The accounts are saved with the broker, passwords included.
            Assert.Equal("s3cret", loaded.UsernameAndPasswordDictionary["panel"]);
        }

        [Fact]
        public void AccountsTable_DropsRowsWithoutUsername_AndKeepsTheLastPasswordOfARepeatedOne()
        {
            // Blank usernames are dropped and names are trimmed, so " panel " overwrites "panel"
            // with "b". A null password is read as an empty one.
            Dictionary<string, string> users = SysGatewayMQTTServerUsersEditor.ReadRows(new[]
            {
                new KeyValuePair<string, string>("panel", "a"),
                new KeyValuePair<string, string>("  ", "x"),
                new KeyValuePair<string, string>(" panel ", "b"),
                new KeyValuePair<string, string>("tablet", null)
            });

            // Sorting the keys keeps the check independent of dictionary order.
            Assert.Equal(new[] { "panel", "tablet" }, users.Keys.OrderBy(k => k));
            Assert.Equal("b", users["panel"]);
            Assert.Equal("", users["tablet"]);
        }
    }
}
