using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using commComponents;
using sysComponents;
using Utils;
using Xunit;

namespace sysComponents.Tests
{
    public class ComponentsTests
    {
        public ComponentsTests()
        {
            commonDefs.commandDescs = new OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            commonDefs.statusDescs = new OrderedDictionary<string, Dictionary<int, GenericStatusDesc>>();
        }

        // Creates the component under a system node, the way the system tree adds one.
        static T Create<T>(XmlDocument doc, int index) where T : SysGenericObj, new()
        {
            if (doc.DocumentElement == null)
                doc.AppendChild(doc.CreateElement("system"));
            var comp = new T();
            Assert.True(comp.initWithContainer(doc.DocumentElement, index, ""));
            doc.DocumentElement.AppendChild(comp.my_node);
            return comp;
        }

        // Saves the document and loads the component again from its element.
        static T Reload<T>(XmlDocument doc, T comp) where T : SysGenericObj, new()
        {
            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            var loaded = new T();
            loaded.init(copy.DocumentElement.SelectSingleNode(comp.my_node.Name), "");
            return loaded;
        }

        static void Edit(object comp, string property, object value)
        {
            TypeDescriptor.GetProperties(comp)[property].SetValue(comp, value);
        }

        [Fact]
        public void AudioVideoDevice_EditedThroughItsProperties_SavesReloadsAndPublishesItsCommands()
        {
            var doc = new XmlDocument();
            var xbmc = Create<SysXBMCDevice>(doc, 3);
            Edit(xbmc, "host", "192.168.10.20");
            Edit(xbmc, "port", 9090);
            Edit(xbmc, "name", "Living room");

            var loaded = Reload(doc, xbmc);
            Assert.Equal("192.168.10.20", loaded.host);
            Assert.Equal(9090, loaded.port);
            Assert.Equal("Living room", loaded.name);
            Assert.Equal(3, loaded.index);

            // The commands are registered under the component's html name and index.
            var id = GenericCommandDesc.generateID(xbmc.getHtmlName(), 3);
            Assert.True(commonDefs.commandDescs.ContainsKey(id));
            Assert.StartsWith("Living room-", commonDefs.commandDescs[id][500]._description);
        }

        [Fact]
        public void SystemRoot_EditedThroughItsProperties_SavesReloadsAndMatchesItsKnxCommands()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<System label=\"x\" index=\"0\"/>");
            var sys = new SysComp();
            sys.init(doc.DocumentElement, "");
            Edit(sys, "plant_name", "Villa");
            Edit(sys, "ext_addr_port", 7550);
            Edit(sys, "latitude", 45.5);
            Edit(sys, "service_pass", "secret");
            Edit(sys, "security_passwords", new List<SysSecurityPassword> { new SysSecurityPassword(0, "Door", "1234") });
            Assert.Same(sys.security_passwords[0], sys.addNewSecurityPassword("Other", "1234"));
            Assert.Equal(1, sys.addNewSecurityPassword("Gate", "999").index);
            sys.WriteSecurityPasswords();

            var copy = new XmlDocument();
            copy.LoadXml(doc.OuterXml);
            var loaded = new SysComp();
            loaded.init(copy.DocumentElement, "");
            Assert.Equal("Villa", loaded.plant_name);
            Assert.Equal(7550, loaded.ext_addr_port);
            Assert.Equal(45.5, loaded.latitude);
            Assert.Equal("secret", loaded.service_pass);
            Assert.NotEqual("secret", copy.DocumentElement.GetAttribute("service_pass_encrypted"));
            Assert.Equal(new[] { "Door", "Gate" }, loaded.security_passwords.ConvertAll(p => p.name));

            // The KNX send commands are published, and a command targets the group of its first parameter.
            int bit = (int)SysComp.CommandBase.COMM_SEND_KNX_BIT;
            Assert.True(commonDefs.commandDescs[GenericCommandDesc.generateID(sys.getHtmlName(), 0)].ContainsKey(bit));
            Assert.True(loaded.MatchKnxCommand(bit, "1/2/3|1", "1/2/3"));
            Assert.False(loaded.MatchKnxCommand(bit, "1/2/4|1", "1/2/3"));
            Assert.False(loaded.MatchKnxCommand((int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY, "1/2/3|1", "1/2/3"));
        }
    }
}
