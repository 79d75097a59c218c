using System.Collections.Generic;
using System.Xml;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class SonosTopologyTests
    {
        [Fact]
        public void Topology_SavedAndReloaded_PointsAtTheReloadedPlayersWithItsCoordinator()
        {
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysSonosManager manager = Components.Create<SysSonosManager>(doc, 1);
            SysSonosPlayerExt kitchen = new SysSonosPlayerExt { index = 1, name = "Kitchen", host = "10.0.0.5" };
            SysSonosPlayerExt lounge = new SysSonosPlayerExt { index = 2, name = "Lounge", host = "10.0.0.6" };
            manager.players = new List<SysSonosPlayerExt> { kitchen, lounge };
            SysSonosTopology party = new SysSonosTopology { index = 1, name = "Party", parent = manager };
            // The coordinator is also a member, and both refer to the manager's player objects.
            party.groups.Add(new SysSonosTopology.SysSonosTopologyGroup { coordinator = lounge, members = { kitchen, lounge } });
            manager.topologies = new List<SysSonosTopology> { party };

            SysSonosManager loaded = Components.Reload(doc, manager);

            SysSonosTopology.SysSonosTopologyGroup group = Assert.Single(Assert.Single(loaded.topologies).groups);
            Assert.Equal("Lounge", group.coordinator.name);
            // After the reload, the coordinator is the manager's own player under index "2", not a
            // separate copy.
            Assert.Same(loaded._players_by_index["2"], group.coordinator);
            // The members come back in the order they were added.
            Assert.Equal(new[] { "Kitchen", "Lounge" }, group.members.ConvertAll(p => p.name));
        }
    }
}
