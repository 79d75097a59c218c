/*
 * Covers light, shutter and thermostat widgets as another part of WidgetTests, using its Place,
 * Edit, Reload and Wire helpers and the preview calls recorded in sent. Each test edits properties
 * as the property grid would, then checks a side effect: dropped buttons, a single notification,
 * or a clamped value. Most tests then reload the widget from the saved XML. Two tests check that
 * the ETS sync analysis finds nothing to update and that Z-Wave commands resolve on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using commComponents;
using Xunit;

namespace UIComponents.Tests
{
    // Widgets of the gateway families: lights, shutters and thermostats.
    public partial class WidgetTests
    {
        [Fact]
        public void Light_PulseAccessDropsButtons_AndReloadsWithItsGroup()
        {
            var doc = new XmlDocument();
            var lamp = Place<UILampada>(doc);
            Edit(lamp, "on_off_group", new KnxWriteGroup("1/2/3"));
            // Buttons are turned on first so the next edit has something to drop.
            Edit(lamp, "use_buttons", true);
            Edit(lamp, "acc_type", UILampadaAccType.onP);

            // Switching to onP turned use_buttons off, and the preview got accType with value 2
            // for this widget's guid.
            Assert.False(lamp.use_buttons);
            Assert.Contains(sent, s => s.Item1 == lamp.guid && s.Item2 == "accType" && s.Item3 == "2");

            var loaded = Reload(doc, lamp);
            Assert.Equal(UILampadaAccType.onP, loaded.acc_type);
            Assert.False(loaded.use_buttons);
            Assert.Equal("1/2/3", loaded.on_off_group.ToString());
            Assert.Equal(lamp.guid, loaded.guid);
        }

        [Fact]
        public void Shutter_NotifiesOnlyARealMovementChange_AndReloads()
        {
            var doc = new XmlDocument();
            var roller = Place<UIRoller>(doc);
            Edit(roller, "movement_type", UIRollerMovementType.Both);
            // Setting the same value a second time is not a change.
            Edit(roller, "movement_type", UIRollerMovementType.Both);

            // Exactly one movementType message is recorded, counting placement and both edits.
            Assert.Single(sent, s => s.Item2 == "movementType");
            Assert.Equal(UIRollerMovementType.Both, Reload(doc, roller).movement_type);
        }

        [Fact]
        public void Thermostat_ClampsANegativeRange_AndReloads()
        {
            var doc = new XmlDocument();
            var comfort = Place<UIComfort>(doc);
            // A negative minimum is stored as 0.
            Edit(comfort, "setpointrange_mintemp_winter", -5);
            Assert.Equal(0, comfort.setpointrange_mintemp_winter);

            Edit(comfort, "setpointrange_mintemp_winter", 18);
            Assert.Equal(18, Reload(doc, comfort).setpointrange_mintemp_winter);
        }

        [Fact]
        public void Thermostat_ReimportedFromEtsWithItsOwnSetpointAddresses_NeedsNoUpdate()
        {
            var comfort = Place<UIComfort>(new XmlDocument());
            Edit(comfort, "setpoint_temp_group", new KnxWriteGroup("1/1/1"));
            Edit(comfort, "setpoint_temp_fb_group", new KnxReadGroup(false, "1/1/2"));
            // The import names the widget by its label and type THERMOSTAT, and its setpoint and
            // feedback addresses equal the widget's own.
            var import = new ImportableLogicalFunction { Name = comfort.Etichetta, Type = "THERMOSTAT" };
            import.GroupAddresses["setpoint"] = new List<ImportableGroupAddress> { new ImportableGroupAddress { Address = "1/1/1" } };
            import.GroupAddresses["setpoint_feedback"] = new List<ImportableGroupAddress> { new ImportableGroupAddress { Address = "1/1/2" } };
            var project = new ImportEtsUI.ProjectObjectRef { Instance = comfort, TypeName = typeof(UIComfort).FullName };

            // An empty result from the analysis means the widget needs no update.
            Assert.Empty(ImportEtsUI.AnalyzeSyncStatus(new List<ImportableLogicalFunction> { import }, new List<ImportEtsUI.ProjectObjectRef> { project }, "Page", "Function"));
        }

        [Fact]
        public void Thermostat_WithAZWaveCommandMissingItsEndpoint_StillLoadsItsOtherCommands()
        {
            var controller = AddSystemComponent<sysComponents.SysZWaveController>(1);
            // Node 5 offers only command 37 at endpoint 0; no instance exists for 67.
            var node = new sysComponents.SysZWaveController.SysZWaveNode { _NodeId = 5 };
            var onOff = new sysComponents.SysZWaveController.SysZWaveCommandInstance(37, 0);
            node._CommandInstances.Add(onOff);
            controller._nodes[5] = node;
            var doc = new XmlDocument();
            var element = (XmlElement)Place<UIComfort>(doc).my_node;
            // The element names gateway index 1 and node 5; the setpoint command has no endpoint
            // attribute, and the on/off command has endpoint 0.
            element.SetAttribute("ZWaveGW_index", "1");
            element.SetAttribute("zwave_node_id", "5");
            element.SetAttribute("zwave_cmd_id_setpoint", "67");
            element.SetAttribute("zwave_cmd_id_on_off", "37");
            element.SetAttribute("zwave_cmd_endpoint_on_off", "0");

            // Loaded straight from the edited element rather than through Reload, so init reads
            // the hand-set attributes.
            var loaded = new UIComfort();
            Wire(loaded);
            loaded.init(element, 0, 0);
            // The setpoint stays null, yet loading continues and resolves on/off to the
            // controller's own instance.
            Assert.Null(loaded.zwave_instance_setpoint);
            Assert.Same(onOff, loaded.zwave_instance_on_off);
        }
    }
}
