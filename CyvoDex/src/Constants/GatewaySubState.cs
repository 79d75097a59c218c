/*
 * Names gateway sub-states: values 1 to 4 are configuration tasks, 0x80 to 0x82 are command and
 * activation tasks, 0x83 has no member, and IDLE at 0 is the default value.
 */
namespace CyvoDex.Constants
{
    public enum GatewaySubState
    {
        IDLE = 0x00, // 0
        PERFORMING_TASK_CONFIGURATION_SERVICE_HANDLER = 0x01, // 1
        PERFORMING_TASK_SCENE_CONFIGURATION = 0x02, // 2
        PERFORMING_TASK_INFORMATION_SERVICE_CONFIGURATION = 0x03, // 3
        PERFORMING_TASK_CONTACT_INPUT_CONFIGURATION = 0x04, // 4
        PERFORMING_TASK_COMMAND = 0x80, // 128
        PERFORMING_TASK_ACTIVATE_GROUP = 0x81, // 129
        PERFORMING_TASK_ACTIVATE_SCENE = 0x82, // 130
        RESERVED_132 = 0x84 // 132
    }
}
