/*
 * Two-valued enum separating ZigBee from IotHub, where ZigBee is the default value 0.
 */
namespace Zenbeto.Core.Configuration
{
    public enum ChannelInfoBus
    {
        ZigBee,
        IotHub
    }
}
