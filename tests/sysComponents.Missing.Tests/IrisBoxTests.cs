using System.Xml;
using commComponents;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class IrisBoxTests
    {
        [Fact]
        public void HeatMeterSavedAndReloaded_KeepsItsTypeAndPublishesFlowStatusesLinkedToTheMeter()
        {
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysIrisBox box = Components.Create<SysIrisBox>(doc, 1);
            SysIrisCounter meter = new SysIrisCounter { parent = box, index = 2, name = "Heat", counter_type = SysIrisCounter.SysIrisCounterType.HeatMeter403_1 };
            XmlElement node = doc.CreateElement("meter");
            // The meter is written into a "meters" element under the box node by hand, and the box
            // reads it back from there on reload.
            meter.updateNode(ref node);
            box.my_node.AppendChild(doc.CreateElement("meters")).AppendChild(node);

            SysIrisBox loaded = Components.Reload(doc, box);
            // The statuses are rebuilt after the reload, so they point at the reloaded counter and
            // not at the one created here.
            loaded.recreateStatusDesc();

            SysIrisCounter back = loaded.counters[2];
            Assert.Equal(SysIrisCounter.SysIrisCounterType.HeatMeter403_1, back.counter_type);
            // Meter statuses are keyed by the box's html name plus "Meter", and by the counter
            // index 2.
            var statuses = commonDefs.statusDescs[GenericStatusDesc.generateID(loaded.getHtmlName() + "Meter", 2)];
            Assert.Equal("getActualValueFlow", statuses[(int)SysIrisBox.SysDeviceStatus.Total_volume].name);
            // The status is linked to the reloaded counter object itself.
            Assert.Same(back, statuses[(int)SysIrisBox.SysDeviceStatus.Actual_temperature_2].parent);
        }
    }
}
