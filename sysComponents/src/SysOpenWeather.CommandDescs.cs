/*
 * Rebuilds the command and status descriptions this weather object offers: existing command
 * descriptions are removed, then two new ones are created and added to the system.
 */
using commComponents;
using commComponents.CustomAttributes;

namespace sysComponents
{
    [UIComponentPriority(10, 200, 0, true, true)]
    public partial class SysOpenWeather : SysGenericObj
    {
        internal void updateCommandsAndStatus()
        {
            // Commands are regenerated before status descriptions on every call.
            generateCommandDescs();
            generateStatusDescs();
        }

        public override void generateCommandDescs()
        {
            removeCommandDescs();

            string htmlRefresh = getHtmlName();

            // The first command takes no parameters and is registered with 5000.
            new GenericCommandDesc(Resources.SysOpenWeather.RefreshLabelCommand, _name + "-" + Resources.SysOpenWeather.RefreshDescriptionCommand, 0, new GenericCommandParam[] { },
                htmlRefresh, index, this, 5000, 10, 200).addCommandToSystem();

            // The second command has a single combo-type parameter keyed "change_moment_command"
            // and is registered with 5001.
            new GenericCommandDesc(Resources.SysOpenWeather.RefreshDynamic, _name + "-" + Resources.SysOpenWeather.RefreshDynamic, 1, 
                new GenericCommandParam[] 
                {
                    new GenericCommandParam(Resources.SysOpenWeather.change_moment_command, "change_moment_command", GenericCommandParam.GenericCommandParamType.combo)
                },
                htmlRefresh, index, this, 5001, 10, 200, 1).addCommandToSystem();
        }
    }
}
