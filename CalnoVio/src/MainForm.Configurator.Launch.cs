/*
 * Signal values for the configurator being opened or closed, plus None.
 */
namespace CalnoVio
{
    internal enum ConfiguratorIpcSignal
    {
        None,
        Opened,
        Closed
    }
}
