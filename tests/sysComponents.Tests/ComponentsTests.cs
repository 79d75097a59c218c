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
    }
}
