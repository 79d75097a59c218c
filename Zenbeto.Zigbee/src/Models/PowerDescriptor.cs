/*
 * Holds a device's power descriptor: the current power mode, the available and current power
 * sources, and the level of the current source.
 */
namespace Zenbeto.Zigbee.Models
{
    public class PowerDescriptor
    {
        public CurrentPowerMode CurrentPowerMode { get; set; }
        public PowerSource AvailablePowerSources { get; set; }
        public PowerSource CurrentPowerSources { get; set; }
        public PowerLevel CurrentPowerSourceLevel { get; set; }
    }
}
