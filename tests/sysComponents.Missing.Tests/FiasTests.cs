using System;
using System.Collections.Generic;
using System.Xml;
using commComponents;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class FiasTests
    {
        [Fact]
        public void RoomWithItsOwnPreCheckinTime_SavedAndReloaded_KeepsItAndReportsItsCheckinStatus()
        {
            // commonDefs holds the descriptor tables as static fields shared by every test, so
            // they are reset before this test publishes its own.
            Components.ResetDescriptors();
            XmlDocument doc = new XmlDocument();
            SysGatewayFIAS fias = Components.Create<SysGatewayFIAS>(doc, 1);
            fias.TCP_IP = "127.0.0.1";
            fias.PreCheckinTime = TimeSpan.FromHours(2);
            // The room overrides the general timing with 45 minutes against the gateway's 2 hours,
            // so the reload must keep the two values apart.
            SysGatewayFIASRoom room = new SysGatewayFIASRoom { index = 3, name = "Suite", RoomNumber = "101", OverrideGeneralTiming = true, PreCheckinTime = TimeSpan.FromMinutes(45) };
            fias.Rooms = new Dictionary<int, SysGatewayFIASRoom> { { 3, room } };

            SysGatewayFIAS loaded = Components.Reload(doc, fias);

            Assert.Equal(TimeSpan.FromHours(2), loaded.PreCheckinTime);
            SysGatewayFIASRoom back = loaded.Rooms[3];
            Assert.Equal("101", back.RoomNumber);
            Assert.True(back.OverrideGeneralTiming);
            Assert.Equal(TimeSpan.FromMinutes(45), back.PreCheckinTime);
            // The room statuses are keyed by the gateway's html name with "@1" for its index, and
            // by the room index 3.
            Assert.Contains(commonDefs.statusDescs[GenericStatusDesc.generateID(loaded.getHtmlName() + "@1", 3)].Values, s => s.name == "getCheckinStatus");
        }
    }
}
