/*
 * Reads a hub's channel records from the status store, then each channel's status records, and
 * appends one entry per property value to a caller-supplied list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenbeto.Common.Attributes;
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Core.Configuration;
using Zenbeto.Core.Interfaces.Provided;

namespace Zenbeto.Core.Services
{
    [AutoWire]
    public class StatusHighLevelService : IStatusHighLevelService
    {
        readonly IObjectModelService _objectModelService;

        readonly IStatusService _statusService;

        public StatusHighLevelService(IObjectModelService objectModelService, IStatusService statusService)
        {
            _objectModelService = objectModelService;
            _statusService = statusService;
        }

        /// <summary>
        /// Results go into the given list, which is appended to and never cleared; nothing is
        /// returned, so callers read the list after awaiting. A hub with no channels leaves it
        /// unchanged.
        /// </summary>
        public async Task GetLogicalPropertiesByHub(string hubIdentifier, IList<(string functionChannel, string property, object old)> properties)
        {
            IList<ChannelInfo> infos = await _statusService.Get<ChannelInfo>(ChannelInfo.GetPartitionKey(hubIdentifier));
            foreach (ChannelInfo info in infos)
            {
                // Awaited one channel at a time, so lookups run in sequence.
                IList<ChannelStatus> statuses = await _statusService.Get<ChannelStatus>(ChannelStatus.GetPartitionKey(hubIdentifier, info.FunctionChannelId));
                foreach (ChannelStatus status in statuses)
                {
                    // The status value fills the tuple slot named old.
                    properties.Add((info.FunctionChannelId, status.PropertyName, status.Value));
                }
            }
        }
    }
}
