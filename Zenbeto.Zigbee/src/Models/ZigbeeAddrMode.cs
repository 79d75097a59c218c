/*
 * Zigbee addressing modes as numeric codes, from indirect (0) up to IEEE (3).
 */
namespace Zenbeto.Zigbee.Models;

public enum ZigbeeAddrMode
{
	INDIRECT	= 0x00,
	GROUP		= 0x01,
	SHORT		= 0x02,
	IEEE		= 0x03
}
