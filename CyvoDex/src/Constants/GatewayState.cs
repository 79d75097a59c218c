/*
 * Names gateway states 0 to 4; default(GatewayState) is TEST_MODE because it holds 0.
 */
namespace CyvoDex.Constants
{
    public enum GatewayState
    {
        TEST_MODE = 0x00, // 0
        GATEWAY_MODE_NO_ACTUATOR = 0x01, // 1
        GATEWAY_MODE_WITH_ACTUATORS = 0x02, // 2
        BEACON_MODE_NOT_CONFIGURED = 0x03, // 3
        BEACON_MODE_CONFIGURED = 0x04 // 4
    }
}
