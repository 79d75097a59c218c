/*
 * A value record for one channel watched by a load controller, pairing the channel with its
 * nominal consumption and priority parameters.
 */
using Zenbeto.HappyHome20.ObjModel.Channels;
using GW_Models.Shared;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class LoadcontrollerMonitoredChannel
    {
        public ZigbeeGenericChannel Channel { get; set; }
        public ExtendedParameterElement LoadNominalConsumption { get; set; }
        public ExtendedParameterElement Priority { get; set; }

        public string ChannelId { get; set; }

        /// <summary>
        /// Two entries are equal when ChannelId matches and both parameters compare equal under ==;
        /// the Channel property itself is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is LoadcontrollerMonitoredChannel channel &&

                   ChannelId == channel.ChannelId && LoadNominalConsumption == channel.LoadNominalConsumption && Priority == channel.Priority;
        }
    }
}
