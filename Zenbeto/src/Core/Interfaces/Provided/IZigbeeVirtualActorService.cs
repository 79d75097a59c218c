/*
 * Maps a channel and command name to endpoint, command address, cluster and payload bytes, and
 * maps a property write to cluster, manufacturer code and bytes. Async send variants take an
 * optional flow id and return a success flag.
 */
namespace Zenbeto.Core.Interfaces.Provided
{
    using Zenbeto.Core.Configuration;
    using System;
    using System.Threading.Tasks;

    public interface IZigbeeVirtualActorService
    {
        (ushort endpoint, byte commandAddress, ushort cluster, byte[] payload) DeviceCommand(ChannelInfo channelInfo, string commandName, object[] parameters);
        (ushort cluster, ushort manufacturerCode, byte[] writeProperty) WriteProperty(ChannelInfo channelInfo, string propertyName, object propertyValue);
        Task<bool> SendDeviceCommand(Guid? flowId, string hubIdentifier, ChannelInfo channelInfo, string commandName, object[] parameters);
        Task<bool> SendWriteProperty(Guid? flowId, string hubIdentifier, ChannelInfo channelInfo, string propertyName, object parameter);
    }
}
