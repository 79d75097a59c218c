/*
 * Zigbee device roles as byte codes: coordinator 0, router 1, end device 2.
 */
namespace Zenbeto.Zigbee.Models;

public enum ZigbeeLogicalType : byte
{
	Coordinator 	= 0x00,
	Router 			= 0x01,
	EndDevice 		= 0x02,
}
