namespace sysComponents
{
    /// <summary>
    /// Codes of the commands the access control registers with the gateway's command server
    /// (SysAccessControl.generateCommandDescs). The gateway's own numbers are unknown: made up,
    /// after SysComp's codes.
    /// </summary>
    public static class CommissioningServer
    {
        public static class Commands
        {
            public enum COMMAND_TYPE { CHECK_CODE = 1200, STOP_WALLET_SERVICE }
        }

        public static class CommandCategoryGenerator
        {
            public enum Categories { DESKTOP }
        }
    }

    /// <summary>
    /// Output commands of the main controller: the codes that the old "Set IO Port" (1011) and
    /// "On-Off Request" (1013) become when their parameters are migrated, as in SysGenericGw.
    /// </summary>
    public static class MainControllersCommandsHelper
    {
        public enum OUTPUT_COMMANDS { SET_IO_PORT = 1016, ON_OFF = 1017 }
    }
}
