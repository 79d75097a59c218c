using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using commComponents;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class GroupManagerTests
    {
        [Fact]
        public void GroupWithLights_SavedAndReloaded_KeepsThemAndPublishesOnlyTheLightCommands()
        {
            // The descriptor tables are static, so they are reset before the group publishes its
            // commands.
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysGroupManager group = Components.Create<SysGroupManager>(doc, 2);
            SysGroupLight light = new SysGroupLight { index = 4, name = "Hall", ref_obj_path = "page1/lamp" };
            group.lights = new Dictionary<int, SysGroupLight> { { 4, light } };

            SysGroupManager loaded = Components.Reload(doc, group);

            Assert.Equal("Hall", loaded.lights[4].name);
            // The reload gives each light the manager that loaded it as its parent.
            Assert.Same(loaded, loaded.lights[4].parent);
            // Only lights were added, so the switch commands are published and the roller commands
            // of shutters are not.
            Dictionary<int, GenericCommandDesc> commands = commonDefs.commandDescs[GenericCommandDesc.generateID(group.getHtmlName(), 2)];
            Assert.Contains(commands.Values, c => c._name == "turnSwitchAllPowerOn");
            Assert.DoesNotContain(commands.Values, c => c._name == "turnRollerAllOpen");
        }

        [Fact]
        public void PageObjectAlreadyInTheGroup_IsRefusedOnlyForAnElementOfTheSameKind()
        {
            Components.ResetDescriptors();
            SysGroupManager group = Components.Create<SysGroupManager>(new XmlDocument(), 1);
            group.lights = new Dictionary<int, SysGroupLight> { { 0, new SysGroupLight { index = 0, ref_obj_path = "page1/obj" } } };

            // The same path is refused for another light, allowed for a shutter, and a different
            // path is allowed for a light.
            Assert.True(group.IsRefObjectAlreadyUsed("page1/obj", new SysGroupLight { index = 1 }));
            Assert.False(group.IsRefObjectAlreadyUsed("page1/obj", new SysGroupShutter { index = 1 }));
            Assert.False(group.IsRefObjectAlreadyUsed("page1/other", new SysGroupLight { index = 1 }));
        }

        [Fact]
        public void ElementRenamedInThePropertyGrid_KeepsItsNameWhenAPageObjectIsLinked()
        {
            var light = new SysGroupLight();
            // The name is set through the property descriptor, the way the property grid sets it.
            TypeDescriptor.GetProperties(light)["name"].SetValue(light, "Hall");

            // The linked object carries its own _name, "Lamp 3", which must not replace the "Hall"
            // set above.
            light.ref_object = new PageObject();

            Assert.Equal("Hall", light.name);
        }

        /// <summary>
        /// A minimal page object: the element sees only its _name field.
        /// </summary>
        class PageObject
        {
            public string _name = "Lamp 3";
        }
    }
}
