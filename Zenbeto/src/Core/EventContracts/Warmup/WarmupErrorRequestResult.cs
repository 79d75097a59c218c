/*
 * Holds one row of device warmup operations, split into successful and failed sequences, in a
 * settable Content property.
 */
using System.Collections.Generic;
using Zenbeto.Core.Configuration;

namespace Zenbeto.Core.EventContracts.Warmup
{
    public class WarmupErrorRequestResult
    {
        /// <summary>
        /// Stays null until assigned, since the parameterless constructor sets nothing.
        /// </summary>
        public WarmupErrorRequestResultRow Content { get; set; }

        public WarmupErrorRequestResult()
        {
        }
    }

    public record WarmupErrorRequestResultRow(IEnumerable<DeviceWarmupOperation> Success, IEnumerable<DeviceWarmupOperation> Failed);
}
