/*
 * Checks every room of a hotel manager for lights, shutters and thermostats with a group address
 * entry whose group list is null or empty, and returns one status per room index. Each device's
 * entries are walked in order: the device is marked true while entries have groups, then marked
 * false and listed at the first empty one. For each device type, a room with any failing device
 * gets one formatted report line appended.
 */
using commComponents;
using sysComponents.Resources;
using System.Collections.Generic;
using System.Linq;

namespace sysComponents
{
    public static class SysHotelManagerVerifier
    {
        public static Dictionary<int, SysHotelManagerStatus> GetVerificationRooms(SysHotelManager hotelManager)
        {
            // Keyed by room index, so rooms sharing an index merge into one status and their
            // flags, lists and report lines accumulate. Within a room, devices are keyed by their
            // own index, so a later device with the same index overwrites the earlier flag.
            Dictionary<int, SysHotelManagerStatus> roomdatasource = new Dictionary<int, SysHotelManagerStatus>();

            foreach (SysHotelManagerRoom room in hotelManager.Rooms)
            {
                string report = string.Empty;

                // The status is created only on the first room with this index and reused after
                // that.
                if (!roomdatasource.ContainsKey(room.index))
                {
                    roomdatasource[room.index] = new SysHotelManagerStatus();
                }
                List<SysHotelManagerLight> lightDefinedWithoutGroup = new List<SysHotelManagerLight>();
                foreach (SysHotelManagerLight light in room.lights)
                {
                    #region Checking Light
                    // For example, entries [A with 2 groups, B with 0] set the light true after A,
                    // then false at B; the light is added to both lists and the loop stops. A
                    // light with no entries gets no map entry at all, so it doesn't lower
                    // lightReport.
                    foreach (KnxGroupAddress knxg in light.knxGroups_for_light_type)
                    {
                        if (knxg.groups != null && knxg.groups.Count > 0)
                        {
                            roomdatasource[room.index].lightStatus[light.index] = true;
                        }
                        else
                        {
                            roomdatasource[room.index].lightStatus[light.index] = false;
                            // The local list feeds only this room's message, while the status list
                            // keeps the devices for the details dialog; with a shared room index
                            // the status list spans rooms but each message covers one room.
                            lightDefinedWithoutGroup.Add(light);
                            roomdatasource[room.index].lightsWithoutGroup.Add(light);
                            break;
                        }
                    }

                    #endregion

                }
                // The message formats the resource text with the failing lights joined by ", ",
                // using each item's ToString. The trailing "\n" keeps each device type on its own
                // line.
                if(lightDefinedWithoutGroup.Count > 0)
                {
                    report = string.Format(SysHotelManagerStrings.lightReport_message, string.Join(", ", lightDefinedWithoutGroup));
                    roomdatasource[room.index].report += report + "\n";
                }


                // Shutters follow the same rule, using their own group address list.
                List<SysHotelManagerShutter> shutterDefinedWithoutGroup = new List<SysHotelManagerShutter>();
                foreach (SysHotelManagerShutter shutter in room.shutters)
                {
                    #region Checking Shutter
                    foreach (KnxGroupAddress knxg in shutter.knxGroups_for_shutter_type)
                    {
                        if (knxg.groups != null && knxg.groups.Count > 0)
                        {
                            roomdatasource[room.index].shutterStatus[shutter.index] = true;
                        }
                        else
                        {
                            roomdatasource[room.index].shutterStatus[shutter.index] = false;
                            shutterDefinedWithoutGroup.Add(shutter);
                            roomdatasource[room.index].shuttersWithoutGroup.Add(shutter);
                            break;
                        }
                    }
                    #endregion
                }
                if (shutterDefinedWithoutGroup.Count > 0)
                {
                    report = string.Format(SysHotelManagerStrings.shutterReport_message, string.Join(", ", shutterDefinedWithoutGroup));
                    roomdatasource[room.index].report += report + "\n";
                }


                // Thermostats follow the same rule, using their own group address list.
                List<SysHotelManagerThermostat> thermostatDefinedWithoutGroup = new List<SysHotelManagerThermostat>();
                foreach (SysHotelManagerThermostat thermostat in room.thermostats)
                {
                    #region Checking Thermostat
                    foreach (KnxGroupAddress knxg in thermostat.knxGroups_for_thermo_type)
                    {
                        if (knxg.groups != null && knxg.groups.Count > 0)
                        {
                            roomdatasource[room.index].thermostatStatus[thermostat.index] = true;
                        }
                        else
                        {
                            roomdatasource[room.index].thermostatStatus[thermostat.index] = false;
                            thermostatDefinedWithoutGroup.Add(thermostat);
                            roomdatasource[room.index].thermostatsWithoutGroup.Add(thermostat);
                            break;
                        }
                    }
                    #endregion
                }
                if (thermostatDefinedWithoutGroup.Count > 0)
                {
                    report = string.Format(SysHotelManagerStrings.thermostatReport_message, string.Join(", ", thermostatDefinedWithoutGroup));
                    roomdatasource[room.index].report += report + "\n";
                }
            }

            // A room with no devices still gets an entry with empty maps and an empty report, so
            // all three flags read true and the row shows OK.
            return roomdatasource;
        }
    }
}
