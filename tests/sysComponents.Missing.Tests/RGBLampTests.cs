using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using commComponents;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class RGBLampTests
    {
        [Fact]
        public void HueLamp_GatewayAndElementEditedThroughItsProperties_ReloadResolvedAndPublishesTheColourCommands()
        {
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysGatewayHue hue = Components.Create<SysGatewayHue>(doc, 1);
            SysGatewayHueElement sofa = new SysGatewayHueElement { index = 4, name = "Sofa" };
            hue.data = new Dictionary<int, SysGatewayHueElement> { { 4, sofa } };
            // The lookup answers only for SysGatewayHue, with the one gateway. Any other type gets
            // an empty list.
            d_searchObjByType search = (type, sys) => type == typeof(SysGatewayHue) ? new List<object> { hue } : new List<object>();
            SysRGBLamp lamp = Components.Create<SysRGBLamp>(doc, 2);
            lamp.searchObjByType = search;
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(lamp);
            // The values are set in the grid's order: lamp type, then gateway, then element.
            props["lamp_type"].SetValue(lamp, SysRGBLamp.SysRGBLampType.Hue);
            props["gatewayHue"].SetValue(lamp, hue);
            props["hue_element"].SetValue(lamp, sofa);

            SysRGBLamp loaded = Components.Reload(doc, lamp);
            // The delegate is not part of the saved XML, so it is handed to the loaded lamp before
            // the references are resolved after load.
            loaded.searchObjByType = search;
            loaded.updateAfterSystemLoadFinished();

            Assert.Equal(SysRGBLamp.SysRGBLampType.Hue, loaded.lamp_type);
            Assert.Same(hue, loaded.gatewayHue);
            Assert.Same(sofa, loaded.hue_element);
            // The key uses the lamp's html name and index 2. Command 152 is the colour setter and
            // takes three parameters.
            Dictionary<int, GenericCommandDesc> commands = commonDefs.commandDescs[GenericCommandDesc.generateID(lamp.getHtmlName(), 2)];
            Assert.Equal("setRGBColor", commands[152]._name);
            Assert.Equal(3, commands[152].num_parametri);
        }
    }
}
