/*
 * Zigbee application profile identifiers as 16-bit constants, for Home Automation and Green Power.
 */
namespace Zenbeto.Zigbee.Models;

public static class ZigbeeProfiles
{
	public const ushort HOME_AUTOMATION 	= 0x104;
	public const ushort GREEN_POWER 		= 0xA1E0;
}
